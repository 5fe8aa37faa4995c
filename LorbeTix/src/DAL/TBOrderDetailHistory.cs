/*
 * Reads and writes rows of the TBOrderDetailHistory table through OLE DB, mapping each row to and
 * from an OrderItemInfo. Every method fills a parameter array, runs one SQL statement through
 * OleDbHelper against the connection string of the shared DataProvider instance, and on failure
 * logs the exception. All methods except Delete then rethrow it; Delete returns -1 instead. OLE DB
 * binds "?" placeholders by position, not by parameter name, so in every method the order of the
 * parameter array must match the order of the placeholders in its SQL text.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Data;
using System.Data.OleDb;
using System.Reflection;

using Garroren.Utility;

using LorbeTix.Provider;
using LorbeTix.Data;
 
namespace LorbeTix.DAL
{
	/// <summary>
	/// Holds no per-order state: each call opens its own reader or command through OleDbHelper, so
	/// one instance can serve many orders in turn.
	/// </summary>
	internal class TBOrderDetailHistory
	{
        /// <summary>
        /// One logger for the whole class, named after the declaring type, used only to record
        /// exceptions before they are rethrown or turned into -1.
        /// </summary>
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Taken from the provider singleton when the instance is created; its ConnectionString is
        /// read again on every call.
        /// </summary>
        private DataProvider provider = DataProvider.Ins;        

        /// <summary>
        /// Returns every detail row of one order, in the order the reader yields them; an order
        /// with no rows gives an empty list, never null.
        /// </summary>
        public List<OrderItemInfo> GetByOrderNo(String orderNo)
        {
            List<OrderItemInfo> list = new List<OrderItemInfo>();

            OrderItemInfo itemInfo = null;

            // The name here is only a label; the value is bound to the single "?" in the query by
            // position.
            OleDbParameter[] parms = new OleDbParameter[] 
			{
				new OleDbParameter("订单编号",				OleDbType.VarWChar, 0),
            };

            parms[0].Value = orderNo;            

            try
            {
                // The inner join means a detail row is returned only if TBOrderListHistory has a
                // header row with the same order number. It appears once per such header row.
                string select_sql =
                @"SELECT A.[OrderItemId], A.[订单编号], A.[标题], A.[价格], A.[购买数量], A.[外部系统编号], A.[商品属性], A.[套餐信息], A.[备注], A.[订单状态], A.[商家编码], A.[GoodsDiscount], A.[GoodsPicUrl], A.[RefundStatus], A.[OriginalTitle], A.[NumIid], A.[Oid] FROM [TBOrderDetailHistory] A Inner Join [TBOrderListHistory] B on A.订单编号 = B.订单编号 WHERE A.订单编号 = ?";

                using(OleDbDataReader reader = OleDbHelper.ExecuteReader(provider.ConnectionString, CommandType.Text, select_sql, parms))
                {
                    while (reader.Read())
                    {
                        // A fresh object per row, so each list entry is a separate instance.
                        itemInfo = new OrderItemInfo();  
                      
                        itemInfo.OrderItemId = OleDbHelper.GetInt(reader, "OrderItemId");
                        itemInfo.OrderNo = OleDbHelper.GetString(reader, "订单编号");
                        itemInfo.ItemName = OleDbHelper.GetString(reader, "标题");
                        itemInfo.Price = OleDbHelper.GetDouble(reader, "价格");
                        itemInfo.Num = OleDbHelper.GetInt(reader, "购买数量");
                        itemInfo.OuterSysNo = OleDbHelper.GetString(reader, "外部系统编号");
                        itemInfo.Description = OleDbHelper.GetString(reader, "商品属性");
                        itemInfo.Combo = OleDbHelper.GetString(reader, "套餐信息");
                        itemInfo.Remark = OleDbHelper.GetString(reader, "备注");
                        itemInfo.Status = OleDbHelper.GetString(reader, "订单状态");
                        itemInfo.SellNo = OleDbHelper.GetString(reader, "商家编码");
                        itemInfo.GoodsDiscount = OleDbHelper.GetString(reader, "GoodsDiscount");
                        itemInfo.GoodsPicUrl = OleDbHelper.GetString(reader, "GoodsPicUrl");
                        itemInfo.RefundStatus = OleDbHelper.GetString(reader, "RefundStatus");
                        itemInfo.OriginalTitle= OleDbHelper.GetString(reader, "OriginalTitle");
                        itemInfo.NumIid= OleDbHelper.GetString(reader, "NumIid");
                        itemInfo.Oid= OleDbHelper.GetString(reader, "Oid");

                        list.Add(itemInfo); 

                    }

                    reader.Close();
                } 
            }
            catch (Exception ex)
            {
                // The full exception text is logged here, and then the same exception goes on to
                // the caller.
                Logger.Error(ex.ToString());
                throw ex;
            }

            return list;
        }

        /// <summary>
        /// Adds one detail row with sixteen columns. OrderItemId is neither sent nor read back, so
        /// itemInfo.OrderItemId is unchanged after the call.
        /// </summary>
        public void Insert(OrderItemInfo itemInfo)
        {
            OleDbParameter[] parms = new OleDbParameter[] 
			{
				new OleDbParameter("订单编号",				OleDbType.VarWChar, 0),
				new OleDbParameter("标题",	            OleDbType.VarWChar, 0),
				new OleDbParameter("价格",		        OleDbType.Double),
				new OleDbParameter("购买数量",				        OleDbType.Integer),
				new OleDbParameter("外部系统编号",				OleDbType.VarWChar, 0),

				new OleDbParameter("商品属性",					OleDbType.VarWChar, 0),
				new OleDbParameter("套餐信息",					OleDbType.VarWChar, 0),
				new OleDbParameter("备注",					OleDbType.VarWChar, 0),
				new OleDbParameter("订单状态",					OleDbType.VarWChar, 0),
				new OleDbParameter("商家编码",					OleDbType.VarWChar, 0),

				new OleDbParameter("GoodsDiscount",				OleDbType.VarWChar, 0),
				new OleDbParameter("GoodsPicUrl",					OleDbType.VarWChar, 0),
				new OleDbParameter("RefundStatus",					OleDbType.VarWChar, 0),
				new OleDbParameter("OriginalTitle",					OleDbType.VarWChar, 0),
                new OleDbParameter("NumIid",					OleDbType.VarWChar, 0),
                new OleDbParameter("Oid",					OleDbType.VarWChar, 0)
            };

            // Each assignment fills the next slot, so the statement order below must follow the
            // parameter array. For example, parms[2] gets Price and binds to the third "?", which
            // is [价格].
            Int32 i = 0;          

            parms[i++].Value = itemInfo.OrderNo;            
            parms[i++].Value = itemInfo.ItemName;
            parms[i++].Value = itemInfo.Price;
            parms[i++].Value = itemInfo.Num;
            parms[i++].Value = itemInfo.OuterSysNo;

            parms[i++].Value = itemInfo.Description;
            parms[i++].Value = itemInfo.Combo;
            parms[i++].Value = itemInfo.Remark;
            parms[i++].Value = itemInfo.Status;
            parms[i++].Value = itemInfo.SellNo;

            parms[i++].Value = itemInfo.GoodsDiscount;
            parms[i++].Value = itemInfo.GoodsPicUrl;
            parms[i++].Value = itemInfo.RefundStatus;
            parms[i++].Value = itemInfo.OriginalTitle;
            parms[i++].Value = itemInfo.NumIid;
            parms[i++].Value = itemInfo.Oid;
            try
            {
                //插入订单明细历史
                String saveOrderDetailHistorySql =
                @"INSERT INTO [TBOrderDetailHistory] ([订单编号], [标题], [价格], [购买数量], [外部系统编号], [商品属性], [套餐信息], [备注], [订单状态], [商家编码], [GoodsDiscount], [GoodsPicUrl], [RefundStatus], [OriginalTitle], [NumIid], [Oid]) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";

                // The count that ExecuteNonQuery returns is not passed on, so callers get no sign
                // of how many rows were added.
                OleDbHelper.ExecuteNonQuery(provider.ConnectionString, CommandType.Text, saveOrderDetailHistorySql, parms);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Overwrites all sixteen data columns of the row whose OrderItemId matches, including the
        /// order number itself. The affected-row count is not returned, so a call whose id matches
        /// no row does nothing and raises no error.
        /// </summary>
        public void Update(OrderItemInfo itemInfo)
        {
            OleDbParameter[] parms = new OleDbParameter[] 
			{
				new OleDbParameter("订单编号",				OleDbType.VarWChar, 0),
				new OleDbParameter("标题",	            OleDbType.VarWChar, 0),
				new OleDbParameter("价格",		        OleDbType.Double),
				new OleDbParameter("购买数量",				        OleDbType.Integer),
				new OleDbParameter("外部系统编号",				OleDbType.VarWChar, 0),

				new OleDbParameter("商品属性",					OleDbType.VarWChar, 0),
				new OleDbParameter("套餐信息",					OleDbType.VarWChar, 0),
				new OleDbParameter("备注",					OleDbType.VarWChar, 0),
				new OleDbParameter("订单状态",					OleDbType.VarWChar, 0),
				new OleDbParameter("商家编码",					OleDbType.VarWChar, 0),

				new OleDbParameter("GoodsDiscount",				OleDbType.VarWChar, 0),
				new OleDbParameter("GoodsPicUrl",					OleDbType.VarWChar, 0),
				new OleDbParameter("RefundStatus",					OleDbType.VarWChar, 0),
				new OleDbParameter("OriginalTitle",					OleDbType.VarWChar, 0),
                new OleDbParameter("NumIid",					OleDbType.VarWChar, 0),
                new OleDbParameter("Oid",					OleDbType.VarWChar, 0),

				new OleDbParameter("OrderItemId",				OleDbType.Integer)
            };

            Int32 i = 0;

            parms[i++].Value = itemInfo.OrderNo;            
            parms[i++].Value = itemInfo.ItemName;
            parms[i++].Value = itemInfo.Price;
            parms[i++].Value = itemInfo.Num;
            parms[i++].Value = itemInfo.OuterSysNo;

            parms[i++].Value = itemInfo.Description;
            parms[i++].Value = itemInfo.Combo;
            parms[i++].Value = itemInfo.Remark;
            parms[i++].Value = itemInfo.Status;
            parms[i++].Value = itemInfo.SellNo;

            parms[i++].Value = itemInfo.GoodsDiscount;
            parms[i++].Value = itemInfo.GoodsPicUrl;
            parms[i++].Value = itemInfo.RefundStatus;
            parms[i++].Value = itemInfo.OriginalTitle;
            parms[i++].Value = itemInfo.NumIid;
            parms[i++].Value = itemInfo.Oid;

            // The seventeenth parameter binds to the WHERE placeholder; it has to stay last in
            // both the array and the SQL.
            parms[i++].Value = itemInfo.OrderItemId;  

            try
            {
                String updateSql =
                @"UPDATE [TBOrderDetailHistory] SET [订单编号] = ?, [标题] = ?, [价格] = ?, [购买数量] = ?, [外部系统编号] = ?, [商品属性] = ?, [套餐信息] = ?, [备注] = ?, [订单状态] = ?, [商家编码] = ?, [GoodsDiscount] = ?, [GoodsPicUrl] = ?, [RefundStatus] = ?, [OriginalTitle] = ?, [NumIid] = ?, [Oid] = ? WHERE [OrderItemId] = ?";

                // Any exception from the helper is caught below, logged and rethrown unchanged.
                OleDbHelper.ExecuteNonQuery(provider.ConnectionString, CommandType.Text, updateSql, parms);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Looks up one detail row by order number, original title and item attributes, and returns
        /// null when none matches. The "@" prefix on these names has no effect, because binding is
        /// still by position.
        /// </summary>
        public OrderItemInfo GetBy(string orderNo, string orgTitle, string description)
        {
            OrderItemInfo itemInfo = null;

            OleDbParameter[] parms = new OleDbParameter[] 
			{
				new OleDbParameter("@订单编号",			OleDbType.VarWChar, 0),
                new OleDbParameter("@OriginalTitle",   OleDbType.VarWChar, 0),
                new OleDbParameter("@商品属性",			OleDbType.VarWChar, 0)
            };

            parms[0].Value = orderNo;
            parms[1].Value = orgTitle;
            parms[2].Value = description;

            try
            {
                // All three conditions use "=", so every value must match exactly; there is no
                // partial or case-folding match beyond what the database itself does.
                string select_sql =
                @"SELECT [OrderItemId], [订单编号], [标题], [价格], [购买数量], [外部系统编号], [商品属性], [套餐信息], [备注], [订单状态], [商家编码], [GoodsDiscount], [GoodsPicUrl], [RefundStatus], [OriginalTitle], [NumIid], [Oid] FROM [TBOrderDetailHistory] 
                WHERE [订单编号] = ? AND [OriginalTitle] = ? AND [商品属性] = ?";

                using(OleDbDataReader reader = OleDbHelper.ExecuteReader(provider.ConnectionString, CommandType.Text, select_sql, parms))
                {
                    // Only the first matching row is read. The query has no ORDER BY, so if
                    // several rows share the three values, which one is returned is not defined.
                    if (reader.Read())
                    {
                        itemInfo = new OrderItemInfo();

                        itemInfo.OrderItemId = OleDbHelper.GetInt(reader, "OrderItemId");
                        itemInfo.OrderNo = OleDbHelper.GetString(reader, "订单编号");
                        itemInfo.ItemName = OleDbHelper.GetString(reader, "标题");
                        itemInfo.Price = OleDbHelper.GetDouble(reader, "价格");
                        itemInfo.Num = OleDbHelper.GetInt(reader, "购买数量");
                        itemInfo.OuterSysNo = OleDbHelper.GetString(reader, "外部系统编号");

                        itemInfo.Description = OleDbHelper.GetString(reader, "商品属性");
                        itemInfo.Combo = OleDbHelper.GetString(reader, "套餐信息");
                        itemInfo.Remark = OleDbHelper.GetString(reader, "备注");
                        itemInfo.Status = OleDbHelper.GetString(reader, "订单状态");
                        itemInfo.SellNo = OleDbHelper.GetString(reader, "商家编码");
                        
                        itemInfo.GoodsDiscount = OleDbHelper.GetString(reader, "GoodsDiscount");
                        itemInfo.GoodsPicUrl = OleDbHelper.GetString(reader, "GoodsPicUrl");
                        // These columns are read in a different order than the SELECT lists them;
                        // that is harmless because each value is fetched by column name.
                        itemInfo.OriginalTitle = OleDbHelper.GetString(reader, "OriginalTitle");
                        itemInfo.NumIid = OleDbHelper.GetString(reader, "NumIid");
                        itemInfo.Oid = OleDbHelper.GetString(reader, "Oid");
                        itemInfo.RefundStatus = OleDbHelper.GetString(reader, "RefundStatus");
                    }

                    reader.Close();
                } 
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                throw ex;
            }

            return itemInfo;
        }

        /// <summary>
        /// Removes every row matching all three values, so it can delete more than one row, or
        /// none. The count is not returned.
        /// </summary>
        public void DeleteBy(string orderNo, string orgTitle, string description)
        {
            OleDbParameter[] parms = new OleDbParameter[] 
			{
				new OleDbParameter("@订单编号",			OleDbType.VarWChar, 0),
                new OleDbParameter("@OriginalTitle",   OleDbType.VarWChar, 0),
                new OleDbParameter("@商品属性",			OleDbType.VarWChar, 0)
            };

            parms[0].Value = orderNo;
            parms[1].Value = orgTitle;
            parms[2].Value = description;

            try
            {
                // Uses the same three-part key as GetBy, so a row GetBy can find is one this
                // method removes, together with any other rows that share the key.
                string delete_sql =
                @"DELETE FROM [TBOrderDetailHistory] WHERE [订单编号] = ? AND [OriginalTitle] = ? AND [商品属性] = ?";

                OleDbHelper.ExecuteNonQuery(provider.ConnectionString, CommandType.Text, delete_sql, parms);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                throw ex;
            }

        }

        /// <summary>
        /// Removes the single row identified by itemInfo.OrderItemId and returns what
        /// ExecuteNonQuery reports for it. Only the id is used; the other fields of itemInfo are
        /// ignored.
        /// </summary>
        public Int32 Delete(OrderItemInfo itemInfo)
        {
            OleDbParameter[] parms = new OleDbParameter[] 
			{
                new OleDbParameter("OrderItemId",            OleDbType.Integer)
            };

            // If itemInfo is null, the exception is raised here, before the try block, so it
            // reaches the caller instead of becoming -1.
            parms[0].Value = itemInfo.OrderItemId;

            try
            {
                String deleteSql =
                @"Delete From [TBOrderDetailHistory] WHERE [OrderItemId] = ?";

                return OleDbHelper.ExecuteNonQuery(provider.ConnectionString, CommandType.Text, deleteSql, parms);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                // Unlike the other methods, a database failure here is logged and turned into -1
                // rather than rethrown, so callers must check for -1 to tell a failure from a
                // normal result.
                return -1;
            }
        }
    }
}
