/*
 * Handles PaiPai seller authorization for the desktop client. IsOnline tests a stored token by
 * sending a minimal deal-list query, and it treats any error or exception as offline.
 * RequestAvoidExpired runs that test and ignores the answer. LoginPaiPai shows the login dialog.
 * It then either updates the matching shop already held in UserService.LoginUsers or creates and
 * stores a new shop record. Next it writes the UIN and token into the shared login entry and
 * counts the login for the day. Last, it runs the trade checks, subscription validation and SMS
 * step, in that order.
 */
using System;
using System.Windows.Forms;
using LorbeTix.Data;
using PaiPaiSdk;
using log4net;
using System.Reflection;
using Garroren.Model;
using PaiPaiSdk.Request;
using PaiPaiSdk.Response;
using Garroren.Utility;
using Garroren.BLL;

namespace LorbeTix.Biz
{
    class PPApi
    {
        private readonly static log4net.ILog Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #region 拍拍开放平台常量
        /// <summary>
        /// The OAuth app ID and key are passed, together with the seller UIN and token, to every
        /// PaiPaiClient built in this class.
        /// </summary>
        internal const string appOAuthID = "YOUR_APP_OAUTH_ID";
        internal const string appOAuthkey = "YOUR_APP_OAUTH_KEY";
        /// <summary>
        /// The token page address is built once, when the type is initialized, with the app ID
        /// filled in.
        /// </summary>
        internal static readonly string GetTokenURL = string.Format("http://fuwu.paipai.com/appstore/ui/my/app/token.xhtml?appOAuthID={0}", appOAuthID);

        internal static DateTime PresentStartTime = new DateTime(2013, 1, 1, 0, 0, 0);
        internal const uint APPID = 0;

        internal const ulong FreeChargeItemId = 2471;
        internal const ulong NoWatermarkChargeItemId = 2472;
        internal const ulong NoSMSChargeItemId = 2473;
        #endregion

        /// <summary>
        /// 测试授权是否过期
        /// </summary>
        public static bool IsOnline(LoginInfo loginInfo)
        {
            // Only PaiPai logins that have a stored token are tested; all others return false
            // without any network call.
            if (!loginInfo.IsPaiPai)
            {
                return false;
            }

            if (loginInfo.PaiPaiLicence == null || loginInfo.PaiPaiLicence.TOKEN == null)
            {
                return false;
            }
            PaiPaiLicence authlicence = loginInfo.PaiPaiLicence;

            // The test asks for one deal (page 1, page size 1) updated in the last five minutes.
            // The deals that come back are never read; only whether the call reports an error
            // matters.
            ITopClient client = new PaiPaiClient(appOAuthID, appOAuthkey, authlicence.UIN, authlicence.TOKEN);
            DealListGetRequest request = new DealListGetRequest();
            request.PageSize = 1;
            request.PageIndex = 1;
            request.TimeBegin = DateTime.Now.AddMinutes(-5);
            request.TimeEnd = DateTime.Now;
            request.SellerUin = authlicence.UIN;
            request.TimeType = "UPDATE";
            request.HistoryDeal = 0;
            request.ListItem = 1;
            // Exceptions from Execute are logged and count as offline, so the caller only ever
            // gets true or false from inside this block.
            try
            {
                DealListGetResponse response = client.Execute(request);
                if (response.IsError)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("{0}", ex.ToString()));
                return false;
            }
        }

        /// <summary>
        /// 拍拍授权
        /// </summary>
        /// <returns></returns>
        public static bool LoginPaiPai(LoginInfo loginInfo)
        {

            // The dialog is prefilled with the shop identity of the given login; loginInfo may be
            // null when there is none, and then the field stays empty.
            FrmLoginPPApiX frm = new FrmLoginPPApiX();
            frm.StartPosition = FormStartPosition.CenterParent;
            if (loginInfo != null)
            {
                frm.QQ = loginInfo.ShopIdent;
            }
            if (frm.ShowDialog() == DialogResult.OK)
            {

                Shop bllShop = new Shop();
                // A shop already present in LoginUsers under the dialog's QQ value is updated in
                // place; otherwise a new shop record is built, saved and registered.
                if (UserService.LoginUsers.Exists("PaiPai", frm.QQ))
                {
                    loginInfo = UserService.LoginUsers.Get("PaiPai", frm.QQ);
                    // The licence string holds UIN, SPID, SECKEY and TOKEN separated by "|||".
                    // SPID and SECKEY are left empty, and on a repeat login only the token is new.
                    loginInfo.ApiLicence = string.Format("UIN={0}|||SPID={1}|||SECKEY={2}|||TOKEN={3}", frm.QQ, "", "", frm.TOKEN);
                    // Category and creation time are fetched through PPShopReptile.GetShopInfo
                    // only while the category is still empty, so a known shop is not looked up
                    // again.
                    if (string.IsNullOrEmpty(loginInfo.ShopCategory))
                    {
                        TdShopsInfo shopInfo = PPShopReptile.GetShopInfo(loginInfo);
                        if (shopInfo != null)
                        {
                            loginInfo.ShopCategory = shopInfo.ShopCategory;
                            loginInfo.CreateTime = shopInfo.CreateTime;
                        }
                    }
                    bllShop.Update(loginInfo);
                }
                else
                {
                    string sellerUin = frm.QQ;
                    ShopInfo shopInfo = new ShopInfo();
                    ITopClient client = new PaiPaiClient(appOAuthID, appOAuthkey, sellerUin, frm.TOKEN);
                    ShopInfoGetRequest request = new ShopInfoGetRequest();
                    request.SellerUin = sellerUin;
                    // If the shop-info call fails or reports an error, it is ignored and ShopName
                    // stays unset; the shop is still added.
                    try
                    {
                        ShopInfoGetResponse response = client.Execute(request);
                        if (!response.IsError)
                        {
                            PaiPaiSdk.Domain.ShopInfo shopinfo = response.ShopInfo;
                            shopInfo.ShopName = shopinfo.ShopName;
                        }
                    }
                    catch
                    {
                    }
                    shopInfo.ShopType = "PaiPai";
                    shopInfo.ShopIdent = sellerUin;
                    shopInfo.ShopUrl = string.Format("http://shop.paipai.com/{0}", shopInfo.ShopIdent); ;
                    shopInfo.ApiLicence = string.Format("UIN={0}|||SPID={1}|||SECKEY={2}|||TOKEN={3}", shopInfo.ShopIdent, "", "", frm.TOKEN);
                    // A failed category lookup is logged but does not stop the new shop from being
                    // saved.
                    try
                    {
                        TdShopsInfo shopinfo = PPShopReptile.GetShopInfo(shopInfo);
                        if (shopinfo != null)
                        {
                            shopInfo.ShopCategory = shopinfo.ShopCategory;
                            shopInfo.CreateTime = shopinfo.CreateTime;
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex.ToString());
                    }
                    bllShop.Add(shopInfo);

                    // The record is read back from the store after Add, so the new LoginInfo is
                    // built from the saved shop rather than from the local object.
                    ShopInfo newLoginInfo = bllShop.GetBy("PaiPai", sellerUin);
                    loginInfo = new LoginInfo(newLoginInfo);
                    UserService.LoginUsers.PushOne(loginInfo);
                    // The main form's shop tree is refreshed only when an instance exists.
                    if (FrmMain.Instance != null)
                    {
                        FrmMain.Instance.InitTreeList(ActionType.Add);
                    }
                }
                // Both branches end here, with loginInfo referring to the entry taken from or
                // pushed to LoginUsers. It is pushed again after status, UIN and token are set.
                // Reassigning the parameter does not change the caller's own variable.
                loginInfo.Status = "已登录";
                loginInfo.PaiPaiLicence.UIN = loginInfo.ShopIdent;
                loginInfo.PaiPaiLicence.TOKEN = frm.TOKEN;
                UserService.LoginUsers.PushOne(loginInfo);
                //记录登录次数
                SaasStatShopInfo saasshop = SaasStatHelper.GetShopToday(loginInfo.ShopType, loginInfo.ShopIdent);
                saasshop.LoginTimes += 1;
                saasshop.ShopCategory = loginInfo.ShopCategory;
                SaasStatHelper.SetShop(saasshop);
                // The dialog is disposed only after frm.TOKEN has been copied into the login
                // entry.
                frm.Dispose();
                // Trade checks, subscription validation and the SMS step run in this order after
                // each successful login.
                PPApi.StartupCheckTrade(loginInfo);
                PPShopReptile.ValidateSubscribe(loginInfo);
                PPShopReptile.PresentSMS(loginInfo);
                return true;
            }
            else
            {
                // Cancelling the dialog leaves every record unchanged and returns false.
                frm.Dispose();
                return false;
            }
        }

        /// <summary>
        /// 上线检查订单
        /// </summary>
        /// <param name="loginInfo"></param>
        internal static void StartupCheckTrade(LoginInfo loginInfo)
        {
            // Past orders are checked before today's, both on one PPTradeReptileApi bound to this
            // login.
            PPTradeReptileApi reptile = new PPTradeReptileApi(loginInfo);
            reptile.RunCheckOrdersPast();
            reptile.RunCheckOrdersToday();
        }

        /// <summary>
        /// 防止开发平台过期
        /// </summary>
        /// <param name="loginInfo"></param>
        public static void RequestAvoidExpired(LoginInfo loginInfo)
        {
            // Runs the IsOnline test and discards the result. IsOnline catches exceptions from
            // Execute itself, so this catch only sees those raised earlier in IsOnline, such as a
            // null loginInfo or a failure while building the client.
            try
            {
                IsOnline(loginInfo);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }
    }
}
