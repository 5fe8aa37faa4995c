/*
 * Imports a CSV order file as trades and orders on a worker thread started from Load. Import first
 * checks that the file can be opened by reading one line. ImportOrders then buffers the data lines
 * and, for each one, cleans and realigns the fields and adds or updates one trade and one order
 * through the Trade and Order business objects. ImportFinish reports the counts and closes the
 * form. All control updates go through Invoke, because the work runs off the UI thread. The
 * orderImporting flag blocks closing while ImportOrders runs. Price and Discount should be set
 * before the form loads, because they price every line.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors; 
using LorbeTix.Helper;
using Garroren.BLL;
using Garroren.Model;

namespace LorbeTix.PaiPai
{
    public class FrmImprotMZCSVFlash : BaseForm
    {
        private System.ComponentModel.IContainer components = null;
        private LabelControl lblProOrder;
        private DevExpress.XtraEditors.ProgressBarControl proBarOrder;
        private System.Windows.Forms.Panel pnlProBar;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlProBar = new System.Windows.Forms.Panel();
            this.lblProOrder = new DevExpress.XtraEditors.LabelControl();
            this.proBarOrder = new DevExpress.XtraEditors.ProgressBarControl();
            this.pnlProBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.proBarOrder.Properties)).BeginInit();
            this.SuspendLayout();
            //
            // pnlProBar
            //
            this.pnlProBar.Controls.Add(this.lblProOrder);
            this.pnlProBar.Controls.Add(this.proBarOrder);
            this.pnlProBar.Location = new System.Drawing.Point(8, 5);
            this.pnlProBar.Name = "pnlProBar";
            this.pnlProBar.Size = new System.Drawing.Size(432, 67);
            this.pnlProBar.TabIndex = 10;
            this.pnlProBar.Visible = false;
            //
            // lblProOrder
            //
            this.lblProOrder.Location = new System.Drawing.Point(8, 14);
            this.lblProOrder.Name = "lblProOrder";
            this.lblProOrder.Size = new System.Drawing.Size(84, 14);
            this.lblProOrder.TabIndex = 10;
            this.lblProOrder.Text = "正在导入订单...";
            this.lblProOrder.Visible = false;
            //
            // proBarOrder
            //
            this.proBarOrder.Location = new System.Drawing.Point(8, 35);
            this.proBarOrder.Name = "proBarOrder";
           
            this.proBarOrder.Size = new System.Drawing.Size(416, 18);
            this.proBarOrder.TabIndex = 8;
            this.proBarOrder.Visible = false;
            //
            // FrmImprotMZCSVFlash
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(447, 86);
            this.Controls.Add(this.pnlProBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmImprotMZCSVFlash";
            this.Text = "导入满座CSV文件";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmImprotMZCSVFlash_FormClosing);
            this.Load += new System.EventHandler(this.FrmImprotMZCSVFlash_Load);
            this.pnlProBar.ResumeLayout(false);
            this.pnlProBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.proBarOrder.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Load starts the import as soon as the form appears, so the caller has to set Price,
        /// Discount and IsDownload before showing it.
        /// </summary>
        public FrmImprotMZCSVFlash(string orderfile)
        {
            InitializeComponent();
            _orderFile = orderfile;
        }

        #region 变量

        /// <summary>
        /// The check in Import and the parse in ImportOrders both read the file with this GB2312
        /// encoding.
        /// </summary>
        Encoding enc = Encoding.GetEncoding("gb2312");
        /// <summary>
        /// Lines are split on every comma, with no regard for quotes, so a comma inside a field
        /// produces extra fields; ImportOrders shifts the columns back when the amount column fails
        /// to parse.
        /// </summary>
        char[] separator = new char[] { ',' };
        /// <summary>
        /// Removes at most one double quote at the start and one at the end of a field.
        /// </summary>
        Regex regA = new Regex("^\"|\"$");
        /// <summary>
        /// Maps each trade number to its database trade id, so the order row can be linked to its
        /// trade. Add throws if the same trade number appears twice in one run; the catch in
        /// ImportOrders then reports the error and ends the import.
        /// </summary>
        Dictionary<string, int> dictOrderNoId = new Dictionary<string, int>();
        /// <summary>
        /// Holds the trade id and the trade number of the most recently processed line.
        /// </summary>
        string[] PrevFlag = new string[2] { "", "" };

        #endregion 变量


        #region 属性

        private string _orderFile = "";
        public string OrderFile
        {
            get { return _orderFile; }
            set { _orderFile = value; }
        }

        private string _orderStatus = "";
        private bool _isDownload = false;

        private bool _isDownFlag = false;
        public bool IsDownFlag
        {
            get { return _isDownFlag; }
            set { _isDownFlag = value; }
        }

        private bool _isDownGoodsPic = false;
        public bool IsDownGoodsPic
        {
            get { return _isDownGoodsPic; }
            set { _isDownGoodsPic = value; }
        }

        private bool _isDownNewAddr = false;
        public bool IsDownNewAddr
        {
            get { return _isDownNewAddr; }
            set { _isDownNewAddr = value; }
        }

        /// <summary>
        /// When true, progress and error messages use the analysing wording, and ImportFinish
        /// deletes the file afterwards.
        /// </summary>
        public bool IsDownload
        {
            get { return _isDownload; }
            set { _isDownload = value; }
        }

        /// <summary>
        /// The unit price of every line is Price minus Discount. For example, Price 50, Discount 10
        /// and amount 3 give GoodsMoney 120 and DealPrice 40.
        /// </summary>
        public double Price { get; set; }
        public double Discount { get; set; }

        #endregion 属性


        #region 方法

        /// <summary>
        /// 导入CSV文件
        /// </summary>
        public void Import()
        {
            // Opens the file and reads one line only to prove it is readable. On failure the error
            // is shown and the method returns, so neither the import nor ImportFinish runs and the
            // form stays open.
            try
            {
                // An empty path skips this check; ImportOrders then returns at once, and
                // ImportFinish still reports zero orders.
                if (_orderFile.Length > 0)
                {
                    using (StreamReader txtReader = new StreamReader(_orderFile, enc))
                    {
                        txtReader.ReadLine();
                        txtReader.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                UIHelper.ShowMessage(string.Format("{0}\r\n 请尝试重新下载.csv文件。", ex.Message), "错误",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // ImportFinish runs even after ImportOrders stops early or fails, because ImportOrders
            // catches its own exceptions.
            ImportOrders(_orderFile);
            ImportFinish();
        }

        // 导入订单
        private void ImportOrders(object objOrderFile)
        {
            string path = objOrderFile.ToString();
            if (path.Length == 0) return;
            // This is set before the try block, so the finally block clears it on every exit,
            // including the early returns.
            orderImporting = true;
            try
            {
                List<string> lineList = new List<string>();
                Trade bllTrade = new Trade();
                Order bllOrder = new Order();
                using (StreamReader sr = new StreamReader(path, enc))
                {
                    // The first column of the first line is taken as the goods title for every
                    // trade in the file.
                    string tempLine = sr.ReadLine();
                    if (tempLine == null) return;
                    string goodsTitle = tempLine.Split(separator)[0];
                    tempLine = sr.ReadLine();
                    // The second line must be a header starting with the activity ID label and
                    // having at least 9 columns; otherwise nothing is imported and no message is
                    // shown. The indices below are fixed column positions; because ixDlycode is
                    // 10, each data line is read up to its 11th field.
                    if (tempLine.StartsWith("活动ID") && tempLine.Split(separator).Length >= 9)
                    {
                        int ixCause = 0;
                        int ixReceiver = 1;
                        int ixPhone = 2;
                        int ixAddress = 3;
                        int ixZip = 4;
                        int ixAddr = 5;
                        int ixRemark = 6;
                        int ixAmount = 7;
                        int ixCreate = 8;
                        int ixId = 9;
                        int ixDlycode = 10;
                        int lineCount = 0;
                        // All data lines are buffered first so that their count can become the
                        // progress bar maximum. If the failure marker text appears on the first
                        // data line, that line is shown and the import stops.
                        while ((tempLine = sr.ReadLine()) != null)
                        {
                            if (lineCount == 0 && tempLine.IndexOf("导出数据失败") > -1)
                            {
                                UIHelper.ShowMessage(tempLine, "订单.csv报表有问题", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            lineCount++;
                            lineList.Add(tempLine);
                        }

                        sr.Close();

                        int count = lineList.Count;
                        int index = 0;

                        // Invoke runs the setup on the UI thread and waits until it has finished.
                        this.Invoke(new ThreadStart(delegate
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
                        }));

                        // Strips one leading apostrophe from a field.
                        Regex reg = new Regex("^'");
                        Regex regSize = new Regex(@"\((\d+)\)");
                        foreach (string line in lineList)
                        {
                            TradeInfo tradeInfo = new TradeInfo();
                            string[] fieldValues = line.Split(separator);
                            // Cleans each field in turn: outer quotes, then a leading apostrophe,
                            // then doubled quotes become single ones. For example, "a ""b"""
                            // becomes a "b".
                            for (int i = 0; i < fieldValues.Length; i++)
                            {
                                string value = fieldValues[i];
                                value = regA.Replace(value, "");
                                value = reg.Replace(value, "");
                                value = value.Replace("\"\"", "\"");
                                fieldValues[i] = value;
                            }

                            double amount = 0;
                            // While the amount column does not parse as a number, each pass puts
                            // its text in front of the remark and then shifts fields 6 onward one
                            // place left, the last field keeping its value. With fields 6="x",
                            // 7="y", 8="2", one pass leaves 6="y" and 7="2", and the parse
                            // succeeds.
                            while (!double.TryParse(fieldValues[ixAmount].Trim(), out amount))
                            {
                                fieldValues[ixRemark] = fieldValues[ixAmount] + fieldValues[ixRemark];
                                for (int j = ixAmount - 1; j < fieldValues.Length - 1; j++)
                                {
                                    fieldValues[j] = fieldValues[j + 1];
                                }
                            }

                            tradeInfo.GoodsMoney = (Price - Discount) * amount;
                            // The address column is split on the full-width comma; its first part
                            // becomes the buyer name.
                            string[] address = fieldValues[ixAddr].Split('，');

                            tradeInfo.TradeNo = fieldValues[ixId];
                            tradeInfo.BuyerName = address[0];
                            tradeInfo.BuyerIdent = fieldValues[ixCause];
                            tradeInfo.BuyerEmail = string.Empty;
                            tradeInfo.TotalPostFee = 0;
                            tradeInfo.PayFeePoint = 0;
                            tradeInfo.PayFeeTotal = tradeInfo.GoodsMoney;
                            tradeInfo.SellerRecvRefund = tradeInfo.GoodsMoney;
                            tradeInfo.StateDesc = "买家已付款";
                            tradeInfo.State = string.Empty;
                            tradeInfo.BuyerRemark = TextHelper.FixLen(fieldValues[ixRemark], 255, true);
                            tradeInfo.ReceiverName = fieldValues[ixReceiver];
                            tradeInfo.ReceiverAddress = fieldValues[ixAddress];
                            tradeInfo.TransportType = "快递";
                            tradeInfo.ReceiverPhone = fieldValues[ixPhone];
                            tradeInfo.ReceiverMobile = fieldValues[ixPhone];
                            tradeInfo.ReceiverZip = fieldValues[ixZip];
                            // Convert.ToDateTime throws on an unparseable date, and the outer
                            // catch then ends the whole import.
                            tradeInfo.CreateTime = Convert.ToDateTime(fieldValues[ixCreate].Trim());
                            tradeInfo.PayTime = DateTime.Now;
                            tradeInfo.GoodsTitle = TextHelper.FixLen(goodsTitle, 255, true);
                            tradeInfo.DlyBillNo = string.Empty;
                            tradeInfo.DlyCorp = string.Empty;
                            tradeInfo.TradeRemark = TextHelper.FixLen(fieldValues[ixRemark], 255, true);
                            tradeInfo.GoodsAmount = fieldValues[ixAmount].Length == 0 ? 0 : Convert.ToInt32(fieldValues[ixAmount]);
                            tradeInfo.CodFee = 0;
                            tradeInfo.Source = (short)TradeSource.ImportByCSV;
                            tradeInfo.ShopType = "ManZuo";
                            tradeInfo.ShopIdent = "";
                            tradeInfo.Visible = true;
                            tradeInfo.InvoiceTitle = string.Empty;
                            // This overrides the length-limited title assigned above with the full
                            // goods title.
                            tradeInfo.GoodsTitle = goodsTitle;
                            tradeInfo.DlyBillNo = fieldValues[ixDlycode].Length == 0 ? string.Empty : fieldValues[ixDlycode].Trim();
                            tradeInfo.GoodsAttr = fieldValues[ixRemark].Length == 0 ? string.Empty : fieldValues[ixRemark].ToString();


                            // With more than six address parts, parts 2 to 4 fill state, city and
                            // district, and ReceiverAddress keeps the address column. Otherwise
                            // ReceiverAddress is replaced by the rejoined parts.
                            if (address.Length > 6)
                            {
                                tradeInfo.ReceiverState = address[2];
                                tradeInfo.ReceiverCity = address[3];
                                tradeInfo.ReceiverDistrict = address[4];
                            }
                            else
                            {
                                tradeInfo.ReceiverAddress = string.Join("，", address);
                            }



                            // Trades are matched by shop type and trade number: a new trade is
                            // added, an existing one is updated, and either way its id is
                            // recorded.
                            TradeInfo existTrade = bllTrade.GetByTradeNo(tradeInfo.ShopType, tradeInfo.TradeNo);
                            if (existTrade == null)
                            {
                                int tradeId = bllTrade.Add(tradeInfo);
                                dictOrderNoId.Add(tradeInfo.TradeNo, tradeId);
                            }
                            else
                            {
                                bllTrade.Update(tradeInfo);
                                dictOrderNoId.Add(tradeInfo.TradeNo, existTrade.TradeId);
                            }

                            // Each line yields exactly one order; its order number equals the
                            // trade number, and it is linked through the id recorded above.
                            OrderInfo orderInfo = new OrderInfo();
                            orderInfo.OrderNo = tradeInfo.TradeNo;
                            orderInfo.OriginalName = tradeInfo.GoodsTitle;
                            orderInfo.ItemName = tradeInfo.GoodsTitle;
                            orderInfo.DealPrice = Price - Discount;
                            orderInfo.DealCount = tradeInfo.GoodsAmount;
                            orderInfo.ItemCode = string.Empty;
                            orderInfo.StockAttr = string.Empty;
                            orderInfo.ItemMeal = string.Empty;
                            orderInfo.Status = tradeInfo.StateDesc;
                            orderInfo.SellCode = string.Empty;
                            orderInfo.TradeId = dictOrderNoId[tradeInfo.TradeNo];
                            orderInfo.StockCode = string.Empty;

                            // An order is matched by trade id and order number, then added or
                            // updated.
                            OrderInfo existOrder = bllOrder.GetBy(orderInfo.TradeId, orderInfo.OrderNo);
                            if (existOrder == null)
                            {
                                bllOrder.Add(orderInfo);
                            }
                            else
                            {
                                bllOrder.Update(orderInfo);
                            }

                            PrevFlag[0] = tradeInfo.TradeId.ToString();
                            PrevFlag[1] = tradeInfo.TradeNo;

                            // orderCount is counted on the worker thread, while detailCount and
                            // index are incremented inside the UI delegate below, so each line
                            // adds one to each.
                            orderCount++;

                            // Because Invoke is synchronous, index and detailCount are updated
                            // before the next line is processed.
                            this.Invoke(new ThreadStart(delegate
                            {
                                if (IsDownload)
                                {
                                    lblProOrder.Text = string.Format("正在分析订单 {0} / {1}，子订单{2}。", ++index, count, ++detailCount);
                                }
                                else
                                {
                                    lblProOrder.Text = string.Format("正在导入订单 {0} / {1}，子订单{2}。", ++index, count, ++detailCount);
                                }

                                proBarOrder.PerformStep();
                            }));
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // The full exception text is shown on the UI thread, with wording chosen by
                // IsDownload. After the return, Import still calls ImportFinish, which reports the
                // lines saved before the error.
                this.Invoke(new ThreadStart(delegate
                {
                    if (IsDownload)
                    {
                        UIHelper.ShowMessage(
                            string.Format("分析订单过程中出错，请在“帮助”-->“说说淘打”或“论坛反馈”中向我们反映此问题，我们会尽快解决。\r\n{0}，", ex.ToString()),
                            "分析出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        UIHelper.ShowMessage(
                            string.Format("导入订单过程中出错，请在“帮助”-->“说说淘打”或“论坛反馈”中向我们反映此问题，我们会尽快解决。\r\n{0}，", ex.ToString()),
                            "导入出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }));

                return;
            }
            finally
            {
                orderImporting = false;
            }
        }

        /// <summary>
        /// 导入完成
        /// </summary>
        private void ImportFinish()
        {
            // A downloaded file is deleted after the import; any error while deleting is ignored.
            if (IsDownload)
            {
                //如果是下载的CSV文件就删除
                try
                {
                    System.IO.File.Delete(OrderFile);
                }
                catch { }
            }


            ThreadStart processDone = new ThreadStart(delegate
            {
                string msg = "";
                // The closed-trade count appears in the message only when it is above zero.
                if (this.closeCount > 0)
                {
                    msg = string.Format("共导入订单 {0} 条，子订单 {1} 条，其中交易关闭订单 {2} 条。", orderCount, detailCount, closeCount);
                }
                else
                {
                    msg = string.Format("共导入订单 {0} 条，子订单 {1} 条。", orderCount, detailCount);
                }
                UIHelper.ShowMessage(msg, "导入完成");
                // Setting DialogResult closes the form. orderImporting is already false by then,
                // so FormClosing lets the close proceed.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            });

            this.Invoke(processDone);
        }

        #endregion 方法



        /// <summary>
        /// While true, FormClosing cancels every attempt to close the form.
        /// </summary>
        private bool orderImporting = false;
        private bool detailImporting = false;
        private int orderCount = 0;
        private int detailCount = 0;
        private int closeCount = 0;

        /// <summary>
        /// Import runs on a separate thread so the UI thread stays free to process the Invoke calls
        /// that update progress.
        /// </summary>
        private void FrmImprotMZCSVFlash_Load(object sender, EventArgs e)
        {
            ThreadStart threadMethod = new ThreadStart(() =>
            {
                this.Import();
            });
            var thread = new Thread(threadMethod);
            thread.Start();
        }

        private void FrmImprotMZCSVFlash_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.orderImporting)
            {
                // This refuses any close request, including one from the window's close button,
                // until ImportOrders finishes.
                e.Cancel = true;
            }
        }
    }
}
