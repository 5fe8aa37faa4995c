/*
 * Deserializes sizeTableList into SizeTableList, with one SizeTable per sizeTable child element,
 * besides TopResponse fields.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using PaiPaiSdk.Domain;

namespace PaiPaiSdk.Response
{
    /// <summary>
    /// 卖家尺码表列表返回
    /// </summary>
    public class SizeTableListGetResponse : TopResponse
    {
        [XmlArray("sizeTableList")]
        [XmlArrayItem("sizeTable")]
        public List<SizeTable> SizeTableList { get; set; }
    }
}
