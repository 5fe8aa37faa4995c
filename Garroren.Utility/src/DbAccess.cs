/*
 * Builds SQLite connection strings for the data, region and reachable files under
 * SysConfig.DataRootPath, and hands out a main-database write lock and main-database transactions.
 * The connection strings are rebuilt on every property read, so a changed DataRootPath takes
 * effect on the next call.
 */
using System;
using System.Data.SQLite;
using System.IO;

namespace Garroren.Utility
{
    /// <summary>
    /// 数据库连接信息
    /// </summary>
    public static class DbAccess
    {
        /// <summary>
        /// One object for the whole process, passed to every SQLiteWriteLock made by
        /// GetSQLiteWriteLock_MainDB so they all share it.
        /// </summary>
        private static readonly object _mainDbLock = new object();

        /// <summary>
        /// 主数据库（程序目录下 Data\data）的连接字符串
        /// </summary>
        public static string TPPConnString
        {
            get { return MakeConnString(Path.Combine(SysConfig.DataRootPath, "data")); }
        }

        /// <summary>
        /// 地区数据库（程序目录下 Data\region）的连接字符串
        /// </summary>
        public static string RegionConnString
        {
            get { return MakeConnString(Path.Combine(SysConfig.DataRootPath, "region")); }
        }

        /// <summary>
        /// 物流可达数据库（程序目录下 Data\reachable）的连接字符串
        /// </summary>
        public static string ReachableConnString
        {
            get { return MakeConnString(Path.Combine(SysConfig.DataRootPath, "reachable")); }
        }

        /// <summary>
        /// 获取主数据库的写锁，写主数据库期间持有，用完 Dispose
        /// </summary>
        public static SQLiteWriteLock GetSQLiteWriteLock_MainDB()
        {
            return new SQLiteWriteLock(_mainDbLock);
        }

        /// <summary>
        /// 在主数据库的新连接上开始一个事务；调用方提交后关闭事务的连接
        /// </summary>
        public static SQLiteTransaction GetOleDbTransaction()
        {
            // Not disposed here: the open connection is reachable only through the returned
            // transaction's Connection.
            SQLiteConnection conn = new SQLiteConnection(TPPConnString);
            conn.Open();
            return conn.BeginTransaction();
        }

        private static string MakeConnString(string file)
        {
            SQLiteConnectionStringBuilder sb = new SQLiteConnectionStringBuilder();
            sb.DataSource = file;
            return sb.ToString();
        }
    }
}
