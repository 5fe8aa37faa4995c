/*
 * Holds a Monitor lock on a per-database object for as long as an instance lives: the constructor
 * blocks until the lock is taken, and Dispose releases it.
 */
using System;
using System.Threading;

namespace Garroren.Utility
{
    /// <summary>
    /// SQLite数据库写锁，创建时获得锁，Dispose 时释放；同一线程可重入
    /// </summary>
    public sealed class SQLiteWriteLock : IDisposable
    {
        /// <summary>
        /// Null once the lock has been released.
        /// </summary>
        private object _syncRoot;

        /// <summary>
        /// 获得指定对象上的写锁
        /// </summary>
        /// <param name="syncRoot">锁对象，每个数据库一个</param>
        public SQLiteWriteLock(object syncRoot)
        {
            Monitor.Enter(syncRoot);
            // Assigned only after Enter returns, so if Enter throws there is nothing for Dispose
            // to exit.
            _syncRoot = syncRoot;
        }

        /// <summary>
        /// 释放写锁
        /// </summary>
        public void Dispose()
        {
            // Exchange clears the field atomically, so a second Dispose finds null and does not
            // call Exit again.
            object syncRoot = Interlocked.Exchange(ref _syncRoot, null);
            if (syncRoot != null)
            {
                Monitor.Exit(syncRoot);
            }
        }
    }
}
