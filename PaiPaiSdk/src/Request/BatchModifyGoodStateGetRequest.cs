/*
 * Builds the parameters for changing one item's listing state. Seller account, item code, local
 * code and target state are each copied under their wire keys beside the url entry. Nothing is
 * checked or skipped, so an unset string is passed to the dictionary as null and an unlisted state
 * code is sent as given.
 */
using System.Collections.Generic;
using System.Web;

namespace PaiPaiSdk.Request
{
    /// <summary>
    /// 商品下架/上架
    /// </summary>
    public class BatchModifyGoodStateGetRequest : ITopRequest<Response.BatchModifyGoodStateGetResponse>
    {
        /// <summary>
        /// 卖家财付通帐号
        /// </summary>
        public string SellerUin { get; set; }
        /// <summary>
        /// 商品编码
        /// </summary>
        public string ItemCode { get; set; }
        /// <summary>
        /// 卖家的商品编码（同一帐号下不能重复）
        /// </summary>
        public string ItemLocalCode { get; set; }
        /// <summary>
        /// 商品状态
        /// 3：卖家下架一口价的商品
        /// 4：卖家上架一口价的商品
        /// </summary>
        public string ItemState { get; set; }

        public string GetApiName()
        {
            return "http://api.paipai.com/item/modifyItemState.xhtml?charset=utf-8&format=xml";
        }

        public IDictionary<string, string> GetParameters()
        {
            TopDictionary parameters = new TopDictionary();
            // The url entry carries the complete endpoint address, including its charset and
            // format query values, rather than a bare method name.
            parameters.Add("url", this.GetApiName());
            parameters.Add("sellerUin", this.SellerUin);
            parameters.Add("itemCode", this.ItemCode);
            parameters.Add("itemLocalCode", this.ItemLocalCode);
            parameters.Add("itemState", this.ItemState);
            return parameters;
        }
    }
}
