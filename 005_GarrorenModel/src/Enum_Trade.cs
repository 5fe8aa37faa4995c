namespace Garroren.Model
{
    #region 交易

    /// <summary>
    /// 交易的来源
    /// </summary>
    public enum TradeSource : short
    {
        /// <summary>
        /// 通过API 收取的订单 
        /// </summary>
        DownlaodByApi = 0,
        /// <summary>
        /// 通过CSV 导入的订单
        /// </summary>
        ImportByCSV = 1
    }

    /// <summary>
    /// 退款订单
    /// </summary>
    public enum RefundType
    {
        /// <summary>
        /// 正常订单
        /// </summary>
        Normal = 0,
        /// <summary>
        /// 退款订单
        /// </summary>
        Refund = 1
    }

    /// <summary>
    /// 订单关闭原因
    /// </summary>
    public enum CheckType
    {
        /// <summary>
        /// 正常关闭 不退款
        /// </summary>
        Close = 0,
        /// <summary>
        /// 退款
        /// </summary>
        Refund = 1
    }

    #endregion
}
