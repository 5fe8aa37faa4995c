/*
 * Runs a download of archived sold-order reports for a chosen year and month range, then imports
 * them. The OK handler checks the month range, logs in, and starts a background thread. That
 * thread reads hidden values from the archive query page and builds the export request that Post
 * sends. Post's reply sets the DownStatus state, which a one-second timer acts on: it either polls
 * the report page or counts down to a new request. When a report appears, DownLoadCSV fetches its
 * two CSV files and Import opens the import dialog on the UI thread. _downStatus, waitSeconds,
 * _reportPostData and _isClosed are shared by the UI thread, the worker threads and the timer
 * thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using HtmlAgilityPack;
using log4net;
using Garroren.BLL;
using Garroren.Model;
using Garroren.Utility;
using LorbeTix.Biz;
using LorbeTix.Helper;
using HtmlDocument = HtmlAgilityPack.HtmlDocument;
using HttpSimulation = Garroren.Utility.HttpSimulation;

namespace LorbeTix
{
    /// <summary>
    /// 下载淘宝历史订单
    /// </summary>
    public partial class FrmDownTBHisOrder : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// 日志 
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 历史订单数据url
        /// </summary>
        private static string adminUrl = "http://tradearchive.taobao.com/trade/itemlist/list_sold_items.htm";

        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread, not the UI thread, so
        /// every label change it causes goes through the Invoke-based setters.
        /// </summary>
        private System.Timers.Timer timerSecond = new System.Timers.Timer();

        private string _configFile = Path.Combine(UserService.GetUserDataDir(UserService.LoginUser), "setting.ini");

        /// <summary>
        /// 报表url
        /// </summary>
        private static string reportUrl = "http://trade.taobao.com/trade/itemlist/list_export_order.htm?is_archive=true";

        /// <summary>
        /// 最后一个有效订单时间
        /// </summary>
        private string _validOrderTimeEnd = "";

        public FrmDownTBHisOrder()
        {
            InitializeComponent();
            InitForm();

            // The timer ticks once a second but stays off until Post or DownLoadCSV starts it; the
            // handler decides what each tick does from _downStatus.
            timerSecond.Interval = 1000;
            timerSecond.Enabled = false;
            timerSecond.Elapsed += new System.Timers.ElapsedEventHandler(timerSecond_Elapsed);

            // The cut-off is 89 days before today, formatted yyyy-MM-dd. It is shown in lblEndDate
            // and used as validBizOrderTimeEnd when the query page has no such input.
            _validOrderTimeEnd = DateTime.Today.AddDays(-89).ToString("yyyy-MM-dd");
            lblEndDate.Text = _validOrderTimeEnd;
            // Each new form replaces the static reference, and FormClosed clears it, so Instance
            // is null when no form is open.
            _frmSingleton = this;
        }

        private static FrmDownTBHisOrder _frmSingleton = null;

        /// <summary>
        /// Returns the most recently constructed form that has not yet closed, or null.
        /// </summary>
        public static FrmDownTBHisOrder Instance
        {
            get { return FrmDownTBHisOrder._frmSingleton; }
        }

        #region 控件初始化 ***************************************************************************

        /// <summary>
        /// 窗体加载初始化控件
        /// </summary>
        private void FrmDownTBOrder_Load(object sender, EventArgs e)
        {
            // Opens on the input step: the input panel is visible and docked, and the progress
            // panel is hidden.
            SetpTo(0);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Both month combos hold months 1 to 12 in order, so index i is month i+1.
                // Comparing indices is the same as comparing months, e.g. index 5 (June) after
                // index 2 (March) is rejected and the end month is reset.
                if (cmbFromMonth.SelectedIndex > cmbToMonth.SelectedIndex)
                {
                    UIHelper.ShowMessage("开始月份不能大于结束月份。");
                    this.cmbToMonth.SelectedIndex = cmbFromMonth.SelectedIndex;
                    return;
                }

                String msg;
                // Login reports its failure text through msg; the form stays on the input step
                // when it fails.
                if (!TBShopReptile.Login(out msg))
                {
                    // An empty failure text is replaced with a default message so the user never
                    // sees a blank box.
                    if (msg.Length == 0)
                    {
                        msg = "登录淘宝失败！";
                    }

                    UIHelper.ShowMessage(msg);
                    SetpTo(0);
                    return;
                }

                SetDownStatusText("准备下载订单...");
                SetpTo(1);

                // Each combo item's Code holds the plain number as a string, such as "3" for month
                // 3, which int.Parse and the export request both use.
                CodeNameListItem item = cmbYear.SelectedItem as CodeNameListItem;
                string year = item.Code;
                item = cmbFromMonth.SelectedItem as CodeNameListItem;
                string fromMonth = item.Code;
                item = cmbToMonth.SelectedItem as CodeNameListItem;
                string toMonth = item.Code;

                // _startDate is day 1 of the from month, and _endDate becomes the last day of the
                // to month. For example, to month 2 gives day 1 of month 2, AddMonths(1) gives day
                // 1 of month 3, and AddDays(-1) gives the last day of month 2. Import passes these
                // to the history form's refresh.
                _startDate = new DateTime(int.Parse(year), int.Parse(fromMonth), 1);
                _endDate = new DateTime(int.Parse(year), int.Parse(toMonth), 1);
                _endDate = _endDate.AddMonths(1).AddDays(-1);

                try
                {
                    // The network work runs off the UI thread; any failure inside it, such as a
                    // missing query form, is logged and shown through Invoke.
                    ThreadStart work = new ThreadStart(
                        delegate()
                        {
                            // This first query post to the archive list page is only used to read
                            // the hidden form values that the export request has to echo back.
                            string postData = @"event_submit_do_query=1&user_type=1&pageNum=1&isArchive=true&order=desc&order_type=orderList&isArchiveDefault=true&isQueryMore=&select_shop_name=&isOwnOfficialShop=false&sellerNumID=12345678&_fmt.q._0.a=&_fmt.q._0.bi=&_fmt.q._0.biz=00%3A00&_fmt.q._0.bizo=&_fmt.q._0.bizor=00%3A00&_fmt.q._0.b=&_fmt.q._0.au=ALL&_fmt.q._0.c=ALL&_fmt.q._0.bizord=&_fmt.q._0.l=ALL&_fmt.q._0.t=ALL&_fmt.q._0.sh=All&action=itemlist%2FQueryAction";
                            string strResult = UserService.CurrentShop.http.Post(adminUrl, postData, true);
                            try
                            {
                                HtmlDocument doc = new HtmlDocument();
                                doc.LoadHtml(strResult);
                                HtmlNode formNode = doc.DocumentNode.SelectSingleNode("//form[@id='queryConditionForm']");
                                HtmlNode node;
                                string sellerNumId = "";
                                string selectShopName = "";
                                string isOwnOfficialShop = "false";
                                // Each value keeps its default unless the page supplies an input
                                // with a value attribute.
                                string validBizOrderTimeEnd = _validOrderTimeEnd;
                                // A path starting with // searches the whole document, not only
                                // formNode's subtree; formNode only has to be non-null for these
                                // lookups to run.
                                node = formNode.SelectSingleNode("//input[@id='sellerNumID']");
                                if (node != null)
                                {
                                    sellerNumId = node.Attributes["value"].Value;
                                }
                                node = formNode.SelectSingleNode("//input[@id='select_shop_name']");
                                if (node != null)
                                {
                                    selectShopName = node.Attributes["value"].Value;
                                }
                                node = formNode.SelectSingleNode("//input[@id='isOwnOfficialShop']");
                                if (node != null)
                                {
                                    isOwnOfficialShop = node.Attributes["value"].Value;
                                }
                                node = formNode.SelectSingleNode("//input[@id='validBizOrderTimeEnd']");
                                if (node != null)
                                {
                                    validBizOrderTimeEnd = node.Attributes["value"].Value;
                                }

                                // The export request is built once and stored. Every later retry
                                // from the timer resends the same text, with the year, from month
                                // and to month codes in their own fields and the end date
                                // URL-encoded with TB_ENC.
                                this._reportPostData = string.Format("event_submit_do_apply_export=1&user_type=1&pageNum=1&isArchive=true&order=desc&order_type=orderList&isArchiveDefault=0&isQueryMore=false&select_shop_name={0}&isOwnOfficialShop={1}&sellerNumID={2}"
                                    , selectShopName, isOwnOfficialShop, sellerNumId)
                                    + string.Format("&validBizOrderTimeEnd={0}", HttpSimulation.UrlEncode(validBizOrderTimeEnd, TBShopReptile.TB_ENC))
                                    + string.Format("&_fmt.q._0.a=&_fmt.q._0.bizorde={0}", year)
                                    + string.Format("&_fmt.q._0.bizorder={0}", fromMonth)
                                    + string.Format("&_fmt.q._0.bizorderm={0}", toMonth)
                                    + "&_fmt.q._0.b=&_fmt.q._0.bizord=&_fmt.q._0.au=ALL&_fmt.q._0.c=ALL&_fmt.q._0.t=ALL&_fmt.q._0.l=ALL&_fmt.q._0.sh=All&action=itemlist%2FExportOrderAction";

                                // Post runs on this worker thread. Its reply decides whether the
                                // timer starts waiting, counts down, or whether a download begins
                                // at once.
                                this.Post();
                            }
                            catch (Exception exp)
                            {
                                Logger.Error(exp.ToString());
                                // MessageBox calls must happen on the UI thread, so the error is
                                // shown through Invoke from the worker thread.
                                this.Invoke(new ThreadStart(delegate()
                                    {
                                        UIHelper.ShowMessage(string.Format("分析宝贝过程中出错，请在“帮助”-->“说说易店”或“论坛反馈”中向我们反映此问题，我们会尽快解决。\r\n{0}，", exp.ToString())
                                        , "下载出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    })
                                    );
                            }
                        }
                        );


                    // A background thread does not keep the process alive if the application exits
                    // while a request is in flight.
                    new Thread(work) { IsBackground = true }.Start();
                }
                catch (Exception exp)
                {
                    UIHelper.ShowMessage(exp.Message, "出错");
                }
            }
            catch (Exception exp)
            {
                Logger.Error(exp.ToString());
            }
        }

        /// <summary>
        /// Export request text built in btnOK_Click and resent unchanged by every Post call; while
        /// it is empty, Post does nothing.
        /// </summary>
        string _reportPostData = "";

        /// <summary>
        /// Passed to the import dialog as its OrderStatus. btnDownReport_Click resets it to an
        /// empty string, and no code here sets any other value.
        /// </summary>
        string _orderStatus = "";

        private void Post()
        {
            try
            {
                // Guards against a timer retry before btnOK_Click has built the request.
                if (string.IsNullOrEmpty(this._reportPostData))
                {
                    return;
                }
                string strResult = UserService.CurrentShop.http.Post(reportUrl, this._reportPostData, true);

                HtmlDocument doc = new HtmlDocument();
                doc.LoadHtml(strResult);
                // The form may have closed during the network call, so nothing further is started
                // once FormClosed has run.
                if (this._isClosed)
                {
                    return;
                }
                HtmlNode tmpNode;
                // The reply is sorted into three cases by marker: an in-progress paragraph, an
                // error paragraph, or neither. The in-progress case moves to WaitReport with
                // waitSeconds counting up from 0.
                if ((tmpNode = doc.DocumentNode.SelectSingleNode("//p[@class='in-progress']")) != null)
                {
                    //正在申请报表中。
                    this.SetDownStatusText(tmpNode.InnerText);
                    this.waitSeconds = 0;
                    this._downStatus = DownStatus.WaitReport;
                    this.timerSecond.Start();
                }
                else if ((tmpNode = doc.DocumentNode.SelectSingleNode("//p[@id='error']")) != null)
                {
                    // This error text means an export with the same conditions already exists. No
                    // retry is made; the form shows the message and goes back to the input step.
                    if (tmpNode.InnerText.IndexOf("请调整查询条件后重试") > -1)
                    {
                        //报错 已存在相同的查询条件导出的记录.请调整查询条件后重试.
                        base.Invoke(new ThreadStart(delegate()
                        {
                            UIHelper.ShowMessage(tmpNode.InnerText);
                            SetpTo(0);
                        }));
                    }
                    else
                    {
                        //二分钟后可再次导出。
                        this.SetDownStatusText(tmpNode.InnerText);
                        // Any other error starts a countdown. The timer decrements before it
                        // displays, so the first tick shows 120 seconds as "2 分 0 秒". The reports
                        // already listed on the page are also shown so the user can pick one
                        // instead of waiting.
                        this.waitSeconds = 121;
                        this._downStatus = DownStatus.WaitNextPost;
                        this.timerSecond.Start();
                        List<TBReportInfo> list = this.GetReportList(doc);
                        base.Invoke(new ThreadStart(delegate()
                        {
                            pnlReports.Visible = true;
                            gcReports.DataSource = list;
                            gvReports.BestFitColumns();
                        }));

                    }
                }
                else
                {
                    // With neither marker, the export is taken as finished and the first listed
                    // report is downloaded; an empty list leaves the state unchanged.
                    List<TBReportInfo> list = this.GetReportList(doc);
                    if (list.Count > 0)
                    {
                        DownLoadCSV(list[0]);
                    }
                }
            }
            catch (Exception exp)
            {
                Logger.Error(exp.ToString());
            }
        }

        /// <summary>
        /// Polled by the timer in WaitReport. While the in-progress marker is still on the page it
        /// does nothing; otherwise it downloads the first listed report, which switches the state
        /// to DownLoading and ends the polling.
        /// </summary>
        private void GetReportPage()
        {
            string strResult = UserService.CurrentShop.http.Get(reportUrl, true, TBShopReptile.TB_ENC);

            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(strResult);
            // The same marker Post checks means the report is still being generated.
            HtmlNode tmpNode = doc.DocumentNode.SelectSingleNode("//p[@class='in-progress']");
            if (tmpNode != null)
            {
                //正在申请报表中。
                return;
            }
            List<TBReportInfo> list = this.GetReportList(doc);
            if (list.Count > 0)
            {
                DownLoadCSV(list[0]);
            }
        }

        /// <summary>
        /// 下载CSV
        /// </summary>
        /// <param name="objReportInfo"></param>
        private void DownLoadCSV(object objReportInfo)
        {
            // The parameter is typed as object so the method can also serve as a WaitCallback for
            // ThreadPool.QueueUserWorkItem from btnDownReport_Click. A value that is not a
            // TBReportInfo throws here and is only logged.
            try
            {
                TBReportInfo tbReportInfo = (TBReportInfo)objReportInfo;

                if (tbReportInfo != null)
                {
                    // Skips the download if the form has already closed.
                    if (_isClosed)
                    {
                        return;
                    }
                    this.SetDownStatusText("正在下载订单报表...");
                    // DownLoading makes the timer count elapsed seconds from 0 as download time.
                    this._downStatus = DownStatus.DownLoading;
                    this.waitSeconds = 0;
                    this.timerSecond.Start();

                    string tmpDir = Path.Combine(Application.StartupPath, @"Data\tmp");

                    if (!Directory.Exists(tmpDir))
                    {
                        Directory.CreateDirectory(tmpDir);
                    }

                    // Both files use fixed names, so each download overwrites the previous one
                    // before the import reads it.
                    string tmpOrderCsv = Path.Combine(tmpDir, "_tmp_HisOrder_.tmp");

                    string tmpDetailCsv = Path.Combine(tmpDir, "_tmp_HisDetail_.tmp");

                    // WebClient has no cookie store of its own, so the session's cookies are
                    // copied into a Cookie header and sent with a Referer for both requests.
                    string cookie = UserService.CurrentShop.http.CookieContainer.GetCookieHeader(new Uri("http://www.taobao.com"));

                    using (System.Net.WebClient w = new System.Net.WebClient())
                    {
                        w.Headers.Add(HttpRequestHeader.Cookie, cookie);

                        w.Headers.Add(HttpRequestHeader.Referer, reportUrl);
                        // The order file is fetched first, then the detail file; if either throws,
                        // the import is skipped and the error is only logged.
                        w.DownloadFile(tbReportInfo.OrderReportUrl, tmpOrderCsv);
                        w.DownloadFile(tbReportInfo.DetailReportUrl, tmpDetailCsv);
                    }

                    this.SetDownStatusText("下载订单报表完成。");
                    this.SetTimerText("");
                    // Setting the state to None before stopping the timer means any tick that
                    // still arrives does nothing.
                    this._downStatus = DownStatus.None;
                    this.timerSecond.Stop();


                    string[] dates = tbReportInfo.PeriodTime.Split(new string[] { "到" }, StringSplitOptions.None);

                    // Records when this download finished under the "default" section of the INI
                    // file at SysConfig.FXConfigFile.
                    IniAccess.WriteString(SysConfig.FXConfigFile, "default", "last_down_time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));


                    // Import waits on the UI thread for the import dialog, so this call returns
                    // only after the dialog closes.
                    this.Import(tmpOrderCsv, tmpDetailCsv);
                }
            }
            catch (Exception exp)
            {
                Logger.Error(exp.ToString());
            }
        }

        /// <summary>
        /// 导入
        /// </summary>
        /// <param name="tmpOrderCsv"></param>
        /// <param name="tmpDetailCsv"></param>
        private void Import(string tmpOrderCsv, string tmpDetailCsv)
        {
            // The dialog is built and shown inside a delegate that this.Invoke runs on the UI
            // thread, because DownLoadCSV is called from worker, pool or timer threads.
            ThreadStart importThread = null;
            try
            {
                importThread = new ThreadStart(delegate()
                    {
                        FrmImportTBHisCSVExec execf = new FrmImportTBHisCSVExec(tmpOrderCsv, tmpDetailCsv);

                        execf.StartPosition = FormStartPosition.CenterScreen;

                        #region

                        // All three extra-download options are fixed at false for this import.
                        bool IsDownFlag, IsDownNewAddr, IsDownGoodsPic;
                        IsDownFlag = false;
                        IsDownNewAddr = false;
                        IsDownGoodsPic = false;

                        execf.IsDownFlag = IsDownFlag;
                        execf.IsDownGoodsPic = IsDownGoodsPic;
                        execf.IsDownNewAddr = IsDownNewAddr;

                        execf.OrderStatus = this._orderStatus;
                        execf.IsDownload = true;
                        #endregion

                        execf.ShowInTaskbar = false;
                        // Only an OK result refreshes the history list and closes this form; any
                        // other result leaves the form open on the progress step.
                        if (execf.ShowDialog(this) == DialogResult.OK)
                        {
                            if (FrmTBOrderHistory.Instance != null)
                            {
                                // The refresh is skipped when no history form is open.
                                FrmTBOrderHistory.Instance.RefreshList(this._startDate, this._endDate);
                            }
                            this.Close();   
                        }


                    }
                );

                // Invoke blocks the calling thread until the delegate, including the modal dialog,
                // finishes.
                this.Invoke(importThread);
            }
            catch (Exception exp)
            {
                Logger.Error(exp.ToString());
            }
        }

        /// <summary>
        /// 获取报表列表
        /// </summary>
        private List<TBReportInfo> GetReportList(HtmlDocument htmlDoc)
        {
            // Parses the report list on an export page into TBReportInfo items in page order. Any
            // parse exception is logged and whatever was collected so far is returned.
            List<TBReportInfo> reportList = new List<TBReportInfo>();
            try
            {
                HtmlNode node = htmlDoc.DocumentNode.SelectSingleNode("//ul[@class='sheet-list']");
                if (node != null)
                {
                    HtmlNodeCollection collection = node.SelectNodes("li");
                    if (collection != null && collection.Count > 0)
                    {

                        TBReportInfo info;
                        // Each label and value on the page are split at this full-width colon.
                        string finder = "：";
                        string nodeContent = "";
                        int iIndex;
                        HtmlNodeCollection urlNodes;
                        foreach (HtmlNode child in collection)
                        {
                            info = new TBReportInfo();

                            urlNodes = child.SelectNodes("div/a");
                            // A list item counts only if it has at least two links: the first is
                            // taken as the order report URL and the second as the detail report
                            // URL.
                            if (urlNodes != null && urlNodes.Count >= 2)
                            {
                                info.OrderReportUrl = urlNodes[0].Attributes["href"].Value;
                                info.DetailReportUrl = urlNodes[1].Attributes["href"].Value;
                                node = child.SelectSingleNode("h2");
                                if (node != null)
                                {
                                    nodeContent = node.InnerText;
                                    iIndex = nodeContent.IndexOf(finder);
                                    // The value is the text after the first colon. For "A：B",
                                    // IndexOf gives 1 and Substring(2) gives "B". When the colon
                                    // is the last character or missing, the field keeps its
                                    // default empty string.
                                    if (iIndex > -1 && iIndex + 1 < nodeContent.Length)
                                    {
                                        info.RequestTime = nodeContent.Substring(iIndex + 1);
                                    }

                                    node = child.SelectSingleNode("table/caption");
                                    if (node != null)
                                    {
                                        nodeContent = node.InnerText;
                                        iIndex = nodeContent.IndexOf(finder);
                                        if (iIndex > -1 && iIndex + 1 < nodeContent.Length)
                                        {
                                            info.PeriodTime = nodeContent.Substring(iIndex + 1);
                                        }

                                        // The order status comes from the first cell of the first
                                        // table row.
                                        node = child.SelectSingleNode("table/tr[1]/td[1]");
                                        nodeContent = node.InnerText;
                                        iIndex = nodeContent.IndexOf(finder);
                                        if (iIndex > -1 && iIndex + 1 < nodeContent.Length)
                                        {
                                            info.OrderStatus = nodeContent.Substring(iIndex + 1);
                                        }
                                        // An item is added only when it has the two links, an h2
                                        // and a table caption; other list items are skipped.
                                        reportList.Add(info);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                Logger.Error(exp.ToString());
            }
            // The list is empty, never null, when the page has no report list or parsing fails at
            // once.
            return reportList;
        }

        /// <summary>
        /// One report row from the export page. The three text fields are bound by name to the grid
        /// columns RequestTime, PeriodTime and OrderStatus, and the two URLs are used by
        /// DownLoadCSV.
        /// </summary>
        public class TBReportInfo
        {
            private string requestTime = "";

            /// <summary>
            /// 申请报表的时间
            /// </summary>
            public string RequestTime
            {
                get { return requestTime; }
                set { requestTime = value; }
            }

            private string periodTime = "";

            /// <summary>
            /// 报表时间
            /// </summary>
            public string PeriodTime
            {
                get { return periodTime; }
                set { periodTime = value; }
            }

            private string orderStatus = "";

            /// <summary>
            /// 订单状态
            /// </summary>
            public string OrderStatus
            {
                get { return orderStatus; }
                set { orderStatus = value; }
            }

            private string orderReportUrl = "";

            /// <summary>
            /// 订单报表URl
            /// </summary>
            public string OrderReportUrl
            {
                get { return orderReportUrl; }
                set { orderReportUrl = value; }
            }

            private string detailReportUrl = "";

            /// <summary>
            /// 订单明细
            /// </summary>
            public string DetailReportUrl
            {
                get { return detailReportUrl; }
                set { detailReportUrl = value; }
            }

            /// <summary>
            /// Joins the three displayed fields with spaces; empty fields leave extra spaces.
            /// </summary>
            public override string ToString()
            {
                return string.Format("{0} {1} {2}",
                    this.RequestTime,
                    this.PeriodTime,
                    this.OrderStatus
                );
            }
        }

        /// <summary>
        /// 下载列表中选中的报表
        /// </summary>
        private void btnDownReport_Click(object sender, EventArgs e)
        {
            // The grid's data source is the list from Post's error case; until that list has been
            // shown, the button does nothing.
            List<TBReportInfo> reports = this.gvReports.DataSource as List<TBReportInfo>;
            if (reports == null)
            {
                return;
            }
            int[] selectedRows = this.gvReports.GetSelectedRows();
            // Only the first selected row is used, and a negative handle such as a group row is
            // ignored.
            if (selectedRows.Length > 0 && selectedRows[0] > -1 && selectedRows[0] < reports.Count)
            {
                this._orderStatus = "";
                // A row handle is converted to a data-source index because sorting can make them
                // differ.
                TBReportInfo downReport = reports[this.gvReports.GetDataSourceRowIndex(selectedRows[0])];

                // The download runs on a pool thread so the UI stays responsive; DownLoadCSV takes
                // over the timer and status labels.
                ThreadPool.QueueUserWorkItem(new WaitCallback(this.DownLoadCSV), downReport);
                return;
            }
        }

        private void FrmDownTBOrder_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Post and DownLoadCSV check this flag so that work still running on other threads
            // does not start a new step after the form is gone.
            this._isClosed = true;
            this.timerSecond.Stop();
            this.timerSecond.Dispose();
            _frmSingleton = null;
        }

        /// <summary>
        /// Set by Post and DownLoadCSV and read on each timer tick; None makes the tick handler do
        /// nothing.
        /// </summary>
        private DownStatus _downStatus = DownStatus.None;

        /// <summary>
        /// WaitReport counts up and polls, WaitNextPost counts down to a resend, DownLoading counts
        /// download time, and None is idle.
        /// </summary>
        private enum DownStatus
        {
            None,
            WaitReport,
            WaitNextPost,
            DownLoading,
        }


        /// <summary>
        /// Counts up in WaitReport and DownLoading, and counts down from 121 in WaitNextPost.
        /// </summary>
        private int waitSeconds = 0;

        /// <summary>
        /// Set only in FormClosed and read from the worker threads.
        /// </summary>
        private bool _isClosed = false;

        /// <summary>
        /// 申请报表后的等待时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerSecond_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Each tick acts by state. WaitNextPost counts down and resends, WaitReport counts up
            // and polls the report page, and DownLoading only shows elapsed time.
            if (this._downStatus == DownStatus.WaitNextPost)
            {
                // The count falls by one before the zero check, so a start of 121 reaches zero on
                // the 121st tick.
                this.waitSeconds--;
                // Post runs on the timer thread and sets the next state and count from its reply.
                // The count starts again first, so a failed or unrecognised reply is retried.
                if (this.waitSeconds == 0)
                {
                    this.SetDownStatusText("重新请求新报表...");
                    SetTimerText("");
                    this.waitSeconds = 121;
                    this.Post();
                }
                else
                {
                    // The remaining seconds are split into minutes and seconds, e.g. 75 gives 75 /
                    // 60 = 1 minute and 75 % 60 = 15 seconds.
                    this.SetTimerText(string.Format("将在 {0} 分 {1} 秒后重新请求新报表。", this.waitSeconds / 60, this.waitSeconds % 60));
                }
            }
            else if (this._downStatus == DownStatus.WaitReport)
            {
                this.waitSeconds++;
                this.SetTimerText(string.Format("已经等待 {0} 分 {1} 秒。", this.waitSeconds / 60, this.waitSeconds % 60));

                // The report page is polled only on ticks whose signal time falls on a whole
                // second divisible by 3, about once every three seconds.
                if (e.SignalTime.Second % 3 == 0)
                {
                    this.GetReportPage();
                }
            }
            else if (this._downStatus == DownStatus.DownLoading)
            {
                this.waitSeconds++;
                this.SetTimerText(string.Format("下载用时 {0} 分 {1} 秒。", this.waitSeconds / 60, this.waitSeconds % 60));
            }
        }

        #region 信息设置 ======================================================

        /// <summary>
        /// The object parameter lets the method pass itself as a ParameterizedThreadStart. From
        /// another thread it re-invokes itself on the UI thread and waits there; on the UI thread
        /// it sets the label.
        /// </summary>
        private void SetTimerText(object text)
        {
            if (this.lblTimer.InvokeRequired)
            {
                base.Invoke(new ParameterizedThreadStart(this.SetTimerText), text);
            }
            else
            {
                this.lblTimer.Text = text.ToString();
            }
        }

        /// <summary>
        /// Uses the same self re-invoke as SetTimerText, for the status label.
        /// </summary>
        private void SetDownStatusText(object text)
        {
            if (this.lblProDown.InvokeRequired)
            {
                base.Invoke(new ParameterizedThreadStart(this.SetDownStatusText), text);
            }
            else
            {
                this.lblProDown.Text = text.ToString();
            }
        }

        /// <summary>
        /// Set by btnOK_Click from the chosen year and months, then passed to the history form's
        /// refresh after a successful import.
        /// </summary>
        private DateTime _startDate;
        private DateTime _endDate;

        #endregion

        /// <summary>
        /// 设置步骤
        /// </summary>
        /// <param name="setp"></param>
        private void SetpTo(int setp)
        {
            // Both panels share the same place on the form. Step 0 shows the input panel with OK
            // enabled, step 1 shows the progress panel with OK disabled, and other values change
            // nothing.
            switch (setp)
            {
                case 0:
                    pnlInput.Visible = true;
                    btnOK.Enabled = true;
                    pnlDown.Visible = false;
                    this.pnlInput.Dock = DockStyle.Top;
                    break;
                case 1:
                    pnlInput.Visible = false;
                    btnOK.Enabled = false;
                    pnlDown.Visible = true;
                    this.pnlDown.Dock = DockStyle.Top;
                    break;
                default:
                    break;
            }
        }

        #endregion

        private void InitForm()
        {
            // Fills the year combo with the current year and the seven before it, newest first.
            int curYear = DateTime.Now.Year;
            for (int i = 0; i < 8; i++)
            {
                int year = curYear - i;
                CodeNameListItem item = new CodeNameListItem(year.ToString(), string.Format("{0}年", year));
                cmbYear.Properties.Items.Add(item);
            }

            // The same item objects go into both month combos, months 1 to 12 in order.
            for (int i = 1; i < 13; i++)
            {
                CodeNameListItem item = new CodeNameListItem(i.ToString(), string.Format("{0}月", i));
                cmbFromMonth.Properties.Items.Add(item);
                cmbToMonth.Properties.Items.Add(item);
            }

            // Defaults select the current year and the full range from month 1 to month 12.
            cmbYear.SelectedIndex = 0;
            cmbFromMonth.SelectedIndex = 0;
            cmbToMonth.SelectedIndex = cmbToMonth.Properties.Items.Count - 1;

            // Clears the placeholder texts from the designer until a download writes status.
            lblTimer.Text = "";
            lblProDown.Text = "";
        }
    }
}
