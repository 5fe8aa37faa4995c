/*
 * Response for one category. It carries class, attribute and option identifiers plus an attribute
 * list read from attribute items under attrList. attrCount is deserialized on its own and is not
 * derived from that list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PaiPaiSdk.Domain
{
    [Serializable]
    public class Cat : TopResponse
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
        [XmlArray("attrList")]
        [XmlArrayItem("attribute")]
        public List<Attributes> AttributeList { get; set; }
    }
}
