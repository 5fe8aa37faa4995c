/*
 * Reads and writes rows of the SMSPassport table in the SQLite database at DbAccess.TPPConnString,
 * converting between rows and SMSPassportInfo objects. Each method builds its SQL in a
 * StringBuilder, binds its inputs as named SQLiteParameter objects where it has any, and passes
 * the statement to SQLiteHelper. Every write (Add, Update, both Delete overloads and DeleteList)
 * runs while holding the object returned by DbAccess.GetSQLiteWriteLock_MainDB; the reads (Exists,
 * GetModel, GetList) run without it. Errors from these calls are caught and logged, then turned
 * into false, null or a plain return, so callers cannot tell a failure from an empty result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SQLite;
using Garroren.Utility;
using Garroren.Model;
using System.Reflection;
using log4net;
namespace Garroren.DAL
{
    ///<summary>
    ///数据访问类:SMSPassport
    ///</summary>
    public class SMSPassport
    {
        /// <summary>
        /// One log4net logger shared by all instances, named after the declaring type found through
        /// reflection, so its entries carry this class's full name.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public SMSPassport()
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int KeyId)
        {
            // Counts rows with this KeyId and lets SQLiteHelper.Exists turn the count into a
            // boolean; an exception is logged and reported as false, the same answer as a missing
            // record.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from SMSPassport");
            strSql.Append(" where KeyId=@KeyId ");
            // The int argument is bound as Int64; widening an int to a long loses nothing.
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@KeyId", DbType.Int64,4)			};
            parameters[0].Value = KeyId;
            try
            {
                return SQLiteHelper.Exists(DbAccess.TPPConnString, System.Data.CommandType.Text, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
                return false;
            }
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(Garroren.Model.SMSPassportInfo model)
        {
            // Inserts one row from the model; KeyId is not in the column list, so the statement
            // supplies no key value. Nothing is returned, so a failed insert shows only in the
            // log.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into SMSPassport(");
            strSql.Append("[Owner],[Email],[Phone],[Mobile],[State],[City],[Address],[ZipCode],[PassportId],[Password],[WW],[QQ])");
            strSql.Append(" values (");
            strSql.Append("@Owner,@Email,@Phone,@Mobile,@State,@City,@Address,@ZipCode,@PassportId,@Password,@WW,@QQ)");
            // Values are assigned below by position through the running index ii, not by name, so
            // this array and the assignments must stay in the same order. If a parameter were
            // added after @Email with no matching assignment, model.Phone would land in the new
            // slot and every later value would shift by one.
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@Owner", DbType.String,100),
					new SQLiteParameter("@Email", DbType.String,100),
					new SQLiteParameter("@Phone", DbType.String,50),
					new SQLiteParameter("@Mobile", DbType.String,50),
					new SQLiteParameter("@State", DbType.String,50),
					new SQLiteParameter("@City", DbType.String,100),
					new SQLiteParameter("@Address", DbType.String,255),
					new SQLiteParameter("@ZipCode", DbType.String,20),
					new SQLiteParameter("@PassportId", DbType.String,100),
					new SQLiteParameter("@Password", DbType.String,100),
					new SQLiteParameter("@WW", DbType.String,50),
					new SQLiteParameter("@QQ", DbType.String,50)};
            int ii = 0;
            parameters[ii++].Value = model.Owner;
            parameters[ii++].Value = model.Email;
            parameters[ii++].Value = model.Phone;
            parameters[ii++].Value = model.Mobile;
            parameters[ii++].Value = model.State;
            parameters[ii++].Value = model.City;
            parameters[ii++].Value = model.Address;
            parameters[ii++].Value = model.ZipCode;
            parameters[ii++].Value = model.PassportId;
            parameters[ii++].Value = model.Password;
            parameters[ii++].Value = model.WW;
            parameters[ii++].Value = model.QQ;
            try
            {
                // The lock object is held only while the insert runs and is released when the
                // using statement disposes it.
                using (DbAccess.GetSQLiteWriteLock_MainDB())
                    SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, System.Data.CommandType.Text, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Garroren.Model.SMSPassportInfo model)
        {
            // Rewrites every column of the row whose KeyId equals model.KeyId; KeyId is set to its
            // own value, so the key itself stays the same.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update SMSPassport set ");
            strSql.Append("KeyId=@KeyId,");
            strSql.Append("Owner=@Owner,");
            strSql.Append("Email=@Email,");
            strSql.Append("Phone=@Phone,");
            strSql.Append("Mobile=@Mobile,");
            strSql.Append("State=@State,");
            strSql.Append("City=@City,");
            strSql.Append("Address=@Address,");
            strSql.Append("ZipCode=@ZipCode,");
            strSql.Append("PassportId=@PassportId,");
            strSql.Append("Password=@Password,");
            strSql.Append("[WW]=@WW,");
            strSql.Append("[QQ]=@QQ");
            strSql.Append(" where KeyId=@KeyId ");
            // @KeyId comes first here because the positional assignments below start with
            // model.KeyId.
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@KeyId", DbType.Int64,4),
					new SQLiteParameter("@Owner", DbType.String,100),
					new SQLiteParameter("@Email", DbType.String,100),
					new SQLiteParameter("@Phone", DbType.String,50),
					new SQLiteParameter("@Mobile", DbType.String,50),
					new SQLiteParameter("@State", DbType.String,50),
					new SQLiteParameter("@City", DbType.String,100),
					new SQLiteParameter("@Address", DbType.String,255),
					new SQLiteParameter("@ZipCode", DbType.String,20),
					new SQLiteParameter("@PassportId", DbType.String,100),
					new SQLiteParameter("@Password", DbType.String,100),
					new SQLiteParameter("@WW", DbType.String,50),
					new SQLiteParameter("@QQ", DbType.String,50)};
            int ii = 0;
            parameters[ii++].Value = model.KeyId;
            parameters[ii++].Value = model.Owner;
            parameters[ii++].Value = model.Email;
            parameters[ii++].Value = model.Phone;
            parameters[ii++].Value = model.Mobile;
            parameters[ii++].Value = model.State;
            parameters[ii++].Value = model.City;
            parameters[ii++].Value = model.Address;
            parameters[ii++].Value = model.ZipCode;
            parameters[ii++].Value = model.PassportId;
            parameters[ii++].Value = model.Password;
            parameters[ii++].Value = model.WW;
            parameters[ii++].Value = model.QQ;
            try
            {
                using (DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    int rows = SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, System.Data.CommandType.Text, strSql.ToString(), parameters);
                    // rows is the affected-row count. When no row has this KeyId the count is 0
                    // and the method returns false, the same result it gives after logging an
                    // exception.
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
                Logger.Error(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 删除所有数据
        /// </summary>
        public void Delete()
        {

            // Deletes every row in SMSPassport, with no condition and no parameters; a failure is
            // logged and otherwise ignored.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from SMSPassport ");
            try
            {
                using(DbAccess.GetSQLiteWriteLock_MainDB())
                SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, System.Data.CommandType.Text, strSql.ToString());
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int KeyId)
        {

            // Deletes the row with this KeyId and returns true only when at least one row was
            // removed.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from SMSPassport ");
            strSql.Append(" where KeyId=@KeyId ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@KeyId", DbType.Int64,4)			};
            parameters[0].Value = KeyId;
            try
            {
                using (DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    int rows = SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, System.Data.CommandType.Text, strSql.ToString(), parameters);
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
                Logger.Error(ex.Message);
                return false;
            }
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string KeyIdlist)
        {
            // Rebuilds the id list from parsed numbers, so only their decimal text goes into the
            // statement. Each entry is trimmed of spaces and then of single quotes, and any entry
            // that does not parse as a long is dropped. For example, " 3,'7', x" yields 3 and 7,
            // giving the condition KeyId in (3,7). A null list is treated as empty.
            List<string> ids = new List<string>();
            foreach (string id in (KeyIdlist ?? "").Split(','))
            {
                long value;
                if (long.TryParse(id.Trim().Trim('\''), out value))
                    ids.Add(value.ToString());
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from SMSPassport ");
            // When no entry parses, the IN list is empty; the statement then either removes
            // nothing or fails, and both paths return false.
            strSql.Append(" where KeyId in (" + string.Join(",", ids) + ")  ");
            try
            {
                using (DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    int rows = SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, System.Data.CommandType.Text, strSql.ToString());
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
                Logger.Error(ex.Message);
                return false;
            }
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Garroren.Model.SMSPassportInfo GetModel(int KeyId)
        {

            // Returns the first row with this KeyId mapped into a new SMSPassportInfo, or null
            // when no row matches or the query throws.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select KeyId,Owner,Email,Phone,Mobile,State,City,Address,ZipCode,PassportId,Password,[WW],[QQ] from SMSPassport ");
            strSql.Append(" where KeyId=@KeyId ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@KeyId", DbType.Int64,4)			};
            parameters[0].Value = KeyId;

            Garroren.Model.SMSPassportInfo model = new Garroren.Model.SMSPassportInfo();
            try
            {
                DataSet ds = SQLiteHelper.ExecuteDataset(DbAccess.TPPConnString, System.Data.CommandType.Text, strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // KeyId is copied from the argument rather than read from the row; each other
                    // property comes from the column with the same name.
                    model.KeyId = KeyId;
                    model.Owner = SQLiteHelper.GetString(ds.Tables[0].Rows[0], "Owner");
                    model.Email = SQLiteHelper.GetString(ds.Tables[0].Rows[0], "Email");
                    model.Phone = SQLiteHelper.GetString(ds.Tables[0].Rows[0], "Phone");
                    model.Mobile = SQLiteHelper.GetString(ds.Tables[0].Rows[0], "Mobile");
                    model.State = SQLiteHelper.GetString(ds.Tables[0].Rows[0], "State");
                    model.City = SQLiteHelper.GetString(ds.Tables[0].Rows[0], "City");
                    model.Address = SQLiteHelper.GetString(ds.Tables[0].Rows[0], "Address");
                    model.ZipCode = SQLiteHelper.GetString(ds.Tables[0].Rows[0], "ZipCode");
                    model.PassportId = SQLiteHelper.GetString(ds.Tables[0].Rows[0], "PassportId");
                    model.Password = SQLiteHelper.GetString(ds.Tables[0].Rows[0], "Password");
                    model.WW = SQLiteHelper.GetString(ds.Tables[0].Rows[0], "WW");
                    model.QQ = SQLiteHelper.GetString(ds.Tables[0].Rows[0], "QQ");

                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
                return null;
            }
        }


        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            // Selects all columns; a non-empty strWhere is appended verbatim after where, so
            // callers pass a complete SQLite condition, and a null or empty one returns every row.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select KeyId,Owner,Email,Phone,Mobile,State,City,Address,ZipCode,PassportId,Password,[WW],[QQ] ");
            strSql.Append(" FROM SMSPassport ");
            if (!string.IsNullOrEmpty(strWhere))
            {
                strSql.Append(" where " + strWhere);
            }
            try
            {
                return SQLiteHelper.ExecuteDataset(DbAccess.TPPConnString, System.Data.CommandType.Text, strSql.ToString());
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
                // An error yields null rather than an empty DataSet, so callers must check for
                // null before reading Tables.
                return null;
            }
        }
        #endregion
    }
}
