using System.Collections.Generic;

namespace PaiPaiSdk.Response
{
    /// <summary>
    /// 单品留言列表返回
    /// </summary>
    public class GoodMessageListGetResponse : TopResponse
    {
        /// <summary>
        /// 单品留言列表
        /// </summary>
        [System.Xml.Serialization.XmlElement("itemMsgList")]
        public List<Domain.Message> msgList { get; set; }
    }
}
