namespace PaiPaiSdk.Response
{
    /// <summary>
    /// 订单发货返回，只有错误码，成败看 IsError
    /// </summary>
    public class ConsignDealItemGetResponse : TopResponse
    {
    }
}
