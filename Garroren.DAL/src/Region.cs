/*
 * Maps the Region table to RegionInfo objects in the database behind DbAccess.RegionConnString;
 * each row carries an id, a type, a name, a parent id and a zip code. ParentId links a region to
 * another region. GetByParentId and GetByType pull one level or kind of region at a time, while
 * GetAll, GetModel and GetList read the whole table, one id, or a caller-supplied filter. Add,
 * Update and Delete each run a single statement, whereas ResetRegions clears the table and reloads
 * it from a list in one transaction. GetAll, GetModel, GetByType and GetByParentId log and rethrow
 * errors, ResetRegions only logs them, and the rest let them propagate unlogged.
 */
using System;
using System.Data;
using System.Text;
using Garroren.Utility;
using System.Data.SQLite;
using Garroren.Model;
using System.Collections.Generic;

namespace Garroren.DAL
{
	/// <summary>
	/// 数据访问类:Region
	/// </summary>
	public class Region
	{
	    /// <summary>
        /// 当前类的日志记录器
        /// </summary>
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		
		public Region()
		{}
        
        /// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int RegionId)
		{
		    // Exists receives a count(1) query filtered by RegionId; the int id is bound as an
		    // Int64 parameter.
		    StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Region");
			strSql.Append(" where RegionId=@RegionId ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@RegionId", DbType.Int64)
			};
			parameters[0].Value = RegionId;

			return SQLiteHelper.Exists(DbAccess.RegionConnString, CommandType.Text, strSql.ToString(),parameters);
		}

        /// <summary>
        /// 获得全部数据集合
        /// </summary>
        /// <returns></returns>
        public List<RegionInfo> GetAll() {
            List<RegionInfo> list = new List<RegionInfo>();
            RegionInfo model = null;
            try {
                // Type and Name are bracketed in the SQL, and every query here that names those
                // columns quotes them the same way.
                var strsql = @"SELECT RegionId,[Type],[Name],ParentId,ZipCode FROM [Region]";
                using (SQLiteDataReader reader = SQLiteHelper.ExecuteReader(DbAccess.RegionConnString, CommandType.Text, strsql)) {
                    while (reader.Read()){
                        model = new RegionInfo();
                        model.RegionId = SQLiteHelper.GetInt64(reader, "RegionId");
                        model.Name = SQLiteHelper.GetString(reader, "Name");
                        model.ZipCode = SQLiteHelper.GetString(reader, "ZipCode");
                        model.Type = SQLiteHelper.GetInt(reader, "Type");
                        model.ParentId = SQLiteHelper.GetInt64(reader, "ParentId");
                        list.Add(model);
                    }
                    reader.Close();
                }
            } catch (Exception exc) {
                Logger.Error(exc.ToString());
                throw exc;
            }
            // Any failure is logged with its full text and rethrown, so the caller never receives
            // a partial list.
            return list;
        }
		
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(Garroren.Model.RegionInfo model)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("insert into [Region](");
			// RegionId is written from the model, so the caller chooses the id that later lookups
			// by RegionId use.
			strSql.Append("RegionId,[Type],[Name],ParentId,ZipCode)");
			strSql.Append(" values (");
			strSql.Append("@RegionId,@Type,@Name,@ParentId,@ZipCode)");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@RegionId", DbType.Int64),
					new SQLiteParameter("@Type", DbType.Int64),
					new SQLiteParameter("@Name", DbType.String),
					new SQLiteParameter("@ParentId", DbType.Int64),
					new SQLiteParameter("@ZipCode", DbType.String)};
			int index = 0;
			parameters[index++].Value = model.RegionId;
			parameters[index++].Value = model.Type;
			parameters[index++].Value = model.Name;
			parameters[index++].Value = model.ParentId;
			// Only ZipCode is turned from null into an empty string; Name is bound as given.
			parameters[index++].Value = model.ZipCode ?? "";

			SQLiteHelper.ExecuteNonQuery(DbAccess.RegionConnString, CommandType.Text, strSql.ToString(), parameters);
		}

		/// <summary>
		/// 重置Region数据集合
        /// Reset
		/// </summary>
		/// <param name="list"></param>
		public void ResetRegions(List<RegionInfo> list){
		    // The delete and all inserts run in one transaction, so they are committed together or
		    // not at all.
		    using (var conn = new SQLiteConnection(DbAccess.RegionConnString)){
		        conn.Open();
                var transaction = conn.BeginTransaction();
		        string sql = String.Empty;
		        try {
                    //1.Delete
                    sql = "DELETE FROM [Region];";
                    SQLiteHelper.ExecuteNonQuery(
                        transaction,
                        CommandType.Text,
                        sql);
                    //2.Insert
		            sql = @"insert into [Region](RegionId,[Type],[Name],ParentId,ZipCode) values (@RegionId,@Type,@Name,@ParentId,@ZipCode);";
		            foreach (RegionInfo model in list){
		                var parameters = new[]{
                            new SQLiteParameter("@RegionId", DbType.Int64),
                            new SQLiteParameter("@Type", DbType.Int64),
                            new SQLiteParameter("@Name", DbType.String),
                            new SQLiteParameter("@ParentId", DbType.Int64),
                            new SQLiteParameter("@ZipCode", DbType.String)};
		                int index = 0;
		                parameters[index++].Value = model.RegionId;
		                parameters[index++].Value = model.Type;
		                parameters[index++].Value = model.Name;
		                parameters[index++].Value = model.ParentId;
		                parameters[index++].Value = model.ZipCode ?? "";
		                SQLiteHelper.ExecuteNonQuery(
                            transaction,
                            CommandType.Text,
                            sql,
                            parameters);
		            }

                    // An empty list commits an empty table.
                    transaction.Commit();
		        } catch (Exception e) {
		            // On any failure the delete is rolled back too, leaving the previous rows in
		            // place.
		            transaction.Rollback();
		            
		            // The exception is logged and not rethrown, so the caller gets no signal that
		            // the reset failed.
		            Logger.Error("CleanWorkingTrades", e);
		        } finally {
		            conn.Close();
		        }
		    }
		}
		

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(Garroren.Model.RegionInfo model)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("update [Region] set ");
			strSql.Append("[Type]=@Type,");
			strSql.Append("[Name]=@Name,");
			strSql.Append("ParentId=@ParentId,");
			strSql.Append("ZipCode=@ZipCode");
			// RegionId only selects the row and is never changed by an update. The affected row
			// count is not checked, so an id that matches no row passes silently.
			strSql.Append(" where RegionId=@RegionId ");
			SQLiteParameter[] parameters = {
			        new SQLiteParameter("@Type", DbType.Int64),
					new SQLiteParameter("@Name", DbType.String),
					new SQLiteParameter("@ParentId", DbType.Int64),
					new SQLiteParameter("@ZipCode", DbType.String),
					new SQLiteParameter("@RegionId", DbType.Int64)};
			// The parameter array lists RegionId last to follow its position in the SQL text, and
			// the index fills values in that same order.
			int index = 0;
			parameters[index++].Value = model.Type;
			parameters[index++].Value = model.Name;
			parameters[index++].Value = model.ParentId;
			// Unlike Add, ZipCode is bound here without replacing null.
			parameters[index++].Value = model.ZipCode;
			parameters[index++].Value = model.RegionId;

			SQLiteHelper.ExecuteNonQuery(DbAccess.RegionConnString, CommandType.Text, strSql.ToString(), parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int RegionId)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from [Region] ");
			strSql.Append(" where RegionId=@RegionId ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@RegionId", DbType.Int64)
			};
			// The affected row count is not checked, so deleting an id that is absent completes
			// quietly.
			parameters[0].Value = RegionId;

			SQLiteHelper.ExecuteNonQuery(DbAccess.RegionConnString, CommandType.Text, strSql.ToString(),parameters);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Garroren.Model.RegionInfo GetModel(int RegionId)
		{
			
			string strSql=@"select RegionId,[Type],[Name],ParentId,ZipCode from [Region] 
						 where RegionId=@RegionId ";
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@RegionId", DbType.Int64)
			};
			parameters[0].Value = RegionId;

			Garroren.Model.RegionInfo model=null;
            try {
                using (SQLiteDataReader reader = SQLiteHelper.ExecuteReader(DbAccess.RegionConnString, CommandType.Text, strSql.ToString(), parameters)) {
                    // Only the first row is read; if none matches, the method returns null rather
                    // than an empty object.
                    if (reader.Read()){
                        model=new Garroren.Model.RegionInfo();
                        model.RegionId=SQLiteHelper.GetInt64(reader,"RegionId");
                        model.Name =SQLiteHelper.GetString(reader,"Name");
                        model.ZipCode =SQLiteHelper.GetString(reader,"ZipCode");
                        model.Type =SQLiteHelper.GetInt(reader,"Type");
                        model.ParentId =SQLiteHelper.GetInt64(reader,"ParentId");
				
                    }
                    reader.Close();
                }
				return model;
			} catch (Exception exc) {
			    Logger.Error(exc.ToString());
                throw exc;
            }
		}

        /// <summary>
        /// 根据类型 取数据集合
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public List<RegionInfo> GetByType(int type){
            // Because type is an int, the formatted SQL can hold only digits and an optional minus
            // sign. SELECT * is used, but only the five named columns are mapped.
            var strsql = String.Format(@"SELECT * FROM [Region] WHERE [Type] = {0}", type);
            RegionInfo model = null;
            List<RegionInfo> list = new List<RegionInfo>();
            try {
                using (SQLiteDataReader reader = SQLiteHelper.ExecuteReader(DbAccess.RegionConnString, CommandType.Text, strsql)) {
                    while (reader.Read()){
                        model = new RegionInfo();
                        model.RegionId = SQLiteHelper.GetInt64(reader, "RegionId");
                        model.Name = SQLiteHelper.GetString(reader, "Name");
                        model.ZipCode = SQLiteHelper.GetString(reader, "ZipCode");
                        model.Type = SQLiteHelper.GetInt(reader, "Type");
                        model.ParentId = SQLiteHelper.GetInt64(reader, "ParentId");
                        list.Add(model);
                    }
                    reader.Close();
                }
            } catch (Exception exc) {
                Logger.Error(exc.ToString());
                throw exc;
            }
            return list;

        }
        /// <summary>
        /// 根据父级Id 取数据集合
        /// </summary>
        /// <param name="parentId"></param>
        /// <returns></returns>
        public List<RegionInfo> GetByParentId(long parentId) {
            // As in GetByType, the long id is formatted into the text. For example, parentId 11
            // gives WHERE [ParentId] = 11, which returns only the direct children of region 11,
            // not deeper descendants.
            var strsql = String.Format(@"SELECT * FROM [Region] WHERE [ParentId] = {0}", parentId);
            RegionInfo model = null;
            List<RegionInfo> list = new List<RegionInfo>();
            try {
                using (SQLiteDataReader reader = SQLiteHelper.ExecuteReader(DbAccess.RegionConnString, CommandType.Text, strsql)) {
                    while (reader.Read()){
                        model = new RegionInfo();
                        model.RegionId = SQLiteHelper.GetInt64(reader, "RegionId");
                        model.Name = SQLiteHelper.GetString(reader, "Name");
                        model.ZipCode = SQLiteHelper.GetString(reader, "ZipCode");
                        model.Type = SQLiteHelper.GetInt(reader, "Type");
                        model.ParentId = SQLiteHelper.GetInt64(reader, "ParentId");
                        list.Add(model);
                    }
                    reader.Close();
                }
            } catch (Exception exc) {
                Logger.Error(exc.ToString());
                throw exc;
            }
            return list;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select RegionId,[Type],[Name],ParentId,ZipCode ");
			strSql.Append(" FROM [Region] ");
			// A blank or whitespace-only filter returns every row; a null filter throws from Trim
			// before any query runs.
			if(strWhere.Trim()!="")
			{
				// The filter text becomes the WHERE clause exactly as given, so callers must pass
				// a valid SQL condition such as [Type] = 1.
				strSql.Append(" where "+strWhere);
			}
			// Unlike the other readers, this returns a DataSet and lets exceptions pass without
			// logging.
			return SQLiteHelper.ExecuteDataset(DbAccess.RegionConnString, CommandType.Text,strSql.ToString());
		}

	}
}
