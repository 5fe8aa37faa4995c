using System;
using System.Xml.Serialization;

namespace PaiPaiSdk.Domain
{
    /// <summary>
    /// 属性值
    /// </summary>
    [Serializable]
    public class Option
    {
        /// <summary>
        /// 属性值ID
        /// </summary>
        [XmlElement("optionId")]
        public string OptionId { get; set; }

        /// <summary>
        /// 属性值名称
        /// </summary>
        [XmlElement("optionName")]
        public string OptionName { get; set; }
    }
}
