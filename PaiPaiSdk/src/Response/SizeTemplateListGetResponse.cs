/*
 * Deserializes templateList into TemplateList, with one SizeTemplate per template child element,
 * besides TopResponse fields.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using PaiPaiSdk.Domain;

namespace PaiPaiSdk.Response
{
    /// <summary>
    /// 尺码模板列表返回
    /// </summary>
    public class SizeTemplateListGetResponse : TopResponse
    {
        [XmlArray("templateList")]
        [XmlArrayItem("template")]
        public List<SizeTemplate> TemplateList { get; set; }
    }
}
