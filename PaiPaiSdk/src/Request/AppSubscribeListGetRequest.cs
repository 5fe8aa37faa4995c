/*
 * Builds the parameters for listing the apps a user has subscribed to: the endpoint under "url"
 * plus the single UserUin value.
 */
using System.Collections.Generic;
using PaiPaiSdk;

namespace PaiPaiSdk.Request
{
    /// <summary>
    /// 用户已订阅应用查询请求
    /// </summary>
    public class AppSubscribeListGetRequest : ITopRequest<PaiPaiSdk.Response.AppSubscribeListGetResponse>
    {
        /// <summary>
        /// (可选)订阅拍拍应用的用户Uin<br />
        /// 如果设值，则可以查询到该用户订阅的所有应用<br />
        /// 如果不设值，则查询当前用户订阅的所有应用
        /// </summary>
        public string UserUin { get; set; }

        #region ITopRequest<AppSubscribeListGetResponse> 成员

        /// <summary>
        /// 获取拍拍用户已订阅应用接口名
        /// </summary>
        /// <returns></returns>
        public string GetApiName()
        {
            return "http://api.paipai.com/appstore/getSubscribeList.xhtml?charset=utf-8&format=xml";
        }

        /// <summary>
        /// 获取拍拍用户已订阅应用请求参数
        /// </summary>
        /// <returns></returns>
        public IDictionary<string, string> GetParameters()
        {
            TopDictionary parameters = new TopDictionary();

            parameters.Add("url", this.GetApiName());
            // UserUin is added even when null or empty, unlike the order list request, which skips
            // an empty one. The property notes say an unset value means the current user.
            parameters.Add("userUin", this.UserUin);
            return parameters;
        }
        #endregion
    }
}
