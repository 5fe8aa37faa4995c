/*
 * Collects audit lines for orders in two static buffers, each guarded by locking the list itself.
 * Download threads add TradeInfo objects to DownLoadTradeList, and AddModel formats every other
 * operation into a line at once. SaveTBSecureRecords empties both buffers, downloads first, and
 * appends everything to one UTF-8 file per day under SysConfig.RootPath\Log. CheckFirstUseRDS
 * separately writes the time of the first RDS use into the updater settings INI.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Garroren.Model;
using Garroren.Utility;

namespace LorbeTix.Helper
{
    /// <summary>
    /// 淘宝订单数据安全记录：记下下载和发货的订单，定时写入 Log\TBSecure_日期.txt
    /// </summary>
    public static class TBSecureHelper
    {
        /// <summary>
        /// 已下载、尚未记录的订单（下载线程加入，使用时须锁住）
        /// </summary>
        public static List<TradeInfo> DownLoadTradeList = new List<TradeInfo>();

        /// <summary>
        /// Formatted lines waiting to be written. Lock this list before reading or changing it.
        /// </summary>
        private static List<string> _records = new List<string>();

        /// <summary>
        /// 记录一次订单操作
        /// </summary>
        public static void AddModel(TradeInfo trade, string operation)
        {
            lock (_records)
            {
                _records.Add(MakeRecord(trade, operation));
            }
        }

        /// <summary>
        /// 把待记录的下载和操作写入当天的记录文件
        /// </summary>
        public static void SaveTBSecureRecords()
        {
            List<string> lines = new List<string>();
            // Download lines are formatted here, so their timestamp is the save time, not the
            // download time.
            lock (DownLoadTradeList)
            {
                foreach (TradeInfo trade in DownLoadTradeList)
                {
                    lines.Add(MakeRecord(trade, "下载订单"));
                }
                DownLoadTradeList.Clear();
            }
            lock (_records)
            {
                lines.AddRange(_records);
                _records.Clear();
            }
            // When nothing is pending, neither the directory nor the file is created.
            if (lines.Count == 0) return;
            string dir = Path.Combine(SysConfig.RootPath, "Log");
            Directory.CreateDirectory(dir);
            // The file name comes from the current local date, so a save after midnight goes to
            // the new day's file. The trailing CRLF makes the next append start on a new line.
            File.AppendAllText(Path.Combine(dir, string.Format("TBSecure_{0:yyyyMMdd}.txt", DateTime.Now)),
                string.Join("\r\n", lines.ToArray()) + "\r\n", Encoding.UTF8);
        }

        /// <summary>
        /// 第一次通过 RDS 下载订单时记下开始时间（settings.ini 的 [TOP] rds_first_use）
        /// </summary>
        public static void CheckFirstUseRDS()
        {
            if (!Biz.TBApi.IsUseRDS) return;
            // A missing key reads as the empty default, so the time is written only once and never
            // overwritten afterwards.
            if (IniAccess.GetString(SysConfig.UpdaterSettingFile, "TOP", "rds_first_use", "").Length == 0)
            {
                IniAccess.WriteString(SysConfig.UpdaterSettingFile, "TOP", "rds_first_use", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            }
        }

        private static string MakeRecord(TradeInfo trade, string operation)
        {
            // Tab-separated fields: time, shop type, shop ident, trade number, operation.
            return string.Format("{0:yyyy-MM-dd HH:mm:ss}\t{1}\t{2}\t{3}\t{4}", DateTime.Now, trade.ShopType, trade.ShopIdent, trade.TradeNo, operation);
        }
    }
}
