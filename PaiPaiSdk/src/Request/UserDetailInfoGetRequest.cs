/*
 * Builds the user detail query from one UserUin plus the endpoint under "url".
 */
using System.Collections.Generic;
using PaiPaiSdk.Response;

namespace PaiPaiSdk.Request
{
    /// <summary>
    /// 用户详情信息查询请求
    /// </summary>
    public class UserDetailInfoGetRequest : ITopRequest<PaiPaiSdk.Response.UserDetailInfoGetResponse>
    {

        /// <summary>
        /// 用户Uin
        /// </summary>
        public string UserUin { get; set; }

        #region ITopRequest<UserDetailInfoGetResponse> 成员

        public string GetApiName()
        {
            return "http://api.paipai.com/user/getUserDetailInfo.xhtml?charset=utf-8&format=xml";
        }

        public IDictionary<string, string> GetParameters()
        {
            TopDictionary parameters = new TopDictionary();

            parameters.Add("url", this.GetApiName());
            // UserUin is sent even when null or empty, and nothing here checks it.
            parameters.Add("userUin", this.UserUin);
            return parameters;
        }
        #endregion
    }
}
