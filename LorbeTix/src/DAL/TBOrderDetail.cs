/*
 * Reads and writes order line items in the TBOrderDetail table of an OLE DB database, mapping each
 * row to and from an OrderItemInfo object. Every method opens its own command through OleDbHelper
 * using the connection string taken from the shared DataProvider instance, so no connection or
 * transaction spans two calls. Lookups by order number, by order number plus Oid, or by order
 * number plus original title and item attributes give callers three ways to find a row before they
 * update or delete it. Most methods log a failure and rethrow it; GetGoodsTitles and Delete log it
 * and return a fallback value instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using LorbeTix.Data;
using Garroren.Utility;
using System.Data.OleDb;
using LorbeTix.Provider;

namespace LorbeTix.DAL {
    /// <summary>
    /// Holds no per-call state besides the provider reference, so one instance can serve repeated
    /// calls; each method builds its own parameters and command.
    /// </summary>
    internal class TBOrderDetail {
        /// <summary>
        /// Every method reads ConnectionString from this singleton at call time, so a connection
        /// string changed on the provider takes effect on the next call.
        /// </summary>
        DataProvider provider = DataProvider.Ins;

        /// <summary>
        /// One logger for the declaring type; every catch block writes the full exception text here
        /// before it rethrows or returns a fallback.
        /// </summary>
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 根据订单号返回订单明细项
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public List<OrderItemInfo> GetByOrderNo(string orderNo) {
            // Builds the result list row by row. If no row matches, the empty list is returned
            // rather than null.
            List<OrderItemInfo> itemList = new List<OrderItemInfo>();
            OrderItemInfo item = null;
            // OLE DB binds text-command parameters by position, not by name, so this single
            // parameter fills the single "?" in the WHERE clause.
            OleDbParameter[] param = {
                                new OleDbParameter("订单编号",OleDbType.VarWChar)};
            param[0].Value = orderNo;
            try {
                // The inner join with TBOrderList plus "B.Visible = True" means detail rows are
                // returned only while their parent order exists and is visible. A detail row whose
                // order is hidden or missing is left out even though it is still in TBOrderDetail.
                string strCmd = @"SELECT A.[OrderItemId], A.[订单编号], A.[标题], A.[价格], A.[购买数量], A.[外部系统编号], A.[商品属性], A.[套餐信息], A.[备注], A.[订单状态], A.[商家编码], A.[GoodsDiscount], A.[GoodsPicUrl], A.[RefundStatus], A.[OriginalTitle], A.[NumIid], A.[Oid] FROM [TBOrderDetail] A Inner Join [TBOrderList] B on A.订单编号 = B.订单编号 WHERE A.订单编号 = ? AND B.Visible = True";

                using (OleDbDataReader dr = OleDbHelper.ExecuteReader(provider.ConnectionString, CommandType.Text, strCmd, param)) {

                    while (dr.Read()) {
                        // A new object is created for each row so that every list entry is
                        // independent. Reusing the outer variable only saves the declaration.
                        item = new OrderItemInfo();
                        item.OrderItemId = OleDbHelper.GetInt(dr, "OrderItemId");
                        item.OrderNo = OleDbHelper.GetString(dr, "订单编号");
                        item.ItemName = OleDbHelper.GetString(dr, "标题");
                        item.Price = OleDbHelper.GetDouble(dr, "价格");
                        item.Num = OleDbHelper.GetInt(dr, "购买数量");
                        item.OuterSysNo = OleDbHelper.GetString(dr, "外部系统编号");
                        item.Description = OleDbHelper.GetString(dr, "商品属性");
                        item.Combo = OleDbHelper.GetString(dr, "套餐信息");
                        item.Remark = OleDbHelper.GetString(dr, "备注");
                        item.Status = OleDbHelper.GetString(dr, "订单状态");
                        item.SellNo = OleDbHelper.GetString(dr, "商家编码");
                        item.GoodsDiscount = OleDbHelper.GetString(dr, "GoodsDiscount");
                        item.GoodsPicUrl = OleDbHelper.GetString(dr, "GoodsPicUrl");
                        item.RefundStatus = OleDbHelper.GetString(dr, "RefundStatus");
                        item.OriginalTitle = OleDbHelper.GetString(dr, "OriginalTitle");
                        item.NumIid = OleDbHelper.GetString(dr, "NumIid");
                        item.Oid = OleDbHelper.GetString(dr, "Oid");
                        itemList.Add(item);
                    }
                    dr.Close();
                }
            }
            catch (Exception ex) {
                Logger.Error(ex.ToString());
                // The error is logged first and then passed to the caller, so a failed query never
                // looks the same as an order with no items.
                throw ex;
            }

            return itemList;
        }

        /// <summary>
        /// 获取所有商品标题，前count条
        /// </summary>
        /// <returns></returns>
        public string[] GetGoodsTitles(int count) {
            // Collects the titles as they are read. If the query fails partway, the titles
            // gathered so far are still returned.
            List<string> temp = new List<string>();
            try {
                string strCommand;
                // A count of zero or less means no limit. For example, count = 0 selects every
                // distinct OriginalTitle, while count = 5 produces "SELECT DISTINCT TOP 5
                // [OriginalTitle] FROM [TBOrderDetail]".
                if (count < 1) {
                    strCommand = "SELECT DISTINCT [OriginalTitle] FROM [TBOrderDetail]";
                }
                else {
                    // Count is an int, so the formatted text can only be an optional minus sign
                    // and digits. Values below 1 never get here because of the branch above.
                    strCommand = string.Format("SELECT DISTINCT TOP {0} [OriginalTitle] FROM [TBOrderDetail]", count);
                }

                using (OleDbDataReader dr = OleDbHelper.ExecuteReader(provider.ConnectionString, CommandType.Text, strCommand)) {
                    while (dr.Read()) {
                        string title = OleDbHelper.GetString(dr, "OriginalTitle");
                        temp.Add(title);
                    }
                    dr.Close();
                }
            }
            catch (Exception ex) {
                // Unlike the other read methods, this one does not rethrow. A failure shows up as
                // a shorter or empty array, and the log is the only trace of it.
                Logger.Error(ex.ToString());
            }

            return temp.ToArray();
        }

        /// <summary>
        /// 向订单表添加一条订单明细记录
        /// </summary>
        /// <param name="itemInfo"></param>
        public void Insert(OrderItemInfo itemInfo) {
            // Sixteen parameters for the sixteen "?" placeholders in the INSERT. Because OLE DB
            // binds by position, their order must match the column list exactly; the names are
            // labels only. OrderItemId is not supplied.
            OleDbParameter[] param = {                                                        
                                 new OleDbParameter("订单编号",OleDbType.VarWChar),
                                 new OleDbParameter("标题",OleDbType.VarWChar),
                                 new OleDbParameter("价格",OleDbType.Double),
                                 new OleDbParameter("购买数量",OleDbType.Integer),
                                 new OleDbParameter("外部系统编号",OleDbType.VarWChar),
                                 new OleDbParameter("商品属性",OleDbType.VarWChar),
                                 new OleDbParameter("套餐信息",OleDbType.VarWChar),
                                 new OleDbParameter("备注",OleDbType.VarWChar),
                                 new OleDbParameter("订单状态",OleDbType.VarWChar),
                                 new OleDbParameter("商家编码",OleDbType.VarWChar),
                                 new OleDbParameter("GoodsDiscount",OleDbType.VarWChar),
                                 new OleDbParameter("GoodsPicUrl",OleDbType.VarWChar),
                                 new OleDbParameter("RefundStatus",OleDbType.VarWChar),
                                 new OleDbParameter("OriginalTitle",OleDbType.VarWChar),
                                 new OleDbParameter("NumIid",OleDbType.VarWChar),
                                 new OleDbParameter("Oid",OleDbType.VarWChar)

                                }; 
            // The running index assigns values in the same order the parameters were declared.
            // Inserting or removing a line here shifts every later value into the wrong column.
            int i = 0;
            param[i++].Value = itemInfo.OrderNo;
            param[i++].Value = itemInfo.ItemName;
            param[i++].Value = itemInfo.Price;
            param[i++].Value = itemInfo.Num;
            // Optional text fields are stored as "" instead of null. The three-argument GetBy and
            // DeleteBy rely on this when they compare against "".
            param[i++].Value = itemInfo.OuterSysNo == null ? "" : itemInfo.OuterSysNo;
            param[i++].Value = itemInfo.Description == null ? "" : itemInfo.Description;
            param[i++].Value = itemInfo.Combo == null ? "" : itemInfo.Combo;
            param[i++].Value = itemInfo.Remark == null ? "" : itemInfo.Remark;
            // OrderNo, ItemName and Status are passed as given, with no null replacement.
            param[i++].Value = itemInfo.Status;
            param[i++].Value = itemInfo.SellNo == null ? "" : itemInfo.SellNo;
            param[i++].Value = itemInfo.GoodsDiscount == null ? "" : itemInfo.GoodsDiscount;
            param[i++].Value = itemInfo.GoodsPicUrl == null ? "" : itemInfo.GoodsPicUrl;
            param[i++].Value = itemInfo.RefundStatus == null ? "" : itemInfo.RefundStatus;
            param[i++].Value = itemInfo.OriginalTitle == null ? "" : itemInfo.OriginalTitle;
            param[i++].Value = itemInfo.NumIid == null ? "" : itemInfo.NumIid;
            param[i++].Value = itemInfo.Oid == null ? "" : itemInfo.Oid;

            try {
                string strCommand = @"INSERT INTO [TBOrderDetail] ([订单编号], [标题], [价格], [购买数量], [外部系统编号], [商品属性], [套餐信息], [备注], [订单状态], [商家编码], [GoodsDiscount], [GoodsPicUrl], [RefundStatus], [OriginalTitle], [NumIid], [Oid]) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
                OleDbHelper.ExecuteNonQuery(provider.ConnectionString, CommandType.Text, strCommand, param);

            }
            catch (Exception ex) {
                Logger.Error(ex.ToString());
                // Rethrown after logging, so the caller learns that the row was not written.
                throw ex;
            }
        }

        /// <summary>
        /// 更新一条订单明细记录
        /// </summary>
        /// <param name="itemInfo"></param>
        public void Update(OrderItemInfo itemInfo) {
            // The same sixteen column values as Insert, in the same order, plus OrderItemId as a
            // seventeenth parameter that fills the final "?" in the WHERE clause.
            OleDbParameter[] param = {
                                  new OleDbParameter("订单编号",OleDbType.VarWChar),
                                  new OleDbParameter("标题",OleDbType.VarWChar),
                                  new OleDbParameter("价格",OleDbType.Double),
                                  new OleDbParameter("购买数量",OleDbType.Integer),
                                  new OleDbParameter("外部系统编号",OleDbType.VarWChar),
                                  new OleDbParameter("商品属性",OleDbType.VarWChar),
                                  new OleDbParameter("套餐信息",OleDbType.VarWChar),
                                  new OleDbParameter("备注",OleDbType.VarWChar),
                                  new OleDbParameter("订单状态",OleDbType.VarWChar),
                                  new OleDbParameter("商家编码",OleDbType.VarWChar),
                                  new OleDbParameter("GoodsDiscount",OleDbType.VarWChar),
                                  new OleDbParameter("GoodsPicUrl",OleDbType.VarWChar),
                                  new OleDbParameter("RefundStatus",OleDbType.VarWChar),
                                  new OleDbParameter("OriginalTitle",OleDbType.VarWChar),
                                  new OleDbParameter("NumIid",OleDbType.VarWChar),
                                  new OleDbParameter("Oid",OleDbType.VarWChar),
                                  new OleDbParameter("OrderItemId",OleDbType.Integer)
                              };
            // Order matters as in Insert: the first sixteen values match the SET list and the last
            // must be OrderItemId.
            int i = 0;
            param[i++].Value = itemInfo.OrderNo;
            param[i++].Value = itemInfo.ItemName;
            param[i++].Value = itemInfo.Price;
            param[i++].Value = itemInfo.Num;
            param[i++].Value = itemInfo.OuterSysNo == null ? "" : itemInfo.OuterSysNo;
            param[i++].Value = itemInfo.Description == null ? "" : itemInfo.Description;
            param[i++].Value = itemInfo.Combo == null ? "" : itemInfo.Combo;
            param[i++].Value = itemInfo.Remark == null ? "" : itemInfo.Remark;
            param[i++].Value = itemInfo.Status;
            param[i++].Value = itemInfo.SellNo == null ? "" : itemInfo.SellNo;
            param[i++].Value = itemInfo.GoodsDiscount == null ? "" : itemInfo.GoodsDiscount;
            param[i++].Value = itemInfo.GoodsPicUrl == null ? "" : itemInfo.GoodsPicUrl;
            param[i++].Value = itemInfo.RefundStatus == null ? "" : itemInfo.RefundStatus;
            param[i++].Value = itemInfo.OriginalTitle == null ? "" : itemInfo.OriginalTitle;
            param[i++].Value = itemInfo.NumIid == null ? "" : itemInfo.NumIid;
            param[i++].Value = itemInfo.Oid == null ? "" : itemInfo.Oid;
            // This key picks the row to change. Every other column is overwritten with the
            // object's values, so a caller must pass a fully loaded item, not just the fields it
            // wants to change.
            param[i++].Value = itemInfo.OrderItemId;

            try {
                // If no row has this OrderItemId, the statement changes nothing and no error is
                // raised here.
                string strCommand = @"UPDATE [TBOrderDetail] SET [订单编号] = ?, [标题] = ?, [价格] = ?, [购买数量] = ?, [外部系统编号] = ?, [商品属性] = ?, [套餐信息] = ?, [备注] = ?, [订单状态] = ?, [商家编码] = ?, [GoodsDiscount] = ?, [GoodsPicUrl] = ?, [RefundStatus] = ?, [OriginalTitle] = ?, [NumIid] = ?, [Oid] = ? WHERE [OrderItemId] = ?";
                OleDbHelper.ExecuteNonQuery(provider.ConnectionString, CommandType.Text, strCommand, param);
            }
            catch (Exception ex) {
                Logger.Error(ex.ToString());
                throw ex;
            }
        }


        public OrderItemInfo GetBy(string orderNo, string oid) {
            // Stays null when no row matches, which is how callers tell "not found" apart from a
            // found item.
            OrderItemInfo itemInfo = null;
            // The "@" prefixes have no effect on binding. Position decides: first the order
            // number, then the Oid, as in the WHERE clause.
            OleDbParameter[] param = {                                                        
                                 new OleDbParameter("@订单编号",OleDbType.VarWChar),
                                 new OleDbParameter("@Oid",OleDbType.VarWChar)

                                };
            param[0].Value = orderNo;
            param[1].Value = oid;
            try {
                string strCommand = @"SELECT [OrderItemId], [订单编号], [标题], [价格], [购买数量], [外部系统编号], [商品属性], [套餐信息], [备注], [订单状态], [商家编码], [GoodsDiscount], [GoodsPicUrl], [RefundStatus], [OriginalTitle], [NumIid], [Oid] FROM [TBOrderDetail] 
                        WHERE [订单编号] = ? AND [Oid] = ?";

                using (OleDbDataReader dr = OleDbHelper.ExecuteReader(provider.ConnectionString, CommandType.Text, strCommand, param)) {
                    // Only the first matching row is read. If several rows share an order number
                    // and Oid, which one comes first is not fixed by the query.
                    if (dr.Read()) {
                        itemInfo = new OrderItemInfo();
                        itemInfo.OrderItemId = OleDbHelper.GetInt(dr, "OrderItemId");
                        itemInfo.OrderNo = OleDbHelper.GetString(dr, "订单编号");
                        itemInfo.ItemName = OleDbHelper.GetString(dr, "标题");
                        itemInfo.Price = OleDbHelper.GetDouble(dr, "价格");
                        itemInfo.Num = OleDbHelper.GetInt(dr, "购买数量");
                        itemInfo.OuterSysNo = OleDbHelper.GetString(dr, "外部系统编号");
                        itemInfo.Description = OleDbHelper.GetString(dr, "商品属性");
                        itemInfo.Combo = OleDbHelper.GetString(dr, "套餐信息");
                        itemInfo.Remark = OleDbHelper.GetString(dr, "备注");
                        itemInfo.Status = OleDbHelper.GetString(dr, "订单状态");
                        itemInfo.SellNo = OleDbHelper.GetString(dr, "商家编码");
                        itemInfo.GoodsDiscount = OleDbHelper.GetString(dr, "GoodsDiscount");
                        itemInfo.GoodsPicUrl = OleDbHelper.GetString(dr, "GoodsPicUrl");
                        itemInfo.OriginalTitle = OleDbHelper.GetString(dr, "OriginalTitle");
                        itemInfo.RefundStatus = OleDbHelper.GetString(dr, "RefundStatus");
                        itemInfo.NumIid = OleDbHelper.GetString(dr, "NumIid");
                        itemInfo.Oid = OleDbHelper.GetString(dr, "Oid");

                    }
                    dr.Close();
                }
            }
            catch (Exception ex) {
                Logger.Error(ex.ToString());
                throw ex;
            }
            return itemInfo;
        }

        /// <summary>
        /// Removes every row that has this order number and Oid, which may be more than one, and
        /// reports nothing about how many rows were deleted.
        /// </summary>
        public void DeleteBy(string orderNo, string oid) {
            OleDbParameter[] param = {                                          
                                 new OleDbParameter("@订单编号",OleDbType.VarWChar),
                                 new OleDbParameter("@Oid",OleDbType.VarWChar)
                                };
            param[0].Value = orderNo;
            param[1].Value = oid;
            try {
                // Nulls are passed through unchanged here. A null value bound to "=" does not
                // match rows, so a null orderNo or oid deletes nothing.
                string strCommand = @"DELETE FROM [TBOrderDetail] WHERE [订单编号] = ? AND [Oid] = ?";
                OleDbHelper.ExecuteNonQuery(provider.ConnectionString, CommandType.Text, strCommand, param);
            }
            catch (Exception ex) {
                Logger.Error(ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Finds an item by order number, original title and attribute text. This supports items
        /// that can only be matched by their content, not by an Oid.
        /// </summary>
        public OrderItemInfo GetBy(string orderNo, string orgTitle, string description) {
            OrderItemInfo itemInfo = null;
            OleDbParameter[] param = {                                          
                                 new OleDbParameter("@订单编号",OleDbType.VarWChar),
                                 new OleDbParameter("@OriginalTitle",OleDbType.VarWChar),
                                 new OleDbParameter("@商品属性",OleDbType.VarWChar)
                                };
            param[0].Value = orderNo;
            // Null title and description become "" so that they match the "" that Insert and
            // Update store for missing values. With null kept, "=" would not match those rows.
            param[1].Value = orgTitle == null ? "" : orgTitle;
            param[2].Value = description == null ? "" : description;
            try {
                string strCommand = @"SELECT [OrderItemId], [订单编号], [标题], [价格], [购买数量], [外部系统编号], [商品属性], [套餐信息], [备注], [订单状态], [商家编码], [GoodsDiscount], [GoodsPicUrl], [RefundStatus], [OriginalTitle], [NumIid], [Oid] FROM [TBOrderDetail] 
                        WHERE [订单编号] = ? AND [OriginalTitle] = ? AND [商品属性] = ?";

                using (OleDbDataReader dr = OleDbHelper.ExecuteReader(provider.ConnectionString, CommandType.Text, strCommand, param)) {
                    // As in the Oid lookup, only the first match is returned. Two rows with the
                    // same title and attributes in one order cannot be told apart here.
                    if (dr.Read()) {
                        itemInfo = new OrderItemInfo();
                        itemInfo.OrderItemId = OleDbHelper.GetInt(dr, "OrderItemId");
                        itemInfo.OrderNo = OleDbHelper.GetString(dr, "订单编号");
                        itemInfo.ItemName = OleDbHelper.GetString(dr, "标题");
                        itemInfo.Price = OleDbHelper.GetDouble(dr, "价格");
                        itemInfo.Num = OleDbHelper.GetInt(dr, "购买数量");
                        itemInfo.OuterSysNo = OleDbHelper.GetString(dr, "外部系统编号");
                        itemInfo.Description = OleDbHelper.GetString(dr, "商品属性");
                        itemInfo.Combo = OleDbHelper.GetString(dr, "套餐信息");
                        itemInfo.Remark = OleDbHelper.GetString(dr, "备注");
                        itemInfo.Status = OleDbHelper.GetString(dr, "订单状态");
                        itemInfo.SellNo = OleDbHelper.GetString(dr, "商家编码");
                        itemInfo.GoodsDiscount = OleDbHelper.GetString(dr, "GoodsDiscount");
                        itemInfo.GoodsPicUrl = OleDbHelper.GetString(dr, "GoodsPicUrl");
                        itemInfo.OriginalTitle = OleDbHelper.GetString(dr, "OriginalTitle");
                        itemInfo.RefundStatus = OleDbHelper.GetString(dr, "RefundStatus");
                        itemInfo.NumIid = OleDbHelper.GetString(dr, "NumIid");
                        itemInfo.Oid = OleDbHelper.GetString(dr, "Oid");

                    }
                    dr.Close();
                }
            }
            catch (Exception ex) {
                Logger.Error(ex.ToString());
                throw ex;
            }
            return itemInfo;
        }

        /// <summary>
        /// Deletes every row in the order whose original title and attribute text match, which may
        /// be more than one.
        /// </summary>
        public void DeleteBy(string orderNo, string orgTitle, string description) {
            OleDbParameter[] param = {                                          
                                 new OleDbParameter("@订单编号",OleDbType.VarWChar),
                                 new OleDbParameter("@OriginalTitle",OleDbType.VarWChar),
                                 new OleDbParameter("@商品属性",OleDbType.VarWChar)
                                };
            param[0].Value = orderNo;
            param[1].Value = orgTitle;
            // A null description is turned into "" so that it matches items that Insert stored
            // without attributes.
            param[2].Value = description == null ? "" : description;
            try {
                string strCommand = @"DELETE FROM [TBOrderDetail] WHERE [订单编号] = ? AND [OriginalTitle] = ? AND [商品属性] = ?";
                OleDbHelper.ExecuteNonQuery(provider.ConnectionString, CommandType.Text, strCommand, param);
            }
            catch (Exception ex) {
                Logger.Error(ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// 删除一条订单明细记录
        /// </summary>
        /// <param name="itemInfo"></param>
        /// <returns></returns>
        public int Delete(OrderItemInfo itemInfo) {
            // Deletes by primary key only; the other fields of itemInfo are ignored.
            OleDbParameter[] param = {
                                 new OleDbParameter("OrderItemId",OleDbType.Integer)
                              };
            param[0].Value = itemInfo.OrderItemId;
            try {
                string strCommand = @"Delete From [TBOrderDetail] WHERE [OrderItemId] = ?";
                // Returns whatever count the helper reports for the DELETE, so 0 means no row had
                // this OrderItemId.
                return OleDbHelper.ExecuteNonQuery(provider.ConnectionString, CommandType.Text, strCommand, param);
            }
            catch (Exception ex) {
                Logger.Error(ex.ToString());
                // Failures are not rethrown here. The -1 return value is how the caller learns of
                // an error, separate from 0 for "nothing deleted".
                return -1;
            }

        }

    }
}
