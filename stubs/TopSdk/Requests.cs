// Stand-in for the Taobao open platform SDK (Top.Api.Request): the requests the program sends.
using System;

namespace Top.Api.Request
{
    /// <summary>
    /// 查询经销采购单。
    /// </summary>
    public class FenxiaoDealerRequisitionorderGetRequest : BaseTopRequest<Response.FenxiaoDealerRequisitionorderGetResponse>
    {
        /// <summary>
        /// These request classes only hold values and check nothing before sending. The SDK's
        /// requests validate their required parameters first and stop a call that lacks one.
        /// </summary>
        public string Fields { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public long? Identity { get; set; }
        public long? OrderStatus { get; set; }
        public long? PageNo { get; set; }
        public long? PageSize { get; set; }
    }

    /// <summary>
    /// 查询分销采购单。
    /// </summary>
    public class FenxiaoOrdersGetRequest : BaseTopRequest<Response.FenxiaoOrdersGetResponse>
    {
        public string Fields { get; set; }
        public string Status { get; set; }
        public string TimeType { get; set; }
        public DateTime? StartCreated { get; set; }
        public DateTime? EndCreated { get; set; }
        public long? PageNo { get; set; }
        public long? PageSize { get; set; }
    }

    /// <summary>
    /// 查询单个商品。
    /// </summary>
    public class ItemGetRequest : BaseTopRequest<Response.ItemGetResponse>
    {
        public string Fields { get; set; }
        public long? NumIid { get; set; }
    }

    /// <summary>
    /// 查询仓库中的商品。
    /// </summary>
    public class ItemsInventoryGetRequest : BaseTopRequest<Response.ItemsInventoryGetResponse>
    {
        public string Fields { get; set; }
        public string OrderBy { get; set; }
        public long? PageNo { get; set; }
        public long? PageSize { get; set; }
    }

    /// <summary>
    /// 查询出售中的商品。
    /// </summary>
    public class ItemsOnsaleGetRequest : BaseTopRequest<Response.ItemsOnsaleGetResponse>
    {
        public string Fields { get; set; }
        public string OrderBy { get; set; }
        public long? PageNo { get; set; }
        public long? PageSize { get; set; }
    }

    /// <summary>
    /// 查询物流公司。
    /// </summary>
    public class LogisticsCompaniesGetRequest : BaseTopRequest<Response.LogisticsCompaniesGetResponse>
    {
        public string Fields { get; set; }
        public bool? IsRecommended { get; set; }
        public string OrderMode { get; set; }
    }

    /// <summary>
    /// 修改已发货订单的运单号。
    /// </summary>
    public class LogisticsConsignResendRequest : BaseTopRequest<Response.LogisticsConsignResendResponse>
    {
        public long? Tid { get; set; }
        public string OutSid { get; set; }
        public string CompanyCode { get; set; }
    }

    /// <summary>
    /// 无需物流发货。
    /// </summary>
    public class LogisticsDummySendRequest : BaseTopRequest<Response.LogisticsDummySendResponse>
    {
        public long? Tid { get; set; }
    }

    /// <summary>
    /// 自己联系物流发货。
    /// </summary>
    public class LogisticsOfflineSendRequest : BaseTopRequest<Response.LogisticsOfflineSendResponse>
    {
        public long? Tid { get; set; }
        public string OutSid { get; set; }
        public string CompanyCode { get; set; }
    }

    /// <summary>
    /// 在线下单发货。
    /// </summary>
    public class LogisticsOnlineSendRequest : BaseTopRequest<Response.LogisticsOnlineSendResponse>
    {
        public long? Tid { get; set; }
        public string OutSid { get; set; }
        public string CompanyCode { get; set; }
    }

    /// <summary>
    /// 查询订单的物流信息。
    /// </summary>
    public class LogisticsOrdersGetRequest : BaseTopRequest<Response.LogisticsOrdersGetResponse>
    {
        public string Fields { get; set; }
        public long? Tid { get; set; }
    }

    /// <summary>
    /// 查询地区间可达的物流公司。
    /// </summary>
    public class LogisticsPartnersGetRequest : BaseTopRequest<Response.LogisticsPartnersGetResponse>
    {
        public string ServiceType { get; set; }
        public string SourceId { get; set; }
        public string TargetId { get; set; }
        public bool? IsNeedCarriage { get; set; }
    }

    /// <summary>
    /// 查询卖家收到的退款。
    /// </summary>
    public class RefundsReceiveGetRequest : BaseTopRequest<Response.RefundsReceiveGetResponse>
    {
        public string Fields { get; set; }
        public string Status { get; set; }
        public DateTime? StartModified { get; set; }
        public DateTime? EndModified { get; set; }
        public long? PageNo { get; set; }
        public long? PageSize { get; set; }
    }

    /// <summary>
    /// 查询店铺信息。
    /// </summary>
    public class ShopGetRequest : BaseTopRequest<Response.ShopGetResponse>
    {
        public string Fields { get; set; }
        public string Nick { get; set; }
    }

    /// <summary>
    /// 查询店铺类目。
    /// </summary>
    public class ShopcatsListGetRequest : BaseTopRequest<Response.ShopcatsListGetResponse>
    {
        public string Fields { get; set; }
    }

    /// <summary>
    /// 查询交易详情。
    /// </summary>
    public class TradeFullinfoGetRequest : BaseTopRequest<Response.TradeFullinfoGetResponse>
    {
        public string Fields { get; set; }
        public long? Tid { get; set; }
    }

    /// <summary>
    /// 修改交易的卖家备注和旗标；Reset 为 true 时清空备注。
    /// </summary>
    public class TradeMemoUpdateRequest : BaseTopRequest<Response.TradeMemoUpdateResponse>
    {
        public long? Tid { get; set; }
        public string Memo { get; set; }
        public long? Flag { get; set; }
        public bool? Reset { get; set; }
    }

    /// <summary>
    /// 延长交易收货时间。
    /// </summary>
    public class TradeReceivetimeDelayRequest : BaseTopRequest<Response.TradeReceivetimeDelayResponse>
    {
        public long? Tid { get; set; }
        public long? Days { get; set; }
    }

    /// <summary>
    /// 修改交易收货地址。
    /// </summary>
    public class TradeShippingaddressUpdateRequest : BaseTopRequest<Response.TradeShippingaddressUpdateResponse>
    {
        public long? Tid { get; set; }
        public string ReceiverName { get; set; }
        public string ReceiverPhone { get; set; }
        public string ReceiverMobile { get; set; }
        public string ReceiverState { get; set; }
        public string ReceiverCity { get; set; }
        public string ReceiverDistrict { get; set; }
        public string ReceiverAddress { get; set; }
        public string ReceiverZip { get; set; }
    }

    /// <summary>
    /// 按创建时间查询卖出的交易。
    /// </summary>
    public class TradesSoldGetRequest : BaseTopRequest<Response.TradesSoldGetResponse>
    {
        public string Fields { get; set; }
        public DateTime? StartCreated { get; set; }
        public DateTime? EndCreated { get; set; }
        public string Status { get; set; }
        public string Type { get; set; }
        public string RateStatus { get; set; }
        public long? PageNo { get; set; }
        public long? PageSize { get; set; }
        public bool? UseHasNext { get; set; }
    }

    /// <summary>
    /// 按修改时间查询卖出的交易。
    /// </summary>
    public class TradesSoldIncrementGetRequest : BaseTopRequest<Response.TradesSoldIncrementGetResponse>
    {
        public string Fields { get; set; }
        public DateTime? StartModified { get; set; }
        public DateTime? EndModified { get; set; }
        public string Status { get; set; }
        public string Type { get; set; }
        public long? PageNo { get; set; }
        public long? PageSize { get; set; }
        public bool? UseHasNext { get; set; }
    }

    /// <summary>
    /// 查询用户信息。
    /// </summary>
    public class UserGetRequest : BaseTopRequest<Response.UserGetResponse>
    {
        public string Fields { get; set; }
        public string Nick { get; set; }
    }

    /// <summary>
    /// 查询当前卖家信息。
    /// </summary>
    public class UserSellerGetRequest : BaseTopRequest<Response.UserSellerGetResponse>
    {
        public string Fields { get; set; }
    }

    /// <summary>
    /// 查询用户订购的服务。
    /// </summary>
    public class VasSubscribeGetRequest : BaseTopRequest<Response.VasSubscribeGetResponse>
    {
        public string Nick { get; set; }
        public string ArticleCode { get; set; }
    }

    /// <summary>
    /// 卖家评价一笔交易。
    /// </summary>
    public class TraderateAddRequest : BaseTopRequest<Response.TraderateAddResponse>
    {
        public long? Tid { get; set; }
        public string Result { get; set; }
        public string Role { get; set; }
        public string Content { get; set; }
    }
}
