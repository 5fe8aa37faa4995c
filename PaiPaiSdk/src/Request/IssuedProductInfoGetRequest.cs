/*
 * Builds the query parameters for a request that lists a seller's products, typed to
 * IssuedProductInfoGetResponse. GetParameters first corrects the paging fields on the object
 * itself, then copies the endpoint and every filter into a TopDictionary under fixed keys.
 */
using System;
using System.Collections.Generic;
using PaiPaiSdk.Response;

namespace PaiPaiSdk.Request
{
    [Serializable]
    public class IssuedProductInfoGetRequest : ITopRequest<IssuedProductInfoGetResponse>
    {
        #region ITopRequest<IssuedProductInfoGetResponse> 成员

        public String SellerUin { get; set; }

        /// <summary>
        /// 类目信息
        /// </summary>
        public Int32 ClassId { get; set; }

        /// <summary>
        /// 当前页码，默认1
        /// </summary>
        public Int32 PageIndex { get; set; }

        /// <summary>
        /// 每页条数，默认20 ，最大40
        /// </summary>
        public Int32 PageSize { get; set; }

        /// <summary>
        /// 按名称查询（模糊匹配，可选）
        /// </summary>
        public String ProductName { get; set; }

        /// <summary>
        /// 0 新增 ，1 下架，2 上架，3 删除
        /// </summary>
        public String ProductStates { get; set; }

        /// <summary>
        /// 1:表示拍拍，2:表示拍拍二手，4：表示网购，6：表示qq超市，5：图书音像
        /// </summary>
        public Int32 BizId { get; set; }

        /// <summary>
        /// 是否返回解析好的属性
        /// </summary>
        public Int32 NeedParseAttr { get; set; }

        /// <summary>
        /// 按创建时间查询(起始范围)
        /// </summary>
        public DateTime? CreateTimeFrom { get; set; }

        /// <summary>
        /// 按创建时间查询(结束范围)
        /// </summary>
        public DateTime? CreateTimeTo { get; set; }

        public string GetApiName()
        {
            return "http://api.paipai.com/spu/findSpuListOfSeller.xhtml?charset=utf-8&format=xml";
        }

        public IDictionary<string, string> GetParameters()
        {
             // Paging is corrected in place before it is read. PageIndex 0 becomes 1, PageSize 0
             // becomes the default 20, PageSize 50 is capped at 40, and PageSize 40 stays as it
             // is. The two PageSize checks are separate, but a value reset to 20 never reaches the
             // cap.
             if (this.PageIndex < 1)
             {
                 this.PageIndex = 1;
             }
             if (this.PageSize < 1)
             {
                 this.PageSize = 20;
             }
             if (this.PageSize > 40)
             {
                 this.PageSize = 40;
             }
            TopDictionary topD = new TopDictionary();
            // The "url" entry holds the full endpoint, query string included.
            topD.Add("url", GetApiName());
            topD.Add("classId", ClassId);
            topD.Add("sellerUin", SellerUin);
            topD.Add("pageIndex", PageIndex);
            topD.Add("pageSize", PageSize);
            // This method adds every key, including the optional ProductName and the nullable
            // creation-time bounds. It does not filter out empty values itself.
            topD.Add("productName", ProductName);
            topD.Add("productStates", ProductStates);
            topD.Add("bizId", BizId);
            topD.Add("createTimeFrom", CreateTimeFrom);
            topD.Add("createTimeTo", CreateTimeTo);
            topD.Add("needParseAttr", NeedParseAttr);
            return topD;
        }

        #endregion ITopRequest<IssuedProductInfoGetResponse> 成员
    }
}
