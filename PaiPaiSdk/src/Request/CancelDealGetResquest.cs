/*
 * Builds the parameters for a seller's deal cancellation call. The endpoint address goes under the
 * url key next to the seller, deal code and close reason values, and the matching reply type is
 * CancelDealGetResponse.
 */
using System.Collections.Generic;
using PaiPaiSdk.Response;
using PaiPaiSdk;

namespace PaiPaiSdk.Request
{
    public class CancelDealGetResquest : ITopRequest<CancelDealGetResponse>
    {
        public string SellerUin { get; set; }
        public string DealCode { get; set; }
        public int? CloseReason { get; set; }

        public string GetApiName()
        {
            return "http://api.paipai.com/deal/sellerCancelDeal.xhtml?charset=utf-8&format=xml";
        }

        public IDictionary<string, string> GetParameters()
        {
            TopDictionary parameters = new TopDictionary();

            parameters.Add("url", GetApiName());
            parameters.Add("sellerUin", this.SellerUin);
            parameters.Add("dealCode", this.DealCode);
            parameters.Add("closeReason", this.CloseReason);

            return parameters;
        }
    }
}
