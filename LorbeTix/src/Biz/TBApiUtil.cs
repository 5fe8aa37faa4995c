/*
 * Builds a TBApiContext of Taobao session parameters. GetTBApiContext sends a GET to the container
 * URL with the auth code and follows redirects. If the final URL contains top_session, its query
 * string is used; otherwise the response body is used when the body contains top_session.
 * GetTBApiContextByQuery splits that query with SplitUrlQuery and stores each pair in the context.
 * The top_parameters pair gets extra decoding.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;

using LorbeTix;
using LorbeTix.Data;

using Garroren.Utility;
using Top.Api.Util;


namespace LorbeTix.Biz
{
    class TBApiUtil : TopUtils
    {
        /// <summary>
        /// 通过淘宝authCode获取TBApiContext
        /// </summary>
        /// <param name="authCode">淘宝回传的authCode</param>
        /// <returns></returns>
        static public TBApiContext GetTBApiContext(string authCode)
        {
            string url_cotainer = "https://container.open.taobao.com/container?authcode=" + authCode;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url_cotainer);
            request.Timeout = 30000;
            request.Method = "GET";
            request.UserAgent = HttpSimulation.UserAgent;
            request.AllowAutoRedirect = true;
            request.ContentType = "application/x-www-form-urlencoded;charset=utf-8";


            string query = null;
            try
            {
                // Any exception from the request or from reading the response is swallowed, so a
                // network failure ends up as a null return.
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    //如果跳转地址含有top_session，直接取查询字符串，否则从返回内容里解析
                    if (response.ResponseUri.AbsoluteUri.Contains("top_session"))
                    {
                        // ResponseUri.Query begins with '?', and Substring(1) removes it.
                        query = response.ResponseUri.Query.Substring(1);
                    }
                    else
                    {
                        using (Stream stream = response.GetResponseStream())
                        {
                            using (StreamReader sr = new StreamReader(stream, Encoding.UTF8))
                            {
                                string body = sr.ReadToEnd();
                                if (body.Contains("top_session"))
                                {
                                    // The whole body is used as the query, and SplitUrlQuery keeps
                                    // only the '&'-separated segments that contain '='.
                                    query = body;
                                }
                                sr.Close();
                            }
                        }
                    }
                }

            }
            catch
            {

            }

            // Returns null when the request failed or when neither the final URL nor the body
            // mentioned top_session.
            if (string.IsNullOrEmpty(query))
            {
                return null;
            }

            return GetTBApiContextByQuery(query);
        }

        /// <summary>
        /// 通过查询字符串获取TBApiContext
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        static public TBApiContext GetTBApiContextByQuery(string query)
        {
            if (string.IsNullOrEmpty(query)) return null;

            // Queries taken straight from a URL may still carry their leading '?'.
            if (query.StartsWith("?"))
            {
                query = query.Substring(1);
            }


            TBApiContext tbApiContext = new TBApiContext();

            //top_parameters含有base64编码导致会有+变成空格的问题。
            IEnumerator<KeyValuePair<string, string>> it = SplitUrlQuery(query).GetEnumerator();
            while (it.MoveNext())
            {
                if ("top_parameters".Equals(it.Current.Key))
                {
                    // The decoded pairs from top_parameters are added to the context first. The
                    // raw top_parameters value is then stored again after being decoded as GBK
                    // text.
                    tbApiContext.AddParameters(DecodeTopParams(it.Current.Value));

                    //按GBK重新解码
                    KeyValuePair<string, string> entry = it.Current;
                    // UnescapeDataString reverses percent-escapes but leaves '+' unchanged, so
                    // Base64 '+' characters reach FromBase64String intact.
                    byte[] bytes = Convert.FromBase64String(Uri.UnescapeDataString(entry.Value));
                    string fixedValue = Encoding.GetEncoding("GBK").GetString(bytes);
                    tbApiContext.AddParameter("top_parameters", fixedValue);
                }
                else
                {
                    tbApiContext.AddParameter(it.Current.Key,it.Current.Value);
                }
            }

            return tbApiContext;
        }

        public static IDictionary<string, string> SplitUrlQuery(string query)
        {
            IDictionary<string, string> dicArry = new Dictionary<string, string>();
            string[] arry = query.Split('&');
            if (arry != null && arry.Length > 0)
            {
                foreach (string arryStr in arry)
                {
                    // Splitting into at most two parts keeps any later '=' in the value. For
                    // example, "a=b==" gives key "a" and value "b==", which preserves Base64
                    // padding.
                    string[] arru = arryStr.Split(new char[] { '=' }, 2);
                    if (arru.Length == 2)
                    {
                        // Dictionary.Add throws ArgumentException if a key is repeated in the
                        // query. An empty query splits into one empty segment, which is skipped.
                        dicArry.Add(arru[0], arru[1]);
                    }
                }
            }

            return dicArry;
        }




    }
}
