/*
 * Discount-setting reply: each ret element inside results becomes one EditGoodResult in
 * ResultList.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using PaiPaiSdk.Domain;

namespace PaiPaiSdk.Response
{
    public class SetGoodDiscountResponse : TopResponse
    {
        [XmlArray("results")]
        [XmlArrayItem("ret")]
        public List<EditGoodResult> ResultList { get; set; }
    }
}
