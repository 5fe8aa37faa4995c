/*
 * Polls the PaiPai refund list for the logged-in shop on a background thread and reconciles it
 * with the locally stored trades and orders. RunCheckRefunding starts CheckRefundingToday, which
 * sets a busy flag and calls DownLoadOrders for page 1. DownLoadOrders then recurses page by page
 * and retries a page that fails. For each returned deal that has a local trade, the first refund
 * entry of each item decides whether the order row is updated, deleted or left alone, a check log
 * is written and the main form is refreshed. After the items, the trade's own refund status moves
 * between no-refund and part-refunding.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using log4net;
using PaiPaiSdk;
using PaiPaiSdk.Domain;
using PaiPaiSdk.Request;
using PaiPaiSdk.Response;
using Garroren.BLL;
using Garroren.Model;
using LorbeTix.Data;
using LorbeTix.Provider;

namespace LorbeTix.Biz
{
    class PPRefundingCheckApi
    {
        /// <summary>
        /// Total attempts per page, counting the first. tryTimes starts at 1, so a page is
        /// requested at most three times.
        /// </summary>
        private const int MAX_TRY_TIMES = 3;

        public LoginInfo LoginInfo { get; set; }
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The data-access helpers are static, so every instance of this class, whichever shop it
        /// serves, shares the same objects.
        /// </summary>
        private static Trade _trade = new Trade();
        private static Order _order = new Order();
        private static CheckLog _checkLog = new CheckLog();
        private static PrintMarksHelper _printMarksHelper = new PrintMarksHelper();

        private string _configFile;
        /// <summary>
        /// Stays set while a background run is in progress. RunCheckRefunding checks it, so a
        /// second call during a run returns without starting another thread.
        /// </summary>
        private bool _isProcessingToday = false;
        /// <summary>
        /// This size is sent to the API and is also used in the paging stop test after each page.
        /// </summary>
        int _pageSize = 30;

        public PPRefundingCheckApi(LoginInfo loginInfo)
        {
            this.LoginInfo = loginInfo;
            _configFile = Path.Combine(UserService.GetUserDataDir(LoginInfo), "setting.ini");
        }

        public void RunCheckRefunding()
        {
            if (_isProcessingToday) { return; }

            ThreadStart job = new ThreadStart(CheckRefundingToday);
            Thread th = new Thread(job);
            // A background thread does not keep the process alive, so a run that is still going
            // ends when the application exits.
            th.IsBackground = true;
            th.Start();
        }

        private void CheckRefundingToday()
        {
            try
            {
                _isProcessingToday = true;
                DownLoadOrders(1);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
            }
            finally
            {
                // The flag is cleared in finally, so an exception thrown out of DownLoadOrders
                // does not leave it set and block every later run.
                _isProcessingToday = false;
            }
        }

        /// <summary>
        /// Requests one page of refund info, processes it, then recurses for the next page.
        /// tryTimes counts attempts at the same page and goes back to its default of 1 when moving
        /// on to the next page.
        /// </summary>
        private void DownLoadOrders(int pageNo, int tryTimes = 1)
        {
            try
            {
                PaiPaiLicence licence = LoginInfo.PaiPaiLicence;
                ITopClient client = new PaiPaiClient("PAIPAI_APP_OID", "PAIPAI_APP_KEY", licence.UIN, licence.TOKEN);

                DealRefundInfoListGetRequest request = new DealRefundInfoListGetRequest();
                request.PageSize = _pageSize;
                request.PageIndex = pageNo;
                request.UserUin = licence.UIN;
                request.UserRole = 0;

                DealRefundInfoListGetResponse response = client.Execute<DealRefundInfoListGetResponse>(request);

                // A successful page is processed and may lead on to the next page. An error
                // response is logged and the same page is retried.
                if (!response.IsError)
                {
                    List<Deal> deals = response.RefundInfoList;

                    foreach(Deal deal in deals)
                    {
                        string tradeNo = deal.DealCode;
                        // Deals whose trade is not in the local store for this shop type and ident
                        // are skipped entirely.
                        TradeInfo trade = _trade.GetByTradeNo(this.LoginInfo.ShopType, this.LoginInfo.ShopIdent,tradeNo);
                        if (trade != null)
                        {
                            // Becomes true when any item of this deal is in one of the in-progress
                            // refund states. It drives the trade-level status change after the
                            // item loop.
                            bool hasRefunding = false;

                            List<DealItem> items = deal.DealItemList;
                            foreach (DealItem dealItem in items)
                            {
                                // Items without refund entries are skipped, and only the first
                                // entry of each item's list is examined.
                                if (dealItem.RefundInfoList.Count > 0)
                                {
                                    RefundInfo refundInfo = dealItem.RefundInfoList[0];

                                    // In-progress refund states: the order row takes the new
                                    // state, a Refunding check log is written, and the main form
                                    // is told to refresh and flash.
                                    if (refundInfo.RefundState == "DS_REFUND_START"
                                        || refundInfo.RefundState == "DS_REFUND_WAIT_BUYER_DELIVERY"
                                        || refundInfo.RefundState == "DS_REFUND_WAIT_MODIFY_AFTER_SHIP"
                                        || refundInfo.RefundState == "DS_REFUND_WAIT_MODIFY"
                                        || refundInfo.RefundState == "DS_REFUND_WAIT_SELLER_RECEIVE"
                                        || refundInfo.RefundState == "DS_REFUND_WAIT_SELLER_AGREE"
                                        || refundInfo.RefundState == "DS_REFUND_ALL_WAIT_SELLER_AGREE")
                                    {
                                        hasRefunding = true;
                                        // The lookup may return null. The order row is then not
                                        // updated, but the log is still written, with an empty
                                        // item name and attribute in its text.
                                        OrderInfo oi = _order.GetBy(trade.TradeId, dealItem.DealSubCode);
                                        if (oi != null)
                                        {
                                            oi.RefundState = refundInfo.RefundState;
                                            oi.RefundStateDesc = refundInfo.RefundStateDesc;
                                            _order.Update(oi);
                                        }

                                        string desc = string.Format("订单 {0}，商品 {1} 属性 {2} 退款中，打印快递单状态 {3}，打印发货单状态 {4}。",
                                                            tradeNo, oi == null ? "" : oi.ItemName, oi == null ? "" : oi.StockAttr, _printMarksHelper.GetName(trade.DlyBillStatus),
                                                            _printMarksHelper.GetName(trade.ShipBillStatus));
                                        CheckLogInfo log = new CheckLogInfo();
                                        log.CheckDesc = desc;
                                        log.CheckTime = DateTime.Now;
                                        log.CheckType = (int)CheckLogType.Refunding;
                                        log.DlyBillStatus = trade.DlyBillStatus;
                                        log.ShipBillStatus = trade.ShipBillStatus;
                                        log.IsRead = false;
                                        log.OrderNo = dealItem.DealSubCode;
                                        log.TradeNo = deal.DealCode;
                                        log.ShopIdent = this.LoginInfo.ShopIdent;
                                        log.ShopType = this.LoginInfo.ShopType;

                                        _checkLog.Add(log);

                                        // The UI is notified only when the main form instance
                                        // exists. The true argument marks this as a refunding
                                        // refresh, unlike the false passed for finished refunds.
                                        if (FrmMain.Instance != null)
                                        {
                                            FrmMain.Instance.RefreshTradeByCheck(trade, true);
                                            FrmMain.Instance.StartRefundingFlicker();
                                        }
                                    }
                                    else if (refundInfo.RefundState == "DS_REFUND_ALL_OK"
                                        || refundInfo.RefundState == "DS_CLOSED")
                                    {
                                        // Finished or closed refund: the order row is read before
                                        // it is deleted, so its item name and attribute can still
                                        // go into the log text.
                                        OrderInfo oi = _order.GetBy(trade.TradeId, dealItem.DealSubCode);
                                        if (oi != null)
                                        {
                                            _order.DeleteBy(trade.TradeId, dealItem.DealSubCode);
                                        }

                                        string desc = string.Format("订单 {0}，商品 {1} 属性 {2} 全额退款协议达成，打印快递单状态 {3}，打印发货单状态 {4}。",
                                                            tradeNo, oi == null ? "" : oi.ItemName, oi == null ? "" : oi.StockAttr, _printMarksHelper.GetName(trade.DlyBillStatus),
                                                            _printMarksHelper.GetName(trade.ShipBillStatus));
                                        CheckLogInfo log = new CheckLogInfo();
                                        log.CheckDesc = desc;
                                        log.CheckTime = DateTime.Now;
                                        // The AllOK log type is used for both the finished state
                                        // and the closed state.
                                        log.CheckType = (int)CheckLogType.AllOK;
                                        log.DlyBillStatus = trade.DlyBillStatus;
                                        log.ShipBillStatus = trade.ShipBillStatus;
                                        log.IsRead = false;
                                        log.OrderNo = dealItem.DealSubCode;
                                        log.TradeNo = deal.DealCode;
                                        log.ShopIdent = this.LoginInfo.ShopIdent;
                                        log.ShopType = this.LoginInfo.ShopType;

                                        _checkLog.Add(log);

                                        if (FrmMain.Instance != null)
                                        {
                                            FrmMain.Instance.RefreshTradeByCheck(trade, false);
                                            FrmMain.Instance.StartDropFlicker();
                                        }
                                    }
                                    else
                                    {
                                        // Any other state is only copied onto the order row, and
                                        // only when it differs from the stored state. No log is
                                        // written and the UI is not notified.
                                        OrderInfo oi = _order.GetBy(trade.TradeId, dealItem.DealSubCode);
                                        if (oi != null && oi.RefundState != refundInfo.RefundState)
                                        {
                                            oi.RefundState = refundInfo.RefundState;
                                            oi.RefundStateDesc = refundInfo.RefundStateDesc;
                                            _order.Update(oi);
                                        }
                                    }

                                }
                            }

                            // The trade-level status moves only between NoRefund and
                            // Part_Refunding, and a trade in any other refund status is left
                            // unchanged here. Example: one item in DS_REFUND_START on a NoRefund
                            // trade sets Part_Refunding, and a later run with no item in progress
                            // sets it back.
                            if (hasRefunding)
                            {
                                if (trade.RefundStatus == (int)RefundOrderStatus.NoRefund)
                                {
                                    trade.RefundStatus = (int)RefundOrderStatus.Part_Refunding;
                                    _trade.Update(trade);
                                }
                            }
                            else
                            {
                                if (trade.RefundStatus == (int)RefundOrderStatus.Part_Refunding)
                                {
                                    trade.RefundStatus = (int)RefundOrderStatus.NoRefund;
                                    _trade.Update(trade);
                                }
                            }
                        }
                    }

                    // Paging stops once the pages read cover CountTotal. Example: with 30 per page
                    // and CountTotal 65, page 1 (30 < 65) and page 2 (60 < 65) continue, and page
                    // 3 (90) stops.
                    if (pageNo * request.PageSize < response.CountTotal)
                    {
                        // Called without tryTimes, so the next page gets its own three attempts.
                        DownLoadOrders(pageNo + 1);
                    }
                }
                else
                {
                    Logger.Error(string.Format("Refund list request returned an error on page {0}, try {1}: {2}", pageNo, tryTimes, response.Body));
                    // Retries the same page at once, with no delay. After the third failed attempt
                    // the page is dropped, and later pages are not requested.
                    if (tryTimes < MAX_TRY_TIMES)
                    {
                        DownLoadOrders(pageNo, tryTimes + 1);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown while handling an item, re-runs the whole
                // page, so items already handled on that page are processed and logged again.
                Logger.Error(ex.ToString());
                if (tryTimes < MAX_TRY_TIMES)
                {
                    DownLoadOrders(pageNo, tryTimes + 1);
                }
            }
        }
    }
}
