using System;
using System.Xml.Serialization;

namespace PaiPaiSdk.Domain
{
    /// <summary>
    /// 商品评分
    /// </summary>
    [Serializable]
    public class GoodEvalStats : TopResponse
    {
        /// <summary>
        /// 商品ID
        /// </summary>
        [XmlElement("itemCode")]
        public string ItemCode { get; set; }

        /// <summary>
        /// 商品好评数
        /// </summary>
        [XmlElement("goodCount")]
        public string GoodCount { get; set; }

        /// <summary>
        /// 商品中评数
        /// </summary>
        [XmlElement("normalCount")]
        public string NormalCount { get; set; }

        /// <summary>
        /// 商品差评数
        /// </summary>
        [XmlElement("badCount")]
        public string BadCount { get; set; }

        /// <summary>
        /// 物流好评数
        /// </summary>
        [XmlElement("shippingGood")]
        public string ShippingGood { get; set; }

        /// <summary>
        /// 物流差评数
        /// </summary>
        [XmlElement("shippingBad")]
        public string ShippingBad { get; set; }

        /// <summary>
        /// 物流总评
        /// </summary>
        [XmlElement("shippingTotal")]
        public string ShippingTotal { get; set; }

        /// <summary>
        /// 质量好评数
        /// </summary>
        [XmlElement("qualityGood")]
        public string QualityGood { get; set; }

        /// <summary>
        /// 质量差评数
        /// </summary>
        [XmlElement("qualityBad")]
        public string QualityBad { get; set; }

        /// <summary>
        /// 质量总评
        /// </summary>
        [XmlElement("qualityTotal")]
        public string QualityTotal { get; set; }

        /// <summary>
        /// 服务好评数
        /// </summary>
        [XmlElement("serviceGood")]
        public string ServiceGood { get; set; }

        /// <summary>
        /// 服务差评数
        /// </summary>
        [XmlElement("serviceBad")]
        public string ServiceBad { get; set; }

        /// <summary>
        /// 服务总评数
        /// </summary>
        [XmlElement("serviceTotal")]
        public string ServiceTotal { get; set; }

        /// <summary>
        /// 合评数
        /// </summary>
        [XmlElement("validTotal")]
        public string ValidTotal { get; set; }
    }
}
