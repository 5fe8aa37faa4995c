/*
 * Product info reply: each spu element inside spuList is deserialized into one Product in
 * ProductList.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using PaiPaiSdk;
using PaiPaiSdk.Domain;

namespace PaiPaiSdk.Response
{
    public class IssuedProductInfoGetResponse : TopResponse
    {
        [XmlArray("spuList")]
        [XmlArrayItem("spu")]
        public List<Product> ProductList { get; set; }
    }
}
