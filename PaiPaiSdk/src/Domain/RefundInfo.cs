using System;
using System.Xml.Serialization;

namespace PaiPaiSdk.Domain
{
    /// <summary>
    /// One refund record, filled from XML. Times, amounts and counts stay strings as the service
    /// sends them, so callers must parse them.
    /// </summary>
    [Serializable]
    public class RefundInfo
    {
        /// <summary>
        /// 订单号
        /// </summary>
        [XmlElement("dealCode")]
        public string DealCode { get; set; }
        /// <summary>
        /// 订单创建时间
        /// </summary>
        [XmlElement("dealCreateTime")]
        public string DealCreateTime { get; set; }
        /// <summary>
        /// 订单的小单号
        /// </summary>
        [XmlElement("dealSubCode")]
        public string DealSubCode { get; set; }
        /// <summary>
        /// 退款单号
        /// </summary>
        [XmlElement("refundId")]
        public string RefundId { get; set; }
        /// <summary>
        /// 请求退款时间
        /// </summary>
        [XmlElement("refundReqTime")]
        public string RefundReqTime { get; set; }
        /// <summary>
        /// 仅退款时，是否处于待卖家确认的状态
        /// </summary>
        [XmlElement("preRefundState")]
        public string PreRefundState { get; set; }
        /// <summary>
        /// preRefundState的描述
        /// </summary>
        [XmlElement("preRefundStateDesc")]
        public string PreRefundStateDesc { get; set; }
        /// <summary>
        /// 退款单状态
        /// </summary>
        [XmlElement("refundState")]
        public string RefundState { get; set; }
        /// <summary>
        /// refund_state的描述
        /// </summary>
        [XmlElement("refundStateDesc")]
        public string RefundStateDesc { get; set; }
        /// <summary>
        /// 退款单可执行的操作
        /// </summary>
        [XmlElement("refundItemState")]
        public string RefundItemState { get; set; }
        /// <summary>
        /// 是否仅退款
        /// </summary>
        [XmlElement("refundReqitemFlag")]
        public bool RefundReqitemFlag { get; set; }
        /// <summary>
        /// 退款数量
        /// </summary>
        [XmlElement("refundToBuyerNum")]
        public string RefundToBuyerNum { get; set; }
        /// <summary>
        /// 退款金额
        /// </summary>
        [XmlElement("refundToBuyer")]
        public string RefundToBuyer { get; set; }
        /// <summary>
        /// 退款中补贴的红包
        /// </summary>
        [XmlElement("refundToSeller")]
        public string RefundToSeller { get; set; }
        /// <summary>
        /// 买家指定的退款原因
        /// </summary>
        [XmlElement("refundReasonType")]
        public string RefundReasonType { get; set; }
        /// <summary>
        /// 卖家同意退款返单时间
        /// </summary>
        [XmlElement("sellerAgreeGivebackTime")]
        public string SellerAgreeGivebackTime { get; set; }
        /// <summary>
        /// 买家返还时间
        /// </summary>
        [XmlElement("buyerConsignmentTime")]
        public string BuyerConsignmentTime { get; set; }
        /// <summary>
        /// 退款单结束时间
        /// </summary>
        [XmlElement("refundEndTime")]
        public string RefundEndTime { get; set; }
        /// <summary>
        /// 退款单上一次更新时间
        /// </summary>
        [XmlElement("lastUpdateTime")]
        public string LastUpdateTime { get; set; }
        /// <summary>
        /// 卖家拒绝退款的时间
        /// </summary>
        [XmlElement("sellerRefuseTime")]
        public string SellerRefuseTime { get; set; }
        /// <summary>
        /// 退款单是否超时
        /// </summary>
        [XmlElement("timeoutItemFlag")]
        public string TimeoutItemFlag { get; set; }
        /// <summary>
        /// 买家退款原因的描述
        /// </summary>
        [XmlElement("refundReasonDesc")]
        public string RefundReasonDesc { get; set; }
        /// <summary>
        /// 买家返回商品的物流公司
        /// </summary>
        [XmlElement("buyerConsignmentWuliu")]
        public string BuyerConsignmentWuliu { get; set; }
        /// <summary>
        /// 买家返回商品的物流信息
        /// </summary>
        [XmlElement("buyerConsignmentDesc")]
        public string BuyerConsignmentDesc { get; set; }
        /// <summary>
        /// 卖家退款的地址
        /// </summary>
        [XmlElement("sellerRefundAddr")]
        public string SellerRefundAddr { get; set; }
        /// <summary>
        /// 卖家同意退款时的留言
        /// </summary>
        [XmlElement("sellerAgreeMsg")]
        public string SellerAgreeMsg { get; set; }
        /// <summary>
        /// 退款时卖家对买家的留言
        /// </summary>
        [XmlElement("sellerAgreeItemMsg")]
        public string SellerAgreeItemMsg { get; set; }
        /// <summary>
        /// 卖家的QQ号
        /// </summary>
        [XmlElement("sellerUin")]
        public string SellerUin { get; set; }
        /// <summary>
        /// 交易退款位标记
        /// </summary>
        [XmlElement("tradePropertymask")]
        public string TradePropertymask { get; set; }
        /// <summary>
        /// 对应交易的退款单号
        /// </summary>
        [XmlElement("tradeRefundId")]
        public string TradeRefundId { get; set; }
    }
}
