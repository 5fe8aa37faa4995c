/*
 * Gets the current UTC time from the SMS center, falling back to the local clock whenever that
 * fails.
 */
using System;
using System.Globalization;
using System.Text;
using Garroren.Utility;
using LorbeTix.Helper;

namespace LorbeTix.Biz
{
    partial class SMSHelper
    {
        /// <summary>
        /// 取短信中心的时间（UTC）。地址为 settings.ini [SMS] TimeUrl，返回 "yyyy-MM-dd HH:mm:ss"；
        /// 没有设置或取不到时返回本机的 UTC 时间
        /// </summary>
        public static DateTime GetCenterTime()
        {
            try
            {
                string url = IniAccess.GetString(SysConfig.UpdaterSettingFile, "SMS", "TimeUrl", "http://127.0.0.1:8700/sms/time");
                if (!string.IsNullOrEmpty(url))
                {
                    string text = new LorbeTix.Helper.HttpSimulation().Get(url, true, Encoding.UTF8, 5);
                    DateTime time;
                    // The reply must match the format exactly, in invariant culture.
                    // AssumeUniversal with AdjustToUniversal reads it as UTC and returns a value
                    // of Kind Utc, with no shift by the local time zone.
                    if (DateTime.TryParseExact((text ?? "").Trim(), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out time))
                    {
                        return time;
                    }
                }
            }
            catch
            {
            }
            // Reached on an empty URL, a failed request, any exception or a reply in another
            // format, so callers always get a time.
            return DateTime.UtcNow;
        }
    }
}
