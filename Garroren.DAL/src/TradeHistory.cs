/*
 * Reads trade records from the TradeHistory table of the SQLite database at
 * DbAccess.TPPConnString, and deletes old trades together with their OrderHistory rows. The query
 * methods repeat one rule for narrowing by shop identity and type, may add a caller's raw SQL
 * filter, and then run the query through SQLiteHelper. They catch and log their own exceptions and
 * return whatever they had built, so a failed query reaches the caller as an empty list, a zero
 * count or an empty table. Only the delete path takes the main-database write lock, and its
 * exceptions are not caught here.
 */
using System;
using System.Data;
using Garroren.Model;
using System.Text;
using Garroren.Utility;
using log4net;
using System.Collections.Generic;
using System.Data.SQLite;
namespace Garroren.DAL
{
	public class TradeHistory
	{
		private static readonly ILog Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		public TradeHistory()
		{
		}
		public List<TradeHistoryInfo> GetListByShopIdentAndType(string shopIdent, string shopType)
		{
			// Passing null as the filter leaves only the shop condition.
			return GetListByShopIdentAndType(shopIdent, shopType, null);
		}
		/// <summary>
		/// Builds the WHERE text from three inputs. When shopIdent and shopType are both non-empty,
		/// rows must match both. When only shopType is given, rows must match the type. When
		/// shopIdent is given without shopType, no shop condition is added at all. With shopIdent
		/// empty, shopType "A" and filter "[State]='x'", the condition becomes "[ShopType] = 'A'
		/// AND [State]='x'". With nothing given, every row is returned.
		/// </summary>
		public List<TradeHistoryInfo> GetListByShopIdentAndType(string shopIdent, string shopType, string filter)
		{
			string strCondition = string.Empty;
			if (!string.IsNullOrEmpty(shopIdent) && !(string.IsNullOrEmpty(shopType)))
			{
				// Single quotes in the identity and type are doubled so each value stays inside
				// its SQL literal.
				strCondition = string.Format("[ShopIdent] = '{0}' AND [ShopType] = '{1}'", shopIdent.Replace("'", "''"), shopType.Replace("'", "''"));
			}
			// This test and the previous one check shopIdent in opposite ways, so at most one of
			// them sets the condition.
			if (string.IsNullOrEmpty(shopIdent) && !(string.IsNullOrEmpty(shopType)))
			{
				strCondition = string.Format("[ShopType] = '{0}'", shopType.Replace("'", "''"));
			}
			// The filter is raw SQL text joined unchanged after AND, so the caller must supply it
			// well formed and with its own quoting.
			if (!string.IsNullOrEmpty(filter))
			{
				if (!string.IsNullOrEmpty(strCondition))
				{
					strCondition = strCondition + " AND " + filter;
				}
				else
				{
					strCondition = filter;
				}
			}
			List<TradeHistoryInfo> list = new List<TradeHistoryInfo>();
			TradeHistoryInfo model = null;
			try
			{
				string strSQL = string.Empty;
				if (string.IsNullOrEmpty(strCondition))
				{
					// With no condition the whole table is read, in no particular order.
					strSQL = "select * From [TradeHistory]";
				}
				else
				{
					strSQL = "select * From [TradeHistory] where " + strCondition;
				}
				// Each column is read by name from select *, so every name below must be a column
				// of TradeHistory.
				using (SQLiteDataReader dataReader = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, strSQL))
				{
					while (dataReader.Read())
					{
						model = new TradeHistoryInfo();
						model.BuyerEmail = SQLiteHelper.GetString(dataReader, "BuyerEmail");
						model.BuyerIdent = SQLiteHelper.GetString(dataReader, "BuyerIdent");
						model.BuyerName = SQLiteHelper.GetString(dataReader, "BuyerName");
						model.BuyerRecvRefund = SQLiteHelper.GetDouble(dataReader, "BuyerRecvRefund");
						model.BuyerRemark = SQLiteHelper.GetString(dataReader, "BuyerRemark");
						model.ColorMark = SQLiteHelper.GetInt(dataReader, "ColorMark");
						model.ComboInfo = SQLiteHelper.GetString(dataReader, "ComboInfo");
						// DateTime.MinValue is passed as the fallback for each time field.
						model.ConsignTime = SQLiteHelper.GetDateTime(dataReader, "ConsignTime", DateTime.MinValue);
						model.CreateTime = SQLiteHelper.GetDateTime(dataReader, "CreateTime", DateTime.MinValue);
						model.DiscountFee = SQLiteHelper.GetDouble(dataReader, "DiscountFee");
						model.DlyBillNo = SQLiteHelper.GetString(dataReader, "DlyBillNo");
						model.DlyBillStatus = SQLiteHelper.GetInt(dataReader, "DlyBillStatus");
						model.DlyCorp = SQLiteHelper.GetString(dataReader, "DlyCorp");
						model.DlyCorpCode = SQLiteHelper.GetString(dataReader, "DlyCorpCode");
						model.DlyForm = SQLiteHelper.GetString(dataReader, "DlyForm");
						model.EndTime = SQLiteHelper.GetDateTime(dataReader, "EndTime", DateTime.MinValue);
						model.GoodsAmount = SQLiteHelper.GetInt(dataReader, "GoodsAmount");
						model.GoodsMoney = SQLiteHelper.GetDouble(dataReader, "GoodsMoney");
						model.GoodsTitle = SQLiteHelper.GetString(dataReader, "GoodsTitle");
						model.InvoiceContent = SQLiteHelper.GetString(dataReader, "InvoiceContent");
						model.InvoiceTitle = SQLiteHelper.GetString(dataReader, "InvoiceTitle");
						model.LastUpdateTime = SQLiteHelper.GetDateTime(dataReader, "LastUpdateTime", DateTime.MinValue);
						model.OrderTaker = SQLiteHelper.GetString(dataReader, "OrderTaker");
						model.PayFeePoint = SQLiteHelper.GetDouble(dataReader, "PayFeePoint");
						model.PayFeeTicket = SQLiteHelper.GetDouble(dataReader, "PayFeeTicket");
						model.PayFeeTotal = SQLiteHelper.GetDouble(dataReader, "PayFeeTotal");
						model.PayTime = SQLiteHelper.GetDateTime(dataReader, "PayTime", DateTime.MinValue);
						model.PostFee = SQLiteHelper.GetDouble(dataReader, "PostFee");
						model.PrintNo = SQLiteHelper.GetString(dataReader, "PrintNo");
						model.ReceiverAddress = SQLiteHelper.GetString(dataReader, "ReceiverAddress");
						model.ReceiverCity = SQLiteHelper.GetString(dataReader, "ReceiverCity");
						model.ReceiverDistrict = SQLiteHelper.GetString(dataReader, "ReceiverDistrict");
						model.ReceiverMobile = SQLiteHelper.GetString(dataReader, "ReceiverMobile");
						model.ReceiverName = SQLiteHelper.GetString(dataReader, "ReceiverName");
						model.ReceiverPhone = SQLiteHelper.GetString(dataReader, "ReceiverPhone");
						model.ReceiverState = SQLiteHelper.GetString(dataReader, "ReceiverState");
						model.ReceiverZip = SQLiteHelper.GetString(dataReader, "ReceiverZip");
						model.RefundStatus = SQLiteHelper.GetInt(dataReader, "RefundStatus");
						model.SellerFlag = SQLiteHelper.GetInt(dataReader, "SellerFlag");
						model.SellerRecvRefund = SQLiteHelper.GetDouble(dataReader, "SellerRecvRefund");
						model.SellerRemark = SQLiteHelper.GetString(dataReader, "SellerRemark");
						model.ShipBillStatus = SQLiteHelper.GetInt(dataReader, "ShipBillStatus");
						model.ShipStatus = SQLiteHelper.GetInt(dataReader, "ShipStatus");
						model.ShopIdent = SQLiteHelper.GetString(dataReader, "ShopIdent");
						model.ShopType = SQLiteHelper.GetString(dataReader, "ShopType");
						model.State = SQLiteHelper.GetString(dataReader, "State");
						model.StateDesc = SQLiteHelper.GetString(dataReader, "StateDesc");
						model.TotalCash = SQLiteHelper.GetDouble(dataReader, "TotalCash");
						// TradeId is the same column ClearHistoryTrades uses to find the matching
						// OrderHistory rows.
						model.TradeId = SQLiteHelper.GetInt(dataReader, "TradeId");
						model.TradeNo = SQLiteHelper.GetString(dataReader, "TradeNo");
						model.TradeRemark = SQLiteHelper.GetString(dataReader, "TradeRemark");
						model.TransportType = SQLiteHelper.GetString(dataReader, "TransportType");
						model.Type = SQLiteHelper.GetString(dataReader, "Type");
						model.TypeDesc = SQLiteHelper.GetString(dataReader, "TypeDesc");
						// Visible falls back to true, while the other helper calls here pass no
						// fallback.
						model.Visible = SQLiteHelper.GetBoolean(dataReader, "Visible", true);
						model.WuliuId = SQLiteHelper.GetString(dataReader, "WuliuId");
						model.CodFee = SQLiteHelper.GetDouble(dataReader, "CodFee");
						model.Memo1 = SQLiteHelper.GetString(dataReader, "Memo1");
						model.Memo2 = SQLiteHelper.GetString(dataReader, "Memo2");
						list.Add(model);
					}
					dataReader.Close();
				}
			}
			catch (Exception ex)
			{
				// Only the message is logged, and the rows read before the failure are still
				// returned.
				Logger.Error(ex.Message);
			}
			return list;
		}
		/// <summary>
		/// Uses the same condition rule as GetListByShopIdentAndType but reads only the buyer,
		/// receiver and money columns, so every other property of each returned model keeps its
		/// default value.
		/// </summary>
		public List<TradeHistoryInfo> GetBuyersByShopIdentAndType(string shopIdent, string shopType, string filter)
		{
			string strCondition = string.Empty;
			if (!string.IsNullOrEmpty(shopIdent) && !(string.IsNullOrEmpty(shopType)))
			{
				strCondition = string.Format("[ShopIdent] = '{0}' AND [ShopType] = '{1}'", shopIdent.Replace("'", "''"), shopType.Replace("'", "''"));
			}
			if (string.IsNullOrEmpty(shopIdent) && !(string.IsNullOrEmpty(shopType)))
			{
				strCondition = string.Format("[ShopType] = '{0}'", shopType.Replace("'", "''"));
			}
			if (!string.IsNullOrEmpty(filter))
			{
				if (!string.IsNullOrEmpty(strCondition))
				{
					strCondition = strCondition + " AND " + filter;
				}
				else
				{
					strCondition = filter;
				}
			}
			List<TradeHistoryInfo> list = new List<TradeHistoryInfo>();
			TradeHistoryInfo model = null;
			try
			{
				string strSQL = string.Empty;
				if (string.IsNullOrEmpty(strCondition))
				{
					//为了提高查询速度，只保留买家相关的字段
					strSQL = "select [BuyerEmail],[BuyerIdent],[BuyerName],[CreateTime],[EndTime],[GoodsMoney],[ReceiverAddress],[ReceiverCity],[ReceiverDistrict],[ReceiverMobile],[ReceiverName],[ReceiverState],[SellerRecvRefund],[ShopIdent],[ShopType],[TotalCash] From [TradeHistory]";
				}
				else
				{
					strSQL = "select [BuyerEmail],[BuyerIdent],[BuyerName],[CreateTime],[EndTime],[GoodsMoney],[ReceiverAddress],[ReceiverCity],[ReceiverDistrict],[ReceiverMobile],[ReceiverName],[ReceiverState],[SellerRecvRefund],[ShopIdent],[ShopType],[TotalCash] From [TradeHistory] where " + strCondition;
				}
				using (SQLiteDataReader dataReader = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, strSQL))
				{
					// The reads below must stay in step with the select list, since the reader
					// holds no other columns.
					while (dataReader.Read())
					{
						model = new TradeHistoryInfo();
						model.BuyerEmail = SQLiteHelper.GetString(dataReader, "BuyerEmail");
						model.BuyerIdent = SQLiteHelper.GetString(dataReader, "BuyerIdent");
						model.BuyerName = SQLiteHelper.GetString(dataReader, "BuyerName");
						model.CreateTime = SQLiteHelper.GetDateTime(dataReader, "CreateTime", DateTime.MinValue);
						model.EndTime = SQLiteHelper.GetDateTime(dataReader, "EndTime", DateTime.MinValue);
						model.GoodsMoney = SQLiteHelper.GetDouble(dataReader, "GoodsMoney");
						model.ReceiverAddress = SQLiteHelper.GetString(dataReader, "ReceiverAddress");
						model.ReceiverCity = SQLiteHelper.GetString(dataReader, "ReceiverCity");
						model.ReceiverDistrict = SQLiteHelper.GetString(dataReader, "ReceiverDistrict");
						model.ReceiverMobile = SQLiteHelper.GetString(dataReader, "ReceiverMobile");
						model.ReceiverName = SQLiteHelper.GetString(dataReader, "ReceiverName");
						model.ReceiverState = SQLiteHelper.GetString(dataReader, "ReceiverState");
						model.SellerRecvRefund = SQLiteHelper.GetDouble(dataReader, "SellerRecvRefund");
						model.ShopIdent = SQLiteHelper.GetString(dataReader, "ShopIdent");
						model.ShopType = SQLiteHelper.GetString(dataReader, "ShopType");
						model.TotalCash = SQLiteHelper.GetDouble(dataReader, "TotalCash");
						list.Add(model);
					}
					dataReader.Close();
				}
			}
			catch (Exception ex)
			{
				Logger.Error(ex.Message);
			}
			return list;
		}
		/// <summary>
		/// 根据店铺标识和类型代码获取记录数
		/// </summary>
		/// <param name="shopIdent"></param>
		/// <param name="shopType"></param>
		/// <returns></returns>
		public int GetTradeCountByShopIdentAndType(string shopIdent, string shopType)
		{
			// Zero is returned when the query fails. Unlike the list methods, this count takes no
			// extra filter and uses only the shop condition.
			int tradeCount = 0;
			string strCondition = string.Empty;
			if (!string.IsNullOrEmpty(shopIdent) && !(string.IsNullOrEmpty(shopType)))
			{
				strCondition = string.Format("[ShopIdent] = '{0}' AND [ShopType] = '{1}'", shopIdent.Replace("'", "''"), shopType.Replace("'", "''"));
			}
			if (string.IsNullOrEmpty(shopIdent) && !(string.IsNullOrEmpty(shopType)))
			{
				strCondition = string.Format("[ShopType] = '{0}'", shopType.Replace("'", "''"));
			}
			try
			{
				string strSQL = string.Empty;
				if (string.IsNullOrEmpty(strCondition))
				{
					// COUNT([TradeId]) counts only the rows whose TradeId is not null.
					strSQL = "select COUNT([TradeId]) AS TotalCount From [TradeHistory]";
				}
				else
				{
					strSQL = "SELECT COUNT([TradeId]) AS TotalCount From [TradeHistory] where " + strCondition;
				}
				using (SQLiteDataReader dataReader = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, strSQL))
				{
					// An aggregate without GROUP BY yields one row even when nothing matches, and
					// that row holds 0.
					if (dataReader.Read())
					{
						tradeCount = SQLiteHelper.GetInt(dataReader, "TotalCount");
					}
					dataReader.Close();
				}
			}
			catch (Exception ex)
			{
				Logger.Error(ex.Message);
			}
			return tradeCount;
		}
		public DataTable GetTradeHistroyDataTable(string shopIdent, string shopType)
		{
			return GetTradeHistroyDataTable(shopIdent, shopType, null);
		}
		/// <summary>
		/// Applies the same shop rule as the list methods, with strCondition as the raw SQL filter,
		/// and returns the rows newest first by CreateTime.
		/// </summary>
		public DataTable GetTradeHistroyDataTable(string shopIdent, string shopType, string strCondition)
		{
			string condition = string.Empty; 
			if (!string.IsNullOrEmpty(shopIdent) && !(string.IsNullOrEmpty(shopType)))
			{
				condition = string.Format("[ShopIdent] = '{0}' AND [ShopType] = '{1}'", shopIdent.Replace("'", "''"), shopType.Replace("'", "''"));
			}
			if (string.IsNullOrEmpty(shopIdent) && !(string.IsNullOrEmpty(shopType)))
			{
				condition = string.Format("[ShopType] = '{0}'", shopType.Replace("'", "''"));
			}
			if (!string.IsNullOrEmpty(strCondition))
			{
				if (!string.IsNullOrEmpty(condition))
				{
					condition = condition + " AND " + strCondition;
				}
				else
				{
					condition = strCondition;
				}
			}
			string strSql;
			// If the query throws, the caller receives this empty table, which has no columns and
			// no TableName set.
			DataTable tradeHistroyTable = new DataTable();
			try
			{
				if (string.IsNullOrEmpty(condition))
				{
					// ORDER BY is appended after the WHERE text, so strCondition must not carry
					// its own ORDER BY or LIMIT.
					strSql = "SELECT * FROM [TradeHistory] order by CreateTime desc";
					tradeHistroyTable = SQLiteHelper.ExecuteDataTable(DbAccess.TPPConnString, CommandType.Text, strSql);
					tradeHistroyTable.TableName = "TradeHistroy";
				}
				else
				{
					strSql = "SELECT * FROM [TradeHistory] WHERE " + condition + " order by CreateTime desc";
					tradeHistroyTable = SQLiteHelper.ExecuteDataTable(DbAccess.TPPConnString, CommandType.Text, strSql);
					tradeHistroyTable.TableName = "TradeHistroy";
				}
			}
			catch (Exception ex)
			{
				// Here the full exception text is logged, not just the message.
				Logger.Error(ex.ToString());
			}
			return tradeHistroyTable;
		}

		///清除已过期的历史交易
		public void ClearHistoryTrades(DateTime expireTime)
		{
			// The cutoff is bound as a parameter and compared with a strict less-than, so trades
			// created exactly at expireTime are kept.
			SQLiteParameter[] parms = new SQLiteParameter[]{
				new SQLiteParameter("@CreateTime",DbType.DateTime)};
			parms[0].Value = expireTime;
			string strTime = expireTime.ToString("yyyy-MM-dd HH:mm:ss");
			// Order rows are deleted first because they are found through a subquery on
			// TradeHistory. Once the trades are gone, that subquery matches nothing and their
			// order rows would stay.
			string cmdText = "DELETE FROM [OrderHistory] WHERE [TradeId] IN (SELECT [TradeId] FROM [TradeHistory] WHERE [CreateTime] < @CreateTime)";
			// Each delete takes the write lock on its own with no shared transaction. Another
			// writer can therefore run between the two deletes, and an exception in the second
			// leaves the order rows already removed.
			using (DbAccess.GetSQLiteWriteLock_MainDB())
			{
				SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, cmdText, parms);
			}
			cmdText = string.Format("DELETE FROM [TradeHistory] WHERE [CreateTime] < @CreateTime", strTime);
			using (DbAccess.GetSQLiteWriteLock_MainDB())
			{
				// The same parameter array is reused for the second delete, so both statements
				// bind the same cutoff.
				SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, cmdText, parms);
			}
		}
	}
}
