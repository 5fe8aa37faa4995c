/*
 * Downloads finished orders for the shop picked in cmbShop, shows them in a DevExpress grid with a
 * check column, and passes the checked rows to FrmTBTradeRateSetting for batch rating. Choosing a
 * shop rebinds the grid columns to the property names of either MyTrade (IsTaoBao shops) or
 * MyPPTrade (IsPaiPai shops). A download runs on a background thread that fetches page after page
 * recursively into _tradeList or _PPtradeList, then binds the result on the UI thread through
 * Invoke. _loginInfo, set by the download and rate buttons, decides which list type the menu,
 * filter and rate handlers cast DataSource to. Mouse handlers extend the highlighted selection
 * while dragging, and the popup menu copies that highlight into the check column.
 */
#region
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using LorbeTix.Biz;
using LorbeTix.Data;
using LorbeTix.Helper;
using PaiPaiSdk;
using PaiPaiSdk.Domain;
using PaiPaiSdk.Request;
using PaiPaiSdk.Response;
using Garroren.Model;
using Garroren.Utility;
using Top.Api;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;
using TradesSoldGetResponse = Top.Api.Response.TradesSoldGetResponse;

#endregion

namespace LorbeTix.PaiPai
{
    public partial class FrmTBTradeRate : BaseForm
    {
        /// <summary>
        /// Page index shared by the recursive download methods. Each download start resets it to 1,
        /// and it is raised by one before each recursive call, so after an error it still points at
        /// the page that failed.
        /// </summary>
        private int _pageNo;
        /// <summary>
        /// Replaced with a new list on every Top API download. That same instance becomes
        /// gridControl1.DataSource, so removing entries in btnRate_Click changes what the grid
        /// shows.
        /// </summary>
        private List<MyTrade> _tradeList = new List<MyTrade>();

        private List<TradeRate> _tradeRateList = new List<TradeRate>();

        /// <summary>
        /// Reference time read from TBApi.TaoBaoTime when a download starts. DownLoadOrders
        /// measures each trade's age against it, so every page uses the same instant.
        /// </summary>
        private DateTime _tbTime;
        /// <summary>
        /// The only worker thread the form keeps. Starting a new download aborts it while
        /// _isDownloading is set.
        /// </summary>
        private Thread _threadDownload;
        /// <summary>
        /// Set to true by the Exec* methods when they start and to false when they finish.
        /// btnDownload_Click reads it to decide whether a thread must be aborted first.
        /// </summary>
        private bool _isDownloading;
        /// <summary>
        /// Shop used by the last download or rate click. It stays null until one of those runs, and
        /// every selection menu handler and SetFilter returns early while it is null.
        /// </summary>
        private LoginInfo _loginInfo;

        //拍拍
        private List<MyPPTrade> _PPtradeList = new List<MyPPTrade>();
        /// <summary>
        /// Used as the API page size for both shop types, and as the divisor in the PaiPai
        /// page-count arithmetic.
        /// </summary>
        private int _pageSize = 80;

        public FrmTBTradeRate()
        {
            InitializeComponent();
            // Clears the placeholder caption set by the designer, so the status bar starts empty.
            barItemDownStatus.Caption = "";
            // Hooked here rather than in the designer. gridView_CustomDrawRowIndicator writes
            // 1-based row numbers into the indicator column.
            this.gvOrder.CustomDrawRowIndicator +=
                new RowIndicatorCustomDrawEventHandler(gridView_CustomDrawRowIndicator);

            // Setting SelectedItem or SelectedIndex inside InitShoplist raises
            // cmbShop_SelectedIndexChanged. The grid columns are therefore bound to the right
            // field names before any download starts.
            this.InitShoplist();
        }
        /// <summary>
        /// 初始化淘宝订单GRIDVIEW列标题
        /// </summary>
        private void InitTbaoGridColumn()
        {
            // Marshals the call to the UI thread and returns, so the body only ever runs on the
            // thread that owns the grid.
            if(this.InvokeRequired)
            {
                this.Invoke(new ThreadStart(InitTbaoGridColumn));
                return;
            }
            // The data source is dropped before FieldName values change. This keeps the old rows
            // from being bound to the new field names.
            this.gridControl1.DataSource = null;
            // Each FieldName must equal a MyTrade property name, because the grid binds cells by
            // name. These values repeat the designer defaults, so switching back from a PaiPai
            // shop restores them.
            colSelected.Caption = "选择";
            colSelected.FieldName = "IsSelected";
            gridColumn3.Caption = "买家会员名";
            gridColumn3.FieldName = "BuyerNick";
            gridColumn4.Caption = "订单编号";
            gridColumn4.FieldName = "Tid";
            gridColumn8.Caption = "宝贝标题";
            gridColumn8.FieldName = "Title";
            gridColumn14.Caption = "订单创建时间";
            gridColumn14.DisplayFormat.FormatString = "yy-MM-dd HH:mm";
            gridColumn14.DisplayFormat.FormatType = FormatType.DateTime;
            gridColumn14.FieldName = "Created";
            gridColumn1.Caption = "交易成功时间";
            gridColumn1.FieldName = "EndTime";
            gridColumn6.Caption = "收货人手机号";
            gridColumn6.FieldName = "ReceiverMobile";
            colBuyerRate.Caption = "买家已评价";
            colBuyerRate.FieldName = "BuyerRate";
            colSellerRate.Caption = "卖家已评价";
            colSellerRate.FieldName = "SellerRate";
        }
        /// <summary>
        /// 初始化拍拍订单GRIDVIEW列标题
        /// </summary>
        private void InitPaiPaiGridColumn()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ThreadStart(InitPaiPaiGridColumn));
                return;
            }
            // Same reset as in InitTbaoGridColumn, done before the columns are renamed for
            // MyPPTrade rows.
            this.gridControl1.DataSource = null;
            colSelected.Caption = "选择";
            colSelected.FieldName = "IsSelected";
            gridColumn3.Caption = "买家会员名";
            // Each FieldName below must match a MyPPTrade property name. SetFilter builds its
            // filter from colBuyerRate.FieldName, so it follows the rename to IsBuyerRate
            // automatically.
            gridColumn3.FieldName = "BuyerName";
            gridColumn4.Caption = "订单编号";
            gridColumn4.FieldName = "DealCode";
            gridColumn8.Caption = "商品标题";
            gridColumn8.FieldName = "Title";
            gridColumn14.Caption = "订单创建时间";
            gridColumn14.DisplayFormat.FormatString = "yy-MM-dd HH:mm";
            gridColumn14.DisplayFormat.FormatType = FormatType.DateTime;
            gridColumn14.FieldName = "CreateTime";
            gridColumn1.Caption = "交易成功时间";
            gridColumn1.FieldName = "DealEndTime";
            gridColumn6.Caption = "收货人手机号";
            gridColumn6.FieldName = "ReceiverModile";
            colBuyerRate.Caption = "买家已评价";
            colBuyerRate.FieldName = "IsBuyerRate";
            colSellerRate.Caption = "卖家已评价";
            colSellerRate.FieldName = "IsSellerRate";
        }

        /// <summary>
        /// 初始化店铺列表
        /// </summary>
        private void InitShoplist()
        {
            // Cleared first, so calling this again does not add the same shops twice.
            this.cmbShop.Properties.Items.Clear();
            // IsTaoBao logins are listed first and IsPaiPai logins after them. Each item is a
            // LoginInfo, and later handlers cast SelectedItem back to that type.
            var list = UserService.LoginUsers.FindAll(o => o.IsTaoBao);
            foreach (LoginInfo info in list)
            {
                this.cmbShop.Properties.Items.Add(info);
            }
            var list1 = UserService.LoginUsers.FindAll(o => o.IsPaiPai);
            foreach (LoginInfo info in list1)
            {
                this.cmbShop.Properties.Items.Add(info);
            }
            // The current shop is preselected when one exists; otherwise the first list entry is
            // chosen. Either assignment raises SelectedIndexChanged.
            if (UserService.CurrentShop != null)
            {
                this.cmbShop.SelectedItem = UserService.CurrentShop;
            }
            else
            {
                this.cmbShop.SelectedIndex = 0;
            }

        }

        /// <summary>
        /// 设置单元格显示行号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            // Only data rows are numbered, because negative handles belong to non-data rows.
            // Handles count from 0, so handle 0 is shown as "1" and handle 41 as "42".
            if (e.Info.IsRowIndicator && e.RowHandle >= 0)
            {

                e.Info.DisplayText = Convert.ToString(e.RowHandle + 1);
            }
        }

        /// <summary>
        /// 下载按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            // No selection returns silently. A selection that is not a LoginInfo shows a prompt to
            // choose a shop.
            if (this.cmbShop.SelectedItem == null)
            {
                return;
            }
            LoginInfo info = this.cmbShop.SelectedItem as LoginInfo;
            if (info == null)
            {
                UIHelper.ShowMessage("请先选择店铺，再执行此操作。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // The combo item is looked up again in UserService.LoginUsers by ShopType and
            // ShopIdent. The login checks and the download both use the result of that lookup.
            info = UserService.LoginUsers.Get(info.ShopType, info.ShopIdent); 
            if (info.IsTaoBao)
            {
                // An offline IsTaoBao shop is logged in here first. LoginTaoBao may replace info
                // through ref.
                if (!info.IsOnline)
                {
                    string msg;
                    if (!TBShopReptile.LoginTaoBao(ref info, out msg))
                    {
                        return;
                    }
                    // The download continues only when the msg returned by the login equals the
                    // selected shop's ShopIdent; otherwise the method stops without a message.
                    if (info.ShopIdent != msg)
                    {
                        return;
                    }
                }
              
            }
            else if (info.IsPaiPai)
            {
                if(!info.IsOnline)
                {
                    // An offline IsPaiPai shop is logged in through PPApi, and the method stops if
                    // that login fails.
                    if (!PPApi.LoginPaiPai(info))
                    {
                        return;
                    }
                }
            }
            // Stored before the thread starts. The worker methods read the session key or PaiPai
            // licence from this field, not from the combo box.
            this._loginInfo = info;
     
            if (_loginInfo.IsTaoBao)
            {
                // A running download is aborted and its flag cleared before a new thread is
                // created, so two workers never fill the shared lists at once.
                if (this._isDownloading)
                {
                    this._threadDownload.Abort();
                    this._isDownloading = false;
                }
                var threadDown = new ThreadStart(ExecDownLoadOrders);
                // The thread is marked as a background thread, so an unfinished download does not
                // keep the process alive after the form closes.
                this._threadDownload = new Thread(threadDown) { IsBackground = true };
                this._threadDownload.Start();
            }
            if (_loginInfo.IsPaiPai)
            {
                if (this._isDownloading)
                {
                    this._threadDownload.Abort();
                    this._isDownloading = false;
                }
                // Same restart sequence as above, but the thread runs the PaiPai download.
                var threadDown = new ThreadStart(ExecDownLoadPPOrders);
                this._threadDownload = new Thread(threadDown) { IsBackground = true };
                this._threadDownload.Start();
            }
        }

        /// <summary>
        /// 执行下载淘宝订单
        /// </summary>
        private void ExecDownLoadOrders()
        {
            // The flag is set on the worker thread itself, so it is true only once the thread is
            // actually running.
            _isDownloading = true;
            this.SetStatusText("开始下载需要评价的订单...");
            // Captured once per download, so the 15-day and 90-day age checks in DownLoadOrders
            // compare every page against the same instant.
            _tbTime = TBApi.TaoBaoTime;
            string status = "TRADE_FINISHED";
            // A new list is started and paging restarts at page 1 on every download, so a new
            // download replaces the previous results.
            this._tradeList = new List<MyTrade>();
            this._pageNo = 1;
            // Runs synchronously on this worker. Because paging recurses, the call returns only
            // after the last page has been fetched or an error has ended the download.
            this.DownLoadOrders(status);
            // The grid is bound and resized on the UI thread. Invoke waits until that is done
            // before the completion status is written.
            var threadStart = new ThreadStart(() =>
            {
                this.gridControl1.DataSource = this._tradeList;
                // The indicator column is widened to fit the largest row number, using 18 plus 10
                // per digit. For example, 125 rows give "125".Length = 3, so the width is 18 + 30
                // = 48.
                this.gvOrder.IndicatorWidth = 18 + this._tradeList.Count.ToString().Length * 10;
            });
            this.Invoke(threadStart);
            this.SetStatusText(string.Format("下载完成，完成时间 {0}", DateTime.Now.ToString("M月d日 HH:mm:ss")));
            _isDownloading = false;
        }

        /// <summary>
        /// 执行下载拍拍订单
        /// </summary>
        private void ExecDownLoadPPOrders()
        {
            _isDownloading = true;
            this.SetStatusText("开始下载需要评价的订单...");
            _tbTime = TBApi.TaoBaoTime;
            this._PPtradeList = new List<MyPPTrade>();
            this._pageNo = 1;
            // The rate-state code is passed straight through to DealListGetRequest.DealRateState.
            this.DownLoadPPOrders("101");
            // BindPPSource marshals itself to the UI thread. The PaiPai list is bound before the
            // indicator width is set.
            this.BindPPSource(this._PPtradeList);
            var threadStart = new ThreadStart(() =>
            {
               
                // Same width rule as for Top API trades: 18 plus 10 per digit of the row count.
                this.gvOrder.IndicatorWidth = 18 + this._PPtradeList.Count.ToString().Length * 10;
            });
            this.Invoke(threadStart);
            this.SetStatusText(string.Format("下载完成，完成时间 {0}", DateTime.Now.ToString("M月d日 HH:mm:ss")));
            _isDownloading = false;
        }
        /// <summary>
        /// Takes object so that it fits ParameterizedThreadStart. When called from another thread
        /// it re-invokes itself on the UI thread, where the else branch casts the argument and
        /// binds it.
        /// </summary>
        private void BindPPSource(object list)
        {
            if (this.gridControl1.InvokeRequired)
            {
                this.Invoke(new ParameterizedThreadStart(BindPPSource), new object[] { list });
            }
            else
            {
                this.gridControl1.DataSource = (List<MyPPTrade>)list;
            }
        }
        /// <summary>
        /// 执行下载淘宝订单
        /// </summary>
        /// <param name="status"></param>
        private void DownLoadOrders(string status)
        {
            // One call handles one page. On an exception the user is asked whether to retry, and a
            // retry fetches the same _pageNo again.
            try
            {
                //生成请求
                var request = new TradesSoldGetRequest
                                  {
                                      Fields = "tid, receiver_name, created, end_time",
                                      PageSize = this._pageSize,
                                      PageNo = this._pageNo,
                                      Status = status,
                                      RateStatus = "RATE_UNSELLER",
                                      UseHasNext = true
                                  };
                //获取响应
                TradesSoldGetResponse response = TBApi.IsUseRDS ?
                    TBApi.RDSXmlClient.Execute(request, _loginInfo.SessionKey)
                    : TBApi.TopXmlClient.Execute(request, _loginInfo.SessionKey);
                // An API error ends the whole download. Trades already added from earlier pages
                // stay in _tradeList and are still bound.
                if (response.IsError)
                {
                    SetStatusText(string.Format("淘宝API调用出错：{0} {1} {2} {3}", response.ErrCode, response.ErrMsg,
                                                response.SubErrCode, response.SubErrMsg));
                    return;
                }
                // A page with no trades ends paging as well.
                if (response.Trades == null)
                    return;
                // Trades are gathered here without a lock. The lock on _tradeList is held only
                // while they are converted and appended.
                List<Trade> tempList = new List<Trade>();
                foreach (Trade trade1 in response.Trades)
                {
                    // Trades that finished 15 or more days before _tbTime are skipped. An EndTime
                    // 14.5 days back is kept, while one exactly 15.0 days back is dropped.
                    TimeSpan ts1 = _tbTime.Subtract(DateTime.Parse(trade1.EndTime));
                    if (ts1.TotalDays >= 15.0f)
                        continue;

                    // Trades created more than 90 days before _tbTime are skipped. An age of
                    // exactly 90 days is still kept.
                    TimeSpan ts2 = _tbTime.Subtract(DateTime.Parse(trade1.Created));
                    if (ts2.TotalDays > 90.0f)
                        continue;

                    this.SetStatusText(string.Format("正在下载订单：{0}", trade1.Tid));
                    Trade trade = null;
                    // A second request per trade fetches buyer and seller nicknames, rate flags,
                    // the mobile number and the order lines shown in the grid.
                    var request1 = new TradeFullinfoGetRequest
                                       {
                                           Fields = "seller_nick, buyer_nick, title, type, created, tid, seller_rate, buyer_rate, status, end_time, iid, cod_status, shipping_type, receiver_name, receiver_mobile, orders",
                                           Tid = trade1.Tid
                                       };
                    var response1 = TBApi.IsUseRDS ?
                        TBApi.RDSXmlClient.Execute(request1, _loginInfo.SessionKey)
                        : TBApi.TopXmlClient.Execute(request1, _loginInfo.SessionKey);  
                    // A failed detail call only writes a status message. The loop goes on with the
                    // next trade, and this one is left out.
                    if (response1 == null || response1.IsError)
                    {
                        string msg = string.Format("{0} {1} {2} {3}", response1.ErrCode, response1.ErrMsg,
                                                   response1.SubErrCode, response1.SubErrMsg);
                        SetStatusText(msg);
                    }
                    else
                    {
                        trade = response1.Trade;
                        string title = "";
                        // The trade title is built from all order titles joined by commas. For
                        // example, orders titled "A" and "B" give "A,B".
                        foreach (Order order in trade.Orders)
                        {
                            if (title.Length > 0) title += ",";
                            title += order.Title;
                        }
                        trade.Title = title;
                        tempList.Add(trade);
                    }                
                }
                lock (_tradeList)
                {
                    foreach (Trade t in tempList)
                    {
                        this._tradeList.Add(new MyTrade(t));
                    }
                }

                // HasNext causes one more recursive call per page. For example, 200 qualifying
                // trades at 80 per page take three nested calls, and the status shows the next
                // page number before each one.
                if (response.HasNext)
                {
                    this._pageNo++;
                    this.SetStatusText(string.Format("正在下载第{0}批订单...", this._pageNo));
                    this.DownLoadOrders(status);
                }
            }
            catch (Exception e)
            {
                // The catch runs on the worker thread. Choosing Yes retries the current page
                // recursively, and choosing No ends the download with whatever has been collected
                // so far.
                this.SetStatusText(string.Format("下载出错：{0}", e.Message));
                if(UIHelper.ShowMessage(e.Message+"\r\n是否重新下载出错的订单？","下载出错",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
                {
                    this.DownLoadOrders(status);
                }
            }
        }
        /// <summary>
        /// 下载拍拍订单
        /// </summary>
        /// <param name="dealRateState"></param>
        private void DownLoadPPOrders(string dealRateState)
        {
            try
            {
                PaiPaiLicence licence = _loginInfo.PaiPaiLicence;
                // A new client is built for each page from the shop licence's UIN and TOKEN.
                PaiPaiSdk.ITopClient topClient = new PaiPaiClient("YOUR_PAIPAI_APP_ID", "YOUR_PAIPAI_APP_SECRET", licence.UIN, licence.TOKEN);
                DealListGetRequest request = new DealListGetRequest();

                request.PageSize = _pageSize;
                request.PageIndex =_pageNo;
                request.SellerUin = licence.UIN;
                request.TimeType = "";
                request.HistoryDeal = 0;
                // The server filters by the caller's rate state, and the loop below filters the
                // returned deals again by DealRateState.
                request.DealRateState = dealRateState;
                request.ListItem = 1;
 

                DealListGetResponse response = topClient.Execute(request);
                if (response.IsError)
                {
                    this.SetStatusText(string.Format("拍拍API调用出错：{0}",response.ErrorMessage));
                    return;
                }
                if (response.DealList == null)
                    return;
                lock (_PPtradeList)
                {
                    foreach (Deal deal in response.DealList)
                    {
                        // Only deals in the two states ending in SELLER_NO are kept, whether or
                        // not the buyer has rated. Deals in any other state on the page are
                        // dropped.
                        if (deal.DealRateState == "DEAL_RATE_BUYER_NO_SELLER_NO" 
                            || deal.DealRateState == "DEAL_RATE_BUYER_DONE_SELLER_NO")
                        {
                            string title = "";
                            // DealItemListNew item names are joined with commas into the title
                            // that MyPPTrade receives.
                            foreach (DealItem item in deal.DealItemListNew)
                            {
                                if (title.Length > 0) title += ",";
                                title += item.ItemName;
                            }
                            this._PPtradeList.Add(new MyPPTrade(deal,title));
                        }
                    }
                }
                // Paging uses CountTotal instead of a has-next flag. With 80 per page and
                // CountTotal 170: page 1 gives 80 < 170, so page 2 is fetched; page 2 gives 160 <
                // 170, so page 3 is fetched; page 3 gives 240 ≥ 170, so paging stops.
                if(this._pageNo*this._pageSize<response.CountTotal)
                {
                    this._pageNo++;
                    // The batch count rounds up. For 170 deals that is 170/80 = 2, plus 1 because
                    // the remainder of 10 is not zero, so 3 batches.
                    this.SetStatusText(string.Format("正在下载第{0}批订单，共{1}批", this._pageNo,response.CountTotal/_pageSize+(response.CountTotal % _pageSize==0?0:1)));
                    this.DownLoadPPOrders(dealRateState);
                }

            }
            catch (Exception e)
            {
                this.SetStatusText(string.Format("下载出错：{0}", e.Message));
                if (UIHelper.ShowMessage(e.Message + "\r\n是否重新下载出错的订单？", "下载出错", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.DownLoadPPOrders(dealRateState);
                }
            }

        }

        /// <summary>
        /// 设置状态条状态
        /// </summary>
        /// <param name="text"></param>
        private void SetStatusText(object text)
        {
            // Takes object to fit ParameterizedThreadStart. Invoke is synchronous, so a worker
            // thread waits until the caption has been updated.
            if (this.InvokeRequired)
            {
                this.Invoke(new ParameterizedThreadStart(SetStatusText), new[] { text });
            }
            else
            {
                this.barItemDownStatus.Caption = text.ToString();
                
            }
        }

        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mibtnAllSelect_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this._loginInfo == null)
                return;
            // RowCount counts only the rows that pass the active column filter. Rows hidden by the
            // buyer-rate filter keep their check state.
            int count = gvOrder.RowCount;
            if(count<=0)return;
            if (this._loginInfo.IsTaoBao)
            {
                // The cast to List<MyTrade> fails when the grid holds PaiPai rows or nothing at
                // all, for example after a shop switch without a new download. In that case the
                // method returns.
                List<MyTrade> listTrades = this.gridControl1.DataSource as List<MyTrade>;

          
                if (listTrades == null || listTrades.Count == 0) return;
                    
                // Each visible row handle from 0 up to the grid's row count is mapped to its list
                // entry. RefreshData then redraws the check column.
                for (int i = 0; i < count; i++)
                {
                    MyTrade trade = listTrades[gvOrder.GetDataSourceRowIndex(i)];
                    trade.IsSelected = true;
                }

            }
            else if (this._loginInfo.IsPaiPai)
            {
                List<MyPPTrade> listTrades = this.gridControl1.DataSource as List<MyPPTrade>;


                if (listTrades == null || listTrades.Count == 0) return;

                for (int i = 0; i < count; i++)
                {
                    MyPPTrade trade = listTrades[gvOrder.GetDataSourceRowIndex(i)];
                    trade.IsSelected = true;
                }
            }
            // A single RefreshData after the loop redraws all changed check cells at once.
            this.gvOrder.RefreshData();
        }

        /// <summary>
        /// 全不选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mibtnRSelect_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this._loginInfo == null)
                return;
            // Mirror of mibtnAllSelect_ItemClick that clears IsSelected on every visible row.
            // Filtered-out rows keep their state.
            int count = gvOrder.RowCount;
            if (count <= 0) return;
            if (this._loginInfo.IsTaoBao)
            {
                List<MyTrade> listTrades = this.gridControl1.DataSource as List<MyTrade>;


                if (listTrades == null || listTrades.Count == 0) return;

                for (int i = 0; i < count; i++)
                {
                    MyTrade trade = listTrades[gvOrder.GetDataSourceRowIndex(i)];
                    trade.IsSelected = false;
                }

            }
            else if (this._loginInfo.IsPaiPai)
            {
                List<MyPPTrade> listTrades = this.gridControl1.DataSource as List<MyPPTrade>;


                if (listTrades == null || listTrades.Count == 0) return;

                for (int i = 0; i < count; i++)
                {
                    MyPPTrade trade = listTrades[gvOrder.GetDataSourceRowIndex(i)];
                    trade.IsSelected = false;
                }
            }
            this.gvOrder.RefreshData();
        }

        /// <summary>
        /// 选中高亮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mibtnSelectedH_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this._loginInfo == null)
                return;
            if (this._loginInfo.IsTaoBao)
            {
                List<MyTrade> listTrades = this.gridControl1.DataSource as List<MyTrade>;

         
                if (listTrades == null || listTrades.Count == 0) return;
                // GetSelectedRows returns the highlighted row handles from the multi-select view,
                // which is separate from the IsSelected check. This loop copies the highlight into
                // the check column.
                int[] rows = gvOrder.GetSelectedRows();
                foreach (var rowIndex in rows)
                {
                    MyTrade trade = listTrades[gvOrder.GetDataSourceRowIndex(rowIndex)];
                    trade.IsSelected = true;
                    // Only the changed row is redrawn, which is cheaper than refreshing the whole
                    // view.
                    gvOrder.RefreshRow(rowIndex);
                }


            }
            else if (this._loginInfo.IsPaiPai)
            {
                List<MyPPTrade> listTrades = this.gridControl1.DataSource as List<MyPPTrade>;


                if (listTrades == null || listTrades.Count == 0) return;
                int[] rows = gvOrder.GetSelectedRows();
                foreach (var rowIndex in rows)
                {
                    MyPPTrade trade = listTrades[gvOrder.GetDataSourceRowIndex(rowIndex)];
                    trade.IsSelected = true;
                    gvOrder.RefreshRow(rowIndex);
                }
            }
        }

        /// <summary>
        /// 取消高亮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mibtnUnSelectH_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this._loginInfo == null)
                return;
            if (this._loginInfo.IsTaoBao)
            {
                List<MyTrade> listTrades = this.gridControl1.DataSource as List<MyTrade>;


                if (listTrades == null || listTrades.Count == 0) return;
                // Clears the check on each highlighted row. Rows that are not highlighted are left
                // as they are.
                int[] rows = gvOrder.GetSelectedRows();
                foreach (var rowIndex in rows)
                {
                    MyTrade trade = listTrades[gvOrder.GetDataSourceRowIndex(rowIndex)];
                    trade.IsSelected = false;
                    gvOrder.RefreshRow(rowIndex);
                }


            }
            else if (this._loginInfo.IsPaiPai)
            {
                List<MyPPTrade> listTrades = this.gridControl1.DataSource as List<MyPPTrade>;


                if (listTrades == null || listTrades.Count == 0) return;
                int[] rows = gvOrder.GetSelectedRows();
                foreach (var rowIndex in rows)
                {
                    MyPPTrade trade = listTrades[gvOrder.GetDataSourceRowIndex(rowIndex)];
                    trade.IsSelected = false;
                    gvOrder.RefreshRow(rowIndex);
                }
            }
        }

        /// <summary>
        /// 反选高亮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mibtnRSelectedH_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this._loginInfo == null)
                return;
            if (this._loginInfo.IsTaoBao)
            {
                List<MyTrade> listTrades = this.gridControl1.DataSource as List<MyTrade>;


                if (listTrades == null || listTrades.Count == 0) return;
                int[] rows = gvOrder.GetSelectedRows();
                foreach (var rowIndex in rows)
                {
                    MyTrade trade = listTrades[gvOrder.GetDataSourceRowIndex(rowIndex)];
                    // Each highlighted row's check is inverted. For example, highlighted rows
                    // checked as true and false become false and true.
                    trade.IsSelected = !trade.IsSelected;
                    gvOrder.RefreshRow(rowIndex);
                }

            }
            else if (this._loginInfo.IsPaiPai)
            {
                List<MyPPTrade> listTrades = this.gridControl1.DataSource as List<MyPPTrade>;


                if (listTrades == null || listTrades.Count == 0) return;
                int[] rows = gvOrder.GetSelectedRows();
                foreach (var rowIndex in rows)
                {
                    MyPPTrade trade = listTrades[gvOrder.GetDataSourceRowIndex(rowIndex)];
                    trade.IsSelected = !trade.IsSelected;
                    gvOrder.RefreshRow(rowIndex);
                }
            }
        }

        /// <summary>
        /// 批量好评
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRate_Click(object sender, EventArgs e)
        {
            if (this.cmbShop.SelectedItem == null)
            {
                return;
            }
            LoginInfo info = this.cmbShop.SelectedItem as LoginInfo;
            if (info == null)
            {
                return;
            }
            // The shop is looked up again, and the method stops if it is no longer in LoginUsers.
            this._loginInfo = UserService.LoginUsers.Get(info.ShopType, info.ShopIdent);
            if (this._loginInfo == null)
            {
                return;
            }
            if(this._loginInfo.IsTaoBao)
            {
                // For online IsTaoBao shops, the account type is checked first. An account with
                // Type "B" or Liangpin set cannot rate. If the lookup returns an error, or the
                // shop is offline, no check is made and rating goes ahead.
                if( this._loginInfo.IsOnline)
                {
                    //..判断是否特卖平台和商城订单
                    var request = new UserGetRequest
                                      {
                                          Fields = "type,liangpin",
                                          Nick = this._loginInfo.ShopIdent,
                                      };
                    UserGetResponse response =
                        TBApi.TopXmlClient.Execute(request, info.SessionKey);
                    if (!response.IsError)
                    {
                        User user = response.User;

                        bool mall = (user.Type == "B");
                        if (mall || user.Liangpin)
                        {
                            UIHelper.ShowMessage("不能对商城订单和无名良品订单进行评价。", "提示");
                            return;
                        }
                    }
                }
       

                // The bound list is walked directly instead of the view, so checked rows hidden by
                // the filter are included in the rating.
                List<MyTrade> list = new List<MyTrade>();
                var source = this.gridControl1.DataSource as List<MyTrade>;
                if (source != null)
                {
                    foreach (MyTrade trade in source)
                    {
                        if (trade.IsSelected)
                        {
                            list.Add(trade);
                        }
                    }
                }
                // The settings dialog gets the shop and the checked trades. SuccessTradeList is
                // given an empty list before the dialog opens.
                var frmRateSettting = new FrmTBTradeRateSetting
                              {
                                  StartPosition = FormStartPosition.CenterParent,
                                  LoginInfor = this._loginInfo,
                                  TradeList = list
                              };

                frmRateSettting.SuccessTradeList = new List<MyTrade>();
                // Rows are removed only when the dialog returns OK. Each successful trade is
                // matched to the bound list by Tid.
                if (frmRateSettting.ShowDialog(this) == DialogResult.OK)
                {
                    foreach (MyTrade entity in frmRateSettting.SuccessTradeList)
                    {
                        MyTrade sourceTrade1 = source.Find(o => o.Tid == entity.Tid);
                        if (sourceTrade1 != null)
                            source.Remove(sourceTrade1);

                    }
                    this.gvOrder.RefreshData();
                }
                // Disposed explicitly, because a form shown with ShowDialog is not disposed when
                // it closes.
                frmRateSettting.Dispose();
            }
            else if (this._loginInfo.IsPaiPai)
            {
                List<MyPPTrade> list = new List<MyPPTrade>();
                var source = this.gridControl1.DataSource as List<MyPPTrade>;
                if (source != null)
                {
                    foreach (MyPPTrade trade in source)
                    {
                        if (trade.IsSelected)
                        {
                            list.Add(trade);
                        }
                    }
                }
                var frmRateSettting = new FrmTBTradeRateSetting
                                          {
                                              StartPosition = FormStartPosition.CenterParent,
                                              LoginInfor = this._loginInfo,
                                              PPtradeList = list
                                          };

                // Same flow as the Top API branch: the PaiPai success list starts empty and is
                // read only when the dialog returns OK.
                frmRateSettting.SuccessPPtradeList = new List<MyPPTrade>();
                if (frmRateSettting.ShowDialog(this) == DialogResult.OK)
                {
                    foreach (MyPPTrade entity in frmRateSettting.SuccessPPtradeList)
                    {
                        // Successful PaiPai ratings are matched back to the grid by DealCode and
                        // removed from the bound list.
                        MyPPTrade sourceTrade1 = source.Find(o => o.DealCode == entity.DealCode);
                        if (sourceTrade1 != null)
                            source.Remove(sourceTrade1);

                    }
                    this.gvOrder.RefreshData();
                }
                frmRateSettting.Dispose();
            }
        }

        /// <summary>
        /// Drag state shared by the mouse handlers below. The designer attaches these handlers to
        /// both gridControl1 and gvOrder.
        /// </summary>
        private bool isDrag = false; 
        private int startRow = -1; 
        private void gridView1_MouseDown(object sender, MouseEventArgs e) 
        { 
            if (e.Button == MouseButtons.Left) 
            { 
                isDrag = true; 
            } 

            // The row under the pointer is recorded for every mouse button, but a drag starts only
            // with the left button.
            GridHitInfo info = gvOrder.CalcHitInfo(new Point(e.X, e.Y)); 
            startRow = info.RowHandle; 
        }

        private void gridView1_MouseMove(object sender, MouseEventArgs e) 
        { 
            if (isDrag) 
            { 
                GridHitInfo info = gvOrder.CalcHitInfo(new Point(e.X, e.Y)); 
                // While dragging, the highlight is extended from startRow to the row under the
                // pointer. This happens only when that row is a data row that is not yet
                // highlighted, so hovering over one row does not reselect it again and again.
                if (info.RowHandle > -1 && !gvOrder.IsRowSelected(info.RowHandle)) 
                { 
                    gvOrder.SelectRows(startRow, info.RowHandle); 
                } 
            } 
        }

        private void gridView1_MouseUp(object sender, MouseEventArgs e) 
        { 
            // Releasing the button or leaving the view ends the drag, so moving back into the grid
            // later does not extend the selection.
            isDrag = false; 
        }

        private void gridView1_MouseLeave(object sender, EventArgs e) 
        { 
            isDrag = false; 
        }

        private void chkBuyerRate_CheckedChanged(object sender, EventArgs e)
        {
            // At least one of the two check boxes is always checked. Unchecking the last one
            // re-checks the other, whose own CheckedChanged handler then calls SetFilter. For
            // example, with only chkUnBuyerRate checked, unchecking it checks chkBuyerRate, and
            // the filter becomes "= True".
            if(!this.chkBuyerRate.Checked&&!this.chkUnBuyerRate.Checked)
            {
                this.chkUnBuyerRate.Checked = true;
                return;
            }
            this.SetFilter();
        }

        private void chkUnBuyerRate_CheckedChanged(object sender, EventArgs e)
        {
            // Mirror of chkBuyerRate_CheckedChanged with the two boxes swapped.
            if (!this.chkUnBuyerRate.Checked && !this.chkBuyerRate.Checked)
            {
                this.chkBuyerRate.Checked = true;
                return;
            }
            this.SetFilter();
        }

        private void SetFilter()
        {
            if (this._loginInfo == null)
                return;
            // With both boxes checked, rows are shown whether or not the buyer has rated, so the
            // column filter is removed.
            if (this.chkBuyerRate.Checked && this.chkUnBuyerRate.Checked)
            {
                colBuyerRate.ClearFilter();
                return;
            }
            if(this.chkBuyerRate.Checked)
            {
                if (this._loginInfo.IsPaiPai)
                {
                    // The filter string is built from colBuyerRate.FieldName at call time. The
                    // same code therefore gives "IsBuyerRate = True" for MyPPTrade columns and
                    // "BuyerRate = True" for MyTrade columns.
                    this.colBuyerRate.FilterInfo = new ColumnFilterInfo(ColumnFilterType.AutoFilter, colBuyerRate.FilterInfo.Value, string.Format("{0} = True",colBuyerRate.FieldName));
                }
                else if(this._loginInfo.IsTaoBao)
                {
                    this.colBuyerRate.FilterInfo = new ColumnFilterInfo(ColumnFilterType.AutoFilter,colBuyerRate.FilterInfo.Value, string.Format("{0} = True", colBuyerRate.FieldName));
                }
            }
            else if(this.chkUnBuyerRate.Checked)
            {
                if (this._loginInfo.IsPaiPai)
                {
                    // With only chkUnBuyerRate checked, rows where the buyer has not rated yet are
                    // shown, for example "BuyerRate = False".
                    this.colBuyerRate.FilterInfo = new ColumnFilterInfo(ColumnFilterType.AutoFilter,colBuyerRate.FilterInfo.Value, string.Format("{0} = False", colBuyerRate.FieldName));
                }
                else if (this._loginInfo.IsTaoBao)
                {
                    this.colBuyerRate.FilterInfo = new ColumnFilterInfo(ColumnFilterType.AutoFilter, colBuyerRate.FilterInfo.Value, string.Format("{0} = False", colBuyerRate.FieldName));
                }
            }
        }

        private void gvOrder_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e)
        {
            GridHitInfo info = gvOrder.CalcHitInfo(e.Point);
            // The popup opens only over a data cell. That row and column are focused first, and
            // the menu appears at the current screen position of the mouse.
            if(info.InRowCell&&info.RowHandle>-1)
            {   
                gvOrder.FocusedRowHandle = info.RowHandle;
                gvOrder.FocusedColumn = info.Column;
                pmGrid.ShowPopup(Control.MousePosition);

            }
        }

        private void cmbShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The grid is cleared before any check, so rows of the previous shop type never appear
            // under rebound columns. _loginInfo is not changed until the next download or rate
            // click.
            this.gridControl1.DataSource = null;
            if (this.cmbShop.SelectedItem == null)
            {
                return;
            }
            LoginInfo info = this.cmbShop.SelectedItem as LoginInfo;
            if (info == null)
            {
                return;
            }
            if(info.IsTaoBao)
            {
                InitTbaoGridColumn();
            }
            else if(info.IsPaiPai)
            {
                InitPaiPaiGridColumn();
            }
        }

        private void gvOrder_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            // A left click in colSelected toggles the row's check. GetRow returns the bound
            // object, so the type test works for either list, and only that cell is redrawn.
            if (e.RowHandle < 0)
                return;
            if(e.MouseEvent.Button==MouseButtons.Left)
            {
                if (e.Column == this.colSelected)
                {
                    object obj = this.gvOrder.GetRow(e.RowHandle);
                    if (obj is MyTrade)
                    {
                        MyTrade entity = (MyTrade)obj;
                        entity.IsSelected = !entity.IsSelected;

                    }
                    else if (obj is  MyPPTrade)
                    {
                        MyPPTrade entity = (MyPPTrade)obj;
                        entity.IsSelected = !entity.IsSelected;
                    }
                    this.gvOrder.RefreshRowCell(e.RowHandle, e.Column);
                }
            }
        }

    }
}
