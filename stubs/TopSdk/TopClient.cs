// Stand-in for the Taobao open platform SDK (Top.Api): the client, the request and response bases.
// Each request is posted as a form to the server URL the caller gives; the JSON answer is mapped
// onto the response class.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;
using Top.Api.Util;

namespace Top.Api
{
    /// <summary>
    /// 开放平台请求：接口名与文本参数。
    /// </summary>
    public interface ITopRequest<T> where T : TopResponse
    {
        string GetApiName();
        IDictionary<string, string> GetParameters();
    }

    /// <summary>
    /// 开放平台客户端。
    /// </summary>
    public interface ITopClient
    {
        T Execute<T>(ITopRequest<T> request) where T : TopResponse;
        T Execute<T>(ITopRequest<T> request, string session) where T : TopResponse;
    }

    /// <summary>
    /// 所有响应的基类。出错时 ErrCode 等有值，Body 为返回的原文。
    /// </summary>
    [Serializable]
    public abstract class TopResponse
    {
        [JsonIgnore] public string ErrCode { get; set; }
        [JsonIgnore] public string ErrMsg { get; set; }
        [JsonIgnore] public string SubErrCode { get; set; }
        [JsonIgnore] public string SubErrMsg { get; set; }
        [JsonIgnore] public string Body { get; set; }
        [JsonIgnore] public bool IsError { get { return !string.IsNullOrEmpty(ErrCode) || !string.IsNullOrEmpty(SubErrCode); } }
    }

    /// <summary>
    /// 请求基类：接口名由类名得出（TradesSoldGetRequest → taobao.trades.sold.get），
    /// 参数为各公开属性（Fields → fields，NumIid → num_iid），空值不发送。
    /// </summary>
    public abstract class BaseTopRequest<T> : ITopRequest<T> where T : TopResponse
    {
        public virtual string GetApiName()
        {
            string name = GetType().Name;
            name = name.Substring(0, name.Length - "Request".Length);
            StringBuilder sb = new StringBuilder("taobao");
            foreach (char c in name)
            {
                if (char.IsUpper(c)) sb.Append('.');
                sb.Append(char.ToLowerInvariant(c));
            }
            return sb.ToString();
        }

        public virtual IDictionary<string, string> GetParameters()
        {
            TopDictionary parameters = new TopDictionary();
            foreach (PropertyInfo p in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                parameters.Add(TopUtils.ToUnderscore(p.Name), p.GetValue(this, null));
            }
            return parameters;
        }
    }

    /// <summary>
    /// 开放平台客户端：以表单 POST 调用 serverUrl，按 JSON 解析返回。
    /// </summary>
    public class DefaultTopClient : ITopClient
    {
        private readonly string serverUrl;
        private readonly string appKey;
        private readonly string appSecret;
        private readonly string format = "json";
        private bool disableTrace;
        private readonly WebUtils webUtils = new WebUtils();

        public DefaultTopClient(string serverUrl, string appKey, string appSecret)
        {
            this.serverUrl = serverUrl;
            this.appKey = appKey;
            this.appSecret = appSecret;
        }

        /// <summary>
        /// The format argument is dropped, unlike the SDK, which requests and parses whichever
        /// format the caller names, XML or JSON.
        /// </summary>
        public DefaultTopClient(string serverUrl, string appKey, string appSecret, string format)
            : this(serverUrl, appKey, appSecret)
        {
            // 返回一律按 JSON 解析，故总是请求 json。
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

        /// <summary>
        /// No request validation runs before posting, unlike the SDK client, which validates the
        /// request first and returns an error response when a required parameter is missing.
        /// </summary>
        public T Execute<T>(ITopRequest<T> request, string session) where T : TopResponse
        {
            TopDictionary txtParams = new TopDictionary(request.GetParameters());
            txtParams.Add("method", request.GetApiName());
            txtParams.Add("v", "2.0");
            txtParams.Add("app_key", appKey);
            txtParams.Add("format", format);
            txtParams.Add("timestamp", DateTime.Now);
            txtParams.Add("session", session);
            txtParams.Add("sign", TopUtils.SignTopRequest(txtParams, appSecret));

            string body = webUtils.DoPost(serverUrl, txtParams);
            T rsp = TopUtils.ParseResponse<T>(body);
            if (rsp.IsError && !disableTrace)
            {
                System.Diagnostics.Trace.WriteLine(string.Format("{0} {1} {2}", request.GetApiName(), serverUrl, body));
            }
            return rsp;
        }
    }
}
