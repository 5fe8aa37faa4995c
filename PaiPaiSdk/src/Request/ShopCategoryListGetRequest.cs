/*
 * Requests a seller's shop category list by seller id. The parameter set holds that id plus the
 * endpoint address under url, and the reply maps to ShopCategoryListGetResponse.
 */
using System.Collections.Generic;
using PaiPaiSdk;
using PaiPaiSdk.Response;

namespace PaiPaiSdk.Request
{
    public class ShopCategoryListGetRequest : ITopRequest<ShopCategoryListGetResponse>
    {
        public string SellerUin { get; set; }

        public string GetApiName()
        {
            return "http://api.paipai.com/shop/getShopCategoryList.xhtml?charset=utf-8&format=xml";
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
