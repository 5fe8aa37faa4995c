using System;
using System.Xml.Serialization;

namespace PaiPaiSdk.Domain
{
    /// <summary>
    /// 尺码模板
    /// </summary>
    [Serializable]
    public class SizeTemplate
    {
        /// <summary>
        /// 尺码模板ID
        /// </summary>
        [XmlElement("templateId")]
        public int TemplateId { get; set; }
        /// <summary>
        /// 尺码模板名称
        /// </summary>
        [XmlElement("templateName")]
        public string TemplateName { get; set; }
        /// <summary>
        /// 尺码模板描述
        /// </summary>
        [XmlElement("templateDesc")]
        public string TemplateDesc { get; set; }
        /// <summary>
        /// 模板创建时间
        /// </summary>
        [XmlElement("createTime")]
        public string CreateTime { get; set; }
        /// <summary>
        /// 模板最后更新时间
        /// </summary>
        [XmlElement("lastModifyTime")]
        public string LastModifyTime { get; set; }
        /// <summary>
        /// 模板支持的类目ID,用半角分号分隔
        /// </summary>
        [XmlElement("classIdList")]
        public string ClassIdList { get; set; }
        /// <summary>
        /// 模板缩略图URL地址
        /// </summary>
        [XmlElement("picURL")]
        public string PicURL { get; set; }
    }
}
