/*
 * Fetches a JSON document from a given URL with a plain GET and maps it onto an AdsInfo.
 * GetAdsInfo is the only entry point. It returns null for a null or empty URL and for any request
 * or parse error, which it logs instead of throwing.
 */
using System;
using System.Net;
using System.IO;
using Newtonsoft.Json;

namespace LorbeTix.Biz
{
    class AssociatedAds
    {
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Milliseconds, used for both the connection and the stream read, so a stalled server
        /// fails after about 8 seconds in either phase.
        /// </summary>
        private static int timeout = 8000;

        public static AdsInfo GetAdsInfo(string url)
        {
            AdsInfo retInfo = null;
            if (!string.IsNullOrEmpty(url))
            {
                try
                {
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                    request.Timeout = timeout;
                    request.ReadWriteTimeout = timeout;
                    request.KeepAlive = false;
                    request.UserAgent = Garroren.Utility.HttpSimulation.UserAgent;
                    request.Method = "GET";

                    using (WebResponse res = request.GetResponse())
                    {
                        using (Stream resStm = res.GetResponseStream())
                        {
                            using (StreamReader sr = new StreamReader(resStm))
                            {
                                string json = sr.ReadToEnd();
                                // The whole body is read before parsing and surrounding whitespace
                                // is trimmed. Invalid JSON throws into the catch below, which
                                // leaves the result null.
                                retInfo = JsonConvert.DeserializeObject<AdsInfo>(json.Trim());
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Only the exception message is logged, not the URL or stack trace.
                    Logger.Error(string.Format("GetAds:{0}", ex.Message));
                }
            }
            return retInfo;
        }
    }
}
