/*
 * Describes a shop for statistics: licence, token and node fields, platform type and identifier,
 * chat account, name, URL, category, seller rank and rate, trade and credit numbers, creation
 * time, area and several flags. IsGlobal, IsMall and IsJoinCA are strings, not bools, so callers
 * compare them as text.
 */
using System;

namespace Garroren.Model
{
    /// <summary>
    /// 统计店铺
    /// </summary>
    public class TdShopsInfo
    {
        #region Model
        public int ID { get; set; }

        public string LicId { get; set; }

        public string Token { get; set; }

        public string NodeId { get; set; }

        public string ShopType { get; set; }

        public string ShopIdent { get; set; }

        public string ChatAccount { get; set; }

        public string ShopName { get; set; }

        public string ShopUrl { get; set; }

        public string ShopCategoryId { get; set; }

        public string ShopCategory { get; set; }

        public string SellerRank { get; set; }

        public double TradeNum { get; set; }

        public double CreditNum { get; set; }

        public string SellerRate { get; set; }

        /// <summary>
        /// Non-nullable, so it reads as DateTime.MinValue when unset.
        /// </summary>
        public DateTime CreateTime { get; set; }

        public string Area { get; set; }

        public string Favorite { get; set; }

        public string IsGlobal { get; set; }

        public string IsMall { get; set; }

        public string IsJoinCA { get; set; }

        public double GoodsNum { get; set; }

        public string Email { get; set; }
        #endregion Model
    }
}
