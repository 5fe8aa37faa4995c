/*
 * Describes one attribute, with its id, name, flags, use type and list of options, as
 * XmlSerializer reads them from XML.
 */
using System;
using System.Collections.Generic;
using PaiPaiSdk;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PaiPaiSdk.Domain
{
    [Serializable]
    public class Attributes
    {
        [XmlElement("attrId")]
        public String AttrId { get; set; }

        [XmlElement("attrName")]
        public String AttrName { get; set; }

        /// <summary>
        /// Options arrive inside an optionList element with one option element per entry, and
        /// XmlSerializer builds the list from those children.
        /// </summary>
        [XmlArray("optionList")]
        [XmlArrayItem("option")]
        public List<Option> PropValues { get; set; }

        [XmlElement("necessary")]
        public bool Necessary { get; set; }

        [XmlElement("keyAttr")]
        public bool KeyAttr { get; set; }

        [XmlElement("saleAttr")]
        public bool SaleAttr { get; set; }

        [XmlElement("useType")]
        public string UseType { get; set; }

    }
}
