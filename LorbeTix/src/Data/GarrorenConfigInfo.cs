using System.Xml.Serialization;
using System;

namespace LorbeTix.Data
{


    /// <summary>
    /// Maps the GarrorenConfig XML root; Watermark is read from its child element of that name.
    /// </summary>
    [Serializable]
    [XmlRoot("GarrorenConfig")]
    public class GarrorenConfigInfo
    {
        [XmlElement("Watermark")]
        public Watermark Watermark { get; set; }
    }

    [Serializable]
    [XmlRoot("Watermark")]
    public class Watermark
    {
        [XmlElement("ExpressWaybill")]
        public string ExpressWaybill { get; set; }
    }
}
