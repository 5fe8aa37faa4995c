namespace LorbeTix.Data
{
    /// <summary>
    /// 发货结果信息类：一笔订单一行，发货窗口汇总后交给 FrmDeliveryLog 显示。
    /// </summary>
    public class DeliveryResultInfo
    {
        /// <summary>
        /// 订单编号
        /// </summary>
        public string TradeNo { get; set; }

        /// <summary>
        /// 买家账号
        /// </summary>
        public string BuyerIdent { get; set; }

        /// <summary>
        /// 是否成功
        /// </summary>
        public bool IsSucc { get; set; }

        /// <summary>
        /// 当前订单状态
        /// </summary>
        public string StatusDesc { get; set; }

        /// <summary>
        /// 失败原因
        /// </summary>
        public string Reason { get; set; }
    }
}
