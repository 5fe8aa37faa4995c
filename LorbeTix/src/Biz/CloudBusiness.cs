/*
 * Talks to a remote cloud service in two ways, both signed with the app key and secret held in the
 * class constants. GetBindShops posts a form-encoded request and reads a JSON reply. It reports
 * the outcome through its return value and the msg out parameter. GetYunShengYiUrl makes no
 * network call: it packs shop identifiers into Base64 parameters, signs them with MD5 and returns
 * a login link.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Web.Security;
using LorbeTix.Helper;
using log4net;
using Newtonsoft.Json;
using Garroren.Model;
using Garroren.Utility;
using HttpSimulation = Garroren.Utility.HttpSimulation;

namespace LorbeTix.Biz
{
    class CloudBusiness
    {
        private static readonly ILog Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private const string API_URL = "http://api.sandbox-cloud.example/api.php";
        private const string API_KEY = "YOUR_APP_KEY";
        private const string API_SECRET = "YOUR_APP_SECRET";

        

        /// <summary>
        /// 从api获取绑定的店铺
        /// </summary>
        public static bool GetBindShops(string mainNickname, out string msg)
        {
            msg = "";

            // Seconds since epoch of UTC shifted by the offset held in
            // GeneralHandler.DiffTimeLocAndCenter, so the timestamp follows that configured offset
            // rather than the raw local clock.
            var timestamp = ConvertHelper.DateTimeToSeconds(DateTime.UtcNow.Add(GeneralHandler.DiffTimeLocAndCenter)).ToString();

            var sysParams = new Dictionary<string, string>();
            sysParams.Add("method", "node.get_bindshop");
            sysParams.Add("app_key", API_KEY);
            sysParams.Add("service_code", "YOUR_SERVICE_CODE");
            sysParams.Add("nick", mainNickname);
            sysParams.Add("timestamp", timestamp);
            sysParams.Add("format", "json");

            // The signature is computed over the six parameters added so far; sign is appended
            // only afterwards, so it is never part of its own input.
            string paramsSign = GarrorenHelper.MakeShopexAcSAAS(sysParams, API_SECRET, "sign", false, true);
            sysParams.Add("sign", paramsSign);

            string requestString = "";
            // Keys are joined in the dictionary's enumeration order, keys left as they are and
            // each value URL-encoded through HttpSimulation.UrlEncode, giving a body like
            // method=node.get_bindshop&app_key=...&sign=....
            foreach (string key in sysParams.Keys)
            {
                if (requestString.Length > 0)
                {
                    requestString += "&";
                }
                requestString += string.Format("{0}={1}", key, HttpSimulation.UrlEncode(sysParams[key]));
            }

            try
            {
                HttpWebRequest webRequest = null;
                webRequest = (HttpWebRequest)WebRequest.Create(API_URL);
                //添加post参数编码格式
                webRequest.ContentType = "application/x-www-form-urlencoded";
                //定义为POST请求
                webRequest.Method = "POST";
                webRequest.UserAgent = HttpSimulation.UserAgent;
                webRequest.Timeout = 30000;
                //构造POST请求参数，并将请求指定为 Byte 型
                byte[] requestByteArray = Encoding.UTF8.GetBytes(requestString);

                webRequest.ContentLength = requestByteArray.Length;
                // ContentLength has to be set before the request stream is opened, and the stream
                // is closed before GetResponse so the whole body has been written.
                Stream timeNewStream = webRequest.GetRequestStream();
                timeNewStream.Write(requestByteArray, 0, requestByteArray.Length);
                timeNewStream.Close();

                using (HttpWebResponse webReponse = (HttpWebResponse)webRequest.GetResponse())
                {
                    msg = string.Empty;
                    using (Stream receiveStream = webReponse.GetResponseStream())
                    {
                        using (StreamReader reader = new StreamReader(receiveStream))
                        {
                            var jsonResponse = reader.ReadToEnd();

                            // The JSON is wrapped under a root element named xml, so top-level
                            // fields such as res and msg become direct children of DocumentElement
                            // and can be picked out by XPath.
                            var xmlDoc = JsonConvert.DeserializeXmlNode(jsonResponse, "xml");
                            var nodeRes = xmlDoc.DocumentElement.SelectSingleNode("res");
                            // A reply without a res field is logged as a timeout and treated as
                            // failure, with msg left empty.
                            if (nodeRes == null)
                            {
                                Logger.Error("请求URL超时，无返回信息.");
                                return false;
                            }

                            if (nodeRes.InnerText.ToLower() == "fail")
                            {
                                // On fail, msg carries the server's msg text; if that node is
                                // missing, InnerText throws and the catch below returns false
                                // instead.
                                msg = xmlDoc.DocumentElement.SelectSingleNode("msg").InnerText.Trim();
                                Logger.Error("Method:sms.reg：" + jsonResponse);
                                return false;
                            }
                            else if(nodeRes.InnerText.ToLower() == "succ")
                            {
                                var entid = xmlDoc.DocumentElement.SelectSingleNode("info/entid").InnerText.Trim();
                                var password = xmlDoc.DocumentElement.SelectSingleNode("info/password").InnerText.Trim();
                                var email = xmlDoc.DocumentElement.SelectSingleNode("info/email").InnerText.Trim();

                                // On succ, msg becomes SUCCESS followed by the trimmed entid,
                                // password and email, each separated by one space; a missing info
                                // node throws into the catch.
                                msg = string.Format("SUCCESS {0} {1} {2}", entid.Trim(), password.Trim(), email.Trim());

                                return true;
                            }

                            // Any res value other than fail or succ (compared in lower case)
                            // returns false with msg empty.
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Network, parsing and missing-node errors all end here; they are logged and the
                // method falls through to return false.
                Logger.Error("Method:sms.reg " + ex.ToString());
            }

            return false;
        }

        /// <summary>
        /// 获取云省艺URL
        /// </summary>
        public static string GetYunShengYiUrl(ShopInfo shop)
        {
            //time
            long timestamp = ConvertHelper.DateTimeToSeconds(DateTime.Now);
            // Unlike GetBindShops, this timestamp comes from local DateTime.Now with no offset
            // applied.
            string time = timestamp.ToString();

            //saas_params 打包自定义参数
            string saasStr = string.Format("from={0}&visitor_id={1}&visitor_nick={2}", "YOUR_SERVICE_CODE", shop.SellerId, shop.ShopIdent);
            // Seller id and shop ident are inserted into the query string unescaped, and the whole
            // string is then Base64-encoded by EmsPrintService.EncodeBase64.
            string saasParams = EmsPrintService.EncodeBase64(saasStr);

            //saas_sign
            string key = API_KEY;
            string secret = API_SECRET;
            string ts = time;

            //md5(key+saas_params+ts+secret)
            string sign = FormsAuthentication.HashPasswordForStoringInConfigFile(key + saasParams + ts + secret, "md5").ToUpper();

            // The MD5 sign is computed over the raw Base64 text, while saas_params is URL-encoded
            // in the link so that Base64 characters such as + / = survive; the signed value is
            // what arrives after URL decoding.
            string saasStr2 = string.Format("saas_appkey={0}&saas_params={1}&saas_ts={2}&saas_sign={3}",
                key, HttpUtility.UrlEncode(saasParams), ts, sign);
            // The seller id becomes the subdomain of the login host.
            string url = string.Format("http://{0}.cloud.example/login?{1}", shop.SellerId, saasStr2);

            return url;
        }
    }
}
