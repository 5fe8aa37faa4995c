/*
 * Holds one buyer group for a shop: its name, condition text, description, buyer count and
 * promotion count. The only computed member, ShopTypeText, passes ShopType to
 * TradeInfo.GetShopTypeText, so display names come from that one shared switch.
 */
using System;

namespace Garroren.Model
{
    /// <summary>
    /// 买家分组
    /// </summary>
    public class BuyerGroupInfo
    {
        #region Model
        public long GroupId { get; set; }

        public string GroupName { get; set; }

        /// <summary>
        /// 分组条件
        /// </summary>
        public string GroupCondition { get; set; }

        public string GroupDesc { get; set; }

        public long BuyerCount { get; set; }

        /// <summary>
        /// Nullable, so a null value means no update time is set, unlike the DateTime.MinValue
        /// default of non-nullable fields.
        /// </summary>
        public DateTime? UpdateTime { get; set; }

        public string ShopType { get; set; }

        public string ShopIdent { get; set; }

        /// <summary>
        /// 营销次数
        /// </summary>
        public int PromotionTimes { get; set; }

        /// <summary>
        /// 见 GroupType
        /// </summary>
        public byte GroupType { get; set; }
        #endregion Model

        /// <summary>
        /// 店铺类型的中文名
        /// </summary>
        public string ShopTypeText
        {
            // GetShopTypeText upper-cases its input before matching, so "taobao" gives 淘宝; an
            // unmatched value such as "JD" comes back unchanged, and null comes back as null.
            get { return TradeInfo.GetShopTypeText(ShopType); }
        }
    }
}
