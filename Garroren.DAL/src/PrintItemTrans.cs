/*
 * Provides create, read, update and delete access to the PrintItemTrans table, with each row keyed
 * by ItemId. Every method builds its SQL text and passes it to SQLiteHelper against the connection
 * string DbAccess.TPPConnString. Add, Update and Delete each run inside a write lock taken from
 * DbAccess, while Exists, GetModel and GetList read without one. GetModel maps a single row onto a
 * PrintItemTransInfo, and GetList returns the raw DataSet.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SQLite;
using Garroren.Utility;
using Garroren.Model;
namespace Garroren.DAL
{
	/// <summary>
	/// 数据访问类:PrintItemTrans
	/// </summary>
	public class PrintItemTrans
	{
		public PrintItemTrans()
		{}
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int ItemId)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from PrintItemTrans");
			strSql.Append(" where ItemId=@ItemId ");
			// The value is bound as a parameter, so SQLiteHelper.Exists receives the count query
			// for this ItemId unchanged.
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@ItemId", DbType.Int64,4)			};
			parameters[0].Value = ItemId;

			return SQLiteHelper.Exists(DbAccess.TPPConnString,CommandType.Text, strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(Garroren.Model.PrintItemTransInfo model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into PrintItemTrans(");
			strSql.Append("ItemId,DataField,TplItem,ShopType)");
			strSql.Append(" values (");
			strSql.Append("@ItemId,@DataField,@TplItem,@ShopType)");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@ItemId", DbType.Int64,4),
					new SQLiteParameter("@DataField", DbType.String,50),
					new SQLiteParameter("@TplItem", DbType.String,255),
					new SQLiteParameter("@ShopType", DbType.String,30)};
			parameters[0].Value = model.ItemId;
			parameters[1].Value = model.DataField;
			parameters[2].Value = model.TplItem;
			parameters[3].Value = model.ShopType;


            // The write lock is taken before the insert and disposed when the using block ends,
            // even if ExecuteNonQuery throws.
            using (SQLiteWriteLock sqLiteWriteLock = DbAccess.GetSQLiteWriteLock_MainDB())
            {
			SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString,CommandType.Text, strSql.ToString(),parameters);
            }

        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(Garroren.Model.PrintItemTransInfo model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update PrintItemTrans set ");
			strSql.Append("ItemId=@ItemId,");
			strSql.Append("DataField=@DataField,");
			strSql.Append("TplItem=@TplItem,");
			strSql.Append("ShopType=@ShopType");
			// ItemId is both the match key and a set column, bound to the same value, so the row
			// keeps its key and only the other three columns change.
			strSql.Append(" where ItemId=@ItemId ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@ItemId", DbType.Int64,4),
					new SQLiteParameter("@DataField", DbType.String,50),
					new SQLiteParameter("@TplItem", DbType.String,255),
					new SQLiteParameter("@ShopType", DbType.String,30)};
			parameters[0].Value = model.ItemId;
			parameters[1].Value = model.DataField;
			parameters[2].Value = model.TplItem;
			parameters[3].Value = model.ShopType;


            using (SQLiteWriteLock sqLiteWriteLock = DbAccess.GetSQLiteWriteLock_MainDB())
            {
			SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(),parameters);
            }
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int ItemId)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from PrintItemTrans ");
			strSql.Append(" where ItemId=@ItemId ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@ItemId", DbType.Int64,4)			};
			parameters[0].Value = ItemId;


            // Deletion goes through the same write lock as Add and Update, so these writes are
            // serialized through one lock object.
            using (SQLiteWriteLock sqLiteWriteLock = DbAccess.GetSQLiteWriteLock_MainDB())
            {
			SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(),parameters);
            }
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Garroren.Model.PrintItemTransInfo GetModel(int ItemId)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ItemId,DataField,TplItem,ShopType from PrintItemTrans ");
			strSql.Append(" where ItemId=@ItemId ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@ItemId", DbType.Int64,4)			};
			parameters[0].Value = ItemId;

			Garroren.Model.PrintItemTransInfo model=new Garroren.Model.PrintItemTransInfo();
			DataSet ds=SQLiteHelper.ExecuteDataset(DbAccess.TPPConnString,CommandType.Text,strSql.ToString(),parameters);
			// Only the first returned row is mapped, and null is returned when no row matches, so
			// callers must check for null.
			if(ds.Tables[0].Rows.Count>0)
			{
				// A DBNull value turns into an empty string through ToString, so this check skips
				// int.Parse and leaves ItemId at its default; the text columns below become empty
				// strings in the same case.
				if(ds.Tables[0].Rows[0]["ItemId"].ToString()!="")
				{
					model.ItemId=int.Parse(ds.Tables[0].Rows[0]["ItemId"].ToString());
				}
				model.DataField=ds.Tables[0].Rows[0]["DataField"].ToString();
				model.TplItem=ds.Tables[0].Rows[0]["TplItem"].ToString();
				model.ShopType=ds.Tables[0].Rows[0]["ShopType"].ToString();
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
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ItemId,DataField,TplItem,ShopType ");
			strSql.Append(" FROM PrintItemTrans ");
			// A strWhere that is empty or only whitespace adds no filter, so every row is
			// returned; other text is appended after "where" as given, and a null strWhere throws
			// on Trim.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// No parameter array is passed here, so all filter values must already be inside
			// strWhere.
			return SQLiteHelper.ExecuteDataset(DbAccess.TPPConnString,CommandType.Text,strSql.ToString());
		}


		#endregion  BasicMethod
	}
}
