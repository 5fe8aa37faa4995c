using System;
using System.Net;
using System.IO;
using System.Text;
namespace LorbeTix.Helper
{
    /// <summary>
    /// 接收数据事件传递参数
    /// </summary>
    public class ReceiveDataEventArgs : EventArgs
    {
        private int _bytesReceived;
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="bytesReceived">接收数据字节长度</param>
        public ReceiveDataEventArgs(int bytesReceived)
        {
            _bytesReceived = bytesReceived;
        }
        /// <summary>
        /// 接收数据字节长度
        /// </summary>
        public int BytesReceived
        {
            get { return _bytesReceived; }
        }
    }
    /// <summary>
    /// 发送数据事件传递参数
    /// </summary>
    public class SendDataEventArgs : EventArgs
    {
        private int _bytesSend;
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="bytesSend">发送数据字节长度</param>
        public SendDataEventArgs(int bytesSend)
        {
            _bytesSend = bytesSend;
        }
        /// <summary>
        /// 发送数据字节长度
        /// </summary>
        public int BytesSend
        {
            get { return _bytesSend; }
        }
    }
    /// <summary>
    /// Simulate Http requests
    /// </summary>
    public class HttpSimulation
    {
        private CookieContainer _cookieContainer;
        /// <summary>
        /// The Constructor
        /// </summary>
        public HttpSimulation() : this(null)
        {
        }
        /// <summary>
        /// The Constructor
        /// </summary>
        public HttpSimulation(CookieContainer ck)
        {
            // A null container starts a fresh cookie session. Passing an existing container lets
            // several instances share one login session.
            _cookieContainer = ck != null ? ck : new CookieContainer();
        }
        /// <summary>
        /// CookieContainer
        /// </summary>
        public CookieContainer CookieContainer
        {
            get { return _cookieContainer; }
            // Requests made after this setter runs read and store cookies in the new container
            // only.
            set { _cookieContainer = value; }
        }
        /// <summary>
        /// Http simulation of GET.
        /// </summary>
        /// <param name="url">API request url</param>
        /// <param name="getResponseData">Whether get response data or just close connection</param>
        /// <param name="enc">Char set encoding for reading the response</param>
        /// <returns>Response string</returns>
        public string Get(string url, bool getResponseData, Encoding enc)
        {
            // The default timeout is 30 seconds.
            return Get(url, getResponseData, enc, 30);
        }
        /// <summary>
        /// Http simulation of GET.
        /// </summary>
        /// <param name="url">API request url</param>
        /// <param name="getResponseData">Whether get response data or just close connection</param>
        /// <param name="enc">Char set encoding for reading the response</param>
        /// <param name="timeoutSeconds">Timeout(seconds)</param>
        /// <returns>Response string</returns>
        public string Get(string url, bool getResponseData, Encoding enc, int timeoutSeconds)
        {
            string strResult = "";
            HttpWebRequest wq = (HttpWebRequest)WebRequest.Create(url);
            // Zero or a negative value leaves the HttpWebRequest default timeout in place. For
            // example, 30 becomes 30000 milliseconds.
            if (timeoutSeconds > 0)
            {
                wq.Timeout = timeoutSeconds * 1000;
            }
            wq.Method = "GET";
            wq.UserAgent = Garroren.Utility.HttpSimulation.UserAgent;
            // Cookies set by each reply go into this shared container, so later calls carry the
            // same session.
            wq.CookieContainer = _cookieContainer;
            // Failing status codes and timeouts surface here as exceptions and are not caught in
            // this class.
            HttpWebResponse httpResponse = (HttpWebResponse)wq.GetResponse();
            // When no data is wanted, the body is never read and an empty string is returned, but
            // the response is still closed to release the connection.
            if (getResponseData == true)
            {
                StreamReader sr = new StreamReader(httpResponse.GetResponseStream(), enc);
                strResult = sr.ReadToEnd();
                sr.Close();
            }
            httpResponse.Close();
            return strResult;
        }
        /// <summary>
        /// Http simulation of GET.it used to download file.
        /// </summary>
        /// <param name="url">API request url</param>
        public Stream GetStream(string url)
        {
            HttpWebRequest wq = (HttpWebRequest)WebRequest.Create(url);
            wq.Method = "GET";
            wq.UserAgent = Garroren.Utility.HttpSimulation.UserAgent;
            wq.CookieContainer = _cookieContainer;
            HttpWebResponse httpResponse = (HttpWebResponse)wq.GetResponse();
            Stream stream = httpResponse.GetResponseStream();
            // The whole body is copied into memory so it stays readable after the response is
            // closed. The caller owns the returned stream, whose position is left at its end.
            MemoryStream memoryStream = new MemoryStream();
            byte[] steamArray = new byte[512];
            int size = 0;
            while ((size = stream.Read(steamArray, 0, 512)) > 0)
            {
                memoryStream.Write(steamArray, 0, size);
            }
            httpResponse.Close();
            return memoryStream;
        }
        /// <summary>
        /// Http simulation of POST
        /// </summary>
        /// <param name="url">API request url</param>
        /// <param name="postData">Post data(HTTP Parameters)</param>
        /// <param name="getResponseData">Whether get response data or just close connection</param>
        /// <returns>Response string</returns>
        public string Post(string url, string postData, bool getResponseData)
        {
            string strResult = "";
            HttpWebRequest wq = (HttpWebRequest)WebRequest.Create(url);
            // The referer is the target url itself.
            wq.Referer = url;   
            wq.Method = "POST";
            wq.ContentType = "application/x-www-form-urlencoded";
            wq.UserAgent = Garroren.Utility.HttpSimulation.UserAgent;
            wq.CookieContainer = _cookieContainer;
            // ContentLength must be the UTF-8 byte count, not the character count, and must be set
            // before the request stream is opened. One Chinese character counts as 3 bytes.
            byte[] sendBuffer = System.Text.Encoding.UTF8.GetBytes(postData);
            wq.ContentLength = sendBuffer.Length;
            Stream sendStream = wq.GetRequestStream();
            sendStream.Write(sendBuffer, 0, sendBuffer.Length);
            sendStream.Close();
            HttpWebResponse httpResponse = (HttpWebResponse)wq.GetResponse();
            if (getResponseData == true)
            {
                // Replies are always decoded as GB2312, whatever charset the server declares.
                StreamReader sr = new StreamReader(httpResponse.GetResponseStream(), System.Text.Encoding.GetEncoding("GB2312"));
                strResult = sr.ReadToEnd();
                sr.Close();
            }
            httpResponse.Close();
            return strResult;
        }
    }
}
