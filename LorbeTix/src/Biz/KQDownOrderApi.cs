/*
 * Downloads trades from a remote HTTP API for a date range and writes them into the local SQLite
 * database as trade records, each with one order line. StartDownload reads the shop's filter
 * settings and then starts two background threads. A downloader fetches each requested status page
 * by page into the shared _tradeList queue, and a saver drains that queue one trade at a time. The
 * threads coordinate only through _tradeList, _step, isAllDown and _totalResults. The saver stops
 * once isAllDown is set, the queue is empty and _step has moved past the status count.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Garroren.Model;
using Garroren.BLL;
using System.Net;

using System.IO;
using Garroren.Utility;

using System.Threading;
using System.Data.SQLite;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using LorbeTix.Data;
using LorbeTix.Helper;
using HttpSimulation = Garroren.Utility.HttpSimulation;

namespace LorbeTix.Biz
{
    /// <summary>
    /// Holds per-run state in instance fields, so StartCreated, EndCreated, StatusList and
    /// LoginInfo must be set before StartDownload is called on an instance.
    /// </summary>
    class KQDownOrderApi
    {
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Base server URL read from key "S" of section "default" in the config file. Every request
        /// builds "{URL}api/trades?...", so this value has to end with a slash.
        /// </summary>
        internal static string _KQSerURL = IniAccess.GetString(SysConfig.KQConfigFile, "default", "S", "");
        static string _KQPwd = IniAccess.GetString(SysConfig.KQConfigFile, "default", "P", "");
        /// <summary>
        /// Pair of user name and password sent as HTTP Basic credentials. Each request
        /// Base64-encodes its UTF-8 bytes into the Authorization header.
        /// </summary>
        internal static string _UserPwd = string.Format("{0}:{1}", "apiclient", _KQPwd);
        internal static string _UserAgent = "Mozilla/5.0 (compatible; MSIE 10.0; Windows NT 6.1; WOW64; Trident/6.0)";

        /// <summary>
        /// Work queue shared by the two threads. The downloader appends whole pages under a lock on
        /// this list, and the saver takes and removes the first item under the same lock.
        /// </summary>
        List<KQApiTrade> _tradeList = new List<KQApiTrade>();
        int _pageSize = 20;
        /// <summary>
        /// Filled by the count request of each status pass and overwritten by the next pass. The
        /// saver's progress and completion messages show whatever value it holds at that moment.
        /// </summary>
        long _totalResults = 0;

        Trade _bllTrade = new Trade();
        Order _bllOrder = new Order();

        /// <summary>
        /// Set by the downloader after every status pass has returned. The saver only reads it, as
        /// one of the three conditions for finishing.
        /// </summary>
        bool isAllDown = false;
        /// <summary>
        /// When this is above zero, the completion message adds it as the number of closed trades.
        /// </summary>
        int closeCount = 0;
        bool _isDownGoodsPic = false;
        public bool IsDownGoodsPic
        {
            get { return _isDownGoodsPic; }
            set { _isDownGoodsPic = value; }
        }

        public bool IsForceUpdate { get; set; }  //强制更新


        public DateTime StartCreated { get; set; }
        public DateTime EndCreated { get; set; }

        /// 订单类型
        public string OrderType { get; set; }

        List<string> _statusList = new List<string>();
        /// 订单状态列表
        public List<string> StatusList
        {
            get { return _statusList; }
            set { _statusList = value; }
        }

        /// <summary>
        /// The filter settings read in StartDownload come from this object, and it is passed into
        /// every event argument. A null value makes StartDownload throw before any thread starts.
        /// </summary>
        public LoginInfo LoginInfo { private get; set; }

        /// <summary>
        /// Shared limit for page and save retries. A counter is compared with "&gt;" after being
        /// incremented, so with 3 an item is tried four times before it is given up.
        /// </summary>
        int MAX_ERROR_TIMES = 3;

        /// <summary>
        /// Save-retry counter. SaveOrders resets it before each queued trade, so retries never
        /// carry over from one trade to the next.
        /// </summary>
        int _errorTimes = 0;
        /// <summary>
        /// True from StartDownload until the saver reaches its finishing branch.
        /// </summary>
        bool _isProcessing = false;
        string[] filter_word_array;
        bool filter_order_taker = false;
        string order_taker_prefix = "";
        string order_taker_suffix = "";

        Dictionary<string, string> OriginalNameCollection = new Dictionary<string, string>();

        #region 事件

        public event DownloadStartHandler DownloadStart;
        public event DownloadStatusChangedHandler DownloadStatusChanged;
        public event DownloadCompleteHandler DownloadComplete;
        public event DownloadErrorHandler DownloadError;

        #endregion

        /// <summary>
        /// 开始下载
        /// </summary>
        public void StartDownload()
        {
            // Raised on the caller's thread before either worker starts, so handlers run before
            // any download progress is reported.
            if (this.DownloadStart != null)
            {
                this.DownloadStart(new DownloadEventArgs(this.LoginInfo, "开始下载"));
            }


            ShopInfo shopInfo = this.LoginInfo;

            this.filter_order_taker = shopInfo.FilterOrderTaker;  //订单标记
            this.order_taker_prefix = shopInfo.OrderTakerPrefix;  //订单标记前缀
            this.order_taker_suffix = shopInfo.OrderTakerSuffix;  //订单标记后缀
            string filter_words = shopInfo.FilterWords; //过滤词   

            // Splits on the ASCII space and the full-width ideographic space. Adjacent separators
            // produce empty entries in the array.
            this.filter_word_array = filter_words.Split(new char[] { ' ', '　' });

            this._isProcessing = true;

            // Both workers are background threads, so they do not keep the process alive. They run
            // concurrently and meet only through the queue and the shared fields.
            Thread thdDL = new Thread(DownLoadOrders);
            thdDL.IsBackground = true;
            thdDL.Name = "KQ_Download";
            thdDL.Start();

            Thread thdSave = new Thread(SaveOrders);
            thdSave.IsBackground = true;
            thdSave.Name = "KQ_Save";
            thdSave.Start();
        }

        /// <summary>
        /// 下载所有状态的订单
        /// </summary>
        void DownLoadOrders()
        {
            // With no statuses, one pass runs with the literal value "255" as the status.
            // Otherwise each status runs in list order, and _step serves as a 1-based index that
            // the saver reads to show "step n/m".
            if (StatusList.Count == 0)
            {
                DownLoadOrders("255");
            }
            else
            {
                while (_step <= StatusList.Count)
                {
                    DownLoadOrders(this.StatusList[_step - 1]);
                    _step++;
                }
            }
            // Set even when a pass ended early on an error, so the saver can still drain the queue
            // and finish.
            this.isAllDown = true;
        }

        /// <summary>
        /// After the status loop, this equals StatusList.Count + 1. With an empty list it starts at
        /// 1 and already exceeds a count of 0. Either way the saver's finishing test is satisfied.
        /// </summary>
        int _step = 1;
        int _lastStep = 0;
        void DownLoadOrders(string status)
        {
            bool downloadNextPage = true;
            //可查询最大订单量 查询单量等
            Dictionary<string, string> paramDT = new Dictionary<string, string>() { { "beginTime", StartCreated.ToString("yyyy-MM-dd HH:mm:ss") }
                                                                                                        , { "endTime", EndCreated.ToString("yyyy-MM-dd HH:mm:ss") }
                                                                                                        ,{"status",status}
                                                                                };
            // Joins the parameters as key=value pairs separated by "&", with each value
            // URL-encoded. The space in the "yyyy-MM-dd HH:mm:ss" date format is therefore
            // escaped.
            string row1 = "";
            foreach (string key1 in paramDT.Keys)
            {
                if (row1.Length > 0)
                {
                    row1 += "&";
                }
                row1 = row1 + key1 + "=" + HttpSimulation.UrlEncode(paramDT[key1]);
            }

            // This first request has no pageNo or pageSize, and its response body is parsed as a
            // plain number, the total count. If the body does not parse, TryParse sets
            // _totalResults to 0, and the saver still saves any trades that are queued.
            string url = string.Format("{0}api/trades?{1}", _KQSerURL, row1);
            // Any failure of the count request raises DownloadError and returns, so this status
            // fetches no pages at all.
            try
            {
                HttpWebRequest req = null;
                req = (HttpWebRequest)HttpWebRequest.Create(url);
                req.ContentType = "application/json;charset=utf-8";
                req.Method = "Get";
                req.UserAgent = _UserAgent;
                // The count request is allowed 30 seconds, while page requests below are allowed
                // 90.
                req.Timeout = 30000;
                req.Headers.Add("Authorization", "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(_UserPwd)));
                using (HttpWebResponse resp = req.GetResponse() as HttpWebResponse)
                {
                    using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
                    {
                        string response = reader.ReadToEnd();
                        long.TryParse(response, out _totalResults);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Error(e.ToString());
                if (this.DownloadError != null)
                {
                    this.DownloadError(new DownloadErrorEventArgs(this.LoginInfo, "下载出错：" + e.Message));
                }
                return;
            }
            // Pages are numbered from 1. errorTimes counts consecutive failures of the current
            // page only.
            int pageNo = 1;

            int errorTimes = 0;
            while (downloadNextPage)
            {
                // The error counter is reset only after a page has been parsed. A failing page is
                // retried after each 2-second sleep until the MAX_ERROR_TIMES limit is passed.
                Dictionary<string, string> paramDic = new Dictionary<string, string>() { { "beginTime", StartCreated.ToString("yyyy-MM-dd HH:mm:ss") }
                                                                                                        , { "endTime", EndCreated.ToString("yyyy-MM-dd HH:mm:ss") }
                                                                                                        ,{"status",status}
                                                                                                        ,{"pageNo",pageNo.ToString()}
                                                                                                        ,{"pageSize",_pageSize.ToString()}
                                                                                };
                // Same query as the count request plus paging. For example, the third page sends
                // pageNo=3 and pageSize=20 along with the dates and status.
                string row = "";
                foreach (string key in paramDic.Keys)
                {
                    if (row.Length > 0)
                    {
                        row += "&";
                    }
                    row = row + key + "=" + HttpSimulation.UrlEncode(paramDic[key]);
                }

                try
                {
                    string url1 = string.Format("{0}api/trades?{1}", _KQSerURL, row);
                    HttpWebRequest req1 = null;
                    req1 = (HttpWebRequest)HttpWebRequest.Create(url1);
                    req1.ContentType = "application/json;charset=utf-8";
                    req1.Method = "Get";
                    req1.UserAgent = _UserAgent;
                    req1.Timeout = 90000;
                    req1.Headers.Add("Authorization", "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(_UserPwd)));

                    string response = "";
                    using (HttpWebResponse resp = (HttpWebResponse)req1.GetResponse())
                    {
                        using (Stream str = resp.GetResponseStream())
                        {
                            using (StreamReader reader = new StreamReader(str, Encoding.UTF8))
                            {
                                response = reader.ReadToEnd();
                            }
                        }
                    }



                    // An empty body or the literal text "null" ends paging for this status
                    // quietly, without an error event.
                    if (String.IsNullOrEmpty(response))
                    {
                        downloadNextPage = false;
                        break;
                    }
                    if (response == "null")
                    {
                        downloadNextPage = false;
                        break;
                    }
                    try
                    {
                        // The body must be a JSON array of trades. A parse failure is logged with
                        // the raw body and rethrown, so the outer handler counts it as a page
                        // failure and requests the same pageNo again.
                        List<KQApiTrade> trades = JsonConvert.DeserializeObject<List<KQApiTrade>>(response);

                        // An empty array is the normal end of paging. pageNo is not advanced, and
                        // the loop condition ends the pass.
                        if (trades.Count == 0)
                        {
                            downloadNextPage = false;
                        }
                        else
                        {
                            // The whole page is added under the lock, so the saver never sees a
                            // partly added page.
                            lock (this._tradeList)
                            {
                                this._tradeList.AddRange(trades);
                            }

                            // pageNo advances only after the page has been queued, so a retry
                            // always asks again for the page that failed.
                            pageNo++;
                            downloadNextPage = true;
                            errorTimes = 0;
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.Error(String.Format("解析出错:{0}，内容：{1}", e.Message, response));
                        throw;
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e.ToString());
                    if (this.DownloadStatusChanged != null)
                    {
                        this.DownloadStatusChanged(new DownloadEventArgs(this.LoginInfo, string.Format("下载第{0}页时出错。", pageNo)));
                    }
                    // Example: the first three failures of page 5 each sleep and retry, and the
                    // fourth one breaks out. Trades queued from pages 1 to 4 stay in the queue and
                    // are still saved.
                    if (++errorTimes > this.MAX_ERROR_TIMES)
                    {
                        // The loop breaks once the error limit is passed. An attached
                        // DownloadError handler is told first.
                        if (this.DownloadError != null)
                        {
                            this.DownloadError(new DownloadErrorEventArgs(this.LoginInfo, "下载出错：" + e.Message));
                        }
                        errorTimes = 0;
                        break;
                    }
                    else
                    {
                        // Waits two seconds before the same page is requested again.
                        Thread.Sleep(2000);
                    }
                }
            }


        }

        /// <summary>
        /// 保存订单
        /// </summary>
        void SaveOrders()
        {
            // Number of trades taken from the queue so far. It is used only for the progress text.
            int num = 0;

            try
            {
                while (true)
                {
                    // All three conditions must hold. Once the downloader has finished and the
                    // queue is empty, _step has already moved past the status count, so the saver
                    // can stop.
                    if (this.isAllDown && this._tradeList.Count == 0 && _step > StatusList.Count)
                    {
                        this._isProcessing = false;

                        string res = "";
                        // The completion text uses the server's count in _totalResults, not num. A
                        // count of 0 or an unparsed count gives the "no matching orders" message.
                        if (this._totalResults > 0)
                        {
                            if (this.closeCount > 0)
                            {

                                res = string.Format("下载完成，共下载订单 {0} 条，其中交易关闭订单 {1} 条。", this._totalResults, this.closeCount);
                            }
                            else
                            {
                                res = string.Format("下载完成，共下载订单 {0} 条。", this._totalResults);
                            }

                        }
                        else
                        {
                            res = "下载完成，没有下载到符合条件的订单。";
                        }
                        if (this.DownloadComplete != null)
                        {
                            this.DownloadComplete(new DownloadCompleteEventArgs(this.LoginInfo, res));
                        }

                        // Leaving the loop ends the saver thread. DownloadComplete is raised at
                        // most once per run.
                        break;
                    }

                    // While the queue is empty, the saver polls every 1.5
                    // seconds and reports that it is waiting.
                    if (this._tradeList.Count == 0)
                    {
                        //等待并跳过
                        if (this.DownloadStatusChanged != null)
                        {
                            this.DownloadStatusChanged(new DownloadEventArgs(this.LoginInfo, "等待下载订单..."));
                        }
                        Thread.Sleep(1500);

                        continue;
                    }
                    string log = "";
                    if (this.StatusList.Count > 1)
                    {
                        // While downloading, _step is the current status. After the loop it is one
                        // past the end, so it is shown minus one: with three statuses, a finished
                        // run reads 3/3 rather than 4/3.
                        log += string.Format("当前第 {0}/{1} 步，", this._step <= StatusList.Count ? this._step : this._step - 1, this.StatusList.Count);
                    }
                    // num + 1 is the position of the trade about to be saved. For example, the
                    // first save reads "1/{count}".
                    log += string.Format("保存订单 {0}/{1}。", num + 1, this._totalResults);
                    if (this.DownloadStatusChanged != null)
                    {
                        this.DownloadStatusChanged(new DownloadEventArgs(this.LoginInfo, "正在保存订单，" + log));
                    }
                    KQApiTrade t;
                    // The whole save runs while holding the queue lock, so the downloader waits to
                    // append its next page until this trade is written. The trade is removed only
                    // after SaveTrade returns, even when its retries were all used up.
                    lock (this._tradeList)
                    {
                        t = this._tradeList[0];
                        this._errorTimes = 0;
                        this.SaveTrade(t);
                        this._tradeList.Remove(t);
                        num++;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception that escapes the loop raises one DownloadError and ends the saver
                // thread. The complete event is then never raised for this run.
                if (this.DownloadError != null)
                {
                    this.DownloadError(new DownloadErrorEventArgs(this.LoginInfo, "保存订单出错！"));
                }
                Logger.Error(e);
            }


        }

        #region 保存数据库



        /// <summary>
        /// 保存订单
        /// </summary>
        /// <param name="trade">订单内容</param>
        private void SaveTrade(KQApiTrade trade)
        {
            // A null item is skipped, and SaveOrders still removes it from the queue.
            if (trade == null) return;
            bool isNewTrade = false;
            try
            {

                // Looks up an existing record by the fixed source "KQ", the shop ident and the
                // card number. A match is updated in place. Otherwise a new record is created
                // carrying the shop's type and ident.
                TradeInfo myTrade = _bllTrade.GetByTradeNo("KQ", LoginInfo.ShopIdent, trade.CardNO);
                if (myTrade == null)
                {
                    isNewTrade = true;
                    myTrade = new TradeInfo();
                    myTrade.ShopType = LoginInfo.ShopType;
                    myTrade.ShopIdent = LoginInfo.ShopIdent;
                }
                else
                {
                    isNewTrade = false;
                }

                myTrade.Visible = true; //基础判断

                // The card number becomes the trade number. The remote TradeId is stored in
                // WuliuId and reused as the order line's OrderNo.
                myTrade.TradeNo = trade.CardNO.ToString();
                myTrade.WuliuId = trade.TradeId.ToString();
                myTrade.BuyerIdent = trade.RecName;
                // Denomination is the only amount in the data, so it fills goods money, total
                // cash, pay total and refund alike, while post fee and points are zero.
                myTrade.GoodsMoney =Convert.ToDouble( trade.Denomination) ;  //诟子面值作为商品金额
                myTrade.PostFee = 0;
                myTrade.PayFeePoint = 0;
                myTrade.TotalCash = Convert.ToDouble(trade.Denomination);  //诟子面值作为实际付款
                myTrade.PayFeeTotal = Convert.ToDouble(trade.Denomination);
                myTrade.SellerRecvRefund = Convert.ToDouble(trade.Denomination);
                myTrade.State = trade.Status.ToString(); //原始状态
                myTrade.StateDesc = GetStatusDesc(trade.Status);
                // Null becomes empty. The text then goes through FixLen with a 255 limit and has
                // CR and LF removed, so the stored remark is a single line.
                myTrade.BuyerRemark = TextHelper.FixLen(trade.RecMemo??"", 255, true).Replace("\r", "").Replace("\n", "");
                myTrade.ReceiverName = trade.RecName;
                myTrade.TransportType = "";

                myTrade.ReceiverPhone = trade.RecPhone;
                myTrade.ReceiverMobile = trade.RecMobile;

                myTrade.CreateTime = trade.CreateTime;
                // Falls back to ExpectRecDate when the remote record has no ConsignTime.
                myTrade.ConsignTime = trade.ConsignTime == null ? trade.ExpectRecDate : trade.ConsignTime.Value;

                //交易标题
                myTrade.GoodsTitle = (trade.Goods??"");
                myTrade.SellerRemark = TextHelper.FixLen(trade.TradeMemo??"", 255, true).Replace("\r", "").Replace("\n", "");
                myTrade.InvoiceTitle = "";
                myTrade.ReceiverZip = trade.RecZipCode;
                myTrade.ReceiverState = trade.RecState;
                myTrade.ReceiverCity = trade.RecCity;
                myTrade.ReceiverDistrict = trade.RecDistrict;
                myTrade.ReceiverAddress = trade.RecAddress;
                myTrade.Type = trade.Type.ToString();
                // Type 1 gives the "special order" text, and any other value gives "general
                // order".
                myTrade.TypeDesc = trade.Type == 1 ? "特殊订单" : "一般订单";



                //代收货款
                myTrade.CodFee = 0;
                // Stamped with local time on every save, whether the record is new or updated.
                myTrade.LastUpdateTime = DateTime.Now;
                myTrade.CodStatus = "";
                myTrade.Memo1 = trade.CheckDesc ?? "";
                myTrade.Source = (short)TradeSource.KQFxp;
                myTrade.GoodsAmount = 1;  //交易总数量  诟子都是1

                myTrade.DiscountFee = 0;
                // GoodsTitle was set from Goods above, with null as empty. Here it is passed
                // through FixLen with a 255 limit.
                myTrade.GoodsTitle = TextHelper.FixLen(myTrade.GoodsTitle, 255, true);

                // Extracts the order taker from the seller remark between prefix and suffix.
                // Example: with prefix "[", suffix "]" and remark "x [A1] y", start is the index
                // after "[", end is the last "]", and the result is "A1". If the filter is off, or
                // both markers are empty, OrderTaker keeps whatever value the record already had.
                if (this.filter_order_taker)
                {
                    if (this.order_taker_prefix.Length > 0 || this.order_taker_suffix.Length > 0)
                    {
                        //  匹配卖家备注中的ordertaker
                        int start = 0; int end = myTrade.SellerRemark.Length;
                        if (this.order_taker_prefix.Length > 0)
                        {
                            // A missing prefix leaves start at -1, which falls to the branch that
                            // clears OrderTaker.
                            start = myTrade.SellerRemark.IndexOf(this.order_taker_prefix);
                            if (start > -1)
                            {
                                start += this.order_taker_prefix.Length;
                            }
                        }

                        if (this.order_taker_suffix.Length > 0)
                        {
                            // LastIndexOf is used, so the taker runs up to the final suffix. With
                            // no suffix configured, end stays at the remark's length and the taker
                            // is everything after the prefix.
                            end = myTrade.SellerRemark.LastIndexOf(this.order_taker_suffix);
                        }

                        if (start > -1 && end > -1 && start < end)
                        {
                            myTrade.OrderTaker = myTrade.SellerRemark.Substring(start, end - start);

                            if (!string.IsNullOrEmpty(myTrade.OrderTaker))
                            {
                                // The extracted text is passed through FixLen with a 50 limit.
                                myTrade.OrderTaker = TextHelper.FixLen(myTrade.OrderTaker, 50, true);
                            }
                        }
                        else
                        {
                            myTrade.OrderTaker = "";
                        }
                    }
                }

                myTrade.ComboInfo = "";

                // Takes the main database write lock first and then the transaction. The trade and
                // its order line are written together, and Commit is reached only if both writes
                // succeed.
                using (SQLiteWriteLock lock1 = Garroren.BLL.DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    using (SQLiteTransaction tran = Garroren.BLL.DbAccess.GetOleDbTransaction())
                    {

                    int tradeId;
                    if (isNewTrade)
                    {
                        // A new trade already at status 3 takes its carrier and bill number and is
                        // marked as self-printed and self-shipped. Any other new trade starts as
                        // unprinted and unshipped.
                        if (trade.Status == 3)
                        {
                            myTrade.DlyCorp = trade.DlyCorp??"";
                            myTrade.DlyBillNo = trade.DlyNO??"";
                            myTrade.DlyBillStatus = (int)BillStatus.SelfPrint;
                            myTrade.ShipBillStatus = (int)BillStatus.SelfPrint;
                            myTrade.ShipStatus = (int)ShipStatus.SELF_SHIP;
                        }
                        else
                        {
                            myTrade.DlyBillStatus = (int)BillStatus.Unprint;
                            myTrade.ShipBillStatus = (int)BillStatus.Unprint;
                            myTrade.ShipStatus = (int)ShipStatus.UNSHIP;
                        }




                        // Add returns the new key, which is stored so that SaveOrder links the
                        // order line to it. An existing trade already carries its TradeId from the
                        // lookup.
                        tradeId = this._bllTrade.Add(myTrade, tran);
                        myTrade.TradeId = tradeId;
                    }
                    else
                    {
                        // On updates, only the carrier and bill number change at status 3. The
                        // stored bill and ship states keep their loaded values.
                        if (trade.Status == 3)
                        {
                            myTrade.DlyCorp = trade.DlyCorp ?? "";
                            myTrade.DlyBillNo = trade.DlyNO ?? "";
                        }

                        this._bllTrade.Update(myTrade, tran);
                    }

                    this.SaveOrder(trade, myTrade.TradeId, tran);

                    tran.Commit();
                    }
                }
            }
            catch (Exception e)
            {
                // Retries by calling SaveTrade again after a two-second pause, which repeats the
                // database lookup. Once the counter passes the limit, it is reset and a status
                // message is sent, and SaveOrders then drops the trade from the queue.
                this._errorTimes++;
                if (this._errorTimes > this.MAX_ERROR_TIMES)
                {
                    this._errorTimes = 0;
                    if (this.DownloadStatusChanged != null)
                    {
                        this.DownloadStatusChanged(new DownloadEventArgs(this.LoginInfo,
                            string.Format("保存订单{0}过程中出错！\r\n{1}", trade.TradeId, e.Message)));
                    }
                }
                else
                {
                    Thread.Sleep(2000);
                    if (this.DownloadStatusChanged != null)
                    {
                        this.DownloadStatusChanged(new DownloadEventArgs(this.LoginInfo,
                            string.Format("订单{0}保存出错，正在第{1}次尝试重新下载...", trade.TradeId, this._errorTimes)));
                    }
                    this.SaveTrade(trade);
                }
                Logger.Error(e.ToString());
            }
        }


        /// <summary>
        /// Builds the single order line for a trade, with a quantity of 1, the denomination as the
        /// price and CardName as both stock and sell code. It inserts or updates the line inside
        /// the caller's transaction.
        /// </summary>
        private void SaveOrder(KQApiTrade trade, int tradeId, SQLiteTransaction trans)
        {
            OrderInfo apiOrder = new OrderInfo();

            apiOrder.TradeId = tradeId;
            apiOrder.OriginalName = trade.Goods;
            apiOrder.OrderNo = trade.TradeId.ToString();
            apiOrder.ItemName = trade.Goods;
            apiOrder.DealPrice = Convert.ToDouble(trade.Denomination);
            apiOrder.DealCount = 1;
            apiOrder.StockCode =trade.CardName??"";
            apiOrder.SellCode = trade.CardName??"";
            apiOrder.StockAttr = "";
            apiOrder.ItemMeal = "";
            apiOrder.Status = trade.Status.ToString();
            apiOrder.ItemCode = "";
            apiOrder.RefundState = "";
            apiOrder.DiscountFee = 0;
            apiOrder.AdjustPrice = 0;
            apiOrder.GoodsPicUrl = "";

            // The lookup runs in the same transaction, so it sees a trade row added a moment
            // earlier. The match is by trade key plus the remote trade id.
            OrderInfo myOrder = this._bllOrder.GetBy(tradeId, apiOrder.OrderNo, trans);
            if (myOrder == null)
            {
                this._bllOrder.Add(apiOrder, trans);
            }
            else
            {
                // Keeps the existing key so that Update overwrites the same line rather than
                // adding a second one.
                apiOrder.OrderId = myOrder.OrderId;
                this._bllOrder.Update(apiOrder, trans);
            }
        }

        /// <summary>
        /// Requests one trade by its id through the same endpoint and parses the body as a single
        /// object. Any failure is logged and gives null, so callers have to check the result.
        /// </summary>
        public static KQApiTrade GetTradeFullInfo(string tradeId)
        {
            KQApiTrade trade = null;
            string url = "";
            try
            {

                //组装字典
                Dictionary<string, string> paramDic = new Dictionary<string, string>() {
                                                                                    { "id",tradeId  }
                                                                                                                                    
                                                                                };
                //拼接字符串
                string row = "";
                foreach (string key in paramDic.Keys)
                {
                    if (row.Length > 0)
                    {
                        row += "&";
                    }
                    row = row + key + "=" + HttpSimulation.UrlEncode(paramDic[key]);
                }

                //创建链接
                url = string.Format("{0}api/trades?{1}", _KQSerURL, row);
                HttpWebRequest req = null;
                req = (HttpWebRequest)HttpWebRequest.Create(url);
                req.ContentType = "application/json;charset=utf-8";
                req.Method = "Get";
                req.UserAgent = _UserAgent;
                req.Timeout = 30000;
                req.Headers.Add("Authorization", "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(_UserPwd)));
                using (HttpWebResponse resp = req.GetResponse() as HttpWebResponse)
                {
                    using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
                    {
                        string response = reader.ReadToEnd();
                        trade = JsonConvert.DeserializeObject<KQApiTrade>(response);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Error(e.ToString());
            }

            return trade;
        }




        /// <summary>
        /// Gives text for statuses 0 to 3. Any other value yields an empty string, while the raw
        /// number is still stored in State.
        /// </summary>
        public static string GetStatusDesc(byte status)
        {
            string statusDesc = "";
            switch (status)
            {
                case 0:
                    statusDesc = "待审核";
                    break;
                case 1:
                    statusDesc = "审核通过";
                    break;
                case 2:
                    statusDesc = "审核不通过";
                    break;
                case 3:
                    statusDesc = "已发货";
                    break;
            }
            return statusDesc;
        }

        #endregion

    }
}
