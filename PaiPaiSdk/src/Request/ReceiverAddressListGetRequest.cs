/*
 * Builds the one-parameter request for a buyer's receiver address list. The buyer's numeric
 * account is keyed as buyerUin beside the url entry.
 */
using System.Collections.Generic;

namespace PaiPaiSdk.Request
{
    /// <summary>
    /// 查询买家地址薄中收货地址的列表
    /// </summary>
    public class ReceiverAddressListGetRequest : ITopRequest<Response.ReceiverAddressListGetResponse>
    {
        /// <summary>
        /// 买家的QQ号
        /// </summary>
        public long BuyerUin { get; set; }

        /// <summary>
        /// The address includes charset and format query values, so the reply is requested as UTF-8
        /// XML.
        /// </summary>
        public string GetApiName()
        {
            return "http://api.paipai.com/user/getReceiverAddressList.xhtml?charset=utf-8&format=xml";
        }

        public IDictionary<string, string> GetParameters()
        {
            TopDictionary parameters = new TopDictionary();
            parameters.Add("url", this.GetApiName());
            // An unset value is sent as 0.
            parameters.Add("buyerUin", this.BuyerUin);
            return parameters;
        }
    }
}
