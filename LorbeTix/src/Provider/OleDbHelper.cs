/*
 * Runs OLE DB commands from a connection string and reads reader columns, with DBNull and
 * unconvertible values replaced by defaults. ExecuteNonQuery, ExecuteScalar and ExecuteDataTable
 * each open a connection, build the command through PrepareCommand, and close both before
 * returning. ExecuteReader hands its open connection to the returned reader, which the caller must
 * close. GetInt reuses GetDouble, so both share its null and conversion rules.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;

namespace Garroren.Utility
{
    /// <summary>
    /// Access数据库(ppdb.mdb)访问帮助类
    /// </summary>
    public static class OleDbHelper
    {
        #region 执行命令

        /// <summary>
        /// 执行命令，返回受影响的行数
        /// </summary>
        /// <param name="connectionString">连接字符串</param>
        /// <param name="commandType">命令类型</param>
        /// <param name="commandText">SQL语句</param>
        /// <param name="commandParameters">参数，按 ? 的位置顺序绑定</param>
        /// <returns>受影响的行数</returns>
        public static int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText, params OleDbParameter[] commandParameters)
        {
            // The using blocks close the connection and the command even when the command throws.
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                conn.Open();
                using (OleDbCommand cmd = PrepareCommand(conn, commandType, commandText, commandParameters))
                {
                    return cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// 执行查询，返回数据读取器，读取器关闭时连接随之关闭
        /// </summary>
        public static OleDbDataReader ExecuteReader(string connectionString, CommandType commandType, string commandText, params OleDbParameter[] commandParameters)
        {
            // No using block here because the connection has to stay open after this method
            // returns; CommandBehavior.CloseConnection closes it when the reader is closed.
            OleDbConnection conn = new OleDbConnection(connectionString);
            try
            {
                conn.Open();
                OleDbCommand cmd = PrepareCommand(conn, commandType, commandText, commandParameters);
                return cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                // Until the reader exists nothing else owns the connection, so any failure closes
                // it here and rethrows the original exception.
                conn.Close();
                throw;
            }
        }

        /// <summary>
        /// 执行查询，返回第一行第一列的值，无记录时返回 null
        /// </summary>
        public static object ExecuteScalar(string connectionString, CommandType commandType, string commandText, params OleDbParameter[] commandParameters)
        {
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                conn.Open();
                using (OleDbCommand cmd = PrepareCommand(conn, commandType, commandText, commandParameters))
                {
                    // Returns null when the query yields no rows and DBNull.Value when the first
                    // cell is NULL, so callers need to check for both.
                    return cmd.ExecuteScalar();
                }
            }
        }

        /// <summary>
        /// 执行查询，返回数据表
        /// </summary>
        public static DataTable ExecuteDataTable(string connectionString, CommandType commandType, string commandText, params OleDbParameter[] commandParameters)
        {
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                conn.Open();
                using (OleDbCommand cmd = PrepareCommand(conn, commandType, commandText, commandParameters))
                using (OleDbDataAdapter da = new OleDbDataAdapter(cmd))
                {
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    return dt;
                }
            }
        }

        private static OleDbCommand PrepareCommand(OleDbConnection conn, CommandType commandType, string commandText, OleDbParameter[] commandParameters)
        {
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = conn;
            cmd.CommandText = commandText;
            cmd.CommandType = commandType;
            if (commandParameters != null)
            {
                foreach (OleDbParameter p in commandParameters)
                {
                    // Parameters are added in array order, and an OLE DB parameter object can
                    // belong to only one command's collection at a time.
                    cmd.Parameters.Add(p);
                }
            }
            return cmd;
        }

        #endregion

        #region 读取字段值（空值安全）

        /// <summary>
        /// 读取字符串，DBNull 返回空字符串
        /// </summary>
        public static string GetString(OleDbDataReader reader, string columnName)
        {
            object value = reader[columnName];
            return value == DBNull.Value ? string.Empty : value.ToString();
        }

        /// <summary>
        /// 读取整数，DBNull 或无法转换时返回 0
        /// </summary>
        public static int GetInt(OleDbDataReader reader, string columnName)
        {
            // The double is truncated toward zero, so 3.9 becomes 3, -2.7 becomes -2 and true
            // becomes 1.
            return (int)GetDouble(reader, columnName);
        }

        /// <summary>
        /// 读取双精度数，DBNull 或无法转换时返回 0
        /// </summary>
        public static double GetDouble(OleDbDataReader reader, string columnName)
        {
            object value = reader[columnName];
            if (value == DBNull.Value)
            {
                return 0;
            }
            // Boolean columns arrive as bool, and the text True or False would not parse as a
            // number, so they are mapped to 1 and 0 first.
            if (value is bool)
            {
                return (bool)value ? 1 : 0;
            }
            double d;
            // Other values go through invariant text and back. A decimal 12.5 gives 12.5, the
            // string 1,234 gives 1234 because NumberStyles.Any allows group separators, and abc
            // gives 0.
            return double.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? d : 0;
        }

        /// <summary>
        /// 读取日期时间，DBNull 或无法转换时返回默认值
        /// </summary>
        public static DateTime GetDateTime(OleDbDataReader reader, string columnName, DateTime defaultValue)
        {
            object value = reader[columnName];
            if (value is DateTime)
            {
                return (DateTime)value;
            }
            DateTime dt;
            // Unlike GetDouble, the text fallback parses with the current culture; DBNull or text
            // that is not a date returns defaultValue.
            return value != DBNull.Value && DateTime.TryParse(value.ToString(), out dt) ? dt : defaultValue;
        }

        #endregion
    }
}
