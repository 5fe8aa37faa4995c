/*
 * Downloads sold trades from the Taobao TOP API and upserts them, with their line items, into the
 * local order tables, while a small dialog shows progress. Loading the form starts two background
 * threads that share _tradeList. DownLoadOrders pages through each requested status and appends
 * trades to the list. SaveOrders repeatedly takes the first queued trade and hands it to
 * SaveTrade, which maps it to a TBOrderInfo, calls SaveOrder for each sub-order and then inserts,
 * updates or deletes the local row. _step, _totalResults and isAllDown, written by the download
 * thread, tell the save thread when to stop, after which it logs download counts and closes with
 * OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using LorbeTix.Biz;
using LorbeTix.Helper;
using LorbeTix.DAL;
using LorbeTix.Data;
using Garroren.Model;

using Top.Api.Request;
using Top.Api.Response;
using Top.Api.Domain;
using DevExpress.XtraEditors.Repository;
using System.Windows.Forms.VisualStyles;

namespace LorbeTix
{
    public class FrmTBDownOrderApi : BaseForm
    {
        private IContainer components;
        private Label lblStatus;
        private Label lblCounterStatus;
        private DevExpress.XtraEditors.ProgressBarControl proBarDown;
        /// <summary>
        /// Queue shared by both threads: the download thread appends whole pages and the save
        /// thread removes index 0, and both changes are made inside lock(_tradeList).
        /// </summary>
        private List<Trade> _tradeList = new List<Trade>();
        /// <summary>
        /// Page being requested for the current status; reset to 1 at each step and advanced by the
        /// recursive paging in DownLoadOrders(string), so a retry after an error resumes on the
        /// page that failed.
        /// </summary>
        private int _pageNo=0;
        private int _pageSize = 30;
        /// <summary>
        /// Sum of TotalResults reported by the API, added once per status step; the save thread
        /// uses it as the progress maximum, in its waiting check and for the final counts.
        /// </summary>
        private long _totalResults = 0;
        private List<string> _statusList = new List<string>();
        private TBOrderList dalOrderList = new TBOrderList();
        private TBOrderDetail dalOrderDetail = new TBOrderDetail();
        /// <summary>
        /// Set by the download thread once every status has been paged through; the save thread can
        /// finish only after this is true.
        /// </summary>
        private bool isAllDown =false;
        /// <summary>
        /// Number of trades found closed and deleted locally; subtracted from _totalResults when
        /// the download counters are logged.
        /// </summary>
        private int closeCount = 0;
        private bool _isDownFlag = false;
        /// <summary>
        /// 是否下载货品图片
        /// </summary>
        private bool _isDownGoodsPic = false;
        /// <summary>
        /// 是否下载新地址订单
        /// </summary>
        private bool _isDownNewAddr = false;
        /// <summary>
        /// Automatic retries allowed per trade in SaveTrade before the user is asked; _errorTimes
        /// counts them and SaveOrders resets it for each new trade.
        /// </summary>
        private int MAX_ERROR_TIMES = 3;

        /// <summary>
        /// Reused for every full-info lookup; only the save thread touches it, and Fields and Tid
        /// are set again before each call.
        /// </summary>
        private TradeFullinfoGetRequest _reqTradeFullinfoGet = new TradeFullinfoGetRequest();
        /// <summary>
        /// 1-based index into StatusList of the status being downloaded; after the download loop it
        /// ends at Count + 1, which the save thread reads as all steps being done.
        /// </summary>
        private int _step = 1;
        private int _errorTimes = 0;
        /// <summary>
        /// True from Load until the save thread finishes; while true the FormClosing handler
        /// refuses to close the dialog.
        /// </summary>
        private bool _isProcessing = false;
        private string[] filter_word_array;
        private bool filter_order_taker = false;
        private string order_taker_prefix;
        private string order_taker_suffix;
        public FrmTBDownOrderApi()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体事件...

        /// <summary>
        /// Copies the shop's filter-word and order-taker settings into fields before the threads
        /// start, because SaveTrade and SaveOrder read them on the save thread.
        /// </summary>
        private void FrmTBDownOrderApi_Load(object sender, EventArgs e)
        {
            ShopInfo shop = UserService.CurrentShop;
            this.filter_order_taker = shop.FilterOrderTaker;
            this.order_taker_prefix = shop.OrderTakerPrefix;
            this.order_taker_suffix = shop.OrderTakerSuffix;
            string filter_word = shop.FilterWords;
            // Splits on both the ASCII and the full-width space; runs of spaces leave empty
            // entries, which the replace loops skip with their Trim check. Example: "A  B" gives
            // {"A", "", "B"}.
            this.filter_word_array = filter_word.Split(new char[] { ' ', '　' });
            SetStatusText("");
            SetCounterStatusText("");

            this._pageNo = 1;
            this._isProcessing = true;
            // Both threads are background threads, so they do not keep the process alive if the
            // application exits.
            Thread downTh = new Thread(new ThreadStart(DownLoadOrders));
            downTh.IsBackground = true;
            downTh.Name = "Download";
            downTh.Start();

            downTh = new Thread(new ThreadStart(SaveOrders));
            downTh.IsBackground = true;
            downTh.Name = "Save";
            downTh.Start();
        }
        //多线程保存订单
        private void SaveOrders()
        {
            // Runs on the Save thread and polls the queue instead of waiting on a signal: it
            // sleeps 1.5 seconds while nothing is queued and otherwise saves one trade per pass,
            // touching controls only through Invoke. idx counts the trades saved so far and drives
            // the counter text and the progress bar.
            int idx = 0;
            ThreadStart showProBarDown = delegate
            {
                this.proBarDown.Visible = true;
                proBarDown.Properties.Step = 1;
                proBarDown.Properties.ShowTitle = true;
                proBarDown.Properties.PercentView = true;
                proBarDown.Properties.Minimum = 0;
                proBarDown.Position = 0;
            };
            // Invoke blocks until the UI thread has configured the bar, so it is ready before the
            // first Maximum and Position updates.
            this.Invoke(showProBarDown);

            while (true)
            {
                // Ends only when all three hold: the download thread is done, the queue is
                // drained, and _step has moved past the last status. With an empty StatusList
                // _step stays 1, so 1 > 0 is already true once the single unfiltered download
                // finishes.
                if (isAllDown && _tradeList.Count == 0 && _step > this._statusList.Count)
                {
                    this._isProcessing = false;
                    SetStatusText("下载完成。");
                    string msg = "";
                    if (_totalResults > 0)
                    {
                        if (closeCount > 0)
                        {
                            msg = string.Format("共下载订单 {0} 条，其中交易关闭订单 {1} 条。", _totalResults, closeCount);
                        }
                        else
                        {
                            msg = string.Format("共下载订单 {0} 条。", _totalResults);
                        }

                        //记录下载量日志
                        LorbeTix.Data.TempLogInfo templog = TempLogService.GetMyTempLog();
                        templog.DownloadOrderTimes += 1;
                        // Logged counts exclude closed trades: with 50 downloaded and 4 closed, 46
                        // is added to each counter.
                        templog.DownloadOrderCount += (int)_totalResults - closeCount;
                        TempLogService.SetMyTempLog(templog);

                        // The same totals are also added to the per-shop log, keyed by shop type
                        // and shop identifier.
                        Garroren.Model.TdShopTempLogInfo shoplog = TdStatService.GetShopTempLog(UserService.CurrentShop.ShopType, UserService.CurrentShop.ShopIdent);
                        shoplog.DownloadOrderTimes += 1;
                        shoplog.DownloadOrderCount += (int)_totalResults - closeCount;
                        TdStatService.SetShopTempLog(shoplog);
                    }
                    else
                    {
                        msg = "下载完成，没有下载到符合条件的订单。";
                    }
                    ThreadStart showSelect = delegate
                    {
                        UIHelper.ShowMessage(msg, "下载完成");
                    };
                    this.Invoke(showSelect);

                    // Setting DialogResult closes the modal dialog; _isProcessing was cleared
                    // above, so FormClosing lets it through.
                    this.DialogResult = DialogResult.OK;
                    break;
                }

                if (_totalResults == 0 || _tradeList.Count == 0)
                {
                    //_totalResults == 0表示货品库存不足 或者 没有可下载的订单
                    SetStatusText("等待下载订单...");
                    // Also reached before the first page arrives, since _totalResults starts at 0;
                    // after the sleep the loop tests for completion again.
                    Thread.Sleep(1500);
                    continue;
                }

                SetStatusText("正在保存订单...");
                string ccStatus = "";
                if (_statusList.Count > 1)
                {
                    // After the download loop _step is Count + 1, so _step - 1 keeps the display
                    // in range: with 3 statuses it reads 3/3 and not 4/3.
                    ccStatus += string.Format("当前第 {0}/{1} 步，", (_step <= this._statusList.Count ? this._step : this._step - 1), this._statusList.Count);
                }
                ccStatus += string.Format("保存订单 {0}/{1}。", idx + 1, _totalResults);
                SetCounterStatusText(ccStatus);

                int tmpidx = idx;
                ThreadStart showData = delegate
                {
                    this.proBarDown.Properties.Maximum = (int)_totalResults;
                    // While the loop runs _isProcessing is true, so the bar shows idx + 1: while
                    // the first trade is being saved it shows position 1 of _totalResults.
                    this.proBarDown.Position = tmpidx + (this._isProcessing ? 1 : 0);
                };
                this.Invoke(showData);

                // The lock is held through SaveTrade, including its API calls and retries, so the
                // download thread cannot append its next page until the current trade is saved.
                lock (_tradeList)
                {
                    Trade trade = _tradeList[0];
                    _errorTimes = 0;//正常保存一条，重试次数清空
                    SaveTrade(trade);
                    _tradeList.Remove(trade);
                    idx++;
                }

            }

        }

        #endregion

        #region 日期属性...

        /// <summary>
        /// Creation-time range copied into every sold-trades request.
        /// </summary>
        public DateTime? StartCreated
        {
            get;
            set;
        }

        public DateTime? EndCreated
        {
            get;
            set;
        }

        #endregion API

        #region 交易状态转换...

        /// <summary>
        /// 将状态转换成中文汉字
        /// </summary>
        /// <param name="trade"></param>
        /// <returns></returns>
        public static string StatusApiToCsv(Trade trade)
        {
            return StatusApiToCsv(trade, null);
        }

        /// <summary>
        /// The sub-order's own status wins when present; otherwise the trade's status is used. The
        /// Chinese text returned here is compared elsewhere, and "交易关闭" decides whether SaveTrade
        /// and SaveOrder delete instead of save, so changing these strings changes that behaviour.
        /// </summary>
        public static string StatusApiToCsv(Trade trade, Order order)
        {
            if (trade == null || trade.Status == null)
            {
                return "";
            }
            string status = (order == null || string.IsNullOrEmpty(order.Status)) ? trade.Status : order.Status;
            // Trade type is compared in lower case, and only "cod" selects the cash-on-delivery
            // wording.
            string codeflag = string.IsNullOrEmpty(trade.Type) ? "" : trade.Type.ToLower();//货到付款
            switch (status.ToUpper())
            {
                case "WAIT_BUYER_PAY":
                case "TRADE_NO_CREATE_PAY":
                    //等待买家付款/未创建支付宝交易(货到付款没有支付宝交易信息)
                    if (codeflag == "cod")
                    {
                        return "等待买家确认货到付款订单信息";
                    }
                    return "等待买家付款";
                case "WAIT_SELLER_SEND_GOODS":
                    //买家已付款，等待卖家发货
                    if (codeflag == "cod")
                    {
                        return "买家已确认，等待卖家发货";
                    }
                    return "买家已付款，等待卖家发货";
                case "TRADE_CLOSED":
                case "TRADE_CLOSED_BY_TAOBAO":
                    //交易关闭/交易关闭-拍下减库存或下单减库存交易自动关闭
                    return "交易关闭";
                case "TRADE_FINISHED":
                    //交易成功
                    return "交易成功";
                case "WAIT_BUYER_CONFIRM_GOODS":
                    //卖家已发货，等待买家确认收货
                    if (codeflag == "cod")
                    {
                        return "卖家已发货，等待买家确认收货并付款";
                    }
                    return "卖家已发货，等待买家确认";
                case "TRADE_BUYER_SIGNED":
                    //买家已签收，货到付款专用
                    return "买家已签收，回款至卖家";
            }
            // Status codes not listed above pass through unchanged.
            return status;
        }

        /// <summary>
        /// Matches case-insensitively; null gives an empty string and any unlisted shipping type is
        /// returned unchanged.
        /// </summary>
        public static string ShippingTypeToCn(string shippingType)
        {
            if (shippingType == null)
            {
                return "";
            }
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
            }
            return shippingType;
        }

        #endregion 交易状态转换...

        /// <summary>
        /// Passed as the Type filter of every sold-trades request.
        /// </summary>
        public string OrderType
        {
            get;
            set;
        }


        /// <summary>
        /// 订单状态列表
        /// </summary>
        public List<string> StatusList
        {
            // Each entry is downloaded as its own step; an empty list means one download with no
            // status filter.
            get { return _statusList; }
            set { _statusList = value; }
        }

        #region 下载订单的过程...

        #region 分步下载...

        /// <summary>
        /// Runs on the Download thread. _step is a field and not a local so the save thread can
        /// follow progress; _pageNo is reset before each status because the paging recursion leaves
        /// it on the last page.
        /// </summary>
        private void DownLoadOrders()
        {
            if (StatusList.Count == 0)
            {
                DownLoadOrders(null);
                this.isAllDown = true;
                return;
            }

            for (; _step <= StatusList.Count; _step++)
            {
                this._pageNo = 1;
                DownLoadOrders(StatusList[_step - 1]);
            }
            this.isAllDown = true;
        }
        
        /// <summary>
        /// Fetches one page, queues its trades and recurses for the next page while more remain, so
        /// one call downloads every page of a status. A failed call, including an error response
        /// turned into an exception, asks the user and on Yes retries the same status from the
        /// current _pageNo.
        /// </summary>
        private void DownLoadOrders(string status)
        {
            try
            {
                TradesSoldGetRequest req = new TradesSoldGetRequest();
                req.Fields = "seller_nick, buyer_nick, title, type, created, tid, seller_rate, buyer_rate, status, "
                    + "payment, discount_fee, adjust_fee, post_fee, total_fee, pay_time, end_time, modified, consign_time, "
                    + "buyer_obtain_point_fee, point_fee, real_point_fee, received_payment, commission_fee, pic_path, num_iid, num, price, cod_fee, cod_status, shipping_type, "
                    + "receiver_name, receiver_state, receiver_city, receiver_district, receiver_address, receiver_zip, receiver_mobile, receiver_phone, orders";
                req.PageSize = _pageSize;
                req.PageNo = _pageNo;
                req.StartCreated = this.StartCreated;
                req.EndCreated = this.EndCreated;
                req.Type = this.OrderType;
                req.Status = status;
                TradesSoldGetResponse response = TBApi.TopXmlClient.Execute(req, UserService.CurrentShop.SessionKey);
                if (response.IsError)
                {
                    throw new Exception(response.ErrMsg);
                }

                lock (_tradeList)
                {
                    if (response.Trades != null)
                    {
                        _tradeList.AddRange(response.Trades);
                    }
                }

                //每一步只累计一次总下载数
                if (_lastStep != _step)
                {
                    // Every page and every retry reports the same TotalResults, so only the first
                    // response of a step is added.
                    _lastStep = _step;
                    _totalResults += response.TotalResults;
                }
                // Example with 75 results: page 1 gives 30 < 75, page 2 gives 60 < 75, page 3
                // gives 90, so paging stops after three requests.
                if (req.PageSize * _pageNo < response.TotalResults)
                {
                    _pageNo++;
                    DownLoadOrders(status);
                }
            }
            catch (Exception ex)
            {
                if (UIHelper.ShowMessage(ex.Message + "\r\n是否重新下载出错的订单？", "下载出错", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    DownLoadOrders(status);
                }
            }
        }

        #endregion 分步下载...

        /// <summary>
        /// Runs on the save thread inside the queue lock. Builds a local order from the trade,
        /// optionally replaced by the full-info record, writes each sub-order through SaveOrder,
        /// then inserts, updates or deletes the local order by order number. Failures are retried
        /// automatically up to MAX_ERROR_TIMES with a 2-second pause, and after that the user
        /// decides.
        /// </summary>
        private void SaveTrade(Trade trade)
        {
            TBOrderInfo info = new TBOrderInfo();//本地订单

            try
            {
                // The full-info call is made only when flags or address comparison are wanted, and
                // never for closed trades.
                if (IsDownFlag || IsDownNewAddr)
                {
                    if (trade.Status != "TRADE_CLOSED" && trade.Status != "TRADE_CLOSED_BY_TAOBAO")
                    {
                        if (IsDownFlag || IsDownNewAddr)
                        {
                            _reqTradeFullinfoGet.Fields = "seller_nick, buyer_nick, title, type, created, tid, seller_rate,buyer_flag, buyer_rate, status, "
                                + "payment, discount_fee, adjust_fee, post_fee, total_fee, pay_time, end_time, modified, consign_time, "
                                + "buyer_obtain_point_fee, point_fee, real_point_fee, received_payment, commission_fee, buyer_memo, seller_memo, alipay_no, buyer_message, pic_path, num_iid, num, price, buyer_alipay_no, "
                                + "receiver_name, receiver_state, receiver_city, receiver_district, receiver_address, receiver_zip, receiver_mobile, receiver_phone, buyer_email,"
                                + "seller_flag, seller_alipay_no, seller_mobile, seller_phone, seller_name, seller_email, available_confirm_fee, has_post_fee, timeout_action_time, snapshot_url, cod_fee, cod_status, shipping_type, trade_memo, "
                                + "is_3D,buyer_memo,buyer_email, orders, promotion_details, invoice_name";
                            _reqTradeFullinfoGet.Tid = trade.Tid;
                            TradeFullinfoGetResponse response = TBApi.TopXmlClient.Execute(_reqTradeFullinfoGet, UserService.CurrentShop.SessionKey);
                            Trade trade2 = response.Trade;
                            // IsNewAddress is true when any receiver field differs between the
                            // list record and the full record; the full record then replaces trade
                            // for all mapping below, including retries made from the catch block.
                            info.IsNewAddress = (trade.ReceiverName != trade2.ReceiverName || trade.ReceiverMobile != trade2.ReceiverMobile || trade.ReceiverPhone != trade2.ReceiverPhone || trade.ReceiverZip != trade2.ReceiverZip || trade.ReceiverState != trade2.ReceiverState || trade.ReceiverCity != trade2.ReceiverCity || trade.ReceiverDistrict != trade2.ReceiverDistrict || trade.ReceiverAddress != trade2.ReceiverAddress);
                            trade = trade2;
                        }
                    }
                }

                info.Visible = true;
                info.OrderNo = trade.Tid.ToString();
                info.AccountId = trade.BuyerNick;
                info.PayAccount = trade.BuyerAlipayNo;
                // Money fields arrive as strings; an empty value becomes 0.
                info.GoodsMoney = string.IsNullOrEmpty(trade.TotalFee) ? 0 : Convert.ToDouble(trade.TotalFee);
                info.Postage = string.IsNullOrEmpty(trade.PostFee) ? 0 : Convert.ToDouble(trade.PostFee);
                info.Score = (int)trade.PointFee;
                info.GainScore = (int)trade.BuyerObtainPointFee;
                info.TotalMoney = string.IsNullOrEmpty(trade.Payment) ? 0 : Convert.ToDouble(trade.Payment);
                info.ActualPayMoney = string.IsNullOrEmpty(trade.Payment) ? 0 : Convert.ToDouble(trade.Payment);
                info.ActualPayScore = (int)trade.RealPointFee;
                info.OrderStatus = StatusApiToCsv(trade);
                // Buyer message and buyer memo are joined by a space, passed to TextHelper.FixLen
                // with a limit of 255, then stripped of line breaks so the remark stays on one
                // line.
                info.BuyerRemark = TextHelper.FixLen(trade.BuyerMessage + " " + trade.BuyerMemo, 255, true).Replace("\r", "").Replace("\n", "");
                info.BuyerName = trade.ReceiverName;
                info.ShippingType = ShippingTypeToCn(trade.ShippingType);
                info.BuyerTel = trade.ReceiverPhone;
                info.BuyerMobile = trade.ReceiverMobile;
                info.CreateTime = string.IsNullOrEmpty(trade.Created) ? DateTime.MaxValue : DateTime.Parse(trade.Created);//为空时，显示的是9999年
                info.PayTime = string.IsNullOrEmpty(trade.PayTime) ? DateTime.MaxValue : DateTime.Parse(trade.PayTime);//为空时，显示的是9999年
                info.GoodsTitle = trade.Title;
                info.GoodsCategoryId = 0;
                info.LogiBillNo = "";
                info.LogiCorp = "";
                info.OrderRemark = TextHelper.FixLen(trade.SellerMemo, 255, true).Replace("\r", "").Replace("\n", "");
                info.ShopId = 0;
                info.ShopName = trade.Title;
                info.InvoiceTitle = trade.InvoiceName;

                info.BuyerZip = trade.ReceiverZip;
                info.BuyerState = trade.ReceiverState;
                info.BuyerCity = trade.ReceiverCity;
                info.BuyerDistrict = trade.ReceiverDistrict;
                info.BuyerAddress = trade.ReceiverAddress;

                string goodsTitle = "";
                int goodsAmount = 0;
                // Closed sub-orders are left out of the title and the item count but still go to
                // SaveOrder, which deletes their local rows. The refund status becomes 退款中 if any
                // open sub-order is in one of the three refund-in-progress states.
                foreach (Order order in trade.Orders)
                {
                    if (StatusApiToCsv(trade, order) != "交易关闭")
                    {
                        if (order.RefundStatus == "WAIT_SELLER_AGREE" || order.RefundStatus == "WAIT_BUYER_RETURN_GOODS" || order.RefundStatus == "WAIT_SELLER_CONFIRM_GOODS")
                        {
                            info.RefundStatus = "退款中";
                        }
                        goodsTitle += order.Title + "，";
                        goodsAmount += (int)order.Num;
                    }
                    SaveOrder(trade, order);
                }

                if (goodsTitle.Length > 0)
                {
                    // Drops the trailing separator: titles A and B give "A，B".
                    goodsTitle = goodsTitle.Substring(0, goodsTitle.Length - 1);
                }
                info.GoodsTitle = goodsTitle;//无关闭的，存是所有的；有关闭的就不全了
                info.GoodsAmount = goodsAmount;


                // Each non-blank filter word is removed from the combined title.
                if (filter_word_array.Length > 0)
                {
                    foreach (string word in filter_word_array)
                    {
                        if (word.Trim().Length > 0)
                        {
                            info.GoodsTitle = info.GoodsTitle.Replace(word, "");
                        }
                    }
                }

                info.GoodsTitle = TextHelper.FixLen(info.GoodsTitle, 255, true);
                #region 买家留言格式为发件人：姓名/方式
                // Takes the text between the first prefix and the last suffix in the seller memo.
                // Example: prefix "[", suffix "]", memo "ab[Tom]cd" gives start 3 and end 6, so
                // "Tom". An empty prefix starts at 0 and an empty suffix runs to the end; a
                // missing prefix or suffix, or a suffix before the prefix, leaves OrderTaker
                // empty.
                if (this.filter_order_taker)
                {
                    if (this.order_taker_prefix.Length > 0 || this.order_taker_suffix.Length > 0)
                    {
                        int idx = 0;
                        int len = info.OrderRemark.Length;
                        if (this.order_taker_prefix.Length > 0)
                        {
                            idx = info.OrderRemark.IndexOf(this.order_taker_prefix);
                            if (idx > -1)
                            {
                                idx += this.order_taker_prefix.Length;
                            }
                        }
                        if (this.order_taker_suffix.Length > 0)
                        {
                            len = info.OrderRemark.LastIndexOf(this.order_taker_suffix);
                        }

                        if (idx > -1 && len > -1 && idx < len)
                        {
                            info.OrderTaker = info.OrderRemark.Substring(idx, len - idx);
                            if (!String.IsNullOrEmpty(info.OrderTaker))
                            {
                                info.OrderTaker = TextHelper.FixLen(info.OrderTaker, 50, true);
                            }
                        }
                        else
                        {
                            info.OrderTaker = "";
                        }
                    }
                }
                #endregion

                #region 物流
                string outSid = "";
                string omsName = "";
                //只有在交易成功、等买家确认、已签收状态下，才查询物流
                if (trade.Status == "TRADE_FINISHED" || trade.Status == "WAIT_BUYER_CONFIRM_GOODS" || trade.Status == "TRADE_BUYER_SIGNED")
                {
                    LogisticsOrdersGetRequest req = new LogisticsOrdersGetRequest();
                    req.Fields = "out_sid,company_name";
                    req.Tid = trade.Tid;
                    LogisticsOrdersGetResponse response = TBApi.TopXmlClient.Execute(req, UserService.CurrentShop.SessionKey);
                    // Only the first shipping record is used; an error response or an empty list
                    // leaves both values empty.
                    if (!response.IsError && response.Shippings.Count > 0)
                    {
                        outSid = response.Shippings[0].OutSid ?? "";
                        omsName = response.Shippings[0].CompanyName ?? "";
                    }
                }
                #endregion

                #region 更新、插入订单
                if (info.OrderStatus != "交易关闭")
                {
                    // A seller flag of 0 or less maps to 0, otherwise to 100 + flag - 1; flag 3
                    // becomes 102.
                    int tbflag = trade.SellerFlag<=0?0:(int)(100 + trade.SellerFlag -1);

                    #region 备注...

                    // Built as the seller adjustment followed by each promotion as name and
                    // discount, joined by "；".
                    string remark = "";

                    if (!string.IsNullOrEmpty(trade.AdjustFee) && Convert.ToDouble(trade.AdjustFee) != 0)
                    {
                        remark += string.Format("卖家调价:{0}", trade.AdjustFee);//订单价格变动小于0就是优惠，大于0就是手续费或者物流费等，一般为正数
                    }
                    foreach (PromotionDetail pd in trade.PromotionDetails ?? new List<PromotionDetail>())
                    {
                        if (remark.Length > 0)
                        {
                            remark += "；";
                        }
                        remark += string.Format("{0} {1}", pd.PromotionName, pd.DiscountFee);
                    }
                    info.OrderDiscount = remark;

                    // 订单优惠信息，如：打折、赠品等
                    info.PromotionRule = trade.Promotion;

                    #endregion 备注...

                    // Looks up the local order by order number to choose between insert and
                    // update.
                    TBOrderInfo _order = dalOrderList.GetByOrderNo(info.OrderNo);
                    if (_order == null)
                    {
                        if (!string.IsNullOrEmpty(outSid) || !string.IsNullOrEmpty(omsName))
                        {
                            info.DlyCorp = omsName;//发货物流
                            info.DlyBillNo = outSid;
                        }
                        // A new order that is already 交易成功 is recorded as printed and shipped; any
                        // other status starts unprinted and unshipped.
                        if (info.OrderStatus == "交易成功")
                        {
                            info.DlyBillStatus = (int)BillStatus.SelfPrint;//已打发货单
                            info.ShipBillStatus = (int)BillStatus.SelfPrint;//已打发货单
                            info.ShipStatus = (int)ShipStatus.SELF_SHIP;//已发货
                        }
                        else
                        {
                            info.DlyBillStatus = (int)BillStatus.Unprint;//未打发货单
                            info.ShipBillStatus = (int)BillStatus.Unprint;//未打发货单
                            info.ShipStatus = (int)ShipStatus.UNSHIP;//未发货
                        }
                        info.TBFlag = tbflag;
                        dalOrderList.Insert(info);
                    }
                    else
                    {
                        // On update the local print, ship and refund statuses are kept, the local
                        // flag is kept when the downloaded one maps to 0, and delivery company and
                        // bill number are replaced only when the API returned one of them.
                        info.TBFlag = tbflag == 0 ? _order.TBFlag : tbflag;
                        info.DlyBillStatus = _order.DlyBillStatus;
                        info.ShipBillStatus = _order.ShipBillStatus;
                        info.ShipStatus = _order.ShipStatus;
                        //有物流单号或物流公司时，使用下载的物流信息
                        if (!string.IsNullOrEmpty(outSid) || !string.IsNullOrEmpty(omsName))
                        {
                            info.DlyCorp = omsName;
                            info.DlyBillNo = outSid;
                        }
                        else
                        {
                            info.DlyCorp = _order.DlyCorp;
                            info.DlyBillNo = _order.DlyBillNo;
                        }
                        info.RefundStatus = _order.RefundStatus;
                        dalOrderList.Update(info);
                    }
                }
                else
                {
                    // Closed trades are counted and removed from the local order list instead of
                    // being saved.
                    closeCount++;
                    dalOrderList.Delete(info.OrderNo);
                }
                #endregion
            }
            catch (Exception ex)
            {

                // Failures 1 to 3 each sleep 2 seconds and retry; the 4th exceeds MAX_ERROR_TIMES,
                // resets the count and asks the user. On No, SaveOrders still removes the trade
                // from the queue, so it is not saved in this run.
                this._errorTimes++;
                if (this._errorTimes > this.MAX_ERROR_TIMES)
                {
                    this._errorTimes = 0;
                    if (UIHelper.ShowMessage(string.Format("保存订单{0}过程中出错！\r\n{1}\r\n是否重新下载这条订单？", trade.Tid, ex.Message), "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                    {
                        SaveTrade(trade);
                    }
                }
                else
                {
                    Thread.Sleep(2000);
                    SetStatusText(string.Format("订单{0}保存出错，正在第{1}次尝试重新下载...", trade.Tid, this._errorTimes));
                    SaveTrade(trade);
                }
                // Each level logs only after its nested retry returns, so the most recent failure
                // is logged first.
                Logger.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Maps one sub-order to a local item row and saves it by order number. A closed item is
        /// deleted and nothing else happens. Otherwise the row is found by Oid, or failing that by
        /// title and SKU description, and is updated in place or inserted.
        /// </summary>
        private void SaveOrder(Trade trade, Order order)
        {
            OrderItemInfo info = new OrderItemInfo();

            info.OrderNo = trade.Tid.ToString();
            info.OriginalTitle = order.Title;
            info.ItemName = order.Title;
            info.Price = string.IsNullOrEmpty(order.Price) ? 0 : Convert.ToDouble(order.Price);
            info.Num = (int)order.Num;
            //有outerIid和outerSkuId，写入宝贝编码时用outerSkuId
            info.OuterSysNo = string.IsNullOrEmpty(order.OuterSkuId) ? order.OuterIid : order.OuterSkuId;
            info.SellNo = info.OuterSysNo;
            info.Description = order.SkuPropertiesName;
            info.Combo = order.ItemMealName;//套餐名称
            info.Remark = "";
            info.Status = StatusApiToCsv(trade, order);
            info.NumIid = order.NumIid.ToString();
            info.Oid = order.Oid.ToString();

            if (order.RefundStatus == "WAIT_SELLER_AGREE" || order.RefundStatus == "WAIT_BUYER_RETURN_GOODS" || order.RefundStatus == "WAIT_SELLER_CONFIRM_GOODS")
            {
                info.RefundStatus = "退款中";
            }
            else
            {
                info.RefundStatus = "";
            }
            if (info.Status == "交易关闭")
            {
                dalOrderDetail.DeleteBy(info.OrderNo, info.OriginalTitle, info.Description);
                return;
            }
            if (filter_word_array.Length > 0)
            {
                foreach (string word in filter_word_array)
                {
                    if (word.Trim().Length > 0)
                    {
                        info.ItemName = info.ItemName.Replace(word, "");
                    }
                }
            }

            string remark = "";
            // Example: discount 5 and adjustment -2 give "系统优惠:5；卖家调价:-2".
            if (!string.IsNullOrEmpty(order.DiscountFee) && Convert.ToDouble(order.DiscountFee) != 0)
            {
                remark += string.Format("系统优惠:{0}", order.DiscountFee);
            }
            if (remark.Length > 0)
            {
                remark += "；";
            }
            if (!string.IsNullOrEmpty(order.AdjustFee) && Convert.ToDouble(order.AdjustFee) != 0)
            {
                remark += string.Format("卖家调价:{0}", order.AdjustFee);//订单价格变动小于0就是优惠，大于0就是手续费或者物流费等，一般为正数
            }
            info.GoodsDiscount = remark;

            info.GoodsPicUrl = string.IsNullOrEmpty(order.PicPath) ? "" : order.PicPath + "_sum.jpg";//picPath为空时，goodsPicUrl写入空字符串
            // The suffixed URL is both stored and downloaded, with a 100 ms pause after each
            // picture when IsDownGoodsPic is on.
            if (IsDownGoodsPic && !string.IsNullOrEmpty(info.GoodsPicUrl))
            {
                GoodsPicService.DownLoadPic(info.GoodsPicUrl);
                System.Threading.Thread.Sleep(100);
            }

            {
                // Lookup by Oid first; the fallback to title and SKU description finds rows that
                // no Oid lookup matched.
                OrderItemInfo info2 = dalOrderDetail.GetBy(info.OrderNo, info.Oid);
                if (info2 == null)
                {
                    info2 = dalOrderDetail.GetBy(info.OrderNo, info.OriginalTitle, info.Description);
                }

                if (info2 == null)
                {
                    dalOrderDetail.Insert(info);
                }
                else
                {
                    // Reusing the found OrderItemId makes Update target the existing row.
                    info.OrderItemId = info2.OrderItemId;
                    dalOrderDetail.Update(info);
                }
            }
        }

        #endregion 下载订单的过程...

        #region 状态输出相关...

        /// <summary>
        /// Last step whose TotalResults was added to _totalResults; it starts at 0 so the first
        /// step always counts.
        /// </summary>
        private int _lastStep = 0;

        /// <summary>
        /// Callable from any thread: off the UI thread it re-invokes itself through Invoke, which
        /// blocks until the label is set. The object parameter lets it match
        /// ParameterizedThreadStart.
        /// </summary>
        private void SetStatusText(object text)
        {
            if (this.lblStatus.InvokeRequired)
            {
                this.Invoke(new ParameterizedThreadStart(SetStatusText), new object[] { text });
                return;
            }

            this.lblStatus.Text = text.ToString();
        }

        /// <summary>
        /// Same marshalling pattern as SetStatusText, for the counter label.
        /// </summary>
        private void SetCounterStatusText(object text)
        {
            if (this.lblCounterStatus.InvokeRequired)
            {
                this.Invoke(new ParameterizedThreadStart(SetCounterStatusText), new object[] { text });
                return;
            }

            this.lblCounterStatus.Text = text.ToString();
        }

        #endregion 状态输出相关...

        #region Designer...

        /// <summary>
        /// Builds the labels and the progress bar and wires Load and FormClosing; the Load handler
        /// is what starts the download and save threads.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblCounterStatus = new System.Windows.Forms.Label();
            this.proBarDown = new DevExpress.XtraEditors.ProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.proBarDown.Properties)).BeginInit();
            this.SuspendLayout();

            #region lblStatus ...

            this.lblStatus.AutoSize = true;
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.ForeColor = System.Drawing.Color.Red;
            this.lblStatus.Location = new System.Drawing.Point(8, 28);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(31, 14);
            this.lblStatus.TabIndex = 6;
            this.lblStatus.Text = "状态";

            #endregion lblStatus ...

            #region lblCounterStatus ...

            this.lblCounterStatus.AutoSize = true;
            this.lblCounterStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblCounterStatus.Location = new System.Drawing.Point(8, 68);
            this.lblCounterStatus.Name = "lblCounterStatus";
            this.lblCounterStatus.Size = new System.Drawing.Size(55, 14);
            this.lblCounterStatus.TabIndex = 5;
            this.lblCounterStatus.Text = "计数状态";

            #endregion lblCounterStatus ...

            #region proBarDown ...

            this.proBarDown.Location = new System.Drawing.Point(8, 47);
            this.proBarDown.Name = "proBarDown";
            this.proBarDown.Size = new System.Drawing.Size(391, 18);
            this.proBarDown.TabIndex = 4;

            #endregion proBarDown ...

            #region FrmTBDownOrder ...

            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(406, 110);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblCounterStatus);
            this.Controls.Add(this.proBarDown);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmTBDownOrderApi";
            this.Text = "通过 API 下载订单";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmTBDownOrderApi_FormClosing);
            this.Load += new System.EventHandler(this.FrmTBDownOrderApi_Load);
            ((System.ComponentModel.ISupportInitialize)(this.proBarDown.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

            #endregion FrmTBDownOrder ...
        }

        #endregion Designer...

        
        #region 再次弹出询问，还打开本窗体，必须先下载完成
        //当防止 再次弹出询问，还打开本窗体，而 出现同时保存订单的情况，添加了此函数
        //因为没有数据连接池，同时保存数据会有数据库连接错误的情况
        private void FrmTBDownOrderApi_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancels any close, including one by the user, until the save thread clears
            // _isProcessing when it finishes.
            if (_isProcessing)
            {
                UIHelper.ShowMessage("正在下载订单，请下载完成后再关闭！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                e.Cancel = true;
                return;
            }
        }
        #endregion

        /// <summary>
        /// Either this or IsDownNewAddr makes SaveTrade fetch full trade details for open trades.
        /// </summary>
        public bool IsDownFlag
        {
            get { return _isDownFlag; }
            set { _isDownFlag = value; }
        }
        /// <summary>
        /// Makes SaveOrder download each item picture.
        /// </summary>
        public bool IsDownGoodsPic
        {
            get { return _isDownGoodsPic; }
            set { _isDownGoodsPic = value; }
        }
        public bool IsDownNewAddr
        {
            get { return _isDownNewAddr; }
            set { _isDownNewAddr = value; }
        }

        /// <summary>
        /// Logger for this class; SaveTrade writes each failure to it.
        /// </summary>
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
