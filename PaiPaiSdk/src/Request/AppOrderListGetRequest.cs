/*
 * Builds the query for an app store order list. The caller sets the filter properties, then
 * GetParameters gathers them with the endpoint from GetApiName into a TopDictionary. Optional
 * values are added only when set. Type, status and paging values are always sent as they stand,
 * with no range check.
 */
using System;
using System.Collections.Generic;
using PaiPaiSdk;

namespace PaiPaiSdk.Request
{
   /// <summary>
    /// 应用订单查询请求
   /// </summary>
    public class AppOrderListGetRequest : ITopRequest<PaiPaiSdk.Response.AppOrderListGetResponse>
    {
        /// <summary>
        /// 用户Uin
        /// 如果是开发者请务必填写该值
        /// </summary>
        public string UserUin { get; set; }

        /// <summary>
        /// 应用ID
        /// </summary>
        public uint AppId { get; set; }

        /// <summary>
        /// （可选）交易子单号
        /// 用以指定查询某一次交易
        /// 如果调用方不知道如何获取交易子单号，交易子单号为空
        /// </summary>
        public ulong ItemId { get; set; }

        /// <summary>
        /// （可选）订单号
        /// 用以指定查询某一次订单
        /// 如果调用方不知道如何获取交易子单号，交易子单号为空
        /// </summary>
        public ulong OrderId { get; set; }

        /// <summary>
        /// 查询类型1:购买2:转卖3:捆绑
        /// </summary>
        public int OrderType { get; set; }

        /// <summary>
        /// 订单状态 -1:全部0有效1退款中2退款成功
        /// </summary>
        public int OrderStatus { get; set; }

        /// <summary>
        /// （可选）开始时间yyyy-MM-dd
        /// </summary>
        public DateTime? FromDate { get; set; }

        /// <summary>
        /// （可选）结束时间yyyy-MM-dd
        /// </summary>
        public DateTime? ToDate { get; set; }

        /// <summary>
        /// (可选)查询的页码，从1开始
        /// </summary>
        public int PageIndex { get; set; }

        /// <summary>
        /// (可选)每页返回记录数
        /// </summary>
        public int PageSize { get; set; }

        #region ITopRequest<AppOrderListGetResponse> 成员

        /// <summary>
        /// 获取拍拍应用商店订单接口名
        /// </summary>
        /// <returns></returns>
        public string GetApiName()
        {
            // GetParameters sends this full address, with its fixed charset and format query, as
            // the "url" entry.
            return "http://api.paipai.com/appstore/getAppOrderList.xhtml?charset=utf-8&format=xml";
        }

        /// <summary>
        /// 获取拍拍应用商店订单请求参数
        /// </summary>
        /// <returns></returns>
        public IDictionary<string, string> GetParameters()
        {
            TopDictionary parameters = new TopDictionary();

            parameters.Add("url", this.GetApiName());
            // An empty or null UserUin is left out entirely rather than sent as an empty value.
            if (!string.IsNullOrEmpty(this.UserUin))
            {
                parameters.Add("userUin", this.UserUin);//非商品owner的Uin
            }
            parameters.Add("appId", this.AppId);
            // ItemId and OrderId are unsigned, so the > 0 test drops only the default 0, which
            // means no specific trade or order.
            if (ItemId > 0)
            {
                 parameters.Add("itemId", this.ItemId);
            }

            if (OrderId > 0)
            {
                parameters.Add("orderId", this.OrderId);
            }
            // Both values are sent even when unset. OrderStatus defaults to 0, which by its status
            // table selects valid orders, not all orders (-1).
            parameters.Add("orderType", this.OrderType);
            parameters.Add("orderStatus", this.OrderStatus);

            // Each date is added only when the caller set it, so a request can send one bound of
            // the range or none.
            if (this.FromDate != null)
            {
                parameters.Add("fromDate", this.FromDate);
            }
            if (this.ToDate != null)
            {
                parameters.Add("toDate", this.ToDate);
            }
            // PageIndex and PageSize are not clamped here, so an untouched request sends 0 for
            // both.
            parameters.Add("pageIndex", this.PageIndex);
            parameters.Add("pageSize", this.PageSize);
            return parameters;
        }
        #endregion
    }
}
