/*
 * Wraps a saved shop with its login state for the current run. The copy constructor copies
 * ShopInfo's properties from a stored shop, then builds the platform authorization from
 * ApiLicence: a parsed PaiPaiLicence for PaiPai and QQBuy shops, or a TBApiContext for TaoBao
 * shops that have a licence. TaoBao session values are read lazily by decrypting ApiLicence and
 * splitting it into parameters, which are cached until ApiLicence changes.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Garroren.Model;
using Garroren.Utility;
using LorbeTix.Biz;

namespace LorbeTix.Data
{
    /// <summary>
    /// 已添加的店铺及其本次运行的登录状态
    /// </summary>
    public class LoginInfo : ShopInfo
    {
        public LoginInfo()
        {
            Status = "未登录";
        }

        /// <summary>
        /// 由保存的店铺生成，拍拍/QQ网购店铺解析出授权
        /// </summary>
        public LoginInfo(ShopInfo shop)
            : this()
        {
            // Only properties reachable through ShopInfo are copied, so Status and the other
            // LoginInfo-only members keep their constructor values; indexers are skipped because
            // GetValue with no index arguments would throw on them.
            foreach (PropertyInfo p in typeof(ShopInfo).GetProperties())
            {
                if (p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
                {
                    p.SetValue(this, p.GetValue(shop, null), null);
                }
            }
            if (IsPaiPai || IsQQBuy)
            {
                PaiPaiLicence = PaiPaiLicence.Parse(ApiLicence);
            }
            else if (IsTaoBao && !string.IsNullOrEmpty(ApiLicence))
            {
                // Left null for TaoBao shops without a licence and for every other shop type.
                TBApiContextInfo = TBApiUtil.GetTBApiContextByQuery(TopQuery);
            }
        }

        #region 登录状态

        /// <summary>
        /// 登录状态："未登录"、"已登录"
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// 是否已登录
        /// </summary>
        public bool IsOnline
        {
            // Exact string match, so a null Status or any other value counts as offline.
            get { return "已登录".Equals(Status); }
        }

        /// <summary>
        /// 服务到期时间
        /// </summary>
        public DateTime ExpiredTime { get; set; }

        /// <summary>
        /// 新订单数
        /// </summary>
        public int NewTradeCount { get; set; }

        private LorbeTix.Helper.HttpSimulation _http;

        /// <summary>
        /// 本店铺的网页会话（保留 Cookie）
        /// </summary>
        public LorbeTix.Helper.HttpSimulation http
        {
            // Created on first use and then kept, so later reads for this shop get the same
            // object; assigning null makes the next read create a fresh one.
            get { return _http ?? (_http = new LorbeTix.Helper.HttpSimulation()); }
            set { _http = value; }
        }

        #endregion

        #region 授权

        /// <summary>
        /// 淘宝授权参数
        /// </summary>
        public TBApiContext TBApiContextInfo { get; set; }

        /// <summary>
        /// 淘宝会话（top_session）
        /// </summary>
        public string SessionKey
        {
            get { return GetTopParameter("top_session"); }
        }

        /// <summary>
        /// 淘宝刷新令牌（refresh_token）
        /// </summary>
        public string RefreshToken
        {
            get { return GetTopParameter("refresh_token"); }
        }

        private string _topLicence;
        private IDictionary<string, string> _topParameters;

        /// <summary>
        /// 淘宝店铺的 ApiLicence 为加密保存的授权查询字符串
        /// </summary>
        private string TopQuery
        {
            get
            {
                try
                {
                    return Security.DecryptDES(ApiLicence);
                }
                catch
                {
                    return null;
                }
            }
        }

        private string GetTopParameter(string key)
        {
            if (string.IsNullOrEmpty(ApiLicence))
            {
                return null;
            }
            // Reparse only when nothing is cached or ApiLicence has changed since the last parse.
            // An empty or undecryptable query caches an empty dictionary, so every key then
            // returns null without retrying decryption for the same licence.
            if (_topParameters == null || _topLicence != ApiLicence)
            {
                string query = TopQuery;
                _topParameters = string.IsNullOrEmpty(query) ? new Dictionary<string, string>() : TBApiUtil.SplitUrlQuery(query.TrimStart('?'));
                _topLicence = ApiLicence;
            }
            string value;
            // Values are percent-decoded, e.g. "a%20b" becomes "a b".
            return _topParameters.TryGetValue(key, out value) ? Uri.UnescapeDataString(value) : null;
        }

        #endregion

        public override string ToString()
        {
            string name = string.IsNullOrEmpty(ShopName) ? ShopIdent : ShopName;
            // A shop that is neither customized nor online, named 店A, shows as "店A(未登录)";
            // customized or online shops show the name alone.
            return (IsCustomize || IsOnline) ? name : string.Format("{0}({1})", name, Status);
        }
    }
}
