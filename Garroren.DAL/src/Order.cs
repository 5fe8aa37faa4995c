/*
 * Stores and loads the line items of trades in the [Order] table of the main SQLite database,
 * turning OrderInfo objects into parameterised SQL and rows back into OrderInfo objects. Writes
 * come in two shapes. Stand-alone calls run against DbAccess.TPPConnString, and every one of them
 * except ClearOrder takes the main database write lock. Overloads that take a SQLiteTransaction
 * run on the caller's connection without the lock, so commit, rollback and locking stay with the
 * caller. Reads go either through a data reader with SQLiteHelper getters or through a DataSet
 * parsed from ToString text, so one column can come back by two conversion paths. The class keeps
 * no instance state; only the logger is shared.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Text;
using Garroren.Utility;
using Garroren.Model;
using System.Reflection;
using log4net;
using System.Collections.Generic;

namespace Garroren.DAL
{
	/// <summary>
	/// 数据访问类:Order
	/// </summary>
	public class Order
	{
		/// <summary>
		/// One logger serves the whole class, named after the declaring type found by reflection.
		/// Every catch block writes to it, some with only ex.Message and some with the full
		/// ex.ToString().
		/// </summary>
		private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);


		/// <summary>
		/// The constructor sets nothing, so any number of instances can be created and used side by
		/// side; the BLL keeps a single static one.
		/// </summary>
		public Order()
		{ }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int OrderId)
		{
			// Counts rows with this OrderId instead of fetching them, and the count comes back as
			// one scalar that SQLiteHelper.Exists turns into the answer. No lock is taken, so a
			// true result reserves nothing; another writer can still delete the row before the
			// caller acts on it.
			StringBuilder strSql = new StringBuilder();
			// [Order] is bracketed because ORDER is an SQL keyword; every statement in this class
			// quotes the table name the same way.
			strSql.Append("select count(1) from [Order]");
			strSql.Append(" where OrderId=@OrderId ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@OrderId", DbType.Int64,4)			};
			parameters[0].Value = OrderId;

			return SQLiteHelper.Exists(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
		}
        /// <summary>
        /// 是否已存在
        /// </summary>
        /// <param name="OrderNo"></param>
        /// <returns></returns>
        public bool Exists(string OrderNo)
        {
            // Matches OrderNo across all trades, so an order number stored under two different
            // TradeIds still reports true; the (TradeId, OrderNo) lookups further down are
            // narrower.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from [Order]");
            strSql.Append(" where OrderNo=@OrderNo");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@OrderNo", System.Data.DbType.String,250)			};
            parameters[0].Value = OrderNo;
            return SQLiteHelper.Exists(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
        }


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(OrderInfo model)
		{
			// Builds one INSERT naming every column except OrderId, which this statement leaves to
			// the database; the new id is read back further down in the same command.
			StringBuilder strSql = new StringBuilder();
			strSql.Append("insert into [Order] (");
			strSql.Append("TradeId,OrderNo,ItemCode,SellCode,StockCode,StockAttr,ItemName,GoodsPicUrl,DealPrice,AdjustPrice,DiscountFee,DealCount,RefundState,RefundStateDesc,[OriginalName],[ItemMeal],[Status]");
			strSql.Append(")");
			strSql.Append(" values (");
			strSql.Append("@TradeId,@OrderNo,@ItemCode,@SellCode,@StockCode,@StockAttr,@ItemName,@GoodsPicUrl,@DealPrice,@AdjustPrice,@DiscountFee,@DealCount,@RefundState,@RefundStateDesc,@OriginalName,@ItemMeal,@Status)");

			// The parameter array is a local built on every call, so concurrent callers never
			// share parameter objects, and each @name here must also appear in the VALUES text
			// above.
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@TradeId", DbType.Int64),
					new SQLiteParameter("@OrderNo", DbType.String,100),
					new SQLiteParameter("@ItemCode", DbType.String,50),
					new SQLiteParameter("@SellCode", DbType.String,50),
					new SQLiteParameter("@StockCode", DbType.String,50),
					new SQLiteParameter("@StockAttr", DbType.String,255),
					new SQLiteParameter("@ItemName", DbType.String,255),
					new SQLiteParameter("@GoodsPicUrl", DbType.String,255),
					new SQLiteParameter("@DealPrice", DbType.Double),
					new SQLiteParameter("@AdjustPrice", DbType.Double),
					new SQLiteParameter("@DiscountFee", DbType.Double),
					new SQLiteParameter("@DealCount", DbType.Int64,4),
					new SQLiteParameter("@RefundState", DbType.String,50),
					new SQLiteParameter("@RefundStateDesc", DbType.String,100),
					new SQLiteParameter("@OriginalName", DbType.String),
					new SQLiteParameter("@ItemMeal", DbType.String),
					new SQLiteParameter("@Status", DbType.String)};

			try
			{
				// The index walks the parameter array in declaration order, so a new column must
				// be added at the same position in the column list, the value list, the parameter
				// array and this block.
				int i = 0;
				// TradeId is stored as given and nothing here checks that the trade exists, so a
				// model whose TradeId was never set is inserted with 0.
				parameters[i++].Value = model.TradeId;
				parameters[i++].Value = model.OrderNo;
				// Optional text columns are stored as "" rather than NULL, so lookups that compare
				// with "=" (such as the StockAttr match in the three-argument GetBy) find them;
				// OrderNo and ItemName are passed through as given.
				parameters[i++].Value = model.ItemCode != null ? model.ItemCode : "";
				parameters[i++].Value = model.SellCode != null ? model.SellCode : "";
				parameters[i++].Value = model.StockCode != null ? model.StockCode : "";
				parameters[i++].Value = model.StockAttr != null ? model.StockAttr : "";
				parameters[i++].Value = model.ItemName;
				parameters[i++].Value = model.GoodsPicUrl != null ? model.GoodsPicUrl : "";
				parameters[i++].Value = model.DealPrice;
				parameters[i++].Value = model.AdjustPrice;
				parameters[i++].Value = model.DiscountFee;
				parameters[i++].Value = model.DealCount;
				parameters[i++].Value = model.RefundState != null ? model.RefundState : "";
				parameters[i++].Value = model.RefundStateDesc != null ? model.RefundStateDesc : "";
				parameters[i++].Value = model.OriginalName != null ? model.OriginalName : "";
                parameters[i++].Value = model.ItemMeal != null ? model.ItemMeal : "";
                parameters[i++].Value = model.Status != null ? model.Status : "";

                // These appends happen after the parameters are filled and inside the try, so only
                // this overload asks for the new id; the transactional overload runs the bare
                // insert.
                strSql.Append(";");
                // The identity query rides in the same command text as the insert, so
                // ExecuteScalar returns the new OrderId from the same connection;
                // "last_insert_rowid()" is per connection, so splitting this into two helper calls
                // on separate connections would lose the id.
                strSql.Append("SELECT last_insert_rowid() FROM [Order] limit 1;");
                // The write lock wraps both the insert and the id read, so another writer on the
                // main database cannot slip a row in between them.
                using (SQLiteWriteLock sql_lock = DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    // The INSERT yields no result set, so the first value ExecuteScalar sees is
                    // the one from the trailing SELECT. For example, after an insert into a table
                    // whose highest rowid was 41, obj usually holds 42 as a 64-bit integer, which
                    // the next line narrows to int.
                    object obj = SQLiteHelper.ExecuteScalar(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
                    // Convert.ToInt32 narrows the 64-bit rowid; an id above int.MaxValue throws
                    // here and falls into the catch, which reports -1.
                    return Convert.ToInt32(obj);
                }
			}
			catch (Exception ex)
			{
                Logger.Error(ex.Message);
                // -1 is the failure signal for callers, since a successful insert yields a
                // positive rowid; the exception itself is only logged by message, without the
                // stack.
                return -1;
			}
		}
        /// <summary>
        /// 增加一条数据trans
        /// </summary>
        public void Add(OrderInfo model, SQLiteTransaction trans)
        {
            // Uses the same INSERT text as the stand-alone Add but without the trailing id query,
            // so this overload tells the caller no OrderId. A caller that needs the id can look
            // the row up inside the same transaction, for example with GetBy(tradeId, orderNo,
            // trans).
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into [Order] (");
            strSql.Append("TradeId,OrderNo,ItemCode,SellCode,StockCode,StockAttr,ItemName,GoodsPicUrl,DealPrice,AdjustPrice,DiscountFee,DealCount,RefundState,RefundStateDesc,[OriginalName],[ItemMeal],[Status]");
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append("@TradeId,@OrderNo,@ItemCode,@SellCode,@StockCode,@StockAttr,@ItemName,@GoodsPicUrl,@DealPrice,@AdjustPrice,@DiscountFee,@DealCount,@RefundState,@RefundStateDesc,@OriginalName,@ItemMeal,@Status)");

            SQLiteParameter[] parameters = {
					new SQLiteParameter("@TradeId", DbType.Int64),
					new SQLiteParameter("@OrderNo", DbType.String,100),
					new SQLiteParameter("@ItemCode", DbType.String,50),
					new SQLiteParameter("@SellCode", DbType.String,50),
					new SQLiteParameter("@StockCode", DbType.String,50),
					new SQLiteParameter("@StockAttr", DbType.String,255),
					new SQLiteParameter("@ItemName", DbType.String,255),
					new SQLiteParameter("@GoodsPicUrl", DbType.String,255),
					new SQLiteParameter("@DealPrice", DbType.Double),
					new SQLiteParameter("@AdjustPrice", DbType.Double),
					new SQLiteParameter("@DiscountFee", DbType.Double),
					new SQLiteParameter("@DealCount", DbType.Int64,4),
					new SQLiteParameter("@RefundState", DbType.String,50),
					new SQLiteParameter("@RefundStateDesc", DbType.String,100),
					new SQLiteParameter("@OriginalName", DbType.String),
					new SQLiteParameter("@ItemMeal", DbType.String),
					new SQLiteParameter("@Status", DbType.String)};

            try
            {
                // This value block is a copy of the stand-alone Add's; the two must change
                // together with the column list, or the two insert paths store different data.
                int i = 0;
                parameters[i++].Value = model.TradeId;
                parameters[i++].Value = model.OrderNo;
                parameters[i++].Value = model.ItemCode != null ? model.ItemCode : "";
                parameters[i++].Value = model.SellCode != null ? model.SellCode : "";
                parameters[i++].Value = model.StockCode != null ? model.StockCode : "";
                parameters[i++].Value = model.StockAttr != null ? model.StockAttr : "";
                parameters[i++].Value = model.ItemName;
                parameters[i++].Value = model.GoodsPicUrl != null ? model.GoodsPicUrl : "";
                parameters[i++].Value = model.DealPrice;
                parameters[i++].Value = model.AdjustPrice;
                parameters[i++].Value = model.DiscountFee;
                parameters[i++].Value = model.DealCount;
                parameters[i++].Value = model.RefundState != null ? model.RefundState : "";
                parameters[i++].Value = model.RefundStateDesc != null ? model.RefundStateDesc : "";
                parameters[i++].Value = model.OriginalName != null ? model.OriginalName : "";
                parameters[i++].Value = model.ItemMeal != null ? model.ItemMeal : "";
                parameters[i++].Value = model.Status != null ? model.Status : "";

                // No write lock is taken here: the caller owns the transaction and its connection,
                // and is expected to hold whatever lock it needs for the whole unit of work.
                SQLiteHelper.ExecuteNonQuery(trans, CommandType.Text, strSql.ToString(), parameters);
              
            }
            catch (Exception ex)
            {
                // Failures are logged and rethrown, so the caller's transaction is told the
                // insert failed and can roll back the other statements.
                Logger.Error(ex.Message);
                // The bare throw keeps the original stack trace, unlike the throw ex used by the
                // delete and read methods further down.
                throw;
            }
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(OrderInfo model)
		{
			// Rewrites every column of the row picked by OrderId. A model built from scratch
			// instead of loaded first overwrites stored values with its own defaults, such as 0
			// prices or an empty Status.
			StringBuilder strSql = new StringBuilder();
			strSql.Append("update [Order] set ");
			strSql.Append("TradeId=@TradeId,");
			strSql.Append("OrderNo=@OrderNo,");
			strSql.Append("ItemCode=@ItemCode,");
			strSql.Append("SellCode=@SellCode,");
			strSql.Append("StockCode=@StockCode,");
			strSql.Append("StockAttr=@StockAttr,");
			strSql.Append("ItemName=@ItemName,");
			strSql.Append("GoodsPicUrl=@GoodsPicUrl,");
			strSql.Append("DealPrice=@DealPrice,");
			strSql.Append("AdjustPrice=@AdjustPrice,");
			strSql.Append("DiscountFee=@DiscountFee,");
			strSql.Append("DealCount=@DealCount,");
			strSql.Append("RefundState=@RefundState,");
			strSql.Append("RefundStateDesc=@RefundStateDesc,");
			strSql.Append("OriginalName=@OriginalName,");
            strSql.Append("ItemMeal=@ItemMeal,");
            strSql.Append("Status=@Status");
			strSql.Append(" where OrderId=@OrderId ");

			// Keeps the same parameter order as Add with @OrderId appended. SET and WHERE refer to
			// the parameters by name, but the values block below fills them by position.
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@TradeId", DbType.Int64),
					new SQLiteParameter("@OrderNo", DbType.String,100),
					new SQLiteParameter("@ItemCode", DbType.String,50),
					new SQLiteParameter("@SellCode", DbType.String,50),
					new SQLiteParameter("@StockCode", DbType.String,50),
					new SQLiteParameter("@StockAttr", DbType.String,255),
					new SQLiteParameter("@ItemName", DbType.String,255),
					new SQLiteParameter("@GoodsPicUrl", DbType.String,255),
					new SQLiteParameter("@DealPrice", DbType.Double),
					new SQLiteParameter("@AdjustPrice", DbType.Double),
					new SQLiteParameter("@DiscountFee", DbType.Double),
					new SQLiteParameter("@DealCount", DbType.Int64,4),
					new SQLiteParameter("@RefundState", DbType.String,50),
					new SQLiteParameter("@RefundStateDesc", DbType.String,100),
					new SQLiteParameter("@OriginalName", DbType.String),
					new SQLiteParameter("@ItemMeal", DbType.String),
					new SQLiteParameter("@Status", DbType.String),
					new SQLiteParameter("@OrderId", DbType.Int64)};

			try
			{
				int i = 0;
				parameters[i++].Value = model.TradeId;
				parameters[i++].Value = model.OrderNo;
				// The same null-to-empty defaults as Add are applied here, so an update keeps the
				// "" convention that the StockAttr lookup relies on.
				parameters[i++].Value = model.ItemCode != null ? model.ItemCode : "";
				parameters[i++].Value = model.SellCode != null ? model.SellCode : "";
				parameters[i++].Value = model.StockCode != null ? model.StockCode : "";
				parameters[i++].Value = model.StockAttr != null ? model.StockAttr : "";
				parameters[i++].Value = model.ItemName;
				parameters[i++].Value = model.GoodsPicUrl != null ? model.GoodsPicUrl : "";
				parameters[i++].Value = model.DealPrice;
				parameters[i++].Value = model.AdjustPrice;
				parameters[i++].Value = model.DiscountFee;
				parameters[i++].Value = model.DealCount;
				parameters[i++].Value = model.RefundState != null ? model.RefundState : "";
				parameters[i++].Value = model.RefundStateDesc != null ? model.RefundStateDesc : "";
				parameters[i++].Value = model.OriginalName != null ? model.OriginalName : "";
                parameters[i++].Value = model.ItemMeal != null ? model.ItemMeal : "";
                parameters[i++].Value = model.Status != null ? model.Status : "";

				// OrderId is bound last because it is the last parameter declared, matching the
				// WHERE clause rather than the SET list.
				parameters[i++].Value = model.OrderId;

                // All writes through the shared connection string take the main database write
                // lock; Exists, the readers and ClearOrder below run without it.
                using (SQLiteWriteLock sql_lock = DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
                }
			}
			catch (Exception ex)
			{
				// An update that fails is logged and rethrown; an update whose OrderId matches no row
				// changes nothing and is not reported.
				Logger.Error(ex.Message);
				throw;
			}
		}

        /// <summary>
        /// 更新一条数据trans
        /// </summary>
        public void Update(OrderInfo model, SQLiteTransaction trans)
        {
            // The statement text and parameter list mirror the stand-alone Update line for line,
            // so a column added to one must be added to the other.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Order] set ");
            strSql.Append("TradeId=@TradeId,");
            strSql.Append("OrderNo=@OrderNo,");
            strSql.Append("ItemCode=@ItemCode,");
            strSql.Append("SellCode=@SellCode,");
            strSql.Append("StockCode=@StockCode,");
            strSql.Append("StockAttr=@StockAttr,");
            strSql.Append("ItemName=@ItemName,");
            strSql.Append("GoodsPicUrl=@GoodsPicUrl,");
            strSql.Append("DealPrice=@DealPrice,");
            strSql.Append("AdjustPrice=@AdjustPrice,");
            strSql.Append("DiscountFee=@DiscountFee,");
            strSql.Append("DealCount=@DealCount,");
            strSql.Append("RefundState=@RefundState,");
            strSql.Append("RefundStateDesc=@RefundStateDesc,");
            strSql.Append("OriginalName=@OriginalName,");
            strSql.Append("ItemMeal=@ItemMeal,");
            strSql.Append("Status=@Status");
            strSql.Append(" where OrderId=@OrderId ");

            // @OrderId is last in this array as in the stand-alone Update, so the values block
            // must bind it after Status.
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@TradeId", DbType.Int64),
					new SQLiteParameter("@OrderNo", DbType.String,100),
					new SQLiteParameter("@ItemCode", DbType.String,50),
					new SQLiteParameter("@SellCode", DbType.String,50),
					new SQLiteParameter("@StockCode", DbType.String,50),
					new SQLiteParameter("@StockAttr", DbType.String,255),
					new SQLiteParameter("@ItemName", DbType.String,255),
					new SQLiteParameter("@GoodsPicUrl", DbType.String,255),
					new SQLiteParameter("@DealPrice", DbType.Double),
					new SQLiteParameter("@AdjustPrice", DbType.Double),
					new SQLiteParameter("@DiscountFee", DbType.Double),
					new SQLiteParameter("@DealCount", DbType.Int64,4),
					new SQLiteParameter("@RefundState", DbType.String,50),
					new SQLiteParameter("@RefundStateDesc", DbType.String,100),
					new SQLiteParameter("@OriginalName", DbType.String),
					new SQLiteParameter("@ItemMeal", DbType.String),
					new SQLiteParameter("@Status", DbType.String),
					new SQLiteParameter("@OrderId", DbType.Int64)};

            try
            {
                int i = 0;
                parameters[i++].Value = model.TradeId;
                parameters[i++].Value = model.OrderNo;
                parameters[i++].Value = model.ItemCode != null ? model.ItemCode : "";
                parameters[i++].Value = model.SellCode != null ? model.SellCode : "";
                parameters[i++].Value = model.StockCode != null ? model.StockCode : "";
                parameters[i++].Value = model.StockAttr != null ? model.StockAttr : "";
                parameters[i++].Value = model.ItemName;
                parameters[i++].Value = model.GoodsPicUrl != null ? model.GoodsPicUrl : "";
                parameters[i++].Value = model.DealPrice;
                parameters[i++].Value = model.AdjustPrice;
                parameters[i++].Value = model.DiscountFee;
                parameters[i++].Value = model.DealCount;
                parameters[i++].Value = model.RefundState != null ? model.RefundState : "";
                parameters[i++].Value = model.RefundStateDesc != null ? model.RefundStateDesc : "";
                parameters[i++].Value = model.OriginalName != null ? model.OriginalName : "";
                parameters[i++].Value = model.ItemMeal != null ? model.ItemMeal : "";
                parameters[i++].Value = model.Status != null ? model.Status : "";

                parameters[i++].Value = model.OrderId;

                // Uses the caller's transaction and skips the write lock, as in the transactional
                // Add; errors are logged and rethrown.
                SQLiteHelper.ExecuteNonQuery(trans, CommandType.Text, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
                throw;
            }
        }
		
        /// <summary>
        /// 从指定的tradeid主订单删除子订单
        /// </summary>
        /// <param name="tradeId"></param>
        public void DeleteByTradeId(int tradeId)
        {
            // Removes every line item of one trade in a single statement; a trade with no items
            // deletes nothing and raises nothing. It runs on its own outside any caller
            // transaction, so it cannot be rolled back together with other writes.
            try
            {
                string strSql = "DELETE FROM [Order] WHERE [TradeId]=@TradeId ";
                SQLiteParameter[] parameters = { new SQLiteParameter("@TradeId", DbType.Int64) };
                parameters[0].Value = tradeId;
                using (SQLiteWriteLock sql_lock = DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, strSql,
                        parameters
                        );
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                // "throw ex" resets the stack trace to this frame, but the full trace has already
                // been logged with ToString just above.
                throw ex;
            }

        }
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int OrderId)
		{
			// Deletes the rows with this OrderId, and a missing id is silent. There is no try
			// block, so unlike its neighbours a failure is not logged here and the exception goes
			// straight to the caller.
			StringBuilder strSql = new StringBuilder();
			strSql.Append("delete from [Order] ");
			strSql.Append(" where OrderId=@OrderId ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@OrderId", DbType.Int64,4)			};
			parameters[0].Value = OrderId;

            using (SQLiteWriteLock sql_lock = DbAccess.GetSQLiteWriteLock_MainDB())
            {
                SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
            }
		}

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void DeleteBy(int tradeId, string orderNo, SQLiteTransaction trans)
        {
            // Deletes every row that matches both TradeId and OrderNo, so duplicated pairs go
            // together. It runs on the caller's transaction without the write lock. A null orderNo
            // matches no row, because a comparison with NULL is never true in SQL.
            SQLiteParameter[] parameters = {   
                                               new SQLiteParameter("@TradeId",DbType.Int64), 
                                               new SQLiteParameter("@OrderNo", DbType.String)
                                           };
            parameters[0].Value = tradeId;
            parameters[1].Value = orderNo;
            try
            {
                // Because of the AND, a row with the right OrderNo under another trade is left
                // alone.
                string cmd = "DELETE FROM [Order] WHERE [TradeId] = @TradeId AND [OrderNo] = @OrderNo";
                SQLiteHelper.ExecuteNonQuery(trans, CommandType.Text, cmd.ToString(), parameters);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                throw ex;
            }
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void DeleteBy(int tradeId, string orderNo)
        {
            // This is the stand-alone twin of the overload above and takes the write lock. The
            // using has no braces, so the lock covers exactly the one ExecuteNonQuery call.
            SQLiteParameter[] parameters = {   
                                               new SQLiteParameter("@TradeId",DbType.Int64), 
                                               new SQLiteParameter("@OrderNo", DbType.String)
                                           };
            parameters[0].Value = tradeId;
            parameters[1].Value = orderNo;

            try
            {
                string cmd = "DELETE FROM [Order] WHERE [TradeId] = @TradeId AND [OrderNo] = @OrderNo";
                using (SQLiteWriteLock sql_lock = DbAccess.GetSQLiteWriteLock_MainDB())
                    SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, cmd.ToString(), parameters);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                throw ex;
            }
        }
        /// <summary>
        /// 获取一条数据
        /// </summary>
        public OrderInfo GetBy(long tradeId, string orderNo, SQLiteTransaction trans)
        {
            // model stays null unless a row is read, and null is what callers get for a pair that
            // does not exist.
            OrderInfo model = null;
            // tradeId arrives as long and is bound as Int64, so this overload can search for trade
            // ids that the int overloads cannot express.
            SQLiteParameter[] parameters = 
            {   
                new SQLiteParameter("@TradeId",DbType.Int64),
                new SQLiteParameter("@OrderNo",DbType.String)
            };

            parameters[0].Value = tradeId;
            parameters[1].Value = orderNo;

            try
            {
                // The column list matches the other lookups and GetModel. The fields below are
                // fetched by column name, so the order of names in this list does not matter to
                // them.
                string cmd = "SELECT OrderId,TradeId,OrderNo,ItemCode,SellCode,StockCode,StockAttr,ItemName,GoodsPicUrl,DealPrice,AdjustPrice,DiscountFee,DealCount,RefundState,RefundStateDesc,[OriginalName],[ItemMeal],[Status] FROM [Order] WHERE [TradeId] = @TradeId AND [OrderNo] = @OrderNo";
                // Passing trans makes the read run on the transaction's connection, so it sees
                // rows that the same transaction has inserted or changed but not yet committed.
                // For example, Add(model, trans) followed by this call finds the new row.
                using (SQLiteDataReader dr = SQLiteHelper.ExecuteReader(trans, CommandType.Text, cmd.ToString(), parameters))
                {
                    // Only the first matching row is used; with no match the method returns null.
                    if (dr.Read())
                    {
                        model = new OrderInfo();
                        // OrderId and TradeId are read as int although the columns are bound as
                        // Int64, so values beyond the int range do not round-trip.
                        model.OrderId = SQLiteHelper.GetInt(dr, "OrderId");
                        model.TradeId = SQLiteHelper.GetInt(dr, "TradeId");
                        model.OrderNo = SQLiteHelper.GetString(dr, "OrderNo");
                        model.ItemCode = SQLiteHelper.GetString(dr, "ItemCode");
                        model.SellCode = SQLiteHelper.GetString(dr, "SellCode");
                        model.StockCode = SQLiteHelper.GetString(dr, "StockCode");
                        model.StockAttr = SQLiteHelper.GetString(dr, "StockAttr");
                        model.ItemName = SQLiteHelper.GetString(dr, "ItemName");
                        model.GoodsPicUrl = SQLiteHelper.GetString(dr, "GoodsPicUrl");
                        // GetDouble and GetInt are the helper's conversions; GetModel and the
                        // BLL's DataTableToList instead parse the ToString text of a DataRow.
                        model.DealPrice = SQLiteHelper.GetDouble(dr, "DealPrice");
                        model.AdjustPrice = SQLiteHelper.GetDouble(dr, "AdjustPrice");
                        model.DiscountFee = SQLiteHelper.GetDouble(dr, "DiscountFee");
                        model.DealCount = SQLiteHelper.GetInt(dr, "DealCount");
                        model.RefundState = SQLiteHelper.GetString(dr, "RefundState");
                        model.RefundStateDesc = SQLiteHelper.GetString(dr, "RefundStateDesc");
                        model.OriginalName = SQLiteHelper.GetString(dr, "OriginalName");
                        model.ItemMeal = SQLiteHelper.GetString(dr, "ItemMeal");
                        model.Status = SQLiteHelper.GetString(dr, "Status");
                    }
                    // Close is redundant with the using block but harmless; the reader is disposed
                    // either way.
                    dr.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                throw ex;
            }
            // Errors are logged and rethrown rather than turned into null, so a null result here
            // means only that no row matched.
            return model;

        }
        /// <summary>
        /// 获取一条数据
        /// </summary>
        public OrderInfo GetBy(int tradeId, string orderNo)
        {
            // Same lookup as the transactional overload, but run on DbAccess.TPPConnString outside
            // any transaction, so it sees only what has been committed.
            OrderInfo model = null;
            SQLiteParameter[] parameters = 
            {   
                new SQLiteParameter("@TradeId",DbType.Int64),
                new SQLiteParameter("@OrderNo",DbType.String)
            };

            parameters[0].Value = tradeId;
            parameters[1].Value = orderNo;

            try
            {
                string cmd = "SELECT OrderId,TradeId,OrderNo,ItemCode,SellCode,StockCode,StockAttr,ItemName,GoodsPicUrl,DealPrice,AdjustPrice,DiscountFee,DealCount,RefundState,RefundStateDesc,[OriginalName],[ItemMeal],[Status] FROM [Order] WHERE [TradeId] = @TradeId AND [OrderNo] = @OrderNo";
                using (SQLiteDataReader dr = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, cmd.ToString(), parameters))
                {
                    if (dr.Read())
                    {
                        model = new OrderInfo();
                        model.OrderId = SQLiteHelper.GetInt(dr, "OrderId");
                        model.TradeId = SQLiteHelper.GetInt(dr, "TradeId");
                        model.OrderNo = SQLiteHelper.GetString(dr, "OrderNo");
                        model.ItemCode = SQLiteHelper.GetString(dr, "ItemCode");
                        model.SellCode = SQLiteHelper.GetString(dr, "SellCode");
                        model.StockCode = SQLiteHelper.GetString(dr, "StockCode");
                        model.StockAttr = SQLiteHelper.GetString(dr, "StockAttr");
                        model.ItemName = SQLiteHelper.GetString(dr, "ItemName");
                        model.GoodsPicUrl = SQLiteHelper.GetString(dr, "GoodsPicUrl");
                        model.DealPrice = SQLiteHelper.GetDouble(dr, "DealPrice");
                        model.AdjustPrice = SQLiteHelper.GetDouble(dr, "AdjustPrice");
                        model.DiscountFee = SQLiteHelper.GetDouble(dr, "DiscountFee");
                        model.DealCount = SQLiteHelper.GetInt(dr, "DealCount");
                        model.RefundState = SQLiteHelper.GetString(dr, "RefundState");
                        model.RefundStateDesc = SQLiteHelper.GetString(dr, "RefundStateDesc");
                        model.OriginalName = SQLiteHelper.GetString(dr, "OriginalName");
                        model.ItemMeal = SQLiteHelper.GetString(dr, "ItemMeal");
                        model.Status = SQLiteHelper.GetString(dr, "Status");
                    }
                    dr.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                throw ex;
            }
            return model;
        }
        /// <summary>
        /// 获取指定的子订单
        /// </summary>
        /// <param name="tradeId"></param>
        /// <param name="originalName"></param>
        /// <param name="stockAttr"></param>
        /// <returns></returns>
        public OrderInfo GetBy(int tradeId, string originalName, string stockAttr)
        {
            // Finds a line item by product name and stock attribute instead of by order number.
            // Only the first matching row is returned, so two items of one trade with the same
            // name and attribute cannot be told apart here.
            OrderInfo model = null;
            SQLiteParameter[] parameters = 
            {   
                new SQLiteParameter("@TradeId",DbType.Int64),
                new SQLiteParameter("@OriginalName",DbType.String),
                new SQLiteParameter("@StockAttr",DbType.String)
            };

            parameters[0].Value = tradeId;
            // A null originalName binds as null and matches nothing, because a comparison with
            // NULL is never true; unlike stockAttr it gets no "" fallback.
            parameters[1].Value = originalName;
            // A null attribute is searched as "", matching how Add stores a missing StockAttr.
            parameters[2].Value = stockAttr != null ? stockAttr : "";

            try
            {
                // With no ORDER BY, SQLite decides which of several matching rows comes first.
                string cmd = "SELECT OrderId,TradeId,OrderNo,ItemCode,SellCode,StockCode,StockAttr,ItemName,GoodsPicUrl,DealPrice,AdjustPrice,DiscountFee,DealCount,RefundState,RefundStateDesc,[OriginalName],[ItemMeal],[Status] FROM [Order] WHERE [TradeId] = @TradeId AND [OriginalName] = @OriginalName AND [StockAttr] = @StockAttr";
                using (SQLiteDataReader dr = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, cmd.ToString(), parameters))
                {
                    if (dr.Read())
                    {
                        model = new OrderInfo();
                        model.OrderId = SQLiteHelper.GetInt(dr, "OrderId");
                        model.TradeId = SQLiteHelper.GetInt(dr, "TradeId");
                        model.OrderNo = SQLiteHelper.GetString(dr, "OrderNo");
                        model.ItemCode = SQLiteHelper.GetString(dr, "ItemCode");
                        model.SellCode = SQLiteHelper.GetString(dr, "SellCode");
                        model.StockCode = SQLiteHelper.GetString(dr, "StockCode");
                        model.StockAttr = SQLiteHelper.GetString(dr, "StockAttr");
                        model.ItemName = SQLiteHelper.GetString(dr, "ItemName");
                        model.GoodsPicUrl = SQLiteHelper.GetString(dr, "GoodsPicUrl");
                        model.DealPrice = SQLiteHelper.GetDouble(dr, "DealPrice");
                        model.AdjustPrice = SQLiteHelper.GetDouble(dr, "AdjustPrice");
                        model.DiscountFee = SQLiteHelper.GetDouble(dr, "DiscountFee");
                        model.DealCount = SQLiteHelper.GetInt(dr, "DealCount");
                        model.RefundState = SQLiteHelper.GetString(dr, "RefundState");
                        model.RefundStateDesc = SQLiteHelper.GetString(dr, "RefundStateDesc");
                        model.OriginalName = SQLiteHelper.GetString(dr, "OriginalName");
                        model.ItemMeal = SQLiteHelper.GetString(dr, "ItemMeal");
                        model.Status = SQLiteHelper.GetString(dr, "Status");
                    }
                    dr.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                throw ex;
            }
            return model;

        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public OrderInfo GetModel(int OrderId)
		{
			
			// Loads the row into a DataSet rather than reading it with a reader, and parses most
			// columns from their ToString text.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select OrderId,TradeId,OrderNo,ItemCode,SellCode,StockCode,StockAttr,ItemName,GoodsPicUrl,DealPrice,AdjustPrice,DiscountFee,DealCount,RefundState,RefundStateDesc,[OriginalName],[ItemMeal],[Status] from [Order] ");
			strSql.Append(" where OrderId=@OrderId ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@OrderId", DbType.Int64)			};
			parameters[0].Value = OrderId;

			// model is created before the query, but it is returned only when a row exists; with
			// no row the method returns null, not this empty object.
			OrderInfo model=new OrderInfo();
			DataSet ds=SQLiteHelper.ExecuteDataset(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
			// Rows.Count is 0 for an unknown OrderId, which leads to the null result in the else
			// branch.
			if(ds.Tables[0].Rows.Count>0)
			{
				// A NULL OrderId reads as "" through ToString and is skipped, which leaves OrderId
				// at its default; DealCount below uses the same guard.
				if(ds.Tables[0].Rows[0]["OrderId"].ToString()!="")
				{
					model.OrderId=int.Parse(ds.Tables[0].Rows[0]["OrderId"].ToString());
				}
				// TradeId has no such guard: a NULL value becomes "", int.Parse throws
				// FormatException, and nothing in this method catches it.
				model.TradeId=int.Parse(ds.Tables[0].Rows[0]["TradeId"].ToString());
				model.OrderNo=ds.Tables[0].Rows[0]["OrderNo"].ToString();
				model.ItemCode=ds.Tables[0].Rows[0]["ItemCode"].ToString();
				model.SellCode=ds.Tables[0].Rows[0]["SellCode"].ToString();
				model.StockCode=ds.Tables[0].Rows[0]["StockCode"].ToString();
				model.StockAttr=ds.Tables[0].Rows[0]["StockAttr"].ToString();
				model.ItemName=ds.Tables[0].Rows[0]["ItemName"].ToString();
				model.GoodsPicUrl=ds.Tables[0].Rows[0]["GoodsPicUrl"].ToString();
				model.DealPrice=Convert.ToDouble(ds.Tables[0].Rows[0]["DealPrice"].ToString());
				model.AdjustPrice=Convert.ToDouble(ds.Tables[0].Rows[0]["AdjustPrice"].ToString());
				model.DiscountFee=Convert.ToDouble(ds.Tables[0].Rows[0]["DiscountFee"].ToString());
				if(ds.Tables[0].Rows[0]["DealCount"].ToString()!="")
				{
					model.DealCount=int.Parse(ds.Tables[0].Rows[0]["DealCount"].ToString());
				}
				model.RefundState=ds.Tables[0].Rows[0]["RefundState"].ToString();
				model.RefundStateDesc=ds.Tables[0].Rows[0]["RefundStateDesc"].ToString();
				// These three columns go through the helper instead of ToString, matching how the
				// reader-based lookups read them.
				model.OriginalName=SQLiteHelper.GetString(ds.Tables[0].Rows[0],"OriginalName");
                model.ItemMeal = SQLiteHelper.GetString(ds.Tables[0].Rows[0], "ItemMeal");
                model.Status = SQLiteHelper.GetString(ds.Tables[0].Rows[0], "Status");
				return model;
			}
			else
			{
				// An unknown OrderId returns null, the same convention as the GetBy lookups.
				return null;
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			// strWhere is appended verbatim after " where ", so it must be a complete SQL
			// condition. For example, "TradeId=7 AND Status=''" produces "... FROM [Order]  where
			// TradeId=7 AND Status=''". A null strWhere throws NullReferenceException at the Trim
			// before any SQL runs.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select OrderId,TradeId,OrderNo,ItemCode,SellCode,StockCode,StockAttr,ItemName,GoodsPicUrl,DealPrice,AdjustPrice,DiscountFee,DealCount,RefundState,RefundStateDesc,[OriginalName],[ItemMeal],[Status] ");
			strSql.Append(" FROM [Order] ");
			// A filter of only spaces counts as empty and returns every row.
			if(!string.IsNullOrEmpty(strWhere.Trim()))
			{
				strSql.Append(" where "+strWhere);
			}
			// No parameters are passed, so every value in the filter must be written into strWhere
			// itself; the BLL's GetAllList calls this with "" to fetch all rows.
			return SQLiteHelper.ExecuteDataset(DbAccess.TPPConnString, CommandType.Text, strSql.ToString());
		}
        /// <summary>
        /// 删除所有的订单
        /// </summary>
        /// <returns></returns>
        public int ClearOrder()
        {
            // Deletes all rows in one statement and returns the count that ExecuteNonQuery
            // reports. That count is 0 on an already empty table, while -1 means the statement
            // threw, so callers can tell the two apart.
            string cmdText = "Delete From [Order]";
            try
            {
                return SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text,cmdText.ToString());
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
                return -1;
            }
        }
        /// <summary>
        /// 返回订单的商品名称列表，返回的是过滤重复的结果
        /// </summary>
        /// <returns></returns>
        public string[] GetGoodsTitles(int count)
        {
            // The list is declared outside the try, so even when the query fails the method
            // returns an array, empty if nothing was read, and never null.
            List<string> titles = new List<string>();
            try
            {
                string cmdText;
                // Any count below 1, such as 0 or -5, drops the LIMIT and returns every distinct
                // name; a count of 3 produces "LIMIT 3" and at most three names.
                if (count < 1)
                {
                    // DISTINCT drops repeated names, so two line items for the same product give
                    // one title.
                    cmdText = "SELECT DISTINCT [OriginalName] FROM [Order]";
                }
                else
                {
                    // count is an int formatted into the text, so only a number can reach the SQL
                    // here.
                    cmdText = string.Format("SELECT DISTINCT [OriginalName] FROM [Order] LIMIT {0}", count);
                }
                using (SQLiteDataReader dr = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, cmdText))
                {
                    // DISTINCT keeps a NULL OriginalName as one more value, so one entry can come
                    // from NULL, in whatever form SQLiteHelper.GetString gives for it.
                    while (dr.Read())
                    {
                        // One entry per distinct OriginalName, in the order SQLite returns them;
                        // no ORDER BY is given, so which names survive the LIMIT is not fixed.
                        titles.Add(SQLiteHelper.GetString(dr, "OriginalName"));
                    }

                    dr.Close();
                }
            }
            catch(Exception ex)
            {
                // On failure the names read so far are still returned, so a partial list is
                // possible and the caller cannot tell it apart from a complete one.
                Logger.Error(ex.ToString());
                
            }
            // ToArray copies the names, so a caller that changes the returned array does not
            // affect the list built here.
            return titles.ToArray();
        }
		#endregion  BasicMethod
	}
}
