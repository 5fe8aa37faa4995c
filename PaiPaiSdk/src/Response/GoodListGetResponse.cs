/*
 * Reads the seller's goods from the itemList element, one Item per item child, besides TopResponse
 * fields.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using PaiPaiSdk.Domain;

namespace PaiPaiSdk.Response
{
    /// <summary>
    /// 卖家商品列表返回
    /// </summary>
    public class GoodListGetResponse : TopResponse
    {
        [XmlArray("itemList")]
        [XmlArrayItem("item")]
        public List<Item> ItemList { get; set; }
    }
}
