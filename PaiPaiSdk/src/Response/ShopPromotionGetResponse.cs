/*
 * Reads the single shopPromotion element into ShopsPromotion, alongside TopResponse's common
 * fields.
 */
using System.Xml.Serialization;
using PaiPaiSdk.Domain;

namespace PaiPaiSdk.Response
{
    /// <summary>
    /// 店铺促销活动返回
    /// </summary>
    public class ShopPromotionGetResponse : TopResponse
    {
        [XmlElement("shopPromotion")]
        public ShopsPromotion ShopsPromotion { get; set; }
    }
}
