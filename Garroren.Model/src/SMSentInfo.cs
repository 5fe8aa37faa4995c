/*
 * Records one sent SMS: type, recipient, content, template, send time, the promotion log it
 * belongs to and the shop it was sent for. ShopTypeText maps ShopType through
 * TradeInfo.GetShopTypeText, and Clone returns a shallow copy.
 */
using System;

namespace Garroren.Model
{
    /// <summary>
    /// 已发短信
    /// </summary>
    public class SMSentInfo : ICloneable
    {
        #region Model
        public int SendId { get; set; }

        /// <summary>
        /// 短信类型，见 SMSType
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// 收信人
        /// </summary>
        public string RecName { get; set; }

        /// <summary>
        /// 收信手机
        /// </summary>
        public string RecMobile { get; set; }

        public string Content { get; set; }

        public int SMSTemplateId { get; set; }

        public DateTime SendTime { get; set; }

        /// <summary>
        /// 营销记录编号，非营销短信为 -1
        /// </summary>
        public long GroupLogId { get; set; } = -1;

        public string ShopType { get; set; }

        public string ShopIdent { get; set; }
        #endregion Model

        /// <summary>
        /// 店铺类型的中文名
        /// </summary>
        public string ShopTypeText
        {
            get { return TradeInfo.GetShopTypeText(ShopType); }
        }

        /// <summary>
        /// 复制一份（浅复制）
        /// </summary>
        public object Clone()
        {
            // The copy is shallow, but every member is a value type or a string, so it shares no
            // mutable state. MemberwiseClone runs no initializers, so GroupLogId keeps its current
            // value instead of resetting to -1.
            return MemberwiseClone();
        }
    }
}
