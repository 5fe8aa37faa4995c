namespace LorbeTix.Data
{
    /// <summary>
    /// 快递单、发货单打印状态（与 PrintMarks 的值一致）
    /// </summary>
    public enum BillStatus
    {
        /// <summary>
        /// 未打印
        /// </summary>
        Unprint = 0,
        /// <summary>
        /// 已在本程序以外打印（无需打印）
        /// </summary>
        SelfPrint = 2
    }

    /// <summary>
    /// 发货状态（与 DeliveryMarks 的值一致）
    /// </summary>
    public enum ShipStatus
    {
        /// <summary>
        /// 未发货
        /// </summary>
        UNSHIP = 0,
        /// <summary>
        /// 已发货（包括在本程序以外发货）
        /// </summary>
        SELF_SHIP = 1,
        /// <summary>
        /// 收货中（正在派件）
        /// </summary>
        Received = 5
    }

    /// <summary>
    /// 订单退款状态
    /// </summary>
    public enum RefundStatus
    {
        无退款 = 0,
        退款中 = 1,
        REFUNDING = 1
    }

    /// <summary>
    /// 拍拍订单退款状态
    /// </summary>
    public enum RefundOrderStatus
    {
        NoRefund = 0,
        /// <summary>
        /// 部分商品退款中
        /// </summary>
        Part_Refunding = 1
    }
}
