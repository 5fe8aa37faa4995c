/*
 * Prints express waybills from a template, one page per trade, and can preview the first trade
 * over the template's background image. The constructor fixes the paper size, works out the zoom
 * factor, picks the printer and wires the PrintDocument events. Print and Preview set
 * _currentTrade and _loginInfo before the document runs. The PrintPage handler reads those two
 * fields through GetPrintFieldData, which fetches trade values by property name through
 * reflection. Item positions are stored in 96 dpi pixels, converted to mm and divided by the zoom
 * factor. EndPrint and print failures are reported through noticePrintEndHandle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garroren.Model;
using System.Drawing.Printing;
using System.Drawing;
using Garroren.Utility;
using LorbeTix.Data;
using System.Windows.Forms;
using LorbeTix.Helper;
using System.IO;
using System.Reflection;
using Garroren.BLL;
using log4net;

namespace LorbeTix.Biz
{
    /// <summary>
    /// 快递单打印控制器
    /// </summary>
    class PaiPaiKDPrintWorker
    {
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private PrintDocument _doc;
        private PageSettings _pageSetting = new PageSettings();
        private KDPrintTemplate _tpl;
        private TradeInfo _currentTrade;
        private string _defaultFontName = "宋体";
        private int _defaultFontSize = 11;

        /// <summary>
        /// Template positions are divided by this factor. It stays 1 unless a background image
        /// exists; GetZoom sets it to the image height in mm over the paper height.
        /// </summary>
        private float _zoom = 1f;

        private float _lrMargin;//左右边距
        private float _udMargin;//上下边距
        private LoginInfo _loginInfo;
        private UserKDForms userKDFormBll = new UserKDForms();
        private string kdPrinter = "";
        /// <summary>
        /// 9 points converted to mm (9 × 25.4 / 72 = 3.175). The world unit of the transformed
        /// Graphics is mm, so this gives the right size for the watermark text.
        /// </summary>
        private static Font fontCN = new Font("宋体", 9 * 25.4f / 72, FontStyle.Regular, GraphicsUnit.World);
        /// <summary>
        /// Shared by every instance. PrintPage sets its Alignment to Near before each use, so the
        /// Center set here never takes effect on the watermark.
        /// </summary>
        private static StringFormat sfMark = new StringFormat() { Alignment = StringAlignment.Center };

        /// <summary>
        /// Called with the trade being printed and a cancel flag. The flag is e.Cancel from
        /// EndPrint, or true when Print catches an exception.
        /// </summary>
        public PaiPaiNoticePrintEndEventHandle noticePrintEndHandle;

        /// <summary>
        /// 快递单打印控制器
        /// </summary>
        /// <param name="tpl">快递单模板</param>
        /// <param name="lrMargin">左右打印余量：大于0则增加左右打印区域的面积</param>
        /// <param name="udMargin">上下打印余量：大于0则增加上下打印区域的面积</param>
        public PaiPaiKDPrintWorker(KDPrintTemplate tpl, int lrMargin, int udMargin)
        {
            // The extra margins are stored as floats and later added in mm to the template's own
            // margins on every page.
            _lrMargin = lrMargin;
            _udMargin = udMargin;
            _tpl = tpl;
            // The defaults must be in place before GetZoom runs further down, because GetZoom
            // divides by PaperHeight and a zero height would make the zoom meaningless.
            if (_tpl.PaperWidth <= 0)
            {
                _tpl.PaperWidth = (float)230.0;//默认
            }
            if (_tpl.PaperHeight <= 0)
            {
                _tpl.PaperHeight = (float)127.0;
            }
            float paperWidthMM = _tpl.PaperWidth;
            float paperHeightMM = _tpl.PaperHeight;
            _zoom = GetZoom();
            _doc = new PrintDocument();
            _doc.PrintPage += new PrintPageEventHandler(_doc_PrintPage);
            _doc.QueryPageSettings += new QueryPageSettingsEventHandler(_doc_QueryPageSettings);
            _doc.EndPrint += new PrintEventHandler(_doc_EndPrint);
            _pageSetting.Landscape = false;
            // The printer is chosen in order: first the one saved for this template name, then the
            // user's default from GetDefaultPrinter.
            var kdFormInfo = userKDFormBll.GetUserKDFormInfo(tpl.TemplateName);
            if (kdFormInfo != null)
            {
                kdPrinter = kdFormInfo.PrinterName;
            }
            if (string.IsNullOrEmpty(kdPrinter))
            {
                kdFormInfo = userKDFormBll.GetDefaultPrinter();
                kdPrinter = kdFormInfo.PrinterName;
            }
            //指定快递打印机
            if (kdPrinter.Length > 0)
            {
                _doc.PrinterSettings.PrinterName = kdPrinter;
                _pageSetting.PrinterSettings.PrinterName = kdPrinter;
                // An unknown or unreachable printer name fails here, at construction, rather than
                // later inside Print.
                if (!_pageSetting.PrinterSettings.IsValid)
                {
                    throw new Exception(string.Format("指定的打印机[{0}]无效！", kdPrinter));
                }
            }
            //设置连续打印纸的打印方向(注意：不是纸张宽度)
            foreach (PaperSource p in _pageSetting.PrinterSettings.PaperSources)
            {
                if (p.Kind == PaperSourceKind.TractorFeed)//说明为连续打印纸
                {
                    _pageSetting.PaperSource = p;
                    break;
                }
            }
            // PaperSize is measured in hundredths of an inch, so the template's mm values are
            // converted. For example, the 230 × 127 mm default becomes about 906 × 500.
            PaperSize paperSize = new PaperSize("Custom Size 1", PrintHelper.MM2InchHundredth(paperWidthMM), PrintHelper.MM2InchHundredth(paperHeightMM));
            _pageSetting.PaperSize = paperSize;
            // Zero margins let the template's own offsets and the lr/ud extras set all the
            // positioning.
            _pageSetting.Margins = new Margins(0, 0, 0, 0);
        }

        /// <summary>
        /// Raised once per Print call, after the single page, so the handler receives the trade
        /// that was just printed.
        /// </summary>
        void _doc_EndPrint(object sender, PrintEventArgs e)
        {
            if (noticePrintEndHandle != null)
            {
                noticePrintEndHandle(_currentTrade, e.Cancel);
            }
        }
        /// <summary>
        /// Every page gets the same shared PageSettings, which carry the custom paper size, the
        /// paper source and the zero margins set in the constructor.
        /// </summary>
        void _doc_QueryPageSettings(object sender, QueryPageSettingsEventArgs e)
        {
            e.PageSettings = _pageSetting;
            e.PageSettings.PaperSize = _pageSetting.PaperSize;
            e.PageSettings.Margins = _pageSetting.Margins;
        }
        void _doc_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Millimetres are used for the background image. The text further down uses a
            // transformed pixel unit instead.
            e.Graphics.PageUnit = GraphicsUnit.Millimeter;
            // Total offsets in mm: the worker's extra margin plus the template's own margin. Every
            // drawn element is shifted by these.
            float leftMargein = _lrMargin + _tpl.LeftMargin;
            float topMargin = _udMargin + _tpl.TopMargin;
            // The background image is drawn only in preview, so real waybills receive just the
            // field text.
            if (_doc.PrintController.IsPreview && !string.IsNullOrEmpty(_tpl.image))
            {
                string bgImgPath = Path.Combine(SysConfig.WebRootPath, _tpl.image.TrimStart(new char[] { '/' }));
                if (File.Exists(bgImgPath))
                {
                    using (Bitmap img = new Bitmap(bgImgPath))
                    {
                        // Forcing 96 dpi makes the pixel size of the image agree with the 96 dpi
                        // assumption that GetZoom and RectPixel2MM use.
                        if (img.HorizontalResolution != 96 || img.VerticalResolution != 96)
                        {
                            img.SetResolution(96, 96);
                        }
                        if (_pageSetting.Landscape)//横向打印时图片需要旋转
                        {
                            img.RotateFlip(RotateFlipType.Rotate270FlipNone);
                        }
                        // The bitmap is shrunk by the zoom factor. For example, with zoom 2, a 960
                        // × 480 image becomes 480 × 240.
                        using (Bitmap zoomedbmp = new Bitmap(img, new Size(GetZoomedNum(img.Width), GetZoomedNum(img.Height))))
                        {
                            e.Graphics.DrawImage(zoomedbmp, GetZoomedNum(_tpl.picposition.X) + leftMargein, GetZoomedNum(_tpl.picposition.Y) + topMargin);
                        }
                    }
                }
            }
            var g = e.Graphics;
            // libgdiplus (Mono) places text in pixels whatever the PageUnit, so the text below is
            // drawn in mm through the world transform, with fonts sized in world units, as filled
            // outlines (on the printer libgdiplus places text off the transform and clips it away).
            g.PageUnit = GraphicsUnit.Pixel;
            // After this scale, one world unit equals one mm. At 600 dpi, for example, one unit
            // spans 600 / 25.4 ≈ 23.6 device pixels.
            g.ScaleTransform(g.DpiX / 25.4f, g.DpiY / 25.4f);
            // The watermark is drawn 13 mm right of and 5 mm below the combined margins, unless
            // either flag is set. The zero-size rectangle means the text is placed at a point and
            // does not wrap.
            if (!TBApi.IsSubscribed && !TBApi.IsEraserWatermark)
            {
                var markSize = g.MeasureString(GeneralHandler.Watermark, fontCN);
                sfMark.Alignment = StringAlignment.Near;
                PrintHelper.FillString(g, GeneralHandler.Watermark, fontCN, Brushes.DimGray, new RectangleF(leftMargein + 13, topMargin + 5, 0, 0), sfMark);
            }
            // Fields are drawn in template order, each with its own font. Later items paint over
            // earlier ones where they overlap.
            foreach (var item in _tpl.items)
            {
                Font font = null;
                // Only the print_no_T item uses the fixed font from GetTemplateFont. All other
                // items use their template font settings.
                if (item.ucode.Equals("print_no_T"))
                {
                    font = GetTemplateFont(item, true);
                }
                else
                {
                    font = GetTemplateFont(item, false);
                }
                // Item positions are stored in 96 dpi pixels and converted to mm, the drawing unit.
                RectangleF itemRect = RectPixel2MM(item.position);
                string fieldData = GetPrintFieldData(item.ucode, item.name);
                // Empty values are skipped. This includes unknown ucodes and missing login fields,
                // because GetPrintFieldData returns "" for them.
                if (!string.IsNullOrEmpty(fieldData))
                {
                    // With letter spacing, each character is placed on its own. The next x is the
                    // previous x plus that character's measured width plus the gap.
                    if (item.fontspace > 0)//如果字间距不为0
                    {
                        const float dpx = 2.835F;//一个毫米的像素值
                        // The gap in mm is fontspace divided by 2.835. For example, a fontspace of
                        // 5 gives a gap of about 1.76 mm. The start point is zoomed, but the
                        // widths and the gap are not.
                        float interval = item.fontspace / dpx;//字距离
                        float x = GetZoomedNum(itemRect.X);
                        float y = GetZoomedNum(itemRect.Y);
                        float width = 0;
                        for (int i = 0; i < fieldData.Length; i++)
                        {
                            if (i == 0)
                            {
                                x = GetZoomedNum(itemRect.X);
                            }
                            else
                            {
                                x = x + width + interval;
                            }
                            width = (g.MeasureString(fieldData[i].ToString(), font).Width);
                            PrintHelper.FillString(g, fieldData[i].ToString(), font, Brushes.Black, new RectangleF(x + leftMargein, y + topMargin, 0, 0), null);
                        }
                    }
                    else
                    {
                        // Without letter spacing, the whole string goes into the item's zoomed
                        // rectangle. Alignment comes from GetStringFormat.
                        RectangleF rect = new RectangleF(GetZoomedNum(itemRect.Left) + leftMargein,
                            GetZoomedNum(itemRect.Top) + topMargin,
                            GetZoomedNum(itemRect.Width),
                            GetZoomedNum(itemRect.Height));
                        // The rectangle wraps the text within the item's zoomed area.
                        PrintHelper.FillString(g, fieldData, font, Brushes.Black, rect, GetStringFormat(item));
                    }
                }
            }
            // Each Print call produces exactly one page, for the current trade.
            e.HasMorePages = false;
        }
        private StringFormat GetStringFormat(KDPrintTemplateItem item)
        {
            StringFormat sf = new StringFormat();
            // Matching ignores case. Any other value leaves the default StringFormat, which aligns
            // text to the start.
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
                default:
                    break;
            }
            return sf;
        }
        private string GetPrintFieldData(string ucode, string name)
        {
            string result = "";
            // Maps a template field code to its text. Trade fields are read by property name. Shop
            // and sender fields return "" when there is no login info. Unknown codes also give "".
            switch (ucode)
            {
                case "ship_name": result = GetRegionName("ReceiverName"); break;
                case "startPlace": result = GetDestination(true); break;
                case "ship_full_add": result = GetDlyRegionName(true); break;
                case "ship_area_0": result = GetRegionName("ReceiverState"); break;
                case "ship_area_1": result = GetRegionName("ReceiverCity"); break;//收件人市
                case "ship_area_2": result = GetRegionName("ReceiverDistrict"); break;//收件人区
                case "ship_addr": result = GetRegionName("ReceiverAddress"); break;
                case "ship_tel": result = GetRegionName("ReceiverPhone"); break;
                case "ship_mobile": result = GetRegionName("ReceiverMobile"); break;
                case "ship_zip": result = GetRegionName("ReceiverZip"); break;//收件人邮编
                case "buyerid": result = GetRegionName("BuyerIdent"); break;
                case "print_no": result = GetRegionName("PrintNo"); break;//打印流水
                // The print number is wrapped in asterisks. For example, PrintNo 123 is printed as
                // *123*.
                case "print_no_T": result = "*" + GetRegionName("PrintNo") + "*"; break;
                case "tick": result = "√"; break;
                // The date parts come from the clock at the moment each page is drawn, not from
                // the trade.
                case "date_y": result = DateTime.Now.Year.ToString(); break;
                case "date_m": result = DateTime.Now.Month.ToString(); break;
                case "date_d": result = DateTime.Now.Day.ToString(); break;
                case "shop_name": result = _loginInfo != null ? _loginInfo.ShopName : ""; break;
                case "shop_url": result = _loginInfo != null ? _loginInfo.ShopUrl : ""; break;
                case "dly_name": result = _loginInfo != null ? string.IsNullOrEmpty(_loginInfo.SenderName) ? "" : _loginInfo.SenderName : ""; break;
                case "destination": result = GetDestination(false); break;
                case "dly_full_add":
                    // The shop province and city are merged through GetRegionName, then the
                    // district and street address are appended. If the province or city is empty,
                    // only the district and address remain.
                    result = _loginInfo != null ? GetRegionName(_loginInfo.ShopState, _loginInfo.ShopCity, false) +
                                    _loginInfo.ShopDistrict + _loginInfo.ShopAddress : ""; break;
                case "dly_area_0": result = _loginInfo != null ? _loginInfo.ShopState : ""; break;
                case "dly_area_1": result = _loginInfo != null ? _loginInfo.ShopCity : ""; break;
                case "dly_area_2": result = _loginInfo != null ? _loginInfo.ShopDistrict : ""; break;
                case "dly_address": result = _loginInfo != null ? _loginInfo.ShopAddress : ""; break;
                case "dly_tel": result = _loginInfo != null ? _loginInfo.SenderPhone : ""; break;
                case "dly_mobile": result = _loginInfo != null ? _loginInfo.SenderMobile : ""; break;
                case "dly_zip": result = _loginInfo != null ? _loginInfo.SenderZip : ""; break;//邮编
                case "order_id": result = GetRegionName("TradeNo"); break;//订单id
                case "order_name": result = GetRegionName("GoodsTitle"); break;//标题
                case "order_count": result = GetRegionName("GoodsAmount"); break;//商品数量
                // Counts the '#'-separated parts of TradeNo, so a merged trade "A#B#C" prints 3.
                case "order_orderCount": result = GetOrderCount(GetRegionName("TradeNo")); break;//订单数量
                case "order_memo": result = GetRegionName("SellerRemark"); break;//卖家备注
                case "order_price": result = GetRegionName("TotalCash"); break;//订单金额
                case "transportfee": result = GetRegionName("PostFee"); break;//运费
                case "gooddescription": result = GetRegionName("OrderGoodsDesc"); break;//物品描述
                // Free text: the item's name is printed as it stands.
                case "text": result = name; break;//自由发挥
                case "memo1": result = GetRegionName("Memo1"); break;//备注1
                case "memo2": result = GetRegionName("Memo2"); break;//备注2
                case "codid": result = GetRegionName("CodId"); break;//快递单id
                case "payfeetotal": result = GetRegionName("PayFeeTotal"); break;//客户需要支付快递费
                case "buyerremark": result = GetRegionName("BuyerRemark"); break;//买家备注
                case "invoice_title": result = GetRegionName("InvoiceTitle"); break;//发票抬头
                default:
                    result = "";
                    break;
            }
            return result;
        }
        /// <summary>
        /// Returns a short place name. It uses the shop's location when isstartplace is true, or
        /// the receiver's otherwise. A district ending in 市 or 县 wins, with that last character
        /// dropped. Otherwise the city is used with every 市 removed.
        /// </summary>
        private string GetDestination(bool isstartplace = true)
        {
            string district = string.Empty;
            string city = string.Empty;
            if (isstartplace)
            {
                if (_loginInfo == null)
                {
                    return "";
                }
                district = _loginInfo.ShopDistrict;
                city = _loginInfo.ShopCity;
            }
            else
            {
                city = GetRegionName("ReceiverCity");
                district = GetRegionName("ReceiverDistrict");
            }
            if (string.IsNullOrEmpty(district) && string.IsNullOrEmpty(city))
            {
                return "";
            }
            // For example, district 昆山市 gives 昆山. District 海淀区 does not match, so the code falls
            // through to city 北京市 and gives 北京.
            if (!string.IsNullOrEmpty(district))
                if (district.EndsWith("市") || district.EndsWith("县"))
                {
                    return district.Substring(0, district.Length - 1);
                }
            if (!string.IsNullOrEmpty(city))
            {
                return city.Replace("市", "");
            }
            return "";
        }
        private string GetOrderCount(string orderid)
        {
            // A null or empty trade number counts as 0 orders. Any non-empty string without '#'
            // counts as 1.
            if (string.IsNullOrEmpty(orderid))
            {
                return "0";
            }
            string[] items = orderid.Split(new string[] { "#" }, StringSplitOptions.None);
            return items.Length.ToString();
        }
        /// <summary>
        /// With isfulladd true, returns the province/city prefix plus district and address. For
        /// example, 浙江省, 杭州市, 西湖区 and the address give 浙江省杭州市西湖区 followed by the address. With
        /// false, returns only the city, or the municipality name.
        /// </summary>
        private string GetDlyRegionName(bool isfulladd)
        {
            string province = GetRegionName("ReceiverState");
            string city = GetRegionName("ReceiverCity");
            string county = GetRegionName("ReceiverDistrict");
            string addr = GetRegionName("ReceiverAddress");
            if (isfulladd)
            {
                return GetRegionName(province, city, false) + county + addr;
            }
            return GetRegionName(province, city, true);
        }
        /// <summary>
        /// 根据Trade表中的列名称获取列值
        /// </summary>
        /// <param name="tbColumnName"></param>
        /// <returns></returns>
        private string GetRegionName(string tbColumnName)
        {
            // Reads the named public property of the current trade. A null value becomes ""
            // through Convert.ToString. A name with no matching property makes GetProperty return
            // null, and the call then throws. _currentTrade must be set first, which Print and
            // Preview do.
            return Convert.ToString(_currentTrade.GetType().GetProperty(tbColumnName).GetValue(_currentTrade, null));
        }
        /// <summary>
        /// 获取省市名称
        /// </summary>
        /// <param name="name1"></param>
        /// <param name="name2"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        private string GetRegionName(string name1, string name2, bool flag)
        {
            string province = string.Empty;
            // Returns "" if either name is missing, so no partial prefix is ever produced.
            if (string.IsNullOrEmpty(name1))
            {
                return "";
            }
            if (string.IsNullOrEmpty(name2))
            {
                return "";
            }
            // For the four municipalities, only the normalised municipality name is returned,
            // since the province and city would repeat it. So 北京 + 北京市 gives 北京市.
            if (name1.Contains("北京"))
            {
                province = "北京市";
            }
            else if (name1.Contains("上海"))
            {
                province = "上海市";
            }
            else if (name1.Contains("天津"))
            {
                province = "天津市";
            }
            else if (name1.Contains("重庆"))
            {
                province = "重庆市";
            }
            else if (flag)
            {
                province = name2;
            }
            else
            {
                province = name1 + name2;
            }
            return province;
        }
        private Font GetTemplateFont(KDPrintTemplateItem item, bool flag)
        {
            Font font = null;
            FontStyle fs = FontStyle.Regular;
            // A border value above 0 turns on bold. The italic and underline flags add their
            // styles on top.
            if (item.border > 0)
            {
                fs = fs | FontStyle.Bold;
            }
            if (item.italic)
            {
                fs = fs | FontStyle.Italic;
            }
            if (item.underline)
            {
                fs = fs | FontStyle.Underline;
            }
            string fontName = null;
            int fontSize = 0;
            if (!flag)
            {
                // The literal "undefined" is treated like an empty font name and falls back to 宋体.
                // A size of 0 or less falls back to 11 points.
                fontName = string.IsNullOrEmpty(item.font) || item.font == "undefined" ? _defaultFontName : item.font;
                fontSize = item.fontsize > 0 ? item.fontsize : _defaultFontSize;
            }
            else
            {
                //条形码字体
                fontName = "C39HrP36DmTt";
                // A fixed face at 30 points is used for the print_no_T item, whatever the template
                // says.
                fontSize = 30;
            }
            // The size is given in points and turned into mm, the world unit of the drawing.
            font = new Font(fontName, fontSize * 25.4f / 72, fs, GraphicsUnit.World);
            return font;
        }
        /// <summary>
        /// Prints one document per trade, in list order. Each trade first loads its shop's login
        /// info, which supplies the sender and shop fields for that page.
        /// </summary>
        public void Print(List<TradeInfo> rows)
        {
            try
            {
                foreach (var trade in rows)
                {
                    _loginInfo = UserService.LoginUsers.Get(trade.ShopType, trade.ShopIdent);
                    _currentTrade = trade;
                    // StandardPrintController prints without a progress window. Each _doc.Print()
                    // call raises QueryPageSettings, PrintPage and EndPrint before the next trade
                    // starts.
                    _doc.PrintController = new StandardPrintController();
                    _doc.DocumentName = string.Format("订单：{0}", _currentTrade.TradeNo);
                    _doc.Print();
                }
            }
            catch (Exception exp)
            {
                UIHelper.ShowMessage(FrmMain.Instance, exp.Message + string.Format(" 请检查能否连接到{0}打印机！", kdPrinter));
                if (noticePrintEndHandle != null)
                {
                    noticePrintEndHandle(_currentTrade, true);
                }
            }
        }
        /// <summary>
        /// Shows only the first trade of the list. An empty list throws at the index.
        /// </summary>
        public void Preview(List<TradeInfo> tradelist)
        {
            _currentTrade = tradelist[0];
            _loginInfo = UserService.LoginUsers.Get(_currentTrade.ShopType, _currentTrade.ShopIdent);
            _doc.DocumentName = string.Format("订单：{0}", _currentTrade.TradeNo);
            PrintPreviewDialog ppd = new PrintPreviewDialog();
            ppd.Document = _doc;
            // In preview, the document's controller reports IsPreview, so PrintPage also draws the
            // background image.
            ppd.PrintPreviewControl.Zoom = 1d;
            ppd.WindowState = FormWindowState.Maximized;
            // The dialog's toolbar is taken as its second child control. When it is found, the
            // print button is hidden so printing goes through Print only.
            ToolStrip ts = ppd.Controls[1] as ToolStrip;
            if (ts != null && ts.Items["printToolStripButton"] != null)
            {
                ts.Items["printToolStripButton"].Visible = false;
            }
            ppd.ShowDialog();
        }
        /// <summary>
        /// 缩放因子：模板中的PAPER长度是固定不变的，却是后来背景图片可以被缩放
        /// </summary>
        /// <returns></returns>
        public float GetZoom()
        {
            float zoom = 1;
            if (string.IsNullOrEmpty(_tpl.image))
            {
                return zoom;
            }
            string bgImgPath = Path.Combine(SysConfig.WebRootPath, _tpl.image.TrimStart(new char[] { '/' }));
            if (File.Exists(bgImgPath))
            {
                using (Bitmap img = new Bitmap(bgImgPath))
                {
                    if (img.HorizontalResolution != 96 || img.VerticalResolution != 96)
                    {
                        img.SetResolution(96, 96);
                    }
                    zoom = PrintHelper.Pixel2MM(img.VerticalResolution, img.Height) / _tpl.PaperHeight;
                }
            }
            return zoom;
        }
        public int GetZoomedNum(int num)
        {
            // Divides by the zoom and rounds to the nearest integer through Convert.ToInt32. For
            // example, 101 / 2 = 50.5 gives 50.
            return (_zoom != 1f) ? Convert.ToInt32(num / _zoom) : num;
        }
        public float GetZoomedNum(float num)
        {
            // The float version divides without rounding. Both versions return the value unchanged
            // when the zoom is exactly 1.
            return (_zoom != 1f) ? (num / _zoom) : num;
        }
        /// <summary>
        /// 将像素为单位的矩形转换为MM单位的矩形
        /// </summary>
        /// <param name="rect"></param>
        /// <returns></returns>
        public RectangleF RectPixel2MM(Rectangle rect)
        {
            // Template positions are always read as 96 dpi pixels, whatever the printer
            // resolution. At that density, 96 pixels make one inch, or 25.4 mm.
            const float dpix = 96; //每英寸96个像素
            RectangleF newRect = new RectangleF(PrintHelper.Pixel2MM(dpix, rect.Left), PrintHelper.Pixel2MM(dpix, rect.Top),
                                                    PrintHelper.Pixel2MM(dpix, rect.Width), PrintHelper.Pixel2MM(dpix, rect.Height));
            return newRect;
        }
    }
}
