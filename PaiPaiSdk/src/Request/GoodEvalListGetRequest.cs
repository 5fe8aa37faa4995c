/*
 * Builds the query parameters for a request that lists reviews of one item, typed to
 * GoodEvalListGetResponse through ITopRequest. GetParameters first corrects the paging fields on
 * the object itself, then copies the endpoint and each filter into a TopDictionary. EvalLevel
 * keeps a flag so that only a level the caller assigned is sent.
 */
using System;
using System.Collections.Generic;
using PaiPaiSdk.Response;

namespace PaiPaiSdk.Request
{
    public class GoodEvalListGetRequest : ITopRequest<GoodEvalListGetResponse>
    {
        #region ITopRequest<GoodEvalListGetResponse> 成员

        /// <summary>
        /// 卖家qq号
        /// </summary>
        public String SellerUin { get; set; }
        /// <summary>
        /// 商品唯一标识符
        /// </summary>
        public String ItemCode { get; set; }

        /// <summary>
        /// 是否需要卖家回复
        /// </summary>
        public Int32 NeedReply { get; set; }

        /// <summary>
        /// 是否需要历史评价
        /// </summary>
        public Int32 History { get; set; }

        /// <summary>
        /// 当前页数
        /// </summary>
        public Int32 PageIndex { get; set; }

        /// <summary>
        /// 每页条数，默认值10，最大20
        /// </summary>
        public Int32 PageSize { get; set; }

        /// <summary>
        /// 好中差评，0好评1中评2差评，其他或不填表示全部
        /// </summary>
        public Int32 EvalLevel
        {
            get { return evalLevel; }
            // Any assignment sets the flag, including 0, so an explicit request for good reviews
            // (0) differs from the unset default, which is also 0.
            set { evalLevel = value; evalLevelSet = true; }
        }

        private Int32 evalLevel;
        /// <summary>
        /// Stays false until EvalLevel is assigned, and nothing in this class resets it.
        /// </summary>
        private bool evalLevelSet;


        /// <summary>
        /// 获取商品评价list
        /// </summary>
        /// <returns></returns>
        public string GetApiName()
        {
            return "http://api.paipai.com/evaluation/getItemEvalList.xhtml?charset=utf-8&format=xml";
        }


        public IDictionary<string, string> GetParameters()
        {
            // The clamping writes back into the request's own properties, so the object keeps the
            // corrected values after the call. For example, PageIndex -3 becomes 1, PageSize 0
            // becomes 10, and PageSize 35 becomes 20.
            if (this.PageIndex < 1)
            {
                this.PageIndex = 1;
            }
            if (this.PageSize < 1)
            {
                this.PageSize = 10;
            }
            else if (this.PageSize > 20)
            {
                this.PageSize = 20;
            }
            TopDictionary topD = new TopDictionary();
            // The "url" entry holds the full endpoint, query string included, beside the API
            // parameters.
            topD.Add("url", GetApiName());
            topD.Add("sellerUin", SellerUin);
            topD.Add("itemCode", ItemCode);
            topD.Add("needReply", NeedReply);
            topD.Add("history", History);
            topD.Add("pageIndex", PageIndex);
            topD.Add("pageSize", PageSize);
            // EvalLevel is sent only when it has been set; left unset, all reviews are returned,
            // as the field's own documentation describes.
            if (evalLevelSet)
            {
                topD.Add("evalLevel", EvalLevel);
            }
            return topD;
        }

        #endregion ITopRequest<GoodEvalListGetResponse> 成员
    }
}
