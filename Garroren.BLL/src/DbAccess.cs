/*
 * The main database's write lock and transaction are made available to the interface layer by
 * forwarding to Garroren.Utility.DbAccess, with no logic added here.
 */
using System.Data.SQLite;
using Garroren.Utility;
namespace Garroren.BLL
{
    /// <summary>
    /// 供界面层使用的数据库锁与事务
    /// </summary>
    public static class DbAccess
    {
        /// <summary>
        /// 主数据库的写锁
        /// </summary>
        public static SQLiteWriteLock GetSQLiteWriteLock_MainDB()
        {
            return Garroren.Utility.DbAccess.GetSQLiteWriteLock_MainDB();
        }

        /// <summary>
        /// 在主数据库上开始一个事务
        /// </summary>
        public static SQLiteTransaction GetOleDbTransaction()
        {
            return Garroren.Utility.DbAccess.GetOleDbTransaction();
        }
    }
}
