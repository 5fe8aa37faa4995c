/*
 * Sends GET and POST requests through HttpWebRequest, with every request from one instance sharing
 * its CookieContainer, so cookies set by one response go out with that instance's later requests.
 * CreateRequest sets the method, the static UserAgent shared by all instances and the container;
 * ReadResponse then reads the body in the caller's encoding or skips it. Static helpers URL-encode
 * text and test whether a host accepts a TCP connection.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Web;

namespace Garroren.Utility
{
    /// <summary>
    /// 模拟浏览器发送HTTP请求，同一实例的请求共用Cookie
    /// </summary>
    public class HttpSimulation
    {
        /// <summary>
        /// 请求使用的浏览器标识
        /// </summary>
        public static string UserAgent = "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1; Trident/4.0)";

        /// <summary>
        /// Read when each request is created, so a container swapped in through the property
        /// applies only to later requests.
        /// </summary>
        private CookieContainer _cookieContainer;

        /// <summary>
        /// 构造方法，使用新的Cookie容器
        /// </summary>
        public HttpSimulation() : this(null)
        {
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="ck">Cookie容器，为 null 时新建</param>
        public HttpSimulation(CookieContainer ck)
        {
            // A null argument gets a fresh container, so responses can always store cookies.
            _cookieContainer = ck ?? new CookieContainer();
        }

        /// <summary>
        /// Cookie容器
        /// </summary>
        public CookieContainer CookieContainer
        {
            get { return _cookieContainer; }
            set { _cookieContainer = value; }
        }

        /// <summary>
        /// URL编码（UTF-8）
        /// </summary>
        public static string UrlEncode(string str)
        {
            return UrlEncode(str, Encoding.UTF8);
        }

        /// <summary>
        /// 按指定编码进行URL编码
        /// </summary>
        public static string UrlEncode(string str, Encoding enc)
        {
            // Null becomes empty; HttpUtility encodes spaces as '+', so "a b&c" gives "a+b%26c".
            return HttpUtility.UrlEncode(str ?? string.Empty, enc);
        }

        /// <summary>
        /// 检查能否连上指定地址的主机（3秒内建立TCP连接）
        /// </summary>
        public static bool IsLinkInernet(string url)
        {
            try
            {
                Uri uri = new Uri(url);
                using (TcpClient client = new TcpClient())
                {
                    IAsyncResult ar = client.BeginConnect(uri.Host, uri.Port, null, null);
                    // WaitOne is false after 3 s without completion; Connected is checked too
                    // because an attempt can complete by failing.
                    if (!ar.AsyncWaitHandle.WaitOne(3000) || !client.Connected)
                    {
                        return false;
                    }
                    // EndConnect ends the pending attempt; any exception here, or from a bad URL
                    // or host, is caught and reported as false.
                    client.EndConnect(ar);
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// GET请求，超时30秒
        /// </summary>
        public string Get(string url, bool getResponseData, Encoding enc)
        {
            return Get(url, getResponseData, enc, 30);
        }

        /// <summary>
        /// GET请求
        /// </summary>
        /// <param name="url">请求地址</param>
        /// <param name="getResponseData">是否读取应答内容</param>
        /// <param name="enc">应答内容的编码</param>
        /// <param name="timeoutSeconds">超时（秒），小于等于0时用默认值</param>
        public string Get(string url, bool getResponseData, Encoding enc, int timeoutSeconds)
        {
            HttpWebRequest wq = CreateRequest(url, "GET");
            if (timeoutSeconds > 0)
            {
                // Seconds become milliseconds, 30 becomes 30000; zero or less leaves
                // HttpWebRequest's own default.
                wq.Timeout = timeoutSeconds * 1000;
            }
            return ReadResponse(wq, getResponseData, enc);
        }

        /// <summary>
        /// POST表单数据（按 enc 编码发送和读取）
        /// </summary>
        public string Post(string url, string postData, bool getResponseData, Encoding enc)
        {
            HttpWebRequest wq = CreateRequest(url, "POST");
            wq.Referer = url;
            wq.ContentType = "application/x-www-form-urlencoded";
            // The same encoding sends the body and reads the reply; ContentLength counts bytes, so
            // in UTF-8 one Chinese character adds 3.
            byte[] sendBuffer = enc.GetBytes(postData ?? string.Empty);
            wq.ContentLength = sendBuffer.Length;
            using (Stream sendStream = wq.GetRequestStream())
            {
                sendStream.Write(sendBuffer, 0, sendBuffer.Length);
            }
            return ReadResponse(wq, getResponseData, enc);
        }

        private HttpWebRequest CreateRequest(string url, string method)
        {
            HttpWebRequest wq = (HttpWebRequest)WebRequest.Create(url);
            wq.Method = method;
            wq.UserAgent = UserAgent;
            wq.CookieContainer = _cookieContainer;
            return wq;
        }

        private static string ReadResponse(HttpWebRequest wq, bool getResponseData, Encoding enc)
        {
            // Disposing the response releases the connection even when the body is not read; error
            // statuses throw WebException from GetResponse instead of returning.
            using (HttpWebResponse httpResponse = (HttpWebResponse)wq.GetResponse())
            {
                if (!getResponseData)
                {
                    return string.Empty;
                }
                // This StreamReader constructor detects byte-order marks, so a BOM in the reply
                // overrides enc.
                using (StreamReader sr = new StreamReader(httpResponse.GetResponseStream(), enc))
                {
                    return sr.ReadToEnd();
                }
            }
        }
    }
}
