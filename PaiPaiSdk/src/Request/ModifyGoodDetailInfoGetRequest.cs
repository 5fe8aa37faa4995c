/*
 * Builds the parameters for replacing an item's detail text. The endpoint goes under url, then the
 * seller account, item code, local code and detail body. Both item identifiers are added whether
 * set or not, and the rule that one of them must be present is not checked here.
 */
using System.Collections.Generic;

namespace PaiPaiSdk.Request
{
    /// <summary>
    /// 修改商品详细说明
    /// </summary>
    public class ModifyGoodDetailInfoGetRequest : ITopRequest<Response.ModifyGoodDetailInfoGetResponse>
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
        /// 商品的类目下唯一编码，用于渠道商映射使用。与ItemCode必须提供其一。
        /// </summary>
        public string ItemLocalCode { get; set; }
        /// <summary>
        ///  商品详细说明，注意UTF-8编码，最多６０K，如果没有HTML，不要带<HTML></HTML>
        /// </summary>
        public string DetailInfo { get; set; }

        public string GetApiName()
        {
            return "http://api.paipai.com/item/modifyItemDetailInfo.xhtml?charset=utf-8&format=xml";
        }

        public IDictionary<string, string> GetParameters()
        {
            TopDictionary parameters = new TopDictionary();
            parameters.Add("url", this.GetApiName());
            parameters.Add("sellerUin", this.SellerUin);
            parameters.Add("itemCode", this.ItemCode);
            parameters.Add("itemLocalCode", this.ItemLocalCode);
            // DetailInfo is added exactly as given: no size check, HTML stripping or encoding
            // happens in this method.
            parameters.Add("detailInfo", this.DetailInfo);
            return parameters;
        }
    }
}
