/*
 * Stores Reachable records in the database behind DbAccess.ReachableConnString; each record ties a
 * SourceId to a TargetId with an update time, remarks and company details. Records are added one
 * at a time, returning the new row id, or as a batch inside one transaction. Both add paths share
 * a static lock, so concurrent adds within the process run one after another. Delete prunes
 * records older than a number of days before today, and GetBy returns every record for one source
 * and target pair. Add swallows its errors and signals them only through its result or the log,
 * while Delete and GetBy log and rethrow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Text;
using Garroren.Model;
using Garroren.Utility;

namespace Garroren.DAL
{
    public class Reachable
    {
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Shared by both Add overloads only; Delete and GetBy run without taking it.
        /// </summary>
        private static object _objLock = new object();

        public Reachable() { }

        /// <summary>
        /// 添加数据
        /// </summary>
        /// <param name="model"></param>
        public long Add(ReachableInfo model) {
            lock(_objLock) {
                long reachableId;
                StringBuilder sqlstr = new StringBuilder();
                sqlstr.Append(@"insert into Reachable(");
                sqlstr.Append("SourceId,TargetId,UpdateTime,CoverRemark,UncoverRemark,AccountNo,CompanyCode,CompanyId,CompanyName,FullName,RegMailNo,WangwangId)");
                sqlstr.Append(" values (");
                sqlstr.Append("@SourceId,@TargetId,@UpdateTime,@CoverRemark,@UncoverRemark,@AccountNo,@CompanyCode,@CompanyId,@CompanyName,@FullName,@RegMailNo,@WangwangId)");
                var parameters = new[] {
					new SQLiteParameter("@SourceId", System.Data.DbType.Int64),
					new SQLiteParameter("@TargetId", System.Data.DbType.Int64),
					new SQLiteParameter("@UpdateTime", System.Data.DbType.DateTime),
					new SQLiteParameter("@CoverRemark", System.Data.DbType.String),
					new SQLiteParameter("@UncoverRemark",System.Data.DbType.String),
					new SQLiteParameter("@AccountNo",System.Data.DbType.String),
					new SQLiteParameter("@CompanyCode", System.Data.DbType.String),
					new SQLiteParameter("@CompanyId", System.Data.DbType.Int64),
					new SQLiteParameter("@CompanyName", System.Data.DbType.String),
					new SQLiteParameter("@FullName", System.Data.DbType.String),
					new SQLiteParameter("@RegMailNo", System.Data.DbType.String),
					new SQLiteParameter("@WangwangId", System.Data.DbType.String)};
                
                // The index counter must follow the same order as the parameter array above, which
                // lists the columns in insert order; adding a column means adding it in both
                // places.
                int index = 0;
                parameters[index++].Value = model.SourceId;
                parameters[index++].Value = model.TargetId;
                parameters[index++].Value = model.UpdateTime;
                // String fields that are null are written as empty strings, so this path never
                // stores NULL in those text columns; the numeric and time fields are written as
                // given.
                parameters[index++].Value = model.CoverRemark ?? "";
                parameters[index++].Value = model.UncoverRemark ?? "";
                parameters[index++].Value = model.AccountNo ?? "";
                parameters[index++].Value = model.CompanyCode ?? "";
                parameters[index++].Value = model.CompanyId;
                parameters[index++].Value = model.CompanyName ?? "";
                parameters[index++].Value = model.FullName ?? "";
                parameters[index++].Value = model.RegMailNo ?? "";
                parameters[index++].Value = model.WangwangId ?? "";

                try {                
                    // The identity query runs in the same command text as the insert, so
                    // last_insert_rowid() reads the id produced on that same connection. The limit
                    // 1 keeps the result to one row, whose value becomes the new ReachableId.
                    sqlstr.Append(";");
                    sqlstr.Append("SELECT last_insert_rowid() FROM [Reachable] limit 1;");
                    object obj = SQLiteHelper.ExecuteScalar(DbAccess.ReachableConnString, CommandType.Text, sqlstr.ToString(), parameters);
                    reachableId = Convert.ToInt64(obj);
                } catch (Exception exc) {
                    Logger.Error(exc.ToString());
                    // -1 tells the caller that the insert or the id lookup failed; the details are
                    // only in the log.
                    reachableId = -1;
                }
                return reachableId;
            }
        }


        /// <summary>
        /// 添加数据
        /// </summary>
        /// <param name="list"></param>
        public void Add(List<ReachableInfo> list) {
            // The batch path shares the lock and the column list with the single-row Add, but it
            // returns no ids.
            lock (_objLock) {
                StringBuilder sqlstr = new StringBuilder();
                sqlstr.Append(@"insert into Reachable(");
                sqlstr.Append("SourceId,TargetId,UpdateTime,CoverRemark,UncoverRemark,AccountNo,CompanyCode,CompanyId,CompanyName,FullName,RegMailNo,WangwangId)");
                sqlstr.Append(" values (");
                sqlstr.Append("@SourceId,@TargetId,@UpdateTime,@CoverRemark,@UncoverRemark,@AccountNo,@CompanyCode,@CompanyId,@CompanyName,@FullName,@RegMailNo,@WangwangId)");
                try {
                    using (var conn = new SQLiteConnection(DbAccess.ReachableConnString)) {
                        conn.Open();
                        // One transaction wraps the whole list: rows become visible only at
                        // Commit. An exception in any row skips Commit, so the disposed
                        // transaction discards every row of this batch.
                        using (var trans = conn.BeginTransaction()) {
                            foreach (ReachableInfo model in list) {
                                // A fresh parameter array is built for each row, while the insert
                                // text stays the same for the whole list.
                                var parameters = new[] {
                                    new SQLiteParameter("@SourceId", System.Data.DbType.Int64),
                                    new SQLiteParameter("@TargetId", System.Data.DbType.Int64),
                                    new SQLiteParameter("@UpdateTime", System.Data.DbType.DateTime),
                                    new SQLiteParameter("@CoverRemark", System.Data.DbType.String),
                                    new SQLiteParameter("@UncoverRemark",System.Data.DbType.String),
                                    new SQLiteParameter("@AccountNo",System.Data.DbType.String),
                                    new SQLiteParameter("@CompanyCode", System.Data.DbType.String),
                                    new SQLiteParameter("@CompanyId", System.Data.DbType.Int64),
                                    new SQLiteParameter("@CompanyName", System.Data.DbType.String),
                                    new SQLiteParameter("@FullName", System.Data.DbType.String),
                                    new SQLiteParameter("@RegMailNo", System.Data.DbType.String),
                                    new SQLiteParameter("@WangwangId", System.Data.DbType.String)};
                                int index = 0;
                                parameters[index++].Value = model.SourceId;
                                parameters[index++].Value = model.TargetId;
                                parameters[index++].Value = model.UpdateTime;
                                parameters[index++].Value = model.CoverRemark ?? "";
                                parameters[index++].Value = model.UncoverRemark ?? "";
                                parameters[index++].Value = model.AccountNo ?? "";
                                parameters[index++].Value = model.CompanyCode ?? "";
                                parameters[index++].Value = model.CompanyId;
                                parameters[index++].Value = model.CompanyName ?? "";
                                parameters[index++].Value = model.FullName ?? "";
                                parameters[index++].Value = model.RegMailNo ?? "";
                                parameters[index++].Value = model.WangwangId ?? "";

                                // ExecuteScalar is used for the insert, but its result is ignored
                                // because this insert text has no identity query appended.
                                SQLiteHelper.ExecuteScalar(trans, CommandType.Text, sqlstr.ToString(), parameters);
                            }
                            // An empty list still opens and commits an empty transaction.
                            trans.Commit();
                        }
                    }
                } catch (Exception exc) {
                    // The error is logged and not rethrown, so a caller cannot tell a failed batch
                    // from a saved one.
                    Logger.Error(exc.ToString());
                }
            }
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="days"></param>
        public void Delete(int days) {
            try {
                // Zero means no pruning and touches nothing.
                if (days == 0) {
                    return;
                }
                // The sign is forced negative, so both 7 and -7 mean seven days back. For example,
                // days = 7 gives today's midnight minus seven days, and rows with an earlier
                // UpdateTime are deleted.
                if (days > 0) {
                    days = days * -1;
                }
                DateTime delDate = DateTime.Today.AddDays(days);
                string sql = @"delete from [Reachable] where [UpdateTime] < @UpdateTime";
                SQLiteParameter[] parameters = { new SQLiteParameter("@UpdateTime", System.Data.DbType.DateTime) };
                parameters[0].Value = delDate;

                SQLiteHelper.ExecuteNonQuery(DbAccess.ReachableConnString, CommandType.Text, sql, parameters);
            } catch (Exception exc) {
                Logger.Error(exc.ToString());
                // Unlike Add, failures here reach the caller after being logged.
                throw exc;
            }
        }

        /// <summary>
        /// 获得
        /// </summary>
        /// <param name="sourceId"></param>
        /// <param name="targetId"></param>
        /// <returns></returns>
        public List<ReachableInfo> GetBy(long sourceId, long targetId) {
            List<ReachableInfo> list = new List<ReachableInfo>();
            ReachableInfo model = null;
            // Both ids are bound as Int64 parameters rather than formatted into the text.
            SQLiteParameter[] parameters = { new SQLiteParameter("@SourceId", System.Data.DbType.Int64), new SQLiteParameter("@TargetId", System.Data.DbType.Int64) };
            parameters[0].Value = sourceId;
            parameters[1].Value = targetId;
            try {
                // String.Format receives no arguments here, so the query text is used exactly as
                // written.
                var sql = String.Format(@"SELECT ReachableId,SourceId,TargetId,UpdateTime,CoverRemark,UncoverRemark,AccountNo,CompanyCode,CompanyId,CompanyName,FullName,RegMailNo,WangwangId FROM [Reachable] WHERE [SourceId] = @SourceId AND [TargetId] = @TargetId");
                using (SQLiteDataReader reader = SQLiteHelper.ExecuteReader(DbAccess.ReachableConnString, CommandType.Text, sql, parameters)) {
                    while (reader.Read()) {
                        model = new ReachableInfo();
                        // ReachableId is read back here but is not in the insert column list, so
                        // its value comes from the table itself.
                        model.ReachableId = SQLiteHelper.GetInt64(reader, "ReachableId");
                        model.SourceId = SQLiteHelper.GetInt64(reader, "SourceId");
                        model.TargetId = SQLiteHelper.GetInt64(reader, "TargetId");
                        // DateTime.MinValue is handed to the helper as the default value for this
                        // column.
                        model.UpdateTime = SQLiteHelper.GetDateTime(reader, "UpdateTime", DateTime.MinValue);
                        model.CoverRemark = SQLiteHelper.GetString(reader, "CoverRemark");
                        model.UncoverRemark = SQLiteHelper.GetString(reader, "UncoverRemark");
                        model.AccountNo = SQLiteHelper.GetString(reader, "AccountNo");
                        model.CompanyCode = SQLiteHelper.GetString(reader, "CompanyCode");
                        model.CompanyId = SQLiteHelper.GetInt64(reader, "CompanyId");
                        model.CompanyName = SQLiteHelper.GetString(reader, "CompanyName");
                        model.FullName = SQLiteHelper.GetString(reader, "FullName");
                        model.RegMailNo = SQLiteHelper.GetString(reader, "RegMailNo");
                        model.WangwangId = SQLiteHelper.GetString(reader, "WangwangId");
                        list.Add(model);
                    }
                    reader.Close();
                }
            } catch (Exception exc) {
                Logger.Error(exc.ToString());
                throw exc;
            }
            // If no rows match, the result is an empty list, not null.
            return list;
        }
    }
}
