/*
 * Maps an SMS type value to its display name. The enum member's name is looked up in a fixed
 * table, and a name missing from the table is shown as it is. Both overloads end in the same
 * lookup.
 */
using System.Collections.Generic;
using Garroren.Model;

namespace LorbeTix
{
    /// <summary>
    /// 枚举显示名称
    /// </summary>
    public class EnumsHelper
    {
        /// <summary>
        /// 短信类型的中文名称，按枚举成员名查；中文成员名本身即为名称
        /// </summary>
        private static readonly Dictionary<string, string> _smsTypeNames = new Dictionary<string, string>()
        {
            { "Shipping", "发货短信" },
            { "DelayTime", "延长收货时间提醒" },
            { "WaitPay", "催付短信" },
            { "Normal", "下单短信" },
            { "Marketing", "营销短信" },
            { "OrderNotice", "订单通知" },
            { "NoticeRemind", "提醒通知" },
            { "BirthdayRemind", "生日提醒" },
            { "MarketingSMS", "营销短信" },
            { "CommonNotice", "普通通知" },
            { "ConfirmOrder", "确认订单" },
            { "SucceedDeal", "交易成功" },
            { "payFinished", "付款完成" },
            { "CustomSMS", "自定义短信" },
            { "Memo", "备注" }
        };

        /// <summary>
        /// 取短信类型名称
        /// </summary>
        public static string GetSMSTypeName(SMSType smsType)
        {
            string name;
            // Lookup is by the member's name string with the dictionary's default case-sensitive
            // comparer, so each key must match the enum member name exactly. "Marketing" and
            // "MarketingSMS" share one display text.
            if (_smsTypeNames.TryGetValue(smsType.ToString(), out name))
            {
                return name;
            }
            // Fallback for members without an entry: the member name itself is returned, which
            // serves Chinese-named members directly.
            return smsType.ToString();
        }

        /// <summary>
        /// 取短信类型名称，type 为模板或短信记录中保存的类型值
        /// </summary>
        public static string GetSMSTypeName(int type)
        {
            // Stored integers are cast straight to the enum, so a value with no matching member
            // reaches the lookup as whatever ToString gives for it and is returned unchanged.
            return GetSMSTypeName((SMSType)type);
        }
    }
}
