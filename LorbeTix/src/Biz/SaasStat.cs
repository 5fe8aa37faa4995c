/*
 * Sends a content string to a statistics endpoint as one signed POST and reports whether the reply
 * holds a storage acknowledgement. The endpoint is read from the service config file, with a local
 * address passed as the default. Parameters are collected first, then signed with the token, and
 * only then are they joined into a URL-encoded body. The JSON reply is converted to XML so the
 * acknowledgement node can be located.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using log4net;
using Newtonsoft.Json;
using Garroren.Utility;

namespace LorbeTix.Biz
{
    class SaasStat
    {
        private static readonly ILog Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        //测试URL
        private static string testUrl = IniAccess.GetString(SysConfig.ServiceConfigFile, "service", "SAAS_STAT_API", "http://127.0.0.1:8090/stat/api.php");

        private const string APP_KEY = "YOUR_APP_KEY";

        private const string TOKEN = "YOUR_APP_SECRET";

        public static bool SubmitToSAAS(string content)
        {
            Dictionary<string, string> sysParams = new Dictionary<string, string>();
            sysParams.Add("app_key", APP_KEY);
            sysParams.Add("method", "application.storedata");
            sysParams.Add("format", "json");
            sysParams.Add("appdata", content);
            sysParams.Add("sendtype", "json");
            sysParams.Add("service_code", "YOUR_SERVICE_CODE");

            // The signature covers all six parameters, including the full appdata payload; sign is
            // appended only afterwards.
            string paramsSign = GarrorenHelper.MakeShopexAcSAAS(sysParams, TOKEN, "sign", false, true);
            sysParams.Add("sign", paramsSign);

            string requestString = "";
            foreach (string key in sysParams.Keys)
            {
                if (requestString.Length > 0)
                {
                    requestString += "&";
                }
                // Keys are joined in dictionary enumeration order, keys left as they are and
                // values encoded through HttpSimulation.UrlEncode.
                requestString += key + "=" + HttpSimulation.UrlEncode(sysParams[key]);
            }

            try
            {
                HttpWebRequest webRequest = null;
                webRequest = (HttpWebRequest)WebRequest.Create(testUrl);
                //添加post参数编码格式
                webRequest.ContentType = "application/x-www-form-urlencoded";
                //定义为POST请求
                webRequest.Method = "POST";
                webRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1)";
                //构造POST请求参数，并将请求指定为 Byte 型
                byte[] requestByteArray = Encoding.UTF8.GetBytes(requestString);

                webRequest.ContentLength = requestByteArray.Length;
                Stream timeNewStream = webRequest.GetRequestStream();
                timeNewStream.Write(requestByteArray, 0, requestByteArray.Length);
                timeNewStream.Close();

                HttpWebResponse webReponse = (HttpWebResponse)webRequest.GetResponse();



                using (Stream receiveStream = webReponse.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(receiveStream))
                    {
                        var jsonResponse = reader.ReadToEnd();

                        var xmlDoc = JsonConvert.DeserializeXmlNode(jsonResponse, "xml");

                        // Success is judged only by whether an application_storedata_response node
                        // exists under the xml root; its contents are not inspected.
                        var storedataResponse = xmlDoc.DocumentElement.SelectSingleNode("application_storedata_response");

                        if (storedataResponse == null)
                        {
                            Logger.Error("application.storedata: " + jsonResponse);
                            return false;
                        }

                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Method:application.storedata " + ex.ToString());
            }
            // Reached only after an exception, which has already been logged.
            return false;
        }
    }
}
