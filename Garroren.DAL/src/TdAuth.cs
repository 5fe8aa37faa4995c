/*
 * Stores and reads rows of the SQLite TdAuth table, keyed by an ID column. Each row holds LicId,
 * Token, NodeId, Mac, three integer counters and two Double values. All access goes through
 * SQLiteHelper with TPPConnString. Add, Update, Delete and DeleteList hold the DbAccess
 * main-database write lock for the length of their statement, while the readers do not. Rows can
 * be fetched by Mac with GetBy, as the first row of the table with Get, or as a DataSet with
 * GetList.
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
    /// TdAuth
    /// </summary>
    public class TdAuth
    {
        #region	====================常用函数====================
        /// <summary>
        /// Per-class log4net logger, named after TdAuth through reflection.
        /// </summary>
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(Garroren.Model.TdAuthInfo model)
        { 
	        // Inserts every column except ID and returns nothing. An exception from the insert
	        // reaches the caller without being logged here.
	        StringBuilder strSql=new StringBuilder();
	        strSql.Append("insert into TdAuth(");
	        strSql.Append("LicId,Token,NodeId,Mac,TaoPaiNum,DuoPaiNum,DuoTaoNum,OnlineTime,[Serial])");
	        strSql.Append(" values (");
	        strSql.Append("@LicId,@Token,@NodeId,@Mac,@TaoPaiNum,@DuoPaiNum,@DuoTaoNum,@OnlineTime,@Serial)");
            SQLiteParameter[] parameters = new SQLiteParameter[]{
					new SQLiteParameter("@LicId", DbType.String,100),
					new SQLiteParameter("@Token", DbType.String,100),
					new SQLiteParameter("@NodeId", DbType.String,100),
					new SQLiteParameter("@Mac", DbType.String,100),
					new SQLiteParameter("@TaoPaiNum", DbType.Int64),
					new SQLiteParameter("@DuoPaiNum", DbType.Int64),
					new SQLiteParameter("@DuoTaoNum", DbType.Int64),
					new SQLiteParameter("@OnlineTime", DbType.Double),
					new SQLiteParameter("@Serial", DbType.Double)};
	        parameters[0].Value = model.LicId;
	        parameters[1].Value = model.Token;
	        parameters[2].Value = model.NodeId;
	        parameters[3].Value = model.Mac;
	        parameters[4].Value = model.TaoPaiNum;
	        parameters[5].Value = model.DuoPaiNum;
	        parameters[6].Value = model.DuoTaoNum;
	        parameters[7].Value = model.OnlineTime;
	        parameters[8].Value = model.Serial;
            // A using without braces covers only the next statement, so the lock is released as
            // soon as the insert finishes.
            using (DbAccess.GetSQLiteWriteLock_MainDB())
            SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString,CommandType.Text, strSql.ToString(),parameters);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Garroren.Model.TdAuthInfo model)
        {
	        // Overwrites all nine data columns of the row whose ID equals model.ID. True means at
	        // least one row changed; false means no row had that ID.
	        StringBuilder strSql=new StringBuilder();
	        strSql.Append("update TdAuth set ");
            strSql.Append("LicId=@LicId,");
            strSql.Append("Token=@Token,");
            strSql.Append("NodeId=@NodeId,");
            strSql.Append("Mac=@Mac,");
            strSql.Append("TaoPaiNum=@TaoPaiNum,");
            strSql.Append("DuoPaiNum=@DuoPaiNum,");
            strSql.Append("DuoTaoNum=@DuoTaoNum,");
            strSql.Append("OnlineTime=@OnlineTime,");
            strSql.Append("Serial=@Serial");
	        strSql.Append(" where ID=@ID ");
                        SQLiteParameter[] parameters = new SQLiteParameter[]{
					new SQLiteParameter("@LicId", DbType.String,100),
					new SQLiteParameter("@Token", DbType.String,100),
					new SQLiteParameter("@NodeId", DbType.String,100),
					new SQLiteParameter("@Mac", DbType.String,100),
					new SQLiteParameter("@TaoPaiNum", DbType.Int64),
					new SQLiteParameter("@DuoPaiNum", DbType.Int64),
					new SQLiteParameter("@DuoTaoNum", DbType.Int64),
					new SQLiteParameter("@OnlineTime", DbType.Double),
					new SQLiteParameter("@Serial", DbType.Double),
					new SQLiteParameter("@ID", DbType.Int64)};
	        parameters[0].Value = model.LicId;
	        parameters[1].Value = model.Token;
	        parameters[2].Value = model.NodeId;
	        parameters[3].Value = model.Mac;
	        parameters[4].Value = model.TaoPaiNum;
	        parameters[5].Value = model.DuoPaiNum;
	        parameters[6].Value = model.DuoTaoNum;
	        parameters[7].Value = model.OnlineTime;
	        parameters[8].Value = model.Serial;
	        parameters[9].Value = model.ID;
            using (DbAccess.GetSQLiteWriteLock_MainDB())
            {
                int rows = SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
                if (rows > 0)
                { return true; }
                else { return false; }
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int ID)
        {
            // Deletes by ID under the write lock and reports whether any row matched.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TdAuth ");
            strSql.Append(" where ID=@ID ");
            SQLiteParameter[] parameters = new SQLiteParameter[]{
					new SQLiteParameter("@ID", DbType.Int64)};
            parameters[0].Value = ID;
            using (DbAccess.GetSQLiteWriteLock_MainDB())
            {
                int rows=SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString,CommandType.Text, strSql.ToString(),parameters);
                if (rows > 0)
                { return true; }
                else { return false; }
            }
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string IDlist )
        {
            // Turns the comma-separated list into parameters @ID0, @ID1 and so on, in order; "5,8"
            // gives "where ID in (@ID0,@ID1)" with values 5 and 8. Empty entries are skipped, each
            // entry is trimmed, and a null list counts as empty. A non-numeric entry makes
            // long.Parse throw before the delete runs.
            List<SQLiteParameter> idParams = new List<SQLiteParameter>();
            foreach (string id in (IDlist ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                SQLiteParameter idParam = new SQLiteParameter("@ID" + idParams.Count, DbType.Int64);
                idParam.Value = long.Parse(id.Trim());
                idParams.Add(idParam);
            }
            List<string> idNames = idParams.ConvertAll(p => p.ParameterName);
            StringBuilder strSql=new StringBuilder();
            strSql.Append("delete from TdAuth ");
            strSql.Append(" where ID in ("+string.Join(",", idNames) + ")  ");
            using (DbAccess.GetSQLiteWriteLock_MainDB())
            {
                // Returns true when at least one of the listed IDs existed.
                int rows = SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), idParams.ToArray());
                if (rows > 0)
                { return true; }
                else { return false; }
            }
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Garroren.Model.TdAuthInfo GetBy(string mac)
        {
            // Looks up rows whose Mac equals the argument. Only the first row the reader returns
            // is mapped, so when several rows share that Mac the rest are ignored.
            StringBuilder strSql=new StringBuilder();
	        strSql.Append("select ID,LicId,Token,NodeId,Mac,TaoPaiNum,DuoPaiNum,DuoTaoNum,OnlineTime,[Serial] from TdAuth ");
	        strSql.Append(" where Mac=@Mac ");
                        SQLiteParameter[] parameters = new SQLiteParameter[]{
					new SQLiteParameter("@Mac", DbType.String)			};
	        parameters[0].Value = mac;

	        // model stays null when no row matches, and that null is what the caller receives.
	        // Reader errors are logged with the full exception text and rethrown.
	        Garroren.Model.TdAuthInfo model=null;
	        try
	        {
                using (SQLiteDataReader rdr = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters))
                {
                    // The three counters are read with GetInt, and OnlineTime and Serial with
                    // GetDouble, the same Double type used for their parameters when writing.
                    if (rdr.Read())
                    {
                        model = new Garroren.Model.TdAuthInfo();
                        model.ID = SQLiteHelper.GetInt(rdr, "ID");
                        model.LicId = SQLiteHelper.GetString(rdr, "LicId");
                        model.Token = SQLiteHelper.GetString(rdr, "Token");
                        model.NodeId = SQLiteHelper.GetString(rdr, "NodeId");
                        model.Mac = SQLiteHelper.GetString(rdr, "Mac");
                        model.TaoPaiNum = SQLiteHelper.GetInt(rdr, "TaoPaiNum");
                        model.DuoPaiNum = SQLiteHelper.GetInt(rdr, "DuoPaiNum");
                        model.DuoTaoNum = SQLiteHelper.GetInt(rdr, "DuoTaoNum");
                        model.OnlineTime = SQLiteHelper.GetDouble(rdr, "OnlineTime");
                        model.Serial = SQLiteHelper.GetDouble(rdr, "Serial");
                    }
                    rdr.Close();
                }
	        }
	        catch(Exception ex)
	        {
		        Logger.Error(ex.ToString());
		        throw ex;
	        }
	        return model;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
	        // strWhere is raw SQL placed after " where ". An empty or all-space string lists every
	        // row, and a null one throws on Trim.
	        StringBuilder strSql=new StringBuilder();
            strSql.Append("select ID,LicId,Token,NodeId,Mac,TaoPaiNum,DuoPaiNum,DuoTaoNum,OnlineTime,[Serial] ");
            strSql.Append(" FROM TdAuth ");
	        if(strWhere.Trim()!="")
	        {
		        strSql.Append(" where "+strWhere);
	        }
            return SQLiteHelper.ExecuteDataset(DbAccess.TPPConnString, CommandType.Text, strSql.ToString());
        }

        public TdAuthInfo Get()
        {
            // Reads the table with no filter and no ORDER BY and maps only the first row SQLite
            // yields. With more than one row, this query does not fix which one is returned. An
            // empty table gives null.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,LicId,Token,NodeId,Mac,TaoPaiNum,DuoPaiNum,DuoTaoNum,OnlineTime,[Serial] from TdAuth ");

            TdAuthInfo model = null;
            try
            {
                // Any failure while reading is logged with the full exception text and then
                // rethrown to the caller.
                using (SQLiteDataReader rdr = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, strSql.ToString()))
                {
                    if (rdr.Read())
                    {
                        model = new Garroren.Model.TdAuthInfo();
                        model.ID = SQLiteHelper.GetInt(rdr, "ID");
                        model.LicId = SQLiteHelper.GetString(rdr, "LicId");
                        model.Token = SQLiteHelper.GetString(rdr, "Token");
                        model.NodeId = SQLiteHelper.GetString(rdr, "NodeId");
                        model.Mac = SQLiteHelper.GetString(rdr, "Mac");
                        model.TaoPaiNum = SQLiteHelper.GetInt(rdr, "TaoPaiNum");
                        model.DuoPaiNum = SQLiteHelper.GetInt(rdr, "DuoPaiNum");
                        model.DuoTaoNum = SQLiteHelper.GetInt(rdr, "DuoTaoNum");
                        model.OnlineTime = SQLiteHelper.GetDouble(rdr, "OnlineTime");
                        model.Serial = SQLiteHelper.GetDouble(rdr, "Serial");
                    }
                    rdr.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                throw ex;
            }
            return model;
        }
        #endregion  ====================常用函数====================

    }
}
