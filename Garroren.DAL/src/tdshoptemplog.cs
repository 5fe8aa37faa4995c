/*
 * Stores per-shop counters in the TdShopTempLog table, keyed by the (ShopType, ShopIdent) pair,
 * and maps rows to TdShopTempLogInfo objects. Inserts, updates and deletes run under
 * DbAccess.GetSQLiteWriteLock_MainDB(); reads do not take the lock. The two GetBy overloads and
 * GetAll join each log row to TdShops on the same key pair to add LicId, Token and NodeId, so a
 * log row without a matching shop is invisible to them; GetList reads the log table alone. Update
 * only changes an existing row and returns false otherwise, while Add inserts without checking,
 * and Exists tells which of the two applies. The joined readers log the full exception and rethrow
 * it; the other methods do not catch at all.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SQLite;
using Garroren.Utility;
using Garroren.Model;
using System.Collections.Generic;
using log4net;
using System.Reflection;

namespace Garroren.DAL
{
	/// <summary>
	/// 数据访问类:TdShopTempLog
	/// </summary>
	public class TdShopTempLog
	{
    /// <summary>
    /// Used by the joined readers to log the full exception text before each exception is rethrown.
    /// </summary>
    private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		public TdShopTempLog()
        {
		}

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string shopType, string shopIdent)
        {
            // Counts rows that have the given key pair; the boolean is produced by
            // SQLiteHelper.Exists, and exceptions propagate to the caller.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT COUNT(1) FROM [TdShopTempLog] WHERE [ShopType]=@ShopType AND [ShopIdent]=@ShopIdent");
        SQLiteParameter[] parameters = {
					new SQLiteParameter("@ShopType", DbType.String),
            new SQLiteParameter("@ShopIdent", DbType.String)};
            parameters[0].Value = shopType;
            parameters[1].Value = shopIdent;

            return SQLiteHelper.Exists(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(Garroren.Model.TdShopTempLogInfo model)
        {
            // Inserts every counter from the model in a single statement; the statement itself
            // does not look for an existing row with the same pair, and there is no try/catch, so
            // failures reach the caller.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TdShopTempLog(");
            strSql.Append("[ShopType],[ShopIdent],[PrintDlyTimes],[PrintShippingTimes],[PrintPickingTimes],[DlyTimes],[OrdersNum],[SellGoodsNum],[SellMoney],[DownloadOrderTimes],[DownloadOrderCount],[Serial])");
            strSql.Append(" values (");
            strSql.Append("@ShopType,@ShopIdent,@PrintDlyTimes,@PrintShippingTimes,@PrintPickingTimes,@DlyTimes,@OrdersNum,@SellGoodsNum,@SellMoney,@DownloadOrderTimes,@DownloadOrderCount,@Serial)");
        // Index 0 is ShopType (size 20) and index 1 is ShopIdent (size 50), followed by the
        // integer counters, with SellMoney and Serial declared as Double.
        SQLiteParameter[] parameters = {
					new SQLiteParameter("@ShopType", DbType.String,20),
					new SQLiteParameter("@ShopIdent", DbType.String,50),
					new SQLiteParameter("@PrintDlyTimes", DbType.Int64),
					new SQLiteParameter("@PrintShippingTimes", DbType.Int64),
					new SQLiteParameter("@PrintPickingTimes", DbType.Int64),
					new SQLiteParameter("@DlyTimes", DbType.Int64),
					new SQLiteParameter("@OrdersNum", DbType.Int64),
					new SQLiteParameter("@SellGoodsNum", DbType.Int64),
					new SQLiteParameter("@SellMoney", DbType.Double),
					new SQLiteParameter("@DownloadOrderTimes", DbType.Int64),
					new SQLiteParameter("@DownloadOrderCount", DbType.Int64),
					new SQLiteParameter("@Serial", DbType.Double)};
            // Values are assigned by index, so index i must line up with the i-th parameter
            // declared above and the i-th name in the column list.
            parameters[0].Value = model.ShopType;
            parameters[1].Value = model.ShopIdent;
            parameters[2].Value = model.PrintDlyTimes;
            parameters[3].Value = model.PrintShippingTimes;
            parameters[4].Value = model.PrintPickingTimes;
            parameters[5].Value = model.DlyTimes;
            parameters[6].Value = model.OrdersNum;
            parameters[7].Value = model.SellGoodsNum;
            parameters[8].Value = model.SellMoney;
            parameters[9].Value = model.DownloadOrderTimes;
            parameters[10].Value = model.DownloadOrderCount;
            parameters[11].Value = model.Serial;


            // Only the statement execution is inside the write lock; the SQL and parameters are
            // built before it is taken.
            using (DbAccess.GetSQLiteWriteLock_MainDB())
            {

                SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
            }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Garroren.Model.TdShopTempLogInfo model)
        {
            // Rewrites all twelve columns of the row identified by ShopType and ShopIdent; the key
            // columns are set to the same values they are matched on, so the key of a row never
            // changes here.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TdShopTempLog set ");
            strSql.Append("[ShopType]=@ShopType,");
            strSql.Append("[ShopIdent]=@ShopIdent,");
            strSql.Append("[PrintDlyTimes]=@PrintDlyTimes,");
            strSql.Append("[PrintShippingTimes]=@PrintShippingTimes,");
            strSql.Append("[PrintPickingTimes]=@PrintPickingTimes,");
            strSql.Append("[DlyTimes]=@DlyTimes,");
            strSql.Append("[OrdersNum]=@OrdersNum,");
            strSql.Append("[SellGoodsNum]=@SellGoodsNum,");
            strSql.Append("[SellMoney]=@SellMoney,");
            strSql.Append("[DownloadOrderTimes]=@DownloadOrderTimes,");
            strSql.Append("[DownloadOrderCount]=@DownloadOrderCount,");
            strSql.Append("[Serial]=@Serial");
            strSql.Append(" where [ShopType] = @ShopType and [ShopIdent] = @ShopIdent");
        // Fourteen entries: the first twelve fill the SET list and the last two repeat the key
        // values for the WHERE clause, and the Value assignments below follow this same order.
        SQLiteParameter[] parameters = {
					new SQLiteParameter("@ShopType", DbType.String,20),
					new SQLiteParameter("@ShopIdent", DbType.String,50),
					new SQLiteParameter("@PrintDlyTimes", DbType.Int64),
					new SQLiteParameter("@PrintShippingTimes", DbType.Int64),
					new SQLiteParameter("@PrintPickingTimes", DbType.Int64),
					new SQLiteParameter("@DlyTimes", DbType.Int64),
					new SQLiteParameter("@OrdersNum", DbType.Int64),
					new SQLiteParameter("@SellGoodsNum", DbType.Int64),
					new SQLiteParameter("@SellMoney", DbType.Double),
					new SQLiteParameter("@DownloadOrderTimes", DbType.Int64),
					new SQLiteParameter("@DownloadOrderCount", DbType.Int64),
					new SQLiteParameter("@Serial", DbType.Double),
					new SQLiteParameter("@ShopType", DbType.String),
					new SQLiteParameter("@ShopIdent", DbType.String)};
            parameters[0].Value = model.ShopType;
            parameters[1].Value = model.ShopIdent;
            parameters[2].Value = model.PrintDlyTimes;
            parameters[3].Value = model.PrintShippingTimes;
            parameters[4].Value = model.PrintPickingTimes;
            parameters[5].Value = model.DlyTimes;
            parameters[6].Value = model.OrdersNum;
            parameters[7].Value = model.SellGoodsNum;
            parameters[8].Value = model.SellMoney;
            parameters[9].Value = model.DownloadOrderTimes;
            parameters[10].Value = model.DownloadOrderCount;
            parameters[11].Value = model.Serial;
            parameters[12].Value = model.ShopType;
            parameters[13].Value = model.ShopIdent;

            using (DbAccess.GetSQLiteWriteLock_MainDB())
            {

                int rows = SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
                // False means no row had this key pair, so nothing was written and the caller
                // would need Add instead.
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
        public bool Delete()
        {
            // With an always-true condition and no parameters, this removes every row in the
            // table, not a single record.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("delete from TdShopTempLog ");
            strSql.Append(" where 1=1 ");
        SQLiteParameter[] parameters = {
				};

            using (DbAccess.GetSQLiteWriteLock_MainDB())
            {

                int rows = SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
                // Returns false when the table was already empty.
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
        public Garroren.Model.TdShopTempLogInfo GetBy(string shopType, string shopIdent)
        {
            // A's key columns are qualified because both tables have ShopType and ShopIdent; the
            // log counters come from A and the shop fields from B.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select A.[ShopType],A.[ShopIdent],PrintDlyTimes,PrintShippingTimes,PrintPickingTimes,DlyTimes,OrdersNum,SellGoodsNum,SellMoney,DownloadOrderTimes,DownloadOrderCount,[Serial], B.[LicId], B.[Token], B.[NodeId] FROM [TdShopTempLog] A INNER JOIN [TdShops] B ON A.[ShopType] = B.[ShopType] AND A.[ShopIdent] = B.[ShopIdent] ");
            strSql.Append(" where A.[ShopType]=@ShopType AND A.[ShopIdent]=@ShopIdent");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@ShopType", DbType.String),
                    new SQLiteParameter("@ShopIdent", DbType.String)
            };
            parameters[0].Value = shopType;
            parameters[1].Value = shopIdent;

            // Stays null when the pair has no log row, or has one but no matching TdShops row,
            // since the INNER JOIN drops unmatched log rows.
            Garroren.Model.TdShopTempLogInfo model = null;

            try
            {
                using (SQLiteDataReader reader = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters))
                {
                    // Only the first joined row is used.
                    if (reader.Read())
                    {
                        model = new Garroren.Model.TdShopTempLogInfo();
                        model.ShopType = SQLiteHelper.GetString(reader, "ShopType");
                        model.ShopIdent = SQLiteHelper.GetString(reader, "ShopIdent");
                        // Counters are read with GetInt and the money and serial values with
                        // GetDouble, matching the Int64 and Double parameter types used when
                        // writing.
                        model.PrintDlyTimes = SQLiteHelper.GetInt(reader, "PrintDlyTimes");
                        model.PrintShippingTimes = SQLiteHelper.GetInt(reader, "PrintShippingTimes");
                        model.PrintPickingTimes = SQLiteHelper.GetInt(reader, "PrintPickingTimes");
                        model.DlyTimes = SQLiteHelper.GetInt(reader, "DlyTimes");
                        model.OrdersNum = SQLiteHelper.GetInt(reader, "OrdersNum");
                        model.SellGoodsNum = SQLiteHelper.GetInt(reader, "SellGoodsNum");
                        model.SellMoney = SQLiteHelper.GetDouble(reader, "SellMoney");
                        model.DownloadOrderTimes = SQLiteHelper.GetInt(reader, "DownloadOrderTimes");
                        model.DownloadOrderCount = SQLiteHelper.GetInt(reader, "DownloadOrderCount");
                        // LicId, Token and NodeId come from the joined TdShops row, not from the
                        // log table.
                        model.LicId = SQLiteHelper.GetString(reader, "LicId");
                        model.Token = SQLiteHelper.GetString(reader, "Token");
                        model.NodeId = SQLiteHelper.GetString(reader, "NodeId");
                        model.Serial = SQLiteHelper.GetDouble(reader, "Serial");
                    }
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                // Logs the full exception text, then rethrows so the caller sees the failure
                // instead of a null result.
                Logger.Error(ex.ToString());
                throw ex;
            }

            return model;
        }

        /// <summary>
        /// 根据店铺类型得到一个对象实体
        /// </summary>
        public List<Garroren.Model.TdShopTempLogInfo> GetBy(string shopType)
        {
            // Returns an empty list when no shop of this type has both a log row and a TdShops
            // row.
            List<Garroren.Model.TdShopTempLogInfo> list = new List<TdShopTempLogInfo>();

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select A.[ShopType],A.[ShopIdent],PrintDlyTimes,PrintShippingTimes,PrintPickingTimes,DlyTimes,OrdersNum,SellGoodsNum,SellMoney,DownloadOrderTimes,DownloadOrderCount,[Serial], B.[LicId], B.[Token], B.[NodeId] FROM [TdShopTempLog] A INNER JOIN [TdShops] B ON A.[ShopType] = B.[ShopType] AND A.[ShopIdent] = B.[ShopIdent]");
            strSql.Append(" where A.[ShopType]=@ShopType");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@ShopType", DbType.String)
            };
            parameters[0].Value = shopType;

            Garroren.Model.TdShopTempLogInfo model = null;

            try
            {
                // Every joined row for the type is read; the query has no ORDER BY, so list order
                // is whatever SQLite returns.
                using (SQLiteDataReader reader = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters))
                {
                    while (reader.Read())
                    {
                        // A new object is created for each row, so list entries are separate even
                        // though the variable is reused across iterations.
                        model = new Garroren.Model.TdShopTempLogInfo();
                        model.ShopType = SQLiteHelper.GetString(reader, "ShopType");
                        model.ShopIdent = SQLiteHelper.GetString(reader, "ShopIdent");
                        model.PrintDlyTimes = SQLiteHelper.GetInt(reader, "PrintDlyTimes");
                        model.PrintShippingTimes = SQLiteHelper.GetInt(reader, "PrintShippingTimes");
                        model.PrintPickingTimes = SQLiteHelper.GetInt(reader, "PrintPickingTimes");
                        model.DlyTimes = SQLiteHelper.GetInt(reader, "DlyTimes");
                        model.OrdersNum = SQLiteHelper.GetInt(reader, "OrdersNum");
                        model.SellGoodsNum = SQLiteHelper.GetInt(reader, "SellGoodsNum");
                        model.SellMoney = SQLiteHelper.GetDouble(reader, "SellMoney");
                        model.DownloadOrderTimes = SQLiteHelper.GetInt(reader, "DownloadOrderTimes");
                        model.DownloadOrderCount = SQLiteHelper.GetInt(reader, "DownloadOrderCount");
                        model.LicId = SQLiteHelper.GetString(reader, "LicId");
                        model.Token = SQLiteHelper.GetString(reader, "Token");
                        model.NodeId = SQLiteHelper.GetString(reader, "NodeId");
                        model.Serial = SQLiteHelper.GetDouble(reader, "Serial");
                        list.Add(model);
                    }
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                // The partly filled list is dropped; the caller receives only the exception.
                Logger.Error(ex.ToString());
                throw ex;
            }

            return list;
        }

        /// <summary>
        /// Returns every log row that has a matching TdShops row, with the same column mapping and
        /// error handling as the GetBy overloads; log rows without a shop are left out.
        /// </summary>
        public List<Garroren.Model.TdShopTempLogInfo> GetAll()
        {
            List<Garroren.Model.TdShopTempLogInfo> list = new List<TdShopTempLogInfo>();

            StringBuilder strSql=new StringBuilder();
            strSql.Append("select A.[ShopType],A.[ShopIdent],PrintDlyTimes,PrintShippingTimes,PrintPickingTimes,DlyTimes,OrdersNum,SellGoodsNum,SellMoney,DownloadOrderTimes,DownloadOrderCount,[Serial], B.[LicId], B.[Token], B.[NodeId] FROM [TdShopTempLog] A INNER JOIN [TdShops] B ON A.[ShopType] = B.[ShopType] AND A.[ShopIdent] = B.[ShopIdent]");

            Garroren.Model.TdShopTempLogInfo model = null;
            try
            {
                // No parameters are passed because this query has no WHERE clause.
                using (SQLiteDataReader reader = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, strSql.ToString()))
                {
                    while (reader.Read())
                    {
                        model = new Garroren.Model.TdShopTempLogInfo();
                        model.ShopType = SQLiteHelper.GetString(reader, "ShopType");
                        model.ShopIdent = SQLiteHelper.GetString(reader, "ShopIdent");
                        model.PrintDlyTimes = SQLiteHelper.GetInt(reader, "PrintDlyTimes");
                        model.PrintShippingTimes = SQLiteHelper.GetInt(reader, "PrintShippingTimes");
                        model.PrintPickingTimes = SQLiteHelper.GetInt(reader, "PrintPickingTimes");
                        model.DlyTimes = SQLiteHelper.GetInt(reader, "DlyTimes");
                        model.OrdersNum = SQLiteHelper.GetInt(reader, "OrdersNum");
                        model.SellGoodsNum = SQLiteHelper.GetInt(reader, "SellGoodsNum");
                        model.SellMoney = SQLiteHelper.GetDouble(reader, "SellMoney");
                        model.DownloadOrderTimes = SQLiteHelper.GetInt(reader, "DownloadOrderTimes");
                        model.DownloadOrderCount = SQLiteHelper.GetInt(reader, "DownloadOrderCount");
                        model.LicId = SQLiteHelper.GetString(reader, "LicId");
                        model.Token = SQLiteHelper.GetString(reader, "Token");
                        model.NodeId = SQLiteHelper.GetString(reader, "NodeId");
                        model.Serial = SQLiteHelper.GetDouble(reader, "Serial");
                        list.Add(model);
                    }
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                // Rethrown after logging, so a read failure is never turned into an empty list.
                throw ex;
            }

            return list;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            // Reads the log table alone, so the result has no LicId, Token or NodeId columns and
            // includes rows without a TdShops entry; strWhere is raw SQL appended after WHERE.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select ShopType,ShopIdent,PrintDlyTimes,PrintShippingTimes,PrintPickingTimes,DlyTimes,OrdersNum,SellGoodsNum,SellMoney,DownloadOrderTimes,DownloadOrderCount,[Serial] ");
            strSql.Append(" FROM TdShopTempLog ");
            // An empty or whitespace filter returns all rows, and a null strWhere throws
            // NullReferenceException at Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // Returned as a DataSet, unlike the typed readers above, and without their logging of
            // failures.
            return SQLiteHelper.ExecuteDataset(DbAccess.TPPConnString, CommandType.Text, strSql.ToString());
        }

        #endregion  BasicMethod

    }
}
