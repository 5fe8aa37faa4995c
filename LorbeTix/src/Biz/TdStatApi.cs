/*
 * Registers and checks a client license against a remote license-center API using form-encoded
 * HTTP POSTs, and keeps the result in a local store through a shared static TdAuth instance.
 * RegLic returns true at once when the store already holds a record; otherwise it builds signed
 * parameters, posts them, and turns the JSON reply into XML. On "succ" it copies the certificate
 * id, token and node id into the given TdAuthInfo and saves it. LoginLic runs RegLic first when no
 * record exists, then signs with the object's token and reports whether the server answered
 * "succ". IsHasLic only tests whether TdAuth.Get returns a non-null record.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Garroren.Utility;
using Garroren.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters; 

namespace LorbeTix.Biz
{
    class TdStatApi
    {
        public const string VERSION = "public";
        public const string APPID = "YOUR_APP_ID";
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Both URLs are read from the "service" section of the service config file when the type
		/// is initialized, and the last argument is the fallback value.
		/// </summary>
		public static string apiUrl = IniAccess.GetString(SysConfig.ServiceConfigFile, "service", "LIC_CENTER_API", "http://service.example/");
		public static string csmUrl = IniAccess.GetString(SysConfig.ServiceConfigFile, "service", "CSM_API", "http://csm.example/index.php/api/csm.datastat/exec/");

        /// <summary>
        /// Shared by every call: IsHasLic reads the stored record through Get, and RegLic writes a
        /// new one through Add.
        /// </summary>
        private static Garroren.BLL.TdAuth tdAuth = new Garroren.BLL.TdAuth();
        private static Garroren.BLL.TdShops tdShops = new Garroren.BLL.TdShops();
        #region 方法
        //注册license
        public static bool RegLic(TdAuthInfo tdAuthInfo)
        {
            //检测是否已有有效的License
            if (IsHasLic())
                return true;

            //检测网络连接
            if (!HttpSimulation.IsLinkInernet(apiUrl))
                return false;
           
            //若帐号为空，自动取Mac地址
            if (string.IsNullOrEmpty(tdAuthInfo.Mac))
                tdAuthInfo.Mac = UtilHelper.GetClientID();

            Dictionary<string, string> parms = new Dictionary<string, string>();
            parms.Add("certi_app", "garroren.reg");
            parms.Add("mac", tdAuthInfo.Mac);
            parms.Add("cs_ver", VERSION);
            //版本以主程序公共类版本号为准
            parms.Add("ver_detail", Application.ProductVersion);
            parms.Add("version", "1.0");
            parms.Add("format", "json");
            // The signature is computed over the parameters added before this line, so certi_ac
            // must stay last; a parameter added after it would not be covered by the signature.
            parms.Add("certi_ac", GarrorenHelper.MakeShopexAc(parms, "YOUR_REG_TOKEN"));//注册时使用固定token签名

            // Joins the parameters in dictionary enumeration order as key=value pairs separated by
            // "&", with values URL-encoded and keys left raw, e.g.
            // "certi_app=garroren.reg&mac=...".
            string strPrm = string.Empty;
            // Keeps the raw, unencoded values one per line; it is written to the log only on the
            // failure paths.
            string logParms = "parms#"; //log..
            foreach (string key in parms.Keys)
            {
                if (strPrm.Length > 0)
                    strPrm += "&";
                strPrm += key + "=" + HttpSimulation.UrlEncode(parms[key]);
                logParms += string.Format("{0}:{1}\r\n", key, parms[key]);//log...
            }

            try
            {
                HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(apiUrl);
                req.ContentType = "application/x-www-form-urlencoded";
                req.Method = "POST";
                req.UserAgent = HttpSimulation.UserAgent;
                byte[] b = Encoding.UTF8.GetBytes(strPrm);

                // ContentLength is the UTF-8 byte count rather than the string length, because
                // non-ASCII characters take several bytes.
                req.ContentLength = b.Length;
                Stream outStr = req.GetRequestStream();
                outStr.Write(b, 0, b.Length);
                outStr.Close();
                using (HttpWebResponse httpweb = (HttpWebResponse)req.GetResponse())
                {
                    using (Stream recvSr = httpweb.GetResponseStream())
                    using (StreamReader sr = new StreamReader(recvSr))
                    {
                        string result = sr.ReadToEnd();
                        // Wraps the JSON in a root named "xml", so {"res":"succ","info":{...}}
                        // becomes <xml><res>succ</res><info>...</info></xml> and "res" is a direct
                        // child of the root.
                        XmlDocument dom = JsonConvert.DeserializeXmlNode(result, "xml");
                        XmlNode nodeRes = dom.DocumentElement.SelectSingleNode("res");

                        if (nodeRes == null)
                        {
                            Logger.Error(string.Format("RegLic:{0}", result));
                            Logger.Error(logParms);//log.
                            return false;
                        }
                        if (nodeRes != null && nodeRes.InnerText.ToLower() == "fail")
                        {
                            Logger.Error(string.Format("RegLic:{0}", result));
                            Logger.Error(logParms);//log.
                            return false;
                        }

                        // The status is compared in lower case, so "SUCC" and "Succ" also match;
                        // any value other than succ or fail is logged and gives false.
                        if (nodeRes.InnerText.ToLower() == "succ")
                        {
                            // If an info child is absent, SelectSingleNode returns null and
                            // reading InnerText throws, which lands in the catch below and returns
                            // false.
                            string licId = dom.DocumentElement.SelectSingleNode("info/certificate_id").InnerText;
                            string token = dom.DocumentElement.SelectSingleNode("info/token").InnerText;
                            string nodeId = dom.DocumentElement.SelectSingleNode("info/node_id").InnerText;

                            tdAuthInfo.LicId = licId;
                            tdAuthInfo.Token = token;
                            tdAuthInfo.NodeId = nodeId;
                            // The record is saved only after all three values have been read, so a
                            // partial reply stores nothing.
                            tdAuth.Add(tdAuthInfo);
                        }
                        else
                        {
                            Logger.Error(string.Format("RegLic:{0}", result));
                            Logger.Error(logParms);//log.
                            return false;
                        }
                    }
                    httpweb.Close();
                }
            }
            catch (Exception err)
            {
                // Any network, parsing or store error is logged with the raw parameters and
                // reported as false.
                Logger.Error(string.Format("RegLic:{0}", err));
                Logger.Error(logParms);//log.
                return false;
            }

            return true;
        }

        //检测登陆license
        public static bool LoginLic(TdAuthInfo tdAuthInfo)
        {
            //检测网络连接
            if (!HttpSimulation.IsLinkInernet(apiUrl))
                return false;

            //检测是否已有有效的License
            if (!IsHasLic())
            {
                //自动注册License
                if (!RegLic(tdAuthInfo))
                    return false;
            }

            // Reads LicId and Token from the passed object, which RegLic fills in only when it
            // actually registers during this call; this request is signed with that token rather
            // than the fixed registration token.
            Dictionary<string, string> parms = new Dictionary<string, string>();
            parms.Add("certi_app", "garroren.login");
            parms.Add("certi_id", tdAuthInfo.LicId);
            parms.Add("cs_ver", VERSION);
            parms.Add("version", "1.0");
            //版本以主程序公共类版本号为准
            parms.Add("ver_detail", Application.ProductVersion);
            parms.Add("format", "json");
            parms.Add("certi_ac", GarrorenHelper.MakeShopexAc(parms, tdAuthInfo.Token));

            string strPrm = string.Empty;
            foreach (string key in parms.Keys)
            {
                if (strPrm.Length > 0)
                    strPrm += "&";
                strPrm += key + "=" + HttpSimulation.UrlEncode(parms[key]);
            }

            try
            {
                HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(apiUrl);
                req.ContentType = "application/x-www-form-urlencoded";
                req.Method = "POST";
                req.UserAgent = HttpSimulation.UserAgent;
                byte[] b = Encoding.UTF8.GetBytes(strPrm);

                req.ContentLength = b.Length;
                Stream outStr = req.GetRequestStream();
                outStr.Write(b, 0, b.Length);
                outStr.Close();
                // The response is not wrapped in a using block; it is closed explicitly once the
                // body has been read.
                HttpWebResponse httpweb = (HttpWebResponse)req.GetResponse();

                using (Stream recvSr = httpweb.GetResponseStream())
                using (StreamReader sr = new StreamReader(recvSr))
                {
                    string result = sr.ReadToEnd();
                    // The body is already in memory, so the connection is released before parsing.
                    httpweb.Close();

                    XmlDocument dom = JsonConvert.DeserializeXmlNode(result, "xml");
                    XmlNode nodeRes = dom.DocumentElement.SelectSingleNode("res");
                    if (nodeRes == null)
                        return false;

                    if (nodeRes.InnerText.ToLower() == "fail")
                    {
                        return false;
                    }

                    if (nodeRes.InnerText.ToLower() == "succ")
                    {
                        return true;
                    }

                    // Any res value other than succ or fail counts as a failed login.
                    return false;
                }

            }
            catch
            {
                // Exceptions are swallowed without logging, so a network error and a rejected
                // login look the same to the caller.
                return false;
            }
        }

        //检查当前License是否有效
        public static bool IsHasLic()
        {
            // A license counts as present whenever a stored record exists; nothing here checks its
            // contents or expiry.
            TdAuthInfo info = tdAuth.Get();
            if (info == null)
                return false;

            return true;
        }
        #endregion
    }
}
