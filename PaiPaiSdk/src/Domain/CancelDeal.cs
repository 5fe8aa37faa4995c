/*
 * Result of cancelling a deal, deserialized straight from the response, so it extends TopResponse
 * and adds the deal code and close reason text.
 */
using System.Xml.Serialization;
using PaiPaiSdk.Response;

namespace PaiPaiSdk.Domain
{
    [System.Serializable]
    public class CancelDeal : TopResponse
    {
        /// <summary>
        /// 交易单号
        /// </summary>
        [XmlElement("dealCode")]
        public string DealCode { get; set; }

        /// <summary>
        /// 关闭原因描述
        /// </summary>
        [XmlElement("closeReasonDesc")]
        public string CloseReasonDesc { get; set; }
    }
}
