/*
 * Pairs a deal code with the return code of an operation on that deal, both kept as raw strings
 * from the XML.
 */
using System;
using System.Xml.Serialization;

namespace PaiPaiSdk.Domain
{
    [Serializable]
    public class EvalResult
    {
        /// <summary>
        /// 订单号
        /// </summary>
        [XmlElement("dealCode")]
        public string DealCode { get; set; }
        /// <summary>
        /// 操作结果返回码
        /// </summary>
        [XmlElement("retCode")]
        public string RetCode { get; set; }
    }
}
