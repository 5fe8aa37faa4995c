/*
 * Imports an order CSV with an 11-field header, read as GB2312, into the trade and order tables
 * through the Garroren.BLL layer, and shows progress in a small dialog. Loading the form starts a
 * separate thread that runs Import. Import checks the header line, then ImportOrders parses each
 * data line into one TradeInfo and one OrderInfo and inserts or updates both, and finally
 * ImportFinish reports the counts and closes the dialog with OK. Every control access from that
 * thread goes through Invoke, and the orderImporting flag blocks closing the form while parsing
 * runs. Price, Discount and ProductName are not in the file and must be set before the form loads,
 * because every row uses them for its money and title.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Garroren.BLL;
using LorbeTix.Helper;


using System.Text.RegularExpressions;
using Garroren.Model;

namespace LorbeTix.PaiPai
{
    public class FrmImport24JCSVFlash :BaseForm
    {
        private string _orderFile;
        private string _orderStatus;
        private bool _isDownload;
        private bool _isDownFlag;
        private bool _isDownGoodsPic;
        private bool _isDownNewAddr;
        bool orderImporting = false;
        bool detailImporting = false;
        /// <summary>
        /// Both reads of the file, the header check in Import and the full parse in ImportOrders,
        /// decode with this encoding.
        /// </summary>
        System.Text.Encoding enc = System.Text.Encoding.GetEncoding("gb2312");
        char[] separator = new char[] { ',' };
        /// <summary>
        /// Strips one double quote at the very start and one at the very end of a field, so a
        /// quoted field "a,b" becomes a,b while inner quotes stay.
        /// </summary>
        Regex regA = new Regex("^\"|\"$");
        /// <summary>
        /// Maps each trade number to its database TradeId for the lifetime of the form.
        /// Dictionary.Add throws on an existing key, so a trade number met a second time raises an
        /// exception that ImportOrders' catch reports, and the remaining lines are not imported.
        /// </summary>
        Dictionary<string, int> dictOrderNoId = new Dictionary<string, int>();
        string[] PrevFlag = new string[] { string.Empty, string.Empty };
        /// <summary>
        /// orderCount is raised on the worker thread, detailCount inside the progress callback on
        /// the UI thread, and closeCount is only read by ImportFinish.
        /// </summary>
        int orderCount = 0;
        int detailCount = 0;
        int closeCount = 0;
        /// <summary>
        /// Filled in the constructor with the region rows of Type=3, and GetCity matches address
        /// text against their names.
        /// </summary>
        System.Collections.Generic.List<RegionInfo> citylist = new System.Collections.Generic.List<RegionInfo>();

        /// <summary>
        /// GetProvince checks these municipality names first, then the autonomous regions, then the
        /// provinces.
        /// </summary>
        readonly string[] strZXSCity="北京,天津,上海,重庆".Split(new char[]{','});
        readonly string[] strZZQCity = "内蒙古自治区,宁夏回族自治区,新疆维吾尔自治区,西藏自治区,广西壮族自治区".Split(new char[] { ',' });
        readonly string[] strProvince = ("河南省,河北省,山西省,山东省,湖南省,湖北省,四川省,青海省,吉林省,辽宁省,黑龙江省,广东省," +
        "浙江省,福建省,甘肃省,江西省,陕西省,海南省,江苏省,安徽省,云南省,贵州省,台湾省,香港省,澳门省,台湾省,台湾,香港,澳门").Split(new char[]{','});

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlProBar;
        private DevExpress.XtraEditors.LabelControl lblProOrder;
        private DevExpress.XtraEditors.ProgressBarControl proBarOrder;
       

        /// <summary>
        /// The city list is loaded from the database here, before the form is shown and before the
        /// import thread starts.
        /// </summary>
        public FrmImport24JCSVFlash(string orderFile)
        {

            InitializeComponent();
            _orderFile = orderFile;
            InitCiytlist();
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
        /// Each row's unit price is Price minus Discount, and ProductName becomes the goods title
        /// of every row.
        /// </summary>
        public double Price { get; set; }
        public double Discount { get; set; }
        public string ProductName { get; set; }
        /// <summary>
        /// Runs on the worker thread. The first line must start with "订单编号" and split into exactly
        /// 11 comma fields, or a message is shown and nothing is imported. An empty path skips the
        /// check, ImportOrders then returns at once, and ImportFinish still reports zero counts.
        /// </summary>
        public void Import()
        {

            try
            {


                //判断客户选员的列表文件是否正确
                if (_orderFile.Length > 0)
                {
                    using (StreamReader sr = new StreamReader(_orderFile, enc))
                    {
                        string strLine = sr.ReadLine();
                        // Only the header is read here, and the file is closed before ImportOrders
                        // opens it again.
                        sr.Close();
                        if (!strLine.StartsWith("订单编号") || strLine.Split(separator).Length != 11)
                        {
                            UIHelper.ShowMessage("请选择正确的订单报表CSV文件", "提示");
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A read error, such as a missing file, shows this message and skips both
                // ImportOrders and ImportFinish, so the dialog stays open. Because orderImporting
                // is still false, the user can close it.
                UIHelper.ShowMessage(string.Format("{0}\r\n 请尝试重新下载.csv文件。", ex.Message), "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // ImportFinish runs even when ImportOrders returned early or caught an exception, so
            // the completion message shows whatever counts were reached.
            ImportOrders(_orderFile);
            ImportFinish();
        }

        void InitCiytlist()
        {
            var region = new Garroren.BLL.Region();
            citylist = region.GetModelList(" Type=3");
        }
        /// <summary>
        /// Returns the first listed name found anywhere in the text, in the order municipalities,
        /// autonomous regions, provinces. For "北京市朝阳区", the first loop returns "北京". When nothing
        /// matches, the result is empty.
        /// </summary>
        string GetProvince(string strInput)
        {
            //直辖市
            for (int i = 0; i < strZXSCity.Length; i++)
            {
                if (strInput.Contains(strZXSCity[i])) { return strZXSCity[i]; }
            }
            //自治区
            for (int i = 0; i < strZZQCity.Length; i++)
            {
                if (strInput.Contains(strZZQCity[i])) { return strZZQCity[i]; }
            }
            //省份
            for (int i = 0; i < strProvince.Length; i++)
            {
                if (strInput.Contains(strProvince[i])) { return strProvince[i]; }
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the name of the first Type=3 region whose name occurs in the text, so the order
        /// of citylist settles ties, and returns empty when none matches.
        /// </summary>
        string GetCity(string strinput)
        {
            foreach (var c in citylist)
            {
                if (strinput.Contains(c.Name)) { return c.Name; }
            }
            return string.Empty;
        }
      

        private void ImportOrders(object objOrderFile)
        {
            // The path arrives as object and is turned back into a string.
            string strOrderFile = objOrderFile.ToString();

            if (strOrderFile.Length == 0)
            {
                return;
            }


            // Set before the try, so the finally clears it on every exit, including the early
            // returns below.
            orderImporting = true;
            try
            {

                Garroren.BLL.Trade bllTrade = new Garroren.BLL.Trade();
                var bllOrder = new Garroren.BLL.Order();
                ThreadStart action = null;
                List<string> lineList = new List<string>();
                using (StreamReader reder = new StreamReader(strOrderFile, enc))
                {

                    string firstLine = reder.ReadLine();
                    if (firstLine == null)
                    {
                        return;
                    }
                    // The header is checked again. On a mismatch nothing is imported and no
                    // message is shown.
                    if (firstLine.StartsWith("订单编号") && firstLine.Split(separator).Length == 11)
                    {
                        string line;
                        ThreadStart updateCount = null;
                        // Field positions are fixed. The eleventh field is never read, and a line
                        // with fewer than ten fields throws an index exception, which the catch
                        // below reports.
                        int OderNo = 0;
                        int ReceiverName = 1;
                        int ReceiverPhone = 2;
                        int ReceiverZip = 3;
                        int ReceiverAddress = 4;
                        int GoodsAmount = 5;
                        int PayTime = 6;
                        int TradeRemark = 7;
                        int DlyCorp = 8;
                        int DlyBillNo = 9;
                        int lineCount = 0;
                        while ((line = reder.ReadLine()) != null)
                        {

                            // Only the first data line is checked for the export-failure text.
                            // Every line is buffered before any database write, so stopping here
                            // writes nothing.
                            if (lineCount == 0 && line.IndexOf("导出数据失败") > -1)
                            {
                                UIHelper.ShowMessage(line, "订单.csv报表有问题", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            lineCount++;
                            // Buffering every line first gives the progress bar its Maximum before
                            // the loop starts.
                            lineList.Add(line);
                        }
                        reder.Close();
                        int count = lineList.Count;
                        int index = 0;
                        if (action == null)
                        {
                            action = new ThreadStart(() =>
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
                        }
                        // Invoke runs the setup on the UI thread and blocks the worker until it
                        // has finished.
                        Invoke(action);
                        // Removes a single leading apostrophe from each field.
                        Regex regCity = new Regex("^'", RegexOptions.None);
                        Regex r = new Regex(@"\((\d+)\)", RegexOptions.None);
                        foreach (var str in lineList)
                        {
                            var model = new Garroren.Model.TradeInfo();
                            // Splits only at commas followed by an even number of quotes up to the
                            // end of the line, which are the commas outside quoted fields. For
                            // example, 1,"a,b",3 gives 1, "a,b" and 3, and the quotes are then
                            // stripped below.
                            string[] strArr = Regex.Split(str, @",(?=(?:[^""]*""[^""]*"")*[^""]*$)");
                            for (int i = 0; i < strArr.Length; i++)
                            {
                                string strTemp = strArr[i];
                                strTemp = regA.Replace(strTemp, "");
                                strTemp = regCity.Replace(strTemp, "");

                                // A doubled quote inside a field is turned back into one quote.
                                strTemp = strTemp.Replace("\"\"", "\"");
                                strArr[i] = strTemp;


                            }
                            model.TradeNo = strArr[OderNo];
                            model.BuyerName = strArr[ReceiverName];
                            model.BuyerIdent = strArr[ReceiverName];
                            model.BuyerEmail = string.Empty;
                            // With Price 50, Discount 10 and an amount of "3", GoodsMoney is 40 *
                            // 3 = 120. An empty amount gives 0, and non-numeric text throws a
                            // format exception that ends the import.
                            model.GoodsMoney = (Price - Discount) * (strArr[GoodsAmount].Length == 0 ? 0 : Convert.ToDouble(strArr[GoodsAmount]));
                            model.TotalPostFee = 0;
                            model.PayFeePoint = 0;
                            // With postage and fees fixed at zero, the total paid and the refund
                            // both equal the goods money.
                            model.PayFeeTotal = model.GoodsMoney;
                            model.SellerRecvRefund = model.GoodsMoney;
                            model.StateDesc = "买家已付款";
                            model.State = string.Empty;
                            model.BuyerRemark = TextHelper.FixLen(strArr[TradeRemark], 255, true);

                            model.ReceiverName = strArr[ReceiverName];
                            model.ReceiverAddress = strArr[ReceiverAddress];
                            model.TransportType = "快递";
                            model.ReceiverPhone = strArr[ReceiverPhone];
                            model.ReceiverMobile = strArr[ReceiverPhone];
     
                            model.CreateTime = DateTime.Now;

                           
                            // An empty pay time becomes the import time. Otherwise the text is
                            // parsed with the current culture, and text that cannot be parsed
                            // throws.
                            model.PayTime = strArr[PayTime].Length == 0 ? DateTime.Now : Convert.ToDateTime(strArr[PayTime].ToString());
                            model.GoodsTitle = TextHelper.FixLen(ProductName, 255, true);
                            model.DlyBillNo = string.Empty;
                            model.DlyCorp = string.Empty;
                            model.TradeRemark = TextHelper.FixLen(strArr[TradeRemark], 255, true); ;
                            model.GoodsAmount = strArr[GoodsAmount].Length == 0 ? 0 : Convert.ToInt32(strArr[GoodsAmount]);
                            model.CodFee = 0;


                             model.Source = (short)TradeSource.ImportByCSV;
                            // ShopType and TradeNo together are the key used to look up an
                            // existing trade below.
                            model.ShopType = "24Quan";
                            model.ShopIdent = "";
                            model.Visible = true;
                            model.InvoiceTitle = string.Empty;


                              model.ReceiverZip = strArr[ReceiverZip];
                              // These replace the empty carrier and bill values set above with
                              // fields 8 and 9.
                              model.DlyCorp = strArr[DlyCorp];
                              model.DlyCorpCode = string.Empty;
                              model.DlyBillNo = strArr[DlyBillNo];
                              var receiveAddress = strArr[ReceiverAddress].ToString().Split('|');
                              // A value such as 广东省|深圳市|南山区|科技园 splits into four parts for state,
                              // city, district and street, and parts past the fourth are ignored.
                              if (receiveAddress.Length > 3)
                              {
                                  model.ReceiverState = receiveAddress[0];
                                  model.ReceiverCity = receiveAddress[1];
                                  model.ReceiverDistrict = receiveAddress[2];
                                  model.ReceiverAddress = receiveAddress[3];
                              }
                              else
                              {
                                 
                                  // Without the pipe form, the whole text stays as the address,
                                  // the state and city are searched within it, and the district
                                  // stays empty. For "上海市浦东新区…" the state becomes "上海".
                                  model.ReceiverAddress = strArr[ReceiverAddress].ToString();
                                  model.ReceiverState = GetProvince(strArr[ReceiverAddress].ToString());
                                  model.ReceiverCity = GetCity(strArr[ReceiverAddress].ToString());
                                  model.ReceiverDistrict = string.Empty;
                                 model.ReceiverAddress = strArr[ReceiverAddress].ToString();
                              }




                                 // Inserts a new trade, keeping the id that Add returns, or
                                 // updates the existing one and keeps its stored TradeId.
                                 var tradeEntity = bllTrade.GetByTradeNo(model.ShopType, model.TradeNo);
                                   if (tradeEntity == null)
                                    { 
                                        int tradeid = bllTrade.Add(model);
                                        dictOrderNoId.Add(model.TradeNo, tradeid);
                                    }
                                     else
                                    { 
                                        bllTrade.Update(model);
                                        dictOrderNoId.Add(model.TradeNo,tradeEntity.TradeId);
                                    }

                              //写订单
                            
                              var modelOrder = new Garroren.Model.OrderInfo();
                              // The order reuses the trade number as its order number, so each CSV
                              // line yields exactly one trade and one order.
                              modelOrder.OrderNo = model.TradeNo;
                              modelOrder.OriginalName = model.GoodsTitle;
                              modelOrder.ItemName = model.GoodsTitle;
                              modelOrder.DealPrice = this.Price - this.Discount;
                              modelOrder.DealCount =model.GoodsAmount;
                              modelOrder.ItemCode = string.Empty;
                              modelOrder.StockAttr = string.Empty;
                              modelOrder.ItemMeal = string.Empty;
                              modelOrder.Status = model.StateDesc;
                              modelOrder.SellCode = string.Empty;
                              // The id comes from the dictionary entry added just above for this
                              // line.
                              modelOrder.TradeId = dictOrderNoId[model.TradeNo];
                              // Inserts or updates the order, keyed by TradeId and order number.
                              var orderEntity= bllOrder.GetBy(modelOrder.TradeId,modelOrder.OrderNo);
                              if(orderEntity==null)
                              {
                                  bllOrder.Add(modelOrder);
                              }
                              else
                              {
                                    bllOrder.Update( modelOrder);
                              }

                              orderCount++;
                              // The callback is built once and captures index, count and
                              // detailCount. Each Invoke then raises index and detailCount by one
                              // and advances the bar one step.
                              if (updateCount == null)
                              {
                                  updateCount = new ThreadStart(() =>
                                  {
                                      // The text reads "analysing" when the file was downloaded
                                      // and "importing" otherwise.
                                      if (IsDownload)
                                          lblProOrder.Text = string.Format("正在分析订单 {0} / {1}，子订单{2}。", ++index, count, ++detailCount);
                                      else
                                          lblProOrder.Text = string.Format("正在导入订单 {0} / {1}，子订单{2}。", ++index, count, ++detailCount);
                                      proBarOrder.PerformStep();
                                  });
                              }
                              // Invoke is synchronous, so the label and bar are updated before the
                              // next line is parsed.
                              Invoke(updateCount);
                          }

                      }
                    
                  }
                
              

            }
            catch (Exception ex)
            {
                // The full exception text is shown on the UI thread, and its wording depends on
                // IsDownload. The loop stops at the failing line, while earlier lines stay
                // written.
                ThreadStart action1 = new ThreadStart(() =>
               {
                   if (IsDownload)
                   {

                       UIHelper.ShowMessage(string.Format("分析订单过程中出错，请在“帮助”-->“说说淘打”或“论坛反馈”中向我们反映此问题，我们会尽快解决。\r\n{0}，",
                   ex.ToString()), "分析出错", MessageBoxButtons.OK, MessageBoxIcon.Error);

                   }
                   else
                   {
                       UIHelper.ShowMessage(string.Format("导入订单过程中出错，请在“帮助”-->“说说淘打”或“论坛反馈”中向我们反映此问题，我们会尽快解决。\r\n{0}，",
                   ex.ToString()), "导入出错", MessageBoxButtons.OK, MessageBoxIcon.Error);

                   }
               });
                Invoke(action1);
            }
            finally
            {
                // Clearing the flag lets FormClosing allow closing, which includes the close
                // caused by ImportFinish setting DialogResult.
                orderImporting = false;

            }


        }
        /// <summary>
        /// Deletes a downloaded file, then shows the totals on the UI thread and sets DialogResult
        /// to OK. On a form shown with ShowDialog, setting DialogResult closes it.
        /// </summary>
        private void ImportFinish()
        {

            if (IsDownload)
            {
                try
                {
                    // Any failure to delete is ignored, so the summary is shown either way.
                    File.Delete(OrderFile);
                }
                catch { }
            }
            ThreadStart action = new ThreadStart(() =>
            {
                string msg = "";

                if (closeCount > 0)
                {
                    // The closed-trade clause is added only when closeCount is above zero.
                    msg = string.Format("共导入订单 {0} 条，子订单 {1} 条，其中交易关闭订单 {2} 条。", orderCount, detailCount, closeCount);
                }
                else
                {
                    msg = string.Format("共导入订单 {0} 条，子订单 {1} 条。", orderCount, detailCount);
                }

                UIHelper.ShowMessage(msg, "导入完成");
                DialogResult = DialogResult.OK;

            });
            Invoke(action);
        }

        /// <summary>
        /// The import runs on its own thread, so the form can paint and the progress updates sent
        /// through Invoke stay visible.
        /// </summary>
        private void FrmImprotMZCSVFlash_Load(object sender, EventArgs e)
        {
            ThreadStart thr = new ThreadStart(() =>
                {
                    Import();
                });
            System.Threading.Thread importThr = new System.Threading.Thread(thr);
            importThr.Start();
        }

        private void FrmImport24JCSVFlash_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancels every close attempt while ImportOrders is running.
            if (orderImporting)
            {
                e.Cancel = true;
            }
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
        /// The panel, label and bar start hidden until ImportOrders shows them, and the Load and
        /// FormClosing handlers are connected here.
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
            this.pnlProBar.Location = new System.Drawing.Point(4, 5);
            this.pnlProBar.Name = "pnlProBar";
            this.pnlProBar.Size = new System.Drawing.Size(432, 66);
            this.pnlProBar.TabIndex = 11;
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
            // FrmImport24JCSVFlash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(439, 79);
            this.Controls.Add(this.pnlProBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmImport24JCSVFlash";
            this.Text = "导入24券CSV";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmImport24JCSVFlash_FormClosing);
            this.Load += new System.EventHandler(this.FrmImprotMZCSVFlash_Load);
            this.pnlProBar.ResumeLayout(false);
            this.pnlProBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.proBarOrder.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
