using System.Collections.Generic;

namespace PaiPaiSdk.Response
{
    /// <summary>
    /// 拍拍运费返回
    /// </summary>
    public class FreightListGetResponse : TopResponse
    {
        /// <summary>
        /// 运费模版
        /// </summary>
        [System.Xml.Serialization.XmlArray("freightList")]
        [System.Xml.Serialization.XmlArrayItem("freight")]
        public List<Domain.Freight> FreightList { get; set; }
    }
}
