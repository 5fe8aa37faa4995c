/*
 * Holds one day's statistics record: the date as a yyyy-MM-dd string, account identifiers, a shop
 * count and the list of per-shop entries for that day.
 */
using System.Collections.Generic;

namespace Garroren.Model
{
    /// <summary>
    /// 每日统计
    /// </summary>
    public class SaasStatInfo
    {
        #region Model
        public long SaasStatId { get; set; }

        /// <summary>
        /// 日期 yyyy-MM-dd
        /// </summary>
        public string Date { get; set; }

        /// <summary>
        /// Set independently of StatShops; nothing here keeps it equal to that list's count.
        /// </summary>
        public int BindingShopNum { get; set; }

        public string ShopexID { get; set; }

        public string Mobile { get; set; }

        /// <summary>
        /// 短信账户
        /// </summary>
        public string BeldevanID { get; set; }

        /// <summary>
        /// 当天各店铺统计
        /// </summary>
        public List<SaasStatShopInfo> StatShops { get; set; }
        #endregion Model
    }
}
