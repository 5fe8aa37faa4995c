/*
 * Imports a group-buy order CSV export into the trade and order tables while a small progress
 * window stays responsive. Loading the form starts a worker thread that calls Import, which checks
 * the header, then runs ImportOrders and finally ImportFinish. ImportOrders turns each data row
 * into a TradeInfo and a one-line OrderInfo, and the caller-set Price, Discount and ProductName
 * fill the money and title for every row. Each UI change goes through Invoke to the form's thread.
 * The orderImporting flag, set only while ImportOrders runs, stops the window from being closed
 * mid-import.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using Garroren.BLL;
using Garroren.Model;
using LorbeTix.Helper;
using System.Net;


namespace LorbeTix.PaiPai
{
    public class FrmImportLaShouCSVFlash : BaseForm
    {
        /// <summary>
        /// Both the header check and the full read decode the file with this GB2312 code page.
        /// </summary>
        Encoding enc = Encoding.GetEncoding("gb2312");
        /// <summary>
        /// Used only to count header columns; the data rows are split with a quote-aware regular
        /// expression.
        /// </summary>
        char[] separator = new char[] { ',' };
        /// <summary>
        /// Strips one double quote at the start and one at the end of a field, so a field exported
        /// as "abc" becomes abc.
        /// </summary>
        System.Text.RegularExpressions.Regex regA = new System.Text.RegularExpressions.Regex("^\"|\"$", System.Text.RegularExpressions.RegexOptions.None);
        /// <summary>
        /// Maps each trade number to its TradeId for the life of the form, so the order row can be
        /// linked to a trade that was just inserted or already existed. Adding the same trade
        /// number twice throws, which ends the import through the catch in ImportOrders.
        /// </summary>
        Dictionary<string, int> dictOrderNoId = new Dictionary<string, int>();
        private IContainer components;
        private DevExpress.XtraEditors.ProgressBarControl proBarOrder;
        private Panel pnlProBar;
        private DevExpress.XtraEditors.LabelControl lblProOrder;

        private string _orderFile;
        private string _orderStatus;
        private bool _isDownload;

        private bool _isDownFlag;
        private bool _isDownGoodsPic;
        private bool _isDownNewAddr;

        string[] PrevFlag = new string[] { "", "" };

        /// <summary>
        /// The path is kept as given; nothing is read until the form loads and its worker thread
        /// calls Import.
        /// </summary>
        public FrmImportLaShouCSVFlash(string orderFile)
        {
            InitializeComponent();
            _orderFile = orderFile;
        }

        public string OrderFile
        {
            get { return _orderFile; }
            set { _orderFile = value; }
        }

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

        public bool IsDownload
        {
            get { return _isDownload; }
            set { _isDownload = value; }
        }

        /// <summary>
        /// Price minus Discount is the unit price for every row, both in the trade's money fields
        /// and in the order line's DealPrice.
        /// </summary>
        public double Price { get; set; }

        public double Discount { get; set; }

        public string ProductName { get; set; }

        /// <summary>
        /// Runs on the worker thread. It only reads the first line to check the shape of the file,
        /// and a read error ends the import before any row is saved.
        /// </summary>
        public void Import()
        {
            try
            {
                // An empty path skips the check, and ImportOrders then returns at once, so only
                // the finish step runs.
                if (_orderFile.Length > 0)
                {
                    using (StreamReader sr = new StreamReader(_orderFile, enc))
                    {
                        string line1 = sr.ReadLine();
                        sr.Close();

                        // A real export has a header of 12 or 15 plain comma-separated columns.
                        // Any other count shows a message and returns before ImportFinish, so the
                        // dialog stays open.
                        if (line1.Split(separator).Length != 12 && line1.Split(separator).Length != 15)
                        {
                            UIHelper.ShowMessage("请选择正确的订单报表CSV文件", "提示");
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                UIHelper.ShowMessage(string.Format("{0}\r\n 请尝试重新下载.csv文件。", ex.Message), "错误", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }
            ImportOrders(_orderFile);
            ImportFinish();
        }

        /// <summary>
        /// Totals shown in the final summary. orderCount is raised on the worker thread and
        /// detailCount inside the UI-thread delegate, once per saved row.
        /// </summary>
        int orderCount, detailCount, closeCount;

        /// <summary>
        /// Takes an object so it can also serve as a thread start argument. Every row is saved as
        /// soon as it is parsed, so rows saved before an error stay in the database.
        /// </summary>
        private void ImportOrders(object objOrderFile)
        {
            string orderFile = objOrderFile.ToString();
            if (orderFile.Length == 0)
                return;
            orderImporting = true;
            try
            {
                List<string> lineList = new List<string>();
                Trade bllTrade = new Trade();
                Order bllOrder = new Order();

                ThreadStart progressAction = null;
                using (StreamReader reader = new StreamReader(orderFile, enc))
                {
                    string line;
                    line = reader.ReadLine();
                    // An empty file returns here, and the finally block still clears
                    // orderImporting.
                    if (line == null)
                        return;
                    if (line.Split(separator).Length == 12 || line.Split(separator).Length == 15) //采购单报表 
                    {
                        ThreadStart processAction2 = null;

                        // Fixed column positions for the 12- and 15-column layouts. The quantity
                        // and goods-description fields both read column 4.
                        int buyerListId = 0;
                        int buyerEmailId = 1;
                        int tradeNoId = 3;
                        int goodsAmountId = 4;
                        int goodsInfoId = 4;
                        int buyTimeId = 5;
                        int buyerNameId = 6;
                        int receiverAddressId = 7;
                        int receiverPhoneId = 8;
                        int receiverZipId = 9; //邮编
                        int receiverRemarkId = 10;  

                        int lineCount = 0;
                        while ((line = reader.ReadLine()) != null)
                        {
                            // Only the first data line is checked for the export-failure text.
                            // When it is found, the message is shown and nothing is imported.
                            if (lineCount == 0 && line.IndexOf("导出数据失败") > -1)
                            {
                                UIHelper.ShowMessage(line, "订单.csv报表有问题", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            lineCount++;
                            lineList.Add(line);
                        }
                        reader.Close();

                        int count = lineList.Count;
                        int index = 0;
                        // Runs on the UI thread through Invoke. It shows the panel and sizes the
                        // bar to the row count, so each row's PerformStep moves it by one.
                        if (progressAction == null)
                            progressAction = new ThreadStart(delegate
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
                            });
                        Invoke((Delegate)progressAction);

                        Regex regNew = new Regex(@"^'", RegexOptions.None);
                        Regex regRefund = new Regex(@"\((\d+)\)", RegexOptions.None);
                        foreach (string tmpLine in lineList)
                        {
                            TradeInfo model = new TradeInfo();
                            // Splits only on commas that are followed by an even number of quotes,
                            // which are the commas outside quoted fields. For "a,b",'123 this
                            // gives "a,b" and '123, and the loop below cleans them to a,b and 123,
                            // with doubled quotes turned back into single quotes.
                            string[] lineArr = Regex.Split(tmpLine, @",(?=(?:[^""]*""[^""]*"")*[^""]*$)");
                            for (int i = 0; i < lineArr.Length; i++)
                            {
                                string v = lineArr[i];
                                v = regA.Replace(v, "");
                                v = regNew.Replace(v, "");
                                v = v.Replace("\"\"", "\"");
                                lineArr[i] = v;
                            }
                            //trade_no +订单编号
                            model.TradeNo = lineArr[tradeNoId].Replace("`", "").Replace("\t`", "");

                            //buyer_name + 买家昵称
                            model.BuyerName = lineArr[buyerNameId].Replace("收货人：", "");
                            //buyer_ident + 买家标识
                            model.BuyerIdent = lineArr[buyerListId];
                            //buyer_email + 买家email
                            model.BuyerEmail = lineArr[buyerEmailId];
                            //goods_money 实际支付金额
                            model.GoodsMoney = (Price - Discount) * (lineArr[goodsAmountId].Length == 0 ? 0 : Convert.ToDouble(lineArr[goodsAmountId]));
                            //total_post_fee
                            model.TotalPostFee = 0;
                            //pay_fee_point
                            model.PayFeePoint = 0;
                            //pay_fee_total
                            model.PayFeeTotal = model.GoodsMoney;
                            //seller_recv_refund 实际收入
                            model.SellerRecvRefund = model.GoodsMoney;
                            //state_desc 订单状态
                            model.StateDesc = "买家已付款";
                            //state
                            model.State = string.Empty;
                            //buyer_remark
                            model.BuyerRemark = TextHelper.FixLen(lineArr[receiverRemarkId], 255,true);
                            //LaShou 收货人为前面加上“收货人：”不需要，后面再替换
                            model.ReceiverName = lineArr[buyerNameId].Replace("收货人：", "");
                            //去掉“地址：”前缀
                            model.ReceiverAddress = lineArr[receiverAddressId].Replace("地址：", "");
                            
                            //TransportType
                            model.TransportType = "快递";
                            //receiver_phone
                            model.ReceiverPhone = lineArr[receiverPhoneId].Replace("联系电话：", "");
                            //receiver_zip
                            model.ReceiverZip = lineArr[receiverZipId].Replace("邮编：", "").Replace("邮编","");
                            //receiver_mobile
                            model.ReceiverMobile = model.ReceiverPhone;
                            //购买时间:2017-03-24 18:40,先去掉前缀再转换成时间型
                            string buyTime = lineArr[buyTimeId].Replace("购买时间:", "").Replace("购买时间：", "").Replace("购买时间", "");
                            // An empty time falls back to the current time. Any other text is
                            // parsed with the current culture, and text that cannot be parsed
                            // throws.
                            model.CreateTime = buyTime.Length == 0 ? DateTime.Now :  Convert.ToDateTime(buyTime);
                            //pay_time
                            model.PayTime = model.CreateTime;
                            //goods_title
                            model.GoodsTitle = ProductName;

                            //seller_remark
                            model.SellerRemark = TextHelper.FixLen(lineArr[receiverRemarkId], 255, true);
                            //memo1
                            model.Memo1 = lineArr[receiverRemarkId];
                            //order_goods_desc
                            model.OrderGoodsDesc = lineArr[goodsInfoId];
                            //goods_amount
                            model.GoodsAmount = lineArr[goodsAmountId].Length == 0 ? 0 : Convert.ToInt32(lineArr[goodsAmountId]);
                            //cod_fee
                            model.CodFee = 0;
                            //source
                            model.Source = (short)TradeSource.ImportByCSV;

                            // Together with TradeNo this is the key used below to find an existing
                            // trade.
                            model.ShopType = "LaShou";
                            model.ShopIdent = "";
                            //visible
                            model.Visible = true;
                            //invoice_title| consign_time | dlybill_no | dlycorp
                            model.InvoiceTitle = string.Empty;
                            model.ConsignTime = DateTime.Now;
                            model.DlyBillNo = string.Empty;
                            model.DlyCorp = string.Empty;

                            //地址切分
                            string strReceiverAddress = lineArr[receiverAddressId].Replace("地址：", "");
                            string[] arrReceiverAddress = strReceiverAddress.Split(' ');
                            // Space-separated parts are read as province, city, district, then
                            // street. "P C D Street 1" gives P, C, D and "Street1", because the
                            // remaining parts are joined without spaces. With three or fewer parts
                            // the full text is kept and the region fields stay unset.
                            if (arrReceiverAddress.Length > 3)
                            {
                                model.ReceiverState = arrReceiverAddress[0];
                                model.ReceiverCity = arrReceiverAddress[1];
                                model.ReceiverDistrict = arrReceiverAddress[2];
                                strReceiverAddress = "";
                                for (int i = 3; i < arrReceiverAddress.Length; i++)
                                {
                                    strReceiverAddress += arrReceiverAddress[i];
                                }
                            }
                            model.ReceiverAddress = strReceiverAddress;

                            // An upsert keyed on shop type and trade number, so importing the same
                            // file again updates those trades rather than adding copies.
                            TradeInfo tmodel = bllTrade.GetByTradeNo(model.ShopType, model.TradeNo);
                            if (tmodel == null)
                            {
                                int newID = bllTrade.Add(model);
                                dictOrderNoId.Add(model.TradeNo, newID);
                            }
                            else
                            {
                                bllTrade.Update(model);
                                dictOrderNoId.Add(model.TradeNo, tmodel.TradeId);
                            }
                            // Each CSV row becomes exactly one order line that shares the trade
                            // number, uses ProductName as its item name and takes its count from
                            // the row's quantity.
                            OrderInfo order = new OrderInfo();
                            order.OrderNo = model.TradeNo;
                            order.OriginalName = model.GoodsTitle;
                            order.ItemName = model.GoodsTitle;
                            order.DealPrice = Price - Discount;
                            order.DealCount = model.GoodsAmount;
                            order.ItemCode = string.Empty;
                            order.StockAttr = string.Empty;
                            order.ItemMeal = string.Empty;
                            order.Status = model.StateDesc;
                            order.SellCode = string.Empty;
                            order.TradeId = dictOrderNoId[model.TradeNo];
                            // The order line is looked up by the TradeId found above together with
                            // the order number. An existing line is updated in place.
                            OrderInfo omodel = bllOrder.GetBy(order.TradeId, order.OrderNo);
                            if (omodel == null)
                            {
                                bllOrder.Add(order);
                            }
                            else
                            {
                                bllOrder.Update(order);
                            }

                            orderCount++;
                            // Built once and reused for each row. It runs on the UI thread, where
                            // it raises index and detailCount and moves the bar one step. The
                            // label text depends on whether the file was downloaded or picked by
                            // the user.
                            if (processAction2 == null)
                                processAction2 = new ThreadStart(delegate
                                {
                                    if (IsDownload)
                                        lblProOrder.Text = string.Format("正在分析订单 {0} / {1}，子订单{2}。", ++index, count, ++detailCount);
                                    else
                                        lblProOrder.Text = string.Format("正在导入订单 {0} / {1}，子订单{2}。", ++index, count, ++detailCount);
                                    proBarOrder.PerformStep();
                                });
                            Invoke((Delegate)processAction2);
                        }

                    }

                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a bad number, a bad date or a row with too few columns,
                // ends the loop. The full exception is shown on the UI thread, and ImportFinish
                // still runs after it.
                ThreadStart tsError = new ThreadStart(() =>
                {
                    if (IsDownload)
                        UIHelper.ShowMessage(string.Format("分析订单过程中出错，请在“帮助”-->“说说淘打”或“论坛反馈”中向我们反映此问题，我们会尽快解决。\r\n{0}，", ex.ToString()), "分析出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        UIHelper.ShowMessage(string.Format("导入订单过程中出错，请在“帮助”-->“说说淘打”或“论坛反馈”中向我们反映此问题，我们会尽快解决。\r\n{0}，", ex.ToString()), "导入出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
                });
                Invoke((Delegate)tsError);

            }
            finally
            {
                // Always cleared, so FormClosing no longer blocks the window after a success, an
                // error or an early return.
                orderImporting = false;
            }
        }

      

        /// <summary>
        /// Called on the worker thread after ImportOrders, whether or not that method ended in an
        /// error.
        /// </summary>
        private void ImportFinish()
        {
            // A downloaded file is treated as temporary and deleted. A failed delete is ignored so
            // that the summary still appears.
            if (IsDownload)
            {
                try
                {
                    System.IO.File.Delete(OrderFile);
                }
                catch
                {
                }

            }
            ThreadStart processAction = new ThreadStart(delegate
            {
                string msg = "";
                // closeCount is included only when it is above zero, and only then does the
                // message mention closed trades.
                if (closeCount > 0)
                {
                    msg = string.Format("共导入订单 {0} 条，子订单 {1} 条，其中交易关闭订单 {2} 条。", orderCount, detailCount, closeCount);
                }
                else
                {
                    msg = string.Format("共导入订单 {0} 条，子订单 {1} 条。", orderCount, detailCount);
                }

                UIHelper.ShowMessage(msg, "导入完成");
                // Setting DialogResult closes the form when it is shown as a dialog and reports OK
                // to the caller.
                DialogResult = DialogResult.OK;
            });
            Invoke((Delegate)processAction);
        }



        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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
            this.pnlProBar.Location = new System.Drawing.Point(3, 12);
            this.pnlProBar.Name = "pnlProBar";
            this.pnlProBar.Size = new System.Drawing.Size(432, 66);
            this.pnlProBar.TabIndex = 12;
            this.pnlProBar.Visible = false;
            // 
            // lblProOrder
            // 
            this.lblProOrder.Location = new System.Drawing.Point(8, 9);
            this.lblProOrder.Name = "lblProOrder";
            this.lblProOrder.Size = new System.Drawing.Size(84, 14);
            this.lblProOrder.TabIndex = 10;
            this.lblProOrder.Text = "正在导入订单...";
            this.lblProOrder.Visible = false;
            // 
            // proBarOrder
            // 
            this.proBarOrder.Location = new System.Drawing.Point(8, 30);
            this.proBarOrder.Name = "proBarOrder";
            this.proBarOrder.Size = new System.Drawing.Size(416, 18);
            this.proBarOrder.TabIndex = 8;
            this.proBarOrder.Visible = false;
            // 
            // FrmImportLaShouCSVFlash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(437, 85);
            this.Controls.Add(this.pnlProBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmImportLaShouCSVFlash";
            this.Text = "导入拉手CSV";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmImportLaShouCSVFlash_FormClosing);
            this.Load += new System.EventHandler(this.FrmImprotMZCSVFlash_Load);
            this.pnlProBar.ResumeLayout(false);
            this.pnlProBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.proBarOrder.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Starts the import on a new foreground thread, so the window can paint and take the
        /// Invoke calls while rows are processed.
        /// </summary>
        void FrmImprotMZCSVFlash_Load(object sender, EventArgs e)
        {
            ThreadStart threadDelegate = new ThreadStart(delegate
            {
                Import();

            });
            Thread newThread = new Thread(threadDelegate); // 声明线程  

            newThread.Start(); // 线程开始  
        }

        bool orderImporting, detailImporting;

        /// <summary>
        /// Closing is refused while ImportOrders is running, so the form cannot be disposed while
        /// the worker thread still Invokes on it.
        /// </summary>
        private void FrmImportLaShouCSVFlash_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (orderImporting)
            {
                e.Cancel = true;
            }
        }
    }
}
