/*
 * Asks for one item's details, sending both its item code and its local code along with three
 * boolean flags passed through unchanged. The parameter set also carries the endpoint under url,
 * and the reply maps to GoodDetailGetResponse.
 */
using System.Collections.Generic;
using PaiPaiSdk.Response;
using PaiPaiSdk;

namespace PaiPaiSdk.Request
{
    public class GoodDetailGetRequest : ITopRequest<GoodDetailGetResponse>
    {
        public string ItemCode { get; set; }

        public string ItemLocalCode { get; set; }

        /// <summary>
        /// Each of the three flags is false when left unset.
        /// </summary>
        public bool NeedParseAttr { get; set; }

        public bool NeedDetailInfo { get; set; }

        public bool NeedExtendInfo { get; set; }

        public string GetApiName()
        {
            return "http://api.paipai.com/item/getItem.xhtml?charset=utf-8&format=xml";
        }

        public IDictionary<string, string> GetParameters()
        {
            TopDictionary parameters = new TopDictionary();
            parameters.Add("url", GetApiName());
            parameters.Add("itemCode", this.ItemCode);
            parameters.Add("itemLocalCode", this.ItemLocalCode);
            parameters.Add("needParseAttr", this.NeedParseAttr);
            parameters.Add("needDetailInfo", this.NeedDetailInfo);
            parameters.Add("needExtendInfo", this.NeedExtendInfo);

            return parameters;
        }
    }
}
