/*
 * Reads and writes rows of the TBOrderList table through OLE DB. Each method builds its own SQL
 * text, binds any values as positional parameters, and passes both with provider.ConnectionString
 * to Garroren.Utility.OleDbHelper. Orders come in as TBOrderInfo objects or typed TBDataSet rows
 * and go out as TBOrderInfo objects. Queries on the [发货] column return string lists or
 * DeliveryInfo objects. OLE DB text commands bind by position, so in each method the parameter
 * array, the value assignments and the ? marks must stay in the same order. Most methods log a
 * failure through log4net and rethrow it; IsHaveOrderNo rethrows without logging, and GetByBuyID
 * logs and returns null.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.OleDb;

using Garroren.Utility;

using LorbeTix.Data;

// log4net
using System.Reflection;
using log4net;

namespace LorbeTix.DAL
{
    /// <summary>
    /// Instances hold only the provider reference and share the static logger. One instance can
    /// serve any number of calls in sequence, and no method depends on another having run first.
    /// </summary>
    public class TBOrderList
    {
        /// <summary>
        /// Captured from DataProvider.Ins when the instance is constructed. Every operation reads
        /// ConnectionString at call time, so it uses whatever connection string the provider
        /// reports at that moment.
        /// </summary>
        private LorbeTix.Provider.DataProvider provider = LorbeTix.Provider.DataProvider.Ins;


         // Define a logger for this class
        private static readonly ILog Logger = log4net.LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        #region 键值数据

        /// <summary>
        /// 更新物流状态（打印标识）
        /// </summary>
        /// <param name="dlyNo">快递编号</param>
        /// <param name="shipStatus">发货状态：0-未打； 1-已打快递单未打发货单； 2-已打发货单未打快递单 3-已打印已发货'</param>
        public void UpdateShipStatus(string dlyNo, int shipStatus)
        {
            // OLE DB text commands ignore these names and bind by position: the first ? in the SQL
            // gets paramEx[0] and the second gets paramEx[1]. The names only document which column
            // each slot feeds.
            OleDbParameter[] paramEx = 
            {   
                new OleDbParameter("发货",  OleDbType.Integer),
                new OleDbParameter("打印编号", OleDbType.VarWChar),
            };

            // shipStatus fills the SET value and dlyNo fills the WHERE key, matching the order of
            // the two ? marks in the statement below.
            paramEx[0].Value = shipStatus;
            paramEx[1].Value = dlyNo;

            try
            {
                // Every row whose [打印编号] equals dlyNo is updated, so rows sharing that number all
                // receive the new status. If no row matches, the statement succeeds and changes
                // nothing.
                string strSql = "UPDATE [TBOrderList] SET [发货] = ? WHERE [打印编号] = ?";

                // No result is read back from this call, so callers get no indication of how many
                // rows changed.
                Garroren.Utility.OleDbHelper.ExecuteNonQuery(provider.ConnectionString, CommandType.Text, strSql, paramEx);
            }
            catch (Exception ex)
            {
                // ex.ToString() writes the message and stack trace to the log. The exception is
                // then thrown on to the caller, so the failure is not swallowed here.
                Logger.Error(ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// 更新物流状态（打印标识）
        /// </summary>
        /// <param name="dlyNo">快递编号</param>
        /// <param name="shipStatus">发货状态：0-未打； 1-已打快递单未打发货单； 2-已打发货单未打快递单 3-已打印已发货'</param>
        public void UpdateShipStatus(string dlyNo, int shipStatus, string dlyCorpCode)
        {
            // Same positional binding as the two-argument overload with a third slot added. The
            // array order must follow SET [发货], then SET [DlyCorpCode], then the WHERE test on
            // [打印编号].
            OleDbParameter[] paramEx = 
            {   
                new OleDbParameter("发货", OleDbType.Integer),   
                new OleDbParameter("DlyCorpCode", OleDbType.VarWChar),
                new OleDbParameter("打印编号", OleDbType.VarWChar)
            };

            // Example: UpdateShipStatus("A1", 3, "X") binds 3 to [发货], "X" to [DlyCorpCode] and
            // "A1" to the WHERE comparison. Swapping two of these assignments would move a value
            // into the wrong slot, for instance comparing [打印编号] against "X".
            paramEx[0].Value = shipStatus;
            paramEx[1].Value = dlyCorpCode;
            paramEx[2].Value = dlyNo;

            try
            {
                // Both columns change in the same statement, so a matched row receives the new
                // status and the new DlyCorpCode together.
                string strSql = "UPDATE [TBOrderList] SET [发货] = ?, [DlyCorpCode] = ? WHERE [打印编号] = ?";

                Garroren.Utility.OleDbHelper.ExecuteNonQuery(provider.ConnectionString, CommandType.Text, strSql, paramEx);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                throw ex;
            }
        }


        /// <summary>
        /// Collects [打印编号] from rows whose [发货] column equals 5. It returns an empty list when
        /// nothing matches, and it logs and rethrows on any database error.
        /// </summary>
        public List<string> GetDly2OmeNOs()
        {
            List<string> list = new List<string>();
            string sSQL = "SELECT [打印编号] FROM TBOrderList WHERE [发货] = 5";
            try
            {
                // The helper is called without parameters because the status value is written into
                // the SQL text.
                using (OleDbDataReader dr = Garroren.Utility.OleDbHelper.ExecuteReader(provider.ConnectionString, CommandType.Text, sSQL))
                {
                    string s = "";
                    while (dr.Read())
                    {
                        // NULL becomes an empty string, so the length test below drops it along
                        // with values that are already empty. Duplicate numbers are kept, one
                        // entry per row.
                        s = dr["打印编号"] == DBNull.Value ? "" : dr["打印编号"].ToString();

                        if (s.Length > 0)
                        {
                            list.Add(s);
                        }
                    }
                    dr.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                throw ex;
            }

            return list;
        }

        /// <summary>
        /// Builds one DeliveryInfo per row whose [发货] equals 7, reading the order number, 快递单号 and
        /// DlyCorpCode. The query has no ORDER BY, so the list follows whatever order the database
        /// yields.
        /// </summary>
        public List<LorbeTix.Data.DeliveryInfo> GetDeliveringList()
        {
            List<LorbeTix.Data.DeliveryInfo> list = new List<DeliveryInfo>();

            // Only these three columns are selected, so a DeliveryInfo carries no other order
            // data.
            string sSQL = "SELECT [订单编号], [快递单号], [DlyCorpCode] FROM TBOrderList WHERE [发货] = 7";
            try
            {
                using (OleDbDataReader dr = Garroren.Utility.OleDbHelper.ExecuteReader(provider.ConnectionString, CommandType.Text, sSQL))
                {
                    // df is reassigned for every row, so each list entry is a separate object
                    // rather than one reused instance.
                    DeliveryInfo df = null;
                    while (dr.Read())
                    {
                        df = new DeliveryInfo();
                       
                        // Each NULL column becomes an empty string, so callers never see null in
                        // these three properties. A row with all three columns NULL still yields
                        // an entry holding three empty strings.
                        df.OrderNo = dr["订单编号"] == DBNull.Value ? "" : dr["订单编号"].ToString();
                        df.DlyCorpCode = dr["DlyCorpCode"] == DBNull.Value ? "" : dr["DlyCorpCode"].ToString();
                        df.DeliveryNo = dr["快递单号"] == DBNull.Value ? "" : dr["快递单号"].ToString();

                        list.Add(df);
                    }
                    dr.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                throw ex;
            }

            return list;
        }
        #endregion

        /// <summary>
        /// 将淘宝订单数据插入数据库
        /// </summary>
        /// <param name="orderInfo"></param>
        public void Insert(TBOrderInfo orderInfo)
        {
            // Insert binds 47 values, one for each column in the INSERT list below and in the same
            // order. Adding a column means adding it in four places at the same position: this
            // array, the assignments that follow, the column list and the VALUES list.
            OleDbParameter[] paramEx = 
            {   
                new OleDbParameter("订单编号",OleDbType.VarWChar),   
                new OleDbParameter("买家会员名",OleDbType.VarWChar),
                new OleDbParameter("买家支付宝账号",OleDbType.VarWChar),
                new OleDbParameter("买家应付货款",OleDbType.Double),
                new OleDbParameter("买家应付邮费",OleDbType.Integer),   
                new OleDbParameter("买家支付积分",OleDbType.Integer),
                new OleDbParameter("总金额",OleDbType.Double),
                new OleDbParameter("返点积分",OleDbType.Integer),          
                new OleDbParameter("买家实际支付金额",OleDbType.Double),
                new OleDbParameter("买家实际支付积分",OleDbType.Integer),
                new OleDbParameter("订单状态",OleDbType.VarWChar),
                new OleDbParameter("买家留言",OleDbType.VarWChar),
                new OleDbParameter("收货人姓名",OleDbType.VarWChar),
                new OleDbParameter("收货地址",OleDbType.VarWChar),
                new OleDbParameter("运送方式",OleDbType.VarWChar),
                new OleDbParameter("联系电话",OleDbType.VarWChar),       
         
                new OleDbParameter("联系手机",OleDbType.VarWChar),  
                new OleDbParameter("订单创建时间",OleDbType.Date),
                new OleDbParameter("订单付款时间",OleDbType.Date),
                new OleDbParameter("SendTime",OleDbType.Date),
                new OleDbParameter("宝贝标题",OleDbType.VarWChar),
                new OleDbParameter("宝贝种类",OleDbType.Integer),
                new OleDbParameter("物流单号",OleDbType.VarWChar),
                new OleDbParameter("物流公司",OleDbType.VarWChar),
                new OleDbParameter("订单备注",OleDbType.VarWChar),
                new OleDbParameter("宝贝总数量",OleDbType.Integer),
                new OleDbParameter("店铺Id",OleDbType.Integer),
                new OleDbParameter("店铺名称",OleDbType.VarWChar),
                new OleDbParameter("邮编",OleDbType.VarWChar),
                new OleDbParameter("省",OleDbType.VarWChar),
                new OleDbParameter("市",OleDbType.VarWChar),
                new OleDbParameter("地区",OleDbType.VarWChar),
             
                new OleDbParameter("接单员",OleDbType.VarWChar),
                new OleDbParameter("快递单",OleDbType.Integer),
                new OleDbParameter("发货单",OleDbType.Integer),
                new OleDbParameter("发货",OleDbType.Integer),
                new OleDbParameter("Visible",OleDbType.Boolean),
                new OleDbParameter("淘宝旗标",OleDbType.Integer),
                new OleDbParameter("发货物流",OleDbType.VarWChar),
                new OleDbParameter("快递单号",OleDbType.VarWChar),
				new OleDbParameter("发票抬头",OleDbType.VarWChar),
                new OleDbParameter("OrderDiscount",OleDbType.VarWChar),
                new OleDbParameter("PromotionRule",OleDbType.VarWChar),
                new OleDbParameter("IsNewAddress",OleDbType.Boolean),
                new OleDbParameter("RefundStatus", OleDbType.VarWChar),
                new OleDbParameter("Type", OleDbType.VarWChar),
                new OleDbParameter("TBStatus", OleDbType.VarWChar)
            };

            // index advances after each assignment, so each line fills the next slot. The order of
            // these lines decides which column receives which property; the parameter names do
            // not.
            int index = 0;
            // OrderNo, AccountId, OrderStatus and GoodsTitle are passed through as they are. Most
            // other string properties fall back to "" when null, so those columns receive empty
            // text instead of NULL.
            paramEx[index++].Value = orderInfo.OrderNo;
            paramEx[index++].Value = orderInfo.AccountId;
            paramEx[index++].Value = orderInfo.PayAccount ?? "";
            // Numeric properties are bound directly. GoodsMoney, TotalMoney and ActualPayMoney go
            // in as OleDbType.Double, and the point and count fields go in as Integer.
            paramEx[index++].Value = orderInfo.GoodsMoney;
            paramEx[index++].Value = orderInfo.Postage;   
            paramEx[index++].Value = orderInfo.Score;
            paramEx[index++].Value = orderInfo.TotalMoney;
            paramEx[index++].Value =orderInfo.GainScore;          
            paramEx[index++].Value = orderInfo.ActualPayMoney;
            paramEx[index++].Value = orderInfo.ActualPayScore;
            paramEx[index++].Value = orderInfo.OrderStatus;
            paramEx[index++].Value = orderInfo.BuyerRemark ?? "";
            paramEx[index++].Value = orderInfo.BuyerName ?? "";
            paramEx[index++].Value = orderInfo.BuyerAddress ?? "";
            paramEx[index++].Value = orderInfo.ShippingType ?? "";
            paramEx[index++].Value = orderInfo.BuyerTel ?? "";
           
            paramEx[index++].Value = orderInfo.BuyerMobile ?? "";
            // CreateTime, PayTime and SendTime are bound as OleDbType.Date, with no NULL
            // substitution here.
            paramEx[index++].Value = orderInfo.CreateTime;
            paramEx[index++].Value = orderInfo.PayTime;
            paramEx[index++].Value = orderInfo.SendTime;
            paramEx[index++].Value = orderInfo.GoodsTitle;
            paramEx[index++].Value = orderInfo.GoodsCategoryId;
            paramEx[index++].Value = orderInfo.LogiBillNo ?? "";
            paramEx[index++].Value = orderInfo.LogiCorp ?? "";
            paramEx[index++].Value = orderInfo.OrderRemark ?? "";
            paramEx[index++].Value = orderInfo.GoodsAmount;
            paramEx[index++].Value = orderInfo.ShopId;
            paramEx[index++].Value = orderInfo.ShopName ?? "";
            paramEx[index++].Value = orderInfo.BuyerZip ?? ""; //"邮编"
            paramEx[index++].Value = orderInfo.BuyerState ?? "";  //省
            paramEx[index++].Value = orderInfo.BuyerCity ?? "";  //市
            paramEx[index++].Value = orderInfo.BuyerDistrict ?? "";  //县
      
            paramEx[index++].Value = orderInfo.OrderTaker ?? ""; //接单员
            // DlyBillStatus, ShipBillStatus and ShipStatus fill [快递单], [发货单] and [发货]. [发货] is the
            // column that UpdateShipStatus rewrites and that GetDly2OmeNOs and GetDeliveringList
            // filter on.
            paramEx[index++].Value = orderInfo.DlyBillStatus;
            paramEx[index++].Value = orderInfo.ShipBillStatus;
            paramEx[index++].Value = orderInfo.ShipStatus;
            // GetByBuyID returns only orders whose [Visible] is true, so inserting false here
            // hides the order from that lookup.
            paramEx[index++].Value = orderInfo.Visible;
            paramEx[index++].Value = orderInfo.TBFlag;
            paramEx[index++].Value = orderInfo.DlyCorp ?? "";
            paramEx[index++].Value = orderInfo.DlyBillNo ?? "";
            paramEx[index++].Value = orderInfo.InvoiceTitle ?? "";
            paramEx[index++].Value = orderInfo.OrderDiscount ?? "";
            paramEx[index++].Value = orderInfo.PromotionRule ?? "";
            paramEx[index++].Value = orderInfo.IsNewAddress;
            paramEx[index++].Value = orderInfo.RefundStatus ?? "";
            paramEx[index++].Value = orderInfo.Type ?? "";
            paramEx[index++].Value = orderInfo.TBStatus ?? "";

            try
            {
                // The INSERT names every column explicitly. Columns not listed here, such as
                // [打印编号] and [DlyCorpCode], are not set by this statement.
                string strSql = @"INSERT INTO [TBOrderList] ([订单编号], [买家会员名], [买家支付宝账号], [买家应付货款], [买家应付邮费], [买家支付积分], [总金额], [返点积分], [买家实际支付金额], [买家实际支付积分], [订单状态], [买家留言], [收货人姓名], 
                [收货地址], [运送方式], [联系电话], [联系手机], [订单创建时间], [订单付款时间], [SendTime], [宝贝标题], [宝贝种类], [物流单号], [物流公司], [订单备注], [宝贝总数量], [店铺Id], [店铺名称], [邮编], [省], [市], [地区], [接单员], [快递单], [发货单], [发货], [Visible],
                [淘宝旗标], [发货物流], [快递单号], [发票抬头], [OrderDiscount], [PromotionRule], [IsNewAddress], [RefundStatus], [Type], [TBStatus]) 
                VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";

                // No existence check is made first. Callers that must avoid a second row for the
                // same 订单编号 can test with IsHaveOrderNo. Whether the database rejects a duplicate
                // depends on the table's own constraints.
                Garroren.Utility.OleDbHelper.ExecuteNonQuery(provider.ConnectionString, CommandType.Text, strSql, paramEx);

            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Writes every column of a typed TBDataSet row back to the table, keyed on OrderID rather
        /// than 订单编号, so this overload can also change an order's 订单编号. It covers columns the
        /// TBOrderInfo overloads never write, such as 宝贝属性, 价格, 面单, 打印编号, 操作消息, 货号, selected, SN,
        /// 状态 and DlyCorpCode. It does not set [Visible].
        /// </summary>
        public void Update(TBDataSet.TBOrderListRow row)
        {
            // The parameter array below holds 65 entries, ending with the OrderID key. Its order
            // must follow this SET list exactly, and the assignments further down must follow the
            // array.
            string SQLString = @"UPDATE `TBOrderList` SET `订单编号` = ?, `买家会员名` = ?, `买家支付宝账号` = ?, `买家应付货款` = ?, `买家应付邮费` = ?, 
                    `买家支付积分` = ?, `总金额` = ?, `返点积分` = ?, `买家实际支付金额` = ?, `买家实际支付积分` = ?, `订单状态` = ?, `买家留言` = ?, 
                    `收货人姓名` = ?, `收货地址` = ?, `运送方式` = ?, `联系电话` = ?, `联系手机` = ?, `订单创建时间` = ?, `订单付款时间` = ?, [SendTime] = ?, 
                    `宝贝标题` = ?, `宝贝种类` = ?, `物流单号` = ?, `物流公司` = ?, `订单备注` = ?, `宝贝总数量` = ?, `店铺Id` = ?, `店铺名称` = ?, 
                    `邮编` = ?, `省` = ?, `市` = ?, `地区` = ?, `宝贝属性` = ?, `淘宝旗标` = ?, `价格` = ?, `折扣` = ?, `运费` = ?, `总运费` = ?, `总价` = ?, 
                    `面单` = ?, `发货物流` = ?, `打印编号` = ?, `快递单号` = ?, `快递单` = ?, `发货单` = ?, `发货` = ?, `操作消息` = ?, `邮箱` = ?, `接单员` = ?, 
                    `货号` = ?, `付款方式` = ?, `selected` = ?, `色标` = ?, `SN` = ?, `状态` = ?, `数量` = ?, [DlyCorpCode] = ?, [发票抬头] = ?, 
                    [OrderDiscount] = ?, [PromotionRule] = ?, [IsNewAddress] = ?, [RefundStatus] = ?, [Type] = ?, [TBStatus] = ? WHERE (`OrderID` = ?)";

            // Size 0 leaves the length of each value to be inferred from the value itself when the
            // command runs.
            OleDbParameter[] prams = {   
                    new OleDbParameter("订单编号", OleDbType.VarWChar, 0),
                    new OleDbParameter("买家会员名", OleDbType.VarWChar, 0),
                    new OleDbParameter("买家支付宝账号", OleDbType.VarWChar, 0), 
                    new OleDbParameter("买家应付货款", OleDbType.Double, 0), 
                    new OleDbParameter("买家应付邮费", OleDbType.Integer, 0), 
                    new OleDbParameter("买家支付积分", OleDbType.Integer, 0),
                    new OleDbParameter("总金额", OleDbType.Double, 0),
                    new OleDbParameter("返点积分", OleDbType.Integer, 0),
                    new OleDbParameter("买家实际支付金额", OleDbType.Double, 0),
                    new OleDbParameter("买家实际支付积分", OleDbType.Integer, 0),
                    new OleDbParameter("订单状态", OleDbType.VarWChar, 0),
                    new OleDbParameter("买家留言", OleDbType.VarWChar, 0),
                    new OleDbParameter("收货人姓名", OleDbType.VarWChar, 0),
                    new OleDbParameter("收货地址", OleDbType.VarWChar, 0),
                    new OleDbParameter("运送方式", OleDbType.VarWChar, 0),
                    new OleDbParameter("联系电话", OleDbType.VarWChar, 0),

                    new OleDbParameter("联系手机", OleDbType.VarWChar, 0),
                    new OleDbParameter("订单创建时间", OleDbType.Date, 0),
                    new OleDbParameter("订单付款时间", OleDbType.Date, 0),
                    new OleDbParameter("SendTime", OleDbType.Date, 0),
                    new OleDbParameter("宝贝标题", OleDbType.VarWChar, 0),
                    new OleDbParameter("宝贝种类", OleDbType.Integer, 0),
                    new OleDbParameter("物流单号", OleDbType.VarWChar, 0),
                    new OleDbParameter("物流公司", OleDbType.VarWChar, 0),
                    new OleDbParameter("订单备注", OleDbType.VarWChar, 0),
                    new OleDbParameter("宝贝总数量", OleDbType.Integer, 0),
                    new OleDbParameter("店铺Id", OleDbType.Integer, 0),
                    new OleDbParameter("店铺名称", OleDbType.VarWChar, 0),
                    new OleDbParameter("邮编", OleDbType.VarWChar, 0),
                    new OleDbParameter("省", OleDbType.VarWChar, 0),
                    new OleDbParameter("市", OleDbType.VarWChar, 0),
                    new OleDbParameter("地区", OleDbType.VarWChar, 0),
                    new OleDbParameter("宝贝属性", OleDbType.VarWChar, 0),

                    new OleDbParameter("淘宝旗标", OleDbType.Integer, 0),
                    new OleDbParameter("价格", OleDbType.Numeric, 0),
                    new OleDbParameter("折扣", OleDbType.Numeric, 0),
                    new OleDbParameter("运费", OleDbType.Numeric, 0),
                    new OleDbParameter("总运费", OleDbType.Numeric, 0),
                    new OleDbParameter("总价", OleDbType.Numeric, 0),
                    new OleDbParameter("面单", OleDbType.VarWChar, 0),
                    new OleDbParameter("发货物流", OleDbType.VarWChar, 0),
                    new OleDbParameter("打印编号", OleDbType.VarWChar, 0),
                    new OleDbParameter("快递单号", OleDbType.VarWChar, 0),
                    new OleDbParameter("快递单", OleDbType.Integer, 0),
                    new OleDbParameter("发货单", OleDbType.Integer, 0),
                    new OleDbParameter("发货", OleDbType.Integer, 0),
                    new OleDbParameter("操作消息", OleDbType.VarWChar, 0),
                    new OleDbParameter("邮箱", OleDbType.VarWChar, 0),
                    new OleDbParameter("接单员", OleDbType.VarWChar, 0),
                    new OleDbParameter("货号", OleDbType.VarWChar, 0),
                    new OleDbParameter("付款方式", OleDbType.VarWChar, 0),
                    new OleDbParameter("selected", OleDbType.Boolean),
                    new OleDbParameter("色标", OleDbType.Integer, 0),
                    new OleDbParameter("SN", OleDbType.Integer, 0),
                    new OleDbParameter("状态", OleDbType.VarWChar, 0),
                    new OleDbParameter("数量", OleDbType.Integer, 0),
                    new OleDbParameter("DlyCorpCode", OleDbType.VarWChar, 0),
					new OleDbParameter("发票抬头", OleDbType.VarWChar, 0),
                    new OleDbParameter("OrderDiscount", OleDbType.VarWChar, 0),
                    new OleDbParameter("PromotionRule", OleDbType.VarWChar, 0),
                    new OleDbParameter("IsNewAddress", OleDbType.Boolean),
                    new OleDbParameter("RefundStatus", OleDbType.VarWChar, 0),
                    new OleDbParameter("Type", OleDbType.VarWChar, 0),
                    new OleDbParameter("TBStatus", OleDbType.VarWChar, 0),
                    new OleDbParameter("OrderID", OleDbType.Integer, 0), 
            };

            // Each assignment first calls the row's generated IsXxxNull method and sends
            // DBNull.Value when the column is null. Reading a null typed-row property directly
            // throws, and this check also lets NULLs in the row stay NULL in the table.
            int index = 0;
            // The (object) cast gives both branches of the conditional a common type. Without it,
            // DBNull and string (or int, double, DateTime) have no conversion between them and the
            // line would not compile.
            prams[index++].Value = row.Is订单编号Null() ? System.DBNull.Value : (object)row.订单编号;
            prams[index++].Value = row.Is买家会员名Null() ? System.DBNull.Value : (object)row.买家会员名;
            prams[index++].Value = row.Is买家支付宝账号Null() ? System.DBNull.Value : (object)row.买家支付宝账号; 
            prams[index++].Value = row.Is买家应付货款Null() ? System.DBNull.Value : (object)row.买家应付货款; 
            prams[index++].Value = row.Is买家应付邮费Null() ? System.DBNull.Value : (object)row.买家应付邮费; 
            prams[index++].Value = row.Is买家支付积分Null() ? System.DBNull.Value : (object)row.买家支付积分;
            prams[index++].Value = row.Is总金额Null() ? System.DBNull.Value : (object)row.总金额;
            prams[index++].Value = row.Is返点积分Null() ? System.DBNull.Value : (object)row.返点积分;
            prams[index++].Value = row.Is买家实际支付金额Null() ? System.DBNull.Value : (object)row.买家实际支付金额;
            prams[index++].Value = row.Is买家实际支付积分Null() ? System.DBNull.Value : (object)row.买家实际支付积分;
            prams[index++].Value = row.Is订单状态Null() ? System.DBNull.Value : (object)row.订单状态;
            prams[index++].Value = row.Is买家留言Null() ? System.DBNull.Value : (object)row.买家留言;
            prams[index++].Value = row.Is收货人姓名Null() ? System.DBNull.Value : (object)row.收货人姓名;
            prams[index++].Value = row.Is收货地址Null() ? System.DBNull.Value : (object)row.收货地址;
            prams[index++].Value = row.Is运送方式Null() ? System.DBNull.Value : (object)row.运送方式;
            prams[index++].Value = row.Is联系电话Null() ? System.DBNull.Value : (object)row.联系电话;

            prams[index++].Value = row.Is联系手机Null() ? System.DBNull.Value : (object)row.联系手机;
            prams[index++].Value = row.Is订单创建时间Null() ? System.DBNull.Value : (object)row.订单创建时间;
            prams[index++].Value = row.Is订单付款时间Null() ? System.DBNull.Value : (object)row.订单付款时间;
            prams[index++].Value = row.IsSendTimeNull() ? System.DBNull.Value : (object)row.SendTime;
            prams[index++].Value = row.Is宝贝标题Null() ? System.DBNull.Value : (object)row.宝贝标题;
            prams[index++].Value = row.Is宝贝种类Null() ? System.DBNull.Value : (object)row.宝贝种类;
            prams[index++].Value = row.Is物流单号Null() ? System.DBNull.Value : (object)row.物流单号;
            prams[index++].Value = row.Is物流公司Null() ? System.DBNull.Value : (object)row.物流公司;
            prams[index++].Value = row.Is订单备注Null() ? System.DBNull.Value : (object)row.订单备注;
            prams[index++].Value = row.Is宝贝总数量Null() ? System.DBNull.Value : (object)row.宝贝总数量;
            prams[index++].Value = row.Is店铺IdNull() ? System.DBNull.Value : (object)row.店铺Id;
            prams[index++].Value = row.Is店铺名称Null() ? System.DBNull.Value : (object)row.店铺名称;
            prams[index++].Value = row.Is邮编Null() ? System.DBNull.Value : (object)row.邮编;
            prams[index++].Value = row.Is省Null() ? System.DBNull.Value : (object)row.省;
            prams[index++].Value = row.Is市Null() ? System.DBNull.Value : (object)row.市;
            prams[index++].Value = row.Is地区Null() ? System.DBNull.Value : (object)row.地区;
            prams[index++].Value = row.Is宝贝属性Null() ? System.DBNull.Value : (object)row.宝贝属性;

            prams[index++].Value = row.Is淘宝旗标Null() ? System.DBNull.Value : (object)row.淘宝旗标;
            prams[index++].Value = row.Is价格Null() ? System.DBNull.Value : (object)row.价格;
            prams[index++].Value = row.Is折扣Null() ? System.DBNull.Value : (object)row.折扣;
            prams[index++].Value = row.Is运费Null() ? System.DBNull.Value : (object)row.运费;
            prams[index++].Value = row.Is总运费Null() ? System.DBNull.Value : (object)row.总运费;
            prams[index++].Value = row.Is总价Null() ? System.DBNull.Value : (object)row.总价;
            prams[index++].Value = row.Is面单Null() ? System.DBNull.Value : (object)row.面单;
            prams[index++].Value = row.Is发货物流Null() ? System.DBNull.Value : (object)row.发货物流;
            // Among the writing methods, only this overload writes [打印编号]. UpdateShipStatus uses
            // that column as its key, and GetDly2OmeNOs returns it.
            prams[index++].Value = row.Is打印编号Null() ? System.DBNull.Value : (object)row.打印编号;
            prams[index++].Value = row.Is快递单号Null() ? System.DBNull.Value : (object)row.快递单号;
            prams[index++].Value = row.Is快递单Null() ? System.DBNull.Value : (object)row.快递单;
            prams[index++].Value = row.Is发货单Null() ? System.DBNull.Value : (object)row.发货单;
            // The row's [发货] value overwrites any status that UpdateShipStatus stored after the
            // row was loaded.
            prams[index++].Value = row.Is发货Null() ? System.DBNull.Value : (object)row.发货;
            prams[index++].Value = row.Is操作消息Null() ? System.DBNull.Value : (object)row.操作消息;
            prams[index++].Value = row.Is邮箱Null() ? System.DBNull.Value : (object)row.邮箱;
            prams[index++].Value = row.Is接单员Null() ? System.DBNull.Value : (object)row.接单员;
            prams[index++].Value = row.Is货号Null() ? System.DBNull.Value : (object)row.货号;
            prams[index++].Value = row.Is付款方式Null() ? System.DBNull.Value : (object)row.付款方式;
            prams[index++].Value = row.IsselectedNull() ? System.DBNull.Value : (object)row.selected;
            prams[index++].Value = row.Is色标Null() ? System.DBNull.Value : (object)row.色标;
            prams[index++].Value = row.IsSNNull() ? System.DBNull.Value : (object)row.SN;
            prams[index++].Value = row.Is状态Null() ? System.DBNull.Value : (object)row.状态;
            prams[index++].Value = row.Is数量Null() ? System.DBNull.Value : (object)row.数量;
            // DlyCorpCode is written here and by the three-argument UpdateShipStatus, but not by
            // Insert or Update(TBOrderInfo).
            prams[index++].Value = row.IsDlyCorpCodeNull() ? System.DBNull.Value : (object)row.DlyCorpCode;
			prams[index++].Value = row.Is发票抬头Null() ? System.DBNull.Value : (object)row.发票抬头;
            prams[index++].Value = row.IsOrderDiscountNull() ? System.DBNull.Value : (object)row.OrderDiscount;
            prams[index++].Value = row.IsPromotionRuleNull() ? System.DBNull.Value : (object)row.PromotionRule;
            prams[index++].Value = row.IsIsNewAddressNull() ? System.DBNull.Value : (object)row.IsNewAddress;
            prams[index++].Value = row.IsRefundStatusNull() ? System.DBNull.Value : (object)row.RefundStatus;
            prams[index++].Value = row.IsTypeNull() ? System.DBNull.Value : (object)row.Type;
            prams[index++].Value = row.IsTBStatusNull() ? System.DBNull.Value : (object)row.TBStatus;
            // OrderID is bound without a null check and fills the final ? in the WHERE clause. If
            // no row has that id, the update changes nothing and raises no error.
            prams[index++].Value = row.OrderID;

            try
            {
                Garroren.Utility.OleDbHelper.ExecuteNonQuery(provider.ConnectionString, CommandType.Text, SQLString, prams);

            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                throw ex;
            }
        }


        /// <summary>
        /// 更新数据库中的淘宝订单数据
        /// </summary>
        /// <param name="orderInfo"></param>
        public void Update(TBOrderInfo orderInfo)
        {
            // Mirrors Insert's parameter list, except that 订单编号 moves from first to last because
            // it is the WHERE key. The 46 SET values come first in column order, followed by the
            // key.
            OleDbParameter[] paramEx = 
            {   
                new OleDbParameter("买家会员名",OleDbType.VarWChar),
                new OleDbParameter("买家支付宝账号",OleDbType.VarWChar),
                new OleDbParameter("买家应付货款",OleDbType.Double),
                new OleDbParameter("买家应付邮费",OleDbType.Integer),   
                new OleDbParameter("买家支付积分",OleDbType.Integer),
                new OleDbParameter("总金额",OleDbType.Double),
                new OleDbParameter("返点积分",OleDbType.Integer),          
                new OleDbParameter("买家实际支付金额",OleDbType.Double),
                new OleDbParameter("买家实际支付积分",OleDbType.Integer),
                new OleDbParameter("订单状态",OleDbType.VarWChar),
                new OleDbParameter("买家留言",OleDbType.VarWChar),
                new OleDbParameter("收货人姓名",OleDbType.VarWChar),
                new OleDbParameter("收货地址",OleDbType.VarWChar),
                new OleDbParameter("运送方式",OleDbType.VarWChar),
                new OleDbParameter("联系电话",OleDbType.VarWChar),       
         
                new OleDbParameter("联系手机",OleDbType.VarWChar),  
                new OleDbParameter("订单创建时间",OleDbType.Date),
                new OleDbParameter("订单付款时间",OleDbType.Date),
                new OleDbParameter("SendTime",OleDbType.Date),
                new OleDbParameter("宝贝标题",OleDbType.VarWChar),
                new OleDbParameter("宝贝种类",OleDbType.Integer),
                new OleDbParameter("物流单号",OleDbType.VarWChar),
                new OleDbParameter("物流公司",OleDbType.VarWChar),
                new OleDbParameter("订单备注",OleDbType.VarWChar),
                new OleDbParameter("宝贝总数量",OleDbType.Integer),
                new OleDbParameter("店铺Id",OleDbType.Integer),
                new OleDbParameter("店铺名称",OleDbType.VarWChar),
                new OleDbParameter("邮编",OleDbType.VarWChar),
                new OleDbParameter("省",OleDbType.VarWChar),
                new OleDbParameter("市",OleDbType.VarWChar),
                new OleDbParameter("地区",OleDbType.VarWChar),
             
                new OleDbParameter("接单员",OleDbType.VarWChar),
                new OleDbParameter("快递单",OleDbType.Integer),
                new OleDbParameter("发货单",OleDbType.Integer),
                new OleDbParameter("发货",OleDbType.Integer),
                new OleDbParameter("Visible",OleDbType.Boolean),
                new OleDbParameter("淘宝旗标",OleDbType.Integer),
                new OleDbParameter("发货物流",OleDbType.VarWChar),
                new OleDbParameter("快递单号",OleDbType.VarWChar),
				new OleDbParameter("发票抬头",OleDbType.VarWChar),
                new OleDbParameter("OrderDiscount",OleDbType.VarWChar),
                new OleDbParameter("PromotionRule",OleDbType.VarWChar),
                new OleDbParameter("IsNewAddress",OleDbType.Boolean),
                new OleDbParameter("RefundStatus", OleDbType.VarWChar),
                new OleDbParameter("Type", OleDbType.VarWChar),
                new OleDbParameter("TBStatus", OleDbType.VarWChar),

                new OleDbParameter("订单编号",OleDbType.VarWChar)   
            };

            int index = 0;
            // Assignments start at AccountId because OrderNo is no longer the first slot. Copying
            // Insert's assignment block here unchanged would put OrderNo into [买家会员名] and push
            // every later value one slot off.
            paramEx[index++].Value = orderInfo.AccountId;
            paramEx[index++].Value = orderInfo.PayAccount ?? "";
            paramEx[index++].Value = orderInfo.GoodsMoney;
            paramEx[index++].Value = orderInfo.Postage;   
            paramEx[index++].Value = orderInfo.Score;
            paramEx[index++].Value = orderInfo.TotalMoney;
            paramEx[index++].Value = orderInfo.GainScore;          
            paramEx[index++].Value = orderInfo.ActualPayMoney;
            paramEx[index++].Value = orderInfo.ActualPayScore;
            paramEx[index++].Value = orderInfo.OrderStatus;
            paramEx[index++].Value = orderInfo.BuyerRemark ?? "";
            paramEx[index++].Value = orderInfo.BuyerName ?? "";
            paramEx[index++].Value = orderInfo.BuyerAddress ?? "";
            paramEx[index++].Value = orderInfo.ShippingType ?? "";
            paramEx[index++].Value = orderInfo.BuyerTel ?? "";
            paramEx[index++].Value = orderInfo.BuyerMobile ?? "";
            paramEx[index++].Value = orderInfo.CreateTime;
            paramEx[index++].Value = orderInfo.PayTime;
            paramEx[index++].Value = orderInfo.SendTime;
            // Unlike Insert, GoodsTitle falls back to "" here. AccountId and OrderStatus are still
            // passed as they are.
            paramEx[index++].Value = orderInfo.GoodsTitle ?? "";
            paramEx[index++].Value = orderInfo.GoodsCategoryId;
            paramEx[index++].Value = orderInfo.LogiBillNo ?? "";
            paramEx[index++].Value = orderInfo.LogiCorp ?? "";
            paramEx[index++].Value = orderInfo.OrderRemark ?? "";
            paramEx[index++].Value = orderInfo.GoodsAmount;
            paramEx[index++].Value = orderInfo.ShopId;
            paramEx[index++].Value = orderInfo.ShopName ?? "";
            paramEx[index++].Value = orderInfo.BuyerZip ?? ""; //"邮编"
            paramEx[index++].Value = orderInfo.BuyerState ?? "";  //省
            paramEx[index++].Value = orderInfo.BuyerCity ?? "";  //市
            paramEx[index++].Value = orderInfo.BuyerDistrict ?? "";  //县
            paramEx[index++].Value = orderInfo.OrderTaker ?? ""; //接单员
            paramEx[index++].Value = orderInfo.DlyBillStatus;
            paramEx[index++].Value = orderInfo.ShipBillStatus;
            paramEx[index++].Value = orderInfo.ShipStatus;
            paramEx[index++].Value = orderInfo.Visible;
            paramEx[index++].Value = orderInfo.TBFlag;
            paramEx[index++].Value = orderInfo.DlyCorp ?? "";
            paramEx[index++].Value = orderInfo.DlyBillNo ?? "";
            paramEx[index++].Value = orderInfo.InvoiceTitle ?? "";
            paramEx[index++].Value = orderInfo.OrderDiscount ?? "";
            paramEx[index++].Value = orderInfo.PromotionRule ?? "";
            // IsNewAddress and Visible overwrite the stored flags on every call. A caller that
            // loaded an order with GetByOrderNo must carry those values through unchanged to keep
            // them.
            paramEx[index++].Value = orderInfo.IsNewAddress;
            paramEx[index++].Value = orderInfo.RefundStatus ?? "";
            paramEx[index++].Value = orderInfo.Type ?? "";
            paramEx[index++].Value = orderInfo.TBStatus ?? "";

            // OrderNo binds to WHERE [订单编号] = ?. It is never written as a SET value, so this
            // overload cannot rename an order.
            paramEx[index++].Value = orderInfo.OrderNo;

            try
            {
                // Every column that TBOrderInfo carries is overwritten for all rows with this
                // 订单编号. [打印编号], [DlyCorpCode] and the other columns that only Update(row) writes
                // keep their stored values.
                string strSql = @"UPDATE [TBOrderList] SET [买家会员名] = ?, [买家支付宝账号] = ?, [买家应付货款] = ?, [买家应付邮费] = ?, [买家支付积分] = ?, [总金额] = ?, [返点积分] = ?, [买家实际支付金额] = ?, [买家实际支付积分] = ?, [订单状态] = ?, [买家留言] = ?, [收货人姓名] = ?, 
                [收货地址] = ?, [运送方式] = ?, [联系电话] = ?, [联系手机] = ?, [订单创建时间] = ?, [订单付款时间] = ?, [SendTime] = ?, [宝贝标题] = ?, [宝贝种类] = ?, [物流单号] = ?, [物流公司] = ?, [订单备注] = ?, [宝贝总数量] = ?, [店铺Id] = ?, [店铺名称] = ?, [邮编] = ?, [省] = ?, [市] = ?, [地区] = ?,
                [接单员] = ?, [快递单] = ?, [发货单] = ?, [发货] = ?, [Visible] = ?, [淘宝旗标] = ?, [发货物流] = ?, [快递单号] = ?, [发票抬头] = ?, [OrderDiscount] = ?, [PromotionRule] = ?, [IsNewAddress] = ?, [RefundStatus] = ?, [Type] = ?, [TBStatus] = ? WHERE [订单编号] = ?";

                Garroren.Utility.OleDbHelper.ExecuteNonQuery(provider.ConnectionString, CommandType.Text, strSql, paramEx);

            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                throw ex;
            }
        }
        /// <summary>
        /// 根据订单号获取订单
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public TBOrderInfo GetByOrderNo(string orderNo)
        {
            // Stays null unless a row is found, so an unknown order number yields null rather than
            // an exception.
            TBOrderInfo orderInfo = null;

            // The single positional parameter for WHERE [订单编号] = ?; orderNo is compared exactly as
            // given.
            OleDbParameter[] paramEx = { new OleDbParameter("订单编号", OleDbType.VarWChar) };
            paramEx[0].Value = orderNo;

            try
            {
                // GetByWhere and GetByBuyID use the same column list. The mapping below reads
                // columns by name, so a column added here also needs a matching assignment in all
                // three readers.
                string strSql = @"SELECT [订单编号], [买家会员名], [买家支付宝账号], [买家应付货款], [买家应付邮费], [买家支付积分], [总金额], [返点积分], [买家实际支付金额], [买家实际支付积分], [订单状态], [买家留言], [收货人姓名], 
                [收货地址], [运送方式], [联系电话], [联系手机], [订单创建时间], [订单付款时间], [SendTime], [宝贝标题], [宝贝种类], [物流单号], [物流公司], [订单备注], [宝贝总数量], [店铺Id], [店铺名称], [邮编], [省], [市], [地区], [接单员], 
                [快递单], [发货单], [发货], [Visible], [淘宝旗标], [发货物流], [快递单号], [发票抬头], [OrderDiscount], [PromotionRule], [IsNewAddress], [RefundStatus], [Type], [TBStatus] FROM [TBOrderList] WHERE [订单编号] = ?";

                using (OleDbDataReader reader = Garroren.Utility.OleDbHelper.ExecuteReader(provider.ConnectionString, CommandType.Text, strSql, paramEx))
                {
                    // Only the first matching row is read. If several rows share the order number,
                    // the others are ignored, and the query has no ORDER BY to decide which comes
                    // first.
                    if (reader.Read())
                    {
                        orderInfo = new TBOrderInfo();

                        // Strings, numbers and dates are read by column name through OleDbHelper's
                        // GetString, GetDouble, GetInt and GetDateTime, so the column order in the
                        // SELECT does not affect this mapping.
                        orderInfo.OrderNo = OleDbHelper.GetString(reader, "订单编号");
                        orderInfo.AccountId = OleDbHelper.GetString(reader, "买家会员名");
                        orderInfo.PayAccount = OleDbHelper.GetString(reader, "买家支付宝账号");
                        orderInfo.GoodsMoney = OleDbHelper.GetDouble(reader, "买家应付货款");
                        orderInfo.Postage = OleDbHelper.GetDouble(reader, "买家应付邮费");
                        orderInfo.Score = OleDbHelper.GetInt(reader, "买家支付积分");
                        orderInfo.TotalMoney = OleDbHelper.GetDouble(reader, "总金额");
                        orderInfo.GainScore = OleDbHelper.GetInt(reader, "返点积分");
                        orderInfo.ActualPayMoney = OleDbHelper.GetDouble(reader, "买家实际支付金额");
                        orderInfo.ActualPayScore = OleDbHelper.GetInt(reader, "买家实际支付积分");
                        orderInfo.OrderStatus = OleDbHelper.GetString(reader, "订单状态");
                        orderInfo.BuyerRemark = OleDbHelper.GetString(reader, "买家留言");
                        orderInfo.BuyerName = OleDbHelper.GetString(reader, "收货人姓名");
                        orderInfo.BuyerAddress = OleDbHelper.GetString(reader, "收货地址");
                        orderInfo.ShippingType = OleDbHelper.GetString(reader, "运送方式");
                        orderInfo.BuyerTel = OleDbHelper.GetString(reader, "联系电话");
                        orderInfo.BuyerMobile = OleDbHelper.GetString(reader, "联系手机");
                        // The same DateTime.MaxValue argument is passed for all three date
                        // columns, both here and in the other two readers, so the three readers
                        // map dates identically.
                        orderInfo.CreateTime = OleDbHelper.GetDateTime(reader, "订单创建时间", DateTime.MaxValue);
                        orderInfo.PayTime = OleDbHelper.GetDateTime(reader, "订单付款时间", DateTime.MaxValue);
                        orderInfo.SendTime = OleDbHelper.GetDateTime(reader, "SendTime", DateTime.MaxValue);
                        orderInfo.GoodsTitle = OleDbHelper.GetString(reader, "宝贝标题");
                        orderInfo.GoodsCategoryId = OleDbHelper.GetInt(reader, "宝贝种类");
                        orderInfo.LogiBillNo = OleDbHelper.GetString(reader, "物流单号");
                        orderInfo.LogiCorp = OleDbHelper.GetString(reader, "物流公司");
                        orderInfo.OrderRemark = OleDbHelper.GetString(reader, "订单备注");
                        orderInfo.GoodsAmount = OleDbHelper.GetInt(reader, "宝贝总数量");
                        orderInfo.ShopId = OleDbHelper.GetInt(reader, "店铺Id");
                        orderInfo.ShopName = OleDbHelper.GetString(reader, "店铺名称");
                        orderInfo.BuyerZip = OleDbHelper.GetString(reader, "邮编");
                        orderInfo.BuyerState = OleDbHelper.GetString(reader, "省");
                        orderInfo.BuyerCity = OleDbHelper.GetString(reader, "市");
                        orderInfo.BuyerDistrict = OleDbHelper.GetString(reader, "地区");

                        orderInfo.OrderTaker = OleDbHelper.GetString(reader, "接单员");
                        orderInfo.DlyBillStatus = OleDbHelper.GetInt(reader, "快递单");
                        orderInfo.ShipBillStatus = OleDbHelper.GetInt(reader, "发货单");
                        orderInfo.ShipStatus = OleDbHelper.GetInt(reader, "发货");
                        // Visible and IsNewAddress bypass the helper and go through
                        // Convert.ToBoolean, which throws InvalidCastException on DBNull. Both
                        // columns must be non-null for the read to succeed; otherwise the
                        // exception reaches the catch below.
                        orderInfo.Visible = Convert.ToBoolean(reader["Visible"]);
                        orderInfo.TBFlag = OleDbHelper.GetInt(reader, "淘宝旗标");
                        orderInfo.DlyCorp = OleDbHelper.GetString(reader, "发货物流");
                        orderInfo.DlyBillNo = OleDbHelper.GetString(reader, "快递单号");
                        orderInfo.InvoiceTitle = OleDbHelper.GetString(reader, "发票抬头");
                        orderInfo.OrderDiscount = OleDbHelper.GetString(reader, "OrderDiscount");
                        orderInfo.PromotionRule = OleDbHelper.GetString(reader, "PromotionRule");
                        orderInfo.IsNewAddress = Convert.ToBoolean(reader["IsNewAddress"]);
                        orderInfo.RefundStatus = OleDbHelper.GetString(reader, "RefundStatus");
                        orderInfo.Type = OleDbHelper.GetString(reader, "Type");
                        orderInfo.TBStatus = OleDbHelper.GetString(reader, "TBStatus");
                    }
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                throw ex;
            }

            return orderInfo;
        }

        /// <summary>
        /// 按条件查询订单
        /// </summary>
        /// <param name="condition">查询查件，不带WHERE</param>
        /// <returns></returns>
        public List<TBOrderInfo> GetByWhere(string condition)
        {
            // Returns every order matching the caller's condition, or an empty list when none
            // match.
            List<TBOrderInfo> list = new List<TBOrderInfo>();

            TBOrderInfo orderInfo = null;

            try
            {
                string strSql = @"SELECT [订单编号], [买家会员名], [买家支付宝账号], [买家应付货款], [买家应付邮费], [买家支付积分], [总金额], [返点积分], [买家实际支付金额], [买家实际支付积分], [订单状态], [买家留言], [收货人姓名], 
                [收货地址], [运送方式], [联系电话], [联系手机], [订单创建时间], [订单付款时间], [SendTime], [宝贝标题], [宝贝种类], [物流单号], [物流公司], [订单备注], [宝贝总数量], [店铺Id], [店铺名称], [邮编], [省], [市], [地区], [接单员], 
                [快递单], [发货单], [发货], [Visible], [淘宝旗标], [发货物流], [快递单号], [发票抬头], [OrderDiscount], [PromotionRule], [IsNewAddress], [RefundStatus], [Type], [TBStatus] FROM [TBOrderList] ";
                // A null or empty condition leaves the SELECT without a WHERE clause, so every row
                // of the table is returned.
                if (!string.IsNullOrEmpty(condition))
                {
                    // The condition is appended verbatim, and the command runs with no parameters.
                    // It must be a complete predicate in the database's SQL syntax, including
                    // quoting of any literal values. For example, "[发货] = 3" produces ... FROM
                    // [TBOrderList] WHERE [发货] = 3.
                    strSql += " WHERE " + condition;
                }
                using (OleDbDataReader dr = Garroren.Utility.OleDbHelper.ExecuteReader(provider.ConnectionString, CommandType.Text, strSql))
                {
                    while (dr.Read())
                    {

                        // A fresh TBOrderInfo is created for each row, so every list entry is
                        // independent of the others.
                        orderInfo = new TBOrderInfo();

                        orderInfo.OrderNo = OleDbHelper.GetString(dr, "订单编号");
                        orderInfo.AccountId = OleDbHelper.GetString(dr, "买家会员名");
                        orderInfo.PayAccount = OleDbHelper.GetString(dr, "买家支付宝账号");
                        orderInfo.GoodsMoney = OleDbHelper.GetDouble(dr, "买家应付货款");
                        orderInfo.Postage = OleDbHelper.GetDouble(dr, "买家应付邮费");
                        orderInfo.Score = OleDbHelper.GetInt(dr, "买家支付积分");
                        orderInfo.TotalMoney = OleDbHelper.GetDouble(dr, "总金额");
                        orderInfo.GainScore = OleDbHelper.GetInt(dr, "返点积分");
                        orderInfo.ActualPayMoney = OleDbHelper.GetDouble(dr, "买家实际支付金额");
                        orderInfo.ActualPayScore = OleDbHelper.GetInt(dr, "买家实际支付积分");
                        orderInfo.OrderStatus = OleDbHelper.GetString(dr, "订单状态");
                        orderInfo.BuyerRemark = OleDbHelper.GetString(dr, "买家留言");
                        orderInfo.BuyerName = OleDbHelper.GetString(dr, "收货人姓名");
                        orderInfo.BuyerAddress = OleDbHelper.GetString(dr, "收货地址");
                        orderInfo.ShippingType = OleDbHelper.GetString(dr, "运送方式");
                        orderInfo.BuyerTel = OleDbHelper.GetString(dr, "联系电话");
                        orderInfo.BuyerMobile = OleDbHelper.GetString(dr, "联系手机");
                        orderInfo.CreateTime = OleDbHelper.GetDateTime(dr, "订单创建时间", DateTime.MaxValue);
                        orderInfo.PayTime = OleDbHelper.GetDateTime(dr, "订单付款时间", DateTime.MaxValue);
                        orderInfo.SendTime = OleDbHelper.GetDateTime(dr, "SendTime", DateTime.MaxValue);
                        orderInfo.GoodsTitle = OleDbHelper.GetString(dr, "宝贝标题");
                        orderInfo.GoodsCategoryId = OleDbHelper.GetInt(dr, "宝贝种类");
                        orderInfo.LogiBillNo = OleDbHelper.GetString(dr, "物流单号");
                        orderInfo.LogiCorp = OleDbHelper.GetString(dr, "物流公司");
                        orderInfo.OrderRemark = OleDbHelper.GetString(dr, "订单备注");
                        orderInfo.GoodsAmount = OleDbHelper.GetInt(dr, "宝贝总数量");
                        orderInfo.ShopId = OleDbHelper.GetInt(dr, "店铺Id");
                        orderInfo.ShopName = OleDbHelper.GetString(dr, "店铺名称");
                        orderInfo.BuyerZip = OleDbHelper.GetString(dr, "邮编");
                        orderInfo.BuyerState = OleDbHelper.GetString(dr, "省");
                        orderInfo.BuyerCity = OleDbHelper.GetString(dr, "市");
                        orderInfo.BuyerDistrict = OleDbHelper.GetString(dr, "地区");

                        orderInfo.OrderTaker = OleDbHelper.GetString(dr, "接单员");
                        orderInfo.DlyBillStatus = OleDbHelper.GetInt(dr, "快递单");
                        orderInfo.ShipBillStatus = OleDbHelper.GetInt(dr, "发货单");
                        orderInfo.ShipStatus = OleDbHelper.GetInt(dr, "发货");
                        orderInfo.Visible = Convert.ToBoolean(dr["Visible"]);
                        orderInfo.TBFlag = OleDbHelper.GetInt(dr, "淘宝旗标");
                        orderInfo.DlyCorp = OleDbHelper.GetString(dr, "发货物流");
                        orderInfo.DlyBillNo = OleDbHelper.GetString(dr, "快递单号");
                        orderInfo.InvoiceTitle = OleDbHelper.GetString(dr, "发票抬头");
                        orderInfo.OrderDiscount = OleDbHelper.GetString(dr, "OrderDiscount");
                        orderInfo.PromotionRule = OleDbHelper.GetString(dr, "PromotionRule");
                        orderInfo.IsNewAddress = Convert.ToBoolean(dr["IsNewAddress"]);
                        orderInfo.RefundStatus = OleDbHelper.GetString(dr, "RefundStatus");
                        orderInfo.Type = OleDbHelper.GetString(dr, "Type");
                        orderInfo.TBStatus = OleDbHelper.GetString(dr, "TBStatus");
                        list.Add(orderInfo);
                    }
                    dr.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                throw ex;
            }

            // The query has no ORDER BY, so rows come back in whatever order the database returns
            // them.
            return list;
        }

        /// <summary>
        /// 判断订单表是否包含有订单编号
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public bool IsHaveOrderNo(string orderNo)
        {
            // Existence test on [订单编号]. It binds the same single positional parameter as
            // GetByOrderNo.
            OleDbParameter[] paramEx = { new OleDbParameter("订单编号", OleDbType.VarWChar) };
            paramEx[0].Value = orderNo;

            try
            {
                // TOP 1 limits the result to one row, so the answer needs at most one read however
                // many rows share the number.
                string strSql = "SELECT TOP 1 * FROM [TBOrderList] WHERE [订单编号] = ?";

                using (OleDbDataReader reader = Garroren.Utility.OleDbHelper.ExecuteReader(provider.ConnectionString, CommandType.Text, strSql, paramEx))
                {
                    // 找到存在的记录
                    if (reader.Read())
                    {
                        // true is returned as soon as any row is seen. Returning from inside the
                        // using block still disposes the reader.
                        reader.Close();
                        return true;
                    }
                }
            }
            catch
            {
                // The bare throw passes the exception on with its original stack trace. Unlike the
                // other methods, nothing is logged here.
                throw;
            }

            // Reached only when the query returned no row.
            return false;
        }

        /// <summary>
        /// Removes an order and its detail lines by 订单编号: first every [TBOrderDetail] row with that
        /// number, then the matching [TBOrderList] rows. An unknown number deletes nothing and
        /// raises no error.
        /// </summary>
        public void Delete(string orderNo)
        {
            OleDbParameter[] paramEx = { new OleDbParameter("订单编号", OleDbType.VarWChar) };
            paramEx[0].Value = orderNo;

            try
            {
                // Detail rows are removed before the order rows. The two statements run as
                // separate calls with no transaction in this code, so if the second fails, the
                // detail rows are already gone.
                string strSql = "DELETE FROM [TBOrderDetail] WHERE [订单编号] = ?";

                Garroren.Utility.OleDbHelper.ExecuteNonQuery(provider.ConnectionString, CommandType.Text, strSql, paramEx);

                strSql = "DELETE FROM [TBOrderList] WHERE [订单编号] = ?";

                Garroren.Utility.OleDbHelper.ExecuteNonQuery(provider.ConnectionString, CommandType.Text, strSql, paramEx);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// 按买家会员名获取订单集
        /// </summary>
        /// <param name="buyid"></param>
        /// <returns></returns>
        public List<TBOrderInfo> GetByBuyID(string buyid)
        {
            // Collects one buyer's visible orders: rows whose [买家会员名] equals buyid and whose
            // [Visible] is true, mapped as in GetByOrderNo. On error it logs and returns null
            // instead of rethrowing, so callers must tell null (failure) apart from an empty list
            // (no orders).
            List<TBOrderInfo> list = new List<TBOrderInfo>();

            TBOrderInfo orderInfo = null;

            // Bound positionally to the only ? in the WHERE clause. The [Visible] test is written
            // as a literal in the SQL, not as a parameter.
            OleDbParameter[] paramEx = { new OleDbParameter("买家会员名", OleDbType.VarWChar) };

            paramEx[0].Value = buyid;
            try
            {
                // The [Visible] = true filter is part of the SQL, so hidden orders never reach the
                // mapping and Visible is true in every returned object.
                string strSql = @"SELECT [订单编号], [买家会员名], [买家支付宝账号], [买家应付货款], [买家应付邮费], [买家支付积分], [总金额], [返点积分], [买家实际支付金额], [买家实际支付积分], [订单状态], [买家留言], [收货人姓名], 
                [收货地址], [运送方式], [联系电话], [联系手机], [订单创建时间], [订单付款时间], [SendTime], [宝贝标题], [宝贝种类], [物流单号], [物流公司], [订单备注], [宝贝总数量], [店铺Id], [店铺名称], [邮编], [省], [市], [地区], [接单员], 
                [快递单], [发货单], [发货], [Visible], [淘宝旗标], [发货物流], [快递单号], [发票抬头], [OrderDiscount], [PromotionRule], [IsNewAddress], [RefundStatus], [Type], [TBStatus] FROM [TBOrderList] WHERE [买家会员名] = ? AND [Visible] = true";

                using (OleDbDataReader reader = Garroren.Utility.OleDbHelper.ExecuteReader(provider.ConnectionString, CommandType.Text, strSql, paramEx))
                {
                    while (reader.Read())
                    {
                        orderInfo = new TBOrderInfo();

                        orderInfo.OrderNo = OleDbHelper.GetString(reader, "订单编号");
                        orderInfo.AccountId = OleDbHelper.GetString(reader, "买家会员名");
                        orderInfo.PayAccount = OleDbHelper.GetString(reader, "买家支付宝账号");
                        orderInfo.GoodsMoney = OleDbHelper.GetDouble(reader, "买家应付货款");
                        orderInfo.Postage = OleDbHelper.GetDouble(reader, "买家应付邮费");
                        orderInfo.Score = OleDbHelper.GetInt(reader, "买家支付积分");
                        orderInfo.TotalMoney = OleDbHelper.GetDouble(reader, "总金额");
                        orderInfo.GainScore = OleDbHelper.GetInt(reader, "返点积分");
                        orderInfo.ActualPayMoney = OleDbHelper.GetDouble(reader, "买家实际支付金额");
                        orderInfo.ActualPayScore = OleDbHelper.GetInt(reader, "买家实际支付积分");
                        orderInfo.OrderStatus = OleDbHelper.GetString(reader, "订单状态");
                        orderInfo.BuyerRemark = OleDbHelper.GetString(reader, "买家留言");
                        orderInfo.BuyerName = OleDbHelper.GetString(reader, "收货人姓名");
                        orderInfo.BuyerAddress = OleDbHelper.GetString(reader, "收货地址");
                        orderInfo.ShippingType = OleDbHelper.GetString(reader, "运送方式");
                        orderInfo.BuyerTel = OleDbHelper.GetString(reader, "联系电话");
                        orderInfo.BuyerMobile = OleDbHelper.GetString(reader, "联系手机");
                        orderInfo.CreateTime = OleDbHelper.GetDateTime(reader, "订单创建时间", DateTime.MaxValue);
                        orderInfo.PayTime = OleDbHelper.GetDateTime(reader, "订单付款时间", DateTime.MaxValue);
                        orderInfo.SendTime = OleDbHelper.GetDateTime(reader, "SendTime", DateTime.MaxValue);
                        orderInfo.GoodsTitle = OleDbHelper.GetString(reader, "宝贝标题");
                        orderInfo.GoodsCategoryId = OleDbHelper.GetInt(reader, "宝贝种类");
                        orderInfo.LogiBillNo = OleDbHelper.GetString(reader, "物流单号");
                        orderInfo.LogiCorp = OleDbHelper.GetString(reader, "物流公司");
                        orderInfo.OrderRemark = OleDbHelper.GetString(reader, "订单备注");
                        orderInfo.GoodsAmount = OleDbHelper.GetInt(reader, "宝贝总数量");
                        orderInfo.ShopId = OleDbHelper.GetInt(reader, "店铺Id");
                        orderInfo.ShopName = OleDbHelper.GetString(reader, "店铺名称");
                        orderInfo.BuyerZip = OleDbHelper.GetString(reader, "邮编");
                        orderInfo.BuyerState = OleDbHelper.GetString(reader, "省");
                        orderInfo.BuyerCity = OleDbHelper.GetString(reader, "市");
                        orderInfo.BuyerDistrict = OleDbHelper.GetString(reader, "地区");

                        orderInfo.OrderTaker = OleDbHelper.GetString(reader, "接单员");
                        orderInfo.DlyBillStatus = OleDbHelper.GetInt(reader, "快递单");
                        orderInfo.ShipBillStatus = OleDbHelper.GetInt(reader, "发货单");
                        orderInfo.ShipStatus = OleDbHelper.GetInt(reader, "发货");
                        orderInfo.Visible = Convert.ToBoolean(reader["Visible"]);
                        orderInfo.TBFlag = OleDbHelper.GetInt(reader, "淘宝旗标");
                        orderInfo.DlyCorp = OleDbHelper.GetString(reader, "发货物流");
                        orderInfo.DlyBillNo = OleDbHelper.GetString(reader, "快递单号");
                        orderInfo.InvoiceTitle = OleDbHelper.GetString(reader, "发票抬头");
                        orderInfo.OrderDiscount = OleDbHelper.GetString(reader, "OrderDiscount");
                        orderInfo.PromotionRule = OleDbHelper.GetString(reader, "PromotionRule");
                        orderInfo.IsNewAddress = Convert.ToBoolean(reader["IsNewAddress"]);
                        orderInfo.RefundStatus = OleDbHelper.GetString(reader, "RefundStatus");
                        orderInfo.Type = OleDbHelper.GetString(reader, "Type");
                        orderInfo.TBStatus = OleDbHelper.GetString(reader, "TBStatus");
                        list.Add(orderInfo);
                    }

                    reader.Close();
                }

                // The list is returned from inside the try. The only other way out of the method
                // is the null returned by the catch.
                return list;
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                // The exception is discarded after it is logged. A NULL [IsNewAddress] in any
                // matching row makes Convert.ToBoolean throw, so the whole call returns null in
                // that case.
                return null;
            }
        }
    }
}
