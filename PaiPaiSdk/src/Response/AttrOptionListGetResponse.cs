/*
 * Adds the optionList array, one option element per entry, to the inherited attribute-list fields
 * when read from XML.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using PaiPaiSdk.Domain;

namespace PaiPaiSdk.Response
{
    /// <summary>
    /// 属性值列表返回
    /// </summary>
    public class AttrOptionListGetResponse : AttributeListResponse
    {
        [XmlArray("optionList")]
        [XmlArrayItem("option")]
        public List<Option> OptionList { get; set; }
    }
}
