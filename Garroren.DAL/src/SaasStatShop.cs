/*
 * Keeps per-shop statistics rows in the SaasStatShop table; a row is found either by
 * SaasStatShopId or by the triple SaasStatId, ShopType and ShopIdent. Exists and the triple form
 * of GetModel search by that triple, Add returns the new rowid, and Update and Delete address a
 * row by SaasStatShopId. Add, Update and Delete take the write lock from
 * DbAccess.GetSQLiteWriteLock_MainDB, while the lookup, list and count queries run without it.
 * Errors are caught, logged and turned into false, -1, null or 0, with one exception: GetList and
 * GetRecordCount call strWhere.Trim() before their try, so a null filter throws to the caller.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Text;
using Garroren.Model;
using Garroren.Utility;

namespace Garroren.DAL
{
    /// <summary>
    /// 数据访问类:SaasStatShop
    /// </summary>
    public class SaasStatShop
    {
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region  BasicMethod

        /// <summary>
        /// Counts the rows matching the triple; a count of 0 gives false and a count of 2 gives
        /// true. Errors also return false, so false does not prove the row is absent.
        /// </summary>
        public bool Exists(long saasStatId, string shopType, string shopIdent)
        {
            SQLiteParameter[] parameters =  {
					new SQLiteParameter("@SaasStatId", DbType.Int64),
                    new SQLiteParameter("@ShopType", DbType.String),
                    new SQLiteParameter("@ShopIdent", DbType.String)
                    
            };
            parameters[0].Value = saasStatId;
            parameters[1].Value = shopType;
            parameters[2].Value = shopIdent;


            try
            {
                string strSql = "SELECT COUNT(1) FROM SaasStatShop WHERE [SaasStatId]=@SaasStatId AND [ShopType]=@ShopType AND [ShopIdent]=@ShopIdent";
                object obj = SQLiteHelper.ExecuteScalar(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
                return Convert.ToInt32(obj) > 0;


            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public long Add(SaasStatShopInfo model)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into SaasStatShop(");
                strSql.Append("SaasStatId,ShopType,ShopIdent,LoginTimes,NumberCountSMSSend,ShopCategory,ShopName,PrintDlyTimes,DownloadOrderCount)");
                strSql.Append(" values (");
                strSql.Append("@SaasStatId,@ShopType,@ShopIdent,@LoginTimes,@NumberCountSMSSend,@ShopCategory,@ShopName,@PrintDlyTimes,@DownloadOrderCount)");
                // With no FROM clause, this SELECT yields exactly one row holding the rowid of the
                // insert that runs just before it.
                strSql.Append(";select LAST_INSERT_ROWID()");
                SQLiteParameter[] parameters = {
					new SQLiteParameter("@SaasStatId", DbType.Int64),
					new SQLiteParameter("@ShopType", DbType.String),
					new SQLiteParameter("@ShopIdent", DbType.String),
					new SQLiteParameter("@LoginTimes", DbType.Int64),
					new SQLiteParameter("@NumberCountSMSSend", DbType.Int64),
					new SQLiteParameter("@ShopCategory", DbType.String),
					new SQLiteParameter("@ShopName", DbType.String),
                    new SQLiteParameter("@PrintDlyTimes", DbType.Int64),
                    new SQLiteParameter("@DownloadOrderCount", DbType.Int64)};
                // Positional assignment, so this order must match the parameter array above.
                // SaasStatShopId is left out because the database supplies it.
                int i = 0;
                parameters[i++].Value = model.SaasStatId;
                parameters[i++].Value = model.ShopType;
                parameters[i++].Value = model.ShopIdent;
                parameters[i++].Value = model.LoginTimes;
                parameters[i++].Value = model.NumberCountSMSSend;
                parameters[i++].Value = model.ShopCategory;
                parameters[i++].Value = model.ShopName;
                parameters[i++].Value = model.PrintDlyTimes;
                parameters[i++].Value = model.DownloadOrderCount;
                using (SQLiteWriteLock sqLiteWriteLock = DbAccess.GetSQLiteWriteLock_MainDB())
                {

                    object obj = SQLiteHelper.ExecuteScalar(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
                    return Convert.ToInt64(obj);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                return -1;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(SaasStatShopInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update SaasStatShop set ");
            strSql.Append("SaasStatId=@SaasStatId,");
            strSql.Append("ShopType=@ShopType,");
            strSql.Append("ShopIdent=@ShopIdent,");
            strSql.Append("LoginTimes=@LoginTimes,");
            strSql.Append("NumberCountSMSSend=@NumberCountSMSSend,");
            strSql.Append("ShopCategory=@ShopCategory,");
            strSql.Append("PrintDlyTimes=@PrintDlyTimes,");
            strSql.Append("DownloadOrderCount=@DownloadOrderCount,");
            // ShopName comes last in the SET clause but ninth in the array. Parameters bind by
            // name, so only the array and the assignment sequence below have to agree with each
            // other.
            strSql.Append("ShopName=@ShopName");
            strSql.Append(" where [SaasStatShopId] = @SaasStatShopId");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@SaasStatId", DbType.Int64),
					new SQLiteParameter("@ShopType", DbType.String),
					new SQLiteParameter("@ShopIdent", DbType.String),
					new SQLiteParameter("@LoginTimes", DbType.Int64),
					new SQLiteParameter("@NumberCountSMSSend", DbType.Int64),
					new SQLiteParameter("@ShopCategory", DbType.String),
                    new SQLiteParameter("@PrintDlyTimes", DbType.Int64),
                    new SQLiteParameter("@DownloadOrderCount", DbType.Int64),
					new SQLiteParameter("@ShopName", DbType.String),
					new SQLiteParameter("@SaasStatShopId", DbType.Int64)};
            // Follows the array order exactly, including ShopName ninth and SaasStatShopId last.
            int i = 0;
            parameters[i++].Value = model.SaasStatId;
            parameters[i++].Value = model.ShopType;
            parameters[i++].Value = model.ShopIdent;
            parameters[i++].Value = model.LoginTimes;
            parameters[i++].Value = model.NumberCountSMSSend;
            parameters[i++].Value = model.ShopCategory;
            parameters[i++].Value = model.PrintDlyTimes;
            parameters[i++].Value = model.DownloadOrderCount;
            parameters[i++].Value = model.ShopName;
            parameters[i++].Value = model.SaasStatShopId;

            try
            {
                using (SQLiteWriteLock sqLiteWriteLock = DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(long saasStatShopId)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from SaasStatShop ");
            strSql.Append(" where [SaasStatShopId] = @SaasStatShopId");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@SaasStatShopId", DbType.Int64)			};
            parameters[0].Value = saasStatShopId;

            try
            {
                using (SQLiteWriteLock sqLiteWriteLock = DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    int rows = SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
                    return rows > 0;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                return false;
            }
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public SaasStatShopInfo GetModel(long saasStatId, string shopType, string shopIdent)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select SaasStatShopId,SaasStatId,ShopType,ShopIdent,LoginTimes,NumberCountSMSSend,ShopCategory,ShopName,PrintDlyTimes,DownloadOrderCount from SaasStatShop ");
            strSql.Append(" where [SaasStatId]=@SaasStatId AND [ShopType]=@ShopType AND [ShopIdent]=@ShopIdent");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@SaasStatId", DbType.Int64),
                    new SQLiteParameter("@ShopType", DbType.String),
                    new SQLiteParameter("@ShopIdent", DbType.String)            };
            parameters[0].Value = saasStatId;
            parameters[1].Value = shopType;
            parameters[2].Value = shopIdent;

            try
            {
                SaasStatShopInfo model = new SaasStatShopInfo();
                DataSet ds = SQLiteHelper.ExecuteDataset(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);

                // Any exception from ExecuteDataset or the table access is caught below and
                // becomes null, so a null result cannot tell absence from failure.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return DataRowToModel(ds.Tables[0].Rows[0]);
                }

                return null;
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public SaasStatShopInfo GetModel(long saasStatShopId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select SaasStatShopId,SaasStatId,ShopType,ShopIdent,LoginTimes,NumberCountSMSSend,ShopCategory,ShopName,PrintDlyTimes,DownloadOrderCount from SaasStatShop ");
            strSql.Append(" where SaasStatShopId = @SaasStatShopId");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@SaasStatShopId", DbType.Int64)			};
            parameters[0].Value = saasStatShopId;


            try
            {
                SaasStatShopInfo model = new SaasStatShopInfo();
                DataSet ds = SQLiteHelper.ExecuteDataset(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);

                if (ds.Tables[0].Rows.Count > 0)
                {
                    return DataRowToModel(ds.Tables[0].Rows[0]);
                }

                return null;
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                return null;
            }
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public SaasStatShopInfo DataRowToModel(DataRow row)
        {
            SaasStatShopInfo model = new SaasStatShopInfo();
            if (row != null)
            {
                model.SaasStatShopId = SQLiteHelper.GetInt64(row, "SaasStatShopId");
                model.SaasStatId = SQLiteHelper.GetInt64(row, "SaasStatId");
                model.ShopType = SQLiteHelper.GetString(row, "ShopType");
                model.ShopIdent = SQLiteHelper.GetString(row, "ShopIdent");
                model.LoginTimes = SQLiteHelper.GetInt(row, "LoginTimes");
                model.NumberCountSMSSend = SQLiteHelper.GetInt(row, "NumberCountSMSSend");
                model.ShopCategory = SQLiteHelper.GetString(row, "ShopCategory");
                model.ShopName = SQLiteHelper.GetString(row, "ShopName");
                model.PrintDlyTimes = SQLiteHelper.GetInt(row, "PrintDlyTimes");
                model.DownloadOrderCount = SQLiteHelper.GetInt(row, "DownloadOrderCount");
            }
            return model;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select SaasStatShopId,SaasStatId,ShopType,ShopIdent,LoginTimes,NumberCountSMSSend,ShopCategory,ShopName,PrintDlyTimes,DownloadOrderCount  ");
            strSql.Append(" FROM SaasStatShop ");
            // Trim runs before the try, so a null strWhere throws NullReferenceException to the
            // caller instead of being logged.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }

            try
            {
                return SQLiteHelper.ExecuteDataset(DbAccess.TPPConnString, CommandType.Text, strSql.ToString());
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// 获取记录总数
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM SaasStatShop ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }

            try
            {
                object obj = SQLiteHelper.ExecuteScalar(DbAccess.TPPConnString, CommandType.Text, strSql.ToString());
                if (obj == null)
                {
                    return 0;
                }
                else
                {
                    // Convert.ToInt32 narrows the 64-bit value that COUNT returns.
                    return Convert.ToInt32(obj);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                return 0;
            }
        }


        #endregion  BasicMethod
    }
}
