using System;
using System.Xml.Serialization;

namespace PaiPaiSdk.Domain
{
    /// <summary>
    /// 买家收货地址
    /// </summary>
    [Serializable]
    public class ReceiverAddress
    {
        /// <summary>
        /// 地址ID
        /// </summary>
        [XmlElement("addressId")]
        public int AddressId { get; set; }

        /// <summary>
        /// 收货人姓名
        /// </summary>
        [XmlElement("receiverName")]
        public string ReceiverName { get; set; }

        /// <summary>
        /// 收货人地址
        /// </summary>
        [XmlElement("receiverAddress")]
        public string Address { get; set; }

        /// <summary>
        /// 收货人邮编
        /// </summary>
        [XmlElement("receiverPostcode")]
        public string ReceiverPostCode { get; set; }

        /// <summary>
        /// 收货人电话
        /// </summary>
        [XmlElement("receiverPhone")]
        public string ReceiverPhone { get; set; }

        /// <summary>
        /// 收货人手机
        /// </summary>
        [XmlElement("receiverMobile")]
        public string ReceiverMobile { get; set; }
    }
}
