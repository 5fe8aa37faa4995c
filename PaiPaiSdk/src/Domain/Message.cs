using System;
using System.Xml.Serialization;

namespace PaiPaiSdk.Domain
{
	/// <summary>
	/// Message Data Structure.
	/// </summary>
    [Serializable]
    public class Message
    {
        /// <summary>
        /// 留言标识
        /// </summary>
        [XmlElement("msgId")]
        public int MsgId { get; set; }

        /// <summary>
        /// 卖家qq号
        /// </summary>
        [XmlElement("sellerUin")]
        public string SellerUin { get; set; }

        /// <summary>
        /// 卖家名称
        /// </summary>
        [XmlElement("sellerName")]
        public string SellerName { get; set; }

        /// <summary>
        /// 发表者qq号(0表示匿名)
        /// </summary>
        [XmlElement("publisherUin")]
        public int PublisherUin { get; set; }

        /// <summary>
        /// 发表者名称(空表示匿名)
        /// </summary>
        [XmlElement("publisherName")]
        public string PublisherName { get; set; }

        /// <summary>
        /// 留言,utf-8编码
        /// </summary>
        [XmlElement("msgContent")]
        public string MsgContent { get; set; }

        /// <summary>
        /// 创建日期yyyy-mm-dd hh:mi:ss
        /// </summary>
        [XmlElement("msgCreateTime")]
        public string MsgCreateTime { get; set; }

        /// <summary>
        /// 回复留言,utf-8编码
        /// </summary>
        [XmlElement("replyContent")]
        public string ReplyContent { get; set; }

        /// <summary>
        /// 回复留言创建日期yyyy-mm-dd hh:mi:ss
        /// </summary>
        [XmlElement("replyCreateTime")]
        public string ReplyCreateTime { get; set; }

        /// <summary>
        /// 公开状态 1公开 0不公开
        /// </summary>
        [XmlElement("msgIspublic")]
        public int MsgIspublic { get; set; }

        /// <summary>
        /// 回复状态 1已回复 0未回复
        /// </summary>
        [XmlElement("msgIsreplied")]
        public int MsgIsreplied { get; set; }

        /// <summary>
        /// 回复的公开状态 1公开 0不公开
        /// </summary>
        [XmlElement("replyIspublic")]
        public int ReplyIspublic { get; set; }
    }
}
