/*
 * Reads and writes rows of the SMSTemplate table in the SQLite database named by
 * DbAccess.TPPConnString, mapping them to and from SMSTemplateInfo objects. Writes run inside the
 * using block of DbAccess.GetSQLiteWriteLock_MainDB(); reads open their own command without it.
 * Add and Update keep at most one IsDefault row per Type. When the incoming model is a default,
 * they first clear the flag on that Type's current default in the same transaction, which is what
 * lets GetDefaultTemplate read a single row. Exists(caption, type), Add, Update,
 * GetTemplateByNameAndType and GetDefaultTemplate catch every exception, log its message and
 * return a fallback value (false, -1 or null), while the rest let exceptions reach the caller.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SQLite;
using Garroren.Utility;
using Garroren.Model;
using log4net;
using System.Reflection;

namespace Garroren.DAL
{
	/// <summary>
	/// 数据访问类:SMSTemplate
	/// </summary>
	public class SMSTemplate
	{
    /// <summary>
    /// Logger named after the declaring type; the catching methods write only the exception message
    /// to it before returning their fallback value.
    /// </summary>
    private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		public SMSTemplate()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
        public bool Exists(int SMSTemplateId)
		{
            // Looks up one row by its key, and the true/false answer comes from
            // SQLiteHelper.Exists; unlike the caption overload below, a database exception is not
            // caught here and propagates to the caller.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from SMSTemplate");
            strSql.Append(" where SMSTemplateId=@SMSTemplateId ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@SMSTemplateId", DbType.Int64, 4)};
			parameters[0].Value = SMSTemplateId;

			return SQLiteHelper.Exists(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(),parameters);
		}
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string caption, int type)
        {
            // Matches on both Caption and Type, so the same caption can be looked up separately
            // for each type; a database error is logged and reported as false, which the caller
            // cannot tell apart from "not found".
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from SMSTemplate");
            strSql.Append(" where Caption = @Caption And Type = @Type ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@Caption", DbType.String),
					new SQLiteParameter("@Type", DbType.Int64, 4)};
            parameters[0].Value = caption;
            parameters[1].Value = type;
            bool bExist = false;

            try
            {
                bExist = SQLiteHelper.Exists(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
            return bExist;
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>   
        public int Add(Garroren.Model.SMSTemplateInfo model)
		{
			// -1 is the result whenever anything inside the try fails, because the catch below
			// leaves it untouched.
			int rowid = -1;
            try
            {
                string strSql = string.Empty;
                // The write lock is held across the whole connection and transaction, so the
                // default-clearing update and the insert run back to back with no other locked
                // writer in between.
                using (DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    using (SQLiteConnection conn = new SQLiteConnection(DbAccess.TPPConnString))
                    {
                        conn.Open();
                        using (SQLiteTransaction transaction =
                                conn.BeginTransaction(IsolationLevel.ReadCommitted))
                        {
                            // One default per Type: the flag is cleared on whatever row currently
                            // holds it before the new default is inserted, inside the same
                            // transaction so that a failed insert leaves the transaction
                            // uncommitted when it is disposed.
                            if (model.IsDefault)
                            {
                                strSql = string.Format("Update [SMSTemplate] set IsDefault = 0 where Type = {0} AND IsDefault = 1", model.Type);
                                SQLiteHelper.ExecuteNonQuery(transaction, CommandType.Text, strSql);
                            }
                            // Type and the 0/1 default flag are formatted into the text as
                            // numbers, while Caption and Content go through parameters; for
                            // example Type 2 with IsDefault true gives values
                            // (@Caption,2,@Content,1).
                            strSql = string.Format("Insert into [SMSTemplate] (Caption,Type,Content,IsDefault) values (@Caption,{0},@Content,{1});", model.Type, model.IsDefault ? 1 : 0);
						    // The second statement in the same batch returns the rowid of the row
						    // just inserted on this connection; ExecuteScalar yields that value,
						    // which is returned to the caller as the new row's id.
						    strSql += " SELECT last_insert_rowid() FROM [SMSTemplate] limit 1;";
                            SQLiteParameter[] parameters = {
                                    new SQLiteParameter("@Caption", DbType.String),
                                    new SQLiteParameter("@Content", DbType.String)};
                            parameters[0].Value = model.Caption;
                            parameters[1].Value = model.Content;

                            object obj = SQLiteHelper.ExecuteScalar(transaction, CommandType.Text, strSql.ToString(), parameters);
                            rowid = Convert.ToInt32(obj);
                            // Commit happens only after the scalar is converted, so an exception
                            // in the insert or the conversion leaves the transaction uncommitted.
                            transaction.Commit();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
            return rowid;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public bool Update(Garroren.Model.SMSTemplateInfo model)
		{
            // Stays false on any failure, or when no row matched SMSTemplateId.
            bool bSuccess = false;
            try
            {
                string strSql = string.Empty;
                using (DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    using (SQLiteConnection conn = new SQLiteConnection(DbAccess.TPPConnString))
                    {
                        conn.Open();
                        using (SQLiteTransaction transaction =
                                conn.BeginTransaction(IsolationLevel.ReadCommitted))
                        {
                            // Same one-default-per-Type rule as Add; if the edited row was already
                            // the default, it is cleared here and set again by the update below,
                            // all within one transaction.
                            if (model.IsDefault)
                            {
                                strSql = string.Format("Update [SMSTemplate] set IsDefault = 0 where Type = {0} AND IsDefault = 1", model.Type);
                                SQLiteHelper.ExecuteNonQuery(transaction, CommandType.Text, strSql);
                            }
						    // Type, the flag and the key are formatted in as numbers; because
						    // model.Type is the new value, moving a template to another Type with
						    // IsDefault set clears the default of the new Type.
						    strSql = string.Format("Update [SMSTemplate] set Caption = @Caption , Type = {0}, Content = @Content, IsDefault = {1} where SMSTemplateId = {2}", model.Type, model.IsDefault ? 1 : 0, model.SMSTemplateId);
                            SQLiteParameter[] parameters = {
                                    new SQLiteParameter("@Caption", DbType.String),
                                    new SQLiteParameter("@Content", DbType.String)};
                            parameters[0].Value = model.Caption;
                            parameters[1].Value = model.Content;

                            int rows = SQLiteHelper.ExecuteNonQuery(transaction, CommandType.Text, strSql, parameters);
                            transaction.Commit();
                            // Success means at least one row was changed; the transaction has
                            // already been committed even when zero rows matched.
                            bSuccess = rows > 0 ? true : false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }

            return bSuccess;
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
        public bool Delete(int SMSTemplateId)
		{
			
			// Deletes by key under the write lock and returns true when a row was removed, false
			// when the id did not exist; exceptions are not caught here.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from SMSTemplate ");
            strSql.Append(" where SMSTemplateId=@OLEDBSMSTemplateId");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@OLEDBSMSTemplateId", DbType.Int64, 4)			};
            parameters[0].Value = SMSTemplateId;

			using (DbAccess.GetSQLiteWriteLock_MainDB())
			{

				int rows=SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString,CommandType.Text,strSql.ToString(),parameters);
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
		public bool DeleteList(string SMSTemplateIdlist)
		{
			
			// Input is a comma-separated id list; empty entries are dropped, and each piece is
			// trimmed and parsed as a long, so a non-numeric entry throws FormatException before
			// the database is touched.
			string[] ids = SMSTemplateIdlist.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			SQLiteParameter[] parameters = new SQLiteParameter[ids.Length];
			string[] names = new string[ids.Length];
			for (int i = 0; i < ids.Length; i++)
			{
				// Each id gets its own numbered parameter; for example "3, 7,,9" yields
				// @SMSTemplateId0, @SMSTemplateId1 and @SMSTemplateId2 bound to 3, 7 and 9.
				names[i] = "@SMSTemplateId" + i;
				parameters[i] = new SQLiteParameter(names[i], DbType.Int64);
				parameters[i].Value = long.Parse(ids[i].Trim());
			}

			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from SMSTemplate ");
            // The IN list is built only from the generated parameter names, never from the raw id
            // text.
            strSql.Append(" where SMSTemplateId in (" + string.Join(",", names) + ")  ");

			using (DbAccess.GetSQLiteWriteLock_MainDB())
			{

				// True when at least one of the listed ids was deleted; listed ids with no
				// matching row simply remove nothing.
				int rows=SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString,CommandType.Text,strSql.ToString(),parameters);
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
        public Garroren.Model.SMSTemplateInfo GetModel(int SMSTemplateId)
		{
			
			StringBuilder strSql=new StringBuilder();
            strSql.Append("select SMSTemplateId,Caption,Type,Content,IsDefault from SMSTemplate ");
			strSql.Append(" where SMSTemplateId=@SMSTemplateId");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@SMSTemplateId", DbType.Int64, 4)			};
            parameters[0].Value = SMSTemplateId;

            // The model is built before the query but returned only when a row is found; a missing
            // id returns null.
            Garroren.Model.SMSTemplateInfo model = new Garroren.Model.SMSTemplateInfo();
            DataSet ds = SQLiteHelper.ExecuteDataset(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {

                // Each numeric column is parsed only when its text is non-empty, so an empty value
                // leaves the model's default in place.
                if (ds.Tables[0].Rows[0]["SMSTemplateId"].ToString() != "")
                {
                    model.SMSTemplateId = int.Parse(ds.Tables[0].Rows[0]["SMSTemplateId"].ToString());
                }
                model.Caption = ds.Tables[0].Rows[0]["Caption"].ToString();
                if (ds.Tables[0].Rows[0]["Type"].ToString() != "")
                {
                    model.Type = int.Parse(ds.Tables[0].Rows[0]["Type"].ToString());
                }
                model.Content = ds.Tables[0].Rows[0]["Content"].ToString();
                if (ds.Tables[0].Rows[0]["IsDefault"].ToString() != "")
                {
                    // The flag may come back as an integer or as a boolean, so "1" and "true" in
                    // any case both count as true; a stored 1 gives "1" and so true, while a
                    // stored 0 gives "0" and so false.
                    if ((ds.Tables[0].Rows[0]["IsDefault"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsDefault"].ToString().ToLower() == "true"))
                    {
                        model.IsDefault = true;
                    }
                    else
                    {
                        model.IsDefault = false;
                    }
                }
                return model;
            }
            else
            {
                return null;
            }
		}
        /// <summary>
        /// 根据名称获取模板信息
        /// </summary>
        /// <param name="name">模板名称</param>
        /// <returns>模板信息</returns>
        public Garroren.Model.SMSTemplateInfo GetTemplateByNameAndType(string name, int type)
        {
            // Returns null both when no row matches and when the query fails, because the error is
            // only logged.
            Garroren.Model.SMSTemplateInfo model = null;
            string strSql = string.Format("select * From [SMSTemplate] where [Caption] = @Caption and [Type] = {0}", type);
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@Caption", DbType.String)};
            parameters[0].Value = name;
            try
            {
				using (SQLiteDataReader reader = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, strSql, parameters))
				{
					// Only the first matching row is read; Caption and Type are copied from the
					// arguments instead of being read back from the row.
					if (reader.Read())
					{
                        model = new Garroren.Model.SMSTemplateInfo();
                        model.SMSTemplateId = SQLiteHelper.GetInt(reader, "SMSTemplateId");
                        model.Caption = name;
                        model.Content = SQLiteHelper.GetString(reader, "Content");
                        model.Type = type;
                        model.IsDefault = SQLiteHelper.GetBoolean(reader, "IsDefault", false);
					}
					reader.Close();
				}
			}
			catch (Exception ex)
			{
                Logger.Error(ex.Message);
			}

            return model;
        }
        /// <summary>
        /// 获取默认模板信息
        /// </summary>
        /// <param name="type">模板类型</param>
        /// <returns>模板信息</returns>
        public Garroren.Model.SMSTemplateInfo GetDefaultTemplate(int type)
        {
            // Null when the Type has no row flagged as default, or when the query fails.
            Garroren.Model.SMSTemplateInfo model = null;
            string strSql = string.Format("select * From [SMSTemplate] where [Type] = {0} and [IsDefault] = 1", type);
            try
            {
                using (SQLiteDataReader reader = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, strSql))
                {
                    // Reads just the first default row; Add and Update clear an existing default
                    // of the same Type before setting a new one.
                    if (reader.Read())
                    {
                        model = new Garroren.Model.SMSTemplateInfo();
                        model.SMSTemplateId = SQLiteHelper.GetInt(reader, "SMSTemplateId");
                        model.Caption = SQLiteHelper.GetString(reader, "Caption");
                        model.Content = SQLiteHelper.GetString(reader, "Content");
                        model.Type = type;
                        // The WHERE clause already limits rows to IsDefault = 1, and
                        // Convert.ToBoolean turns that stored value into true.
                        model.IsDefault = Convert.ToBoolean(reader["IsDefault"]);
                    }
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }

            return model;
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			// strWhere is appended as raw SQL after WHERE; an empty or whitespace string returns
			// every template, and a null string throws NullReferenceException at Trim.
			StringBuilder strSql=new StringBuilder();
            strSql.Append("select SMSTemplateId,Caption,Type,Content,IsDefault ");
            strSql.Append(" FROM SMSTemplate ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return SQLiteHelper.ExecuteDataset(DbAccess.TPPConnString, CommandType.Text, strSql.ToString());
		}

		#endregion  BasicMethod
	}
}
