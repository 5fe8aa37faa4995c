/*
 * Static helpers parse the trimmed ToString text of any object into a number. They return the
 * caller's default for null or unparsable input. A further helper converts a time to whole Unix
 * seconds.
 */
using System;

namespace LorbeTix.Helper
{
    /// <summary>
    /// 类型转换辅助类：转换失败时返回给定的默认值
    /// </summary>
    public static class ConvertHelper
    {
        private static readonly DateTime _epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static int ParseInt(object value, int defaultValue)
        {
            int result;
            // " 42 " gives 42, while "4.2", "abc" or an out-of-range "3000000000" give the
            // default. The same pattern repeats below, and each one parses with the current
            // culture.
            return value != null && int.TryParse(value.ToString().Trim(), out result) ? result : defaultValue;
        }

        public static long ParseLong(object value, long defaultValue)
        {
            long result;
            return value != null && long.TryParse(value.ToString().Trim(), out result) ? result : defaultValue;
        }

        public static float ParseFloat(object value, float defaultValue)
        {
            float result;
            return value != null && float.TryParse(value.ToString().Trim(), out result) ? result : defaultValue;
        }

        public static double ParseDouble(object value, double defaultValue)
        {
            double result;
            return value != null && double.TryParse(value.ToString().Trim(), out result) ? result : defaultValue;
        }

        public static decimal ParseDecimal(object value, decimal defaultValue)
        {
            decimal result;
            return value != null && decimal.TryParse(value.ToString().Trim(), out result) ? result : defaultValue;
        }

        /// <summary>
        /// 自 1970-01-01 00:00:00 (UTC) 起的秒数
        /// </summary>
        public static long DateTimeToSeconds(DateTime time)
        {
            // Local times are converted to UTC first, and the cast truncates toward zero, so 1.9
            // seconds after the epoch gives 1.
            return (long)(time.ToUniversalTime() - _epoch).TotalSeconds;
        }
    }
}
