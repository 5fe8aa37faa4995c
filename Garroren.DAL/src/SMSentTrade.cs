/*
 * Rows linking a sent-SMS ID to a shop's trade numbers are stored and read here. Every write goes
 * through the batch Add, which takes the main-database write lock, opens its own connection and
 * inserts all rows in a single transaction. Either the whole batch is committed or none of it is.
 * GetBy reads back every row for one sending ID. Failures are logged, and the caller gets false
 * from the write or a possibly empty list from the read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using Garroren.Model;
using Garroren.Utility;

namespace Garroren.DAL
{
    /// <summary>
    /// 数据访问类:SMSentTrade
    /// </summary>
    public class SMSentTrade
    {
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// The statement text is shared by every insert in a batch, and only the parameter values
        /// change from row to row.
        /// </summary>
        private const string InsertSql = "insert into SMSentTrade(SendId,ShopType,ShopIdent,TradeNo) values (@SendId,@ShopType,@ShopIdent,@TradeNo)";

        #region  BasicMethod
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(SMSentTradeInfo model)
        {
            // Wrapping the single row in a list gives it the same lock and transaction path as a
            // batch.
            return Add(new List<SMSentTradeInfo> { model });
        }

        /// <summary>
        /// 在一个事务中增加多条数据
        /// </summary>
        public bool Add(List<SMSentTradeInfo> list)
        {
            try
            {
                // The lock is taken before the connection is opened and released after it closes,
                // so no other write through this lock overlaps the batch.
                using (DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    using (SQLiteConnection conn = new SQLiteConnection(DbAccess.TPPConnString))
                    {
                        conn.Open();
                        // If any insert throws, Commit is never reached. Disposing the uncommitted
                        // transaction then rolls back every row of the batch.
                        using (SQLiteTransaction trans = conn.BeginTransaction())
                        {
                            foreach (SMSentTradeInfo model in list)
                            {
                                // A new parameter array is built for each row, so no value from
                                // one row can carry over to the next.
                                SQLiteParameter[] parameters = {
                                    new SQLiteParameter("@SendId", DbType.Int64),
                                    new SQLiteParameter("@ShopType", DbType.String),
                                    new SQLiteParameter("@ShopIdent", DbType.String),
                                    new SQLiteParameter("@TradeNo", DbType.String)};
                                parameters[0].Value = model.SendId;
                                // Null shop or trade fields are stored as empty strings, never as
                                // NULL.
                                parameters[1].Value = model.ShopType ?? "";
                                parameters[2].Value = model.ShopIdent ?? "";
                                parameters[3].Value = model.TradeNo ?? "";
                                SQLiteHelper.ExecuteNonQuery(trans, CommandType.Text, InsertSql, parameters);
                            }
                            // An empty list still commits an empty transaction, and the method
                            // then reports true.
                            trans.Commit();
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 取得一条已发短信对应的交易
        /// </summary>
        public List<SMSentTradeInfo> GetBy(long sendId)
        {
            List<SMSentTradeInfo> list = new List<SMSentTradeInfo>();
            SQLiteParameter[] parameters = { new SQLiteParameter("@SendId", DbType.Int64) };
            parameters[0].Value = sendId;
            try
            {
                // The query is filtered only by SendId, so every trade recorded for that sending
                // comes back, in no guaranteed order.
                string strSql = "SELECT [SendId],[ShopType],[ShopIdent],[TradeNo] FROM [SMSentTrade] WHERE [SendId] = @SendId";
                using (SQLiteDataReader reader = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, strSql, parameters))
                {
                    while (reader.Read())
                    {
                        SMSentTradeInfo model = new SMSentTradeInfo();
                        model.SendId = SQLiteHelper.GetInt64(reader, "SendId");
                        model.ShopType = SQLiteHelper.GetString(reader, "ShopType");
                        model.ShopIdent = SQLiteHelper.GetString(reader, "ShopIdent");
                        model.TradeNo = SQLiteHelper.GetString(reader, "TradeNo");
                        list.Add(model);
                    }
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                // Read failures are logged and not rethrown, so an error and no matching rows both
                // look like an empty list to the caller.
                Logger.Error(ex.ToString());
            }
            return list;
        }
        #endregion  BasicMethod
    }
}
