using System;
using System.Xml.Serialization;

namespace PaiPaiSdk.Domain
{
    /// <summary>
    /// 店铺信息(获取商家店铺资料相关信息)
    /// </summary>
    [Serializable]
    public class ShopInfo : TopResponse
    {
        /// <summary>
        /// 店铺名
        /// </summary>
        [XmlElement("shopName")]
        public string ShopName { get; set; }
        /// <summary>
        /// 主营业务
        /// </summary>
        [XmlElement("mainBusiness")]
        public string MainBusiness { get; set; }
        /// <summary>
        /// 店铺所在地
        /// </summary>
        [XmlElement("sellerLocation")]
        public string SellerLocation { get; set; }
        /// <summary>
        /// 店铺等级数
        /// </summary>
        [XmlElement("sellerLevelCount")]
        public string SellerLevelCount { get; set; }
        /// <summary>
        /// 店铺保障赔偿
        /// </summary>
        [XmlElement("guaranteeCompensation")]
        public string GuaranteeCompensation { get; set; }
        /// <summary>
        /// 在售商品数量
        /// </summary>
        [XmlElement("itemCountOnSale")]
        public string ItemCountOnSale { get; set; }
        /// <summary>
        /// 商品描述相符
        /// </summary>
        [XmlElement("goodDescriptionMatch")]
        public string GoodDescriptionMatch { get; set; }
        /// <summary>
        /// 服务态度
        /// </summary>
        [XmlElement("attitudeOfService")]
        public string AttitudeOfService { get; set; }
        /// <summary>
        /// 物流速度
        /// </summary>
        [XmlElement("speedOfDelivery")]
        public string SpeedOfDelivery { get; set; }
        /// <summary>
        /// 作为卖家,6个月内的好评数
        /// </summary>
        [XmlElement("goodEval")]
        public int GoodEval { get; set; }
        /// <summary>
        /// 作为卖家,6个月内的中评数
        /// </summary>
        [XmlElement("normalEval")]
        public int NormalEval { get; set; }
        /// <summary>
        /// 作为卖家,6个月内的差评数
        /// </summary>
        [XmlElement("badEval")]
        public int BadEval { get; set; }
        /// <summary>
        /// 腾讯的数字证书认证标志
        /// </summary>
        [XmlElement("sigTencent")]
        public string SigTencent { get; set; }
        /// <summary>
        /// 拍拍的安全认证标志
        /// </summary>
        [XmlElement("sigPaipai")]
        public string SigPaipai { get; set; }
        /// <summary>
        /// 促销活动流水
        /// </summary>
        [XmlElement("promotions")]
        public string Promotions { get; set; }
        /// <summary>
        /// 财富流水
        /// </summary>
        [XmlElement("property")]
        public string Property { get; set; }
        /// <summary>
        /// 收藏数
        /// </summary>
        [XmlElement("concernNum")]
        public string ConcernNum { get; set; }
    }
}
