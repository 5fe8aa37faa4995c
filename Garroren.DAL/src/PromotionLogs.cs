/*
 * Promotion log rows are written and read against the main SQLite database. Add and Update hold
 * the main-database write lock while they execute and share one parameter builder. On failure they
 * log the error and return -1 or false instead of throwing. Reads go through GetModelList, which
 * joins each log to its buyer group, sorts the newest first and logs any error instead of
 * throwing. GetModel is a single-ID filter layered on top of GetModelList.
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
    /// <summary>
    /// 数据访问类:PromotionLogs
    /// </summary>
    public class PromotionLogs
    {
        /// <summary>
        /// The logger is named after the declaring type, so messages from this class can be told
        /// apart in the log4net output.
        /// </summary>
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region  BasicMethod
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public long Add(PromotionLogsInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into PromotionLogs(");
            strSql.Append("GroupId,PromotionTime,SMSContent,SMSTemplateId,BuyerCount)");
            strSql.Append(" values (");
            strSql.Append("@GroupId,@PromotionTime,@SMSContent,@SMSTemplateId,@BuyerCount)");
            // The insert and LAST_INSERT_ROWID run as one command on one connection, so the scalar
            // returned is the ID of the row just inserted.
            strSql.Append(";select LAST_INSERT_ROWID()");
            try
            {
                // The write lock is held only while the command runs and is released by the using
                // block, even when the command throws.
                using (SQLiteWriteLock sqLiteWriteLock = DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    object obj = SQLiteHelper.ExecuteScalar(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), GetParameters(model));
                    return Convert.ToInt64(obj);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                // -1 signals failure because a real row ID from SQLite is positive.
                return -1;
            }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PromotionLogsInfo model)
        {
            string strSql = "update PromotionLogs set GroupId=@GroupId,PromotionTime=@PromotionTime,SMSContent=@SMSContent,SMSTemplateId=@SMSTemplateId,BuyerCount=@BuyerCount where LogId=@LogId";
            try
            {
                using (SQLiteWriteLock sqLiteWriteLock = DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    // This returns true only when at least one row had the given LogId. A missing
                    // ID gives false without any error being logged.
                    return SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, strSql, GetParameters(model)) > 0;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                return false;
            }
        }

        private static SQLiteParameter[] GetParameters(PromotionLogsInfo model)
        {
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@GroupId", DbType.Int64),
					new SQLiteParameter("@PromotionTime", DbType.DateTime),
					new SQLiteParameter("@SMSContent", DbType.String),
					new SQLiteParameter("@SMSTemplateId", DbType.Int64),
					new SQLiteParameter("@BuyerCount", DbType.Int64),
					new SQLiteParameter("@LogId", DbType.Int64)};
            // Values are assigned by position with i++, so their order must match the parameter
            // declarations above. Reordering one list without the other would put values in the
            // wrong columns.
            int i = 0;
            parameters[i++].Value = model.GroupId;
            parameters[i++].Value = model.PromotionTime;
            // A null SMS content is stored as an empty string, never as NULL.
            parameters[i++].Value = model.SMSContent ?? "";
            parameters[i++].Value = model.SMSTemplateId;
            parameters[i++].Value = model.BuyerCount;
            parameters[i++].Value = model.LogId;
            return parameters;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PromotionLogsInfo GetModel(long logId)
        {
            // logId is a long, so the formatted condition contains only digits and an optional
            // minus sign, for example A.[LogId] = 42. Only the first row is used, and null comes
            // back when nothing matches.
            List<PromotionLogsInfo> list = GetModelList(string.Format("A.[LogId] = {0}", logId));
            return list.Count > 0 ? list[0] : null;
        }

        /// <summary>
        /// 获得数据列表，条件中营销记录表别名为A，买家分组表别名为B
        /// </summary>
        public List<PromotionLogsInfo> GetModelList(string strWhere)
        {
            List<PromotionLogsInfo> list = new List<PromotionLogsInfo>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT A.[LogId],A.[GroupId],A.[PromotionTime],A.[SMSContent],A.[SMSTemplateId],A.[BuyerCount],B.[GroupName],B.[GroupDesc] ");
            // A LEFT JOIN keeps a log even when its group row no longer exists. In that case the
            // group name and description columns come back NULL.
            strSql.Append(" FROM [PromotionLogs] A LEFT JOIN [BuyerGroup] B ON A.[GroupId] = B.[GroupId]");
            // Whitespace-only conditions are skipped, so for example a string of three spaces
            // produces no WHERE clause.
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql.Append(" WHERE " + strWhere);
            }
            // The newest promotions come first, which is also the row GetModel takes when several
            // rows match.
            strSql.Append(" ORDER BY A.[PromotionTime] DESC");
            try
            {
                using (SQLiteDataReader reader = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, strSql.ToString()))
                {
                    while (reader.Read())
                    {
                        PromotionLogsInfo model = new PromotionLogsInfo();
                        model.LogId = SQLiteHelper.GetInt64(reader, "LogId");
                        model.GroupId = SQLiteHelper.GetInt64(reader, "GroupId");
                        // DateTime.MinValue is passed to GetDateTime as the fallback value.
                        model.PromotionTime = SQLiteHelper.GetDateTime(reader, "PromotionTime", DateTime.MinValue);
                        model.SMSContent = SQLiteHelper.GetString(reader, "SMSContent");
                        model.SMSTemplateId = SQLiteHelper.GetInt(reader, "SMSTemplateId");
                        model.BuyerCount = SQLiteHelper.GetInt(reader, "BuyerCount");
                        model.GroupName = SQLiteHelper.GetString(reader, "GroupName");
                        model.GroupDesc = SQLiteHelper.GetString(reader, "GroupDesc");
                        list.Add(model);
                    }
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, so callers receive whatever rows were read before the
                // failure, possibly none.
                Logger.Error(ex.ToString());
            }
            return list;
        }
        #endregion  BasicMethod
    }
}
