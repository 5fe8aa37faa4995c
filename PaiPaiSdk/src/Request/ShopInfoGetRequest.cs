using System.Collections.Generic;

namespace PaiPaiSdk.Request
{
    /// <summary>
    /// 拍拍店铺信息查询请求
    /// </summary>
    public class ShopInfoGetRequest : ITopRequest<PaiPaiSdk.Response.ShopInfoGetResponse>
    {
        /// <summary>
        /// 卖方Uin
        /// </summary>
        public string SellerUin { get; set; }

        /// <summary>
        /// [可选]ShowPromotionString 设置是否返回活动的信息 1返回 默认不返回 
        /// </summary>
        public int? ShowPromotionString { get; set; }

        /// <summary>
        /// [可选]EnableConcern 设置是否返回店铺关注数信息 取值1(返回) 其他不返回 默认不返回
        /// </summary>
        public int? EnableConcern { get; set; }

        #region ITopRequest<ShopInfoGetResponse> 成员

        /// <summary>
        /// 获取店铺查询接口名
        /// </summary>
        /// <returns></returns>
        public string GetApiName()
        {
            return "http://api.paipai.com/shop/getShopInfo.xhtml?charset=utf-8&format=xml";
        }

        /// <summary>
        /// 获取拍拍店铺查询请求参数
        /// </summary>
        /// <returns></returns>
        public IDictionary<string, string> GetParameters()
        {
            TopDictionary parameters = new TopDictionary();

            parameters.Add("url", this.GetApiName());
            // SellerUin is sent even when null.
            parameters.Add("sellerUin", this.SellerUin);
            // Both flags are always sent as 1, whatever ShowPromotionString and EnableConcern
            // hold, so promotion and follower counts are always asked for.
            parameters.Add("showPromotionString", 1);
            parameters.Add("enableConcern", 1);
            return parameters;
        }

        #endregion
    }
}
