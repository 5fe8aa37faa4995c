/*
 * Requests refund details for one deal as seen by a given user. It sends the user id, deal code
 * and role together with the endpoint under the url key.
 */
using System.Collections.Generic;
using PaiPaiSdk.Response;
using PaiPaiSdk;

namespace PaiPaiSdk.Request
{
    public class DealRefundDetailInfoGetRequest : ITopRequest<DealRefundDetailInfoGetResponse>
    {
        public string UserUin { get; set; }
        public string DealCode { get; set; }
        public int? UserRole { get; set; }

        public string GetApiName()
        {
            return "http://api.paipai.com/deal/getDealRefundDetailInfo.xhtml?charset=utf-8&format=xml";
        }

        public IDictionary<string, string> GetParameters()
        {
            TopDictionary parameters = new TopDictionary();
            parameters.Add("url", GetApiName());
            parameters.Add("userUin", this.UserUin);
            parameters.Add("dealCode", this.DealCode);
            // UserRole is nullable and is added as it stands, with no default filled in.
            parameters.Add("userRole", this.UserRole);

            return parameters;
        }

    }
}
