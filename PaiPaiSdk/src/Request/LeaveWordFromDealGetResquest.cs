/*
 * Builds the query for the messages left on one trade. It adds the endpoint, the seller, the trade
 * code and optional paging.
 */
using System.Collections.Generic;

namespace PaiPaiSdk.Request
{
    /// <summary>
    /// 在交易中买卖留言
    /// </summary>
    public class LeaveWordFromDealGetResquest : ITopRequest<PaiPaiSdk.Response.LeaveWordFromDealGetResponse>
    {
        /// <summary>
        /// 卖方Uin
        /// </summary>
        public string SellerUin { get; set; }
        
        /// <summary>
        /// 交易单号 卖家对交易备注
        /// </summary>
        public string DealCode { get; set; }

        /// <summary>
        /// 查询的页码，从1开始 [可选参数] 默认1
        /// </summary>
        public int? PageIndex { get; set; }

        /// <summary>
        /// 每页返回记录数。1到100条之间。 [可选参数] 默认20
        /// </summary>
        public int? PageSize { get; set; }


        #region ITopRequest<LeaveWordFromDealGetResponse> 成员

        public string GetApiName()
        {
            return "http://api.paipai.com/deal/sellerGetLeaveWordFromDeal.xhtml?charset=utf-8&format=xml";
        }

        public IDictionary<string, string> GetParameters()
        {
            TopDictionary parameters = new TopDictionary();

            parameters.Add("url", this.GetApiName());
            parameters.Add("sellerUin", this.SellerUin);
            parameters.Add("dealCode", this.DealCode);
            // PageIndex and PageSize are nullable and passed straight through with no clamping.
            // This code does not apply the defaults of 1 and 20 or the 1 to 100 range given in
            // their notes.
            parameters.Add("pageIndex", this.PageIndex);
            parameters.Add("pageSize", this.PageSize);


            return parameters;
        }

        #endregion
    }
}
