/*
 * Helpers for a QQBuy shop session: a shared SDK client created on first use, a check that the
 * stored session key still works, and a modal login dialog. IsOnline tests the session with a
 * one-row deal-list request and treats any error response or exception as offline.
 */
using System;
using System.Windows.Forms;
using Garroren.BLL;
using Garroren.Model;
using LorbeTix.Data;
using QQBuySdk;
using QQBuySdk.Request;
using QQBuySdk.Response;
using QQBuySdk.Domain;

namespace LorbeTix.Biz {
    class QQBuyApi {

        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region QQBUy API静态参数
        internal const string KEY_SECRET = "abcdefghabcdefghabcdefghabcdefgh";
        internal const long QQ = 855006109;
        #endregion

        static DefaultTopClient _xmlClient = null;
        /// <summary>
        /// QQBuy官方SDK XML格式对象。
        /// </summary>
        public static ITopClient XmlClient {
            get {
                if (_xmlClient == null) {
                    _xmlClient = new DefaultTopClient();
                    _xmlClient.SetDisableTrace(true);
                }
                return _xmlClient;
            }
        }

        /// <summary>
        /// 判断当前登录（QQBuy）会话是否已在线。
        /// </summary>
        /// <param name="loginInfo">登录对象。</param>
        /// <returns></returns>
        public static bool IsOnline(LoginInfo loginInfo) {
            if (!loginInfo.IsQQBuy) {
                return false;
            }
            // Returns false without sending any request when the login has no licence or no
            // session key.
            if (loginInfo.PaiPaiLicence == null || loginInfo.PaiPaiLicence.SECKEY == null) {
                return false;
            }
            //调用一个拍拍支付订单数为1的请求来验证Session是否在线。
            DealListRequest request = new DealListRequest();
            request.CooperatorId = Convert.ToInt64(loginInfo.PaiPaiLicence.UIN);
            request.PageIndex = 1;
            // A page size of 1 keeps the test request small; only whether an error comes back
            // matters.
            request.PageSize = 1;
            request.DealState = "STATE_DEAL_SUCCESS";

            try {
                DealListResponse rsp = XmlClient.Execute<DealListResponse>(request, loginInfo.PaiPaiLicence.SECKEY);
                if (rsp.IsError) {
                    return false;
                }

                return true;
            }
            catch (Exception ex) {
                Logger.Error(String.Format("{0}", ex.ToString()));
                return false;
            }            
        }

        /// <summary>
        /// 登录QQBuy对话框
        /// </summary>
        /// <returns>如果登录QQBuy成功则为true，否则为false。</returns>
        public static bool LoginQQBuy(LoginInfo loginInfo) {
            FrmLoginQQBuy fLogin = new FrmLoginQQBuy();
            fLogin.StartPosition = FormStartPosition.CenterParent;
            if (loginInfo != null) {
                fLogin.QQ = loginInfo.ShopIdent;
            }
            if (fLogin.ShowDialog() == DialogResult.OK) {
                fLogin.Dispose();
                return true;
            }
            fLogin.Dispose();
            return false;
        }

    }
}
