namespace PaiPaiSdk.Response
{
    /// <summary>
    /// 延长买家收货时间返回
    /// </summary>
    public class TradeReceivetimeDelayResponse : TopResponse
    {
    }
}
