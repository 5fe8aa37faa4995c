using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PaiPaiSdk.Domain
{
    /// <summary>
    /// 运费模版
    /// </summary>
    [Serializable]
    public class Freight
    {
        /// <summary>
        /// 运费模版ID
        /// </summary>
        [XmlElement("freightId")]
        public string FreightId { get; set; }

        /// <summary>
        /// 运费模版名称
        /// </summary>
        [XmlElement("name")]
        public string Name { get; set; }

        /// <summary>
        /// 运费模版描述
        /// </summary>
        [XmlElement("desc")]
        public string Desc { get; set; }

        /// <summary>
        /// 最后修改时间
        /// </summary>
        [XmlElement("lastModifyTime")]
        public string LastModifyTime { get; set; }

        /// <summary>
        /// 运费规则
        /// </summary>
        [XmlArray("rules")]
        [XmlArrayItem("rule")]
        public List<FreightRule> RuleList { get; set; }
    }
}
