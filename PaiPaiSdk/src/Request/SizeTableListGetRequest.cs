/*
 * Builds the seller size table list query. GetParameters corrects the paging values on the request
 * itself, then adds them with the seller, the table class and the endpoint.
 */
using System.Collections.Generic;
using PaiPaiSdk.Response;

namespace PaiPaiSdk.Request
{
    /// <summary>
    /// 拍拍卖家尺码表列表查询请求
    /// </summary>
    public class SizeTableListGetRequest : ITopRequest<PaiPaiSdk.Response.SizeTableListGetResponse>
    {
        /// <summary>
        /// 商品卖家的Uin
        /// </summary>
        public string SellerUin { get; set; }

        /// <summary>
        /// 尺码表类型1:服饰/鞋帽 2:内衣 3:箱包 
        /// </summary>
        public int ClassId { get; set; }

        /// <summary>
        /// 分页:第几页
        /// </summary>
        public int PageIndex { get; set; }

        /// <summary>
        /// 分页:每页条数1 到 40
        /// </summary>
        public int PageSize { get; set; }

        #region ITopRequest<SizeTableListGetResponse> 成员

        /// <summary>
        /// 获取拍拍卖家尺码表列表接口名
        /// </summary>
        /// <returns></returns>
        public string GetApiName()
        {
            return "http://api.paipai.com/sizetable/getSellerSizeTableList.xhtml?charset=utf-8&format=xml";
        }

        /// <summary>
        /// 获取拍拍卖家尺码表列表请求参数
        /// </summary>
        /// <returns></returns>
        public IDictionary<string, string> GetParameters()
        {
            // Page numbers start at 1, so 0 or below becomes 1.
            if (PageIndex < 1)
            {
                PageIndex = 1;
            }
            // A page size below 1 falls back to 20, not to 1 as in the item list request, and
            // anything above 40 becomes 40. For example, 0 becomes 20 and 100 becomes 40. The
            // corrected values stay on the request.
            if (PageSize < 1)
            {
                PageSize = 20;
            }
            else if (PageSize > 40)
            {
                PageSize = 40;
            }


            TopDictionary parameters = new TopDictionary();

            parameters.Add("url", this.GetApiName());
            parameters.Add("sellerUin", this.SellerUin);
            // ClassId is not checked against the codes 1 to 3 listed above, and an unset value
            // goes out as 0.
            parameters.Add("classId", this.ClassId);
            parameters.Add("pageIndex", this.PageIndex);
            parameters.Add("pageSize", this.PageSize);

            return parameters;
        }

        #endregion
    }
}
