/*
 * Imports two GB2312-encoded CSV exports, an order report and an item report, into the trade and
 * item stores through the Trade and Order business classes, while a small DevExpress form shows
 * progress. On load the form starts a worker thread that runs Import, which checks each file's
 * header line and then calls ImportOrders, ImportDetail and ImportFinish in that order.
 * ImportOrders must come first: it fills dictOrderNoId with the trade id of each order number, and
 * ImportDetail uses that map to attach items to their trades. All control updates are marshalled
 * to the UI thread with Invoke, and the importing flags keep the form from closing mid-run.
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

using LorbeTix.Helper;

using Garroren.Model;
using Garroren.BLL;

using DevExpress.XtraEditors;

namespace LorbeTix.PaiPai
{
    /// <summary>
    /// The form ends by setting DialogResult to OK after the summary message, which closes it once
    /// both imports have finished.
    /// </summary>
    public class FrmImportTBCSVFlash : BaseForm
    {
        /// <summary>
        /// Paths of the order report and the item report; an empty string skips that file both in
        /// the header check and in its import.
        /// </summary>
        private string _orderFile;
        private string _detailFile;
        private string _orderStatus;
        /// <summary>
        /// Read through IsDownload: when true, progress and error texts use the analysing wording
        /// and ImportFinish deletes both files.
        /// </summary>
        private bool _isDownload = false;//下载的时候导入后删除文件
        private bool _isDownFlag = false; //是否旗标
        private bool _isDownGoodsPic = false;//是否同步商品图片
        private bool _isDownNewAddr = false;//是否更新为最新地址

        /// <summary>
        /// Set while ImportOrders or ImportDetail runs and cleared in their finally blocks;
        /// FormClosing refuses to close while either is true.
        /// </summary>
        private bool orderImporting;
        private bool detailImporting;
        /// <summary>
        /// Rows processed, summed up in ImportFinish's message; closeCount counts closed-status
        /// item rows that had a linked trade and were deleted.
        /// </summary>
        private int orderCount;
        private int detailCount;
        private int closeCount;

        private IContainer components;
        private Panel pnlProBar;
        private LabelControl lblProDetail;
        private LabelControl lblProOrder;
        private ProgressBarControl proBarDetail;
        private ProgressBarControl proBarOrder;

        /// <summary>
        /// Both reports are read with the GB2312 code page.
        /// </summary>
        private Encoding enc = Encoding.GetEncoding("gb2312");
        /// <summary>
        /// Used only for the quick header column count, which splits on every comma, quoted or not.
        /// </summary>
        private char[] separator = new char[] { ',' };
        /// <summary>
        /// Strips one quote at the start and one at the end of a field.
        /// </summary>
        private Regex regA = new Regex("^\"|\"$", RegexOptions.None);
        /// <summary>
        /// Maps each order number read by ImportOrders to its stored trade id; Dictionary.Add
        /// throws on a repeated number, which ends the order import through its catch.
        /// </summary>
        private Dictionary<string, int> dictOrderNoId = new Dictionary<string, int>();

        public FrmImportTBCSVFlash(string orderFile, string detailFile)
        {
            InitializeComponent();

            _orderFile = orderFile;
            _detailFile = detailFile;
        }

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
        /// 是否下载
        /// </summary>
        public bool IsDownload
        {
            get { return _isDownload; }
            set { _isDownload = value; }
        }

        /// <summary>
        /// Runs on the worker thread started in the Load handler and validates each file's first
        /// line before anything is imported. An empty file gives a null line, so StartsWith throws
        /// and the catch reports it; a failed check or read error returns without calling any
        /// import and without setting DialogResult.
        /// </summary>
        public void Import()
        {
            try
            {
                if (_orderFile.Length > 0)
                {
                    using (StreamReader sr = new StreamReader(_orderFile, enc))
                    {
                        string ln = sr.ReadLine();
                        sr.Close();

                        // The order header must begin with the quoted order-number title and split
                        // into at least 27 comma pieces.
                        if (!ln.StartsWith("\"订单编号\"") || ln.Split(separator).Length < 27)
                        {
                            UIHelper.ShowMessage("请传入正确的订单报表CSV文件", "提示");
                            return;
                        }
                    }
                }

                if (_detailFile.Length > 0)
                {
                    using (StreamReader sr = new StreamReader(_detailFile, enc))
                    {
                        string ln = sr.ReadLine();
                        sr.Close();

                        // The item header must split into exactly 10 pieces; one column more or
                        // fewer rejects the file.
                        if (!ln.StartsWith("\"订单编号\"") || ln.Split(separator).Length != 10)
                        {
                            UIHelper.ShowMessage("请传入正确的宝贝报表CSV文件", "提示");
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                UIHelper.ShowMessage(string.Format("{0}\r\n 请尝试重新下载csv文件。", ex.Message), "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Reached only when both headers passed. The three calls run one after another on this
            // thread; each import catches its own errors, so ImportFinish still runs after a
            // failed import.
            ImportOrders(_orderFile);
            ImportDetail(_detailFile);
            ImportFinish();
        }

        /// <summary>
        /// 导入订单报表
        /// </summary>
        /// <param name="objOrderFile"></param>
        private void ImportOrders(object objOrderFile)
        {
            // Takes the path as object and uses its ToString; an empty path returns before
            // orderImporting is set and imports nothing.
            string strOrderFile = objOrderFile.ToString();
            if (strOrderFile.Length == 0)
            {
                return;
            }

            orderImporting = true;

            try
            {
                List<string> lineList = new List<string>();
                Trade tradeBLL = new Trade();

                using (StreamReader sr = new StreamReader(strOrderFile, enc))
                {
                    string strLine;
                    String[] values;

                    Regex reg_psn = new Regex(@"^'", RegexOptions.None);
                    Regex reg_zip = new Regex(@"\((\d+)\)", RegexOptions.None);

                    // The header is read first; a null here means the file is empty and the method
                    // returns without showing any progress.
                    strLine = sr.ReadLine();
                    if (strLine == null)
                    {
                        return;
                    }
                    else
                    {
                        // Rows are parsed only when the header has at least 32 comma pieces;
                        // otherwise the method ends with no rows read and zero orders counted.
                        if (strLine.StartsWith("\"订单编号\"") && strLine.Split(separator).Length >= 32)
                        {
                            #region 订单报表列索引
                            //订单报表列索引
                            int orderNoIndex = 0;
                            // Fixed column positions in the report; columns 7, 9, 20, 25 to 27 and
                            // 29 are not read.
                            int tbNickNameIndex = 1;
                            int buyerZfbNickNameIndex = 2;
                            int totalPriceIndex = 3;
                            int postFeeIndex = 4;
                            int discountFeeIndex = 5;
                            int payFeeIndex = 6;
                            int sellerGetPayFeeIndex = 8;
                            int orderStsDescIndex = 10;
                            int buyerMessageIndex = 11;
                            int receiverNameIndex = 12;
                            int addressIndex = 13;
                            int postTypeIndex = 14;
                            int receiverPhoneIndex = 15;
                            int receiverMobileIndex = 16;
                            int createTimeIndex = 17;
                            int payTimeIndex = 18;
                            int mergeTitleIndex = 19;
                            int invoiceNoIndex = 21;
                            int dlyCompIndex = 22;
                            int tbRemarkIndex = 23;
                            int totalQtyIndex = 24;
                            int cashFeeIndex = 28;
                            int wenXinTitleIndex = 30; 
                            #endregion

                            // All data rows are buffered before any is saved so the progress
                            // maximum is known in advance.
                            int linecount = 0;
                            
                            while ((strLine = sr.ReadLine()) != null)
                            {
                                linecount++;
                                // Only the first data row is checked for the export-failure text;
                                // such a file is shown to the user and nothing is imported.
                                if (linecount == 1 && strLine.IndexOf("导出数据失败") > -1)
                                {
                                    UIHelper.ShowMessage(strLine, "订单csv报表有问题", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }
                                //从这里开始读取行
                                lineList.Add(strLine);
                            }
                            sr.Close();

                            int count = lineList.Count;
                            int index = 0;

                            //进入线程启动
                            ThreadStart ts = delegate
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
                            // Invoke blocks this worker until the UI thread has shown and reset
                            // the order progress bar.
                            Invoke(ts);

                            foreach (string strInputLine in lineList)
                            {
                                #region 订单开始
                                TradeInfo tradeInfo = new TradeInfo();

                                // Rows are split on commas outside quotes.
                                values = Regex.Split(strInputLine, @",(?=(?:[^""]*""[^""]*"")*[^""]*$)");
                                // Each field is cleaned in three steps: the outer quotes go, then
                                // a leading apostrophe, then doubled quotes become one. The field
                                // "'0123" gives '0123 and then 0123; the field "a ""b""" gives a
                                // ""b"" and then a "b".
                                for (int n = 0; n < values.Length; n++)
                                {
                                    string val = values[n];
                                    val = regA.Replace(val, "");
                                    val = reg_psn.Replace(val, "");
                                    val = val.Replace("\"\"", "\"");

                                    values[n] = val;
                                } 
                                #endregion
                                #region 订单赋值
                                // A row with fewer fields than the highest index read throws
                                // IndexOutOfRangeException, which stops the whole order import in
                                // the catch below.
                                tradeInfo.TradeNo = values[orderNoIndex];//订单编号

                                tradeInfo.BuyerName = values[tbNickNameIndex];
                                // The same nickname column fills both the buyer name and the buyer
                                // identifier.
                                tradeInfo.BuyerIdent = values[tbNickNameIndex];

                                tradeInfo.BuyerEmail = values[buyerZfbNickNameIndex];//补充
                                // Empty numeric cells become 0; any other text that Convert cannot
                                // parse throws and ends the order import.
                                tradeInfo.GoodsMoney = values[totalPriceIndex].Length == 0 ? 0.00 : Convert.ToDouble(values[totalPriceIndex]);
                                tradeInfo.PostFee = values[postFeeIndex].Length == 0 ? 0.00 : Convert.ToDouble(values[postFeeIndex]);
                                tradeInfo.PayFeePoint = values[discountFeeIndex].Length == 0 ? 0 : Convert.ToInt32(values[discountFeeIndex]);
                                tradeInfo.PayFeeTotal = values[payFeeIndex].Length == 0 ? 0.00 : Convert.ToDouble(values[payFeeIndex]);//补充
                                tradeInfo.SellerRecvRefund = values[sellerGetPayFeeIndex].Length == 0 ? 0.00 : Convert.ToDouble(values[sellerGetPayFeeIndex]);//补充
                                tradeInfo.StateDesc = values[orderStsDescIndex];//补充
                                tradeInfo.State = string.Empty;//补充

                                string tbRemark = values[buyerMessageIndex];//补充
                                tradeInfo.BuyerRemark = TextHelper.FixLen(tbRemark, 255, true);

                                tradeInfo.ReceiverName = values[receiverNameIndex];

                                // Set here from the raw column and overwritten below once the
                                // postcode and region names are split off.
                                tradeInfo.ReceiverAddress = values[addressIndex];
                                tradeInfo.TransportType = values[postTypeIndex];//补充
                                tradeInfo.ReceiverPhone = values[receiverPhoneIndex];
                                tradeInfo.ReceiverMobile = values[receiverMobileIndex];
                                // An empty time cell is stored as DateTime.MaxValue rather than
                                // left at the default.
                                tradeInfo.CreateTime = values[createTimeIndex].Length == 0 ? DateTime.MaxValue : Convert.ToDateTime(values[createTimeIndex]);
                                tradeInfo.PayTime = values[payTimeIndex].Length == 0 ? DateTime.MaxValue : Convert.ToDateTime(values[payTimeIndex]);
                                tradeInfo.GoodsTitle = TextHelper.FixLen(values[mergeTitleIndex], 255, true);
                                tradeInfo.DlyBillNo = values[invoiceNoIndex];//补充
                                tradeInfo.DlyCorp = values[dlyCompIndex];//补充

                                tradeInfo.TradeRemark = TextHelper.FixLen(values[tbRemarkIndex], 255, true);//补充

                                tradeInfo.GoodsAmount = values[totalQtyIndex].Length == 0 ? 0 : Convert.ToInt32(values[totalQtyIndex]);
                                tradeInfo.CodFee = values[cashFeeIndex].Length == 0 ? 0.00 : Convert.ToDouble(values[cashFeeIndex].ToString());

                                // Each row is tagged as a CSV import for the shop type set below,
                                // the same shop type string used for the lookup in GetByTradeNo.
                                tradeInfo.Source = (short)TradeSource.ImportByCSV;
                                tradeInfo.ShopType = "TaoBao";
                                tradeInfo.ShopIdent = "";
                                tradeInfo.Visible = true;

                                // The title at index 30 is read only when the row has more than 32
                                // fields; an error here is shown in a message box and the row is
                                // still saved.
                                if (values.Length > 32)
                                {
                                    try
                                    {
                                        tradeInfo.InvoiceTitle = values[wenXinTitleIndex];
                                    }
                                    catch (Exception ex)
                                    {
                                        MessageBox.Show(ex.ToString());
                                    }
                                }
                                //拆分邮编
                                string strAddress = values[addressIndex];

                                // The first parenthesised digit run becomes the postcode and every
                                // such run is removed: for "P C D Road 1(123456)" the postcode is
                                // 123456 and the address becomes "P C D Road 1".
                                Match mch = reg_zip.Match(strAddress);
                                if (mch.Success)
                                {
                                    if (mch.Groups[1].Success)
                                    {
                                        tradeInfo.ReceiverZip = mch.Groups[1].Value;
                                    }

                                    strAddress = reg_zip.Replace(strAddress, "");
                                }
                                //在这里拆分地区名称和详细地址
                                string[] vals = strAddress.Split(' ');
                                // With more than three space-separated parts, the first three fill
                                // the state, city and district fields and the rest are joined
                                // without spaces: "P C D Road 1" gives P, C, D and "Road1".
                                // Shorter addresses are kept whole and leave those three fields
                                // unset.
                                if (vals.Length > 3)
                                {
                                    tradeInfo.ReceiverState = vals[0];
                                    tradeInfo.ReceiverCity = vals[1];
                                    tradeInfo.ReceiverDistrict = vals[2];

                                    strAddress = "";
                                    for (int n = 3; n < vals.Length; n++)
                                    {
                                        strAddress += vals[n];
                                    }
                                }
                                tradeInfo.ReceiverAddress = strAddress;

                                // Upsert by order number: a new trade is added and its returned id
                                // recorded, an existing one is updated and its stored id recorded,
                                // so ImportDetail can link items either way.
                                TradeInfo info = tradeBLL.GetByTradeNo("TaoBao", tradeInfo.TradeNo);
                                if (info == null)
                                {
                                    int tradeId = tradeBLL.Add(tradeInfo);
                                    dictOrderNoId.Add(tradeInfo.TradeNo, tradeId);
                                }
                                else
                                {
                                    tradeBLL.Update(tradeInfo);
                                    dictOrderNoId.Add(tradeInfo.TradeNo, info.TradeId);
                                } 
                                #endregion
                                // index is captured by the delegate and incremented on the UI
                                // thread, so the label counts from 1 up to count.
                                ThreadStart ts_ = delegate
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
                                }; Invoke(ts_);
                                // Counted only after the row was saved and the progress updated.
                                orderCount++;

                            }

                        }//end if 订单编号 = xxx
                    }
                }//end using
            }
            catch (Exception ex)
            {
                // Any exception ends the order import; rows already saved stay saved. The report
                // is shown on the UI thread, and Import still goes on to the item file.
                ThreadStart ts = delegate
                {
                    if (this.IsDownload)
                    {
                        UIHelper.ShowMessage(string.Format("分析订单过程中出错，请在“帮助”-->“说说淘打”或“论坛反馈”中向我们反映此问题，我们会尽快解决。\r\n{0}，", ex.ToString()), "分析出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else
                    {
                        UIHelper.ShowMessage(string.Format("导入订单过程中出错，请在“帮助”-->“说说淘打”或“论坛反馈”中向我们反映此问题，我们会尽快解决。\r\n{0}，", ex.ToString()), "导入出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }; Invoke(ts);
                return;
            }
            finally
            {
                // Cleared on every exit path so the form can close again.
                orderImporting = false;
            }
        }

        /// <summary>
        /// 导入宝贝报表
        /// </summary>
        /// <param name="objDetailFile"></param>
        private void ImportDetail(object objDetailFile)
        {
            // Same flow as ImportOrders: buffer the rows, show progress, then save each row, with
            // detailImporting keeping the form from closing.
            string strDetailFile = objDetailFile.ToString();
            if (strDetailFile.Length == 0)
            {
                return;
            }

            detailImporting = true;

            try
            {
                List<string> lineList = new List<string>();
                Order orderBLL = new Order();

                using (StreamReader sr = new StreamReader(strDetailFile, enc))
                {
                    string strLine;
                    String[] values;

                    //读取标题行
                    strLine = sr.ReadLine();
                    // A header line with the no-data text ends the method quietly; an empty file
                    // makes strLine null and the IndexOf call throws into the catch.
                    if (strLine.IndexOf("没有数据") > -1)
                    {
                        return;
                    }

                    // Rows are parsed only for a header of exactly ten comma pieces.
                    if (strLine.StartsWith("\"订单编号\"") && strLine.Split(separator).Length == 10)
                    {
                        #region 订单明细报表列索引
                        //订单明细报表列索引
                        int detailOrderNoIndex = 0;
                        // Fixed column positions; column 7 is not read.
                        int nameIndex = 1;
                        int priceIndex = 2;
                        int buyAmountIndex = 3;
                        int numIidIndex = 4;
                        int skuPropertiesNameIndex = 5;
                        int mealNameIndex = 6;
                        int statusIndex = 8;
                        int erpCodeIndex = 9;
                        #endregion

                        int linecount = 0;
                        while ((strLine = sr.ReadLine()) != null)
                        {
                            // Only the first data row is checked, since linecount is still 0
                            // there.
                            if (linecount == 0 && strLine.IndexOf("没有数据") > -1)
                            {
                                UIHelper.ShowMessage(strLine, "订单明细报表有问题", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            linecount++;
                            //继续
                            lineList.Add(strLine);
                        }
                        sr.Close();

                        int count = lineList.Count;
                        int index = 0;

                        ThreadStart ts = delegate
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

                        //开始导入
                        foreach (string strInputLine in lineList)
                        {
                            OrderInfo orderInfo = new OrderInfo();

                            // Same split on commas outside quotes as in ImportOrders; item fields
                            // lose their outer quotes and doubled quotes, but a leading apostrophe
                            // is kept.
                            values = Regex.Split(strInputLine, @",(?=(?:[^""]*""[^""]*"")*[^""]*$)");
                            //去掉引号
                            for (int n = 0; n < values.Length; n++)
                            {
                                string val = values[n];
                                val = regA.Replace(val, "");
                                val = val.Replace("\"\"", "\"");

                                values[n] = val;
                            }

                            orderInfo.OrderNo = values[detailOrderNoIndex];

                            orderInfo.OriginalName = values[nameIndex];
                            orderInfo.ItemName = values[nameIndex];
                            // Empty price or count cells become 0; other text that Convert cannot
                            // parse throws and ends the item import.
                            orderInfo.DealPrice = values[priceIndex].Length == 0 ? 0.00 : Convert.ToDouble(values[priceIndex]);
                            orderInfo.DealCount = values[buyAmountIndex].Length == 0 ? 0 : Convert.ToInt32(values[buyAmountIndex]);
                            orderInfo.ItemCode = values[numIidIndex];

                            orderInfo.StockAttr = TextHelper.FixLen(values[skuPropertiesNameIndex], 255, true);
                            orderInfo.ItemMeal = TextHelper.FixLen(values[mealNameIndex], 255, true);

                            orderInfo.Status = values[statusIndex];
                            orderInfo.SellCode = values[erpCodeIndex];

                            #region 赋值
                            // Links the item to a trade saved in this run; an order number absent
                            // from the map leaves TradeId as the new OrderInfo set it, and only a
                            // nonzero TradeId is acted on below.
                            if (dictOrderNoId.ContainsKey(orderInfo.OrderNo))
                            {
                                orderInfo.TradeId = dictOrderNoId[orderInfo.OrderNo];
                            }

                            // Closed items are deleted by trade id and order number instead of
                            // saved, and counted for the summary; closed items with no linked
                            // trade are skipped.
                            if (orderInfo.Status == "交易关闭")
                            {
                                if (orderInfo.TradeId != 0)
                                {
                                    closeCount++;
                                    orderBLL.DeleteBy(orderInfo.TradeId, orderInfo.OrderNo);
                                }
                            }
                            else if (orderInfo.TradeId != 0)
                            {
                                // Items of one order share its order number, so they are matched
                                // by TradeId, name and attributes; updates replace that item.
                                OrderInfo info = orderBLL.GetBy(orderInfo.TradeId, orderInfo.OriginalName, orderInfo.StockAttr);
                                if (info == null)
                                {
                                    orderBLL.Add(orderInfo);
                                }
                                else
                                {
                                    // Reusing the stored OrderId makes Update overwrite that item
                                    // rather than add a second copy.
                                    orderInfo.OrderId = info.OrderId;
                                    orderBLL.Update(orderInfo);
                                }
                            }
                            #endregion

                            ThreadStart ts3 = delegate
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
                            Invoke(ts3);
                            detailCount++;
                        }

                    }
                }//end using
            }
            catch (Exception ex)
            {
                // An exception ends the item import; earlier rows stay saved and ImportFinish
                // still runs.
                ThreadStart ts = delegate
                {
                    if (this.IsDownload)
                    {
                        UIHelper.ShowMessage(string.Format("分析宝贝过程中出错，请在“帮助”-->“说说淘打”或“论坛反馈”中向我们反映此问题，我们会尽快解决。\r\n{0}，", ex.ToString()), "分析出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else
                    {
                        UIHelper.ShowMessage(string.Format("导入宝贝过程中出错，请在“帮助”-->“说说淘打”或“论坛反馈”中向我们反映此问题，我们会尽快解决。\r\n{0}，", ex.ToString()), "导入出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }; Invoke(ts);
                return;
            }
            finally
            {
                detailImporting = false;
            }
        }

        /// <summary>
        /// Runs on the worker thread after both imports. In download mode both CSV files are
        /// deleted first, and any delete error is ignored. The summary adds the closed count only
        /// when it is above zero.
        /// </summary>
        private void ImportFinish()
        {
            if (this._isDownload)
            {
                try
                {
                    File.Delete(this.OrderFile);
                    File.Delete(this.DetailFile);
                }
                catch { }
            }

            ThreadStart ts = delegate
            {
                string msg = "";

                if (closeCount > 0)
                {
                    msg = string.Format("共导入订单 {0} 条，宝贝 {1} 条，其中交易关闭订单 {2} 条。",
                        orderCount, detailCount, closeCount);
                }
                else
                {
                    msg = string.Format("共导入订单 {0} 条，宝贝 {1} 条。",
                        orderCount, detailCount);
                }

                UIHelper.ShowMessage(msg, "导入完成");
                // Setting DialogResult closes the form; both importing flags are false by now, so
                // FormClosing lets it close.
                this.DialogResult = DialogResult.OK;
            }; 
            Invoke(ts);
        }

        /// <summary>
        /// The import runs on a new thread so the form can paint its progress bars; that thread is
        /// a foreground thread, so the process waits for it to finish.
        /// </summary>
        private void FrmImportTBCSVFlash_Load(object sender, EventArgs e)
        {
            ThreadStart startYY = delegate
            {
                Import();
            };

            System.Threading.Thread yyThread = new System.Threading.Thread(startYY);
            yyThread.Start();
        }

        private void proBarDetail_EditValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Cancels any close, including the window's close button, while either import is running.
        /// </summary>
        private void FrmImportTBCSVFlash_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (orderImporting || detailImporting)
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
        /// Designer layout: the panel, both labels and both progress bars start hidden and are made
        /// visible by the imports.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlProBar = new Panel();
            this.lblProDetail = new LabelControl();
            this.lblProOrder = new LabelControl();
            this.proBarDetail = new ProgressBarControl();
            this.proBarOrder = new ProgressBarControl();
            this.pnlProBar.SuspendLayout();
            ((ISupportInitialize)(this.proBarDetail.Properties)).BeginInit();
            ((ISupportInitialize)(this.proBarOrder.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlProBar
            // 
            this.pnlProBar.Controls.Add(this.lblProDetail);
            this.pnlProBar.Controls.Add(this.lblProOrder);
            this.pnlProBar.Controls.Add(this.proBarDetail);
            this.pnlProBar.Controls.Add(this.proBarOrder);
            this.pnlProBar.Location = new Point(8, 10);
            this.pnlProBar.Name = "pnlProBar";
            this.pnlProBar.Size = new Size(432, 111);
            this.pnlProBar.TabIndex = 9;
            this.pnlProBar.Visible = false;
            // 
            // lblProDetail
            // 
            this.lblProDetail.Location = new Point(8, 56);
            this.lblProDetail.Name = "lblProDetail";
            this.lblProDetail.Size = new Size(84, 14);
            this.lblProDetail.TabIndex = 9;
            this.lblProDetail.Text = "正在导入宝贝...";
            this.lblProDetail.Visible = false;
            // 
            // lblProOrder
            // 
            this.lblProOrder.Location = new Point(8, 14);
            this.lblProOrder.Name = "lblProOrder";
            this.lblProOrder.Size = new Size(84, 14);
            this.lblProOrder.TabIndex = 10;
            this.lblProOrder.Text = "正在导入订单...";
            this.lblProOrder.Visible = false;
            // 
            // proBarDetail
            // 
            this.proBarDetail.Location = new Point(8, 72);
            this.proBarDetail.Name = "proBarDetail";
            this.proBarDetail.Size = new Size(416, 18);
            this.proBarDetail.TabIndex = 7;
            this.proBarDetail.Visible = false;
            this.proBarDetail.EditValueChanged += new EventHandler(this.proBarDetail_EditValueChanged);
            // 
            // proBarOrder
            // 
            this.proBarOrder.Location = new Point(8, 30);
            this.proBarOrder.Name = "proBarOrder";
            this.proBarOrder.Size = new Size(416, 18);
            this.proBarOrder.TabIndex = 8;
            this.proBarOrder.Visible = false;
            // 
            // FrmImportTBCSVFlash
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(446, 125);
            this.Controls.Add(this.pnlProBar);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmImportTBCSVFlash";
            this.ShowInTaskbar = false;
            this.Text = "导入淘宝csv";
            this.FormClosing += new FormClosingEventHandler(this.FrmImportTBCSVFlash_FormClosing);
            this.Load += new EventHandler(this.FrmImportTBCSVFlash_Load);
            this.pnlProBar.ResumeLayout(false);
            this.pnlProBar.PerformLayout();
            ((ISupportInitialize)(this.proBarDetail.Properties)).EndInit();
            ((ISupportInitialize)(this.proBarOrder.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
