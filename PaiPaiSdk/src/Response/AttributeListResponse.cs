/*
 * Abstract base for attribute list replies, adding class id and name, attribute and option ids,
 * and an attribute count to the common TopResponse fields read from XML.
 */
using System.Xml.Serialization;
using PaiPaiSdk.Domain;

namespace PaiPaiSdk.Response
{
    public abstract class AttributeListResponse : TopResponse
    {
        [XmlElement("classId")]
        public string classId { get; set; }

        [XmlElement("className")]
        public string className { get; set; }

        [XmlElement("attrId")]
        public string attrId { get; set; }

        [XmlElement("optionId")]
        public string optionId { get; set; }

        [XmlElement("attrCount")]
        public int attrCount { get; set; }
    }
}
