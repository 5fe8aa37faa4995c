/*
 * Requests a seller's shop promotion list. Only the seller id is sent, next to the endpoint
 * address under the url key, and the reply is typed as ShopPromotionGetResponse.
 */
using System.Collections.Generic;
using PaiPaiSdk;
using PaiPaiSdk.Response;

namespace PaiPaiSdk.Request
{
    public class ShopPromotionGetResquest : ITopRequest<ShopPromotionGetResponse>
    {
        public string SellerUin { get; set; }

        public string GetApiName()
        {
            return "http://api.paipai.com/shop/getShopPromotionList.xhtml?charset=utf-8&format=xml";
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
