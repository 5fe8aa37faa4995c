/*
 * Records one order check: the shop, trade and sub-order checked, the express-bill and
 * shipping-bill print statuses, a description, the check type, the time and a read flag.
 * ShopTypeText reuses TradeInfo.GetShopTypeText, and Clone returns a shallow copy.
 */
using System;

namespace Garroren.Model
{
    /// <summary>
    /// 订单检查日志
    /// </summary>
    public class CheckLogInfo : ICloneable
    {
        #region Model
        public int LogId { get; set; }

        public string ShopType { get; set; }

        public string ShopIdent { get; set; }

        public string TradeNo { get; set; }

        public string OrderNo { get; set; }

        public int DlyBillStatus { get; set; }

        public int ShipBillStatus { get; set; }

        public string CheckDesc { get; set; }

        /// <summary>
        /// 见 CheckType
        /// </summary>
        public int CheckType { get; set; }

        public DateTime CheckTime { get; set; }

        public bool IsRead { get; set; }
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
            // MemberwiseClone copies every property value; all members here are value types or
            // immutable strings, so editing the copy leaves the source unchanged.
            return MemberwiseClone();
        }
    }
}
