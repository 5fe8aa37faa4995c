/*
 * Stateless string utilities: length capping, removal of configured words, regex extraction, zero
 * padding, full-width to half-width conversion and number checks. The two validation patterns are
 * built once as static fields and shared by every call. ValidateMobileSMS trims its input and then
 * calls ValidateMobile.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace LorbeTix.Helper
{
    /// <summary>
    /// 文本辅助类（截断、过滤、全角转半角、号码校验等）
    /// </summary>
    public static class TextHelper
    {
        /// <summary>
        /// Anchored at both ends: a 1 followed by exactly ten more digits.
        /// </summary>
        private static readonly Regex _mobileReg = new Regex(@"^1\d{10}$");
        /// <summary>
        /// In .NET, \d matches any Unicode decimal digit, so full-width digits also pass.
        /// </summary>
        private static readonly Regex _numberReg = new Regex(@"^\d+$");

        /// <summary>
        /// 截成不超过 maxLength 个字符；null 变为空字符串
        /// </summary>
        /// <param name="trim">是否先去掉首尾空白</param>
        public static string FixLen(string text, int maxLength, bool trim)
        {
            // Null becomes "" rather than null, so callers can use the result directly.
            if (text == null) return "";
            if (trim) text = text.Trim();
            // maxLength must not be negative, otherwise Substring throws.
            return text.Length > maxLength ? text.Substring(0, maxLength) : text;
        }

        /// <summary>
        /// 从文本中去掉过滤词，过滤词之间以空白分隔，例如 "包邮 特价"
        /// </summary>
        public static string FilterWords(string filterWords, string text)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(filterWords)) return text;
            foreach (string word in filterWords.Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Each word removes every occurrence, case-sensitively, in the order listed. For
                // example, "包邮 特价" turns "包邮特价T恤" into "T恤".
                text = text.Replace(word, "");
            }
            // Trimming happens only on this path; null or empty text, or an empty word list,
            // returns the text untouched.
            return text.Trim();
        }

        /// <summary>
        /// 取正则表达式第一个匹配的第一个分组，无匹配时返回空字符串
        /// </summary>
        public static string ParseOne(string pattern, string input)
        {
            if (string.IsNullOrEmpty(input)) return "";
            // If the pattern has no capture group, Groups[1] is an unsuccessful group and the
            // result is "".
            Match m = Regex.Match(input, pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            return m.Success ? m.Groups[1].Value : "";
        }

        /// <summary>
        /// 数字左补零到指定位数，例如 (12, 5) 得 "00012"
        /// </summary>
        public static string MakeFixNumberString(long number, int length)
        {
            // PadLeft never shortens: (123456, 3) gives "123456", and (-12, 5) gives "00-12".
            return number.ToString().PadLeft(length, '0');
        }

        /// <summary>
        /// 全角字符转半角，全角空格转为半角空格
        /// </summary>
        public static string StringToDBC(string text)
        {
            if (string.IsNullOrEmpty(text)) return text;
            StringBuilder sb = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                if (c == '\u3000') sb.Append(' ');
                else if (c >= '\uFF01' && c <= '\uFF5E') sb.Append((char)(c - 0xFEE0));
                else sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 是否全为数字
        /// </summary>
        public static bool IsNumber(string text)
        {
            return !string.IsNullOrEmpty(text) && _numberReg.IsMatch(text);
        }

        /// <summary>
        /// 是否为11位手机号码
        /// </summary>
        public static bool ValidateMobile(string mobile)
        {
            return !string.IsNullOrEmpty(mobile) && _mobileReg.IsMatch(mobile);
        }

        /// <summary>
        /// 是否为可以发送短信的手机号码（去掉首尾空白后为11位手机号码）
        /// </summary>
        public static bool ValidateMobileSMS(this string mobile)
        {
            // This is an extension method, so it works as mobile.ValidateMobileSMS(). Surrounding
            // spaces are allowed; null returns false.
            return mobile != null && ValidateMobile(mobile.Trim());
        }
    }
}
