/*
 * Shows or prints delivery bills with a local RDLC report whose main data is the buyer table, and
 * whose subreport is filled once per buyer row by LocalReport_SubreportProcessing. That handler
 * gathers the matching bill rows and item rows into a fresh DeliveryDataSet, sums their totals and
 * adds the seller, title and stub-label fields. The constructor builds the report definition,
 * points the viewer at it and sets the decimal-digit parameter. SetUIData has to run before the
 * form is shown, because Load refreshes the report and the handler reads _data. The shared
 * _buyerIndex and _stubCount tie each subreport call to the next buyer row, so the calls must
 * follow those rows in order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using LorbeTix.Biz;
using LorbeTix.Controls;
using LorbeTix.Helper;
using Microsoft.Reporting.WinForms;
using Garroren.Model;
using Garroren.BLL;
using Garroren.Utility;


namespace LorbeTix
{
    public partial class BillReportViewForm : Form
    {
        /// <summary>
        /// Dataset handed over by SetUIData; the subreport handler reads its buyer, bill and item
        /// tables and writes the chosen print number back into its bill rows.
        /// </summary>
        private DeliveryDataSet _data;
        /// <summary>
        /// Position of the buyer row the next subreport call will consume; it wraps to 0 after the
        /// last row.
        /// </summary>
        private int _buyerIndex = 0;
        /// <summary>
        /// Page number shown on the progress label; it starts at 1 and rises by one per printed
        /// page for the life of the form.
        /// </summary>
        int _printPageIndex = 1;
        /// <summary>
        /// Created on demand in Print and set back to null after every attempt, so each print
        /// builds a new document with its own handlers.
        /// </summary>
        private EMFStreamPrintDocument printDoc = null;
        private bool _isPreview = false;
        /// <summary>
        /// When true, bills that carry no DeliveryNO yet get a newly generated print number.
        /// </summary>
        private bool _genPrintNo = false;
        private ShopInfo _shopInfo = null;
        /// <summary>
        /// Counts renderings per buyer key within one pass over the buyer rows; the count picks the stub label
        /// ① to ④.
        /// </summary>
        Dictionary<string, int> _stubCount = new Dictionary<string, int>();
        private string _configPath = Path.Combine(SysConfig.RootPath, "Preferencesetting.ini");
        private string _configFile = Path.Combine(LorbeTix.Biz.UserService.GetUserDataDir(UserService.LoginUser), "setting.ini");
        private bool m_isLandSapce = false;
        private List<AppConfigInfo> _appConfigList;
        private ShippingSettingInfo shipSettingInfo;
        private string billTitle = "发货单";
        private string billMemo = "如果您满意，请告诉您的朋友，如果您不满意，请悄悄的告诉我。谢谢您的惠顾！";
        private DeliveryBillSettingInfo deliveryBillSettingInfo;
        Garroren.BLL.ShippingSetting shippingSettingBll = new Garroren.BLL.ShippingSetting();
        Garroren.BLL.DeliveryBillSetting deliverBillSettingBll = new Garroren.BLL.DeliveryBillSetting();
        /// <summary>
        /// "4" selects the CustomizeRdlcHelper layout and also changes how the print number is
        /// split between PrintCode and DeliveryNO.
        /// </summary>
        private string paperType = "0";
        
        RdlcHelper helper;
        /// <summary>
        /// When true the subreport leaves StubName empty; when false each copy of a buyer's bill is
        /// labelled ① to ④.
        /// </summary>
        private bool _printStub = false;
        /// <summary>
        /// Reads title and memo, falling back to built-in text, and loads settings, falling back to
        /// new default objects. It then writes the report definition; if that fails it shows a
        /// message and returns early, before ReportPath and the parameter are set.
        /// </summary>
        public BillReportViewForm(bool isPreview, List<AppConfigInfo> appConfigList, ShopInfo shopInfo)
        {
            _isPreview = isPreview;
            _shopInfo = shopInfo;
            _appConfigList = appConfigList;
            InitializeComponent();
            // A preview fills the screen; a direct print keeps the window minimized while it
            // prints.
            if (this._isPreview)
                this.WindowState = FormWindowState.Maximized;
            else
                this.WindowState = FormWindowState.Minimized;

            billTitle = UIHelper.GetConfig("FHS.BillTitle", _shopInfo);
            if (string.IsNullOrEmpty(billTitle))
            {
                billTitle = "发货单";
            }
            billMemo = UIHelper.GetConfig("FHS.BillMemo", _shopInfo);
            if (string.IsNullOrEmpty(billMemo))
            {
                billMemo = "如果您满意，请告诉您的朋友，如果您不满意，请悄悄的告诉我。谢谢您的惠顾！";
            }

            // A missing stored setting is replaced by a default instance, so the later property
            // reads here and in the subreport handler do not meet null.
            shipSettingInfo = shippingSettingBll.GetModel(_shopInfo.ShopType, _shopInfo.ShopIdent);
            if (shipSettingInfo == null)
            {
                shipSettingInfo = new ShippingSettingInfo();
            }
            //发货标签默认值，前台如果没设置过报错。
            deliveryBillSettingInfo = deliverBillSettingBll.GetModel(_shopInfo.ShopType, _shopInfo.ShopIdent);//参数配置
            if (deliveryBillSettingInfo == null)
            {
                deliveryBillSettingInfo = new DeliveryBillSettingInfo();
            }
            string printMode = deliveryBillSettingInfo.PrintMode;//打印模式
            paperType = deliveryBillSettingInfo.PaperType;//纸张类型
            string pageCount = deliveryBillSettingInfo.BillCountPerPage;//一页几张
            string printStub = deliveryBillSettingInfo.PrintStub;//
            decimal marginTOp = Convert.ToDecimal(deliveryBillSettingInfo.MarginTop);
            decimal marginLeft = Convert.ToDecimal(deliveryBillSettingInfo.MarginLeft);//设置标签边距
            // Any paper type other than "4" goes through RdlcHelper, with title and content font
            // sizes of "20" and "10" when the stored size is 0.
            if (!paperType.Equals("4"))
            {

                if (helper == null)
                {
                    helper = new RdlcHelper(shopInfo);
                    helper.TitleSize = shipSettingInfo.TitleSize == 0 ? "20" : shipSettingInfo.TitleSize.ToString();
                    helper.ContentSize = shipSettingInfo.ContentSize == 0 ? "10" : shipSettingInfo.ContentSize.ToString();
                }
                // PrintBarcode "Y" turns on the barcode; any other value turns it off.
                if (helper.CreateWrapRDLC(printMode, paperType, pageCount, deliveryBillSettingInfo.PrintBarcode.Equals("Y") ? true : false, printStub) == false)
                {
                    UIHelper.ShowMessage("自定义报表错误，请联系技术支持！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            else
            {
                CustomizeRdlcHelper customizeHelper = new CustomizeRdlcHelper(printStub, deliveryBillSettingInfo, shopInfo);
                if (!customizeHelper.CreateWrapRDLC())
                {
                    UIHelper.ShowMessage("自定义报表错误，请联系技术支持！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            // The report definition is read from Data\Report\DeliveryWrapReport.rdlc under the
            // startup folder.
            string reportPath = System.IO.Path.Combine(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Data\\Report"), "DeliveryWrapReport.rdlc");
            reportViewer1.LocalReport.ReportPath = reportPath;
            reportViewer1.LocalReport.EnableExternalImages = true;
            // ParmNumDigits is "2" when no DecimalPosition is configured.
            ReportParameter param1 = new ReportParameter("ParmNumDigits", string.IsNullOrEmpty(deliveryBillSettingInfo.DecimalPosition) ? "2" : deliveryBillSettingInfo.DecimalPosition);
            this.reportViewer1.LocalReport.SetParameters(new ReportParameter[] { param1 });
            
        }

        /// <summary>
        /// Refreshes the report and then hooks subreport processing. Without preview it shrinks the
        /// window, hides the viewer and prints at once; with preview it hides the progress label
        /// and fills the form with the viewer.
        /// </summary>
        private void BillReportViewForm_Load(object sender, EventArgs e)
        {            
            this.reportViewer1.RefreshReport();
            this.reportViewer1.LocalReport.SubreportProcessing += new SubreportProcessingEventHandler(LocalReport_SubreportProcessing);
            if (!this._isPreview)
            {
                this.Text = "打印";
                this.Width = 320;
                this.Height = 240;
                this.reportViewer1.Visible = false;

                // Print's result is ignored here; the outcome reaches the caller through
                // DialogResult, set by printDoc_EndPrint or by Print's failure path.
                this.Print();
            }
            else
            {
                this.lblInfo.Visible = false;
                this.reportViewer1.Dock = DockStyle.Fill;
                this.reportViewer1.Visible = true;
            }
        }

        /// <summary>
        /// 标识当前是否为预览操作,否则默认是打印
        /// </summary>
        public bool IsPreview
        {
            get { return _isPreview; }
        }

        /// <summary>
        /// 绑定子报表操作
        /// </summary>
        void LocalReport_SubreportProcessing(object sender, SubreportProcessingEventArgs e)
        {
            // Each call consumes the next buyer row. _buyerIndex is reset by SetUIData and when a
            // new rendering starts over the buyer rows, so calls must match them in order.
            if (_buyerIndex >= _data.DeliveryBuyers.Count)
            {
                // An index past the last row means a new pass over the buyer rows has begun, so
                // numbering restarts and copy counts start again from 1.
                _buyerIndex = 0;
                _stubCount.Clear();
            }
            string buyerId = _data.DeliveryBuyers[_buyerIndex].BuyerId;
            string shipAddr = _data.DeliveryBuyers[_buyerIndex].ShipAddr;
            string shipName = _data.DeliveryBuyers[_buyerIndex].ShipName;

            // Copies inserted by SetUIData share this key, so the n-th copy of a buyer gets
            // stubNum n; with a stub setting of "3", one buyer's three rows get 1, 2 and 3.
            string buyerKey = buyerId + shipAddr + shipName;
            int stubNum = 1;
            if (_stubCount.ContainsKey(buyerKey)) //令牌计数
            {
                stubNum = _stubCount[buyerKey] + 1;
            }
            _stubCount[buyerKey] = stubNum;


            DeliveryDataSet newDs = new DeliveryDataSet();
            // BuyerId and ShipName must each contain an underscore. The text after the last one is
            // the order number; for "abc_1001" orderNo is "1001" and buyerId becomes "abc".
            string orderNo = buyerId.Substring(buyerId.LastIndexOf("_") + 1);
            buyerId = buyerId.Substring(0, buyerId.LastIndexOf("_"));

            // For "Zhang_D123" printCode is "D123" and shipName becomes "Zhang". An empty code, or
            // one containing eight zeros, becomes "0", which means a single order.
            string printCode = shipName.Substring(shipName.LastIndexOf("_") + 1);
            if (string.IsNullOrEmpty(printCode) || printCode.Contains("00000000"))
            {
                printCode = "0";
            }
            shipName = shipName.Substring(0, shipName.LastIndexOf("_"));

            DeliveryDataSet.DeliveryBillRow[] rows = null;
            // Code "0" selects the bill by order number; any other code selects every bill sharing
            // that DeliveryNO, so merged orders print as one bill. Quotes are doubled to keep the
            // filter expression valid.
            if (printCode.Equals("0")) // 如果是0的就按正常逻辑走
            {
                //查询对应的发货单信息
                rows = (DeliveryDataSet.DeliveryBillRow[])_data.DeliveryBill.Select(string.Format("OrderNo='{0}'", orderNo.Replace("'", "''")));
            }
            else // 按照物流编号查询,用来打印合并的单据
            {
                //查询对应的发货单信息
                rows = (DeliveryDataSet.DeliveryBillRow[])_data.DeliveryBill.Select(string.Format("DeliveryNO='{0}'", printCode.Replace("'", "''")));
            }
            List<string> orderList = new List<string>();
            //打印编号
            string deliveryNo = "";
            // The first row's existing number is reused. Otherwise one is generated only when
            // _genPrintNo is set, else it stays empty. The loop below writes it into the source
            // rows of _data, so later passes over the same buyer reuse it instead of generating
            // another.
            if (rows.Length > 0 && rows[0].DeliveryNO != "")
            {
                deliveryNo = rows[0].DeliveryNO;
            }
            else if (_genPrintNo)
            {
                deliveryNo = FHPrintService.GenPrintNo(true);
            }
            //添加发货单信息
            int totalBuyNum = 0;
            decimal totalFreightFee = 0;
            decimal totalDiscount = 0;
            decimal totalPrice = 0;
            string sellerMemo = string.Empty;
            string invoiceTitle = string.Empty;
            // For merged orders, fees, discounts and prices are summed, invoice titles are joined
            // with commas, and each order's items are imported sorted by ProductBn and then
            // ProductName while their BuyNum is totalled.
            foreach (DeliveryDataSet.DeliveryBillRow deliveryBillRow in rows)
            {
                deliveryBillRow.DeliveryNO = deliveryNo;
                newDs.DeliveryBill.ImportRow(deliveryBillRow);
                orderList.Add(deliveryBillRow.OrderNo);
                totalFreightFee += deliveryBillRow.TotalFreightFee;
                totalDiscount += deliveryBillRow.TotalDiscount;
                totalPrice += deliveryBillRow.TotalPrice;
                sellerMemo += string.IsNullOrEmpty(sellerMemo) ? deliveryBillRow.SellerMemo : 
                    String.IsNullOrEmpty(deliveryBillRow.SellerMemo) ? "" : "，"
                    + deliveryBillRow.SellerMemo;
                if (!String.IsNullOrEmpty(invoiceTitle))
                {
                    invoiceTitle += ",";
                }
                invoiceTitle += deliveryBillRow.InvoiceTitle;
                //查询订单信息
                DataRow[] itemRows = _data.DeliveryItems.Select(string.Format("OrderNo='{0}'", deliveryBillRow.OrderNo.Replace("'", "''"))
                    , "ProductBn ASC,ProductName ASC");
                //添加发货详单
                foreach (DeliveryDataSet.DeliveryItemsRow item in itemRows)
                {
                    newDs.DeliveryItems.ImportRow(item);
                    totalBuyNum += item.BuyNum;
                }
            }
            // The totals go onto the first bill row only; two merged orders priced 30 and 20 give
            // TotalPrice 50 on row 0.
            if (newDs.DeliveryBill.Count > 0)
            {
                //重置订单号
                newDs.DeliveryBill[0].OrderNos = "订单号码：" + string.Join("，", orderList.ToArray());
                //重置商品总数
                newDs.DeliveryBill[0].ItemsCount = totalBuyNum;
                newDs.DeliveryBill[0].TotalFreightFee = totalFreightFee;
                newDs.DeliveryBill[0].TotalDiscount = totalDiscount;
                newDs.DeliveryBill[0].TotalPrice = totalPrice;
                newDs.DeliveryBill[0].SellerMemo = "订单备注：" + (string.IsNullOrEmpty(sellerMemo) ? "" : sellerMemo);
                newDs.DeliveryBill[0].InvoiceTitle = invoiceTitle;
                //物流编号
                if (!paperType.Equals("4"))
                {
                    if (deliveryBillSettingInfo.PrintMode != "Simple")
                    {
                        if (deliveryBillSettingInfo.PrintBarcode.Equals("Y"))
                        {
                            newDs.DeliveryBill[0].PrintCode = newDs.DeliveryBill[0].DeliveryNO;
                            newDs.DeliveryBill[0].DeliveryNO = "";
                        }
                        else
                        {
                            newDs.DeliveryBill[0].PrintCode = "";
                            newDs.DeliveryBill[0].DeliveryNO = "打印编号：" + newDs.DeliveryBill[0].DeliveryNO;
                        }
                    }
                    else
                    {
                        newDs.DeliveryBill[0].PrintCode = "";
                        newDs.DeliveryBill[0].DeliveryNO = "打印编号：" + newDs.DeliveryBill[0].DeliveryNO;
                    }
                }
                else
                {
                    newDs.DeliveryBill[0].PrintCode = newDs.DeliveryBill[0].DeliveryNO;
                    newDs.DeliveryBill[0].DeliveryNO = "打印编号：" + newDs.DeliveryBill[0].DeliveryNO;
                }
                //新添配置： 区分料棉方进行，打印的不是一个类型
                if (!_printStub)
                {
                    // Counts 1 to 4 get a circled digit plus the matching preference text; for a
                    // count above 4, StubName keeps whatever the imported row held.
                    switch (stubNum) //根据获取的计数队列判断应该添加那个打印内容
                    {
                        case 1:
                            newDs.DeliveryBill[0].StubName = "①" + UIHelper.GetFHPreferences(_appConfigList, "FHS.First", _shopInfo.ShopType, _shopInfo.ShopIdent);
                            break;
                        case 2:
                            newDs.DeliveryBill[0].StubName = "②" + UIHelper.GetFHPreferences(_appConfigList, "FHS.Second", _shopInfo.ShopType, _shopInfo.ShopIdent);
                            break;
                        case 3:
                            newDs.DeliveryBill[0].StubName = "③" + UIHelper.GetFHPreferences(_appConfigList, "FHS.Third", _shopInfo.ShopType, _shopInfo.ShopIdent);
                            break;
                        case 4:
                            newDs.DeliveryBill[0].StubName = "④" + UIHelper.GetFHPreferences(_appConfigList, "FHS.Four", _shopInfo.ShopType, _shopInfo.ShopIdent);
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    newDs.DeliveryBill[0].StubName = "";
                }
                // A null shop field becomes empty text. The shop URL appears only when ShopURL is
                // enabled and the shop has a URL.
                newDs.DeliveryBill[0].BillTitle = billTitle;
                newDs.DeliveryBill[0].CustomText1 = billMemo;
                //店铺作为底单中的寄件人信息
                newDs.DeliveryBill[0].ShopName = "店铺：" + (_shopInfo.ShopName ?? "");
                if (shipSettingInfo.ShopURL == false)
                    newDs.DeliveryBill[0].ShopUrl = "";
                else
                    newDs.DeliveryBill[0].ShopUrl = (string.IsNullOrEmpty(_shopInfo.ShopUrl) ? "" : ("店铺网址：" + _shopInfo.ShopUrl));
                newDs.DeliveryBill[0].SellerName = "卖家姓名：" + (_shopInfo.SenderName ?? "");
                newDs.DeliveryBill[0].SellerMobile = "手机：" + (_shopInfo.SenderMobile ?? "");
                newDs.DeliveryBill[0].SellerPhone = "电话：" + (_shopInfo.SenderPhone ?? "");
                newDs.DeliveryBill[0].SellerAdd = "地址：" + string.Format("{0}{1}{2}{3}", _shopInfo.ShopState,
                        _shopInfo.ShopCity, _shopInfo.ShopDistrict, _shopInfo.ShopAddress);
            }
            //设置序号
            int rowIndex = 1;
            foreach (DeliveryDataSet.DeliveryItemsRow item in newDs.DeliveryItems)
            {
                item.ItemSN = rowIndex++;
            }
            // These data source names have to match the dataset names the subreport definition
            // expects.
            e.DataSources.Add(new ReportDataSource("DeliveryDataSet_DeliveryBill", newDs.DeliveryBill));
            e.DataSources.Add(new ReportDataSource("DeliveryDataSet_DeliveryItems", newDs.DeliveryItems));
            // The index advances only once the subreport has been filled; an exception earlier in
            // the handler leaves it unchanged.
            _buyerIndex += 1;
        }
        /// <summary>
        /// 设置界面数据
        /// </summary>
        public void SetUIData(DeliveryDataSet dsDelivery, bool genPrintNo, bool printStub)
        {
            this._genPrintNo = genPrintNo;
            // Starts the next rendering at the first buyer row.
            this._buyerIndex = 0;

            _data = dsDelivery;
            _printStub = printStub;
            // The FHS.PrintStub preference is the number of copies per buyer; when it is set,
            // Convert.ToInt32 needs it to be numeric.
            string stub = LorbeTix.Helper.UIHelper.GetFHPreferences(_appConfigList, "FHS.PrintStub", _shopInfo.ShopType, _shopInfo.ShopIdent);
            // The loop walks backwards so rows inserted at i never shift rows it has yet to visit.
            // Each buyer gains stub − 1 duplicates in front of it, so buyers A and B with "2"
            // become A, A, B, B in the caller's own dataset.
            for (int i = _data.DeliveryBuyers.Count - 1; i >= 0; i--)
            {
                DeliveryDataSet.DeliveryBuyersRow row = null;
                //新加只有在选择张数大于一的情况下执行          
                if (!string.IsNullOrEmpty(stub))
                {
                    for (int j = 0; j < Convert.ToInt32(stub) - 1; j++)
                    {
                        row = _data.DeliveryBuyers.NewDeliveryBuyersRow();
                        row.BuyerId = _data.DeliveryBuyers[i].BuyerId;
                        row.ShipAddr = _data.DeliveryBuyers[i].ShipAddr;
                        row.ShipName = _data.DeliveryBuyers[i].ShipName;
                        _data.DeliveryBuyers.Rows.InsertAt(row, i);
                    }
                }
                //新添处理结束
            }
            //绑定主报表
            this.reportViewer1.LocalReport.DataSources.Add(
               new Microsoft.Reporting.WinForms.ReportDataSource("DeliveryDataSet_DeliveryBuyers"
               , _data.DeliveryBuyers));

        }

        /// <summary>
        /// 进行单据打印功能
        /// </summary>
        public bool Print()
        {
            // If the document cannot be built, or it reports an ErrorMessage, the message is
            // shown, printDoc stays null and Print returns false.
            if (this.printDoc == null)
            {
                try
                {
                    this.printDoc = new LorbeTix.Controls.EMFStreamPrintDocument(this.reportViewer1.LocalReport, "DeliveryReport", _shopInfo);
                }
                catch (Exception ex)
                {                    
                    UIHelper.ShowMessage(ex.Message);
                    return false;
                }
                if (this.printDoc.ErrorMessage != string.Empty)
                {
                    UIHelper.ShowMessage(this.printDoc.ErrorMessage);
                    this.printDoc = null;
                    return false;
                }
            }
            try
            {
                this.printDoc.DocumentName = "发货单";
                this.printDoc.QueryPageSettings += new System.Drawing.Printing.QueryPageSettingsEventHandler(this.printDoc_QueryPageSettings);
                this.printDoc.EndPrint += new PrintEventHandler(printDoc_EndPrint);
                this.printDoc.PrintPage += new PrintPageEventHandler(this.printDoc_PrintPage);               
                this.printDoc.Print();
                // Reset after printing so that a second call builds a fresh document, rather than
                // attaching the handlers again to an old one.
                this.printDoc = null;
                return true;
            }
            catch (Exception ex)
            {
                this.printDoc = null;
                UIHelper.ShowMessage(ex.Message);
                // Cancel tells the caller that printing failed; a form shown modally closes when
                // DialogResult is set.
                this.DialogResult = DialogResult.Cancel;
            }
            return false;
        }

        private void printDoc_QueryPageSettings(object sender , QueryPageSettingsEventArgs e)
        {

        }

        private void printDoc_EndPrint(object sender, PrintEventArgs e)
        {
            // OK signals that printing finished, and closes the form when it was shown modally.
            this.DialogResult = DialogResult.OK;
        }

        private void printDoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            this.lblInfo.Text = "正在打印第" + (_printPageIndex++).ToString() + "页...";
        }

        private void reportViewer1_RenderingComplete(object sender, RenderingCompleteEventArgs e)
        {
            // Once rendering ends, the viewer switches to print layout fitted to the page width.
            this.reportViewer1.SetDisplayMode(DisplayMode.PrintLayout);
            this.reportViewer1.ZoomMode = ZoomMode.PageWidth;
            this.reportViewer1.ZoomPercent = 100;
        }

    }
}
