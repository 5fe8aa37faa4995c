/*
 * Holds one shop's daily usage figures: logins, messages sent, express prints and downloaded
 * orders, under its own id and SaasStatId. StatRules carries that day's rule-level statistics as a
 * list that may be null until assigned.
 */
using System.Collections.Generic;

namespace Garroren.Model
{
    /// <summary>
    /// 每日店铺统计
    /// </summary>
    public class SaasStatShopInfo
    {
        #region Model
        public long SaasStatShopId { get; set; }

        public long SaasStatId { get; set; }

        public string ShopType { get; set; }

        public string ShopIdent { get; set; }

        public int LoginTimes { get; set; }

        public int NumberCountSMSSend { get; set; }

        public string ShopCategory { get; set; }

        public string ShopName { get; set; }

        public int PrintDlyTimes { get; set; }

        public int DownloadOrderCount { get; set; }

        /// <summary>
        /// 当天营销规则统计
        /// </summary>
        public List<SaasStatRuleInfo> StatRules { get; set; }
        #endregion Model
    }
}
