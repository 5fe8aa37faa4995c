/*
 * Keeps per-day usage statistics in a local store through the Garroren BLL classes: one day row,
 * shop rows under it, and rule rows under each shop. It submits past days to remote services at
 * most once a day. TodaySaasStatInfo caches today's row and reloads it when the date changes.
 * GetShopToday and GetRuleToday create missing child rows on first access; callers edit them and
 * write back with SetShop and SetRule. SubmitToSAAS reads the last submit date from the config INI
 * and builds one entry per day up to yesterday. Only a successful submit advances that date and
 * clears submitted rows.
 */
using Newtonsoft.Json;

using log4net;

using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Text;
using System.Collections.Generic;

using Top.Api;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;

using PaiPaiSdk;
using PaiPaiSdk.Request;
using PaiPaiSdk.Response;
using PaiPaiSdk.Domain;

using Garroren.BLL;
using Garroren.Model;
using Garroren.Utility;

using LorbeTix.Data;
using LorbeTix.Helper;

namespace LorbeTix.Biz
{
    internal static class SaasStatHelper
    {
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region 统计到内存
        /// <summary>
        /// Store accessors created once with the class and shared by every method.
        /// </summary>
        private static Garroren.BLL.SaasStat bllStat = new Garroren.BLL.SaasStat();
        private static Garroren.BLL.SaasStatShop bllStatShop = new Garroren.BLL.SaasStatShop();
        private static Garroren.BLL.SaasStatRule bllStatRule = new Garroren.BLL.SaasStatRule();
        #endregion

        #region 当前
        //充值统计
        private static Dictionary<string, string> _dictReCharge = new Dictionary<string, string>();
        //今日统计
        private static Garroren.Model.SaasStatInfo _todaySaasStatInfo = null;
        /// <summary>
        /// 当前saas统计
        /// </summary>
        public static Garroren.Model.SaasStatInfo TodaySaasStatInfo
        {
            // When the cached row is for today, it is refreshed in place instead: the binding shop
            // count follows LoginUsers.Count, and passport fields are filled once they become
            // available. Each change is written straight to the store.
            get
            {
                // Loaded for the current date, and loaded again when the date changes.
                if (_todaySaasStatInfo == null || _todaySaasStatInfo.Date != DateTime.Today.ToString("yyyy-MM-dd"))
                {
                    _todaySaasStatInfo = GetStat(DateTime.Today);
                }
                else
                {
                    //是否需要更新绑定店铺数
                    if (_todaySaasStatInfo.BindingShopNum != UserService.LoginUsers.Count)
                    {
                        _todaySaasStatInfo.BindingShopNum = UserService.LoginUsers.Count;
                        //写库
                        bllStat.Update(_todaySaasStatInfo);
                    }
                    //当前统计的shopexid为空时，由于打开时候没有网络，再尝试获取
                    if (string.IsNullOrEmpty(_todaySaasStatInfo.BeldevanID) && GeneralHandler.SMSPassportInfo != null)
                    {
                        // Filled only while still empty, so a passport id recorded earlier is
                        // never overwritten.
                        _todaySaasStatInfo.Mobile = GeneralHandler.SMSPassportInfo.Mobile;
                        _todaySaasStatInfo.BeldevanID = GeneralHandler.SMSPassportInfo.PassportId;
                        //写库
                        bllStat.Update(_todaySaasStatInfo);
                    }
                }
                return _todaySaasStatInfo;
            }
        }
        public static Garroren.Model.SaasStatShopInfo GetShopToday(string shopType, string shopIdent)
        {
            // Reading TodaySaasStatInfo first makes sure today's day row exists, so Id is its key.
            // A missing shop row is created with zero counters and named from the logged-in shop,
            // so the shop must be in LoginUsers or current is null and the initializer throws.
            long Id = TodaySaasStatInfo.SaasStatId;

            Garroren.Model.SaasStatShopInfo shop = null;

            //从数据库获取当天当前店铺记录
            shop = bllStatShop.GetModel(Id, shopType, shopIdent);
            //null就建立
            if (shop == null)
            {
                var current = UserService.LoginUsers.Get(shopType, shopIdent);
                shop = new SaasStatShopInfo
                {
                    SaasStatId = Id,
                    ShopIdent = shopIdent,
                    ShopName = current.ShopName,
                    ShopType = shopType,
                    ShopCategory = current.ShopCategory,
                    LoginTimes = 0,
                    NumberCountSMSSend = 0,
                    PrintDlyTimes = 0,
                    DownloadOrderCount = 0
                };
                // Add returns the new key, which is kept so GetRuleToday can link rule rows to
                // this shop row.
                shop.SaasStatShopId = bllStatShop.Add(shop);
            }
            return shop;
        }
        /// <summary>
        /// Persists counter changes on a row from GetShopToday. That method rereads the store each
        /// time, so an unsaved change is lost.
        /// </summary>
        public static void SetShop(SaasStatShopInfo model)
        {
            //写库
            bllStatShop.Update(model);
        }
        /// <summary>
        /// Gets or creates today's row for one rule under the shop's row, which GetShopToday also
        /// creates if needed. A new rule starts with an empty name and content, a zero count and
        /// the current time.
        /// </summary>
        public static Garroren.Model.SaasStatRuleInfo GetRuleToday(string shopType, string shopIdent, int ruleId)
        {
            var shop = GetShopToday(shopType, shopIdent);
            Garroren.Model.SaasStatRuleInfo rule = null;
            rule = bllStatRule.GetModel(shop.SaasStatShopId, ruleId);
            if (rule == null)
            {
                rule = new Garroren.Model.SaasStatRuleInfo
                {
                    rule_id = ruleId,
                    rule_name = "",
                    SaasStatShopId = shop.SaasStatShopId,
                    sendcontent = "",
                    sendmembercount = 0,
                    sendtime = DateTime.Now
                };
                bllStatRule.Add(rule);
            }
            return rule;
        }
        /// <summary>
        /// Persists changes made to a row from GetRuleToday.
        /// </summary>
        public static void SetRule(Garroren.Model.SaasStatRuleInfo saasStatRuleInfo)
        {
            //写库
            bllStatRule.Update(saasStatRuleInfo);
        }
        #endregion

        #region 提交SaasStat
        /// <summary>
        /// 提交SaasStat
        /// </summary>
        public static void SubmitToSAAS()
        {
            try
            {
                // saas_date holds the date of the last successful submit. When it is absent the
                // default is yesterday, so a first run covers yesterday only.
                string strBeginDate = IniAccess.GetString(SysConfig.FXConfigFile,
                    "default", "saas_date", DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"));

                // A malformed stored date throws here, and the catch skips the whole submit.
                DateTime beginDate = Convert.ToDateTime(strBeginDate);

                //一天只提交一次
                if (DateTime.Today == beginDate.Date || UserService.LoginUsers.Count == 0)
                {
                    // Also returns when no shop is logged in, leaving saas_date unchanged.
                    return;
                }

                //本地留存在3个月内
                DateTime saveDate = DateTime.Today.AddMonths(-3).AddDays(1);
                // Days older than three months minus one day are dropped, e.g. a last submit four
                // months ago starts the loop at three months ago plus one day.
                if (beginDate < saveDate) beginDate = saveDate;

                //吉印接口
                var passport = GeneralHandler.SMSPassportInfo;
                //勾兑结算
                if (passport != null)
                {
                    // Fetches recharge amounts from beginDate to today. Its "sms" entry is a
                    // date-keyed map that replaces _dictReCharge; without a passport or that
                    // entry, the previous map stays.
                    var reChargeInfo = SMSHelper.GetReChargeInfo(passport.PassportId, passport.Password, beginDate, DateTime.Today, "sms");
                    if (reChargeInfo != null && reChargeInfo.ContainsKey("sms"))
                        _dictReCharge = reChargeInfo["sms"];
                }
                #region 提交
                // Every stored day except today, whose row is still being counted.
                string where = string.Format(" Date <> '{0}'", DateTime.Today.ToString("yyyy-MM-dd"));
                var allDatas = bllStat.GetModelList(where);
                //公司对象
                Statistical st = new Statistical();
                //当前date
                st.date = DateTime.Today.ToString("yyyy-MM-dd");
                //当前验证
                st.servername = string.Format(@"{0}|{1}", GetFirstOpenIdent(), "service-0-22971");
                st.data = new List<StatisticalInfo>();

                //非定制店铺对象
                var customers = new List<GenContentInfo>();
                //当天bind
                for (DateTime dt = beginDate; dt.Date < DateTime.Today; dt = dt.AddDays(1))
                {
                    string current = dt.ToString("yyyy-MM-dd");
                    var info = allDatas.Find(o => o.Date == current);
                    if (info == null)
                    {
                        st.data.Add(GetEmptyData(current));
                    }
                    else
                    {
                        // Seconds value of that day's midnight from ConvertHelper, used as
                        // createtime for customer records.
                        string lastTime = ConvertHelper.DateTimeToSeconds(dt).ToString();
                        //组织对象
                        var statinfo = new StatisticalInfo { date = current };
                        statinfo.companyinfo = new StatisticalCompanyInfo { shoplist = new List<StatisticalCShop>(), BindingShopNum = info.BindingShopNum.ToString(), LoginSatus = "1" };
                        // When the stored row lacks a passport id, the current passport fills it
                        // in. SMSMoney comes from the recharge map in both branches, or "0" for an
                        // unlisted date.
                        if (string.IsNullOrEmpty(info.BeldevanID) && GeneralHandler.SMSPassportInfo != null)
                        {
                            statinfo.companyinfo.Mobile = GeneralHandler.SMSPassportInfo.Mobile;
                            statinfo.companyinfo.BeldevanID = GeneralHandler.SMSPassportInfo.PassportId;
                            statinfo.companyinfo.SMSMoney = _dictReCharge.ContainsKey(current) ? _dictReCharge[current] : "0";
                        }
                        else
                        {
                            statinfo.companyinfo.Mobile = info.Mobile;
                            statinfo.companyinfo.BeldevanID = info.BeldevanID;
                            statinfo.companyinfo.SMSMoney = _dictReCharge.ContainsKey(current) ? _dictReCharge[current] : "0";
                        }
                        // Member counts below are read now for each shop, not as they were on that
                        // day.
                        foreach (var shop in info.StatShops)
                        {
                            var statshop = new StatisticalCShop
                            {
                                ShopIdent = shop.ShopIdent,
                                ShopName = shop.ShopName,
                                Shoptype = shop.ShopType,
                                Shopindustry = shop.ShopCategory,
                                LoginTimes = shop.LoginTimes.ToString(),
                                NumberCountSMSSend = shop.NumberCountSMSSend.ToString(),
                                Shopmembercount = bllStat.GetMemberCount(shop.ShopType, shop.ShopIdent).ToString()
                            };
                            if (shop.StatRules != null && shop.StatRules.Count > 0)
                            {
                                foreach (var rule in shop.StatRules)
                                {
                                    statshop.Rules.Add(new StatisticalRule
                                    {
                                        rule_id = rule.rule_id.ToString(),
                                        rule_name = rule.rule_name,
                                        sendcontent = rule.sendcontent,
                                        sendmembercount = rule.sendmembercount.ToString(),
                                        sendtime = rule.sendtime.ToString("yyyy-MM-dd")
                                    }
                                    );
                                }
                            }
                            statinfo.companyinfo.shoplist.Add(statshop);

                            //纯标准版是非定制版
                            var current2 = UserService.LoginUsers.Get(shop.ShopType, shop.ShopIdent);
                            if (current2 != null && !current2.IsCustomize)
                            {
                                GenContentInfo customer = new GenContentInfo
                                {
                                    bingingshopnumber = "1",
                                    createtime = lastTime,
                                    edmrechargeamount = "",
                                    edmsendtimes = "",
                                    email = "",
                                    privatemsgrechargeamount = "",
                                    privatemsgsendtimes = "",
                                    returncommission = "",
                                    orderamount = shop.DownloadOrderCount,
                                    printvolume = shop.PrintDlyTimes,
                                    smsrechargeamount = _dictReCharge.ContainsKey(current) ? _dictReCharge[current] : "0",
                                    smssendtimes = shop.NumberCountSMSSend.ToString(),
                                    wangwang = "",//旺旺合适为空
                                    mobile = "",
                                    customername = "",
                                    shopexid = GeneralHandler.SMSPassportInfo == null ? "" : GeneralHandler.SMSPassportInfo.PassportId
                                };
                                if (current2 != null)
                                {
                                    // Mobile falls back to the phone number when empty; the name
                                    // and ident are escaped with EscapeHelper.escape.
                                    customer.mobile = string.IsNullOrEmpty(current2.SenderMobile) ? current2.SenderPhone : current2.SenderMobile;
                                    customer.customername = EscapeHelper.escape(current2.SenderName);
                                    customer.wangwang = EscapeHelper.escape(current2.ShopIdent);
                                }
                                customers.Add(customer);
                            }
                        }
                        st.data.Add(statinfo);
                    }
                }
                #endregion

                #region 提交
                {
                    // Any failed customer record blocks the main submit. saas_date then stays
                    // unchanged, so the same range is sent again on the next call.
                    bool bSuccess = true;

                    #region 先提交非标准版
                    {
                        if (GeneralHandler.SMSPassportInfo != null && customers.Count > 0)
                        {
                            Customerinfo customer = new Customerinfo
                            {
                                //使用电话或者手机作为客户id
                                contact_phone = string.IsNullOrEmpty(GeneralHandler.SMSPassportInfo.Mobile) ? GeneralHandler.SMSPassportInfo.Phone : GeneralHandler.SMSPassportInfo.Mobile,
                                contact_wangwang = null
                            };
                            // One customer id, derived from the passport's mobile or else its
                            // phone, is used for every record.
                            string userId = Weltetro.GetCustomerId(customer);
                            foreach (var item in customers)
                            {
                                if (!Weltetro.SubmitContent(userId, item))
                                {
                                    bSuccess = false;
                                }
                            }
                        }
                    }
                    #endregion

                    #region 提交
                    {
                        if (bSuccess)
                        {
                            // The statistic is sent as a JSON array holding this one object.
                            string obj = string.Format(@"[{0}]", JsonConvert.SerializeObject(st));
                            // Only on success is saas_date moved to today and the stored rows
                            // handled by DeleteAfterSubmited. A failed submit keeps both, so the
                            // range is retried.
                            if (SaasStat.SubmitToSAAS(obj))
                            {
                                //从下线时间算
                                IniAccess.WriteString(SysConfig.FXConfigFile, "default", "saas_date", DateTime.Today.ToString("yyyy-MM-dd"));
                                bllStat.DeleteAfterSubmited();
                            }
                        }
                    }
                    #endregion
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception stops the submit after logging, with nothing recorded, so the next
                // call retries.
                Logger.Error(ex.ToString());
            }
        }

        #region 提交辅助函数
        /// <summary>
        /// Creates the day row when none exists, filled with the current login count and passport
        /// fields. It then always reads the row back from the store, so the returned object carries
        /// its stored key.
        /// </summary>
        private static Garroren.Model.SaasStatInfo GetStat(DateTime date)
        {
            if (!bllStat.Exists(date))
            {
                Garroren.Model.SaasStatInfo stat = new Garroren.Model.SaasStatInfo();
                stat.BindingShopNum = UserService.LoginUsers.Count;
                stat.Date = date.ToString("yyyy-MM-dd");
                if (GeneralHandler.SMSPassportInfo != null)
                {
                    stat.Mobile = GeneralHandler.SMSPassportInfo.Mobile;
                    stat.BeldevanID = GeneralHandler.SMSPassportInfo.PassportId;
                }
                bllStat.Add(stat);
            }
            return bllStat.GetModel(date.ToString("yyyy-MM-dd"));
        }
        /// <summary>
        /// Placeholder for a day with no stored row. It lists the current login count and logged-in
        /// shops rather than that day's, leaves counters unset, and sets SMSMoney only when a
        /// passport exists.
        /// </summary>
        private static StatisticalInfo GetEmptyData(string date)
        {
            var statinfo = new StatisticalInfo { date = date };
            statinfo.companyinfo = new StatisticalCompanyInfo 
            {
                 shoplist = new List<StatisticalCShop>()
                ,BindingShopNum = UserService.LoginUsers.Count.ToString()
                ,LoginSatus = "0" 
            };
            if (GeneralHandler.SMSPassportInfo != null)
            {
                statinfo.companyinfo.Mobile = GeneralHandler.SMSPassportInfo.Mobile;
                statinfo.companyinfo.BeldevanID = GeneralHandler.SMSPassportInfo.PassportId;
                statinfo.companyinfo.SMSMoney = _dictReCharge.ContainsKey(date) ? _dictReCharge[date] : "0";
            }
            foreach (var shop in UserService.LoginUsers)
            {
                var statshop = new StatisticalCShop
                {
                    ShopIdent = shop.ShopIdent,
                    ShopName = shop.ShopName,
                    Shoptype = shop.ShopType,
                    Shopindustry = shop.ShopCategory,
                    Shopmembercount = bllStat.GetMemberCount(shop.ShopType, shop.ShopIdent).ToString()
                };
                statinfo.companyinfo.shoplist.Add(statshop);
            }
            return statinfo;
        }

        /// <summary>
        /// 最早第一个登录店铺
        /// </summary>
        /// <returns></returns>
        private static string GetFirstOpenIdent()
        {
            // Once found, the ident is cached in the INI, so later calls return it without
            // scanning shops or calling TaoBao.
            string ident = IniAccess.GetString(SysConfig.FXConfigFile, "default", "saas_firstopen", "");
            if (ident.Length > 0)
                return ident;

            DateTime minimal = DateTime.MaxValue;
            Garroren.Model.ShopInfo firstShop = null;
            foreach (var shop in UserService.LoginUsers)
            {
                //获取淘宝店铺创建时间
                if (shop.IsTaoBao && !(shop.CreateTime.Year >= 1971 && shop.CreateTime.Year <= 5000))
                {
                    if (shop.IsOnline)
                    {
                        var bll = new Garroren.BLL.Shop();
                        var shopinfo = bll.GetBy(shop.ShopType, shop.ShopIdent);
                        if (shopinfo != null)
                        {
                            var tdShop = TBShopReptile.GetTaoBaoShopInfo(shop.ShopIdent);
                            shop.CreateTime = string.IsNullOrEmpty(tdShop.Created) ? DateTime.MinValue : Convert.ToDateTime(tdShop.Created);
                            //更新本地缓存
                            shopinfo.CreateTime = shop.CreateTime;
                            bll.Update(shopinfo);
                        }
                    }
                }
                //比较并通过IniAccess缓存
                if (shop.CreateTime.Date > DateTime.MinValue.Date && shop.CreateTime < minimal)
                {
                    minimal = shop.CreateTime;
                    firstShop = shop;
                }
            }
            if (firstShop != null)
            {
                IniAccess.WriteString(SysConfig.FXConfigFile, "default", "saas_firstopen", firstShop.ShopIdent);
                return firstShop.ShopIdent;
            }
            // Returns an empty string when no shop has a known date; nothing is cached, so the
            // next call scans again.
            return "";
        }
        #endregion
        #endregion
    }
}
