/*
 * Stores and loads rows of the DlyCorp table in the SQLite database reached through
 * DbAccess.TPPConnString, and maps each row to a DlyCorpInfo with eleven columns. Add, Update and
 * Delete run inside the write lock returned by DbAccess.GetSQLiteWriteLock_MainDB. Add also locks
 * a static object, so two Add calls in this process do not overlap between the insert and the read
 * of the new id. GetBy and GetAll open a reader without the write lock and fill models field by
 * field. Add and Update log errors and report them through their return values, Delete lets
 * exceptions reach the caller, and GetBy and GetAll log them and then rethrow.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Garroren.Utility;
using Garroren.Model;
using System.Data;
using System.Data.SQLite;

namespace Garroren.DAL
{
    /// <summary>
    /// Holds no per-instance state, because both fields are static and everything else is built per
    /// call, so any instance behaves the same as any other.
    /// </summary>
    public class DlyCorp
    {
        /// <summary>
        /// One logger shared by all instances, named after the declaring type found through
        /// reflection, so log entries carry this class's full name.
        /// </summary>
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region 同步锁
        /// <summary>
        /// Static, so every DlyCorp instance in the process shares it. Only Add takes it; Update
        /// and Delete rely on the database write lock alone.
        /// </summary>
        private static object _objLock = new object();
        #endregion

        #region 获取新的记录ID
        /// <summary>
        /// Inserts one row and returns the rowid of the new row, or -1 when anything throws, after
        /// logging the exception. Add does not write the id back into model.CorpId, so callers must
        /// use the return value.
        /// </summary>
        public int Add(DlyCorpInfo model)
        {
            lock (_objLock)
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into DlyCorp(");
                // The column list and the placeholder list below must keep the same order and
                // count, ten each. CorpId is not supplied, so its value comes from the database.
                strSql.Append("[Name],[Website],[CheckUrl],[IsReadOnly],[TBCode],[PPCode],[IsRecommendedTB], [IsOnlineTB], [IsOfflineTB], [RegDlyNo])");
                strSql.Append(" values (");
                strSql.Append("@Name,@Website,@CheckUrl,@IsReadOnly,@TBCode,@PPCode,@IsRecommendedTB, @IsOnlineTB, @IsOfflineTB, @RegDlyNo)");
                SQLiteParameter[] parameters ={
					new SQLiteParameter("@Name", DbType.String),
					new SQLiteParameter("@Website", DbType.String),
					new SQLiteParameter("@CheckUrl", DbType.String),
					new SQLiteParameter("@IsReadOnly",  DbType.Boolean),
					new SQLiteParameter("@TBCode", DbType.String),
                    new SQLiteParameter("@PPCode", DbType.String),
					new SQLiteParameter("@IsRecommendedTB",  DbType.Boolean),
                        new SQLiteParameter("@IsOnlineTB",  DbType.Boolean),
                        new SQLiteParameter("@IsOfflineTB",  DbType.Boolean),
                        new SQLiteParameter("@RegDlyNo", DbType.String)};
                // Values are assigned by position with i++, so this sequence must match the order
                // of the SQLiteParameter array exactly. Adding a parameter in the middle of one
                // list but not the other shifts every later value into the wrong column.
                int i = 0;
                parameters[i++].Value = model.Name;
                parameters[i++].Value = model.Website;
                parameters[i++].Value = model.CheckUrl;
                parameters[i++].Value = model.IsReadOnly;
                parameters[i++].Value = model.TBCode;
                parameters[i++].Value = model.PPCode;
                parameters[i++].Value = model.IsRecommendedTB;
                    parameters[i++].Value = model.IsOnlineTB;
                    parameters[i++].Value = model.IsOfflineTB;
                    parameters[i++].Value = model.RegDlyNo;
                strSql.Append(";");
                // Appended to the same command text, so the insert and the id read go to SQLite in
                // one ExecuteScalar call. last_insert_rowid() returns the rowid of the row just
                // inserted. Selecting it FROM DlyCorp repeats that value once per table row, and
                // limit 1 cuts the result to a single row.
                strSql.Append("SELECT last_insert_rowid() FROM [DlyCorp] limit 1;");

                try
                {
                    // The write lock covers the whole batch, and the using block releases it even
                    // when ExecuteScalar throws.
                    using (SQLiteWriteLock sqLiteWriteLock = DbAccess.GetSQLiteWriteLock_MainDB())
                    {
                        object obj = SQLiteHelper.ExecuteScalar(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);

                        // Convert.ToInt32 narrows the 64-bit rowid. A rowid above Int32.MaxValue
                        // throws OverflowException here, and the catch turns that into -1.
                        return Convert.ToInt32(obj);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(ex.ToString());
                    return -1;
                }
            }
        }
        #endregion

        #region 更新
        /// <summary>
        /// Overwrites every stored column of the row whose CorpId equals model.CorpId. Returns true
        /// only when at least one row changed; an unknown CorpId gives false, and so does any
        /// exception once it is logged.
        /// </summary>
        public bool Update(DlyCorpInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update DlyCorp set ");
            strSql.Append("[Name]=@Name,");
            strSql.Append("[Website]=@Website,");
            strSql.Append("[CheckUrl]=@CheckUrl,");
            strSql.Append("[IsReadOnly]=@IsReadOnly,");
            strSql.Append("[TBCode]=@TBCode,");
            strSql.Append("[PPCode]=@PPCode,");
            strSql.Append("[IsRecommendedTB]=@IsRecommendedTB, [IsOnlineTB]=@IsOnlineTB, [IsOfflineTB]=@IsOfflineTB, [RegDlyNo]=@RegDlyNo");
            strSql.Append(" where CorpId=@CorpId ");
            SQLiteParameter[] parameters ={
					new SQLiteParameter("@Name", DbType.String),
					new SQLiteParameter("@Website", DbType.String),
					new SQLiteParameter("@CheckUrl", DbType.String),
					new SQLiteParameter("@IsReadOnly",  DbType.Boolean),
					new SQLiteParameter("@TBCode", DbType.String),
                    new SQLiteParameter("@PPCode", DbType.String),
					new SQLiteParameter("@IsRecommendedTB",  DbType.Boolean),
                        new SQLiteParameter("@IsOnlineTB",  DbType.Boolean),
                        new SQLiteParameter("@IsOfflineTB",  DbType.Boolean),
                        new SQLiteParameter("@RegDlyNo", DbType.String),
                        new SQLiteParameter("@CorpId", DbType.Int64)
                    };
            // Same positional assignment as in Add, with CorpId last to match the final parameter
            // in the array, which feeds the WHERE clause.
            int i = 0;
            parameters[i++].Value = model.Name;
            parameters[i++].Value = model.Website;
            parameters[i++].Value = model.CheckUrl;
            parameters[i++].Value = model.IsReadOnly;
            parameters[i++].Value = model.TBCode;
            parameters[i++].Value = model.PPCode;
            parameters[i++].Value = model.IsRecommendedTB;
            parameters[i++].Value = model.IsOnlineTB;
            parameters[i++].Value = model.IsOfflineTB;
            parameters[i++].Value = model.RegDlyNo;
            parameters[i++].Value = model.CorpId;

            try
            {
                using (SQLiteWriteLock sqLiteWriteLock = DbAccess.GetSQLiteWriteLock_MainDB())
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
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                return false;
            }
        }
        #endregion

        #region 删除
        /// <summary>
        /// Removes the row with the given CorpId and returns false when no such row exists. This
        /// method has no catch, so database errors reach the caller.
        /// </summary>
        public bool Delete(int corpId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from DlyCorp ");
            strSql.Append(" where CorpId=@CorpId ");
            SQLiteParameter[] parameters ={
					new SQLiteParameter("@CorpId", DbType.Int64)			};
            parameters[0].Value = corpId;

            using (SQLiteWriteLock sqLiteWriteLock = DbAccess.GetSQLiteWriteLock_MainDB())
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
        #endregion

        #region 获取数据实体
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public DlyCorpInfo GetBy(int corpId)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select [CorpId],[Name],[Website],[CheckUrl],[IsReadOnly],[TBCode],[PPCode],[IsRecommendedTB], [IsOnlineTB], [IsOfflineTB], [RegDlyNo] FROM DlyCorp ");
            strSql.Append(" WHERE CorpId=@CorpId ");
            SQLiteParameter[] parameters ={
					new SQLiteParameter("@CorpId", DbType.Int64)			};
            parameters[0].Value = corpId;

            DlyCorpInfo model = null;
            try
            {
                // Only the first matching row is read. When nothing matches, model stays null and
                // null is returned.
                using (SQLiteDataReader reader = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters))
                {
                    if (reader.Read())
                    {
                        model = new DlyCorpInfo();

                        model.CorpId = SQLiteHelper.GetInt(reader, "CorpId");
                        model.Name = SQLiteHelper.GetString(reader, "Name");
                        model.Website = SQLiteHelper.GetString(reader, "Website");
                        model.CheckUrl = SQLiteHelper.GetString(reader, "CheckUrl");
                        // The boolean columns go through Convert.ToBoolean on the raw value, so a
                        // NULL in any of the four flag columns throws InvalidCastException, which
                        // is then logged and rethrown.
                        model.IsReadOnly = Convert.ToBoolean(reader["IsReadOnly"]);
                        model.TBCode = SQLiteHelper.GetString(reader, "TBCode");
                        model.PPCode = SQLiteHelper.GetString(reader, "PPCode");
                        model.IsRecommendedTB = Convert.ToBoolean(reader["IsRecommendedTB"]);
                        model.IsOnlineTB = Convert.ToBoolean(reader["IsOnlineTB"]);
                        model.IsOfflineTB = Convert.ToBoolean(reader["IsOfflineTB"]);
                        model.RegDlyNo = SQLiteHelper.GetString(reader, "RegDlyNo");
                    }
                    reader.Close();
                }

            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                // Because errors are rethrown, a null result from GetBy only ever means the CorpId
                // was not found.
                throw ex;
            }

            return model;
        }
        #endregion

        #region 获取全部
        /// <summary>
        /// Returns every row sorted by Name; an empty table gives an empty list. A read error is
        /// logged and rethrown.
        /// </summary>
        public List<DlyCorpInfo> GetAll()
        {
            List<DlyCorpInfo> models = new List<DlyCorpInfo>();
            string strSql = "SELECT [CorpId],[Name],[Website],[CheckUrl],[IsReadOnly],[TBCode],[PPCode],[IsRecommendedTB], [IsOnlineTB], [IsOfflineTB], [RegDlyNo] FROM DlyCorp";

            DlyCorpInfo model = null;
            try
            {
                using (SQLiteDataReader reader = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, strSql.ToString()))
                {
                    while (reader.Read())
                    {
                        // A fresh instance for each row; reusing one object would make every list
                        // entry point at the last row read.
                        model = new DlyCorpInfo();

                        model.CorpId = SQLiteHelper.GetInt(reader, "CorpId");
                        model.Name = SQLiteHelper.GetString(reader, "Name");
                        model.Website = SQLiteHelper.GetString(reader, "Website");
                        model.CheckUrl = SQLiteHelper.GetString(reader, "CheckUrl");
                        model.IsReadOnly = Convert.ToBoolean(reader["IsReadOnly"]);
                        model.TBCode = SQLiteHelper.GetString(reader, "TBCode");
                        model.PPCode = SQLiteHelper.GetString(reader, "PPCode");
                        model.IsRecommendedTB = Convert.ToBoolean(reader["IsRecommendedTB"]);
                        model.IsOnlineTB = Convert.ToBoolean(reader["IsOnlineTB"]);
                        model.IsOfflineTB = Convert.ToBoolean(reader["IsOfflineTB"]);
                        model.RegDlyNo = SQLiteHelper.GetString(reader, "RegDlyNo");

                        models.Add(model);
                    }
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                throw ex;
            }

            // Sorting happens in memory after the reader is disposed. It uses string.CompareTo,
            // which is culture-sensitive, and List.Sort, which is not stable, so rows with equal
            // names can come back in any order.
            models.Sort((a, b) =>
            {
                return a.Name.CompareTo(b.Name);
            });

            return models;
        }
        #endregion
    }
}
