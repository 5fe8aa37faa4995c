/*
 * Polls the PaiPai deal list for one logged-in shop on background threads and reconciles each deal
 * with the locally stored trades and orders. One loop walks forward through today in short
 * windows, saved as Check_Order/TodayTime. The other walks backward in two-hour windows, saved as
 * Check_Order/PastTime, and stops seven days back. Both page through deals by update time and pass
 * each deal to CheckOrderStatus. That method deletes closed trades or items, tracks refunds,
 * writes check log entries and notifies the main form. The data-access objects are static and
 * shared, while the flags and settings path belong to each instance.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Garroren.Model;
using PaiPaiSdk;
using PaiPaiSdk.Request;
using PaiPaiSdk.Response;
using PaiPaiSdk.Domain;
using System.Threading;
using LorbeTix.Data;
using Garroren.Utility;

namespace LorbeTix.Biz
{
    class PPTradeReptileApi
    {
        private static readonly ILog Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Static data-access objects shared by every instance and every thread of this class.
        /// </summary>
        private static Garroren.BLL.Trade _trade = new Garroren.BLL.Trade();
        private static Garroren.BLL.Order _order = new Garroren.BLL.Order();
        private static Garroren.BLL.CheckLog _checkLog = new Garroren.BLL.CheckLog();

        private static PrintMarksHelper _printMarksHelper = new PrintMarksHelper();

        /// <summary>
        /// The per-user setting.ini under the user data directory; both loops store their progress
        /// here.
        /// </summary>
        private string _configFile;
        /// <summary>
        /// Busy flags for the two loops. Each loop sets its own flag once its thread runs and
        /// clears it when the loop stops.
        /// </summary>
        private bool _isProcessingToday;
        private bool _isProcessingOther;
        /// <summary>
        /// Deals per page; CheckOrders also uses it to decide whether another page remains.
        /// </summary>
        private int _pageSize = 40;

        public PPTradeReptileApi(LoginInfo loginInfo)
        {
            LoginInfo = loginInfo;
            _configFile = System.IO.Path.Combine(UserService.GetUserDataDir(LoginInfo), "setting.ini");
        }
        public LoginInfo LoginInfo { get; set; }

        public void RunCheckOrdersToday()
        {
            // Returns without starting anything while the today loop is flagged as running. The
            // worker is a background thread, so it does not keep the process alive at exit.
            if (_isProcessingToday) return;
            ThreadStart thread = new ThreadStart(CheckOrdersToday);
            new Thread(thread) { IsBackground = true }.Start();
        }

        public void RunCheckOrdersPast()
        {
            if (_isProcessingOther) return;
            ThreadStart thread = new ThreadStart(CheckOrdersPast);
            new Thread(thread) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Checks one window starting at the saved TodayTime, saves its end, then loops to the
        /// next window.
        /// </summary>
        private void CheckOrdersToday()
        {
            _isProcessingToday = true;
        // Each pass re-reads the saved position, so the INI value is the only record of progress;
        // it defaults to midnight today.
        nextWindow:
            string strTime = IniAccess.GetString(_configFile, "Check_Order", "TodayTime"
                , DateTime.Today.ToString("yyyy-MM-dd HH:mm:ss"));

            DateTime start = DateTime.Parse(strTime);
            // A saved time from another day, such as the last window of yesterday, is replaced by
            // midnight today, so this loop never reaches back before today.
            if (start.Date != DateTime.Today) start = DateTime.Today;

            DateTime end;
            // Windows are one hour while catching up and shrink to ten minutes near the present.
            // With start 09:00 and now 09:30, start plus one hour is later than now, so end
            // becomes 09:10. With start 07:00 and now 09:30, the window is 07:00 to 08:00.
            if (start.AddHours(1) > DateTime.Now)
            {
                end = start.AddMinutes(10);
            }
            else
            {
                end = start.AddHours(1);
            }

            // Waits in ten-minute steps until the whole window has passed: start 09:25 at 09:30
            // gives end 09:35, so the thread sleeps once and checks at about 09:40.
            while (end > DateTime.Now)
            {
                Thread.Sleep(600000);   // 睡10分钟
            }

            try
            {
                CheckOrders(start, end, 1);
                // The end is saved only after every page succeeded. On an exception the saved
                // start stays, so the next run repeats the same window.
                IniAccess.WriteString(_configFile, "Check_Order", "TodayTime"
                    , end.ToString("yyyy-MM-dd HH:mm:ss"));
                Thread.Sleep(5000);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                // An error ends the loop and clears the flag, so RunCheckOrdersToday can start it
                // again.
                _isProcessingToday = false;
                return;
            }
            goto nextWindow;
        }

        /// <summary>
        /// Fetches one page of deals updated in the window and recurses while more remain; an API
        /// error throws so the window is not recorded as done.
        /// </summary>
        private void CheckOrders(DateTime startTime, DateTime endTime, long pageNo)
        {
            // A new PaiPai client is built on each call from the login's licence UIN and token.
            PaiPaiLicence pptokenModel = LoginInfo.PaiPaiLicence;

            ITopClient topClient = new PaiPaiClient("YOUR_APP_OAUTH_ID", "YOUR_APP_OAUTH_KEY", pptokenModel.UIN, pptokenModel.TOKEN);
            DealListGetRequest dealListGetRequest = new DealListGetRequest();
            dealListGetRequest.PageSize = _pageSize;
            dealListGetRequest.PageIndex = (int)pageNo;
            dealListGetRequest.SellerUin = pptokenModel.UIN;
            dealListGetRequest.TimeType = "UPDATE";
            dealListGetRequest.TimeBegin = startTime;
            dealListGetRequest.TimeEnd = endTime;
            dealListGetRequest.HistoryDeal = 0;
            dealListGetRequest.DealState = "";
            //设置订单信息中是否返回商品信息的明细
            dealListGetRequest.ListItem = 1;// 是否获取订单的skuANDitem 0/1

            DealListGetResponse dealListGetResponse = topClient.Execute(dealListGetRequest);
            if (!dealListGetResponse.IsError)
            {
                List<PaiPaiSdk.Domain.Deal> dealList = dealListGetResponse.DealList;
                foreach (var deal in dealList)
                {
                    CheckOrderStatus(deal);
                    Thread.Sleep(100);
                }
                // Another page is requested while the pages fetched so far cover fewer deals than
                // CountTotal. With 95 deals, page 1 (40) and page 2 (80) recurse, and page 3 (120)
                // ends the walk.
                if (pageNo * dealListGetRequest.PageSize < dealListGetResponse.CountTotal)
                {
                    Thread.Sleep(1000);
                    CheckOrders(startTime, endTime, (pageNo + 1));
                }
            }
            else
            {
                // Both loops write their progress only after CheckOrders returns, so this throw
                // keeps the saved position unchanged, even though deals from earlier pages have
                // already been reconciled.
                throw new Exception(string.Format("API DealListGetRequest 调用出错，返回为：{0}", dealListGetResponse.Body));
            }
        }

        private void CheckOrdersPast()
        {
            _isProcessingOther = true;
            // The saved value is the check date as yyyyMMdd, an underscore, then the start of the
            // last window checked. By default it is today's date with midnight.
            string strTime = IniAccess.GetString(_configFile, "Check_Order", "PastTime"
                , DateTime.Today.ToString("yyyyMMdd_yyyy-MM-dd HH:mm:ss"));

            string[] strTimeArr = strTime.Split('_');
            string strDate = strTimeArr[0];
            DateTime end;
            // A value saved on another day is discarded, and the walk restarts one second before
            // today's midnight, so each day walks the past seven days again from the top.
            if (strDate != DateTime.Today.ToString("yyyyMMdd"))
            {
                end = DateTime.Today.AddSeconds(-1);
            }
            else
            {
                // Otherwise the last window's start becomes this window's end, so consecutive
                // windows meet without gaps. On a first run the default gives end at midnight
                // today, so the first window runs from 22:00 the previous day to midnight.
                end = DateTime.Parse(strTimeArr[1]);
            }
            DateTime start = end.AddHours(-2);
            // Clears the busy flag and stops once the walk is more than 7 days back.
            if (end <= DateTime.Now.AddDays(-7))
            {
                _isProcessingOther = false;
                return;
            }
            else
            {
                try
                {
                    CheckOrders(start, end, 1);
                    // The window start is saved only after a successful check, so an API error
                    // leaves the position for the next run.
                    IniAccess.WriteString(_configFile, "Check_Order", "PastTime"
                        , string.Format("{0}_{1}", DateTime.Today.ToString("yyyyMMdd"),
                        start.ToString("yyyy-MM-dd HH:mm:ss")));
                    // After a five-minute pause the method calls itself for the next window, so
                    // each window adds a stack frame until the seven-day bound returns. Every
                    // frame's finally clears the flag as the calls unwind.
                    Thread.Sleep(300000);
                    CheckOrdersPast();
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
        }

        /// <summary>
        /// Looks up the stored trade with the same deal code for this shop. An unknown deal can
        /// only raise the new-trade notice. A known deal is deleted when closed, otherwise its
        /// items are checked for closure and refunds, and it is saved only when its state or refund
        /// status changed.
        /// </summary>
        public void CheckOrderStatus(Deal trade)
        {
            TradeInfo existTrade = null;
            string state = trade.DealStateDesc;
            string tradeNo = trade.DealCode;
            Boolean isRefunding = false;

            existTrade = _trade.GetByTradeNo(LoginInfo.ShopType
                                            , LoginInfo.ShopIdent
                                            , tradeNo);
            if (existTrade == null)
            {
                // 检查是 网购 新单
                DateTime createTime;
                // A new deal counts only when it awaits seller delivery, its CreateTime parses and
                // that time is later than the last trade download; an unparsable time leaves it
                // uncounted.
                if (trade.DealState == "DS_WAIT_SELLER_DELIVERY"
                    && DateTime.TryParse(trade.CreateTime, out createTime)
                    && createTime > LoginInfo.LastDownloadTrade)
                {
                    LoginInfo.NewTradeCount++;
                    if (FrmMain.Instance != null)
                    {
                        FrmMain.Instance.ShowNotifyInfo();
                    }
                }
            }
            else
            {
                // 用户已关闭交易或是订单已取消 (DS_DEAL_CANCELLED|交易被取消)(DS_CLOSED|交易关闭 )
                if (trade.DealState == "DS_DEAL_CANCELLED" || trade.DealState == "DS_CLOSED")
                {
                    // For a closed deal, the check log keeps the print statuses as they were. The
                    // local trade is then deleted and the item checks below are skipped.
                    var desc = string.Format("订单 {0}，订单状态 交易关闭，打印快递单状态 {1}，打印发货单状态 {2}，本订单已删除。",
                               tradeNo,
                               _printMarksHelper.GetName(existTrade.DlyBillStatus),
                               _printMarksHelper.GetName(existTrade.ShipBillStatus));


                    CheckLogInfo log = new CheckLogInfo();
                    log.CheckDesc = desc;
                    log.CheckTime = DateTime.Now;
                    log.CheckType = (int)CheckType.CloseOrder;
                    log.DlyBillStatus = existTrade.DlyBillStatus;
                    log.ShipBillStatus = existTrade.ShipBillStatus;
                    log.IsRead = false;
                    log.OrderNo = "";
                    log.ShopIdent = LoginInfo.ShopIdent;
                    log.ShopType = LoginInfo.ShopType;
                    log.TradeNo = tradeNo;
                    _checkLog.Add(log);

                    _trade.Delete(existTrade.TradeId);
                    // The closed state is copied onto the in-memory trade after the delete, before
                    // that trade is passed to the main form's refresh.
                    existTrade.State = trade.DealState;
                    existTrade.StateDesc = trade.DealStateDesc;

                    if (FrmMain.Instance != null)
                    {
                        FrmMain.Instance.RefreshTradeByCheck(existTrade, false);
                        FrmMain.Instance.StartDropFlicker();
                    }
                    return;
                }

                // 检查订单 退款状态有无改变
                List<DealItem> orders = trade.DealItemListNew;
                // Items come from DealItemListNew, falling back to DealItemList when that list is
                // null or empty.
                if (orders == null || orders.Count == 0)
                {
                    orders = trade.DealItemList;
                }
                foreach (var orderTBItem in orders)
                {
                    var orderId = orderTBItem.DealSubCode;
                    var itemStatus = orderTBItem.ItemDealStateDesc;
                    var itemTitle = orderTBItem.ItemName ?? "";
                    var itemSpec = orderTBItem.StockAttr ?? "";

                    // Items are matched to stored orders by trade id and DealSubCode; an item with
                    // no stored order is ignored.
                    OrderInfo orderMy = _order.GetBy(existTrade.TradeId, orderId);
                    if (orderMy != null)
                    {
                        // 用户已关闭交易或是订单已取消 (DS_DEAL_CANCELLED|交易被取消)(DS_CLOSED|交易关闭 )
                        if (orderTBItem.RefundState == "STATE_FULL_REFUND_SUCCESS"
                            || orderTBItem.ItemDealState == "DS_DEAL_CANCELLED"
                            || orderTBItem.ItemDealState == "DS_CLOSED")
                        {
                            // A fully refunded, cancelled or closed item is logged and its order
                            // row deleted, while the trade itself stays.
                            var desc = string.Format("订单 {0}，商品 {1} 属性 {2} {3}，打印快递单状态 {4}，打印发货单状态 {5}，本条目已删除。",
                               tradeNo,
                               itemTitle, itemSpec, itemStatus,
                               _printMarksHelper.GetName(existTrade.DlyBillStatus),
                               _printMarksHelper.GetName(existTrade.ShipBillStatus));


                            CheckLogInfo log = new CheckLogInfo();
                            log.CheckDesc = desc;
                            log.CheckTime = DateTime.Now;
                            log.CheckType = (int)CheckType.CloseOrder;
                            log.DlyBillStatus = existTrade.DlyBillStatus;
                            log.ShipBillStatus = existTrade.ShipBillStatus;
                            log.IsRead = false;
                            log.OrderNo = orderId;
                            log.ShopIdent = LoginInfo.ShopIdent;
                            log.ShopType = LoginInfo.ShopType;
                            log.TradeNo = tradeNo;
                            _checkLog.Add(log);

                            _order.Delete(orderMy.OrderId);

                            if (FrmMain.Instance != null)
                            {
                                FrmMain.Instance.StartDropFlicker();
                            }
                        }
                        else if (
                            orderTBItem.RefundState == "DS_REFUND_START" ||
                            orderTBItem.RefundState == "DS_REFUND_WAIT_BUYER_DELIVERY" ||
                            orderTBItem.RefundState == "DS_REFUND_WAIT_MODIFY_AFTER_SHIP" ||
                            orderTBItem.RefundState == "DS_REFUND_WAIT_MODIFY" ||
                            orderTBItem.RefundState == "DS_REFUND_WAIT_SELLER_RECEIVE" ||
                            orderTBItem.RefundState == "DS_REFUND_WAIT_SELLER_AGREE" ||
                            orderTBItem.RefundState == "DS_REFUND_ALL_WAIT_SELLER_AGREE"
                            )
                        {
                            // Any item in one of these refund states marks the whole trade as
                            // refunding for the refund step at the end of the method.
                            isRefunding = true;
                            if (orderMy.RefundState != orderTBItem.RefundState)
                            {
                                // A log entry is written only on first detection, when the stored
                                // refund state is empty; moving between refund states updates the
                                // row without a new entry.
                                if (String.IsNullOrEmpty(orderMy.RefundState))
                                {
                                    var desc = string.Format("订单 {0}，商品 {1} 属性 {2} 退款中，打印快递单状态 {3}，打印发货单状态 {4}。",
                                           tradeNo,
                                           (orderMy == null ? "" : orderMy.ItemName),
                                           (orderMy == null ? "" : orderMy.StockAttr),
                                           _printMarksHelper.GetName(existTrade.DlyBillStatus),
                                           _printMarksHelper.GetName(existTrade.ShipBillStatus));


                                    CheckLogInfo log = new CheckLogInfo();
                                    log.CheckDesc = desc;
                                    log.CheckTime = DateTime.Now;
                                    log.CheckType = (int)CheckLogType.Refunding;
                                    log.DlyBillStatus = existTrade.DlyBillStatus;
                                    log.ShipBillStatus = existTrade.ShipBillStatus;
                                    log.IsRead = false;
                                    log.OrderNo = orderId;
                                    log.TradeNo = tradeNo;
                                    log.ShopIdent = LoginInfo.ShopIdent;
                                    log.ShopType = LoginInfo.ShopType;
                                    _checkLog.Add(log);
                                }
                                orderMy.RefundState = orderTBItem.RefundState;
                                orderMy.RefundStateDesc = "退款中";
                                _order.Update(orderMy);
                            }
                        }
                        else
                        {
                            // Items in none of the listed states just copy the remote refund state
                            // and clear the stored description.
                            if (orderMy.RefundState != orderTBItem.RefundState)
                            {
                                orderMy.RefundState = orderTBItem.RefundState;
                                orderMy.RefundStateDesc = "";
                                _order.Update(orderMy);
                            }
                        }
                    }
                }

                if (!String.IsNullOrEmpty(trade.PayTime))
                {
                    // PayTime and EndTime are copied but do not set isChanged, so they are stored
                    // only when a state or refund change below triggers the update.
                    existTrade.PayTime = DateTime.Parse(trade.PayTime);
                }

                if (!String.IsNullOrEmpty(trade.DealEndTime))
                {
                    existTrade.EndTime = Convert.ToDateTime(trade.DealEndTime);
                }

                Boolean isChanged = false;

                // A changed deal state refreshes the main form row without the refund flag and
                // marks the trade for saving.
                if (existTrade.State != trade.DealState)
                {
                    existTrade.State = trade.DealState;
                    existTrade.StateDesc = trade.DealStateDesc;

                    if (FrmMain.Instance != null)
                    {
                        FrmMain.Instance.RefreshTradeByCheck(existTrade, false);
                    }
                    isChanged = true;
                }

                if (isRefunding)
                {
                    // Only the step from NoRefund to Part_Refunding happens here; a trade in any
                    // other refund status keeps it.
                    if (existTrade.RefundStatus == (int)RefundOrderStatus.NoRefund)
                    {
                        existTrade.RefundStatus = (int)RefundOrderStatus.Part_Refunding;
                        isChanged = true;
                        if (FrmMain.Instance != null)
                        {
                            FrmMain.Instance.RefreshTradeByCheck(existTrade, true);
                            FrmMain.Instance.StartRefundingFlicker();
                        }
                    }
                }
                else if (existTrade.RefundStatus == (int)RefundOrderStatus.Part_Refunding)
                {
                    // With no refunding item left, only Part_Refunding is reset to NoRefund; other
                    // refund statuses are kept.
                    existTrade.RefundStatus = (int)RefundOrderStatus.NoRefund;
                    isChanged = true;
                }

                if (isChanged)
                {
                    // One update stores every change collected above.
                    _trade.Update(existTrade);
                }
            }
        }

        /// <summary>
        /// 获取整单详情 PaiPaiSdk.Request.DealDetailGetRequest
        /// </summary>
        /// <param name="shopInfo">店铺信息</param>
        /// <param name="tradeNo">订单ID</param>
        public static Deal GetTradeFullInfo(Garroren.Model.ShopInfo shopInfo, string tradeNo, Boolean isGetOrders)
        {
            PaiPaiLicence pptokenModel = shopInfo.PaiPaiLicence;

            ITopClient topClient = new PaiPaiClient("YOUR_APP_OAUTH_ID", "YOUR_APP_OAUTH_KEY", pptokenModel.UIN, pptokenModel.TOKEN);
            DealDetailGetRequest tradeFullInfoGetRequest = new DealDetailGetRequest();
            tradeFullInfoGetRequest.DealCode = tradeNo;
            // isGetOrders chooses whether item details are requested, sent as ListItem 1 or 0.
            tradeFullInfoGetRequest.ListItem = isGetOrders ? 1 : 0;
            tradeFullInfoGetRequest.SellerUin = pptokenModel.UIN;
            try
            {
                DealDetailGetResponse response = topClient.Execute(tradeFullInfoGetRequest);
                if (response.IsError)
                {
                    // API errors and exceptions are both logged and returned as null, so callers
                    // must handle a null deal.
                    Logger.Error(string.Format("API DealDetailGetRequest 调用出错，返回为：{0}", response.Body));
                    return null;
                }
                else
                {
                    return response.DealInfo;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("GetTradeFullInfo：{0}", ex.ToString()));
                return null;
            }
        }
    }
}
