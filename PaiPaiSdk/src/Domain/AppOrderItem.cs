/*
 * Holds one order record for an app charge item, filled by XmlSerializer from the element named in
 * each XmlElement attribute; the class has no behavior of its own. Every identifier is an unsigned
 * 64-bit value except OrderId, which is signed.
 */
using System;
using System.Xml.Serialization;

namespace PaiPaiSdk.Domain
{
    [Serializable]
    public class AppOrderItem
    {
        [XmlElement("orderId")]
        public Int64 OrderId { get; set; }

        [XmlElement("appId")]
        public UInt64 AppId { get; set; }

        [XmlElement("spUin")]
        public UInt64 SpUin { get; set; }

        [XmlElement("userUin")]
        public UInt64 UserUin { get; set; }

        [XmlElement("chargeItemId")]
        public UInt64 ChargeItemId { get; set; }

        [XmlElement("chargeItemName")]
        public String ChargeItemName { get; set; }

        [XmlElement("effectiveMonth")]
        public int EffectiveMonth { get; set; }

        [XmlElement("payAmount")]
        public float PayAmount { get; set; }

        [XmlElement("orderType")]
        public String orderType { get; set; }

        [XmlElement("status")]
        public String Status { get; set; }

        /// <summary>
        /// Both time fields keep the raw strings from the response, and no date parsing happens
        /// here.
        /// </summary>
        [XmlElement("effectiveTime")]
        public String EffectiveTime { get; set; }

        [XmlElement("expireTime")]
        public String ExpireTime { get; set; }
    }
}
