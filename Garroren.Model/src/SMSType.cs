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
        Marketing = 5,
        /// <summary>
        /// 订单通知（发货通知）
        /// </summary>
        OrderNotice = Shipping,
        /// <summary>
        /// 提醒通知（延长收货时间提醒）
        /// </summary>
        NoticeRemind = DelayTime,
        /// <summary>
        /// 确认订单（下单短信）
        /// </summary>
        ConfirmOrder = Normal,
        /// <summary>
        /// 营销短信
        /// </summary>
        MarketingSMS = Marketing,
        /// <summary>
        /// 生日提醒
        /// </summary>
        BirthdayRemind = 6,
        /// <summary>
        /// 普通通知
        /// </summary>
        CommonNotice = 7,
        /// <summary>
        /// 交易成功
        /// </summary>
        SucceedDeal = 8,
        /// <summary>
        /// 付款完成
        /// </summary>
        payFinished = 9,
        /// <summary>
        /// 自定义短信
        /// </summary>
        CustomSMS = 10,
        /// <summary>
        /// 备注
        /// </summary>
        Memo = 11,
        /// <summary>
        /// 发货短信
        /// </summary>
        发货短信 = Shipping,
        /// <summary>
        /// 延长收货时间提醒
        /// </summary>
        延长收货时间提醒 = DelayTime,
        /// <summary>
        /// 提交订单提醒（催付）
        /// </summary>
        提交订单提醒 = WaitPay,
        /// <summary>
        /// 关怀短信
        /// </summary>
        关怀短信 = Normal,
        /// <summary>
        /// 营销短信
        /// </summary>
        营销短信 = Marketing
    }
}
