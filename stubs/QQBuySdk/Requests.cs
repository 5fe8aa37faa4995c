// Stand-in for the QQBuy open API SDK (QQBuySdk.Request): the requests the program sends.
using System;

namespace QQBuySdk.Request
{
    /// <summary>
    /// 查询合作伙伴（店铺）基本信息。
    /// </summary>
    public class CooperatorBaseInfoGetRequest : BaseTopRequest<Response.CooperatorBaseInfoGetResponse>
    {
        public long CooperatorId { get; set; }
    }

    /// <summary>
    /// 查询订单详情。
    /// </summary>
    public class DealDetailRequest : BaseTopRequest<Response.DealDetailResponse>
    {
        public long CooperatorId { get; set; }
        public string DealId { get; set; }
    }

    /// <summary>
    /// 查询订单详情（V2，含拆包标记）。
    /// </summary>
    public class DealDetailV2Request : BaseTopRequest<Response.DealDetailV2Response>
    {
        public long CooperatorId { get; set; }
        public string DealId { get; set; }
    }

    /// <summary>
    /// 按状态分页查询订单。
    /// </summary>
    public class DealListRequest : BaseTopRequest<Response.DealListResponse>
    {
        public long CooperatorId { get; set; }
        public string DealState { get; set; }
        public int? PageIndex { get; set; }
        public int? PageSize { get; set; }
    }

    /// <summary>
    /// 按状态与时间段分页查询订单。
    /// </summary>
    public class DealListV2Request : BaseTopRequest<Response.DealListV2Response>
    {
        public long CooperatorId { get; set; }
        public string DealState { get; set; }
        public int? PageIndex { get; set; }
        public int? PageSize { get; set; }
        public DateTime? TimeBegin { get; set; }
        public DateTime? TimeEnd { get; set; }
        /// <summary>
        /// 时间类型，如 CREATE。
        /// </summary>
        public string TimeType { get; set; }
    }
}
