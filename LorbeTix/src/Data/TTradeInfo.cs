namespace LorbeTix.Data
{
    /// <summary>
    /// 交易信息：TTradeCollection 的一项。
    /// </summary>
    public class TTradeInfo
    {
    }
}
