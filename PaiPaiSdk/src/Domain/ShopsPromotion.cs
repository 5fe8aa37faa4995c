/*
 * Groups a seller's promotions: the seller id plus a list read from a shopsPromotion wrapper whose
 * children are each shopPromotionList elements.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using PaiPaiSdk;
using System.Collections.Generic;

namespace PaiPaiSdk.Domain
{
    [Serializable]
    public class ShopsPromotion
    {
        [XmlElement("sellerUin")]
        public String SellerUin { get; set; }

        [XmlArray("shopsPromotion")]
        [XmlArrayItem("shopPromotionList")]
        public List<Promotion> PromoTionList { get; set; }
    }
}
