/*
 * Holds one freight pricing rule as deserialized from XML. Its fields are the destination area
 * codes, the delivery kind, the fastest arrival days, a cash-on-delivery fee, and the starting and
 * incremental weight and price that make up the charge. No charge is computed or checked here, so
 * limits such as the 1 to 7 day range are not enforced. The delivery kind is typed double and the
 * pricing type string, so their code values arrive in those forms.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace PaiPaiSdk.Domain
{
    [Serializable]
    public class FreightRule
    {
        /// <summary>
        /// 地区编号，详见附录4.6
        /// </summary>
        [XmlElement("dest")]
        public ArrayList Dest { get; set; }
        /// <summary>
        /// 物流业务类型，0：平邮1：快递2：EMS
        /// </summary>
        [XmlElement("property")]
        public double Property { get; set; }
        /// <summary>
        /// 最快能送达的天数，取值：1 ~ 7
        /// </summary>
        [XmlElement("arriveDays")]
        public int ArriveDays { get; set; }
        /// <summary>
        /// cod费（当货到付款时支持的物流公司）
        /// </summary>
        [XmlElement("codPrice")]
        public double CodPrice { get; set; }
        /// <summary>
        /// 初始重量，上限是100kg
        /// </summary>
        [XmlElement("startCount")]
        public double StartCount { get; set; }
        /// <summary>
        /// 初重运费，上限￥99
        /// </summary>
        [XmlElement("startPrice")]
        public double StartPrice { get; set; }
        /// <summary>
        /// 递增重量，最小是0.01，上限是100kg
        /// </summary>
        [XmlElement("riseCount")]
        public double RiseCount { get; set; }
        /// <summary>
        /// 递增运费，最小是0.01，上限￥999
        /// </summary>
        [XmlElement("risePrice")]
        public double RisePrice { get; set; }
        /// <summary>
        /// 计价类型：1,按完商品件数计价2：按宝贝重量计价
        /// </summary>
        [XmlElement("type")]
        public string Type { get; set; }
    }
}
