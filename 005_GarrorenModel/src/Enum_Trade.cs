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
        ImportByCSV = 1,
        /// <summary>
        /// KQ 分销下载的订单
        /// </summary>
        KQFxp = 2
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
        Refund = 1,
        /// <summary>
        /// 关单
        /// </summary>
        CloseOrder = Close,
        /// <summary>
        /// 关闭的订单
        /// </summary>
        Drop = Close,
        /// <summary>
        /// 得及时单（按关单记录）
        /// </summary>
        UrgeDeliver = Close,
        /// <summary>
        /// 退款中
        /// </summary>
        Refunding = Refund,
        /// <summary>
        /// 退货包裹（按退款记录）
        /// </summary>
        Drawback = Refund
    }

    /// <summary>
    /// 检查日志类型，写入 CheckLog.CheckType，与 CheckType 同值
    /// </summary>
    public enum CheckLogType
    {
        /// <summary>
        /// 退款
        /// </summary>
        退款 = CheckType.Refund,
        /// <summary>
        /// 退款中
        /// </summary>
        Refunding = CheckType.Refund,
        /// <summary>
        /// 全额退款协议达成
        /// </summary>
        AllOK = CheckType.Refund
    }

    #endregion
}
