/*
 * Prints the customer copy of a courier waybill by laying template items onto a PrintDocument page
 * in millimetres, with one print job per order row. The constructor fixes the paper size, paper
 * source and printer, and computes a zoom factor from the template's background image. Print or
 * Preview then store the current row in _row and start the document. Its PrintPage handler
 * resolves each item's text from that row or from the current shop through GetPrintFieldData and
 * draws it, and its EndPrint handler reports the row back through noticePrintEndHandle. Because
 * the handlers read the shared _row, each entry point sets it before the job starts.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using LorbeTix.Data;
using LorbeTix.Helper;
using LorbeTix.Properties;
using LorbeTix.PaiPai;
using LorbeTix.Biz;

using Garroren.Model;
using Garroren.Utility;

using LorbeTix.DAL;

namespace LorbeTix.Biz
{
    /// <summary>
    /// 快递单顾客联打印处理工作类
    /// </summary>
    class KDPrintWorker
    {
        #region Fields

        private const string watermark = "单据打印工具-www.printtool.example";
        /// <summary>
        /// Read once per process from the service ini key WM, with "1" passed as the fallback; any
        /// value other than "0" turns the watermark on for every page.
        /// </summary>
        private static bool isMark = IniAccess.GetString(SysConfig.ServiceConfigFile, "service", "WM", "1") != "0";
        private static Font fontCN = new Font("宋体", 9);
        /// <summary>
        /// Shared by all instances; PrintPage resets its alignment to Near before each watermark
        /// draw.
        /// </summary>
        private static StringFormat sfMark = new StringFormat() { Alignment = StringAlignment.Center };
        private PrintDocument _doc;
        /// <summary>
        /// This single PageSettings is handed to every page in _doc_QueryPageSettings, so the paper
        /// size, paper source and zero margins chosen in the constructor apply to each order
        /// printed.
        /// </summary>
        private PageSettings _pageSetting = new PageSettings();
        private KDPrintTemplate _tpl = null;
        private TBColumnTrans _colTrans = null;
        private ShopInfo _shopInfo;
        TBDataSet.TBOrderListRow _row;
        /// <summary>
        /// Extra offsets from the caller, added to the template's own LeftMargin and TopMargin in
        /// PrintPage; they are in millimetres because the page unit is set to millimetres there.
        /// </summary>
        private int _lrMargin;
        private int _udMargin;

        private string _defaultFontName = "宋体";
        private int _defaultFontSize = 11;
        /// <summary>
        /// The ratio computed by GetZoom; 1 means template coordinates are used unscaled.
        /// </summary>
        private float _zoom = 1f;

        #endregion

        #region Ctor
        
        /// <summary>
        /// Raised from EndPrint after each job, and from Print with printCancel true when printing
        /// throws.
        /// </summary>
        public NoticePrintEndEventHandle noticePrintEndHandle;

        Garroren.BLL.UserKDForms userKDFormBll = new Garroren.BLL.UserKDForms();
        /// <summary>
        /// Printer name resolved in the constructor; while it is empty the PrintDocument keeps its
        /// default printer.
        /// </summary>
        private string kdPrinter = "";
        public KDPrintWorker(KDPrintTemplate tpl, int lrMargin, int udMargin)
        {
            _lrMargin = lrMargin;
            _udMargin = udMargin;
            _tpl = tpl;
            // Non-positive sizes fall back to 230 x 127 millimetres; GetZoom divides by
            // PaperHeight, so it is called only after this default is applied.
            if (_tpl.PaperWidth <= 0)
            {
                _tpl.PaperWidth = 230;
            }
            if (_tpl.PaperHeight <= 0)
            {
                _tpl.PaperHeight = 127;
            }
            var w = _tpl.PaperWidth;
            var h = _tpl.PaperHeight;
            _zoom = GetZoom();
            _doc = new PrintDocument();

            //事件处理
            _doc.PrintPage += new PrintPageEventHandler(_doc_PrintPage);
            _doc.QueryPageSettings += new QueryPageSettingsEventHandler(_doc_QueryPageSettings);
            _doc.EndPrint += new PrintEventHandler(_doc_EndPrint);
            _pageSetting.Landscape = false;

            // A printer saved for this template file takes precedence; otherwise the user's
            // default printer record is used.
            Garroren.Model.UserKDFormsInfo kdInfo = userKDFormBll.GetUserKDFormInfo(tpl.TemplateFileName);
            if (kdInfo != null)
            {
                this.kdPrinter = kdInfo.PrinterName;
            }
            if (string.IsNullOrEmpty(this.kdPrinter))
            {
                kdInfo = userKDFormBll.GetDefaultPrinter();
                this.kdPrinter = kdInfo.PrinterName;
            }
            if (this.kdPrinter.Length > 0)
            {
                _doc.PrinterSettings.PrinterName = this.kdPrinter;
                _pageSetting.PrinterSettings.PrinterName = this.kdPrinter;
                // The name is validated through the page settings, and an unknown printer aborts
                // construction with an exception.
                if (!_pageSetting.PrinterSettings.IsValid)
                {
                    throw new Exception(string.Format("指定的打印机[{0}]无效！", this.kdPrinter));
                }
            }
            // The first tractor-feed source is selected if the printer has one; otherwise the
            // driver's default source stays.
            foreach (PaperSource ps in _pageSetting.PrinterSettings.PaperSources)
            {
                if (ps.Kind == PaperSourceKind.TractorFeed)
                {
                    _pageSetting.PaperSource = ps;
                    break;
                }
            }
            // PaperSize takes hundredths of an inch, so the millimetre width and height are
            // converted first. Margins are zeroed so template coordinates are measured from the
            // sheet edge.
            PaperSize pSize = new PaperSize("Custom Size 1", PrintHelper.MM2InchHundredth(w), PrintHelper.MM2InchHundredth(h));
            _pageSetting.PaperSize = pSize;
            _pageSetting.Margins = new Margins(0, 0, 0, 0);
            _colTrans = new TBColumnTrans();
            _shopInfo = UserService.CurrentShop;
        }

        /// <summary>
        /// Reports the row just printed; e.Cancel tells the handler whether the job was cancelled.
        /// </summary>
        void _doc_EndPrint(object sender, PrintEventArgs e)
        {
            if (noticePrintEndHandle != null)
            {
                noticePrintEndHandle(_row, e.Cancel);
            }
        }

        void _doc_QueryPageSettings(object sender, QueryPageSettingsEventArgs e)
        {
            e.PageSettings = _pageSetting;
            e.PageSettings.PaperSize = _pageSetting.PaperSize;
            e.PageSettings.Margins = _pageSetting.Margins;
        }

        void _doc_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Every coordinate below is in millimetres. lr and ud combine the caller's offsets
            // with the template margins and are added to each drawn position.
            e.Graphics.PageUnit = GraphicsUnit.Millimeter;
            var lr = _lrMargin + _tpl.LeftMargin;
            var ud = _udMargin + _tpl.TopMargin;
            //预览时绘制模板底图
            if ((_doc.PrintController.IsPreview) && !String.IsNullOrEmpty(_tpl.image))
            {
                string imgPath = Path.Combine(SysConfig.WebRootPath, _tpl.image.TrimStart('/'));
                if (File.Exists(imgPath))
                {
                    using (Bitmap srcBmp = new Bitmap(imgPath))
                    {
                        // Forcing 96 dpi matches what GetZoom assumed, so the size computed here
                        // agrees with the zoom factor.
                        if (srcBmp.HorizontalResolution != 96 || srcBmp.VerticalResolution != 96)
                        {
                            srcBmp.SetResolution(96, 96);
                        }
                        if (_pageSetting.Landscape)
                        {
                            srcBmp.RotateFlip(RotateFlipType.Rotate270FlipNone);
                        }

                        // The image and its picposition are divided by the zoom. For example, with
                        // _zoom 2 an 800 x 480 pixel image becomes 400 x 240.
                        using (Bitmap bmp = new Bitmap(srcBmp,
                            new Size(GetZoomedNum(srcBmp.Width), GetZoomedNum(srcBmp.Height))))
                        {
                            e.Graphics.DrawImage(bmp,
                                GetZoomedNum(_tpl.picposition.X) + lr, GetZoomedNum(_tpl.picposition.Y) + ud);
                        }
                    }
                }
            }
            Graphics g = e.Graphics;

            // The watermark is placed 13 mm right and 5 mm down from the combined page offset.
            if (isMark)
            {
                g.MeasureString(watermark, fontCN);
                sfMark.Alignment = StringAlignment.Near;
                g.DrawString(watermark, fontCN, Brushes.DimGray, new PointF(lr + 13, ud + 5), sfMark);
            }

            // Items are drawn in template order, and an item whose resolved text is empty is
            // skipped entirely.
            foreach (KDPrintTemplateItem item in _tpl.items)
            {
                Font font = null;
                // print_no_T is the only ucode that uses GetTemplateFont's fixed font instead of
                // the item's own font settings.
                if (item.ucode.Equals("print_no_T"))
                {
                    font = GetTemplateFont(item, true);
                }
                else
                {
                    font = GetTemplateFont(item, false);
                }

                //ZoomPostion的输出坐标需要加上纸张左边距和上边距
                RectangleF rect = RectPixel2MM(item.position);
                string val = GetPrintFieldData(item.ucode, item.name);
                if (string.IsNullOrEmpty(val))
                {
                    continue;
                }
                // With a positive fontspace, each character is drawn on its own and the item's
                // width, height and align are not used. fontspace is in points and dividing it by
                // 2.835 gives a gap in millimetres. Each later character starts at the previous x
                // plus the previous glyph's measured width plus that gap. For example, fontspace
                // 5.67 gives a 2 mm gap, so if "A" is at x 10 and measures 3 mm, "B" is drawn at x
                // 15.
                if (item.fontspace > 0)
                {
                    float ms_in_pt = 2.835F;//1毫米约等于2.835磅
                    float m_in_pt = item.fontspace / ms_in_pt;
                    float cnw = GetZoomedNum(rect.X);
                    float rt = GetZoomedNum(rect.Y);
                    float nw = 0f;
                    for (int j = 0; j < val.Length; j++)
                    {
                        if (j == 0)
                        {
                            cnw = GetZoomedNum(rect.X);
                        }
                        else
                        {
                            cnw = cnw + nw + m_in_pt;
                        }
                        nw = g.MeasureString(val[j].ToString(), font).Width;
                        g.DrawString(val[j].ToString(), font, Brushes.Black, cnw + lr, rt + ud);
                    }
                }
                else
                {
                    // Otherwise the whole string is laid into the zoomed rectangle, where
                    // DrawString wraps and clips it and applies the item's alignment.
                    RectangleF rectf = new RectangleF(GetZoomedNum(rect.Left) + lr,
                        GetZoomedNum(rect.Top) + ud, GetZoomedNum(rect.Width), GetZoomedNum(rect.Height));
                    g.DrawString(val, font, Brushes.Black, rectf, GetStringFormat(item));
                }
            }

            // Each document holds one page, because Print starts a new document for every row.
            e.HasMorePages = false;
        }

        /// <summary>
        /// 根据快递单元素属性的align属性获取字符串对齐格式
        /// </summary>
        /// <param name="item">模板元素</param>
        /// <returns>字符串对齐格式</returns>
        private StringFormat GetStringFormat(KDPrintTemplateItem item)
        {
            StringFormat sf = new StringFormat();
            switch (item.align.ToLower())
            {
                case "left":
                    sf.Alignment = StringAlignment.Near;
                    break;
                case "center":
                    sf.Alignment = StringAlignment.Center;
                    break;
                case "right":
                    sf.Alignment = StringAlignment.Far;
                    break;
            }
            return sf;
        }

        /// <summary>
        /// Maps a template ucode to its text. Ship and order codes read named columns of _row, dly
        /// and shop codes read the current shop, and the date codes use today's date. "text"
        /// returns the item's own name. Any unknown code gives an empty string, which PrintPage
        /// treats as a skip.
        /// </summary>
        private string GetPrintFieldData(string ucode, string name)
        {
            string value = "";
            switch (ucode)
            {
                case "ship_name": value = GetRegionName("收货人姓名"); break;
                // Gives the shop's city, or the fixed municipality name when the shop's province
                // is one of the four municipalities.
                case "startPlace": value = GetRegionName(_shopInfo.ShopState, _shopInfo.ShopCity, true); break;
                case "ship_full_add":
                    value = GetDlyRegionName(true);
                    break;
                case "ship_area_0":
                    value = GetRegionName("省");
                    break;
                case "ship_area_1":
                    value = GetRegionName("市");
                    break;
                case "ship_area_2":
                    value = GetRegionName("地区");
                    break;
                case "ship_addr":
                    value = GetRegionName("收货地址");
                    break;
                case "ship_tel":
                    value = GetRegionName("联系电话");
                    break;
                case "ship_mobile":
                    value = GetRegionName("联系手机");
                    break;
                case "ship_zip":
                    value = GetRegionName("邮编");
                    break;
                case "buyerid":
                    value = GetRegionName("买家会员名");
                    break;
                case "print_no":
                    value = GetRegionName("打印编号");
                    break;
                case "print_no_T":
                    // The same number as print_no wrapped in asterisks, so 1024 prints as *1024*.
                    value = "*" + GetRegionName("打印编号") + "*";
                    break;
                case "tick":
                    value = "√";
                    break;
                case "date_y":
                    value = DateTime.Now.Year.ToString();
                    break;
                case "date_m":
                    value = DateTime.Now.Month.ToString();
                    break;
                case "date_d":
                    value = DateTime.Now.Day.ToString();
                    break;
                case "shop_name":
                    value = _shopInfo.ShopName ?? "";
                    break;
                case "shop_url":
                    value = _shopInfo.ShopUrl ?? "";
                    break;
                case "dly_name":
                    value = _shopInfo.SenderName ?? "";
                    break;
                case "destination":
                    value = GetDlyRegionName(false);
                    break;
                case "dly_full_add":
                    // Province plus city (or just the municipality), followed by district and
                    // street address; a null district or address concatenates as empty.
                    value = GetRegionName(_shopInfo.ShopState, _shopInfo.ShopCity, false) + _shopInfo.ShopDistrict + _shopInfo.ShopAddress;
                    break;
                case "dly_area_0":
                    value = _shopInfo.ShopState ?? "";
                    break;
                case "dly_area_1":
                    value = _shopInfo.ShopCity ?? "";
                    break;
                case "dly_area_2":
                    value = _shopInfo.ShopDistrict ?? "";
                    break;
                case "dly_address":
                    value = _shopInfo.ShopAddress ?? "";
                    break;
                case "dly_tel":
                    value = _shopInfo.SenderPhone ?? "";
                    break;
                case "dly_mobile":
                    value = _shopInfo.SenderMobile ?? "";
                    break;
                case "dly_zip":
                    value = _shopInfo.SenderZip ?? "";
                    break;
                case "order_id":
                    value = GetRegionName("订单编号");
                    break;
                case "order_name":
                    value = GetRegionName("宝贝标题");
                    break;
                case "order_count":
                    value = GetRegionName("宝贝总数量");
                    break;
                case "order_orderCount":
                    // Counts the orders combined in this row from the #-separated order number
                    // column.
                    value = GetOrderCount (GetRegionName("订单编号"));
                    break;
                case "order_memo":
                    value = GetRegionName("订单备注");
                    break;
                case "order_price":
                    value = GetRegionName("总价");
                    break;
                case "transportfee":
                    value = GetRegionName("总运费");
                    break;
                case "gooddescription":
                    value = GetRegionName("操作消息");
                    break;
                case "text":
                    value = name;
                    break;
                default:
                    value = "";
                    break;
            }
            return value;
        }


        /// <summary>
        /// 获取宝贝摘要内容
        /// </summary>
        /// <param name="value">列名</param>
        /// <returns></returns>
        private string GetGoodDescription(string value)
        {
            // Returns any column of the row as text; a DBNull cell gives an empty string.
            return _row[value].ToString();
        }

        /// <summary>
        /// A null or empty value gives "0". Otherwise the result is the number of #-separated
        /// pieces, empty pieces included, so "a#b#c" gives 3 and "a#" gives 2.
        /// </summary>
        private string GetOrderCount(string orderid)
        {
            if (string.IsNullOrEmpty(orderid))
            {
                return "0";
            }
            //订单数量计算方式-订单编号用#分割的数量
            string[] orders = orderid.Split(new string[] { "#" }, StringSplitOptions.None);
            return orders.Length.ToString();
        }

        /// <summary>
        /// Builds the receiver's region from the row's province, city, district and address
        /// columns. The full form is province plus city (or the municipality), then district and
        /// address. The short form is the city alone (or the municipality). If the province or city
        /// is empty, that part becomes empty, but the full form still appends district and address.
        /// </summary>
        private string GetDlyRegionName(bool isfulladd)
        {
            string state = GetRegionName("省");
            string city = GetRegionName("市");
            string district = GetRegionName("地区");
            string address = GetRegionName("收货地址");
            if (isfulladd)
            {
                return GetRegionName(state, city, false) + district + address;
            }
            else
            {
                return GetRegionName(state, city, true);
            }
        }

        /// <summary>
        /// Returns the named column of _row as text. An empty name, a column the table lacks, or a
        /// null cell each give an empty string.
        /// </summary>
        private string GetRegionName(string tbColumnName)
        {
            if (tbColumnName.Length > 0 && _row.Table.Columns.Contains(tbColumnName) && !_row.IsNull(tbColumnName))
            {
                return _row[tbColumnName].ToString();
            }
            return "";
        }
        /// <summary>
        /// Combines province name1 with city name2, and returns "" if either is empty. A province
        /// containing 北京, 上海, 天津 or 重庆 returns that city's fixed name whatever the flag. Otherwise
        /// flag true returns the city alone and false returns province plus city, so 浙江省 and 杭州市
        /// give 杭州市 or 浙江省杭州市.
        /// </summary>
        private string GetRegionName(string name1, string name2, bool flag)
        {
            string area = string.Empty;
            if (string.IsNullOrEmpty(name1))
            {
                return "";
            }
            if (string.IsNullOrEmpty(name2))
            {
                return "";
            }
            //计算属性省
            if (name1.Contains("北京"))
            {
                area = "北京市";
            }
            else if (name1.Contains("上海"))
            {
                area = "上海市";
            }
            else if (name1.Contains("天津"))
            {
                area = "天津市";
            }
            else if (name1.Contains("重庆"))
            {
                area = "重庆市";
            }
            else
            {
                if (flag)
                {
                    area = name2;
                }
                else
                {
                    area = name1 + name2;
                }
            }
            return area;
        }

        /// <summary>
        /// 根据快递单中的元素属性列表中的项目获取GDI+对象
        /// </summary>
        /// <param name="item">快递单元素属性</param>
        /// <returns>字体GDI+对象</returns>
        private Font GetTemplateFont(KDPrintTemplateItem item, bool flag)
        {
            Font font = null;
            FontStyle fs = FontStyle.Regular;
            if (item.border > 0)
            {
                fs |= FontStyle.Bold;
            }
            if (item.italic == true)
            {
                fs |= FontStyle.Italic;
            }
            string fontName = null;
            int fontSize = 0;
            if (!flag)
            {
                fontName = (string.IsNullOrEmpty(item.font) || item.font == "undefined") ? _defaultFontName : item.font;
                fontSize = (item.fontsize > 0) ? item.fontsize : _defaultFontSize;
            }
            else
            {
                fontName = "C39HrP36DmTt";
                fontSize = 30;
            }
            font = new Font(fontName, fontSize, fs, GraphicsUnit.Point);
            return font;
        }

        #endregion

        #region public method

        /// <summary>
        /// 打印快递单
        /// </summary>
        public void Print(TBDataSet.TBOrderListRow[] rows)
        {
            // Each row is printed as its own document, and _row is set first because the PrintPage
            // and EndPrint handlers read it. StandardPrintController prints without the status
            // dialog. Any exception stops the loop, so the remaining rows are not printed. A
            // message naming the printer is shown, and the handler is told the current row was
            // cancelled.
            try
            {
                foreach (TBDataSet.TBOrderListRow row in rows)
                {
                    _row = row;
                    _doc.PrintController = new StandardPrintController();
                    _doc.DocumentName = string.Format("订单：{0}", _row.订单编号);
                    _doc.Print();
                }
            }
            catch (Exception e)
            {
                UIHelper.ShowMessage(FrmMain.Instance, e.Message + string.Format(" 请检查能否连接到{0}打印机！", kdPrinter));
                if (noticePrintEndHandle != null)
                {
                    noticePrintEndHandle(_row, true);
                }
                return;
            }

        }

        /// <summary>
        /// 打印快递单预览
        /// </summary>
        public void Preview(TBDataSet.TBOrderListRow[] rows)
        {
            // Only the first row is previewed, and an empty array throws here. The dialog renders
            // through a preview controller, so IsPreview is true and PrintPage draws the
            // background image.
            _row = rows[0];
            _doc.DocumentName = string.Format("订单：{0}", _row.订单编号);
            new PrintPreviewDialog()
            {
                Document = _doc,
                PrintPreviewControl = { Zoom = 1d },
                WindowState = FormWindowState.Maximized
            }.ShowDialog();
            return;
        }

        #endregion

        #region private method

        /// <summary>
        /// Returns 1 when there is no background image or its file is missing. Otherwise the image
        /// height, normalised to 96 dpi and converted by PrintHelper.Pixel2MM, is divided by
        /// PaperHeight. If that conversion gives 254 for a 127 mm paper height, the zoom is 2 and
        /// every template coordinate is halved.
        /// </summary>
        public float GetZoom()
        {
            float zm = 1f;
            if (string.IsNullOrEmpty(_tpl.image))
            {
                return zm;
            }
            string imgPath = Path.Combine(SysConfig.WebRootPath, _tpl.image.TrimStart('/'));
            if (File.Exists(imgPath))
            {
                using (Bitmap srcBmp = new Bitmap(imgPath))
                {
                    if (srcBmp.HorizontalResolution != 96 || srcBmp.VerticalResolution != 96)
                    {
                        srcBmp.SetResolution(96, 96);
                    }
                    zm = PrintHelper.Pixel2MM(srcBmp.VerticalResolution, srcBmp.Height) / _tpl.PaperHeight;
                }
            }
            return zm;
        }

        /// <summary>
        /// In this integer variant the division is done in float and Convert.ToInt32 rounds halves
        /// to even, so with a zoom of 2, 5 gives 2 and 7 gives 4.
        /// </summary>
        public int GetZoomedNum(int num)
        {
            if (_zoom != 1f)
            {
                return Convert.ToInt32(num / _zoom);
            }
            return num;
        }

        /// <summary>
        /// 根据缩放比例计算坐标数值（除法）
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public float GetZoomedNum(float num)
        {
            if (_zoom != 1f)
            {
                return num / _zoom;
            }
            return num;
        }

        /// <summary>
        /// Treats template rectangles as pixels at a fixed 96 dpi, whatever the printer or image
        /// resolution, and converts each edge and size to millimetres.
        /// </summary>
        public RectangleF RectPixel2MM(Rectangle rect)
        {
            float res = 96f;//96像素每英寸
            return new RectangleF(PrintHelper.Pixel2MM(res, rect.Left),
                PrintHelper.Pixel2MM(res, rect.Top),
                PrintHelper.Pixel2MM(res, rect.Width),
                PrintHelper.Pixel2MM(res, rect.Height));
        }

        #endregion
    }
}
