/*
 * Logs a shop into the Taobao seller center, handles the interactive shop login, and reads shop
 * and subscription data from the TOP API and the shop's public pages. Login and LoginOld reuse a
 * shop's cookie session and post the login form only when that session has lapsed, with the user
 * typing any captcha in a dialog. The LoginTaoBao overloads all end in the ref overload, which
 * registers the shop, counts the login in today's statistics through SaasStatHelper, and then runs
 * order and refund collection, the subscription check and the SMS gift in that order.
 * ValidateSubscribe and SwitchFreeAndBusiness share state through TBApi's static flags and the
 * main form. GetTaoBaoShopInfo and GetShopInfo query the API, and GetShopInfo also scrapes the
 * shop's pages.
 */
using HtmlAgilityPack;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Web.Security;
using System.Windows.Forms;
using System.Xml;
using LorbeTix.Data;
using LorbeTix.Helper;
using log4net;
using Garroren.Utility;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;
using HttpSimulation = Garroren.Utility.HttpSimulation;
using HtmlDocument = HtmlAgilityPack.HtmlDocument;

namespace LorbeTix.Biz
{
    internal class TBShopReptile
    {
        /// <summary>
        /// Target of the login form post. Its redirect parameter points at the seller admin page,
        /// the same page LoginOld fetches to test whether the session is logged in.
        /// </summary>
        private static string loginUrl = "https://login.taobao.com/member/login.jhtml?redirectURL=http%3A%2F%2Fi.taobao.com%2Fseller_admin.htm";
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private static readonly String SAAS_APPKEY = "your_app_key";
        private static readonly String SAAS_TOKEN = "your_app_token";
        private static readonly String SAAS_SECRET = "your_app_secret";
        /// <summary>
        /// Read from the service config file once, when the class is first used, with a local
        /// default. Changing the INI entry later has no effect until the process restarts.
        /// </summary>
        private static readonly string SAAS_APIURL = IniAccess.GetString(SysConfig.ServiceConfigFile, "service", "SAAS_SERVICE_API", "http://127.0.0.1:8090/stat/service.php");

        /// <summary>
        /// gb2312 encoding used to URL-encode the credentials and passed to every page request
        /// here, so Chinese page text such as the sold-items marker can be matched.
        /// </summary>
        public static System.Text.Encoding TB_ENC = System.Text.Encoding.GetEncoding("gb2312");

        /// <summary>
        /// 当前店铺登录到淘宝卖家中心，沿用店铺的网页会话；会话仍有效时直接成功
        /// </summary>
        public static bool Login(out string errMsg)
        {
            // The currently selected shop. Null means the user has not picked one, and the caller
            // gets a message instead of a request.
            LoginInfo shop = UserService.CurrentShop;
            if (shop == null)
            {
                errMsg = "请先选择店铺。";
                return false;
            }
            // The shop's own cookie container is reused, so a seller-center session that is still
            // valid is detected by the first GET in LoginOld. The password is passed empty, so
            // this path relies on those cookies.
            HttpSimulation http = new HttpSimulation(shop.http.CookieContainer);
            return LoginOld(shop.ShopIdent, "", out errMsg, ref http);
        }

        //旧版登录淘宝，目前用于采集登录
        public static bool LoginOld(string uid, string pwd, out string errMsg, ref HttpSimulation http)
        {
            errMsg = "";
            try
            {
                // Sets the process-wide certificate callback. From here on, every HTTPS request in
                // the process is accepted only when the certificate has no SSL policy errors.
                ServicePointManager.ServerCertificateValidationCallback = ValidateServerCertificate;

                //直接链接到商家中心会获取到ctoken、 _tb_token_
                string managerUrl = "http://i.taobao.com/seller_admin.htm";
                // The seller admin page shows the sold-items text only to a logged-in session, so
                // finding it means no form post is needed.
                string result = http.Get(managerUrl, true, TB_ENC);
                if (result.IndexOf("已卖出的宝贝") > -1)
                {
                    return true;
                }
                // Both values are encoded with TB_ENC before they are placed in the form body, so
                // non-ASCII nicknames reach the server in the encoding the pages use.
                uid = HttpSimulation.UrlEncode(uid, TB_ENC);
                pwd = HttpSimulation.UrlEncode(pwd, TB_ENC);
                // The two post templates differ only in the TPL_checkcode value and
                // need_check_code=yes. Placeholders {0} to {2} are username, password and token,
                // and {3} is the captcha.
                string postDataTemplate = @"TPL_username={0}&TPL_password={1}&_tb_token_={2}&action=Authenticator&event_submit_do_login=anything&TPL_redirect_url=&from=tb&fc=2&style=default&tid=&support=000001&CtrlVersion=1%2C0%2C0%2C7&loginType=3&minititle=&minipara=&pstrong=2&longLogin=-1&llnick=&sign=&need_sign=&isIgnore=&popid=&callback=&guf=&not_duplite_str=&need_user_id=&poy=&from_encoding=";
                string postDataCheckCodeTemplate = @"TPL_username={0}&TPL_password={1}&_tb_token_={2}&TPL_checkcode={3}&need_check_code=yes&action=Authenticator&event_submit_do_login=anything&TPL_redirect_url=&from=tb&fc=2&style=default&tid=&support=000001&CtrlVersion=1%2C0%2C0%2C7&loginType=3&minititle=&minipara=&pstrong=2&longLogin=-1&llnick=&sign=&need_sign=&isIgnore=&popid=&callback=&guf=&not_duplite_str=&need_user_id=&poy=&from_encoding=";
                HtmlDocument doc = new HtmlDocument();
                //直接访问淘宝一般都含有_tb_token_
                doc.LoadHtml(result);
                // The token is taken from the page fetched above, which is the login form when the
                // session has lapsed. The same value is echoed in every post of the loop.
                var tokenInputs = doc.DocumentNode.SelectNodes("//input[@name='_tb_token_']");
                var tokenInput = tokenInputs[0];
                string tb_token_ = tokenInput.Attributes["value"].Value;

                String checkCode = "";
                HtmlNode node = null;
                
                // IsContainsCode stays true once the server asks for a captcha. hasError starts
                // true only so the loop body runs at least once, like a do-while.
                bool IsContainsCode = false;
                bool hasError = true;

                #region do while
                // Each pass posts the form once. Example: a wrong-password reply sets errMsg, but
                // neither flag is true, so the loop ends and the final check fails with that
                // message. A captcha request sets IsContainsCode, shows the dialog and loops with
                // the captcha template.
                while (hasError || IsContainsCode)
                {
                    if (hasError)
                    {
                        hasError = false;
                    }
                    string postData = "";
                    if (IsContainsCode)
                    {
                        // An empty code means the user cancelled the dialog or typed nothing.
                        // Login gives up, and errMsg keeps the server's captcha message.
                        if (String.IsNullOrEmpty(checkCode))
                        {
                            return false;
                        }
                        postData = String.Format(postDataCheckCodeTemplate, uid, pwd, tb_token_, checkCode);
                    }
                    else
                    {
                        postData = String.Format(postDataTemplate, uid, pwd, tb_token_);
                    }

                    result = http.Post(loginUrl, postData, true, TB_ENC);

                    doc.LoadHtml(result);
                    //<p class="error">当前账户登录时须输入校验码</p>
                    node = doc.DocumentNode.SelectSingleNode("//div[@id='J_Message']/p[@class='error']");
                    if (node == null)
                    {
                        break;
                    }
                    errMsg = node.InnerText.Trim();
                    if (errMsg.Length == 0)
                    {
                        break;
                    }
                    if (errMsg.IndexOf("请输入校验码") > -1)
                    {
                        IsContainsCode = true;
                    }
                    // Covers both a first captcha request and a wrong-code reply. checkCode is
                    // cleared before the dialog, so a cancelled dialog ends the next pass at the
                    // empty-code check. A missing captcha image ends the login with the current
                    // errMsg.
                    if ((IsContainsCode && errMsg.Contains("请输入校验码")) || errMsg.Contains("校验码错误"))
                    {
                        checkCode = "";
                        node = doc.DocumentNode.SelectSingleNode("//img[@id='J_StandardCode_m']");
                        if (node == null)
                        {
                            return false;
                        }
                        FrmTBCheckCode dlg = new FrmTBCheckCode();
                        dlg.StartPosition = FormStartPosition.CenterScreen;
                        // The dialog loads the captcha image from the src attribute of the image
                        // on the returned login page.
                        dlg.ImageLocation = node.Attributes["src"].Value;
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            checkCode = dlg.CheckCode;
                        }
                    }
                }
                #endregion

                #region do while 2

                //重新获取_tb_token_
                result = http.Get(managerUrl, true, TB_ENC);
                // Success is judged only by fetching the seller admin page again with the same
                // cookies. The form post's reply alone is never taken as proof.
                if (result.IndexOf("已卖出的宝贝") > -1)
                {
                    errMsg = "";
                    return true;
                }
                #endregion
                // The server's last error text is kept when there was one. Otherwise a generic
                // failure message is returned.
                if (errMsg.Length == 0)
                {
                    errMsg = "登录淘宝失败。";
                }
                return false;
            }
            catch (Exception ex)
            {
                // Any exception on the way, such as a page that cannot be parsed, is logged and
                // returned as errMsg with a false result.
                Logger.Error(ex.ToString());
                errMsg = ex.Message;
                return false;
            }
        }

        
        /// <summary>
        /// Passes the platform's own verdict through: a certificate is accepted exactly when the
        /// chain reported no policy errors.
        /// </summary>
        private static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        /// <summary>
        /// Builds cookies from a raw "a=1; b=2" header, all scoped to the .taobao.com domain and
        /// path "/". The capacity, per-domain and per-cookie size limits are raised above the
        /// container defaults.
        /// </summary>
        public static CookieContainer GetCookieContainer(string cookieHeader)
        {
            CookieContainer cookContainer = new CookieContainer();
            cookContainer.Capacity = 1000;
            cookContainer.MaxCookieSize = 1024*10;
            cookContainer.PerDomainCapacity = 200;
            string path = "/";
            string domain = ".taobao.com";
            if (!String.IsNullOrEmpty(cookieHeader))
            {
                string[] cookstr = cookieHeader.Split(';');
                foreach (string str in cookstr)
                {
                    // The split on '=' is used only to find the name. The value is everything
                    // after the first '=', so "t=ab==" gives name "t" and value "ab==", and a
                    // segment with no '=' gets an empty value.
                    string[] cookieNameValue = str.Split('=');
                    string stritem = cookieNameValue[0];
                    // Empty segments, such as the one after a trailing ';', are skipped.
                    if (stritem.Trim().Length == 0)
                    {
                        continue;
                    }
                    string strValue = "";
                    if (stritem.Length < str.Length)
                    {
                        strValue = str.Substring(stritem.Length + 1);
                    }
                    Cookie ck = new Cookie(stritem.Trim(), strValue.Trim(), path, domain);
                    cookContainer.Add(ck);
                }
            }

            return cookContainer;
        }

        /// <summary>
        /// Starts with no LoginInfo, so the dialog works from a blank login, and the resulting
        /// nickname is discarded.
        /// </summary>
        public static bool LoginTaoBao()
        {
            LoginInfo loginInfo = null;
            String loginNickname;
            return LoginTaoBao(ref loginInfo, out loginNickname);
        }

        public static bool LoginTaoBao(out String loginNickname)
        {
            LoginInfo loginInfo = null;
            return LoginTaoBao(ref loginInfo, out loginNickname);
        }

        /// <summary>
        /// Shows the API login dialog. On OK it makes sure the shop exists in LoginUsers and the
        /// database, refreshes the shop tree, counts the login in today's statistics, and then
        /// starts the follow-up work. It returns false only when the dialog is not confirmed.
        /// </summary>
        internal static bool LoginTaoBao(ref LoginInfo loginInfo, out String loginNickname)
        {
            loginNickname = null;
            // Receives the caller's LoginInfo, which may be null. After OK it carries the shop
            // ident the user logged in as.
            FrmLoginTBApiX dlg = new FrmLoginTBApiX();
            dlg.LoginInfo = loginInfo;
            dlg.StartPosition = FormStartPosition.CenterScreen;
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            string shopIdent = dlg.LoginInfo.ShopIdent;
            Garroren.BLL.Shop bllshop = new Garroren.BLL.Shop();
            Garroren.Model.ShopInfo shopdb = bllshop.GetBy("TaoBao", shopIdent);
            Shop tbshop;
            // For a shop already in the database, the dialog's LoginInfo is used as is. A new shop
            // gets a fresh LoginInfo whose name defaults to the nick and is replaced by the API
            // shop title when that call succeeds.
            if (shopdb != null)
            {
                loginInfo = dlg.LoginInfo;
            }
            else
            {
                loginInfo = new LoginInfo();
                loginInfo.ShopType = "TaoBao";
                loginInfo.ShopIdent = shopIdent;
                loginInfo.ShopName = shopIdent;
                tbshop = GetTaoBaoShopInfo(shopIdent);
                if (tbshop != null)
                {
                    loginInfo.ShopName = tbshop.Title;
                }
                UserService.LoginUsers.Add(loginInfo);
                bllshop.Add(loginInfo);
                // The saved row is read back by type and ident to get the ShopId assigned by the
                // database.
                Garroren.Model.ShopInfo shopTB = bllshop.GetBy(loginInfo.ShopType, loginInfo.ShopIdent);
                loginInfo.ShopId = shopTB.ShopId;
            }
            loginNickname = shopIdent;
            loginInfo.Status = "已登录";
            // PushOne's result chooses between adding a node to the main form's tree and editing
            // one. With no main form instance, the tree is left alone.
            bool isadd = UserService.LoginUsers.PushOne(loginInfo);
            if (isadd)
            {
                if (FrmMain.Instance != null)
                {
                    FrmMain.Instance.InitTreeList(ActionType.Add);
                }
            }
            else
            {
                if (FrmMain.Instance != null)
                {
                    FrmMain.Instance.InitTreeList(ActionType.Edit);
                }
            }
            Garroren.Model.SaasStatShopInfo tshopstat;
            // This must follow PushOne. GetShopToday builds a missing statistics row from
            // LoginUsers.Get, which needs the shop registered. Each confirmed login adds one to
            // today's LoginTimes and refreshes the stored category.
            tshopstat = SaasStatHelper.GetShopToday(loginInfo.ShopType, loginInfo.ShopIdent);
            tshopstat.LoginTimes += 1;
            tshopstat.ShopCategory = loginInfo.ShopCategory;
            SaasStatHelper.SetShop(tshopstat);

            // These run on the calling thread in this order: trade and refund collection, then
            // ValidateSubscribe inline rather than through ValidateSubscribeAsync, then the SMS
            // gift check.
            StartupCheckTrade(loginInfo);

            ValidateSubscribe(loginInfo);
            PresentSMS(loginInfo);

            return true;
        }

        internal static void StartupCheckTrade(LoginInfo loginInfo)
        {
            // Orders from yesterday and earlier are collected before today's. For refunds it is
            // the other way round, today before the past.
            TBTradeReptileApi tbTradeReptileApi = new TBTradeReptileApi(loginInfo);
            //采集昨天及之前的订单
            tbTradeReptileApi.RunCheckOrdersPast();
            //采集今天的订单
            tbTradeReptileApi.RunCheckOrdersToday();

            //采集退款
            TBRefundingCheckApi refundingApi = new TBRefundingCheckApi(loginInfo);
            refundingApi.RunCheckRefundingToday();
            refundingApi.RunCheckRefundingPast();
        }

        internal static void ValidateSubscribeAsync(LoginInfo loginInfo)
        {
            // Runs the subscription check on a background thread, which does not keep the process
            // alive. For that case SwitchFreeAndBusiness marshals its UI change onto the main
            // form's thread.
            ThreadStart start = () => ValidateSubscribe(loginInfo);
            new System.Threading.Thread(start) { IsBackground = true }.Start();
        }

        internal static void PresentSMS(LoginInfo loginInfo)
        {
            // Does nothing without an SMS passport, because the gift call needs its id and
            // password.
            if (GeneralHandler.SMSPassportInfo == null)
            {
                return;
            }
            //检查可赠送的
            try
            {
                string apiResult = "";
                DateTime presentTime;
                bool b;
                string presentResult;
                // The service is queried only when its URL is reachable. Otherwise no gift is
                // attempted and nothing is logged.
                if (HttpSimulation.IsLinkInernet(SAAS_APIURL))
                {
                    // The signing key is the app key followed by the token. The sign is computed
                    // over the parameters added before it and is added last, so the request body
                    // carries it with the signed fields.
                    string key = SAAS_APPKEY + SAAS_TOKEN;
                    Dictionary<String, String> mParams = new Dictionary<String, String>();
                    mParams.Add("method", "taobaoorder.search");
                    mParams.Add("app_key", SAAS_APPKEY);
                    mParams.Add("app_secret", SAAS_SECRET);
                    mParams.Add("format", "xml");
                    mParams.Add("article_code", "service-0-22971");
                    mParams.Add("nick", loginInfo.ShopIdent);
                    mParams.Add("start_created", TBApi.PresentStartTime.ToString("yyyy-MM-dd HH:mm:ss"));
                    mParams.Add("sign", GarrorenHelper.MakeBeldevanAcSAAS(mParams, key, "sign", true, true));
                    // Builds the form body as key=value pairs joined with '&', each value
                    // URL-encoded.
                    var httpgetdatalist = "";
                    foreach (var itemkey in mParams.Keys)
                    {
                        if (httpgetdatalist.Length > 0)
                        {
                            httpgetdatalist = httpgetdatalist + "&";
                        }
                        httpgetdatalist = httpgetdatalist + itemkey + "=" + HttpSimulation.UrlEncode(mParams[itemkey]);
                    }
                    try
                    {

                        System.Net.HttpWebRequest httpWebRequest =
                            (HttpWebRequest)System.Net.WebRequest.Create(SAAS_APIURL);
                        httpWebRequest.ContentType = "application/x-www-form-urlencoded";
                        httpWebRequest.Method = "POST";
                        httpWebRequest.UserAgent = HttpSimulation.UserAgent;
                        // The body is sent as UTF-8, and ContentLength is set to its byte count
                        // before the request stream is written.
                        byte[] postData = System.Text.Encoding.UTF8.GetBytes(httpgetdatalist);
                        httpWebRequest.ContentLength = postData.Length;
                        //发送请求
                        Stream stream = httpWebRequest.GetRequestStream();
                        stream.Write(postData, 0, postData.Length);
                        stream.Close();
                        //接收响应
                        using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                        {
                            using (Stream stream1 = httpWebResponse.GetResponseStream())
                            {
                                using (StreamReader streamReader = new StreamReader(stream1))
                                {
                                    apiResult = streamReader.ReadToEnd();

                                    XmlDocument doc = new XmlDocument();
                                    doc.LoadXml(apiResult);

                                    // Each data child of the root element is one order record.
                                    // Only item_code, create, order_cycle_start and order_month
                                    // are read from it.
                                    XmlNodeList tbnodeList = doc.DocumentElement.SelectNodes("data");
                                    foreach (XmlNode bxmlnode in tbnodeList)
                                    {
                                        String ArticleCode = Garroren.Utility.XmlHelper.GetString(
                                            bxmlnode.SelectSingleNode("item_code"));
                                        // Records with no item code, or with one of the three
                                        // listed codes, earn no gift.
                                        if (string.IsNullOrEmpty(ArticleCode) || 
                                            //特殊处理基础版的084订购赠送
                                            "service-0-22971-1".Equals(ArticleCode,
                                                StringComparison.OrdinalIgnoreCase) || 
                                            //淘嗨特殊处理
                                            "service-0-22971-10x".Equals(ArticleCode,
                                                StringComparison.OrdinalIgnoreCase) ||
                                            "service-0-22971-13".Equals(ArticleCode,
                                                StringComparison.OrdinalIgnoreCase))
                                        {
                                            continue;
                                        }
                                        String Create = Garroren.Utility.XmlHelper.GetString(
                                            bxmlnode.SelectSingleNode("create"));
                                        // Both the create time and the cycle start must parse and
                                        // be later than TBApi.PresentStartTime. After the second
                                        // check, presentTime holds the cycle start, and that is
                                        // the time passed to SMSHelper.PresentSMS.
                                        b = DateTime.TryParse(Create, out presentTime);
                                        if (!b || presentTime <= TBApi.PresentStartTime)
                                        {
                                            continue;
                                        }
                                        b = DateTime.TryParse(Garroren.Utility.XmlHelper.GetString(
                                               bxmlnode.SelectSingleNode("order_cycle_start")), out presentTime);
                                        if (!b || presentTime <= TBApi.PresentStartTime)
                                        {
                                            continue;
                                        }
                                        // A missing order_month counts as 1. Months 1 to 24 each
                                        // select their own piece code. Any other value is logged
                                        // with the record's details and skipped.
                                        int order_month = Garroren.Utility.XmlHelper.GetInt(
                                            bxmlnode.SelectSingleNode("order_month"), 1);
                                        string smsKey;
                                        string PieceCode;
                                        switch (order_month)
                                        {
                                            case 1: PieceCode = "111114648"; break;
                                            case 2: PieceCode = "111114650"; break;
                                            case 3: PieceCode = "111114652"; break;
                                            case 4: PieceCode = "111114654"; break;
                                            case 5: PieceCode = "111114656"; break;
                                            case 6: PieceCode = "111114658"; break;
                                            case 7: PieceCode = "111114660"; break;
                                            case 8: PieceCode = "111114662"; break;
                                            case 9: PieceCode = "111114664"; break;
                                            case 10: PieceCode = "111114666"; break;
                                            case 11: PieceCode = "111114668"; break;
                                            case 12: PieceCode = "111114670"; break;
                                            case 13: PieceCode = "111114672"; break;
                                            case 14: PieceCode = "111114674"; break;
                                            case 15: PieceCode = "111114676"; break;
                                            case 16: PieceCode = "111114678"; break;
                                            case 17: PieceCode = "111114680"; break;
                                            case 18: PieceCode = "111114682"; break;
                                            case 19: PieceCode = "111114684"; break;
                                            case 20: PieceCode = "111114686"; break;
                                            case 21: PieceCode = "111114688"; break;
                                            case 22: PieceCode = "111114690"; break;
                                            case 23: PieceCode = "111114692"; break;
                                            case 24: PieceCode = "111114694"; break;
                                            default:
                                            Logger.Error(String.Format(
                                                "赠送短信出错，order_month：{0}，ArticleCode:{1}，Create:{2}", 
                                                order_month, ArticleCode, Create));
                                            continue;
                                        }
                                        // The key depends only on the shop and the record's code
                                        // and create text, so the same order record yields the
                                        // same key on every run.
                                        smsKey = GetGarrorenOrderKey(loginInfo.ShopType + loginInfo.ShopIdent +
                                                                  ArticleCode + Create);
                                        SMSHelper.PresentSMS(
                                            GeneralHandler.SMSPassportInfo.PassportId,
                                            GeneralHandler.SMSPassportInfo.Password,
                                            GeneralHandler.TdAuthInfo.LicId, smsKey,
                                            presentTime, PieceCode, out presentResult);
                                    }
                                }
                            }
                            httpWebResponse.Close();
                        }
                    }
                    catch (Exception er)
                    {
                        // Failures in the request or in XML parsing are logged here. The outer
                        // catch covers the steps before the request, such as the reachability
                        // check and signing.
                        Logger.Error("taobaoorder.search:" + er);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("TBShopReptile.PresentSMS:" + ex);
            }
        }

        /// <summary>
        /// Returns the MD5 hex digest of the string as produced by FormsAuthentication, lowercased,
        /// so keys always compare in lower case.
        /// </summary>
        internal static string GetGarrorenOrderKey(string originalKey)
        {
            return FormsAuthentication.HashPasswordForStoringInConfigFile(originalKey, "md5").ToLower();
        }

        /// <summary>
        /// Asks the TOP API for the shop's subscriptions to the service and looks at those whose
        /// deadline is later than TBApi.TaoBaoTime. Unexpired items other than the watermark item
        /// raise TBApi.IsSubscribed, and the latest deadline becomes the shop's ExpiredTime.
        /// </summary>
        internal static void ValidateSubscribe(LoginInfo loginInfo)
        {
            if (loginInfo == null)
            {
                return;
            }

            string nick = loginInfo.ShopIdent;
            DateTime lastTime = TBApi.TaoBaoTime;

            // Stays MinValue when there is no valid subscription, when the API reports an error,
            // or when an exception occurs. It is written to loginInfo.ExpiredTime in every case.
            DateTime maxLastTime = DateTime.MinValue;
            try
            {
                VasSubscribeGetRequest req = new VasSubscribeGetRequest();
                req.Nick = nick;
                req.ArticleCode = "service-0-22971";
                VasSubscribeGetResponse rsp = TBApi.TopXmlClient.Execute(req);
                var isSubscribed = false;
                if (!rsp.IsError)
                {
                    List<ArticleUserSubscribe> listCode = rsp.ArticleUserSubscribes;
                    if (listCode == null || listCode.Count == 0 || listCode[0] == null)
                    {
                        isSubscribed = false;
                    }
                    else
                    {
                        DateTime time;
                        bool b;
                        foreach (ArticleUserSubscribe asub in listCode)
                        {

                            //特殊处理基础版的084订购
                            if ("service-0-22971-1".Equals(
                                asub.ItemCode, StringComparison.OrdinalIgnoreCase))
                            {
                                // The listed basic item code is ignored completely. It neither
                                // marks the shop as subscribed nor extends the expiry time.
                                continue;
                            }
                            time = DateTime.MinValue;
                            // A deadline such as "0000-00-00 00:00:00" fails to parse and is
                            // skipped. So is one at or before the current TaoBao time.
                            b = DateTime.TryParse(asub.Deadline, out time);
                            //deadline 日期到期
                            //"0000-00-00 00:00:00"
                            if (!b || time <= lastTime)
                            {
                                continue;//日期非法或服务已到期
                            }
                            //去水印
                            if ("service-0-22971-13".Equals(asub.ItemCode,
                                                             StringComparison.OrdinalIgnoreCase))
                            {
                                // The watermark item sets only the watermark flag and does not
                                // count as a subscription, but its deadline still feeds
                                // maxLastTime.
                                TBApi.IsEraserWatermark = true;
                            }
                            else
                            {
                                isSubscribed = true;
                            }
                            if (maxLastTime < time)
                            {
                                maxLastTime = time;
                            }
                        }
                    }
                }
                else
                {
                    Logger.Error(String.Format("VasSubscribeGetRequest__Msg:{0},SubMsg:{1}", rsp.ErrMsg,
                                               rsp.SubErrMsg));
                    isSubscribed = false;
                }
                // TBApi.IsSubscribed is only raised here, not cleared, so checking a shop without
                // a subscription leaves an earlier true in place.
                if (isSubscribed)
                {
                    TBApi.IsSubscribed = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
            }
            loginInfo.ExpiredTime = maxLastTime;
            //付费版去掉广告 FreeVersion
            if (TBApi.IsSubscribed)
            {
                SwitchFreeAndBusiness(TBApi.IsSubscribed);
            }
        }

        /// <summary>
        /// Acts only for true, hiding the ads on the main form. Passing false changes nothing.
        /// </summary>
        internal static void SwitchFreeAndBusiness(bool isBusiness)
        {
            if (isBusiness)
            {
                if (FrmMain.Instance != null)
                {
                    // Invoke runs the change on the form's UI thread and waits for it, since
                    // callers may be on a background thread. The instance is checked again inside
                    // because the delegate runs later, on that thread.
                    ThreadStart switchStart = () =>
                    {
                        if (FrmMain.Instance != null)
                        {
                            FrmMain.Instance.ShowAd(false);
                        }
                    };
                    FrmMain.Instance.Invoke(switchStart);
                }
            }
        }

        /// <summary>
        /// 通过API取得当前登录平台的淘宝帐号详细资料
        /// </summary>
        /// <param name="nick">帐号Nickname</param>
        /// <returns>帐号详细资料</returns>
        public static Shop GetTaoBaoShopInfo(String nick)
        {
            // Fetches public shop data without a session key. Both an API error and an exception
            // return null, so callers must handle null.
            try
            {
                //获取店铺数据
                ShopGetRequest req = new ShopGetRequest();
                req.Fields =
                    "sid,cid,nick,title,desc,bulletin,pic_path,created,modified,shop_score,remain_count,all_count, used_count";
                req.Nick = nick;
                ShopGetResponse rsp = TBApi.TopXmlClient.Execute(req);
                if (!rsp.IsError)
                {
                    return rsp.Shop;
                }
                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 通过API取得当前登录平台的淘宝帐号详细资料
        /// </summary>
        /// <returns>帐号详细资料</returns>
        public static TBShopInfo GetShopInfo(LoginInfo loginInfo)
        {
            // Returns null for a missing or offline login, so callers can tell "no data" apart
            // from a partly filled result.
            if (loginInfo == null)
            {
                return null;
            }
            if (!loginInfo.IsOnline)
            {
                return null;
            }
            // Fields are filled step by step, and the object is returned even when a later API
            // call or the scraping fails. Callers may therefore receive a partial result.
            TBShopInfo tbShopInfo = new TBShopInfo();
            tbShopInfo.AccountId = loginInfo.ShopIdent;
            tbShopInfo.WangWangId = loginInfo.ShopIdent;
            try
            {
                //获取店铺数据
                ShopGetRequest req = new ShopGetRequest();
                req.Fields =
                    "sid,cid,nick,title,desc,bulletin,pic_path,created,modified,shop_score,remain_count,all_count, used_count";
                req.Nick = tbShopInfo.AccountId;
                ShopGetResponse rsp = TBApi.TopXmlClient.Execute(req);
                if (!rsp.IsError)
                {
                    Shop shop = rsp.Shop;
                    tbShopInfo.CreateTime = shop.Created;
                    tbShopInfo.ShopId = shop.Sid.ToString();
                    tbShopInfo.ShopUrl = String.Format("http://shop{0}.taobao.com", tbShopInfo.ShopId);
                    tbShopInfo.ShopName = shop.Title;
                    tbShopInfo.ShopCategoryId = shop.Cid.ToString();

                    //获取卖家店铺内自定义的类目列表
                    ShopcatsListGetRequest req2 = new ShopcatsListGetRequest();
                    req2.Fields = "cid,parent_cid,name,is_parent";
                    ShopcatsListGetResponse rsp2 = TBApi.TopXmlClient.Execute(req2);
                    if (!rsp2.IsError)
                    {
                        // The category name is taken from the first custom category whose cid
                        // equals the shop's cid. With no match, ShopCategory is left unset.
                        List<ShopCat> cats = rsp2.ShopCats;
                        foreach (ShopCat shopCat in cats)
                        {
                            if (shopCat.Cid == shop.Cid)
                            {
                                tbShopInfo.ShopCategory = shopCat.Name;
                                break;
                            }
                        }
                    }
                }

                //获取用户数据
                UserGetRequest userReq = new UserGetRequest();
                userReq.Fields =
                    "user_id,uid,nick,sex,buyer_credit,seller_credit,location,created,last_visit,birthday,type,has_more_pic,item_img_num,item_img_size,prop_img_num,prop_img_size,auto_repost,promoted_type,status,alipay_bind,consumer_protection,alipay_account,alipay_no,email,magazine_subscribe,vertical_market,avatar,online_gaming";
                userReq.Nick = tbShopInfo.AccountId;
                // The user call is the one made with the shop's session key.
                UserGetResponse userRsp = TBApi.TopXmlClient.Execute(userReq, loginInfo.SessionKey);
                if (!userRsp.IsError)
                {
                    User user = userRsp.User;
                    tbShopInfo.Area = String.Format("{0} {1}", user.Location.State, user.Location.City);
                    tbShopInfo.LoginEmail = user.Email ?? "";
                    tbShopInfo.SellerCredit = user.SellerCredit.Score.ToString();
                    // The seller credit score is turned into a rank label with GetTaoBaoRank's
                    // thresholds.
                    tbShopInfo.SellerRank = GetTaoBaoRank(Convert.ToInt32(user.SellerCredit.Score));
                    tbShopInfo.SoldOrdersNum = user.SellerCredit.TotalNum.ToString();
                    // The share of good ratings is shown with the "P" percent format. For example,
                    // 990 good out of 1000 gives the value 0.99, shown as 99.00%.
                    tbShopInfo.SellerRate = ((double) user.SellerCredit.GoodNum/user.SellerCredit.TotalNum).ToString("P");
                    tbShopInfo.IsJoinCA = user.ConsumerProtection ? "true" : "false";
                    // User type "B" marks a mall shop. Any other type is stored as "false".
                    tbShopInfo.IsMall = user.Type == "B" ? "true" : "false";
                }
                // The shop pages are scraped only when IsMall was set to "false" above and a shop
                // URL was built from the shop id.
                if (tbShopInfo.IsMall == "false" && !String.IsNullOrEmpty(tbShopInfo.ShopUrl))
                {
                    try
                    {
                        HttpSimulation http = new HttpSimulation();
                        string result = http.Get(tbShopInfo.ShopUrl, true, TB_ENC);
                        // The goods count is the text that follows the goods-count label in a list
                        // item on the shop's home page.
                        tbShopInfo.GoodsNum = TextHelper.ParseOne("<li><span>宝贝数量：</span>(.*?)</li>", result);
                        HtmlDocument doc = new HtmlDocument();
                        doc.LoadHtml(result);
                        HtmlDocument doc2 = new HtmlDocument();
                        // Page layouts differ, so the credit-rating link is searched for in
                        // several forms, one after another. The first match wins.
                        HtmlNode node = doc.DocumentNode.SelectSingleNode("//li[a='信用评价']");
                        if (node != null)
                        {
                            HtmlNodeCollection nodes = node.SelectNodes("a");
                            foreach (HtmlNode item in nodes)
                            {
                                if (item.InnerText.Trim().Equals("信用评价"))
                                {
                                    node = item;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            node = doc.DocumentNode.SelectSingleNode("//a[em='信用评价']");
                            if (node == null)
                            {
                                node = doc.DocumentNode.SelectSingleNode("//a[em='店铺评分']");
                            }
                            if (node == null)
                            {
                                node = doc.DocumentNode.SelectSingleNode("//a[font='信用评价']");
                            }
                            if (node == null)
                            {
                                var nodes = doc.DocumentNode.SelectNodes("//div[@id='hd']//a");
                                if (nodes != null)
                                {
                                    foreach (var item in nodes)
                                    {
                                        var text = item.InnerText.Trim();
                                        if (text.Contains("店铺评分") || text.Contains("信用评价"))
                                        {
                                            node = item;
                                            break;
                                        }
                                    }
                                }
                            }
                            if (node == null)
                            {
                                var nodes = doc.DocumentNode.SelectNodes(
                                    "//div[@id='shop-info']/div[@class='shop-info-details']//li");
                                if (nodes != null)
                                {
                                    foreach (var item in nodes)
                                    {
                                        if (item.InnerText.Contains("宝贝与描述相符") ||
                                            item.InnerText.Contains("卖家的服务态度"))
                                        {
                                            node = item.SelectSingleNode("a");
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        // The rating page is loaded only when a usable href was found. Otherwise
                        // doc2 stays empty, and both IsGlobal and Favorite are left unset.
                        if (node != null)
                        {
                            try
                            {
                                string evaluteUrl = node.Attributes["href"].Value;
                                if (!String.IsNullOrEmpty(evaluteUrl) && evaluteUrl != "#")
                                {
                                    result = http.Get(evaluteUrl, true, TB_ENC);
                                    doc2.LoadHtml(result);
                                    node = doc2.DocumentNode.SelectSingleNode(
                                        "//img[@alt='全球购卖家' or @title='全球购卖家']");
                                    string isGlobal = node == null ? "false" : "true";
                                    tbShopInfo.IsGlobal = isGlobal;
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.Error(String.Format("Shop:{0}, ex:{1}", loginInfo.ShopIdent, ex));
                            }
                        }
                        node = doc2.DocumentNode.SelectSingleNode("//li[@id='J_SCollCount']");
                        if (node != null && node.Attributes["data-info"] != null
                            && !String.IsNullOrEmpty(node.Attributes["data-info"].Value))
                        {
                            string statUrl = node.Attributes["data-info"].Value;
                            if (statUrl.Contains("mecuryUrl="))
                            {
                                statUrl = statUrl.Substring(
                                    statUrl.IndexOf("mecuryUrl=") + "mecuryUrl=".Length);
                                if (!String.IsNullOrEmpty(statUrl) && statUrl != "#")
                                {
                                    result = http.Get(statUrl, true, TB_ENC);
                                    tbShopInfo.Favorite = TextHelper.ParseOne("收藏人气：<STRONG>(.*?)</STRONG>", result);
                                }
                            }
                        }
                    }
                    catch (Exception ex1)
                    {
                        // Scraping failures are logged with the shop ident. The API-derived fields
                        // already filled stay in the result.
                        Logger.Error(String.Format("Shop:{0}, ex:{1}", loginInfo.ShopIdent, ex1));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
            }
            return tbShopInfo;
        }

        /// <summary>
        /// Each band's upper bound is inclusive. For example, 3 gives an empty string, 10 gives 1心,
        /// 11 gives 2心, 251 gives 1钻, and anything above 10000000 gives 5金冠. Negative scores also
        /// give the empty string.
        /// </summary>
        public static string GetTaoBaoRank(int seller_credit)
        {
            string result = "";
            if (seller_credit < 4)
            {
                result = "";
            }
            else if (seller_credit <= 10)
            {
                result = "1心";
            }
            else if (seller_credit <= 40)
            {
                result = "2心";
            }
            else if (seller_credit <= 90)
            {
                result = "3心";
            }
            else if (seller_credit <= 150)
            {
                result = "4心";
            }
            else if (seller_credit <= 250)
            {
                result = "5心";
            }
            else if (seller_credit <= 500)
            {
                result = "1钻";
            }
            else if (seller_credit <= 1000)
            {
                result = "2钻";
            }
            else if (seller_credit <= 2000)
            {
                result = "3钻";
            }
            else if (seller_credit <= 5000)
            {
                result = "4钻";
            }
            else if (seller_credit <= 10000)
            {
                result = "5钻";
            }
            else if (seller_credit <= 20000)
            {
                result = "1蓝冠";
            }
            else if (seller_credit <= 50000)
            {
                result = "2蓝冠";
            }
            else if (seller_credit <= 100000)
            {
                result = "3蓝冠";
            }
            else if (seller_credit <= 200000)
            {
                result = "4蓝冠";
            }
            else if (seller_credit <= 500000)
            {
                result = "5蓝冠";
            }
            else if (seller_credit <= 1000000)
            {
                result = "1金冠";
            }
            else if (seller_credit <= 2000000)
            {
                result = "2金冠";
            }
            else if (seller_credit <= 5000000)
            {
                result = "3金冠";
            }
            else if (seller_credit <= 10000000)
            {
                result = "4金冠";
            }
            else
            {
                result = "5金冠";
            }
            return result;
        }
    }
}
