/*
 * Stores per-account counters for orders, printing, sales, login period and order downloads in the
 * TempLog table through OleDb, keyed by AccountId. Insert adds a row, Update overwrites every
 * counter of the rows whose AccountId matches, and GetByAccountId reads one back. Neither Insert
 * nor Update checks whether a row already exists, so choosing between them is the caller's job.
 * Every method logs its exceptions and returns normally, so failures show up only in the log.
 */
using System;
using System.Data;
using System.Data.OleDb;

using Garroren.Utility;

using LorbeTix.Data;
using LorbeTix.Provider;

namespace LorbeTix.DAL
{
    /// <summary>
    /// 数据访问类:TempLog
    /// </summary>
    class TempLog
    {
        DataProvider provider = DataProvider.Ins;
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Insert(TempLogInfo tempLogInfo)
        {
            // OleDb binds ? placeholders by position, not by name, so this array must follow the
            // column order of the INSERT text; the names are only labels.
            OleDbParameter[] parameters = {
					new OleDbParameter("AccountId", OleDbType.VarWChar, 0),
					new OleDbParameter("OrdersNum", OleDbType.Integer,4),
					new OleDbParameter("PrintDlyTimes", OleDbType.Integer,4),
					new OleDbParameter("PrintShippingTimes", OleDbType.Integer,4),
					new OleDbParameter("PrintPickingTimes", OleDbType.Integer,4),
					new OleDbParameter("SellGoodsNum", OleDbType.Integer,4),
					new OleDbParameter("SellMoney", OleDbType.Double,8),
					new OleDbParameter("LoginPeriod", OleDbType.Double,8),
					new OleDbParameter("DownloadOrderTimes", OleDbType.Integer,4),
					new OleDbParameter("DownloadOrderCount", OleDbType.Integer,4)};

            // Values are assigned through j in the same order, so reordering one of these lines
            // without also reordering the array and the SQL puts values into the wrong columns.
            int j = 0;
            parameters[j++].Value = tempLogInfo.AccountId;
            parameters[j++].Value = tempLogInfo.OrdersNum;
            parameters[j++].Value = tempLogInfo.PrintDlyTimes;
            parameters[j++].Value = tempLogInfo.PrintShippingTimes;
            parameters[j++].Value = tempLogInfo.PrintPickingTimes;
            parameters[j++].Value = tempLogInfo.SellGoodsNum;
            parameters[j++].Value = tempLogInfo.SellMoney;
            parameters[j++].Value = tempLogInfo.LoginPeriod;
            parameters[j++].Value = tempLogInfo.DownloadOrderTimes;
            parameters[j++].Value = tempLogInfo.DownloadOrderCount;

            try
            {
                string strSql = "INSERT INTO [TempLog] ([AccountId], [OrdersNum], [PrintDlyTimes], [PrintShippingTimes], [PrintPickingTimes], [SellGoodsNum], [SellMoney], [LoginPeriod], [DownloadOrderTimes], [DownloadOrderCount]) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
                OleDbHelper.ExecuteNonQuery(provider.ConnectionString, CommandType.Text, strSql, parameters);
            }
            catch (Exception e)
            {
                // The exception is logged and swallowed, so the caller cannot tell whether the row
                // was written.
                Logger.Error(e.ToString());
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(TempLogInfo tempLogInfo)
        {
            // AccountId is last because its ? is the final placeholder, the one in the WHERE
            // clause.
            OleDbParameter[] parameters = {
					new OleDbParameter("OrdersNum", OleDbType.Integer,4),
					new OleDbParameter("PrintDlyTimes", OleDbType.Integer,4),
					new OleDbParameter("PrintShippingTimes", OleDbType.Integer,4),
					new OleDbParameter("PrintPickingTimes", OleDbType.Integer,4),
					new OleDbParameter("SellGoodsNum", OleDbType.Integer,4),
					new OleDbParameter("SellMoney", OleDbType.Double,8),
					new OleDbParameter("LoginPeriod", OleDbType.Double,8),
					new OleDbParameter("DownloadOrderTimes", OleDbType.Integer,4),
					new OleDbParameter("DownloadOrderCount", OleDbType.Integer,4),
					new OleDbParameter("AccountId", OleDbType.VarWChar, 0)};

            int j = 0;
            parameters[j++].Value = tempLogInfo.OrdersNum;
            parameters[j++].Value = tempLogInfo.PrintDlyTimes;
            parameters[j++].Value = tempLogInfo.PrintShippingTimes;
            parameters[j++].Value = tempLogInfo.PrintPickingTimes;
            parameters[j++].Value = tempLogInfo.SellGoodsNum;
            parameters[j++].Value = tempLogInfo.SellMoney;
            parameters[j++].Value = tempLogInfo.LoginPeriod;
            parameters[j++].Value = tempLogInfo.DownloadOrderTimes;
            parameters[j++].Value = tempLogInfo.DownloadOrderCount;
            parameters[j++].Value = tempLogInfo.AccountId;

            try
            {
                // When no row matches, nothing is written and no error is raised.
                string strSql = "UPDATE [TempLog] SET [OrdersNum] = ?, [PrintDlyTimes] = ?, [PrintShippingTimes] = ?, [PrintPickingTimes] = ?, [SellGoodsNum] = ?, [SellMoney] = ?, [LoginPeriod] = ?, [DownloadOrderTimes] = ?, [DownloadOrderCount] = ? WHERE [AccountId] = ?";
                OleDbHelper.ExecuteNonQuery(provider.ConnectionString, CommandType.Text, strSql, parameters);
            }
            catch (Exception e)
            {
                Logger.Error(e.ToString());
            }
        }
        /// <summary>
        /// 得到数据中的实体
        /// </summary>
        public TempLogInfo GetByAccountId(string accountId)
        {
            // Stays null when no row matches and also when the query fails, so null covers both
            // cases.
            TempLogInfo tempLogInfo = null;
            OleDbParameter[] parameters = {
					new OleDbParameter("AccountId", OleDbType.VarWChar, 0)};
            parameters[0].Value = accountId;

            try
            {
                string strSql = "SELECT [AccountId], [OrdersNum], [PrintDlyTimes], [PrintShippingTimes], [PrintPickingTimes], [SellGoodsNum], [SellMoney], [LoginPeriod], [DownloadOrderTimes], [DownloadOrderCount] FROM [TempLog] WHERE [AccountId] = ?";
                using (OleDbDataReader rdr = OleDbHelper.ExecuteReader(provider.ConnectionString, CommandType.Text, strSql, parameters))
                {
                    // Only the first matching row is read.
                    if (rdr.Read())
                    {
                        tempLogInfo = new TempLogInfo();

                        tempLogInfo.AccountId = OleDbHelper.GetString(rdr, "AccountId");
                        tempLogInfo.OrdersNum = OleDbHelper.GetInt(rdr, "OrdersNum");
                        tempLogInfo.PrintDlyTimes = OleDbHelper.GetInt(rdr, "PrintDlyTimes");
                        tempLogInfo.PrintShippingTimes = OleDbHelper.GetInt(rdr, "PrintShippingTimes");
                        tempLogInfo.PrintPickingTimes = OleDbHelper.GetInt(rdr, "PrintPickingTimes");
                        tempLogInfo.SellGoodsNum = OleDbHelper.GetInt(rdr, "SellGoodsNum");
                        tempLogInfo.SellMoney = OleDbHelper.GetDouble(rdr, "SellMoney");
                        tempLogInfo.LoginPeriod = OleDbHelper.GetDouble(rdr, "LoginPeriod");
                        tempLogInfo.DownloadOrderTimes = OleDbHelper.GetInt(rdr, "DownloadOrderTimes");
                        tempLogInfo.DownloadOrderCount = OleDbHelper.GetInt(rdr, "DownloadOrderCount");

                    }
                    rdr.Close();
                }
            }
            catch (Exception e)
            {
                Logger.Error(e.ToString());
            }

            return tempLogInfo;
        }

        /// <summary>
        /// A single logger, named after this class, is shared by all instances.
        /// </summary>
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    }
}
