/*
 * Signs and sends open-platform API calls. Execute merges the query parameters of the request's
 * API address with the request's own parameters and adds the identity, timestamp and random value.
 * It then signs the set with Sign, POSTs it as a form to ServerUrl plus the API path, and parses
 * the reply with TopXmlParser. ServerUrl and the random generator are static, so every client
 * instance shares them.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using PaiPaiSdk.Parser;
using PaiPaiSdk.Request;

namespace PaiPaiSdk
{
    /// <summary>
    /// 拍拍开放平台客户端：按请求的接口地址和参数，加上应用ID、用户Uin和访问令牌签名后以 POST 提交，
    /// 返回的 XML 用 TopXmlParser 解析
    /// </summary>
    public class PaiPaiClient : ITopClient
    {
        #region 常量
        /// <summary>
        /// These are parameter names posted with every call and covered by the signature, except
        /// SIGN, which Sign leaves out.
        /// </summary>
        public const string APP_OAUTH_ID = "appOAuthID";
        public const string UIN = "uin";
        public const string ACCESS_TOKEN = "accessToken";
        public const string TIME_STAMP = "timeStamp";
        public const string RANDOM_VALUE = "randomValue";
        public const string SIGN = "sign";
        #endregion

        private static string serverUrl = ConfigurationManager.AppSettings["PaiPaiServerUrl"] ?? "http://127.0.0.1:8091";
        /// <summary>
        /// Random is not thread-safe, so this shared instance is only used under a lock.
        /// </summary>
        private static readonly Random random = new Random();

        private string appOAuthID;
        /// <summary>
        /// Used only as the HMAC key in Sign and never posted.
        /// </summary>
        private string appOAuthkey;
        private string uin;
        private string accessToken;

        /// <summary>
        /// 开放平台服务器地址，接口地址的路径接在它后面。
        /// 默认取配置 appSettings 的 PaiPaiServerUrl，没有时为 http://127.0.0.1:8091
        /// </summary>
        public static string ServerUrl
        {
            get { return serverUrl; }
            set { serverUrl = value; }
        }

        /// <summary>
        /// 请求超时(毫秒)
        /// </summary>
        public int Timeout { get; set; }

        public PaiPaiClient(string appOAuthID, string appOAuthkey, string uin, string accessToken)
        {
            this.appOAuthID = appOAuthID;
            this.appOAuthkey = appOAuthkey;
            this.uin = uin;
            this.accessToken = accessToken;
            this.Timeout = 100000;
        }

        #region ITopClient 成员

        public T Execute<T>(ITopRequest<T> request) where T : TopResponse
        {
            return Execute<T>(request, null);
        }

        /// <summary>
        /// session 不为空时代替构造时给的访问令牌
        /// </summary>
        public T Execute<T>(ITopRequest<T> request, string session) where T : TopResponse
        {
            // GetApiName must return an absolute URI or this throws; only its path and query are
            // used, and the host is replaced by ServerUrl.
            Uri api = new Uri(request.GetApiName());
            TopDictionary parameters = new TopDictionary();
            // 接口地址里的 charset、format 也是参数，一同签名
            foreach (string pair in api.Query.TrimStart('?').Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] kv = pair.Split(new char[] { '=' }, 2);
                // Splits on the first '=' only, so a=b=c gives key a and value b=c; a key with no
                // '=' gets a null value, which Sign skips and DoPost posts as empty.
                parameters.Add(Uri.UnescapeDataString(kv[0]), kv.Length > 1 ? Uri.UnescapeDataString(kv[1]) : null);
            }
            foreach (KeyValuePair<string, string> p in request.GetParameters())
            {
                // url 只是接口地址，不作为参数提交
                if (p.Key != "url")
                {
                    parameters[p.Key] = p.Value;
                }
            }
            // Set after the request parameters, so these override any request values with the same
            // names.
            parameters[APP_OAUTH_ID] = appOAuthID;
            parameters[UIN] = uin;
            parameters[ACCESS_TOKEN] = string.IsNullOrEmpty(session) ? accessToken : session;
            parameters[TIME_STAMP] = ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds).ToString();
            lock (random)
            {
                parameters[RANDOM_VALUE] = random.Next(10000, 100000).ToString();
            }
            // Signing comes last because changing any parameter afterwards would invalidate the
            // signature.
            parameters[SIGN] = Sign("POST", api.AbsolutePath, parameters, appOAuthkey);

            // AbsolutePath starts with '/', so trimming ServerUrl's trailing slash avoids a double
            // slash in the joined URL.
            string body = DoPost(ServerUrl.TrimEnd('/') + api.AbsolutePath, parameters);
            return new TopXmlParser<T>().Parse(body);
        }

        #endregion

        /// <summary>
        /// 签名：源串为 方法&amp;编码(路径)&amp;编码(按参数名排序的 k=v 用 &amp; 连接，不含 sign 和空值)，
        /// 以 appOAuthkey + "&amp;" 为密钥做 HMAC-SHA1，结果 Base64
        /// </summary>
        public static string Sign(string method, string path, IDictionary<string, string> parameters, string appOAuthkey)
        {
            // Ordinal order compares char codes, so accessToken sorts before appOAuthID, and names
            // starting with an uppercase letter sort before those starting with a lowercase one.
            SortedDictionary<string, string> sorted = new SortedDictionary<string, string>(StringComparer.Ordinal);
            foreach (KeyValuePair<string, string> p in parameters)
            {
                // Empty values are left out of the signed string even though DoPost still posts
                // them.
                if (p.Key != SIGN && !string.IsNullOrEmpty(p.Value))
                {
                    sorted.Add(p.Key, p.Value);
                }
            }
            StringBuilder query = new StringBuilder();
            foreach (KeyValuePair<string, string> p in sorted)
            {
                if (query.Length > 0) query.Append("&");
                query.Append(p.Key).Append("=").Append(p.Value);
            }
            // Keys and values are joined unencoded and the whole string is encoded once here, so
            // its '&' and '=' become %26 and %3D; a path /a/b becomes %2Fa%2Fb.
            string source = method.ToUpper() + "&" + Encode(path) + "&" + Encode(query.ToString());
            using (HMACSHA1 hmac = new HMACSHA1(Encoding.UTF8.GetBytes(appOAuthkey + "&")))
            {
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(source)));
            }
        }

        /// <summary>
        /// UTF-8 下的 RFC 3986 编码，字母、数字和 -_.~ 以外都转成 %XX(大写)
        /// </summary>
        public static string Encode(string value)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(value ?? ""))
            {
                // Each UTF-8 byte is tested alone, and bytes of multi-byte characters are 0x80 or
                // above and always escaped, so é becomes %C3%A9 and a space becomes %20, not +.
                char c = (char)b;
                if ((c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == '.' || c == '~')
                {
                    sb.Append(c);
                }
                else
                {
                    sb.Append('%').Append(b.ToString("X2"));
                }
            }
            return sb.ToString();
        }

        private string DoPost(string url, IDictionary<string, string> parameters)
        {
            StringBuilder postData = new StringBuilder();
            foreach (KeyValuePair<string, string> p in parameters)
            {
                if (postData.Length > 0) postData.Append("&");
                // Posted with the same Encode used for signing, and a null value is sent as an
                // empty string.
                postData.Append(Encode(p.Key)).Append("=").Append(Encode(p.Value));
            }
            byte[] data = Encoding.UTF8.GetBytes(postData.ToString());

            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "POST";
            req.Timeout = this.Timeout;
            req.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
            req.ContentLength = data.Length;
            using (Stream reqStream = req.GetRequestStream())
            {
                reqStream.Write(data, 0, data.Length);
            }
            // GetResponse throws a WebException for error statuses, so only successful replies
            // reach the parser.
            using (HttpWebResponse rsp = (HttpWebResponse)req.GetResponse())
            {
                // 只认 Content-Type 里写明的 charset，没写时按 UTF-8
                Encoding encoding = Encoding.UTF8;
                string contentType = rsp.ContentType ?? "";
                int i = contentType.IndexOf("charset=", StringComparison.OrdinalIgnoreCase);
                if (i >= 0)
                {
                    // For text/xml; charset="GBK", the text after charset= is cut at ';' and
                    // stripped of spaces and quotes, giving GBK; an unknown name makes GetEncoding
                    // throw.
                    encoding = Encoding.GetEncoding(contentType.Substring(i + 8).Split(';')[0].Trim().Trim('"'));
                }
                using (StreamReader reader = new StreamReader(rsp.GetResponseStream(), encoding))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
