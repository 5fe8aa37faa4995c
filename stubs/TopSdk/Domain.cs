// Stand-in for the Taobao open platform SDK (Top.Api.Domain): the domain objects the program reads.
// Money and time values come as text, as the answers carry them.
using System;
using System.Collections.Generic;

namespace Top.Api.Domain
{
    /// <summary>
    /// 交易。
    /// </summary>
    [Serializable]
    public class Trade
    {
        /// <summary>
        /// Only part of the SDK's Trade properties are declared here; the SDK class has many more
        /// fields that a caller could read.
        /// </summary>
        public long Tid { get; set; }
        public string Title { get; set; }
        public string Type { get; set; }
        public string Status { get; set; }
        public string Created { get; set; }
        public string Modified { get; set; }
        public string PayTime { get; set; }
        public string ConsignTime { get; set; }
        public string EndTime { get; set; }
        public string BuyerNick { get; set; }
        public string BuyerAlipayNo { get; set; }
        public string BuyerMessage { get; set; }
        public string BuyerMemo { get; set; }
        public string SellerMemo { get; set; }
        public long SellerFlag { get; set; }
        public string Payment { get; set; }
        public string TotalFee { get; set; }
        public string PostFee { get; set; }
        public string AdjustFee { get; set; }
        public string CodFee { get; set; }
        public string CodStatus { get; set; }
        public long PointFee { get; set; }
        public long RealPointFee { get; set; }
        public long BuyerObtainPointFee { get; set; }
        public string ShippingType { get; set; }
        public string InvoiceName { get; set; }
        public string Promotion { get; set; }
        public string ReceiverName { get; set; }
        public string ReceiverState { get; set; }
        public string ReceiverCity { get; set; }
        public string ReceiverDistrict { get; set; }
        public string ReceiverAddress { get; set; }
        public string ReceiverZip { get; set; }
        public string ReceiverPhone { get; set; }
        public string ReceiverMobile { get; set; }
        public string AreaId { get; set; }
        public List<Order> Orders { get; set; }
        public List<PromotionDetail> PromotionDetails { get; set; }
    }

    /// <summary>
    /// 交易的子订单。
    /// </summary>
    [Serializable]
    public class Order
    {
        public long Oid { get; set; }
        public long NumIid { get; set; }
        public string Title { get; set; }
        public string Status { get; set; }
        public string RefundStatus { get; set; }
        public long Num { get; set; }
        public string Price { get; set; }
        public string DiscountFee { get; set; }
        public string AdjustFee { get; set; }
        public string OuterIid { get; set; }
        public string OuterSkuId { get; set; }
        public string SkuPropertiesName { get; set; }
        public string ItemMealName { get; set; }
        public string PicPath { get; set; }
    }

    /// <summary>
    /// 交易的优惠详情。
    /// </summary>
    [Serializable]
    public class PromotionDetail
    {
        public string PromotionId { get; set; }
        public string PromotionName { get; set; }
        public string DiscountFee { get; set; }
        public string GiftItemId { get; set; }
        public string GiftItemName { get; set; }
        public string GiftItemNum { get; set; }
    }

    /// <summary>
    /// 商品。
    /// </summary>
    [Serializable]
    public class Item
    {
        public long NumIid { get; set; }
        public string Title { get; set; }
        public string OuterId { get; set; }
        public string PicUrl { get; set; }
        public string ApproveStatus { get; set; }
    }

    /// <summary>
    /// 物流单。
    /// </summary>
    [Serializable]
    public class Shipping
    {
        public bool IsSuccess { get; set; }
        public string Created { get; set; }
        public string OutSid { get; set; }
        public string OrderCode { get; set; }
        public string CompanyName { get; set; }
    }

    /// <summary>
    /// 物流公司。
    /// </summary>
    [Serializable]
    public class LogisticsCompany
    {
        public long Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string RegMailNo { get; set; }
    }

    /// <summary>
    /// 地区间可达的物流公司。
    /// </summary>
    [Serializable]
    public class LogisticsPartner
    {
        public PartnerDetail Partner { get; set; }
        public string CoverRemark { get; set; }
        public string UncoverRemark { get; set; }
    }

    /// <summary>
    /// 物流公司详情。
    /// </summary>
    [Serializable]
    public class PartnerDetail
    {
        public long CompanyId { get; set; }
        public string CompanyCode { get; set; }
        public string CompanyName { get; set; }
        public string FullName { get; set; }
        public string AccountNo { get; set; }
        public string RegMailNo { get; set; }
        public string WangwangId { get; set; }
    }

    /// <summary>
    /// 退款。
    /// </summary>
    [Serializable]
    public class Refund
    {
        public long Tid { get; set; }
        public long Oid { get; set; }
        public string Status { get; set; }
        public string OrderStatus { get; set; }
    }

    /// <summary>
    /// 店铺。
    /// </summary>
    [Serializable]
    public class Shop
    {
        public long Sid { get; set; }
        public long Cid { get; set; }
        public string Title { get; set; }
        public string Created { get; set; }
    }

    /// <summary>
    /// 店铺类目。
    /// </summary>
    [Serializable]
    public class ShopCat
    {
        public long Cid { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// 用户。
    /// </summary>
    [Serializable]
    public class User
    {
        public long UserId { get; set; }
        public string Type { get; set; }
        public string Email { get; set; }
        public bool Liangpin { get; set; }
        public bool ConsumerProtection { get; set; }
        public Location Location { get; set; }
        public UserCredit SellerCredit { get; set; }
    }

    /// <summary>
    /// 所在地。
    /// </summary>
    [Serializable]
    public class Location
    {
        public string State { get; set; }
        public string City { get; set; }
    }

    /// <summary>
    /// 信用。
    /// </summary>
    [Serializable]
    public class UserCredit
    {
        public long Score { get; set; }
        public long TotalNum { get; set; }
        public long GoodNum { get; set; }
    }

    /// <summary>
    /// 用户订购的服务。
    /// </summary>
    [Serializable]
    public class ArticleUserSubscribe
    {
        public string ItemCode { get; set; }
        public string Deadline { get; set; }
    }

    /// <summary>
    /// 经销采购单。
    /// </summary>
    [Serializable]
    public class DealerOrder
    {
        public long DealerOrderId { get; set; }
        public string OrderStatus { get; set; }
        public string ApplierNick { get; set; }
        public string AppliedTime { get; set; }
        public string ModifiedTime { get; set; }
        public string TotalPrice { get; set; }
        public string LogisticsFee { get; set; }
        public string LogisticsType { get; set; }
        public string RefuseReasonApplier { get; set; }
        public string RefuseReasonSupplier { get; set; }
        public Receiver Receiver { get; set; }
        public List<DealerOrderDetail> DealerOrderDetails { get; set; }
    }

    /// <summary>
    /// 经销采购单明细。
    /// </summary>
    [Serializable]
    public class DealerOrderDetail
    {
        public long DealerDetailId { get; set; }
        public long ProductId { get; set; }
        public string ProductTitle { get; set; }
        public string SkuNumber { get; set; }
        public string SkuSpec { get; set; }
        public long Quantity { get; set; }
        public string OriginalPrice { get; set; }
        public string FinalPrice { get; set; }
        public string PriceCount { get; set; }
        public bool IsDeleted { get; set; }
    }

    /// <summary>
    /// 收货人。
    /// </summary>
    [Serializable]
    public class Receiver
    {
        public string Name { get; set; }
        public string Phone { get; set; }
        public string MobilePhone { get; set; }
        public string State { get; set; }
        public string City { get; set; }
        public string District { get; set; }
        public string Address { get; set; }
        public string Zip { get; set; }
    }

    /// <summary>
    /// 分销采购单。
    /// </summary>
    [Serializable]
    public class PurchaseOrder
    {
        public long Id { get; set; }
        public long FenxiaoId { get; set; }
        public long TcOrderId { get; set; }
        public string TradeType { get; set; }
        public string Status { get; set; }
        public string Created { get; set; }
        public string Modified { get; set; }
        public string PayTime { get; set; }
        public string ConsignTime { get; set; }
        public string EndTime { get; set; }
        public string BuyerNick { get; set; }
        public string DistributorUsername { get; set; }
        public string DistributorPayment { get; set; }
        public string TotalFee { get; set; }
        public string PostFee { get; set; }
        public string Memo { get; set; }
        public string SupplierMemo { get; set; }
        public long SupplierFlag { get; set; }
        public string Shipping { get; set; }
        public string LogisticsId { get; set; }
        public string LogisticsCompanyName { get; set; }
        public Receiver Receiver { get; set; }
        public List<SubPurchaseOrder> SubPurchaseOrders { get; set; }
    }

    /// <summary>
    /// 分销采购单的子单。
    /// </summary>
    [Serializable]
    public class SubPurchaseOrder
    {
        public long FenxiaoId { get; set; }
        public long ScItemId { get; set; }
        public string Title { get; set; }
        public string Status { get; set; }
        public string Order200Status { get; set; }
        public long Num { get; set; }
        public string Price { get; set; }
        public string AuctionPrice { get; set; }
        public string TotalFee { get; set; }
        public string BuyerPayment { get; set; }
        public string DistributorPayment { get; set; }
        public string ItemOuterId { get; set; }
        public string SkuOuterId { get; set; }
        public string SkuProperties { get; set; }
    }

    /// <summary>交易评价（评价窗口只保存列表，不读取成员）</summary>
    public class TradeRate
    {
    }
}
