/*
 * Imports a PaiPai order CSV on a worker thread while the form shows a progress bar. Load starts a
 * thread running Import, which checks the header, then ImportOrders reads every data row and
 * parses each into trade and order records, adding or updating them through the Trade and Order
 * business classes. A row with an order number starts a new trade; a row without one adds another
 * item to the trade held in PrevFlag. UI changes are passed to the form thread with Invoke.
 * ImportFinish shows the counts and sets DialogResult, and orderImporting stops the form closing
 * while rows are processed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using LorbeTix.Helper;
using Garroren.BLL;
using Garroren.Model;

namespace LorbeTix.PaiPai
{
    /// <summary>
    /// 导入拍拍Csv订单
    /// </summary>
    public partial class FrmImportPPCSVFlash : BaseForm
    {
        /// <summary>
        /// The report is read as GB2312 text, both for the header check and for the data rows.
        /// </summary>
        private Encoding enc = Encoding.GetEncoding("gb2312");
        /// <summary>
        /// Used only for the simple header split, which counts every comma, including any inside
        /// quotes, toward the 25-field minimum.
        /// </summary>
        private char[] separator = new char[] { ',' };
        /// <summary>
        /// Removes one double quote at the start and one at the end of a field; doubled quotes
        /// inside are handled afterwards.
        /// </summary>
        private Regex regA = new Regex(@"^""|""$", RegexOptions.None);
        /// <summary>
        /// Maps each trade number to its database trade id, so the trade's first item row can find
        /// the id; the field lives as long as the form.
        /// </summary>
        Dictionary<string, int> dictOrderNoId = new Dictionary<string, int>();
        /// <summary>
        /// Slot 0 holds the trade id and slot 1 the trade number of the last row that had an order
        /// number; item-only rows take both from here.
        /// </summary>
        private string[] PrevFlag = new string[] { "", "" };
        private string _orderFile;
        private string _orderStatus;
        /// <summary>
        /// When true, the CSV file is deleted after import and the progress text says 分析 instead of
        /// 导入.
        /// </summary>
        private bool _isDownload;            //是否需要下载   
        private bool _isDownFlag;            //是否下载旗帜
        private bool _isDownGoodsPic;        //是否下载商品图片
        private bool _isDownNewAddr;        //是否下载新地址

        /// <summary>
        /// True only while ImportOrders runs; FormClosing reads it to refuse closing.
        /// </summary>
        private bool orderImporting;
        private bool detailImporting;

        /// <summary>
        /// Counted on the worker thread for rows with an order number, and read by the summary in
        /// ImportFinish.
        /// </summary>
        private int orderCount;
        /// <summary>
        /// Incremented inside the progress lambdas for every data row, so it counts main rows as
        /// well as item-only rows.
        /// </summary>
        private int detailCount;
        /// <summary>
        /// The summary mentions closed trades only when this is greater than zero.
        /// </summary>
        private int closeCount;

        public FrmImportPPCSVFlash(string orderFile)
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
        /// 导入拍拍Csv订单
        /// </summary>
        public void Import()
        {
            //测试传入的csv是否有问题
            try
            {
                // An empty path skips the header check; ImportOrders then returns at once, but
                // ImportFinish still runs.
                if (_orderFile.Length > 0)
                {
                    using (StreamReader sr = new StreamReader(_orderFile, enc))
                    {
                        //第一行应为标题行
                        string lineOrder = sr.ReadLine();
                        // Only the header line is needed here; ImportOrders opens the file again
                        // to read the data.
                        sr.Close();

                        // The header must start with the quoted column 订单号 and split into at least
                        // 25 comma-separated parts. A file with no lines makes lineOrder null, and
                        // the exception is reported by the catch below.
                        if (!lineOrder.StartsWith("\"订单号\"") || lineOrder.Split(separator).Length < 25)
                        {
                            UIHelper.ShowMessage("请传入正确的订单报表CSV文件", "提示");
                            return;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // The exception message comes with a suggestion to download the CSV again; no
                // import is attempted.
                UIHelper.ShowMessage(string.Format("{0}\r\n 请尝试重新下载csv文件。", ex.Message), "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            //导入订单
            ImportOrders(_orderFile);

            ImportFinish();
        }

        /// <summary>
        /// 所有订单导入完成
        /// </summary>
        private void ImportFinish()
        {
            // The file is deleted only when it was downloaded for this import, and any failure to
            // delete it is ignored.
            if (this.IsDownload)
            {
                try
                {
                    File.Delete(this.OrderFile);
                }
                catch
                {
                }
            }

            // The summary and DialogResult must be set on the form thread, because this method
            // runs on the worker thread started in Load.
            ThreadStart ts = new ThreadStart(() =>
            {
                string msg = "";

                if (closeCount > 0)
                {
                    msg = string.Format("共导入订单 {0} 条，子订单 {1} 条，其中交易关闭订单 {2} 条。", orderCount, detailCount, closeCount);
                }
                else
                {
                    msg = string.Format("共导入订单 {0} 条，子订单 {1} 条。", orderCount, detailCount);
                }

                UIHelper.ShowMessage(msg, "导入完成");
                // Setting DialogResult closes a form shown with ShowDialog. orderImporting is
                // already false here, so FormClosing lets it close.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            });

            this.Invoke(ts); 
        }

        /// <summary>
        /// 导入拍拍Csv订单
        /// </summary>
        /// <param name="objOrderFile"></param>
        private void ImportOrders(object objOrderFile)
        {
            // The parameter is an object so the method can match a thread-start signature; here it
            // receives the file path string.
            string fileName = objOrderFile.ToString();

            if (fileName.Length == 0)
            {
                return;
            }

            // Set before any reading, and cleared in finally on every exit path, including the
            // early returns inside the try.
            orderImporting = true;

            try
            {
                Garroren.BLL.Trade bllTrade = new Garroren.BLL.Trade();
                Garroren.BLL.Order bllOrder = new Garroren.BLL.Order();

                ThreadStart threadSartbegin = null;
                List<string> lineList = new List<string>();

                // The header is checked again here, because the method can also be called on its
                // own.
                using (StreamReader sr = new StreamReader(fileName, this.enc))
                {
                    string line = sr.ReadLine();

                    if (line == null)
                    {
                        return;
                    }

                    // A header that fails this test ends the method quietly, without a message.
                    if (line.StartsWith("\"订单号\"") && line.Split(separator).Length >= 25)
                    {
                        ThreadStart threadSartAna = null;

                        #region CSV字段位置
                        // Fixed column positions in the PaiPai report; columns 9, 11, 14, 17, 20,
                        // 22 and 24 are not read.
                        int idpos0 = 0;     //订单编号  
                        int idpos1 = 1;     //物流状态              
                        int idpos2 = 2;     //买家账号         
                        int idpos3 = 3;     //收货人
                        int idpos4 = 4;     //宝贝名称
                        int idpos5 = 5;     //宝贝属性
                        int idpos6 = 6;     //宝贝价格
                        int idpos7 = 7;     //宝贝总数量
                        int idpos8 = 8;     //宝贝总价//实际收到款       
                        int idpos10 = 10;     //物流总费用
                        int idpos12 = 12;     //还需支付
                        int idpos13 = 13;     //买家留言
                        int idpos15 = 15;     //省
                        int idpos16 = 16;     //详细地址
                        int idpos18 = 18;     //手机
                        int idpos19 = 19;     //收货电话
                        int idpos21 = 21;     //物流方式
                        int idpos23 = 23;     //交易备注

                        #endregion

                        int rowIndex = 0;

                        while ((line = sr.ReadLine()) != null)
                        {
                            // Only the first data row is checked for the report's export-failure
                            // text. When it is found, the message is shown and nothing is
                            // imported.
                            if (rowIndex == 0)
                            {
                                if (line.IndexOf("导出数据失败") > -1)
                                {
                                    UIHelper.ShowMessage(line, "订单csv报表有问题", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }
                            }

                            rowIndex++;
                            lineList.Add(line);
                        }
                        sr.Close();

                        // Total data rows, including item-only rows; used as the denominator in
                        // the progress text.
                        int flashCount = lineList.Count;

                        // Sets up the progress bar on the form thread. Its maximum equals the row
                        // count, and each row calls PerformStep once, so the bar is full after the
                        // last row.
                        ThreadStart ts = () =>
                        {
                            this.pnlProBar.Visible = true;

                            this.lblProOrder.Visible = true;
                            this.proBarOrder.Visible = true;

                            proBarOrder.Properties.Step = 1;
                            proBarOrder.Properties.ShowTitle = true;
                            proBarOrder.Properties.PercentView = true;

                            proBarOrder.Properties.Maximum = lineList.Count;
                            proBarOrder.Properties.Minimum = 0;
                            proBarOrder.Position = 0;
                        };

                        this.Invoke(ts);

                        int index = 0;

                         
                        // Removes a leading apostrophe that the report puts before numeric values;
                        // for example "'123" becomes 123 once regA has taken off the quotes.
                        Regex regDianP = new Regex(@"^'", RegexOptions.None);
                        #region 开始读取文件

                        // Captures digits in ASCII parentheses inside the address as the postal
                        // code.
                        Regex regZip = new Regex(@"\((\d+)\)", RegexOptions.None);
                        foreach (string line2 in lineList)
                        {
                            TradeInfo info = new TradeInfo();
                            

                            // Fields are split on commas outside quotes.
                            string[] valArr = Regex.Split(line2, @",(?=(?:[^""]*""[^""]*"")*[^""]*$)");
                            //去掉英文双引号
                            for (int i = 0; i < valArr.Length; i++)
                            {
                                // The order matters: outer quotes are stripped first so that the
                                // apostrophe is at the start, and only then are doubled quotes
                                // collapsed to one.
                                string val = valArr[i];
                                val = regA.Replace(val, "");
                                val = regDianP.Replace(val, "");
                                val = val.Replace("\"\"", "\"");
                                valArr[i] = val;
                            }

                            // A non-empty order number marks the first row of a trade; an empty
                            // one marks a further item of the last trade.
                            if (valArr[idpos0] != string.Empty)
                            {
                                info.TradeNo = valArr[idpos0];
                                info.BuyerName = valArr[idpos3];
                                info.BuyerIdent = valArr[idpos2];
                                info.BuyerEmail = String.Empty;
                                // An empty amount gives 0; non-numeric text makes Convert throw,
                                // which goes to the catch and ends the import of all remaining
                                // rows.
                                info.GoodsMoney = valArr[idpos8].Length == 0 ? 0 : Convert.ToDouble(valArr[idpos8]);

                                info.CodFee = 0;
                                string valTemp = valArr[idpos10];
                                if (valTemp.Length == 0 || valTemp == "卖家承担运费")
                                {
                                    info.PostFee = 0d;
                                }
                                else if (valTemp.Contains("包含服务费"))
                                {
                                    // Example: "10.00（包含服务费2.00）" gives PostFee 10.00. The
                                    // text after "服务费" is "2.00）", and dropping its last character
                                    // gives CodFee 2.00. Without the full-width "（", IndexOf
                                    // returns -1, Substring throws, and the whole import stops.
                                    info.PostFee = Convert.ToDouble(valTemp.Substring(0,valTemp.IndexOf("（")));
                                    valTemp = valTemp.Substring(valTemp.IndexOf("服务费") + 3);
                                    info.CodFee = Convert.ToDouble(valTemp.Substring(0,valTemp.Length-1));
                                }
                                else
                                {
                                    info.PostFee = Convert.ToDouble(valTemp);
                                }

                                info.PayFeePoint = 0;

                                // Both the pay total and the seller refund are taken from column
                                // 12.
                                info.PayFeeTotal = valArr[idpos12].Length == 0 ? 0 : Convert.ToDouble(valArr[idpos12]);
                                info.SellerRecvRefund = valArr[idpos12].Length == 0 ? 0 : Convert.ToDouble(valArr[idpos12]);

                                info.StateDesc = valArr[idpos1];
                                info.State = String.Empty;
                                info.BuyerRemark = TextHelper.FixLen(valArr[idpos13], 255, true);
                                info.ReceiverName = valArr[idpos3];
                                info.ReceiverAddress =  valArr[idpos15] + valArr[idpos16];
                                info.TransportType = valArr[idpos21];

                                info.ReceiverPhone = valArr[idpos19];
                                info.ReceiverMobile = valArr[idpos18];


                                // Creation and payment times are set to the time of import; no CSV
                                // column is read for them.
                                info.CreateTime = DateTime.Now;
                                info.PayTime = DateTime.Now;

                                info.GoodsTitle = TextHelper.FixLen(valArr[idpos4], 255, true);
                                info.DlyBillNo = String.Empty;
                                info.DlyCorp = String.Empty;
                                info.TradeRemark = TextHelper.FixLen(valArr[idpos23], 255, true);
                                info.GoodsAmount = valArr[idpos7].Length == 0 ? 0 : Convert.ToInt32(valArr[idpos7]);
                                // ShopType is also part of the key used to look up an existing
                                // trade below.
                                info.Source = (short)1;
                                info.ShopType = "PaiPai";
                                info.ShopIdent = "";

                                info.Visible = true;
                                info.InvoiceTitle = String.Empty;

                                #region 分拆地址及邮编
                                // Example: "A B C D E (123456)" gives the zip 123456 and leaves "A
                                // B C D E ". Splitting on spaces gives six parts, so the state is
                                // A, the city B and the district C, and the address is "DE" with
                                // no spaces.
                                string addr = valArr[idpos15]+valArr[idpos16];

                                Match m = regZip.Match(addr);
                                if (m.Success)
                                {
                                    if (m.Groups[1].Success)
                                    {
                                        info.ReceiverZip = m.Groups[1].Value;
                                    }
                                    addr = regZip.Replace(addr, "");
                                }
                                
                                string[] vals = addr.Split(' ');
                                // With three or fewer space-separated parts, no region fields are
                                // set and the whole text, minus the zip, stays as the address.
                                if (vals.Length > 3)
                                {
                                    info.ReceiverState = vals[0];
                                    info.ReceiverCity = vals[1];
                                    info.ReceiverDistrict = vals[2];
                                    addr = "";
                                    for (int i = 3; i < vals.Length; i++)
                                    {
                                        addr += vals[i];
                                    }
                                }
                                // This replaces the simple concatenation assigned earlier.
                                info.ReceiverAddress = addr;
                                #endregion

                                // A trade is matched by shop type and trade number; a match is
                                // updated and its existing id is kept for the items.
                                TradeInfo tmpTrade = bllTrade.GetByTradeNo(info.ShopType, info.TradeNo);

                                if (tmpTrade == null)
                                {
                                    int tradeId = bllTrade.Add(info);
                                    // Dictionary.Add throws if the same order number appears on
                                    // two main rows of one file, and the catch then stops the
                                    // import.
                                    dictOrderNoId.Add(info.TradeNo, tradeId);
                                }
                                else
                                {
                                    bllTrade.Update(info);
                                    dictOrderNoId.Add(info.TradeNo, tmpTrade.TradeId);
                                }

                                OrderInfo orderInfo = new OrderInfo();

                                orderInfo.OrderNo = info.TradeNo;
                                orderInfo.OriginalName = info.GoodsTitle;
                                orderInfo.ItemName = info.GoodsTitle;
                                orderInfo.DealPrice = valArr[idpos6].Length == 0 ? 0 : Convert.ToDouble(valArr[idpos6]);
                                orderInfo.DealCount = valArr[idpos7].Length == 0 ? 0 : Convert.ToInt32(valArr[idpos7]);
                                orderInfo.ItemCode = String.Empty;
                                orderInfo.StockAttr = TextHelper.FixLen(valArr[idpos5],255,true);
                                orderInfo.ItemMeal = String.Empty;
                                orderInfo.Status = info.StateDesc;
                                orderInfo.SellCode = String.Empty;
                                orderInfo.TradeId = dictOrderNoId[info.TradeNo];
                                // An item is matched by trade id, original name and stock
                                // attributes, so two rows with the same item and attributes in one
                                // trade update one record.
                                OrderInfo tmpOrder = bllOrder.GetBy(orderInfo.TradeId, orderInfo.OriginalName, orderInfo.StockAttr);
                                if(tmpOrder == null)
                                {
                                    bllOrder.Add(orderInfo);
                                }else
                                {
                                    orderInfo.OrderId = tmpOrder.OrderId;
                                    bllOrder.Update(orderInfo);
                                }

                                // Saved so that the item-only rows that follow attach to this
                                // trade.
                                PrevFlag[0] = orderInfo.TradeId.ToString();
                                PrevFlag[1] = info.TradeNo;

                                orderCount++;

                                // The lambda is built once and reused. It captures index and
                                // detailCount, and Invoke runs it synchronously, so the counters
                                // are current before the next row.
                                if (threadSartbegin == null)
                                {
                                    threadSartbegin = () =>
                                    {
                                        if (this.IsDownload)
                                        {
                                            // ++index counts trades and ++detailCount counts this
                                            // row as an item.
                                            this.lblProOrder.Text = string.Format("正在分析订单 {0} / {1}，子订单{2}。", ++index, flashCount, ++detailCount);
                                        }
                                        else
                                        {
                                            this.lblProOrder.Text = string.Format("正在导入订单 {0} / {1}，子订单{2}。", ++index, flashCount, ++detailCount);
                                        }

                                        proBarOrder.PerformStep();
                                    };
                                }
                                this.Invoke(threadSartbegin);
                            }
                            else
                            {
                                OrderInfo orderInfo = new OrderInfo();

                                // Item-only rows take the trade number and id saved from the last
                                // main row.
                                orderInfo.OrderNo = PrevFlag[1];
                                orderInfo.OriginalName = TextHelper.FixLen( valArr[idpos4],255,true);
                                orderInfo.ItemName = TextHelper.FixLen(valArr[idpos4], 255, true);
                                orderInfo.DealPrice = valArr[idpos6].Length == 0 ? 0 : Convert.ToDouble(valArr[idpos6]);
                                orderInfo.DealCount = valArr[idpos7].Length == 0 ? 0 : Convert.ToInt32(valArr[idpos7]);
                                orderInfo.ItemCode = String.Empty;
                                orderInfo.StockAttr = TextHelper.FixLen(valArr[idpos5], 255, true);
                                orderInfo.ItemMeal = String.Empty;
                                orderInfo.Status = valArr[idpos1];
                                orderInfo.SellCode = String.Empty;
                                // If the first data row has no order number, PrevFlag[0] is still
                                // empty, Convert.ToInt32 throws, and the catch reports it.
                                orderInfo.TradeId = Convert.ToInt32(PrevFlag[0].ToString());
                                OrderInfo tmpOrder = bllOrder.GetBy(orderInfo.TradeId, orderInfo.OriginalName, orderInfo.StockAttr);
                                if (tmpOrder == null)
                                {
                                    bllOrder.Add(orderInfo);
                                }
                                else
                                {
                                    orderInfo.OrderId = tmpOrder.OrderId;
                                    bllOrder.Update(orderInfo);
                                }

                                if (threadSartAna == null)
                                {
                                    threadSartAna = () =>
                                    {
                                        if (this.IsDownload)
                                        {
                                            // index is not incremented here, because this row
                                            // belongs to the trade already counted.
                                            this.lblProOrder.Text = string.Format("正在分析订单 {0} / {1}，子订单{2}。", index, flashCount, ++detailCount);
                                        }
                                        else
                                        {
                                            this.lblProOrder.Text = string.Format("正在导入订单 {0} / {1}，子订单{2}。", index, flashCount, ++detailCount);
                                        }

                                        proBarOrder.PerformStep();
                                    };
                                }
                                this.Invoke(threadSartAna);
                            }

                        }
                        #endregion
                    }

                }
            }
            catch (Exception ex)
            {
                // The error message includes the full exception text, and it is shown on the form
                // thread because this code runs on the worker thread.
                ThreadStart ts = () =>
                {
                    if (IsDownload)
                    {
                        UIHelper.ShowMessage(string.Format("分析订单过程中出错，请在“帮助”-->“说说小帮手”或“论坛反馈”中向我们反映此问题，我们会尽快解决。\r\n{0}，", ex.ToString()), "分析出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else
                    {
                        UIHelper.ShowMessage(string.Format("导入订单过程中出错，请在“帮助”-->“说说小帮手”或“论坛反馈”中向我们反映此问题，我们会尽快解决。\r\n{0}，", ex.ToString()), "导入出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                };

                this.Invoke(ts);
                return;
            }
            finally
            {
                // Clearing the flag here lets the form close after an error or an early return.
                orderImporting = false;
            }
        }

        private void FrmImportPPCSVFlash_Load(object sender, EventArgs e)
        {
            // Runs the whole import off the form thread so the progress bar can repaint; the new
            // thread is a foreground thread.
            ThreadStart threadSart = new ThreadStart(Import);
            Thread thread = new Thread(threadSart);
            thread.Start();
        }

        private void FrmImportPPCSVFlash_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused while rows are still being imported.
            if (orderImporting)
            {
                e.Cancel = true;
            }
        }    


    }
}
