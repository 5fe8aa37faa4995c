/*
 * Describes the seller deal-list query. The properties hold the filters and paging, and GetApiName
 * gives the full endpoint, including charset and format, which is also sent as the "url"
 * parameter. GetParameters turns every property into a string pair through TopDictionary, which
 * drops null or empty values. So an unset TimeType, DealState, DealRateState, SellerUin, TimeBegin
 * or TimeEnd leaves that parameter out.
 */
using System;
using System.Collections.Generic;
using PaiPaiSdk.Response;

namespace PaiPaiSdk.Request
{
    /// <summary>
    /// 卖家交易列表查询请求
    /// </summary>
    public class DealListGetRequest : ITopRequest<DealListGetResponse>
    {
        /// <summary>
        /// 卖家Uin
        /// </summary>
        public string SellerUin { get; set; }

        /// <summary>
        /// 时间类型：CREATE 下单时间 UPDATE 最后更新时间，为空不按时间查
        /// </summary>
        public string TimeType { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime? TimeBegin { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime? TimeEnd { get; set; }

        /// <summary>
        /// 交易状态，为空查全部
        /// </summary>
        public string DealState { get; set; }

        /// <summary>
        /// 交易评价状态，为空查全部
        /// </summary>
        public string DealRateState { get; set; }

        /// <summary>
        /// 是否查历史交易：0 否 1 是
        /// </summary>
        public int HistoryDeal { get; set; }

        /// <summary>
        /// 是否返回商品明细：0 否 1 是
        /// </summary>
        public int ListItem { get; set; }

        /// <summary>
        /// 页码，从1开始
        /// </summary>
        public int PageIndex { get; set; }

        /// <summary>
        /// 每页记录数
        /// </summary>
        public int PageSize { get; set; }

        #region ITopRequest<DealListGetResponse> 成员

        public string GetApiName()
        {
            return "http://api.paipai.com/deal/sellerSearchDealList.xhtml?charset=utf-8&format=xml";
        }

        public IDictionary<string, string> GetParameters()
        {
            TopDictionary parameters = new TopDictionary();
            parameters.Add("url", this.GetApiName());
            parameters.Add("sellerUin", this.SellerUin);
            parameters.Add("timeType", this.TimeType);
            // A DateTime? with a value boxes as a plain DateTime, so TopDictionary formats it as
            // yyyy-MM-dd HH:mm:ss; a null one is skipped.
            parameters.Add("timeBegin", this.TimeBegin);
            parameters.Add("timeEnd", this.TimeEnd);
            parameters.Add("dealState", this.DealState);
            parameters.Add("dealRateState", this.DealRateState);
            // These four are ints, so they are always sent, as "0" when never set; for example, a
            // new request sends historyDeal=0 and listItem=0.
            parameters.Add("historyDeal", this.HistoryDeal);
            parameters.Add("listItem", this.ListItem);
            parameters.Add("pageIndex", this.PageIndex);
            parameters.Add("pageSize", this.PageSize);
            return parameters;
        }

        #endregion
    }
}
