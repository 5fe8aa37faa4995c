/*
 * Collects request parameters as strings. The object overload converts each value to text and
 * passes it to the string overload. That overload is the only place entries are stored, and it
 * silently drops pairs with a null or empty key or value.
 */
using System;
using System.Collections.Generic;

namespace PaiPaiSdk
{
    /// <summary>
    /// 请求参数字典：值统一转为字符串，空键、空值不加入
    /// </summary>
    public class TopDictionary : Dictionary<string, string>
    {
        private const string DATE_TIME_FORMAT = "yyyy-MM-dd HH:mm:ss";

        public TopDictionary() { }

        public TopDictionary(IDictionary<string, string> dictionary) : base(dictionary) { }

        /// <summary>
        /// 添加一个参数，日期按 yyyy-MM-dd HH:mm:ss，布尔值为小写 true/false
        /// </summary>
        public void Add(string key, object value)
        {
            string strValue;
            if (value == null)
            {
                strValue = null;
            }
            else if (value is string)
            {
                strValue = (string)value;
            }
            else if (value is DateTime)
            {
                strValue = ((DateTime)value).ToString(DATE_TIME_FORMAT);
            }
            else if (value is bool)
            {
                // bool.ToString gives "True" or "False", so the text is lowercased to "true" or
                // "false".
                strValue = ((bool)value).ToString().ToLower();
            }
            else
            {
                strValue = value.ToString();
            }
            // strValue is typed string, so this call binds to the string overload rather than
            // recursing. A duplicate key still throws from the base Dictionary.Add.
            this.Add(key, strValue);
        }

        /// <summary>
        /// 添加一个字符串参数，键或值为空时不添加
        /// </summary>
        public new void Add(string key, string value)
        {
            if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
            {
                base.Add(key, value);
            }
        }
    }
}
