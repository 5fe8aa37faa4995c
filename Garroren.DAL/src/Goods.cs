/*
 * Reads and writes rows of the Goods table in the main SQLite database, using
 * DbAccess.TPPConnString and the SQLiteHelper calls. A row is found either by its numeric ID or by
 * the ShopType, ShopIdent and ItemCode triple. Methods that open their own connection to write
 * hold the lock from DbAccess.GetSQLiteWriteLock_MainDB for the whole write, while reads take no
 * lock. Overloads that accept a SQLiteTransaction run inside the caller's transaction and leave
 * both locking and commit to the caller. The short-name methods copy a goods ShortName into the
 * ItemName of matching Order rows, and the methods that catch exceptions log only the message and
 * return false.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using Garroren.Utility;
using System.Data.SQLite;
using Garroren.Model;

namespace Garroren.DAL
{
	/// <summary>
	/// 数据访问类:Goods
	/// </summary>
	public class Goods
	{
		/// <summary>
		/// One log4net logger for the declaring class; the catch blocks below write only the
		/// exception's Message to it, so the stack trace is not logged.
		/// </summary>
		private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		public Goods()
		{}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int ID)
		{
			// Builds a count query on ID and returns SQLiteHelper.Exists's bool unchanged. It runs
			// on a fresh connection from the connection string without the write lock, so it can
			// run at the same time as a locked write.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Goods");
			strSql.Append(" where ID=@ID");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@ID", DbType.Int64,4)			};
			parameters[0].Value = ID;

            return SQLiteHelper.Exists(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(),parameters);
		}

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string shopType, string shopIdent, string itemCode)
        {
            // All three columns must match for a row to count. A Goods row with the same ItemCode
            // under a different ShopType or ShopIdent does not make this return true.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Goods");
            strSql.Append(" where ShopType=@ShopType AND ShopIdent=@ShopIdent AND ItemCode=@ItemCode");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@ShopType", DbType.String,30),			
					new SQLiteParameter("@ShopIdent", DbType.String,255),			
					new SQLiteParameter("@ItemCode", DbType.String,50)			};
            parameters[0].Value = shopType;
            parameters[1].Value = shopIdent;
            parameters[2].Value = itemCode;

            return SQLiteHelper.Exists(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
        }

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string itemcode, SQLiteTransaction trns)
		{
			// Unlike the triple-key overload, this matches ItemCode alone across every shop. It
			// runs on the caller's transaction, so it sees rows that transaction has inserted but
			// not yet committed.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Goods");
			strSql.Append(" where ItemCode=@ItemCode");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@ItemCode", DbType.String,50)			};
			parameters[0].Value = itemcode;

            return SQLiteHelper.Exists(trns, CommandType.Text, strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(Garroren.Model.GoodsInfo model)
		{
			// ID is left out of the insert column list, so the caller's model.ID is not written.
			// The column list, the VALUES placeholders and the parameter array must stay in the
			// same order because the values below are set by array index.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Goods(");
			strSql.Append("ShopType,ShopIdent,ItemCode,SellCode,StockCode,OriginalName,ShortName,PicUrl,State)");
			strSql.Append(" values (");
			strSql.Append("@ShopType,@ShopIdent,@ItemCode,@SellCode,@StockCode,@OriginalName,@ShortName,@PicUrl,@State)");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@ShopType", DbType.String,30),
					new SQLiteParameter("@ShopIdent", DbType.String,255),
					new SQLiteParameter("@ItemCode", DbType.String,50),
					new SQLiteParameter("@SellCode", DbType.String,50),
					new SQLiteParameter("@StockCode", DbType.String,50),
					new SQLiteParameter("@OriginalName", DbType.String),
					new SQLiteParameter("@ShortName", DbType.String,255),
					new SQLiteParameter("@PicUrl", DbType.String,255),
					new SQLiteParameter("@State", DbType.Int64,4)};
			// Index n here is the n-th entry of the array above; for example, index 5 is
			// @OriginalName, the only text parameter declared without a size.
			parameters[0].Value = model.ShopType;
			parameters[1].Value = model.ShopIdent;
			parameters[2].Value = model.ItemCode;
			parameters[3].Value = model.SellCode;
			parameters[4].Value = model.StockCode;
			parameters[5].Value = model.OriginalName;
			parameters[6].Value = model.ShortName;
			parameters[7].Value = model.PicUrl;
			parameters[8].Value = model.State;

			// The lock object is disposed at the end of the using block, which releases the lock
			// even when ExecuteNonQuery throws. The affected-row count is discarded, so Add gives
			// no sign of success other than not throwing.
			using (DbAccess.GetSQLiteWriteLock_MainDB())
			{
               SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
			}
		}

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(Garroren.Model.GoodsInfo model, SQLiteTransaction trans)
        {
            // Same insert as the overload above, but it takes no write lock and does not commit;
            // the row only becomes permanent when the caller commits trans.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Goods(");
            strSql.Append("ShopType,ShopIdent,ItemCode,SellCode,StockCode,OriginalName,ShortName,PicUrl,State)");
            strSql.Append(" values (");
            strSql.Append("@ShopType,@ShopIdent,@ItemCode,@SellCode,@StockCode,@OriginalName,@ShortName,@PicUrl,@State)");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@ShopType", DbType.String,30),
					new SQLiteParameter("@ShopIdent", DbType.String,255),
					new SQLiteParameter("@ItemCode", DbType.String,50),
					new SQLiteParameter("@SellCode", DbType.String,50),
					new SQLiteParameter("@StockCode", DbType.String,50),
					new SQLiteParameter("@OriginalName", DbType.String),
					new SQLiteParameter("@ShortName", DbType.String,255),
					new SQLiteParameter("@PicUrl", DbType.String,255),
					new SQLiteParameter("@State", DbType.Int64,4)};
            parameters[0].Value = model.ShopType;
            parameters[1].Value = model.ShopIdent;
            parameters[2].Value = model.ItemCode;
            parameters[3].Value = model.SellCode;
            parameters[4].Value = model.StockCode;
            parameters[5].Value = model.OriginalName;
            parameters[6].Value = model.ShortName;
            parameters[7].Value = model.PicUrl;
            parameters[8].Value = model.State;

            // Runs on trans's connection; an exception propagates to the caller, who owns the
            // rollback.
            SQLiteHelper.ExecuteNonQuery(trans, CommandType.Text, strSql.ToString(), parameters);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Garroren.Model.GoodsInfo model)
		{
			// The WHERE uses the same ItemCode and ShopType values that the SET writes, so this
			// can never move a row to another ItemCode or ShopType. It rewrites every row with
			// that pair, whatever its ID or ShopIdent.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Goods set ");
			strSql.Append("ShopType=@ShopType,");
			strSql.Append("ShopIdent=@ShopIdent,");
			strSql.Append("ItemCode=@ItemCode,");
			strSql.Append("SellCode=@SellCode,");
			strSql.Append("StockCode=@StockCode,");
			strSql.Append("OriginalName=@OriginalName,");
			strSql.Append("ShortName=@ShortName,");
			strSql.Append("PicUrl=@PicUrl,");
			strSql.Append("State=@State");
            // The trailing space after @ShopType is harmless; ShopIdent is not part of the match.
            strSql.Append(" where ItemCode=@ItemCode and ShopType=@ShopType ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@ShopType", DbType.String,30),
					new SQLiteParameter("@ShopIdent", DbType.String,255),
					new SQLiteParameter("@ItemCode", DbType.String,50),
					new SQLiteParameter("@SellCode", DbType.String,50),
					new SQLiteParameter("@StockCode", DbType.String,50),
					new SQLiteParameter("@OriginalName", DbType.String),
					new SQLiteParameter("@ShortName", DbType.String,255),
					new SQLiteParameter("@PicUrl", DbType.String,255),
					new SQLiteParameter("@State", DbType.Int64,4),
                    new SQLiteParameter("@ItemCode", DbType.String,50),
                    new SQLiteParameter("@ShopType", DbType.String,50)};
			// Indexes 9 and 10 repeat the names @ItemCode and @ShopType with the same model values
			// as indexes 2 and 0. Whichever copy gets bound, the SET and WHERE values are the
			// same.
			parameters[0].Value = model.ShopType;
			parameters[1].Value = model.ShopIdent;
			parameters[2].Value = model.ItemCode;
			parameters[3].Value = model.SellCode;
			parameters[4].Value = model.StockCode;
			parameters[5].Value = model.OriginalName;
			parameters[6].Value = model.ShortName;
			parameters[7].Value = model.PicUrl;
			parameters[8].Value = model.State;
            parameters[9].Value = model.ItemCode;
            parameters[10].Value = model.ShopType;

			using (DbAccess.GetSQLiteWriteLock_MainDB())
			{
                // Any positive count gives true. Zero means no row had this ItemCode and ShopType
                // pair, and nothing is inserted in that case.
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

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Garroren.Model.GoodsInfo model,SQLiteTransaction trans)
        {
            // Transaction overload of the same update. It takes no lock and does not commit, so a
            // true result only counts once the caller commits.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Goods set ");
            strSql.Append("ShopType=@ShopType,");
            strSql.Append("ShopIdent=@ShopIdent,");
            strSql.Append("ItemCode=@ItemCode,");
            strSql.Append("SellCode=@SellCode,");
            strSql.Append("StockCode=@StockCode,");
            strSql.Append("OriginalName=@OriginalName,");
            strSql.Append("ShortName=@ShortName,");
            strSql.Append("PicUrl=@PicUrl,");
            strSql.Append("State=@State");
            strSql.Append(" where ItemCode=@ItemCode and ShopType=@ShopType ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@ShopType", DbType.String,30),
					new SQLiteParameter("@ShopIdent", DbType.String,255),
					new SQLiteParameter("@ItemCode", DbType.String,50),
					new SQLiteParameter("@SellCode", DbType.String,50),
					new SQLiteParameter("@StockCode", DbType.String,50),
					new SQLiteParameter("@OriginalName", DbType.String),
					new SQLiteParameter("@ShortName", DbType.String,255),
					new SQLiteParameter("@PicUrl", DbType.String,255),
					new SQLiteParameter("@State", DbType.Int64,4),
                    new SQLiteParameter("@ItemCode", DbType.String,50),
                    new SQLiteParameter("@ShopType", DbType.String,50)};
            parameters[0].Value = model.ShopType;
            parameters[1].Value = model.ShopIdent;
            parameters[2].Value = model.ItemCode;
            parameters[3].Value = model.SellCode;
            parameters[4].Value = model.StockCode;
            parameters[5].Value = model.OriginalName;
            parameters[6].Value = model.ShortName;
            parameters[7].Value = model.PicUrl;
            parameters[8].Value = model.State;
            parameters[9].Value = model.ItemCode;
            parameters[10].Value = model.ShopType;


            // The row count is as seen inside the caller's uncommitted transaction.
            int rows = SQLiteHelper.ExecuteNonQuery(trans, CommandType.Text, strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int ID)
		{
			
			// Deletes by primary key under the write lock; returns false when no row has that ID.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Goods ");
			strSql.Append(" where ID=@ID");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@ID", DbType.Int64,4)			};
			parameters[0].Value = ID;

			using (DbAccess.GetSQLiteWriteLock_MainDB())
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

         /// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string IDlist )
		{
			// Turns a comma-separated ID string into one bound parameter per number. Parts that do
			// not parse as a long are skipped without error.
			List<string> idNames = new List<string>();
			List<SQLiteParameter> idParameters = new List<SQLiteParameter>();
			foreach (string part in (IDlist ?? "").Split(','))
			{
				long id;
				if (long.TryParse(part.Trim(), out id))
				{
					// Names come from the running parameter count, not from the position in the
					// input. For example, "3, x,7" yields @ID0=3 and @ID1=7, since "x" is skipped.
					string name = "@ID" + idParameters.Count;
					SQLiteParameter parameter = new SQLiteParameter(name, DbType.Int64);
					parameter.Value = id;
					idNames.Add(name);
					idParameters.Add(parameter);
				}
			}
			// A null, empty or fully unparsable list returns false before the database is touched
			// or the lock is taken.
			if (idParameters.Count == 0)
			{
				return false;
			}
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Goods ");
			// Only the generated parameter names go into the SQL text, giving for the example
			// above "where ID in (@ID0,@ID1)".
			strSql.Append(" where ID in ("+string.Join(",", idNames) + ")  ");
            using (DbAccess.GetSQLiteWriteLock_MainDB())
			{
                // True if at least one of the listed IDs existed; IDs with no row are ignored.
                int rows = SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), idParameters.ToArray());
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
        /// 批量删除商品
        /// </summary>
        /// <param name="goods"></param>
        /// <returns></returns>
        public bool Delete(List<GoodsInfo> goods)
        {
            // Deletes by each model's ID on one connection, committing every 500 rows so that no
            // transaction grows without limit.
            int BatchCommit = 500;
            try
            {
                SQLiteTransaction trans = null;
                using (var cmdMutex = DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    using (SQLiteConnection conn = new SQLiteConnection(DbAccess.TPPConnString))
                    {
                        conn.Open();
                        // With 1200 goods: i=0 begins the first transaction, i=500 commits rows
                        // 0–499 and begins the next, i=1000 commits rows 500–999, and the final
                        // Commit after the loop covers rows 1000–1199. The commit check must come
                        // before the begin check, or the open batch would be replaced before it
                        // was committed.
                        for (int i = 0; i < goods.Count; i++)
                        {
                            //提交当前事务
                            if (i > 0 && i % BatchCommit == 0)
                            {
                                trans.Commit();
                            }
                            //开启新一轮事务处理
                            if (i % BatchCommit == 0)
                            {
                                trans = conn.BeginTransaction();
                            }
                            //执行当前行
                            string sql = "Delete from Goods where [ID] = " + goods[i].ID;
                            // Only goods[i].ID is used, so the other fields of each model do not
                            // matter; an ID with no row is not an error.
                            SQLiteHelper.ExecuteNonQuery(trans, CommandType.Text, sql);

                        }
                        // With an empty list no transaction is ever begun, trans is still null
                        // here, and the resulting exception is caught below and returned as false.
                        trans.Commit();
                    }
                }
                // True means no exception was thrown; it does not report how many rows were
                // deleted.
                return true;
            }
            catch (Exception ex)
            {
                // After a failure, batches already committed stay deleted, and the batch in
                // progress is never committed.
                Logger.Error(ex.Message);
                return false;
            }
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Garroren.Model.GoodsInfo GetModel(int ID)
		{
			
			// Reads one row by ID without taking the write lock; the model is filled from the
			// first row of the first table of the DataSet.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,ShopType,ShopIdent,ItemCode,SellCode,StockCode,OriginalName,ShortName,PicUrl,State from Goods ");
			strSql.Append(" where ID=@ID");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@ID", DbType.Int64,4)			};
			parameters[0].Value = ID;

			Garroren.Model.GoodsInfo model=new Garroren.Model.GoodsInfo();
            DataSet ds = SQLiteHelper.ExecuteDataset(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);

			if(ds.Tables[0].Rows.Count>0)
			{
                // A SQL NULL comes back as DBNull, whose ToString() is "". This check therefore
                // leaves NULL or empty columns at the model's defaults instead of writing them.
                if (ds.Tables[0].Rows[0]["ID"] != null && ds.Tables[0].Rows[0]["ID"].ToString() != "")
				{
                    // ID and State go through int.Parse, so a stored value outside the int range
                    // or not numeric throws to the caller.
                    model.ID = int.Parse(ds.Tables[0].Rows[0]["ID"].ToString());
				}
                if (ds.Tables[0].Rows[0]["ShopType"] != null && ds.Tables[0].Rows[0]["ShopType"].ToString() != "")
				{
                    model.ShopType = ds.Tables[0].Rows[0]["ShopType"].ToString();
				}
                if (ds.Tables[0].Rows[0]["ShopIdent"] != null && ds.Tables[0].Rows[0]["ShopIdent"].ToString() != "")
				{
                    model.ShopIdent = ds.Tables[0].Rows[0]["ShopIdent"].ToString();
				}
                if (ds.Tables[0].Rows[0]["ItemCode"] != null && ds.Tables[0].Rows[0]["ItemCode"].ToString() != "")
				{
                    model.ItemCode = ds.Tables[0].Rows[0]["ItemCode"].ToString();
				}
                if (ds.Tables[0].Rows[0]["SellCode"] != null && ds.Tables[0].Rows[0]["SellCode"].ToString() != "")
				{
                    model.SellCode = ds.Tables[0].Rows[0]["SellCode"].ToString();
				}
                if (ds.Tables[0].Rows[0]["StockCode"] != null && ds.Tables[0].Rows[0]["StockCode"].ToString() != "")
				{
                    model.StockCode = ds.Tables[0].Rows[0]["StockCode"].ToString();
				}
                if (ds.Tables[0].Rows[0]["OriginalName"] != null && ds.Tables[0].Rows[0]["OriginalName"].ToString() != "")
				{
                    model.OriginalName = ds.Tables[0].Rows[0]["OriginalName"].ToString();
				}
                if (ds.Tables[0].Rows[0]["ShortName"] != null && ds.Tables[0].Rows[0]["ShortName"].ToString() != "")
				{
                    model.ShortName = ds.Tables[0].Rows[0]["ShortName"].ToString();
				}
                if (ds.Tables[0].Rows[0]["PicUrl"] != null && ds.Tables[0].Rows[0]["PicUrl"].ToString() != "")
				{
                    model.PicUrl = ds.Tables[0].Rows[0]["PicUrl"].ToString();
				}
                if (ds.Tables[0].Rows[0]["State"] != null && ds.Tables[0].Rows[0]["State"].ToString() != "")
				{
                    model.State = int.Parse(ds.Tables[0].Rows[0]["State"].ToString());
				}
				return model;
			}
			else
			{
				// No match yields null, not an empty model; callers must check for it.
				return null;
			}
		}

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Garroren.Model.GoodsInfo GetModel(string shopType, string shopIdent, string itemCode)
        {

            // Same mapping as GetModel(int), but selected by the triple key; every one of the
            // three values must match.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,ShopType,ShopIdent,ItemCode,SellCode,StockCode,OriginalName,ShortName,PicUrl,State from Goods ");
            strSql.Append(" where ShopType=@ShopType AND ShopIdent=@ShopIdent AND ItemCode=@ItemCode");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@ShopType", DbType.String,30),			
					new SQLiteParameter("@ShopIdent", DbType.String,255),			
					new SQLiteParameter("@ItemCode", DbType.String,50)			};
            parameters[0].Value = shopType;
            parameters[1].Value = shopIdent;
            parameters[2].Value = itemCode;

            Garroren.Model.GoodsInfo model = new Garroren.Model.GoodsInfo();
            DataSet ds = SQLiteHelper.ExecuteDataset(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);

            // If more than one row carries this triple, only the first row returned is mapped.
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0]["ID"] != null && ds.Tables[0].Rows[0]["ID"].ToString() != "")
                {
                    model.ID = int.Parse(ds.Tables[0].Rows[0]["ID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["ShopType"] != null && ds.Tables[0].Rows[0]["ShopType"].ToString() != "")
                {
                    model.ShopType = ds.Tables[0].Rows[0]["ShopType"].ToString();
                }
                if (ds.Tables[0].Rows[0]["ShopIdent"] != null && ds.Tables[0].Rows[0]["ShopIdent"].ToString() != "")
                {
                    model.ShopIdent = ds.Tables[0].Rows[0]["ShopIdent"].ToString();
                }
                if (ds.Tables[0].Rows[0]["ItemCode"] != null && ds.Tables[0].Rows[0]["ItemCode"].ToString() != "")
                {
                    model.ItemCode = ds.Tables[0].Rows[0]["ItemCode"].ToString();
                }
                if (ds.Tables[0].Rows[0]["SellCode"] != null && ds.Tables[0].Rows[0]["SellCode"].ToString() != "")
                {
                    model.SellCode = ds.Tables[0].Rows[0]["SellCode"].ToString();
                }
                if (ds.Tables[0].Rows[0]["StockCode"] != null && ds.Tables[0].Rows[0]["StockCode"].ToString() != "")
                {
                    model.StockCode = ds.Tables[0].Rows[0]["StockCode"].ToString();
                }
                if (ds.Tables[0].Rows[0]["OriginalName"] != null && ds.Tables[0].Rows[0]["OriginalName"].ToString() != "")
                {
                    model.OriginalName = ds.Tables[0].Rows[0]["OriginalName"].ToString();
                }
                if (ds.Tables[0].Rows[0]["ShortName"] != null && ds.Tables[0].Rows[0]["ShortName"].ToString() != "")
                {
                    model.ShortName = ds.Tables[0].Rows[0]["ShortName"].ToString();
                }
                if (ds.Tables[0].Rows[0]["PicUrl"] != null && ds.Tables[0].Rows[0]["PicUrl"].ToString() != "")
                {
                    model.PicUrl = ds.Tables[0].Rows[0]["PicUrl"].ToString();
                }
                if (ds.Tables[0].Rows[0]["State"] != null && ds.Tables[0].Rows[0]["State"].ToString() != "")
                {
                    model.State = int.Parse(ds.Tables[0].Rows[0]["State"].ToString());
                }
                return model;
            }
            else
            {
                return null;
            }
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			// Returns every Goods column for the rows matching strWhere, as a DataSet from a fresh
			// connection without the write lock.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,ShopType,ShopIdent,ItemCode,SellCode,StockCode,OriginalName,ShortName,PicUrl,State ");
			strSql.Append(" FROM Goods ");
			// strWhere must not be null, since Trim would throw. A blank or whitespace string
			// selects the whole table, and any other text is added after "where" exactly as given,
			// so it must be a complete SQLite condition.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
            return SQLiteHelper.ExecuteDataset(DbAccess.TPPConnString, CommandType.Text, strSql.ToString());
		}

        /// <summary>
        /// 更改商品简称
        /// </summary>
        /// <returns></returns>
        public bool UpdateShortNameInTrade(List<GoodsInfo> goodsList)
        {
            // Applies each goods' ShortName to the ItemName of every matching Order row, all in
            // one transaction under the write lock. Either all goods are applied or, on any
            // exception, none are.
            try
            {
                using (var commandMutex = DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    using (SQLiteConnection conn = new SQLiteConnection(DbAccess.TPPConnString))
                    {
                        conn.Open();
                        SQLiteCommand cmd = conn.CreateCommand();
                        // The using disposes the transaction if an exception skips the commit, so
                        // a partial rename is not kept.
                        using (SQLiteTransaction trans = conn.BeginTransaction())
                        {
                            cmd.Transaction = trans;
                            foreach (var goodsInfo in goodsList)
                            {
                                // Orders are matched through their Trade: the trade's ShopType and
                                // ShopIdent, together with the order's own ItemCode. An order
                                // whose trade is missing is not joined and keeps its name.
                                var sqlStr = "SELECT A.[TradeId], A.[OrderId] FROM [Order] A \r\n"
                                                    + "INNER JOIN Trade B ON A.TradeId = B.TradeId\r\n"
                                                    + "WHERE B.[ShopType]=@ShopType AND B.[ShopIdent]=@ShopIdent AND A.[ItemCode] = @ItemCode";
                                var sqlParams = new SQLiteParameter[]{
                                                                      new SQLiteParameter("@ShopType", DbType.String,30),
					                                                  new SQLiteParameter("@ShopIdent", DbType.String,255),
                                                                      new SQLiteParameter("@ItemCode", DbType.String,50)};
                                // A null ShopType or ShopIdent is compared as "", so it matches
                                // trades stored with empty strings, not trades whose column is
                                // NULL.
                                sqlParams[0].Value = (goodsInfo.ShopType ?? "");
                                sqlParams[1].Value = (goodsInfo.ShopIdent ?? "");
                                sqlParams[2].Value = (goodsInfo.ItemCode );
                                using (var reader = SQLiteHelper.ExecuteReader(trans,
                                                                        CommandType.Text,
                                                                        sqlStr,sqlParams))
                                {
                                    // Each matching order gets its own UPDATE by OrderId within
                                    // the same transaction, issued while the reader is still
                                    // stepping through the SELECT results.
                                    while (reader.Read())
                                    {
                                        var orderId = SQLiteHelper.GetInt64(reader, "OrderId");
                                        sqlStr = "UPDATE [Order] SET [ItemName] = @ItemName WHERE [OrderId]=@OrderId";
                                        sqlParams = new SQLiteParameter[]{
                                                                          new SQLiteParameter("@ItemName", DbType.String),
					                                                      new SQLiteParameter("@OrderId", DbType.Int64)};
                                        // ShortName is written as is; a null ShortName gives
                                        // ItemName no value from this model.
                                        sqlParams[0].Value = goodsInfo.ShortName;
                                        sqlParams[1].Value = orderId;

                                        SQLiteHelper.ExecuteNonQuery(trans, CommandType.Text, sqlStr,sqlParams);
                                    }
                                    reader.Close();
                                }
                            }
                            // One commit for the whole list, after every goods has been processed;
                            // an empty list commits an empty transaction and returns true.
                            trans.Commit();
                        }
                    }
                }
                return true;
            }
            catch (System.Exception ex)
            {
                // Only the message is logged; the caller sees just false and cannot tell which
                // goods failed.
                Logger.Error(ex.Message);
                return false;
            }       
        }

        /// <summary>
        /// 修改商品简称
        /// </summary>
        public bool UpdateShortNameInTrade(GoodsInfo goodsInfo)
        {
            // Single-goods form of the list method above: the same join, the same per-order
            // ItemName update and the same lock and transaction handling.
            try
            {
                using (DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    using (SQLiteConnection conn = new SQLiteConnection(DbAccess.TPPConnString))
                    {
                        conn.Open();
                        SQLiteCommand cmd = conn.CreateCommand();
                        using (SQLiteTransaction trans = conn.BeginTransaction())
                        {
                            cmd.Transaction = trans;
                            var sqlStr = "SELECT A.[TradeId], A.[OrderId] FROM [Order] A \r\n"
                                                + "INNER JOIN Trade B ON A.TradeId = B.TradeId\r\n"
                                                + "WHERE B.[ShopType]=@ShopType AND B.[ShopIdent]=@ShopIdent AND A.[ItemCode] = @ItemCode";
                            var sqlParams = new SQLiteParameter[]{
                                                                      new SQLiteParameter("@ShopType", DbType.String,30),
					                                                  new SQLiteParameter("@ShopIdent", DbType.String,255),
                                                                      new SQLiteParameter("@ItemCode", DbType.String,50)};
                            // As in the list version, a null ShopType or ShopIdent is matched as
                            // an empty string.
                            sqlParams[0].Value = (goodsInfo.ShopType ?? "");
                            sqlParams[1].Value = (goodsInfo.ShopIdent ?? "");
                            sqlParams[2].Value = (goodsInfo.ItemCode);
                            using (var reader = SQLiteHelper.ExecuteReader(trans,
                                                                    CommandType.Text,
                                                                    sqlStr, sqlParams))
                            {
                                while (reader.Read())
                                {
                                    var orderId = SQLiteHelper.GetInt64(reader, "OrderId");
                                    sqlStr = "UPDATE [Order] SET [ItemName] = @ItemName WHERE [OrderId]=@OrderId";
                                    sqlParams = new SQLiteParameter[]{
                                                                          new SQLiteParameter("@ItemName", DbType.String),
					                                                      new SQLiteParameter("@OrderId", DbType.Int64)};
                                    sqlParams[0].Value = goodsInfo.ShortName;
                                    sqlParams[1].Value = orderId;

                                    SQLiteHelper.ExecuteNonQuery(trans, CommandType.Text, sqlStr, sqlParams);
                                }
                                reader.Close();
                            }
                            // Commit and return happen inside the using blocks, so the
                            // transaction, connection and lock are released after the commit has
                            // succeeded.
                            trans.Commit();
                            return true;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any failure before the commit leaves every Order row unchanged, and the result
                // is false.
                Logger.Error(ex.Message);
                return false;
            }       
        }
	}
}
