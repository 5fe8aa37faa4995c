/*
 * Exchanges a refresh token and session key for new authorization data by posting a signed request
 * to a configured refresh service and parsing its JSON reply. Refresh signs the parameters with
 * the app secret, posts them, and turns a successful reply into a TopAuthInfo, retrying after a
 * one-second pause when an exception occurs. TopAuthInfoBase mirrors the reply fields, TopAuthInfo
 * adds a query-string form of them, and ErrorInfo holds an error reply.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using log4net;
using Newtonsoft.Json;
using Top.Api.Util;

namespace LorbeTix.Biz
{
    public class RefreshTopAuth
    {
        /// <summary>
        /// Total attempts, counting the first. times starts at 1, so there is at most one retry.
        /// </summary>
        private const int MAX_TRY_TIMES = 2;
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public RefreshTopAuth() { }

        /// <summary>
        /// Both values must be non-empty before Refresh is called, or it throws.
        /// </summary>
        public RefreshTopAuth(string appkey, string appSecret)
        {
            this.Appkey = appkey;
            this.AppSecret = appSecret;
        }

        public string Appkey { get; set; }

        public string AppSecret { get; set; }


        public TopAuthInfo Refresh(string refreshToken, string sessionkey)
        {
            return Refresh(refreshToken, sessionkey, 1);
        }


        /// <summary>
        /// times is the attempt number. Returns null when the service replied with an error or when
        /// every attempt failed.
        /// </summary>
        public TopAuthInfo Refresh(string refreshToken, string sessionkey, int times)
        {
            // This check throws before the try block, so a missing argument is neither retried nor
            // logged here.
            if (string.IsNullOrEmpty(Appkey) || string.IsNullOrEmpty(AppSecret)
                || string.IsNullOrEmpty(refreshToken) || string.IsNullOrEmpty(sessionkey))
            {
                throw new Exception("缺少参数");
            }

            TopAuthInfo result = null;
            try
            {
                IDictionary<string, string> parameters = new Dictionary<string, string>();
                parameters.Add("appkey", Appkey);
                parameters.Add("refresh_token", refreshToken);
                parameters.Add("sessionkey", sessionkey);

                #region 生成签名
                // The sign input is each non-empty key followed by its value, in the dictionary's
                // enumeration order, then the app secret. Example: appkey A, refresh_token R and
                // sessionkey S give appkeyArefresh_tokenRsessionkeyS followed by the secret.
                IEnumerator<KeyValuePair<string, string>> dem = parameters.GetEnumerator();
                StringBuilder query = new StringBuilder();
                while (dem.MoveNext())
                {
                    string key = dem.Current.Key;
                    string value = dem.Current.Value;
                    if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                    {
                        query.Append(key).Append(value);
                    }
                }
                query.Append(AppSecret);

                MD5 md5 = MD5.Create();
                byte[] bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(query.ToString()));
                StringBuilder result2 = new StringBuilder();
                for (int i = 0; i < bytes.Length; i++)
                {
                    // Upper-case hex padded to two digits: byte 0x0A gives A, then 0A, so the
                    // 16-byte hash becomes a 32-character sign.
                    string hex = bytes[i].ToString("X");
                    if (hex.Length == 1)
                    {
                        result2.Append("0");
                    }
                    result2.Append(hex);
                }

                string sign = result2.ToString();
                #endregion

                // Added after hashing, so the sign is not part of its own input.
                parameters.Add("sign", sign);

                // The endpoint is read from the service config file, section service, key
                // TOP_REFRESH_API, with a built-in default used when the key is absent.
                string url = Garroren.Utility.IniAccess.GetString(Garroren.Utility.SysConfig.ServiceConfigFile, "service", "TOP_REFRESH_API", "http://127.0.0.1:8090/container/refresh");
                string resultStr = new WebUtils().DoPost(url, parameters);

                #region 处理返回
                try
                {
                    // A reply containing an error key is a failure. The result stays null and no
                    // retry is made, and the reply is logged only for three specific error codes.
                    if (resultStr.Contains("\"error\":"))
                    {
                        ErrorInfo info = JsonConvert.DeserializeObject<ErrorInfo>(resultStr);
                        if (info.error == "407" || info.error == "106" || info.error == "414")
                        {
                            Logger.Error(resultStr);
                        }
                    }
                    else
                    {
                        TopAuthInfoBase resultInfo = JsonConvert.DeserializeObject<TopAuthInfoBase>(resultStr);
                        result = new TopAuthInfo(resultInfo);
                    }
                }
                catch (Exception ex)
                {
                    // Reached when the reply cannot be parsed. The retry sends a completely new
                    // request.
                    Logger.Error(string.Format("第{0}次失败，{1}\r\n{2}", times, resultStr, ex.Message));
                    if (times < MAX_TRY_TIMES)
                    {
                        Thread.Sleep(1000);
                        return Refresh(refreshToken, sessionkey, times + 1);
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Catches failures of the post itself. The result of the retry, which may be null,
                // is returned directly.
                Logger.Error(string.Format("第{0}次失败，{1}", times, ex.ToString()));
                if (times < MAX_TRY_TIMES)
                {
                    Thread.Sleep(1000);
                    return Refresh(refreshToken, sessionkey, times + 1);
                }
            }
            return result;
        }

    }

    [Serializable]
    public class TopAuthInfoBase
    {
        public string sign;
        public string w2_expires_in;
        public string w1_expires_in;
        public string re_expires_in;
        public string top_session;
        public string expires_in;
        public string r2_expires_in;
        public string refresh_token;
        public string r1_expires_in;
    }

    [Serializable]
    public class TopAuthInfo : TopAuthInfoBase
    {
        public string top_parameters;
        public TopAuthInfo(TopAuthInfoBase b)
        {
            this.sign = b.sign;
            this.w2_expires_in = b.w2_expires_in;
            this.w1_expires_in = b.w1_expires_in;
            this.re_expires_in = b.re_expires_in;
            this.top_session = b.top_session;
            this.expires_in = b.expires_in;
            this.r2_expires_in = b.r2_expires_in;
            this.refresh_token = b.refresh_token;
            this.r1_expires_in = b.r1_expires_in;

            // Builds a query string with the fields in a fixed order. Values are inserted as they
            // are, without URL encoding, and a null field leaves an empty value, as in
            // expires_in=&.
            string jsonStr = string.Format("r1_expires_in={0}&r2_expires_in={1}&w1_expires_in={2}&w2_expires_in={3}&expires_in={4}&top_session={5}&re_expires_in={6}&refresh_token={7}&sign={8}",
                        r1_expires_in, r2_expires_in, w1_expires_in, w2_expires_in, expires_in, top_session, re_expires_in, refresh_token, sign);

            top_parameters = jsonStr;
        }
    }

    [Serializable]
    public class ErrorInfo
    {
        public string error;
        public string error_description;
    }
}
