using System;
using System.Xml.Serialization;

namespace PaiPaiSdk.Domain
{
    /// <summary>
    /// 卖家尺码表
    /// </summary>
    [Serializable]
    public class SizeTable
    {
        /// <summary>
        /// 尺码表ID
        /// </summary>
        [XmlElement("sizeTableId")]
        public int SizeTableId { get; set; }

        /// <summary>
        /// 尺码表名称
        /// </summary>
        [XmlElement("sizeTableName")]
        public string SizeTableName { get; set; }

        /// <summary>
        /// 所用尺码模板ID
        /// </summary>
        [XmlElement("templateId")]
        public int TemplateId { get; set; }

        /// <summary>
        /// 类目ID
        /// </summary>
        [XmlElement("classId")]
        public int ClassId { get; set; }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        [XmlElement("lastModifyTime")]
        public string LastModifyTime { get; set; }
    }
}
