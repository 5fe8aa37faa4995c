using System;
using System.Xml.Serialization;

namespace PaiPaiSdk.Domain
{
	/// <summary>
	/// AnaliedAttr Data Structure.
	/// </summary>
    [Serializable]
    public class AnaliedAttr
    {
        /// <summary>
        /// 属性唯一标识id
        /// </summary>
        [XmlElement("attrId")]
        public int AttrId { get; set; }

        /// <summary>
        /// 属性名称
        /// </summary>
        [XmlElement("attrName")]
        public string AttrName { get; set; }

        /// <summary>
        /// 属性值唯一标识id
        /// </summary>
        [XmlElement("attrOptionID")]
        public int AttrOptionId { get; set; }

        /// <summary>
        /// 属性值
        /// </summary>
        [XmlElement("attrOptionValue")]
        public string AttrOptionValue { get; set; }
    }
}
