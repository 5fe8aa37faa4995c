using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PaiPaiSdk.Domain
{
    /// <summary>
    /// 应用订购关系列表
    /// </summary>
    [Serializable]
    public class AppSubscribeList
    {
        /// <summary>
        /// 订购项，每个 subscribe 元素一项
        /// </summary>
        [XmlElement("subscribe")]
        public List<SubscribeItem> SubscribeList { get; set; } = new List<SubscribeItem>();
    }

    /// <summary>
    /// 一个收费项目的订购关系
    /// </summary>
    [Serializable]
    public class SubscribeItem
    {
        /// <summary>
        /// 应用ID
        /// </summary>
        [XmlElement("appId")]
        public UInt64 AppId { get; set; }

        /// <summary>
        /// 收费项目ID
        /// </summary>
        [XmlElement("chargeItemId")]
        public UInt64 ChargeItemId { get; set; }

        /// <summary>
        /// 收费项目名称
        /// </summary>
        [XmlElement("chargeItemName")]
        public string ChargeItemName { get; set; }

        /// <summary>
        /// 到期时间 yyyy-MM-dd HH:mm:ss
        /// </summary>
        [XmlElement("deadline")]
        public string Deadline { get; set; }
    }
}
