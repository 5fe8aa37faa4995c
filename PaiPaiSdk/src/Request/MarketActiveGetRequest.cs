/*
 * Requests a seller's marketing activities. The only input is the seller id, sent along with the
 * endpoint address stored under the url key, and the reply maps to MarketActiveGetResponse.
 */
using System.Collections.Generic;
using PaiPaiSdk;
using PaiPaiSdk.Response;

namespace PaiPaiSdk.Request
{
    public class MarketActiveGetRequest : ITopRequest<MarketActiveGetResponse>
    {
        public string SellerUin { get; set; }

        public string GetApiName()
        {
            return "http://api.paipai.com/shop/getSellerMarketActive.xhtml?charset=utf-8&format=xml";
        }

        public IDictionary<string, string> GetParameters()
        {
            TopDictionary parameters = new TopDictionary();
            parameters.Add("url", GetApiName());
            parameters.Add("sellerUin", this.SellerUin);
            return parameters;
        }
    }
}
