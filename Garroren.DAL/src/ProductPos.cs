/*
 * Reads and replaces the rows of the ProductPos table in the main database, where each row pairs a
 * bn value with a pos value. GetList loads every row into ProductPosInfo objects. Reset swaps the
 * whole table for a new list inside one transaction, while holding the main-database write lock.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using Garroren.Model;
using Garroren.Utility;

namespace Garroren.DAL {
    public class ProductPos {
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public ProductPos() { }

        public List<ProductPosInfo> GetList() {
            var list = new List<ProductPosInfo>();
            ProductPosInfo m = null;
            // Every column is selected, but only pos_id, bn and pos are mapped onto each object.
            const string sql = @"select * From [ProductPos]";
            try {
                using (SQLiteDataReader sr = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, System.Data.CommandType.Text, sql)) {
                    while (sr.Read()) {
                        m = new ProductPosInfo();
                        m.Pos_ID = SQLiteHelper.GetInt(sr, "pos_id");
                        m.BN = SQLiteHelper.GetString(sr, "bn");
                        m.Pos = SQLiteHelper.GetString(sr, "pos");
                        list.Add(m);
                    }
                    sr.Close();
                }
            } catch (Exception exc) {
                // Errors are only logged, so the caller gets an empty list, or the rows read
                // before the failure, instead of an exception.
                Logger.Error(exc.Message);
            }
            return list;
        }
        /// <summary>
        /// 重置数据
        /// </summary>
        /// <param name="list"></param>
        public bool Reset(List<ProductPosInfo> list) {
            string sql = string.Empty;//语句
            bool isSuccess = false;//是否操作成功
            try {
                // The write lock is held across the delete and all inserts, so other code that
                // takes the same lock never sees the table half emptied.
                using(DbAccess.GetSQLiteWriteLock_MainDB()){
                    using(var conn = new SQLiteConnection(DbAccess.TPPConnString)) {
                        conn.Open();
                        using(var trans = conn.BeginTransaction(System.Data.IsolationLevel.ReadCommitted)) {
                            sql = @"Delete From [ProductPos]";
                            // All old rows go first; if any later insert fails, Commit is never
                            // reached and disposing the transaction rolls back the delete too.
                            SQLiteHelper.ExecuteNonQuery(trans, System.Data.CommandType.Text, sql);
                            foreach(ProductPosInfo item in list) {
                                sql = @"Insert into [ProductPos](bn,pos) values (@bn,@pos)";
                                var parameters = new[] {
                                    new SQLiteParameter("@bn", System.Data.DbType.String),
                                    new SQLiteParameter("@pos", System.Data.DbType.String)};
                                // Null values are stored as empty strings.
                                parameters[0].Value = item.BN ?? "";
                                parameters[1].Value = item.Pos ?? "";
                                SQLiteHelper.ExecuteNonQuery(trans, System.Data.CommandType.Text, sql, parameters);
                            }
                            trans.Commit();
                            isSuccess = true;
                        }
                    }
                }
            } catch (Exception exc) {
                Logger.Error(exc.Message);
                isSuccess = false;
            }
            return isSuccess;
        }
    }
}
