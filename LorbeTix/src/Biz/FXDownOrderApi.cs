/*
 * Downloads distribution purchase orders through the TOP API and stores them in the local SQLite
 * database as trades and sub-orders. StartDownload starts two background threads. One thread pages
 * through the remote orders for each status in windows of at most 7 days and appends them to a
 * shared list. The other takes orders off the head of that list one at a time and writes them. The
 * threads share _tradeList, _totalResults, _step and isAllDown, and the saver reports completion
 * only when all three finish conditions hold. SystemTimeUtil declares Win32 clock calls.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Garroren.BLL;
using Garroren.Model;
using Garroren.Utility;
using Top.Api.Response;
using Top.Api.Request;
using log4net;
using System.Data.SQLite;
using LorbeTix.Data;
using Top.Api.Domain;
using LorbeTix.Helper;
using DbAccess = Garroren.Utility.DbAccess;

namespace LorbeTix.Biz
{
    /// <summary>
    /// None of _step, _totalResults, closeCount or isAllDown is ever reset, so each instance
    /// carries a single run.
    /// </summary>
    internal class FXDownOrderApi
    {
        private static readonly ILog Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region 参数 
        /// <summary>
        /// Hand-off queue between the FX_Download and FX_Save threads. Both lock on this list
        /// instance: the downloader to append a page, the saver to save and remove the head entry.
        /// </summary>
        private List<PurchaseOrder> _tradeList = new List<PurchaseOrder>();
        /// <summary>
        /// Sum of the TotalResults counts from every probe request, across all statuses and time
        /// windows. It is the denominator in the saver's progress text and the count in the
        /// completion message, and while it is zero the saver keeps waiting.
        /// </summary>
        private long _totalResults = 0;
        /// <summary>
        /// Set by the downloader thread once every status has been processed; the saver's finish
        /// check needs it together with an empty list.
        /// </summary>
        private bool isAllDown = false;

        /// <summary>
        /// Orders per page request; the last-page test uses it too.
        /// </summary>
        private int _pageSize = 20;
        private Garroren.BLL.Trade _bllTrade = new Garroren.BLL.Trade();
        private Garroren.BLL.Order _bllOrder = new Garroren.BLL.Order();

        private bool _isDownGoodsPic;
        /// <summary>
        /// Failure count for the trade being saved; SaveOrders zeroes it before each trade and
        /// SaveTrade's retry path increments it.
        /// </summary>
        private int _errorTimes;
        /// <summary>
        /// Set true by StartDownload and false by the saver when it finishes.
        /// </summary>
        private bool _isProcessing;
     
        public bool IsDownGoodsPic
        {
            get { return _isDownGoodsPic; }
            set { _isDownGoodsPic = value; }
        }

        public bool IsForceUpdate { get; set; }
        /// <summary>
        /// DownLoadOrdersSplitTime overwrites both range properties with each window while it runs,
        /// and DownLoadOrders(string) reads them as the window to request.
        /// </summary>
        public DateTime StartCreated { get; set; }
        public DateTime EndCreated { get; set; }

        /// <summary>
        /// 金额计算方式
        /// </summary>
        public int PriceUse { get; set; }

        /// <summary>
        /// Number of closed trades met by SaveTrade, reported in the completion message.
        /// </summary>
        private int closeCount = 0;

        /// <summary>
        /// Statuses to download in order, indexed by _step; when the list is empty only
        /// WAIT_SELLER_SEND_GOODS is downloaded.
        /// </summary>
        private List<string> _statusList = new List<string>();
        public List<string> StatusList
        {
            get { return _statusList; }
            set { _statusList = value; }
        }

        public LorbeTix.Data.LoginInfo LoginInfo { private get; set; }
        #endregion

        /// <summary>
        /// Set LoginInfo before calling: this method reads the filter settings from it, and the
        /// worker threads use its SessionKey and ShopIdent. DownloadStart fires on the calling
        /// thread before the threads start. Both threads are background threads, so they don't keep
        /// the process alive, and every later event is raised on them.
        /// </summary>
        public void StartDownload()
        {
            if (DownloadStart != null)
            {
                DownloadStart(new DownloadEventArgs(LoginInfo, "开始下载"));
            }

            LorbeTix.Data.LoginInfo loginInfo = LoginInfo;

            //设置过滤参数
            filter_order_taker = loginInfo.FilterOrderTaker;
            order_taker_prefix = loginInfo.OrderTakerPrefix;
            order_taker_suffix = loginInfo.OrderTakerSuffix;
            string filterWords = loginInfo.FilterWords;

            // Words are split on the ASCII space and the full-width space. Empty pieces from
            // repeated spaces stay in the array, and SaveTrade skips them.
            filter_word_array = filterWords.Split(new char[] { ' ', '　' });
           
            _isProcessing = true;

            // Downloader and saver run at the same time, so saving starts as soon as the first
            // page lands in _tradeList.
            Thread t = new Thread(new ThreadStart(DownLoadOrders));
            t.IsBackground = true;
            t.Name = "FX_Download";
            t.Start();

            t = new Thread(new ThreadStart(SaveOrders));
            t.IsBackground = true;
            t.Name = "FX_Save";
            t.Start();
            
        }

        #region 下载
       /// <summary>
       /// Walks the statuses with _step as a 1-based index, so when the loop ends _step is
       /// StatusList.Count + 1, which the saver's finish check tests. With an empty StatusList
       /// _step stays 1, which also passes that check against a count of 0.
       /// </summary>
       private void DownLoadOrders()
        {
            // The original range is captured here because DownLoadOrdersSplitTime rewrites
            // StartCreated and EndCreated for each window.
            DateTime originalStart = StartCreated ;
            DateTime originalEnd = EndCreated;

            if (StatusList.Count == 0)
            {
                DownLoadOrdersSplitTime("WAIT_SELLER_SEND_GOODS", originalStart, originalEnd);
            }
            else
            {
                
                while (_step <= StatusList.Count)
                {
                    DownLoadOrdersSplitTime(StatusList[_step - 1], originalStart, originalEnd);
                    _step++;
                }
            }
            isAllDown = true;
        }

       /**
        * 分拆下载时间（淘宝的API，最大时间间隔为7天；同时自定义的下载时间段可能较大。所以要拆分下载）
        */
       private void DownLoadOrdersSplitTime(string status, DateTime originalStart, DateTime originalEnd)
       {
           // Restoring the full range lets each status start from the beginning, since the
           // previous status left the properties at its last window.
           StartCreated = originalStart;//重置时间计时
           EndCreated = originalEnd;

           TimeSpan timeSpan = EndCreated - StartCreated;
           // Only whole days count, so a range of 6 days 23 hours goes out in one request.
           // Example: a 16-day range runs three windows, start to start+7, start+7 to start+14,
           // and start+14 to the original end, which is the clamped one.
           if (timeSpan.Days >= 7)
           {
               do
               {
                   EndCreated = StartCreated.AddDays(7);//开始后加7天
                   if (EndCreated > originalEnd)
                   {
                       EndCreated = originalEnd;//如果时间超，则等于结束重化时间
                   }
                   DownLoadOrders(status);
                   // Each window ends where the next one starts, so the loop stops once a clamped
                   // window reaches originalEnd.
                   StartCreated = EndCreated;//结束时间赋值下次开始时间
               } while (StartCreated < originalEnd);//结束时间
           }
           else
           {
               DownLoadOrders(status);
           }
       }

        /// <summary>
        /// Downloads one status within the current StartCreated–EndCreated window. A one-row probe
        /// gets the total, then pages are fetched and appended to _tradeList. An early return
        /// abandons only this window, and DownLoadOrdersSplitTime goes on to the next window and
        /// status.
        /// </summary>
        private void DownLoadOrders(string status)
        {
            bool bContinue = true;

            #region 先下载一次，确定是否有数据
            // The probe asks for a single row and only fenxiao_id, just to learn TotalResults. The
            // loop body always ends in break or return, so it runs once.
            while (bContinue)
            {
                try
                {
                    FenxiaoOrdersGetRequest req = new FenxiaoOrdersGetRequest();
                    req.Fields = "fenxiao_id";
                    req.PageSize = 1;
                    req.PageNo = 1;
                    req.TimeType = "trade_time_type";
                    req.StartCreated = StartCreated;
                    req.EndCreated = EndCreated;
                    req.Status = status;
                    

                    FenxiaoOrdersGetResponse rsp = TBApi.TopXmlClient.Execute(req, LoginInfo.SessionKey);
                    //判断是否有异常信息
                    if (rsp.IsError)
                    {
                        if (DownloadError != null)
                        {
                            DownloadError(new DownloadErrorEventArgs(LoginInfo, "下载出错：" + rsp.ErrCode + rsp.ErrMsg+"|"+rsp.SubErrCode+rsp.SubErrMsg));
                        }
                        return;
                    }

                    if (_lastStep != _step)
                    {
                        _lastStep = _step;
                    }

                    // The window's total is added before paging, so _totalResults also counts
                    // orders on pages that later fail. A zero total skips the paging loop
                    // entirely.
                    _totalResults += rsp.TotalResults;
                    if (rsp.TotalResults == 0) bContinue = false;//如果一条都没有，跳出

                    break;//无异常信息 break
                }
                catch (Exception ex)
                {
                    Logger.Error(ex.ToString());
                    if (DownloadError != null)
                    {
                        DownloadError(new DownloadErrorEventArgs(LoginInfo, "下载出错：" + ex.Message));//报错
                    }
                    return;
                }
            }
            #endregion
            
            int page = 1;
            // One counter serves both the error-response path and the exception path for all pages
            // of this window, and a successful page does not reset it.
            int _error_count = 0;
            while (bContinue)
            {
                try
                {
                    FenxiaoOrdersGetRequest req = new FenxiaoOrdersGetRequest();

                    req.PageSize = _pageSize;
                    req.PageNo = page;
                    req.TimeType = "trade_time_type";
                    req.StartCreated = StartCreated;
                    req.EndCreated = EndCreated;
                    req.Status = status;

                    FenxiaoOrdersGetResponse rsp = TBApi.TopXmlClient.Execute(req, LoginInfo.SessionKey);
                    //判断是否有异常信息
                    if (rsp.IsError)
                    {
                        Logger.Warn("下载订单出错,重试下载，ErrorMsg：" + rsp.ErrCode + rsp.ErrMsg+rsp.SubErrCode+rsp.SubErrMsg);
                        // An error response retries the same page after a 2 s pause. These retries
                        // count in _error_count just as exceptions do.
                        _error_count += 1;
                        if (_error_count > MAX_ERROR_TIMES)
                        {
                            if (DownloadError != null)
                            {
                                DownloadError(new DownloadErrorEventArgs(LoginInfo, "下载出错：" + rsp.ErrCode + rsp.ErrMsg + "|" + rsp.SubErrCode + rsp.SubErrMsg));
                            }
                            return;
                        }
                        Thread.Sleep(2000);
                        continue;
                    }
                    else
                    {
                        List<PurchaseOrder> list;
                        // The lock is taken on the same list object that Monitor.Exit releases,
                        // and it waits while the saver holds that lock during a save.
                        Monitor.Enter(list = _tradeList);
                        try
                        {
                            _tradeList.AddRange(rsp.PurchaseOrders); 
                        }
                        finally
                        {
                            Monitor.Exit(list);
                        }
                        //判断页数溢出，结束标志
                        if (rsp.TotalResults <= page * _pageSize)
                        {
                            bContinue = false;
                        }
                        page += 1;
                    }
                }
                catch (Exception ex)
                {
                    // An exception retries the same page, because page only advances after a
                    // successful append. After more than MAX_ERROR_TIMES failures, and only when a
                    // DownloadError handler is attached, the error is raised and the window is
                    // abandoned. Below that limit the thread waits 2 s and retries.
                    Logger.Error(ex.ToString());
                    if (DownloadStatusChanged != null)
                    {
                        DownloadStatusChanged(new DownloadEventArgs(LoginInfo, string.Format("下载第{0}页时出错。", page)));
                    }
                    _error_count += 1;
                    if (_error_count > MAX_ERROR_TIMES)
                    {
                        if (DownloadError != null)
                        {
                            DownloadError(new DownloadErrorEventArgs(LoginInfo, "下载出错：" + ex.Message));
                            _error_count = 0;
                            return;
                        }
                    }
                    else
                    {
                        Thread.Sleep(2000);
                    }

                }
            }
        }
        #endregion

        #region 保存
        /// <summary>
        /// 保存订单
        /// </summary>
        private void SaveOrders()
        {
            // Counts saved trades; the progress text shows it as counter + 1 of _totalResults.
            int _order_counter = 0;
            try
            {
                while (true)
                {
                    // Finish check: downloading is flagged done, nothing is left to save, and
                    // _step is past the last status. Only then is DownloadComplete raised and the
                    // thread ends.
                    if (isAllDown && _tradeList.Count == 0 && _step > StatusList.Count)
                    {
                        _isProcessing = false;
                        string _msg = "";
                        if (_totalResults > 0)
                        {
                            if (closeCount > 0)
                            {
                                _msg = string.Format("下载完成，共下载订单 {0} 条，其中交易关闭订单 {1} 条。", _totalResults, closeCount);
                            }
                            else
                            {
                                _msg = string.Format("下载完成，共下载订单 {0} 条。", _totalResults);
                            }
                        }
                        else
                        {
                            _msg = "下载完成，没有下载到符合条件的订单。";
                        }

                        if (DownloadComplete != null)
                        {
                            DownloadComplete(new DownloadCompleteEventArgs(LoginInfo, _msg));
                        }

                        break;
                    }

                    // Nothing to save yet, so the saver reports that it is waiting and polls again
                    // in 1.5 s.
                    if (_totalResults == 0 || _tradeList.Count == 0)
                    {
                        if (DownloadStatusChanged != null)
                        {
                            DownloadStatusChanged(new DownloadEventArgs(LoginInfo, "等待下载订单..."));
                        }
                        Thread.Sleep(1500);
                    }
                    else
                    {
                        string _stepmsg = "";
                        if (StatusList.Count > 1)
                        {
                            // After the last status _step is Count + 1, so it is shown as Count;
                            // for example, with 3 statuses the text stays at step 3/3.
                            _stepmsg += string.Format("当前第 {0}/{1} 步，", _step <= StatusList.Count ? _step : _step - 1, StatusList.Count);
                        }
                        _stepmsg += string.Format("保存订单 {0}/{1}。", _order_counter + 1, _totalResults);
                        if (DownloadStatusChanged != null)
                        {
                            DownloadStatusChanged(new DownloadEventArgs(LoginInfo, "正在保存订单，" + _stepmsg));
                        }

                        PurchaseOrder _trade;
                        List<PurchaseOrder> list;
                        // SaveTrade runs while this lock is held, so the downloader cannot append
                        // during a save. The head entry is removed after SaveTrade returns,
                        // whether or not the trade was stored, because SaveTrade handles its own
                        // failures.
                        Monitor.Enter(list = _tradeList);
                        try
                        {                            
                            _trade = _tradeList[0];
                            // Each trade starts with a fresh retry budget in SaveTrade.
                            _errorTimes = 0;
                            this.SaveTrade(_trade);
                            _tradeList.Remove(_trade);
                            _order_counter++;
                        }
                        finally
                        {
                            Monitor.Exit(list);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception that escapes the loop ends the saver thread, so DownloadComplete is
                // not raised for this run.
                if (DownloadError != null)
                {
                    DownloadError(new DownloadErrorEventArgs(LoginInfo, "保存订单出错！"));
                }
                Logger.Error(ex);
            }
        }

        /// <summary>
        /// 保存订单
        /// </summary>
        /// <param name="trade"></param>
        private void SaveTrade(PurchaseOrder trade)
        {
            // Upserts one purchase order as a local trade plus its sub-orders in a single
            // transaction under the main-database write lock, or deletes the local trade when the
            // order is closed. The lookup key is the TBFX source, the shop and the order number,
            // so downloading the same order again updates the existing trade instead of adding a
            // new one.
            if (trade == null) return;
            
            bool bNew = false;
            try
            {
                string _orderNum = "";
                // Agent orders use TcOrderId when it is positive and FenxiaoId otherwise; every
                // other trade type uses FenxiaoId.
                if (trade.TradeType == "AGENT")
                {
                    //代销
                    if (trade.TcOrderId > 0)
                    {
                        _orderNum = trade.TcOrderId.ToString();
                    }
                    else
                    {
                        _orderNum = trade.FenxiaoId.ToString();
                    }
                }
                else
                {
                    //经销
                    _orderNum = trade.FenxiaoId.ToString();
                }

                if (string.IsNullOrEmpty(_orderNum))
                {
                    Logger.Error(string.Format("无订单编号： {0}", trade.Id));
                    return;
                }

                TradeInfo _ttrade = _bllTrade.GetByTradeNo("TBFX", LoginInfo.ShopIdent, _orderNum);
                //交易关闭的订单删除
                if (trade.Status == "TRADE_CLOSED" || trade.Status == "TRADE_CLOSED_BY_TAOBAO")
                {
                    // A closed trade (either close status) is counted, any matching local trade is
                    // deleted, and nothing else is stored.
                    closeCount++;

                    if (_ttrade != null)  _bllTrade.Delete(_ttrade.TradeId);
                    return;
                }

                // Shop type and ident are set only on new trades; TradeId is filled in after the
                // insert.
                if (_ttrade == null)
                {

                    bNew = true;
                    _ttrade = new TradeInfo();
                    _ttrade.ShopType = LoginInfo.ShopType;
                    _ttrade.ShopIdent = LoginInfo.ShopIdent;
                }
                else
                {
                    bNew = false;
                }

                _ttrade.Visible = true;//设置有效
                _ttrade.TradeNo = _orderNum;
                _ttrade.WuliuId = trade.Id.ToString();

                _ttrade.BuyerIdent = string.IsNullOrEmpty(trade.BuyerNick)?trade.DistributorUsername: trade.BuyerNick;
                _ttrade.BuyerName = trade.DistributorUsername;
                _ttrade.PostFee = string.IsNullOrEmpty(trade.PostFee) ? 0 : Convert.ToDouble(trade.PostFee);
                _ttrade.PayFeePoint = 0;
                _ttrade.TotalCash = string.IsNullOrEmpty(trade.TotalFee) ? 0 : Convert.ToDouble(trade.TotalFee);
				_ttrade.PayFeeTotal = string.IsNullOrEmpty(trade.DistributorPayment) ? 0 : Convert.ToDouble(trade.DistributorPayment);
                _ttrade.State = trade.Status.ToString();
                _ttrade.StateDesc = FXDownOrderApi.GetStatusDesc(trade.Status);
                // FixLen cuts the remark to 255 before the line breaks are removed.
                _ttrade.BuyerRemark = TextHelper.FixLen(trade.Memo ?? "",255,true).Replace("\r", "").Replace("\n", "");                
                _ttrade.ReceiverName = trade.Receiver.Name;
                _ttrade.ReceiverPhone = trade.Receiver.Phone;
                _ttrade.ReceiverMobile = trade.Receiver.MobilePhone;

                // A missing time string becomes DateTime.MaxValue.
                _ttrade.CreateTime = string.IsNullOrEmpty(trade.Created) ? DateTime.MaxValue : DateTime.Parse(trade.Created);
                _ttrade.PayTime = string.IsNullOrEmpty(trade.PayTime) ? DateTime.MaxValue : DateTime.Parse(trade.PayTime);
                _ttrade.EndTime = string.IsNullOrEmpty(trade.EndTime) ? DateTime.MaxValue : DateTime.Parse(trade.EndTime);
                _ttrade.ConsignTime = string.IsNullOrEmpty(trade.ConsignTime) ? DateTime.MaxValue : DateTime.Parse(trade.ConsignTime);
                _ttrade.SellerRemark = TextHelper.FixLen(trade.SupplierMemo ?? "",255,true).Replace("\r", "").Replace("\n", "");

                _ttrade.TransportType = trade.Shipping;
                _ttrade.InvoiceTitle = "";

                _ttrade.ReceiverZip = trade.Receiver.Zip;
                _ttrade.ReceiverState = trade.Receiver.State;
                _ttrade.ReceiverCity = trade.Receiver.City;
                _ttrade.ReceiverDistrict = trade.Receiver.District;
                _ttrade.ReceiverAddress = trade.Receiver.Address;


                #region
                //分销字段
                _ttrade.Type = trade.TradeType;
                _ttrade.TypeDesc = trade.TradeType == "AGENT" ? "代销" : "经销";
                #endregion

                _ttrade.CodFee = 0;

                _ttrade.LastUpdateTime = string.IsNullOrEmpty(trade.Modified) ? DateTime.MaxValue : DateTime.Parse(trade.Modified);

                _ttrade.CodStatus = "";

                // 如果已经发货则更改发货状态
                if (!string.IsNullOrEmpty(trade.LogisticsId))
                {
                    //已联系物流公司
                    _ttrade.DlyBillNo = trade.LogisticsId;//快递号
                }

                if (!string.IsNullOrEmpty(trade.LogisticsCompanyName))
                {
                    _ttrade.DlyCorp = trade.LogisticsCompanyName;//快递名称                    
                }

                _ttrade.Source = 1;//来源分销查詢


                #region Item
                _ttrade.CodFee = 0;
				string _titles = "";
				int num = 0;
				double _total_fee = 0;
				double _pay_fee = 0;

                // Totals cover only items whose status is not TRADE_CLOSED, and a TRADE_REFUNDED
                // or TRADE_REFUNDING item marks the whole trade as refunding. Example with
                // PriceUse 1: one item with AuctionPrice 50, Num 2 and BuyerPayment 90 gives
                // GoodsMoney 100, SellerRecvRefund 90 and DiscountFee 10.
                foreach (var item in trade.SubPurchaseOrders)
                {

                    if (item.Status != "TRADE_CLOSED")
                    {

                        if (item.Status == "TRADE_REFUNDED" || item.Status == "TRADE_REFUNDING")
                        {
                            _ttrade.RefundStatus = (int)RefundStatus.REFUNDING;
                        }

                        //根据货品代码，查询原始名称
                        if (item.ScItemId > 0)
                        {
                            // When a local short name exists, it overwrites the item's Title, so
                            // SaveOrder later stores that name too.
                            item.Title = GetOriginalName(item.ScItemId.ToString())==string.Empty? item.Title: GetOriginalName(item.ScItemId.ToString());
                        }

                        //记录title
                        _titles += item.Title + "，";
                        int _num = (int)item.Num;
                        num += _num;

                        if (PriceUse == 1)
                        {
                            double _price = string.IsNullOrEmpty(item.AuctionPrice) ? 0 : Convert.ToDouble(item.AuctionPrice);
                            double _pay = string.IsNullOrEmpty(item.BuyerPayment) ? 0 : Convert.ToDouble(item.BuyerPayment);
                            _total_fee += _price * _num;
                            _pay_fee += _pay;
                        }
                        else
                        {
                            _total_fee += string.IsNullOrEmpty(item.TotalFee) ? 0 : Convert.ToDouble(item.TotalFee);
                            _pay_fee += string.IsNullOrEmpty(item.DistributorPayment) ? 0 : Convert.ToDouble(item.DistributorPayment);
                        }
                    }
                    

                }

                _ttrade.GoodsMoney =_total_fee;
                _ttrade.SellerRecvRefund = _pay_fee;

                #region title
                if (_titles.Length > 0)
                {
                    // Drops the trailing full-width comma added after the last title.
                    _titles = _titles.Substring(0, _titles.Length - 1);
                }

                _ttrade.GoodsTitle = _titles;
                _ttrade.GoodsAmount = num;

                _ttrade.DiscountFee = (_total_fee) - _pay_fee;

                #endregion
                #endregion

                _ttrade.GoodsTitle = _titles;


                #region 过滤关键字
                // Each non-blank filter word is removed from the joined title before the title is
                // cut to 255 characters.
                if (filter_word_array.Length > 0)
                {
                    foreach (string filter_word in filter_word_array)
                    {
                        if (filter_word.Trim().Length > 0)
                        {
                            _ttrade.GoodsTitle = _ttrade.GoodsTitle.Replace(filter_word, "");
                        }
                    }
                }
                #endregion

                _ttrade.GoodsTitle = TextHelper.FixLen(_ttrade.GoodsTitle, 255,true);

                //旗帜
                int _seller_flag = (int)(trade.SupplierFlag <= 0 ? 200 + 6 : 200 + trade.SupplierFlag);

                _ttrade.ComboInfo = "";

                // The write lock is taken before the transaction, and the using blocks release
                // both. A failure before Commit disposes the transaction uncommitted, so neither
                // the trade nor any sub-order row is kept.
                using (SQLiteWriteLock lck = DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    using (SQLiteTransaction trans = DbAccess.GetOleDbTransaction())
                    {
                    if (bNew)
                    {
                        // The flag is 200 plus SupplierFlag, or 206 when SupplierFlag is 0 or
                        // less; for example, SupplierFlag 2 gives 202.
                        _ttrade.SellerFlag = _seller_flag;
                        // Bill and ship statuses are set only on new trades: a logistics id
                        // together with a company name marks the trade self-printed and
                        // self-shipped, and anything else marks it unprinted and unshipped.
                        // Updates keep the statuses already stored.
                        if (!string.IsNullOrEmpty(trade.LogisticsId) && !string.IsNullOrEmpty(trade.LogisticsCompanyName))
                        {
                            _ttrade.DlyBillStatus = (int)BillStatus.SelfPrint;
                            _ttrade.ShipBillStatus = (int)BillStatus.SelfPrint;
                            _ttrade.ShipStatus = (int)ShipStatus.SELF_SHIP;
                        }
                        else
                        {
                            _ttrade.DlyBillStatus = (int)BillStatus.Unprint;
                            _ttrade.ShipBillStatus = (int)BillStatus.Unprint;
                            _ttrade.ShipStatus = (int)ShipStatus.UNSHIP;
                        }
                        // Add returns the new row id, which the sub-orders below need as their
                        // TradeId.
                        int id = _bllTrade.Add(_ttrade, trans);
                        _ttrade.TradeId = id;
                    }
                    else
                    {
                        _ttrade.SellerFlag = _seller_flag == 0 ? _ttrade.SellerFlag : _seller_flag;
                        _bllTrade.Update(_ttrade, trans);
                    }

                    // Every sub-order is passed on, closed ones included, so SaveOrder can delete
                    // their stored rows.
                    foreach (var item in trade.SubPurchaseOrders)
                    {
                        
                        this.SaveOrder(trade, item, _ttrade.TradeId, trans);
                    }
                    trans.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures retry by recursion on the same thread after 2 s. With MAX_ERROR_TIMES
                // at 3, failures 1 to 3 each retry and the fourth reports and stops. Each level
                // logs its exception after the inner attempt returns, so the log lists the
                // innermost failure first.
                _errorTimes++;

                if (_errorTimes > MAX_ERROR_TIMES)
                {
                    _errorTimes = 0;
                    if (DownloadStatusChanged != null)
                    {
                        DownloadStatusChanged(new DownloadEventArgs(LoginInfo, string.Format("保存订单{0}过程中出错！\r\n{1}", trade.Id, ex.Message)));
                    }
                }
                else
                {
                    Thread.Sleep(2000);
                    if (DownloadStatusChanged != null)
                    {
                        DownloadStatusChanged(new DownloadEventArgs(LoginInfo, string.Format("订单{0}保存出错，正在第{1}次尝试重新下载...", trade.Id, _errorTimes)));
                    }

                    this.SaveTrade(trade);
                }

                Logger.Error(ex.ToString());
            }
        }

        /// <summary>
        /// 保存子订单
        /// </summary>
        /// <param name="trade"></param>
        /// <returns></returns>
        private void SaveOrder(PurchaseOrder trade,SubPurchaseOrder order, int tradeId, SQLiteTransaction trans)
        {
            // Upserts or deletes one sub-order row within the caller's transaction, matched by
            // trade id and the sub-order's FenxiaoId. A new OrderInfo is built each time; on
            // update it takes the stored OrderId so that Update targets the existing row.
            OrderInfo _torder = new OrderInfo();
            _torder.TradeId = tradeId;            
            _torder.OriginalName = order.Title;

            double _discount_fee = 0;
            int _num =  (int)order.Num;
            //计算金额方式
            if (PriceUse == 1)
            {
                //AuctionPrice吊牌价*数量-BuyerPayment买家付款金额=DiscountFee
                double _price = string.IsNullOrEmpty(order.AuctionPrice) ? 0 : Convert.ToDouble(order.AuctionPrice);
                double _pay = string.IsNullOrEmpty(order.BuyerPayment) ? 0 : Convert.ToDouble(order.BuyerPayment);
                // Deal price is the payment per unit. Example: AuctionPrice 50, Num 2 and
                // BuyerPayment 90 give DealPrice 45 and a discount of 100 − 90 = 10. With Num 0
                // the whole payment becomes the price.
                _torder.DealPrice = _num == 0 ? _pay : _pay / _num;
                _discount_fee =_price * _num - _pay;
            }
            else
            {
                _torder.DealPrice = string.IsNullOrEmpty(order.Price) ? 0 : Convert.ToDouble(order.Price);//成交价
                _discount_fee = (string.IsNullOrEmpty(order.TotalFee) ? 0 : Convert.ToDouble(order.TotalFee)) - (string.IsNullOrEmpty(order.DistributorPayment) ? 0 : Convert.ToDouble(order.DistributorPayment));
            }
            _torder.ItemName = order.Title;
            _torder.DealCount = _num;
            // A literal "null" SKU outer id is treated like an empty one.
            _torder.StockCode = string.IsNullOrEmpty(order.SkuOuterId) || order.SkuOuterId == "null" ? order.ItemOuterId : order.SkuOuterId;//SKUoutid or itemoutid 没有的话用货品编码凑数
            _torder.SellCode = _torder.StockCode;
            
            _torder.StockAttr = order.SkuProperties;
            
            _torder.Status = order.Status;


            //用商品编码更新
            _torder.ItemCode = order.ScItemId.ToString();

            _torder.OrderNo = order.FenxiaoId.ToString();
            _torder.RefundState = order.Order200Status;//订单中状态，查的

            // Either close status deletes any stored row for this sub-order and stores nothing.
            if (_torder.Status == "TRADE_CLOSED" || _torder.Status == "TRADE_CLOSED_BY_TAOBAO")
            {
                _bllOrder.DeleteBy(tradeId, order.FenxiaoId.ToString(), trans);

                return;
            }
            else
            {
                _torder.DiscountFee = _discount_fee;

                OrderInfo _oldtsub = _bllOrder.GetBy(tradeId, _torder.OrderNo, trans);

                if (_oldtsub == null)
                {
                    _bllOrder.Add(_torder, trans);
                }
                else
                {
                    _torder.OrderId = _oldtsub.OrderId;
                    _bllOrder.Update(_torder, trans);
                }            
            }
        }

        #endregion

        #region 获取原始信息
        /// <summary>
        /// Looks up the local goods short name for an item code and caches hits in
        /// OriginalNameCollection for the life of the instance. A miss returns string.Empty and is
        /// not cached, so the same unknown code queries the database again. Single quotes are
        /// doubled because the code is embedded in the where-clause text.
        /// </summary>
        private string GetOriginalName(string key)
        {
            if (OriginalNameCollection.ContainsKey(key))
            {
                return OriginalNameCollection[key].ToString();
            }
            else
            {
                Garroren.BLL.Goods bll = new Garroren.BLL.Goods();
                List<GoodsInfo> modelList = bll.GetModelList(" ItemCode='" + (key ?? "").Replace("'", "''") + "'");
                if (modelList != null && modelList.Count > 0)
                {
                    SaveOriginalName(key, modelList[0].ShortName);
                    return modelList[0].ShortName;
                }
                else
                {
                    return string.Empty;
                }

            }
        }

        private void SaveOriginalName(string key, string value)
        {
            // Dictionary.Add throws on a duplicate key; GetOriginalName calls this only after a
            // cache miss.
            OriginalNameCollection.Add(key, value);
        }

       

        #endregion

        /// <summary>
        /// Maps a status code to display text; any code not listed, TRADE_CLOSED_BY_TAOBAO
        /// included, gives an empty string.
        /// </summary>
        public static string GetStatusDesc(string status)
        {
            string _status = "";

            switch (status)
            {
                //状态
                case "WAIT_BUYER_PAY":_status="等待付款"; break;
                case "WAIT_SELLER_SEND_GOODS":_status="已付款，待发货"; break;
                case "WAIT_BUYER_CONFIRM_GOODS":_status="已付款，已发货"; break;
                case "TRADE_FINISHED":_status="交易成功"; break;
                case "TRADE_CLOSED":_status="交易关闭"; break;
                //货到付款状态
                case "WAIT_BUYER_CONFIRM_GOODS_ACOUNTED":_status="已付款（已分账），已发货"; break;
                case "WAIT_SELLER_SEND_GOODS_ACOUNTED":_status="已付款（已分账），待发货"; break;
                case "PAY_ACOUNTED_GOODS_CONFIRM":_status = "已分账发货成功"; break;
                case "PAY_WAIT_ACOUNT_GOODS_CONFIRM":_status = "已付款，确认收货"; break;

                default: break;
            }

            return _status;
        }

        #region 下载完成事件
        /// <summary>
        /// 下载开始事件
        /// </summary>
        public event DownloadStartHandler DownloadStart;

        /// <summary>
        /// 下载状态变化事件
        /// </summary>
        public event DownloadStatusChangedHandler DownloadStatusChanged;

        /// <summary>
        /// 下载完成事件
        /// </summary>
        public event DownloadCompleteHandler DownloadComplete;

        /// <summary>
        /// 下载错误事件
        /// </summary>
        public event DownloadErrorHandler DownloadError;
        #endregion


        //保存上次记录
        private int _lastStep;
        /// <summary>
        /// 1-based index of the status being downloaded. The downloader advances it, and the saver
        /// reads it for its finish check and progress text.
        /// </summary>
        private int _step = 1;


        /// <summary>
        /// Failures tolerated before giving up, both in paging and in saving, so the fourth failure
        /// ends the retries.
        /// </summary>
        private int MAX_ERROR_TIMES = 3;//最大尝试次数



        private string order_taker_prefix;
        private string order_taker_suffix;
        private string[] filter_word_array;
        private bool filter_order_taker;

        /// <summary>
        /// Cache from item code to short name; only the saver thread touches it, through SaveTrade.
        /// </summary>
        private Dictionary<string, string> OriginalNameCollection = new Dictionary<string, string>();//仅限原始名称


   }


    /// <summary>
    /// 系统时间工具类
    /// </summary>
    public class SystemTimeUtil
    {

        /// <summary>
        /// Win32 calls that set and read the system clock in UTC. The SystemTime struct passed by
        /// reference must match the SYSTEMTIME layout.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Kernel32.dll")]
        public static extern bool SetSystemTime(ref SystemTime sysTime);
        [System.Runtime.InteropServices.DllImport("Kernel32.dll")]
        public static extern void GetSystemTime(ref SystemTime sysTime);
    }
}
