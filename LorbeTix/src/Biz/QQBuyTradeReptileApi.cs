/*
 * Fetches the full details of one deal from the QQBuy SDK for a shop, using the shop's PaiPai
 * licence for the cooperator id and the signing key. GetTradeFullInfo and GetTradeFullInfoV2 send
 * requests to the two detail endpoints and follow one pattern: an error response or an exception
 * thrown inside the try block is logged and turned into null. An instance holds only the login
 * info and the path of its settings file.
 */
using System;
using Garroren.Model;
using Garroren.BLL;
using LorbeTix.Data;
using System.IO;
using System.Diagnostics;
using LorbeTix.Helper;
using Garroren.Utility;
using HtmlAgilityPack;
using QQBuySdk;

namespace LorbeTix.Biz
{
    internal class QQBuyTradeReptileApi
    {
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private static Garroren.BLL.Trade _trade = new Garroren.BLL.Trade();
        private static Garroren.BLL.Order _order = new Garroren.BLL.Order();
        private static Garroren.BLL.CheckLog _checkLog = new Garroren.BLL.CheckLog();
        private static PrintMarksHelper _printMarksHelper = new PrintMarksHelper();

        /// <summary>
        /// 当前登录信息
        /// </summary>
        public LoginInfo LoginInfo { get; set; }
        /// <summary>
        /// 当前账号、店铺Id的配置文件
        /// </summary>
        private string _configFile;

        /// <summary>
        /// 是否在轮询"今日发货"
        /// </summary>
        private bool _isProcessingToday;
        /// <summary>
        /// 是否在轮询"等待买家付款、等待发货、已经发货、已经取消"
        /// </summary>
        private bool _isProcessingOther;

        /// <summary>
        /// 请求每页行数
        /// </summary>
        private int _pageSize = 40;


        /// <summary>
        /// The settings path is setting.ini inside the user data directory that UserService returns
        /// for this login.
        /// </summary>
        public QQBuyTradeReptileApi(LoginInfo loginInfo)
        {
            LoginInfo = loginInfo;
            _configFile = Path.Combine(
                UserService.GetUserDataDir(LoginInfo), "setting.ini");
        }

        public static QQBuySdk.Domain.Deal GetTradeFullInfo(ShopInfo shopInfo, string dealId)
        {
            PaiPaiLicence licence = shopInfo.PaiPaiLicence;

            QQBuySdk.Request.DealDetailRequest req = new QQBuySdk.Request.DealDetailRequest();
            // The licence is read and the UIN converted before the try block, so a null shopInfo
            // or a UIN that Convert.ToInt64 cannot parse throws to the caller instead of yielding
            // null.
            req.CooperatorId = Convert.ToInt64(licence.UIN);
            req.DealId = dealId;

            try
            {
                QQBuySdk.Response.DealDetailResponse rsp = QQBuyApi.XmlClient.Execute(req, licence.SECKEY);
                if (rsp.IsError)
                {
                    Logger.Error(string.Format("API DealDetailGetRequest 调用出错，返回为：{0}", rsp.Body));
                    return null;
                }
                return rsp.DealInfo;
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("GetTradeFullInfo：{0}", ex.ToString()));
                return null;
            }
        }

        public static QQBuySdk.Domain.Deal GetTradeFullInfoV2(ShopInfo shopInfo, string dealId)
        {
            PaiPaiLicence licence = shopInfo.PaiPaiLicence;

            QQBuySdk.Request.DealDetailV2Request req = new QQBuySdk.Request.DealDetailV2Request();
            req.CooperatorId = Convert.ToInt64(licence.UIN);
            req.DealId = dealId;

            try
            {
                QQBuySdk.Response.DealDetailV2Response rsp = QQBuyApi.XmlClient.Execute(req, licence.SECKEY);
                if (rsp.IsError)
                {
                    Logger.Error(string.Format("API DealDetailGetRequest 调用出错，返回为：{0}", rsp.Body));
                    return null;
                }
                Logger.Debug("rsp.Deal.SubPackFlag:" + rsp.Deal.SubPackFlag);

                // When the sub-pack flag is 1, the whole raw response body is also written to the
                // debug log. The parsed deal is returned either way.
                if (rsp.Deal.SubPackFlag == 1)
                {
                    Logger.Debug(rsp.Body);
                }
                return rsp.Deal;
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("GetTradeFullInfo：{0}", ex.ToString()));
                return null;
            }
        }
    }
}
