/*
 * Downloads dealer purchase orders through the Top.Api client's FenxiaoDealerRequisitionorderGet
 * request and stores them as local trades and order lines. StartDownload starts two background
 * threads. One pages through the API for each order status and each date window of at most 29
 * days, appending results to _tradeList. The other takes orders off the front of that list one at
 * a time and writes each in a SQLite transaction. The threads share _tradeList under a lock, plus
 * _totalResults, _step and isAllDown, which the save thread uses for progress text and to decide
 * it has finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using LorbeTix.Data;

using Garroren.BLL;
using Garroren.Model;
using Garroren.Utility;

using LorbeTix.Helper;

namespace LorbeTix.Biz {
    /// <summary>
    /// One instance drives one download run; LoginInfo, StartCreated, EndCreated and StatusList are
    /// read by the run, so set them before calling StartDownload.
    /// </summary>
    class TBJXDownOrderApi {


        /// <summary>
        /// Hand-off queue between the threads: the download thread appends with AddRange and the
        /// save thread reads and removes index 0, both under a lock on this list.
        /// </summary>
        private List<Top.Api.Domain.DealerOrder> _tradeList = new List<Top.Api.Domain.DealerOrder>();
        /// <summary>
        /// Sum of TotalResults from every status and date window counted so far; it includes closed
        /// orders, which are counted but not stored. Used for progress text and the completion
        /// message.
        /// </summary>
        private long _totalResults;
        /// <summary>
        /// Page size for the data requests; also used to decide whether another page exists.
        /// </summary>
        private int _pageSize = 20;

        private Garroren.BLL.Trade _bllTrade = new Garroren.BLL.Trade();
        private Garroren.BLL.Order _bllOrder = new Garroren.BLL.Order();

        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public bool IsDownGoodsPic {
            get { return _isDownGoodsPic; }
            set { _isDownGoodsPic = value; }
        }
        public bool IsForceUpdate { get; set; }//是否强制更新

        public DateTime StartCreated { get; set; }//起始日期
        public DateTime EndCreated { get; set; }//截止日期

        /// <summary>
        /// Order status codes downloaded one after another; an empty list means a single pass with
        /// status 0.
        /// </summary>
        private List<long> _statusList = new List<long>();
        public List<long> StatusList {//订单状态
            get { return _statusList; }
            set { _statusList = value; }
        }

        /// <summary>
        /// Set by the download thread once every status has been processed; the save thread needs
        /// it before it may finish.
        /// </summary>
        private bool isAllDown;

        /// <summary>
        /// Closed orders met while saving; they are deleted locally rather than stored, and
        /// reported in the completion message.
        /// </summary>
        private int closeCount;

        private bool _isDownGoodsPic;
        /// <summary>
        /// Retry limit for page requests and trade saves: work is abandoned only once the failure
        /// count exceeds it, so the fourth failure gives up.
        /// </summary>
        private int MAX_ERROR_TIMES = 3;

        /// <summary>
        /// Failure count for the trade being saved; SaveOrders resets it before each trade and
        /// SaveTrade's retries increment it.
        /// </summary>
        private int _errorTimes = 0;
        /// <summary>
        /// Set true when the threads start and false when the save loop finishes.
        /// </summary>
        private bool _isProcessing;


        #region 关键字过滤
        /// <summary>
        /// Words removed from goods titles, taken from the shop's FilterWords.
        /// </summary>
        string[] filter_word_array;
        bool filter_order_taker;
        string order_taker_prefix;
        string order_taker_suffix;
        #endregion

        /// <summary>
        /// Cache from ProductId text to local goods ShortName, filled by GetOriginalName; only
        /// product ids that were found are cached.
        /// </summary>
        private Dictionary<string, string> OriginalNameCollection = new Dictionary<string, string>();

        /// <summary>
        /// Supplies the session key, shop identity and type, and filter settings; it can only be
        /// set from outside.
        /// </summary>
        public LoginInfo LoginInfo { private get; set; }

        /// <summary>
        /// 1-based index into StatusList of the status being downloaded; advanced by the download
        /// thread and read by the save thread, which treats a value past the end as all statuses
        /// done.
        /// </summary>
        private int _step = 1;
        private int _lastStep = 0;
        #region 开始下载
        /// <summary>
        /// Raises DownloadStart on the caller's thread, loads the filter settings, then starts the
        /// download and save threads and returns at once.
        /// </summary>
        public void StartDownload() {

            if (DownloadStart != null) {
                DownloadStart(new DownloadEventArgs(LoginInfo, "开始下载"));
            }

            ShopInfo shop = LoginInfo;

            filter_order_taker = shop.FilterOrderTaker;
            order_taker_prefix = shop.OrderTakerPrefix;
            order_taker_suffix = shop.OrderTakerSuffix;

            string keywords = shop.FilterWords;
            // Splits on both the ASCII space and the full-width space; runs of spaces yield empty
            // entries, which SaveTrade skips.
            filter_word_array = keywords.Split(new char[] { ' ', '　' });
            _isProcessing = true;
            // The two threads run concurrently; as background threads they do not keep the process
            // alive on exit.
            Thread thread = new Thread(DownLoadOrders);
            thread.IsBackground = true;
            thread.Name = "FX_Download";
            thread.Start();

            thread = new Thread(SaveOrders);
            thread.IsBackground = true;
            thread.Name = "FX_Save";
            thread.Start();
        }
        #endregion
        #region 下载订单
        private void DownLoadOrders() {
            // The original range is captured first because DownLoadOrdersSplitTime overwrites
            // StartCreated and EndCreated, leaving them at its last window; each status then
            // starts again from the full range.
            DateTime a_start = StartCreated;
            DateTime a_end = EndCreated;
            // With no statuses, status 0 is used for the whole range; _step stays 1, which already
            // exceeds the empty list's count, so the save thread's finish check still holds.
            if (this.StatusList.Count == 0)
            { 
                DownLoadOrdersSplitTime(0, a_start, a_end);
            }
            else
            {
                // _step is advanced only after a status is fully downloaded, so the save thread's
                // progress text shows the status in progress.
                while (_step <= this.StatusList.Count) {
                    DownLoadOrdersSplitTime(this.StatusList[_step - 1], a_start, a_end);
                    _step++;
                }
            }
            // Set after every window and status has been tried, including ones that ended in
            // error.
            isAllDown = true;
        }
        #endregion
        #region 时间区间分段下载
        /// <summary>
        /// Downloads a long range in 29-day windows through the StartCreated/EndCreated properties,
        /// which DownLoadOrders reads. Each window starts where the previous one ended and the last
        /// is clipped to the original end. Example: a 73-day range from day 0 gives days 0–29,
        /// 29–58 and 58–73.
        /// </summary>
        private void DownLoadOrdersSplitTime(long status, DateTime originalStart, DateTime originalEnd) {
            this.StartCreated = originalStart;
            this.EndCreated = originalEnd;
            // TimeSpan.Days counts whole days, so a 28.5-day range is downloaded in one call.
            if (EndCreated.Subtract(StartCreated).Days >= 29) { //分段处理
                do {
                    EndCreated = StartCreated.AddDays(29);
                    if (EndCreated > originalEnd) {
                        EndCreated = originalEnd;
                    }
                    DownLoadOrders(status);
                    StartCreated = EndCreated;

                } while (StartCreated < originalEnd);
            } else {//直接下载
                DownLoadOrders(status);

            }
        }
        #endregion
        #region  主动式
        /// <summary>
        /// Fetches one status and window: a one-row request to learn the total, then pages of
        /// _pageSize appended to _tradeList.
        /// </summary>
        private void DownLoadOrders(long status) {

            bool isContinue = true;
            try {
                #region 获取交易信息总量
                // Count request: only dealer_order_id and one row, just to read TotalResults.
                Top.Api.Request.FenxiaoDealerRequisitionorderGetRequest req1 = new Top.Api.Request.FenxiaoDealerRequisitionorderGetRequest();
                req1.Fields = "dealer_order_id";
                req1.PageSize = 1;
                req1.PageNo = 1;
                req1.Identity = 1;
                req1.StartDate = this.StartCreated;

                req1.EndDate = this.EndCreated;
                req1.OrderStatus = status;

                Top.Api.Response.FenxiaoDealerRequisitionorderGetResponse res1 = TBApi.TopXmlClient.Execute<Top.Api.Response.FenxiaoDealerRequisitionorderGetResponse>(req1, this.LoginInfo.SessionKey);
                // A failed count request ends this window without retry; the remaining windows and
                // statuses still run.
                if (res1.IsError) {
                    if (DownloadError != null) {
                        DownloadError(new DownloadErrorEventArgs(LoginInfo, "下载出错：" + res1.ErrCode + res1.ErrMsg + "|" + res1.SubErrCode + res1.SubErrMsg));
                    }
                    return;
                }
                if (_lastStep != _step) { //步数改变
                    _lastStep = _step;
                }

                // Added before the pages are fetched, so the save thread can show the expected
                // total while items arrive.
                this._totalResults += res1.TotalResults; //记录

                // Zero results skip the paging loop entirely.
                if (res1.TotalResults == 0) {
                    isContinue = false;
                }
                #endregion
            } catch (Exception ex) {
                Logger.Error(ex.ToString());
                if (DownloadError != null) {
                    DownloadError(new DownloadErrorEventArgs(LoginInfo, "下载出错：" + ex.Message));
                }
                return;
            }

            #region 下载订单信息
            int pageNo = 1;// 默认下载第一页
            // Counts failures over the whole window and is not reset after a successful page;
            // exceeding MAX_ERROR_TIMES abandons the rest of the window.
            int errTimes = 0;
            while (isContinue)
            {
                try {
                    Top.Api.Request.FenxiaoDealerRequisitionorderGetRequest req2 = new Top.Api.Request.FenxiaoDealerRequisitionorderGetRequest();
                    req2.Fields = "";

                    req2.PageSize = this._pageSize;
                    req2.PageNo = pageNo;
                    req2.Identity = 1;
                    req2.StartDate = this.StartCreated;
                    req2.EndDate = this.EndCreated;
                    req2.OrderStatus = status;

                    Top.Api.Response.FenxiaoDealerRequisitionorderGetResponse res2 = TBApi.TopXmlClient.Execute<Top.Api.Response.FenxiaoDealerRequisitionorderGetResponse>(req2, this.LoginInfo.SessionKey);
                    if (res2.IsError) {
                        Logger.Warn("下载订单出错,重试下载，ErrorMsg：" + res2.ErrCode + res2.ErrMsg + res2.SubErrCode + res2.SubErrMsg);
                        errTimes++;
                        if (errTimes > MAX_ERROR_TIMES) {
                            if (DownloadError != null) {
                                DownloadError(new DownloadErrorEventArgs(LoginInfo, "下载出错：" + res2.ErrCode + res2.ErrMsg + "|" + res2.SubErrCode + res2.SubErrMsg));
                            }
                            errTimes = 0;
                            break;
                        }
                        // Waits 2 seconds and retries the same pageNo, since pageNo is only
                        // advanced on success.
                        Thread.Sleep(2000);
                        continue; //  尝试重试
                    }
                    // Locked because the save thread reads and removes from the same list.
                    lock (_tradeList) {
                        _tradeList.AddRange(res2.DealerOrders);
                    }
                    // Another page exists while the total exceeds the rows requested so far.
                    // Example: 45 results with page size 20 gives 45>20, 45>40, then 45>60 false,
                    // so three pages.
                    isContinue = res2.TotalResults > pageNo * _pageSize;
                    pageNo++;
                } catch (Exception ex) {
                    Logger.Error(ex.ToString());
                    if (DownloadStatusChanged != null) {
                        DownloadStatusChanged(new DownloadEventArgs(LoginInfo, string.Format("下载第{0}页时出错。", pageNo)));
                    }
                    errTimes++;
                    if (errTimes > MAX_ERROR_TIMES) {
                        if (DownloadError != null) {
                            DownloadError(new DownloadErrorEventArgs(LoginInfo, "下载出错：" + ex.Message));
                        }
                        errTimes = 0;
                        break;
                    } else {
                        Thread.Sleep(2000);
                    }
                    continue;
                }

            }
            #endregion
        }
        #endregion
        #region 保存订单
        /// <summary>
        /// Consumer loop: saves queued orders one at a time from the front until downloading is
        /// over and the queue is empty, then raises DownloadComplete. An exception escaping a save
        /// ends the loop with DownloadError instead of DownloadComplete.
        /// </summary>
        private void SaveOrders() {
            int tradeIndex = 0;
            try {
                while (true) {
                    #region 如果所有子链接都下载完成,且所有订单都已经保存  程序就应该保存并返回不在循环
                    // Finishes only when downloading is over and the queue is drained; an empty
                    // queue by itself just means the download thread is still fetching.
                    if (isAllDown && _tradeList.Count == 0 && _step > this.StatusList.Count) {
                        _isProcessing = false;
                        string message = "";
                        // _totalResults includes closed orders, which closeCount reports
                        // separately.
                        if (this._totalResults > 0) {
                            if (closeCount > 0) {
                                message = string.Format("下载完成，共下载订单 {0} 条，其中交易关闭订单 {1} 条。", this._totalResults, closeCount);
                            } else {
                                message = string.Format("下载完成，共下载订单 {0} 条。", this._totalResults);
                            }
                        } else {
                            message = "下载完成，没有下载到符合条件的订单。";
                        }
                        if (DownloadComplete != null) {
                            DownloadComplete(new DownloadCompleteEventArgs(LoginInfo, message));
                        }
                        break;
                    }
                    #endregion

                    // Polls every 1.5 seconds while nothing is queued.
                    if (this._totalResults == 0 || _tradeList.Count == 0) {//如果当前连接无论多少订单都没收集完 先sleep
                        if (DownloadStatusChanged != null) {
                            DownloadStatusChanged(new DownloadEventArgs(LoginInfo, "等待下载订单..."));
                        }
                        Thread.Sleep(1500);
                    } else {
                        string txt = "";

                        if (this.StatusList.Count > 1) {
                            // Once the last status has finished, _step is one past the end, so one
                            // is subtracted to keep the shown step within 1..Count.
                            txt += string.Format("当前第 {0}/{1} 步，", _step <= this.StatusList.Count ? _step : _step - 1, this.StatusList.Count);
                        }

                        // tradeIndex is 0-based, so the shown number is the order now being saved.
                        txt += string.Format("保存订单 {0}/{1}。", tradeIndex + 1, this._totalResults);
                        if (DownloadStatusChanged != null) {
                            DownloadStatusChanged(new DownloadEventArgs(LoginInfo, "正在保存订单，" + txt));
                        }
                        Top.Api.Domain.DealerOrder trade;
                        // The lock is held for the whole save, so the download thread's AddRange
                        // waits until this trade is written. SaveTrade handles exceptions from the
                        // save itself, so a trade whose retries all failed is still removed.
                        lock (_tradeList) {
                            trade = _tradeList[0];
                            // Each trade gets a fresh retry budget.
                            _errorTimes = 0;
                            SaveTrade(trade);
                            _tradeList.Remove(trade);
                            tradeIndex++;
                        }
                    }

                }
            } catch (Exception ex) {
                if (DownloadError != null) {
                    DownloadError(new DownloadErrorEventArgs(LoginInfo, "保存订单出错！"));
                }
                Logger.Error(ex);
            }
        }

        #endregion
        #region 保存一个订单
        /// <summary>
        /// Maps one dealer order onto a TradeInfo keyed by trade number, then inserts or updates it
        /// with all its lines in one SQLite transaction. Closed orders are not stored; any existing
        /// local trade for them is deleted instead.
        /// </summary>
        private void SaveTrade(Top.Api.Domain.DealerOrder trade) {
            if (trade == null) {
                return;
            }
            bool isNew = false;
            try {
                string tradeNo = "";
                tradeNo = trade.DealerOrderId.ToString();
                // The lookup uses the fixed source key "TBFX" with the shop identity, so
                // re-downloading an order updates the same record.
                TradeInfo t = _bllTrade.GetByTradeNo("TBFX", LoginInfo.ShopIdent, tradeNo);
                // Returns before the write lock and transaction are taken, so the deletion runs
                // through the BLL on its own.
                if (trade.OrderStatus == "TRADE_CLOSED") {
                    closeCount++;
                    if (t != null) {
                        _bllTrade.Delete(t.TradeId);
                    }
                    return;
                }
                if (t == null) {
                    isNew = true;
                    t = new Garroren.Model.TradeInfo();
                    t.ShopType = LoginInfo.ShopType;
                    t.ShopIdent = LoginInfo.ShopIdent;
                } else {
                    isNew = false;
                }
                t.Visible = true;
                t.TradeNo = tradeNo;
                t.WuliuId = trade.DealerOrderId.ToString();
                t.BuyerIdent = trade.ApplierNick;
                t.PostFee = string.IsNullOrEmpty(trade.LogisticsFee) ? 0 : Convert.ToDouble(trade.LogisticsFee);
                t.PayFeePoint = 0.0;
                t.TotalCash = string.IsNullOrEmpty(trade.TotalPrice) ? 0 : Convert.ToDouble(trade.TotalPrice);
                t.PayFeeTotal = string.IsNullOrEmpty(trade.TotalPrice) ? 0 : Convert.ToDouble(trade.TotalPrice);
                t.State = trade.OrderStatus;
                t.StateDesc = GetStatusDesc(trade.OrderStatus);
                // Refusal reasons fill the remarks, cut with FixLen at 255 and stripped of line
                // breaks.
                t.BuyerRemark = TextHelper.FixLen(trade.RefuseReasonApplier ?? "", 255, true).Replace("\r", "").Replace("\n", "");
                t.ReceiverName = trade.Receiver.Name;
                t.ReceiverPhone = trade.Receiver.Phone;
                t.ReceiverMobile = trade.Receiver.MobilePhone;
                // A missing applied time is stored as DateTime.MaxValue.
                t.CreateTime = string.IsNullOrEmpty(trade.AppliedTime) ? DateTime.MaxValue : DateTime.Parse(trade.AppliedTime);
                t.SellerRemark = TextHelper.FixLen(trade.RefuseReasonSupplier ?? "", 255, true).Replace("\r", "").Replace("\n", "");
                t.TransportType = trade.LogisticsType;
                t.InvoiceTitle = "";
                t.ReceiverZip = trade.Receiver.Zip;
                t.ReceiverState = trade.Receiver.State;
                t.ReceiverCity = trade.Receiver.City;
                t.ReceiverDistrict = trade.Receiver.District;
                t.ReceiverAddress = trade.Receiver.Address;
                t.Type = "DEALER";
                t.TypeDesc = "经销";
                t.CodFee = 0.0;
                t.LastUpdateTime = string.IsNullOrEmpty(trade.ModifiedTime) ? DateTime.MaxValue : DateTime.Parse(trade.ModifiedTime);
                t.CodStatus = "";
                t.Source = 1;

                t.CodFee = 0.0;
                string itemNames = "";
                int itemCount = 0;
                double itemTotalMoney = 0;
                double totalDiscountFee = 0; //总交易优惠
                // Deleted lines are left out of the totals and title but still reach SaveOrder,
                // which removes them.
                foreach (Top.Api.Domain.DealerOrderDetail order in trade.DealerOrderDetails) {
                    if (!order.IsDeleted) {
                        if (order.ProductId > 0) {
                            // Writes the local goods short name back into the detail, so SaveOrder
                            // stores the same name; an empty lookup keeps the API title.
                            order.ProductTitle = GetOriginalName(order.ProductId.ToString()) == "" ? order.ProductTitle : GetOriginalName(order.ProductId.ToString());
                        }
                        itemNames += order.ProductTitle + "，";

                        // Quantity is truncated to int.
                        int count = (int)order.Quantity;
                        itemCount += count;
                        double price = string.IsNullOrEmpty(order.OriginalPrice) ? 0 : Convert.ToDouble(order.OriginalPrice);
                        double discountFee = string.IsNullOrEmpty(order.PriceCount) ? 0 : Convert.ToDouble(order.PriceCount);

                        // Example: quantity 2 at OriginalPrice 50 with PriceCount 90 adds 100 to
                        // GoodsMoney and 90 to the PriceCount sum, giving DiscountFee 10.
                        itemTotalMoney += price * count;
                        totalDiscountFee += discountFee;
                    }


                }

                t.GoodsMoney = itemTotalMoney;
                t.SellerRecvRefund = totalDiscountFee;
                // Drops the trailing full-width comma separator, which is one character.
                if (itemNames.Length > 0) {
                    itemNames = itemNames.Substring(0, itemNames.Length - 1);
                }
                t.GoodsTitle = itemNames;
                t.GoodsAmount = itemCount;

                t.DiscountFee = itemTotalMoney - totalDiscountFee;
                t.GoodsTitle = itemNames;


                #region 关键字过滤
                // Filtering runs before the 255-character cut, so removed words free room for more
                // of the title.
                if (filter_word_array.Length > 0) {
                    foreach (string word in filter_word_array) {
                        if (word.Trim().Length > 0) {
                            t.GoodsTitle = t.GoodsTitle.Replace(word, "");
                        }
                    }
                }

                t.GoodsTitle = LorbeTix.Helper.TextHelper.FixLen(t.GoodsTitle, 255, true);
                #endregion

                // New trades always get this flag. On update, a flag of 0 would keep the stored
                // one, so with this value the stored flag is overwritten.
                int flag = 206;
                t.ComboInfo = "";
                // Holds the main-database write lock for the whole transaction; if anything throws
                // before Commit, the transaction is disposed uncommitted and its writes are rolled
                // back.
                using (Garroren.Utility.SQLiteWriteLock slock = Garroren.BLL.DbAccess.GetSQLiteWriteLock_MainDB()) {
                    using (System.Data.SQLite.SQLiteTransaction oleDbTran = Garroren.BLL.DbAccess.GetOleDbTransaction()) {
                    // Bill and ship statuses are set only on insert; updates keep the values
                    // stored locally.
                    if (isNew) { //新增
                        t.SellerFlag = flag;
                        // Orders already shipped or finished start as SelfPrint/SELF_SHIP, others
                        // as Unprint/UNSHIP.
                        if (trade.OrderStatus == "WAIT_FOR_APPLIER_STORAGE" || //已发货，待收货验货
                            trade.OrderStatus == "TRADE_FINISHED") {

                            t.DlyBillStatus = (int)BillStatus.SelfPrint;
                            t.ShipBillStatus = (int)BillStatus.SelfPrint;
                            t.ShipStatus = (int)ShipStatus.SELF_SHIP;
                        } else {
                            t.DlyBillStatus = (int)BillStatus.Unprint;
                            t.ShipBillStatus = (int)BillStatus.Unprint;
                            t.ShipStatus = (int)ShipStatus.UNSHIP;
                        }
                        // The new id is needed by SaveOrder to attach the lines.
                        int tradeId = _bllTrade.Add(t,oleDbTran);
                        t.TradeId = tradeId;
                    } else { //更新
                        t.SellerFlag = flag == 0 ? t.SellerFlag : flag;
                        _bllTrade.Update(t,oleDbTran);
                    }

                    // Every line, deleted ones included, goes through SaveOrder within the same
                    // transaction.
                    foreach (Top.Api.Domain.DealerOrderDetail o in trade.DealerOrderDetails) { //保存所有子链接
                        SaveOrder(trade, o, t.TradeId,oleDbTran);
                    }
                    oleDbTran.Commit();
                    }

                }
            } catch (Exception ex) {
                // Retries recursively after 2 seconds until the count exceeds MAX_ERROR_TIMES,
                // giving at most four attempts; after that the trade is only reported and the
                // caller drops it.
                _errorTimes++;
                if (_errorTimes > MAX_ERROR_TIMES) {
                    _errorTimes = 0;
                    if (DownloadStatusChanged != null) {
                        DownloadStatusChanged(new DownloadEventArgs(LoginInfo, string.Format("保存订单{0}过程中出错！\r\n{1}", trade.DealerOrderId, ex.Message)));
                    }
                } else {
                    Thread.Sleep(2000);
                    if (DownloadStatusChanged != null) {
                        DownloadStatusChanged(new DownloadEventArgs(LoginInfo, string.Format("订单{0}保存出错，正在第{1}次尝试重新下载...", trade.DealerOrderId, _errorTimes)));
                    }
                    SaveTrade(trade);
                }
                // Logged after the retry returns, so nested failures log the latest one first.
                Logger.Error(ex.ToString());
            }
        }
        #endregion
        #region 保存子订单
        /// <summary>
        /// Builds an OrderInfo for one line and deletes, adds or updates it by trade id and detail
        /// id, all inside the caller's transaction.
        /// </summary>
        private void SaveOrder(Top.Api.Domain.DealerOrder trade, Top.Api.Domain.DealerOrderDetail order, int tradeId,System.Data.SQLite.SQLiteTransaction trans) {
            OrderInfo n = new OrderInfo();
            n.TradeId = tradeId;
            n.OriginalName = order.ProductTitle;

            double discountFee = 0;

            int count = (int)order.Quantity;
            double price = string.IsNullOrEmpty(order.OriginalPrice) ? 0 : Convert.ToDouble(order.OriginalPrice);
            double priceCount = string.IsNullOrEmpty(order.PriceCount) ? 0 : Convert.ToDouble(order.PriceCount);
            n.DealPrice = string.IsNullOrEmpty(order.FinalPrice) ? 0 : Convert.ToDouble(order.FinalPrice);

            // The line discount is the original total minus PriceCount, e.g. 2 × 50 − 90 = 10.
            discountFee = price * count - priceCount;


            n.ItemName = order.ProductTitle;
            n.DealCount = count;
            // A null SKU number becomes an empty string; the same value is used as SellCode.
            n.StockCode = order.SkuNumber == null ? "" : order.SkuNumber;
            n.SellCode = n.StockCode;
            n.StockAttr = order.SkuSpec;
            n.Status = trade.OrderStatus;

            n.ItemCode = order.ProductId.ToString();
            n.OrderNo = order.DealerDetailId.ToString();
            n.RefundState = "";

            #region 以下为退款处理
            // Deleted lines are removed locally and nothing else is written for them.
            if (order.IsDeleted) {
                _bllOrder.DeleteBy(tradeId, order.DealerDetailId.ToString(),trans);
                return;
            }

            n.DiscountFee = discountFee;
            // Matching by trade id and OrderNo makes re-saving a trade update its lines instead of
            // duplicating them; the found OrderId is copied so Update targets that row.
            OrderInfo o = _bllOrder.GetBy((long)tradeId, n.OrderNo,trans);
            if (o == null) {
                _bllOrder.Add(n,trans);
            } else {
                n.OrderId = o.OrderId;
                _bllOrder.Update(n,trans);
            }
            #endregion

        }
        #endregion
        #region 获取原名称方法
        /// <summary>
        /// Returns the cached short name, or queries goods by ItemCode and caches the first match's
        /// ShortName. Single quotes are doubled because the key is embedded in a SQL string
        /// literal. A miss returns empty and is not cached, so it is queried again next time.
        /// </summary>
        private string GetOriginalName(string key) {
            if (OriginalNameCollection.ContainsKey(key)) {
                return OriginalNameCollection[key].ToString();
            } else {
                Garroren.BLL.Goods bllGoods = new Garroren.BLL.Goods();
                List<Garroren.Model.GoodsInfo> ls = bllGoods.GetModelList(" ItemCode='" + key.Replace("'", "''") + "'");
                if (ls != null && ls.Count > 0) {
                    SaveOriginalName(key, ls[0].ShortName);
                    return ls[0].ShortName;
                } else {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate key; GetOriginalName calls this only after
        /// ContainsKey returned false, and the cache is used only from the save thread.
        /// </summary>
        private void SaveOriginalName(string key, string value) {

            OriginalNameCollection.Add(key, value);
        }
        #endregion



        /// <summary>
        /// Maps a distribution order status code to its description; unknown codes give an empty
        /// string.
        /// </summary>
        public static string GetStatusDesc(string status) {
            string s = "";
            switch (status) {
                case "WAIT_FOR_SUPPLIER_AUDIT1":
                    s = "分销商提交申请，待供应商审核";
                    break;
                case "SUPPLIER_REFUSE":
                    s = "供应商驳回申请，待分销商确认";
                    break;
                case "WAIT_FOR_APPLIER_AUDIT":
                    s = "供应商修改后，待分销商确认";
                    break;
                case "WAIT_FOR_SUPPLIER_AUDIT2":
                    s = "分销商拒绝修改，待供应商再审核";
                    break;
                case "BOTH_AGREE_WAIT_PAY":
                    s = "审核通过下单成功，待分销商付款";
                    break;
                case "WAIT_FOR_SUPPLIER_DELIVER":
                    s = "付款成功，待供应商发货";
                    break;
                case "WAIT_FOR_APPLIER_STORAGE":
                    s = "供应商发货，待分销商收货";
                    break;
                case "TRADE_FINISHED":
                    s = "分销商收货，交易成功";
                    break;
                case "TRADE_CLOSED":
                    s = "经销采购单关闭";
                    break;
            }
            return s;
        }

        #region 定义事件句柄
        /// <summary>
        /// DownloadStart is raised on the caller's thread; the other events are raised from the
        /// download or save thread, so their handlers run there.
        /// </summary>
        public event DownloadStartHandler DownloadStart;
        public event DownloadStatusChangedHandler DownloadStatusChanged;
        public event DownloadCompleteHandler DownloadComplete;
        public event DownloadErrorHandler DownloadError;
        #endregion
    }
}
