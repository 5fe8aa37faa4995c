/*
 * Deserializes the deal list: each dealInfo element inside dealList becomes one Deal in DealList.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using PaiPaiSdk.Domain;

namespace PaiPaiSdk.Response
{
    /// <summary>
    /// 卖家交易列表返回
    /// </summary>
    public class DealListGetResponse : TopResponse
    {
        [XmlArray("dealList")]
        [XmlArrayItem("dealInfo")]
        public List<Deal> DealList { get; set; }
    }
}
