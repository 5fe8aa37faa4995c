/*
 * Reads and writes rows of the AppConfig table in the main SQLite database through SQLiteHelper
 * and the connection string DbAccess.TPPConnString. Each row is a key/value pair scoped by
 * ShopType and ShopIdent. Lookups can match on the key alone, on the key and shop type, or on all
 * three, and each returns the first matching row. Every write runs inside the main-database write
 * lock from DbAccess, while reads run without it. Insert, Update and the GetByKey overloads log a
 * failure before rethrowing it; the other methods let exceptions pass unlogged.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System.Reflection;
using log4net;
using Garroren.Utility;
using System.Data;
using Garroren.Model;

namespace Garroren.DAL
{
    /// <summary>
    /// 数据访问类:AppConfig
    /// </summary>
    public class AppConfig
    {
        /// <summary>
        /// One logger per class, named after the declaring type that reflection finds inside this
        /// static initializer, so log lines from this class carry the AppConfig name.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int ConfigId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from AppConfig");
            strSql.Append(" where ConfigId=@ConfigId ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@ConfigId", DbType.Int64,4)			};
            parameters[0].Value = ConfigId;

            // SQLiteHelper.Exists decides the result from the count query; no write lock is taken
            // because this only reads.
            return SQLiteHelper.Exists(DbAccess.TPPConnString,CommandType.Text, strSql.ToString(), parameters);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int ConfigId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from AppConfig ");
            strSql.Append(" where ConfigId=@ConfigId ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@ConfigId", DbType.Int64,4)			};
            parameters[0].Value = ConfigId;

            // All writes to the main database go through this lock, and the using block disposes
            // it even if the delete throws. Deleting an absent ConfigId affects zero rows, which
            // SQLite does not treat as an error.
            using (SQLiteWriteLock writeLock = DbAccess.GetSQLiteWriteLock_MainDB())
            {
                SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
            }
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Garroren.Model.AppConfigInfo GetModel(int ConfigId)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ConfigId,CKey,CValue,ShopType,ShopIdent from AppConfig ");
            strSql.Append(" where ConfigId=@ConfigId ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@ConfigId", DbType.Int64,4)			};
            parameters[0].Value = ConfigId;

            // The model is created before the query but is returned only if a row came back; with
            // no row the method returns null.
            Garroren.Model.AppConfigInfo model = new Garroren.Model.AppConfigInfo();
            DataSet ds = SQLiteHelper.ExecuteDataset(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                // ConfigId is parsed only when its text is non-empty, so a NULL id leaves the
                // model's default value. The string columns use ToString, which turns DBNull into
                // an empty string.
                if (ds.Tables[0].Rows[0]["ConfigId"].ToString() != "")
                {
                    model.ConfigId = int.Parse(ds.Tables[0].Rows[0]["ConfigId"].ToString());
                }
                model.CKey = ds.Tables[0].Rows[0]["CKey"].ToString();
                model.CValue = ds.Tables[0].Rows[0]["CValue"].ToString();
                model.ShopType = ds.Tables[0].Rows[0]["ShopType"].ToString();
                model.ShopIdent = ds.Tables[0].Rows[0]["ShopIdent"].ToString();

                return model;
            }
            else
            {
                return null;
            }
        }

        #endregion  BasicMethod
		#region  ExtensionMethod
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ConfigId,CKey,CValue,ShopType,ShopIdent ");
            strSql.Append(" FROM [AppConfig] ");

            // A null or empty filter selects the whole table. Otherwise strWhere is appended after
            // WHERE exactly as given, so it must be valid SQLite condition text for this table.
            if (!string.IsNullOrEmpty(strWhere))
            {
                strSql.Append(" where " + strWhere);
            }

            // No parameters are passed, so any values the filter needs must already be written
            // into strWhere.
            return SQLiteHelper.ExecuteDataset(DbAccess.TPPConnString, CommandType.Text, strSql.ToString());  
        }


        /// <summary>
        /// Adds a row without a ConfigId, which leaves the id for the database to assign; the new
        /// id is not returned.
        /// </summary>
        public void Insert(AppConfigInfo configInfo)
        {
            SQLiteParameter[] parameters = {
                new SQLiteParameter("@CKey", DbType.String), 
                new SQLiteParameter("@CValue", DbType.String),
                new SQLiteParameter("@ShopType", DbType.String),
                new SQLiteParameter("@ShopIdent", DbType.String)
            };
            // Values are assigned by position, so this order must follow the parameter array
            // above; the parameter names then bind them to the SQL.
            int i = 0;
            parameters[i++].Value = configInfo.CKey;
            parameters[i++].Value = configInfo.CValue;
            parameters[i++].Value = configInfo.ShopType;
            parameters[i++].Value = configInfo.ShopIdent;

            try
            {
                string sql = "INSERT INTO [AppConfig] ([CKey], [CValue], [ShopType], [ShopIdent]) VALUES (@CKey, @CValue, @ShopType, @ShopIdent)";

                using (SQLiteWriteLock writeLock = DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, sql, parameters);
                }
            }
            catch (Exception err)
            {
                // The full exception text is logged and the exception rethrown, so callers still
                // see the failure.
                Logger.Error(err.ToString());
                throw err;
            }
        }

        /// <summary>
        /// Changes only CValue, in rows whose key, shop type and shop ident all equal those in
        /// configInfo. ConfigId is ignored, and if no row matches nothing is changed and no row is
        /// added.
        /// </summary>
        public void Update(AppConfigInfo configInfo)
        {
            SQLiteParameter[] parameters = {
                new SQLiteParameter("@CValue", DbType.String),
                new SQLiteParameter("@CKey", DbType.String), 
                new SQLiteParameter("@ShopType", DbType.String),
                new SQLiteParameter("@ShopIdent", DbType.String)
            };
            int i = 0;
            parameters[i++].Value = configInfo.CValue;
            parameters[i++].Value = configInfo.CKey;
            parameters[i++].Value = configInfo.ShopType;
            parameters[i++].Value = configInfo.ShopIdent;

            try
            {
                string sql = "UPDATE [AppConfig] SET [CValue] = @CValue WHERE [CKey] = @CKey And [ShopType] = @ShopType And [ShopIdent] = @ShopIdent";

                using (SQLiteWriteLock writeLock = DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, sql, parameters);
                }
            }
            catch (Exception err)
            {
                Logger.Error(err.ToString());
                throw err;
            }
        }


        /// <summary>
        /// Unlike the other two overloads, a miss returns a new empty AppConfigInfo rather than
        /// null, so a null test on the result cannot detect a missing key.
        /// </summary>
        public AppConfigInfo GetByKey(string key, string shopType, string shopIdent)
        {
            AppConfigInfo configInfo = null;

            SQLiteParameter[] parameters = {
                new SQLiteParameter("@CKey", DbType.String),
                new SQLiteParameter("@ShopType", DbType.String),
                new SQLiteParameter("@ShopIdent", DbType.String)
            };
            parameters[0].Value = key;
            parameters[1].Value = shopType;
            parameters[2].Value = shopIdent;

            try
            {
                string sql = "SELECT [ConfigId],[CKey],[CValue],[ShopType],[ShopIdent] FROM [AppConfig] WHERE [CKey] = @CKey And [ShopType] = @ShopType And [ShopIdent] = @ShopIdent";
                using (SQLiteDataReader dr = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, sql, parameters))
                {
                    // Only the first matching row is read; any further matches are ignored.
                    if (dr.Read())
                    {
                        configInfo = new AppConfigInfo();
                        configInfo.ConfigId = SQLiteHelper.GetInt(dr, "ConfigId");
                        // Key, shop type and shop ident are copied from the arguments rather than
                        // read from the row, because the WHERE clause matched on all three.
                        configInfo.CKey = key;
                        configInfo.CValue = SQLiteHelper.GetString(dr, "CValue");
                        configInfo.ShopType = shopType;
                        configInfo.ShopIdent = shopIdent;
                    }

                    dr.Close();
                }
            }
            catch (Exception err)
            {
                Logger.Error(err.ToString());
                throw err;
            }

            if (configInfo != null)
            {
                return configInfo; 
            }
            return new AppConfigInfo();
        }

        /// <summary>
        /// 根据key和shopType获得对象
        /// </summary>
        /// <param name="key"></param>
        /// <param name="shopType"></param>
        /// <returns></returns>
        public AppConfigInfo GetByKey(string key, string shopType)
        {
            AppConfigInfo configInfo = null;

            SQLiteParameter[] parameters = {
                new SQLiteParameter("@CKey", DbType.String),
                new SQLiteParameter("@ShopType", DbType.String)
            };
            parameters[0].Value = key;
            parameters[1].Value = shopType;

            try
            {
                string sql = "SELECT [ConfigId],[CKey],[CValue],[ShopType],[ShopIdent] FROM [AppConfig] WHERE [CKey] = @CKey AND [ShopType] = @ShopType";
                using (SQLiteDataReader dr = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, sql, parameters))
                {
                    if (dr.Read())
                    {
                        configInfo = new AppConfigInfo();
                        configInfo.ConfigId = SQLiteHelper.GetInt(dr, "ConfigId");
                        configInfo.CKey = key;
                        configInfo.CValue = SQLiteHelper.GetString(dr, "CValue");
                        // ShopIdent is read from the row here, unlike in the three-argument
                        // overload, because this query does not fix it.
                        configInfo.ShopType = SQLiteHelper.GetString(dr, "ShopType");
                        configInfo.ShopIdent = SQLiteHelper.GetString(dr, "ShopIdent");
                    }

                    dr.Close();
                }
            }
            catch (Exception err)
            {
                Logger.Error(err.ToString());
                throw err;
            }

            return configInfo;
        }

        /// <summary>
        /// 根据key获得对象
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public AppConfigInfo GetByKey(string key)
        {
            AppConfigInfo configInfo = null;

            SQLiteParameter[] parameters = {
                new SQLiteParameter("@CKey", DbType.String)
            };
            parameters[0].Value = key;

            try
            {
                string sql = "SELECT [ConfigId],[CKey],[CValue],[ShopType],[ShopIdent] FROM [AppConfig] WHERE [CKey] = @CKey";
                using (SQLiteDataReader dr = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, sql, parameters))
                {
                    if (dr.Read())
                    {
                        configInfo = new AppConfigInfo();
                        configInfo.ConfigId = SQLiteHelper.GetInt(dr, "ConfigId");
                        configInfo.CKey = key;
                        configInfo.CValue = SQLiteHelper.GetString(dr, "CValue");
                        configInfo.ShopType = SQLiteHelper.GetString(dr, "ShopType");
                        configInfo.ShopIdent = SQLiteHelper.GetString(dr, "ShopIdent");
                    }

                    dr.Close();
                }
            }
            catch (Exception err)
            {
                Logger.Error(err.ToString());
                throw err;
            }

            return configInfo;

        }

        #endregion  ExtensionMethod


    }
}
