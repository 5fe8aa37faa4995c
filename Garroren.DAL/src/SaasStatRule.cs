/*
 * Per-shop rule rows of the daily statistics, keyed by a statistics-shop ID plus rule_id, are
 * stored and read here. Add, Update and Delete each take the main-database write lock while they
 * run, and Add and Update share one parameter builder. The writes and GetModel catch and log
 * errors. GetList and GetRecordCount run without a lock and without a catch, so their exceptions
 * reach the caller. DataRowToModel is the single row-to-model mapper, and GetModel uses it.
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
    /// 数据访问类:SaasStatRule
    /// </summary>
    public class SaasStatRule
    {
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(SaasStatRuleInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into SaasStatRule(");
            strSql.Append("SaasStatShopId,rule_id,rule_name,sendmembercount,sendtime,sendcontent)");
            strSql.Append(" values (");
            strSql.Append("@SaasStatShopId,@rule_id,@rule_name,@sendmembercount,@sendtime,@sendcontent)");
            SQLiteParameter[] parameters = GetParameters(model);
            try
            {
                using (SQLiteWriteLock sqLiteWriteLock = DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    // This returns true when the insert reported at least one affected row. A
                    // constraint or SQL error is logged and gives false.
                    return SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters) > 0;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(SaasStatRuleInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update SaasStatRule set ");
            strSql.Append("rule_name=@rule_name,");
            strSql.Append("sendmembercount=@sendmembercount,");
            strSql.Append("sendtime=@sendtime,");
            strSql.Append("sendcontent=@sendcontent");
            // The key columns appear only in the WHERE clause, so an update never moves a row to
            // another shop or rule. If no row matches, nothing happens and nothing is reported.
            strSql.Append(" where [SaasStatShopId] = @SaasStatShopId AND [rule_id] = @rule_id");
            SQLiteParameter[] parameters = GetParameters(model);
            try
            {
                using (SQLiteWriteLock sqLiteWriteLock = DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    // The affected-row count is discarded and errors are only logged, so callers
                    // cannot tell whether the update took effect.
                    SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
            }
        }

        private static SQLiteParameter[] GetParameters(SaasStatRuleInfo model)
        {
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@SaasStatShopId", DbType.Int64),
					new SQLiteParameter("@rule_id", DbType.Int64),
					new SQLiteParameter("@rule_name", DbType.String),
					new SQLiteParameter("@sendmembercount", DbType.Int64),
					new SQLiteParameter("@sendtime", DbType.DateTime),
					new SQLiteParameter("@sendcontent", DbType.String)};
            // The values are assigned by position, so their order must follow the parameter
            // declarations. Both the insert and the update rely on these names.
            int i = 0;
            parameters[i++].Value = model.SaasStatShopId;
            parameters[i++].Value = model.rule_id;
            // Null text fields are stored as empty strings, never as NULL.
            parameters[i++].Value = model.rule_name ?? "";
            parameters[i++].Value = model.sendmembercount;
            parameters[i++].Value = model.sendtime;
            parameters[i++].Value = model.sendcontent ?? "";
            return parameters;
        }

        /// <summary>
        /// 删除全部数据
        /// </summary>
        public bool Delete()
        {
            try
            {
                using (SQLiteWriteLock sqLiteWriteLock = DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    // There is no WHERE clause, so every rule row of every shop is removed.
                    SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, "delete from SaasStatRule");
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
        /// 得到一个对象实体
        /// </summary>
        public SaasStatRuleInfo GetModel(long saasStatShopId, int ruleId)
        {
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@SaasStatShopId", DbType.Int64),
					new SQLiteParameter("@rule_id", DbType.Int64)};
            parameters[0].Value = saasStatShopId;
            // ruleId is an int but is bound as Int64, which holds any int value without loss.
            parameters[1].Value = ruleId;
            try
            {
                string strSql = "select SaasStatShopId,rule_id,rule_name,sendmembercount,sendtime,sendcontent from SaasStatRule where [SaasStatShopId] = @SaasStatShopId AND [rule_id] = @rule_id";
                DataSet ds = SQLiteHelper.ExecuteDataset(DbAccess.TPPConnString, CommandType.Text, strSql, parameters);
                // When the key matches no row, or an error is logged, the method falls through to
                // return null.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return DataRowToModel(ds.Tables[0].Rows[0]);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
            }
            return null;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public SaasStatRuleInfo DataRowToModel(DataRow row)
        {
            SaasStatRuleInfo model = new SaasStatRuleInfo();
            // A null row still produces a model, with default field values, instead of null.
            if (row != null)
            {
                model.SaasStatShopId = SQLiteHelper.GetInt64(row, "SaasStatShopId");
                model.rule_id = SQLiteHelper.GetInt(row, "rule_id");
                model.rule_name = SQLiteHelper.GetString(row, "rule_name");
                model.sendmembercount = SQLiteHelper.GetInt(row, "sendmembercount");
                // DateTime.MinValue is passed to GetDateTime as the fallback value.
                model.sendtime = SQLiteHelper.GetDateTime(row, "sendtime", DateTime.MinValue);
                model.sendcontent = SQLiteHelper.GetString(row, "sendcontent");
            }
            return model;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select SaasStatShopId,rule_id,rule_name,sendmembercount,sendtime,sendcontent ");
            strSql.Append(" FROM SaasStatRule ");
            // Null, empty and whitespace-only conditions all produce the unfiltered query. For
            // example, "  " is trimmed to empty and selects every row.
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // This read takes no write lock and has no catch, so query errors propagate to the
            // caller.
            return SQLiteHelper.ExecuteDataset(DbAccess.TPPConnString, CommandType.Text, strSql.ToString());
        }

        /// <summary>
        /// 获取记录总数
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM SaasStatRule ");
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            object obj = SQLiteHelper.ExecuteScalar(DbAccess.TPPConnString, CommandType.Text, strSql.ToString());
            // count(1) returns a number for any valid condition. The null check maps a missing
            // scalar to 0, and for example 7 becomes 7.
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        #endregion  BasicMethod
    }
}
