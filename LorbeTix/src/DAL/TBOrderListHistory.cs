/*
 * Reads and writes archived orders in the TBOrderListHistory table, and their line rows in
 * TBOrderDetailHistory, using the OLE DB connection string of the provider taken in the
 * constructor. The lookups return either untyped data (a DataSet whose order and detail tables are
 * linked on 订单编号, or just the order table) or one row mapped into a TBOrderInfo. The writes go the
 * other way, copying TBOrderInfo properties into positional ? parameters whose array order must
 * match the SQL column order. The two bulk readers log failures and return empty results; the
 * writes and the single-order lookup log and rethrow; the existence check rethrows without
 * logging.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Garroren.Utility;
using LorbeTix.Data;
using System.Reflection;

namespace LorbeTix.DAL
{
    /// <summary>
    /// Instances keep no state beyond the provider reference, and the static logger is shared by
    /// all of them, so one shared instance and one instance per call give the same results.
    /// </summary>
    public class TBOrderListHistory
    {
        /// <summary>
        /// Set once in the constructor; every method reads its ConnectionString at call time, so
        /// all SQL here runs against whatever connection string the provider reports then.
        /// </summary>
        private LorbeTix.Provider.DataProvider provider;

        public TBOrderListHistory()
        {
            // DataProvider.Ins is read only here, so an instance keeps the provider object it saw
            // at construction even if Ins is later reassigned.
            provider = LorbeTix.Provider.DataProvider.Ins;
        }

        /// <summary>
        /// Builds a two-table DataSet where "Order" holds matching history orders and "Detail"
        /// holds their lines, joined by the relation "Order_Detail" on 订单编号, so a caller can get an
        /// order row's lines from that row with GetChildRows("Order_Detail").
        /// </summary>
        public DataSet GetAll(string strCondition)
        {
            try
            {
                DataTable dt1 = new DataTable(); DataTable dt2 = new DataTable(); string strsql;
                // A null or empty condition loads both whole tables; otherwise strCondition is
                // placed verbatim after WHERE, so it must be a complete SQL boolean expression
                // over TBOrderListHistory columns, e.g. "[店铺Id] = 3".
                if (string.IsNullOrEmpty(strCondition))
                {
                    strsql = "SELECT * FROM TBOrderListHistory";
                    dt1 = Garroren.Utility.OleDbHelper.ExecuteDataTable(provider.ConnectionString, CommandType.Text, strsql);
                    // The names "Order" and "Detail" set here are what the column lookups below
                    // and callers use to find the tables.
                    dt1.TableName = "Order";

                    // Unfiltered, every detail row is loaded, including any whose 订单编号 has no
                    // order row; such a row makes adding the relation below throw, so the method
                    // ends in the catch.
                    strsql = "SELECT * FROM TBOrderDetailHistory";
                    dt2 = Garroren.Utility.OleDbHelper.ExecuteDataTable(provider.ConnectionString, CommandType.Text, strsql);
                    dt2.TableName = "Detail";
                }
                else
                {
                    strsql = "SELECT * FROM TBOrderListHistory WHERE " + strCondition;
                    dt1 = Garroren.Utility.OleDbHelper.ExecuteDataTable(provider.ConnectionString, CommandType.Text, strsql);
                    dt1.TableName = "Order";

                    // The same condition is reused inside an IN subquery, so Detail holds only
                    // lines whose 订单编号 belongs to one of the orders just loaded, which is what the
                    // relation needs.
                    strsql = "SELECT * FROM TBOrderDetailHistory WHERE [订单编号] IN (SELECT [订单编号] FROM TBOrderListHistory WHERE " + strCondition + ")";
                    dt2 = Garroren.Utility.OleDbHelper.ExecuteDataTable(provider.ConnectionString, CommandType.Text, strsql);
                    dt2.TableName = "Detail";
                }

                //关系表
                DataSet dataset = new DataSet();
                // Copy() produces tables not owned by any other DataSet, which Tables.Add
                // requires, and the copies keep the names set above.
                dataset.Tables.Add(dt1.Copy());
                dataset.Tables.Add(dt2.Copy());

                //获取父表的关联字段列
                DataColumn FatherColumn = dataset.Tables["Order"].Columns["订单编号"];
                //获取子表的关联字段列
                DataColumn ChildColumn = dataset.Tables["Detail"].Columns["订单编号"];

                // With default constraint creation, adding this relation puts a unique constraint
                // on Order.订单编号 and a foreign key on Detail.订单编号; duplicate order numbers in
                // Order, or a Detail key missing from Order, throw. If either table lacks the 订单编号
                // column, the lookups above give null and this constructor throws instead.
                DataRelation dataRelation = new DataRelation("Order_Detail", FatherColumn, ChildColumn);
                //将dataRelation添加到DataSet中的Relations集合中
                dataset.Relations.Add(dataRelation);

                return dataset;
            }
            catch (Exception exp)
            {
                // Any failure, including the relation errors above, is logged and replaced by a
                // DataSet with no tables, so callers must check Tables.Count or a null
                // Tables["Order"] rather than expect an exception.
                Logger.Error(exp.ToString());
                return new DataSet();
            }
        }

        /// <summary>
        /// Returns only the order table, newest 订单创建时间 first. strCondition follows the same rules
        /// as in GetAll and is placed before ORDER BY, so it must not contain its own ORDER BY
        /// clause.
        /// </summary>
        public DataTable GetAllOrders(string strCondition)
        {
            DataTable dt = new DataTable(); string strsql;
            try
            {
                if (string.IsNullOrEmpty(strCondition))
                {
                    strsql = "SELECT * FROM TBOrderListHistory Order by [订单创建时间] desc";
                    dt = Garroren.Utility.OleDbHelper.ExecuteDataTable(provider.ConnectionString, CommandType.Text, strsql);
                    dt.TableName = "Order";
                }
                else
                {
                    strsql = "SELECT * FROM TBOrderListHistory WHERE " + strCondition + " Order by [订单创建时间] desc";
                    dt = Garroren.Utility.OleDbHelper.ExecuteDataTable(provider.ConnectionString, CommandType.Text, strsql);
                    dt.TableName = "Order";
                }
            }
            catch (Exception exp)
            {
                // On failure the error is logged and dt is returned as it stood; if the query
                // itself threw, that is the fresh empty table with no TableName, not one named
                // "Order".
                Logger.Error(exp.ToString());
                return dt;
            }
            return dt;
        }

        /// <summary>
        /// Deletes an order and its detail lines by order number. The detail statement runs first
        /// and the order statement second, as two separate calls, so if the second throws, the
        /// detail rows are already gone. Nothing here checks how many rows changed, so a number
        /// that matches nothing is not reported.
        /// </summary>
        public void Delete(string orderNo)
        {
            // OLE DB binds ? placeholders by position, not by name; the name is only a label, and
            // this one parameter fills the single ? in each statement.
            OleDbParameter[] prams = {
                                       new OleDbParameter("订单编号", OleDbType.VarWChar),
                                   };

            prams[0].Value = orderNo;
            try
            {
                string strsql = "DELETE FROM [TBOrderDetailHistory] WHERE [订单编号] = ?";
                Garroren.Utility.OleDbHelper.ExecuteNonQuery(provider.ConnectionString, CommandType.Text, strsql, prams);

                strsql = "DELETE FROM [TBOrderListHistory] WHERE [订单编号] = ?";
                // The same parameter array is passed to both statements, so both use the same
                // order number.
                Garroren.Utility.OleDbHelper.ExecuteNonQuery(provider.ConnectionString, CommandType.Text, strsql, prams); 
            }
            catch (Exception exp)
            {
                Logger.Error(exp.ToString());
                // Failures are logged and then rethrown, so the caller sees the exception as well
                // as the log entry.
                throw exp;
            }
        }

        /// <summary>
        /// Writes one TBOrderInfo as a new TBOrderListHistory row; only the order row is written,
        /// and TBOrderDetailHistory is not touched.
        /// </summary>
        public void Insert(TBOrderInfo orderInfo)
        {
            // The order of this array must match both the column list and the ? list in the INSERT
            // below, because values are bound by position. Adding a column means adding its
            // parameter, its value line and its ? at the same position in all three places.
            OleDbParameter[] prams = {
                                       new OleDbParameter("订单编号", OleDbType.VarWChar),
                                       new OleDbParameter("买家会员名", OleDbType.VarWChar),
                                       new OleDbParameter("买家支付宝账号", OleDbType.VarWChar),
                                       new OleDbParameter("买家应付货款", OleDbType.Double),
                                       new OleDbParameter("买家应付邮费", OleDbType.Integer),
                                       new OleDbParameter("买家支付积分", OleDbType.Integer),
                                       new OleDbParameter("总金额", OleDbType.Double),
                                       new OleDbParameter("返点积分", OleDbType.Integer),
                                       new OleDbParameter("买家实际支付金额", OleDbType.Double),
                                       new OleDbParameter("买家实际支付积分", OleDbType.Integer),
                                       new OleDbParameter("订单状态", OleDbType.VarWChar),
                                       new OleDbParameter("买家留言", OleDbType.VarWChar),
                                       new OleDbParameter("收货人姓名", OleDbType.VarWChar),
                                       new OleDbParameter("收货地址", OleDbType.VarWChar),
                                       new OleDbParameter("运送方式", OleDbType.VarWChar),
                                       new OleDbParameter("联系电话", OleDbType.VarWChar),
                                       new OleDbParameter("联系手机", OleDbType.VarWChar),
                                       new OleDbParameter("订单创建时间", OleDbType.Date),
                                       new OleDbParameter("订单付款时间", OleDbType.Date),
                                       new OleDbParameter("SendTime", OleDbType.Date),
                                       new OleDbParameter("宝贝标题", OleDbType.VarWChar),
                                       new OleDbParameter("宝贝种类", OleDbType.Integer),
                                       new OleDbParameter("物流单号", OleDbType.VarWChar),
                                       new OleDbParameter("物流公司", OleDbType.VarWChar),
                                       new OleDbParameter("订单备注", OleDbType.VarWChar),
                                       new OleDbParameter("宝贝总数量", OleDbType.Integer),
                                       new OleDbParameter("店铺Id", OleDbType.Integer),
                                       new OleDbParameter("店铺名称", OleDbType.VarWChar),
                                       new OleDbParameter("邮编", OleDbType.VarWChar),
                                       new OleDbParameter("省", OleDbType.VarWChar),
                                       new OleDbParameter("市", OleDbType.VarWChar),
                                       new OleDbParameter("地区", OleDbType.VarWChar),
                                       new OleDbParameter("接单员", OleDbType.VarWChar),
                                       new OleDbParameter("快递单", OleDbType.Integer),
                                       new OleDbParameter("发货单", OleDbType.Integer),
                                       new OleDbParameter("发货", OleDbType.Integer),
                                       new OleDbParameter("Visible", OleDbType.Boolean),
                                       new OleDbParameter("淘宝旗标", OleDbType.Integer),
                                       new OleDbParameter("发货物流", OleDbType.VarWChar),
                                       new OleDbParameter("快递单号", OleDbType.VarWChar),
                                       new OleDbParameter("发票抬头", OleDbType.VarWChar),
                                       new OleDbParameter("OrderDiscount",OleDbType.VarWChar),
                                       new OleDbParameter("PromotionRule",OleDbType.VarWChar),
                                       new OleDbParameter("IsNewAddress",OleDbType.Boolean),
                                       new OleDbParameter("RefundStatus",OleDbType.VarWChar),
                                       new OleDbParameter("Type",OleDbType.VarWChar),
                                       new OleDbParameter("TBStatus", OleDbType.VarWChar)
                                   };

            // i walks the array in declaration order and each line below fills the next slot, so
            // moving one line shifts every later value into the wrong column.
            int i = 0;

            prams[i++].Value = orderInfo.OrderNo;
            prams[i++].Value = orderInfo.AccountId;
            prams[i++].Value = orderInfo.PayAccount;
            prams[i++].Value = orderInfo.GoodsMoney;
            prams[i++].Value = orderInfo.Postage;
            prams[i++].Value = orderInfo.Score;
            prams[i++].Value = orderInfo.TotalMoney;
            prams[i++].Value = orderInfo.GainScore;
            prams[i++].Value = orderInfo.ActualPayMoney;
            prams[i++].Value = orderInfo.ActualPayScore;
            prams[i++].Value = orderInfo.OrderStatus;
            prams[i++].Value = orderInfo.BuyerRemark;
            prams[i++].Value = orderInfo.BuyerName;
            prams[i++].Value = orderInfo.BuyerAddress;
            prams[i++].Value = orderInfo.ShippingType;
            prams[i++].Value = orderInfo.BuyerTel;
            prams[i++].Value = orderInfo.BuyerMobile;
            prams[i++].Value = orderInfo.CreateTime;
            prams[i++].Value = orderInfo.PayTime;
            prams[i++].Value = orderInfo.SendTime;
            prams[i++].Value = orderInfo.GoodsTitle;
            prams[i++].Value = orderInfo.GoodsCategoryId;
            prams[i++].Value = orderInfo.LogiBillNo;
            prams[i++].Value = orderInfo.LogiCorp;
            prams[i++].Value = orderInfo.OrderRemark;
            prams[i++].Value = orderInfo.GoodsAmount;
            prams[i++].Value = orderInfo.ShopId;
            prams[i++].Value = orderInfo.ShopName;
            prams[i++].Value = orderInfo.BuyerZip;
            prams[i++].Value = orderInfo.BuyerState;
            prams[i++].Value = orderInfo.BuyerCity;
            prams[i++].Value = orderInfo.BuyerDistrict;
            prams[i++].Value = orderInfo.OrderTaker;
            prams[i++].Value = orderInfo.DlyBillStatus;
            prams[i++].Value = orderInfo.ShipBillStatus;
            prams[i++].Value = orderInfo.ShipStatus;
            prams[i++].Value = orderInfo.Visible;
            prams[i++].Value = orderInfo.TBFlag;
            prams[i++].Value = orderInfo.DlyCorp;
            prams[i++].Value = orderInfo.DlyBillNo;
            prams[i++].Value = orderInfo.InvoiceTitle;
            prams[i++].Value = orderInfo.OrderDiscount;
            prams[i++].Value = orderInfo.PromotionRule;
            prams[i++].Value = orderInfo.IsNewAddress;
            prams[i++].Value = orderInfo.RefundStatus;
            // Type and TBStatus get an empty string when null, so these two columns always receive
            // a string value.
            prams[i++].Value = orderInfo.Type == null ? "" : orderInfo.Type;
            prams[i++].Value = orderInfo.TBStatus == null ? "" : orderInfo.TBStatus;

            try
            {
                // Binding is by position: the fourth ? takes prams[3], which was set from
                // orderInfo.GoodsMoney, and lands in [买家应付货款] as a Double.
                string strsql = @"INSERT INTO [TBOrderListHistory] ([订单编号], [买家会员名], [买家支付宝账号], [买家应付货款], [买家应付邮费], [买家支付积分], [总金额], [返点积分], [买家实际支付金额], [买家实际支付积分], [订单状态], [买家留言], [收货人姓名], 
                [收货地址], [运送方式], [联系电话], [联系手机], [订单创建时间], [订单付款时间], [SendTime], [宝贝标题], [宝贝种类], [物流单号], [物流公司], [订单备注], [宝贝总数量], [店铺Id], [店铺名称], [邮编], [省], [市], [地区], [接单员], [快递单], [发货单], [发货], [Visible],
                [淘宝旗标], [发货物流], [快递单号], [发票抬头], [OrderDiscount], [PromotionRule], [IsNewAddress], [RefundStatus], [Type], [TBStatus]) 
                VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";

                Garroren.Utility.OleDbHelper.ExecuteNonQuery(provider.ConnectionString, CommandType.Text, strsql, prams);
            }
            catch (Exception exp)
            {
                // Unlike the bulk readers, a failed insert is logged and rethrown, so it reaches
                // the caller.
                Logger.Error(exp.ToString());
                throw exp;
            }
        }

        /// <summary>
        /// Overwrites every listed column of the history row whose 订单编号 equals orderInfo.OrderNo,
        /// so properties left unset on orderInfo overwrite stored data too. If no row matches,
        /// nothing changes and nothing here reports it.
        /// </summary>
        public void Update(TBOrderInfo orderInfo)
        {
            // These are the same parameters as in Insert except that 订单编号 moves to the end,
            // because its ? is the last one, in the WHERE clause; the SET list must keep this
            // array's order.
            OleDbParameter[] prams = {
                                       new OleDbParameter("买家会员名", OleDbType.VarWChar),
                                       new OleDbParameter("买家支付宝账号", OleDbType.VarWChar),
                                       new OleDbParameter("买家应付货款", OleDbType.Double),
                                       new OleDbParameter("买家应付邮费", OleDbType.Integer),
                                       new OleDbParameter("买家支付积分", OleDbType.Integer),
                                       new OleDbParameter("总金额", OleDbType.Double),
                                       new OleDbParameter("返点积分", OleDbType.Integer),
                                       new OleDbParameter("买家实际支付金额", OleDbType.Double),
                                       new OleDbParameter("买家实际支付积分", OleDbType.Integer),
                                       new OleDbParameter("订单状态", OleDbType.VarWChar),
                                       new OleDbParameter("买家留言", OleDbType.VarWChar),
                                       new OleDbParameter("收货人姓名", OleDbType.VarWChar),
                                       new OleDbParameter("收货地址", OleDbType.VarWChar),
                                       new OleDbParameter("运送方式", OleDbType.VarWChar),
                                       new OleDbParameter("联系电话", OleDbType.VarWChar),
                                       new OleDbParameter("联系手机", OleDbType.VarWChar),
                                       new OleDbParameter("订单创建时间", OleDbType.Date),
                                       new OleDbParameter("订单付款时间", OleDbType.Date),
                                       new OleDbParameter("SendTime", OleDbType.Date),
                                       new OleDbParameter("宝贝标题", OleDbType.VarWChar),
                                       new OleDbParameter("宝贝种类", OleDbType.Integer),
                                       new OleDbParameter("物流单号", OleDbType.VarWChar),
                                       new OleDbParameter("物流公司", OleDbType.VarWChar),
                                       new OleDbParameter("订单备注", OleDbType.VarWChar),
                                       new OleDbParameter("宝贝总数量", OleDbType.Integer),
                                       new OleDbParameter("店铺Id", OleDbType.Integer),
                                       new OleDbParameter("店铺名称", OleDbType.VarWChar),
                                       new OleDbParameter("邮编", OleDbType.VarWChar),
                                       new OleDbParameter("省", OleDbType.VarWChar),
                                       new OleDbParameter("市", OleDbType.VarWChar),
                                       new OleDbParameter("地区", OleDbType.VarWChar),
                                       new OleDbParameter("接单员", OleDbType.VarWChar),
                                       new OleDbParameter("快递单", OleDbType.Integer),
                                       new OleDbParameter("发货单", OleDbType.Integer),
                                       new OleDbParameter("发货", OleDbType.Integer),
                                       new OleDbParameter("Visible", OleDbType.Boolean),
                                       new OleDbParameter("淘宝旗标", OleDbType.Integer),
                                       new OleDbParameter("发货物流", OleDbType.VarWChar),
                                       new OleDbParameter("快递单号", OleDbType.VarWChar),
                                       new OleDbParameter("发票抬头", OleDbType.VarWChar),
                                       new OleDbParameter("OrderDiscount",OleDbType.VarWChar),
                                       new OleDbParameter("PromotionRule",OleDbType.VarWChar),
                                       new OleDbParameter("IsNewAddress",OleDbType.Boolean),
                                       new OleDbParameter("RefundStatus",OleDbType.VarWChar),
                                       new OleDbParameter("Type",OleDbType.VarWChar),
                                       new OleDbParameter("TBStatus", OleDbType.VarWChar),
                                       new OleDbParameter("订单编号", OleDbType.VarWChar)
                                   };

            int i = 0;

            prams[i++].Value = orderInfo.AccountId;
            prams[i++].Value = orderInfo.PayAccount;
            prams[i++].Value = orderInfo.GoodsMoney;
            prams[i++].Value = orderInfo.Postage;
            prams[i++].Value = orderInfo.Score;
            prams[i++].Value = orderInfo.TotalMoney;
            prams[i++].Value = orderInfo.GainScore;
            prams[i++].Value = orderInfo.ActualPayMoney;
            prams[i++].Value = orderInfo.ActualPayScore;
            prams[i++].Value = orderInfo.OrderStatus;
            prams[i++].Value = orderInfo.BuyerRemark;
            prams[i++].Value = orderInfo.BuyerName;
            prams[i++].Value = orderInfo.BuyerAddress;
            prams[i++].Value = orderInfo.ShippingType;
            prams[i++].Value = orderInfo.BuyerTel;
            prams[i++].Value = orderInfo.BuyerMobile;
            prams[i++].Value = orderInfo.CreateTime;
            prams[i++].Value = orderInfo.PayTime;
            prams[i++].Value = orderInfo.SendTime;
            prams[i++].Value = orderInfo.GoodsTitle;
            prams[i++].Value = orderInfo.GoodsCategoryId;
            prams[i++].Value = orderInfo.LogiBillNo;
            prams[i++].Value = orderInfo.LogiCorp;
            prams[i++].Value = orderInfo.OrderRemark;
            prams[i++].Value = orderInfo.GoodsAmount;
            prams[i++].Value = orderInfo.ShopId;
            prams[i++].Value = orderInfo.ShopName;
            prams[i++].Value = orderInfo.BuyerZip;
            prams[i++].Value = orderInfo.BuyerState;
            prams[i++].Value = orderInfo.BuyerCity;
            prams[i++].Value = orderInfo.BuyerDistrict;
            prams[i++].Value = orderInfo.OrderTaker;
            prams[i++].Value = orderInfo.DlyBillStatus;
            prams[i++].Value = orderInfo.ShipBillStatus;
            prams[i++].Value = orderInfo.ShipStatus;
            prams[i++].Value = orderInfo.Visible;
            prams[i++].Value = orderInfo.TBFlag;
            prams[i++].Value = orderInfo.DlyCorp;
            prams[i++].Value = orderInfo.DlyBillNo;
            prams[i++].Value = orderInfo.InvoiceTitle;
            prams[i++].Value = orderInfo.OrderDiscount;
            prams[i++].Value = orderInfo.PromotionRule;
            prams[i++].Value = orderInfo.IsNewAddress;
            prams[i++].Value = orderInfo.RefundStatus;
            prams[i++].Value = orderInfo.Type == null ? "" : orderInfo.Type;
            prams[i++].Value = orderInfo.TBStatus == null ? "" : orderInfo.TBStatus;
            // OrderNo fills the WHERE placeholder last; moving it up would shift every SET value
            // by one column and change the matched row.
            prams[i++].Value = orderInfo.OrderNo; 

            try
            {
                string strsql = @"UPDATE [TBOrderListHistory] SET [买家会员名] = ?, [买家支付宝账号] = ?, [买家应付货款] = ?, [买家应付邮费] = ?, [买家支付积分] = ?, [总金额] = ?, [返点积分] = ?, [买家实际支付金额] = ?, [买家实际支付积分] = ?, [订单状态] = ?, [买家留言] = ?, [收货人姓名] = ?, 
                [收货地址] = ?, [运送方式] = ?, [联系电话] = ?, [联系手机] = ?, [订单创建时间] = ?, [订单付款时间] = ?, [SendTime] = ?, [宝贝标题] = ?, [宝贝种类] = ?, [物流单号] = ?, [物流公司] = ?, [订单备注] = ?, [宝贝总数量] = ?, [店铺Id] = ?, [店铺名称] = ?, [邮编] = ?, [省] = ?, [市] = ?, [地区] = ?,
                [接单员] = ?, [快递单] = ?, [发货单] = ?, [发货] = ?, [Visible] = ?, [淘宝旗标] = ?, [发货物流] = ?, [快递单号] = ?, [发票抬头] = ?, [OrderDiscount] = ?, [PromotionRule] = ?, [IsNewAddress] = ?, [RefundStatus] = ?, [Type] = ?, [TBStatus] = ? WHERE [订单编号] = ?";
                // Errors follow the same log-and-rethrow path as Insert.
                Garroren.Utility.OleDbHelper.ExecuteNonQuery(provider.ConnectionString, CommandType.Text, strsql, prams);
            }
            catch (Exception exp)
            {
                Logger.Error(exp.ToString());
                throw exp;
            }
        }

        /// <summary>
        /// Loads one history order into a TBOrderInfo, or returns null when no row has that order
        /// number. The SELECT names its columns explicitly, and each lookup by name below depends
        /// on that list.
        /// </summary>
        public TBOrderInfo GetByOrderNo(string orderNo)
        {
            TBOrderInfo info = null;
            OleDbParameter[] prams = {
                                       new OleDbParameter("订单编号", OleDbType.VarWChar)
                                   };

            prams[0].Value = orderNo;

            try
            {
                string strsql = @"SELECT [订单编号], [买家会员名], [买家支付宝账号], [买家应付货款], [买家应付邮费], [买家支付积分], [总金额], [返点积分], [买家实际支付金额], [买家实际支付积分], [订单状态], [买家留言], [收货人姓名], 
                [收货地址], [运送方式], [联系电话], [联系手机], [订单创建时间], [订单付款时间], [SendTime], [宝贝标题], [宝贝种类], [物流单号], [物流公司], [订单备注], [宝贝总数量], [店铺Id], [店铺名称], [邮编], [省], [市], [地区], [接单员], 
                [快递单], [发货单], [发货], [Visible], [淘宝旗标], [发货物流], [快递单号], [发票抬头], [OrderDiscount], [PromotionRule], [IsNewAddress], [RefundStatus], [Type], [TBStatus] FROM [TBOrderListHistory] WHERE [订单编号] = ?";
                using (OleDbDataReader reader = Garroren.Utility.OleDbHelper.ExecuteReader(provider.ConnectionString, CommandType.Text, strsql, prams))
                {
                    // Only the first matching row is read; if 订单编号 were duplicated, later rows
                    // would be ignored.
                    if (reader.Read())
                    {
                        info = new TBOrderInfo();
                        info.OrderNo = OleDbHelper.GetString(reader, "订单编号");
                        info.AccountId = OleDbHelper.GetString(reader, "买家会员名");
                        info.PayAccount = OleDbHelper.GetString(reader, "买家支付宝账号");
                        info.GoodsMoney = OleDbHelper.GetDouble(reader, "买家应付货款");
                        info.Postage = OleDbHelper.GetDouble(reader, "买家应付邮费");
                        info.Score = OleDbHelper.GetInt(reader, "买家支付积分");
                        info.TotalMoney = OleDbHelper.GetDouble(reader, "总金额");
                        info.GainScore = OleDbHelper.GetInt(reader, "返点积分");
                        info.ActualPayMoney = OleDbHelper.GetDouble(reader, "买家实际支付金额");
                        info.ActualPayScore = OleDbHelper.GetInt(reader, "买家实际支付积分");
                        info.OrderStatus = OleDbHelper.GetString(reader, "订单状态");
                        info.BuyerRemark = OleDbHelper.GetString(reader, "买家留言");
                        info.BuyerName = OleDbHelper.GetString(reader, "收货人姓名");
                        info.BuyerAddress = OleDbHelper.GetString(reader, "收货地址");
                        info.ShippingType = OleDbHelper.GetString(reader, "运送方式");
                        info.BuyerTel = OleDbHelper.GetString(reader, "联系电话");
                        info.BuyerMobile = OleDbHelper.GetString(reader, "联系手机");
                        info.CreateTime = OleDbHelper.GetDateTime(reader, "订单创建时间", DateTime.MaxValue);
                        info.PayTime = OleDbHelper.GetDateTime(reader, "订单付款时间", DateTime.MaxValue);
                        info.SendTime = OleDbHelper.GetDateTime(reader, "SendTime", DateTime.MaxValue);
                        info.GoodsTitle = OleDbHelper.GetString(reader, "宝贝标题");
                        info.GoodsCategoryId = OleDbHelper.GetInt(reader, "宝贝种类");
                        info.LogiBillNo = OleDbHelper.GetString(reader, "物流单号");
                        info.LogiCorp = OleDbHelper.GetString(reader, "物流公司");
                        info.OrderRemark = OleDbHelper.GetString(reader, "订单备注");
                        info.GoodsAmount = OleDbHelper.GetInt(reader, "宝贝总数量");
                        info.ShopId = OleDbHelper.GetInt(reader, "店铺Id");
                        info.ShopName = OleDbHelper.GetString(reader, "店铺名称");
                        info.BuyerZip = OleDbHelper.GetString(reader, "邮编");
                        info.BuyerState = OleDbHelper.GetString(reader, "省");
                        info.BuyerCity = OleDbHelper.GetString(reader, "市");
                        info.BuyerDistrict = OleDbHelper.GetString(reader, "地区");
                        info.OrderTaker = OleDbHelper.GetString(reader, "接单员");
                        info.DlyBillStatus = OleDbHelper.GetInt(reader, "快递单");
                        info.ShipBillStatus = OleDbHelper.GetInt(reader, "发货单");
                        info.ShipStatus = OleDbHelper.GetInt(reader, "发货");
                        // Visible and IsNewAddress are converted straight from the raw value.
                        // Convert.ToBoolean throws on DBNull, which lands in the catch and is
                        // rethrown, so a NULL in either column fails the whole lookup.
                        info.Visible = Convert.ToBoolean(reader["Visible"]);
                        info.TBFlag = OleDbHelper.GetInt(reader, "淘宝旗标");
                        info.DlyCorp = OleDbHelper.GetString(reader, "发货物流");
                        info.DlyBillNo = OleDbHelper.GetString(reader, "快递单号");
                        info.InvoiceTitle = OleDbHelper.GetString(reader, "发票抬头");
                        info.OrderDiscount = OleDbHelper.GetString(reader, "OrderDiscount");
                        info.PromotionRule = OleDbHelper.GetString(reader, "PromotionRule");
                        info.IsNewAddress = Convert.ToBoolean(reader["IsNewAddress"]);
                        info.RefundStatus = OleDbHelper.GetString(reader, "RefundStatus");
                        info.Type = OleDbHelper.GetString(reader, "Type");
                        info.TBStatus = OleDbHelper.GetString(reader, "TBStatus");
                    }
                    reader.Close();
                }
            }
            catch (Exception exp)
            {
                // Failures are logged and rethrown, so a null result here means only that no row
                // matched, never that an error occurred.
                Logger.Error(exp.ToString());
                throw exp;
            }

            return info;
        }

        /// <summary>
        /// 判断某个订单号是否在本地存在
        /// </summary>
        public bool IsHaveOrderNo(string orderNo)
        {
            OleDbParameter[] prams = {
                                       new OleDbParameter("订单编号", OleDbType.VarWChar)
                                   };

            prams[0].Value = orderNo;
            try
            {
                // TOP 1 stops after the first match because only existence matters; the row's
                // contents are never read.
                string strsql = "SELECT TOP 1 * FROM [TBOrderListHistory] WHERE [订单编号] = ?";
                using (OleDbDataReader reader = OleDbHelper.ExecuteReader(provider.ConnectionString, CommandType.Text, strsql, prams))
                {
                    if (reader.Read())
                    {
                        reader.Close();
                        // Returning inside the using block still disposes the reader on the way
                        // out.
                        return true;
                    }
                }
            }
            catch
            {
                // Rethrows unchanged without logging, unlike the other methods, so a failure here
                // leaves no entry in this class's log.
                throw;
            }

            // Reached only when the query ran and found no row: a missing order gives false, while
            // a query failure gives an exception.
            return false;
        }

        /// <summary>
        /// In a static initializer, GetCurrentMethod() returns the type's static constructor, whose
        /// DeclaringType is TBOrderListHistory, so log entries are named after this class and one
        /// logger serves every instance.
        /// </summary>
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
