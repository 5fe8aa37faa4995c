 using System;
 using System.Web;
using System.Xml.Serialization;

 namespace PaiPaiSdk.Domain
 {
    /// <summary>
    /// 评价汇总信息
    /// </summary>
    [Serializable]
    public class ShopEvalGrade : TopResponse
    {
        /// <summary>
        /// 卖家财付通帐号
        /// </summary>
        [XmlElement("sellerUin")]
        public string SellerUin { get; set; }
        /// <summary>
        /// 作为卖家时收到的好评数
        /// </summary>
        [XmlElement("goodAsSeller")]
        public string GoodAsSeller { get; set; }
        /// <summary>
        /// 作为卖家时收到的中评数
        /// </summary>
        [XmlElement("normalAsSeller")]
        public string NormalAsSeller { get; set; }
        /// <summary>
        /// 作为卖家时收到的差评数
        /// </summary>
        [XmlElement("badAsBuyer")]
        public string BadAsBuyer { get; set; }
        /// <summary>
        /// 作为卖家时的信用度
        /// </summary>
        [XmlElement("allCreditAsSeller")]
        public string AllCreditAsSeller { get; set; }
        /// <summary>
        /// 作为卖家时的实物等级数
        /// </summary>
        [XmlElement("entityCreditAsSeller")]
        public string EntityCreditAsSeller { get; set; }
        /// <summary>
        /// 作为卖家时的虚拟产品等级数
        /// </summary>
        [XmlElement("virtualCreditAsSeller")]
        public string VirtualCreditAsSeller { get; set; }
        /// <summary>
        /// 总评数：作为买家和卖家所作的评价
        /// </summary>
        [XmlElement("totalEval")]
        public string TotalEval { get; set; }
        /// <summary>
        /// 总评分数：作为买家和卖家所作的评价
        /// </summary>
        [XmlElement("totalEvalScore")]
        public string TotalEvalScore { get; set; }
        /// <summary>
        /// 作为买家时给出的好评数
        /// </summary>
        [XmlElement("goodAsBuyer")]
        public string GoodAsBuyer { get; set; }
        /// <summary>
        /// 作为买家时给出的中评数
        /// </summary>
        [XmlElement("moderateAsBuyer")]
        public string ModerateAsBuyer { get; set; }
        /// <summary>
        /// 作为买家时的信用等级数
        /// </summary>
        [XmlElement("allCreditAsBuyer")]
        public string AllCreditAsBuyer { get; set; }
        /// <summary>
        /// 作为买家时的实物信用等级数
        /// </summary>
        [XmlElement("entityCreditAsBuyer")]
        public string EntityCreditAsBuyer { get; set; }
        /// <summary>
        /// 作为买家时的虚拟产品信用等级数
        /// </summary>
        [XmlElement("virtualCreditAsBuyer")]
        public string VirtualCreditAsBuyer { get; set; }
    }
}
