/*
 * Sends a change to the seller note on one deal, passing the seller id, deal code, note text and
 * note type as strings together with the endpoint under url. No value is checked or trimmed before
 * it is added.
 */
using System.Collections.Generic;
using PaiPaiSdk.Response;

namespace PaiPaiSdk.Request
{
    public class ModifySellerNoteGetRequest : ITopRequest<ModifySellerNoteGetResponse>
    {
        public string SellerUin { get; set; }
        public string DealCode { get; set; }
        public string DealNote { get; set; }
        public string DealNoteType { get; set; }


        public string GetApiName()
        {
            return "http://api.paipai.com/deal/modifySellerNote.xhtml?charset=utf-8&format=xml";
        }

        public IDictionary<string, string> GetParameters()
        {
            TopDictionary parameters = new TopDictionary();

            parameters.Add("url", GetApiName());
            parameters.Add("sellerUin", this.SellerUin);
            parameters.Add("dealCode", this.DealCode);
            parameters.Add("dealNote", this.DealNote);
            parameters.Add("dealNoteType", this.DealNoteType);

            return parameters;
        }
    }
}
