/*
 * Deserializes activeList into ActiveList, with one Promotion for each active child element,
 * besides TopResponse fields.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using PaiPaiSdk.Domain;

namespace PaiPaiSdk.Response
{
    /// <summary>
    /// 卖家营销活动返回
    /// </summary>
    public class MarketActiveGetResponse : TopResponse
    {
        [XmlArray("activeList")]
        [XmlArrayItem("active")]
        public List<Promotion> ActiveList { get; set; }
    }
}
