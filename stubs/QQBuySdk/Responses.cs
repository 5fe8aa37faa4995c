// Stand-in for the QQBuy open API SDK (QQBuySdk.Response): the responses the program reads.
using System;
using System.Collections.Generic;
using QQBuySdk.Domain;

namespace QQBuySdk.Response
{
    public class CooperatorBaseInfoGetResponse : TopResponse
    {
        public CooperatorBaseInfo BaseInfo { get; set; }
    }

    public class DealDetailResponse : TopResponse
    {
        public Deal DealInfo { get; set; }
    }

    public class DealDetailV2Response : TopResponse
    {
        public Deal Deal { get; set; }
    }

    public class DealListResponse : TopResponse
    {
    }

    public class DealListV2Response : TopResponse
    {
        public long CountTotal { get; set; }
        public List<Deal> DealList { get; set; }
    }
}
