/*
 * Stores daily statistics rows in the SaasStat table and counts buyers and unshipped trades from
 * the Trade and TradeHistory tables, all in the main SQLite database. A SaasStat row is keyed by
 * SaasStatId and also looked up by its Date text, stored as yyyy-MM-dd. SaasStatShop rows link to
 * it by SaasStatId, and SaasStatRule rows link to those by SaasStatShopId. GetList prunes stat
 * sets older than three months before reading stat rows together with their shop and rule rows,
 * and DeleteAfterSubmited removes every set not dated today. Writes take the main-database write
 * lock, and most methods log errors and return a fallback value instead of throwing.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SQLite;
using System.Reflection;
using log4net;
using Garroren.Utility;
using Garroren.Model;

namespace Garroren.DAL
{
	/// <summary>
	/// 数据访问类:SaasStat
	/// </summary>
	public class SaasStat
	{
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int SaasStatId)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select count(1) from SaasStat");
			strSql.Append(" where SaasStatId=@SaasStatId");
			SQLiteParameter[] parameters = {new SQLiteParameter("@SaasStatId", DbType.Int32)};
			parameters[0].Value = SaasStatId;

            try
            {
                return SQLiteHelper.Exists(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
            }catch(Exception err)
            {
                Logger.Error(err.ToString());
                return true; //程序异常，返回True,跳过记录范围，这样有腿按定时发送脚本修复数据。
            }
		}

        /// <summary>
        /// 判断某一天的记录是否存在
        /// </summary>
        /// <param name="dataDay">日期</param>
        /// <returns></returns>
        public bool Exists(string dataDay)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from SaasStat");
            // Date is compared as text, so dataDay must match the stored format exactly, such as
            // the zero-padded yyyy-MM-dd that the DateTime overload produces.
            strSql.Append(" where Date=@Date");
            SQLiteParameter[] parameters = { new SQLiteParameter("@Date", DbType.String) };
            parameters[0].Value = dataDay;
            try
            {
                return SQLiteHelper.Exists(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
            }
            catch (Exception err)
            {
                Logger.Error(err.ToString());
                return true; //程序异常，返回True,跳过记录范围，这样有腿按定时发送脚本修复数据。
            }
        }

        /// <summary>
        /// 判断某一天的记录是否存在
        /// </summary>
        /// <param name="dataDay">日期</param>
        /// <returns></returns>
        public bool Exists(DateTime dataDay)
        {
            // The time of day is dropped, so any moment within a day finds that day's row.
            return this.Exists(dataDay.ToString("yyyy-MM-dd"));
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
        public long Add(SaasStatInfo model)
		{
            // Any failure, including one while building the command, is logged and becomes the -1
            // return below, so callers must check for -1 rather than catch an exception.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into SaasStat(");
                strSql.Append("Date,BindingShopNum,ShopexID,Mobile)");
                strSql.Append(" values (");
                strSql.Append("@Date,@BindingShopNum,@ShopexID,@Mobile)");
                // The insert and SELECT LAST_INSERT_ROWID() go out as one command on one
                // connection, so the scalar is the id SQLite assigned to this new row. The whole
                // command runs while the write lock is held.
                strSql.Append(";select LAST_INSERT_ROWID()");
                SQLiteParameter[] parameters = {
					new SQLiteParameter("@Date", DbType.String),
					new SQLiteParameter("@BindingShopNum", DbType.Int64),
					new SQLiteParameter("@ShopexID", DbType.String),
					new SQLiteParameter("@Mobile", DbType.String)};
                int i = 0;
                parameters[i++].Value = model.Date;
                parameters[i++].Value = model.BindingShopNum;
                parameters[i++].Value = model.ShopexID;
                parameters[i++].Value = model.Mobile;

                using (SQLiteWriteLock writeLock = DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    object obj = SQLiteHelper.ExecuteScalar(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
                    // Convert.ToInt64 turns the scalar into the new SaasStatId.
                    return Convert.ToInt64(obj);
                }
            }
            catch (Exception err)
            {
                Logger.Error(err.ToString());
            }
            return -1;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(SaasStatInfo model)
		{
            // Overwrites every column of the row with model.SaasStatId. Errors are logged and
            // swallowed, and a missing id changes nothing, so the caller gets no sign of either
            // case.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update SaasStat set ");
            strSql.Append("Date=@Date,");
            strSql.Append("BindingShopNum=@BindingShopNum,");
            strSql.Append("ShopexID=@ShopexID,");
            strSql.Append("Mobile=@Mobile");
            strSql.Append(" where SaasStatId=@SaasStatId");
            SQLiteParameter[] parameters = {
				new SQLiteParameter("@Date", DbType.String),
				new SQLiteParameter("@BindingShopNum", DbType.Int64),
				new SQLiteParameter("@ShopexID", DbType.String),
				new SQLiteParameter("@Mobile", DbType.String),
				new SQLiteParameter("@SaasStatId", DbType.Int64)};
            int i = 0;
            parameters[i++].Value = model.Date;
            parameters[i++].Value = model.BindingShopNum;
            parameters[i++].Value = model.ShopexID;
            parameters[i++].Value = model.Mobile;
            parameters[i++].Value = model.SaasStatId;

            try
            {
                using (SQLiteWriteLock writeLock = DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
                }
            }
            catch (Exception err)
            {
                Logger.Error(err.ToString());
            }
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(long SaasStatId)
		{
			
			// Returns true only when a row was actually removed; a missing id and any error both
			// yield false.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from SaasStat ");
			strSql.Append(" where SaasStatId=@SaasStatId");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@SaasStatId", DbType.Int64)			};
			parameters[0].Value = SaasStatId;

            try
            {
                using (SQLiteWriteLock writeLock = DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    int rows = SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
                    if (rows > 0)
                        return true;
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception err)
            {
                Logger.Error(err.ToString());
                return false;
            }
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string SaasStatIdlist )
		{
            try
            {
                using (SQLiteWriteLock writeLock = DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    // The list is split on commas, and each piece is trimmed and parsed as a long,
                    // so "3, 7,12" becomes "in (3,7,12)". The SQL text is rebuilt from these
                    // parsed numbers. An empty or non-numeric piece throws FormatException, which
                    // the catch turns into false with nothing deleted.
                    long[] ids = Array.ConvertAll(SaasStatIdlist.Split(','), s => long.Parse(s.Trim()));
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("delete from SaasStat ");
                    strSql.Append(" where SaasStatId in (" + string.Join(",", ids) + ")  ");
                    int rows = SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, strSql.ToString());
                    if (rows > 0)
                        return true;
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception err)
            {
                Logger.Error(err.ToString());
                return false;
            }
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public SaasStatInfo GetModel(string strDate)
		{
			// Finds the row by its Date text. If several rows share a date, only the first one
			// returned is converted, and null means either no row or a logged error.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select SaasStatId,Date,BindingShopNum,ShopexID,Mobile from SaasStat ");
			strSql.Append(" where Date=@Date");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@Date", DbType.String)			};
			parameters[0].Value = strDate;

			SaasStatInfo model=new SaasStatInfo();
            try
            {
			    DataSet ds=SQLiteHelper.ExecuteDataset(DbAccess.TPPConnString,CommandType.Text,strSql.ToString(),parameters);
                if(ds.Tables[0].Rows.Count>0)
                {
                    return DataRowToModel(ds.Tables[0].Rows[0]);
                }
                else
                {
                    return null;
                }
			}
            catch(Exception err)
            {
                Logger.Error(err.ToString());
                return null;
            }
		}
        /// <summary>
        /// The same lookup by primary key; null covers both a missing id and a failed query.
        /// </summary>
        public SaasStatInfo GetModel(int SaasStatId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select SaasStatId,Date,BindingShopNum,ShopexID,Mobile from SaasStat ");
            strSql.Append(" where SaasStatId=@SaasStatId");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@SaasStatId", DbType.Int64)			};
            parameters[0].Value = SaasStatId;

            SaasStatInfo model = new SaasStatInfo();
            try
            {
                DataSet ds = SQLiteHelper.ExecuteDataset(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return DataRowToModel(ds.Tables[0].Rows[0]);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception err)
            {
                Logger.Error(err.ToString());
                return null;
            }
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public SaasStatInfo DataRowToModel(DataRow row)
		{
			// A null row yields a default model rather than null. Otherwise each column is read
			// through the SQLiteHelper row accessors, with SaasStatId read as a 64-bit value.
			SaasStatInfo model=new SaasStatInfo();
			if (row != null)
			{
				model.SaasStatId=SQLiteHelper.GetInt64(row,"SaasStatId");
				model.Date=SQLiteHelper.GetString(row,"Date");
				model.BindingShopNum=SQLiteHelper.GetInt( row,"BindingShopNum");
				model.ShopexID=SQLiteHelper.GetString(row,"ShopexID");
				model.Mobile=SQLiteHelper.GetString(row,"Mobile");
			}
			return model;
		}

        /// <summary>
        /// 删除发送成功的记录
        /// </summary>
        public void DeleteAfterSubmited()
        {
            // Removes every stat set whose date is not today, with no other condition on the rows;
            // failures are logged and ignored.
            try
            {
                //删除统计店铺规则数据
                string sql = @"DELETE FROM [SaasStatRule] WHERE [SaasStatShopId] IN (SELECT [SaasStatShopId] FROM SaasStatShop WHERE [SaasStatId] IN (SELECT [SaasStatId] FROM SaasStat WHERE [Date] <> '{0}'));
DELETE FROM SaasStatShop WHERE [SaasStatId] IN (SELECT [SaasStatId] FROM SaasStat WHERE [Date] <> '{0}');
DELETE FROM SaasStat WHERE [Date] <> '{0}';";
                // The three statements run as one command. Rules are removed first and the stat
                // rows last because the child deletes find their rows through SaasStat, so
                // deleting SaasStat earlier would leave its shop and rule rows unmatched.
                using (DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    // Today's date in yyyy-MM-dd form fills each {0}; since Date is text, the <>
                    // test is an exact string comparison.
                    SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, string.Format(sql, DateTime.Today.ToString("yyyy-MM-dd")));
                }
            }
            catch (Exception err)
            {
                Logger.Error(err.ToString());
            }
        }

        #endregion  BasicMethod
		#region  ExtensionMethod
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            //清理历史数据
            try
            {
                //删除统计店铺规则数据
                string sql = @"DELETE FROM [SaasStatRule] WHERE [SaasStatShopId] IN (SELECT [SaasStatShopId] FROM SaasStatShop WHERE [SaasStatId] IN (SELECT [SaasStatId] FROM SaasStat WHERE [Date] < '{0}'));
DELETE FROM SaasStatShop WHERE [SaasStatId] IN (SELECT [SaasStatId] FROM SaasStat WHERE [Date] < '{0}');
DELETE FROM SaasStat WHERE [Date] < '{0}';";
                // Pruning runs on every GetList call before the read. A failure here is logged and
                // does not stop the read below.
                using (DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    // The cutoff is today moved back three calendar months. Zero-padded yyyy-MM-dd
                    // text sorts in date order, so the < comparison removes a set dated one day
                    // before the cutoff and keeps one dated on the cutoff day.
                    SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, string.Format(sql, DateTime.Today.AddMonths(-3).ToString("yyyy-MM-dd")));
                }
            }
            catch (Exception err)
            {
                Logger.Error(err.ToString());
            }            

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select SaasStatId,Date,BindingShopNum,ShopexID,Mobile ");
            strSql.Append(" FROM SaasStat ");
            // strWhere must not be null, because Trim runs outside any try; empty or whitespace
            // text means no filter.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }

            try
            {
                // The result carries three tables named SaasStat, SaasStatShop and SaasStatRule.
                // The same strWhere filters SaasStat in each query, so the shop and rule tables
                // hold only children of the selected stat rows.
                DataSet dsSaasStat = new DataSet();
                DataTable dtSaasStat = SQLiteHelper.ExecuteDataTable(DbAccess.TPPConnString, CommandType.Text, strSql.ToString());
                dtSaasStat.TableName = "SaasStat";
                // A copy is added, so the result does not depend on whether the returned table
                // already belongs to another DataSet, which Tables.Add would reject.
                dsSaasStat.Tables.Add(dtSaasStat.Copy());

                strSql = new StringBuilder();
                // SELECT * returns every column, so the shape of the shop and rule tables follows
                // the database schema rather than a fixed column list.
                strSql.Append(" SELECT * FROM SaasStatShop WHERE [SaasStatId] IN ( ");
                strSql.Append(" select [SaasStatId] FROM SaasStat ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                strSql.Append(")");
                DataTable dtSaasStatShop = SQLiteHelper.ExecuteDataTable(DbAccess.TPPConnString, CommandType.Text, strSql.ToString());
                dtSaasStatShop.TableName = "SaasStatShop";
                dsSaasStat.Tables.Add(dtSaasStatShop.Copy());

                strSql = new StringBuilder();
                strSql.Append(" SELECT * FROM SaasStatRule WHERE [SaasStatShopId] IN ( ");
                strSql.Append(" SELECT [SaasStatShopId] FROM SaasStatShop WHERE [SaasStatId] IN ( ");
                strSql.Append(" select [SaasStatId] FROM SaasStat ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                strSql.Append("))");
                DataTable dtSaasStatRule = SQLiteHelper.ExecuteDataTable(DbAccess.TPPConnString, CommandType.Text, strSql.ToString());
                dtSaasStatRule.TableName = "SaasStatRule";
                dsSaasStat.Tables.Add(dtSaasStatRule.Copy());

                return dsSaasStat;
            }
            catch (Exception err)
            {
                Logger.Error(err.ToString());
                // Any failure in the three reads discards the partial DataSet and returns null.
                return null;
            }            
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM SaasStat ");
            // A null strWhere throws before the try. A failed query returns 0, which callers
            // cannot tell apart from a filter that matches nothing.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where "+strWhere);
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
                    return Convert.ToInt32(obj);
                }
            }
            catch (Exception err)
            {
                Logger.Error(err.ToString());
                return 0;
            }
        }

        /// <summary>
        /// 获取会员数
        /// </summary>
        public long GetMemberCount(string shopType, string shopIdent)
        {
            // Adds the distinct-buyer count from Trade to the one from TradeHistory for one shop.
            // A buyer in both tables is counted once in each, so 3 buyers in Trade and 2 in
            // TradeHistory with one buyer shared give 5.
            long memberCount = 0L;
            SQLiteParameter[] parameters =
            {
                new SQLiteParameter("@ShopType", DbType.String),
                new SQLiteParameter("@ShopIdent", DbType.String)
            };
            parameters[0].Value = shopType;
            parameters[1].Value = shopIdent;

            try
            {

                //统计有效交易会员数
                string sql = "SELECT COUNT(DISTINCT [BuyerIdent]) FROM [Trade] WHERE [ShopType]=@ShopType AND [ShopIdent]=@ShopIdent";
                object obj = SQLiteHelper.ExecuteScalar(DbAccess.TPPConnString, CommandType.Text, sql, parameters);
                if (obj != null)
                {
                    // Each count passes through Convert.ToInt32 before it is added to the long
                    // total.
                    memberCount += Convert.ToInt32(obj);
                }

                sql = "SELECT COUNT(DISTINCT [BuyerIdent]) FROM [TradeHistory] WHERE [ShopType]=@ShopType AND [ShopIdent]=@ShopIdent";
                obj = SQLiteHelper.ExecuteScalar(DbAccess.TPPConnString, CommandType.Text, sql, parameters);
                if (obj != null)
                {
                    memberCount += Convert.ToInt32(obj);
                }
            }
            catch (Exception err)
            {
                Logger.Error(err.ToString());
                // Any failure resets the total to 0, even when the first count had already
                // succeeded.
                memberCount = 0L;
            }
            return memberCount;
        }

        /// <summary>
        /// 获取会员数
        /// </summary>
        public long GetMemberCount()
        {
            // Counts across all shops. Trade is limited to Source=0, while TradeHistory is counted
            // without that filter, and the two distinct counts are summed as in the overload
            // above.
            long memberCount = 0L;
           
            try
            {

                //统计有效交易会员数
                string sql = "SELECT COUNT(DISTINCT [BuyerIdent]) FROM [Trade] WHERE [Source]=0";
                object obj = SQLiteHelper.ExecuteScalar(DbAccess.TPPConnString, CommandType.Text, sql);
                if (obj != null)
                {
                    memberCount += Convert.ToInt32(obj);
                }

                sql = "SELECT COUNT(DISTINCT [BuyerIdent]) FROM [TradeHistory]";
                obj = SQLiteHelper.ExecuteScalar(DbAccess.TPPConnString, CommandType.Text, sql);
                if (obj != null)
                {
                    memberCount += Convert.ToInt32(obj);
                }
            }
            catch (Exception err)
            {
                Logger.Error(err.ToString());
                memberCount = 0L;
            }
            return memberCount;
        }

        /// <summary>
        /// 获取待发货交易数
        /// </summary>
        /// <returns></returns>
        public long GetNoSendTradesCount()
        {
            // Counts visible Trade rows with Source=0 whose State is one of the six listed values;
            // a failed query is logged and reported as 0.
            long noSendTradesCount = 0L;

            try
            {
                //统计待发货交易数
                string sql = "SELECT COUNT([TradeId]) FROM [Trade] WHERE [Visible] = 1 AND [Source]=0 AND [State] IN ('WAIT_BUYER_PAY','TRADE_NO_CREATE_PAY','WAIT_SELLER_SEND_GOODS','DS_WAIT_BUYER_PAY','DS_WAIT_SELLER_DELIVERY','STATE_COD_WAIT_SHIP')";
                object obj = SQLiteHelper.ExecuteScalar(DbAccess.TPPConnString, CommandType.Text, sql);
                if (obj != null)
                {
                    noSendTradesCount += Convert.ToInt32(obj);
                }
            }
            catch (Exception err)
            {
                Logger.Error(err.ToString());
                noSendTradesCount = 0L;
            }
            return noSendTradesCount;
        }
        #endregion  ExtensionMethod
    }
}
