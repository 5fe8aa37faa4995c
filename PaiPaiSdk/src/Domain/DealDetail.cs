using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PaiPaiSdk.Domain
{
    /// <summary>
    /// 订单详细类
    /// </summary>
    [Serializable]
    public class DealDetail
    {
        /// <summary>
        /// 买方昵称
        /// </summary>
        [XmlElement("buyerName")]
        public string BuyerName { get; set; }
        
        /// <summary>
        /// 买方Uin
        /// </summary>
        [XmlElement("buyerUin")]
        public string BuyerUin { get; set; }
        
        /// <summary>
        /// 买家留言
        /// </summary>
        [XmlElement("buyerRemark")]
        public string BuyerRemark { get; set; }        
        
        /// <summary>
        /// 交易单号
        /// </summary>
        [XmlElement("dealCode")]
        public string DealCode { get; set; }

        /// <summary>
        /// 交易名称
        /// </summary>
        [XmlElement("dealDesc")]
        public string DealDesc { get; set; }

        /// <summary>
        /// 交易链接
        /// </summary>
        [XmlElement("dealDetailLink")]
        public string DealDetailLink { get; set; }

        /// <summary>
        /// 交易备注类型 1/2/3/4 分别是：红/黄/绿/蓝
        /// </summary>
        [XmlElement("dealNoteType")]
        public string DealNoteType { get; set; }

        /// <summary>
        /// 卖家对交易备注
        /// </summary>
        [XmlElement("dealNote")]
        public string DealNote { get; set; }

        /// <summary>
        /// 交易状态
        /// 为30（等待买家付款）的订单不返回（财付通未返回付款信息）
        /// </summary>
        [XmlElement("dealState")]
        public string DealState { get; set; }

        /// <summary>
        /// 交易状态描述
        /// </summary>
        [XmlElement("dealStateDesc")]
        public string DealStateDesc { get; set; }

        /// <summary>
        /// 交易类型
        /// 不返回,交易类型不明确
        /// </summary>
        [XmlElement("dealType")]
        public string DealType { get; set; }

        /// <summary>
        /// 交易类型描述
        /// 不返回,交易类型不明确
        /// </summary>
        [XmlElement("dealTypeDesc")]
        public string DealTypeDesc { get; set; }
        
        /// <summary>
        /// 交易付款类型 1：财付通方式 2：sp（token）支持
        /// </summary>
        [XmlElement("dealPayType")]
        public string DealPayType { get; set; }
        
        /// <summary>
        /// 交易付款类型描述
        /// </summary>
        [XmlElement("dealPayTypeDesc")]
        public string DealPayTypeDesc { get; set; }

        /// <summary>
        /// 交易评价状态 1 买家已评价 2 回复评价 3 未评价 4 评价已过期
        /// </summary>
        [XmlElement("dealRateState")]
        public string DealRateState { get; set; }

        /// <summary>
        /// 交易评价状态描述
        /// </summary>
        [XmlElement("dealRateStateDesc")]
        public string DealRateStateDesc { get; set; }

        /// <summary>
        /// 交易创建时间
        /// </summary>
        [XmlElement("createTime")]
        public string CreateTime { get; set; }

        /// <summary>
        /// 交易成功关闭时间
        /// </summary>
        [XmlElement("dealEndTime")]
        public string DealEndTime { get; set; }

        /// <summary>
        /// 交易最后更新时间
        /// </summary>
        [XmlElement("lastUpdateTime")]
        public string LastUpdateTime { get; set; }
        
        /// <summary>
        /// 财付通成交时间
        /// </summary>
        [XmlElement("payTime")]
        public string PayTime { get; set; }

        /// <summary>
        /// 财付通付款退货时间
        /// 无此状态，返回“2000-01-01 00:00:00”
        /// </summary>
        [XmlElement("payReturnTime")]
        public string PayReturnTime { get; set; }

        /// <summary>
        /// 财付通确认收货退款时间
        /// 无此状态，返回“2000-01-01 00:00:00”
        /// </summary>
        [XmlElement("recvfeeReturnTime")]
        public string RecvfeeReturnTime { get; set; }

        /// <summary>
        /// 财付通确认收货时间
        /// </summary>
        [XmlElement("recvfeeTime")]
        public string RecvfeeTime { get; set; }

        /// <summary>
        /// 卖家确认收款时间
        /// </summary>
        [XmlElement("sellerConsignmentTime")]
        public string SellerConsignmentTime { get; set; }
        
        /// <summary>
        /// 拍拍帐号是否开通发票功能： 0 否 1 是
        /// </summary>
        [XmlElement("hasInvoice")]
        public string HasInvoice { get; set; } 

        /// <summary>
        /// 发票内容
        /// </summary>
        [XmlElement("invoiceContent")]
        public string InvoiceContent { get; set; } 

        /// <summary>
        /// 发票抬头
        /// 不返回,拍拍之前未开通发票功能无法记录抬头类型
        /// </summary>
        [XmlElement("invoiceTitle")]
        public string InvoiceTitle { get; set; } 
        
        /// <summary>
        /// 财付通交易单号
        /// </summary>
        [XmlElement("tenpayCode")]
        public string TenpayCode { get; set; }

        /// <summary>
        /// 物流方式：0 快递 1 平邮 2 EMS 3 货运 4 其他 
        /// </summary>
        [XmlElement("transportType")]
        public string TransportType { get; set; }

        /// <summary>
        /// 物流方式描述
        /// </summary>
        [XmlElement("transportTypeDesc")]
        public string TransportTypeDesc { get; set; }

        /// <summary>
        /// 谁付运费：1 买方付；2 卖方付；3 平摊
        /// </summary>
        [XmlElement("whoPayShippingfee")]
        public string WhoPayShippingfee { get; set; }

        /// <summary>
        /// 物流单号
        /// 格式为类型|物流单号 例如：2|1962557308690
        /// </summary>
        [XmlElement("wuliuId")]
        public string WuliuId { get; set; }
        
        
        #region 收货信息

        /// <summary>
        /// 收货人地址
        /// </summary>
        [XmlElement("receiverAddress")]
        public string ReceiverAddress { get; set; }

        /// <summary>
        /// 收货人手机
        /// </summary>
        [XmlElement("receiverMobile")]
        public string ReceiverMobile { get; set; }

        /// <summary>
        /// 收货人姓名
        /// </summary>
        [XmlElement("receiverName")]
        public string ReceiverName { get; set; }

        /// <summary>
        /// 收货人电话
        /// </summary>
        [XmlElement("receiverPhone")]
        public string ReceiverPhone { get; set; }

        /// <summary>
        /// 收货人邮编
        /// </summary>
        [XmlElement("receiverPostcode")]
        public string ReceiverPostcode { get; set; }
        
        #endregion


        #region 费用信息

        /// <summary>
        /// 卖方退款
        /// </summary>
        [XmlElement("sellerRecvRefund")]
        public string SellerRecvRefund { get; set; }

        /// <summary>
        /// 买方退款
        /// </summary>
        [XmlElement("buyerRecvRefund")]
        public string BuyerRecvRefund { get; set; }
        
        /// <summary>
        /// 优惠金额
        /// </summary>
        [XmlElement("couponFee")]
        public string CouponFee { get; set; }

        /// <summary>
        /// QB成交金额
        /// </summary>
        [XmlElement("dealPayFeePoint")]
        public string DealPayFeePoint { get; set; }

        /// <summary>
        /// Q币成交金额
        /// </summary>
        [XmlElement("dealPayFeeTicket")]
        public string DealPayFeeTicket { get; set; }

        /// <summary>
        /// 财付通成交金额
        /// </summary>
        [XmlElement("dealPayFeeTotal")]
        public string DealPayFeeTotal { get; set; }
        
        /// <summary>
        /// 运费
        /// </summary>
        [XmlElement("freight")]
        public string Freight { get; set; }

        /// <summary>
        /// 服务运费
        /// </summary>
        [XmlElement("shippingfeeCalc")]
        public string ShippingfeeCalc { get; set; }

        /// <summary>
        /// 财付通实际支付
        /// </summary>
        [XmlElement("totalCash")]
        public string TotalCash { get; set; }
        
        #endregion

        #region 卖家信息
        
        /// <summary>
        /// 卖家CRM
        /// </summary>
        [XmlElement("sellerCrm")]
        public string SellerCrm { get; set; }

        /// <summary>
        /// 卖家昵称
        /// </summary>
        [XmlElement("sellerName")]
        public string SellerName { get; set; }

        /// <summary>
        /// 卖家Uin
        /// </summary>
        [XmlElement("sellerUin")]
        public string SellerUin { get; set; }

        #endregion
        
        #region 商品

        /// <summary>
        /// 商品信息
        /// </summary>
        [XmlArray("itemList")]
        [XmlArrayItem("itemInfo")]
        public List<DealItem> DealItemList { get; set; }

        #endregion
        
    }
}
