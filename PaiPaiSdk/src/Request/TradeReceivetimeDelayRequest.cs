/*
 * Builds a request that carries a seller account, a deal code and a day count, sent beside the
 * endpoint address that GetApiName returns.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
namespace PaiPaiSdk.Request
{
    public class TradeReceivetimeDelayRequest : ITopRequest<Response.TradeReceivetimeDelayResponse>
    {
        /// <summary>
        /// 卖家财付通帐号
        /// </summary>
        public string SellerUin { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string DealCode { get; set; }
        /// <summary>
        /// 延长天数
        /// </summary>
        public int Days { get; set; }

        public string GetApiName()
        {
            return "http://api.paipai.com/deal/sellerDelayConsignmentTime.xhtml?charset=utf-8&format=xml";
        }

        public IDictionary<string, string> GetParameters()
        {
            TopDictionary parameters = new TopDictionary();
            parameters.Add("url", this.GetApiName());
            parameters.Add("sellerUin", this.SellerUin);
            parameters.Add("dealCode", this.DealCode);
            // Days is not range-checked, so 0 or a negative count is sent exactly as given.
            parameters.Add("days", this.Days);
            return parameters;
        }
    }
}
