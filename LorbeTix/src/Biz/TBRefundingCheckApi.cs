/*
 * Polls a marketplace refunds API for refunds in pending states, marks matching local trades as
 * refunding, writes a check-log entry and refreshes the main form. Two background loops share one
 * instance. CheckRefundingToday moves forward through time in windows of up to two hours and saves
 * its position as TodayTime. CheckRefundingPast walks backward one day per pass and saves
 * PastTime. Both call DownLoadOrders once per status; it pages recursively and sets the shared
 * _isGetNewRefund flag that triggers the refund flicker on the main form.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using LorbeTix.Data;
using log4net;
using Garroren.Model;
using Top.Api;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;
using Trade = Top.Api.Domain.Trade;
using Garroren.Utility;
using System.IO;

namespace LorbeTix.Biz
{
    public class TBRefundingCheckApi
    {
        private static readonly ILog Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Data-access objects and the status list are static, so they are shared by every instance
        /// and by both loops.
        /// </summary>
        private static Garroren.BLL.Trade _trade = new Garroren.BLL.Trade();
        private static Garroren.BLL.Order _order = new Garroren.BLL.Order();
        private static Garroren.BLL.CheckLog _checkLog = new Garroren.BLL.CheckLog();
        private static PrintMarksHelper _printMarksHelper = new PrintMarksHelper();
        /// <summary>
        /// Upper bound that the constructor applies to _pastDays.
        /// </summary>
        private const int MAX_CHECK_DAYS = 3;
        private static List<string> _statusList = new List<string>();
        private string _configFile;
        /// <summary>
        /// Each flag is set when its worker starts and cleared in that worker's finally; the Run
        /// methods read it to avoid starting a second copy.
        /// </summary>
        private bool _isProcessingToday;
        private bool _isProcessingPast;
        /// <summary>
        /// Set by DownLoadOrders whenever a trade is newly marked; each loop clears it at the start
        /// of a pass and again after signalling the form.
        /// </summary>
        private static bool _isGetNewRefund = false;

        /// <summary>
        /// Filled with three refund states by a constructor when empty; each pass queries once per
        /// entry.
        /// </summary>
        public static List<string> StatusList
        {
            get
            {
                return _statusList;
            }
            set
            {
                _statusList = value;
            }
        }

        public LoginInfo LoginInfo { get; set; }

        private int _pageSize = 80;    //淘宝建议：订单检索大小限制为50个，最大每页不能超过100个
        private int _pastDays = 3;//处理过去X天的订单

        public TBRefundingCheckApi(LoginInfo loginInfo)
        {
            LoginInfo = loginInfo;

            // Progress for both loops is kept in this per-user ini file, under the section
            // Check_Refund_Order.
            _configFile = Path.Combine(UserService.GetUserDataDir(LoginInfo), "setting.ini");

            if (StatusList.Count == 0)
            {
                StatusList.Add("WAIT_SELLER_AGREE");
                StatusList.Add("WAIT_BUYER_RETURN_GOODS");
                StatusList.Add("WAIT_SELLER_CONFIRM_GOODS");
            }

            // PastTime has the form yyyyMMdd_yyyy-MM-dd HH:mm:ss: the day the past loop last ran,
            // followed by the start of the window it last covered.
            string lastCheckPastTime = IniAccess.GetString(_configFile, "Check_Refund_Order", "PastTime", "");
            if (!string.IsNullOrEmpty(lastCheckPastTime))
            {
                // Any parse failure (string too short, missing '_', bad date) is swallowed,
                // leaving _pastDays as it stood at that point.
                try
                {
                    DateTime lastCheckPastTodayAt = new DateTime(int.Parse(lastCheckPastTime.Substring(0, 4)), int.Parse(lastCheckPastTime.Substring(4, 2)), int.Parse(lastCheckPastTime.Substring(6, 2)));
                    // If the past loop last ran on an earlier day, that value is saved as
                    // LastCheckPastDay; if it ran today, the value saved earlier is read back
                    // instead, so the sizing below uses the state from before today's runs.
                    if (lastCheckPastTodayAt.Date != DateTime.Today.Date)
                    {
                        IniAccess.WriteString(_configFile, "Check_Refund_Order", "LastCheckPastDay", lastCheckPastTime);
                    }
                    else
                    {
                        lastCheckPastTime = IniAccess.GetString(_configFile, "Check_Refund_Order", "LastCheckPastDay", "");
                        if (!string.IsNullOrEmpty(lastCheckPastTime))
                        {
                            lastCheckPastTodayAt = new DateTime(int.Parse(lastCheckPastTime.Substring(0, 4)), int.Parse(lastCheckPastTime.Substring(4, 2)), int.Parse(lastCheckPastTime.Substring(6, 2)));
                        }
                    }

                    if (!string.IsNullOrEmpty(lastCheckPastTime))
                    {
                        // When the covered window starts more than a day before the run day,
                        // _pastDays becomes the days since that run, rounded up: a run one day ago
                        // gives 1, while five days ago gives 5, which is capped to 3 below;
                        // otherwise the default 3 stays.
                        DateTime lastCheckPastStartFrom = Convert.ToDateTime(lastCheckPastTime.Split('_')[1]);
                        TimeSpan ts = lastCheckPastTodayAt.Subtract(lastCheckPastStartFrom);
                        if (ts.TotalDays > 1)
                        {
                            double currentDays = DateTime.Today.Subtract(lastCheckPastTodayAt).TotalDays;
                            _pastDays = (int)Math.Ceiling(currentDays);
                        }
                    }
                    if (_pastDays > MAX_CHECK_DAYS)
                    {
                        _pastDays = MAX_CHECK_DAYS;
                    }
                }
                catch { }
            }
        }

        public void RunCheckRefundingToday()
        {
            if (_isProcessingToday)
            {
                return;
            }
            // Background thread, so the loop does not keep the process alive when the application
            // exits.
            ThreadStart start = new ThreadStart(CheckRefundingToday);
            System.Threading.Thread thread = new System.Threading.Thread(start);
            thread.IsBackground = true;
            thread.Start();
        }

        public void RunCheckRefundingPast()
        {
            if (_isProcessingPast)
            {
                return;
            }
            ThreadStart start = new ThreadStart(CheckRefundingPast);
            System.Threading.Thread thread = new System.Threading.Thread(start);
            thread.IsBackground = true;
            thread.Start();
        }

        private void DownLoadOrders(DateTime startModified, DateTime endModified, string status, int pageNo)
        {
            try
            {
                RefundsReceiveGetRequest request = new RefundsReceiveGetRequest();
                // The loop below reads tid, oid, status and order_status from these fields.
                request.Fields = "refund_id, tid, title, buyer_nick, seller_nick, total_fee, status, created, refund_fee, oid, good_status, company_name, sid, payment, reason, desc, has_good_return, modified, order_status";
                request.PageSize = _pageSize;
                request.PageNo = pageNo;
                request.StartModified = startModified;
                request.EndModified = endModified;
                request.Status = status;
                RefundsReceiveGetResponse response = TBApi.TopXmlClient.Execute(request, LoginInfo.SessionKey);
                if (!response.IsError)
                {
                    List<Refund> refunds = response.Refunds ?? new List<Refund>();
                    foreach (var refund in refunds)
                    {
                        string tradeNo = refund.Tid.ToString();
                        // Only trades that already exist locally and are still marked 无退款 are
                        // changed; moving them to 退款中 means a later window covering the same
                        // refund leaves them alone.
                        var tradeInfo = _trade.GetByTradeNo(LoginInfo.ShopType, LoginInfo.ShopIdent, tradeNo);
                        //进入已处理列表的，不需要理会
                        if (tradeInfo != null && tradeInfo.RefundStatus == (int)RefundStatus.无退款)
                        {
                            tradeInfo.RefundStatus = (int)RefundStatus.退款中;
                            _trade.Update(tradeInfo);

                            // The order line is looked up by the refund's oid within the trade; if
                            // it is missing, the trade is still marked and the log text gets an
                            // empty item and attribute.
                            OrderInfo orderInfo = _order.GetBy(tradeInfo.TradeId, refund.Oid.ToString());
                            if (orderInfo != null)
                            {
                                orderInfo.RefundState = refund.Status;
                                orderInfo.RefundStateDesc = "退款中";

                                _order.Update(orderInfo);
                            }

                            string remark = string.Format("订单 {0}，商品 {1} 属性 {2} 退款中，打印快递单状态 {3}，打印发货单状态 {4}。",
                                tradeNo,
                                orderInfo == null ? "" : orderInfo.ItemName,
                                orderInfo == null ? "" : orderInfo.StockAttr,
                                _printMarksHelper.GetName(tradeInfo.DlyBillStatus),
                                _printMarksHelper.GetName(tradeInfo.ShipBillStatus));

                            CheckLogInfo checkLogInfo = new CheckLogInfo();
                            checkLogInfo.CheckDesc = remark;
                            checkLogInfo.CheckTime = DateTime.Now;
                            checkLogInfo.CheckType = (int)CheckLogType.退款;
                            checkLogInfo.DlyBillStatus = tradeInfo.DlyBillStatus;
                            checkLogInfo.ShipBillStatus = tradeInfo.ShipBillStatus;
                            checkLogInfo.IsRead = false;
                            checkLogInfo.OrderNo = refund.Oid.ToString();
                            checkLogInfo.TradeNo = refund.Tid.ToString();
                            checkLogInfo.ShopIdent = LoginInfo.ShopIdent;
                            checkLogInfo.ShopType = LoginInfo.ShopType;
                            // Each newly marked trade gets one unread check-log entry of type 退款
                            // that records both print statuses at this moment.
                            _checkLog.Add(checkLogInfo);

                            _isGetNewRefund = true;

                            // State and its display text (from TBApi.StatusApiToCsv) are set after
                            // _trade.Update has already run, and are passed to the main form's
                            // refresh.
                            tradeInfo.State = refund.OrderStatus;
                            tradeInfo.StateDesc = TBApi.StatusApiToCsv(new Trade() { Status = refund.OrderStatus, Type = "" });

                            //刷新列表
                            if (FrmMain.Instance != null)
                            {
                                FrmMain.Instance.RefreshTradeByCheck(tradeInfo, true);
                            }
                        }
                    }

                    //是否需要下载下一页
                    if (pageNo * request.PageSize < response.TotalResults)
                    {
                        // Recurses while pageNo times the page size is below TotalResults; for
                        // example, 170 results at 80 per page fetch pages 1, 2 and 3.
                        DownLoadOrders(startModified, endModified, status, pageNo + 1);
                    }
                }
                else
                {
                    // An API error becomes an exception carrying the error codes; it is logged and
                    // rethrown, which ends the calling loop.
                    throw new Exception("DownLoadOrders.RefundsReceiveGetRequest:" + string.Format("{0} {1} {2} {3}", response.ErrCode, response.ErrMsg, response.SubErrCode, response.SubErrMsg));
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                throw;
            }
        }

        private void CheckRefundingToday()
        {
            try
            {
            // Each pass re-reads TodayTime, which defaults to today's midnight when absent.
            checkNext:
                _isGetNewRefund = false;
                _isProcessingToday = true;

                string lastCheckTime = IniAccess.GetString(_configFile, "Check_Refund_Order", "TodayTime", DateTime.Today.ToString("yyyy-MM-dd HH:mm:ss"));

                var lastCheckedAt = DateTime.Parse(lastCheckTime);
                DateTime checkTo;
                // A last check under two hours old gives a window ending now, after a ten-minute
                // sleep if it is also under ten minutes old; otherwise the window is two hours
                // long, so a backlog is worked off in two-hour steps without sleeping (five hours
                // behind: this pass covers the first two).
                if (lastCheckedAt.AddHours(2) > DateTime.Now)
                {
                    if (lastCheckedAt.AddMinutes(10) > DateTime.Now)
                    {
                        System.Threading.Thread.Sleep(600 * 1000);//10分钟
                    }
                    checkTo = DateTime.Now;
                }
                else
                {
                    checkTo = lastCheckedAt.AddHours(2);//查询2小时内的
                }

                foreach (var item in StatusList)
                {
                    DownLoadOrders(lastCheckedAt, checkTo, item, 1);
                }

                // Saved only after every status has been fetched; an exception leaves TodayTime
                // unchanged, so the next run retries the same window.
                IniAccess.WriteString(_configFile, @"Check_Refund_Order", @"TodayTime", checkTo.ToString("yyyy-MM-dd HH:mm:ss"));

                if (_isGetNewRefund)
                {
                    _isGetNewRefund = false;
                    if (FrmMain.Instance != null)
                    {
                        FrmMain.Instance.StartRefundingFlicker();
                    }
                }

                // Loops until an exception; the finally then clears _isProcessingToday so
                // RunCheckRefundingToday can start the loop again.
                goto checkNext;
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
            }
            finally
            {
                _isProcessingToday = false;
            }
        }

        private void CheckRefundingPast()
        {
            // A _pastDays below 1 switches the past loop off.
            if (_pastDays < 1)
            {
                return;
            }

            try
            {
                _isGetNewRefund = false;
                _isProcessingPast = true;

                // The default puts today's date with midnight, so a first run covers the whole of
                // yesterday.
                string lastPastTime = IniAccess.GetString(_configFile, "Check_Refund_Order", "PastTime", DateTime.Today.ToString("yyyyMMdd_yyyy-MM-dd HH:mm:ss"));
                string[] ltits = lastPastTime.Split('_');
                string today = ltits[0];
                DateTime to;
                // On a new day the walk restarts one second before today's midnight; on the same
                // day it continues from the start of the last window, so each pass steps one day
                // further back.
                if (today != DateTime.Today.ToString("yyyyMMdd"))
                {
                    to = DateTime.Today.AddSeconds(-1);
                }
                else
                {
                    to = DateTime.Parse(ltits[1]);
                }

                var from = to.AddDays(-1);

                // With _pastDays 3 on a fresh day, three one-day windows run (ending just before
                // midnight, then one and two days earlier), and the fourth pass returns here.
                if (to.AddDays(_pastDays) <= DateTime.Today)
                {
                    //退出
                    return;
                }

                foreach (var item in StatusList)
                {
                    DownLoadOrders(from, to, item, 1);
                }

                if (_isGetNewRefund)
                {
                    _isGetNewRefund = false;
                    if (FrmMain.Instance != null)
                    {
                        FrmMain.Instance.StartRefundingFlicker();
                    }
                }

                // Records today and the start of the window just covered, which becomes the next
                // window's end.
                IniAccess.WriteString(_configFile, @"Check_Refund_Order", @"PastTime", string.Format("{0}_{1}", DateTime.Today.ToString("yyyyMMdd"), from.ToString("yyyy-MM-dd HH:mm:ss")));

                // Waits seven minutes, then recurses for the next older day; recursion depth is
                // bounded by _pastDays plus one.
                System.Threading.Thread.Sleep(420 * 1000);
                CheckRefundingPast();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
            }
            finally
            {
                _isProcessingPast = false;
            }
        }
    }
}
