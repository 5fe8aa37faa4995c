using System;
using System.Xml.Serialization;

namespace PaiPaiSdk.Domain
{
    /// <summary>
  /// 用户信息
    /// </summary>
    [Serializable]
    public class UserInfo : TopResponse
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
        /// 买家信用
        /// </summary>
        [XmlElement("buyerCredit")]
        public int BuyerCredit { get; set; }

        /// <summary>
        /// 卖家信用
        /// </summary>
        [XmlElement("sellerCredit")]
        public int SellerCredit { get; set; }
    }
}
