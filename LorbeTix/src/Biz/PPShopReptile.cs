/*
 * Fetches PaiPai shop and seller details through the PaiPai SDK into a TdShopsInfo, and checks the
 * account's app subscriptions to set the shared TBApi flags and the login's expiry time. It also
 * maps a seller credit count to a star, diamond or crown rank string. GetShopInfo uses
 * GetPaiPaiRank on the credit it reads. ValidateSubscribeAsync runs ValidateSubscribe on a
 * background thread. Errors from remote calls are logged rather than thrown, so callers can
 * receive partly filled results.
 */
using Newtonsoft.Json;

using log4net;

using System;
using System.Data.SqlClient;
using System.Threading;
using System.Reflection;
using System.Collections.Generic;

using PaiPaiSdk;
using PaiPaiSdk.Request;
using PaiPaiSdk.Response;
using PaiPaiSdk.Domain;


using Garroren.BLL;
using Garroren.Model;
using Garroren.Utility;

using LorbeTix.Data;


namespace LorbeTix.Biz
{
    class PPShopReptile
    {

        /// <summary>
        /// One logger named after the declaring type, shared by every static method here.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 爬取拍拍店铺信息
        /// </summary>
        /// <param name="tdShopInfo"></param>
        /// <returns></returns>
        public static Garroren.Model.TdShopsInfo GetShopInfo(Garroren.Model.ShopInfo tdShopInfo)
        {
            // A null input returns null. Any other input returns an object, partly filled when a
            // request fails or throws, because the catch only logs.
            if (tdShopInfo == null)
                return null;

            TdShopsInfo tdShops = null;

            try
            {
                // Ident and type are set before any remote call, so they are present even when
                // both requests fail.
                tdShops = new TdShopsInfo();
                tdShops.ShopIdent = tdShopInfo.ShopIdent;
                tdShops.ShopType = "PaiPai";
                ITopClient client = new PaiPaiClient("YOUR_PAIPAI_APP_KEY", "YOUR_PAIPAI_APP_SECRET", tdShopInfo.PaiPaiLicence.UIN, tdShopInfo.PaiPaiLicence.TOKEN);
                ShopInfoGetRequest shopGetReq = new ShopInfoGetRequest();
                shopGetReq.SellerUin = tdShopInfo.ShopIdent;
                ShopInfoGetResponse shopGetRep = client.Execute(shopGetReq);


                // Shop fields are filled only when the shop request succeeded; the user-details
                // request below runs either way.
                if (!shopGetRep.IsError)
                {
                    PaiPaiSdk.Domain.ShopInfo shopResult = shopGetRep.ShopInfo;
                    tdShops.ShopName = shopResult.ShopName;
                    tdShops.ShopUrl = string.Format(@"http://shop.paipai.com/{0}", tdShops.ShopIdent);
                    tdShops.Area = string.Format("{0}{1}", tdShopInfo.ShopState, tdShopInfo.ShopCity);
                    tdShops.ChatAccount = tdShops.ShopIdent;
                    // An empty level count gives 0; a non-numeric string throws, lands in the
                    // catch and leaves the later fields unset.
                    tdShops.CreditNum = string.IsNullOrEmpty(shopResult.SellerLevelCount) ? 0 : Convert.ToDouble(shopResult.SellerLevelCount);
                    tdShops.Favorite = shopResult.ConcernNum; ;
                    tdShops.IsJoinCA = shopResult.GuaranteeCompensation;
                    // The credit is truncated to long before ranking, e.g. a credit of 250 gives
                    // "1钻".
                    tdShops.SellerRank = GetPaiPaiRank(Convert.ToInt64(tdShops.CreditNum));
                    // With no bad or normal reviews the rate is "100%" whatever the good count.
                    // Otherwise it is GoodEval over the total, e.g. 95 good, 4 normal and 1 bad
                    // give 95/100, a percent string such as 95.00% whose exact form follows the
                    // current culture.
                    tdShops.SellerRate = (shopResult.BadEval + shopResult.NormalEval) == 0 ? "100%" : ((float)shopResult.GoodEval / (shopResult.BadEval + shopResult.NormalEval + shopResult.GoodEval)).ToString("P");
                    tdShops.ShopCategory = shopResult.MainBusiness;
                }

                // Uses the same client; a failure here leaves Email, IsGlobal and IsMall unset but
                // keeps the shop fields above.
                UserDetailInfoGetRequest userInfoReq = new UserDetailInfoGetRequest();
                userInfoReq.UserUin = tdShopInfo.ShopIdent;
                UserDetailInfoGetResponse userGetRep = client.Execute(userInfoReq);
                if (!userGetRep.IsError)
                {
                    UserDetailInfo userResult = userGetRep.userDetailInfo;
                    tdShops.Email = userResult.Email;

                    Dictionary<string, string> properties = new Dictionary<string, string>();

                    //实际为字典,拿了就地处理,跳过数组存储
                    if (!string.IsNullOrEmpty(userResult.Properties))
                    {
                        // Properties is a "|"-separated list of key_value pairs, split first on
                        // "|" and then each on '_' into a dictionary.
                        String[] strs = userResult.Properties.Split(new string[] {"|"}, StringSplitOptions.RemoveEmptyEntries);
                        foreach (String s in strs) {
                            // An entry without '_' makes property[1] throw, and a repeated key
                            // makes Add throw; either case ends in the catch.
                            string[] property = s.Split(new char[] { '_' });

                            properties.Add(property[0], property[1]);
                        }
                        // Only these two keys are read, and their values are copied as raw
                        // strings.
                        if (properties.ContainsKey("41"))
                        {
                            tdShops.IsGlobal = properties["41"];
                        }
                        if (properties.ContainsKey("50"))
                        {
                            tdShops.IsMall = properties["50"];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
            }
            return tdShops;

        }

        internal static void PresentSMS(LoginInfo loginInfo)
        {
        }

        internal static void ValidateSubscribeAsync(LoginInfo loginInfo)
        {
            // The lambda captures loginInfo. When this method returns, ExpiredTime and the TBApi
            // flags may not be set yet.
            ThreadStart job = () =>
            {
                ValidateSubscribe(loginInfo);
            };
            Thread task = new Thread(job);
            // A background thread does not keep the process running at exit.
            task.IsBackground = true;
            task.Start();
        }

        internal static void ValidateSubscribe(LoginInfo loginInfo)
        {
            // Without a PaiPai licence nothing happens, and the TBApi flags keep whatever values
            // they had.
            if (loginInfo != null && loginInfo.PaiPaiLicence != null)
            {
                // Deadlines are compared against TBApi.TaoBaoTime, not the local clock.
                DateTime now = TBApi.TaoBaoTime;

                // Stays MinValue when no active paid item is found or the call fails, and is
                // written to ExpiredTime as such below.
                DateTime expiredTime = DateTime.MinValue;
                var license = loginInfo.PaiPaiLicence;

                ITopClient c = new PaiPaiClient("YOUR_PAIPAI_APP_KEY", "YOUR_PAIPAI_APP_SECRET", license.UIN, license.TOKEN);
                AppSubscribeListGetRequest req = new AppSubscribeListGetRequest();
                req.UserUin = license.UIN;

                //app订购关系获取接口
                try
                {
                    PaiPaiSdk.Response.AppSubscribeListGetResponse rsp = c.Execute(req);
                    if (rsp.IsError)
                    {
                        Logger.Error(string.Format("API SubscribeListGetRequest 调用出错，返回为：{0}", rsp.Body));
                    }
                    else if (rsp.SubscribeList != null && rsp.SubscribeList.SubscribeList.Count > 0)
                    {

                        foreach (SubscribeItem item in rsp.SubscribeList.SubscribeList)
                        {
                            // Item 2472 sets IsEraserWatermark, and any other counted item sets
                            // IsSubscribed. Flags are only ever set to true here, never cleared.
                            if (item.ChargeItemId != 0 && item.ChargeItemId != 2471) //2471是5元套餐，只能用于OpenApi 接口
                            {
                                DateTime tmp = DateTime.MinValue;
                                // A deadline that fails to parse or is not after now is ignored.
                                bool is_conver_sucess = DateTime.TryParse(item.Deadline, out tmp);
                                if (is_conver_sucess && tmp > now)
                                {
                                    if (item.ChargeItemId == 2472)
                                    {
                                        TBApi.IsEraserWatermark = true;
                                    }
                                    else if (item.ChargeItemId != 2471)
                                    {
                                        TBApi.IsSubscribed = true;
                                    }
                                    // Keeps the latest deadline among active items, e.g. of
                                    // deadlines one month and one year ahead, the one-year
                                    // deadline is kept.
                                    if (expiredTime < tmp)
                                    {
                                        expiredTime = tmp;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(string.Format("ValidateSubscribe_PP：{0}", ex.ToString()));
                }

                // Written even after a failed call, which leaves ExpiredTime at MinValue.
                loginInfo.ExpiredTime = expiredTime;

                // IsSubscribed may also be true from an earlier run, since this method never
                // resets it.
                if (TBApi.IsSubscribed)
                {
                    TBShopReptile.SwitchFreeAndBusiness(TBApi.IsSubscribed);
                }
            }

            return;
        }

        #region 拍拍信用等级
        /// <summary>
        /// 拍拍信用等级
        /// </summary>
        /// <param name="seller_credit"></param>
        /// <returns></returns>
        public static string GetPaiPaiRank(long seller_credit)
        {
            // The thresholds are inclusive upper bounds checked in ascending order. Up to 4 gives
            // one star, 5 to 10 two stars, 101 to 300 one diamond, and anything above 10,000,000
            // gives "5金冠". Zero and negative credits fall into "1星". For example, 4500 gives "4钻".
            string rank = "";
            if (seller_credit <= 4)
            {
                rank = "1星";
            }
            else if (seller_credit <= 10)
            {
                rank = "2星";
            }
            else if (seller_credit <= 20)
            {
                rank = "3星";
            }
            else if (seller_credit <= 40)
            {
                rank = "4星";
            }
            else if (seller_credit <= 100)
            {
                rank = "5星";
            }
            else if (seller_credit <= 300)
            {
                rank = "1钻";
            }
            else if (seller_credit <= 1000)
            {
                rank = "2钻";
            }
            else if (seller_credit <= 3000)
            {
                rank = "3钻";
            }
            else if (seller_credit <= 5000)
            {
                rank = "4钻";
            }
            else if (seller_credit <= 10000)
            {
                rank = "5钻";
            }
            else if (seller_credit <= 20000)
            {
                rank = "1银冠";
            }
            else if (seller_credit <= 50000)
            {
                rank = "2银冠";
            }
            else if (seller_credit <= 100000)
            {
                rank = "3银冠";
            }
            else if (seller_credit <= 200000)
            {
                rank = "4银冠";
            }
            else if (seller_credit <= 500000)
            {
                rank = "5银冠";
            }
            else if (seller_credit <= 1000000)
            {
                rank = "1金冠";
            }
            else if (seller_credit <= 2000000)
            {
                rank = "2金冠";
            }
            else if (seller_credit <= 5000000)
            {
                rank = "3金冠";
            }
            else if (seller_credit <= 10000000)
            {
                rank = "4金冠";
            }
            else
            {
                rank = "5金冠";
            }
            return rank;
        }
        #endregion
    }
}
