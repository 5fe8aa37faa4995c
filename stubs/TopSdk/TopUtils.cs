// Stand-in for the Taobao open platform SDK (Top.Api.Util): parameter dictionary, signing,
// HTTP form posting and the mapping of JSON answers onto response classes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace Top.Api.Util
{
    /// <summary>
    /// 文本参数表：空值不加入，日期按 yyyy-MM-dd HH:mm:ss，布尔按 true/false。
    /// </summary>
    public class TopDictionary : Dictionary<string, string>
    {
        public TopDictionary() { }

        public TopDictionary(IDictionary<string, string> dictionary) : base(dictionary) { }

        public void Add(string key, object value)
        {
            string strValue;
            if (value == null) return;
            if (value is string) strValue = (string)value;
            else if (value is DateTime) strValue = ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss");
            else if (value is bool) strValue = ((bool)value) ? "true" : "false";
            else strValue = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(strValue))
            {
                base[key] = strValue;
            }
        }
    }

    /// <summary>
    /// 开放平台工具方法。
    /// </summary>
    public class TopUtils
    {
        /// <summary>
        /// 签名：secret + 按键名排序的 键值… + secret 的 MD5，大写十六进制。
        /// </summary>
        public static string SignTopRequest(IDictionary<string, string> parameters, string secret)
        {
            // Only the MD5 form is built here. The platform SDK's signing also takes a sign method
            // and can produce an HMAC signature instead.
            StringBuilder query = new StringBuilder(secret);
            foreach (KeyValuePair<string, string> p in parameters.OrderBy(p => p.Key, StringComparer.Ordinal))
            {
                if (!string.IsNullOrEmpty(p.Key) && !string.IsNullOrEmpty(p.Value))
                {
                    query.Append(p.Key).Append(p.Value);
                }
            }
            query.Append(secret);
            byte[] bytes = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(query.ToString()));
            StringBuilder result = new StringBuilder();
            foreach (byte b in bytes) result.Append(b.ToString("X2"));
            return result.ToString();
        }

        /// <summary>
        /// 解开 top_parameters：URL 解码后按 Base64 得 UTF-8 的查询串，再拆成键值。
        /// </summary>
        public static IDictionary<string, string> DecodeTopParams(string topParams)
        {
            if (string.IsNullOrEmpty(topParams)) return null;
            byte[] buffer = Convert.FromBase64String(Uri.UnescapeDataString(topParams));
            string query = Encoding.UTF8.GetString(buffer);
            IDictionary<string, string> result = new Dictionary<string, string>();
            foreach (string pair in query.Split('&'))
            {
                string[] kv = pair.Split(new char[] { '=' }, 2);
                if (kv.Length == 2) result[kv[0]] = Uri.UnescapeDataString(kv[1].Replace('+', ' '));
            }
            return result;
        }

        /// <summary>
        /// NumIid → num_iid。
        /// </summary>
        public static string ToUnderscore(string name)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < name.Length; i++)
            {
                if (char.IsUpper(name[i]) && i > 0) sb.Append('_');
                sb.Append(char.ToLowerInvariant(name[i]));
            }
            return sb.ToString();
        }

        private static readonly JsonSerializer serializer = JsonSerializer.Create(new JsonSerializerSettings
        {
            ContractResolver = new DefaultContractResolver { NamingStrategy = new SnakeCaseNamingStrategy() },
            Converters = { new WrappedListConverter() },
            MissingMemberHandling = MissingMemberHandling.Ignore,
            NullValueHandling = NullValueHandling.Ignore
        });

        /// <summary>
        /// 把 {"xxx_response":{...}} 或 {"error_response":{code,msg,sub_code,sub_msg}} 映射到响应对象。
        /// </summary>
        public static T ParseResponse<T>(string body) where T : TopResponse
        {
            JObject root = JObject.Parse(body);
            JProperty first = root.Properties().FirstOrDefault();
            T rsp;
            if (first == null || first.Name == "error_response" || !(first.Value is JObject))
            {
                rsp = (T)Activator.CreateInstance(typeof(T));
                JObject err = first == null ? new JObject() : first.Value as JObject ?? new JObject();
                rsp.ErrCode = (string)err["code"] ?? "-1";
                rsp.ErrMsg = (string)err["msg"];
                rsp.SubErrCode = (string)err["sub_code"];
                rsp.SubErrMsg = (string)err["sub_msg"];
            }
            else
            {
                rsp = first.Value.ToObject<T>(serializer);
            }
            rsp.Body = body;
            return rsp;
        }

        /// <summary>
        /// 列表在返回里包了一层：{"trades":{"trade":[...]}}，也接受直接的数组。
        /// </summary>
        private class WrappedListConverter : JsonConverter
        {
            public override bool CanConvert(Type objectType)
            {
                return objectType.IsGenericType && objectType.GetGenericTypeDefinition() == typeof(List<>);
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                JToken token = JToken.Load(reader);
                IList list = (IList)Activator.CreateInstance(objectType);
                Type itemType = objectType.GetGenericArguments()[0];
                if (token is JObject)
                {
                    JProperty inner = ((JObject)token).Properties().FirstOrDefault();
                    token = inner == null ? null : inner.Value;
                }
                if (token == null || token.Type == JTokenType.Null) return list;
                foreach (JToken item in token is JArray ? (IEnumerable<JToken>)token : new[] { token })
                {
                    list.Add(item.ToObject(itemType, serializer));
                }
                return list;
            }

            public override bool CanWrite { get { return false; } }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                throw new NotSupportedException();
            }
        }
    }

    /// <summary>
    /// HTTP 调用：UTF-8 表单 POST，返回应答正文。
    /// </summary>
    public class WebUtils
    {
        public string DoPost(string url, IDictionary<string, string> parameters)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "POST";
            req.Timeout = 100000;
            req.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
            byte[] postData = Encoding.UTF8.GetBytes(BuildQuery(parameters));
            using (Stream reqStream = req.GetRequestStream())
            {
                reqStream.Write(postData, 0, postData.Length);
            }
            using (HttpWebResponse rsp = (HttpWebResponse)req.GetResponse())
            using (StreamReader reader = new StreamReader(rsp.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        public static string BuildQuery(IDictionary<string, string> parameters)
        {
            StringBuilder postData = new StringBuilder();
            foreach (KeyValuePair<string, string> p in parameters)
            {
                if (string.IsNullOrEmpty(p.Key) || p.Value == null) continue;
                if (postData.Length > 0) postData.Append('&');
                postData.Append(p.Key).Append('=').Append(Uri.EscapeDataString(p.Value));
            }
            return postData.ToString();
        }
    }
}
