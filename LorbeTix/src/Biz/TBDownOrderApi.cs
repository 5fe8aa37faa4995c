/*
 * Downloads one shop's sold trades through the Top API and stores them, with their line items, in
 * the local database, using two background threads started by StartDownload. The download thread
 * handles StatusList one status per step, queues listed trades in _tradeList and adds each
 * status's total to _totalResults. The save thread takes trades from that queue, fetches full
 * details and writes TradeInfo and OrderInfo rows in one transaction per trade. The threads
 * coordinate through _tradeList, _step, _totalResults and isAllDown. Set LoginInfo and the filter
 * properties before StartDownload.
 */
using Garroren.BLL;
using Garroren.Model;
using Top.Api;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using Garroren.Utility;
using LorbeTix.Helper;
using System.Security.Cryptography;
using System.Linq;
using Trade = Top.Api.Domain.Trade;
using Order = Top.Api.Domain.Order;

namespace LorbeTix.Biz
{
    /// <summary>
    /// 淘宝下载订单API
    /// </summary>
    internal class TBDownOrderApi
    {
        static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #region 私有字段
        /// <summary>
        /// Work queue shared by the two threads. DownLoadOrders appends page results under a lock
        /// and SaveOrders takes the first element, so trades are saved in the order they were
        /// listed.
        /// </summary>
        List<Trade> _tradeList = new List<Trade>();
        /// <summary>
        /// Sum of the probe totals of every status step. It is the denominator of the save progress
        /// text and feeds the completion message and statistics; it includes closed trades, which
        /// are subtracted through closeCount.
        /// </summary>
        long _totalResults;
        /// <summary>
        /// Page size for the paged list request; the probe request uses 1.
        /// </summary>
        long _pageSize = 100;
        Garroren.BLL.Trade _bllTrade = new Garroren.BLL.Trade();
        Garroren.BLL.Order _bllOrder = new Garroren.BLL.Order();
        List<string> _statusList = new List<string>();
        /// <summary>
        /// Set by the download thread after its last step; SaveOrders cannot finish until this is
        /// true.
        /// </summary>
        bool isAllDown = false;
        /// <summary>
        /// Counts trades that SaveTrade skipped as closed; it is subtracted from _totalResults when
        /// download statistics are recorded.
        /// </summary>
        int closeCount = 0;
        bool _isDownGoodsPic;
        /// <summary>
        /// A failure is retried while the counter is at or below this value: up to three retries
        /// after the first error, four attempts in all.
        /// </summary>
        int MAX_ERROR_TIMES = 3;                        //单张订单保存出错最大重试次数
        /// <summary>
        /// Retry counter for the current trade in SaveTrade. SaveOrders resets it to zero before
        /// each trade, and the recursive retry keeps it across attempts.
        /// </summary>
        int _errorTimes = 0;
        bool _isProcessing = false;
        /// <summary>
        /// Goods short names keyed by item id, filled by GetShortName; only names that were found
        /// are stored.
        /// </summary>
        Dictionary<string, string> OriginalNameCollection = new Dictionary<string, string>();
        string[] filter_word_array;
        /// <summary>
        /// Copied from the shop settings when a download starts. SaveTrade extracts OrderTaker from
        /// the seller remark only when this is true and a prefix or suffix is set.
        /// </summary>
        bool filter_order_taker;
        string order_taker_prefix;
        string order_taker_suffix;
        #endregion

        /// <summary>
        /// One full-info request object reused for every trade. Only the save thread uses it, and
        /// it sets Fields and Tid before each call.
        /// </summary>
        TradeFullinfoGetRequest _reqTradeFullinfoGet = new TradeFullinfoGetRequest();

        #region 事件
        int _step = 1;        //当前第几步（因为淘宝一次只能是一种状态，为了下载所有状态的单进行的步骤划分）
        /// <summary>
        /// Last step whose probe total was added to _totalResults. It starts at 0, so the first
        /// probe of step 1 always counts.
        /// </summary>
        int _lastStep;
        public event DownloadStartHandler DownloadStart;
        public event DownloadStatusChangedHandler DownloadStatusChanged;
        public event DownloadCompleteHandler DownloadComplete;
        public event DownloadErrorHandler DownloadError;

        #endregion

        #region 供外部使用的属性
        public bool IsDownGoodsPic
        {
            get { return _isDownGoodsPic; }
            set { _isDownGoodsPic = value; }
        }

        /// <summary>
        /// 强制更新
        /// </summary>
        public bool IsForceUpdate { get; set; }

        /// <summary>
        /// When true, SaveTrade also stores promotion gifts as zero-price line items, and SaveOrder
        /// prunes gift rows that no longer match a promotion.
        /// </summary>
        public bool IsDownloadMJS { get; set; }
        /// <summary>
        /// 订单下载的开始时间
        /// </summary>
        public DateTime? StartCreated { get; set; }

        /// <summary>
        /// 订单下载的结束时间
        /// </summary>
        public DateTime? EndCreated { get; set; }

        /// <summary>
        /// 待审核/待处理订单，交易类型（可选值：fixed(一口价)，auction(拍卖)， guarantee_trade(一口价、拍卖)；include_guarantee_trade(一口价、拍卖、拍卖)，takin3C, assembly）
        /// </summary>
        public string OrderType { get; set; }

        /// <summary>
        /// 要下载订单的状态列表
        /// </summary>
        public List<string> StatusList
        {
            get { return _statusList; }
            set { _statusList = value; }
        }

        /// <summary>
        /// 登录信息
        /// </summary>
        public LorbeTix.Data.LoginInfo LoginInfo { private get; set; }
        #endregion

        #region 公开的方法

        /// <summary>
        /// Must be called after LoginInfo and the filter properties are set. It raises
        /// DownloadStart synchronously, copies the order-taker and filter-word settings from the
        /// shop, then starts the download and save threads. Both threads are background threads, so
        /// they do not keep the process alive, and the method returns without waiting for them.
        /// </summary>
        public void StartDownload()
        {
            if (DownloadStart != null)
            {
                DownloadStart(new DownloadEventArgs(LoginInfo, "开始下载"));
            }
            // LoginInfo is read as a ShopInfo to pick up the order-taker and filter settings.
            ShopInfo shopInfo = LoginInfo;
            filter_order_taker = shopInfo.FilterOrderTaker;
            order_taker_prefix = shopInfo.OrderTakerPrefix;
            order_taker_suffix = shopInfo.OrderTakerSuffix;

            //过滤关键词数组
            string filter_words = shopInfo.FilterWords;
            filter_word_array = filter_words.Split(new char[] { ' ', '　' });

            _isProcessing = true;
            Thread t = new Thread(DownLoadOrders);
            t.IsBackground = true;
            t.Name = "TB_Download";
            t.Start();
            

            // The save thread starts at once and waits until trades are queued, so the start order
            // of the two threads does not matter.
            t = new Thread(SaveOrders);
            t.IsBackground = true;
            t.Name = "TB_Save";
            t.Start();
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// Runs on the download thread. With no statuses, a single unfiltered pass runs and _step
        /// stays at 1, which already satisfies SaveOrders' check that _step exceeds the count (1
        /// &gt; 0). With statuses, _step selects the current one and ends at count + 1; for three
        /// statuses it ends at 4.
        /// </summary>
        void DownLoadOrders()
        {
            if (StatusList.Count == 0)
            {
                DownLoadOrders(null);
            }
            else
            {
                while (_step <= StatusList.Count)
                {
                    DownLoadOrders(StatusList[_step - 1]);
                    _step++;
                }
            }
            // Set only after every step has returned, whether each step succeeded or gave up.
            isAllDown = true;
        }

        /// <summary>
        /// 通过指定的状态下载对应的订单
        /// </summary>
        void DownLoadOrders(string status)
        {
            // A one-row probe first reads the total for this status, so progress can be shown
            // before any page arrives. A failed or throwing probe raises DownloadError and
            // abandons only this status, and the caller moves on to the next step.
            bool hasNext = true;
            try
            {
                TradesSoldGetRequest req1 = new TradesSoldGetRequest
                {
                    Fields = "tid, buyer_nick",
                    PageSize = 1,
                    PageNo = 1,
                    StartCreated = StartCreated,
                    EndCreated = EndCreated,
                    Type = OrderType,
                    Status = status
                };
                TradesSoldGetResponse response1 = null;
                // In RDS mode the request goes through the RDS client; otherwise it uses the
                // standard Top client. Both use the shop's session key.
                if (TBApi.IsUseRDS)
                    response1 = TBApi.RDSXmlClient.Execute<TradesSoldGetResponse>(req1, LoginInfo.SessionKey);
                else
                    response1 = TBApi.TopXmlClient.Execute<TradesSoldGetResponse>(req1, LoginInfo.SessionKey);
                if (response1.IsError)
                {
                    if (DownloadError != null)
                    {
                        DownloadError(new DownloadErrorEventArgs(LoginInfo, "下载出错：" + response1.ErrCode + response1.ErrMsg + "|" + response1.SubErrCode + response1.SubErrMsg));
                    }
                    return;
                }
                else//此处判断是防止死循环的策略控制，保证最少下载1次
                {
                    // Adds the total once per step. _lastStep starts at 0 and _step at 1, so the
                    // first probe of each step counts and a repeated probe for the same step does
                    // not.
                    if (_lastStep != _step)
                    {
                        _lastStep = _step;
                        _totalResults += response1.TotalResults;
                    }

                    // A total of zero marks the status as empty, so the page loop below is
                    // skipped.
                    if (response1.TotalResults == 0)
                    {
                        hasNext = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // A probe exception is logged and reported once; unlike the page requests below,
                // the probe is not retried.
                Logger.Error(ex.ToString());
                if (DownloadError != null)
                {
                    DownloadError(new DownloadErrorEventArgs(LoginInfo, "下载出错：" + ex.Message));
                }
                return;
            }

            // errorTimes is not reset after a successful page, so it counts every failure within
            // this status. The fourth failure (4 > 3) gives up on the remaining pages.
            int pageNo = 1;
            int errorTimes = 0;

            while (hasNext)
            {
                try
                {
                    // Only tid, status and modified are requested; SaveTrade uses status and
                    // modified to skip closed or unchanged trades before fetching full details.
                    // UseHasNext makes the response carry HasNext, which ends the loop, so no page
                    // count is needed.
                    TradesSoldGetRequest req = new TradesSoldGetRequest
                    {
                        Fields = "tid, status, modified",
                        PageSize = _pageSize,
                        PageNo = pageNo,
                        StartCreated = StartCreated,
                        EndCreated = EndCreated,
                        Type = OrderType,
                        Status = status,
                        UseHasNext = true,
                    };
                    TradesSoldGetResponse response = null;
                    if (TBApi.IsUseRDS)
                        response = TBApi.RDSXmlClient.Execute<TradesSoldGetResponse>(req, LoginInfo.SessionKey);
                    else
                        response = TBApi.TopXmlClient.Execute<TradesSoldGetResponse>(req, LoginInfo.SessionKey);

                    // An error response is thrown so it counts toward errorTimes and
                    // MAX_ERROR_TIMES like any other exception.
                    if (response.IsError)
                    {
                        Logger.Warn("下载订单出错,重试下载，ErrorMsg：" + response.ErrCode + response.ErrMsg + response.SubErrCode + response.SubErrMsg);
                        throw new Exception(response.ErrCode + response.ErrMsg + "|" + response.SubErrCode + response.SubErrMsg);
                    }
                    else
                    {
                        // Locked because the save thread reads and removes entries of the same
                        // list at the same time.
                        lock (_tradeList)
                        {
                            _tradeList.AddRange(response.Trades);
                        }

                        // pageNo advances only on success, so a retry requests the same page
                        // again.
                        pageNo++;

                        hasNext = response.HasNext;
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(ex.ToString());
                    if (DownloadStatusChanged != null)
                    {
                        DownloadStatusChanged(new DownloadEventArgs(LoginInfo, string.Format("下载第{0}页时出错。", pageNo)));
                    }
                    // After each failure the loop sleeps 2 seconds and retries. For example, three
                    // failures on page 2 wait 6 seconds in total, and a fourth failure raises
                    // DownloadError and leaves the loop.
                    errorTimes++;
                    if (errorTimes > MAX_ERROR_TIMES)
                    {
                        if (DownloadError != null)
                        {
                            DownloadError(new DownloadErrorEventArgs(LoginInfo, "下载出错：" + ex.Message));
                        }
                        errorTimes = 0;
                        break;
                    }
                    else
                    {
                        Thread.Sleep(2000);
                    }
                }
            }
        }

        /// <summary>
        /// 保存订单信息
        /// </summary>
        void SaveOrders()
        {
            // Runs on the save thread and consumes _tradeList. i counts every trade taken from the
            // list, closed and unchanged ones included, and drives the "n/total" progress text.
            // The loop ends only through the completion branch or an exception; an exception
            // raises DownloadError and stops all further saving.
            int i = 0;
            try
            {
                while (true)
                {
                    // Finishing requires all three conditions: the downloader has set isAllDown,
                    // the queue is empty, and _step has passed the last status. When StatusList is
                    // empty, _step is 1 and the count is 0, so the last test holds.
                    if (isAllDown && _tradeList.Count == 0 && _step > StatusList.Count)
                    {
                        _isProcessing = false;
                        string msg = "";
                        if (_totalResults > 0)
                        {
                            if (closeCount > 0)
                            {
                                msg = string.Format("下载完成，共下载订单 {0} 条，其中交易关闭订单 {1} 条。", _totalResults, closeCount);
                            }
                            else
                            {
                                msg = string.Format("下载完成，共下载订单 {0} 条。", _totalResults);
                            }

                            // Statistics count only trades that were not closed. With
                            // _totalResults 120 and closeCount 20, both counters grow by 100. They
                            // are updated only when the probes reported trades.
                            TdShopTempLogInfo tempLog = TdStatService.GetShopTempLog(LoginInfo.ShopType, LoginInfo.ShopIdent);
                            tempLog.DownloadOrderTimes += 1;
                            tempLog.DownloadOrderCount += ((int)_totalResults) - closeCount;
                            TdStatService.SetShopTempLog(tempLog);
                            SaasStatShopInfo statInfo = SaasStatHelper.GetShopToday(LoginInfo.ShopType, LoginInfo.ShopIdent);
                            statInfo.DownloadOrderCount += ((int)_totalResults) - closeCount;
                            SaasStatHelper.SetShop(statInfo);
                        }
                        else
                        {
                            msg = "下载完成，没有下载到符合条件的订单。";
                        }

                        if (DownloadComplete != null)
                        {
                            DownloadComplete(new DownloadCompleteEventArgs(LoginInfo, msg));
                        }

                        break;
                    }

                    // Waits while the queue is empty or no probe total has arrived yet, posting a
                    // waiting message every 1.5 seconds.
                    if (_totalResults == 0 || _tradeList.Count == 0)
                    {
                        if (DownloadStatusChanged != null)
                        {
                            DownloadStatusChanged(new DownloadEventArgs(LoginInfo, "等待下载订单..."));
                        }

                        Thread.Sleep(1500);

                        continue;
                    }

                    string stepMsg = "";
                    // The step text is shown only for downloads with more than one status. After
                    // the downloader finishes, _step is count + 1, so it is shown as count: with 3
                    // statuses, _step 4 displays as 3/3.
                    if (StatusList.Count > 1)
                    {
                        stepMsg += string.Format("当前第 {0}/{1} 步，", _step <= StatusList.Count ? _step : _step - 1, StatusList.Count);
                    }
                    stepMsg += string.Format("保存订单 {0}/{1}。", i + 1, _totalResults);
                    if (DownloadStatusChanged != null)
                    {
                        DownloadStatusChanged(new DownloadEventArgs(LoginInfo, "正在保存订单，" + stepMsg));
                    }
                    // The lock is held for the whole SaveTrade call, so the download thread waits
                    // at AddRange while a trade is saved. The head element is removed after
                    // SaveTrade returns, whether or not it succeeded, so this loop does not retry
                    // a trade that failed.
                    lock (_tradeList)
                    {
                        var trade = _tradeList[0];
                        _errorTimes = 0;
                        SaveTrade(trade);
                        _tradeList.Remove(trade);
                        i++;
                    }
                }
            }
            catch (Exception ex)
            {
                if (DownloadError != null)
                {
                    DownloadError(new DownloadErrorEventArgs(LoginInfo, "保存订单出错！"));
                }
                Logger.Error(ex);
            }
        }

        /// <summary>
        /// Saves one listed trade. A closed trade is counted and its stored record deleted. An
        /// existing record whose last update time equals the listed modified time is skipped unless
        /// IsForceUpdate is set; only a hidden record is made visible again. Otherwise the full
        /// trade is fetched and mapped onto a new or existing TradeInfo, and its line items and
        /// gift rows are upserted in one transaction. Failures are retried recursively up to
        /// MAX_ERROR_TIMES.
        /// </summary>
        void SaveTrade(Trade trade)
        {
            if (trade == null)
            {
                return;
            }

            bool isNewRecord = false;

            try
            {
                // Looked up by platform name, shop and trade number, so the same trade id in
                // another shop is a separate record.
                var tradeInfo = _bllTrade.GetByTradeNo("TaoBao", LoginInfo.ShopIdent, trade.Tid.ToString());
                // Both closed states delete the stored trade instead of marking it, and nothing
                // further is fetched.
                if (trade.Status == "TRADE_CLOSED" || trade.Status == "TRADE_CLOSED_BY_TAOBAO")
                {
                    closeCount++;
                    if (tradeInfo != null)
                    {
                        _bllTrade.Delete(tradeInfo.TradeId);
                    }

                    return;
                }

                //新增
                if (tradeInfo == null)
                {
                    isNewRecord = true;
                    tradeInfo = new TradeInfo();
                    tradeInfo.ShopType = LoginInfo.ShopType;
                    tradeInfo.ShopIdent = LoginInfo.ShopIdent;
                }
                else//修改
                {
                    if (!IsForceUpdate)
                    {
                        // A missing modified time becomes DateTime.MaxValue, the same value stored
                        // in LastUpdateTime below, so such trades still compare equal.
                        DateTime modified = string.IsNullOrEmpty(trade.Modified) ? DateTime.MaxValue : DateTime.Parse(trade.Modified);

                        if (tradeInfo.LastUpdateTime.Equals(modified))
                        {
                            if (!tradeInfo.Visible)
                            {
                                tradeInfo.Visible = true;
                                _bllTrade.Update(tradeInfo);
                            }

                            return;
                        }
                    }
                    isNewRecord = false;
                }

                // Field list for the full-info request; orders and promotion_details supply the
                // line items and gift rows used below.
                string filter = "seller_nick, buyer_nick, title, type, created, tid, seller_rate,buyer_flag, buyer_rate, status, payment, discount_fee, adjust_fee, post_fee, total_fee, pay_time, end_time, modified, consign_time, buyer_obtain_point_fee, point_fee, real_point_fee, received_payment, commission_fee, buyer_memo, seller_memo, alipay_no, buyer_message, pic_path, num_iid, num, price, buyer_alipay_no, receiver_name, receiver_state, receiver_city, receiver_district, receiver_address, receiver_zip, receiver_mobile, receiver_phone, buyer_email,seller_flag, seller_alipay_no, seller_mobile, seller_phone, seller_name, seller_email, available_confirm_fee, has_post_fee, timeout_action_time, snapshot_url, cod_fee, cod_status, shipping_type, trade_memo, is_3D,buyer_memo,buyer_email, orders, promotion_details, invoice_name,area_id,buyer_area";

                _reqTradeFullinfoGet.Fields = filter;
                _reqTradeFullinfoGet.Tid = trade.Tid;

                var reqTradeFullinfoGetResponse = TBApi.IsUseRDS ? TBApi.RDSXmlClient.Execute(_reqTradeFullinfoGet, LoginInfo.SessionKey) : TBApi.TopXmlClient.Execute(_reqTradeFullinfoGet, LoginInfo.SessionKey);

                if (reqTradeFullinfoGetResponse.IsError)
                {
                    string msg = string.Format("TradeFullinfoGetRequest:{0} {1} {2} {3}", reqTradeFullinfoGetResponse.ErrCode, reqTradeFullinfoGetResponse.ErrMsg, reqTradeFullinfoGetResponse.SubErrCode, reqTradeFullinfoGetResponse.SubErrMsg);
                    Logger.Error(msg);
                    // Thrown so that the catch below counts it toward the retry limit.
                    throw new Exception(msg);
                }
                else
                {
                    // From here, trade is the full record instead of the listed one, and a retry
                    // passes this full object.
                    trade = reqTradeFullinfoGetResponse.Trade;
                }

                tradeInfo.Visible = true;

                tradeInfo.TradeNo = trade.Tid.ToString();//淘宝交易号
                tradeInfo.BuyerIdent = trade.BuyerNick;//平台帐号
                tradeInfo.GoodsMoney = string.IsNullOrEmpty(trade.TotalFee) ? 0 : Convert.ToDouble(trade.TotalFee);//商品总金额
                tradeInfo.PostFee = string.IsNullOrEmpty(trade.PostFee) ? 0 : Convert.ToDouble(trade.PostFee);//快递费
                // Uses the real point fee, and falls back to the nominal point fee only when the
                // real one is 0.
                tradeInfo.PayFeePoint = (int)(trade.RealPointFee == 0 ? trade.PointFee : trade.RealPointFee);//抵用点
                // Payment feeds this field and the next two, so all three take the same value.
                tradeInfo.TotalCash = string.IsNullOrEmpty(trade.Payment) ? 0 : Convert.ToDouble(trade.Payment);//实付总金额
                tradeInfo.PayFeeTotal = string.IsNullOrEmpty(trade.Payment) ? 0 : Convert.ToDouble(trade.Payment);//卖家实际收款
                tradeInfo.SellerRecvRefund = string.IsNullOrEmpty(trade.Payment) ? 0 : Convert.ToDouble(trade.Payment);//卖家实际收到款
                tradeInfo.State = trade.Status;
                tradeInfo.StateDesc = TBApi.StatusApiToCsv(trade);
                // The buyer message and memo are joined with a space, cut to 255 characters by
                // FixLen and then stripped of line breaks, so the result can end up shorter than
                // 255.
                tradeInfo.BuyerRemark = TextHelper.FixLen(trade.BuyerMessage + " " + trade.BuyerMemo, 255, true).Replace("\r", "").Replace("\n", "");//买家备注     
                tradeInfo.ReceiverName = trade.ReceiverName;
                tradeInfo.TransportType = trade.ShippingType;
                tradeInfo.ReceiverPhone = trade.ReceiverPhone;
                tradeInfo.ReceiverMobile = trade.ReceiverMobile;
                // Empty timestamps become DateTime.MaxValue instead of staying empty.
                tradeInfo.CreateTime = string.IsNullOrEmpty(trade.Created) ? DateTime.MaxValue : DateTime.Parse(trade.Created);
                tradeInfo.PayTime = string.IsNullOrEmpty(trade.PayTime) ? DateTime.MaxValue : DateTime.Parse(trade.PayTime);
                tradeInfo.EndTime = string.IsNullOrEmpty(trade.EndTime) ? DateTime.MaxValue : DateTime.Parse(trade.EndTime);
                tradeInfo.ConsignTime = string.IsNullOrEmpty(trade.ConsignTime) ? DateTime.MaxValue : DateTime.Parse(trade.ConsignTime);
                // Overwritten below by the joined item names.
                tradeInfo.GoodsTitle = trade.Title;
                tradeInfo.SellerRemark = TextHelper.FixLen(trade.SellerMemo, 255, true).Replace("\r", "").Replace("\n", ""); ;
                tradeInfo.InvoiceTitle = trade.InvoiceName;

                tradeInfo.ReceiverZip = trade.ReceiverZip;
                tradeInfo.ReceiverState = trade.ReceiverState;
                tradeInfo.ReceiverCity = trade.ReceiverCity;
                tradeInfo.ReceiverDistrict = trade.ReceiverDistrict;
                tradeInfo.ReceiverAddress = trade.ReceiverAddress;
                tradeInfo.Type = trade.Type;
                tradeInfo.TypeDesc = TradeTypeToDesc(trade.Type);
                tradeInfo.CodFee = string.IsNullOrEmpty(trade.CodFee) ? 0 : Convert.ToDouble(trade.CodFee);
                // Stored so the next download can detect an unchanged trade by comparing it with
                // the listed modified time.
                tradeInfo.LastUpdateTime = string.IsNullOrEmpty(trade.Modified) ? DateTime.MaxValue : DateTime.Parse(trade.Modified);
                tradeInfo.CodStatus = trade.CodStatus;
                // Uses the API's area id when present; otherwise GetRegionId resolves the id from
                // the names and returns 0 for an empty or unknown province.
                if (!string.IsNullOrEmpty(trade.AreaId))
                {
                    tradeInfo.RegionId = Convert.ToInt64(trade.AreaId);
                }
                else
                {
                    tradeInfo.RegionId = GetRegionId(trade.ReceiverState, trade.ReceiverCity, trade.ReceiverDistrict);
                }

                #region 商品信息

                string goodsTitle = "";
                int amount = 0;
                double discountFee = 0;//赠送和优惠总金额
                // Totals only items that are not closed: names are joined with a full-width comma,
                // quantities are summed, and discountFee is discounts minus adjustments. One item
                // with discount 5 and adjust 2 gives 3; an adjust of -2 would give 7.
                foreach (Order order in trade.Orders)
                {
                    var orderStatus = TBApi.StatusApiToCsv(trade, order);
                    if (orderStatus != "交易关闭")
                    {
                        // Any item in one of the three waiting refund states marks the whole trade
                        // as refunding; this code does not clear the field when no item is in
                        // refund.
                        if (order.RefundStatus=="WAIT_SELLER_AGREE"||order.RefundStatus=="WAIT_BUYER_RETURN_GOODS"||order.RefundStatus=="WAIT_SELLER_CONFIRM_GOODS")
                        {
                            tradeInfo.RefundStatus = (int)LorbeTix.Data.RefundStatus.REFUNDING;
                        }
                        //商品名称
                        string productName = GetShortName(order.NumIid.ToString()) == string.Empty ? order.Title : GetShortName(order.NumIid.ToString());
                        goodsTitle = goodsTitle + productName + "，";
                        //商品数量
                        amount += (int)order.Num;

                        if (!string.IsNullOrEmpty(order.DiscountFee))
                        {
                            discountFee += Convert.ToDouble(order.DiscountFee);
                        }

                        if (!string.IsNullOrEmpty(order.AdjustFee))
                        {
                            discountFee += (-1) * Convert.ToDouble(order.AdjustFee);
                        }
                    }
                }
                // Removes the trailing separator: "A，B，" becomes "A，B".
                if (goodsTitle.Length > 0)
                {
                    goodsTitle = goodsTitle.Substring(0, goodsTitle.Length - 1);
                }
                tradeInfo.GoodsTitle = goodsTitle;
                tradeInfo.GoodsAmount = amount;
                tradeInfo.DiscountFee = discountFee;
                tradeInfo.GoodsTitle = TextHelper.FixLen(tradeInfo.GoodsTitle, 255, true);
                #endregion

                #region 接单客服
                // Takes the order taker from the seller remark, between the prefix and the last
                // occurrence of the suffix. With prefix "[" and suffix "]", remark "x[k9]" gives
                // start 1 + 1 = 2, end 4 and OrderTaker "k9", cut to 50 characters. A missing
                // marker or empty text clears OrderTaker; when filtering is off or both markers
                // are empty, the existing value stays.
                if (filter_order_taker)//需要过滤接单客服
                {
                    if (order_taker_prefix.Length > 0 || order_taker_suffix.Length > 0)
                    {
                        int start = 0;
                        // Without a suffix the text runs to the end of the remark; without a
                        // prefix it starts at 0.
                        int end = tradeInfo.SellerRemark.Length;
                        if (order_taker_prefix.Length > 0)
                        {
                            start = tradeInfo.SellerRemark.IndexOf(order_taker_prefix);
                            if (start > -1)
                            {
                                start += order_taker_prefix.Length;
                            }
                        }
                        if (order_taker_suffix.Length > 0)
                        {
                            end = tradeInfo.SellerRemark.LastIndexOf(order_taker_suffix);
                        }
                        if (start > -1 && end > -1 && start < end)
                        {
                            tradeInfo.OrderTaker = tradeInfo.SellerRemark.Substring(start, end - start);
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
                }
                #endregion

                #region 快递单号
                string dlyCorp = "", dlyBillNo = "";
                LogisticsOrdersGetRequest req;


                // Tracking info is requested only for statuses where goods have shipped, or when a
                // cash-on-delivery order was accepted by the carrier. This call uses the standard
                // client even in RDS mode, and an error response leaves the carrier fields empty.
                if (trade.Status == "TRADE_FINISHED" || trade.Status == "WAIT_BUYER_CONFIRM_GOODS" || trade.Status == "TRADE_BUYER_SIGNED" || trade.CodStatus == "ACCEPTED_BY_COMPANY")
                {
                    req = new LogisticsOrdersGetRequest
                    {
                        Fields = "order_code,out_sid,company_name",
                        Tid = trade.Tid,
                    };

                    var reqLogisticsOrdersGetResponse = TBApi.TopXmlClient.Execute(req, LoginInfo.SessionKey);
                    if (!reqLogisticsOrdersGetResponse.IsError && reqLogisticsOrdersGetResponse.Shippings.Count > 0)
                    {
                        // Only the first shipping record is used; null values become empty
                        // strings.
                        dlyBillNo = reqLogisticsOrdersGetResponse.Shippings[0].OutSid ?? "";
                        dlyCorp = reqLogisticsOrdersGetResponse.Shippings[0].CompanyName ?? "";
                        tradeInfo.CodId = reqLogisticsOrdersGetResponse.Shippings[0].OrderCode ?? "";
                    }
                }
                #endregion

                // Maps the seller flag into the 200 range: flag 3 gives 203, and 0 or a negative
                // flag gives 206.
                int setSellerFlag = Convert.ToInt32(trade.SellerFlag <= 0 ? 6 + 200 : 200 + trade.SellerFlag);

                tradeInfo.ComboInfo = trade.Promotion;

                // The SQLite write lock is taken before the transaction, and both are disposed in
                // reverse order. Trade, items and gift rows are written on the same transaction,
                // and Commit runs last, so an exception before it skips the commit.
                using (var readwritelock = Garroren.BLL.DbAccess.GetSQLiteWriteLock_MainDB())
                using (var trans = Garroren.BLL.DbAccess.GetOleDbTransaction())
                {
                    int tradeId;
                    if (isNewRecord)
                    {
                        // Carrier info is written only when a lookup found something, so an empty
                        // lookup does not blank stored values.
                        if (!string.IsNullOrEmpty(dlyBillNo) || !string.IsNullOrEmpty(dlyCorp))
                        {
                            tradeInfo.DlyCorp = dlyCorp;
                            tradeInfo.DlyBillNo = dlyBillNo;
                        }
                        // Print and ship states are set only when a record is inserted: finished
                        // or awaiting-receipt trades get SelfPrint and SELF_SHIP, all others
                        // Unprint and UNSHIP. Updates keep the states already stored.
                        if (tradeInfo.State == "TRADE_FINISHED" || tradeInfo.State == "WAIT_BUYER_CONFIRM_GOODS")
                        {
                            tradeInfo.DlyBillStatus = (int)LorbeTix.Data.BillStatus.SelfPrint;
                            tradeInfo.ShipBillStatus = (int)LorbeTix.Data.BillStatus.SelfPrint;
                            tradeInfo.ShipStatus = (int)LorbeTix.Data.ShipStatus.SELF_SHIP;
                        }
                        else
                        {
                            tradeInfo.DlyBillStatus = (int)LorbeTix.Data.BillStatus.Unprint;
                            tradeInfo.ShipBillStatus = (int)LorbeTix.Data.BillStatus.Unprint;
                            tradeInfo.ShipStatus = (int)LorbeTix.Data.ShipStatus.UNSHIP;
                        }
                        tradeInfo.SellerFlag = setSellerFlag;
                        // Add returns the new id, which SaveOrder and the gift rows need as their
                        // TradeId.
                        tradeId = _bllTrade.Add(tradeInfo, trans);
                        tradeInfo.TradeId = tradeId;
                    }
                    else
                    {
                        tradeInfo.SellerFlag = setSellerFlag != 0 ? setSellerFlag : tradeInfo.SellerFlag;
                        if (!string.IsNullOrEmpty(dlyBillNo) || !string.IsNullOrEmpty(dlyCorp))
                        {
                            tradeInfo.DlyCorp = dlyCorp;
                            tradeInfo.DlyBillNo = dlyBillNo;
                        }
                        // For updates, TradeId comes from the stored record found at the start, so
                        // line items attach to that record.
                        _bllTrade.Update(tradeInfo, trans);
                    }

                    // Each item is saved with its trade, because a closed item also prunes gift
                    // rows against the trade's promotion list.
                    foreach (Order order in trade.Orders)
                    {
                        SaveOrder(trade, order, tradeInfo.TradeId, trans);
                    }

                    // Gift rows come from promotion details whose gift name contains neither of
                    // the two excluded words. The first qualifying gift uses the promotion id as
                    // OrderNo and later ones the MD5 of the gift name. The same gift therefore
                    // maps to the same row on every download and is upserted by trade id and
                    // OrderNo.
                    if (IsDownloadMJS)
                    {
                        if (trade.PromotionDetails != null)
                        {
                            int n = 0;
                            foreach (PromotionDetail item in trade.PromotionDetails)
                            {
                                if (!string.IsNullOrEmpty(item.GiftItemName) && !item.GiftItemName.Contains("优惠券") && !item.GiftItemName.Contains("彩票"))
                                {
                                    OrderInfo orderInfo = new OrderInfo
                                    {
                                        TradeId = tradeInfo.TradeId,
                                        ItemName = item.GiftItemName + "(" + item.PromotionName + ")",
                                        OriginalName = item.GiftItemName + "(" + item.PromotionName + ")",
                                        DealPrice = 0,
                                        DealCount = string.IsNullOrEmpty(item.GiftItemNum) ? 1 : Convert.ToInt32(item.GiftItemNum.Trim()),
                                        ItemCode = string.IsNullOrEmpty(item.GiftItemId) ? "" : item.GiftItemId,
                                        DiscountFee = string.IsNullOrEmpty(item.DiscountFee) ? 0 : Convert.ToDouble(item.DiscountFee.Trim())
                                    };
                                    if (n == 0)
                                    {
                                        orderInfo.OrderNo = item.PromotionId;
                                    }
                                    else
                                    {
                                        orderInfo.OrderNo = GetMD5String(item.GiftItemName);
                                    }
                                    n++;

                                    // Looks up the gift item's outer id for the stock and sell
                                    // codes. The literal string "null" is treated as empty, and a
                                    // failed lookup is ignored, so the gift row is still saved.
                                    try
                                    {
                                        if (!string.IsNullOrEmpty(item.GiftItemId))
                                        {
                                            ItemGetRequest reqItem = new ItemGetRequest
                                            {
                                                Fields = "num_iid,outer_id",
                                                NumIid = Convert.ToInt64(item.GiftItemId)
                                            };
                                            var reqItemGetResponse = TBApi.TopXmlClient.Execute(reqItem, LoginInfo.SessionKey);
                                            if (!reqItemGetResponse.IsError)
                                            {
                                                orderInfo.StockCode = (string.IsNullOrEmpty(reqItemGetResponse.Item.OuterId) || reqItemGetResponse.Item.OuterId == "null") ? "" : reqItemGetResponse.Item.OuterId;
                                                orderInfo.SellCode = orderInfo.StockCode;
                                            }
                                        }
                                    }
                                    catch { }
                                    var orderInfoSaved = _bllOrder.GetBy(tradeInfo.TradeId, orderInfo.OrderNo, trans);
                                    if (orderInfoSaved == null)
                                    {
                                        _bllOrder.Add(orderInfo, trans);
                                    }
                                    else
                                    {
                                        orderInfo.OrderId = orderInfoSaved.OrderId;
                                        _bllOrder.Update(orderInfo, trans);
                                    }
                                }
                            }
                        }
                    }

                    // The saved trade is added to TBSecureHelper's shared list under its lock,
                    // before the transaction commits.
                    lock (Helper.TBSecureHelper.DownLoadTradeList)
                    {
                        Helper.TBSecureHelper.DownLoadTradeList.Add(tradeInfo);
                    }
                    trans.Commit();
                }
            }
            catch (Exception ex)
            {
                // While _errorTimes is 1 to 3, SaveTrade runs again after one second, repeating
                // the whole save, including the record lookup and full-info request. The fourth
                // failure resets the counter and only reports the error. Exceptions thrown by
                // event handlers here reach SaveOrders, which stops its loop.
                _errorTimes++;

                if (_errorTimes > MAX_ERROR_TIMES)
                {
                    _errorTimes = 0;
                    if (DownloadStatusChanged != null)
                    {
                        DownloadStatusChanged(new DownloadEventArgs(LoginInfo, string.Format("保存订单{0}过程中出错！\r\n{1}", trade.Tid, ex.Message)));
                    }
                }
                else
                {
                    Thread.Sleep(1000);
                    if (DownloadStatusChanged != null)
                    {
                        DownloadStatusChanged(new DownloadEventArgs(LoginInfo, string.Format("订单{0}保存出错，正在第{1}次尝试重新下载...", trade.Tid, _errorTimes)));
                    }

                    SaveTrade(trade);
                }
                // Each failed attempt is logged, including those that were retried, after any
                // retry has returned.
                Logger.Error(ex.ToString());
            }
        }

        /// <summary>
        /// 获取字符串的MD5值
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        string GetMD5String(string str)
        {
            // Returns the 32-character uppercase hex MD5 of the UTF-8 bytes. It gives gift rows a
            // stable OrderNo, and SaveOrder recomputes it to match stored gift rows.
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] bytValue, bytHash;
            bytValue = System.Text.Encoding.UTF8.GetBytes(str);
            bytHash = md5.ComputeHash(bytValue);
            md5.Clear();
            StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < bytHash.Length; i++)
            {
                sb.Append(bytHash[i].ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 保存订单明细
        /// </summary>
        /// <param name="order"></param>
        /// <param name="tradeId"></param>
        void SaveOrder(Trade trade, Order order, int tradeId, System.Data.SQLite.SQLiteTransaction trans)
        {
            // Builds the row for one line item. The stock and sell codes use the SKU outer id and
            // fall back to the item outer id when the SKU id is empty or the literal "null".
            OrderInfo orderInfo = new OrderInfo
            {
                TradeId = tradeId,
                OriginalName = order.Title,
                ItemName = GetShortName(order.NumIid.ToString()) == string.Empty ? order.Title : GetShortName(order.NumIid.ToString()),
                DealPrice = string.IsNullOrEmpty(order.Price) ? 0 : Convert.ToDouble(order.Price),
                DealCount = (int)order.Num,
                StockCode = (string.IsNullOrEmpty(order.OuterSkuId) || order.OuterSkuId == "null") ? order.OuterIid : order.OuterSkuId,
                SellCode = (string.IsNullOrEmpty(order.OuterSkuId) || order.OuterSkuId == "null") ? order.OuterIid : order.OuterSkuId,
                StockAttr = order.SkuPropertiesName,
                ItemMeal = order.ItemMealName,
                Status = order.Status,
                ItemCode = order.NumIid.ToString(),
                OrderNo = order.Oid.ToString(),
                RefundState = order.RefundStatus,
            };

            //交易关闭
            if (orderInfo.Status == "TRADE_CLOSED" || orderInfo.Status == "TRADE_CLOSED_BY_TAOBAO")
            {
                // A closed item deletes its row. With gifts enabled, every stored zero-price row
                // of the trade is also deleted unless its OrderNo matches a current promotion id
                // or the MD5 of a current gift name, which is how SaveTrade numbers gift rows.
                _bllOrder.DeleteBy(tradeId, order.Oid.ToString(), trans);//删除对应的订单
                if (IsDownloadMJS)
                {
                    var list = _bllOrder.GetModelList(string.Format("TradeId = {0} AND DealPrice = 0", tradeId));
                    if (list != null)
                    {
                        foreach (var item in list)
                        {
                            bool isFind = false;
                            if (trade.PromotionDetails != null && trade.PromotionDetails.Count > 0)
                            {
                                foreach (var promotion in trade.PromotionDetails)
                                {
                                    if (!string.IsNullOrEmpty(promotion.GiftItemName))
                                    {
                                        if (promotion.PromotionId == item.OrderNo || GetMD5String(promotion.GiftItemName) == item.OrderNo)
                                        {
                                            isFind = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            if (!isFind)
                            {
                                _bllOrder.DeleteBy(tradeId, item.OrderNo, trans);//删除对应的订单
                            }
                        }
                    }
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(order.DiscountFee))
                {
                    orderInfo.DiscountFee = Convert.ToDouble(order.DiscountFee);
                }

                if (!string.IsNullOrEmpty(order.AdjustFee))
                {
                    orderInfo.AdjustPrice = Convert.ToDouble(order.AdjustFee);
                }

                // A picture path gets "_sum.jpg" appended; an empty path stays empty.
                orderInfo.GoodsPicUrl = string.IsNullOrEmpty(order.PicPath) ? "" : order.PicPath + "_sum.jpg";

                // Upsert keyed by trade id and item id: an existing row keeps its OrderId and is
                // overwritten with the new values.
                var orderInfoSaved = _bllOrder.GetBy(tradeId, orderInfo.OrderNo, trans);
                if (orderInfoSaved == null)
                {
                    _bllOrder.Add(orderInfo, trans);
                }
                else
                {
                    orderInfo.OrderId = orderInfoSaved.OrderId;
                    _bllOrder.Update(orderInfo, trans);
                }
            }
        }

        /// <summary>
        /// 获得简称
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        string GetShortName(string key)
        {
            // Per-instance cache. Misses are not cached, so an item without a local goods record
            // is queried again on every call.
            if (OriginalNameCollection.ContainsKey(key))
            {
                return OriginalNameCollection[key].ToString();
            }
            else
            {
                Garroren.BLL.Goods goodsInfo = new Garroren.BLL.Goods();
                GoodsInfo modelInfo = goodsInfo.GetModel(LoginInfo.ShopType, LoginInfo.ShopIdent, key);
                if (modelInfo != null)
                {
                    OriginalNameCollection.Add(key, modelInfo.ShortName);
                    return modelInfo.ShortName;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Resolves a region id by walking province, city and district names through the shared
        /// region list, ignoring case and matching each level only among children of the level
        /// above. It returns the deepest level found: a known province and city with an unknown
        /// district return the city's id, and an empty or unknown province returns 0.
        /// </summary>
        public static long GetRegionId(string state, string city, string district)
        {
            if (string.IsNullOrEmpty(state))
            {
                return 0;
            }

            // The region table is loaded on first use and shared by all instances; it is not
            // refreshed afterwards.
            if (_regionList == null)
            {
                Garroren.BLL.Region regionLogic = new Garroren.BLL.Region();
                _regionList = regionLogic.GetAll();
            }

            var stateRegion = _regionList.Find(o => state.Equals(o.Name, StringComparison.OrdinalIgnoreCase));

            if (stateRegion == null)
            {
                return 0;
            }

            if (string.IsNullOrEmpty(city))
            {
                return stateRegion.RegionId;
            }

            var cityRegion = _regionList.Find(o => o.ParentId == stateRegion.RegionId && city.Equals(o.Name, StringComparison.OrdinalIgnoreCase));

            if (cityRegion == null)
            {
                return stateRegion.RegionId;
            }

            if (string.IsNullOrEmpty(district))
            {
                return cityRegion.RegionId;
            }

            var districtRegion = _regionList.Find(o => o.ParentId == cityRegion.RegionId && district.Equals(o.Name, StringComparison.OrdinalIgnoreCase));

            if (districtRegion == null)
            {
                return cityRegion.RegionId;
            }

            return districtRegion.RegionId;
        }

        /// <summary>
        /// Static cache for GetRegionId; it stays null until the first lookup with a non-empty
        /// province.
        /// </summary>
        static List<RegionInfo> _regionList = null;

        #endregion

        #region 其他方法

        #region 客户端的方法


        /// <summary>
        /// 获得发货方式描述
        /// </summary>
        /// <param name="shippingType"></param>
        /// <returns></returns>
        public static String ShippingTypeToDesc(String shippingType)
        {
            // Maps shipping codes to display text, ignoring case; null gives an empty string and
            // unknown codes are returned unchanged.
            if (shippingType == null) { return ""; }

            switch (shippingType.ToLower())
            {
                case "free":
                    return "卖家承担运费";
                case "express":
                    return "快递";
                case "post":
                    return "平邮";
                case "ems":
                    return "EMS";
                default:
                    return shippingType;
            }
        }

        /// <summary>
        /// 交易类型
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static String TradeTypeToDesc(String type)
        {
            // Maps trade types the same way: case is ignored, so "FIXED" and "fixed" map alike,
            // null gives an empty string and unknown types are returned unchanged.
            if (type == null) { return ""; }

            switch (type.ToLower())
            {
                case "fixed":
                    return "一口价";
                case "auction":
                    return "拍卖";
                case "guarantee_trade":
                    return "一口价、拍卖";
                case "auto_delivery":
                    return "自动发货";
                case "independent_simple_trade":
                    return "旺店入门版交易";
                case "independent_shop_trade":
                    return "旺店标准版交易";
                case "ec":
                    return "直冲";
                case "cod":
                    return "货到付款";
                case "fenxiao":
                    return "分销";
                case "game_equipment":
                    return "游戏装备";
                case "shopex_trade":
                    return "ShopEX交易";
                case "netcn_trade":
                    return "万网交易";
                case "external_trade":
                    return "统一外部交易";
                case "step":
                    return "万人团";
                case "instant_trade":
                    return "即时到账";
                case "b2c_cod":
                    return "大商家货到付款";
                case "hotel_trade":
                    return "酒店类型交易";
                case "super_market_trade":
                    return "商超交易";
                case "super_market_cod_trade":
                    return "商超货到付款交易";
                case "taohua":
                    return "淘花网交易类型";
                case "waimai":
                    return "外卖交易类型";
                case "nopaid":
                    return "即时到帐/趣味猜交易类型";
                default:
                    return type;
            }
        }

        #endregion

        #endregion
    }
}
