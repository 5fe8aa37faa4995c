// Stand-in for the QQBuy open API SDK (QQBuySdk): the client, the request and response bases.
// Each request is posted as a form to the server URL of the setting "QQBuyApiUrl"; the JSON answer
// is mapped onto the response class.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace QQBuySdk
{
    /// <summary>
    /// QQ网购开放接口请求：接口名与文本参数。
    /// </summary>
    public interface ITopRequest<T> where T : TopResponse
    {
        string GetApiName();
        IDictionary<string, string> GetParameters();
    }

    /// <summary>
    /// QQ网购开放接口客户端。
    /// </summary>
    public interface ITopClient
    {
        T Execute<T>(ITopRequest<T> request) where T : TopResponse;
        T Execute<T>(ITopRequest<T> request, string session) where T : TopResponse;
    }

    /// <summary>
    /// 所有响应的基类。errorCode 非空且非 0 即为出错，Body 为返回的原文。
    /// </summary>
    [Serializable]
    public abstract class TopResponse
    {
        [JsonProperty("errorCode")] public string ErrCode { get; set; }
        [JsonProperty("errorMessage")] public string ErrMsg { get; set; }
        [JsonIgnore] public string Body { get; set; }
        [JsonIgnore] public bool IsError { get { return !string.IsNullOrEmpty(ErrCode) && ErrCode != "0"; } }
    }

    /// <summary>
    /// 请求基类：接口名由类名得出（DealListRequest → deal.list），
    /// 参数为各公开属性（CooperatorId → cooperatorId），空值不发送。
    /// </summary>
    public abstract class BaseTopRequest<T> : ITopRequest<T> where T : TopResponse
    {
        public virtual string GetApiName()
        {
            string name = GetType().Name;
            name = name.Substring(0, name.Length - "Request".Length);
            StringBuilder sb = new StringBuilder();
            foreach (char c in name)
            {
                if (char.IsUpper(c) && sb.Length > 0) sb.Append('.');
                sb.Append(char.ToLowerInvariant(c));
            }
            return sb.ToString();
        }

        public virtual IDictionary<string, string> GetParameters()
        {
            IDictionary<string, string> parameters = new Dictionary<string, string>();
            foreach (PropertyInfo p in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                DefaultTopClient.AddParameter(parameters, char.ToLowerInvariant(p.Name[0]) + p.Name.Substring(1), p.GetValue(this, null));
            }
            return parameters;
        }
    }

    /// <summary>
    /// QQ网购开放接口客户端：以表单 POST 调用配置项 QQBuyApiUrl 的地址，按 JSON 解析返回。
    /// </summary>
    public class DefaultTopClient : ITopClient
    {
        private readonly string serverUrl;
        private bool disableTrace;

        private static readonly JsonSerializer serializer = JsonSerializer.Create(new JsonSerializerSettings
        {
            ContractResolver = new DefaultContractResolver { NamingStrategy = new CamelCaseNamingStrategy() },
            MissingMemberHandling = MissingMemberHandling.Ignore,
            NullValueHandling = NullValueHandling.Ignore
        });

        public DefaultTopClient()
        {
            serverUrl = ConfigurationManager.AppSettings["QQBuyApiUrl"] ?? "http://127.0.0.1:8090/qqbuy";
        }

        /// <summary>
        /// 为 true 时出错不写跟踪日志。
        /// </summary>
        public void SetDisableTrace(bool disableTrace)
        {
            this.disableTrace = disableTrace;
        }

        public T Execute<T>(ITopRequest<T> request) where T : TopResponse
        {
            return Execute<T>(request, null);
        }

        public T Execute<T>(ITopRequest<T> request, string session) where T : TopResponse
        {
            IDictionary<string, string> txtParams = new Dictionary<string, string>(request.GetParameters());
            AddParameter(txtParams, "method", request.GetApiName());
            AddParameter(txtParams, "token", session);
            AddParameter(txtParams, "timestamp", DateTime.Now);
            AddParameter(txtParams, "format", "json");

            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(serverUrl);
            req.Method = "POST";
            req.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
            byte[] postData = Encoding.UTF8.GetBytes(string.Join("&",
                txtParams.Select(p => p.Key + "=" + Uri.EscapeDataString(p.Value)).ToArray()));
            using (Stream reqStream = req.GetRequestStream())
            {
                reqStream.Write(postData, 0, postData.Length);
            }
            string body;
            using (HttpWebResponse rsp = (HttpWebResponse)req.GetResponse())
            using (StreamReader reader = new StreamReader(rsp.GetResponseStream(), Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }

            T result = JObject.Parse(body).ToObject<T>(serializer);
            result.Body = body;
            if (result.IsError && !disableTrace)
            {
                System.Diagnostics.Trace.WriteLine(string.Format("{0} {1} {2}", request.GetApiName(), serverUrl, body));
            }
            return result;
        }

        /// <summary>
        /// 空值不加入，日期按 yyyy-MM-dd HH:mm:ss，布尔按 true/false。
        /// </summary>
        internal static void AddParameter(IDictionary<string, string> parameters, string key, object value)
        {
            string strValue;
            if (value == null) return;
            if (value is DateTime) strValue = ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss");
            else if (value is bool) strValue = ((bool)value) ? "true" : "false";
            else strValue = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            if (!string.IsNullOrEmpty(strValue)) parameters[key] = strValue;
        }
    }
}
