// Stand-in for the Taobao open platform SDK (Top.Api.Response): the responses the program reads.
using System;
using System.Collections.Generic;
using Top.Api.Domain;

namespace Top.Api.Response
{
    public class FenxiaoDealerRequisitionorderGetResponse : TopResponse
    {
        public long TotalResults { get; set; }
        public List<DealerOrder> DealerOrders { get; set; }
    }

    public class FenxiaoOrdersGetResponse : TopResponse
    {
        public long TotalResults { get; set; }
        public List<PurchaseOrder> PurchaseOrders { get; set; }
    }

    public class ItemGetResponse : TopResponse
    {
        public Item Item { get; set; }
    }

    public class ItemsInventoryGetResponse : TopResponse
    {
        public long TotalResults { get; set; }
        public List<Item> Items { get; set; }
    }

    public class ItemsOnsaleGetResponse : TopResponse
    {
        public long TotalResults { get; set; }
        public List<Item> Items { get; set; }
    }

    public class LogisticsCompaniesGetResponse : TopResponse
    {
        public List<LogisticsCompany> LogisticsCompanies { get; set; }
    }

    public class LogisticsConsignResendResponse : TopResponse
    {
        public Shipping Shipping { get; set; }
    }

    public class LogisticsDummySendResponse : TopResponse
    {
        public Shipping Shipping { get; set; }
    }

    public class LogisticsOfflineSendResponse : TopResponse
    {
        public Shipping Shipping { get; set; }
    }

    public class LogisticsOnlineSendResponse : TopResponse
    {
        public Shipping Shipping { get; set; }
    }

    public class LogisticsOrdersGetResponse : TopResponse
    {
        public List<Shipping> Shippings { get; set; }
    }

    public class LogisticsPartnersGetResponse : TopResponse
    {
        public List<LogisticsPartner> LogisticsPartners { get; set; }
    }

    public class RefundsReceiveGetResponse : TopResponse
    {
        public long TotalResults { get; set; }
        public List<Refund> Refunds { get; set; }
    }

    public class ShopGetResponse : TopResponse
    {
        public Shop Shop { get; set; }
    }

    public class ShopcatsListGetResponse : TopResponse
    {
        public List<ShopCat> ShopCats { get; set; }
    }

    public class TradeFullinfoGetResponse : TopResponse
    {
        public Trade Trade { get; set; }
    }

    public class TradeMemoUpdateResponse : TopResponse
    {
        public Trade Trade { get; set; }
    }

    public class TradeReceivetimeDelayResponse : TopResponse
    {
        public Trade Trade { get; set; }
    }

    public class TradeShippingaddressUpdateResponse : TopResponse
    {
        public Trade Trade { get; set; }
    }

    public class TradesSoldGetResponse : TopResponse
    {
        public long TotalResults { get; set; }
        public bool HasNext { get; set; }
        public List<Trade> Trades { get; set; }
    }

    public class TradesSoldIncrementGetResponse : TopResponse
    {
        public bool HasNext { get; set; }
        public List<Trade> Trades { get; set; }
    }

    public class UserGetResponse : TopResponse
    {
        public User User { get; set; }
    }

    public class UserSellerGetResponse : TopResponse
    {
        public User User { get; set; }
    }

    public class VasSubscribeGetResponse : TopResponse
    {
        public List<ArticleUserSubscribe> ArticleUserSubscribes { get; set; }
    }

    /// <summary>
    /// This response has no members, unlike the SDK's, which returns the rate that was created.
    /// </summary>
    public class TraderateAddResponse : TopResponse
    {
    }
}
