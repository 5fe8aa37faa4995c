/*
 * Reads and writes rows of the CheckLog table in the SQLite database reached through
 * DbAccess.TPPConnString, and maps each row to a CheckLogInfo. Every statement binds its values
 * through SQLiteParameter objects, except the filter text passed to GetList, which goes into the
 * SQL exactly as given. Each write (insert, single update, batched update, deletes) runs inside
 * the using block of DbAccess.GetSQLiteWriteLock_MainDB(). The reads (Exists, GetModel, GetList)
 * run without that lock. Errors reach the caller everywhere except in the batched Update, which
 * logs them and returns false.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Text;
using Garroren.Model;
using Garroren.Utility;

namespace Garroren.DAL
{
    public class CheckLog
    {
        /// <summary>
        /// Named after the declaring type found through reflection, so log entries carry this
        /// class's name; only the batched Update writes to it.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int LogId)
        {
            // Builds a count(1) query filtered to one LogId and returns whatever
            // SQLiteHelper.Exists reports for it; the int argument is bound as an Int64 parameter.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from CheckLog");
            strSql.Append(" where LogId=@OLEDBLogId ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@OLEDBLogId", DbType.Int64)			};
            parameters[0].Value = LogId;

            return SQLiteHelper.Exists(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(CheckLogInfo model)
        {
            // LogId is not in the column list and is not read back after the insert, so
            // model.LogId is left as it was.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into CheckLog(");
            strSql.Append("ShopType,ShopIdent,TradeNo,OrderNo,DlyBillStatus,ShipBillStatus,CheckDesc,CheckType,CheckTime,IsRead)");
            strSql.Append(" values (");
            strSql.Append("@OLEDBShopType,@OLEDBShopIdent,@OLEDBTradeNo,@OLEDBOrderNo,@OLEDBDlyBillStatus,@OLEDBShipBillStatus,@OLEDBCheckDesc,@OLEDBCheckType,@OLEDBCheckTime,@IsRead)");
            // The index-based assignments below depend on the order of this array, so a new column
            // has to go at the same position in both the array and the assignments.
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@OLEDBShopType", DbType.String,30),
					new SQLiteParameter("@OLEDBShopIdent", DbType.String,255),
					new SQLiteParameter("@OLEDBTradeNo", DbType.String,100),
					new SQLiteParameter("@OLEDBOrderNo", DbType.String,100),
					new SQLiteParameter("@OLEDBDlyBillStatus", DbType.Int64,4),
					new SQLiteParameter("@OLEDBShipBillStatus", DbType.Int64,4),
					new SQLiteParameter("@OLEDBCheckDesc", DbType.String,255),
					new SQLiteParameter("@OLEDBCheckType", DbType.Int64,4),
					new SQLiteParameter("@OLEDBCheckTime", DbType.DateTime),
                    new SQLiteParameter("@IsRead", DbType.Boolean)};
            // Index i must be the parameter at position i in the array above; IsRead at index 9 is
            // the only name without the OLEDB prefix, and it must match the @IsRead placeholder in
            // the SQL.
            parameters[0].Value = model.ShopType;
            parameters[1].Value = model.ShopIdent;
            parameters[2].Value = model.TradeNo;
            parameters[3].Value = model.OrderNo;
            parameters[4].Value = model.DlyBillStatus;
            parameters[5].Value = model.ShipBillStatus;
            parameters[6].Value = model.CheckDesc;
            parameters[7].Value = model.CheckType;
            parameters[8].Value = model.CheckTime;
            parameters[9].Value = model.IsRead;

            // The lock object is disposed when the block ends, so the insert runs only while it is
            // held.
            using (DbAccess.GetSQLiteWriteLock_MainDB())
            {
                SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
            }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(CheckLogInfo model)
        {
            // Writes every non-key column from the model onto the row whose LogId equals
            // model.LogId; empty model values are written too, so the whole row is overwritten.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update CheckLog set ");
            strSql.Append("ShopType=@OLEDBShopType,");
            strSql.Append("ShopIdent=@OLEDBShopIdent,");
            strSql.Append("TradeNo=@OLEDBTradeNo,");
            strSql.Append("OrderNo=@OLEDBOrderNo,");
            strSql.Append("DlyBillStatus=@OLEDBDlyBillStatus,");
            strSql.Append("ShipBillStatus=@OLEDBShipBillStatus,");
            strSql.Append("CheckDesc=@OLEDBCheckDesc,");
            strSql.Append("CheckType=@OLEDBCheckType,");
            strSql.Append("CheckTime=@OLEDBCheckTime,");
            strSql.Append("IsRead=@IsRead");

            strSql.Append(" where LogId=@OLEDBLogId");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@OLEDBShopType", DbType.String,30),
					new SQLiteParameter("@OLEDBShopIdent", DbType.String,255),
					new SQLiteParameter("@OLEDBTradeNo", DbType.String,100),
					new SQLiteParameter("@OLEDBOrderNo", DbType.String,100),
					new SQLiteParameter("@OLEDBDlyBillStatus", DbType.Int64,4),
					new SQLiteParameter("@OLEDBShipBillStatus", DbType.Int64,4),
					new SQLiteParameter("@OLEDBCheckDesc", DbType.String,255),
					new SQLiteParameter("@OLEDBCheckType", DbType.Int64,4),
					new SQLiteParameter("@OLEDBCheckTime", DbType.DateTime),
                    new SQLiteParameter("@IsRead", DbType.Boolean),
					new SQLiteParameter("@OLEDBLogId", DbType.Int64,4)};
            parameters[0].Value = model.ShopType;
            parameters[1].Value = model.ShopIdent;
            parameters[2].Value = model.TradeNo;
            parameters[3].Value = model.OrderNo;
            parameters[4].Value = model.DlyBillStatus;
            parameters[5].Value = model.ShipBillStatus;
            parameters[6].Value = model.CheckDesc;
            parameters[7].Value = model.CheckType;
            parameters[8].Value = model.CheckTime;
            parameters[9].Value = model.IsRead;
            // LogId is the last parameter, at index 10, matching @OLEDBLogId in the where clause;
            // an id that no row has changes nothing.
            parameters[10].Value = model.LogId;

            using (DbAccess.GetSQLiteWriteLock_MainDB())
            {
                int rows = SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
                // True when at least one row changed, false when no row matched the id.
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// 批量更新数据500一组
        /// </summary>
        public bool Update(List<CheckLogInfo> list)
        {
            // Splits the list into slices of batchCount items and commits one transaction per
            // slice on a single connection opened below, so if a later slice fails, the earlier
            // slices stay committed. The result does not report matched rows: it is true when
            // every statement ran without throwing, and an empty list skips the loop and returns
            // true.
            int listCount = list.Count;
            int batchCount = 500;
            int size;
            int start = 0;
            try
            {
                using (DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    // trans is reassigned on each pass, and each transaction is committed before
                    // the next one begins.
                    SQLiteTransaction trans = null;
                    using (SQLiteConnection conn = new SQLiteConnection(DbAccess.TPPConnString))
                    {
                        conn.Open();

                        // Each pass takes at most 500 items. With 1,200 items the passes cover
                        // 0..499, 500..999 and 1000..1199, where the last pass takes 1200 - 1000 =
                        // 200.
                        while (start < listCount)
                        {
                            size = batchCount;
                            // Clamps size so that GetRange never reads past the end of the list.
                            if (start + batchCount > listCount)
                            {
                                size = listCount - start;
                            }

                            List<CheckLogInfo> bufferList = list.GetRange(start, size);
                            // Each slice gets its own transaction with ReadCommitted isolation
                            // requested.
                            trans = conn.BeginTransaction(IsolationLevel.ReadCommitted);

                            foreach (CheckLogInfo model in bufferList)
                            {
                                // The SQL text and parameter array are rebuilt for every item and
                                // match the single-item Update above.
                                StringBuilder strSql = new StringBuilder();
                                strSql.Append("update CheckLog set ");
                                strSql.Append("ShopType=@OLEDBShopType,");
                                strSql.Append("ShopIdent=@OLEDBShopIdent,");
                                strSql.Append("TradeNo=@OLEDBTradeNo,");
                                strSql.Append("OrderNo=@OLEDBOrderNo,");
                                strSql.Append("DlyBillStatus=@OLEDBDlyBillStatus,");
                                strSql.Append("ShipBillStatus=@OLEDBShipBillStatus,");
                                strSql.Append("CheckDesc=@OLEDBCheckDesc,");
                                strSql.Append("CheckType=@OLEDBCheckType,");
                                strSql.Append("CheckTime=@OLEDBCheckTime,");
                                strSql.Append("IsRead=@IsRead");

                                strSql.Append(" where LogId=@OLEDBLogId");
                                SQLiteParameter[] parameters = {
					new SQLiteParameter("@OLEDBShopType", DbType.String,30),
					new SQLiteParameter("@OLEDBShopIdent", DbType.String,255),
					new SQLiteParameter("@OLEDBTradeNo", DbType.String,100),
					new SQLiteParameter("@OLEDBOrderNo", DbType.String,100),
					new SQLiteParameter("@OLEDBDlyBillStatus", DbType.Int64,4),
					new SQLiteParameter("@OLEDBShipBillStatus", DbType.Int64,4),
					new SQLiteParameter("@OLEDBCheckDesc", DbType.String,255),
					new SQLiteParameter("@OLEDBCheckType", DbType.Int64,4),
					new SQLiteParameter("@OLEDBCheckTime", DbType.DateTime),
                    new SQLiteParameter("@IsRead", DbType.Boolean),
					new SQLiteParameter("@OLEDBLogId", DbType.Int64,4)};
                                parameters[0].Value = model.ShopType;
                                parameters[1].Value = model.ShopIdent;
                                parameters[2].Value = model.TradeNo;
                                parameters[3].Value = model.OrderNo;
                                parameters[4].Value = model.DlyBillStatus;
                                parameters[5].Value = model.ShipBillStatus;
                                parameters[6].Value = model.CheckDesc;
                                parameters[7].Value = model.CheckType;
                                parameters[8].Value = model.CheckTime;
                                parameters[9].Value = model.IsRead;
                                parameters[10].Value = model.LogId;

                                // Runs on the transaction's connection, so the statement belongs
                                // to the current slice and becomes durable only after the Commit
                                // below.
                                SQLiteHelper.ExecuteNonQuery(trans, CommandType.Text, strSql.ToString(), parameters);
                            }

                            trans.Commit();
                            // start advances only after Commit succeeds.
                            start += size;
                        }

                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from opening, executing or committing is logged with its full text
                // and turned into false; this path does not undo slices that were already
                // committed.
                Logger.Error(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int LogId)
        {

            // Removes the row with this LogId and returns true if a row was deleted, false if none
            // matched.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from CheckLog ");
            strSql.Append(" where LogId=@OLEDBLogId");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@OLEDBLogId", DbType.Int64,4)			};
            parameters[0].Value = LogId;

            using (DbAccess.GetSQLiteWriteLock_MainDB())
            {
                int rows = SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        public bool DeleteList(string LogIdlist)
        {
            List<string> idNames = new List<string>();
            List<SQLiteParameter> idParameters = new List<SQLiteParameter>();
            foreach (string item in (LogIdlist ?? "").Split(','))
            {
                long id;
                if (long.TryParse(item.Trim().Trim('\''), out id))
                {
                    // Names come from the running count of accepted ids, so they stay unique and
                    // consecutive even when pieces are skipped.
                    string name = "@LogId" + idNames.Count;
                    idNames.Add(name);
                    SQLiteParameter parameter = new SQLiteParameter(name, DbType.Int64);
                    parameter.Value = id;
                    idParameters.Add(parameter);
                }
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from CheckLog ");
            // Only the generated parameter names go into the SQL text; the ids themselves are sent
            // as parameters.
            strSql.Append(" where LogId in (" + string.Join(",", idNames) + ")  ");
            using (DbAccess.GetSQLiteWriteLock_MainDB())
            {
                // True if at least one listed row was deleted.
                int rows = SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), idParameters.ToArray());
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 删除十天之前的记录
        /// </summary>
        public bool DeleteExpireLog()
        {
            // Deletes rows whose CheckTime is earlier than the local clock minus ten days: called
            // at moment T, it removes rows with CheckTime before T minus 240 hours. Returns false
            // when no row was old enough.
            string strSql = "DELETE FROM [CheckLog] WHERE [CheckTime] < @CheckTime";
            SQLiteParameter[] parameters = { new SQLiteParameter("@CheckTime", DbType.DateTime) };
            parameters[0].Value = DateTime.Now.AddDays(-10);
            using (DbAccess.GetSQLiteWriteLock_MainDB())
            {
                int rows = SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, strSql, parameters);
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public CheckLogInfo GetModel(int LogId)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select LogId,ShopType,ShopIdent,TradeNo,OrderNo,DlyBillStatus,ShipBillStatus,CheckDesc,CheckType,CheckTime,[IsRead] FROM [CheckLog] ");
            strSql.Append(" where LogId=@OLEDBLogId");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@OLEDBLogId", DbType.Int64,4)			};
            parameters[0].Value = LogId;

            // This instance is returned only when a row is found; otherwise the method returns
            // null.
            CheckLogInfo model = new CheckLogInfo();
            DataSet ds = SQLiteHelper.ExecuteDataset(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {

                // Numeric columns are parsed only when their text is non-empty, so a NULL
                // (DBNull.ToString gives an empty string) keeps the model's default value; string
                // columns turn NULL into an empty string.
                if (ds.Tables[0].Rows[0]["LogId"].ToString() != "")
                {
                    // int.Parse is applied to a value that the other methods bind as Int64, so a
                    // stored id outside the int range throws here.
                    model.LogId = int.Parse(ds.Tables[0].Rows[0]["LogId"].ToString());
                }
                model.ShopType = ds.Tables[0].Rows[0]["ShopType"].ToString();
                model.ShopIdent = ds.Tables[0].Rows[0]["ShopIdent"].ToString();
                model.TradeNo = ds.Tables[0].Rows[0]["TradeNo"].ToString();
                model.OrderNo = ds.Tables[0].Rows[0]["OrderNo"].ToString();
                if (ds.Tables[0].Rows[0]["DlyBillStatus"].ToString() != "")
                {
                    model.DlyBillStatus = int.Parse(ds.Tables[0].Rows[0]["DlyBillStatus"].ToString());
                }
                if (ds.Tables[0].Rows[0]["ShipBillStatus"].ToString() != "")
                {
                    model.ShipBillStatus = int.Parse(ds.Tables[0].Rows[0]["ShipBillStatus"].ToString());
                }
                model.CheckDesc = ds.Tables[0].Rows[0]["CheckDesc"].ToString();
                if (ds.Tables[0].Rows[0]["CheckType"].ToString() != "")
                {
                    model.CheckType = int.Parse(ds.Tables[0].Rows[0]["CheckType"].ToString());
                }
                // CheckTime is read through SQLiteHelper.GetDateTime, with DateTime.MaxValue
                // passed as the fallback argument.
                model.CheckTime = SQLiteHelper.GetDateTime(ds.Tables[0].Rows[0], "CheckTime", DateTime.MaxValue);
                // Convert.ToBoolean throws on a NULL IsRead, unlike the guarded numeric columns
                // above.
                model.IsRead = Convert.ToBoolean(ds.Tables[0].Rows[0]["IsRead"]);

                return model;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            // strWhere is appended after " where " exactly as given, so callers pass a complete
            // SQLite condition with its values already in it; a blank or whitespace-only string
            // returns every row. Rows always come back newest CheckTime first.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select LogId,ShopType,ShopIdent,TradeNo,OrderNo,DlyBillStatus,ShipBillStatus,CheckDesc,CheckType,CheckTime,[IsRead] ");
            strSql.Append(" FROM [CheckLog] ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" ORDER BY [CheckTime] DESC");
            return SQLiteHelper.ExecuteDataset(DbAccess.TPPConnString, CommandType.Text, strSql.ToString());
        }

        #endregion  BasicMethod
    }
}
