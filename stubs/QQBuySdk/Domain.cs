// Stand-in for the QQBuy open API SDK (QQBuySdk.Domain): the domain objects the program reads.
using System;
using System.Collections.Generic;

namespace QQBuySdk.Domain
{
    /// <summary>
    /// 合作伙伴（店铺）基本信息。
    /// </summary>
    [Serializable]
    public class CooperatorBaseInfo
    {
        public string Name { get; set; }
        public string LegalPerson { get; set; }
        public string CustomerHotLine { get; set; }
        public string Address { get; set; }
    }

    /// <summary>
    /// 订单。时间均为 yyyy-MM-dd HH:mm:ss 文本。
    /// </summary>
    [Serializable]
    public class Deal
    {
        public string DealId { get; set; }
        public string DealState { get; set; }
        public string DealStateDesc { get; set; }
        public string DealType { get; set; }
        public string BuyerId { get; set; }
        public string BuyerNick { get; set; }
        public string BuyerNote { get; set; }
        public string DealGenTime { get; set; }
        public string DealPayTime { get; set; }
        public string DealConsignTime { get; set; }
        public string DealEndTime { get; set; }
        public string LastUpdateTime { get; set; }
        public double DealShippingFee { get; set; }
        public double DealTotalFee { get; set; }
        public string DealPlatMark { get; set; }
        public string ExpressDealId { get; set; }
        public string TransportType { get; set; }
        public string InvoiceTitle { get; set; }
        public string InvoiceContent { get; set; }
        public string RecvName { get; set; }
        public string RecvAddress { get; set; }
        public string RecvPostcode { get; set; }
        public string RecvPhone { get; set; }
        public string RecvMobile { get; set; }
        /// <summary>
        /// 拆包标记，1 为拆包订单。
        /// </summary>
        public int SubPackFlag { get; set; }
        /// <summary>
        /// 子订单。
        /// </summary>
        public List<Trade> Orders { get; set; }
    }

    /// <summary>
    /// 子订单（一件商品）。
    /// </summary>
    [Serializable]
    public class Trade
    {
        public string TradeId { get; set; }
        public string ItemId { get; set; }
        public string ItemSkuId { get; set; }
        public string ItemTitle { get; set; }
        public string itemPic { get; set; }
        public string SkuLocalCode { get; set; }
        public string Attr { get; set; }
        public int ItemCount { get; set; }
        public double ItemSoldPrice { get; set; }
        public double NoStockRefund { get; set; }
        public double RefuseRefund { get; set; }
        public double TradePromotionFee { get; set; }
        public double TradeCouponFee { get; set; }
        public double TradeComboFavorFee { get; set; }
        public double TradeAdjustFee { get; set; }
        // 接口对没有活动、退款的子订单也答空列表
        public List<ActiveInfo> ActiveList { get; set; } = new List<ActiveInfo>();
        public List<RefundInfo> RefundList { get; set; } = new List<RefundInfo>();
    }

    /// <summary>
    /// 子订单参加的活动。
    /// </summary>
    [Serializable]
    public class ActiveInfo
    {
        public string ActiveType { get; set; }
        public double FavorFee { get; set; }
    }

    /// <summary>
    /// 子订单的退款。
    /// </summary>
    [Serializable]
    public class RefundInfo
    {
        public string RefundState { get; set; }
        public string RefundDesc { get; set; }
    }
}
