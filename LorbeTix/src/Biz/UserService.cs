/*
 * Keeps the shop logins as process-wide static state and builds the per-user and per-shop data
 * folders under the application directory. The first read of LoginUsers loads every shop from the
 * database, chooses the current shop, and starts a background thread. That thread records a login
 * for each shop, starts SMS and trade checks for online shops, and refreshes Taobao tokens older
 * than 20 hours. Later reads reuse the loaded list and only sort it again.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using LorbeTix.Data;

namespace LorbeTix.Biz
{
    class UserService
    {
        #region Properties

        public static LoginInfo CurrentShop { get; set; }

        private static LoginInfoCollection _loginUsers = null;

        public static LoginInfoCollection LoginUsers
        {
            get 
            {
                if (_loginUsers == null)
                {
                    _loginUsers = new LoginInfoCollection();
                    Garroren.BLL.Shop shopBLL = new Garroren.BLL.Shop();
                    List<Garroren.Model.ShopInfo> shoplist = shopBLL.GetModelList(null);
                    LoginInfo loginInfo;
                    foreach (Garroren.Model.ShopInfo shop in shoplist)
                    {
                        loginInfo = new LoginInfo(shop);
                        _loginUsers.Add(loginInfo);

                        // CurrentShop becomes the first Taobao shop in database order. If there is
                        // none, it becomes the first shop after sorting by ShopType.
                        if ((CurrentShop == null) && (loginInfo.IsTaoBao))
                        {
                            CurrentShop = loginInfo;
                        }
                    }

                    _loginUsers.Sort((a, b) => { return a.ShopType.CompareTo(b.ShopType); });

                    if ((CurrentShop == null) && (_loginUsers.Count > 0))
                    {
                        CurrentShop = _loginUsers[0];
                    }

                    // The worker thread enumerates this copy, so the list it walks is not the one
                    // sorted again on every read.
                    LoginInfoCollection startupShops = new LoginInfoCollection();
                    foreach (LoginInfo startupShop in _loginUsers)
                    {
                        startupShops.Add(startupShop);
                    }
                    ThreadStart threadStart = new ThreadStart(() =>
                                                          {
                                                              InitLoginShops(startupShops);
                                                          });
                    Thread thread = new Thread(threadStart);
                    thread.IsBackground = true;
                    // Runs at highest priority as a background thread, so it does not keep the
                    // process alive.
                    thread.Priority = ThreadPriority.Highest;
                    thread.Start();
                }
                // Every read orders shops by ShopType, then by ShopIdent.
                _loginUsers.Sort((a, b) =>
                                 {
                                     return a.ShopType.Equals(b.ShopType) ? a.ShopIdent.CompareTo(b.ShopIdent) : a.ShopType.CompareTo(b.ShopType);
                                 });

                return _loginUsers;
            }
        }

        /// <summary>
        /// The login loop and the token refresh have separate try blocks. An exception ends the
        /// loop for the remaining shops, but the refresh below still runs for all of them.
        /// </summary>
        private static void InitLoginShops(LoginInfoCollection loginList)
        {
            Garroren.Model.SaasStatShopInfo statTodayInfo;
            try
            {
                foreach (LoginInfo loginInfo in loginList)
                {
                    statTodayInfo = SaasStatHelper.GetShopToday(loginInfo.ShopType, loginInfo.ShopIdent);
                    // Today's statistics record for the shop gets its login count raised by one.
                    statTodayInfo.LoginTimes += 1;
                    SaasStatHelper.SetShop(statTodayInfo);

                    if (loginInfo.IsOnline)
                    {
                        if (loginInfo.IsTaoBao)
                        {
                            TBShopReptile.PresentSMS(loginInfo);

                            TBShopReptile.StartupCheckTrade(loginInfo);
                        }
                        else if (loginInfo.IsPaiPai)
                        {
                            PPShopReptile.PresentSMS(loginInfo);

                            PPApi.StartupCheckTrade(loginInfo);
                        }

                        // Pauses between online shops so their startup checks are spaced out.
                        Thread.Sleep(1500);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("InitLoginShops:", ex);
            }

            //刷新Token
            try
            {
                Garroren.BLL.Shop shopBLL = new Garroren.BLL.Shop();
                RefreshTopAuth refreshApi = new RefreshTopAuth("YOUR_APP_KEY", "YOUR_APP_SECRET");
                TopAuthInfo newAuth;
                LoginInfo oldLogin;
                foreach (LoginInfo loginInfo in loginList)
                {
                    if (loginInfo.IsTaoBao && loginInfo.IsOnline)
                    {
                        // Only online Taobao shops whose last refresh is more than 20 hours old
                        // are refreshed. A null result leaves the shop as it was.
                        if ((DateTime.Now.Subtract(loginInfo.RefreshTime).TotalHours > 20.0))
                        {
                            newAuth = refreshApi.Refresh(loginInfo.RefreshToken, loginInfo.SessionKey);
                            if (newAuth != null)
                            {
                                // The API context is rebuilt from the returned parameters, and an
                                // encrypted copy is kept as ApiLicence. Both are saved with the
                                // new refresh time.
                                loginInfo.TBApiContextInfo = TBApiUtil.GetTBApiContextByQuery(Garroren.Utility.Security.DecryptDES(newAuth.top_parameters));
                                loginInfo.ApiLicence = Garroren.Utility.Security.EncryptDES(newAuth.top_parameters);
                                loginInfo.RefreshTime = DateTime.Now;
                                shopBLL.Update(loginInfo);

                                // The TBFX entry with the same ShopIdent in this list receives the
                                // same credentials and refresh time and is saved as well.
                                oldLogin = loginList.Get("TBFX", loginInfo.ShopIdent);
                                if (oldLogin != null)
                                {
                                    oldLogin.TBApiContextInfo = loginInfo.TBApiContextInfo;
                                    oldLogin.ApiLicence = loginInfo.ApiLicence;
                                    oldLogin.RefreshTime = loginInfo.RefreshTime;
                                    shopBLL.Update(oldLogin);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Refresh Token:", ex);
            }
        }

        private static readonly log4net.ILog Logger =
           log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);


        #endregion

        #region 旧方式

        private static string _loginUser = "";

        public static string LoginUser
        {
            get { return _loginUser; }
            set { _loginUser = value; }
        }

        #endregion

        #region Public Methods

        public static bool CheckUserDataDir(string userid)
        {
            return Directory.Exists(GetUserDataDir(userid));
        }

        public static void CreateUserDataDir(string userid)
        {
            Directory.CreateDirectory(GetUserDataDir(userid));
        }

        public static string GetUserDataDir(string userid)
        {
            return Path.Combine(Application.StartupPath, @"Data\Users\" + userid);
        }

        /// <summary>
        /// Shop folders nest by ShopType, then ShopIdent, and are created when missing, so callers
        /// always get an existing directory.
        /// </summary>
        public static string GetUserDataDir(Garroren.Model.ShopInfo shopInfo)
        {
            string strPath = Path.Combine(Application.StartupPath, "Data", "Users", shopInfo.ShopType, shopInfo.ShopIdent);
            if (!Directory.Exists(strPath))
            {
                Directory.CreateDirectory(strPath);
            }
            return strPath;
        }

        /// <summary>
        /// Created when missing, like the shop folders.
        /// </summary>
        public static string GetPaiPaiDir()
        {
            string strPath = Path.Combine(Application.StartupPath, @"Data\PaiPai");
            if (!Directory.Exists(strPath))
            {
                Directory.CreateDirectory(strPath);
            }
            return strPath;
        }

        #endregion
    }
}
