/*
 * Builds the paged request for a shop's message list. PageIndex and PageSize are clamped in place,
 * then added with the seller account beside the url entry.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PaiPaiSdk.Request
{
    /// <summary>
    /// 获取店铺消息
    /// </summary>
    public class ShopMeeageListGetRequest : ITopRequest<Response.ShopMeeageListGetResponse>
    {
        /// <summary>
        /// 卖家财富通帐号
        /// </summary>
        public string SellerUin { get; set; }
        /// <summary>
        /// 页号
        /// </summary>
        public int PageIndex { get; set; }
        /// <summary>
        /// 每页条数,最多20条
        /// </summary>
        public int PageSize { get; set; }

        public string GetApiName()
        {
            return "http://api.paipai.com/message/getShopMsgList.xhtml?charset=utf-8&format=xml";
        }

        public IDictionary<string, string> GetParameters()
        {
            // Out-of-range values are written back to the properties. PageIndex below 1 becomes 1,
            // PageSize below 1 becomes 10 rather than 1, and PageSize above 20 becomes 20. For
            // example, PageSize 0 becomes 10, 35 becomes 20, and 12 stays 12.
            if(this.PageIndex < 1)this.PageIndex=1;
            if(this.PageSize < 1)this.PageSize = 10;
            if(this.PageSize > 20)this.PageSize = 20;

            TopDictionary parameters = new TopDictionary();
            parameters.Add("url", this.GetApiName());
            parameters.Add("sellerUin", this.SellerUin);
            parameters.Add("pageIndex", this.PageIndex);
            parameters.Add("pageSize", this.PageSize);
           
            return parameters;
        }
    }
}
