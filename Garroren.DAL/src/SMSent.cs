/*
 * Reads and writes rows of the SQLite SMSent table, which records sent SMS messages, through
 * SQLiteHelper and the shared TPPConnString connection string. Add (both overloads), Update,
 * Delete and DeleteList take the disposable main-database write lock from DbAccess and hold it
 * until their statement finishes. The read methods query without that lock. GroupLogId splits rows
 * into two kinds: GetByType and GetByHours treat -1 as having no promotion log. GetByType joins
 * rows that have a log to promotion logs and buyer groups, and joins every other type to
 * SMSentTrade.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SQLite;
using Garroren.Utility;
using Garroren.Model;
using System.Collections.Generic;
namespace Garroren.DAL
{
    /// <summary>
    /// SMSent
    /// </summary>
    public class SMSent
    {
        #region  BasicMethod

        /// <summary>
        /// One log4net logger for the class, named after the declaring type found by reflection, so
        /// SMSent errors are logged under its own type name.
        /// </summary>
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int SendId)
        {
            // Runs a count of rows with the given SendId and hands the query to
            // SQLiteHelper.Exists for the bool result; no write lock is taken because nothing is
            // changed.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select count(1) from SMSent");
            strSql.Append(" where SendId=@OLEDBSendId ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@OLEDBSendId", DbType.Int64,4)			};
            parameters[0].Value = SendId;

            return SQLiteHelper.Exists(DbAccess.TPPConnString,CommandType.Text, strSql.ToString(),parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(List<SMSentInfo> list)
        {
            // The whole list is inserted on one connection inside one transaction while the write
            // lock is held. Commit at the end makes every row visible together. If any insert
            // throws, Commit is skipped and the exception is logged by message and rethrown to the
            // caller. An empty list opens the connection and commits a transaction that holds
            // nothing.
            try
            {
                using (DbAccess.GetSQLiteWriteLock_MainDB())
                using (SQLiteConnection conn = new SQLiteConnection(DbAccess.TPPConnString))
                {
                    conn.Open();
                    SQLiteTransaction tx = conn.BeginTransaction(IsolationLevel.ReadCommitted);
                    foreach (SMSentInfo model in list)
                    {
                        // The SQL text and parameter array are rebuilt for each model, and SendId
                        // is not among the written columns.
                        StringBuilder strSql = new StringBuilder();
                        strSql.Append("insert into SMSent(");
                        strSql.Append("Type,RecName,RecMobile,Content,SMSTemplateId,[SendTime],[GroupLogId])");
                        strSql.Append(" values (");
                        strSql.Append("@OLEDBType,@OLEDBRecName,@OLEDBRecMobile,@OLEDBContent,@OLEDBSMSTemplateId,@SendTime,@GroupLogId)");
                        SQLiteParameter[] parameters = {
					                    new SQLiteParameter("@OLEDBType", DbType.Int64),
					                    new SQLiteParameter("@OLEDBRecName", DbType.String,50),
					                    new SQLiteParameter("@OLEDBRecMobile", DbType.String,50),
					                    new SQLiteParameter("@OLEDBContent", DbType.String,255),
					                    new SQLiteParameter("@OLEDBSMSTemplateId", DbType.Int64),
					                    new SQLiteParameter("@SendTime", DbType.DateTime),
					                    new SQLiteParameter("@GroupLogId", DbType.Int64)};
                        parameters[0].Value = model.Type;
                        parameters[1].Value = model.RecName;
                        parameters[2].Value = model.RecMobile;
                        parameters[3].Value = model.Content;
                        parameters[4].Value = model.SMSTemplateId;
                        parameters[5].Value = model.SendTime;
                        parameters[6].Value = model.GroupLogId;
                        // Executing against tx rather than the connection string keeps every
                        // insert on this connection and inside the same transaction.
                        SQLiteHelper.ExecuteNonQuery(tx, CommandType.Text, strSql.ToString(), parameters);
                    }
                    // Commit comes only after the loop, once each row has been inserted without an
                    // exception.
                    tx.Commit();
                    conn.Close();
                }
            }
            catch (Exception e)
            {
                Logger.Error(e.Message);
                throw;
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public long Add(Garroren.Model.SMSentInfo model)
        {
            // The caller gets -1 when the insert or the id read fails, because the catch below
            // logs the message and returns this value instead of rethrowing.
            long SendId = -1;
            StringBuilder strSql=new StringBuilder();
            strSql.Append("insert into SMSent(");
            strSql.Append("Type,RecName,RecMobile,Content,SMSTemplateId,[SendTime],[GroupLogId])");
            strSql.Append(" values (");
            strSql.Append("@Type,@RecName,@RecMobile,@Content,@SMSTemplateId,@SendTime,@GroupLogId)");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@Type", DbType.Int64),
					new SQLiteParameter("@RecName", DbType.String,50),
					new SQLiteParameter("@RecMobile", DbType.String,50),
					new SQLiteParameter("@Content", DbType.String,255),
					new SQLiteParameter("@SMSTemplateId", DbType.Int64),
					new SQLiteParameter("@SendTime", DbType.DateTime),
					new SQLiteParameter("@GroupLogId", DbType.Int64)};
            parameters[0].Value = model.Type;
            parameters[1].Value = model.RecName;
            parameters[2].Value = model.RecMobile;
            parameters[3].Value = model.Content;
            parameters[4].Value = model.SMSTemplateId;
            parameters[5].Value = model.SendTime;
            parameters[6].Value = model.GroupLogId;
            try
            {
                // The id query is appended to the same command text, so both statements run in one
                // ExecuteScalar call. last_insert_rowid() gives the rowid of the insert just made
                // on that connection. FROM SMSent with limit 1 yields it once, since the table
                // holds at least the new row.
                strSql.Append(";");
                strSql.Append("SELECT last_insert_rowid() FROM [SMSent] limit 1;");
                using (DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    object obj = SQLiteHelper.ExecuteScalar(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
                    // Convert.ToInt64 turns the scalar into the new SendId; for example, a boxed
                    // 42 becomes 42L.
                    SendId = Convert.ToInt64(obj);
                }
            }
            catch (Exception e)
            {
                Logger.Error(e.Message);
            }
            return SendId;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Garroren.Model.SMSentInfo model)
        {
            // Overwrites every column of the row whose SendId equals model.SendId. It returns true
            // when at least one row changed and false when no row has that id.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("update SMSent set ");
            strSql.Append("Type=@OLEDBType,");
            strSql.Append("RecName=@OLEDBRecName,");
            strSql.Append("RecMobile=@OLEDBRecMobile,");
            strSql.Append("Content=@OLEDBContent,");
            strSql.Append("SMSTemplateId=@OLEDBSMSTemplateId,");
            strSql.Append("SendTime = @SendTime,");
            strSql.Append("GroupLogId = @GroupLogId");
            strSql.Append(" where SendId=@OLEDBSendId");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@OLEDBType", DbType.Int64),
					new SQLiteParameter("@OLEDBRecName", DbType.String,50),
					new SQLiteParameter("@OLEDBRecMobile", DbType.String,50),
					new SQLiteParameter("@OLEDBContent", DbType.String,255),
					new SQLiteParameter("@OLEDBSMSTemplateId", DbType.Int64,4),
					new SQLiteParameter("@SendTime", DbType.DateTime),
					new SQLiteParameter("@GroupLogId", DbType.Int64),
                    new SQLiteParameter("@OLEDBSendId", DbType.Int64)};
            parameters[0].Value = model.Type;
            parameters[1].Value = model.RecName;
            parameters[2].Value = model.RecMobile;
            parameters[3].Value = model.Content;
            parameters[4].Value = model.SMSTemplateId;
            parameters[5].Value = model.SendTime;
            parameters[6].Value = model.GroupLogId;
            parameters[7].Value = model.SendId;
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

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int SendId)
        {

            // Removes the row with the given SendId under the write lock; false means no row
            // matched.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("delete from SMSent ");
            strSql.Append(" where SendId=@OLEDBSendId");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@OLEDBSendId", DbType.Int64,4)			};
            parameters[0].Value = SendId;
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
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string SendIdlist)
        {
            // Builds one numbered parameter per id instead of pasting the ids into the SQL. For
            // example, "3, 7,,9" splits to "3", " 7" and "9", and the empty entry is dropped. Each
            // entry is trimmed and parsed, and the names @SendId0, @SendId1 and @SendId2 come from
            // the list count at each step. A null list is treated as empty. An entry that is not a
            // whole number makes long.Parse throw before anything is deleted.
            List<SQLiteParameter> idParams = new List<SQLiteParameter>();
            foreach (string id in (SendIdlist ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                SQLiteParameter idParam = new SQLiteParameter("@SendId" + idParams.Count, DbType.Int64);
                idParam.Value = long.Parse(id.Trim());
                idParams.Add(idParam);
            }
            List<string> idNames = idParams.ConvertAll(p => p.ParameterName);
            StringBuilder strSql=new StringBuilder();
            strSql.Append("delete from SMSent ");
            // The joined names give "where SendId in (@SendId0,@SendId1,@SendId2)". The result is
            // true when at least one of those rows existed.
            strSql.Append(" where SendId in ("+string.Join(",", idNames) + ")  ");
            using (DbAccess.GetSQLiteWriteLock_MainDB())
            {
                int rows = SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), idParams.ToArray());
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

        public List<SMSentInfo> GetByType(int type)
        {
            // Lists sent messages of one type, newest SendTime first, each carrying the ShopType
            // and ShopIdent of its shop. Any error is logged in full and rethrown.
            List<SMSentInfo> list = new List<SMSentInfo>();
            SMSentInfo model = null;

            SQLiteParameter[] parameters = {
					new SQLiteParameter("@Type", DbType.Int64)			};
            parameters[0].Value = type;

            try
            {
                string querySql;
                // Marketing messages find their shop through their promotion log, so GroupLogId
                // must not be -1. The inner joins drop any row whose log or buyer group has no
                // match.
                if (type == (int)SMSType.MarketingSMS)
                {
                    querySql = @"SELECT A.[SendId],A.[Type],A.[RecName],A.[RecMobile],A.[Content],A.[SMSTemplateId],A.[SendTime],A.[GroupLogId], B.[ShopType], B.[ShopIdent] FROM [SMSent] A
INNER JOIN [PromotionLogs] P ON A.[GroupLogId] = P.[LogId] 
INNER JOIN [BuyerGroup] B ON P.[GroupId] = B.[GroupId]
WHERE [Type] = @Type AND A.[GroupLogId] <> -1
ORDER BY A.[SendTime] DESC";
                }
                else
                {
                    // Every other type must have GroupLogId = -1 and gets its shop from
                    // SMSentTrade. DISTINCT collapses repeated trade rows for the same shop. A
                    // message linked to trades in two different shops still appears twice, once
                    // per shop.
                    querySql = @"SELECT A.[SendId],A.[Type],A.[RecName],A.[RecMobile],A.[Content],A.[SMSTemplateId],A.[SendTime],A.[GroupLogId], B.[ShopType], B.[ShopIdent] FROM [SMSent] A
INNER JOIN (SELECT DISTINCT [SendId],[ShopType],[ShopIdent] FROM [SMSentTrade]) B ON A.[SendId] = B.[SendId]
WHERE [Type] = @Type AND A.[GroupLogId] = -1
ORDER BY A.[SendTime] DESC";
                }

                // Each record becomes a new SMSentInfo, so no object is shared between rows of the
                // returned list.
                using (SQLiteDataReader rdr = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, querySql, parameters))
                {
                    while (rdr.Read())
                    {
                        model = new Garroren.Model.SMSentInfo();
                        model.SendId = SQLiteHelper.GetInt(rdr, "SendId");
                        model.Type = SQLiteHelper.GetInt(rdr, "Type");
                        model.RecName = SQLiteHelper.GetString(rdr, "RecName");
                        model.RecMobile = SQLiteHelper.GetString(rdr, "RecMobile");
                        model.Content = SQLiteHelper.GetString(rdr, "Content");
                        model.SMSTemplateId = SQLiteHelper.GetInt(rdr, "SMSTemplateId");
                        model.SendTime = SQLiteHelper.GetDateTime(rdr, "SendTime", DateTime.MinValue);
                        model.ShopIdent = SQLiteHelper.GetString(rdr, "ShopIdent");
                        model.ShopType = SQLiteHelper.GetString(rdr, "ShopType");
                        model.GroupLogId = SQLiteHelper.GetInt64(rdr, "GroupLogId");
                        list.Add(model);
                    }
                    rdr.Close();
                }

            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                throw ex;
            }
            return list;
        }

        public List<SMSentInfo> GetByHours(int hours)
        {
            // Lists marketing messages that have a promotion log (GroupLogId not -1) and whose
            // SendTime is strictly later than local time minus the given hours. For example, hours
            // = 24 at 10:00 returns messages sent after 10:00 the day before. ShopType and
            // ShopIdent are not selected, so they stay at their defaults. There is no ORDER BY, so
            // the list comes back in whatever order SQLite returns.
            List<SMSentInfo> list = new List<SMSentInfo>();
            SMSentInfo model = null;

            SQLiteParameter[] parameters = {
					new SQLiteParameter("@SendTime", DbType.DateTime)			};
            parameters[0].Value = DateTime.Now.AddHours(-1 * hours);

            try
            {
                // The marketing type constant is formatted into the SQL as a number, while the
                // time cutoff goes in through the @SendTime parameter.
                string querySql = string.Format(@"SELECT [SendId],[Type],[RecName],[RecMobile],[Content],[SMSTemplateId],[SendTime],[GroupLogId] FROM [SMSent]
                WHERE [Type] = {0} AND [SendTime] > @SendTime AND [GroupLogId] <> -1", (int)SMSType.MarketingSMS);
                using (SQLiteDataReader rdr = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, querySql, parameters))
                {
                    while (rdr.Read())
                    {
                        model = new Garroren.Model.SMSentInfo();
                        model.SendId = SQLiteHelper.GetInt(rdr, "SendId");
                        model.Type = SQLiteHelper.GetInt(rdr, "Type");
                        model.RecName = SQLiteHelper.GetString(rdr, "RecName");
                        model.RecMobile = SQLiteHelper.GetString(rdr, "RecMobile");
                        model.Content = SQLiteHelper.GetString(rdr, "Content");
                        model.SMSTemplateId = SQLiteHelper.GetInt(rdr, "SMSTemplateId");
                        model.SendTime = SQLiteHelper.GetDateTime(rdr, "SendTime", DateTime.MinValue);
                        model.GroupLogId = SQLiteHelper.GetInt64(rdr, "GroupLogId");
                        list.Add(model);
                    }
                    rdr.Close();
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
        /// 得到一个对象实体
        /// </summary>
        public Garroren.Model.SMSentInfo GetModel(int SendId)
        {

            // Reads at most one row through a DataSet and returns null when no row has that
            // SendId.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select SendId,Type,RecName,RecMobile,Content,SMSTemplateId,[SendTime],[GroupLogId] from SMSent ");
            strSql.Append(" where SendId=@OLEDBSendId");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@OLEDBSendId", DbType.Int64)			};
            parameters[0].Value = SendId;

            Garroren.Model.SMSentInfo model = new Garroren.Model.SMSentInfo();
            DataSet ds = SQLiteHelper.ExecuteDataset(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                // A NULL column converts to an empty string through DBNull.ToString(). These
                // checks therefore leave SendId, Type and SMSTemplateId at their defaults instead
                // of letting int.Parse throw on "".
                if (ds.Tables[0].Rows[0]["SendId"].ToString() != "")
                {
                    model.SendId = int.Parse(ds.Tables[0].Rows[0]["SendId"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Type"].ToString() != "")
                {
                    model.Type = int.Parse(ds.Tables[0].Rows[0]["Type"].ToString());
                }
                model.RecName = ds.Tables[0].Rows[0]["RecName"].ToString();
                model.RecMobile = ds.Tables[0].Rows[0]["RecMobile"].ToString();
                model.Content = ds.Tables[0].Rows[0]["Content"].ToString();
                if (ds.Tables[0].Rows[0]["SMSTemplateId"].ToString() != "")
                {
                    model.SMSTemplateId = int.Parse(ds.Tables[0].Rows[0]["SMSTemplateId"].ToString());
                }
                model.SendTime = SQLiteHelper.GetDateTime(ds.Tables[0].Rows[0], "SendTime", DateTime.MinValue);
                model.GroupLogId = SQLiteHelper.GetInt64(ds.Tables[0].Rows[0], "GroupLogId");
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
            // strWhere is appended after " where " as raw SQL text, so it must be a complete
            // condition. An empty or all-space string returns the whole table, and a null one
            // throws on Trim.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select SendId,Type,RecName,RecMobile,Content,SMSTemplateId, [SendTime],[GroupLogId] ");
            strSql.Append(" FROM SMSent ");
            if(strWhere.Trim()!="")
            {
                strSql.Append(" where "+strWhere);
            }
            return SQLiteHelper.ExecuteDataset(DbAccess.TPPConnString, CommandType.Text, strSql.ToString());
        }

        #endregion  BasicMethod
    }
}
