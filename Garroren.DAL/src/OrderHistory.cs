/*
 * Reads the OrderHistory rows that belong to one trade from the main SQLite database and maps each
 * row to an OrderHistoryInfo. Errors are logged and swallowed, so callers get the rows read before
 * a failure, or an empty list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Garroren.Model;
using Garroren.Utility;

namespace Garroren.DAL
{
	/// <summary>
	/// 数据访问类:OrderHistory
	/// </summary>
	public class OrderHistory
	{
		private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		public List<OrderHistoryInfo> GetTradeDetailsByTradeId(int tradeId)
		{
			// tradeId is an int, so it is written into the SQL text as plain digits; for example,
			// 42 gives "... where [TradeId] = 42". Because the query uses select *, the mapping
			// below depends on column names, not column positions.
			string sqlInfo = string.Format("select * From [OrderHistory] where [TradeId] = {0}",  tradeId);

            List<OrderHistoryInfo> orderHistoryInfos = new List<OrderHistoryInfo>();
            OrderHistoryInfo detailInfo = null;
            try
            {
                using (System.Data.SQLite.SQLiteDataReader reader = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, sqlInfo))
                {
                    while (reader.Read())
                    {
                        // Eighteen properties are copied by column name. A new instance for each
                        // row keeps the list entries distinct.
                        detailInfo = new OrderHistoryInfo();

                        detailInfo.AdjustPrice = SQLiteHelper.GetDouble(reader, "AdjustPrice");
                        detailInfo.DealCount = SQLiteHelper.GetInt(reader, "DealCount");
                        detailInfo.DealPrice = SQLiteHelper.GetDouble(reader, "DealPrice");
                        detailInfo.DiscountFee = SQLiteHelper.GetDouble(reader, "DiscountFee");
                        detailInfo.GoodsPicUrl = SQLiteHelper.GetString(reader, "GoodsPicUrl");
                        detailInfo.ItemCode = SQLiteHelper.GetString(reader, "ItemCode");
                        detailInfo.ItemMeal = SQLiteHelper.GetString(reader, "ItemMeal");
                        detailInfo.ItemName = SQLiteHelper.GetString(reader, "ItemName");
                        detailInfo.OrderId = SQLiteHelper.GetInt(reader, "OrderId");
                        detailInfo.OrderNo = SQLiteHelper.GetString(reader, "OrderNo");
                        detailInfo.OriginalName = SQLiteHelper.GetString(reader, "OriginalName");
                        detailInfo.RefundState = SQLiteHelper.GetString(reader, "RefundState");
                        detailInfo.RefundStateDesc = SQLiteHelper.GetString(reader, "RefundStateDesc");
                        detailInfo.SellCode = SQLiteHelper.GetString(reader, "SellCode");
                        detailInfo.Status = SQLiteHelper.GetString(reader, "Status");
                        detailInfo.StockAttr = SQLiteHelper.GetString(reader, "StockAttr");
                        detailInfo.StockCode = SQLiteHelper.GetString(reader, "StockCode");
                        detailInfo.TradeId = SQLiteHelper.GetInt(reader, "TradeId");

                        orderHistoryInfos.Add(detailInfo);
                    }
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, without the stack trace, and the method
                // still returns whatever list was built before the error.
                Logger.Error(ex.Message);
            }

            return orderHistoryInfos;
		}
	}
}
