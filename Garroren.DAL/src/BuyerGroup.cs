/*
 * Reads and writes rows of the BuyerGroup table in the main SQLite database through SQLiteHelper,
 * and turns result rows into BuyerGroupInfo objects. Every write here (Delete, DeleteList, Add,
 * Update) runs while holding the lock from DbAccess.GetSQLiteWriteLock_MainDB, and none of the
 * reads takes it. The writes catch and log exceptions and report failure through their return
 * value (false or -1), while the reads let exceptions reach the caller. GetModel builds its model
 * from the first result row with DataRowToModel, and the rows of GetList's DataSet carry the same
 * columns plus a PromotionTimes count joined from PromotionLogs.
 */
namespace Garroren.DAL
{
    using log4net;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SQLite;
    using System.Globalization;
    using System.Reflection;
    using System.Text;
    using Garroren.Model;
    using Garroren.Utility;

    public class BuyerGroup
    {
        /// <summary>
        /// One logger for the class; each catch block below writes the full exception text to it
        /// before returning its failure value.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public BuyerGroup()
        {
        }

        /// <summary>
        /// Removes a group together with its promotion logs and the SMSent rows linked to those
        /// logs, all inside one transaction on a connection opened for this call. Returns true once
        /// the commit succeeds, and false after logging any exception.
        /// </summary>
        public bool Delete(long groupId)
        {
            try
            {
                string str;
                // The write lock is taken before the connection opens and is held until the
                // transaction and connection are disposed, so all three deletes and the commit
                // happen while it is held.
                using (SQLiteWriteLock writeLock = DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    using (SQLiteConnection connection = new SQLiteConnection(DbAccess.TPPConnString))
                    {
                        connection.Open();
                        // If any statement throws, Commit is never reached, and disposing the
                        // uncommitted transaction rolls back whatever deletes already ran.
                        using (SQLiteTransaction transaction = connection.BeginTransaction(IsolationLevel.ReadCommitted))
                        {
                            // SMSent rows must be removed first because they are found through
                            // PromotionLogs; deleting the logs first would leave this subquery
                            // empty and those SMSent rows in place. groupId is a long, so the
                            // formatted text is only a number.
                            str = string.Format("DELETE FROM [SMSent] WHERE [GroupLogId] IN (SELECT [LogId] FROM [PromotionLogs] WHERE [GroupId] = {0})", groupId);
                            SQLiteHelper.ExecuteNonQuery(transaction, CommandType.Text, str);
                            str = string.Format("DELETE FROM [PromotionLogs] WHERE [GroupId] = {0}", groupId);
                            SQLiteHelper.ExecuteNonQuery(transaction, CommandType.Text, str);
                            // The group row itself goes last, after the rows that point to it.
                            str = string.Format("delete from BuyerGroup where GroupId = {0}", groupId);
                            SQLiteHelper.ExecuteNonQuery(transaction, CommandType.Text, str);
                            transaction.Commit();
                        }
                    }
                }
                return true;
            }
            catch (Exception exception)
            {
                Logger.Error(exception.ToString());
                return false;
            }
        }

        /// <summary>
        /// Deletes every group whose id appears in a comma-separated list, in a single statement
        /// with no explicit transaction. Returns true when the statement runs and false after
        /// logging any exception, including a bad id in the list.
        /// </summary>
        public bool DeleteList(string groupIdlist)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("delete from BuyerGroup ");
            try
            {
                // ToIdList runs inside the try, so a FormatException or OverflowException from a
                // bad id is logged and turned into false before any SQL runs. Example: " 3,
                // 17,,42" becomes "where GroupId in (3,17,42)".
                builder.Append(" where GroupId in (" + ToIdList(groupIdlist) + ")  ");
                using (DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, builder.ToString());
                    return true;
                }
            }
            catch (Exception exception)
            {
                Logger.Error(exception.ToString());
                return false;
            }
        }

        /// <summary>
        /// Normalises a comma-separated id string: each part is trimmed, empty parts are skipped,
        /// and the rest are parsed as long and written back in invariant form. Only digits and an
        /// optional minus sign therefore reach the SQL. NumberStyles.Integer accepts surrounding
        /// white space and a leading sign, so "+5" becomes "5". A null input is treated as empty
        /// and yields an empty string.
        /// </summary>
        private static string ToIdList(string groupIdlist)
        {
            List<string> ids = new List<string>();
            foreach (string part in (groupIdlist ?? string.Empty).Split(','))
            {
                string text = part.Trim();
                if (text.Length > 0)
                {
                    ids.Add(long.Parse(text, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
                }
            }
            return string.Join(",", ids.ToArray());
        }

        /// <summary>
        /// Counts the rows with this GroupId through a bound Int64 parameter and leaves it to
        /// SQLiteHelper.Exists to turn that count into true or false.
        /// </summary>
        public bool Exists(long groupId)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("select count(1) from BuyerGroup");
            builder.Append(" where GroupId=@GroupId");
            SQLiteParameter[] commandParameters = new SQLiteParameter[] { new SQLiteParameter("@GroupId", DbType.Int64) };
            commandParameters[0].Value = groupId;
            return SQLiteHelper.Exists(DbAccess.TPPConnString, CommandType.Text, builder.ToString(), commandParameters);
        }

        /// <summary>
        /// Checks for a system group (GroupType.System) belonging to one shop. Null shop values are
        /// bound as empty strings, so null and "" match the same rows. The group type is written
        /// into the SQL text as its byte value rather than bound.
        /// </summary>
        public bool Exists(string shopType, string shopIdent)
        {
            string str = string.Format("select count(1) from BuyerGroup WHERE [ShopType] = @ShopType AND [ShopIdent] = @ShopIdent AND [GroupType] = {0}", (byte)GroupType.System);
            SQLiteParameter[] commandParameters = new SQLiteParameter[] { new SQLiteParameter("@ShopType", DbType.String), new SQLiteParameter("@ShopIdent", DbType.String) };
            commandParameters[0].Value = shopType ?? string.Empty;
            commandParameters[1].Value = shopIdent ?? string.Empty;
            return SQLiteHelper.Exists(DbAccess.TPPConnString, CommandType.Text, str.ToString(), commandParameters);
        }

        /// <summary>
        /// Returns the group with this id as a model built by DataRowToModel, or null when no row
        /// matches. Unlike GetList, the select list has no PromotionTimes column.
        /// </summary>
        public BuyerGroupInfo GetModel(long GroupId)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("select GroupId,GroupName,GroupCondition,GroupDesc,BuyerCount,UpdateTime,ShopType, ShopIdent,GroupType from BuyerGroup ");
            builder.Append(" where GroupId=@GroupId");
            SQLiteParameter[] commandParameters = new SQLiteParameter[] { new SQLiteParameter("@GroupId", DbType.Int64) };
            commandParameters[0].Value = GroupId;
            BuyerGroupInfo info = new BuyerGroupInfo();
            DataSet set = SQLiteHelper.ExecuteDataset(DbAccess.TPPConnString, CommandType.Text, builder.ToString(), commandParameters);
            if (set.Tables[0].Rows.Count > 0)
            {
                return this.DataRowToModel(set.Tables[0].Rows[0]);
            }
            return null;
        }

        /// <summary>
        /// Finds a group by shop type, shop ident and condition text. It returns the first matching
        /// row as a model, or null when none match. Unlike Exists(shopType, shopIdent), null
        /// arguments are bound as given instead of being replaced by empty strings, and GroupType
        /// is not filtered.
        /// </summary>
        public BuyerGroupInfo GetModel(string shopType, string shopIdent, string groupCondition)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("select GroupId,GroupName,GroupCondition,GroupDesc,BuyerCount,UpdateTime,ShopType, ShopIdent,GroupType from BuyerGroup ");
            builder.Append(" where ShopType=@ShopType AND ShopIdent = @ShopIdent AND GroupCondition = @GroupCondition");
            SQLiteParameter[] commandParameters = new SQLiteParameter[] { new SQLiteParameter("@ShopType", DbType.String), new SQLiteParameter("@ShopIdent", DbType.String), new SQLiteParameter("@GroupCondition", DbType.String) };
            commandParameters[0].Value = shopType;
            commandParameters[1].Value = shopIdent;
            commandParameters[2].Value = groupCondition;
            BuyerGroupInfo info = new BuyerGroupInfo();
            DataSet set = SQLiteHelper.ExecuteDataset(DbAccess.TPPConnString, CommandType.Text, builder.ToString(), commandParameters);
            if (set.Tables[0].Rows.Count > 0)
            {
                return this.DataRowToModel(set.Tables[0].Rows[0]);
            }
            return null;
        }

        /// <summary>
        /// Returns all groups, or only those passing strWhere, each with PromotionTimes, the number
        /// of PromotionLogs rows for that group. The LEFT JOIN keeps groups that have no logs, and
        /// their PromotionTimes is NULL. strWhere must not be null because Trim is called on it;
        /// pass an empty or blank string for no filter.
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("select A.GroupId,A.GroupName,A.GroupCondition,A.GroupDesc,A.BuyerCount,A.UpdateTime,A.ShopType, A.ShopIdent,A.GroupType,B.PromotionTimes ");
            builder.Append(" FROM BuyerGroup A LEFT JOIN (SELECT [GroupId], COUNT(1) AS [PromotionTimes] FROM [PromotionLogs] GROUP BY [GroupId]) B ON A.GroupId = B.GroupId");
            if (strWhere.Trim() != "")
            {
                // strWhere is placed after the join, so it is evaluated against the joined row and
                // can refer to columns through the A and B aliases.
                builder.Append(" where " + strWhere);
            }
            return SQLiteHelper.ExecuteDataset(DbAccess.TPPConnString, CommandType.Text, builder.ToString());
        }

        /// <summary>
        /// Returns one page of groups numbered by ROW_NUMBER in the chosen order. startIndex and
        /// endIndex are inclusive 1-based row numbers, so page 2 at 10 rows per page is 11 to 20.
        /// Neither strWhere nor orderby may be null. These rows come straight from BuyerGroup plus
        /// Row and have no PromotionTimes.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("SELECT * FROM ( ");
            builder.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim()))
            {
                // orderby is prefixed with the T alias, so it must begin with a BuyerGroup column
                // name. For example, "GroupName asc" gives "order by T.GroupName asc"; a blank
                // value falls back to the highest GroupId first.
                builder.Append("order by T." + orderby);
            }
            else
            {
                builder.Append("order by T.GroupId desc");
            }
            builder.Append(")AS Row, T.*  from BuyerGroup T ");
            if (!string.IsNullOrEmpty(strWhere.Trim()))
            {
                // The filter sits inside the numbered subquery, so rows are numbered after
                // filtering and the page range counts only matching rows.
                builder.Append(" WHERE " + strWhere);
            }
            builder.Append(" ) TT");
            builder.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return SQLiteHelper.ExecuteDataset(DbAccess.TPPConnString, CommandType.Text, builder.ToString());
        }

        /// <summary>
        /// Counts groups passing strWhere, which must not be null; a blank value counts all of
        /// them. A null scalar is reported as 0, and the count is narrowed to int with
        /// Convert.ToInt32.
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("select count(1) FROM BuyerGroup ");
            if (strWhere.Trim() != "")
            {
                builder.Append(" where " + strWhere);
            }
            object obj = SQLiteHelper.ExecuteScalar(DbAccess.TPPConnString, CommandType.Text, builder.ToString());
            if (obj == null)
            {
                return 0;
            }
            return Convert.ToInt32(obj);
        }

        /// <summary>
        /// Inserts a group and returns the rowid SQLite assigns to it, or -1 after logging if
        /// anything throws. GroupId is not in the column list. The id comes from LAST_INSERT_ROWID,
        /// which runs as a second statement in the same command text, inside the same write lock.
        /// </summary>
        public long Add(BuyerGroupInfo model)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("insert into BuyerGroup(");
            builder.Append("GroupName,GroupCondition,GroupDesc,BuyerCount,UpdateTime,ShopType, ShopIdent,GroupType)");
            builder.Append(" values (");
            builder.Append("@GroupName,@GroupCondition,@GroupDesc,@BuyerCount,@UpdateTime,@ShopType, @ShopIdent,@GroupType)");
            builder.Append(";select LAST_INSERT_ROWID();");
            SQLiteParameter[] commandParameters = new SQLiteParameter[] { new SQLiteParameter("@GroupName", DbType.String), new SQLiteParameter("@GroupCondition", DbType.String), new SQLiteParameter("@GroupDesc", DbType.String), new SQLiteParameter("@BuyerCount", DbType.Int64), new SQLiteParameter("@UpdateTime", DbType.DateTime), new SQLiteParameter("@ShopType", DbType.String), new SQLiteParameter("@ShopIdent", DbType.String), new SQLiteParameter("@GroupType", DbType.Byte) };
            commandParameters[0].Value = model.GroupName;
            commandParameters[1].Value = model.GroupCondition;
            commandParameters[2].Value = model.GroupDesc;
            commandParameters[3].Value = model.BuyerCount;
            commandParameters[4].Value = model.UpdateTime;
            commandParameters[5].Value = model.ShopType;
            commandParameters[6].Value = model.ShopIdent;
            // Update leaves this column out, so through this class a group's type is set only when
            // the group is added.
            commandParameters[7].Value = model.GroupType;
            try
            {
                using (SQLiteWriteLock writeLock = DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    object obj = SQLiteHelper.ExecuteScalar(DbAccess.TPPConnString, CommandType.Text, builder.ToString(), commandParameters);
                    return Convert.ToInt64(obj);
                }
            }
            catch (Exception exception)
            {
                Logger.Error(exception.ToString());
                return -1L;
            }
        }

        /// <summary>
        /// Overwrites every column except GroupType on the row whose id is model.GroupId. Returns
        /// true whenever no exception occurs, even if no row has that id; returns false after
        /// logging an exception.
        /// </summary>
        public bool Update(BuyerGroupInfo model)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("update BuyerGroup set ");
            builder.Append("GroupName=@GroupName,");
            builder.Append("GroupCondition=@GroupCondition,");
            builder.Append("GroupDesc=@GroupDesc,");
            builder.Append("BuyerCount=@BuyerCount,");
            builder.Append("UpdateTime=@UpdateTime,");
            builder.Append("ShopType=@ShopType,");
            builder.Append("ShopIdent=@ShopIdent");
            builder.Append(" where GroupId=@GroupId");
            SQLiteParameter[] commandParameters = new SQLiteParameter[] { new SQLiteParameter("@GroupName", DbType.String), new SQLiteParameter("@GroupCondition", DbType.String), new SQLiteParameter("@GroupDesc", DbType.String), new SQLiteParameter("@BuyerCount", DbType.Int64), new SQLiteParameter("@UpdateTime", DbType.DateTime), new SQLiteParameter("@ShopType", DbType.String), new SQLiteParameter("@ShopIdent", DbType.String), new SQLiteParameter("@GroupId", DbType.Int64) };
            commandParameters[0].Value = model.GroupName;
            commandParameters[1].Value = model.GroupCondition;
            commandParameters[2].Value = model.GroupDesc;
            commandParameters[3].Value = model.BuyerCount;
            commandParameters[4].Value = model.UpdateTime;
            commandParameters[5].Value = model.ShopType;
            commandParameters[6].Value = model.ShopIdent;
            commandParameters[7].Value = model.GroupId;
            try
            {
                using (SQLiteWriteLock writeLock = DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, builder.ToString(), commandParameters);
                }
                return true;
            }
            catch (Exception exception)
            {
                Logger.Error(exception.ToString());
                return false;
            }
        }

        /// <summary>
        /// Copies a DataRow, such as one from GetModel or GetList, into a new BuyerGroupInfo. A
        /// null row gives an empty model rather than null. Every column read through the row
        /// indexer must exist in the row, because the DataRow indexer throws for an unknown column
        /// name.
        /// </summary>
        public BuyerGroupInfo DataRowToModel(DataRow row)
        {
            BuyerGroupInfo info = new BuyerGroupInfo();
            if (row != null)
            {
                // A database NULL arrives as DBNull, not null, so the empty-string test is what
                // skips it, since DBNull.ToString() returns "". GroupId and BuyerCount are parsed
                // as int from their text, so a value outside the int range makes int.Parse throw.
                if ((row["GroupId"] != null) && (row["GroupId"].ToString() != ""))
                {
                    info.GroupId = int.Parse(row["GroupId"].ToString());
                }
                // For the text columns, a NULL becomes an empty string because DBNull.ToString()
                // is empty.
                if (row["GroupName"] != null)
                {
                    info.GroupName = row["GroupName"].ToString();
                }
                if (row["GroupCondition"] != null)
                {
                    info.GroupCondition = row["GroupCondition"].ToString();
                }
                if (row["GroupDesc"] != null)
                {
                    info.GroupDesc = row["GroupDesc"].ToString();
                }
                if ((row["BuyerCount"] != null) && (row["BuyerCount"].ToString() != ""))
                {
                    info.BuyerCount = int.Parse(row["BuyerCount"].ToString());
                }
                if ((row["UpdateTime"] != null) && (row["UpdateTime"].ToString() != ""))
                {
                    // The value is turned into text and parsed back with DateTime.Parse under the
                    // current culture; a NULL leaves UpdateTime unset.
                    info.UpdateTime = new DateTime?(DateTime.Parse(row["UpdateTime"].ToString()));
                }
                info.ShopType = SQLiteHelper.GetString(row, "ShopType");
                info.ShopIdent = SQLiteHelper.GetString(row, "ShopIdent");
                info.PromotionTimes = SQLiteHelper.GetInt(row, "PromotionTimes");
                info.GroupType = SQLiteHelper.GetByte(row, "GroupType");
            }
            return info;
        }
    }
}
