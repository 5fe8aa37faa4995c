using System;
using System.Xml.Serialization;

namespace PaiPaiSdk.Domain
{
    /// <summary>
    /// 评价的回复(解释)
    /// </summary>
    [Serializable]
    public class ReplyMessage
    {
        /// <summary>
        /// 回复人角色：1 买家 2 卖家
        /// </summary>
        [XmlElement("replyRole")]
        public string ReplyRole { get; set; }

        /// <summary>
        /// 回复内容
        /// </summary>
        [XmlElement("replyContent")]
        public string ReplyContent { get; set; }

        /// <summary>
        /// 回复时间
        /// </summary>
        [XmlElement("replyTime")]
        public string ReplyTime { get; set; }
    }
}
