/*
 * Refund info reply: each dealInfo child of the dealList element becomes one Deal in
 * RefundInfoList.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using PaiPaiSdk.Domain;

namespace PaiPaiSdk.Response
{
    public class DealRefundInfoListGetResponse : TopResponse
    {
        [XmlArray("dealList")]
        [XmlArrayItem("dealInfo")]
        public List<Deal> RefundInfoList { get; set; }
    }
}
