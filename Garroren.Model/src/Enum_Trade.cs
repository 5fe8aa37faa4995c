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

    /// <summary>
    /// 订单色标（TradeInfo.ColorMark 的取值，与列表色标图 200 白、201 红、202 黄、203 桔、204 蓝、205 绿、206 紫一致）
    /// </summary>
    public static class ColorMarkType
    {
        /// <summary>
        /// 无色标
        /// </summary>
        public const int None = 0;
        /// <summary>
        /// 黄色：地址电话有缺漏、合并运费为0
        /// </summary>
        public const int Yellow = 202;
        /// <summary>
        /// 桔色：同一买家的收货地址不一致
        /// </summary>
        public const int Orange = 203;
        /// <summary>
        /// 绿色：收货中（正在派件），即将完结
        /// </summary>
        public const int NearlyDone = 205;
    }

    /// <summary>
    /// 拍拍订单色标（TradeInfo.ColorMark 的取值，含义同列表色标提示）
    /// </summary>
    public static class ColorMarkCode
    {
        /// <summary>
        /// 订单无任何问题，可打印（红色色标）
        /// </summary>
        public const int Black = 201;
        /// <summary>
        /// 发货失败，需二次或手工发货（桔色色标）
        /// </summary>
        public const int DarkYellow = 203;
        /// <summary>
        /// 买家会员名、地址、收件人不同（蓝色色标）
        /// </summary>
        public const int Purple = 204;
        /// <summary>
        /// 地址电话有缺漏、总运费为0（绿色色标）
        /// </summary>
        public const int Brown = 205;
    }

    #endregion
}
