/*
 * Imports two CSV reports, an order report and an order-item report, into the local order tables,
 * and can also enrich each row with data fetched from the marketplace's order web pages. The Load
 * handler checks the header line of each file and, when flags are requested, logs in first. It
 * then starts one worker thread per file. Each worker reads all data rows into memory, parses them
 * into info objects and inserts or updates the matching stored row, or deletes it for closed
 * trades, advancing its own progress bar through Invoke. The two workers share a per-order page
 * cache and the importing flags, and whichever finishes last shows a single summary through
 * ImportFinish, which then closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using LorbeTix.Biz;
using LorbeTix.Data;
using LorbeTix.DAL;
using LorbeTix.Helper;
using Garroren.Model;

using DevExpress.XtraEditors;
using System.IO;
using HtmlAgilityPack;
using System.Text.RegularExpressions;

namespace LorbeTix
{
    /// <summary>
    /// 进度提示窗口
    /// </summary>
    public class FrmImportTBCSVExec : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Used only by DownOrderFlag, to log a failed flag lookup before it falls back to 0.
        /// </summary>
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlProBar;
        private DevExpress.XtraEditors.LabelControl lblProDetail;
        private DevExpress.XtraEditors.LabelControl lblProOrder;
        private DevExpress.XtraEditors.ProgressBarControl proBarDetail;
        private DevExpress.XtraEditors.ProgressBarControl proBarOrder;

        /// <summary>
        /// Every reader in this form, both the header checks in Load and the two import workers,
        /// decodes the files with this GB2312 encoding.
        /// </summary>
        private System.Text.Encoding enc = System.Text.Encoding.GetEncoding("gb2312");
        /// <summary>
        /// Used only to count comma-separated pieces in header lines; data rows are split by
        /// SplitCsvLine, which keeps commas inside quotes.
        /// </summary>
        private char[] separator = new char[] { ',' };
        /// <summary>
        /// Removes one quote at each end of a field. Fields are split on commas outside quotes before this,
        /// and doubled quotes are collapsed afterwards.
        /// </summary>
        private Regex regA = new Regex("^\"|\"$", RegexOptions.None);
        /// <summary>
        /// Built in Load by splitting the shop's filter words on single spaces, so consecutive
        /// spaces give empty entries, which both import loops skip.
        /// </summary>
        private string[] filter_word_array;
        /// <summary>
        /// When true, ImportOrders extracts an order taker from each order remark, using the text
        /// between order_taker_prefix and order_taker_suffix.
        /// </summary>
        private bool filter_order_taker;
        private string order_taker_prefix;
        private string order_taker_suffix;
        /// <summary>
        /// Created in Load before the threads start; dalOrderDetail is created by the detail worker
        /// itself once its file has been read.
        /// </summary>
        private TBOrderList dalOrderList;
        private TBOrderDetail dalOrderDetail;
        /// <summary>
        /// Read through IsImporting by FormClosing and ImportFinish. Load sets these before
        /// starting the threads, so a worker that finishes early still sees the other one as
        /// running.
        /// </summary>
        private bool orderImporting = false;
        private bool detailImporting = false;
        /// <summary>
        /// These counters are reset in Load. Each worker increments its own counter once per
        /// processed data row, closed rows included.
        /// </summary>
        private int orderCount = 0;
        private int detailCount = 0;
        /// <summary>
        /// Counts closed-trade order rows. ImportOrders also compares it with the row index to spot
        /// the first order that is not closed.
        /// </summary>
        private int closeCount = 0;
        /// <summary>
        /// Set from 0 to 1 with Interlocked.Exchange, so the summary is shown and the dialog closed
        /// only once, even if both workers reach ImportFinish with both flags cleared.
        /// </summary>
        private int finishReported = 0;
        /// <summary>
        /// Page info per order number, shared by both workers and guarded by locking the dictionary
        /// itself. The download happens inside the lock, so each order page is fetched at most once
        /// per run.
        /// </summary>
        private Dictionary<string, TBOrderWebPageInfo> dictNewAddr = new Dictionary<string, TBOrderWebPageInfo>();
        /// <summary>
        /// Reused for every flag page parsed by DownOrderFlag, which only the order worker calls.
        /// </summary>
        private HtmlAgilityPack.HtmlDocument htmlDoc = new HtmlAgilityPack.HtmlDocument();

        private string _orderFile = null;
        /// <summary>
        /// 获取或设置订单报表文件
        /// </summary>
        public string OrderFile
        {
            get { return _orderFile; }
            set { _orderFile = value; }
        }

        private string _detailFile = null;
        /// <summary>
        /// 获取或设置子订单报表文件
        /// </summary>
        public string DetailFile
        {
            get { return _detailFile; }
            set { _detailFile = value; }
        }

        /// <summary>
        /// Controls the import flow. "DROP" stops Load from starting the detail worker. An empty
        /// value is filled in by ImportOrders from the status of the first order that is not
        /// closed. ImportFinish checks for "ALL_PAID" to choose its download summary.
        /// </summary>
        private string _orderStatus;

        public string OrderStatus
        {
            get { return _orderStatus; }
            set { _orderStatus = value; }
        }

        /// <summary>
        /// Switches window title, progress labels and messages to download wording. It also makes
        /// ImportFinish delete both files and update the shop's download statistics.
        /// </summary>
        private bool _isDownload;

        public bool IsDownload
        {
            get { return _isDownload; }
            set { _isDownload = value; }
        }

        /// <summary>
        /// When set, Load requires a successful login before importing, and ImportOrders reads each
        /// non-closed order's flag through DownOrderFlag.
        /// </summary>
        private bool _isDownFlag;

        public bool IsDownFlag
        {
            get { return _isDownFlag; }
            set { _isDownFlag = value; }
        }

        /// <summary>
        /// Only has an effect together with IsDownNewAddr, because the picture download sits inside
        /// that branch of ImportDetail.
        /// </summary>
        private bool _isDownGoodsPic;

        public bool IsDownGoodsPic
        {
            get { return _isDownGoodsPic; }
            set { _isDownGoodsPic = value; }
        }

        /// <summary>
        /// When set, both workers fetch each order's web page through the shared dictNewAddr cache.
        /// Orders use it for a new shipping address, discount and promotion rule; items use it for
        /// their discount and picture URL.
        /// </summary>
        private bool _isDownNewAddr;

        public bool IsDownNewAddr
        {
            get { return _isDownNewAddr; }
            set { _isDownNewAddr = value; }
        }
        
        /// <summary>
        /// Load reads .Length on both names, so they must not be null. Pass an empty string to skip
        /// a report.
        /// </summary>
        public FrmImportTBCSVExec(string orderFile, string detailFile)
        {
            InitializeComponent();
            this._orderFile = orderFile;
            this._detailFile = detailFile;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the progress panel, labels and bars all start hidden. Each worker makes
        /// its own label and bar visible through Invoke once it knows how many rows it has.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmImportTBCSVExec));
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
            this.pnlProBar.Location = new System.Drawing.Point(6, 13);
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
            // FrmImportTBCSVExec
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(445, 139);
            this.Controls.Add(this.pnlProBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmImportTBCSVExec";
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
        /// Runs the whole start-up sequence on the UI thread. It sets the title, resets the
        /// counters, loads the shop's filter settings, checks the header line of each file, logs in
        /// if flags are wanted, and then starts the workers. Any early return leaves the form open
        /// with nothing running.
        /// </summary>
        private void FrmImportTBCSVExec_Load(object sender, EventArgs e)
        {
            if (this.IsDownload)
            {
                this.Text = "下载淘宝订单";
            }
            else
            {
                this.Text = "导入淘宝CSV";
            }

            orderCount = 0;
            detailCount = 0;
            closeCount = 0;

            // With both names empty there is nothing to import. The message is shown and the form
            // stays open with no worker started.
            if (_orderFile.Length == 0 && _detailFile.Length == 0)
            {
                UIHelper.ShowMessage("请传入订单报表及宝贝报表CSV文件名", "提示");
                return;
            }

            ShopInfo shop = UserService.CurrentShop;
            this.filter_order_taker = shop.FilterOrderTaker;
            this.order_taker_prefix = shop.OrderTakerPrefix;
            this.order_taker_suffix = shop.OrderTakerSuffix;
            string filter_words = shop.FilterWords;
            // Splits on single spaces only. For example "foo  bar" yields "foo", "" and "bar", and
            // the empty entry is skipped where the words are applied.
            this.filter_word_array = filter_words.Split(' ');

            dalOrderList = new TBOrderList();

            if (_orderFile.Length > 0)
            {
                //检查报表第一行是否正确
                try
                {
                    // On an empty file ReadLine returns null and StartsWith throws. The catch
                    // below reports that, as well as a missing or locked file, as an error.
                    using (StreamReader check = new StreamReader(_orderFile, enc))
                    {
                        string firstLine = check.ReadLine();
                        check.Close();
                        // An order report must begin with the quoted order-number header and have
                        // at least 27 comma pieces; a 28th piece, the invoice title, is optional.
                        if (!firstLine.StartsWith("\"订单编号\"")
                            || firstLine.Split(separator).Length < 27)
                        {
                            UIHelper.ShowMessage("请传入正确的订单报表CSV文件", "提示");
                            return;
                        }
                    }
                }
                catch (Exception ex)
                {
                    UIHelper.ShowMessage(string.Format("{0}\r\n请尝试重新下载订单。", ex.Message),
                        "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            if (_detailFile.Length > 0)
            {
                //检查报表第一行是否正确
                try
                {
                    using (StreamReader check = new StreamReader(_detailFile, enc))
                    {
                        string firstLine = check.ReadLine();
                        check.Close();
                        // The item report header must have exactly 10 comma pieces, matching the
                        // ten fixed column positions used by ImportDetail.
                        if (!firstLine.StartsWith("\"订单编号\"") || firstLine.Split(separator).Length != 10)
                        {
                            UIHelper.ShowMessage("请传入正确的宝贝报表CSV文件", "提示");
                            return;
                        }
                    }
                }
                catch (Exception ex)
                {
                    UIHelper.ShowMessage(string.Format("{0}\r\n请尝试重新下载订单。", ex.Message),
                        "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            string message = null;
            // Login is attempted only when flags are to be downloaded. If the returned message is
            // empty, a default failure text is shown instead.
            if (IsDownFlag && !TBShopReptile.Login(out message))
            {
                UIHelper.ShowMessage(message.Length > 0 ? message : "登录到淘宝失败。", "登录淘宝失败");
                return;
            }

            //开始导订单
            ParameterizedThreadStart threadOrder = new ParameterizedThreadStart(ImportOrders);
            // The order thread is always started. With an empty name it returns at once without
            // calling ImportFinish, and this flag is already false.
            orderImporting = _orderFile.Length > 0;
            new Thread(threadOrder).Start(_orderFile);

            //开始导子订单
            if (OrderStatus != "DROP")
            {
                // The flag is set here, before the thread starts, so that an order worker
                // finishing first does not report completion while items are still pending.
                detailImporting = _detailFile.Length > 0;
                ParameterizedThreadStart threadDetail = new ParameterizedThreadStart(ImportDetail);
                new Thread(threadDetail).Start(_detailFile);
            }
        }

        //导子订单
        private void ImportDetail(object objDetailFile)
        {
            string file = objDetailFile.ToString();
            // An empty name returns before the try, so neither the flag nor ImportFinish is
            // touched.
            if (file.Length == 0) { return; }
            detailImporting = true;
            try
            {
                using (StreamReader reader = new StreamReader(file, enc))
                {
                    string line = reader.ReadLine();

                    // A first line containing the no-data marker ends the worker. The finally
                    // block clears detailImporting, but ImportFinish is not called from this
                    // thread.
                    if (line.IndexOf("没有数据") > -1)
                    {
                        return;
                    }

                    // If the header does not match, no rows are read and control falls through to
                    // ImportFinish with detailCount still 0.
                    if (line.StartsWith("\"订单编号\"") && line.Split(separator).Length == 10)
                    {
                        ThreadStart threadAction = null;
                        ThreadStart stepAction = null;
                        List<string> lineList = new List<string>();
                        //读文件头先
                        int id_index = 0;
                        int title_index = 1;
                        int price_index = 2;//商品价格  Price
                        int num_index = 3;//商品数量  Num

                        int outer_sysno_index = 4;//外部系统编号 OuterSysNo
                        int description_index = 5;//颜色 尺寸等 Description
                        int combo_index = 6;//套餐  Combo
                        int remark_index = 7;//备注  Remark
                        int status_index = 8;//交易状态  Status
                        int sell_no_index = 9;//商家编码  SellNo

                        int filteredCount = 0;
                        while ((line = reader.ReadLine()) != null)
                        {
                            // Returning here also skips ImportFinish; only the finally block runs.
                            if (filteredCount == 0 && line.IndexOf("没有数据") > -1)//表示导出数据有问题，没有数据，表头有一部分被截掉了
                            {
                                UIHelper.ShowMessage(line, "订单明细报表有问题", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            filteredCount++;
                            lineList.Add(line);
                        }
                        // All rows are read before any database work so that proBarDetail.Maximum
                        // can be set to the exact row count first.
                        reader.Close();

                        int count = lineList.Count;
                        int index = 0;
                        dalOrderDetail = new TBOrderDetail();

                        if (threadAction == null)
                        {
                            // Control properties must be changed on the UI thread, so this runs
                            // through Invoke, which blocks the worker until the UI thread has
                            // applied it.
                            threadAction = delegate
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
                        }
                        this.Invoke(threadAction);

                        foreach (string content in lineList)
                        {
                            OrderItemInfo itemInfo = new OrderItemInfo();
                            // Fields are cleaned in two steps: one outer quote is stripped at each
                            // end, then doubled quotes are collapsed. For example "a ""b"""
                            // becomes a "b".
                            string[] items = SplitCsvLine(content);
                            for (int i = 0; i < items.Length; i++)
                            {
                                string field = items[i];
                                field = regA.Replace(field, "");
                                field = field.Replace("\"\"", "\"");
                                items[i] = field;
                            }
                            // A row with fewer than ten fields throws IndexOutOfRangeException
                            // here. The outer catch then stops the whole item import.
                            itemInfo.OrderNo = items[id_index];
                            itemInfo.OriginalTitle = items[title_index];
                            itemInfo.ItemName = items[title_index];
                            // Empty numeric cells become 0. Non-empty ones are parsed with the
                            // current culture, and a malformed value ends the import through the
                            // catch.
                            itemInfo.Price = items[price_index].Length == 0 ? 0 : Convert.ToDouble(items[price_index]);
                            itemInfo.Num = items[num_index].Length == 0 ? 0 : Convert.ToInt32(items[num_index]);
                            itemInfo.OuterSysNo = items[outer_sysno_index];
                            // Description is part of the lookup key used below, so stored rows are
                            // matched against this processed value, not the raw cell.
                            itemInfo.Description = TextHelper.FixLen(items[description_index], 255, true);
                            itemInfo.Combo = TextHelper.FixLen(items[combo_index], 255, true);
                            itemInfo.Remark = TextHelper.FixLen(items[remark_index], 255, true);
                            itemInfo.Status = items[status_index];
                            itemInfo.SellNo = items[sell_no_index];

                            // A closed trade's item is deleted by the same three-part key and
                            // never inserted; it still counts toward detailCount.
                            if (itemInfo.Status == "交易关闭")
                            {
                                dalOrderDetail.DeleteBy(itemInfo.OrderNo,
                                    itemInfo.OriginalTitle,
                                    itemInfo.Description);
                            }
                            else {
                                // Filter words are removed only from ItemName. OriginalTitle keeps
                                // the raw title, because it serves as the lookup key for updates.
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
                                if (IsDownNewAddr)
                                {
                                    TBOrderWebPageInfo pageInfo;
                                    // The lock is held during the download and the 100 ms pause,
                                    // so the order worker waits instead of fetching the same page
                                    // a second time.
                                    lock (dictNewAddr)
                                    {
                                        if (dictNewAddr.ContainsKey(itemInfo.OrderNo))
                                        {
                                            pageInfo = dictNewAddr[itemInfo.OrderNo];
                                        }
                                        else
                                        {
                                            //download order detail page.
                                            pageInfo = TBOrderReptile.DownTradeDetailInfo(itemInfo.OrderNo);
                                            dictNewAddr.Add(itemInfo.OrderNo, pageInfo);
                                            Thread.Sleep(100);
                                        }
                                    }
                                    // A page with one item row supplies its values directly. With
                                    // several rows, the item is matched by name and description,
                                    // with single quotes doubled for DataTable.Select syntax, so
                                    // O'Neil becomes O''Neil. With no match, or no rows, the
                                    // fields stay unset.
                                    if (pageInfo.OrderItems.Rows.Count == 1)
                                    {
                                        itemInfo.GoodsDiscount = pageInfo.OrderItems.Rows[0]["GoodsDiscount"].ToString();
                                        itemInfo.GoodsPicUrl = pageInfo.OrderItems.Rows[0]["GoodsPicUrl"].ToString();
                                    }
                                    else if (pageInfo.OrderItems.Rows.Count > 1)
                                    {
                                        DataRow[] rows = pageInfo.OrderItems.Select(
                                            string.Format("[ItemName] = '{0}' AND [Description] = '{1}'",
                                            itemInfo.ItemName.Replace("'", "''"),
                                            itemInfo.Description.Replace("'", "''")));
                                        if (rows.Length > 0)
                                        {
                                            itemInfo.GoodsDiscount = rows[0]["GoodsDiscount"].ToString();
                                            itemInfo.GoodsPicUrl = rows[0]["GoodsPicUrl"].ToString();
                                        }
                                    }

                                    // Each picture download is followed by a 100 ms pause before
                                    // the next row.
                                    if (IsDownGoodsPic && !string.IsNullOrEmpty(itemInfo.GoodsPicUrl))
                                    {
                                        GoodsPicService.DownLoadPic(itemInfo.GoodsPicUrl);
                                        Thread.Sleep(100);
                                    }
                                }

                                // Upsert: a new key is inserted, while an existing key reuses the
                                // stored OrderItemId so that Update overwrites that row.
                                OrderItemInfo info = dalOrderDetail.GetBy(itemInfo.OrderNo,
                                        itemInfo.OriginalTitle, itemInfo.Description);
                                if (info == null)
                                {
                                    dalOrderDetail.Insert(itemInfo);
                                }
                                else
                                {
                                    itemInfo.OrderItemId = info.OrderItemId;
                                    dalOrderDetail.Update(itemInfo);
                                }
                            }

                            if (stepAction == null)
                            {
                                // Built once and reused for every row. It runs on the UI thread
                                // and increments the captured index before formatting, so the
                                // third row shows "3 / 10" for a ten-row file, then advances the
                                // bar one step.
                                stepAction = delegate
                                {
                                    if (this.IsDownload)
                                    {
                                        lblProDetail.Text = string.Format("正在分析宝贝 {0} / {1}。", ++index, count);
                                    }
                                    else
                                    {
                                        lblProDetail.Text = string.Format("正在导入宝贝 {0} / {1}。", ++index, count);
                                    }
                                    proBarDetail.PerformStep();
                                };
                            }
                            this.Invoke(stepAction);
                            detailCount++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error dialog is shown on the UI thread. The return after Invoke skips
                // ImportFinish, and the finally block still clears detailImporting.
                ThreadStart threadAction = delegate
                {
                        if (this.IsDownload)
                        {
                            UIHelper.ShowMessage(string.Format("分析宝贝过程中出错，请在“帮助”-->“说说淘打”或“论坛反馈”中向我们反映此问题，我们会尽快解决。\r\n{0}，",
                                    ex.ToString()), "分析出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            UIHelper.ShowMessage(string.Format("导入宝贝过程中出错，请在“帮助”-->“说说淘打”或“论坛反馈”中向我们反映此问题，我们会尽快解决。\r\n{0}，",
                                    ex.ToString()), "导入出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    return;
                };
                this.Invoke(threadAction);
                return;
            }
            finally
            {
                detailImporting = false;
            }

            // Reached only after a normal run or a header mismatch. By then detailImporting is
            // already false, so ImportFinish can tell whether the order worker is still busy.
            ImportFinish();
        }

        //导订单
        private void ImportOrders(object objOrderFile)
        {
            string file = objOrderFile.ToString();
            if (file.Length == 0) { return; }
            orderImporting = true;
            try
            {
                using (StreamReader reader = new StreamReader(file, enc))
                {
                    string line = reader.ReadLine();
                    // A header with fewer than 27 pieces skips all rows and falls through to
                    // ImportFinish with orderCount 0.
                    if (line.StartsWith("\"订单编号\"") && line.Split(separator).Length >= 27)
                    {
                        ThreadStart threadAction = null;
                        ThreadStart stepAction = null;
                        List<string> lineList = new List<string>();
                        int id_index = 0;
                        int account_id_index = 1;
                        int pay_account_index = 2;

                        int goods_money_index = 3;//商品金额
                        int postage_index = 4;//邮费
                        int pay_score_index = 5;//买家支付积分
                        int total_money_index = 6;//总金额
                        int gain_score_index = 7;//返点积分
                        int actual_pay_money_index = 8;//实收金额
                        int actual_pay_score_index = 9;//实得积分

                        int status_index = 10;//订单状态
                        int remark_index = 11;//买家留言
                        int buyer_name_index = 12;//收货人姓名
                        int address_index = 13;//收货地址
                        int shipping_type_index = 14;//配送方式
                        int tel_index = 15;//收货人电话
                        int mobile_index = 16;//收货人手机
                        int create_time_index = 17;//订单创建时间
                        int pay_time_index = 18;//订单付款时间
                        int goods_title_index = 19;//订单商品
                        int goods_category_index = 20;
                        int billno_index = 21;//物流单号
                        int corp_index = 22;//物流公司
                        int order_remark_index = 23;//备注
                        int goods_amount = 24;//商品数量
                        int shop_id_index = 25;//店铺编号
                        int shop_name_index = 26;//店铺名称
                        // Only read when a row has more than 27 fields, so older reports without
                        // this column still import.
                        int invoice_title_index = 27;//发票抬头

                        int filteredCount = 0;
                        while ((line = reader.ReadLine()) != null)
                        {
                            // This report signals a failed export with a different marker from the
                            // item report, and checks for it only on the first data row.
                            if (filteredCount == 0 && line.IndexOf("导出数据失败") > -1)//表示导出数据有问题，没有数据，表头有一部分被截掉了
                            {
                                UIHelper.ShowMessage(line, "订单报表有问题", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            filteredCount++;
                            lineList.Add(line);
                        }
                        reader.Close();

                        int count = lineList.Count;
                        int index = 0;
                        if (threadAction == null)
                        {
                            threadAction = delegate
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
                        this.Invoke(threadAction);

                        // Strips one leading apostrophe from a field after its outer quotes are
                        // removed. For example "'123" ends up as 123.
                        Regex regPrefix=new Regex("^'",RegexOptions.None);
                        // Captures digits in parentheses within the address. For example "A B C
                        // Road (100000)" gives BuyerZip "100000", and the parenthesised part is
                        // then removed.
                        Regex regTown = new Regex(@"\((\d+)\)", RegexOptions.None);
                        foreach (string content in lineList)
                        {
                            TBOrderInfo info = new TBOrderInfo();
                            info.Visible = true;

                            string[] items = SplitCsvLine(content);
                            for (int i = 0; i < items.Length; i++)
                            {
                                string field = items[i];
                                field = regA.Replace(field, "");
                                field = regPrefix.Replace(field, "");
                                field = field.Replace("\"\"", "\"");
                                items[i] = field;
                            }
                            info.OrderNo = items[id_index];
                            info.AccountId = items[account_id_index];
                            info.PayAccount = items[pay_account_index];
                            info.GoodsMoney = items[goods_money_index].Length == 0 ? 0 : Convert.ToDouble(items[goods_money_index]);
                            info.Postage = items[postage_index].Length == 0 ? 0 : Convert.ToDouble(items[postage_index]);
                            info.Score = items[pay_score_index].Length == 0 ? 0 : Convert.ToInt32(items[pay_score_index]);
                            info.TotalMoney = items[total_money_index].Length == 0 ? 0 : Convert.ToDouble(items[total_money_index]);
                            // The score is parsed as a double and then converted. Convert.ToInt32
                            // rounds half to even, so "2.5" becomes 2 and "3.5" becomes 4.
                            info.GainScore = items[gain_score_index].Length == 0 ? 0 : Convert.ToInt32(Convert.ToDouble(items[gain_score_index]));
                            info.ActualPayMoney = items[actual_pay_money_index].Length == 0 ? 0 : Convert.ToDouble(items[actual_pay_money_index]);
                            info.ActualPayScore = items[actual_pay_score_index].Length == 0 ? 0 : Convert.ToInt32(items[actual_pay_score_index]);
                            info.OrderStatus = items[status_index];
                            info.BuyerRemark = TextHelper.FixLen(items[remark_index], 255, true);
                            info.BuyerName = items[buyer_name_index];
                            info.ShippingType = items[shipping_type_index];
                            info.BuyerTel = items[tel_index];
                            info.BuyerMobile = items[mobile_index];
                            // Empty creation or payment times are stored as DateTime.MaxValue
                            // rather than left at the default value.
                            info.CreateTime = items[create_time_index].Length == 0 ? DateTime.MaxValue : Convert.ToDateTime(items[create_time_index]);
                            info.PayTime = items[pay_time_index].Length == 0 ? DateTime.MaxValue : Convert.ToDateTime(items[pay_time_index]);
                            info.GoodsTitle = TextHelper.FixLen(items[goods_title_index], 255, true);
                            info.GoodsCategoryId = items[goods_category_index].Length == 0 ? 0 : Convert.ToInt32(items[goods_category_index]);
                            info.LogiBillNo = items[billno_index];
                            info.LogiCorp = items[corp_index];
                            info.OrderRemark = TextHelper.FixLen(items[order_remark_index], 255, true);
                            info.GoodsAmount = items[goods_amount].Length == 0 ? 0 : Convert.ToInt32(items[goods_amount]);
                            info.ShopId = items[shop_id_index].Length == 0 ? 0 : Convert.ToInt32(items[shop_id_index]);
                            info.ShopName = items[shop_name_index];
                            if (items.Length > 27)//如果10.28之前下载的，该项不存在
                            {
                                info.InvoiceTitle = items[invoice_title_index];
                            }

                            string buyerAddress = items[address_index];
                            Match match = regTown.Match(buyerAddress);
                            if (match.Success)
                            {
                                if(match.Groups[1].Success)
                                {
                                    info.BuyerZip=match.Groups[1].Value;
                                }
                                buyerAddress = regTown.Replace(buyerAddress, "");
                            }
                            // With more than three space-separated parts, the first three become
                            // state, city and district, and the rest are joined without spaces.
                            // For example "A B C D E" gives address "DE". With three parts or
                            // fewer, the whole string is kept and state, city and district are not
                            // set.
                            string[] town = buyerAddress.Split(' ');
                            if (town.Length > 3)
                            {
                                info.BuyerState = town[0];
                                info.BuyerCity = town[1];
                                info.BuyerDistrict = town[2];
                                buyerAddress = "";
                                for (int i = 3; i < town.Length; i++)
                                {
                                    buyerAddress += town[i];
                                }
                            }
                            info.BuyerAddress = buyerAddress;

                            // Filter words are removed only from GoodsTitle; the per-item names
                            // are filtered in ImportDetail.
                            if (filter_word_array.Length > 0)
                            {
                                foreach (string filter_word in filter_word_array)
                                {
                                    if (filter_word.Length > 0)
                                    {
                                        info.GoodsTitle = info.GoodsTitle.Replace(filter_word, "");
                                    }
                                }
                            }

                            if (this.filter_order_taker)
                            {
                                // Example: with prefix "[" and suffix "]" and remark "ab[Tom]x",
                                // start is 2+1=3 and end is 6, giving "Tom". With no prefix match,
                                // start is -1 and OrderTaker becomes "". An empty suffix uses the
                                // end of the remark. If both are empty, OrderTaker is left unset.
                                if (this.order_taker_prefix.Length > 0 || this.order_taker_suffix.Length > 0)
                                {
                                    int start_pos = 0;
                                    int end_pos = info.OrderRemark.Length;
                                    if (this.order_taker_prefix.Length > 0)
                                    {
                                        start_pos = info.OrderRemark.IndexOf(this.order_taker_prefix);
                                        if (start_pos > -1)
                                        {
                                            start_pos += this.order_taker_prefix.Length;
                                        }
                                    }
                                    if (this.order_taker_suffix.Length > 0)
                                    {
                                        // LastIndexOf finds the final suffix occurrence, so extra
                                        // suffix characters inside the taker name are kept in the
                                        // result.
                                        end_pos = info.OrderRemark.LastIndexOf(this.order_taker_suffix);
                                    }
                                    if (start_pos > -1 && end_pos > -1 && start_pos < end_pos)
                                    {
                                        info.OrderTaker = info.OrderRemark.Substring(start_pos, end_pos - start_pos);
                                        if (!string.IsNullOrEmpty(info.OrderTaker))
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

                            if (info.OrderStatus != "交易关闭")
                            {
                                int txt_flag = 0;
                                // Each flag request is followed by a 200 ms pause. A result of 0
                                // means no flag was found or the lookup failed.
                                if (IsDownFlag)
                                {
                                    txt_flag = DownOrderFlag(info.OrderNo);
                                    Thread.Sleep(200);
                                }

                                if (IsDownNewAddr)
                                {
                                    TBOrderWebPageInfo pageInfo;
                                    // This is the same cache the item worker uses, so whichever
                                    // worker reaches an order first downloads its page and the
                                    // other reuses it.
                                    lock (dictNewAddr)
                                    {
                                        if (dictNewAddr.ContainsKey(info.OrderNo))
                                        {
                                            pageInfo = dictNewAddr[info.OrderNo];
                                        }
                                        else
                                        {
                                            //download order detail page.
                                            pageInfo = TBOrderReptile.DownTradeDetailInfo(info.OrderNo);
                                            dictNewAddr.Add(info.OrderNo, pageInfo);
                                            Thread.Sleep(100);
                                        }
                                    }

                                    // Only non-empty parts of the sliced new address replace the
                                    // values from the CSV. IsNewAddress is set whenever slicing
                                    // returns an object, even if every part is empty.
                                    if (!string.IsNullOrEmpty(pageInfo.NewAddress))
                                    {
                                        TShippingInfo shipInfo = TBOrderReptile.SliceNewAddress(pageInfo.NewAddress);
                                        if (shipInfo != null)
                                        {
                                            if (!string.IsNullOrEmpty(shipInfo.receiver_name))
                                            {
                                                info.BuyerName = shipInfo.receiver_name;
                                            }
                                            if (!string.IsNullOrEmpty(shipInfo.receiver_mobile))
                                            {
                                                info.BuyerMobile = shipInfo.receiver_mobile;
                                            }
                                            if (!string.IsNullOrEmpty(shipInfo.receiver_phone))
                                            {
                                                info.BuyerTel = shipInfo.receiver_phone;
                                            }
                                            if (!string.IsNullOrEmpty(shipInfo.receiver_zip))
                                            {
                                                info.BuyerZip = shipInfo.receiver_zip;
                                            }
                                            if (!string.IsNullOrEmpty(shipInfo.receiver_state))
                                            {
                                                info.BuyerState = shipInfo.receiver_state;
                                            }
                                            if (!string.IsNullOrEmpty(shipInfo.receiver_city))
                                            {
                                                info.BuyerCity = shipInfo.receiver_city;
                                            }
                                            if (!string.IsNullOrEmpty(shipInfo.receiver_district))
                                            {
                                                info.BuyerDistrict = shipInfo.receiver_district;
                                            }
                                            if (!string.IsNullOrEmpty(shipInfo.receiver_address))
                                            {
                                                info.BuyerAddress = shipInfo.receiver_address;
                                            }
                                            info.IsNewAddress = true;
                                        }
                                    }

                                    // For an order that is already stored, these two values are
                                    // replaced below by the stored ones, so the page values take
                                    // effect only on insert.
                                    info.OrderDiscount = pageInfo.OrderDiscount;
                                    info.PromotionRule = pageInfo.PromotionRule;
                                }

                                TBOrderInfo oldInfo = dalOrderList.GetByOrderNo(info.OrderNo);
                                if (oldInfo == null)
                                {
                                    // A new order that already succeeded is marked as printed and
                                    // shipped outside this program. Its bill number is taken from
                                    // the logistics field only when splitting on ':' gives exactly
                                    // two parts; for example "Corp:123" gives "123".
                                    if (info.OrderStatus == "交易成功")
                                    {
                                        info.DlyBillStatus = (int)BillStatus.SelfPrint;
                                        info.ShipBillStatus = (int)BillStatus.SelfPrint;
                                        info.ShipStatus = (int)ShipStatus.SELF_SHIP;
                                        info.DlyCorp = info.LogiCorp;
                                        if (info.LogiBillNo.Length > 0)
                                        {
                                            string[] corpbill = info.LogiBillNo.Split(':');
                                            if (corpbill.Length == 2)
                                            {
                                                info.DlyBillNo = corpbill[1];
                                            }
                                        }
                                    }
                                    else
                                    {
                                        info.DlyBillStatus = (int)BillStatus.Unprint;
                                        info.ShipBillStatus = (int)BillStatus.Unprint;
                                        info.ShipStatus = (int)ShipStatus.UNSHIP;
                                    }
                                    info.TBFlag = txt_flag;
                                    dalOrderList.Insert(info);
                                }
                                else
                                {
                                    // An update keeps the locally managed print, shipping, refund
                                    // and discount state. It also keeps the stored flag unless a
                                    // non-zero flag was just downloaded.
                                    info.TBFlag = (txt_flag == 0 ? oldInfo.TBFlag : txt_flag);
                                    info.DlyBillStatus = oldInfo.DlyBillStatus;
                                    info.ShipBillStatus = oldInfo.ShipBillStatus;
                                    info.ShipStatus = oldInfo.ShipStatus;
                                    info.DlyCorp = oldInfo.DlyCorp;
                                    info.DlyBillNo = oldInfo.DlyBillNo;
                                    info.OrderDiscount = oldInfo.OrderDiscount;
                                    info.PromotionRule = oldInfo.PromotionRule;
                                    info.RefundStatus = oldInfo.RefundStatus;
                                    dalOrderList.Update(info);
                                }

                                // Here index still counts only the earlier rows, because the step
                                // delegate runs after this point. Equality with closeCount
                                // therefore means every earlier row was closed, so OrderStatus is
                                // inferred from the first order that is not closed, and only once.
                                if (this.closeCount == index && string.IsNullOrEmpty(OrderStatus))
                                {
                                    //判断order_happen_action
                                    #region 判断order_happen_action
                                    if (info.OrderStatus.IndexOf("已付款") > -1)
                                    {
                                        OrderStatus = "PAID";
                                    }
                                    else if (info.OrderStatus.IndexOf("等待买家付款") > -1)
                                    {
                                        OrderStatus = "NOT_PAID";
                                    }
                                    else if (info.OrderStatus.Equals("卖家已发货，等待买家确认"))
                                    {
                                        OrderStatus = "SEND";
                                    }
                                    else if (info.OrderStatus.IndexOf("交易成功") > -1)
                                    {
                                        OrderStatus = "SUCCESS";
                                    }
                                    else if (info.OrderStatus.IndexOf("等待买家确认货到付款") >=0
                                        || info.OrderStatus.IndexOf("买家已确认，等待卖家发货") >= 0
                                        || info.OrderStatus.IndexOf("等待买家确认收货并付款") >= 0
                                        || info.OrderStatus.IndexOf("买家已签收，回款至卖家") >= 0)
                                    {
                                        OrderStatus = "COD";
                                    }
                                    else
                                    {
                                        OrderStatus = IsDownload ? "ALL_PAID" : "PAID";
                                    }
                                    #endregion
                                }
                            }
                            else
                            {
                                // A closed order is counted and removed from the local table
                                // instead of being upserted.
                                this.closeCount++;
                                dalOrderList.Delete(info.OrderNo);
                            }

                            if (stepAction == null)
                            {
                                // Same one-time step delegate as in ImportDetail: it increments
                                // index on the UI thread, updates the label and advances
                                // proBarOrder.
                                stepAction = delegate
                                {
                                    if (this.IsDownload)
                                    {
                                        lblProOrder.Text = string.Format("正在分析订单 {0} / {1}。", ++index, count);
                                    }
                                    else
                                    {
                                        lblProOrder.Text = string.Format("正在导入订单 {0} / {1}。", ++index, count);
                                    }
                                    proBarOrder.PerformStep();
                                };
                            }
                            this.Invoke(stepAction);
                            orderCount++;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // As in ImportDetail, an exception stops the remaining rows, shows the error
                // through Invoke and skips ImportFinish, while the finally block still clears
                // orderImporting.
                ThreadStart threadAction = delegate
                {
                        if (this.IsDownload)
                        {
                            UIHelper.ShowMessage(string.Format("分析订单过程中出错，请在“帮助”-->“说说淘打”或“论坛反馈”中向我们反映此问题，我们会尽快解决。\r\n{0}，",
                                    ex.ToString()), "分析出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            UIHelper.ShowMessage(string.Format("导入订单过程中出错，请在“帮助”-->“说说淘打”或“论坛反馈”中向我们反映此问题，我们会尽快解决。\r\n{0}，",
                                    ex.ToString()), "导入出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    return;
                };
                this.Invoke(threadAction);
                return;
            }
            finally
            {
                orderImporting = false;
            }

            ImportFinish();
        }

        /// <summary>
        /// to indicating the importing process.
        /// </summary>
        public bool IsImporting 
        {
            get { return this.orderImporting || this.detailImporting; }
        }

        /// <summary>
        /// Cancels any close attempt while a worker runs; the dialog is closed by ImportFinish
        /// setting DialogResult.
        /// </summary>
        private void FrmImportTBCSVExec_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (IsImporting)
            {
                if (IsDownload)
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
        /// Called by each worker after a normal run. Example: if orders finish first,
        /// detailImporting is still true and nothing happens; when items finish, both flags are
        /// false, the exchange returns 0, and the summary is shown once.
        /// </summary>
        private void ImportFinish()
        {
            ThreadStart threadAction = null;
            //完成
            if (!IsImporting && Interlocked.Exchange(ref finishReported, 1) == 0)
            {
                if (IsDownload)
                {
                    //删除文件
                    try
                    {
                        // In download mode both report files are deleted. Any failure, including
                        // an empty file name, is swallowed so the summary is still shown.
                        System.IO.File.Delete(OrderFile);
                        System.IO.File.Delete(DetailFile);
                    }
                    catch { }
                }
                if (threadAction == null)
                {
                    // Built and run on the UI thread through Invoke, which blocks until the
                    // message box is dismissed.
                    threadAction = delegate()
                    {
                        string msg = "";
                        if (IsDownload)
                        {
                            // ALL_PAID is set by ImportOrders only in download mode, so only then
                            // does the message announce the follow-up analysis of paid orders.
                            if (OrderStatus == "ALL_PAID")
                            {
                                if (closeCount > 0)
                                {
                                    msg = string.Format("共下载订单 {0} 条，宝贝 {1} 条，其中交易关闭订单 {2} 条。\r\n接下来分析都已付款的订单...", orderCount, detailCount, closeCount);
                                }
                                else
                                {
                                    msg = string.Format("共下载订单 {0} 条，宝贝 {1} 条。\r\n接下来分析都已付款的订单...", orderCount, detailCount);
                                }
                            }
                            else
                            {
                                if (closeCount > 0)
                                {
                                    msg = string.Format("共下载订单 {0} 条，宝贝 {1} 条，其中交易关闭订单 {2} 条。", orderCount, detailCount, closeCount);
                                }
                                else
                                {
                                    msg = string.Format("共下载订单 {0} 条，宝贝 {1} 条。", orderCount, detailCount);
                                }
                            }
                            UIHelper.ShowMessage(msg, "下载完成");

                            // Statistics count one more download and add only the orders that were
                            // not closed; for example, 10 rows with 2 closed adds 8.
                            TdShopTempLogInfo info = TdStatService.GetShopTempLog(UserService.CurrentShop.ShopType,
                                UserService.CurrentShop.ShopIdent);
                            info.DownloadOrderTimes += 1;
                            info.DownloadOrderCount += orderCount - closeCount;
                            TdStatService.SetShopTempLog(info);
                        }
                        else
                        {
                            if (closeCount > 0)
                            {
                                msg = string.Format("共导入订单 {0} 条，宝贝 {1} 条，其中交易关闭订单 {2} 条。", orderCount, detailCount, closeCount);
                            }
                            else
                            {
                                msg = string.Format("共导入订单 {0} 条，宝贝 {1} 条。", orderCount, detailCount);
                            }
                            UIHelper.ShowMessage(msg, "导入完成");
                        }
                    };
                }
                this.Invoke(threadAction);
                // Setting DialogResult closes the form when it is shown as a dialog; by now
                // IsImporting is false, so FormClosing lets it through.
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Splits one CSV line on commas outside quotes, toggling a quote state at every '"', and
        /// keeps the quotes in the fields. For example a,"b,c",d gives a, "b,c" and d. A doubled
        /// quote toggles twice, so it stays inside the field. An empty line gives one empty field,
        /// and a trailing comma adds an empty last field.
        /// </summary>
        private string[] SplitCsvLine(string line)
        {
            List<string> fields = new List<string>();
            bool inQuotes = false;
            int start = 0;
            for (int i = 0; i < line.Length; i++)
            {
                if (line[i] == '"')
                {
                    inQuotes = !inQuotes;
                }
                else if (line[i] == ',' && !inQuotes)
                {
                    fields.Add(line.Substring(start, i - start));
                    start = i + 1;
                }
            }
            fields.Add(line.Substring(start));
            return fields.ToArray();
        }

        /// <summary>
        /// Loads the order's seller-memo page through the current shop's HTTP client and reads the
        /// radio inputs named flag. It returns 100 + value - 1 for the first one whose markup
        /// contains "checked", so value "3" gives 102. It returns 0 when no input is checked, none
        /// is found, or any step throws, in which case the error is logged.
        /// </summary>
        private int DownOrderFlag(string orderNo)
        {
            try
            {
                string getFlagUrl = string.Format("http://trade.taobao.com/trade/memo/update_sell_memo.htm?biz_order_id={0}", orderNo);
                string htmlSrc = UserService.CurrentShop.http.Get(getFlagUrl, true, TBShopReptile.TB_ENC);
                htmlDoc.LoadHtml(htmlSrc);

                HtmlNodeCollection liList = htmlDoc.DocumentNode.SelectNodes("//input[@type='radio' and @name='flag']");
                if(liList==null || liList.Count==0)
                {
                    return 0;
                }

                int txt_flag = 0;
                foreach (HtmlNode li in liList)
                {
                    // OuterHtml starts with the tag name, so a match at position 0 cannot happen
                    // and > 0 is enough to detect the attribute.
                    if (li.OuterHtml.IndexOf("checked", StringComparison.OrdinalIgnoreCase) > 0)
                    {
                        txt_flag = 100 + Convert.ToInt32(li.Attributes["value"].Value) - 1;
                        break;
                    }
                }

                return txt_flag;
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("订单 {0} 读取旗标失败。{1}", orderNo, ex.ToString()));
                return 0;
            }
        }

        
    }
}
