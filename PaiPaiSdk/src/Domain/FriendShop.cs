/*
 * Plain XML-bound record for a shop: its id, name and logo, each kept as the string the response
 * holds.
 */
using System;
using System.Xml.Serialization;
using PaiPaiSdk;

namespace PaiPaiSdk.Domain
{
    [Serializable]
    public class FriendShop
    {
        [XmlElement("shopId")]
        public String ShopId { get; set; }

        [XmlElement("shopName")]
        public String ShopName { get; set; }

        [XmlElement("shopLogo")]
        public String ShopLogo { get; set; }
    }
}
