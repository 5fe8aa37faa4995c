/*
 * Historical trades are queried per shop by forwarding to the data-access TradeHistory. Results
 * come back either as TradeHistoryInfo lists or as DataTables, and the overloads with an extra
 * string add a caller-supplied condition. ClearHistoryTrades deletes trades older than a cutoff
 * time. Note that the parameters are ordered shop ident first, then shop type, which is the
 * reverse of the order used in other classes.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Garroren.Model;
namespace Garroren.BLL
{
    /// <summary>
    /// 历史交易
    /// </summary>
    public class TradeHistory
    {
        private readonly Garroren.DAL.TradeHistory dal = new Garroren.DAL.TradeHistory();
        public TradeHistory()
        { }
        #region  Method
        public List<TradeHistoryInfo> GetListByShopIdentAndType(string shopIdent, string shopType)
        {
            return dal.GetListByShopIdentAndType(shopIdent, shopType);
        }

        public List<TradeHistoryInfo> GetListByShopIdentAndType(string shopIdent, string shopType, string filter)
        {
            return dal.GetListByShopIdentAndType(shopIdent, shopType, filter);
        }

        /// <summary>
        /// 取得店铺的买家列表
        /// </summary>
        public List<TradeHistoryInfo> GetBuyersByShopIdentAndType(string shopIdent, string shopType, string filter)
        {
            // This returns buyers, not individual trades, but uses the same TradeHistoryInfo type.
            return dal.GetBuyersByShopIdentAndType(shopIdent, shopType, filter);
        }

        public int GetTradeCountByShopIdentAndType(string shopIdent, string shopType)
        {
            return dal.GetTradeCountByShopIdentAndType(shopIdent, shopType);
        }

        /// <summary>
        /// The DataTable overloads serve callers that bind rows directly rather than using model
        /// objects.
        /// </summary>
        public DataTable GetTradeHistroyDataTable(string shopIdent, string shopType)
        {
            return dal.GetTradeHistroyDataTable(shopIdent, shopType);
        }

        public DataTable GetTradeHistroyDataTable(string shopIdent, string shopType, string strCondition)
        {
            return dal.GetTradeHistroyDataTable(shopIdent, shopType, strCondition);
        }

        /// <summary>
        /// 清除下单时间早于 expireTime 的历史交易
        /// </summary>
        public void ClearHistoryTrades(DateTime expireTime)
        {
            // The cutoff is passed through unchanged. How it is compared with the stored time is
            // decided in the data layer.
            dal.ClearHistoryTrades(expireTime);
        }
        #endregion  Method
    }
}
