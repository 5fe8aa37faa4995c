using System.Collections.Generic;

namespace PaiPaiSdk.Request
{
    /// <summary>
    /// 为订单商品填写物流信息.
    /// </summary>
    public class ConsignDealItemGetRequest : ITopRequest<Response.ConsignDealItemGetResponse>
    {
        /// <summary>
        /// 商家财付通帐号
        /// </summary>
        public string SellerUin { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string DealCode { get; set; }
        /// <summary>
        /// 物流公司名称
        /// </summary>
        public string LogisticsName { get; set; }
        /// <summary>
        /// 物流运送说明
        /// </summary>
        public string LogisticsDesc { get; set; }
        /// <summary>
        /// 物流公司编码，取值范围:非物流运送17:支付宝物流 100:申通 200:圆通 300:天天 400:EMS 800:如风达 700:宅急送 1000:顺丰 1101:中通 1202:韵达 1300:全峰 1400:龙邦速递 1500:共速达 1600:国通 1800:汇通 1900:联邦 2000:快捷 2100:华宇 2200:海航 2300:全一 2500:加运美 2900:远成 3000:长宇 3100:中铁 3800:新邦 3900:快广通 4100:大田 4200:德邦 4400:新海丰 其他物流,请与拍拍客服联系。
        /// </summary>
        public string LogisticsCode { get; set; }

        /// <summary>
        /// Always sent, so an unset value goes out as 0 days.
        /// </summary>
        public int ArriveDays { get; set; }

        public string GetApiName()
        {
            // Unlike the other endpoints, this address has no charset or format query, so the
            // service defaults apply to the reply.
            return "http://api.paipai.com/deal/sellerConsignDealItem.xhtml";
        }

        /// <summary>
        /// Every field is added whether set or not. LogisticsCode selects the carrier from the code
        /// table on the property above.
        /// </summary>
        public IDictionary<string, string> GetParameters()
        {
            TopDictionary parameters = new TopDictionary();
            parameters.Add("url", this.GetApiName());
            parameters.Add("sellerUin", this.SellerUin);
            parameters.Add("dealCode", this.DealCode);
            parameters.Add("arriveDays", this.ArriveDays);
            parameters.Add("logisticsName", this.LogisticsName);
            parameters.Add("logisticsDesc", this.LogisticsDesc);
            parameters.Add("logisticsCode", this.LogisticsCode);
            return parameters;
        }
    }
}
