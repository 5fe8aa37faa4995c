/*
 * Downloads a seller's PaiPai deals created in a time window and writes them into the local trade
 * and order tables. StartDownload reads the shop's filter settings and starts two background
 * threads. One thread pages through the deal-list API once per status in StatusList, or once with
 * no status, and appends each page to the shared _tradeList. The other thread takes deals off the
 * front of that list, fetches their full details, maps them to TradeInfo and OrderInfo rows and
 * saves them. The threads coordinate through _tradeList, _step, _totalResults and isAllDown, and
 * they report progress through the four events.
 */
using System;
using System.Collections.Generic;
using PaiPaiSdk;
using PaiPaiSdk.Request;
using PaiPaiSdk.Response;
using PaiPaiSdk.Domain;
using Garroren.Model;
using Garroren.BLL;
using LorbeTix.Helper;
using LorbeTix.Data;

namespace LorbeTix.Biz {
    class PPDownOrderApi {

        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 正在并发处理的订单状态列表
        /// </summary>
        private List<string> _statusList = new List<string>();
        /// <summary>
        /// Each entry is the deal-state filter for one download step, and an empty list means one
        /// unfiltered pass. Set it before StartDownload, because both threads read it while they
        /// run.
        /// </summary>
        public List<string> StatusList {
            get { return _statusList; }
            set { _statusList = value; }
        }

        /// <summary>
        /// 订单开始创建时间 - 筛选条件
        /// </summary>
        public DateTime? StartCreated { get; set; }

        /// <summary>
        /// 订单结束创建时间 - 筛选条件
        /// </summary>
        public DateTime? EndCreated { get; set; }

        /// <summary>
        /// Must be set before StartDownload. It supplies the licence UIN and token for the API
        /// calls, the shop identity for lookups and statistics, and the filter settings.
        /// </summary>
        public LoginInfo LoginInfo { private get; set; }

        /// <summary>
        /// 每页下载的订单数（默认为20）
        /// </summary>
        private int _pageSize = 20;
        /// <summary>
        /// 当前页
        /// </summary>
        private int _pageNo = 1;
        /// <summary>
        /// Queue shared by the two threads. The download thread appends whole pages and the save
        /// thread removes from index 0, and both do so inside lock(_tradeList).
        /// </summary>
        private List<Deal> _tradeList = new List<Deal>();
        /// <summary>
        /// 订单结果总条数
        /// </summary>
        private long _totalResults = 0;

        /// <summary>
        /// Limit shared by page retries and save retries. With 3, the fourth failure in a row stops
        /// retrying.
        /// </summary>
        private int MAX_ERROR_TIMES = 3;

        /// <summary>
        /// 订单关闭数量
        /// </summary>
        private int closeCount = 0;

        /// <summary>
        /// Save failures for the current deal; SaveOrders resets it before each deal.
        /// </summary>
        private int _errorTimes = 0;

        /// <summary>
        /// Page-download failures in a row. It is cleared after any successful page.
        /// </summary>
        private int _downloadErrorTimes = 0;

        private bool isError = false;

        private bool _isProcessing = false;

        /// <summary>
        /// Set by the download thread only after every step has run; the save thread cannot finish
        /// until it is true.
        /// </summary>
        private bool isAllDown = false;

        /// <summary>
        /// 当前处理的订单状态步骤（从1开始）
        /// </summary>
        private int _step = 1;

        /// <summary>
        /// Last step whose CountTotal was added to _totalResults. Every page response repeats the
        /// total, so this makes each step count it once. It starts at 0, below the first step
        /// number 1.
        /// </summary>
        private int _lastStep;

        /// <summary>
        /// Filter words from the shop settings, copied in StartDownload and read by the save
        /// thread; blank entries are skipped where the words are used.
        /// </summary>
        private string[] filter_word_array;
        /// <summary>
        /// When true, SaveTrade cuts OrderTaker out of the seller note using the prefix and suffix
        /// below.
        /// </summary>
        private bool filter_order_taker;
        private string order_taker_prefix;
        private string order_taker_suffix;

        /// <summary>
        /// 原始商品名称的缓存，为了找ShortName
        /// </summary>
        private Dictionary<string, string> OriginalNameCollection = new Dictionary<string, string>();

        /// <summary>
        /// Data-access objects used by SaveTrade and SaveOrder on the save thread.
        /// </summary>
        Trade _bllTrade = new Trade();
        Order _bllOrder = new Order();

        #region events

        /// <summary>
        /// Raises DownloadStart on the calling thread before any worker thread exists; every other
        /// event is raised on the background threads. _step, _totalResults, closeCount and
        /// isAllDown are not reset here, so they carry over if this is called again on the same
        /// instance.
        /// </summary>
        public void StartDownload() {
            
            if (DownloadStart != null) {
                DownloadStart(new DownloadEventArgs(LoginInfo, "开始下载"));
            }

            // LoginInfo is read as a ShopInfo to get the filter settings.
            Garroren.Model.ShopInfo shopInfo = LoginInfo;            
            this.filter_order_taker = shopInfo.FilterOrderTaker;
            this.order_taker_prefix = shopInfo.OrderTakerPrefix;
            this.order_taker_suffix = shopInfo.OrderTakerSuffix;
            string filter_words = shopInfo.FilterWords;
            // Splits on both an ASCII space and a full-width space. FilterWords must not be null,
            // or this throws before any thread starts.
            filter_word_array = filter_words.Split(new char[] { ' ', '　' });            


            _pageNo = 1;
            _isProcessing = true;
            // Both threads are background threads, so they do not keep the process alive. The
            // start order does not matter, because the save thread waits while the list is empty.
            System.Threading.Thread downloadThread = new System.Threading.Thread(DownLoadOrders);
            downloadThread.IsBackground = true;
            downloadThread.Name = "PP_Download";
            downloadThread.Start();

            downloadThread = new System.Threading.Thread(SaveOrders);
            downloadThread.IsBackground = true;
            downloadThread.Name = "PP_Save";
            downloadThread.Start();
        }

        /// <summary>
        /// 按多个订单状态进行下载工作。
        /// </summary>
        private void DownLoadOrders() {
            if (StatusList.Count == 0) {
                DownLoadOrders(null);
            }
            else {
                while (_step <= StatusList.Count) {
                    // Each status starts its own paging from page 1.
                    _pageNo = 1;
                    // _step is 1-based, hence the -1. For example, with two statuses step 1 reads
                    // index 0 and step 2 reads index 1; _step then becomes 3 and the loop ends.
                    DownLoadOrders(StatusList[_step-1]);
                    _step++;                    
                }
            }            
            isAllDown = true;
        }

        /// <summary>
        /// 按某一订单状态进行下载工作
        /// </summary>
        /// <param name="status">订单状态</param>
        private void DownLoadOrders(string status) {
            try {
                PaiPaiLicence pl = LoginInfo.PaiPaiLicence;
                ITopClient paipai = new PaiPaiClient("YOUR_APP_OAUTH_ID", "YOUR_APP_OAUTH_KEY", pl.UIN, pl.TOKEN);
                DealListGetRequest request = new DealListGetRequest();
                request.PageSize = _pageSize;
                request.PageIndex = _pageNo;
                request.SellerUin = pl.UIN;
                request.TimeType = "CREATE";
                request.TimeBegin = StartCreated;
                request.TimeEnd = EndCreated;
                request.HistoryDeal = 0;
                request.DealState = status;
                request.ListItem = 1;

                DealListGetResponse response = paipai.Execute<DealListGetResponse>(request);
                // The error is reported and logged, and this status ends here; the outer loop
                // moves on to the next step.
                if (response.IsError) {
                    if (DownloadStatusChanged != null) {
                        DownloadStatusChanged(new DownloadEventArgs(LoginInfo, response.ErrorMessage));
                    }
                    Logger.Error(string.Format("API DealListGetResponse 调用出错，返回为：{0}", response.Body));
                    return;
                }

                // Locked because the save thread removes items from the same list at the same
                // time.
                lock (_tradeList) {
                    _tradeList.AddRange(response.DealList.ToArray());
                }
                // A successful page clears the failure count, so the retry limit counts only
                // failures in a row.
                _downloadErrorTimes = 0;

                // Adds CountTotal only for the first page of each step. For example, statuses with
                // 45 and 10 deals give _totalResults 55, not 45 added once per page.
                if (_lastStep != _step) {
                    _lastStep = _step;
                    _totalResults += response.CountTotal;
                }

                //仍有下一页，再递归下载
                if ((_pageNo * request.PageSize) < response.CountTotal && (_pageNo * request.PageSize) != null) {
                    _pageNo++;                    
                    DownLoadOrders(status);
                }
            }
            catch (Exception e) {
                if (DownloadStatusChanged != null) {
                    DownloadStatusChanged(new DownloadEventArgs(LoginInfo, string.Format("下载第{0}页时出错。", _pageNo)));
                }
                

                if (++_downloadErrorTimes > MAX_ERROR_TIMES) {
                    if (DownloadError != null) {
                        DownloadError(new DownloadErrorEventArgs(LoginInfo, "下载出错：" + e.Message));
                        _downloadErrorTimes = 0;
                        isError = true;
                        return;
                    }
                }
                else {
                    // Calling again with the same _pageNo retries the page that failed.
                    DownLoadOrders(status);
                }
                
                // Runs after the nested retry returns. The give-up path with a DownloadError
                // handler returns before reaching this line.
                Logger.Error("DownLoadOrders(string status)" + e.ToString());
            }
        }

        /// <summary>
        /// 订单存储工作
        /// </summary>
        private void SaveOrders() {
            int saveTimes = 0;
            while (true) {
                // All three tests are needed: the queue is briefly empty between pages, and
                // isAllDown turns true only after the last step.
                if (isAllDown && _tradeList.Count == 0 && _step > StatusList.Count) {
                    _isProcessing = false;

                    string msg = "";
                    if (_totalResults > 0) {
                        if (closeCount > 0) {
                            msg = string.Format("下载完成，共下载订单 {0} 条，其中交易关闭订单 {1} 条。", _totalResults, closeCount);
                        }
                        else {
                            msg = string.Format("下载完成，共下载订单 {0} 条。", _totalResults);
                        }

                        TdShopTempLogInfo tempLog = TdStatService.GetShopTempLog(LoginInfo.ShopType, LoginInfo.ShopIdent);
                        // Closed deals are left out of the saved counts. For example, 55
                        // downloaded with 5 closed adds 50 to both DownloadOrderCount totals.
                        tempLog.DownloadOrderTimes += 1;
                        tempLog.DownloadOrderCount += (int)_totalResults - closeCount;
                        TdStatService.SetShopTempLog(tempLog);

                        SaasStatShopInfo shopStat = SaasStatHelper.GetShopToday(LoginInfo.ShopType, LoginInfo.ShopIdent);
                        shopStat.DownloadOrderCount += (int)_totalResults - closeCount;
                        SaasStatHelper.SetShop(shopStat);
                    } else {
                        msg = "下载完成，没有下载到符合条件的订单。";
                    }

                    if (DownloadComplete != null) {
                        DownloadComplete(new DownloadCompleteEventArgs(LoginInfo, msg));
                    }
                    break;
                } else if (_totalResults == 0 || _tradeList.Count == 0) {
                    if (DownloadStatusChanged != null) {
                        DownloadStatusChanged(new DownloadEventArgs(LoginInfo, "等待下载订单..."));
                    }
                    System.Threading.Thread.Sleep(1500);//睡眠1.5秒
                }
                else {
                    string stepText = "";
                    if (StatusList.Count > 1) {
                        // After the last step _step is one past the count, so the last step is
                        // shown instead. For example, with 2 statuses and _step at 3, the text
                        // shows 2/2.
                        stepText += String.Format("当前第 {0}/{1} 步，", _step <= StatusList.Count ? _step : _step - 1, StatusList.Count);
                    }
                    // saveTimes+1 is the position of the deal about to be saved, out of the total
                    // across all steps.
                    stepText += String.Format("保存订单 {0}/{1}。", saveTimes + 1, _totalResults);                    

                    if (DownloadStatusChanged != null) {
                        DownloadStatusChanged(new DownloadEventArgs(LoginInfo, "正在保存订单，" + stepText));
                    }
                    
                    Deal trade;
                    // The deal is saved while the lock is held, so the download thread cannot
                    // append until this deal has been saved and removed.
                    lock (_tradeList) {
                        trade = _tradeList[0];
                        // Resets the retry counter so each deal gets its own MAX_ERROR_TIMES
                        // retries.
                        _errorTimes = 0;
                        SaveTrade(trade);
                        // Removed once SaveTrade returns, including when its retries ran out, so
                        // one failing deal does not stop the queue.
                        _tradeList.Remove(trade);
                        saveTimes++;
                    }
                }
            }//while(true)
        }

        /// <summary>
        /// 保存订单信息
        /// </summary>
        /// <param name="trade"></param>
        private void SaveTrade(Deal trade) {
            bool isNew = false;

            Trade bll = _bllTrade;
            TradeInfo modTrade = bll.GetByTradeNo("PaiPai", LoginInfo.PaiPaiLicence.UIN.ToString(), trade.DealCode);


            if (trade.DealState == "DS_DEAL_CANCELLED" || trade.DealState == "DS_CLOSED" || trade.DealState == "STATE_COD_CANCEL") {
                closeCount++;
                if (modTrade != null) {
                    // Removes the stored trade and skips the rest of the save.
                    bll.Delete(modTrade.TradeId);                    
                    return;
                }
            }

            if (modTrade == null) {
                isNew = true;
                modTrade = new TradeInfo();
            }
            else {
                isNew = false;
            }

            try {
                modTrade.CodId = trade.PPCodId;

                //对单个订单重新下载获取更多的信息。
                Deal tradeEx = PPTradeReptileApi.GetTradeFullInfo(LoginInfo, trade.DealCode, true);
                if (tradeEx != null) {
                    trade = tradeEx;
                }
                if (tradeEx != null && !string.IsNullOrEmpty(tradeEx.PPCodId) && string.IsNullOrEmpty(modTrade.CodId)) {
                    modTrade.CodId = tradeEx.PPCodId;
                }

                modTrade.Visible = true;
                modTrade.BuyerIdent = trade.BuyerUin;
                modTrade.BuyerName = trade.BuyerName;
                // Amounts arrive as whole hundredths and are divided by 100.00, so 1999 becomes
                // 19.99.
                modTrade.BuyerRecvRefund = trade.BuyerRecvRefund / 100.00;
                modTrade.BuyerRemark = trade.BuyerRemark;
                modTrade.ComboInfo = trade.ComboInfo;
                // An empty time becomes DateTime.MaxValue to mark no value. Other times are parsed
                // with DateTime.Parse and the current culture, and a bad value throws into the
                // retry catch below.
                modTrade.ConsignTime = string.IsNullOrEmpty(trade.SellerConsignmentTime) ? DateTime.MaxValue : DateTime.Parse(trade.SellerConsignmentTime);
                modTrade.CreateTime = string.IsNullOrEmpty(trade.CreateTime) ? DateTime.MaxValue : DateTime.Parse(trade.CreateTime);
                modTrade.DiscountFee = trade.CouponFee / 100.00;
                modTrade.EndTime = string.IsNullOrEmpty(trade.DealEndTime) ? DateTime.MaxValue : DateTime.Parse(trade.DealEndTime);
                modTrade.InvoiceContent = trade.InvoiceContent;
                modTrade.InvoiceTitle = trade.InvoiceTitle;
                modTrade.LastUpdateTime = string.IsNullOrEmpty(trade.LastUpdateTime) ? DateTime.MaxValue : DateTime.Parse(trade.LastUpdateTime);
                modTrade.PayFeePoint = trade.DealPayFeePoint / 100.00;
                modTrade.PayFeeTicket = trade.DealPayFeeTicket / 100.00;
                modTrade.PayFeeTotal = trade.DealPayFeeTotal / 100.00;
                modTrade.PayTime = string.IsNullOrEmpty(trade.PayTime) ? DateTime.MaxValue : DateTime.Parse(trade.PayTime);
                modTrade.PostFee = trade.Freight / 100.00;

                //收货地址修正，保证三级位置都有值。
                string receiverFullAddress = trade.ReceiverAddress;
                // The address is split on spaces into province, city, district and then detail.
                // For the four municipalities, the first token is both state and city, with the
                // city suffix added, and the second token is the district. For example,
                // [municipality, district, a, b] gives the address "ab". Other addresses need more
                // than three tokens; with three or fewer, state, city and district are left as
                // they were and the whole string stays the address.
                string[] addressArray = receiverFullAddress.Split(new char[] { ' ' });
                if (addressArray[0] == "上海" || addressArray[0] == "北京" || addressArray[0] == "天津" || addressArray[0] == "重庆") {
                    modTrade.ReceiverState = addressArray[0];
                    modTrade.ReceiverCity = addressArray[0] + "市";
                    modTrade.ReceiverDistrict = addressArray[1];
                    receiverFullAddress = "";
                    for (int i = 2; i < addressArray.Length; i++) {
                        receiverFullAddress += addressArray[i];
                    }
                }
                else if (addressArray.Length > 3) {
                    modTrade.ReceiverState = addressArray[0];
                    modTrade.ReceiverCity = addressArray[1];
                    modTrade.ReceiverDistrict = addressArray[2];
                    receiverFullAddress = "";
                    for (int i = 3; i < addressArray.Length; i++) {
                        receiverFullAddress += addressArray[i];
                    }
                }
                modTrade.ReceiverAddress = receiverFullAddress;
                
                modTrade.ReceiverMobile = trade.ReceiverModile;
                modTrade.ReceiverName = trade.ReceiverName;
                modTrade.ReceiverPhone = trade.ReceiverPhone;
                modTrade.ReceiverZip = trade.ReceiverPostCode;

                //已有的订单则修改原来的值
                if (!isNew) {
                    // For an existing trade, an unlabelled or unknown note type (206) keeps the
                    // locally stored flag instead of clearing it. A new trade takes the mapped
                    // value as it is.
                    int iFlag = PPDownOrderApi.GetPaiPaiFlagInt(trade.DealNoteType);
                    modTrade.SellerFlag = iFlag == 206 ? modTrade.SellerFlag : iFlag;
                }
                else {
                    modTrade.SellerFlag = PPDownOrderApi.GetPaiPaiFlagInt(trade.DealNoteType);
                }

                modTrade.SellerRecvRefund = trade.SellerRecvRefund / 100.00;
                modTrade.SellerRemark = trade.DealNote;
                //订单维护店铺号信息
                modTrade.ShopIdent = LoginInfo.PaiPaiLicence.UIN.ToString();
                modTrade.ShopType = "PaiPai";
                modTrade.State = trade.DealState;
                modTrade.StateDesc = trade.DealStateDesc;
                modTrade.TotalCash = trade.TotalCash / 100.00;
                modTrade.TradeNo = trade.DealCode;
                modTrade.TradeRemark = "";
                modTrade.TransportType = trade.TransportType;
                modTrade.Type = trade.DealType;
                modTrade.TypeDesc = trade.DealTypeDesc;
                modTrade.WuliuId = trade.WuLiuId;

                // Uses DealItemListNew and falls back to DealItemList when the first is null or
                // empty.
                List<DealItem> orderList = trade.DealItemListNew;
                if (orderList == null || orderList.Count == 0) {
                    orderList = trade.DealItemList;
                }

                #region 读取订单商品信息
                int goodsAmout = 0;
                string goodsTitle = "";
                // Builds a comma-joined title from each item's saved short name, or the API name
                // when none is saved, and adds up the item counts. The second GetOriginalName call
                // runs only after a hit, so it is answered from the cache.
                foreach (DealItem order in orderList) {
                    if (goodsTitle.Length > 0) {
                        goodsTitle += "，";
                    }
                    //优先用自己保存的商品名称，如果没保存过就用PayPai名称
                    string tmpItemName = (GetOriginalName(order.ItemCode.ToString()) == String.Empty) ? order.ItemName : GetOriginalName(order.ItemCode.ToString()); ;
                    goodsTitle += tmpItemName;
                    goodsAmout += order.ItemDealCount;
                }
                modTrade.GoodsAmount = goodsAmout;
                modTrade.GoodsTitle = goodsTitle;
                modTrade.RegionId = TBDownOrderApi.GetRegionId(UIHelper.ConvertPPStateToTaoBao(modTrade.ReceiverState), modTrade.ReceiverCity, modTrade.ReceiverDistrict);
                #endregion

                #region 根据设置的屏蔽字词，对商品名和卖家留言(订单号)进行过滤
                // Removes every occurrence of each non-blank filter word from the title, then fits
                // the title to 255 with FixLen.
                if (filter_word_array.Length > 0) {
                    foreach (string filter_word in filter_word_array) {
                        if (filter_word.Trim().Length > 0) {
                            modTrade.GoodsTitle = modTrade.GoodsTitle.Replace(filter_word, "");
                        }
                    }
                }
                modTrade.GoodsTitle = TextHelper.FixLen(modTrade.GoodsTitle, 255, true);
                #endregion

                #region 根据设置的订单号前后缀，提取订单号
                // Takes the text between the first prefix match and the last suffix match in
                // SellerRemark. For example, prefix "[" and suffix "]" on "ab[123]c" give start 3
                // and end 6, so OrderTaker is "123". If the prefix or the suffix is missing, or
                // the two cross, OrderTaker becomes empty. If only one of them is configured, the
                // other side is the start or the end of the note.
                if (filter_order_taker) {
                    if (order_taker_prefix.Length > 0 || order_taker_suffix.Length > 0) {
                        int pleft_sub = 0;
                        int pright_sub = modTrade.SellerRemark.Length;
                        if (order_taker_prefix.Length > 0) {
                            pleft_sub = modTrade.SellerRemark.IndexOf(order_taker_prefix);
                            if (pleft_sub > -1) {
                                pleft_sub = pleft_sub + order_taker_prefix.Length;
                            }
                        }
                        if (order_taker_suffix.Length > 0) {
                            pright_sub = modTrade.SellerRemark.LastIndexOf(order_taker_suffix);
                        }
                        if (pleft_sub > -1 && pright_sub > -1 && pleft_sub < pright_sub) {
                            modTrade.OrderTaker = modTrade.SellerRemark.Substring(pleft_sub, pright_sub - pleft_sub);
                            //修正订单号长度
                            if (!string.IsNullOrEmpty(modTrade.OrderTaker)) {
                                modTrade.OrderTaker = TextHelper.FixLen(modTrade.OrderTaker, 50, true);
                            }
                        }
                        else {
                            modTrade.OrderTaker = "";
                        }
                    }
                }
                #endregion

                // Cancelled or closed deals stop here without being saved. This also covers deals
                // that the second fetch reported in one of these states.
                if (modTrade.State == "DS_DEAL_CANCELLED" || modTrade.State == "DS_CLOSED") {
                    return;
                }

                // Print and ship statuses are set only for new trades, and updates leave them
                // unchanged. Finished deals and deals awaiting receipt are marked as self-printed
                // and self-shipped; all other states are marked as unprinted and unshipped.
                if (isNew) {
                    //根据买家状态设置，打印和发货状态
                    if (trade.DealState == "DS_DEAL_END_NORMAL" || trade.DealState == "DS_WAIT_BUYER_RECEIVE") {
                        //已完成的和已付款的：标志为已处理，已发货
                        modTrade.DlyBillStatus = (int)BillStatus.SelfPrint;
                        modTrade.ShipBillStatus = (int)BillStatus.SelfPrint;
                        modTrade.ShipStatus = (int)ShipStatus.SELF_SHIP;
                    } else {
                        //其他状态的：标志为未处理
                        modTrade.DlyBillStatus = (int)BillStatus.Unprint;
                        modTrade.ShipBillStatus = (int)BillStatus.Unprint;
                        modTrade.ShipStatus = (int)ShipStatus.UNSHIP;
                    }
                    // The id returned by Add becomes TradeId, so the items saved below link to the
                    // new row.
                    int newTradeId = bll.Add(modTrade);
                    modTrade.TradeId = newTradeId;
                }
                else {
                    bll.Update(modTrade);
                }

                foreach (DealItem order in orderList) {
                    SaveOrder(trade, order, modTrade.TradeId);
                }
            }
            catch (Exception ex) {
                _errorTimes++;
                if (_errorTimes > MAX_ERROR_TIMES) {
                    _errorTimes = 0;
                    if (DownloadStatusChanged != null) {
                        DownloadStatusChanged(new DownloadEventArgs(LoginInfo, string.Format("保存订单{0}过程中出错！\r\n{1}", trade.DealCode, ex.Message)));
                    }                    
                }
                else {
                    System.Threading.Thread.Sleep(2000);
                    if (DownloadStatusChanged != null) {                        
                        DownloadStatusChanged(new DownloadEventArgs(LoginInfo, string.Format("订单{0}保存出错，正在第{1}次尝试重新下载...", trade.DealCode, _errorTimes)));
                    }
                    SaveTrade(trade);
                }

                Logger.Error(ex.ToString());
            }
        }



        /// <summary>
        /// 获取原始干净的商品名。
        /// </summary>
        /// <param name="key">商家编码</param>
        /// <returns></returns>
        private string GetOriginalName(string key) {
            if (OriginalNameCollection.ContainsKey(key)) {
                return OriginalNameCollection[key].ToString();
            } else {
                Garroren.BLL.Goods _bll = new Garroren.BLL.Goods();
                GoodsInfo goods = _bll.GetModel(LoginInfo.ShopType, LoginInfo.ShopIdent, key);
                if (goods != null) {
                    OriginalNameCollection.Add(key, goods.ShortName);
                    return goods.ShortName;
                } else {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// 保存订单明细
        /// </summary>
        /// <param name="order">DealItem</param>
        /// <param name="tradeId">交易ID</param>
        private void SaveOrder(Deal trade, DealItem order, int tradeId) {
            OrderInfo orderInfo = new OrderInfo();

            orderInfo.TradeId = tradeId;
            orderInfo.ItemCode = order.ItemCode;
            orderInfo.ItemName = (GetOriginalName(order.ItemCode) == String.Empty) ? order.ItemName : GetOriginalName(order.ItemCode);
            orderInfo.OriginalName = order.ItemName;            
            orderInfo.AdjustPrice = order.ItemAdjustPrice / 100.00;
            orderInfo.DealCount = order.ItemDealCount;
            orderInfo.DealPrice = order.ItemDealPrice / 100.00;
            orderInfo.DiscountFee = order.ItemDiscountFee / 100.00;
            orderInfo.GoodsPicUrl = order.ItemPic80;
            orderInfo.OrderNo = order.DealSubCode;
            orderInfo.RefundState = order.RefundState;
            orderInfo.RefundStateDesc = order.RefundStateDesc;
            orderInfo.SellCode = order.ItemLocalCode;
            orderInfo.StockAttr = order.StockAttr;
            orderInfo.StockCode = order.StockLocalCode;

            #region 根据设置的屏蔽字词，对商品名进行过滤
            // Same filter-word removal and 255 limit as the trade title.
            if (filter_word_array.Length > 0) {
                foreach (string filter_word in filter_word_array) {
                    if (filter_word.Trim().Length > 0) {
                        orderInfo.ItemName = orderInfo.ItemName.Replace(filter_word, "");
                    }
                }
            }

            orderInfo.ItemName = TextHelper.FixLen(orderInfo.ItemName,255, true);
            #endregion

            Order bll = _bllOrder;
            OrderInfo modOrder = bll.GetBy(tradeId, orderInfo.OrderNo);
            if (modOrder == null) {
                bll.Add(orderInfo);
            } else {
                orderInfo.OrderId = modOrder.OrderId;
                bll.Update(orderInfo);
            }
        }
        #endregion

        /// <summary>
        /// Maps the five colour labels to 201–205. UN_LABEL and every other value, including null,
        /// give 206.
        /// </summary>
        public static int GetPaiPaiFlagInt(string strFlag) {
            switch (strFlag) {
                case "RED":
                    return 201;
                case "YELLOW":
                    return 202;
                case "GREEN":
                    return 203;
                case "BLUE":
                    return 204;
                case "PINK":
                    return 205;
                case "UN_LABEL":
                    return 206;
                default:
                    return 206;
            }
        }

        /// <summary>
        /// Reverse of GetPaiPaiFlagInt: 201–205 map back to the five colours, and any other number
        /// maps to UN_LABEL.
        /// </summary>
        public static string GetPaiPaiFlagCode(int iFlag) {
            switch (iFlag) {
                case 201:
                    return "RED";
                case 202:
                    return "YELLOW";
                case 203:
                    return "GREEN";
                case 204:
                    return "BLUE";
                case 205:
                    return "PINK";
                case 206:
                    return "UN_LABEL";
                default:
                    return "UN_LABEL";
            }
        }

        #region events declare
        /// <summary>
        /// 开始下载时发生
        /// </summary>
        public event DownloadStartHandler DownloadStart;
        /// <summary>
        /// 下载状态改变时发生
        /// </summary>
        public event DownloadStatusChangedHandler DownloadStatusChanged;
        /// <summary>
        /// 下载完成时发生
        /// </summary>
        public event DownloadCompleteHandler DownloadComplete;
        /// <summary>
        /// 下载错误时发生
        /// </summary>
        public event DownloadErrorHandler DownloadError;
        #endregion
    }
}
