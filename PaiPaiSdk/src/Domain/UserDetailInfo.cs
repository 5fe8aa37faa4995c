using System;
using System.Xml.Serialization;

namespace PaiPaiSdk.Domain
{
    /// <summary>
  /// 用户详情信息
    /// </summary>
    [Serializable]
    public class UserDetailInfo : TopResponse
    {
        /// <summary>
        /// 用户UIN
        /// </summary>
        [XmlElement("uin")]
        public string Uin { get; set; }

        /// <summary>
        /// 用户昵称
        /// </summary>
        [XmlElement("nickName")]
        public string NickName { get; set; }

        /// <summary>
        /// 性别
        /// </summary>
        [XmlElement("sex")]
        public string Sex { get; set; }

        /// <summary>
        /// 邮箱
        /// </summary>
        [XmlElement("email")]
        public string Email { get; set; }

        /// <summary>
        /// 买家信用
        /// </summary>
        [XmlElement("buyerCredit")]
        public int BuyerCredit { get; set; }

        /// <summary>
        /// 卖家信用
        /// </summary>
        [XmlElement("sellerCredit")]
        public int SellerCredit { get; set; }

        /// <summary>
        /// 电话
        /// </summary>
        [XmlElement("telephone")]
        public string Telephone { get; set; }

        /// <summary>
        /// 电话前缀
        /// </summary>
        [XmlElement("telephoneBefore")]
        public string TelephoneBefore { get; set; }

        /// <summary>
        /// 电话后缀
        /// </summary>
        [XmlElement("telephoneAfter")]
        public string TelephoneAfter { get; set; }

        /// <summary>
        /// 手机前缀
        /// </summary>
        [XmlElement("mobileBefore")]
        public string MobileBefore { get; set; }

        /// <summary>
        /// 手机后缀
        /// </summary>
        [XmlElement("mobileAfter")]
        public string MobileAfter { get; set; }

        /// <summary>
        /// 实名状态
        /// </summary>
        [XmlElement("authMask")]
        public int AuthMask { get; set; }

        /// <summary>
        /// 用户属性
        /// </summary>
        [XmlElement("properties")]
        public string Properties { get; set; }

        
    }
}
