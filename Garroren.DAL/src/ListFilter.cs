/*
 * Stores and reads named filter strings in the ListFilter table of a SQLite database, where each
 * row is identified by a ListIdent and a Caption. Exists, Update and Delete all match on that
 * pair. Add, Update and Delete take a write lock from DbAccess for the whole statement, while
 * Exists and GetListBy read without it. Every method uses the shared DbAccess.TPPConnString and
 * reports success as a bool or a list, not as row data.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Text;
using System.Collections.Generic;

using Garroren.Model;
using Garroren.Utility;

namespace Garroren.DAL
{
    /// <summary>
    /// 数据访问类:ListFilter
    /// </summary>
    public class ListFilter
    {
        /// <summary>
        /// 获取当前应用程序的日志实例
        /// </summary>
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Holds no state, so one instance can serve any number of calls.
        /// </summary>
        public ListFilter()
        { }


        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int listIdent, string caption)
        {
            // Counts rows with the given ListIdent and Caption, and SQLiteHelper.Exists turns that
            // count into the bool result.
            string strSql = "select count(1) from ListFilter WHERE ListIdent=@ListIdent AND Caption=@Caption";
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@ListIdent", DbType.Int64),
					new SQLiteParameter("@Caption", DbType.String, 0)};
            parameters[0].Value = listIdent;
            parameters[1].Value = caption;

            return SQLiteHelper.Exists(DbAccess.TPPConnString, CommandType.Text, strSql, parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(Garroren.Model.ListFilterInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into ListFilter(");
            strSql.Append("ListIdent,Caption,FilterString)");
            strSql.Append(" values (");
            strSql.Append("@ListIdent,@Caption,@FilterString)");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@ListIdent", DbType.Int64),
					new SQLiteParameter("@Caption", DbType.String, 255),
					new SQLiteParameter("@FilterString", DbType.String, 0)
                                        };
            // Values are set by array index, so each must line up with the parameter declared at
            // the same position above.
            parameters[0].Value = model.ListIdent;
            parameters[1].Value = model.Caption;
            parameters[2].Value = model.FilterString;
            //获取同步锁对象
            using (SQLiteWriteLock dbLock = DbAccess.GetSQLiteWriteLock_MainDB())
            {
                // The statement runs while the write lock is held, and the using block releases
                // the lock when either branch returns. One inserted row gives rows = 1 and returns
                // true. Exceptions are not caught here and pass to the caller.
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
        public bool Update(ListFilterInfo model)
        {
            // Only FilterString is changed. ListIdent and Caption are the match criteria, so a
            // record cannot be renamed this way. If no row matches, rows is 0 and the method
            // returns false.
            string strSql = "UPDATE [ListFilter] SET FilterString=@FilterString " +
                                " WHERE ListIdent=@ListIdent AND Caption=@Caption";
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@FilterString", DbType.String,0),
					new SQLiteParameter("@ListIdent", DbType.Int64,4),
					new SQLiteParameter("@Caption", DbType.String,255)
                                        };
            // The post-increment sets index 0 to FilterString, 1 to ListIdent and 2 to Caption.
            // This matches the declaration order above.
            int i = 0;
            parameters[i++].Value = model.FilterString;
            parameters[i++].Value = model.ListIdent; 
            parameters[i++].Value = model.Caption;
            //获取同步锁对象
            using (SQLiteWriteLock dbLock = DbAccess.GetSQLiteWriteLock_MainDB())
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
        /// 删除一条数据
        /// </summary>
        public bool Delete(int listIdent, string caption)
        {

            // Removes every row with this ListIdent and Caption pair. The method returns true if
            // at least one row was removed.
            string strSql = "delete from ListFilter where ListIdent=@ListIdent AND Caption=@Caption";
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@ListIdent", DbType.Int64,4),
					new SQLiteParameter("@Caption", DbType.String,255)
					};
            parameters[0].Value = listIdent;
            parameters[1].Value = caption;
            //获取同步锁对象
            using (SQLiteWriteLock dbLock = DbAccess.GetSQLiteWriteLock_MainDB())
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
        /// 得到对象实体列表
        /// </summary>
        public List<ListFilterInfo> GetListBy(int listIdent)
        {
            // The list is created before the query, so it is returned even when reading fails.
            List<ListFilterInfo> result = new List<ListFilterInfo>();
            ListFilterInfo model = null;
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@ListIdent", DbType.Int64,4)};
            parameters[0].Value = listIdent;

            string sql = "SELECT * FROM  ListFilter WHERE [ListIdent] = @ListIdent"; 
            try
            {
                // The using block disposes the reader even if mapping a row throws.
                using (SQLiteDataReader reader = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, sql, parameters))
                {
                    while (reader.Read())
                    {
                        // A new object is created for each row, so every list entry is a separate
                        // instance.
                        model = new ListFilterInfo();
                        model.ListIdent = SQLiteHelper.GetInt(reader, "ListIdent");
                        model.FilterString = SQLiteHelper.GetString(reader, "FilterString");
                        model.Caption = SQLiteHelper.GetString(reader, "Caption"); 
                        result.Add(model);
                    }
                    reader.Close();
                }
            }
            catch (Exception e)
            {
                // The error is logged and swallowed. The caller receives the rows read before the
                // failure, or an empty list, and cannot tell this apart from a normal result.
                Logger.Error(e.ToString()); 
            }
            return result;
        }
    }
}
