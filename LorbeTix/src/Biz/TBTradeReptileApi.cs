/*
 * Polls the Taobao open platform (Top.Api) for sold trades modified within time windows and
 * reconciles each one with the locally stored trade and its item orders. Two background passes
 * drive it. RunCheckOrdersToday walks today forward in windows of at most one hour.
 * RunCheckOrdersPast walks backward from the end of yesterday in three-hour windows for up to
 * _pastDays days. Both hand each window to CheckOrders, which pages through the incremental trade
 * list and calls CheckOrderStatus for each trade. Progress is kept in the shop's setting.ini under
 * Check_Order and is written only after a window completes without an exception.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Threading;
using Top.Api;
using Top.Api.Request;
using Top.Api.Response;
using Top.Api.Domain;
using LorbeTix.Data;
using Garroren.Model;
using Garroren.Utility;

namespace LorbeTix.Biz
{
    class TBTradeReptileApi
    {
        #region Constructor

        /// <summary>
        /// Upper bound applied to _pastDays in the constructor, so the backward pass reaches at
        /// most five days back.
        /// </summary>
        private const int MAX_CHECK_DAYS = 5;

        #endregion

        #region Properties

        /// <summary>
        /// Per-shop setting.ini holding the Check_Order keys TodayTime, PastTime and
        /// LastCheckPastDay, which carry progress between runs.
        /// </summary>
        private string _configFile;
        
        /// <summary>
        /// Derives _pastDays from the saved backward-pass progress. Field initializers run before
        /// this body, so any early exit or exception leaves _pastDays at its initial 5.
        /// </summary>
        public TBTradeReptileApi(LoginInfo loginInfo)
        {
            LoginInfo = loginInfo;

            _configFile = Path.Combine(UserService.GetUserDataDir(LoginInfo), "setting.ini");

            // PastTime has the form yyyyMMdd_yyyy-MM-dd HH:mm:ss: the day the backward pass last
            // ran, then the time point it had reached.
            string time = IniAccess.GetString(_configFile, "Check_Order", "PastTime", "");
            if (!string.IsNullOrEmpty(time))
            {
                try
                {
                    // The first eight characters give the run day. A malformed value throws, and
                    // the empty catch leaves _pastDays unchanged.
                    DateTime historyTime = new System.DateTime(int.Parse(time.Substring(0, 4)), int.Parse(time.Substring(4, 2)), int.Parse(time.Substring(6, 2)));
                    // On a new day, the previous run's value is kept as LastCheckPastDay. On the
                    // same day, that kept value is read back instead, so a restart later in the
                    // day measures the gap from the earlier run rather than from today's partial
                    // progress.
                    if (historyTime.Date != DateTime.Today.Date)
                    {
                        IniAccess.WriteString(_configFile, "Check_Order", "LastCheckPastDay", time);
                    }
                    else
                    {
                        time = IniAccess.GetString(_configFile, "Check_Order", "LastCheckPastDay", "");
                        // An empty LastCheckPastDay empties time, which skips the gap calculation
                        // below.
                        if (!string.IsNullOrEmpty(time))
                        {
                            historyTime = new System.DateTime(int.Parse(time.Substring(0, 4)), int.Parse(time.Substring(4, 2)), int.Parse(time.Substring(6, 2)));
                        }
                    }

                    DateTime lastCheckTime;
                    TimeSpan s;
                    double days;
                    if (!String.IsNullOrEmpty(time))
                    {
                        lastCheckTime = Convert.ToDateTime(time.Split('_')[1]);
                        // The gap is measured from the reached time point to the run day. Only
                        // when the pass was more than a day behind its run day is _pastDays
                        // recomputed as the days from that run day to today, rounded up. For
                        // example, a run day three days ago gives 3.
                        s = historyTime.Subtract(lastCheckTime);
                        if (s.TotalDays > 1)
                        {
                            days = System.DateTime.Today.Subtract(historyTime).TotalDays;
                            _pastDays = (int)Math.Ceiling(days);
                        }
                    }

                    // For example, a run day nine days ago would give 9, which is cut to 5 here.
                    if (_pastDays > MAX_CHECK_DAYS)
                    {
                        _pastDays = MAX_CHECK_DAYS;
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Set by the worker methods while a pass runs; the Run methods test these flags so they do
        /// not start a second pass.
        /// </summary>
        private bool _isProcessingToday = false;
        private bool _isProcessingOther = false;
        /// <summary>
        /// Number of trades requested per page from the incremental list.
        /// </summary>
        private int _pageSize = 80;
        /// <summary>
        /// How many days back the backward pass reaches; 0 or less makes CheckOrdersPast return at
        /// once.
        /// </summary>
        private int _pastDays = 5;

        #endregion

        #region Public Properties

        public LoginInfo LoginInfo { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Starts CheckOrdersToday on a background thread unless a today pass is flagged as
        /// running. The flag is only set once the new thread enters CheckOrdersToday.
        /// </summary>
        public void RunCheckOrdersToday()
        {
            if (_isProcessingToday)
            {
                return;
            }

            ThreadStart threadStart = new ThreadStart(CheckOrdersToday);
            Thread thread = new Thread(threadStart);
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Same as RunCheckOrdersToday, but for the backward pass.
        /// </summary>
        public void RunCheckOrdersPast()
        {
            if (_isProcessingOther)
            {
                return;
            }

            ThreadStart threadStart = new ThreadStart(CheckOrdersPast);
            Thread thread = new Thread(threadStart);
            thread.IsBackground = true;
            thread.Start();
        }

        private void CheckOrdersToday()
        {
            _isProcessingToday = true;

            try
            {
                // Each window is followed by the next one, so the pass keeps running until an
                // exception ends it.
                while (true)
                {
                    // The resume point is the end of the last checked window. It defaults to
                    // today's midnight, and a value from an earlier day is reset to midnight, so
                    // this pass only covers today.
                    string time = IniAccess.GetString(_configFile, "Check_Order", "TodayTime", System.DateTime.Today.ToString("yyyy-MM-dd HH:mm:ss"));
                    DateTime startTime = DateTime.Parse(time);
                    if (startTime.Date != DateTime.Today)
                    {
                        startTime = DateTime.Today;
                    }

                    DateTime lastCheckTime = startTime;
                    DateTime endTime;
                    // Windows are at most one hour long. When catching up (resume at 09:00, clock
                    // at 11:30), the window is 09:00 to 10:00. When near the present (resume at
                    // 09:00, clock at 09:05), it first waits ten minutes and then checks 09:00 up
                    // to the current time, so live polling runs about every ten minutes.
                    if (lastCheckTime.AddHours(1) > DateTime.Now)
                    {
                        if (lastCheckTime.AddMinutes(10) > DateTime.Now)
                        {
                            Thread.Sleep(600000);
                        }
                        endTime = DateTime.Now;
                    }
                    else
                    {
                        endTime = lastCheckTime.AddHours(1);
                    }

                    CheckOrders(lastCheckTime, endTime, 1);

                    // Written only after CheckOrders returns, so a window that threw is retried
                    // from the same start when a pass is started again.
                    IniAccess.WriteString(_configFile, "Check_Order", "TodayTime", endTime.ToString("yyyy-MM-dd HH:mm:ss"));

                    Thread.Sleep(5000);
                }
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

        /// <summary>
        /// Checks one three-hour window, saves the new resume point, waits two minutes and calls
        /// itself for the next earlier window. Each window adds one call level until the stop test
        /// below or an exception ends the chain.
        /// </summary>
        private void CheckOrdersPast()
        {
            if (_pastDays <= 0)
            {
                return;
            }

            _isProcessingOther = true;

            // When the key is missing, the default carries today's date and today's midnight. That
            // takes the same-day branch, giving a first window from 21:00 yesterday to midnight.
            string time = IniAccess.GetString(_configFile, "Check_Order", "PastTime", System.DateTime.Today.ToString("yyyyMMdd_yyyy-MM-dd HH:mm:ss"));   //yyyyMMdd_yyyy-MM-dd HH:mm:ss  yyyyMMdd_TradeEndTimePoint
            string[] split = time.Split('_');

            string queryDate = split[0];

            DateTime date;
            DateTime startTime;
            DateTime endTime;
            if (queryDate != DateTime.Today.ToString("yyyyMMdd")) //新的一天，则重新从前一天的大约最后时间点开始查询
            {
                date = DateTime.Today.AddSeconds(-1.0);
            }
            else                                                  //保存上次查询历史的最后时间点
            {
                date = DateTime.Parse(split[1]);
            }

            endTime = date;
            startTime = endTime.AddHours(-3);  //暂定为3小时(3*60)

            // Stops once the window end is _pastDays or more days before today's midnight. With
            // _pastDays 2, ends step back from 23:59:59 yesterday by three hours and the pass
            // stops at the seventeenth, so 16 windows cover the two previous days.
            DateTime checkTime = endTime.AddDays(_pastDays);
            if (checkTime <= DateTime.Today)
            {
                _isProcessingOther = false;
                return;
            }

            try
            {
                CheckOrders(startTime, endTime, 1);

                // Today's date plus this window's start is saved, so this start becomes the next
                // window's end, both in the recursive call and after a restart on the same day.
                IniAccess.WriteString(_configFile, "Check_Order", "PastTime", String.Format("{0}_{1}", DateTime.Today.ToString("yyyyMMdd"), startTime.ToString("yyyy-MM-dd HH:mm:ss")));

                Thread.Sleep(120000);
                CheckOrdersPast();  //递归调用，查询下一次的订单;    
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
            }
            finally
            {
                _isProcessingOther = false;
            }
        }

        /// <summary>
        /// Fetches one page of trades whose modified time lies between startTime and endTime and
        /// checks each trade. While the response reports more pages, it recurses with the next page
        /// number, adding one call level per page.
        /// </summary>
        private void CheckOrders(DateTime startTime, DateTime endTime, long pageNo)
        {
            TradesSoldIncrementGetRequest request = new TradesSoldIncrementGetRequest();
            request.Fields = "tid, receiver_name";
            request.PageSize = _pageSize;
            request.PageNo = pageNo;

            request.StartModified = startTime;
            request.EndModified = endTime;

            // No trade type or status filter is set on the request.
            request.Type = null;
            request.Status = null;
            // Paging below relies on the HasNext flag of the response.
            request.UseHasNext = true;
            
            // TBApi.IsUseRDS picks which client sends the call; both calls use the shop's session
            // key.
            TradesSoldIncrementGetResponse response = TBApi.IsUseRDS ? TBApi.RDSXmlClient.Execute(request, LoginInfo.SessionKey) : TBApi.TopXmlClient.Execute(request, LoginInfo.SessionKey);
            // An error response is raised as an exception, so the caller does not record the
            // window as checked.
            if (response.IsError)
            {
                throw new Exception("CheckOrders.TradesSoldIncrementGetRequest:" + String.Format("{0} {1} {2} {3}", response.ErrCode, response.ErrMsg, response.SubErrCode, response.SubErrMsg));
            }
            else
            {
                List<Trade> trades = response.Trades;
                if (trades != null)
                {
                    foreach (Trade trade in trades)
                    {
                        CheckOrderStatus(trade);
                        // Short pauses pace the per-trade detail calls and the page requests.
                        Thread.Sleep(100);
                    }
                }

                if (response.HasNext)
                {
                    Thread.Sleep(1000);
                    CheckOrders(startTime, endTime, pageNo + 1);
                }
            }
        }

        /// <summary>
        /// Reconciles one trade. It reloads the full details, then either deletes a closed stored
        /// trade or applies item deletions, refund states, and status, time and receiver fields.
        /// Fetch failures are logged and return without throwing, so one bad trade does not abort
        /// the window in CheckOrders.
        /// </summary>
        public void CheckOrderStatus(Trade trade)
        {
            try
            {
                TradeFullinfoGetRequest request = new TradeFullinfoGetRequest();
                request.Fields = "tid, status, created, type,pay_time,end_time,modified,consign_time,receiver_name, receiver_state, receiver_city, receiver_district, receiver_address, receiver_zip, receiver_mobile, receiver_phone, orders";
                request.Tid = trade.Tid;
                TradeFullinfoGetResponse response = TBApi.IsUseRDS ? TBApi.RDSXmlClient.Execute(request, LoginInfo.SessionKey) : TBApi.TopXmlClient.Execute(request, LoginInfo.SessionKey);
                if (response != null)
                {
                    if (response.IsError)
                    {
                        Logger.Error("CheckOrderStatus.TradeFullinfoGetRequest:" + String.Format("{0} {1} {2} {3}", response.ErrCode, response.ErrMsg, response.SubErrCode, response.SubErrMsg));
                        return;
                    }
                    else
                    {
                        // The slim trade from the incremental list (tid and receiver name) is
                        // replaced by the full record used below.
                        trade = response.Trade;
                    }
                }
                else
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("CheckOrderStatus.TradeFullinfoGetRequest:" + ex.ToString());
                return;
            }

            TradeInfo tradeInfo = null;
            TBApi.StatusApiToCsv(trade);

            string tradeNo = trade.Tid.ToString();
            bool setRefundStatus = false;
 
            // Stored trades are looked up by the shop's type and identifier plus the trade id as
            // text.
            tradeInfo = _trade.GetByTradeNo(LoginInfo.ShopType, LoginInfo.ShopIdent, tradeNo);
            if (tradeInfo == null)
            {
                DateTime t;
                // Untracked trades are only counted. A trade awaiting shipment that was created
                // after the shop's last download raises NewTradeCount and the main form's notice.
                // Nothing is stored for it.
                if (trade.Status == "WAIT_SELLER_SEND_GOODS" && DateTime.TryParse(trade.Created, out t) && t > LoginInfo.LastDownloadTrade)
                {
                    LoginInfo.NewTradeCount += 1;

                    if (FrmMain.Instance != null)
                    {
                        FrmMain.Instance.ShowNotifyInfo();
                    }
                }
                return;
            }

            // An empty modified time maps to DateTime.MinValue, which no stored LastUpdateTime is
            // earlier than, so such a trade is left unchanged.
            DateTime modifiedTime = String.IsNullOrEmpty(trade.Modified) ? DateTime.MinValue : DateTime.Parse(trade.Modified);
            if (tradeInfo.LastUpdateTime < modifiedTime)
            {
                // A closed trade gets a CloseOrder log entry with the print-mark names, and the
                // stored trade is deleted. The in-memory copy, with the closed state, is then
                // passed to the main form without being saved again.
                if (trade.Status == "TRADE_CLOSED" || trade.Status == "TRADE_CLOSED_BY_TAOBAO")
                {
                    string checkDesc = String.Format("订单 {0}，订单状态 交易关闭，打印快递单状态 {1}，打印发货单状态 {2}，本订单已删除。", tradeNo, _printMarksHelper.GetName(tradeInfo.DlyBillStatus), _printMarksHelper.GetName(tradeInfo.ShipBillStatus));
                    CheckLogInfo logInfo = new CheckLogInfo();
                    logInfo.CheckDesc = checkDesc;
                    logInfo.CheckTime = DateTime.Now;
                    logInfo.CheckType = (int)CheckType.CloseOrder;
                    logInfo.DlyBillStatus = tradeInfo.DlyBillStatus;
                    logInfo.ShipBillStatus = tradeInfo.ShipBillStatus;
                    logInfo.IsRead = false;
                    logInfo.OrderNo = "";
                    logInfo.ShopIdent = LoginInfo.ShopIdent;
                    logInfo.ShopType = LoginInfo.ShopType;
                    logInfo.TradeNo = tradeNo;

                    _checkLog.Add(logInfo);

                    _trade.Delete(tradeInfo.TradeId);

                    tradeInfo.State = trade.Status;
                    tradeInfo.StateDesc = TBApi.StatusApiToCsv(trade);

                    if (FrmMain.Instance != null)
                    {
                        FrmMain.Instance.RefreshTradeByCheck(tradeInfo, false);
                        FrmMain.Instance.StartDropFlicker();
                    }
                    return;
                }

                // Only item orders already stored for this trade are touched; items in the
                // response with no stored order are skipped.
                foreach (Top.Api.Domain.Order item in trade.Orders)
                {
                    string itemOrder = item.Oid.ToString();
                    string TradeStatus = TBApi.StatusApiToCsv(trade, item);
                    string itemName = item.Title ?? "";
                    string skuProp = item.SkuPropertiesName ?? "";
                    OrderInfo orderInfo = _order.GetBy(tradeInfo.TradeId, itemOrder);
                    if (orderInfo != null)
                    {
                        // A completed refund, or an item that is itself closed, is logged and its
                        // stored order deleted.
                        if (item.RefundStatus == "SUCCESS" || item.Status == "TRADE_CLOSED" || item.Status == "TRADE_CLOSED_BY_TAOBAO")
                        {
                            string checkDesc = String.Format("订单 {0}，商品 {1} 属性 {2} {3}，打印快递单状态 {4}，打印发货单状态 {5}，本条目已删除。",
                                tradeNo, itemName, skuProp, TradeStatus, _printMarksHelper.GetName(tradeInfo.DlyBillStatus), _printMarksHelper.GetName(tradeInfo.ShipBillStatus));
                            CheckLogInfo logInfo = new CheckLogInfo();
                            logInfo.CheckDesc = checkDesc;
                            logInfo.CheckTime = DateTime.Now;
                            logInfo.CheckType = (int)CheckType.CloseOrder;                      
                            logInfo.DlyBillStatus = tradeInfo.DlyBillStatus;
                            logInfo.ShipBillStatus = tradeInfo.ShipBillStatus;                        
                            logInfo.IsRead = false;
                            logInfo.OrderNo = itemOrder;
                            logInfo.ShopIdent = LoginInfo.ShopIdent;
                            logInfo.ShopType = LoginInfo.ShopType;
                            logInfo.TradeNo = tradeNo;

                            _checkLog.Add(logInfo);

                            _order.Delete(orderInfo.OrderId);

                            if (FrmMain.Instance != null)
                            {
                                FrmMain.Instance.StartDropFlicker();
                            }
                        }
                        else if (item.RefundStatus == "WAIT_SELLER_AGREE" || item.RefundStatus == "WAIT_BUYER_RETURN_GOODS" || item.RefundStatus == "WAIT_SELLER_CONFIRM_GOODS")
                        {
                            setRefundStatus = true;
                            if (orderInfo.RefundState != item.RefundStatus)
                            {
                                if (String.IsNullOrEmpty(orderInfo.RefundState))
                                {
                                    string checkDesc = String.Format("订单 {0}，商品 {1} 属性 {2} 退款中，打印快递单状态 {3}，打印发货单状态 {4}。",
                                        tradeNo, orderInfo == null ? "" : orderInfo.ItemName, orderInfo == null ? "" : orderInfo.StockAttr, _printMarksHelper.GetName(tradeInfo.DlyBillStatus), _printMarksHelper.GetName(tradeInfo.ShipBillStatus));
                                    CheckLogInfo logInfo = new CheckLogInfo();
                                    logInfo.CheckDesc = checkDesc;
                                    logInfo.CheckTime = DateTime.Now;
                                    logInfo.CheckType = (int)CheckLogType.Refunding;
                                    logInfo.DlyBillStatus = tradeInfo.DlyBillStatus;
                                    logInfo.ShipBillStatus = tradeInfo.ShipBillStatus;
                                    logInfo.IsRead = false;
                                    logInfo.OrderNo = itemOrder;
                                    logInfo.TradeNo = tradeNo;
                                    logInfo.ShopIdent = LoginInfo.ShopIdent;
                                    logInfo.ShopType = LoginInfo.ShopType;

                                    _checkLog.Add(logInfo);
                                }

                                orderInfo.RefundState = item.RefundStatus;
                                orderInfo.RefundStateDesc = "退款中";

                                _order.Update(orderInfo);
                            }
                        }
                        else if (orderInfo.RefundState != item.RefundStatus)
                        {
                            orderInfo.RefundState = item.RefundStatus;
                            orderInfo.RefundStateDesc = "";

                            _order.Update(orderInfo);
                        }
                    }
                }

                string oldState = tradeInfo.State;
                tradeInfo.State = trade.Status;
                tradeInfo.StateDesc = TBApi.StatusApiToCsv(trade);
                // Empty time strings are stored as DateTime.MaxValue.
                tradeInfo.PayTime = String.IsNullOrEmpty(trade.PayTime) ? DateTime.MaxValue : DateTime.Parse(trade.PayTime);
                tradeInfo.EndTime = String.IsNullOrEmpty(trade.EndTime) ? DateTime.MaxValue : DateTime.Parse(trade.EndTime);
                tradeInfo.ConsignTime = String.IsNullOrEmpty(trade.ConsignTime) ? DateTime.MaxValue : DateTime.Parse(trade.ConsignTime);            
                tradeInfo.ReceiverName = trade.ReceiverName;
                tradeInfo.ReceiverPhone = trade.ReceiverPhone;
                tradeInfo.ReceiverMobile = trade.ReceiverMobile;
                tradeInfo.ReceiverZip = trade.ReceiverZip;
                tradeInfo.ReceiverState = trade.ReceiverState;
                tradeInfo.ReceiverCity = trade.ReceiverCity;
                tradeInfo.ReceiverDistrict = trade.ReceiverDistrict;
                tradeInfo.ReceiverAddress = trade.ReceiverAddress;

                // At this point the form is refreshed only when the trade status changed.
                if (oldState != trade.Status && FrmMain.Instance != null)
                {
                    FrmMain.Instance.RefreshTradeByCheck(tradeInfo, false);
                }

                // The trade refund flag is 1 while any item has a refund in progress; when none
                // has, it is cleared back to 0.
                if (setRefundStatus)
                {
                    // Only the change from 0 to refunding refreshes the form and starts the refund
                    // flicker. A trade already flagged is just saved again.
                    if (tradeInfo.RefundStatus == 0)
                    {
                        tradeInfo.RefundStatus = (int)RefundStatus.REFUNDING;

                        if (FrmMain.Instance != null)
                        {
                            FrmMain.Instance.RefreshTradeByCheck(tradeInfo, true);
                            FrmMain.Instance.StartRefundingFlicker();
                        }
                    }
                }
                else
                {
                    if (tradeInfo.RefundStatus == (int)RefundStatus.REFUNDING)
                    {
                        tradeInfo.RefundStatus = 0;
                    }
                }

                _trade.Update(tradeInfo);

                // Paces consecutive trade updates.
                Thread.Sleep(150);
            }
        }

        private static readonly log4net.ILog Logger =
           log4net.LogManager.GetLogger
           (MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// These data-access and helper objects are static, so all instances and their worker
        /// threads share them.
        /// </summary>
        private static Garroren.BLL.Trade _trade = new Garroren.BLL.Trade();
        private static Garroren.BLL.Order _order = new Garroren.BLL.Order();
        private static Garroren.BLL.CheckLog _checkLog = new Garroren.BLL.CheckLog();
        private static PrintMarksHelper _printMarksHelper = new PrintMarksHelper();

        #endregion

        #region Static Methods

        /// <summary>
        /// Requests the wide field set for one trade id. An exception is logged and yields null,
        /// while an error response is returned as it is, so callers must test IsError.
        /// </summary>
        public static TradeFullinfoGetResponse GetTradeFullInfoResponse(LoginInfo loginInfo, long tid)
        {
            try
            {
                TradeFullinfoGetRequest request;
                TradeFullinfoGetResponse response;
                request = new TradeFullinfoGetRequest();
                request.Fields =
                    "seller_nick, buyer_nick, title, type, created, sid, tid, seller_rate,buyer_flag, buyer_rate, status, payment, discount_fee, adjust_fee, post_fee, total_fee, pay_time, end_time, modified, consign_time, buyer_obtain_point_fee, point_fee, real_point_fee, received_payment, commission_fee, buyer_memo, seller_memo, alipay_no, buyer_message, pic_path, iid, num, price, buyer_alipay_no, receiver_name, receiver_state, receiver_city, receiver_district, receiver_address, receiver_zip, receiver_mobile, receiver_phone, buyer_email,seller_flag, seller_alipay_no, seller_mobile, seller_phone, seller_name, seller_email, available_confirm_fee, has_post_fee, timeout_action_time, snapshot_url, cod_fee, cod_status, shipping_type, trade_memo, is_3D, orders, promotion, promotion_details";
                request.Tid = tid;

                response = TBApi.IsUseRDS ? TBApi.RDSXmlClient.Execute(request, loginInfo.SessionKey) : TBApi.TopXmlClient.Execute(request, loginInfo.SessionKey);
                return response;
            }
            catch (Exception ex)
            {
                Logger.Error("GetTradeFullInfoResponse:" + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// An order number that does not parse as a long yields null without any request.
        /// </summary>
        public static TradeFullinfoGetResponse GetTradeFullInfoResponse(LoginInfo loginInfo, string orderNo)
        {
            long tid;
            if (long.TryParse(orderNo, out tid))
            {
                return GetTradeFullInfoResponse(loginInfo, tid);
            }
            return null;
        }

        /// <summary>
        /// Returns the trade only for a successful response. Empty input, a failed call or an error
        /// response all give null.
        /// </summary>
        public static Trade GetTradeFullInfo(LoginInfo loginInfo, string orderNo)
        {
            if (String.IsNullOrEmpty(orderNo))
            {
                return null;
            }

            TradeFullinfoGetResponse response = GetTradeFullInfoResponse(loginInfo, orderNo);
            if ((response != null) && (!response.IsError))
            {
                return response.Trade;
            }
            return null;
        }

        #endregion
    }
}
