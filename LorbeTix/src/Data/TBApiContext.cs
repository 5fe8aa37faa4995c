/*
 * Holds authorization parameters in a private dictionary. Callers feed it through AddParameter or
 * AddParameters, and SessionKey and UserNick each read one fixed key from it.
 */
using System.Collections.Generic;

namespace LorbeTix.Data
{
    /// <summary>
    /// 淘宝授权回调的参数（top_session、top_parameters 及其解出的各项），由 TBApiUtil 从查询字符串生成。
    /// </summary>
    public class TBApiContext
    {
        /// <summary>
        /// Uses the default case-sensitive comparer, so a key spelled "Top_Session" would not be
        /// found by SessionKey.
        /// </summary>
        private IDictionary<string, string> _parameters = new Dictionary<string, string>();

        /// <summary>
        /// 授权会话（top_session）
        /// </summary>
        public string SessionKey
        {
            get { return GetParameter("top_session"); }
        }

        /// <summary>
        /// 授权的淘宝账号（visitor_nick）
        /// </summary>
        public string UserNick
        {
            get { return GetParameter("visitor_nick"); }
        }

        private string GetParameter(string key)
        {
            string value;
            // A missing key gives null; values come back exactly as they were added, with no
            // decoding.
            return _parameters.TryGetValue(key, out value) ? value : null;
        }

        /// <summary>
        /// 加入一个参数，同名参数以后加入的为准
        /// </summary>
        public void AddParameter(string key, string value)
        {
            _parameters[key] = value;
        }

        /// <summary>
        /// 加入多个参数
        /// </summary>
        public void AddParameters(IDictionary<string, string> parameters)
        {
            // A null dictionary is ignored, and a later entry overwrites an earlier one with the
            // same key.
            if (parameters == null) return;
            foreach (KeyValuePair<string, string> kv in parameters)
            {
                AddParameter(kv.Key, kv.Value);
            }
        }
    }
}
