/*
 * Base for XML-deserialized responses, holding the error code and message, a raw body, and paging
 * counts. CountTotal is virtual so subclasses can map it to another element.
 */
using System;
using System.Xml.Serialization;

namespace PaiPaiSdk {
    [Serializable]
    public abstract class TopResponse {
        [XmlElement("errorCode")]
        public string ErrorCode { get; set; }
        [XmlElement("errorMessage")]
        public string ErrorMessage { get; set; }
        public string Body { get; set; }
        public bool IsError {
            get
            {
                // Null, empty and "0" all count as success; any other code, such as "1", marks an
                // error.
                return !String.IsNullOrEmpty(this.ErrorCode) && !this.ErrorCode.Equals("0");
            }
        }
        [XmlElement("pageIndex")]
        public int PageIndex { get; set; }
        [XmlElement("pageTotal")]
        public int PageTotal { get; set; }
        [XmlElement("countTotal")]
        public virtual int CountTotal { get; set; }
    } 
}
