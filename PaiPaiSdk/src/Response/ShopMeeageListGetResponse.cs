using System.Collections.Generic;

namespace PaiPaiSdk.Response
{
    /// <summary>
    /// 卖家留言列表查询返回
    /// </summary>
    public class ShopMeeageListGetResponse : TopResponse
    {
        /// <summary>
        /// 单品留言列表
        /// </summary>
        [System.Xml.Serialization.XmlElement("itemMsgList")]
        public List<Domain.Message> msgList { get; set; }
    }
}
