/*
 * Imports two exported CSV reports, an order report and an item report, into the local history
 * tables. Each row can also be enriched with data fetched from the shop's trade web pages. The
 * caller sets the paths and download switches before showing the form. The Load handler checks
 * both header lines, logs in if needed and starts one worker thread per report. Each worker
 * buffers its file, splits lines with SplitCsvLine, maps fixed column positions onto model
 * objects, and inserts, updates or deletes rows, sending progress to the UI thread through Invoke.
 * The workers share filter settings, a per-order page cache and the import flags, and the first
 * ImportFinish call that finds both flags clear shows the summary and closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Threading;

using DevExpress.XtraEditors;

using Garroren.Model;
using Garroren.BLL;
using LorbeTix.Biz;
using LorbeTix.Data;
using LorbeTix.DAL;
using System.IO;
using LorbeTix.Helper;

namespace LorbeTix
{
    /// <summary>
    /// 导入淘宝CSV文件
    /// </summary>
    public class FrmImportTBHisCSVExec : XtraForm
    {
        /// <summary>
        /// Used only by DownOrderFlag, to record an order whose flag could not be read; that order
        /// then gets flag 0 and the import carries on.
        /// </summary>
        static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region 容器上控件定义

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The designer creates these controls hidden. Each worker makes the panel, its own label
        /// and its own bar visible in its first Invoke, so a report that is skipped never shows its
        /// bar.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl lblProDetail;
        private DevExpress.XtraEditors.LabelControl lblProOrder;
        private DevExpress.XtraEditors.ProgressBarControl proBarDetail;
        private DevExpress.XtraEditors.ProgressBarControl proBarOrder;
        private Panel pnlProBar;

        #endregion

        /// <summary>
        /// Built in Load by splitting the shop's filter words on single spaces, so "a  b" gives
        /// "a", "" and "b". Every non-empty entry is removed from order goods titles and from item
        /// names; empty entries are skipped.
        /// </summary>
        string[] filter_word_array;

        //是否订单使用留言前后缀提取法
        private bool filter_order_taker;
        //前缀
        private string order_taker_prefix;
        //后缀
        private string order_taker_suffix;

        /// <summary>
        /// dalOrderList is created in Load and used only by the order thread. dalOrderDetail is
        /// created by the item thread after it has read its file, and only that thread uses it.
        /// </summary>
        TBOrderListHistory dalOrderList;
        TBOrderDetailHistory dalOrderDetail;

        /// <summary>
        /// IsImporting reads these flags together. Load sets each flag on the UI thread before it
        /// starts the matching thread, so IsImporting counts a worker before that worker runs. Each
        /// worker sets its flag again on entry and clears it in its finally block.
        /// </summary>
        bool orderImporting = false; //是否正在导入订单
        bool detailImporting = false;//是否正在导入宝贝
        /// <summary>
        /// An int rather than a bool so that Interlocked.Exchange can switch it from 0 to 1
        /// atomically. Only the caller that sees the old value 0 shows the summary.
        /// </summary>
        int finishReported = 0;//是否已提示完成

        /// <summary>
        /// Both reports are read as GB2312, both in the header checks in Load and in the workers,
        /// so the Chinese header text and cell values are decoded correctly.
        /// </summary>
        System.Text.Encoding enc = System.Text.Encoding.GetEncoding("gb2312");

        /// <summary>
        /// A single comma. Load and the workers count header columns with a plain Split on it,
        /// which also counts commas inside quotes, while SplitCsvLine uses it for the quote-aware
        /// split of data lines.
        /// </summary>
        char[] separator = { ',' };

        /// <summary>
        /// The workers increment these counts and ImportFinish reads them for the summary.
        /// detailCount includes closed item rows. closeCount counts only closed orders from the
        /// order report.
        /// </summary>
        int orderCount = 0;     //记录导入订单的条数
        int detailCount = 0;    //记录导入宝贝的条数
        int closeCount = 0;     //记录导入时交易关闭的条数

        /// <summary>
        /// An empty string means that report is skipped, and its worker returns at once. Each path
        /// is handed to its thread as the start argument.
        /// </summary>
        private string _orderFile;
        private string _detailFile;

        /// <summary>
        /// Load compares this with "DROP", and in that case no item thread is started. ImportFinish
        /// compares it with "ALL_PAID" to add a follow-up line to the download summary.
        /// </summary>
        string _orderStatus;
        /// <summary>
        /// Changes only the window title, progress texts, error and summary wording, and whether
        /// the order time range is tracked, which happens only when this is false.
        /// </summary>
        bool _isDownload;
        /// <summary>
        /// When set, Load logs in before starting the threads, and the order thread calls
        /// DownOrderFlag for every order that is not closed.
        /// </summary>
        bool _isDownFlag;
        /// <summary>
        /// Read only inside the IsDownNewAddr branch of ImportDetail, so item pictures are
        /// downloaded only when page info is fetched as well.
        /// </summary>
        bool _isDownGoodsPic;
        /// <summary>
        /// When set, both workers fetch page info for each order number through the shared
        /// dictNewAddr cache. Orders take the new address and discount from it; items take discount
        /// and picture URL.
        /// </summary>
        bool _isDownNewAddr;

        //去掉首尾的双引号
        Regex regA = new Regex(@"^""|""$");

        //保持新地址的结果
        private Dictionary<string, TBOrderWebPageInfo> dictNewAddr = new Dictionary<string, TBOrderWebPageInfo>();

        //html 分析器
        HtmlAgilityPack.HtmlDocument htmlDoc = new HtmlAgilityPack.HtmlDocument();

        /// <summary>
        /// Start out inverted, so the first imported order sets both bounds. If no order is
        /// imported, or the form runs in download mode, MinOrderTime stays MaxValue and
        /// MaxOrderTime stays MinValue.
        /// </summary>
        private DateTime _minOrderTime = DateTime.MaxValue;
        private DateTime _maxOrderTime = DateTime.MinValue;

        #region 构造方法

        /// <summary>
        /// 导入淘宝CSV文件
        /// </summary>
        /// <param name="orderFile">订单CSV文件路径</param>
        /// <param name="detailFile">宝贝CSV文件路径</param>
        public FrmImportTBHisCSVExec(string orderFile, string detailFile)
        {
            InitializeComponent();
            _orderFile = orderFile;
            _detailFile = detailFile;
        }

        #endregion

        /// <summary>
        /// Standard designer disposal: components is disposed only when disposing is true and the
        /// container exists, then the base form releases its own handles.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a fixed dialog without minimize or maximize boxes. It holds one hidden panel with
        /// the order label and bar on top and the item label and bar below, and it wires the Load
        /// and FormClosing handlers that drive the import.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmImportTBHisCSVExec));
            this.pnlProBar = new System.Windows.Forms.Panel();
            this.lblProDetail = new DevExpress.XtraEditors.LabelControl();
            this.lblProOrder = new DevExpress.XtraEditors.LabelControl();
            this.proBarDetail = new DevExpress.XtraEditors.ProgressBarControl();
            this.proBarOrder = new DevExpress.XtraEditors.ProgressBarControl();
            this.pnlProBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.proBarDetail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.proBarOrder.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlProBar
            // 
            this.pnlProBar.Controls.Add(this.lblProDetail);
            this.pnlProBar.Controls.Add(this.lblProOrder);
            this.pnlProBar.Controls.Add(this.proBarDetail);
            this.pnlProBar.Controls.Add(this.proBarOrder);
            this.pnlProBar.Location = new System.Drawing.Point(28, 13);
            this.pnlProBar.Name = "pnlProBar";
            this.pnlProBar.Size = new System.Drawing.Size(432, 111);
            this.pnlProBar.TabIndex = 8;
            this.pnlProBar.Visible = false;
            // 
            // lblProDetail
            // 
            this.lblProDetail.Location = new System.Drawing.Point(8, 56);
            this.lblProDetail.Name = "lblProDetail";
            this.lblProDetail.Size = new System.Drawing.Size(72, 14);
            this.lblProDetail.TabIndex = 9;
            this.lblProDetail.Text = "正在导入宝贝";
            this.lblProDetail.Visible = false;
            // 
            // lblProOrder
            // 
            this.lblProOrder.Location = new System.Drawing.Point(8, 14);
            this.lblProOrder.Name = "lblProOrder";
            this.lblProOrder.Size = new System.Drawing.Size(72, 14);
            this.lblProOrder.TabIndex = 10;
            this.lblProOrder.Text = "正在导入订单";
            this.lblProOrder.Visible = false;
            // 
            // proBarDetail
            // 
            this.proBarDetail.Location = new System.Drawing.Point(8, 72);
            this.proBarDetail.Name = "proBarDetail";
            this.proBarDetail.Size = new System.Drawing.Size(416, 18);
            this.proBarDetail.TabIndex = 7;
            this.proBarDetail.Visible = false;
            // 
            // proBarOrder
            // 
            this.proBarOrder.Location = new System.Drawing.Point(8, 30);
            this.proBarOrder.Name = "proBarOrder";
            this.proBarOrder.Size = new System.Drawing.Size(416, 18);
            this.proBarOrder.TabIndex = 8;
            this.proBarOrder.Visible = false;
            // 
            // FrmImportTBHisCSVExec
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(488, 139);
            this.Controls.Add(this.pnlProBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmImportTBHisCSVExec";
            this.Text = "导入淘宝CSV";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmImportTBCSVExec_FormClosing);
            this.Load += new System.EventHandler(this.FrmImportTBCSVExec_Load);
            this.pnlProBar.ResumeLayout(false);
            this.pnlProBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.proBarDetail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.proBarOrder.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Must be set before the form loads. Load passes the current value to the order thread as
        /// its start argument, so later changes do not reach a running import.
        /// </summary>
        public string OrderFile
        {
            get { return _orderFile; }
            set { _orderFile = value; }
        }

        public string DetailFile
        {
            get { return _detailFile; }
            set { _detailFile = value; }
        }

        /// <summary>
        /// Turns on login and per-order flag downloading. Set it before the form is shown, because
        /// Load checks it once before any thread starts.
        /// </summary>
        public bool IsDownFlag
        {
            get { return _isDownFlag; }
            set { _isDownFlag = value; }
        }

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
        /// Chooses between the "download" and "import" wording, and turns order time-range tracking
        /// off when true.
        /// </summary>
        public bool IsDownload
        {
            get { return _isDownload; }
            set { _isDownload = value; }
        }

        /// <summary>
        /// Set before showing the form. "DROP" skips item import and "ALL_PAID" only changes the
        /// summary text.
        /// </summary>
        public string OrderStatus
        {
            get { return _orderStatus; }
            set { _orderStatus = value; }        
        }

        /// <summary>
        /// Earliest creation time among imported orders. It is meaningful only after the order
        /// thread has finished in import mode.
        /// </summary>
        public DateTime MinOrderTime
        {
            get { return _minOrderTime; }
        }

        public DateTime MaxOrderTime
        {
            get { return _maxOrderTime; }
        }

        /// <summary>
        /// 加载窗体，开始导入过程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmImportTBCSVExec_Load(object sender, EventArgs e)
        {
            // The title depends on IsDownload alone. Both modes run the same import code below.
            if (this.IsDownload)
            {
                this.Text = "下载淘宝历史订单";
            }
            else
            {
                this.Text = "导入淘宝历史订单CSV";
            }

            // Counters are reset on every load, so the summary covers only this run.
            orderCount = 0;
            detailCount = 0;
            closeCount = 0;

            // Both reports missing ends the load with a message and no thread starts. If only one
            // path is empty, its worker still starts but returns at once.
            if (_orderFile.Length == 0 && _detailFile.Length == 0)
            {
                UIHelper.ShowMessage("请传入订单报表及宝贝报表CSV文件名", "提示");
                return;
            }

            //获取设置
            ShopInfo shop1 = UserService.CurrentShop;
            // Shop settings are read once on the UI thread before the workers start, so both
            // workers see the same filter and order-taker settings.
            filter_order_taker = shop1.FilterOrderTaker;
            order_taker_prefix = shop1.OrderTakerPrefix;
            order_taker_suffix = shop1.OrderTakerSuffix;

            string filter_words = shop1.FilterWords;
            filter_word_array = filter_words.Split(' ');

            // Created even when there is no order file, since the order thread is always started.
            dalOrderList = new TBOrderListHistory();

            //检查是否是正确的文件；
            try
            {
                // A valid order header starts with the quoted order-number caption and has at
                // least 27 comma-separated fields; the item header must have exactly 10. An empty
                // file makes ReadLine return null, and the exception that follows is reported by
                // the catch below.
                if (_orderFile.Length > 0)
                {
                    using (StreamReader reader = new StreamReader(_orderFile, enc))
                    {
                        string firstLine = reader.ReadLine();
                        reader.Close();
                        if (!firstLine.StartsWith("\"订单编号\"") || firstLine.Split(separator).Length < 27)
                        {
                            UIHelper.ShowMessage("请传入正确的订单报表CSV文件", "提示");
                            return;
                        }
                    }
                }

                if (_detailFile.Length > 0)
                {
                    using (StreamReader reader = new StreamReader(_detailFile, enc))
                    {
                        string firstLine = reader.ReadLine();
                        reader.Close();
                        if (!firstLine.StartsWith("\"订单编号\"") || firstLine.Split(separator).Length != 10)
                        {
                            UIHelper.ShowMessage("请传入正确的宝贝报表CSV文件", "提示");
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while opening or checking the files, such as a missing or locked
                // file, shows the exception message, and no worker starts.
                UIHelper.ShowMessage(string.Format("{0}\r\n请尝试重新下载订单。", (ex).Message), "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string message;
            // Login is attempted only when flags are to be downloaded. A failure stops everything
            // before the threads start, and an empty failure message is replaced with a default
            // text.
            if (IsDownFlag && !TBShopReptile.Login(out message))
            {
                UIHelper.ShowMessage(message.Length > 0 ? message : "登录到淘宝失败。", "登录淘宝失败");
                return;
            }

            // The order thread starts even with an empty path, in which case it returns
            // immediately. orderImporting is set before Start so IsImporting already counts it.
            ParameterizedThreadStart pts = new ParameterizedThreadStart(ImportOrders);
            orderImporting = _orderFile.Length > 0;
            new Thread(pts).Start(_orderFile);
            // With "DROP" no item thread exists and detailImporting stays false, so finishing the
            // order thread alone triggers the summary.
            if (OrderStatus != "DROP")
            {
                pts = new ParameterizedThreadStart(ImportDetail);
                detailImporting = _detailFile.Length > 0;
                new Thread(pts).Start(_detailFile);
            }
        }

        /// <summary>
        /// 导入宝贝
        /// </summary>
        /// <param name="objDetailFile"></param>
        private void ImportDetail(object objDetailFile)
        {
            // Runs on a worker thread. The argument is the item report path passed by Load.
            string detailFile = objDetailFile.ToString();
            if (detailFile.Length == 0)
            {
                return;
            }

            // Already set by Load. Setting it here again keeps IsImporting true for the whole run
            // of this method.
            detailImporting = true;
            ThreadStart ts;
            try
            {
                using (StreamReader reader = new StreamReader(detailFile, enc))
                {
                    string textLine = reader.ReadLine();
                    // A placeholder text in the header line, or in the first data line, ends the
                    // thread with nothing imported. The finally block clears the flag, but this
                    // path does not call ImportFinish.
                    if (textLine.IndexOf("没有数据") > -1)
                    {
                        return;
                    }

                    // The header is checked again here. If it does not match, nothing is imported
                    // and the method still reaches ImportFinish.
                    if (textLine.StartsWith("\"订单编号\"") && textLine.Split(separator).Length == 10)
                    {
                        ThreadStart tsDetail = null;
                        List<string> lineList = new List<string>();

                        // Columns are taken by position 0 to 9 only; the mapping below, not these
                        // names, decides which model field each column fills.
                        int indexorderNo = 0;       //订单编号
                        int indextitle = 1;         //宝贝标题
                        int indexprice = 2;         //宝贝原价
                        int indexnumber = 3;         //宝贝数量
                        int indextid = 4;         //商家编码
                        int indexinput_custom_cpv = 5;         //套餐信息
                        int indexinput_charset = 6;         //备注信息
                        int indexinput_pids = 7;         //服务
                        int indexsnap_status = 8;         //明细状态
                        int indexsale_item_id = 9;         //特别宝贝编号

                        int lineNumber = 0;
                        // The whole file is buffered first so that the row count is known and can
                        // serve as the progress bar maximum.
                        while ((textLine = reader.ReadLine()) != null)
                        {
                            if (lineNumber == 0)
                            {
                                if (textLine.IndexOf("没有数据") > -1)
                                {
                                    return;
                                }
                            }
                            lineNumber++;
                            lineList.Add(textLine);
                        }
                        reader.Close();

                        int rowCount = lineList.Count;
                        int rowIndex = 0;

                        dalOrderDetail = new TBOrderDetailHistory();
                        // Invoke runs the delegate synchronously on the UI thread, which owns the
                        // controls; the worker waits until the bar has been set up.
                        ts = delegate
                        {
                            pnlProBar.Visible = true;
                            lblProDetail.Visible = true;
                            proBarDetail.Visible = true;
                            proBarDetail.Properties.Step = 1;
                            proBarDetail.Properties.ShowTitle = true;
                            proBarDetail.Properties.PercentView = true;
                            proBarDetail.Properties.Maximum = lineList.Count;
                            proBarDetail.Properties.Minimum = 0;
                            proBarDetail.Position = 0;
                        };
                        Invoke(ts);

                        foreach (string lineContent in lineList)
                        {
                            OrderItemInfo itemInfo = new OrderItemInfo();

                            // Each cell comes back with its quotes, so they are stripped per cell.
                            // For example, the cell "say ""hi"", ok" becomes say "hi", ok after
                            // the two replacements.
                            string[] cells = SplitCsvLine(lineContent);
                            for (int i = 0; i < cells.Length; i++)
                            {
                                string tempStr = cells[i];
                                tempStr = regA.Replace(tempStr, "");
                                tempStr = tempStr.Replace(@"""""", @"""");
                                cells[i] = tempStr;
                            }

                            itemInfo.OrderNo = cells[indexorderNo];
                            itemInfo.OriginalTitle = cells[indextitle];
                            // OriginalTitle keeps the unfiltered title for the database lookup,
                            // while ItemName is filtered below. A re-import therefore still finds
                            // the same row even if the filter words change the stored name.
                            itemInfo.ItemName = cells[indextitle];
                            // A blank number becomes 0. A non-numeric value throws, and the outer
                            // catch stops the remaining rows, while rows already written stay in
                            // the table.
                            itemInfo.Price = cells[indexprice].Length == 0 ? 0 : Convert.ToDouble(cells[indexprice]);
                            itemInfo.Num = cells[indexnumber].Length == 0 ? 0 : Convert.ToInt32(cells[indexnumber]);
                            itemInfo.OuterSysNo = cells[indextid];
                            // The three text columns are passed through TextHelper.FixLen with a
                            // length of 255 before storing.
                            itemInfo.Description = TextHelper.FixLen(cells[indexinput_custom_cpv], 255, true);
                            itemInfo.Combo = TextHelper.FixLen(cells[indexinput_charset], 255, true);
                            itemInfo.Remark = TextHelper.FixLen(cells[indexinput_pids], 255, true);
                            itemInfo.Status = cells[indexsnap_status];
                            itemInfo.SellNo = cells[indexsale_item_id];

                            // A closed item row is deleted by order number, name and description.
                            // Filter words have not been applied yet, so ItemName still equals the
                            // original title here.
                            if (itemInfo.Status == "交易关闭")
                            {
                                dalOrderDetail.DeleteBy(itemInfo.OrderNo, itemInfo.ItemName, itemInfo.Description);
                            }
                            else
                            {
                                if (filter_word_array.Length > 0)
                                {
                                    foreach (string filter_word in filter_word_array)
                                    {
                                        if (filter_word.Length > 0)
                                        {
                                            itemInfo.ItemName = itemInfo.ItemName.Replace(filter_word, "");
                                        }
                                    }
                                }

                                // Page info is cached per order number under a lock, because the
                                // order thread uses the same dictionary. The lookup and the fetch
                                // both happen inside the lock, so each order is fetched at most
                                // once across both threads, and the other thread waits during a
                                // fetch and its 100 ms pause.
                                if (IsDownNewAddr)
                                {
                                    TBOrderWebPageInfo webPageInfo;
                                    lock (dictNewAddr)
                                    {
                                        if (dictNewAddr.ContainsKey(itemInfo.OrderNo))
                                        {
                                            webPageInfo = dictNewAddr[itemInfo.OrderNo];
                                        }
                                        else
                                        {
                                            webPageInfo = TBOrderReptile.DownTradeDetailInfo(itemInfo.OrderNo);
                                            dictNewAddr.Add(itemInfo.OrderNo, webPageInfo);
                                            Thread.Sleep(100);
                                        }
                                    }

                                    // With a single item row on the page, that row is used. With
                                    // several rows, the row is matched on the filtered ItemName
                                    // and the Description, with single quotes doubled for the
                                    // DataTable filter syntax, so Tom's becomes Tom''s. With no
                                    // match, discount and picture URL stay unset.
                                    if (webPageInfo.OrderItems.Rows.Count == 1)
                                    {
                                        itemInfo.GoodsDiscount = webPageInfo.OrderItems.Rows[0]["GoodsDiscount"].ToString();
                                        itemInfo.GoodsPicUrl = webPageInfo.OrderItems.Rows[0]["GoodsPicUrl"].ToString();
                                    }
                                    else if (webPageInfo.OrderItems.Rows.Count > 1)
                                    {
                                        DataRow[] drs = webPageInfo.OrderItems.Select(string.Format("[ItemName] = '{0}' AND [Description] = '{1}'",
                                            itemInfo.ItemName.Replace("'", "''"),
                                            itemInfo.Description.Replace("'", "''")));
                                        if (drs.Length > 0)
                                        {
                                            itemInfo.GoodsDiscount = drs[0]["GoodsDiscount"].ToString();
                                            itemInfo.GoodsPicUrl = drs[0]["GoodsPicUrl"].ToString();
                                        }
                                    }

                                    // A picture is downloaded only when a URL was found above,
                                    // with a 100 ms pause after each download.
                                    if (IsDownGoodsPic && !string.IsNullOrEmpty(itemInfo.GoodsPicUrl))
                                    {
                                        GoodsPicService.DownLoadPic(itemInfo.GoodsPicUrl);
                                        Thread.Sleep(100);
                                    }
                                }

                                // Upsert keyed by order number, original title and description: a
                                // new row is inserted, and an existing one is updated under its
                                // stored OrderItemId.
                                OrderItemInfo item1 = dalOrderDetail.GetBy(itemInfo.OrderNo, itemInfo.OriginalTitle, itemInfo.Description);
                                if (item1 == null)
                                {
                                    dalOrderDetail.Insert(itemInfo);
                                }
                                else
                                {
                                    itemInfo.OrderItemId = item1.OrderItemId;
                                    dalOrderDetail.Update(itemInfo);
                                }
                            }

                            // The delegate is built once and captures rowIndex. The ++rowIndex
                            // runs on the UI thread at each Invoke, so with 40 lines the label
                            // goes from "1 / 40" to "40 / 40".
                            if (tsDetail == null)
                            {
                                tsDetail = delegate
                                {
                                    if (IsDownload)
                                    {
                                        lblProDetail.Text = string.Format("正在分析宝贝 {0} / {1}。", ++rowIndex, rowCount);
                                    }
                                    else
                                    {
                                        lblProDetail.Text = string.Format("正在导入宝贝 {0} / {1}。", ++rowIndex, rowCount);
                                    }
                                    proBarDetail.PerformStep();
                                };
                            }
                            Invoke(tsDetail);

                            // Counted for every processed row, closed ones included.
                            detailCount++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The full exception text is shown on the UI thread. The return skips
                // ImportFinish, while the finally block still clears detailImporting.
                ts = delegate
                {
                    if (IsDownload)
                    {
                        UIHelper.ShowMessage(string.Format("分析宝贝过程中出错，请在“帮助”-->“说说淘打”或“论坛反馈”中向我们反映此问题，我们会尽快解决。\r\n{0}，", (ex).ToString()), "分析出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        UIHelper.ShowMessage(string.Format("导入宝贝过程中出错，请在“帮助”-->“说说淘打”或“论坛反馈”中向我们反映此问题，我们会尽快解决。\r\n{0}，", (ex).ToString()), "导入出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                };
                Invoke(ts);
                return;
            }
            finally
            {
                detailImporting = false;
            }

            // Reached after all rows are processed, or when the header did not match. ImportFinish
            // shows the summary only if the order thread has finished too.
            ImportFinish();
        }

        /// <summary>
        /// 导入订单
        /// </summary>
        /// <param name="objOrderFile"></param>
        private void ImportOrders(object objOrderFile)
        {
            // Runs on a worker thread. The argument is the order report path passed by Load.
            string orderFile = objOrderFile.ToString();
            if (orderFile.Length == 0)
            {
                return;
            }

            orderImporting = true;

            ThreadStart ts;
            try
            {
                ts = null;

                List<string> lineList = new List<string>();

                //分析CSV文件
                using (StreamReader reader = new StreamReader(orderFile, enc))
                {
                    string textLine = reader.ReadLine();
                    // Same header rule as in Load: a quoted order-number caption and at least 27
                    // fields.
                    if (textLine.StartsWith("\"订单编号\"") && textLine.Split(separator).Length >= 27)
                    {
                        // Columns 0 to 26 are required; column 27 exists only in reports with more
                        // columns and is read only when present.
                        int indexorderNo = 0;       //订单编号
                        int indexsellThe = 1;       //卖家昵称
                        int indexpaysThe = 2;       //买家支付宝账号
                        int indexacctPrice = 3;     //宝贝总额
                        int indexpost = 4;          //邮费
                        int indexhappyPoint = 5;    //返点积分
                        int indexactualReceived = 6;//总金额
                        int indexshopSpecial = 7;   //返点比例
                        int indexpayment = 8;       //实付金额
                        int indexpaymentPointr = 9; //支付积分
                        int indexstatusOfContract = 10;//交易状态
                        int indexleavingAMessage = 11; //买家留言
                        int indexbrowser = 12;      //收货人姓名
                        int indexaddress = 13;      //收货地址
                        int indexshippingType = 14; //运送方式
                        int indexbuyerPhoneNumber = 15; //收货人电话
                        int indexretail = 16;           //收货人手机
                        int indexcreationTime = 17;     //订单创建时间
                        int indexpaymentTime = 18;      //付款时间
                        int indexsubject = 19;          //宝贝标题
                        int indexcategoryName = 20;     //标准类目ID
                        int indexbillno = 21;           //物流单号
                        int indexlogisticCompanyName = 22;  //物流公司
                        int indexflagmemo = 23;             //订单备注
                        int indexnumber = 24;               //宝贝总数量
                        int indexinstitution = 25;          //门店ID
                        int indexinstitutionName = 26;      //门店名称
                        int indexisck = 27;                 //发票抬头

                        // The file is buffered completely so its line count can set the progress
                        // maximum before any row is written.
                        while ((textLine = reader.ReadLine()) != null)
                        {
                            lineList.Add(textLine);
                        }
                        reader.Close();

                        int rowCount = lineList.Count;
                        int rowIndex = 0;

                        if (ts == null)
                        {
                            ts = delegate
                            {
                                pnlProBar.Visible = true;
                                lblProOrder.Visible = true;
                                proBarOrder.Visible = true;
                                proBarOrder.Properties.Step = 1;
                                proBarOrder.Properties.ShowTitle = true;
                                proBarOrder.Properties.PercentView = true;
                                proBarOrder.Properties.Maximum = lineList.Count;
                                proBarOrder.Properties.Minimum = 0;
                                proBarOrder.Position = 0;
                            };
                        }
                        Invoke(ts);

                        // regAtemp runs after regA because a leading apostrophe sits inside the
                        // quotes, so "'123456" becomes '123456 and then 123456. regC finds a
                        // parenthesised number in the address.
                        Regex regAtemp = new Regex(@"^'");
                        Regex regC = new Regex(@"\((\d+)\)");

                        foreach (string lineContent in lineList)
                        {
                            TBOrderInfo orderInfo = new TBOrderInfo();
                            orderInfo.Visible = true;

                            string[] cells = SplitCsvLine(lineContent);

                            //去掉双引号
                            for (int i = 0; i < cells.Length; i++)
                            {
                                string tempStr = cells[i];
                                tempStr = regA.Replace(tempStr, "");
                                tempStr = regAtemp.Replace(tempStr, "");
                                tempStr = tempStr.Replace(@"""""", @"""");
                                cells[i] = tempStr;
                            }

                            orderInfo.OrderNo = cells[indexorderNo];
                            orderInfo.AccountId = cells[indexsellThe];
                            orderInfo.PayAccount = cells[indexpaysThe];
                            // Blank numeric cells become 0, and text that cannot be converted
                            // throws, which stops the rest of the file through the catch below.
                            orderInfo.GoodsMoney = cells[indexacctPrice].Length == 0 ? 0 : Convert.ToDouble(cells[indexacctPrice]);
                            orderInfo.Postage = cells[indexpost].Length == 0 ? 0 : Convert.ToDouble(cells[indexpost]);
                            orderInfo.Score = cells[indexhappyPoint].Length == 0 ? 0 : Convert.ToInt32(cells[indexhappyPoint]);
                            orderInfo.TotalMoney = cells[indexactualReceived].Length == 0 ? 0 : Convert.ToDouble(cells[indexactualReceived]);
                            orderInfo.GainScore = cells[indexshopSpecial].Length == 0 ? 0 : Convert.ToInt32(cells[indexshopSpecial]);
                            orderInfo.ActualPayMoney = cells[indexpayment].Length == 0 ? 0 : Convert.ToDouble(cells[indexpayment]);
                            orderInfo.ActualPayScore = cells[indexpaymentPointr].Length == 0 ? 0 : Convert.ToInt32(cells[indexpaymentPointr]);
                            orderInfo.OrderStatus = cells[indexstatusOfContract];
                            orderInfo.BuyerRemark = TextHelper.FixLen(cells[indexleavingAMessage], 255, true);
                            orderInfo.BuyerName = cells[indexbrowser];
                            orderInfo.ShippingType = cells[indexshippingType];
                            orderInfo.BuyerTel = cells[indexbuyerPhoneNumber];
                            orderInfo.BuyerMobile = cells[indexretail];
                            // A blank creation or payment time is stored as DateTime.MaxValue
                            // rather than left unset.
                            orderInfo.CreateTime = cells[indexcreationTime].Length == 0 ? DateTime.MaxValue : Convert.ToDateTime(cells[indexcreationTime]);
                            orderInfo.PayTime = cells[indexpaymentTime].Length == 0 ? DateTime.MaxValue : Convert.ToDateTime(cells[indexpaymentTime]);
                            orderInfo.GoodsTitle = TextHelper.FixLen(cells[indexsubject], 255, true);
                            orderInfo.GoodsCategoryId = cells[indexcategoryName].Length == 0 ? 0 : Convert.ToInt32(cells[indexcategoryName]);
                            orderInfo.LogiBillNo = cells[indexbillno];
                            orderInfo.LogiCorp = cells[indexlogisticCompanyName];
                            orderInfo.OrderRemark = TextHelper.FixLen(cells[indexflagmemo], 255, true);
                            orderInfo.GoodsAmount = cells[indexnumber].Length == 0 ? 0 : Convert.ToInt32(cells[indexnumber]);
                            orderInfo.ShopId = cells[indexinstitution].Length == 0 ? 0 : Convert.ToInt32(cells[indexinstitution]);
                            orderInfo.ShopName = cells[indexinstitutionName];
                            if (cells.Length > 27)
                            {
                                orderInfo.InvoiceTitle = cells[indexisck];
                            }

                            string address = cells[indexaddress];
                            // The first parenthesised number becomes the zip code, and all such
                            // groups are removed. For "P C D Road 5(100000)", the zip is 100000,
                            // P, C and D become state, city and district, and the rest is joined
                            // without spaces into "Road5".
                            Match match = regC.Match(address);
                            if (match.Success)
                            {
                                if (match.Groups[1].Success)
                                {
                                    orderInfo.BuyerZip = match.Groups[1].Value;
                                }

                                address = regC.Replace(address, "");
                            }
                            string[] addrs = address.Split(' ');

                            // With three or fewer parts, state, city and district stay unset and
                            // the whole address, without its zip, is kept as BuyerAddress.
                            if (addrs.Length > 3)
                            {
                                orderInfo.BuyerState = addrs[0];
                                orderInfo.BuyerCity = addrs[1];
                                orderInfo.BuyerDistrict = addrs[2];

                                address = "";
                                for (int i = 3; i < addrs.Length; i++)
                                {
                                    address += addrs[i];
                                }
                            }
                            orderInfo.BuyerAddress = address;

                            // The same non-empty filter words that item names lose are removed
                            // from the goods title.
                            if (filter_word_array.Length > 0)
                            {
                                foreach (string filter_word in filter_word_array)
                                {
                                    if (filter_word.Length > 0)
                                    {
                                        orderInfo.GoodsTitle = orderInfo.GoodsTitle.Replace(filter_word, "");
                                    }
                                }
                            }

                            // The order taker is cut out of the order remark between the prefix
                            // and the last occurrence of the suffix. With prefix "[" and suffix
                            // "]", the remark x[Tom]y gives start 2 and end 5, so the taker is
                            // "Tom". An empty prefix starts at 0, and an empty suffix ends at the
                            // remark's length.
                            if (filter_order_taker)
                            {
                                if (order_taker_prefix.Length > 0 || order_taker_suffix.Length > 0)
                                {
                                    int index_start = 0;
                                    int index_end = orderInfo.OrderRemark.Length;
                                    if (order_taker_prefix.Length > 0)
                                    {
                                        index_start = orderInfo.OrderRemark.IndexOf(order_taker_prefix);
                                        if (index_start > -1)
                                        {
                                            index_start += order_taker_prefix.Length;
                                        }
                                    }
                                    if (order_taker_suffix.Length > 0)
                                    {
                                        index_end = orderInfo.OrderRemark.LastIndexOf(order_taker_suffix);
                                    }
                                    // A missing prefix or suffix (index -1), or a suffix placed
                                    // before the prefix's end, gives an empty taker. When the
                                    // feature is off, or both affixes are empty, OrderTaker is
                                    // never assigned.
                                    if (index_start > -1 && index_end > -1 && index_start < index_end)
                                    {
                                        orderInfo.OrderTaker = orderInfo.OrderRemark.Substring(index_start, index_end - index_start);
                                        if (!string.IsNullOrEmpty(orderInfo.OrderTaker))
                                        {
                                            orderInfo.OrderTaker = TextHelper.FixLen(orderInfo.OrderTaker, 50, true);
                                        }
                                    }
                                    else
                                    {
                                        orderInfo.OrderTaker = "";
                                    }
                                }
                            }                                                       

                            if (orderInfo.OrderStatus != "交易关闭")
                            {
                                int tbFlag = 0;
                                // The flag comes from DownOrderFlag, with a 200 ms pause after
                                // each request. 0 means no flag was read.
                                if (IsDownFlag)
                                {
                                    tbFlag = DownOrderFlag(orderInfo.OrderNo);
                                    Thread.Sleep(200);
                                }

                                // Uses the same locked cache as the item thread, so an order whose
                                // page the item thread already fetched is not fetched again.
                                if (IsDownNewAddr)
                                {
                                    TBOrderWebPageInfo webPageInfo;
                                    lock (dictNewAddr)
                                    {
                                        if (dictNewAddr.ContainsKey(orderInfo.OrderNo))
                                        {
                                            webPageInfo = dictNewAddr[orderInfo.OrderNo];
                                        }
                                        else
                                        {
                                            webPageInfo = TBOrderReptile.DownTradeDetailInfo(orderInfo.OrderNo);
                                            dictNewAddr.Add(orderInfo.OrderNo, webPageInfo);
                                            Thread.Sleep(100);
                                        }
                                    }

                                    // Only non-empty parts of the sliced new address replace the
                                    // CSV values. IsNewAddress is set whenever slicing returns an
                                    // object, even if every part was empty.
                                    if (!string.IsNullOrEmpty(webPageInfo.NewAddress))
                                    {
                                        TShippingInfo shippingInfo = TBOrderReptile.SliceNewAddress(webPageInfo.NewAddress);
                                        if (shippingInfo != null)
                                        {
                                            if (!string.IsNullOrEmpty(shippingInfo.receiver_name))
                                            {
                                                orderInfo.BuyerName = shippingInfo.receiver_name;
                                            }
                                            if (!string.IsNullOrEmpty(shippingInfo.receiver_mobile))
                                            {
                                                orderInfo.BuyerMobile = shippingInfo.receiver_mobile;
                                            }
                                            if (!string.IsNullOrEmpty(shippingInfo.receiver_phone))
                                            {
                                                orderInfo.BuyerTel = shippingInfo.receiver_phone;
                                            }
                                            if (!string.IsNullOrEmpty(shippingInfo.receiver_zip))
                                            {
                                                orderInfo.BuyerZip = shippingInfo.receiver_zip;
                                            }
                                            if (!string.IsNullOrEmpty(shippingInfo.receiver_state))
                                            {
                                                orderInfo.BuyerState = shippingInfo.receiver_state;
                                            }
                                            if (!string.IsNullOrEmpty(shippingInfo.receiver_city))
                                            {
                                                orderInfo.BuyerCity = shippingInfo.receiver_city;
                                            }
                                            if (!string.IsNullOrEmpty(shippingInfo.receiver_district))
                                            {
                                                orderInfo.BuyerDistrict = shippingInfo.receiver_district;
                                            }
                                            if (!string.IsNullOrEmpty(shippingInfo.receiver_address))
                                            {
                                                orderInfo.BuyerAddress = shippingInfo.receiver_address;
                                            }
                                            orderInfo.IsNewAddress = true;
                                        }
                                    }

                                    // Discount and promotion rule are taken from the page info
                                    // whether or not a new address was found.
                                    orderInfo.OrderDiscount = webPageInfo.OrderDiscount;
                                    orderInfo.PromotionRule = webPageInfo.PromotionRule;
                                }

                                // Looked up by order number to decide between insert and update.
                                TBOrderInfo item1 = dalOrderList.GetByOrderNo(orderInfo.OrderNo);

                                if (item1 == null)
                                {
                                    //只有交易成功的才自动设置为已发货
                                    if (orderInfo.OrderStatus == "交易成功")
                                    {
                                        // Only a newly seen successful trade is marked
                                        // self-printed and self-shipped, with carrier and bill
                                        // number taken from the logistics columns. A bill value of
                                        // "Corp:123" splits into two parts and gives 123; any
                                        // other shape leaves DlyBillNo unset.
                                        orderInfo.DlyBillStatus = (int)BillStatus.SelfPrint;
                                        orderInfo.ShipBillStatus = (int)BillStatus.SelfPrint;
                                        orderInfo.ShipStatus = (int)ShipStatus.SELF_SHIP;
                                        orderInfo.DlyCorp = orderInfo.LogiCorp;
                                        if (orderInfo.LogiBillNo.Length > 0)
                                        {
                                            string[] arrBillNo = orderInfo.LogiBillNo.Split(':');
                                            if (arrBillNo.Length == 2)
                                            {
                                                orderInfo.DlyBillNo = arrBillNo[1];
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Every other status of a new order starts out unprinted
                                        // and unshipped.
                                        orderInfo.DlyBillStatus = (int)BillStatus.Unprint;
                                        orderInfo.ShipBillStatus = (int)BillStatus.Unprint;
                                        orderInfo.ShipStatus = (int)ShipStatus.UNSHIP;
                                    }
                                    // A new order stores the downloaded flag, or 0 when none was
                                    // read.
                                    orderInfo.TBFlag = tbFlag;
                                    dalOrderList.Insert(orderInfo);
                                }
                                else
                                {
                                    // For an existing order, the locally kept flag, print, ship,
                                    // carrier, bill and refund state survive the re-import. A
                                    // stored flag of 101 with a downloaded 0 stays 101.
                                    orderInfo.TBFlag = tbFlag == 0 ? item1.TBFlag : tbFlag;
                                    orderInfo.DlyBillStatus = item1.DlyBillStatus;
                                    orderInfo.ShipBillStatus = item1.ShipBillStatus;
                                    orderInfo.ShipStatus = item1.ShipStatus;
                                    orderInfo.DlyCorp = item1.DlyCorp;
                                    orderInfo.DlyBillNo = item1.DlyBillNo;
                                    // The stored discount and promotion rule replace any values
                                    // fetched from the page in this pass.
                                    orderInfo.OrderDiscount = item1.OrderDiscount;
                                    orderInfo.PromotionRule = item1.PromotionRule;
                                    orderInfo.RefundStatus = item1.RefundStatus;
                                    dalOrderList.Update(orderInfo);
                                }
                            }
                            else
                            {
                                // A closed order is removed from the history table and counted for
                                // the summary.
                                closeCount++;
                                dalOrderList.Delete(orderInfo.OrderNo);
                            }

                            // The text is built on the worker thread, and a new delegate is made
                            // for each row so that it captures that row's text.
                            string proText = "";
                            if (IsDownload)
                            {
                                proText = string.Format("正在分析订单 {0} / {1}。", ++rowIndex, rowCount);
                            }
                            else
                            {
                                //订单导入的时候，记录时间
                                if (_minOrderTime > orderInfo.CreateTime)
                                {
                                    // The time range is tracked only in import mode. A blank
                                    // creation time, stored as MaxValue, leaves the minimum
                                    // unchanged but raises MaxOrderTime to MaxValue.
                                    _minOrderTime = orderInfo.CreateTime;
                                }

                                if (_maxOrderTime < orderInfo.CreateTime)
                                {
                                    _maxOrderTime = orderInfo.CreateTime;
                                }

                                proText = string.Format("正在导入订单 {0} / {1}。", ++rowIndex, rowCount);
                            }
                            ts = delegate
                            {
                                lblProOrder.Text = proText;
                                proBarOrder.PerformStep();
                            };
                            Invoke(ts);
                            // Counted for every processed row, closed orders included.
                            orderCount++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The full exception is shown on the UI thread. Returning here skips ImportFinish,
                // and the finally block clears orderImporting.
                ts = delegate
                {
                    if (IsDownload)
                    {
                        UIHelper.ShowMessage(string.Format("分析订单过程中出错，请在“帮助”-->“说说淘打”或“论坛反馈”中向我们反映此问题，我们会尽快解决。\r\n{0}，", (ex).ToString()), "分析出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        UIHelper.ShowMessage(string.Format("导入订单过程中出错，请在“帮助”-->“说说淘打”或“论坛反馈”中向我们反映此问题，我们会尽快解决。\r\n{0}，", (ex).ToString()), "导入出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                };
                Invoke(ts);
                return;
            }
            finally
            {
                orderImporting = false;
            }

            // Reached after all rows are processed or after a header mismatch, and reports only if
            // the item thread is not still running.
            ImportFinish();
        }

        /// <summary>
        /// 关闭窗体时，如果正在导入则提示，不能关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmImportTBCSVExec_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused while either worker runs. ImportFinish runs after both flags are
            // cleared, so the close it causes is allowed.
            if (IsImporting)
            {
                if (this.IsDownload)
                {
                    UIHelper.ShowMessage("正在分析订单，请在分析完成后再关闭。", "提示");
                }
                else
                {
                    UIHelper.ShowMessage("正在导入订单，请在导入完成后再关闭。", "提示");
                }
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 导入时，订单和宝贝不是同时导入的，要分开提示
        /// </summary>
        private void ImportFinish()
        {
            // Called by both workers. The first call that finds both flags clear claims
            // finishReported, so the summary is shown once; a call made while the other worker
            // still runs does nothing.
            if (!IsImporting && Interlocked.Exchange(ref finishReported, 1) == 0)
            {
                ThreadStart ts;
                ts = delegate
                {
                    string message = "";
                    if (IsDownload)
                    {
                        // In download mode with "ALL_PAID", an extra line announces that the paid
                        // orders are analysed next.
                        if (OrderStatus == "ALL_PAID")
                        {
                            if (closeCount > 0)
                            {
                                message = string.Format("共下载订单 {0} 条，宝贝 {1} 条，其中交易关闭订单 {2} 条。\r\n接下来分析都已付款的订单...", orderCount, detailCount, closeCount);
                            }
                            else
                            {
                                message = string.Format("共下载订单 {0} 条，宝贝 {1} 条。\r\n接下来分析都已付款的订单...", orderCount, detailCount);
                            }
                        }
                        else
                        {
                            if (closeCount > 0)
                            {
                                message = string.Format("共下载订单 {0} 条，宝贝 {1} 条，其中交易关闭订单 {2} 条。", orderCount, detailCount, closeCount);
                            }
                            else
                            {
                                message = string.Format("共下载订单 {0} 条，宝贝 {1} 条。", orderCount, detailCount);
                            }
                        }
                        UIHelper.ShowMessage(message, "下载完成");
                    }
                    else
                    {
                        if (closeCount > 0)
                        {
                            message = string.Format("共导入订单 {0} 条，宝贝 {1} 条，其中交易关闭订单 {2} 条。", orderCount, detailCount, closeCount);
                        }
                        else
                        {
                            message = string.Format("共导入订单 {0} 条，宝贝 {1} 条。", orderCount, detailCount);
                        }
                        UIHelper.ShowMessage(message, "导入完成");
                    }
                };
                Invoke(ts);
                // Runs on the worker thread after the message box closes, since Invoke waits.
                // Setting DialogResult ends the dialog with OK.
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// True while either worker is still running. It is used to block closing and to delay the
        /// summary.
        /// </summary>
        public bool IsImporting
        {
            get
            {
                return orderImporting || detailImporting;
            }
        }

        /// <summary>
        /// 按逗号拆分CSV行，双引号内的逗号不拆分，引号保留
        /// </summary>
        private string[] SplitCsvLine(string line)
        {
            // Splits on commas outside double quotes and keeps the quote characters in the cells.
            // Doubled quotes toggle the state twice, so `"a ""b"", c",d` gives two cells. A
            // trailing cell is always added, so "a," gives "a" and an empty cell, and an empty
            // line gives one empty cell.
            List<string> cellList = new List<string>();
            StringBuilder sb = new StringBuilder();
            bool inQuotes = false;
            foreach (char c in line)
            {
                if (c == '"')
                {
                    inQuotes = !inQuotes;
                }
                if (c == separator[0] && !inQuotes)
                {
                    cellList.Add(sb.ToString());
                    sb.Length = 0;
                }
                else
                {
                    sb.Append(c);
                }
            }
            cellList.Add(sb.ToString());
            return cellList.ToArray();
        }

        /// <summary>
        /// 下载订单的旗标
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        private int DownOrderFlag(string orderNo)
        {
            // Reads the seller memo page of one order and returns the checked flag radio's value
            // plus 99. It returns 0 when the page has no flag radios, none is checked, or any step
            // throws; failures are logged.
            try
            {
                string url = string.Format(@"http://trade.taobao.com/trade/memo/update_sell_memo.htm?biz_order_id={0}", orderNo);

                // Uses the current shop's HTTP client and the page encoding defined on
                // TBShopReptile. htmlDoc is a shared field, but only the order thread calls this
                // method.
                string html = UserService.CurrentShop.http.Get(url, true, TBShopReptile.TB_ENC);

                htmlDoc.LoadHtml(html);
                // SelectNodes returns null when nothing matches, which is why null is tested along
                // with an empty collection.
                HtmlAgilityPack.HtmlNodeCollection nodes = htmlDoc.DocumentNode.SelectNodes("//input[@type='radio' and @name='flag']");
                if (nodes == null || nodes.Count == 0)
                {
                    return 0;
                }

                int tbFlag = 0;
                foreach (HtmlAgilityPack.HtmlNode node in nodes)
                {
                    if (node.OuterHtml.IndexOf("checked", StringComparison.OrdinalIgnoreCase) > 0)
                    {
                        // The first radio whose markup contains "checked" decides the flag. A
                        // value of 2 gives 101, so any flag read this way is at least 99 and never
                        // clashes with 0.
                        tbFlag = Convert.ToInt32(node.Attributes["value"].Value) + 99;
                        break;
                    }
                }

                return tbFlag;
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("订单 {0} 读取旗标失败。{1}", orderNo, ex.ToString()));
                return 0;
            }
        }
    }
}
