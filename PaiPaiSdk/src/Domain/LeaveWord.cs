using System;
using System.Xml.Serialization;
namespace PaiPaiSdk.Domain
{
    /// <summary>
    /// One order message, filled from XML. It derives from TopResponse, so one message can be read
    /// straight from a reply root.
    /// </summary>
    [Serializable]
    public class LeaveWord:TopResponse
    {
        /// <summary>
        /// 订单号
        /// </summary>
        [XmlElement("dealCode")]
        public string DealCode { get; set; }
        /// <summary>
        /// 留言内容
        /// </summary>
        [XmlElement("leaveWord")]
        public string LeaveWordContent { get; set; }
        /// <summary>
        /// 留言ID
        /// </summary>
        [XmlElement("wordId")]
        public string WordId { get; set; }
        /// <summary>
        /// 留言时间
        /// </summary>
        [XmlElement("leaveTime")]
        public string LeaveTime { get; set; }
        /// <summary>
        /// 留言人的qq号
        /// </summary>
        [XmlElement("leaveUin")]
        public string LeaveUin { get; set; }
        /// <summary>
        /// 留言人的昵称
        /// </summary>
        [XmlElement("leaveNick")]
        public string LeaveNick { get; set; }
        /// <summary>
        /// 回复人的qq号
        /// </summary>
        [XmlElement("replierUin")]
        public string ReplierUin { get; set; }
        /// <summary>
        /// 回复人的昵称
        /// </summary>
        [XmlElement("replierNick")]
        public string ReplierNick { get; set; }
    }
}
