/*
 * Reads and writes rows of the Trade table in the main SQLite database, and keeps the Order,
 * history, check-log and SMS tables in step with it. Methods without a transaction argument open
 * their own connection and hold the DbAccess write lock around every write. Overloads that take a
 * SQLiteTransaction run on the caller's connection and leave locking and commit to the caller.
 * Every method that deletes trades removes their Order rows first. Failures are logged, then
 * either rethrown or turned into a sentinel (-1, false, null, 0 or an empty DataSet), depending on
 * the method.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Reflection;
using log4net;
using System.Text;
using Garroren.Utility;
using System.Data.SQLite;
using Garroren.Model;

namespace Garroren.DAL
{
	/// <summary>
	/// 数据访问类:Trade
	/// </summary>
	public class Trade
	{
        /// <summary>
        /// 日志
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 增加数据时的锁对象
        /// </summary>
        private static object _objLock = new object();

		/// <summary>
		///构造函数
		/// </summary>
		public Trade()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int TradeId)
		{
			// Checks for a row by key with a COUNT query. That query always returns exactly one
			// row, holding 0 when nothing matches. Turning the count into true or false is left to
			// SQLiteHelper.Exists, and any exception it raises is not caught here.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Trade");
			strSql.Append(" where TradeId=@TradeId ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@TradeId", DbType.Int64,4)			};
			// The int argument is bound to an Int64 parameter, so every int value, negatives
			// included, fits and is compared numerically with TradeId.
			parameters[0].Value = TradeId;

			return SQLiteHelper.Exists(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(),parameters);
		}

        /// <summary>
        /// 判断是否存在交易完成的交易
        /// </summary>
        public bool ExistsFinished()
        {
            try
            {
                // Looks for one Trade row with Source 0 in either of the two finished states.
                // LIMIT 1 stops the search at the first hit, so the cost does not grow with the
                // number of finished trades once one exists.
                string strSql = "SELECT [TradeId] FROM Trade WHERE ([State] = 'TRADE_FINISHED' OR [State] = 'DS_DEAL_END_NORMAL') AND [Source] = 0 limit 1;";

                // With no matching row there is no value to read. If that reaches Convert as null
                // it becomes 0; if it arrives as something unconvertible, the catch takes over.
                // Either way the answer is false.
                object v = SQLiteHelper.ExecuteScalar(DbAccess.TPPConnString, CommandType.Text, strSql.ToString());

                // A found TradeId is positive in practice, so any hit gives true. A row whose
                // TradeId were 0 or below would read as false.
                return Convert.ToInt64(v) > 0;
            }
            catch
            {
                // Every failure, including an unreadable database, is reported as false rather
                // than thrown. Callers cannot tell "no finished trade" apart from an error.
                return false;
            }
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(TradeInfo model)
		{
            // The static lock serialises every call to this overload across all Trade instances in
            // the process. Only one insert and its id read run at a time from here. The
            // transaction overload below does not take this lock.
            lock (_objLock)
            {
                // Any exception inside is logged and turned into -1, including a failed conversion
                // of the returned id. Callers must treat -1 as the failure marker, because no
                // exception escapes.
                try
                {
                    #region 拼写SQL语句
                    StringBuilder strSql=new StringBuilder();
                    strSql.Append("insert into Trade(");
                    // SQLite binds parameters by name, so the order of this column list need not
                    // match the array. Each parameters[n] assignment below must still point at the
                    // array entry with the intended name. Adding a column means touching the
                    // column list, the placeholder list, the array and the assignments.
                    strSql.Append("TradeNo,ShopType,ShopIdent,BuyerIdent,BuyerName,BuyerRemark,ReceiverState,ReceiverCity,ReceiverDistrict,ReceiverAddress,ReceiverMobile,ReceiverName,ReceiverPhone,ReceiverZip,ComboInfo,SellerFlag,SellerRemark,TradeRemark,State,StateDesc,Type,TypeDesc,CreateTime,LastUpdateTime,EndTime,PayTime,ConsignTime,InvoiceTitle,InvoiceContent,TransportType,WuliuId,DiscountFee,PayFeePoint,PayFeeTicket,PayFeeTotal,PostFee,TotalCash,SellerRecvRefund,BuyerRecvRefund,GoodsAmount,PrintNo,DlyBillStatus,ShipBillStatus,ShipStatus,DlyCorpCode,DlyCorp,DlyBillNo,DlyForm,ColorMark,GoodsTitle,OrderTaker, [Visible], [BuyerEmail], [GoodsMoney], [RefundStatus], [CodFee], [Memo1], [Memo2],[Source],[CodStatus],[CodId],[RegionId])");
                    strSql.Append(" values (");
                    strSql.Append("@TradeNo,@ShopType,@ShopIdent,@BuyerIdent,@BuyerName,@BuyerRemark,@ReceiverState,@ReceiverCity,@ReceiverDistrict,@ReceiverAddress,@ReceiverMobile,@ReceiverName,@ReceiverPhone,@ReceiverZip,@ComboInfo,@SellerFlag,@SellerRemark,@TradeRemark,@State,@StateDesc,@Type,@TypeDesc,@CreateTime,@LastUpdateTime,@EndTime,@PayTime,@ConsignTime,@InvoiceTitle,@InvoiceContent,@TransportType,@WuliuId,@DiscountFee,@PayFeePoint,@PayFeeTicket,@PayFeeTotal,@PostFee,@TotalCash,@SellerRecvRefund,@BuyerRecvRefund,@GoodsAmount,@PrintNo,@DlyBillStatus,@ShipBillStatus,@ShipStatus,@DlyCorpCode,@DlyCorp,@DlyBillNo,@DlyForm,@ColorMark,@GoodsTitle,@OrderTaker,@Visible,@BuyerEmail,@GoodsMoney,@RefundStatus,@CodFee,@Memo1,@Memo2,@Source,@CodStatus,@CodId,@RegionId)");
                    // 62 named parameters, indexes 0 to 61. The DbType and optional size describe
                    // each value to the provider. The assignment lines that follow use literal
                    // indexes, so inserting an entry in the middle shifts every later index.
                    SQLiteParameter[] parameters = {
                            new SQLiteParameter("@TradeNo", DbType.String,100),
                            new SQLiteParameter("@ShopType", DbType.String,30),
                            new SQLiteParameter("@ShopIdent", DbType.String,255),
                            new SQLiteParameter("@BuyerIdent", DbType.String,50),
                            new SQLiteParameter("@BuyerName", DbType.String,50),
                            new SQLiteParameter("@BuyerRemark", DbType.String),
                            new SQLiteParameter("@ReceiverState", DbType.String),
                            new SQLiteParameter("@ReceiverCity", DbType.String),
                            new SQLiteParameter("@ReceiverDistrict", DbType.String),
                            new SQLiteParameter("@ReceiverAddress", DbType.String,255),
                            new SQLiteParameter("@ReceiverMobile", DbType.String,255),
                            new SQLiteParameter("@ReceiverName", DbType.String,50),
                            new SQLiteParameter("@ReceiverPhone", DbType.String,50),
                            new SQLiteParameter("@ReceiverZip", DbType.String,50),
                            new SQLiteParameter("@ComboInfo", DbType.String,255),
                            new SQLiteParameter("@SellerFlag", DbType.Int64,4),
                            new SQLiteParameter("@SellerRemark", DbType.String),
                            new SQLiteParameter("@TradeRemark", DbType.String),
                            new SQLiteParameter("@State", DbType.String,50),
                            new SQLiteParameter("@StateDesc", DbType.String,255),
                            new SQLiteParameter("@Type", DbType.String,50),
                            new SQLiteParameter("@TypeDesc", DbType.String,100),
                            new SQLiteParameter("@CreateTime", DbType.DateTime),
                            new SQLiteParameter("@LastUpdateTime", DbType.DateTime),
                            new SQLiteParameter("@EndTime", DbType.DateTime),
                            new SQLiteParameter("@PayTime", DbType.DateTime),
                            new SQLiteParameter("@ConsignTime", DbType.DateTime),
                            new SQLiteParameter("@InvoiceTitle", DbType.String,255),
                            new SQLiteParameter("@InvoiceContent", DbType.String),
                            new SQLiteParameter("@TransportType", DbType.String,50),
                            new SQLiteParameter("@WuliuId", DbType.String,50),
                            new SQLiteParameter("@DiscountFee", DbType.Double),
                            new SQLiteParameter("@PayFeePoint", DbType.Double),
                            new SQLiteParameter("@PayFeeTicket", DbType.Double),
                            new SQLiteParameter("@PayFeeTotal", DbType.Double),
                            new SQLiteParameter("@PostFee", DbType.Double),
                            new SQLiteParameter("@TotalCash", DbType.Double),
                            new SQLiteParameter("@SellerRecvRefund", DbType.Double),
                            new SQLiteParameter("@BuyerRecvRefund", DbType.Double),
                            new SQLiteParameter("@GoodsAmount", DbType.Int64,4),
                            new SQLiteParameter("@PrintNo", DbType.String,255),
                            new SQLiteParameter("@DlyBillStatus", DbType.Int64,4),
                            new SQLiteParameter("@ShipBillStatus", DbType.Int64,4),
                            new SQLiteParameter("@ShipStatus", DbType.Int64,4),
                            new SQLiteParameter("@DlyCorpCode", DbType.String,20),
                            new SQLiteParameter("@DlyCorp", DbType.String,50),
                            new SQLiteParameter("@DlyBillNo", DbType.String,50),
                            new SQLiteParameter("@DlyForm", DbType.String,50),
                            new SQLiteParameter("@ColorMark", DbType.Int64),
                            new SQLiteParameter("@GoodsTitle", DbType.String),
                            new SQLiteParameter("@OrderTaker", DbType.String),
                            new SQLiteParameter("@Visible",DbType.Boolean),
                            new SQLiteParameter("@BuyerEmail", DbType.String),
                            new SQLiteParameter("@GoodsMoney",DbType.Double),
                            new SQLiteParameter("@RefundStatus",DbType.Int64),
                            new SQLiteParameter("@CodFee",DbType.Double),
                            new SQLiteParameter("@Memo1",DbType.String),
                            new SQLiteParameter("@Memo2",DbType.String),
                            new SQLiteParameter("@Source",DbType.Int16),
                            new SQLiteParameter("@CodStatus", DbType.String),
                            new SQLiteParameter("@CodId", DbType.String),
                            new SQLiteParameter("@RegionId", DbType.Int64)
                    };
                    // The first five identity values are assigned as they are, without the
                    // empty-string substitution used for most text fields. A null in any of them
                    // is assigned as null.
                    parameters[0].Value = model.TradeNo;
                    parameters[1].Value = model.ShopType;
                    parameters[2].Value = model.ShopIdent;
                    parameters[3].Value = model.BuyerIdent;
                    parameters[4].Value = model.BuyerName;
                    // ?? "" stores an empty string instead of a missing value for optional text.
                    // Later reads through SQLiteHelper.GetString or ToString therefore see an
                    // empty string for these columns, not NULL.
                    parameters[5].Value = model.BuyerRemark ?? "";
                    parameters[6].Value = model.ReceiverState ?? "";
                    parameters[7].Value = model.ReceiverCity ?? "";
                    parameters[8].Value = model.ReceiverDistrict ?? "";
                    parameters[9].Value = model.ReceiverAddress ?? "";
                    parameters[10].Value = model.ReceiverMobile ?? "";
                    parameters[11].Value = model.ReceiverName ?? "";
                    parameters[12].Value = model.ReceiverPhone ?? "";
                    parameters[13].Value = model.ReceiverZip ?? "";
                    parameters[14].Value = model.ComboInfo ?? "";
                    parameters[15].Value = model.SellerFlag;
                    parameters[16].Value = model.SellerRemark ?? "";
                    parameters[17].Value = model.TradeRemark ?? "";
                    // State is assigned without substitution. ExistsFinished, GetList callers and
                    // CleanWorkingTrades compare this column with fixed state strings, so its
                    // exact text decides whether a trade is later treated as finished, closed or
                    // still working.
                    parameters[18].Value = model.State;
                    parameters[19].Value = model.StateDesc ?? "";
                    parameters[20].Value = model.Type ?? "";
                    parameters[21].Value = model.TypeDesc ?? "";
                    // The five date fields are bound as DbType.DateTime. CleanWorkingTrades later
                    // compares CreateTime as text against a "yyyy-MM-dd HH:mm:ss" string, so the
                    // form in which CreateTime is stored affects which trades that cleanup picks
                    // up.
                    parameters[22].Value = model.CreateTime;
                    parameters[23].Value = model.LastUpdateTime;
                    parameters[24].Value = model.EndTime;
                    parameters[25].Value = model.PayTime;
                    parameters[26].Value = model.ConsignTime;
                    parameters[27].Value = model.InvoiceTitle ?? "";
                    parameters[28].Value = model.InvoiceContent ?? "";
                    parameters[29].Value = model.TransportType ?? "";
                    parameters[30].Value = model.WuliuId ?? "";
                    parameters[31].Value = model.DiscountFee;
                    parameters[32].Value = model.PayFeePoint;
                    parameters[33].Value = model.PayFeeTicket;
                    parameters[34].Value = model.PayFeeTotal;
                    parameters[35].Value = model.PostFee;
                    parameters[36].Value = model.TotalCash;
                    parameters[37].Value = model.SellerRecvRefund;
                    parameters[38].Value = model.BuyerRecvRefund;
                    parameters[39].Value = model.GoodsAmount;
                    parameters[40].Value = model.PrintNo ?? "";
                    parameters[41].Value = model.DlyBillStatus;
                    parameters[42].Value = model.ShipBillStatus;
                    parameters[43].Value = model.ShipStatus;
                    parameters[44].Value = model.DlyCorpCode ?? "";
                    parameters[45].Value = model.DlyCorp ?? "";
                    parameters[46].Value = model.DlyBillNo ?? "";
                    parameters[47].Value = model.DlyForm ?? "";
                    parameters[48].Value = model.ColorMark;
                    parameters[49].Value = model.GoodsTitle ?? "";
                    parameters[50].Value = model.OrderTaker ?? "";
                    // Visible is bound as a Boolean. GetList returns only rows with [Visible] = 1,
                    // so inserting a model with Visible false makes the trade absent from listings
                    // straight away.
                    parameters[51].Value = model.Visible;
                    parameters[52].Value = model.BuyerEmail ?? "";
                    parameters[53].Value = model.GoodsMoney;
                    parameters[54].Value = model.RefundStatus;
                    parameters[55].Value = model.CodFee;
                    parameters[56].Value = model.Memo1 ?? "";
                    parameters[57].Value = model.Memo2 ?? "";
                    // Source is bound as a 16-bit integer. ExistsFinished and most cleanup
                    // conditions act only on rows whose Source is 0, so this value decides whether
                    // those paths touch the trade.
                    parameters[58].Value = model.Source;
                    // CodStatus is also assigned without the empty-string substitution, unlike
                    // CodId on the next line.
                    parameters[59].Value = model.CodStatus;
                    parameters[60].Value = model.CodId ?? "";
                    parameters[61].Value = model.RegionId;

                    #endregion

                    // The id query is appended to the same command text, so it runs in the same
                    // ExecuteScalar call and on the same connection as the insert. The INSERT
                    // yields no rows, so the scalar comes from the SELECT.
                    strSql.Append(";");
                    // last_insert_rowid() reports the rowid of the most recent successful insert
                    // on this connection. That rowid is TradeId when TradeId is the table's
                    // integer primary key. FROM Trade LIMIT 1 makes the SELECT yield exactly one
                    // row, and a row exists because the insert just added one.
                    strSql.Append("SELECT last_insert_rowid() FROM Trade limit 1;");

                    // The write lock wraps only the execution, not the SQL building above. Other
                    // threads wait only for the statement itself.
                    using (DbAccess.GetSQLiteWriteLock_MainDB()) //避免其它线程直接访问数据库时响应过慢
                    {
                        object obj = SQLiteHelper.ExecuteScalar(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
                        // Convert.ToInt32 narrows the 64-bit rowid. An id above 2147483647 throws
                        // OverflowException, which the catch turns into -1.
                        return Convert.ToInt32(obj);
                    }
                }
                catch (Exception error)
                {
                    // The full exception text, stack trace included, is logged before the failure
                    // marker is returned.
                    Logger.Error(error.ToString());
                    return -1;
                }
            }
		}

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(TradeInfo model, SQLiteTransaction trans)
        {
            // Performs the same insert as the locked overload, but on the caller's transaction. It
            // takes neither _objLock nor the write lock, and it rethrows after logging so the
            // caller can roll back. If the caller rolls back later, the returned id refers to no
            // row.
            try
            {
                #region 拼写SQL语句
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into Trade(");
                strSql.Append("TradeNo,ShopType,ShopIdent,BuyerIdent,BuyerName,BuyerRemark,ReceiverState,ReceiverCity,ReceiverDistrict,ReceiverAddress,ReceiverMobile,ReceiverName,ReceiverPhone,ReceiverZip,ComboInfo,SellerFlag,SellerRemark,TradeRemark,State,StateDesc,Type,TypeDesc,CreateTime,LastUpdateTime,EndTime,PayTime,ConsignTime,InvoiceTitle,InvoiceContent,TransportType,WuliuId,DiscountFee,PayFeePoint,PayFeeTicket,PayFeeTotal,PostFee,TotalCash,SellerRecvRefund,BuyerRecvRefund,GoodsAmount,PrintNo,DlyBillStatus,ShipBillStatus,ShipStatus,DlyCorpCode,DlyCorp,DlyBillNo,DlyForm,ColorMark,GoodsTitle,OrderTaker, [Visible], [BuyerEmail], [GoodsMoney], [RefundStatus], [CodFee], [Memo1], [Memo2],[Source],[CodStatus],[CodId],[RegionId])");
                strSql.Append(" values (");
                strSql.Append("@TradeNo,@ShopType,@ShopIdent,@BuyerIdent,@BuyerName,@BuyerRemark,@ReceiverState,@ReceiverCity,@ReceiverDistrict,@ReceiverAddress,@ReceiverMobile,@ReceiverName,@ReceiverPhone,@ReceiverZip,@ComboInfo,@SellerFlag,@SellerRemark,@TradeRemark,@State,@StateDesc,@Type,@TypeDesc,@CreateTime,@LastUpdateTime,@EndTime,@PayTime,@ConsignTime,@InvoiceTitle,@InvoiceContent,@TransportType,@WuliuId,@DiscountFee,@PayFeePoint,@PayFeeTicket,@PayFeeTotal,@PostFee,@TotalCash,@SellerRecvRefund,@BuyerRecvRefund,@GoodsAmount,@PrintNo,@DlyBillStatus,@ShipBillStatus,@ShipStatus,@DlyCorpCode,@DlyCorp,@DlyBillNo,@DlyForm,@ColorMark,@GoodsTitle,@OrderTaker,@Visible,@BuyerEmail,@GoodsMoney,@RefundStatus,@CodFee,@Memo1,@Memo2,@Source,@CodStatus,@CodId,@RegionId)");
                // Same 62 parameters as the locked overload. Both lists must change together to
                // keep the two inserts writing identical columns.
                SQLiteParameter[] parameters = {
                        new SQLiteParameter("@TradeNo", DbType.String,100),
                        new SQLiteParameter("@ShopType", DbType.String,30),
                        new SQLiteParameter("@ShopIdent", DbType.String,255),
                        new SQLiteParameter("@BuyerIdent", DbType.String,50),
                        new SQLiteParameter("@BuyerName", DbType.String,50),
                        new SQLiteParameter("@BuyerRemark", DbType.String),
                        new SQLiteParameter("@ReceiverState", DbType.String),
                        new SQLiteParameter("@ReceiverCity", DbType.String),
                        new SQLiteParameter("@ReceiverDistrict", DbType.String),
                        new SQLiteParameter("@ReceiverAddress", DbType.String,255),
                        new SQLiteParameter("@ReceiverMobile", DbType.String,255),
                        new SQLiteParameter("@ReceiverName", DbType.String,50),
                        new SQLiteParameter("@ReceiverPhone", DbType.String,50),
                        new SQLiteParameter("@ReceiverZip", DbType.String,50),
                        new SQLiteParameter("@ComboInfo", DbType.String,255),
                        new SQLiteParameter("@SellerFlag", DbType.Int64,4),
                        new SQLiteParameter("@SellerRemark", DbType.String),
                        new SQLiteParameter("@TradeRemark", DbType.String),
                        new SQLiteParameter("@State", DbType.String,50),
                        new SQLiteParameter("@StateDesc", DbType.String,255),
                        new SQLiteParameter("@Type", DbType.String,50),
                        new SQLiteParameter("@TypeDesc", DbType.String,100),
                        new SQLiteParameter("@CreateTime", DbType.DateTime),
                        new SQLiteParameter("@LastUpdateTime", DbType.DateTime),
                        new SQLiteParameter("@EndTime", DbType.DateTime),
                        new SQLiteParameter("@PayTime", DbType.DateTime),
                        new SQLiteParameter("@ConsignTime", DbType.DateTime),
                        new SQLiteParameter("@InvoiceTitle", DbType.String,255),
                        new SQLiteParameter("@InvoiceContent", DbType.String),
                        new SQLiteParameter("@TransportType", DbType.String,50),
                        new SQLiteParameter("@WuliuId", DbType.String,50),
                        new SQLiteParameter("@DiscountFee", DbType.Double),
                        new SQLiteParameter("@PayFeePoint", DbType.Double),
                        new SQLiteParameter("@PayFeeTicket", DbType.Double),
                        new SQLiteParameter("@PayFeeTotal", DbType.Double),
                        new SQLiteParameter("@PostFee", DbType.Double),
                        new SQLiteParameter("@TotalCash", DbType.Double),
                        new SQLiteParameter("@SellerRecvRefund", DbType.Double),
                        new SQLiteParameter("@BuyerRecvRefund", DbType.Double),
                        new SQLiteParameter("@GoodsAmount", DbType.Int64,4),
                        new SQLiteParameter("@PrintNo", DbType.String,255),
                        new SQLiteParameter("@DlyBillStatus", DbType.Int64,4),
                        new SQLiteParameter("@ShipBillStatus", DbType.Int64,4),
                        new SQLiteParameter("@ShipStatus", DbType.Int64,4),
                        new SQLiteParameter("@DlyCorpCode", DbType.String,20),
                        new SQLiteParameter("@DlyCorp", DbType.String,50),
                        new SQLiteParameter("@DlyBillNo", DbType.String,50),
                        new SQLiteParameter("@DlyForm", DbType.String,50),
                        new SQLiteParameter("@ColorMark", DbType.Int64),
                        new SQLiteParameter("@GoodsTitle", DbType.String),
                        new SQLiteParameter("@OrderTaker", DbType.String),
                        new SQLiteParameter("@Visible",DbType.Boolean),
                        new SQLiteParameter("@BuyerEmail", DbType.String),
                        new SQLiteParameter("@GoodsMoney",DbType.Double),
                        new SQLiteParameter("@RefundStatus",DbType.Int64),
                        new SQLiteParameter("@CodFee",DbType.Double),
                        new SQLiteParameter("@Memo1",DbType.String),
                        new SQLiteParameter("@Memo2",DbType.String),
                        new SQLiteParameter("@Source",DbType.Int16),
                        new SQLiteParameter("@CodStatus", DbType.String),
                        new SQLiteParameter("@CodId", DbType.String),
                        new SQLiteParameter("@RegionId", DbType.Int64)
                };
                // i++ walks the array in declaration order, so each assignment line must stay in
                // the same position as its parameter above. Inserting a line in one list and not
                // the other shifts every later value onto the wrong name.
                int i = 0;
                parameters[i++].Value = model.TradeNo;
                parameters[i++].Value = model.ShopType;
                parameters[i++].Value = model.ShopIdent;
                parameters[i++].Value = model.BuyerIdent;
                parameters[i++].Value = model.BuyerName;
                parameters[i++].Value = model.BuyerRemark ?? "";
                parameters[i++].Value = model.ReceiverState ?? "";
                parameters[i++].Value = model.ReceiverCity ?? "";
                parameters[i++].Value = model.ReceiverDistrict ?? "";
                parameters[i++].Value = model.ReceiverAddress ?? "";
                parameters[i++].Value = model.ReceiverMobile ?? "";
                parameters[i++].Value = model.ReceiverName ?? "";
                parameters[i++].Value = model.ReceiverPhone ?? "";
                parameters[i++].Value = model.ReceiverZip ?? "";
                parameters[i++].Value = model.ComboInfo ?? "";
                parameters[i++].Value = model.SellerFlag;
                parameters[i++].Value = model.SellerRemark ?? "";
                parameters[i++].Value = model.TradeRemark ?? "";
                parameters[i++].Value = model.State;
                parameters[i++].Value = model.StateDesc ?? "";
                parameters[i++].Value = model.Type ?? "";
                parameters[i++].Value = model.TypeDesc ?? "";
                parameters[i++].Value = model.CreateTime;
                parameters[i++].Value = model.LastUpdateTime;
                parameters[i++].Value = model.EndTime;
                parameters[i++].Value = model.PayTime;
                parameters[i++].Value = model.ConsignTime;
                parameters[i++].Value = model.InvoiceTitle ?? "";
                parameters[i++].Value = model.InvoiceContent ?? "";
                parameters[i++].Value = model.TransportType ?? "";
                parameters[i++].Value = model.WuliuId ?? "";
                parameters[i++].Value = model.DiscountFee;
                parameters[i++].Value = model.PayFeePoint;
                parameters[i++].Value = model.PayFeeTicket;
                parameters[i++].Value = model.PayFeeTotal;
                parameters[i++].Value = model.PostFee;
                parameters[i++].Value = model.TotalCash;
                parameters[i++].Value = model.SellerRecvRefund;
                parameters[i++].Value = model.BuyerRecvRefund;
                parameters[i++].Value = model.GoodsAmount;
                parameters[i++].Value = model.PrintNo ?? "";
                parameters[i++].Value = model.DlyBillStatus;
                parameters[i++].Value = model.ShipBillStatus;
                parameters[i++].Value = model.ShipStatus;
                parameters[i++].Value = model.DlyCorpCode ?? "";
                parameters[i++].Value = model.DlyCorp ?? "";
                parameters[i++].Value = model.DlyBillNo ?? "";
                parameters[i++].Value = model.DlyForm ?? "";
                parameters[i++].Value = model.ColorMark;
                parameters[i++].Value = model.GoodsTitle ?? "";
                parameters[i++].Value = model.OrderTaker ?? "";
                parameters[i++].Value = model.Visible;
                parameters[i++].Value = model.BuyerEmail ?? "";
                parameters[i++].Value = model.GoodsMoney;
                parameters[i++].Value = model.RefundStatus;
                parameters[i++].Value = model.CodFee;
                parameters[i++].Value = model.Memo1 ?? "";
                parameters[i++].Value = model.Memo2 ?? "";
                parameters[i++].Value = model.Source;
                parameters[i++].Value = model.CodStatus;
                parameters[i++].Value = model.CodId ?? "";
                parameters[i++].Value = model.RegionId;

                #endregion

                strSql.Append(";");
                strSql.Append("SELECT last_insert_rowid() FROM Trade limit 1;");

                // The command runs on trans, and so on the transaction's connection.
                // last_insert_rowid() therefore reports this insert and not one made on another
                // connection.
                object obj = SQLiteHelper.ExecuteScalar(trans, CommandType.Text, strSql.ToString(), parameters);
                return Convert.ToInt32(obj);
            }
            catch (Exception error)
            {
                Logger.Error(error.ToString());
                // throw; rethrows the original exception with its stack trace after it has been
                // logged here, so the caller may log the same error again.
                throw;
            }
        }

        /// <summary>
        /// 更新一批数据
        /// </summary>
        public bool Update(List<TradeInfo> list)
        {                  
            // Applies every element in one transaction on a fresh connection. Either all rows are
            // written, or, when any Update call throws, the transaction is disposed without Commit
            // and none are. An empty list commits an empty transaction and returns true.
            try
            {
                // The write lock is taken before the connection opens and released only after it
                // closes. No other locked writer can interleave with the batch.
                using (DbAccess.GetSQLiteWriteLock_MainDB()) //避免其它线程直接访问数据库时响应过慢
                {
                    using (SQLiteConnection conn = new SQLiteConnection(DbAccess.TPPConnString))
                    {
                        conn.Open();
                        // One transaction wraps the whole list, so the per-row updates share one
                        // connection and are committed once at the end.
                        using (SQLiteTransaction tran = conn.BeginTransaction())
                        {
                            // Each element is matched by its TradeId. An element whose TradeId
                            // matches no row changes nothing and does not fail the batch.
                            for (int i = 0; i < list.Count; i++)
                            {
                                // Update(model, trans) logs and rethrows each failure. The first
                                // failing element therefore ends the loop and skips Commit.
                                Update(list[i], tran);
                            }

                            // Commit is reached only when every element was written. A null list
                            // throws on list.Count before this point and lands in the catch.
                            tran.Commit();
                        }
                    }
                    // true means the Commit ran. It says nothing about how many elements matched
                    // an existing row.
                    return true;
                }
            }
            catch (Exception error)
            {
                // Only the message is logged here. For statement failures, the inner Update has
                // already logged the full exception.
                Logger.Error(error.Message);
                return false;
            }
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(TradeInfo model, SQLiteTransaction trans)
		{
            // Overwrites every column of the row whose TradeId equals model.TradeId with the
            // model's values, CreateTime included. The model must be fully populated, typically by
            // a prior read, because any field left unset is written as whatever the model holds.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Trade set ");
            strSql.Append("TradeNo=@TradeNo,");
            strSql.Append("ShopType=@ShopType,");
            strSql.Append("ShopIdent=@ShopIdent,");
            strSql.Append("BuyerIdent=@BuyerIdent,");
            strSql.Append("BuyerName=@BuyerName,");
            strSql.Append("BuyerRemark=@BuyerRemark,");
            strSql.Append("ReceiverState=@ReceiverState,");
            strSql.Append("ReceiverCity=@ReceiverCity,");
            strSql.Append("ReceiverDistrict=@ReceiverDistrict,");
            strSql.Append("ReceiverAddress=@ReceiverAddress,");
            strSql.Append("ReceiverMobile=@ReceiverMobile,");
            strSql.Append("ReceiverName=@ReceiverName,");
            strSql.Append("ReceiverPhone=@ReceiverPhone,");
            strSql.Append("ReceiverZip=@ReceiverZip,");
            strSql.Append("ComboInfo=@ComboInfo,");
            strSql.Append("SellerFlag=@SellerFlag,");
            strSql.Append("SellerRemark=@SellerRemark,");
            strSql.Append("TradeRemark=@TradeRemark,");
            strSql.Append("State=@State,");
            strSql.Append("StateDesc=@StateDesc,");
            strSql.Append("Type=@Type,");
            strSql.Append("TypeDesc=@TypeDesc,");
            strSql.Append("CreateTime=@CreateTime,");
            strSql.Append("LastUpdateTime=@LastUpdateTime,");
            strSql.Append("EndTime=@EndTime,");
            strSql.Append("PayTime=@PayTime,");
            strSql.Append("ConsignTime=@ConsignTime,");
            strSql.Append("InvoiceTitle=@InvoiceTitle,");
            strSql.Append("InvoiceContent=@InvoiceContent,");
            strSql.Append("TransportType=@TransportType,");
            strSql.Append("WuliuId=@WuliuId,");
            strSql.Append("DiscountFee=@DiscountFee,");
            strSql.Append("PayFeePoint=@PayFeePoint,");
            strSql.Append("PayFeeTicket=@PayFeeTicket,");
            strSql.Append("PayFeeTotal=@PayFeeTotal,");
            strSql.Append("PostFee=@PostFee,");
            strSql.Append("TotalCash=@TotalCash,");
            strSql.Append("SellerRecvRefund=@SellerRecvRefund,");
            strSql.Append("BuyerRecvRefund=@BuyerRecvRefund,");
            strSql.Append("GoodsAmount=@GoodsAmount,");
            strSql.Append("PrintNo=@PrintNo,");
            strSql.Append("DlyBillStatus=@DlyBillStatus,");
            strSql.Append("ShipBillStatus=@ShipBillStatus,");
            strSql.Append("ShipStatus=@ShipStatus,");
            strSql.Append("DlyCorpCode=@DlyCorpCode,");
            strSql.Append("DlyCorp=@DlyCorp,");
            strSql.Append("DlyBillNo=@DlyBillNo,");
            strSql.Append("DlyForm=@DlyForm,");
            strSql.Append("ColorMark=@ColorMark,");
            strSql.Append("GoodsTitle=@GoodsTitle,");
            strSql.Append("OrderTaker=@OrderTaker,");
            strSql.Append("Visible=@Visible,");

            strSql.Append("BuyerEmail=@BuyerEmail,");
            strSql.Append("GoodsMoney=@GoodsMoney,");
            strSql.Append("RefundStatus=@RefundStatus,");
            // Bracketed names such as [CodFee] and the bare names above refer to columns in the
            // same way; the brackets only quote the identifier.
            strSql.Append("[CodFee]=@CodFee,");
            strSql.Append("[Memo1]=@Memo1,");
            strSql.Append("[Memo2]=@Memo2,");
            strSql.Append("[Source]=@Source,");
            strSql.Append("[CodStatus]=@CodStatus,");
            strSql.Append("[CodId]=@CodId,");
            // The last SET item has no trailing comma, and the WHERE clause is appended with a
            // leading space. A new column added here needs a comma on the line before it.
            strSql.Append("[RegionId]=@RegionId");

            // The key comes from the last parameter, @TradeId, which is assigned last below.
            strSql.Append(" where TradeId=@TradeId ");
            // 63 entries: the same 62 as the insert, plus @TradeId at the end.
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@TradeNo", DbType.String,100),
					new SQLiteParameter("@ShopType", DbType.String,30),
					new SQLiteParameter("@ShopIdent", DbType.String,255),
					new SQLiteParameter("@BuyerIdent", DbType.String,50),
					new SQLiteParameter("@BuyerName", DbType.String,50),
					new SQLiteParameter("@BuyerRemark", DbType.String),
					new SQLiteParameter("@ReceiverState", DbType.String),
					new SQLiteParameter("@ReceiverCity", DbType.String),
					new SQLiteParameter("@ReceiverDistrict", DbType.String),
					new SQLiteParameter("@ReceiverAddress", DbType.String,255),
					new SQLiteParameter("@ReceiverMobile", DbType.String,255),
					new SQLiteParameter("@ReceiverName", DbType.String,50),
					new SQLiteParameter("@ReceiverPhone", DbType.String,50),
					new SQLiteParameter("@ReceiverZip", DbType.String,50),
					new SQLiteParameter("@ComboInfo", DbType.String,255),
					new SQLiteParameter("@SellerFlag", DbType.Int64,4),
					new SQLiteParameter("@SellerRemark", DbType.String),
					new SQLiteParameter("@TradeRemark", DbType.String),
					new SQLiteParameter("@State", DbType.String,50),
					new SQLiteParameter("@StateDesc", DbType.String,255),
					new SQLiteParameter("@Type", DbType.String,50),
					new SQLiteParameter("@TypeDesc", DbType.String,100),
					new SQLiteParameter("@CreateTime", DbType.DateTime),
					new SQLiteParameter("@LastUpdateTime", DbType.DateTime),
					new SQLiteParameter("@EndTime", DbType.DateTime),
					new SQLiteParameter("@PayTime", DbType.DateTime),
					new SQLiteParameter("@ConsignTime", DbType.DateTime),
					new SQLiteParameter("@InvoiceTitle", DbType.String,255),
					new SQLiteParameter("@InvoiceContent", DbType.String),
					new SQLiteParameter("@TransportType", DbType.String,50),
					new SQLiteParameter("@WuliuId", DbType.String,50),
					new SQLiteParameter("@DiscountFee", DbType.Double),
					new SQLiteParameter("@PayFeePoint", DbType.Double),
					new SQLiteParameter("@PayFeeTicket", DbType.Double),
					new SQLiteParameter("@PayFeeTotal", DbType.Double),
					new SQLiteParameter("@PostFee", DbType.Double),
					new SQLiteParameter("@TotalCash", DbType.Double),
					new SQLiteParameter("@SellerRecvRefund", DbType.Double),
					new SQLiteParameter("@BuyerRecvRefund", DbType.Double),
					new SQLiteParameter("@GoodsAmount", DbType.Int64,4),
					new SQLiteParameter("@PrintNo", DbType.String,255),
					new SQLiteParameter("@DlyBillStatus", DbType.Int64,4),
					new SQLiteParameter("@ShipBillStatus", DbType.Int64,4),
					new SQLiteParameter("@ShipStatus", DbType.Int64,4),
					new SQLiteParameter("@DlyCorpCode", DbType.String,20),
					new SQLiteParameter("@DlyCorp", DbType.String,50),
					new SQLiteParameter("@DlyBillNo", DbType.String,50),
					new SQLiteParameter("@DlyForm", DbType.String,50),
					new SQLiteParameter("@ColorMark", DbType.Int64),
					new SQLiteParameter("@GoodsTitle", DbType.String),
					new SQLiteParameter("@OrderTaker", DbType.String),
                    new SQLiteParameter("@Visible",DbType.Boolean),
                    new SQLiteParameter("@BuyerEmail", DbType.String),
                    new SQLiteParameter("@GoodsMoney",DbType.Double),
                    new SQLiteParameter("@RefundStatus",DbType.Int64),
                    new SQLiteParameter("@CodFee",DbType.Double),
                    new SQLiteParameter("@Memo1",DbType.String),
                    new SQLiteParameter("@Memo2",DbType.String),
                    new SQLiteParameter("@Source",DbType.Int16),
                    new SQLiteParameter("@CodStatus", DbType.String),
                    new SQLiteParameter("@CodId", DbType.String),
                    new SQLiteParameter("@RegionId", DbType.Int64),
					new SQLiteParameter("@TradeId", DbType.Int64)
            };
            // Positions 0 to 61 mirror the insert's order, and position 62 is @TradeId. Every line
            // must stay aligned with its array entry.
            int i = 0;
			parameters[i++].Value = model.TradeNo;
			parameters[i++].Value = model.ShopType;
			parameters[i++].Value = model.ShopIdent;
			parameters[i++].Value = model.BuyerIdent;
			parameters[i++].Value = model.BuyerName;
			parameters[i++].Value = model.BuyerRemark ?? "";
			parameters[i++].Value = model.ReceiverState ?? "";
			parameters[i++].Value = model.ReceiverCity ?? "";
			parameters[i++].Value = model.ReceiverDistrict ?? "";
			parameters[i++].Value = model.ReceiverAddress ?? "";
			parameters[i++].Value = model.ReceiverMobile ?? "";
			parameters[i++].Value = model.ReceiverName ?? "";
			parameters[i++].Value = model.ReceiverPhone ?? "";
			parameters[i++].Value = model.ReceiverZip ?? "";
			parameters[i++].Value = model.ComboInfo ?? "";
			parameters[i++].Value = model.SellerFlag;
			parameters[i++].Value = model.SellerRemark ?? "";
			parameters[i++].Value = model.TradeRemark ?? "";
			parameters[i++].Value = model.State;
			parameters[i++].Value = model.StateDesc ?? "";
			parameters[i++].Value = model.Type ?? "";
			parameters[i++].Value = model.TypeDesc ?? "";
			parameters[i++].Value = model.CreateTime;
			parameters[i++].Value = model.LastUpdateTime;
			parameters[i++].Value = model.EndTime;
			parameters[i++].Value = model.PayTime;
			parameters[i++].Value = model.ConsignTime;
			parameters[i++].Value = model.InvoiceTitle ?? "";
			parameters[i++].Value = model.InvoiceContent ?? "";
			parameters[i++].Value = model.TransportType ?? "";
			parameters[i++].Value = model.WuliuId ?? "";
			parameters[i++].Value = model.DiscountFee;
			parameters[i++].Value = model.PayFeePoint;
			parameters[i++].Value = model.PayFeeTicket;
			parameters[i++].Value = model.PayFeeTotal;
			parameters[i++].Value = model.PostFee;
			parameters[i++].Value = model.TotalCash;
			parameters[i++].Value = model.SellerRecvRefund;
			parameters[i++].Value = model.BuyerRecvRefund;
			parameters[i++].Value = model.GoodsAmount;
			parameters[i++].Value = model.PrintNo ?? "";
			parameters[i++].Value = model.DlyBillStatus;
			parameters[i++].Value = model.ShipBillStatus;
			parameters[i++].Value = model.ShipStatus;
			parameters[i++].Value = model.DlyCorpCode ?? "";
			parameters[i++].Value = model.DlyCorp ?? "";
			parameters[i++].Value = model.DlyBillNo ?? "";
			parameters[i++].Value = model.DlyForm ?? "";
			parameters[i++].Value = model.ColorMark;
			parameters[i++].Value = model.GoodsTitle ?? "";
			parameters[i++].Value = model.OrderTaker ?? "";
            parameters[i++].Value = model.Visible;
            parameters[i++].Value = model.BuyerEmail ?? "";
            parameters[i++].Value = model.GoodsMoney;
            parameters[i++].Value = model.RefundStatus;
            parameters[i++].Value = model.CodFee;
			// Memo1 and Memo2 are assigned here without the ?? "" substitution used in Add, so a
			// null memo is bound as null rather than as an empty string.
			parameters[i++].Value = model.Memo1;
			parameters[i++].Value = model.Memo2;
			parameters[i++].Value = model.Source;
			parameters[i++].Value = model.CodStatus;
			parameters[i++].Value = model.CodId ?? "";
			parameters[i++].Value = model.RegionId;
			// i is 62 here, the index of @TradeId. After this line i equals 63, the array length.
			parameters[i++].Value = model.TradeId;

			try
			{
                // Runs on the caller's transaction. Committing, rolling back and locking are left
                // to the caller, as Update(List) does.
                SQLiteHelper.ExecuteNonQuery(trans, CommandType.Text, strSql.ToString(), parameters);
			}
			catch (Exception error)
			{
                Logger.Error(error.ToString());
                // Rethrowing is what lets Update(List) abandon its whole batch when one row fails.
                throw;
			}
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(TradeInfo model)
		{
			// Performs the same full-row overwrite as the transaction overload, but runs as a
			// single command from the connection string under the write lock. It cannot be
			// combined atomically with other writes; Update(List) and callers with their own
			// transaction use the overload above for that.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Trade set ");
			strSql.Append("TradeNo=@TradeNo,");
			strSql.Append("ShopType=@ShopType,");
			strSql.Append("ShopIdent=@ShopIdent,");
			strSql.Append("BuyerIdent=@BuyerIdent,");
			strSql.Append("BuyerName=@BuyerName,");
			strSql.Append("BuyerRemark=@BuyerRemark,");
			strSql.Append("ReceiverState=@ReceiverState,");
			strSql.Append("ReceiverCity=@ReceiverCity,");
			strSql.Append("ReceiverDistrict=@ReceiverDistrict,");
			strSql.Append("ReceiverAddress=@ReceiverAddress,");
			strSql.Append("ReceiverMobile=@ReceiverMobile,");
			strSql.Append("ReceiverName=@ReceiverName,");
			strSql.Append("ReceiverPhone=@ReceiverPhone,");
			strSql.Append("ReceiverZip=@ReceiverZip,");
			strSql.Append("ComboInfo=@ComboInfo,");
			strSql.Append("SellerFlag=@SellerFlag,");
			strSql.Append("SellerRemark=@SellerRemark,");
			strSql.Append("TradeRemark=@TradeRemark,");
			strSql.Append("State=@State,");
			strSql.Append("StateDesc=@StateDesc,");
			strSql.Append("Type=@Type,");
			strSql.Append("TypeDesc=@TypeDesc,");
			strSql.Append("CreateTime=@CreateTime,");
			strSql.Append("LastUpdateTime=@LastUpdateTime,");
			strSql.Append("EndTime=@EndTime,");
			strSql.Append("PayTime=@PayTime,");
			strSql.Append("ConsignTime=@ConsignTime,");
			strSql.Append("InvoiceTitle=@InvoiceTitle,");
			strSql.Append("InvoiceContent=@InvoiceContent,");
			strSql.Append("TransportType=@TransportType,");
			strSql.Append("WuliuId=@WuliuId,");
			strSql.Append("DiscountFee=@DiscountFee,");
			strSql.Append("PayFeePoint=@PayFeePoint,");
			strSql.Append("PayFeeTicket=@PayFeeTicket,");
			strSql.Append("PayFeeTotal=@PayFeeTotal,");
			strSql.Append("PostFee=@PostFee,");
			strSql.Append("TotalCash=@TotalCash,");
			strSql.Append("SellerRecvRefund=@SellerRecvRefund,");
			strSql.Append("BuyerRecvRefund=@BuyerRecvRefund,");
			strSql.Append("GoodsAmount=@GoodsAmount,");
			strSql.Append("PrintNo=@PrintNo,");
			strSql.Append("DlyBillStatus=@DlyBillStatus,");
			strSql.Append("ShipBillStatus=@ShipBillStatus,");
			strSql.Append("ShipStatus=@ShipStatus,");
			strSql.Append("DlyCorpCode=@DlyCorpCode,");
			strSql.Append("DlyCorp=@DlyCorp,");
			strSql.Append("DlyBillNo=@DlyBillNo,");
			strSql.Append("DlyForm=@DlyForm,");
			strSql.Append("ColorMark=@ColorMark,");
            strSql.Append("GoodsTitle=@GoodsTitle,");
            strSql.Append("OrderTaker=@OrderTaker,");
            strSql.Append("Visible=@Visible,");

            strSql.Append("BuyerEmail=@BuyerEmail,");
            strSql.Append("GoodsMoney=@GoodsMoney,");
            strSql.Append("RefundStatus=@RefundStatus,");
			strSql.Append("[CodFee]=@CodFee,");
            strSql.Append("[Memo1]=@Memo1,");
            strSql.Append("[Memo2]=@Memo2,");
			strSql.Append("[Source]=@Source,");
			strSql.Append("[CodStatus]=@CodStatus,");
			strSql.Append("[CodId]=@CodId,");
			strSql.Append("[RegionId]=@RegionId");

			// Without this clause every row would be overwritten. A model whose TradeId matches no
			// row updates nothing and raises no error.
			strSql.Append(" where TradeId=@TradeId ");
			// The parameter list is identical to the transaction overload, and both must be kept
			// in step.
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@TradeNo", DbType.String,100),
					new SQLiteParameter("@ShopType", DbType.String,30),
					new SQLiteParameter("@ShopIdent", DbType.String,255),
					new SQLiteParameter("@BuyerIdent", DbType.String,50),
					new SQLiteParameter("@BuyerName", DbType.String,50),
					new SQLiteParameter("@BuyerRemark", DbType.String),
					new SQLiteParameter("@ReceiverState", DbType.String),
					new SQLiteParameter("@ReceiverCity", DbType.String),
					new SQLiteParameter("@ReceiverDistrict", DbType.String),
					new SQLiteParameter("@ReceiverAddress", DbType.String,255),
					new SQLiteParameter("@ReceiverMobile", DbType.String,255),
					new SQLiteParameter("@ReceiverName", DbType.String,50),
					new SQLiteParameter("@ReceiverPhone", DbType.String,50),
					new SQLiteParameter("@ReceiverZip", DbType.String,50),
					new SQLiteParameter("@ComboInfo", DbType.String,255),
					new SQLiteParameter("@SellerFlag", DbType.Int64,4),
					new SQLiteParameter("@SellerRemark", DbType.String),
					new SQLiteParameter("@TradeRemark", DbType.String),
					new SQLiteParameter("@State", DbType.String,50),
					new SQLiteParameter("@StateDesc", DbType.String,255),
					new SQLiteParameter("@Type", DbType.String,50),
					new SQLiteParameter("@TypeDesc", DbType.String,100),
					new SQLiteParameter("@CreateTime", DbType.DateTime),
					new SQLiteParameter("@LastUpdateTime", DbType.DateTime),
					new SQLiteParameter("@EndTime", DbType.DateTime),
					new SQLiteParameter("@PayTime", DbType.DateTime),
					new SQLiteParameter("@ConsignTime", DbType.DateTime),
					new SQLiteParameter("@InvoiceTitle", DbType.String,255),
					new SQLiteParameter("@InvoiceContent", DbType.String),
					new SQLiteParameter("@TransportType", DbType.String,50),
					new SQLiteParameter("@WuliuId", DbType.String,50),
					new SQLiteParameter("@DiscountFee", DbType.Double),
					new SQLiteParameter("@PayFeePoint", DbType.Double),
					new SQLiteParameter("@PayFeeTicket", DbType.Double),
					new SQLiteParameter("@PayFeeTotal", DbType.Double),
					new SQLiteParameter("@PostFee", DbType.Double),
					new SQLiteParameter("@TotalCash", DbType.Double),
					new SQLiteParameter("@SellerRecvRefund", DbType.Double),
					new SQLiteParameter("@BuyerRecvRefund", DbType.Double),
					new SQLiteParameter("@GoodsAmount", DbType.Int64,4),
					new SQLiteParameter("@PrintNo", DbType.String,255),
					new SQLiteParameter("@DlyBillStatus", DbType.Int64,4),
					new SQLiteParameter("@ShipBillStatus", DbType.Int64,4),
					new SQLiteParameter("@ShipStatus", DbType.Int64,4),
					new SQLiteParameter("@DlyCorpCode", DbType.String,20),
					new SQLiteParameter("@DlyCorp", DbType.String,50),
					new SQLiteParameter("@DlyBillNo", DbType.String,50),
					new SQLiteParameter("@DlyForm", DbType.String,50),
					new SQLiteParameter("@ColorMark", DbType.Int64),
					new SQLiteParameter("@GoodsTitle", DbType.String),
					new SQLiteParameter("@OrderTaker", DbType.String),
					new SQLiteParameter("@Visible",DbType.Boolean),
                    new SQLiteParameter("@BuyerEmail", DbType.String),
                    new SQLiteParameter("@GoodsMoney",DbType.Double),
					new SQLiteParameter("@RefundStatus",DbType.Int64),
					new SQLiteParameter("@CodFee",DbType.Double),
					new SQLiteParameter("@Memo1",DbType.String),
					new SQLiteParameter("@Memo2",DbType.String),
					new SQLiteParameter("@Source",DbType.Int16),
					new SQLiteParameter("@CodStatus", DbType.String),
					new SQLiteParameter("@CodId", DbType.String),
					new SQLiteParameter("@RegionId", DbType.Int64),
					new SQLiteParameter("@TradeId", DbType.Int64)
            };
            // Positions 0 to 61 follow the insert order, and position 62 is @TradeId.
            int i = 0;
            parameters[i++].Value = model.TradeNo;
            parameters[i++].Value = model.ShopType;
            parameters[i++].Value = model.ShopIdent;
            parameters[i++].Value = model.BuyerIdent;
            parameters[i++].Value = model.BuyerName;
            parameters[i++].Value = model.BuyerRemark ?? "";
            parameters[i++].Value = model.ReceiverState ?? "";
            parameters[i++].Value = model.ReceiverCity ?? "";
            parameters[i++].Value = model.ReceiverDistrict ?? "";
            parameters[i++].Value = model.ReceiverAddress ?? "";
            parameters[i++].Value = model.ReceiverMobile ?? "";
            parameters[i++].Value = model.ReceiverName ?? "";
            parameters[i++].Value = model.ReceiverPhone ?? "";
            parameters[i++].Value = model.ReceiverZip ?? "";
            parameters[i++].Value = model.ComboInfo ?? "";
            parameters[i++].Value = model.SellerFlag;
            parameters[i++].Value = model.SellerRemark ?? "";
            parameters[i++].Value = model.TradeRemark ?? "";
            parameters[i++].Value = model.State;
            parameters[i++].Value = model.StateDesc ?? "";
            parameters[i++].Value = model.Type ?? "";
            parameters[i++].Value = model.TypeDesc ?? "";
            parameters[i++].Value = model.CreateTime;
            parameters[i++].Value = model.LastUpdateTime;
            parameters[i++].Value = model.EndTime;
            parameters[i++].Value = model.PayTime;
            parameters[i++].Value = model.ConsignTime;
            parameters[i++].Value = model.InvoiceTitle ?? "";
            parameters[i++].Value = model.InvoiceContent ?? "";
            parameters[i++].Value = model.TransportType ?? "";
            parameters[i++].Value = model.WuliuId ?? "";
            parameters[i++].Value = model.DiscountFee;
            parameters[i++].Value = model.PayFeePoint;
            parameters[i++].Value = model.PayFeeTicket;
            parameters[i++].Value = model.PayFeeTotal;
            parameters[i++].Value = model.PostFee;
            parameters[i++].Value = model.TotalCash;
            parameters[i++].Value = model.SellerRecvRefund;
            parameters[i++].Value = model.BuyerRecvRefund;
            parameters[i++].Value = model.GoodsAmount;
            parameters[i++].Value = model.PrintNo ?? "";
            parameters[i++].Value = model.DlyBillStatus;
            parameters[i++].Value = model.ShipBillStatus;
            parameters[i++].Value = model.ShipStatus;
            parameters[i++].Value = model.DlyCorpCode ?? "";
            parameters[i++].Value = model.DlyCorp ?? "";
            parameters[i++].Value = model.DlyBillNo ?? "";
            parameters[i++].Value = model.DlyForm ?? "";
            parameters[i++].Value = model.ColorMark;
            parameters[i++].Value = model.GoodsTitle ?? "";
            parameters[i++].Value = model.OrderTaker ?? "";
            parameters[i++].Value = model.Visible;
            parameters[i++].Value = model.BuyerEmail ?? "";
            parameters[i++].Value = model.GoodsMoney;
            parameters[i++].Value = model.RefundStatus;
            parameters[i++].Value = model.CodFee;
			parameters[i++].Value = model.Memo1;
			parameters[i++].Value = model.Memo2;
			parameters[i++].Value = model.Source;
			parameters[i++].Value = model.CodStatus;
			parameters[i++].Value = model.CodId ?? "";
			parameters[i++].Value = model.RegionId;
            parameters[i++].Value = model.TradeId;

            try
            {
                // Failures are logged and rethrown, unlike Add, which returns -1. Callers of this
                // overload need their own try block.
                using (DbAccess.GetSQLiteWriteLock_MainDB()) //避免其它线程直接访问数据库时响应过慢
                {
                    SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
                }
            }
            catch (Exception error)
            {
                Logger.Error(error.ToString());
                throw;
            }
		}

        /// <summary>
        /// 获取交易
        /// </summary>
        public TradeInfo GetByTradeNo(string shopType, string shopIdent, string tradeNo, SQLiteTransaction trans)
        {
            // Looks a trade up by shop type, shop ident and trade number on the caller's
            // transaction, so it also sees rows that transaction has changed but not yet
            // committed. It returns null when no row matches, and only the first row when several
            // do.
            TradeInfo model = null;

            SQLiteParameter[] parameters = { 
                                     new SQLiteParameter("@TradeNo", DbType.String),
                                      new SQLiteParameter("@ShopType", DbType.String),
                                       new SQLiteParameter("@ShopIdent", DbType.String)
            };

            parameters[0].Value = tradeNo;
            parameters[1].Value = shopType;
            parameters[2].Value = shopIdent;

            try
            {
                // Every mapped column is named explicitly because the mapping below reads columns
                // by name. A column missing from this list cannot be read below.
                string strSql = "SELECT TradeId,TradeNo,ShopType,ShopIdent,BuyerIdent,BuyerName,BuyerRemark,ReceiverState,ReceiverCity,"
                    + "ReceiverDistrict,ReceiverAddress,ReceiverMobile,ReceiverName,ReceiverPhone,ReceiverZip,ComboInfo,SellerFlag,"
                    + "SellerRemark,TradeRemark,State,StateDesc,Type,TypeDesc,CreateTime,LastUpdateTime,EndTime,PayTime,ConsignTime,"
                    + "InvoiceTitle,InvoiceContent,TransportType,WuliuId,DiscountFee,PayFeePoint,PayFeeTicket,PayFeeTotal,PostFee,TotalCash,"
                    + "SellerRecvRefund,BuyerRecvRefund,GoodsAmount,PrintNo,DlyBillStatus,ShipBillStatus,ShipStatus,DlyCorpCode,DlyCorp,"
                    + "DlyBillNo,DlyForm,ColorMark,[GoodsTitle],[OrderTaker],[Visible], [BuyerEmail], [GoodsMoney], [RefundStatus], [CodFee], [Memo1], [Memo2],"
                    + " [Source], [CodStatus],[CodId],[RegionId] FROM [Trade] WHERE "
                    + "[TradeNo] = @TradeNo AND [ShopType] = @ShopType AND [ShopIdent] = @ShopIdent";

                // The reader runs on trans, so the caller's transaction must stay open until this
                // method returns.
                using (SQLiteDataReader reader = SQLiteHelper.ExecuteReader(trans, CommandType.Text, strSql, parameters))
                {
                    // Only the first row is read. The query has no ORDER BY, so if duplicates
                    // exist, which one is returned is left to SQLite.
                    if (reader.Read())
                    {
                        // The model is created only after a row is read, which is why model stays
                        // null when nothing matches.
                        model = new TradeInfo();
                        model.TradeNo = SQLiteHelper.GetString(reader, "TradeNo");
                        model.ShopType = SQLiteHelper.GetString(reader, "ShopType");
                        model.ShopIdent = SQLiteHelper.GetString(reader, "ShopIdent");
                        model.BuyerIdent = SQLiteHelper.GetString(reader, "BuyerIdent");
                        model.BuyerName = SQLiteHelper.GetString(reader, "BuyerName");
                        model.BuyerRemark = SQLiteHelper.GetString(reader, "BuyerRemark");
                        model.ReceiverState = SQLiteHelper.GetString(reader, "ReceiverState");
                        model.ReceiverCity = SQLiteHelper.GetString(reader, "ReceiverCity");
                        model.ReceiverDistrict = SQLiteHelper.GetString(reader, "ReceiverDistrict");
                        model.ReceiverAddress = SQLiteHelper.GetString(reader, "ReceiverAddress");
                        model.ReceiverMobile = SQLiteHelper.GetString(reader, "ReceiverMobile");
                        model.ReceiverName = SQLiteHelper.GetString(reader, "ReceiverName");
                        model.ReceiverPhone = SQLiteHelper.GetString(reader, "ReceiverPhone");
                        model.ReceiverZip = SQLiteHelper.GetString(reader, "ReceiverZip");
                        model.ComboInfo = SQLiteHelper.GetString(reader, "ComboInfo");
                        model.SellerFlag = SQLiteHelper.GetInt(reader, "SellerFlag");
                        model.SellerRemark = SQLiteHelper.GetString(reader, "SellerRemark");
                        model.TradeRemark = SQLiteHelper.GetString(reader, "TradeRemark");
                        model.State = SQLiteHelper.GetString(reader, "State");
                        model.StateDesc = SQLiteHelper.GetString(reader, "StateDesc");
                        model.Type = SQLiteHelper.GetString(reader, "Type");
                        model.TypeDesc = SQLiteHelper.GetString(reader, "TypeDesc");
                        // DateTime.MaxValue is passed as the extra argument for every date column.
                        // The same value is used in all three lookups and in GetModel, so a date
                        // loaded by any of them is handled alike.
                        model.CreateTime = SQLiteHelper.GetDateTime(reader, "CreateTime", DateTime.MaxValue);
                        model.LastUpdateTime = SQLiteHelper.GetDateTime(reader, "LastUpdateTime", DateTime.MaxValue);
                        model.EndTime = SQLiteHelper.GetDateTime(reader, "EndTime", DateTime.MaxValue);
                        model.PayTime = SQLiteHelper.GetDateTime(reader, "PayTime", DateTime.MaxValue);
                        model.ConsignTime = SQLiteHelper.GetDateTime(reader, "ConsignTime", DateTime.MaxValue);
                        model.InvoiceTitle = SQLiteHelper.GetString(reader, "InvoiceTitle");
                        model.InvoiceContent = SQLiteHelper.GetString(reader, "InvoiceContent");
                        model.TransportType = SQLiteHelper.GetString(reader, "TransportType");
                        model.WuliuId = SQLiteHelper.GetString(reader, "WuliuId");
                        model.DiscountFee = SQLiteHelper.GetDouble(reader, "DiscountFee");
                        model.PayFeePoint = SQLiteHelper.GetDouble(reader, "PayFeePoint");
                        model.PayFeeTicket = SQLiteHelper.GetDouble(reader, "PayFeeTicket");
                        model.PayFeeTotal = SQLiteHelper.GetDouble(reader, "PayFeeTotal");
                        model.PostFee = SQLiteHelper.GetDouble(reader, "PostFee");
                        model.TotalCash = SQLiteHelper.GetDouble(reader, "TotalCash");
                        model.SellerRecvRefund = SQLiteHelper.GetDouble(reader, "SellerRecvRefund");                       
                        model.BuyerRecvRefund = SQLiteHelper.GetDouble(reader, "BuyerRecvRefund");
                        model.GoodsAmount = SQLiteHelper.GetInt(reader, "GoodsAmount");
                        model.PrintNo = SQLiteHelper.GetString(reader, "PrintNo");
                        model.DlyBillStatus = SQLiteHelper.GetInt(reader, "DlyBillStatus");
                        model.ShipBillStatus = SQLiteHelper.GetInt(reader, "ShipBillStatus");
                        model.ShipStatus = SQLiteHelper.GetInt(reader, "ShipStatus");
                        model.DlyCorpCode = SQLiteHelper.GetString(reader, "DlyCorpCode");
                        model.DlyCorp = SQLiteHelper.GetString(reader, "DlyCorp");
                        model.DlyBillNo = SQLiteHelper.GetString(reader, "DlyBillNo");
                        model.DlyForm = SQLiteHelper.GetString(reader, "DlyForm");
                        model.ColorMark = SQLiteHelper.GetInt(reader, "ColorMark");
                        model.GoodsTitle = SQLiteHelper.GetString(reader, "GoodsTitle");
                        model.OrderTaker = SQLiteHelper.GetString(reader, "OrderTaker");                       
                        // Visible is converted straight from the raw reader value.
                        // Convert.ToBoolean accepts a stored boolean or integer (nonzero is true)
                        // but throws on DBNull; such a throw is logged and rethrown by the catch
                        // below.
                        model.Visible = Convert.ToBoolean(reader["Visible"]);
                        model.BuyerEmail = SQLiteHelper.GetString(reader, "BuyerEmail");

                        model.GoodsMoney = SQLiteHelper.GetDouble(reader, "GoodsMoney");
                        model.RefundStatus = SQLiteHelper.GetInt(reader, "RefundStatus");                                               
						model.CodFee = SQLiteHelper.GetDouble(reader, "CodFee");
						model.Memo1 = SQLiteHelper.GetString(reader, "Memo1");
						model.Memo2 = SQLiteHelper.GetString(reader, "Memo2");
						model.CodFee = SQLiteHelper.GetDouble(reader, "CodFee");
						// Source is read as a 16-bit integer, matching the Int16 parameter used
						// when it is written.
						model.Source = SQLiteHelper.GetInt16(reader,"Source");
						model.CodStatus = SQLiteHelper.GetString(reader, "CodStatus");
						model.CodId = SQLiteHelper.GetString(reader, "CodId");
						// TradeId is included so the returned model can be passed straight to
						// Update, which keys its WHERE clause on it.
						model.TradeId = SQLiteHelper.GetInt(reader, "TradeId");
						model.RegionId = SQLiteHelper.GetInt64(reader, "RegionId");
                    }

                    reader.Close();
                }

                return model;
            }
            catch (Exception error)
            {
                Logger.Error(error.ToString());
                // Errors are logged and rethrown, so a null return from this method means only
                // that no row matched.
                throw error;
            }           
        }

        /// <summary>
        /// 获取交易
        /// </summary>
        public TradeInfo GetByTradeNo(string shopType, string shopIdent, string tradeNo)
        {
            // Runs the same lookup as the transaction overload on a connection built from
            // DbAccess.TPPConnString. It takes no write lock, being a read, and sees only data
            // committed by other connections.
            TradeInfo model = null;

            SQLiteParameter[] parameters = { 
                                     new SQLiteParameter("@TradeNo", DbType.String),
                                      new SQLiteParameter("@ShopType", DbType.String),
                                       new SQLiteParameter("@ShopIdent", DbType.String)
            };

            parameters[0].Value = tradeNo;
            parameters[1].Value = shopType;
            parameters[2].Value = shopIdent;

            try
            {
                // The select list and WHERE clause match the transaction overload; only the
                // connection source differs.
                string strSql = "SELECT TradeId,TradeNo,ShopType,ShopIdent,BuyerIdent,BuyerName,BuyerRemark,ReceiverState,ReceiverCity,"
                    + "ReceiverDistrict,ReceiverAddress,ReceiverMobile,ReceiverName,ReceiverPhone,ReceiverZip,ComboInfo,SellerFlag,"
                    + "SellerRemark,TradeRemark,State,StateDesc,Type,TypeDesc,CreateTime,LastUpdateTime,EndTime,PayTime,ConsignTime,"
                    + "InvoiceTitle,InvoiceContent,TransportType,WuliuId,DiscountFee,PayFeePoint,PayFeeTicket,PayFeeTotal,PostFee,TotalCash,"
                    + "SellerRecvRefund,BuyerRecvRefund,GoodsAmount,PrintNo,DlyBillStatus,ShipBillStatus,ShipStatus,DlyCorpCode,DlyCorp,"
                    + "DlyBillNo,DlyForm,ColorMark,[GoodsTitle],[OrderTaker],[Visible], [BuyerEmail], [GoodsMoney], [RefundStatus], [CodFee], [Memo1], [Memo2],"
                    + " [Source], [CodStatus],[CodId],[RegionId] FROM [Trade] WHERE "
                    + "[TradeNo] = @TradeNo AND [ShopType] = @ShopType AND [ShopIdent] = @ShopIdent";

                using (SQLiteDataReader reader = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, strSql, parameters))
                {
                    if (reader.Read())
                    {
                        model = new TradeInfo();
                        model.TradeNo = SQLiteHelper.GetString(reader, "TradeNo");
                        model.ShopType = SQLiteHelper.GetString(reader, "ShopType");
                        model.ShopIdent = SQLiteHelper.GetString(reader, "ShopIdent");
                        model.BuyerIdent = SQLiteHelper.GetString(reader, "BuyerIdent");
                        model.BuyerName = SQLiteHelper.GetString(reader, "BuyerName");
                        model.BuyerRemark = SQLiteHelper.GetString(reader, "BuyerRemark");
                        model.ReceiverState = SQLiteHelper.GetString(reader, "ReceiverState");
                        model.ReceiverCity = SQLiteHelper.GetString(reader, "ReceiverCity");
                        model.ReceiverDistrict = SQLiteHelper.GetString(reader, "ReceiverDistrict");
                        model.ReceiverAddress = SQLiteHelper.GetString(reader, "ReceiverAddress");
                        model.ReceiverMobile = SQLiteHelper.GetString(reader, "ReceiverMobile");
                        model.ReceiverName = SQLiteHelper.GetString(reader, "ReceiverName");
                        model.ReceiverPhone = SQLiteHelper.GetString(reader, "ReceiverPhone");
                        model.ReceiverZip = SQLiteHelper.GetString(reader, "ReceiverZip");
                        model.ComboInfo = SQLiteHelper.GetString(reader, "ComboInfo");
                        model.SellerFlag = SQLiteHelper.GetInt(reader, "SellerFlag");
                        model.SellerRemark = SQLiteHelper.GetString(reader, "SellerRemark");
                        model.TradeRemark = SQLiteHelper.GetString(reader, "TradeRemark");
                        model.State = SQLiteHelper.GetString(reader, "State");
                        model.StateDesc = SQLiteHelper.GetString(reader, "StateDesc");
                        model.Type = SQLiteHelper.GetString(reader, "Type");
                        model.TypeDesc = SQLiteHelper.GetString(reader, "TypeDesc");
                        model.CreateTime = SQLiteHelper.GetDateTime(reader, "CreateTime", DateTime.MaxValue);
                        model.LastUpdateTime = SQLiteHelper.GetDateTime(reader, "LastUpdateTime", DateTime.MaxValue);
                        model.EndTime = SQLiteHelper.GetDateTime(reader, "EndTime", DateTime.MaxValue);
                        model.PayTime = SQLiteHelper.GetDateTime(reader, "PayTime", DateTime.MaxValue);
                        model.ConsignTime = SQLiteHelper.GetDateTime(reader, "ConsignTime", DateTime.MaxValue);
                        model.InvoiceTitle = SQLiteHelper.GetString(reader, "InvoiceTitle");
                        model.InvoiceContent = SQLiteHelper.GetString(reader, "InvoiceContent");
                        model.TransportType = SQLiteHelper.GetString(reader, "TransportType");
                        model.WuliuId = SQLiteHelper.GetString(reader, "WuliuId");
                        model.DiscountFee = SQLiteHelper.GetDouble(reader, "DiscountFee");
                        model.PayFeePoint = SQLiteHelper.GetDouble(reader, "PayFeePoint");
                        model.PayFeeTicket = SQLiteHelper.GetDouble(reader, "PayFeeTicket");
                        model.PayFeeTotal = SQLiteHelper.GetDouble(reader, "PayFeeTotal");
                        model.PostFee = SQLiteHelper.GetDouble(reader, "PostFee");
                        model.TotalCash = SQLiteHelper.GetDouble(reader, "TotalCash");
                        model.SellerRecvRefund = SQLiteHelper.GetDouble(reader, "SellerRecvRefund");
                        model.BuyerRecvRefund = SQLiteHelper.GetDouble(reader, "BuyerRecvRefund");
                        model.GoodsAmount = SQLiteHelper.GetInt(reader, "GoodsAmount");
                        model.PrintNo = SQLiteHelper.GetString(reader, "PrintNo");
                        model.DlyBillStatus = SQLiteHelper.GetInt(reader, "DlyBillStatus");
                        model.ShipBillStatus = SQLiteHelper.GetInt(reader, "ShipBillStatus");
                        model.ShipStatus = SQLiteHelper.GetInt(reader, "ShipStatus");
                        model.DlyCorpCode = SQLiteHelper.GetString(reader, "DlyCorpCode");
                        model.DlyCorp = SQLiteHelper.GetString(reader, "DlyCorp");
                        model.DlyBillNo = SQLiteHelper.GetString(reader, "DlyBillNo");
                        model.DlyForm = SQLiteHelper.GetString(reader, "DlyForm");
                        model.ColorMark = SQLiteHelper.GetInt(reader, "ColorMark");
                        model.GoodsTitle = SQLiteHelper.GetString(reader, "GoodsTitle");
                        model.OrderTaker = SQLiteHelper.GetString(reader, "OrderTaker");
                        model.Visible = Convert.ToBoolean(reader["Visible"]);
                        model.BuyerEmail = SQLiteHelper.GetString(reader, "BuyerEmail");

                        model.GoodsMoney = SQLiteHelper.GetDouble(reader, "GoodsMoney");
                        model.RefundStatus = SQLiteHelper.GetInt(reader, "RefundStatus");
						model.CodFee = SQLiteHelper.GetDouble(reader, "CodFee");
						model.Memo1 = SQLiteHelper.GetString(reader, "Memo1");
						model.Memo2 = SQLiteHelper.GetString(reader, "Memo2");
						model.CodFee = SQLiteHelper.GetDouble(reader, "CodFee");
						model.Source = SQLiteHelper.GetInt16(reader,"Source");
						model.CodStatus = SQLiteHelper.GetString(reader, "CodStatus");
						model.CodId = SQLiteHelper.GetString(reader, "CodId");
						// TradeId is read so the model can be handed to Update or Delete, both of
						// which key on it.
						model.TradeId = SQLiteHelper.GetInt(reader, "TradeId");
						model.RegionId = SQLiteHelper.GetInt64(reader, "RegionId");
                    }

                    reader.Close();
                }

                return model;
            }
            catch (Exception error)
            {
                Logger.Error(error.ToString());
                throw error;
            }
        }

        /// <summary>
        /// 获取交易
        /// </summary>
        public TradeInfo GetByTradeNo(string shopType, string tradeNo)
        {
            // Matches on trade number and shop type only, ignoring shop ident. If two shops of the
            // same type hold the same trade number, whichever row SQLite yields first is returned.
            TradeInfo model = null;

            SQLiteParameter[] parameters = { 
                    new SQLiteParameter("@TradeNo", DbType.String),
                    new SQLiteParameter("@ShopType", DbType.String)
            };

            parameters[0].Value = tradeNo;
            parameters[1].Value = shopType;

            try
            {
                // The query is the same as the other lookups minus the ShopIdent condition, so the
                // mapping below is unchanged.
                string strSql = "SELECT TradeId,TradeNo,ShopType,ShopIdent,BuyerIdent,BuyerName,BuyerRemark,ReceiverState,ReceiverCity,"
                    + "ReceiverDistrict,ReceiverAddress,ReceiverMobile,ReceiverName,ReceiverPhone,ReceiverZip,ComboInfo,SellerFlag,"
                    + "SellerRemark,TradeRemark,State,StateDesc,Type,TypeDesc,CreateTime,LastUpdateTime,EndTime,PayTime,ConsignTime,"
                    + "InvoiceTitle,InvoiceContent,TransportType,WuliuId,DiscountFee,PayFeePoint,PayFeeTicket,PayFeeTotal,PostFee,TotalCash,"
                    + "SellerRecvRefund,BuyerRecvRefund,GoodsAmount,PrintNo,DlyBillStatus,ShipBillStatus,ShipStatus,DlyCorpCode,DlyCorp,"
                    + "DlyBillNo,DlyForm,ColorMark,[GoodsTitle],[OrderTaker],[Visible], [BuyerEmail], [GoodsMoney], [RefundStatus], [CodFee], [Memo1], [Memo2],"
                    + " [Source], [CodStatus],[CodId],[RegionId] FROM [Trade] WHERE "
                    + "[TradeNo] = @TradeNo AND [ShopType] = @ShopType ";

                using (SQLiteDataReader reader = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, strSql, parameters))
                {
                    // Only the first matching row is used; any further rows with the same trade
                    // number and shop type are ignored.
                    if (reader.Read())
                    {
                        model = new TradeInfo();
                        model.TradeNo = SQLiteHelper.GetString(reader, "TradeNo");
                        model.ShopType = SQLiteHelper.GetString(reader, "ShopType");
                        model.ShopIdent = SQLiteHelper.GetString(reader, "ShopIdent");
                        model.BuyerIdent = SQLiteHelper.GetString(reader, "BuyerIdent");
                        model.BuyerName = SQLiteHelper.GetString(reader, "BuyerName");
                        model.BuyerRemark = SQLiteHelper.GetString(reader, "BuyerRemark");
                        model.ReceiverState = SQLiteHelper.GetString(reader, "ReceiverState");
                        model.ReceiverCity = SQLiteHelper.GetString(reader, "ReceiverCity");
                        model.ReceiverDistrict = SQLiteHelper.GetString(reader, "ReceiverDistrict");
                        model.ReceiverAddress = SQLiteHelper.GetString(reader, "ReceiverAddress");
                        model.ReceiverMobile = SQLiteHelper.GetString(reader, "ReceiverMobile");
                        model.ReceiverName = SQLiteHelper.GetString(reader, "ReceiverName");
                        model.ReceiverPhone = SQLiteHelper.GetString(reader, "ReceiverPhone");
                        model.ReceiverZip = SQLiteHelper.GetString(reader, "ReceiverZip");
                        model.ComboInfo = SQLiteHelper.GetString(reader, "ComboInfo");
                        model.SellerFlag = SQLiteHelper.GetInt(reader, "SellerFlag");
                        model.SellerRemark = SQLiteHelper.GetString(reader, "SellerRemark");
                        model.TradeRemark = SQLiteHelper.GetString(reader, "TradeRemark");
                        model.State = SQLiteHelper.GetString(reader, "State");
                        model.StateDesc = SQLiteHelper.GetString(reader, "StateDesc");
                        model.Type = SQLiteHelper.GetString(reader, "Type");
                        model.TypeDesc = SQLiteHelper.GetString(reader, "TypeDesc");
                        model.CreateTime = SQLiteHelper.GetDateTime(reader, "CreateTime", DateTime.MaxValue);
                        model.LastUpdateTime = SQLiteHelper.GetDateTime(reader, "LastUpdateTime", DateTime.MaxValue);
                        model.EndTime = SQLiteHelper.GetDateTime(reader, "EndTime", DateTime.MaxValue);
                        model.PayTime = SQLiteHelper.GetDateTime(reader, "PayTime", DateTime.MaxValue);
                        model.ConsignTime = SQLiteHelper.GetDateTime(reader, "ConsignTime", DateTime.MaxValue);
                        model.InvoiceTitle = SQLiteHelper.GetString(reader, "InvoiceTitle");
                        model.InvoiceContent = SQLiteHelper.GetString(reader, "InvoiceContent");
                        model.TransportType = SQLiteHelper.GetString(reader, "TransportType");
                        model.WuliuId = SQLiteHelper.GetString(reader, "WuliuId");
                        model.DiscountFee = SQLiteHelper.GetDouble(reader, "DiscountFee");
                        model.PayFeePoint = SQLiteHelper.GetDouble(reader, "PayFeePoint");
                        model.PayFeeTicket = SQLiteHelper.GetDouble(reader, "PayFeeTicket");
                        model.PayFeeTotal = SQLiteHelper.GetDouble(reader, "PayFeeTotal");
                        model.PostFee = SQLiteHelper.GetDouble(reader, "PostFee");
                        model.TotalCash = SQLiteHelper.GetDouble(reader, "TotalCash");
                        model.SellerRecvRefund = SQLiteHelper.GetDouble(reader, "SellerRecvRefund");
                        model.BuyerRecvRefund = SQLiteHelper.GetDouble(reader, "BuyerRecvRefund");
                        model.GoodsAmount = SQLiteHelper.GetInt(reader, "GoodsAmount");
                        model.PrintNo = SQLiteHelper.GetString(reader, "PrintNo");
                        model.DlyBillStatus = SQLiteHelper.GetInt(reader, "DlyBillStatus");
                        model.ShipBillStatus = SQLiteHelper.GetInt(reader, "ShipBillStatus");
                        model.ShipStatus = SQLiteHelper.GetInt(reader, "ShipStatus");
                        model.DlyCorpCode = SQLiteHelper.GetString(reader, "DlyCorpCode");
                        model.DlyCorp = SQLiteHelper.GetString(reader, "DlyCorp");
                        model.DlyBillNo = SQLiteHelper.GetString(reader, "DlyBillNo");
                        model.DlyForm = SQLiteHelper.GetString(reader, "DlyForm");
                        model.ColorMark = SQLiteHelper.GetInt(reader, "ColorMark");
                        model.GoodsTitle = SQLiteHelper.GetString(reader, "GoodsTitle");
                        model.OrderTaker = SQLiteHelper.GetString(reader, "OrderTaker");
                        model.Visible = Convert.ToBoolean(reader["Visible"]);
                        model.BuyerEmail = SQLiteHelper.GetString(reader, "BuyerEmail");

                        model.GoodsMoney = SQLiteHelper.GetDouble(reader, "GoodsMoney");
                        model.RefundStatus = SQLiteHelper.GetInt(reader, "RefundStatus");
						model.CodFee = SQLiteHelper.GetDouble(reader, "CodFee");
						model.Memo1 = SQLiteHelper.GetString(reader, "Memo1");
						model.Memo2 = SQLiteHelper.GetString(reader, "Memo2");
						model.CodFee = SQLiteHelper.GetDouble(reader, "CodFee");
						model.Source = SQLiteHelper.GetInt16(reader,"Source");
						model.CodStatus = SQLiteHelper.GetString(reader, "CodStatus");
						model.CodId = SQLiteHelper.GetString(reader, "CodId");
						model.TradeId = SQLiteHelper.GetInt(reader, "TradeId");
						model.RegionId = SQLiteHelper.GetInt64(reader, "RegionId");
                    }

                    reader.Close();
                }

                return model;
            }
            catch (Exception error)
            {
                Logger.Error(error.ToString());
                throw error;
            }
        }

        /// <summary>
        /// 删除交易
        /// </summary>
        public int Delete(int tradeId, SQLiteTransaction trans)
        {
            // Removes a trade and its Order rows inside the caller's transaction, orders first, so
            // no Order row is left pointing at a missing trade. It returns 1 even when no row had
            // that id, because affected-row counts are not checked.
            try
            {
                // tradeId is an int, so concatenating it yields only digits and an optional minus
                // sign. The Order table name is bracketed because ORDER is a reserved word in SQL.
                string strSql = "Delete From [Order] where TradeId = " + tradeId;
                SQLiteHelper.ExecuteNonQuery(trans, CommandType.Text, strSql);

                strSql = "DELETE from [Trade] where TradeId = " + tradeId;
                SQLiteHelper.ExecuteNonQuery(trans, CommandType.Text, strSql);

                return 1;
            }
            catch (Exception error)
            {
                // On failure this method rolls back the caller's transaction itself and returns -1
                // instead of throwing. After -1, the caller must not commit or run further
                // commands on that transaction.
                trans.Rollback();
                Logger.Error(error.Message);
                return -1;
            }            
        }

        /// <summary>
        /// 删除交易
        /// </summary>
        public int Delete(int tradeId )
        {
            // Standalone version with its own connection and transaction. Both deletes commit
            // together, or, if either throws before Commit, the disposed transaction discards
            // both.
            try
			{
                using (DbAccess.GetSQLiteWriteLock_MainDB()) //避免其它线程直接访问数据库时响应过慢
                {
                    using (SQLiteConnection conn = new SQLiteConnection(DbAccess.TPPConnString))
                    {
                        conn.Open();

                        using (SQLiteTransaction tran = conn.BeginTransaction())
                        {
                            // Orders are deleted before the trade within the same transaction, so
                            // the pair is applied as one unit.
                            SQLiteHelper.ExecuteNonQuery(tran, CommandType.Text, "Delete From [Order] where TradeId = " + tradeId);
                            SQLiteHelper.ExecuteNonQuery(tran, CommandType.Text, "DELETE from [Trade] where TradeId = " + tradeId);

                            tran.Commit();
                        }
                    }

                    // Returns 1 whether or not the id existed. -1 means an exception was caught
                    // and logged.
                    return 1;
                }
			}
			catch (Exception error)
			{
                Logger.Error(error.Message);
                return -1;
			}
        }

        /// <summary>
        /// 批量删除交易
        /// </summary>
        public bool Delete(int[] tradeIds)
        {
            // Ids are deleted in batches of pack, each batch in its own transaction. A batch is
            // committed when the next one starts, and the last one after the loop. With 1200 ids,
            // commits happen at i = 500 (ids 0 to 499), at i = 1000 (500 to 999) and after the
            // loop (1000 to 1199).
            int pack = 500;

            // The lock is taken outside the try, so a failure to obtain it propagates to the
            // caller instead of becoming false. It is held across all batches.
            using (DbAccess.GetSQLiteWriteLock_MainDB()) //避免其它线程直接访问数据库时响应过慢
            {
                try
                {
                    using (SQLiteConnection conn = new SQLiteConnection(DbAccess.TPPConnString))
                    {
                        // tran starts as null and is first assigned at i = 0. With an empty array
                        // the loop never runs, so the Commit after the loop throws on null, is
                        // caught, and the method returns false.
                        SQLiteTransaction tran = null;

                        conn.Open();

                        for (int i = 0; i < tradeIds.Length; i++)
                        {
                            // The i > 0 test prevents a commit before the first transaction
                            // exists. i % pack == 0 is true at 500, 1000 and so on, closing the
                            // previous batch.
                            if (i > 0 && i % pack == 0)
                            {
                                //保存已处理的数据
                                tran.Commit();
                            }

                            // This test runs after the commit above, so a new transaction opens
                            // for each batch, including the first at i = 0.
                            if (i % pack == 0)
                            {
                                tran = conn.BeginTransaction();
                            }

                            SQLiteHelper.ExecuteNonQuery(tran, CommandType.Text, "Delete From [Order] where TradeId = " + tradeIds[i]);
                            // For each id, orders go before the trade. An id with no rows deletes
                            // nothing and does not stop the batch.
                            SQLiteHelper.ExecuteNonQuery(tran, CommandType.Text, "DELETE from [Trade] where TradeId = " + tradeIds[i]);
                        }

                        //保存剩余数据
                        tran.Commit();

                        return true;
                    }
                }
                catch (Exception error)
                {
                    // If a statement fails partway, batches already committed stay deleted and the
                    // current batch is not committed. The method returns false, so the caller
                    // cannot tell how many ids were removed.
                    Logger.Error(error.Message);
                    return false;
                }
            }
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Garroren.Model.TradeInfo GetModel(int TradeId)
		{
			
			// Loads a trade by TradeId through a DataSet instead of a reader, converting most
			// columns from their string form. It returns null both when the id is not found and
			// when the query or any conversion fails, so null alone does not say which.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("SELECT TradeId,TradeNo,ShopType,ShopIdent,BuyerIdent,BuyerName,BuyerRemark,ReceiverState,ReceiverCity,ReceiverDistrict,ReceiverAddress,ReceiverMobile,ReceiverName,ReceiverPhone,ReceiverZip,ComboInfo,SellerFlag,SellerRemark,TradeRemark,State,StateDesc,Type,TypeDesc,CreateTime,LastUpdateTime,EndTime,PayTime,ConsignTime,InvoiceTitle,InvoiceContent,TransportType,WuliuId,DiscountFee,PayFeePoint,PayFeeTicket,PayFeeTotal,PostFee,TotalCash,SellerRecvRefund,BuyerRecvRefund,GoodsAmount,PrintNo,DlyBillStatus,ShipBillStatus,ShipStatus,DlyCorpCode,DlyCorp,DlyBillNo,DlyForm,ColorMark,[GoodsTitle],[OrderTaker],[Visible], [BuyerEmail], [GoodsMoney], [RefundStatus], [CodFee], [Memo1], [Memo2], [Source], [CodStatus],[CodId],[RegionId] FROM Trade  ");
			strSql.Append(" where TradeId=@TradeId ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@TradeId", DbType.Int64)			};
			parameters[0].Value = TradeId;

			try
			{
				// The model is created before the query but returned only when a row is found.
				Garroren.Model.TradeInfo model=new Garroren.Model.TradeInfo();
				// ExecuteDataset loads the result into memory, and ds.Tables[0] is the table
				// holding the selected row.
				DataSet ds=SQLiteHelper.ExecuteDataset(DbAccess.TPPConnString,CommandType.Text, strSql.ToString(),parameters);

				// Only the first row is used. TradeId selects at most one row when it is the
				// table's key.
				if(ds.Tables[0].Rows.Count>0)
				{
					// A column guarded by a != "" test keeps the model's default when its value is
					// NULL, because DBNull.ToString() returns an empty string.
					if(ds.Tables[0].Rows[0]["TradeId"].ToString()!="")
					{
						model.TradeId=int.Parse(ds.Tables[0].Rows[0]["TradeId"].ToString());
					}
					// Text columns use ToString(), so a NULL becomes an empty string rather than
					// null.
					model.TradeNo=ds.Tables[0].Rows[0]["TradeNo"].ToString();
					model.ShopType=ds.Tables[0].Rows[0]["ShopType"].ToString();
					model.ShopIdent=ds.Tables[0].Rows[0]["ShopIdent"].ToString();
					model.BuyerIdent=ds.Tables[0].Rows[0]["BuyerIdent"].ToString();
					model.BuyerName=ds.Tables[0].Rows[0]["BuyerName"].ToString();
					model.BuyerRemark=ds.Tables[0].Rows[0]["BuyerRemark"].ToString();
					model.ReceiverState=ds.Tables[0].Rows[0]["ReceiverState"].ToString();
					model.ReceiverCity=ds.Tables[0].Rows[0]["ReceiverCity"].ToString();
					model.ReceiverDistrict=ds.Tables[0].Rows[0]["ReceiverDistrict"].ToString();
					model.ReceiverAddress=ds.Tables[0].Rows[0]["ReceiverAddress"].ToString();
					model.ReceiverMobile=ds.Tables[0].Rows[0]["ReceiverMobile"].ToString();
					model.ReceiverName=ds.Tables[0].Rows[0]["ReceiverName"].ToString();
					model.ReceiverPhone=ds.Tables[0].Rows[0]["ReceiverPhone"].ToString();
					model.ReceiverZip=ds.Tables[0].Rows[0]["ReceiverZip"].ToString();
					model.ComboInfo=ds.Tables[0].Rows[0]["ComboInfo"].ToString();
					if(ds.Tables[0].Rows[0]["SellerFlag"].ToString()!="")
					{
						model.SellerFlag=int.Parse(ds.Tables[0].Rows[0]["SellerFlag"].ToString());
					}
					model.SellerRemark=ds.Tables[0].Rows[0]["SellerRemark"].ToString();
					model.TradeRemark=ds.Tables[0].Rows[0]["TradeRemark"].ToString();
					model.State=ds.Tables[0].Rows[0]["State"].ToString();
					model.StateDesc=ds.Tables[0].Rows[0]["StateDesc"].ToString();
					model.Type=ds.Tables[0].Rows[0]["Type"].ToString();
					model.TypeDesc=ds.Tables[0].Rows[0]["TypeDesc"].ToString();
					model.CreateTime = SQLiteHelper.GetDateTime(ds.Tables[0].Rows[0], "CreateTime", DateTime.MaxValue);
					model.LastUpdateTime = SQLiteHelper.GetDateTime(ds.Tables[0].Rows[0], "LastUpdateTime", DateTime.MaxValue);
					model.EndTime = SQLiteHelper.GetDateTime(ds.Tables[0].Rows[0], "EndTime", DateTime.MaxValue);
					model.PayTime = SQLiteHelper.GetDateTime(ds.Tables[0].Rows[0], "PayTime", DateTime.MaxValue);
					model.ConsignTime = SQLiteHelper.GetDateTime(ds.Tables[0].Rows[0], "ConsignTime", DateTime.MaxValue);
					model.InvoiceTitle=ds.Tables[0].Rows[0]["InvoiceTitle"].ToString();
					model.InvoiceContent=ds.Tables[0].Rows[0]["InvoiceContent"].ToString();
					model.TransportType=ds.Tables[0].Rows[0]["TransportType"].ToString();
					model.WuliuId=ds.Tables[0].Rows[0]["WuliuId"].ToString();
					model.DiscountFee = Convert.ToDouble(ds.Tables[0].Rows[0]["DiscountFee"].ToString());
					model.PayFeePoint = Convert.ToDouble(ds.Tables[0].Rows[0]["PayFeePoint"].ToString());
					model.PayFeeTicket = Convert.ToDouble(ds.Tables[0].Rows[0]["PayFeeTicket"].ToString());
					model.PayFeeTotal = Convert.ToDouble(ds.Tables[0].Rows[0]["PayFeeTotal"].ToString());
					model.PostFee = Convert.ToDouble(ds.Tables[0].Rows[0]["PostFee"].ToString());
					model.TotalCash = Convert.ToDouble(ds.Tables[0].Rows[0]["TotalCash"].ToString());
					model.SellerRecvRefund = Convert.ToDouble(ds.Tables[0].Rows[0]["SellerRecvRefund"].ToString());
					// BuyerRecvRefund does have the guard, so a NULL there leaves the model's
					// default instead of failing the load.
					if(ds.Tables[0].Rows[0]["BuyerRecvRefund"].ToString()!="")
					{
						model.BuyerRecvRefund=double.Parse(ds.Tables[0].Rows[0]["BuyerRecvRefund"].ToString());
					}
					if(ds.Tables[0].Rows[0]["GoodsAmount"].ToString()!="")
					{
						model.GoodsAmount=int.Parse(ds.Tables[0].Rows[0]["GoodsAmount"].ToString());
					}
					model.PrintNo=ds.Tables[0].Rows[0]["PrintNo"].ToString();
					if(ds.Tables[0].Rows[0]["DlyBillStatus"].ToString()!="")
					{
						model.DlyBillStatus=int.Parse(ds.Tables[0].Rows[0]["DlyBillStatus"].ToString());
					}
					if(ds.Tables[0].Rows[0]["ShipBillStatus"].ToString()!="")
					{
						model.ShipBillStatus=int.Parse(ds.Tables[0].Rows[0]["ShipBillStatus"].ToString());
					}
					if(ds.Tables[0].Rows[0]["ShipStatus"].ToString()!="")
					{
						model.ShipStatus=int.Parse(ds.Tables[0].Rows[0]["ShipStatus"].ToString());
					}
					model.DlyCorpCode=ds.Tables[0].Rows[0]["DlyCorpCode"].ToString();
					model.DlyCorp=ds.Tables[0].Rows[0]["DlyCorp"].ToString();
					model.DlyBillNo=ds.Tables[0].Rows[0]["DlyBillNo"].ToString();
					model.DlyForm=ds.Tables[0].Rows[0]["DlyForm"].ToString();
					if(ds.Tables[0].Rows[0]["ColorMark"].ToString()!="")
					{
						model.ColorMark=int.Parse(ds.Tables[0].Rows[0]["ColorMark"].ToString());
					}
					model.GoodsTitle = SQLiteHelper.GetString(ds.Tables[0].Rows[0], "GoodsTitle");
					model.OrderTaker = SQLiteHelper.GetString(ds.Tables[0].Rows[0], "OrderTaker");
					// Visible is converted from the raw row value. A NULL there throws and makes
					// the method return null.
					model.Visible = Convert.ToBoolean(ds.Tables[0].Rows[0]["Visible"]);
					model.BuyerEmail = SQLiteHelper.GetString(ds.Tables[0].Rows[0], "BuyerEmail");
					// GoodsMoney and RefundStatus are compared with DBNull.Value directly, which
					// has the same effect as the empty-string guards above.
					if (ds.Tables[0].Rows[0]["GoodsMoney"] != DBNull.Value)
						model.GoodsMoney = Convert.ToDouble(ds.Tables[0].Rows[0]["GoodsMoney"].ToString());
					if(ds.Tables[0].Rows[0]["RefundStatus"]!=DBNull.Value)
						model.RefundStatus = Convert.ToInt32(ds.Tables[0].Rows[0]["RefundStatus"].ToString());
					// The remaining columns go through SQLiteHelper's DataRow accessors, the same
					// helper family the reader-based lookups use.
					model.CodFee = SQLiteHelper.GetDouble(ds.Tables[0].Rows[0], "CodFee");
					model.Memo1 = SQLiteHelper.GetString(ds.Tables[0].Rows[0], "Memo1");
					model.Memo2 = SQLiteHelper.GetString(ds.Tables[0].Rows[0], "Memo2");
					model.Source = SQLiteHelper.GetInt16(ds.Tables[0].Rows[0],"Source");
					model.CodStatus = SQLiteHelper.GetString(ds.Tables[0].Rows[0], "CodStatus");
					model.CodId = SQLiteHelper.GetString(ds.Tables[0].Rows[0], "CodId");
					model.RegionId = SQLiteHelper.GetInt64(ds.Tables[0].Rows[0], "RegionId");

					return model;
				}
				else
				{
					return null;
				}
			}
			catch (Exception error)
			{
				// Only the message is logged, and null is returned, the same result as a missing
				// id.
				Logger.Error(error.Message);
				return null;
			}
		}

        /// <summary>
        /// 获取交易及其订单，返回DataSet对象
        /// </summary>
        /// <param name="strWhere">WHERE条件</param>
        /// <param name="isContainOrders">是否包含订单</param>
        /// <returns>DataSet</returns>
        public DataSet GetList(string strWhere, bool isContainOrders)
        {
            // Builds a DataSet holding a Trade table, an Order table and, per trade, a
            // SendSMSTimes count of type-1 SMS sends. strWhere is inserted into the SQL text as
            // written, so it must be valid SQLite WHERE syntax over Trade's columns and
            // SendSMSTimes.
            DataTable tradeTable = new DataTable();
            // orderTable stays an empty, unnamed table unless isContainOrders is true.
            DataTable orderTable = new DataTable();            
            // ts holds the SMS send links. It stays an empty table when no trades are found, which
            // makes the counting step below skip.
            DataTable ts = new DataTable();
            DataSet ds = new DataSet();

            // The derived table TTT adds a constant SendSMSTimes column of 0, so the column exists
            // in tradeTable and can be overwritten in memory later. Wrapping Trade this way also
            // lets strWhere refer to that column by name.
            string tsql = "SELECT * FROM (\r\n                SELECT T.*, 0 AS [SendSMSTimes] FROM [Trade] T \r\n                ) TTT";

            //真实的交易
            if (!string.IsNullOrEmpty(strWhere))
            {
                // AND binds tighter than OR, so a strWhere with OR at its top level needs its own
                // parentheses. Otherwise [Visible] = 1 restricts only its last branch: "A OR B"
                // becomes "A OR (B AND [Visible] = 1)".
                tsql += " where " + strWhere + " And  [Visible] =  1";
            }
            else
            {
                // With no condition, every visible trade is returned. Rows hidden by
                // CleanWorkingTrades (Visible = 0) appear in neither branch.
                tsql += " where [Visible] =  1";
            }

            try
            {
                // One connection object serves all three queries; it is not opened in this method.
                using (SQLiteConnection conn = new SQLiteConnection(DbAccess.TPPConnString)) 
                {
                    // Rows are sorted by shop type, then buyer, so a buyer's trades within one
                    // shop type come out next to each other.
                    string strSql = tsql + " ORDER BY [ShopType], [BuyerIdent]";

                    tradeTable = SQLiteHelper.ExecuteDataTable(conn, CommandType.Text, strSql);
                    // Naming the table lets callers reach it as ds.Tables["Trade"]; the name is
                    // kept by Copy() below.
                    tradeTable.TableName = "Trade";

                    //订单列表
                    if (isContainOrders)
                    {
                        // The orders query reuses tsql, with its strWhere and visibility filter,
                        // as a subquery. The Order table therefore holds exactly the orders of the
                        // trades in tradeTable. The ORDER BY is left off because the subquery does
                        // not need it.
                        string sql1 = string.Format("SELECT O.* FROM [Order] O INNER JOIN \r\n(\r\n{0}\r\n) T2 ON T2.[TradeId] = O.[TradeId]\r\n", tsql);

                        orderTable = SQLiteHelper.ExecuteDataTable(conn, CommandType.Text, sql1);
                        orderTable.TableName = "Order";
                    }

                    // The SMS links are fetched only when there is at least one trade, since with
                    // none there is nothing to count.
                    if (tradeTable.Rows.Count > 0)
                    {
                        //短信已发送次数
                        strSql = "SELECT A.[ShopType], A.[ShopIdent], A.[TradeNo], A.[SendId] FROM [SMSentTrade] A INNER JOIN [SMSent] B ON A.[SendId] = B.[SendId] WHERE B.[Type] = 1";
                        // This reads every type-1 send link in the database, not just those of the
                        // returned trades. Matching to trades is done in memory below.
                        ts = SQLiteHelper.ExecuteDataTable(conn, CommandType.Text, strSql);
                    }
                }
                
                if (tradeTable.Rows.Count > 0 && ts.Rows.Count > 0)
                {
                    // For each trade, DataTable.Select returns the link rows with the same
                    // ShopType, ShopIdent and TradeNo, and their count is stored. A trade that
                    // appears in three type-1 sends gets SendSMSTimes = 3; a trade with no match
                    // gets 0, the same as the SQL default.
                    foreach (DataRow row in tradeTable.Rows)
                    {
                        // Single quotes are doubled because the filter is a DataTable expression
                        // with quoted string literals. A trade number O'1 becomes 'O''1' in the
                        // filter.
                        row["SendSMSTimes"] = ts.Select(string.Format("[ShopType] = '{0}' AND [ShopIdent] = '{1}' AND [TradeNo] = '{2}'", Garroren.Utility.SQLiteHelper.GetString(row, "ShopType").Replace("'", "''"), Garroren.Utility.SQLiteHelper.GetString(row, "ShopIdent").Replace("'", "''"), Garroren.Utility.SQLiteHelper.GetString(row, "TradeNo").Replace("'", "''"))).Length;
                    }
                }

                // Copies are added to ds, always in the order Trade, then Order. On success
                // ds.Tables[1] exists even when isContainOrders is false, as an empty table.
                ds.Tables.Add(tradeTable.Copy());
                ds.Tables.Add(orderTable.Copy());

                return ds;
            }
            catch (Exception error)
            {
                Logger.Error(error.Message);

                // On failure the returned DataSet has no tables at all, unlike the two-table
                // result of a success. Callers must check Tables.Count before indexing.
                return new DataSet();
            }
        }

        /// <summary>
        /// 获取当前数据库的交易数
        /// </summary>
        /// <returns></returns>
        public int GetTradeCount()
        {
            // Counts every Trade row, hidden rows with Visible = 0 included, unlike GetList, which
            // returns only visible rows.
            string strSql = "SELECT COUNT(*) AS [TradeCount] FROM [Trade]";

            try
            {
                object obj = SQLiteHelper.ExecuteScalar(DbAccess.TPPConnString, CommandType.Text, strSql.ToString());

                // COUNT(*) returns a 64-bit integer, which Convert.ToInt32 narrows to an int.
                return Convert.ToInt32(obj);
            }
            catch (Exception error)
            {
                Logger.Error(error.Message);

                // Any error is logged and reported as 0, which callers cannot tell apart from an
                // empty table.
                return 0;
            }
        }

        /// <summary>
        /// 清理垃圾交易
        /// </summary>
        /// <param name="isClear">是否清除未处理的交易</param>
        public void CleanWorkingTrades(bool isClear)
        {
            // Runs one cleanup transaction over the main database. It optionally drops unfinished
            // trades, refreshes the history copies of finished or old trades, then deletes
            // finished, closed and old trades with their orders, plus old check logs and SMS
            // sends. Either every step commits, or, if one throws, the transaction is disposed
            // uncommitted and the error is only logged.
            string strSql = string.Empty;
            DateTime now = DateTime.Now;
            // The 90-day cutoff counts back from the current local date and time, not from
            // midnight, unlike the SMS cutoff below, which starts from DateTime.Today.
            DateTime days90 = now.AddDays(-90);
            // The cutoff is compared as text with CreateTime in the SQL. "CreateTime < cutoff"
            // orders correctly only when CreateTime is stored in this same zero-padded "yyyy-MM-dd
            // HH:mm:ss" form, where text order equals time order.
            string endTime90 = days90.ToString("yyyy-MM-dd HH:mm:ss");

            try
            {
                // The write lock is held for the whole cleanup, so no other locked writer runs
                // while trades are archived and removed.
                using (DbAccess.GetSQLiteWriteLock_MainDB()) //避免其它线程直接访问数据库时响应过慢
                {
                    using (SQLiteConnection conn = new SQLiteConnection(DbAccess.TPPConnString))
                    {
                        conn.Open();

                        using (SQLiteTransaction tran = conn.BeginTransaction())
                        {
                            //清理未发货的交易
                            if (isClear)
                            {
                                // Visible, unshipped Source 0 trades with DlyBillStatus or
                                // ShipBillStatus equal to 1 are hidden, not deleted. Setting
                                // Visible to 0 takes them out of the Visible = 1 set that the next
                                // two deletes target, so this step must stay first.
                                strSql = "UPDATE [Trade] SET [Visible] = 0 WHERE [Visible] = 1 AND [ShipStatus] = 0 AND ([DlyBillStatus] = 1 OR [ShipBillStatus] = 1) AND [Source] = 0";
                                SQLiteHelper.ExecuteNonQuery(tran, CommandType.Text, strSql);

                                // Orders of the remaining visible, unshipped Source 0 trades are
                                // deleted before the trades. This subquery finds them through the
                                // Trade rows that the next statement removes.
                                strSql = "DELETE from [Order] where [TradeId] in (select [TradeId] from [Trade] where [Visible] = 1 AND [ShipStatus] = 0 AND [Source] = 0)";
                                SQLiteHelper.ExecuteNonQuery(tran, CommandType.Text, strSql);

                                strSql = "DELETE from [Trade] where [Visible] = 1 AND [ShipStatus] = 0 AND [Source] = 0";
                                // A visible, unshipped Source 0 trade with DlyBillStatus 0 and
                                // ShipBillStatus 0 is deleted here. One with DlyBillStatus 1 was
                                // hidden by the first step and survives.
                                SQLiteHelper.ExecuteNonQuery(tran, CommandType.Text, strSql);

                                // Any Order row whose TradeId has no Trade row is deleted. The
                                // LEFT JOIN leaves T.TradeId NULL exactly for those orphans.
                                strSql = "DELETE FROM [Order] WHERE [OrderId] IN (\r\nSELECT O.[OrderId] FROM [Order] O LEFT JOIN [Trade] T ON O.[TradeId] = T.[TradeId]\r\nWHERE T.[TradeId] IS NULL);";
                                SQLiteHelper.ExecuteNonQuery(tran, CommandType.Text, strSql);
                            }

                            //清理历史订单交易备份
                            strSql = "DELETE FROM [OrderHistory] WHERE [TradeId] IN\r\n            (SELECT A.[TradeId] FROM [TradeHistory] A INNER JOIN [Trade] B ON A.[TradeNo] = B.[TradeNo] AND A.[ShopType] = B.[ShopType]";
                            // A trade qualifies for archiving when its Source is 0 and it is in
                            // one of the two finished states or was created before the cutoff; the
                            // parentheses make Source = 0 apply to all three alternatives. History
                            // orders of matching history trades are deleted first, because the
                            // subquery reaches them through TradeHistory rows that the next
                            // statement deletes.
                            strSql += string.Format(" WHERE (B.[State] = 'TRADE_FINISHED' OR B.[State] = 'DS_DEAL_END_NORMAL' OR B.[CreateTime] < '{0}') AND B.[Source] = 0)", endTime90);
                            SQLiteHelper.ExecuteNonQuery(tran, CommandType.Text, strSql);

                            // History trades are matched by TradeNo alone, without ShopType, so a
                            // history row with the same trade number from another shop type is
                            // removed too. Deleting before re-inserting keeps a trade archived on
                            // an earlier run from being copied twice.
                            strSql = "DELETE FROM [TradeHistory] WHERE [TradeNo] IN\r\n            (SELECT [TradeNo] FROM [Trade]";
                            strSql += string.Format(" WHERE ([State] = 'TRADE_FINISHED' OR [State] = 'DS_DEAL_END_NORMAL' OR [CreateTime] < '{0}') AND [Source] = 0)", endTime90);
                            SQLiteHelper.ExecuteNonQuery(tran, CommandType.Text, strSql);

                            // The qualifying trades are copied into TradeHistory with their
                            // TradeId, so the OrderHistory rows copied next still point at their
                            // trade.
                            strSql = "INSERT INTO [TradeHistory] (TradeId,TradeNo,ShopType,ShopIdent,BuyerIdent,BuyerName,BuyerRemark,BuyerEmail,ReceiverState,ReceiverCity,ReceiverDistrict,ReceiverAddress,ReceiverMobile,ReceiverName,ReceiverPhone,ReceiverZip,ComboInfo,SellerFlag,SellerRemark,TradeRemark,[State],StateDesc,[Type],TypeDesc,[CreateTime],[LastUpdateTime],[EndTime],[PayTime],[ConsignTime],InvoiceTitle,InvoiceContent,TransportType,WuliuId,DiscountFee,PayFeePoint,PayFeeTicket,PayFeeTotal,PostFee,TotalCash,SellerRecvRefund,BuyerRecvRefund,GoodsAmount,GoodsMoney,PrintNo,DlyBillStatus,ShipBillStatus,ShipStatus,DlyCorpCode,DlyCorp,DlyBillNo,DlyForm,ColorMark,GoodsTitle,OrderTaker,[Visible],RefundStatus,[CodFee],[Memo1],[Memo2])\r\n            SELECT TradeId,TradeNo,ShopType,ShopIdent,BuyerIdent,BuyerName,BuyerRemark,BuyerEmail,ReceiverState,ReceiverCity,ReceiverDistrict,ReceiverAddress,ReceiverMobile,ReceiverName,ReceiverPhone,ReceiverZip,ComboInfo,SellerFlag,SellerRemark,TradeRemark,[State],StateDesc,[Type],TypeDesc,[CreateTime],[LastUpdateTime],[EndTime],[PayTime],[ConsignTime],InvoiceTitle,InvoiceContent,TransportType,WuliuId,DiscountFee,PayFeePoint,PayFeeTicket,PayFeeTotal,PostFee,TotalCash,SellerRecvRefund,BuyerRecvRefund,GoodsAmount,GoodsMoney,PrintNo,DlyBillStatus,ShipBillStatus,ShipStatus,DlyCorpCode,DlyCorp,DlyBillNo,DlyForm,ColorMark,GoodsTitle,OrderTaker,[Visible],RefundStatus,[CodFee],[Memo1],[Memo2]\r\n            FROM [Trade]";
                            strSql += string.Format(" WHERE ([State] = 'TRADE_FINISHED' OR [State] = 'DS_DEAL_END_NORMAL'  OR [CreateTime] < '{0}') AND [Source] = 0", endTime90);
                            SQLiteHelper.ExecuteNonQuery(tran, CommandType.Text, strSql);

                            // Orders are copied through a join on TradeId with the same condition.
                            // This must run before the Order and Trade deletes below, or nothing
                            // would be left to copy.
                            strSql = "INSERT INTO [OrderHistory] (OrderId,TradeId,OrderNo,ItemCode,SellCode,StockCode,StockAttr,ItemName,GoodsPicUrl,DealPrice,AdjustPrice,DiscountFee,DealCount,RefundState,RefundStateDesc,OriginalName,ItemMeal,[Status])\r\n            SELECT A.OrderId,A.TradeId,A.OrderNo,A.ItemCode,A.SellCode,A.StockCode,A.StockAttr,A.ItemName,A.GoodsPicUrl,A.DealPrice,A.AdjustPrice,A.DiscountFee,A.DealCount,A.RefundState,A.RefundStateDesc,A.OriginalName,A.ItemMeal,A.[Status]\r\n            FROM [Order] A INNER JOIN [Trade] B ON A.[TradeId] = B.[TradeId]";
                            strSql += string.Format(" WHERE (B.[State] = 'TRADE_FINISHED' OR B.[State] = 'DS_DEAL_END_NORMAL' OR B.[CreateTime] < '{0}') AND B.[Source] = 0", endTime90);
                            SQLiteHelper.ExecuteNonQuery(tran, CommandType.Text, strSql);

                            //清理订单
                            strSql = string.Format("DELETE FROM [Order] WHERE [TradeId] IN (SELECT [TradeId] FROM [Trade] WHERE (([State] = 'TRADE_CLOSED' OR [State] = 'TRADE_CLOSED_BY_TAOBAO' OR [State] = 'TRADE_FINISHED' OR [State] = 'DS_DEAL_END_NORMAL') AND [Source] = 0) OR [CreateTime] < '{0}')", endTime90);
                            // The delete condition differs from the archive condition: it adds the
                            // two closed states, which are removed without a history copy, and its
                            // cutoff test sits outside the Source = 0 group. A Source 1 trade
                            // created 100 days ago fails the archive test, because (state OR old)
                            // AND Source = 0 is false. It passes this one, because "old" alone is
                            // true, so it is deleted unarchived.
                            SQLiteHelper.ExecuteNonQuery(tran, CommandType.Text, strSql);

                            //清理交易
                            strSql = string.Format("DELETE FROM [Trade] WHERE (([State] = 'TRADE_CLOSED' OR [State] = 'TRADE_CLOSED_BY_TAOBAO' OR [State] = 'TRADE_FINISHED' OR [State] = 'DS_DEAL_END_NORMAL') AND [Source] = 0) OR [CreateTime] < '{0}'", endTime90);
                            // Trades are deleted after their orders with the identical condition,
                            // so the order subquery above could still find them.
                            SQLiteHelper.ExecuteNonQuery(tran, CommandType.Text, strSql);

                            //清理校验历史
                            strSql = string.Format("DELETE FROM [CheckLog] WHERE [CheckTime] < '{0}'", DateTime.Now.AddDays(-10).ToString("yyyy-MM-dd HH:mm:ss"));
                            // Check logs older than ten days from now are removed, compared as
                            // text in the same format as the trade cutoff.
                            SQLiteHelper.ExecuteNonQuery(tran, CommandType.Text, strSql);

                            //清理短信发送历史
                            strSql = string.Format("DELETE FROM [SMSent] WHERE [SendTime] < '{0}'", DateTime.Today.AddMonths(-3).ToString("yyyy-MM-dd HH:mm:ss"));
                            // SMS send records are kept for three calendar months counted from
                            // today's midnight. Removing them lowers the SendSMSTimes counts that
                            // GetList computes, because that count joins SMSentTrade to SMSent.
                            SQLiteHelper.ExecuteNonQuery(tran, CommandType.Text, strSql);

                            // A single commit covers every step above. Nothing is visible to other
                            // connections until here.
                            tran.Commit();
                        }
                    }
                }                       
            }
            catch (Exception error)
            {
                // Errors are logged with the exception object and swallowed. The method returns
                // normally either way, so callers get no signal that the cleanup was abandoned.
                Logger.Error("CleanWorkingTrades", error);
            }
        }

		#endregion  BasicMethod	 
	}
}
