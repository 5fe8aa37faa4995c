namespace Garroren.Model
{
    /// <summary>
    /// 短信类型
    /// </summary>
    public enum SMSType
    {
        /// <summary>
        /// 发货短信
        /// </summary>
        Shipping = 1,
        /// <summary>
        /// 延迟发货处理短信
        /// </summary>
        DelayTime = 2,
        /// <summary>
        /// 未付款订单催付短信
        /// </summary>
        WaitPay = 3,
        /// <summary>
        /// 下单短信
        /// </summary>
        Normal = 4,
        /// <summary>
        /// 营销短信
        /// </summary>
        Marketing = 5
    }
}
