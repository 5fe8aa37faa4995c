/*
 * Calls a remote open API over HTTP to resolve a customer ID and to submit or query data for that
 * customer. Every request first fetches the server's timestamp. GetRequestUrl then has GetDCSign
 * build an MD5 signature over the secret, the method, the URL-encoded path, the sorted sign
 * parameters and the URL-encoded body. It puts client_id, the timestamp and the signature in the
 * query string, while the body itself goes out as form data. JSON replies are turned into XML and
 * judged by their resp element. Request and reply errors are caught and logged, ending as an empty
 * ID, false, or just a log entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Net;
using System.IO;
using Newtonsoft.Json;
using LorbeTix.Data;
using LorbeTix.Helper;

namespace LorbeTix.Biz
{
    class Weltetro
    {
        #region 字段和静态实例
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 接口请求域名
        /// </summary>
        private const string domain = "https://openapi.ishopex.cn";

        /// <summary>
        /// 商户开发者key
        /// </summary>
        private const string Key = "YOUR_CLIENT_ID";

        /// <summary>
        /// 商户开发者Sercet
        /// </summary>
        private const string Sercet = "YOUR_CLIENT_SECRET";

        #endregion

        #region API地址
        /// <summary>
        /// 获取客户ID
        /// </summary>
        private const string customerqueryurl = "/api/dccrm/customer/queryid_ensure";

        /// <summary>
        /// 添加内容
        /// </summary>
        private const string inserturl = "/api/dcinput/data/insert";

        /// <summary>
        /// 查询内容
        /// </summary>
        private const string insertqueryurl = "/api/dcinput/data/query";
        #endregion

        #region DCSign
        /// <summary>
        /// Builds the request signature from these parts, joined with &amp;: the secret, the
        /// upper-cased method, the URL-encoded path, an empty field, the URL-encoded sorted sign
        /// parameters, the URL-encoded body, and the secret again. The result is MD5-hashed to
        /// upper-case hex. With path /p the string starts
        /// SECRET&amp;POST&amp;%2Fp&amp;&amp;client_id%3D... The secret only appears inside this
        /// hashed string and is never put in the URL.
        /// </summary>
        public static string GetDCSign(
            string method,
            string requestUrl,
            System.Collections.Generic.Dictionary<string, string> parameters,
            string timeStamp,string postparams)
        {
            //url编码
            string encodedRequestUrl = UrlEncode(requestUrl, System.Text.Encoding.GetEncoding("utf-8"));

            //get方式的参数为空
            if (method == "POST")
            {
                // For POST the caller's dictionary is replaced, so its entries neither reach the
                // signature nor get the three sign keys added to them.
                parameters = new Dictionary<string, string>();
            }

            string encodedParams;
            //添加时间和key
            parameters.Add("sign_method", "md5");
            // Empty values are dropped below, so an empty timestamp leaves sign_time out of the
            // signed string entirely.
            parameters.Add("sign_time", timeStamp);
            parameters.Add("client_id", Key);

            //对参数名进行排序    
            System.Collections.Generic.SortedDictionary<string, string> sortedParams
                = new System.Collections.Generic.SortedDictionary<string, string>(parameters, StringComparer.Ordinal);
            // Ordinal sorting puts client_id before sign_method before sign_time, because 'c'
            // precedes 's' and 'm' precedes 't'. This gives
            // client_id=K&sign_method=md5&sign_time=T.
            var paramsEnumerator = sortedParams.GetEnumerator();

            //把所有参数名和参数值串在一起      
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            while (paramsEnumerator.MoveNext())
            {
                string key = paramsEnumerator.Current.Key;
                object value = paramsEnumerator.Current.Value;

                // A pair with an empty name or value is skipped altogether rather than written as
                // name= .
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value.ToString()))
                {
                    builder.Append(key).Append("=").Append(value);
                    builder.Append("&");
                }
            }

            // Drops the trailing &; an empty builder is left untouched.
            if (builder.Length > 1)
            {
                //减掉最后一个&
                builder.Remove(builder.Length - 1, 1);
            }

            //url编码
            encodedParams = UrlEncode(builder.ToString(), System.Text.Encoding.GetEncoding("utf-8"));
            // A null postparams encodes to null, which string.Format renders as nothing, so the
            // body part of the signed string is then empty.
            string encodedpostparams = UrlEncode(postparams, System.Text.Encoding.GetEncoding("utf-8"));

            // The parameter list is encoded as a whole, so its own = and & become %3D and %26. For
            // example, a=b&c=d turns into a%3Db%26c%3Dd.
            string tmpKeySecret = string.Format(@"{0}&{1}&{2}&&{3}&{4}&{0}"
                                    , Sercet, method.ToUpper(), encodedRequestUrl, encodedParams, encodedpostparams);

            // The digest comes back as hex; ToUpper guarantees upper case, giving 32 characters
            // for MD5.
            return System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(tmpKeySecret, "md5").ToUpper();
        }
        #endregion

        #region 请求URL

        /// <summary>
        /// 用户的前端请求URL
        /// </summary>
        /// <param name="urlpath">接口地址</param>
        /// <param name="postparams">post参数 如 aa=bb&cc=dd</param>
        /// <param name="requesttype">请求方式 get post</param>
        /// <returns></returns>
        private static string GetRequestUrl(string urlpath, string postparams, string requesttype = "POST")
        {
            string requestUrl = string.Empty;
            // Every URL costs one extra HTTP round trip for the server timestamp. If that fails,
            // the timestamp is empty and sign_time is sent blank.
            string timestamp = GetGenServerTime();
            // This dictionary only feeds the query string, because GetDCSign builds its own for
            // POST. The three keys here must match the ones it signs.
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("sign_method", "md5");
            parameters.Add("sign_time", timestamp);
            parameters.Add("client_id", Key);

            string sign = GetDCSign(requesttype, urlpath, parameters, timestamp, postparams);

            //签名get请求串
            string paramterstr = "";
            // Values are appended raw, without URL encoding. Their order does not affect the
            // signature, which is computed over a separately sorted set.
            foreach (string key in parameters.Keys)
            {
                if (paramterstr.Length > 0)
                {
                    paramterstr += "&";
                }
                paramterstr += key + "=" + parameters[key];
            }

            paramterstr += string.Format("&sign={0}", sign);
            // Produces domain + path + ?sign_method=md5&sign_time=T&client_id=K&sign=HEX. The body
            // is not part of the URL.
            requestUrl = string.Format("{0}{1}?{2}", domain, urlpath, paramterstr);

            return requestUrl;
        }

        /// <summary>
        /// Percent-encodes the string's bytes in encoding e and returns them as ASCII text; null
        /// stays null. For example, with UTF-8, "a b/" becomes "a+b%2F".
        /// </summary>
        private static string UrlEncode(string str, Encoding e)
        {
            if (str == null)
                return null;
            return Encoding.ASCII.GetString(UrlEncodeToBytes(str, e));
        }

        private static byte[] UrlEncodeToBytes(string str, Encoding e)
        {
            if (str == null)
                return null;
            byte[] bytes = e.GetBytes(str);
            return UrlEncodeBytesToBytesInternal(bytes, 0, bytes.Length, false);
        }

        /// <summary>
        /// Makes two passes. The first counts spaces and unsafe bytes to size the output, and the
        /// second writes it. A space becomes one '+' byte and any other unsafe byte grows to three
        /// bytes, hence count + unsafeCount * 2.
        /// </summary>
        private static byte[] UrlEncodeBytesToBytesInternal(byte[] bytes, int offset, int count, bool alwaysCreateReturnValue)
        {
            int spaceCount = 0;
            int unsafeCount = 0;

            for (int index = 0; index < count; ++index)
            {
                // Bytes from 0x80 up map to chars above 'z', which are never safe. Each byte of a
                // multi-byte UTF-8 character is therefore encoded on its own, e.g. é becomes
                // %C3%A9.
                char ch = (char)bytes[offset + index];
                if (ch == ' ')
                    ++spaceCount;
                else if (!IsSafe(ch))
                    ++unsafeCount;
            }
            // When nothing needs encoding, the input array itself is returned rather than a new
            // one.
            if (!alwaysCreateReturnValue && spaceCount == 0 && unsafeCount == 0)
                return bytes;
            byte[] result = new byte[count + unsafeCount * 2];
            int position = 0;
            for (int index = 0; index < count; ++index)
            {
                byte current = bytes[offset + index];
                char ch = (char)current;
                if (IsSafe(ch))
                {
                    result[position++] = current;
                }
                else if (ch == ' ')
                {
                    // 43 is '+'.
                    result[position++] = (byte)43;
                }
                else
                {
                    // 37 is '%', followed by the high and then the low nibble as upper-case hex,
                    // so 0x2F gives %2F.
                    result[position++] = (byte)37;
                    result[position++] = (byte)IntToHex(((int)current >> 4) & 15);
                    result[position++] = (byte)IntToHex((int)current & 15);
                }
            }
            return result;
        }

        /// <summary>
        /// Letters, digits and ! ' ( ) * - . _ pass through unchanged. Everything else, including
        /// space, =, &amp; and /, is reported unsafe.
        /// </summary>
        private static bool IsSafe(char ch)
        {
            if ((ch >= 'a' && ch <= 'z') || (ch >= 'A' && ch <= 'Z') || (ch >= '0' && ch <= '9'))
                return true;
            switch (ch)
            {
                case '!':
                case '\'':
                case '(':
                case ')':
                case '*':
                case '-':
                case '.':
                case '_':
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// 0~15转换为16进制大写  
        /// </summary>
        /// <param name="n">数字</param>
        /// <returns></returns>
        private static char IntToHex(int n)
        {
            // Expects 0 to 15. Since 48 is '0', 0..9 map to digits and 10..15 to 'A'..'F', e.g. 12
            // gives 'C'.
            if (n <= 9)
                return (char)(n + 48);
            else
                return (char)(n - 10 + (int)'A');

        }
        #endregion

        #region 请求方法

        /// <summary>
        /// 获取顾客ID
        /// </summary>
        /// <param name="customerinfo"></param>
        /// <returns></returns>
        public static string GetCustomerId(Customerinfo customerinfo)
        {
            // Stays empty unless the reply says succ and carries result/customerinfo_id.
            string customerid = string.Empty;

            //请求参数格式直接为 customerinfo={"interimmsn":"","nickname":""}

            string postparammodel = string.Format("customerinfo={0}",
                JsonConvert.SerializeObject(customerinfo,Newtonsoft.Json.Formatting.None,
                new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore }));
            // Collapses each pair of backslashes in the serialized JSON into one. This runs before
            // signing, so the signature covers the body exactly as sent.
            postparammodel = postparammodel.Replace("\\\\", "\\"); //若为斜杠需要转义，才能符合json格式 
            // The timestamp fetch and signing happen outside the try below, before the request is
            // opened.
            string requestUrl = GetRequestUrl(customerqueryurl, postparammodel, "POST");

            try
            {
                HttpWebRequest req = null;
                req = WebRequest.Create(requestUrl) as HttpWebRequest;
                req.ContentType = "application/x-www-form-urlencoded";
                req.Method = "POST";
                req.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1)";

                byte[] payload;

                // The body goes out as UTF-8 text without URL encoding, whereas the signature used
                // the URL-encoded form of the same string.
                payload = System.Text.Encoding.UTF8.GetBytes(postparammodel);
                req.ContentLength = payload.Length;

                Stream writer = req.GetRequestStream();
                writer.Write(payload, 0, payload.Length);
                writer.Close();

                HttpWebResponse rsp = (System.Net.HttpWebResponse)req.GetResponse();

                using (Stream stream = rsp.GetResponseStream())
                using (StreamReader streamReader = new StreamReader(stream))
                {
                    string retString = streamReader.ReadToEnd();

                    // Json.NET turns the JSON reply into an XmlDocument under a root named xml, so
                    // top-level fields become elements like resp and result/customerinfo_id. A
                    // reply that is not a JSON object throws into the catch.
                    var xmlnode = JsonConvert.DeserializeXmlNode(retString, "xml");
                    var respnode = xmlnode.DocumentElement.SelectSingleNode("resp");
                    // A missing resp is logged as a timeout or empty reply. resp is compared
                    // case-insensitively with fail and succ, and any other value is logged as
                    // well.
                    if (respnode == null)
                    {
                        Logger.Error(string.Format("GetCustomerId: {0} 请求URL超时，无返回信息.", customerqueryurl));
                    }
                    else if (respnode.InnerText.ToLower().Equals("fail"))
                    {
                        Logger.Error(string.Format("GetCustomerId: {0} {1}", customerqueryurl, xmlnode.InnerText));
                    }
                    else if (respnode.InnerText.ToLower().Equals("succ"))
                    {
                        // A succ reply without customerinfo_id still leaves the result empty.
                        var cidnode = xmlnode.DocumentElement.SelectSingleNode("result/customerinfo_id");
                        if (cidnode != null)
                        {
                            customerid = cidnode.InnerText;
                        }
                    }
                    else
                    {
                        Logger.Error(string.Format("GetCustomerId: {0} {1}", customerqueryurl, xmlnode.InnerText));
                    }
                }
                rsp.Close();
            }
            catch (Exception ex)
            {
                // Network errors, HTTP error statuses raised by GetResponse, and parse failures
                // all end here and yield an empty ID.
                Logger.Error(string.Format("GetCustomerId: {0} {1}", customerqueryurl, ex.Message));
                customerid = string.Empty;
            }

            return customerid;
        }

        /// <summary>
        /// 提交资料
        /// </summary>
        /// <param name="customerinfo"></param>
        /// <param name="content"></param>
        /// <returns></returns>
        public static bool SubmitContent(Customerinfo customerinfo, GenContentInfo content)
        {
            // Makes two remote calls in sequence. If the ID lookup fails, its empty result makes
            // the other overload return false without sending anything.
            string customerid = GetCustomerId(customerinfo);
            return SubmitContent(customerid, content);
        }

        /// <summary>
        /// 提交资料
        /// </summary>
        /// <param name="customerid"></param>
        /// <param name="content"></param>
        /// <returns></returns>
        public static bool SubmitContent(string customerid, GenContentInfo content)
        {
            // An empty ID is rejected before any request, which also skips the timestamp fetch.
            if (string.IsNullOrEmpty(customerid))
            {
                return false;
            }

            GenRequireData gendatakey = new GenRequireData();
            gendatakey.requiredcustomerid = customerid;

            // Sent as the json form field, with key holding the customer ID and data holding the
            // content; the exact JSON shape follows GenData's properties.
            GenData genData = new GenData();
            genData.key = gendatakey;
            genData.data = content;

            string postparammodel = string.Format("json={0}",
                JsonConvert.SerializeObject(genData));
            // Same backslash collapsing as in GetCustomerId, also done before signing.
            postparammodel = postparammodel.Replace("\\\\", "\\"); //若为斜杠需要转义，才能符合json格式 
            string requestUrl = GetRequestUrl(inserturl, postparammodel, "POST");

            try
            {
                HttpWebRequest req = null;
                req = WebRequest.Create(requestUrl) as HttpWebRequest;
                req.ContentType = "application/x-www-form-urlencoded";
                req.Method = "POST";
                req.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1)";

                byte[] payload;

                payload = System.Text.Encoding.UTF8.GetBytes(postparammodel);
                req.ContentLength = payload.Length;

                Stream writer = req.GetRequestStream();
                writer.Write(payload, 0, payload.Length);
                writer.Close();

                HttpWebResponse rsp = (System.Net.HttpWebResponse)req.GetResponse();

                using (Stream stream = rsp.GetResponseStream())
                using (StreamReader streamReader = new StreamReader(stream))
                {
                    string retString = streamReader.ReadToEnd();

                    // Replies are judged as in GetCustomerId. Only a resp of succ, in any letter
                    // case, returns true.
                    var xmlnode = JsonConvert.DeserializeXmlNode(retString, "xml");
                    var respnode = xmlnode.DocumentElement.SelectSingleNode("resp");
                    if (respnode == null)
                    {
                        Logger.Error(string.Format("SubmitContent: {0} 请求URL超时，无返回信息.", inserturl));
                    }
                    else if (respnode.InnerText.ToLower().Equals("fail"))
                    {
                        Logger.Error(string.Format("SubmitContent: {0} {1}", inserturl, xmlnode.InnerText));
                    }
                    else if (respnode.InnerText.ToLower().Equals("succ"))
                    {
                        // Returning from inside the using blocks still disposes both streams.
                        return true;
                    }
                    else
                    {
                        Logger.Error(string.Format("SubmitContent: {0} {1}", inserturl, xmlnode.InnerText));
                    }
                }
                rsp.Close();
            }
            catch (Exception ex)
            {
                // Errors are only logged, so the caller sees false exactly as for a fail reply.
                Logger.Error(string.Format("SubmitContent: {0} {1}", inserturl, ex.Message));
            }

            return false;
        }
        #endregion

        #region 工具类
        /// <summary>
        /// Asks the API's timestamp endpoint for the server time and returns the reply text
        /// unchanged as the sign_time value. On any exception it logs and returns an empty string.
        /// </summary>
        private static string GetGenServerTime()
        {
            string gensrvtimeurl = "http://openapi.ishopex.cn/api/platform/timestamp";

            string serverTime = "";
            try
            {
                Garroren.Utility.HttpSimulation http = new Garroren.Utility.HttpSimulation(null);
                serverTime = http.Get(gensrvtimeurl, true, System.Text.Encoding.UTF8, 5);
            }
            catch (Exception e)
            {
                Logger.Error(e.ToString());
            }
            return serverTime;
        }

        /// <summary>
        /// Posts a fixed sample key (customer, date in seconds, product) to the query endpoint. It
        /// only logs non-succ replies or errors and returns nothing.
        /// </summary>
        public static void GetTest()
        {
            GenRequireData gendatakey = new GenRequireData();
            gendatakey.requiredcustomerid = "1130828";
            // The fixed date is converted to seconds by ConvertHelper and sent as text.
            gendatakey.requireddate = ConvertHelper.DateTimeToSeconds(Convert.ToDateTime("2000-01-01 12:00:00")).ToString();  //转换为秒
            gendatakey.requiredproductid = "14";

            // The URL is signed with null post parameters, so its signed body part is empty, and
            // it is built before the body below exists.
            string requestUrl = GetRequestUrl(insertqueryurl, null, "POST");

            GenDataKey genData = new GenDataKey();
            genData.key = gendatakey;

            try
            {
                string postparammodel = string.Format("json={0}",
                    JsonConvert.SerializeObject(genData));
                postparammodel = postparammodel.Replace("\\\\", "\\"); //若为斜杠需要转义，才能符合json格式 

                HttpWebRequest req = null;
                req = WebRequest.Create(requestUrl) as HttpWebRequest;
                req.ContentType = "application/x-www-form-urlencoded";
                req.Method = "POST";
                req.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1)";

                byte[] payload;

                payload = System.Text.Encoding.UTF8.GetBytes(postparammodel);
                req.ContentLength = payload.Length;

                Stream writer = req.GetRequestStream();
                writer.Write(payload, 0, payload.Length);
                writer.Close();

                HttpWebResponse rsp = (System.Net.HttpWebResponse)req.GetResponse();

                using (Stream stream = rsp.GetResponseStream())
                using (StreamReader streamReader = new StreamReader(stream))
                {
                    string retString = streamReader.ReadToEnd();

                    var xmlnode = JsonConvert.DeserializeXmlNode(retString, "xml");
                    var respnode = xmlnode.DocumentElement.SelectSingleNode("resp");
                    if (respnode == null)
                    {
                        Logger.Error("GetTest 请求URL超时，无返回信息.");
                    }
                    else if (respnode.InnerText.ToLower().Equals("fail"))
                    {
                        Logger.Error("GetTest " + xmlnode.InnerText);
                    }
                    else if (!respnode.InnerText.ToLower().Equals("succ"))
                    {
                        Logger.Error("GetTest " + xmlnode.InnerText);
                    }
                }
                rsp.Close();
            }
            catch (Exception ex)
            {
                Logger.Error("GetTest " + ex.ToString());
            }
        }

        #endregion
    }
}
