using System;
using System.Xml.Serialization;

namespace PaiPaiSdk.Domain
{
    /// <summary>
    /// 店铺促销活动
    /// </summary>
    [Serializable]
    public class Promotion
    {
        /// <summary>
        /// 活动ID
        /// </summary>
        [XmlElement("promotionId")]
        public string PromotionId { get; set; }

        /// <summary>
        /// 活动名称
        /// </summary>
        [XmlElement("promotionName")]
        public string PromotionName { get; set; }

        /// <summary>
        /// 活动描述
        /// </summary>
        [XmlElement("promotionDesc")]
        public string PromotionDesc { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        [XmlElement("beginTime")]
        public string BeginTime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        [XmlElement("endTime")]
        public string EndTime { get; set; }
    }
}
