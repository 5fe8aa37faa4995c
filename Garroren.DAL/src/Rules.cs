/*
 * Reads and writes the Rules table in the main SQLite database through SQLiteHelper and maps rows
 * to RulesInfo objects. A row carries a province/city/area triple, a SurfaceName, a Priority, a
 * NoSendAdd value and a DeleteStatus flag. Rows with DeleteStatus 0 are treated as active, and
 * most reads return only those. Writes that open their own connection first take
 * DbAccess.GetSQLiteWriteLock_MainDB() so writers to the main database run one at a time.
 * Overloads that take an SQLiteTransaction take no lock and leave commit, rollback and locking to
 * the caller. Failures are logged and reported as -1, false or null rather than thrown.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Data;
using System.Data.SQLite;
using System.Reflection;

using Garroren.Utility;
using Garroren.Model;

namespace Garroren.DAL
{
    public class Rules
    {
        /// <summary>
        /// One log4net logger per class, named after the declaring type, shared by every method.
        /// Each catch block writes the full exception text here before returning its failure value.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region 查询记录

        /// <summary>
        /// Returns every active row as an untyped DataTable with the table's own columns. No ORDER
        /// BY is given, so row order is whatever SQLite returns.
        /// </summary>
        public DataTable GetDataTable()
        {
            string sqlStr = "select * from [Rules] where [DeleteStatus] = 0";

            try
            {
                // A failure here is swallowed. The caller gets an empty table, which looks the
                // same as a table with no active rows.
                return SQLiteHelper.ExecuteDataTable(DbAccess.TPPConnString, CommandType.Text, sqlStr);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
            }
            return new DataTable();

        }
        /// <summary>
        /// 读入数据
        /// </summary>
        /// <returns></returns>
        public List<RulesInfo> GetList()
        {
            // Active rows are sorted by region first (province, then city, then area) and then by
            // ID, so all rules of one area come out together.
            string sqlStr = "select * from [Rules] where [DeleteStatus] = 0 order by ProvinceName, CityName, AreaName, ID Asc, Priority Asc";
            RulesInfo rulesModel = null;
            List<RulesInfo> rulesList = new List<RulesInfo>();
            // The list is built one RulesInfo per row. A query with no matches gives an empty
            // list, while an exception gives null, so callers must handle both.
            try
            {
                using (SQLiteDataReader dr = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, sqlStr))
                {
                    while (dr.Read())
                    {
                        rulesModel = new RulesInfo();
                        // The same eight-column mapping appears in every reader method below, so a
                        // new column has to be added to each copy.
                        rulesModel.ID = SQLiteHelper.GetInt(dr, "ID");
                        rulesModel.ProvinceName = SQLiteHelper.GetString(dr, "ProvinceName");
                        rulesModel.CityName = SQLiteHelper.GetString(dr, "CityName");
                        rulesModel.AreaName = SQLiteHelper.GetString(dr, "AreaName");
                        rulesModel.Priority = SQLiteHelper.GetInt(dr, "Priority");
                        rulesModel.SurfaceName = SQLiteHelper.GetString(dr, "SurfaceName");
                        rulesModel.NoSendAdd = SQLiteHelper.GetString(dr, "NoSendAdd");
                        rulesModel.DeleteStatus = SQLiteHelper.GetInt(dr, "DeleteStatus");
                        rulesList.Add(rulesModel);
                    }
                    // Closing the reader here is extra to the using block, which disposes it on
                    // every path.
                    dr.Close();
                    return rulesList;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
            }
            // Reached only after an exception has been logged, so null means "query failed", not
            // "no rules".
            return null;
        }

        /// <summary>
        /// 读入数据
        /// </summary>
        /// <returns></returns>
        public List<RulesInfo> GetList(string province, string city, string area)
        {
            // Matches one exact area and returns only active rows, with no ORDER BY. The "?"
            // markers are positional, so the parameters must be added in the same order as the
            // columns in the WHERE clause.
            string sqlStr = "select * from [Rules] where [ProvinceName] = ? and [CityName] = ? and [AreaName] = ? and [DeleteStatus] = 0";
            RulesInfo rulesModel = null;
            List<RulesInfo> rulesList = new List<RulesInfo>();
            // Parameter names are only labels here. Binding follows the array index, so
            // parameters[0..2] must stay province, city, area.
            SQLiteParameter[] parameters = { new SQLiteParameter("ProvinceName", DbType.String), new SQLiteParameter("CityName", DbType.String), new SQLiteParameter("AreaName", DbType.String) };
            // A null argument makes "= ?" compare with NULL, which is never true in SQL. Such a
            // call returns an empty list and not every row.
            parameters[0].Value = province;
            parameters[1].Value = city;
            parameters[2].Value = area;

            try
            {
                using (SQLiteDataReader dr = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, sqlStr, parameters))
                {
                    while (dr.Read())
                    {
                        rulesModel = new RulesInfo();
                        rulesModel.ID = SQLiteHelper.GetInt(dr, "ID");
                        rulesModel.ProvinceName = SQLiteHelper.GetString(dr, "ProvinceName");
                        rulesModel.CityName = SQLiteHelper.GetString(dr, "CityName");
                        rulesModel.AreaName = SQLiteHelper.GetString(dr, "AreaName");
                        rulesModel.Priority = SQLiteHelper.GetInt(dr, "Priority");
                        rulesModel.SurfaceName = SQLiteHelper.GetString(dr, "SurfaceName");
                        rulesModel.NoSendAdd = SQLiteHelper.GetString(dr, "NoSendAdd");
                        rulesModel.DeleteStatus = SQLiteHelper.GetInt(dr, "DeleteStatus");
                        rulesList.Add(rulesModel);
                    }
                    dr.Close();
                    return rulesList;

                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
            }
            return null;
        }

        /// <summary>
        /// 读入数据
        /// </summary>
        /// <returns></returns>
        public List<RulesInfo> GetList(string connString)
        {
            // Same query and mapping as the parameterless GetList, but run against the connection
            // string the caller passes in. This lets the same Rules schema be read from a database
            // other than DbAccess.TPPConnString.
            string sqlStr = "select * from [Rules] where [DeleteStatus] = 0 order by ProvinceName, CityName, AreaName, ID Asc, Priority Asc";
            RulesInfo rulesModel = null;
            List<RulesInfo> rulesList = new List<RulesInfo>();

            try
            {
                using (SQLiteDataReader dr = SQLiteHelper.ExecuteReader(connString, CommandType.Text, sqlStr))
                {
                    while (dr.Read())
                    {
                        rulesModel = new RulesInfo();
                        rulesModel.ID = SQLiteHelper.GetInt(dr, "ID");
                        rulesModel.ProvinceName = SQLiteHelper.GetString(dr, "ProvinceName");
                        rulesModel.CityName = SQLiteHelper.GetString(dr, "CityName");
                        rulesModel.AreaName = SQLiteHelper.GetString(dr, "AreaName");
                        rulesModel.Priority = SQLiteHelper.GetInt(dr, "Priority");
                        rulesModel.SurfaceName = SQLiteHelper.GetString(dr, "SurfaceName");
                        rulesModel.NoSendAdd = SQLiteHelper.GetString(dr, "NoSendAdd");
                        rulesModel.DeleteStatus = SQLiteHelper.GetInt(dr, "DeleteStatus");
                        rulesList.Add(rulesModel);
                    }
                    dr.Close();
                    return rulesList;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
            }
            // As with the other list readers, null means the read failed and an empty list means
            // no active rows.
            return null;
        }

        /// <summary>
        /// 按地区和面单名称查找
        /// </summary>
        /// <returns></returns>
        public RulesInfo GetBy(string provinceName, string cityName, string areaName, string surfaceName)
        {
            // Looks up a rule by region plus SurfaceName. There is no DeleteStatus filter, so
            // soft-deleted rows can be returned. If several rows match, only the first row the
            // reader yields is used, and no ORDER BY fixes which one that is.
            string sqlStr = "Select * FROM [Rules] WHERE [ProvinceName] = ? and [CityName] = ? and [AreaName] = ? and [SurfaceName] = ? ";
            RulesInfo rulesModel = null;
            SQLiteParameter[] parameters = {
                                            new SQLiteParameter("ProvinceName",DbType.String),
                                            new SQLiteParameter("CityName",DbType.String),
                                            new SQLiteParameter("AreaName",DbType.String),
                                            new SQLiteParameter("SurfaceName",DbType.String)
                                        };
            parameters[0].Value = provinceName;
            parameters[1].Value = cityName;
            parameters[2].Value = areaName;
            parameters[3].Value = surfaceName;
            try
            {
                using (SQLiteDataReader dr = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, sqlStr, parameters))
                {
                    // "if" rather than "while": at most one row is mapped.
                    if (dr.Read())
                    {
                        rulesModel = new RulesInfo();
                        rulesModel.ID = SQLiteHelper.GetInt(dr, "ID");
                        rulesModel.ProvinceName = SQLiteHelper.GetString(dr, "ProvinceName");
                        rulesModel.CityName = SQLiteHelper.GetString(dr, "CityName");
                        rulesModel.AreaName = SQLiteHelper.GetString(dr, "AreaName");
                        rulesModel.Priority = SQLiteHelper.GetInt(dr, "Priority");
                        rulesModel.SurfaceName = SQLiteHelper.GetString(dr, "SurfaceName");
                        rulesModel.NoSendAdd = SQLiteHelper.GetString(dr, "NoSendAdd");
                        rulesModel.DeleteStatus = SQLiteHelper.GetInt(dr, "DeleteStatus");
                    }
                    dr.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
            }
            // null is returned both when nothing matches and after a logged exception, so a caller
            // cannot tell the two apart.
            return rulesModel;
        }

        /// <summary>
        /// 按地区和面单名称查找
        /// </summary>
        /// <returns></returns>
        public RulesInfo GetBy(string provinceName, string cityName, string areaName, string surfaceName, SQLiteTransaction trans)
        {
            // Same lookup as the other GetBy, but it runs on the caller's transaction. It can
            // therefore see rows that transaction has inserted or updated but not yet committed.
            // No write lock is taken here.
            string sqlStr = "Select * FROM [Rules] WHERE [ProvinceName] = ? and [CityName] = ? and [AreaName] = ? and [SurfaceName] = ? ";
            RulesInfo rulesModel = null;
            SQLiteParameter[] parameters = {
                                            new SQLiteParameter("ProvinceName",DbType.String),
                                            new SQLiteParameter("CityName",DbType.String),
                                            new SQLiteParameter("AreaName",DbType.String),
                                            new SQLiteParameter("SurfaceName",DbType.String)
                                        };
            parameters[0].Value = provinceName;
            parameters[1].Value = cityName;
            parameters[2].Value = areaName;
            parameters[3].Value = surfaceName;
            try
            {
                // The reader runs on the transaction's own connection. The caller must keep the
                // transaction open until this returns.
                using (SQLiteDataReader dr = SQLiteHelper.ExecuteReader(trans, CommandType.Text, sqlStr, parameters))
                {
                    if (dr.Read())
                    {
                        rulesModel = new RulesInfo();
                        rulesModel.ID = SQLiteHelper.GetInt(dr, "ID");
                        rulesModel.ProvinceName = SQLiteHelper.GetString(dr, "ProvinceName");
                        rulesModel.CityName = SQLiteHelper.GetString(dr, "CityName");
                        rulesModel.AreaName = SQLiteHelper.GetString(dr, "AreaName");
                        rulesModel.Priority = SQLiteHelper.GetInt(dr, "Priority");
                        rulesModel.SurfaceName = SQLiteHelper.GetString(dr, "SurfaceName");
                        rulesModel.NoSendAdd = SQLiteHelper.GetString(dr, "NoSendAdd");
                        rulesModel.DeleteStatus = SQLiteHelper.GetInt(dr, "DeleteStatus");
                    }
                    dr.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
            }
            // null covers both "no row" and "query failed", as in the non-transactional GetBy.
            return rulesModel;
        }

        /// <summary>
        /// 按名称查找
        /// </summary>
        /// <returns></returns>
        public bool Exsist(RulesInfo model, out int rulesID)
        {
            // rulesID keeps -1 unless a matching row supplies an ID, so callers can read it safely
            // even when false is returned.
            rulesID = -1;
            // Checks existence by region plus SurfaceName without filtering on DeleteStatus. A
            // soft-deleted row therefore counts as existing, and its ID is returned.
            string sqlStr = "Select ID from Rules where [ProvinceName] = ? and [CityName] = ? and [AreaName] = ? and [SurfaceName] = ? ";
            SQLiteParameter[] parameters = { new SQLiteParameter("ProvinceName", DbType.String), new SQLiteParameter("CityName", DbType.String), 
                                            new SQLiteParameter("AreaName", DbType.String), new SQLiteParameter("SurfaceName", DbType.String) };
            parameters[0].Value = model.ProvinceName;
            parameters[1].Value = model.CityName;
            parameters[2].Value = model.AreaName;
            parameters[3].Value = model.SurfaceName;

            try
            {
                // Only the first column of the first matching row is read, so with duplicates the
                // ID is whichever row SQLite returns first.
                object obj = SQLiteHelper.ExecuteScalar(DbAccess.TPPConnString, CommandType.Text, sqlStr, parameters);
                // ExecuteScalar gives null when no row matches.
                if (obj == null || string.IsNullOrEmpty((obj).ToString())) return false;
                if (obj != System.DBNull.Value)
                    rulesID = Convert.ToInt32(obj);
                // For example, if the row with ID 42 matches, obj is 42, rulesID becomes 42 and
                // the method returns true.
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
            }
            // An exception also yields false, so a database error looks like "no such rule" to the
            // caller.
            return false;
        }

        /// <summary>
        /// 按名称查找
        /// </summary>
        /// <returns></returns>
        public bool Exsist(RulesInfo model, out RulesInfo existing)
        {
            // existing stays null unless an active row is found.
            existing = null;
            // Unlike the other Exsist, this ignores SurfaceName. It finds the active rule with the
            // lowest ID for the model's region, so an area that already has any active rule
            // reports true.
            string sqlStr = "Select * from Rules where [ProvinceName] = ? and [CityName] = ? and [AreaName] = ? and [DeleteStatus] = 0 order by ID ASC limit 1";
            SQLiteParameter[] parameters = { new SQLiteParameter("ProvinceName", DbType.String), new SQLiteParameter("CityName", DbType.String), 
                                            new SQLiteParameter("AreaName", DbType.String)};
            parameters[0].Value = model.ProvinceName;
            parameters[1].Value = model.CityName;
            parameters[2].Value = model.AreaName;

            try
            {
                using (SQLiteDataReader dr = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, sqlStr, parameters))
                {
                    if (dr.Read())
                    {
                        existing = new RulesInfo();
                        existing.ID = SQLiteHelper.GetInt(dr, "ID");
                        // The region fields are copied from the model, not read back from the row.
                        // The query matched them exactly, so the values are equal.
                        existing.ProvinceName = model.ProvinceName;
                        existing.CityName = model.CityName;
                        existing.AreaName = model.AreaName;
                        // Priority is not mapped here and keeps the RulesInfo default.
                        // DeleteStatus is set to 0 because the query returns only active rows.
                        existing.SurfaceName = SQLiteHelper.GetString(dr, "SurfaceName");
                        existing.NoSendAdd = SQLiteHelper.GetString(dr, "NoSendAdd");
                        existing.DeleteStatus = 0;
                        // Returning inside the using block still disposes the reader, even though
                        // the Close call below is skipped on this path.
                        return true;
                    }
                    dr.Close();
                    return false;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
            }
            // Reached only after a logged exception, so false can also mean the query failed.
            return false;
        }



        #endregion

        #region 插入记录

        /// <summary>
        /// 插入记录
        /// </summary>
        public Int32 Insert(RulesInfo model)
        {
            // Seven positional parameters whose order must match the column list in the INSERT
            // statement. ID is not among them, so the stored row's ID is not written back to the
            // model.
            SQLiteParameter[] parameters = { 
                                               new SQLiteParameter("ProvinceName", DbType.String), new SQLiteParameter("CityName",DbType.String),
                                               new SQLiteParameter("AreaName", DbType.String), new SQLiteParameter("SurfaceName",DbType.String),
                                               new SQLiteParameter("Priority", DbType.Int64), new SQLiteParameter("NoSendAdd", DbType.String),  
                                               new SQLiteParameter("DeleteStatus", DbType.Int64)
                                           };
            // k advances once per assignment. Reordering any of the lines below would bind a value
            // to the wrong column.
            Int32 k = 0;
            parameters[k++].Value = model.ProvinceName;
            parameters[k++].Value = model.CityName;
            parameters[k++].Value = model.AreaName;
            parameters[k++].Value = model.SurfaceName;
            parameters[k++].Value = model.Priority;
            parameters[k++].Value = model.NoSendAdd;
            parameters[k++].Value = model.DeleteStatus;

            try
            {
                string sql = "Insert Into [Rules] ([ProvinceName],[CityName],[AreaName],[SurfaceName],[Priority],[NoSendAdd],[DeleteStatus]) Values(?,?,?,?,?,?,?)";
                // The write lock is held only around the statement, so concurrent writers to the
                // main database run one at a time.
                using (DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    // Returns the affected-row count from ExecuteNonQuery, which is 1 for a
                    // successful single-row insert.
                    return SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, sql, parameters);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
            }
            // -1 marks a logged failure, which a caller can tell apart from a row count.
            return -1;
        }

        /// <summary>
        /// 插入记录
        /// </summary>
        public bool Insert(RulesInfo model, SQLiteTransaction trans)
        {
            // Same column binding as the other Insert, but the statement runs on the caller's
            // transaction without taking the write lock. Locking and commit are left to whoever
            // opened the transaction.
            SQLiteParameter[] parameters = { 
                                               new SQLiteParameter("ProvinceName", DbType.String), new SQLiteParameter("CityName",DbType.String),
                                               new SQLiteParameter("AreaName", DbType.String), new SQLiteParameter("SurfaceName",DbType.String),
                                               new SQLiteParameter("Priority", DbType.Int64), new SQLiteParameter("NoSendAdd", DbType.String),  
                                               new SQLiteParameter("DeleteStatus", DbType.Int64)
                                           };
            Int32 k = 0;
            parameters[k++].Value = model.ProvinceName;
            parameters[k++].Value = model.CityName;
            parameters[k++].Value = model.AreaName;
            parameters[k++].Value = model.SurfaceName;
            parameters[k++].Value = model.Priority;
            parameters[k++].Value = model.NoSendAdd;
            parameters[k++].Value = model.DeleteStatus;

            try
            {
                string sql = "Insert Into [Rules] ([ProvinceName],[CityName],[AreaName],[SurfaceName],[Priority],[NoSendAdd],[DeleteStatus]) Values(?,?,?,?,?,?,?)";
                Int32 rows = SQLiteHelper.ExecuteNonQuery(trans, CommandType.Text, sql, parameters);
                // Reduced to a bool: true when at least one row was inserted.
                return rows > 0;
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
            }
            // The exception is not rethrown, so the transaction is left open. The caller learns of
            // the failure only from false and must choose whether to commit or roll back.
            return false;
        }
        #endregion

        #region 修改记录

        /// <summary>
        /// 修改
        /// </summary>
        public int Update(RulesInfo model, SQLiteTransaction myTrans)
        {
            // Eight parameters: the seven data columns in SET order, then ID last to match the
            // WHERE clause.
            SQLiteParameter[] parameters = { new SQLiteParameter("ProvinceName", DbType.String), new SQLiteParameter("CityName", DbType.String), 
                                               new SQLiteParameter("AreaName", DbType.String), new SQLiteParameter("SurfaceName", DbType.String),
                                               new SQLiteParameter("Priority", DbType.Int64), new SQLiteParameter("NoSendAdd", DbType.String),
                                               new SQLiteParameter("DeleteStatus", DbType.Int64), new SQLiteParameter("ID", DbType.Int64)
                                           };
            Int32 k = 0;
            parameters[k++].Value = model.ProvinceName;
            parameters[k++].Value = model.CityName;
            parameters[k++].Value = model.AreaName;
            parameters[k++].Value = model.SurfaceName;
            parameters[k++].Value = model.Priority;
            parameters[k++].Value = model.NoSendAdd;
            parameters[k++].Value = model.DeleteStatus;
            parameters[k++].Value = model.ID;

            try
            {
                // Overwrites every column of the row with the given ID. Any field left unset on
                // the model is written as stored, not skipped.
                string sql = "UPDATE [Rules] SET [ProvinceName] = ?, [CityName] = ?, [AreaName] = ?, [SurfaceName] = ?, [Priority] = ?, [NoSendAdd] = ? ,[DeleteStatus] = ? WHERE [ID] = ?";
                // Runs on the caller's transaction with no write lock. It returns 0 when no row
                // has that ID and -1 after a logged failure.
                return SQLiteHelper.ExecuteNonQuery(myTrans, CommandType.Text, sql, parameters);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
            }
            return -1;
        }

        /// <summary>
        /// 修改
        /// </summary>
        public int Update(RulesInfo model)
        {
            // Same full-row update as the transactional overload, but on its own connection under
            // the main-database write lock.
            SQLiteParameter[] parameters = { new SQLiteParameter("ProvinceName", DbType.String), new SQLiteParameter("CityName", DbType.String), 
                                               new SQLiteParameter("AreaName", DbType.String), new SQLiteParameter("SurfaceName", DbType.String),
                                               new SQLiteParameter("Priority", DbType.Int64), new SQLiteParameter("NoSendAdd", DbType.String),
                                               new SQLiteParameter("DeleteStatus", DbType.Int64), new SQLiteParameter("ID", DbType.Int64)
                                           };
            Int32 k = 0;
            parameters[k++].Value = model.ProvinceName;
            parameters[k++].Value = model.CityName;
            parameters[k++].Value = model.AreaName;
            parameters[k++].Value = model.SurfaceName;
            parameters[k++].Value = model.Priority;
            parameters[k++].Value = model.NoSendAdd;
            parameters[k++].Value = model.DeleteStatus;
            parameters[k++].Value = model.ID;

            try
            {
                string sql = "UPDATE [Rules] SET [ProvinceName] = ?, [CityName] = ?, [AreaName] = ?, [SurfaceName] = ?, [Priority] = ?, [NoSendAdd] = ? ,[DeleteStatus] = ? WHERE [ID] = ?";
                using (DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    // The return value is the number of rows changed: 1 when the ID exists, 0 when
                    // it does not.
                    return SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, sql, parameters);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
            }
            return -1;
        }


        /// <summary>
        /// 修改
        /// </summary>
        public int UpdateStatus(RulesInfo model)
        {
            // Touches only DeleteStatus, so the rest of the row is left as it is. Setting
            // model.DeleteStatus to 1 soft-deletes the rule and 0 reactivates it.
            SQLiteParameter[] parameters = { new SQLiteParameter("DeleteStatus", DbType.Int64), new SQLiteParameter("ID", DbType.Int64)};
            Int32 k = 0;
            parameters[k++].Value = model.DeleteStatus;
            parameters[k++].Value = model.ID;

            try
            {
                // Matched by ID, so at most one row changes when IDs are unique.
                string sql = "UPDATE [Rules] SET [DeleteStatus] = ?  WHERE [ID] = ?";
                using (DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    return SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, sql, parameters);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
            }
            return -1;
        }


        /// <summary>
        /// 修改
        /// </summary>
        public int UpdateStatus(string mdName)
        {
            // Sets DeleteStatus back to 0 on every row with the given SurfaceName, whatever region
            // it belongs to. Reset uses this to bring back rules for each current form name.
            SQLiteParameter[] parameters = { new SQLiteParameter("SurfaceName", DbType.String) };
            Int32 k = 0;
            parameters[k++].Value = mdName;

            try
            {
                // The status is fixed at 0 here. This overload only reactivates rows and never
                // marks them deleted.
                string sql = "UPDATE [Rules] SET [DeleteStatus] = 0  WHERE [SurfaceName] = ?";
                using(DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    return SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, sql, parameters);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
            }
            // -1 after a logged failure. Otherwise the count of reactivated rows, which is 0 if
            // the name matches nothing.
            return -1;
        }


        #endregion

        #region 删除记录
        /// <summary>
        /// 按记录号删除规则
        /// </summary>
        public bool Delete(Int32 id)
        {
            // Removes the row for good instead of setting DeleteStatus, so the row cannot be
            // brought back with UpdateStatus.
            SQLiteParameter[] parameters = null;
            parameters = new SQLiteParameter[]{
                    new SQLiteParameter("ID", DbType.Int64)							   
            };
            string sql = "Delete From [Rules] WHERE [ID] = ?";
            parameters[0].Value = id;
            try
            {
                using (DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    Int32 rows = SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, sql, parameters);
                    // false when no row had that ID, and also when an error was caught below.
                    return rows > 0;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                return false;
            }
        }


        /// <summary>
        /// 批量删除规则
        /// </summary>
        public bool Delete(List<RulesInfo> ruleList)
        {
            // Deletes the given rules by ID in chunks of 100, each chunk in its own connection,
            // transaction and write-lock scope. An empty list skips the loop and returns true. A
            // null list throws inside the try and returns false.
            try
            {
                // Batch size. For example, 250 rules give ranges [0,100), [100,200) and [200,250),
                // with currIndex at 0, 100 and 200, then 300, which ends the loop.
                Int32 comitSize = 100;
                Int32 currIndex = 0;
                while (currIndex < ruleList.Count)
                {
                    List<RulesInfo> partRuleList = new List<RulesInfo>();
                    Int32 size = comitSize;
                    // Shortens the last chunk so GetRange never reads past the end of the list.
                    if (currIndex + comitSize > ruleList.Count)
                        size = ruleList.Count - currIndex;
                    partRuleList = ruleList.GetRange(currIndex, size);

                    // The lock is taken again for each chunk and released between chunks, so other
                    // writers can run between batches.
                    using (DbAccess.GetSQLiteWriteLock_MainDB())
                    {
                        using (SQLiteConnection myConn = new SQLiteConnection(DbAccess.TPPConnString))
                        {
                            myConn.Open();
                            // All deletes of one chunk commit together. If one statement throws,
                            // Commit is never reached and that chunk is not committed.
                            SQLiteTransaction myTrans = myConn.BeginTransaction();
                            foreach (RulesInfo rule in partRuleList)
                            {
                                string sql = "Delete From [Rules] WHERE [ID] = ?";
                                SQLiteParameter[] parameters = { new SQLiteParameter("ID", DbType.Int64) };
                                parameters[0].Value = rule.ID;
                                SQLiteHelper.ExecuteNonQuery(myTrans, CommandType.Text, sql, parameters);
                            }
                            // Chunks committed earlier stay committed, so a false result can still
                            // mean some rules were already deleted.
                            myTrans.Commit();
                        }
                    }

                    // Steps by the full batch size even after a short last chunk. That pushes
                    // currIndex past Count and ends the loop.
                    currIndex += comitSize;
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 按面单名称标记删除规则
        /// </summary>
        public Int32 DelteByMDName(string mdName, Int32 deleteBank)
        {
            // A soft delete: rows get DeleteStatus 1 and are not removed. deleteBank picks the
            // scope.
            SQLiteParameter[] parameters = null;
            string sql = null;
            // deleteBank 0 marks only the rows whose SurfaceName equals mdName.
            if (deleteBank == 0)
            {
                parameters = new SQLiteParameter[]{
                    new SQLiteParameter("SurfaceName", DbType.String)
                };
                parameters[0].Value = mdName;

                sql = "Update [Rules] Set [DeleteStatus] = 1 WHERE [SurfaceName] = ?";
            }
            else
            {
                // Any other deleteBank value marks every row in the table and ignores mdName.
                // Reset relies on this by passing null with 1.
                parameters = new SQLiteParameter[]{new SQLiteParameter("DeleteStatus", DbType.Int64)};
                parameters[0].Value = 1;
                sql = "Update [Rules] Set [DeleteStatus] = ? "; ;
            }
            try
            {
                using (DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    // Returns the number of rows marked, or -1 after a logged failure.
                    return SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, sql, parameters);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// Rebuilds the active set: every rule is first marked deleted, then rules whose
        /// SurfaceName equals a given FormName are reactivated. For example, with forms A and B,
        /// all rows go to status 1, then the A rows and B rows go back to 0.
        /// </summary>
        public int Reset(List<UserKDFormsInfo> modelList)
        {
            Int32 rows = -1;
            // The mark-all step has to come first. Running it after the reactivations would undo
            // them.
            rows = DelteByMDName(null, 1);
            // Each step uses its own statement and lock, not one transaction. A failure part way
            // leaves the earlier changes in place and returns -1.
            if (rows == -1) return -1;

            // modelList must not be null: foreach on null throws, and nothing here catches it.
            foreach (UserKDFormsInfo form in modelList)
            {
                rows = UpdateStatus(form.FormName);
                if (rows == -1) return -1;
            }
            // The result is the row count of the last reactivation only, not a total. With an
            // empty list it is the count from the mark-all step.
            return rows;
        }

        /// <summary>
        /// 按地区删除规则
        /// </summary>
        public Int32 Delete(string province, string city, string area)
        {
            // Removes rows for good, at a scope chosen by which arguments are empty. An empty city
            // removes the whole province, whatever area is given.
            SQLiteParameter[] parameters = null;
            string sql = null;
            // Checked before area, so province "P", city "" and area "X" deletes every rule in P.
            if (string.IsNullOrEmpty(city))
            {
                parameters = new SQLiteParameter[]{
                    new SQLiteParameter("ProvinceName", DbType.String)
                };
                // A null province compares with NULL and matches no row, so nothing is deleted.
                parameters[0].Value = province;
                sql = "Delete From [Rules] WHERE [ProvinceName] = ? ";
            }
            else if (string.IsNullOrEmpty(area))
            {
                parameters = new SQLiteParameter[]{
                    new SQLiteParameter("ProvinceName", DbType.String), new SQLiteParameter("CityName", DbType.String)
                };
                parameters[0].Value = province;
                parameters[1].Value = city;
                sql = "Delete From [Rules] WHERE [ProvinceName] = ? AND [CityName] = ? ";
            }
            else
            {
                parameters = new SQLiteParameter[]{
                    new SQLiteParameter("ProvinceName", DbType.String), new SQLiteParameter("CityName", DbType.String),
                    new SQLiteParameter("AreaName", DbType.String)
                };
                parameters[0].Value = province;
                parameters[1].Value = city;
                parameters[2].Value = area;
                sql = "Delete From [Rules] WHERE [ProvinceName] = ? AND [CityName] = ? AND [AreaName]= ?";
            }

            try
            {
                using (DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    // Returns the number of rows removed, which can be many for the province and
                    // city scopes, or -1 after a logged failure.
                    return SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, sql, parameters);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                return -1;
            }
        }

        #endregion
    }
}
