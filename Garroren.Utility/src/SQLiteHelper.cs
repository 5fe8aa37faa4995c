using System;
using System.Data;
using System.Data.SQLite;
using System.Globalization;

namespace Garroren.Utility
{
    /// <summary>
    /// SQLite数据库访问帮助类
    /// </summary>
    public static class SQLiteHelper
    {
        #region 执行命令

        /// <summary>
        /// 执行命令，返回受影响的行数
        /// </summary>
        /// <param name="connectionString">连接字符串</param>
        /// <param name="commandType">命令类型</param>
        /// <param name="commandText">SQL语句</param>
        /// <param name="commandParameters">参数</param>
        /// <returns>受影响的行数</returns>
        public static int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText, params SQLiteParameter[] commandParameters)
        {
            // A fresh connection per call, disposed on return, so nothing is shared between calls
            // and, outside an explicit transaction, each statement commits on its own.
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                conn.Open();
                using (SQLiteCommand cmd = PrepareCommand(conn, null, commandType, commandText, commandParameters))
                {
                    return cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// 在事务中执行命令，返回受影响的行数
        /// </summary>
        public static int ExecuteNonQuery(SQLiteTransaction transaction, CommandType commandType, string commandText, params SQLiteParameter[] commandParameters)
        {
            // Runs on the transaction's own connection so the change joins that transaction;
            // committing or rolling back stays with the caller.
            using (SQLiteCommand cmd = PrepareCommand(transaction.Connection, transaction, commandType, commandText, commandParameters))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 执行查询，返回数据读取器，读取器关闭时连接随之关闭
        /// </summary>
        public static SQLiteDataReader ExecuteReader(string connectionString, CommandType commandType, string commandText, params SQLiteParameter[] commandParameters)
        {
            // No using block: the connection must outlive this method, and
            // CommandBehavior.CloseConnection closes it only when the caller closes the returned
            // reader, so the reader has to be disposed.
            SQLiteConnection conn = new SQLiteConnection(connectionString);
            try
            {
                conn.Open();
                SQLiteCommand cmd = PrepareCommand(conn, null, commandType, commandText, commandParameters);
                return cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                // Before a reader exists nothing else owns the connection, so it is closed here
                // and the original exception is rethrown with its stack.
                conn.Close();
                throw;
            }
        }

        /// <summary>
        /// 在事务中执行查询，返回数据读取器
        /// </summary>
        public static SQLiteDataReader ExecuteReader(SQLiteTransaction transaction, CommandType commandType, string commandText, params SQLiteParameter[] commandParameters)
        {
            SQLiteCommand cmd = PrepareCommand(transaction.Connection, transaction, commandType, commandText, commandParameters);
            // No CloseConnection here, because the transaction owns the connection; closing the
            // reader leaves it open.
            return cmd.ExecuteReader();
        }

        /// <summary>
        /// 执行查询，返回第一行第一列的值
        /// </summary>
        public static object ExecuteScalar(string connectionString, CommandType commandType, string commandText, params SQLiteParameter[] commandParameters)
        {
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                conn.Open();
                using (SQLiteCommand cmd = PrepareCommand(conn, null, commandType, commandText, commandParameters))
                {
                    // Gives null when the query returns no rows and DBNull.Value when the first
                    // column is NULL; IsExists treats both as false.
                    return cmd.ExecuteScalar();
                }
            }
        }

        /// <summary>
        /// 在事务中执行查询，返回第一行第一列的值
        /// </summary>
        public static object ExecuteScalar(SQLiteTransaction transaction, CommandType commandType, string commandText, params SQLiteParameter[] commandParameters)
        {
            using (SQLiteCommand cmd = PrepareCommand(transaction.Connection, transaction, commandType, commandText, commandParameters))
            {
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// 执行查询，返回数据集
        /// </summary>
        public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText, params SQLiteParameter[] commandParameters)
        {
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                conn.Open();
                // The DataSet is filled before the connection is disposed and holds its rows in
                // memory, so it stays usable afterwards.
                return ExecuteDataset(conn, null, commandType, commandText, commandParameters);
            }
        }

        /// <summary>
        /// 在事务中执行查询，返回数据集
        /// </summary>
        public static DataSet ExecuteDataset(SQLiteTransaction transaction, CommandType commandType, string commandText, params SQLiteParameter[] commandParameters)
        {
            return ExecuteDataset(transaction.Connection, transaction, commandType, commandText, commandParameters);
        }

        /// <summary>
        /// 执行查询，返回第一个数据表
        /// </summary>
        public static DataTable ExecuteDataTable(string connectionString, CommandType commandType, string commandText, params SQLiteParameter[] commandParameters)
        {
            // A statement that returns no result set leaves the DataSet without tables, so
            // Tables[0] throws.
            return ExecuteDataset(connectionString, commandType, commandText, commandParameters).Tables[0];
        }

        /// <summary>
        /// 在已有连接上执行查询，返回第一个数据表；连接未打开时先打开
        /// </summary>
        public static DataTable ExecuteDataTable(SQLiteConnection connection, CommandType commandType, string commandText, params SQLiteParameter[] commandParameters)
        {
            // The connection is opened if needed but never closed here; it stays with the caller.
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }
            return ExecuteDataset(connection, null, commandType, commandText, commandParameters).Tables[0];
        }

        /// <summary>
        /// 判断查询结果（如 count(1)）是否表示记录存在
        /// </summary>
        public static bool Exists(string connectionString, CommandType commandType, string commandText, params SQLiteParameter[] commandParameters)
        {
            return IsExists(ExecuteScalar(connectionString, commandType, commandText, commandParameters));
        }

        /// <summary>
        /// 在事务中判断记录是否存在
        /// </summary>
        public static bool Exists(SQLiteTransaction transaction, CommandType commandType, string commandText, params SQLiteParameter[] commandParameters)
        {
            return IsExists(ExecuteScalar(transaction, commandType, commandText, commandParameters));
        }

        private static bool IsExists(object obj)
        {
            if (obj == null || obj == DBNull.Value)
            {
                return false;
            }
            long count;
            // Values are judged by their text: null or DBNull is false, "0" is false, "3" is true,
            // and text that is not an integer, such as "abc" or "0.5", counts as true.
            return !long.TryParse(obj.ToString(), out count) || count != 0;
        }

        private static DataSet ExecuteDataset(SQLiteConnection conn, SQLiteTransaction transaction, CommandType commandType, string commandText, SQLiteParameter[] commandParameters)
        {
            using (SQLiteCommand cmd = PrepareCommand(conn, transaction, commandType, commandText, commandParameters))
            using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmd))
            {
                DataSet ds = new DataSet();
                // Fill adds one table per result set, named Table, Table1 and so on, which is why
                // callers take Tables[0].
                da.Fill(ds);
                return ds;
            }
        }

        private static SQLiteCommand PrepareCommand(SQLiteConnection conn, SQLiteTransaction transaction, CommandType commandType, string commandText, SQLiteParameter[] commandParameters)
        {
            SQLiteCommand cmd = conn.CreateCommand();
            cmd.CommandText = commandText;
            cmd.CommandType = commandType;
            if (transaction != null)
            {
                cmd.Transaction = transaction;
            }
            if (commandParameters != null)
            {
                foreach (SQLiteParameter p in commandParameters)
                {
                    // Null entries are skipped, so a parameter array may carry holes.
                    if (p == null)
                    {
                        continue;
                    }
                    // 未赋值的参数按 NULL 处理
                    if (p.Value == null && (p.Direction == ParameterDirection.Input || p.Direction == ParameterDirection.InputOutput))
                    {
                        // This changes the caller's parameter object itself, so it still holds
                        // DBNull.Value afterwards; Output and ReturnValue parameters are left
                        // untouched.
                        p.Value = DBNull.Value;
                    }
                    cmd.Parameters.Add(p);
                }
            }
            return cmd;
        }

        #endregion

        #region 读取字段值（空值安全）

        /// <summary>
        /// 读取行中的字段值，查询未包含该列时视为空值
        /// </summary>
        private static object Value(DataRow row, string columnName)
        {
            // Only the DataRow readers check for the column; the IDataRecord readers pass the name
            // straight to the reader's indexer and depend on its lookup for a missing column.
            return row.Table.Columns.Contains(columnName) ? row[columnName] : DBNull.Value;
        }

        /// <summary>
        /// 读取字符串，DBNull 返回空字符串
        /// </summary>
        public static string GetString(IDataRecord reader, string columnName) { return ToString(reader[columnName]); }
        /// <summary>
        /// 读取字符串，DBNull 返回空字符串
        /// </summary>
        public static string GetString(this DataRow row, string columnName) { return ToString(Value(row, columnName)); }

        /// <summary>
        /// 读取整数，DBNull 或无法转换时返回 0
        /// </summary>
        public static int GetInt(IDataRecord reader, string columnName) { return (int)ToInt64(reader[columnName]); }
        /// <summary>
        /// 读取整数，DBNull 或无法转换时返回 0
        /// </summary>
        public static int GetInt(this DataRow row, string columnName) { return (int)ToInt64(Value(row, columnName)); }

        /// <summary>
        /// 读取短整数，DBNull 或无法转换时返回 0
        /// </summary>
        public static short GetInt16(IDataRecord reader, string columnName) { return (short)ToInt64(reader[columnName]); }
        /// <summary>
        /// 读取短整数，DBNull 或无法转换时返回 0
        /// </summary>
        public static short GetInt16(DataRow row, string columnName) { return (short)ToInt64(Value(row, columnName)); }

        /// <summary>
        /// 读取长整数，DBNull 或无法转换时返回 0
        /// </summary>
        public static long GetInt64(IDataRecord reader, string columnName) { return ToInt64(reader[columnName]); }
        /// <summary>
        /// 读取长整数，DBNull 或无法转换时返回 0
        /// </summary>
        public static long GetInt64(DataRow row, string columnName) { return ToInt64(Value(row, columnName)); }

        /// <summary>
        /// 读取字节，DBNull 或无法转换时返回 0
        /// </summary>
        public static byte GetByte(IDataRecord reader, string columnName) { return (byte)ToInt64(reader[columnName]); }
        /// <summary>
        /// 读取字节，DBNull 或无法转换时返回 0
        /// </summary>
        public static byte GetByte(DataRow row, string columnName) { return (byte)ToInt64(Value(row, columnName)); }

        /// <summary>
        /// 读取双精度数，DBNull 或无法转换时返回 0
        /// </summary>
        public static double GetDouble(IDataRecord reader, string columnName) { return ToDouble(reader[columnName]); }
        /// <summary>
        /// 读取双精度数，DBNull 或无法转换时返回 0
        /// </summary>
        public static double GetDouble(DataRow row, string columnName) { return ToDouble(Value(row, columnName)); }

        /// <summary>
        /// 读取日期时间，DBNull 或无法转换时返回默认值
        /// </summary>
        public static DateTime GetDateTime(IDataRecord reader, string columnName, DateTime defaultValue) { return ToDateTime(reader[columnName], defaultValue); }
        /// <summary>
        /// 读取日期时间，DBNull 或无法转换时返回默认值
        /// </summary>
        public static DateTime GetDateTime(DataRow row, string columnName, DateTime defaultValue) { return ToDateTime(Value(row, columnName), defaultValue); }

        /// <summary>
        /// 读取布尔值，数值非 0 为真；DBNull 或无法转换时返回默认值
        /// </summary>
        public static bool GetBoolean(IDataRecord reader, string columnName, bool defaultValue) { return ToBoolean(reader[columnName], defaultValue); }
        /// <summary>
        /// 读取布尔值，数值非 0 为真；DBNull 或无法转换时返回默认值
        /// </summary>
        public static bool GetBoolean(DataRow row, string columnName, bool defaultValue) { return ToBoolean(Value(row, columnName), defaultValue); }

        private static string ToString(object value)
        {
            // Non-null values use their own ToString, so numbers and dates come out in the current
            // culture's format.
            return (value == null || value == DBNull.Value) ? string.Empty : value.ToString();
        }

        /// <summary>
        /// GetInt, GetInt16 and GetByte narrow this long with a plain cast, which in the default
        /// unchecked context wraps: 300 read through GetByte gives 44, 70000 through GetInt16 gives
        /// 4464.
        /// </summary>
        private static long ToInt64(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return 0;
            }
            // Numeric and bool values go through Convert, which rounds to nearest even: 2.5 gives
            // 2, 3.5 gives 4, true gives 1. DateTime is kept out because Convert.ToInt64 rejects
            // it with InvalidCastException, and out-of-range numbers throw OverflowException.
            if (value is IConvertible && !(value is string) && !(value is DateTime))
            {
                return Convert.ToInt64(value, CultureInfo.InvariantCulture);
            }
            long l;
            // Integer text parses directly with the current culture, e.g. "42" gives 42.
            if (long.TryParse(value.ToString(), out l))
            {
                return l;
            }
            double d;
            // Decimal or exponent text falls back to double and is cut toward zero: "2.7" gives 2
            // (while a double 2.7 gives 3 above) and "1.5e3" gives 1500; a byte array turns into
            // its type name and gives 0, like any other unparsable text.
            return double.TryParse(value.ToString(), NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? (long)d : 0;
        }

        private static double ToDouble(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return 0;
            }
            if (value is IConvertible && !(value is string) && !(value is DateTime))
            {
                return Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
            double d;
            // Text parses with the invariant culture, so '.' is the decimal point: "3.14" gives
            // 3.14 whatever the machine's culture, and unparsable text gives 0.
            return double.TryParse(value.ToString(), NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? d : 0;
        }

        private static DateTime ToDateTime(object value, DateTime defaultValue)
        {
            // A stored DateTime comes back unchanged; any other value is turned to text and parsed
            // by DateTime.TryParse, which follows the current culture.
            if (value is DateTime)
            {
                return (DateTime)value;
            }
            DateTime dt;
            if (value == null || value == DBNull.Value || !DateTime.TryParse(value.ToString(), out dt))
            {
                return defaultValue;
            }
            return dt;
        }

        private static bool ToBoolean(object value, bool defaultValue)
        {
            if (value == null || value == DBNull.Value)
            {
                return defaultValue;
            }
            if (value is bool)
            {
                return (bool)value;
            }
            // Other values are read as trimmed text, so a long 1 becomes "1".
            string s = value.ToString().Trim();
            bool b;
            // bool.TryParse takes "true" or "false" in any letter case.
            if (bool.TryParse(s, out b))
            {
                return b;
            }
            double d;
            // Numeric text decides by zero: "0" and "0.0" give false, "2" and "-1" give true, and
            // text such as "yes" gives defaultValue.
            return double.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? d != 0 : defaultValue;
        }

        #endregion
    }
}
