/*
 * Reads and writes rows of the UserKDForms table in the SQLite database at DbAccess.TPPConnString,
 * each row keyed by FormName and holding a printer name, a DlyCorpId, a match keyword and a
 * DeleteStatus flag. No method here issues a DELETE: removal sets DeleteStatus to 1, several reads
 * keep only DeleteStatus = 0, and the row named 'Default' is handled apart from the rest. Every
 * write runs inside the main-database write lock from DbAccess, while reads open a reader without
 * taking it. Reset ties the pieces together by soft-deleting all non-Default rows and then
 * upserting each supplied form through Exsist, then Update or UpdateStatus, or Insert.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SQLite;
using Garroren.Utility;
using Garroren.Model;
namespace Garroren.DAL
{
    /// <summary>
    /// Stateless apart from the shared logger, so instances can be created freely; FormName acts as
    /// the lookup key in every single-row query and update.
    /// </summary>
    public class UserKDForms
    {
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 选择模板时使用
        /// </summary>
        public DataTable GetList(bool isdefault)
        {
            string sSql = null;
            try
            {
                // False lists the live user forms; true returns the Default row whatever its
                // DeleteStatus, so a soft-deleted Default is still returned.
                if (!isdefault)
                {
                    sSql = @"SELECT * FROM [UserKDForms] WHERE [FormName] <> 'Default' AND DeleteStatus = 0";
                }
                else
                {
                    sSql = @"SELECT * FROM [UserKDForms] WHERE [FormName] = 'Default'";
                }
                return SQLiteHelper.ExecuteDataTable(DbAccess.TPPConnString, CommandType.Text, sSql);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                // Callers get an empty table rather than null when the query fails, so they cannot
                // tell a failure from no rows.
                return new DataTable();
            }
        }

        public List<UserKDFormsInfo> GetList()
        {
            List<UserKDFormsInfo> userKDFormsInfoList = new List<UserKDFormsInfo>();
            UserKDFormsInfo model = null;
            // The LEFT JOIN keeps forms whose DlyCorpId has no match in DlyCorp; for those rows
            // Name, TBCode and PPCode come back as NULL.
            string SQL = @"SELECT A.*,B.[Name], B.[TBCode], B.[PPCode] From [UserKDForms] A Left JOIN [DlyCorp] B ON A.[DlyCorpId] = B.[CorpId] WHERE [FormName] <> 'Default' AND [DeleteStatus] = 0";
            try
            {
                using (SQLiteDataReader dr = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, SQL))
                {
                    while (dr.Read())
                    {
                        model = new UserKDFormsInfo();
                        model.FormName = SQLiteHelper.GetString(dr, "FormName");
                        model.PrinterName = SQLiteHelper.GetString(dr, "PrinterName");
                        // Set as a constant because the WHERE clause already admits only rows with
                        // DeleteStatus 0.
                        model.DeleteStatus = 0;
                        model.DlyCorpId = SQLiteHelper.GetInt(dr, "DlyCorpId");
                        model.DlyCorpName = SQLiteHelper.GetString(dr, "Name");
                        model.DlyCorpTBCode = SQLiteHelper.GetString(dr, "TBCode");
                        model.DlyCorpPPCode = SQLiteHelper.GetString(dr, "PPCode");
                        model.MatchKeyword = SQLiteHelper.GetString(dr, "MatchKeyword");
                        model.UserFormId = SQLiteHelper.GetInt(dr, "UserFormId");
                        userKDFormsInfoList.Add(model);
                    }
                    dr.Close();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so the caller receives whatever rows were read
                // before the failure, possibly none.
                Logger.Error(ex.ToString());
            }
            return userKDFormsInfoList;
        }
        /// <summary>
        /// Soft-deletes every non-Default form, then for each item updates it if a row with that
        /// FormName exists (even a soft-deleted one) or inserts it otherwise. With updataStatus
        /// true the existing row keeps its PrinterName; with false the PrinterName is overwritten
        /// too. Returns -1 when the bulk delete or an existence check fails, otherwise the
        /// affected-row count of the last statement; with an empty list that is the bulk delete's
        /// count, e.g. 3 when three non-Default rows existed.
        /// </summary>
        public int Reset(List<UserKDFormsInfo> modelList, bool updataStatus)
        {
            int isDo = -1;
            bool isReset = false;
            // Rank 1 never reads the model, so passing null is allowed here.
            isDo = this.Delete(null, 1);
            if (isDo == -1)
            {
                return -1;
            }
            foreach (UserKDFormsInfo info in modelList)
            {
                // Exsist ignores DeleteStatus, so a form soft-deleted by the step above is revived
                // through an update that writes the model's DeleteStatus back, instead of being
                // inserted a second time.
                isDo = this.Exsist(info);
                if (isDo == 1)
                {
                    if (updataStatus)
                    {
                        isDo = this.UpdateStatus(info);
                    }
                    else
                    {
                        isDo = this.Update(info);
                    }
                }
                else if (isDo == 0)
                {
                    // Insert and Update rethrow on failure rather than returning -1, so a database
                    // error there escapes Reset as an exception after the bulk soft-delete has
                    // already run.
                    isDo = Insert(info);
                }
                else
                {
                    // An Exsist result of -1 means the lookup failed; the loop stops and Reset
                    // reports -1.
                    isReset = true;
                }
                if (isReset || isDo == -1)
                {
                    break;
                }
            }
            if (isReset || isDo == -1)
            {
                return -1;
            }
            return isDo;
        }
        public int Insert(UserKDFormsInfo model)
        {

            // The array order fixes the order of the n++ assignments below; adding a parameter
            // means inserting it in both places at the same position.
            SQLiteParameter[] parameters = {
                                        new SQLiteParameter("@FormName", DbType.String),
                                        new SQLiteParameter("@PrinterName", DbType.String),
                                        new SQLiteParameter("@DeleteStatus", DbType.Int16),
                                        new SQLiteParameter("@DlyCorpId", DbType.Int64),
                                        new SQLiteParameter("@MatchKeyword", DbType.String)
                                  };
            int n = 0;
            parameters[n++].Value = model.FormName;
            parameters[n++].Value = model.PrinterName;
            // DeleteStatus is narrowed to Int16 to match the declared DbType; a value outside the
            // Int16 range makes Convert throw an OverflowException.
            parameters[n++].Value = Convert.ToInt16(model.DeleteStatus);
            parameters[n++].Value = model.DlyCorpId;
            parameters[n++].Value = model.MatchKeyword;
            try
            {
                String strSql = @"INSERT INTO [UserKDForms] ([FormName], [PrinterName], [DeleteStatus], [DlyCorpId],[MatchKeyword]) VALUES (@FormName, @PrinterName, @DeleteStatus, @DlyCorpId,@MatchKeyword)";
                using (SQLiteWriteLock DbLock = DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    // Returns the number of rows inserted, normally 1; UserFormId is not set here
                    // and is not read back into the model.
                    return (SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, strSql, parameters));
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                // The exception is logged and rethrown, so callers must handle it themselves;
                // unlike most methods here, Insert does not return a sentinel value.
                throw ex;
            }
        }
        public int Update(UserKDFormsInfo model)
        {
            SQLiteParameter[] parameters = {
                                        new SQLiteParameter("@PrinterName", DbType.String),
                                        new SQLiteParameter("@DeleteStatus", DbType.Int16),
                                        new SQLiteParameter("@DlyCorpId", DbType.Int64),
                                         new SQLiteParameter("@MatchKeyword", DbType.String),
                                        new SQLiteParameter("@FormName", DbType.String)
                                  };
            parameters[0].Value = model.PrinterName;
            parameters[1].Value = Convert.ToInt16(model.DeleteStatus);
            parameters[2].Value = model.DlyCorpId;
            parameters[3].Value = model.MatchKeyword;
            parameters[4].Value = model.FormName;
            try
            {
                // Matches on FormName, so every row sharing that name is changed; the return value
                // is the number of rows updated, 0 when the name is absent.
                String strSql = @"Update [UserKDForms] SET [PrinterName] = @PrinterName, [DeleteStatus] = @DeleteStatus ,[DlyCorpId] = @DlyCorpId ,[MatchKeyword]=@MatchKeyword WHERE [FormName] = @FormName ";
                using (SQLiteWriteLock DbLock = DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    return (SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, strSql, parameters));
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                throw ex;
            }
        }
        /// <summary>
        /// Same as Update except that PrinterName is left untouched; failures are logged and
        /// reported as -1 instead of being thrown.
        /// </summary>
        public int UpdateStatus(UserKDFormsInfo model)
        {
            SQLiteParameter[] parameters = null;
            string sql = null;
            parameters = new SQLiteParameter[]{
                                         new SQLiteParameter("DeleteStatus", DbType.Int16),
                                         new SQLiteParameter("DlyCorpId", DbType.Int64),
                                          new SQLiteParameter("MatchKeyword", DbType.String),
                                         new SQLiteParameter("FormName", DbType.String),
                };
            parameters[0].Value = Convert.ToInt16(model.DeleteStatus);
            parameters[1].Value = model.DlyCorpId;
            parameters[2].Value = model.MatchKeyword;
            parameters[3].Value = model.FormName;
            // The ? placeholders take the parameters in the order they were added, so the array
            // order must stay DeleteStatus, DlyCorpId, MatchKeyword, FormName to match the SQL.
            sql = @"Update [UserKDForms] SET [DeleteStatus] = ?, [DlyCorpId] = ? ,[MatchKeyword]=? WHERE [FormName] = ?";
            try
            {
                using (SQLiteWriteLock DbLock = DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    return (SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, sql, parameters));
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// 按模板名称将模板标记为删除
        /// </summary>
        public bool Delete(string formName)
        {
            SQLiteParameter[] parameters = null;
            string sql = null;
            parameters = new SQLiteParameter[] {
                                         new SQLiteParameter("@DeleteStatus", DbType.Int16),
                                         new SQLiteParameter("@FormName", DbType.String),
                };
            parameters[0].Value = Convert.ToInt16(1);
            parameters[1].Value = formName;
            sql = @"Update [UserKDForms] SET [DeleteStatus] = @DeleteStatus WHERE [FormName] = @FormName";
            try
            {
                using (SQLiteWriteLock DbLock = DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, sql, parameters);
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
        /// 是否删除某条  还是全部删除   与上面的Delete相对
        /// </summary>
        /// <param name="deleteRank"> 默认为 0   等于 1时  表示只将非Default的数据删除</param>
        public int Delete(UserKDFormsInfo model, int deleteRank)
        {
            SQLiteParameter[] parameters = null;
            string sql = null;
            // Rank 0 writes the model's own DeleteStatus (which may be 0, undeleting the form) to
            // rows with that FormName; any other rank marks every non-Default row as deleted and
            // ignores the model.
            if (deleteRank == 0)
            {
                parameters = new SQLiteParameter[]{
                                         new SQLiteParameter("DeleteStatus", DbType.Int16),
                                         new SQLiteParameter("FormName", DbType.String)
                };
                // With rank 0 and a null model this line throws before the try block, so the
                // exception reaches the caller instead of -1.
                parameters[0].Value = Convert.ToInt16(model.DeleteStatus);
                parameters[1].Value = model.FormName;
                sql = @"Update [UserKDForms] SET [DeleteStatus] = ? WHERE [FormName] = ?";
            }
            else
            {
                parameters = new SQLiteParameter[]{
                    new SQLiteParameter("DeleteStatus", DbType.Int16)
                };
                parameters[0].Value = Convert.ToInt16(1);
                sql = @"Update [UserKDForms] SET [DeleteStatus] = ? WHERE [FormName] <> 'Default'";
            }
            try
            {
                using (SQLiteWriteLock DbLock = DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    return (SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, sql, parameters));
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                // -1 is the failure sentinel that Reset checks after its bulk soft-delete.
                return -1;
            }
        }
        /// <summary>
        /// 查询模板是否存在
        /// </summary>
        public int Exsist(UserKDFormsInfo model)
        {
            SQLiteParameter[] parameters = null;
            string sql = null;
            parameters = new SQLiteParameter[]{
                                        new SQLiteParameter("FormName", DbType.String)
                                  };
            parameters[0].Value = model.FormName;
            // The filter has no DeleteStatus condition, so soft-deleted rows count as existing.
            sql = @"Select * From [UserKDForms]  WHERE [FormName] = ?";
            try
            {
                using (SQLiteDataReader dr = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, sql, parameters))
                {
                    int n = 0;
                    while (dr.Read())
                    {
                        n++;
                    }
                    dr.Close();
                    // Only presence matters: any number of matching rows gives 1, none gives 0,
                    // and a failure gives -1.
                    return n > 0 ? 1 : 0;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// 查询默认模板数据
        /// </summary>
        public UserKDFormsInfo GetDefaultPrinter()
        {
            UserKDFormsInfo model = null;
            string sql = @"Select * From [UserKDForms]  WHERE  [FormName] = 'Default'";
            try
            {
                using (SQLiteDataReader dr = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, sql))
                {
                    // Only the first matching row is read; DlyCorpId and UserFormId are left unset
                    // on the returned model.
                    if (dr.Read())
                    {
                        model = new UserKDFormsInfo();
                        model.FormName = SQLiteHelper.GetString(dr, "FormName");
                        model.PrinterName = SQLiteHelper.GetString(dr, "PrinterName");
                        model.DeleteStatus = SQLiteHelper.GetInt(dr, "DeleteStatus");
                        model.MatchKeyword = SQLiteHelper.GetString(dr, "MatchKeyword");
                    }
                    dr.Close();
                    // Null means there is no Default row or, through the catch below, that the
                    // query failed.
                    return model;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                return null;
            }
        }
        /// <summary>
        /// 根据 模板名称查询  模板数据
        /// </summary>
        public UserKDFormsInfo GetUserKDFormInfo(string name)
        {
            UserKDFormsInfo model = null;
            string sql = @"Select * From [UserKDForms]  WHERE  [FormName] = @FormName";
            SQLiteParameter[] parameters = {
                                         new SQLiteParameter("@FormName", DbType.String)    
                                         };
            parameters[0].Value = name;
            try
            {
                using (SQLiteDataReader dr = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, sql, parameters))
                {
                    if (dr.Read())
                    {
                        model = new UserKDFormsInfo();
                        model.FormName = SQLiteHelper.GetString(dr, "FormName");
                        model.PrinterName = SQLiteHelper.GetString(dr, "PrinterName");
                        // A NULL DeleteStatus becomes an empty string here, which Convert.ToInt32
                        // rejects with a FormatException; the catch then turns that into a null
                        // result.
                        model.DeleteStatus = Convert.ToInt32(dr["DeleteStatus"].ToString());
                        model.DlyCorpId = SQLiteHelper.GetInt(dr, "DlyCorpId");
                        model.MatchKeyword = SQLiteHelper.GetString(dr, "MatchKeyword");
                        model.UserFormId = SQLiteHelper.GetInt(dr, "UserFormId");
                    }
                    dr.Close();
                    // Soft-deleted forms are returned too, since the query has no DeleteStatus
                    // filter; check DeleteStatus on the result if that matters.
                    return model;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// 修改打印模式 时用到
        /// </summary>
        /// <param name="formName"> 根据模板名称查找</param>
        public UserKDFormsInfo GetDlyByName(string formName)
        {
            SQLiteParameter[] parameters = null;
            string sql = null;
            parameters = new SQLiteParameter[]{
                                        new SQLiteParameter("@FormName", DbType.String)
                                  };
            parameters[0].Value = formName;
            UserKDFormsInfo model = null;
            // Unlike GetUserKDFormInfo, only live forms are returned, and the LEFT JOIN adds the
            // DlyCorp name and codes, which stay NULL when no DlyCorp row matches.
            sql = @"SELECT A.*,B.[Name], B.[TBCode], B.[PPCode] From [UserKDForms] A Left JOIN [DlyCorp] B ON A.[DlyCorpId] = B.[CorpId] 
                WHERE A.[FormName] = ? AND [DeleteStatus] = 0";
            try
            {
                using (SQLiteDataReader dr = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, sql, parameters))
                {
                    // Each row replaces the previous model, so when several live rows share the
                    // name the last one read is returned.
                    while (dr.Read())
                    {
                        model = new UserKDFormsInfo();
                        model.FormName = SQLiteHelper.GetString(dr, "FormName");
                        model.PrinterName = SQLiteHelper.GetString(dr, "PrinterName");
                        model.DeleteStatus = SQLiteHelper.GetInt(dr, "DeleteStatus");
                        model.DlyCorpId = SQLiteHelper.GetInt(dr, "DlyCorpId");
                        model.DlyCorpName = SQLiteHelper.GetString(dr, "Name");
                        model.DlyCorpTBCode = SQLiteHelper.GetString(dr, "TBCode");
                        model.DlyCorpPPCode = SQLiteHelper.GetString(dr, "PPCode");
                        model.MatchKeyword = SQLiteHelper.GetString(dr, "MatchKeyword");
                        model.UserFormId = SQLiteHelper.GetInt(dr, "UserFormId");
                    }
                    dr.Close();
                    // Null when the name is unknown, the form is soft-deleted, or, through the
                    // catch, the query failed.
                    return model;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                return null;
            }
        }
    }
}
