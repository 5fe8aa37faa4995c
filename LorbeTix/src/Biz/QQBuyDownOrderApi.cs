/*
 * Downloads QQBuy deals page by page through the QQBuy SDK and saves each one into the local trade
 * and order tables. StartDownload copies the shop's filter settings into fields and starts two
 * background threads: DownLoadOrders pages through the deal list once per entry of StatusList and
 * fills the shared _tradeList queue, while SaveOrders drains that queue, passing each deal to
 * SaveTrade, which fetches full deal info, maps it onto a TradeInfo and writes its sub-orders
 * through SaveOrder. The two threads also share _step, _totalResults and isAllDown, and the saver
 * stops only when downloading has ended, the queue is empty and _step has passed the last status.
 * Progress, errors and completion are reported through the four events. LoginInfo, and optionally
 * StatusList, StartCreated and EndCreated, must be set before StartDownload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Collections;
using log4net;
using QQBuySdk.Domain;
using LorbeTix.Data;
using LorbeTix.Helper;
using Garroren.Model;
using Garroren.BLL;

namespace LorbeTix.Biz
{
    /// <summary>
    /// StartDownload resets only _pageNo; _step, _lastStep, _totalResults, closeCount, the queue
    /// and the name cache keep whatever values an earlier run on the same instance left in them.
    /// </summary>
    internal class QQBuyDownOrderApi
    {
        /// <summary>
        /// 订单状态列表
        /// </summary>
        public List<string> StatusList
        {
            // Each entry is sent as the request's DealState and gets its own paging pass; an empty
            // list means a single pass with a null DealState.
            get { return _statusList; }
            set { _statusList = value; }
        }
        /// <summary>
        /// 创建开始时间
        /// </summary>
        public DateTime? StartCreated { get; set; }
        /// <summary>
        /// 创建截止时间
        /// </summary>
        public DateTime? EndCreated { get; set; }

        /// <summary>
        /// 登录用户
        /// </summary>
        public LoginInfo LoginInfo
        {
            // Only readable inside the class. StartDownload reads it as a ShopInfo for the filter
            // settings, and every request, lookup and event uses it, so it must be set before
            // StartDownload.
            private get;
            set;
        }

        /// <summary>
        /// 订单状态列表
        /// </summary>
        private List<string> _statusList = new List<string>();

        /// <summary>
        /// 交易队列
        /// </summary>
        private Queue<Deal> _tradeList = new Queue<Deal>();

        /// <summary>
        /// 当前页码
        /// </summary>
        private int _pageNo = 1;
        /// <summary>
        /// 单页面大小
        /// </summary>
        private int _pageSize = 20;
        /// <summary>
        /// 下载到的订单总数
        /// </summary>
        private long _totalResults;
        /// <summary>
        /// 关闭的订单数
        /// </summary>
        private int closeCount = 0;
        /// <summary>
        /// 日志记录器
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 单个订单最多允许的下载错误次数
        /// </summary>
        private int MAX_ERROR_TIMES = 3;
        /// <summary>
        /// 单个订单下载错误计数
        /// </summary>
        private int _errorTimes = 0;
        /// <summary>
        /// 分页下载错误计数
        /// </summary>
        private int _downloadErrorTimes = 0;
        /// <summary>
        /// 是否发生了错误
        /// </summary>
        private bool isError = false;
        /// <summary>
        /// 解析订单是否正在运行
        /// </summary>
        private bool _isProcessing = false;
        /// <summary>
        /// 下载是否已全部完成
        /// </summary>
        private bool isAllDown = false;
        /// <summary>
        /// 过滤词
        /// </summary>
        private string[] filter_word_array;
        /// <summary>
        /// 是否过滤订单录入者
        /// </summary>
        private bool filter_order_taker = false;
        /// <summary>
        /// 订单录入者前缀
        /// </summary>
        private string order_taker_prefix = "客服";
        /// <summary>
        /// 订单录入者后缀
        /// </summary>
        private string order_taker_suffix = "";
        /// <summary>
        /// 原标题缓存集合
        /// </summary>
        private Dictionary<string, string> OriginalNameCollection = new Dictionary<string, string>();
        /// <summary>
        /// 订单业务对象
        /// </summary>
        private Garroren.BLL.Trade _bllTrade = new Garroren.BLL.Trade();
        /// <summary>
        /// 子订单业务对象
        /// </summary>
        private Garroren.BLL.Order _bllOrder = new Garroren.BLL.Order();
        /// <summary>
        /// 每一步的执行结果
        /// </summary>
        private int _lastStep;
        /// <summary>
        /// 当前执行步骤
        /// </summary>
        private int _step = 1;
        /// <summary>
        /// 下载开始触发事件
        /// </summary>
        public event DownloadStartHandler DownloadStart;
        /// <summary>
        /// 状态改变触发事件
        /// </summary>
        public event DownloadStatusChangedHandler DownloadStatusChanged;
        /// <summary>
        /// 下载完成触发事件
        /// </summary>
        public event DownloadCompleteHandler DownloadComplete;
        /// <summary>
        /// 下载错误触发事件
        /// </summary>
        public event DownloadErrorHandler DownloadError;

        /// <summary>
        /// 开始下载订单
        /// </summary>
        public void StartDownload()
        {
            // Raised on the caller's thread before either worker thread exists.
            if (this.DownloadStart != null)
            {
                this.DownloadStart(new DownloadEventArgs(this.LoginInfo, "开始下载"));
            }
            // These settings are read later by SaveTrade and SaveOrder on the saver thread, so
            // they are copied here before that thread starts.
            ShopInfo shopInfo = this.LoginInfo;
            this.filter_order_taker = shopInfo.FilterOrderTaker;
            this.order_taker_prefix = shopInfo.OrderTakerPrefix;
            this.order_taker_suffix = shopInfo.OrderTakerSuffix;
            string filterWords = shopInfo.FilterWords;
            // Splits on both the ASCII space and the full-width space. Runs of spaces leave empty
            // entries, which the Trim().Length checks in SaveTrade and SaveOrder skip. FilterWords
            // must not be null here.
            this.filter_word_array = filterWords.Split(new char[]
			{
				' ',
				'　'
			});
            this._pageNo = 1;
            this._isProcessing = true;
            // Both threads start without being joined, so StartDownload returns at once and all
            // later results arrive only through the events. As background threads they do not keep
            // the process alive on exit.
            Thread thread = new Thread(new ThreadStart(this.DownLoadOrders));
            thread.IsBackground = true;
            thread.Name = "PP_Download";
            thread.Start();
            // The saver starts at the same time as the downloader and polls the queue until the
            // download side has finished.
            thread = new Thread(new ThreadStart(this.SaveOrders));
            thread.IsBackground = true;
            thread.Name = "PP_Save";
            thread.Start();
        }
        /// <summary>
        /// 分页下载订单
        /// </summary>
        private void DownLoadOrders()
        {
            // With no status filter the whole date range is paged once and _step stays at 1, which
            // SaveOrders' completion check (1 > 0) already accepts.
            if (this.StatusList.Count == 0)
            {
                this.DownLoadOrders(null);
            }
            else
            {
                // _step is 1-based and also read by SaveOrders for progress text and the
                // completion check. With two statuses it runs 1, 2 and ends at 3, and only 3 > 2
                // lets the saver finish.
                while (this._step <= this.StatusList.Count)
                {
                    this._pageNo = 1;
                    this.DownLoadOrders(this.StatusList[this._step - 1]);
                    this._step++;
                }
            }
            // Set after every status has been paged, even when pages failed or were given up on,
            // so the saver can still reach completion.
            this.isAllDown = true;
        }
        /// <summary>
        /// 分页下载订单,包括请求API并获取下载结果
        /// </summary>
        /// <param name="status"></param>
        private void DownLoadOrders(string status)
        {
            // The next page and each retry of a failed page are requested by this method calling
            // itself, with _pageNo holding the page to fetch.
            try
            {
                PaiPaiLicence paiPaiLicence = this.LoginInfo.PaiPaiLicence;
                QQBuySdk.Request.DealListV2Request dealListGetRequest = new QQBuySdk.Request.DealListV2Request();
                dealListGetRequest.CooperatorId = Convert.ToInt64(paiPaiLicence.UIN);
                dealListGetRequest.PageIndex = new int?(this._pageNo);
                dealListGetRequest.PageSize = new int?(this._pageSize);
                dealListGetRequest.TimeBegin = this.StartCreated;
                dealListGetRequest.TimeEnd = this.EndCreated;
                // Makes StartCreated and EndCreated filter on deal creation time; a null bound is
                // passed through as null.
                dealListGetRequest.TimeType = "CREATE";
                dealListGetRequest.DealState = status;
                //调用查询订单的API
                QQBuySdk.Response.DealListV2Response dealListGetResponse = QQBuyApi.XmlClient.Execute(dealListGetRequest, paiPaiLicence.SECKEY);
                // An error response is reported and logged, and paging for this status stops
                // there: there is no retry and _downloadErrorTimes is not raised.
                if (dealListGetResponse.IsError)
                {
                    if (this.DownloadStatusChanged != null)
                    {
                        this.DownloadStatusChanged(new DownloadEventArgs(this.LoginInfo, dealListGetResponse.ErrMsg));
                    }
                    QQBuyDownOrderApi.Logger.Error(string.Format("API DealListGetResponse 调用出错，返回为：{0}", dealListGetResponse.Body));
                }
                else
                {
                    // A good page clears the consecutive-failure counter used by the catch block.
                    this._downloadErrorTimes = 0;
                    // Locked because the saver thread dequeues under the same lock.
                    lock (this._tradeList)
                    {
                        foreach (Deal deal in dealListGetResponse.DealList)
                        {
                            this._tradeList.Enqueue(deal);
                        }
                    }
                    // The total is added once per step, on the first good page of that status.
                    if (this._lastStep != this._step)
                    {
                        // With statuses A (45 deals) and B (10 deals), _totalResults becomes 45 on
                        // A's first page and 55 on B's; later pages of the same status leave it
                        // alone.
                        this._lastStep = this._step;
                        this._totalResults += dealListGetResponse.CountTotal;
                    }
                    // With PageSize 20 and CountTotal 45: page 1 gives 20 < 45, page 2 gives 40 <
                    // 45, page 3 gives 60, which is not below 45, so three requests are made. Both
                    // operands are set above, so the product always has a value here.
                    int? fetchedCount = dealListGetRequest.PageIndex * dealListGetRequest.PageSize;
                    long countTotal = dealListGetResponse.CountTotal;
                    if (fetchedCount.HasValue && fetchedCount.Value < countTotal)
                    {
                        this._pageNo++;
                        this.DownLoadOrders(status);
                    }
                }
            }
            catch (Exception ex)
            {
                // The message carries _pageNo, which still names the page that failed because it
                // is only advanced after a good page.
                if (this.DownloadStatusChanged != null)
                {
                    this.DownloadStatusChanged(new DownloadEventArgs(this.LoginInfo, string.Format("下载第{0}页时出错。", this._pageNo)));
                }
                // The counter is raised before the comparison, so with MAX_ERROR_TIMES 3 failures
                // 1 to 3 each retry and the fourth consecutive one gives up. With no DownloadError
                // handler attached, nothing is raised, the counter is not reset and the method
                // just logs and returns.
                if (++this._downloadErrorTimes > this.MAX_ERROR_TIMES)
                {
                    if (this.DownloadError != null)
                    {
                        this.DownloadError(new DownloadErrorEventArgs(this.LoginInfo, "下载出错：" + ex.Message));
                        this._downloadErrorTimes = 0;
                        this.isError = true;
                        return;
                    }
                }
                else
                {
                    // Retries the same page, since _pageNo has not changed.
                    this.DownLoadOrders(status);
                }
                // Runs after any nested retry returns, so for repeated failures the innermost
                // attempt is logged first; the give-up path with a handler returns before logging.
                QQBuyDownOrderApi.Logger.Error("DownLoadOrders(string status)" + ex.ToString());
            }
        }
        /// <summary>
        /// 保存订单
        /// </summary>
        private void SaveOrders()
        {
            // Counts every dequeued deal, including closed ones that are only deleted, and feeds
            // the "n/total" progress text.
            int savedCount = 0;
            do
            {
                // All three conditions are needed: isAllDown alone could be seen while deals are
                // still queued, and the _step check matches the value DownLoadOrders leaves after
                // its last status.
                if (this.isAllDown && this._tradeList.Count == 0 && this._step > this.StatusList.Count)
                {
                    this._isProcessing = false;
                    string message = "";
                    // _totalResults is the sum of the API's CountTotal per status, not the number
                    // of deals actually saved.
                    if (this._totalResults > 0L)
                    {
                        if (this.closeCount > 0)
                        {
                            message = string.Format("下载完成，共下载订单 {0} 条，其中交易关闭订单 {1} 条。", this._totalResults, this.closeCount);
                        }
                        else
                        {
                            message = string.Format("下载完成，共下载订单 {0} 条。", this._totalResults);
                        }
                        TdShopTempLogInfo shopTempLog = TdStatService.GetShopTempLog(this.LoginInfo.ShopType, this.LoginInfo.ShopIdent);
                        shopTempLog.DownloadOrderTimes++;
                        // Closed deals are left out of the saved-order statistic: 55 downloaded
                        // with 5 closed adds 50. closeCount includes closed deals that were only
                        // deleted or skipped.
                        shopTempLog.DownloadOrderCount += (int)this._totalResults - this.closeCount;
                        TdStatService.SetShopTempLog(shopTempLog);
                    }
                    else
                    {
                        message = "下载完成，没有下载到符合条件的订单。";
                    }
                    if (this.DownloadComplete != null)
                    {
                        this.DownloadComplete(new DownloadCompleteEventArgs(this.LoginInfo, message));
                        // Both branches break, so the saver thread ends once completion is
                        // reported, with or without a handler.
                        break;
                    }
                    break;
                }
                else
                {
                    // Saving waits while the total is still 0, even if the queue already has
                    // deals.
                    if (this._totalResults == 0L || this._tradeList.Count == 0)
                    {
                        if (this.DownloadStatusChanged != null)
                        {
                            this.DownloadStatusChanged(new DownloadEventArgs(this.LoginInfo, "等待下载订单..."));
                        }
                        // Poll interval while the downloader has not yet reported a total or the
                        // queue is temporarily empty.
                        Thread.Sleep(1500);
                    }
                    else
                    {
                        string progress = "";
                        if (this.StatusList.Count > 1)
                        {
                            // After the last status _step is Count + 1, so it is shown as Count:
                            // with two statuses and _step 3 the text reads "2/2".
                            progress += string.Format("当前第 {0}/{1} 步，", (this._step <= this.StatusList.Count) ? this._step : (this._step - 1), this.StatusList.Count);
                        }
                        // savedCount + 1 is the number of the deal about to be saved.
                        progress += string.Format("保存订单 {0}/{1}。", savedCount + 1, this._totalResults);
                        if (this.DownloadStatusChanged != null)
                        {
                            this.DownloadStatusChanged(new DownloadEventArgs(this.LoginInfo, "正在保存订单，" + progress));
                        }
                        // The lock is held through the whole SaveTrade, including the full-info
                        // fetch and database writes, so the downloader's enqueue waits during that
                        // time.
                        lock (this._tradeList)
                        {
                            Deal trade = this._tradeList.Dequeue();
                            // The retry counter is per deal, so each dequeued deal starts with a
                            // fresh set of retries.
                            this._errorTimes = 0;
                            this.SaveTrade(trade);
                            savedCount++;
                        }
                    }
                }
            }
            while (true);
        }
        /// <summary>
        /// 保存订单
        /// </summary>
        /// <param name="trade"></param>
        private void SaveTrade(Deal trade)
        {
            // Decides later between Add, which assigns a new TradeId, and Update of the stored
            // record.
            bool isNew = false;
            // A stored trade is identified by shop type, shop UIN and deal id, the same values
            // written into ShopType, ShopIdent and TradeNo below.
            Garroren.Model.TradeInfo tradeInfo = this._bllTrade.GetByTradeNo("QQBuy", LoginInfo.PaiPaiLicence.UIN.ToString(), trade.DealId);
            // A closed deal is counted, and a stored copy is removed with its sub-orders first. A
            // closed deal not yet stored still goes through the mapping, and the state check
            // before the write skips it as long as the full info still reports it closed.
            if (trade.DealState == "STATE_DEAL_CLOSE")
            {
                this.closeCount++;
                if (tradeInfo != null)
                {
                    this._bllOrder.DeleteByTradeId(tradeInfo.TradeId);
                    this._bllTrade.Delete(tradeInfo.TradeId);
                    return;
                }
            }
            if (tradeInfo == null)
            {
                isNew = true;
                tradeInfo = new Garroren.Model.TradeInfo();
            }
            else
            {
                isNew = false;
            }
            // Everything from the full-info fetch to the last sub-order write is retried as one
            // unit by the catch block.
            try
            {
                // The full record replaces the list entry only when one is returned; otherwise the
                // list data is mapped. A retry reuses the replaced value.
                Deal fullTrade = QQBuyTradeReptileApi.GetTradeFullInfoV2(this.LoginInfo, trade.DealId);
                if (fullTrade != null)
                {
                    trade = fullTrade;
                }
                tradeInfo.Visible = true;
                tradeInfo.BuyerIdent = trade.BuyerId;
                tradeInfo.BuyerName = (trade.BuyerNick ?? "");
                double buyerRefund = 0.0;
                double discountFee = 0.0;
                double pointFee = 0.0;
                // Per sub-order, refunds add NoStockRefund and RefuseRefund, discounts add the
                // four trade fees, and points add only PROMOTION_PRESENT_VCOIN activities. For
                // fees 5, 10, 0 and -2 the discount grows by 13.
                foreach (QQBuySdk.Domain.Trade order in trade.Orders)
                {
                    buyerRefund += order.NoStockRefund + order.RefuseRefund;
                    discountFee += order.TradePromotionFee + order.TradeCouponFee + order.TradeComboFavorFee + order.TradeAdjustFee;
                    foreach (ActiveInfo activeInfo in order.ActiveList)
                    {
                        if (activeInfo.ActiveType == "PROMOTION_PRESENT_VCOIN")
                        {
                            pointFee += activeInfo.FavorFee;
                        }
                    }
                }
                tradeInfo.BuyerRecvRefund = buyerRefund;
                tradeInfo.BuyerRemark = (trade.BuyerNote ?? "");
                // An empty time string is stored as DateTime.MaxValue, which stands for "no time"
                // throughout this mapping.
                tradeInfo.ConsignTime = (string.IsNullOrEmpty(trade.DealConsignTime) ? DateTime.MaxValue : DateTime.Parse(trade.DealConsignTime));
                tradeInfo.CreateTime = (string.IsNullOrEmpty(trade.DealGenTime) ? DateTime.MaxValue : DateTime.Parse(trade.DealGenTime));
                tradeInfo.DiscountFee = discountFee;
                tradeInfo.EndTime = (string.IsNullOrEmpty(trade.DealEndTime) ? DateTime.MaxValue : DateTime.Parse(trade.DealEndTime));
                tradeInfo.InvoiceContent = (trade.InvoiceContent ?? "");
                tradeInfo.InvoiceTitle = trade.InvoiceTitle;
                tradeInfo.LastUpdateTime = (string.IsNullOrEmpty(trade.LastUpdateTime) ? DateTime.MaxValue : DateTime.Parse(trade.LastUpdateTime));
                tradeInfo.PayFeePoint = pointFee;
                tradeInfo.PayFeeTotal = trade.DealTotalFee;
                tradeInfo.PayTime = (string.IsNullOrEmpty(trade.DealPayTime) ? DateTime.MaxValue : DateTime.Parse(trade.DealPayTime));
                tradeInfo.PostFee = trade.DealShippingFee;
                //解析省市区
                string recvAddress = trade.RecvAddress;
                // The receiver address is split on ASCII spaces only, and the leading parts become
                // province, city and district.
                string[] addressParts = recvAddress.Split(new char[]
				{
					' '
				});
                // For the four municipalities the first part is both province and city, with "市"
                // added to the city. "北京 X区 Y路 Z号" gives province 北京, city 北京市, district X区 and
                // address "Y路Z号", the rest joined without spaces. Such an address with no space
                // makes addressParts[1] throw, which lands in the retry path.
                if (addressParts[0] == "上海" || addressParts[0] == "北京" || addressParts[0] == "天津" || addressParts[0] == "重庆")
                {
                    tradeInfo.ReceiverState = addressParts[0];
                    tradeInfo.ReceiverCity = addressParts[0] + "市";
                    tradeInfo.ReceiverDistrict = addressParts[1];
                    recvAddress = "";
                    for (int i = 2; i < addressParts.Length; i++)
                    {
                        recvAddress += addressParts[i];
                    }
                }
                else if (addressParts.Length > 3)
                {
                    tradeInfo.ReceiverState = addressParts[0];
                    tradeInfo.ReceiverCity = addressParts[1];
                    tradeInfo.ReceiverDistrict = addressParts[2];
                    recvAddress = "";
                    for (int i = 3; i < addressParts.Length; i++)
                    {
                        recvAddress += addressParts[i];
                    }
                }
                tradeInfo.ReceiverAddress = recvAddress;
                tradeInfo.ReceiverMobile = trade.RecvMobile;
                tradeInfo.ReceiverName = trade.RecvName;
                tradeInfo.ReceiverPhone = trade.RecvPhone;
                tradeInfo.ReceiverZip = trade.RecvPostcode;
                tradeInfo.SellerFlag = 0;
                tradeInfo.SellerRecvRefund = trade.DealTotalFee;
                // SellerRemark is the text searched below for the order taker's name.
                tradeInfo.SellerRemark = trade.DealPlatMark ?? "";
                tradeInfo.ShopIdent = LoginInfo.PaiPaiLicence.UIN.ToString();
                tradeInfo.ShopType = "QQBuy";
                tradeInfo.State = trade.DealState;
                tradeInfo.StateDesc = trade.DealStateDesc;
                tradeInfo.TotalCash = trade.DealTotalFee;
                tradeInfo.TradeNo = trade.DealId;
                tradeInfo.TradeRemark = trade.DealPlatMark ?? "";
                tradeInfo.TransportType = trade.TransportType;
                tradeInfo.Type = trade.DealType;
                // Only these two deal types get a description; any other type leaves TypeDesc as
                // loaded or as the model's default.
                if (trade.DealType == "DEAL_NORMAL_BUY")
                {
                    tradeInfo.TypeDesc = "普通订单";
                }
                else if (trade.DealType == "DEAL_ONEADAY")
                {
                    tradeInfo.TypeDesc = "抢购订单";
                }
                tradeInfo.WuliuId = trade.ExpressDealId;
                List<QQBuySdk.Domain.Trade> orders = trade.Orders;
                int goodsAmount = 0;
                string goodsTitle = "";
                if (orders != null && orders.Count > 0)
                {
                    foreach (QQBuySdk.Domain.Trade order in orders)
                    {
                        if (goodsTitle.Length > 0)
                        {
                            // Item titles are joined with a full-width comma.
                            goodsTitle += "，";
                        }
                        // The locally stored short name stands in the trade's title when one
                        // exists; order.ItemTitle keeps the real title for SaveOrder.
                        string itemTitle = (GetOriginalName(order.ItemId) == string.Empty) ? order.ItemTitle : GetOriginalName(order.ItemId);
                        goodsTitle += itemTitle;
                        goodsAmount += order.ItemCount;
                    }
                }
                tradeInfo.GoodsAmount = goodsAmount;
                tradeInfo.GoodsTitle = goodsTitle;
                // Each filter word is removed as a plain substring. Blank entries are skipped
                // because string.Replace rejects an empty search string.
                if (this.filter_word_array.Length > 0)
                {
                    string[] filterWords = this.filter_word_array;
                    for (int i = 0; i < filterWords.Length; i++)
                    {
                        string word = filterWords[i];
                        if (word.Trim().Length > 0)
                        {
                            tradeInfo.GoodsTitle = tradeInfo.GoodsTitle.Replace(word, "");
                        }
                    }
                }
                tradeInfo.GoodsTitle = TextHelper.FixLen(tradeInfo.GoodsTitle, 255, true);
                // The order taker is the text between the prefix's first match and the suffix's
                // last match in SellerRemark. With prefix "客服", suffix ";" and remark "客服Li;",
                // start is 0 + 2 = 2 and end is 4, giving "Li". With no suffix the text runs to
                // the end of the remark. When filtering is off, OrderTaker is not touched at all.
                if (this.filter_order_taker && (this.order_taker_prefix.Length > 0 || this.order_taker_suffix.Length > 0))
                {
                    int takerStart = 0;
                    int takerEnd = tradeInfo.SellerRemark.Length;
                    if (this.order_taker_prefix.Length > 0)
                    {
                        takerStart = tradeInfo.SellerRemark.IndexOf(this.order_taker_prefix);
                        if (takerStart > -1)
                        {
                            takerStart += this.order_taker_prefix.Length;
                        }
                    }
                    if (this.order_taker_suffix.Length > 0)
                    {
                        takerEnd = tradeInfo.SellerRemark.LastIndexOf(this.order_taker_suffix);
                    }
                    // A missing prefix or suffix, or a suffix found before the prefix's end,
                    // clears OrderTaker instead of keeping an older value.
                    if (takerStart > -1 && takerEnd > -1 && takerStart < takerEnd)
                    {
                        tradeInfo.OrderTaker = tradeInfo.SellerRemark.Substring(takerStart, takerEnd - takerStart);
                        if (!string.IsNullOrEmpty(tradeInfo.OrderTaker))
                        {
                            tradeInfo.OrderTaker = TextHelper.FixLen(tradeInfo.OrderTaker, 50, true);
                        }
                    }
                    else
                    {
                        tradeInfo.OrderTaker = "";
                    }
                }
                // New trades get print and ship states from the deal state: deals already awaiting
                // confirmation or completed are marked self-printed and self-shipped, and all
                // others unprinted and unshipped. Stored trades are updated from the loaded
                // object, whose print and ship fields this method does not set.
                if (tradeInfo.State != "STATE_DEAL_CLOSE")
                {
                    if (isNew)
                    {
                        if (trade.DealState == "STATE_WAIT_CONFIRM" || trade.DealState == "STATE_DEAL_SUCCESS")
                        {
                            tradeInfo.DlyBillStatus = (int)BillStatus.SelfPrint;
                            tradeInfo.ShipBillStatus = (int)BillStatus.SelfPrint;
                            tradeInfo.ShipStatus = (int)ShipStatus.SELF_SHIP;
                        }
                        else
                        {
                            tradeInfo.DlyBillStatus = (int)BillStatus.Unprint;
                            tradeInfo.ShipBillStatus = (int)BillStatus.Unprint;
                            tradeInfo.ShipStatus = (int)ShipStatus.UNSHIP;
                        }
                        // The id returned by Add is needed as the foreign key for every sub-order
                        // saved below.
                        int tradeId = this._bllTrade.Add(tradeInfo);
                        tradeInfo.TradeId = tradeId;
                    }
                    else
                    {
                        this._bllTrade.Update(tradeInfo);
                    }
                    foreach (QQBuySdk.Domain.Trade order in orders)
                    {
                        this.SaveOrder(trade, order, tradeInfo.TradeId);
                    }
                }
            }
            catch (Exception ex)
            {
                // With MAX_ERROR_TIMES 3, failures 1 to 3 wait 2 seconds and call SaveTrade again,
                // and the fourth reports the error and gives up on this deal. Each failure is
                // logged after its nested retry returns.
                this._errorTimes++;
                if (this._errorTimes > this.MAX_ERROR_TIMES)
                {
                    this._errorTimes = 0;
                    if (this.DownloadStatusChanged != null)
                    {
                        this.DownloadStatusChanged(new DownloadEventArgs(this.LoginInfo, string.Format("保存订单{0}过程中出错！\r\n{1}", trade.DealId, ex.Message)));
                    }
                }
                else
                {
                    Thread.Sleep(2000);
                    if (this.DownloadStatusChanged != null)
                    {
                        this.DownloadStatusChanged(new DownloadEventArgs(this.LoginInfo, string.Format("订单{0}保存出错，正在第{1}次尝试重新下载...", trade.DealId, this._errorTimes)));
                    }
                    this.SaveTrade(trade);
                }
                QQBuyDownOrderApi.Logger.Error(ex.ToString());
            }
        }

        /// <summary>
        /// 获得原名
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private string GetOriginalName(string key)
        {
            // Item ids found in the goods table are cached per instance with their ShortName. Ids
            // with no match are not cached, so each lookup for them queries again.
            if (this.OriginalNameCollection.ContainsKey(key))
            {
                return this.OriginalNameCollection[key].ToString();
            }
            else
            {
                Garroren.BLL.Goods bll = new Garroren.BLL.Goods();
                // Single quotes in the item id are doubled before it is placed inside the quoted
                // ItemCode condition passed to GetModelList.
                string sql = " ItemCode='" + key.Replace("'", "''") + "'";
                List<GoodsInfo> list = bll.GetModelList(sql);
                if (list != null && list.Count > 0)
                {
                    // Only the first match's ShortName is used and cached.
                    this.SaveOriginalName(key, list[0].ShortName);
                    return list[0].ShortName;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// 保存原名
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        private void SaveOriginalName(string key, string value)
        {
            // Dictionary.Add throws on an existing key; GetOriginalName calls this only after
            // ContainsKey has returned false.
            this.OriginalNameCollection.Add(key, value);
        }

        /// <summary>
        /// 保存子订单
        /// </summary>
        /// <param name="trade"></param>
        /// <param name="order"></param>
        /// <param name="tradeId"></param>
        private void SaveOrder(Deal trade, QQBuySdk.Domain.Trade order, int tradeId)
        {
            // A fresh OrderInfo is built on every call and then added or updated by matching trade
            // id and sub-order number.
            Garroren.Model.OrderInfo orderInfo = new Garroren.Model.OrderInfo();
            orderInfo.TradeId = tradeId;
            orderInfo.ItemCode = order.ItemSkuId;
            // ItemName may be the short name, while OriginalName takes ItemTitle.
            orderInfo.ItemName = (GetOriginalName(order.ItemId) == string.Empty ? order.ItemTitle : GetOriginalName(order.ItemId));
            orderInfo.OriginalName = order.ItemTitle;
            orderInfo.AdjustPrice = order.TradeAdjustFee;
            orderInfo.DealCount = order.ItemCount;
            orderInfo.DealPrice = order.ItemSoldPrice;
            double discountFee = 0.0;
            // Unlike the trade-level sums, the sub-order discount adds the FavorFee of every
            // activity, including the VCOIN ones counted as points in SaveTrade.
            foreach (ActiveInfo activeInfo in order.ActiveList)
            {
                discountFee += activeInfo.FavorFee;
            }
            orderInfo.DiscountFee = discountFee;
            orderInfo.GoodsPicUrl = order.itemPic;
            orderInfo.OrderNo = order.TradeId;
            // With several refund entries the last one wins; with none, the refund fields keep the
            // new object's defaults.
            foreach (QQBuySdk.Domain.RefundInfo refundInfo in order.RefundList)
            {
                orderInfo.RefundState = refundInfo.RefundState;
                orderInfo.RefundStateDesc = refundInfo.RefundDesc;
            }
            // SkuLocalCode fills both SellCode and StockCode.
            orderInfo.SellCode = order.SkuLocalCode;
            orderInfo.StockAttr = order.Attr;
            orderInfo.StockCode = order.SkuLocalCode;
            if (this.filter_word_array.Length > 0)
            {
                string[] filterWords = this.filter_word_array;
                for (int i = 0; i < filterWords.Length; i++)
                {
                    string word = filterWords[i];
                    if (word.Trim().Length > 0)
                    {
                        orderInfo.ItemName = orderInfo.ItemName.Replace(word, "");
                    }
                }
            }
            orderInfo.ItemName = TextHelper.FixLen(orderInfo.ItemName, 255, true);
            // An existing row for the same trade and sub-order number keeps its OrderId and is
            // overwritten; otherwise a new row is added.
            Garroren.Model.OrderInfo existing = this._bllOrder.GetBy(tradeId, orderInfo.OrderNo);
            if (existing == null)
            {
                this._bllOrder.Add(orderInfo);
                return;
            }
            orderInfo.OrderId = existing.OrderId;
            this._bllOrder.Update(orderInfo);
        }
    }
}
