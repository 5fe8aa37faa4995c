/*
 * Builds the trade detail query from the endpoint under "url", the seller, the trade code and the
 * item-list switch.
 */
using System.Collections.Generic;
using PaiPaiSdk.Response;

namespace PaiPaiSdk.Request
{
    /// <summary>
    /// 交易详情查询请求
    /// </summary>
    public class DealDetailGetRequest : ITopRequest<PaiPaiSdk.Response.DealDetailGetResponse>
    {
        /// <summary>
        /// 卖方Uin
        /// </summary>
        public string SellerUin { get; set; }

        /// <summary>
        /// 交易单号
        /// </summary>
        public string DealCode { get; set; }

        /// <summary>
        /// [非必须]是否返回交易子单列表
        /// 交易子单不是按照单种物品进行编号
        /// 而是按照“单种物品+物品数量”进行编号
        /// 作为cod场景，交易子单的单号是对账单号
        /// 1返回 其他不返回
        /// </summary>
        public int ListItem { get; set; }

        #region ITopRequest<DealDetailGetResponse> 成员

        public string GetApiName()
        {
            return "http://api.paipai.com/deal/getDealDetail.xhtml?charset=utf-8&format=xml";
        }

        /// <summary>
        /// Every value is added unconditionally, with no check that SellerUin or DealCode is
        /// filled.
        /// </summary>
        public IDictionary<string, string> GetParameters()
        {
            TopDictionary parameters = new TopDictionary();

            parameters.Add("url", this.GetApiName());
            parameters.Add("sellerUin", this.SellerUin);
            parameters.Add("dealCode", this.DealCode);
            // ListItem defaults to 0, so the response carries no sub-order list unless the caller
            // sets it to 1.
            parameters.Add("listItem", this.ListItem);

            return parameters;
        }

        #endregion
    }
}
