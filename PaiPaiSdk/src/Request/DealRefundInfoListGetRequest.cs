/*
 * Builds the refund-deal list query for one user, seen as seller or buyer according to UserRole.
 * GetParameters turns the endpoint and the four properties into string pairs through
 * TopDictionary.
 */
using System.Collections.Generic;
using PaiPaiSdk.Response;

namespace PaiPaiSdk.Request
{
    /// <summary>
    /// 退款交易列表查询请求
    /// </summary>
    public class DealRefundInfoListGetRequest : ITopRequest<DealRefundInfoListGetResponse>
    {
        /// <summary>
        /// 用户Uin
        /// </summary>
        public string UserUin { get; set; }

        /// <summary>
        /// 用户角色：0 卖家 1 买家
        /// </summary>
        public int UserRole { get; set; }

        /// <summary>
        /// 页码，从1开始
        /// </summary>
        public int PageIndex { get; set; }

        /// <summary>
        /// 每页记录数
        /// </summary>
        public int PageSize { get; set; }

        public string GetApiName()
        {
            return "http://api.paipai.com/deal/getDealRefundInfoList.xhtml?charset=utf-8&format=xml";
        }

        public IDictionary<string, string> GetParameters()
        {
            TopDictionary parameters = new TopDictionary();
            parameters.Add("url", GetApiName());
            parameters.Add("userUin", this.UserUin);
            // UserRole, PageIndex and PageSize are ints, so they are always sent, as "0" when
            // unset, which for UserRole means seller. Only a null or empty UserUin is dropped.
            parameters.Add("userRole", this.UserRole);
            parameters.Add("pageIndex", this.PageIndex);
            parameters.Add("pageSize", this.PageSize);
            return parameters;
        }
    }
}
