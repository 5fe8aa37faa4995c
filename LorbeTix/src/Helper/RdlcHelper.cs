/*
 * Builds RDLC report definitions for delivery slips by loading XML templates from the Data\Report
 * folder, editing layout nodes found by fixed child positions, and saving them as .rdlc files.
 * CreateWrapRDLC sets the page size on the wrap template, saves it, and then calls CreateSubRDLC.
 * CreateSubRDLC reads the shop's shipping settings and has GetFillData fill three keyed
 * dictionaries with "name#expression" strings. CreateNewNode then turns those strings into table
 * header rows, using CreateTableCell and CreateTextBox. The row heights it returns add up to an
 * offset that moves other body items down, and CreateImage can append an optional QR image. The
 * dictionaries, the loadmiddleanddown flag and textboxCount are shared instance state, and any
 * failure is logged and reported as false.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.IO;

using Garroren.Model;
using Garroren.BLL;
using System.Xml;
using LorbeTix.Biz;
using Garroren.Utility;

namespace LorbeTix.Helper
{
    public class RdlcHelper
    {
        /// <summary>
        /// Class-wide log4net logger; the report builders write caught exceptions here before
        /// returning false.
        /// </summary>
        static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 店铺信息
        /// </summary>
        private ShopInfo _shopInfo;
        /// <summary>
        /// Output path for the wrap report: CreateWrapRDLC deletes any existing file here and saves
        /// the size-adjusted wrap template under this name.
        /// </summary>
        private string wraprdlcpath = Path.Combine(Path.Combine(System.Windows.Forms.Application.StartupPath, "Data\\Report"), "DeliveryWrapReport.rdlc");
        /// <summary>
        /// Template that CreateWrapRDLC loads; it is only read, never written, so every call starts
        /// from the same layout.
        /// </summary>
        private string wrapxmlpath = Path.Combine(Path.Combine(System.Windows.Forms.Application.StartupPath, "Data\\Report"), "DeliveryWrapReport.xml");

        /// <summary>
        /// Output path for the main delivery report, replaced by each CreateSubRDLC run that gets
        /// as far as saving.
        /// </summary>
        private string rdlcpath = Path.Combine(Path.Combine(System.Windows.Forms.Application.StartupPath, "Data\\Report"), "DeliveryReport.rdlc");
        /// <summary>
        /// Template for the main delivery report; CreateSubRDLC loads it fresh on every call, so
        /// rows and offsets added earlier never pile up in it.
        /// </summary>
        private string xmlpath = Path.Combine(Path.Combine(System.Windows.Forms.Application.StartupPath, "Data\\Report"), "DeliveryReport.xml");
        /// <summary>
        /// Read once when the helper is constructed, from the QRCodePosition key of the default
        /// section. CreateSubRDLC compares it with the exact text "Buttom", and any other value
        /// puts the QR image in the top position.
        /// </summary>
        private string qrcodepostion = IniAccess.GetString(SysConfig.FXConfigFile, "default", "QRCodePosition", "Buttom");
        /// <summary>
        /// When false, GetFillData puts a delivery-number cell first in top row 0; CreateWrapRDLC
        /// overwrites this flag on every call.
        /// </summary>
        private bool _printNo=true;
        /// <summary>
        /// True only while CreateSubRDLC builds the down section. CreateNewNode then keeps the
        /// header rows the middle pass has just added, because both sections go into the same
        /// table.
        /// </summary>
        private bool loadmiddleanddown;
        /// <summary>
        /// Only the exact value "Y" has an effect: CreateSubRDLC then removes body item 4
        /// (table2_1) from the report.
        /// </summary>
        private string _printSub = string.Empty;
        /// <summary>
        /// Point size without a unit; CreateSubRDLC appends "pt" and writes it to the BillTitle
        /// textbox, so "20" becomes "20pt".
        /// </summary>
        private string titleSize = "20";
        /// <summary>
        /// Point size without a unit. Any value other than the exact text "10" makes CreateSubRDLC
        /// add this size to every textbox style inside body item 5.
        /// </summary>
        private string contentSize = "10";
        /// <summary>
        /// 头部信息健值对，键为递减值0-12（为了便于布局），后面跟着的String[]为值
        /// </summary>
        private Dictionary<int, string[]> topDictionary = new Dictionary<int, string[]>();
        /// <summary>
        /// 底部信息健值对，键为递减值0-12（为了便于布局），后面跟着的String[]为值
        /// </summary>
        private Dictionary<int, string[]> downDicrionary = new Dictionary<int, string[]>();
        /// <summary>
        /// 中间信息健值对，键为递减值0-12（为了便于布局），后面跟着的String[]为值
        /// </summary>
        private Dictionary<int, string[]> middleDicrionary = new Dictionary<int, string[]>();
        /// <summary>
        /// 区分文本框命名的唯一值
        /// </summary>
        private int textboxCount = 50;
        /// <summary>
        /// 默认Url
        /// </summary>
        private string urlName = @"http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition";
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="shopInfo"></param>
        public RdlcHelper(ShopInfo shopInfo)
        {
            // The shop selects which shipping settings dal returns and which user data folder
            // CreateImage points the QR image at.
            this._shopInfo = shopInfo;
        }

        /// <summary>
        /// Set before CreateWrapRDLC to change the bill title size; the string is used as given, as
        /// a number of points.
        /// </summary>
        public string TitleSize
        {
            get { return titleSize; }
            set { titleSize = value; }
        }
        /// <summary>
        /// Anything other than "10" triggers the font rewrite in ModifyTable1Info; the test is a
        /// string comparison, so "10.0" also triggers it.
        /// </summary>
        public string ContentSize
        {
            get { return contentSize; }
            set { contentSize = value; }
        }

        /// <summary>
        /// Settings source, queried once per CreateSubRDLC call with the shop's type and
        /// identifier.
        /// </summary>
        Garroren.BLL.ShippingSetting dal = new Garroren.BLL.ShippingSetting();
        /// <summary>
        /// 创建开放式包裹单报表
        /// </summary>
        /// <returns></returns>
        public bool CreateWrapRDLC(string printMode, string paperType, string perPaperCount, bool printNo, string printSub)
        {
            // Kept on the instance because GetFillData and CreateSubRDLC read these flags later
            // rather than taking them as parameters.
            _printNo = printNo;
            _printSub = printSub;
            XmlDocument doc = new XmlDocument();
            XmlNode width =null;
            XmlNode height = null;
            try
            {
                // If the template cannot be loaded, this throws and the method returns false.
                doc.Load(wrapxmlpath);
                // Page width and height are found at fixed child positions 11 and 18 of the
                // document's second top-level node. If the template's node order changes, other
                // elements get overwritten, or a null node throws and the method returns false.
                width=doc.ChildNodes[1].ChildNodes[11];
                height= doc.ChildNodes[1].ChildNodes[18];
                // Paper "1" gives 21 x 29.7 cm and "2" gives 21 x 14.85 cm; every other value
                // gives 23.5 x 9.35 cm. A null paperType throws and ends in the catch.
                if (paperType.Equals("1"))
                {
                    width.InnerText = "21cm";
                    height.InnerText = "29.7cm";
                }
                else if (paperType.Equals("2"))
                {
                    width.InnerText = "21cm";
                    height.InnerText = "14.85cm";
                }
                else
                {
                    width.InnerText = "23.5cm";
                    height.InnerText = "9.35cm";
                }

                
                // Removing the previous output first means the wrap file on disk matches this
                // call's paper size.
                if (System.IO.File.Exists(wraprdlcpath))
                {
                    System.IO.File.Delete(wraprdlcpath);
                }
                doc.Save(wraprdlcpath);

                // The wrap file is already saved here, so false from this call means only the main
                // report failed to build.
                return CreateSubRDLC( printMode,  paperType,  perPaperCount);
            }
            catch (Exception e)
            {
                // The full exception text, stack trace included, is logged; the caller sees only
                // false.
                Logger.Error(e.ToString());
                return false;
            }
        }


            /// <summary>
        /// 创建简版发货报表
        /// </summary>
        /// <param name="paperType"></param>
        /// <returns></returns>
        private bool CreateSubRDLC(string printMode, string paperType, string perPaperCount)
        {
            XmlDocument doc = new XmlDocument();
            // GetFillData adds keys with Dictionary.Add starting from 0, so entries left from an
            // earlier call would throw a duplicate-key exception. Clearing lets one helper build
            // several reports.
            topDictionary.Clear();
            downDicrionary.Clear();
            middleDicrionary.Clear();

            ShippingSettingInfo ssModel = null;
            // This lookup and GetFillData run before the try block, so their exceptions are not
            // caught in this method; from CreateWrapRDLC they reach that method's catch. A null
            // result falls back to a default settings object.
            ssModel = dal.GetModel(_shopInfo.ShopType, _shopInfo.ShopIdent);
            if (ssModel == null) ssModel = new ShippingSettingInfo();
            // Fills topDictionary, middleDicrionary and downDicrionary with "name#expression"
            // strings, which CreateNewNode reads below.
            GetFillData(printMode, ssModel);//获得填充数据
            try
            {
                // Loaded fresh each time, so the shifts below start from the template's own values
                // and not from a previous result.
                doc.Load(xmlpath);
                // col0 and body are found by fixed child positions; the cm lengths in them are
                // later adjusted by the height of the added rows.
                XmlNode col0 = doc.ChildNodes[1].ChildNodes[15].ChildNodes[2];

                XmlNode body = doc.ChildNodes[1].ChildNodes[15].ChildNodes[1];
                // Running total, in cm, of the rows added by the three CreateNewNode passes. It is
                // later raised by 2.5 for a bottom QR code and sets how far the following items
                // move down.
                double offset = 0d;//body节点偏移量
                //
                //增加头部的
                //
                XmlNode table_top = body.ChildNodes[3];
                double height_top = 0d;
                // Top section: rows go into body item 3 with 3 columns, and the out height is 0.55
                // cm for each row created.
                CreateNewNode(doc, table_top, "top", topDictionary, 3,out height_top);
                offset += height_top;
                //
                //增加中部的
                //
                XmlNode table1 = body.ChildNodes[0];
                double height_middle = 0d;
                // Middle section: body item 0 with 5 columns; GetFillData always gives it one row
                // of values.
                CreateNewNode(doc, table1, "middle", middleDicrionary, 5,out height_middle);
                offset += height_middle;

                //
                //增加底部的
                //
                loadmiddleanddown = true;
                // height_middle is reused: from here on it holds only the down section's height,
                // which is what table2_1 is shifted by below.
                height_middle = 0d;
                CreateNewNode(doc, table1, "down", downDicrionary, 5,out height_middle);
                offset += height_middle;
                loadmiddleanddown = false;

                // Only a size other than "10" rewrites fonts, and only inside body item 5
                // (table2).
                if (!contentSize.Equals("10"))
                {
                    ModifyTable1Info(body.ChildNodes[5], doc);
                }
                //
                //获得命名空间
                //
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
                // Template nodes and nodes created with urlName share this namespace, so XPath
                // queries need the a: prefix to match them.
                nsmgr.AddNamespace("a", urlName);


              
                // These positions depend on the order of the body's items in the template; the
                // passes above only added rows inside tables, so the body's own child order is
                // unchanged here.
                XmlNode table2 = body.ChildNodes[5];
                XmlNode titletable1 = body.ChildNodes[1];
                XmlNode orderlist_table = body.ChildNodes[7];
                XmlNode barcode_image = body.ChildNodes[8];
                XmlNode txt_footer = body.ChildNodes[6];
                XmlNode table2_1 = body.ChildNodes[4];

                // Looked up by name rather than position; it is null if no textbox named BillTitle
                // exists.
                XmlNode billTitle = body.SelectSingleNode("a:Textbox[@Name=\"BillTitle\"]", nsmgr);
                // The offset, minus the fixed 0.63492 cm taken twice, is added to the stored cm
                // value. Example: offset 1.65 (three rows) on "5cm" gives 5 + (1.65 - 1.26984) =
                // 5.38016cm.
                orderlist_table.ChildNodes[0].InnerText = (Convert.ToDouble(orderlist_table.ChildNodes[0].InnerText.Replace("cm", "")) +
                    (offset - 0.63492 - 0.63492)) + "cm";
                // The barcode image moves by the same amount as the order list, so the gap between
                // them stays the same.
                barcode_image.ChildNodes[0].InnerText = (Convert.ToDouble(barcode_image.ChildNodes[0].InnerText.Replace("cm", "")) +
                    (offset - 0.63492 - 0.63492)) + "cm";
                // Only the down section's height applies here, not the full offset.
                table2_1.ChildNodes[1].InnerText = (Convert.ToDouble(table2_1.ChildNodes[1].InnerText.Replace("cm", "")) + (
                    height_middle)) + "cm";
                // This is added after the order list and barcode shifts, so only the footer,
                // titletable1 and col0 include the extra 2.5 cm.
                if (ssModel.QRCode && qrcodepostion.Equals("Buttom"))
                {
                    //因为二维码图片占下面2.5cm底部位置，所以下面差位高度要加上
                    offset += 2.5;
                }
                // Example: offset 1.65 with a bottom QR code becomes 4.15, so the footer moves by
                // 4.15 - 1.26984 = 2.88016 cm.
                txt_footer.ChildNodes[0].InnerText = (Convert.ToDouble(txt_footer.ChildNodes[0].InnerText.Replace("cm", "")) +
                (offset - 0.63492 - 0.63492)) + "cm";
                // table2 and table1 move by the top section's height only, with one 0.63492
                // deduction instead of two.
                table2.ChildNodes[2].InnerText = (Convert.ToDouble(table2.ChildNodes[2].InnerText.Replace("cm", "")) +
                    (height_top - 0.63492)) + "cm";
                // titletable1 takes the full offset, QR addition included, minus a single 0.63492.
                titletable1.ChildNodes[3].InnerText = (Convert.ToDouble(titletable1.ChildNodes[3].InnerText.Replace("cm", "")) +
                    (offset - 0.63492)) + "cm";

                table1.ChildNodes[2].InnerText = (Convert.ToDouble(table1.ChildNodes[2].InnerText.Replace("cm", "")) +
                    (height_top - 0.63492)) + "cm";
                //
                //追加图片
                //
                if (ssModel.QRCode)
                {
                    // image_x is passed to CreateImage as its Top value and image_y as the
                    // square's width and height; the horizontal position is fixed inside
                    // CreateImage.
                    string image_x = string.Empty, image_y = "2.5cm";//纸张右下角
                    double lx = Convert.ToDouble(txt_footer.ChildNodes[0].InnerText.Replace("cm", ""));//txtfooder的长度

                    if (qrcodepostion.Equals("Buttom"))
                    {
                        // Simple mode subtracts 4.0 cm (0.3 + 3.7) and the other mode 2.8 cm, and
                        // a negative result becomes 0.2. Example: lx = 12 gives 8cm in Simple mode
                        // and 9.2cm otherwise, while lx = 3 in Simple mode gives 0.2cm.
                        if (printMode.Equals("Simple"))//简易发货
                        {
                            //simple
                            //正方型，所以高度这里直接用2.5cm
                            image_x = string.Format("{0}cm", lx - 0.3 - 3.7 < 0 ? 0.2 :
                                     lx - 0.3 - 3.7);

                        }
                        else
                        {
                            image_x = string.Format("{0}cm", lx - 0.3 - 2.5 < 0 ? 0.2 :
                            lx - 0.3 - 2.5);

                        }
                    }
                    else//for top
                    {
                        // Top placement subtracts 10.8 cm and uses a 2 cm image; lx = 12 gives a
                        // Top of 1.2cm.
                        image_x = string.Format("{0}cm", lx - 0.3 - 10.5 < 0 ? 0.2 :
                       lx - 0.3 - 10.5);
                        image_y = "2cm";
                    }
                    // Appended as the body's last item, after all the fixed body positions above
                    // were read.
                    body.AppendChild(CreateImage(doc, urlName, null, image_x, image_y));
                }

                //
                //赋值
                //
                #region  赋值
                col0.InnerText = (Convert.ToDouble(col0.InnerText.Replace("cm", "")) + (offset - 0.63492)) + "cm";//调整列的宽度   

                // Same fixed positions as the wrap template's page width and height; the
                // paper-size block below fills them.
                XmlNode height1 = doc.ChildNodes[1].ChildNodes[18];
                XmlNode width1 = doc.ChildNodes[1].ChildNodes[11];

                #endregion
                //
                //简版不打印
                //
                #region 简版不打印
                XmlNode parameters = titletable1.ChildNodes[2];
                // BillTitle must exist and have a Style/FontSize child, otherwise this throws and
                // the method returns false.
                billTitle.SelectSingleNode("a:Style/a:FontSize", nsmgr).InnerText = titleSize + "pt";
                // After removal, table2_1 still refers to the detached node, so the later
                // Simple-mode edit changes only that detached node.
                if (_printSub.Equals("Y") && table2_1!=null)
                {
                    body.RemoveChild(table2_1);
                }
                // Simple mode drops the bill title and moves most items up by 1.25 cm.
                if (printMode.Equals("Simple"))//简易单
                {
                    if (orderlist_table != null)
                    {
                        orderlist_table.ChildNodes[0].InnerText =
                        (Convert.ToDouble(orderlist_table.ChildNodes[0].InnerText.Replace("cm", "")) - (1.25)) + "cm";
                        orderlist_table.ChildNodes[7].InnerText = "";//注：这里赋值后Table1中相关的属性会被赋值
                    }
                    if (billTitle != null)//单据标题栏
                    {
                        body.RemoveChild(billTitle);
                    }
                    if (barcode_image != null)//条形码位置
                    {
                        // Writes the fixed value 10.25cm into child 5 of the barcode image,
                        // replacing the template's value.
                        barcode_image.ChildNodes[5].InnerText = "10.25cm";
                    }
                    table_top.ChildNodes[2].InnerText =
                        (Convert.ToDouble(table_top.ChildNodes[2].InnerText.Replace("cm", "")) - (1.25)) + "cm";
                    table2.ChildNodes[2].InnerText =
                        (Convert.ToDouble(table2.ChildNodes[2].InnerText.Replace("cm", "")) - (1.25)) + "cm";
                    table1.ChildNodes[2].InnerText =
                        (Convert.ToDouble(table1.ChildNodes[2].InnerText.Replace("cm", "")) - (1.25)) + "cm";
                    // With the shop URL shown, titletable1 and the footer move up 1.25 cm; without
                    // it they move up 2.1 cm. Example: a footer at 8cm without ShopURL ends at
                    // 5.9cm.
                    if (ssModel.ShopURL)
                    {
                        titletable1.ChildNodes[3].InnerText =
                     (Convert.ToDouble(titletable1.ChildNodes[3].InnerText.Replace("cm", "")) - (1.25)) + "cm";

                        txt_footer.ChildNodes[0].InnerText =
                    (Convert.ToDouble(txt_footer.ChildNodes[0].InnerText.Replace("cm", "")) - (1.25)) + "cm";
                    }
                    else
                    {
                        titletable1.ChildNodes[3].InnerText =
                    (Convert.ToDouble(titletable1.ChildNodes[3].InnerText.Replace("cm", "")) - (2.1)) + "cm";//店铺链接至列表开始位置
                        txt_footer.ChildNodes[0].InnerText =
                    (Convert.ToDouble(txt_footer.ChildNodes[0].InnerText.Replace("cm", "")) - (2.1)) + "cm";//直接决定总体打印长度
                    }

                    barcode_image.ChildNodes[0].InnerText =
                        (Convert.ToDouble(barcode_image.ChildNodes[0].InnerText.Replace("cm", "")) - (1.25)) + "cm";//条形码及二维码图片至商品列表
                    table2_1.ChildNodes[1].InnerText =
                        (Convert.ToDouble(table2_1.ChildNodes[1].InnerText.Replace("cm", "")) - (1.25)) + "cm";//地址表到店铺列表

                    // Example: col0 at 11.56508cm ends at 10.31508cm in Simple mode.
                    col0.InnerText =
                        (Convert.ToDouble(col0.InnerText.Replace("cm", "")) - (1.25)) + "cm";//简易发货打印列差

                }
                #endregion
                //
                //打印几联
                //
                #region 打印几联
                if (paperType.Equals("1"))
                {
                    // On A4, only perPaperCount "One" removes the Visibility node, and any other
                    // count keeps it. Paper "2" and all other types remove it whenever it has that
                    // name.
                    if (perPaperCount.Equals("One"))//一联
                    {
                        if (parameters != null)
                        {
                            if (parameters.Name.Equals("Visibility"))
                            {
                                titletable1.RemoveChild(parameters);
                            }
                        }
                        width1.InnerText = "21cm";
                        height1.InnerText = "29.7cm";
                    }
                    else
                    {
                        width1.InnerText = "21cm";
                        height1.InnerText = "29.7cm";
                    }
                }
                else if (paperType.Equals("2"))//三联
                {
                    // This branch needs titletable1 to have a third child; if it is absent, this
                    // throws and the method returns false.
                    if (parameters.Name.Equals("Visibility"))
                    {
                        titletable1.RemoveChild(parameters);
                    }
                    width1.InnerText = "21cm";
                    height1.InnerText = "14.85cm";
                }
                else//快递单
                {
                    if (parameters.Name.Equals("Visibility"))
                    {
                        titletable1.RemoveChild(parameters);
                    }
                    width1.InnerText = "23.5cm";
                    height1.InnerText = "9.35cm";
                }
                #endregion
                // Reached only if every step above succeeded; doc.Save replaces any existing file
                // at rdlcpath.
                doc.Save(rdlcpath);
                return true;
            }
            catch (Exception e)
            {
                // Logged at Error level with the full exception text.
                Logger.Error(e.ToString());
                return false;
            }
        }
        /// <summary>
        /// 修改表格1的字体大小
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="node"></param>
        private void ModifyTable1Info(XmlNode node, XmlDocument doc)
        {
            XmlNode fontsize;
            // Walks the subtree depth-first. Each Style whose parent is a Textbox gets a FontSize
            // child of contentSize points, and the walk does not descend into those Style
            // elements.
            foreach (XmlNode item in node.ChildNodes)
            {
                // Style elements under anything other than a Textbox are not changed but are
                // searched further, like every other node.
                if (item.Name.Equals("Style") && item.ParentNode.Name.Equals("Textbox"))//关键判断
                {
                    // Created in the report namespace so it sits alongside the template's
                    // elements; it is appended after the existing style children.
                    fontsize = doc.CreateElement("FontSize", urlName);
                    fontsize.InnerText = contentSize + "pt";
                    item.AppendChild(fontsize);
                }
                else
                {
                    ModifyTable1Info(item, doc);
                }
            }
        }
        /// <summary>
        /// 创建Node
        /// </summary>
        /// <param name="subdoc"></param>
        /// <param name="OriginalNode"></param>
        /// <param name="type"></param>
        /// <param name="parasArray"></param>
        /// <param name="columnsNum"></param>
        /// <returns></returns>
        private bool CreateNewNode(XmlDocument subdoc, XmlNode OriginalNode, string type, Dictionary<int, string[]> parasArray, int columnsNum,out double height)
        {
            // height is set before any return, including the default branch and the catch, and
            // grows by 0.55 cm for each row appended.
            height=0d;

            // ZIndex counter: it starts at a maximum computed per section and drops by one per
            // cell, so earlier cells get higher values.
            int index = 0;
            // Becomes true only after every child of the table has been processed without an
            // exception.
            bool hasnull = false;
            XmlElement tablerow = null;
            XmlElement tablecells = null;
            XmlElement top_tableheight = null;
            try
            {
                // Only children named Header are changed; the table's other child elements are
                // left as they are.
                foreach (XmlNode XmlNode in OriginalNode.ChildNodes)
                {
                    if (XmlNode.Name.Equals("Header"))
                    {
                        XmlNode tableHeaderRows = XmlNode.ChildNodes[0];

                        // An empty dictionary leaves the existing header rows in place.
                        if (parasArray.Count > 0)
                        {
                            // Clears the template's header rows before this section's rows are
                            // added (RemoveAll also drops attributes); the down pass skips this so
                            // the middle rows stay.
                            if (!loadmiddleanddown)
                            {
                                tableHeaderRows.RemoveAll();
                            }
                          
                            int len = 0;
                            string[] subvalue = null;
                            switch (type)
                            {
                                case "top":
                                    // Start value: columnsNum for a non-empty key 0, plus the
                                    // number of key 1 values, plus 1 for each non-empty key 2-5,
                                    // minus 1. Example: key 0 with 3 values, key 1 with 2 and key
                                    // 2 with 1 gives 3 + 2 + 1 - 1 = 5. The cells get ZIndex 5, 4,
                                    // 3, then 2, 1, then 0, and the last cell has no ZIndex
                                    // element.
                                    if (parasArray[0].Length > 0)
                                    {
                                        index = columnsNum;
                                    }
                                    else
                                    {
                                        index = 0;
                                    }
                                    index = index + (parasArray[1].Length == 0 ? 0 : parasArray[1].Length)
                                        + (parasArray[2].Length == 0 ? 0 : 1)
                                        + (parasArray[3].Length == 0 ? 0 : 1)
                                        + (parasArray[4].Length == 0 ? 0 : 1)
                                        + (parasArray[5].Length == 0 ? 0 : 1)
                                        - 1;
                                    // -1 means keys 0-5 are all empty. continue moves on to the
                                    // table's next child; the header is left cleared and no rows
                                    // are added.
                                    if (index == -1)
                                    {
                                        continue;
                                    }
                                    // Each non-empty entry becomes one 0.55 cm row, added in the
                                    // order the dictionary enumerates its entries.
                                    foreach (KeyValuePair<int, string[]> kv in parasArray)
                                    {
                                        len = 0;
                                        // Keys 2 to 5 each give one cell spanning all columns,
                                        // built from the first value only; any further values are
                                        // ignored.
                                        if (kv.Key == 5)
                                        {

                                            if (kv.Value.Length > 0)
                                            {
                                                tablerow = subdoc.CreateElement("TableRow", urlName);
                                                tablecells = subdoc.CreateElement("TableCells", urlName);
                                                // Split on "#": part 0 is the textbox name and part
                                                // 1 the report expression. A value with no "#" makes
                                                // subvalue[1] throw, which ends the method with
                                                // false.
                                                subvalue = kv.Value[0].Split(new string[] { "#" }, StringSplitOptions.None);
                                                tablecells.AppendChild(CreateTableCell(subdoc, subvalue[0], subvalue[1], index, columnsNum));
                                                index--;
                                                tablerow.AppendChild(tablecells);
                                                top_tableheight = subdoc.CreateElement("Height", urlName);
                                                top_tableheight.InnerText = "0.55cm";
                                                tablerow.AppendChild(top_tableheight);
                                                tableHeaderRows.AppendChild(tablerow);

                                                height += 0.55;


                                            }
                                        }
                                        else if (kv.Key == 4)
                                        {

                                            if (kv.Value.Length > 0)
                                            {
                                                tablerow = subdoc.CreateElement("TableRow", urlName);
                                                tablecells = subdoc.CreateElement("TableCells", urlName);

                                                subvalue = kv.Value[0].Split(new string[] { "#" }, StringSplitOptions.None);
                                                tablecells.AppendChild(CreateTableCell(subdoc, subvalue[0], subvalue[1], index, columnsNum));
                                                index--;
                                                tablerow.AppendChild(tablecells);
                                                top_tableheight = subdoc.CreateElement("Height", urlName);
                                                top_tableheight.InnerText = "0.55cm";
                                                tablerow.AppendChild(top_tableheight);
                                                tableHeaderRows.AppendChild(tablerow);

                                                height += 0.55;
                                            }

                                        }
                                        else if (kv.Key == 3)
                                        {

                                            if (kv.Value.Length > 0)
                                            {
                                                tablerow = subdoc.CreateElement("TableRow", urlName);
                                                tablecells = subdoc.CreateElement("TableCells", urlName);
                                                subvalue = kv.Value[0].Split(new string[] { "#" }, StringSplitOptions.None);
                                                tablecells.AppendChild(CreateTableCell(subdoc, subvalue[0], subvalue[1], index, columnsNum));
                                                index--;
                                                tablerow.AppendChild(tablecells);
                                                top_tableheight = subdoc.CreateElement("Height", urlName);
                                                top_tableheight.InnerText = "0.55cm";
                                                tablerow.AppendChild(top_tableheight);
                                                tableHeaderRows.AppendChild(tablerow);

                                                height += 0.55;
                                            }

                                        }
                                        else if (kv.Key == 2)
                                        {

                                            if (kv.Value.Length > 0)
                                            {
                                                tablerow = subdoc.CreateElement("TableRow", urlName);
                                                tablecells = subdoc.CreateElement("TableCells", urlName);
                                                subvalue = kv.Value[0].Split(new string[] { "#" }, StringSplitOptions.None);
                                                tablecells.AppendChild(CreateTableCell(subdoc, subvalue[0], subvalue[1], index, columnsNum));
                                                index--;
                                                tablerow.AppendChild(tablecells);
                                                top_tableheight = subdoc.CreateElement("Height", urlName);
                                                top_tableheight.InnerText = "0.55cm";
                                                tablerow.AppendChild(top_tableheight);
                                                tableHeaderRows.AppendChild(tablerow);

                                                height += 0.55;
                                            }

                                        }
                                        else if (kv.Key == 1)
                                        {

                                            if (kv.Value.Length > 0)
                                            {
                                                tablerow = subdoc.CreateElement("TableRow", urlName);
                                                tablecells = subdoc.CreateElement("TableCells", urlName);
                                                // Key 1 with one value spans all columns. With two
                                                // values they span 1 and 2 columns, which fills the
                                                // top section's 3 columns; values after the second
                                                // are not used.
                                                if (kv.Value.Length == 1)
                                                {
                                                    subvalue = kv.Value[0].Split(new string[] { "#" }, StringSplitOptions.None);
                                                    tablecells.AppendChild(CreateTableCell(subdoc, subvalue[0], subvalue[1], index, columnsNum));
                                                    index--;
                                                    len++;
                                                }
                                                else
                                                {
                                                    subvalue = kv.Value[0].Split(new string[] { "#" }, StringSplitOptions.None);
                                                    tablecells.AppendChild(CreateTableCell(subdoc, subvalue[0], subvalue[1], index, 1));
                                                    index--;
                                                    subvalue = kv.Value[1].Split(new string[] { "#" }, StringSplitOptions.None);
                                                    tablecells.AppendChild(CreateTableCell(subdoc, subvalue[0], subvalue[1], index, 2));
                                                    index--;
                                                }
                                                tablerow.AppendChild(tablecells);

                                                top_tableheight = subdoc.CreateElement("Height", urlName);
                                                top_tableheight.InnerText = "0.55cm";
                                                tablerow.AppendChild(top_tableheight);
                                                tableHeaderRows.AppendChild(tablerow);

                                                height += 0.55;
                                            }

                                        }
                                        else
                                        {
                                            // Key 0, and any key not handled above: one
                                            // single-column cell per value, then empty cells up to
                                            // columnsNum. If there are more values than columns,
                                            // no padding is added.
                                            if (kv.Value.Length > 0)
                                            {
                                                tablerow = subdoc.CreateElement("TableRow", urlName);
                                                tablecells = subdoc.CreateElement("TableCells", urlName);
                                                foreach (string item in kv.Value)
                                                {
                                                    subvalue = item.Split(new string[] { "#" }, StringSplitOptions.None);
                                                    tablecells.AppendChild(CreateTableCell(subdoc, subvalue[0], subvalue[1], index, 1));
                                                    index--;
                                                    len++;
                                                }
                                                if (len < columnsNum)
                                                {
                                                    for (int j = len; j < columnsNum; j++)
                                                    {
                                                        // The empty name makes CreateTextBox generate a
                                                        // textboxN name for each padding cell.
                                                        tablecells.AppendChild(CreateTableCell(subdoc,
                                                            "", "", index, 1));
                                                        index--;
                                                    }
                                                }
                                                tablerow.AppendChild(tablecells);
                                                top_tableheight = subdoc.CreateElement("Height", urlName);
                                                top_tableheight.InnerText = "0.55cm";
                                                tablerow.AppendChild(top_tableheight);
                                                tableHeaderRows.AppendChild(tablerow);

                                                height += 0.55;
                                            }
                                        }
                                    }

                                    break;
                                // The middle section reads only key 0. If key 0 is empty, continue
                                // skips the section after the header was already cleared.
                                case "middle":
                                    if (parasArray[0].Length > 0)
                                    {
                                        // Starts at columnsNum - 1 with one cell per column, so it
                                        // reaches 0 when a row has at most columnsNum values.
                                        index =  columnsNum - 1;
                                    }
                                    else
                                    {
                                        continue;//不打印中间部分
                                    }

                                    foreach (KeyValuePair<int, string[]> kv in parasArray)
                                    {
                                        if (kv.Value.Length > 0)
                                        {
                                            tablerow = subdoc.CreateElement("TableRow", urlName);
                                            tablecells = subdoc.CreateElement("TableCells", urlName);

                                            len = kv.Value.Length;
                                            // Empty cells come first and values last, all
                                            // right-aligned, so the values fill the rightmost
                                            // columns. Example: 2 values with 5 columns give
                                            // blanks with ZIndex 4, 3 and 2, then values with 1
                                            // and 0.
                                            if (len < columnsNum)
                                            {
                                                for (int j = len; j < columnsNum; j++)
                                                {
                                                    tablecells.AppendChild(CreateTableCell(subdoc, "", "", index, 1, "Right"));
                                                    index--;
                                                }
                                            }

                                            foreach (string item in kv.Value)
                                            {
                                                subvalue = item.Split(new string[] { "#" }, StringSplitOptions.None);
                                                tablecells.AppendChild(CreateTableCell(subdoc, subvalue[0], subvalue[1], index, 1, "Right"));
                                                index--;
                                            }
                                            tablerow.AppendChild(tablecells);
                                            top_tableheight = subdoc.CreateElement("Height", urlName);
                                            top_tableheight.InnerText = "0.55cm";
                                            tablerow.AppendChild(top_tableheight);
                                            tableHeaderRows.AppendChild(tablerow);

                                            height += 0.55;
                                        }
                                    }
                                    break;
                                case "down":
                                    // Start value: columnsNum for a non-empty key 0, plus
                                    // columnsNum for a non-empty key 1, plus 1 for a non-empty key
                                    // 2, minus 1. Example: all three non-empty with 5 columns
                                    // gives 10.
                                    if (parasArray[0].Length > 0)
                                    {
                                        index = columnsNum;
                                    }
                                    else
                                    {
                                        index = 0;
                                    }
                                    index = index + (parasArray[1].Length == 0 ? 0 : columnsNum) + (parasArray[2].Length == 0 ? 0 : 1) - 1;
                                    if (index == -1)
                                    {
                                        continue;
                                    }
                                    foreach (KeyValuePair<int, string[]> kv in parasArray)
                                    {
                                        len = 0;
                                        // Key 2 gives one full-width cell built from its first
                                        // value.
                                        if (kv.Key == 2)
                                        {

                                            if (kv.Value.Length > 0)
                                            {
                                                tablerow = subdoc.CreateElement("TableRow", urlName);
                                                tablecells = subdoc.CreateElement("TableCells", urlName);
                                                subvalue = kv.Value[0].Split(new string[] { "#" }, StringSplitOptions.None);
                                                tablecells.AppendChild(CreateTableCell(subdoc, subvalue[0], subvalue[1], index, columnsNum));
                                                index--;
                                                tablerow.AppendChild(tablecells);
                                                top_tableheight = subdoc.CreateElement("Height", urlName);
                                                top_tableheight.InnerText = "0.55cm";
                                                tablerow.AppendChild(top_tableheight);
                                                tableHeaderRows.AppendChild(tablerow);

                                                height += 0.55;
                                            }

                                        }
                                        else if (kv.Key == 0)
                                        {

                                            if (kv.Value.Length > 0)
                                            {

                                                tablerow = subdoc.CreateElement("TableRow", urlName);
                                                tablecells = subdoc.CreateElement("TableCells", urlName);
                                                // SellerID's span depends on the row's value count:
                                                // 1 value gives 5, 2 give 4, 3 give 3, and 4 or more
                                                // give 2, while other values span 1. Example:
                                                // SellerName and SellerID give spans 1 and 4, so len
                                                // is 5 and no padding is added.
                                                foreach (string item in kv.Value)
                                                {
                                                    subvalue = item.Split(new string[] { "#" }, StringSplitOptions.None);
                                                    if (!subvalue[0].Equals("SellerID"))
                                                    {
                                                        tablecells.AppendChild(CreateTableCell(subdoc, subvalue[0], subvalue[1], index, 1));
                                                        index--;
                                                        len++;
                                                    }
                                                    else
                                                    {
                                                        if (kv.Value.Length == 1)
                                                        {
                                                            tablecells.AppendChild(CreateTableCell(subdoc, subvalue[0], subvalue[1], index, 5));
                                                            index--;
                                                            len += 5;

                                                        }
                                                        else if (kv.Value.Length == 2)
                                                        {
                                                            tablecells.AppendChild(CreateTableCell(subdoc, subvalue[0], subvalue[1], index, 4));
                                                            index--;
                                                            len += 4;

                                                        }
                                                        else if (kv.Value.Length == 3)
                                                        {
                                                            tablecells.AppendChild(CreateTableCell(subdoc, subvalue[0], subvalue[1], index, 3));
                                                            index--;
                                                            len += 3;

                                                        }
                                                        else
                                                        {
                                                            tablecells.AppendChild(CreateTableCell(subdoc, subvalue[0], subvalue[1], index, 2));
                                                            index--;
                                                            len += 2;

                                                        }

                                                    }

                                                }
                                                // Rows that still total less than columnsNum columns
                                                // get single empty cells to fill the rest.
                                                if (len < columnsNum)
                                                {
                                                    for (int j = len; j < columnsNum; j++)
                                                    {
                                                        tablecells.AppendChild(CreateTableCell(subdoc,
                                                            "", "", index, 1));
                                                        index--;
                                                    }
                                                }
                                                tablerow.AppendChild(tablecells);
                                                top_tableheight = subdoc.CreateElement("Height", urlName);
                                                top_tableheight.InnerText = "0.55cm";
                                                tablerow.AppendChild(top_tableheight);
                                                tableHeaderRows.AppendChild(tablerow);

                                                height += 0.55;
                                            }
                                        }
                                        else
                                        {

                                            // Key 1, and any key other than 0 and 2: ShopName
                                            // spans 4, 3 or 2 columns when the row has 1, 2 or 3
                                            // values, and other values span 1. Example: ShopName,
                                            // DlyCompany and DlyNum give 2 + 1 + 1 = 4 plus one
                                            // empty cell.
                                            if (kv.Value.Length > 0)
                                            {
                                                tablerow = subdoc.CreateElement("TableRow", urlName);
                                                tablecells = subdoc.CreateElement("TableCells", urlName);

                                                foreach (string item in kv.Value)
                                                {
                                                    subvalue = item.Split(new string[] { "#" }, StringSplitOptions.None);
                                                    if (subvalue[0].Equals("ShopName") && kv.Value.Length == 3)
                                                    {
                                                        tablecells.AppendChild(CreateTableCell(subdoc, subvalue[0], subvalue[1], index, 2));
                                                        index--;
                                                        len += 2;

                                                    }
                                                    else if (subvalue[0].Equals("ShopName") && kv.Value.Length == 2)
                                                    {
                                                        tablecells.AppendChild(CreateTableCell(subdoc, subvalue[0], subvalue[1], index, 3));
                                                        index--;
                                                        len += 3;

                                                    }
                                                    else if (subvalue[0].Equals("ShopName") && kv.Value.Length == 1)
                                                    {
                                                        tablecells.AppendChild(CreateTableCell(subdoc, subvalue[0], subvalue[1], index, 4));
                                                        index--;
                                                        len += 4;

                                                    }
                                                    else
                                                    {
                                                        tablecells.AppendChild(CreateTableCell(subdoc, subvalue[0], subvalue[1], index, 1));
                                                        index--;
                                                        len++;

                                                    }


                                                }
                                                if (len < columnsNum)
                                                {
                                                    for (int j = len; j < columnsNum; j++)
                                                    {
                                                        tablecells.AppendChild(CreateTableCell(subdoc,
                                                            "", "", index, 1));
                                                        index--;
                                                    }
                                                }
                                                tablerow.AppendChild(tablecells);
                                                top_tableheight = subdoc.CreateElement("Height", urlName);
                                                top_tableheight.InnerText = "0.55cm";
                                                tablerow.AppendChild(top_tableheight);
                                                tableHeaderRows.AppendChild(tablerow);

                                                height += 0.55;
                                            }
                                        }
                                    }
                                    break;
                                // An unknown type returns false with height 0; the header rows
                                // have already been cleared unless loadmiddleanddown is set.
                                default:
                                    return false;

                            }
                        }
                    }

                }
                hasnull = true;

            }
            catch (Exception e)
            {
                
                // Only the message is logged, at Debug level, and height keeps the rows counted
                // before the failure. CreateSubRDLC uses only the out height, not this return
                // value.
                Logger.Debug(e.Message);
                return false;
            }
            return hasnull;
        }
        /// <summary>
        /// 创建表格Cell
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <param name="zIndex"></param>
        /// <param name="count"></param>
        /// <param name="textSort"></param>
        /// <returns></returns>
        private XmlNode CreateTableCell(XmlDocument doc, string name, string value, int zIndex, int count, string textSort = "")
        {
            // Builds a TableCell with ColSpan first and then ReportItems holding one textbox.
            // count becomes the ColSpan, and CreateNewNode pads rows until their spans reach
            // columnsNum.
            XmlElement tablecell = doc.CreateElement("TableCell", urlName);

            XmlElement colspan = doc.CreateElement("ColSpan", urlName);
            colspan.InnerText = count.ToString();
            tablecell.AppendChild(colspan);

            XmlElement ReportItems = doc.CreateElement("ReportItems", urlName);
            ReportItems.AppendChild(CreateTextBox(doc, name, value, zIndex, textSort));
            tablecell.AppendChild(ReportItems);
            return tablecell;
        }
        /// <summary>
        /// 创建图片
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        private XmlNode CreateImage(XmlDocument doc, string name, string value, string top = "0.15cm", string imagesize = "2.5cm")
        {
            // Fixed name imagepicurl; CreateSubRDLC loads a fresh document and appends at most one
            // image per report, so the name occurs once.
            XmlElement image = doc.CreateElement("Image", urlName);
            image.SetAttribute("Name", "imagepicurl");
            XmlNode node = null;
            //Sizing
            node = doc.CreateElement("Sizing", urlName);
            node.InnerText = @"Fit";
            image.AppendChild(node);
            //Top
            node = doc.CreateElement("Top", urlName);
            // The top parameter sets the vertical position; the horizontal position is fixed at
            // 16cm below.
            node.InnerText = top;
            image.AppendChild(node);
            //Width
            node = doc.CreateElement("Width", urlName);
            // imagesize is used for both width and height, so the image is square.
            node.InnerText = imagesize;
            image.AppendChild(node);
            //Source
            node = doc.CreateElement("Source", urlName);
            // With an External source, the report loads the picture from the path written to
            // Value.
            node.InnerText = "External";
            image.AppendChild(node);
            //Style
            node = doc.CreateElement("Style", urlName);
            XmlNode image_style_fontfamily = doc.CreateElement("FontFamily", urlName);
            image_style_fontfamily.InnerText = @"宋体";
            node.AppendChild(image_style_fontfamily);
            image.AppendChild(node);
            //ZIndex
            node = doc.CreateElement("ZIndex", urlName);
            // A fixed ZIndex of 10 keeps the image above the cells built here when their counters
            // stay below 10.
            node.InnerText = @"10";
            image.AppendChild(node);
            //Left
            node = doc.CreateElement("Left", urlName);
            node.InnerText = @"16cm";
            image.AppendChild(node);
            //Height
            node = doc.CreateElement("Height", urlName);
            node.InnerText = imagesize;
            image.AppendChild(node);
            //Value
            node = doc.CreateElement("Value", urlName);
            string imagelocal = string.Format(@"file:///{0}\qrcode.png", UserService.GetUserDataDir(this._shopInfo));
            node.InnerText = imagelocal.Replace("\\", @"//");
            image.AppendChild(node);
            return image;
        }
        /// <summary>
        /// 创建文本框
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        private XmlNode CreateTextBox(XmlDocument doc, string name, string value, int zIndex,string textSort="")
        {
            XmlElement textbox = doc.CreateElement("Textbox", urlName);
            // A null or empty name gets "textbox" plus textboxCount, which starts at 50 and is
            // never reset, so generated names keep counting up across every report this instance
            // builds.
            if(string.IsNullOrEmpty(name))
            {
                name = "textbox" + textboxCount;
                textboxCount++;
            }
            // Named cells use the part before "#" as-is, so names must not repeat within one
            // report.
            textbox.SetAttribute("Name", name);
            XmlNode node = null, node1 = null;
            //style
            node = doc.CreateElement("Style", urlName);
            node1 = doc.CreateElement("FontFamily", urlName);
            node1.InnerText = @"宋体";
            node.AppendChild(node1);
            // The middle section passes "Right"; every other caller gets Left.
            if (!string.IsNullOrEmpty(textSort))
            { //text_style_textalign
                node1 = doc.CreateElement("TextAlign", urlName);
                node1.InnerText = textSort;
                node.AppendChild(node1);
            }
            else
            {
                node1 = doc.CreateElement("TextAlign", urlName);
                node1.InnerText = @"Left";//左对齐
                node.AppendChild(node1);
            }

            //text_style_PaddingLeft
            node1 = doc.CreateElement("PaddingLeft", urlName);
            node1.InnerText = @"2pt";
            node.AppendChild(node1);
            //text_style_PaddingRight
            node1 = doc.CreateElement("PaddingRight", urlName);
            node1.InnerText = @"2pt";
            node.AppendChild(node1);
            //text_style_PaddingTop
            node1 = doc.CreateElement("PaddingTop", urlName);
            node1.InnerText = @"2pt";
            node.AppendChild(node1);
            //text_style_PaddingBottom
            node1 = doc.CreateElement("PaddingBottom", urlName);
            node1.InnerText = @"2pt";
            node.AppendChild(node1);
            textbox.AppendChild(node);
            //zIndex
            if (zIndex != 0)
            {
                node = doc.CreateElement("ZIndex", urlName);
                node.InnerText = zIndex.ToString();
                textbox.AppendChild(node);
            }
            //CanGrow
            node = doc.CreateElement("CanGrow", urlName);
            // CanGrow lets long values make the textbox taller instead of cutting them off.
            node.InnerText = @"true";
            textbox.AppendChild(node);
            //value
            node = doc.CreateElement("Value", urlName);
            // Holds the report expression from the name#expression entry, or an empty string for
            // padding cells.
            node.InnerText = value;
            textbox.AppendChild(node);
            return textbox;
        }
        /// <summary>
        /// 获得数据
        /// </summary>
        /// <param name="model"></param>
        private void GetFillData(string printMode, ShippingSettingInfo model)
        {
            // Builds rows in a fixed order: each group of optional fields becomes the array for
            // the next key. An empty array is still added, so CreateNewNode can read keys 0-5 for
            // top and 0-2 for down without a KeyNotFoundException.
            List<string> sublist = new List<string>();
            string[] parasArray = null;
            int k = 0;
            if (!_printNo)
            {
                // Added only when _printNo is false, and it becomes the first cell of top row 0.
                sublist.Add("printNo#=First(Fields!DeliveryNO.Value, \"DeliveryDataSet_DeliveryBill\")");
            }
            if (model.SendTime)
            {
                sublist.Add("SendTime#=\"发货日期：\" + DateString");
            }
            // Added unconditionally, so top key 0 always has at least one value and the top index
            // starts from columnsNum.
            sublist.Add("BuyerID1#=First(Fields!BuyerId.Value, \"DeliveryDataSet_DeliveryBill\")");

            if (sublist.Count > 0)
            {
                parasArray = new string[sublist.Count]; sublist.CopyTo(parasArray);
                topDictionary.Add(k, parasArray); k += 1; sublist.Clear();
            }
            else { topDictionary.Add(k, sublist.ToArray()); k += 1; sublist.Clear(); }
            if (model.BuyerName)
            {
                sublist.Add("BuyerName#=First(Fields!ShipName.Value, \"DeliveryDataSet_DeliveryBill\")");
            }
            // Either phone flag adds the single BuyerPhone entry, so key 1 holds at most two
            // values, matching CreateNewNode's 1-and-2 column split.
            if (model.BuyerPhone || model.BuyerTelephone)
            {
                sublist.Add("BuyerPhone#=First(Fields!BuyerTel.Value, \"DeliveryDataSet_DeliveryBill\")");
            }
            if (sublist.Count > 0)
            {
                parasArray = new string[sublist.Count]; sublist.CopyTo(parasArray);
                topDictionary.Add(k, parasArray); k += 1; sublist.Clear();
            }
            else { topDictionary.Add(k, sublist.ToArray()); k += 1; sublist.Clear(); }


            // Key 2 holds only the address, printed as one full-width top row.
            if (model.BuyerAdd)
            {
                sublist.Add("BuyerAdd#=First(Fields!ShipAddr.Value, \"DeliveryDataSet_DeliveryBill\")");
            }
            if (sublist.Count > 0)
            {
                parasArray = new string[sublist.Count]; sublist.CopyTo(parasArray);
                topDictionary.Add(k, parasArray); k += 1; sublist.Clear();
            }
            else { topDictionary.Add(k, sublist.ToArray()); k += 1; sublist.Clear(); }

            if (model.InvoiceTitle)
            {
                sublist.Add("InvoiceTitle#=First(Fields!InvoiceTitle.Value, \"DeliveryDataSet_DeliveryBill\")");
            }
            if (sublist.Count > 0)
            {
                parasArray = new string[sublist.Count]; sublist.CopyTo(parasArray);
                topDictionary.Add(k, parasArray); k += 1; sublist.Clear();
            }
            else { topDictionary.Add(k, sublist.ToArray()); k += 1; sublist.Clear(); }

            // The SellerMessage flag adds an entry named BuyerMessage that reads the SellerMemo
            // field.
            if (model.SellerMessage)
            {
                sublist.Add("BuyerMessage#=First(Fields!SellerMemo.Value, \"DeliveryDataSet_DeliveryBill\")");
            }
            if (sublist.Count > 0)
            {
                parasArray = new string[sublist.Count]; sublist.CopyTo(parasArray);
                topDictionary.Add(k, parasArray); k += 1; sublist.Clear();
            }
            else { topDictionary.Add(k, sublist.ToArray()); k += 1; sublist.Clear(); }

            // Key 5 is the last top key; CreateNewNode prints keys 2 to 5 as one full-width row
            // each.
            if (model.OrderNum)
            {
                sublist.Add("OrderNum#=First(Fields!OrderNos.Value, \"DeliveryDataSet_DeliveryBill\")");
            }
            if (sublist.Count > 0)
            {
                parasArray = new string[sublist.Count]; sublist.CopyTo(parasArray);
                topDictionary.Add(k, parasArray); k += 1; sublist.Clear();
            }
            else { topDictionary.Add(k, sublist.ToArray()); k += 1; sublist.Clear(); }

            //中部
            k = 0; sublist.Clear();
            // The middle section has only key 0, with up to five values, which fits its five
            // right-aligned columns.
            if (model.MerchandiseAllCount)
            {
                sublist.Add("MerchandiseAllCount#=\"合计数量：\" + CStr(First(Fields!ItemsCount.Value, \"DeliveryDataSet_DeliveryBill\"))");
            }
            if (model.MerchandiseAllPostPrice)
            {
                sublist.Add("MerchandiseAllPostPrice#=\"应付邮资：￥\" + FormatNumber(First(Fields!TotalFreightFee.Value, \"DeliveryDataSet_DeliveryBill\"),Parameters!ParmNumDigits.Value)");
            }
            if (model.MerchandiseAllDisCount)
            {
                sublist.Add("MerchandiseAllDisCount#=\"折扣优惠：￥\" + FormatNumber(First(Fields!TotalDiscount.Value, \"DeliveryDataSet_DeliveryBill\"),Parameters!ParmNumDigits.Value)");
            }

            // The total amount is always added, so middle key 0 is never empty and CreateNewNode
            // always builds the middle row.
            sublist.Add("MerchandiseAllPostAndAllPrice#=\"合计金额：￥\" + FormatNumber(First(Fields!TotalPrice.Value, \"DeliveryDataSet_DeliveryBill\"),Parameters!ParmNumDigits.Value)");
            if (model.CodFee)
            {
                sublist.Add("CodFee#=\"买家服务费：￥\" + FormatNumber(First(Fields!CodFee.Value, \"DeliveryDataSet_DeliveryBill\"),Parameters!ParmNumDigits.Value)");
            }
            if (sublist.Count > 0)
            {
                parasArray = new string[sublist.Count]; sublist.CopyTo(parasArray);
                middleDicrionary.Add(k, parasArray); k += 1; sublist.Clear();
            }
            else { middleDicrionary.Add(k, sublist.ToArray()); k += 1; sublist.Clear(); }

            //底部            
            k = 0; sublist.Clear();
            // Down key 0 holds up to four seller fields; CreateNewNode sets SellerID's span from
            // this count.
            if (model.SellerName)
            {
                sublist.Add("SellerName#=First(Fields!SellerName.Value, \"DeliveryDataSet_DeliveryBill\")");
            }
            if (model.SellerID)
            {
                sublist.Add("SellerID#=First(Fields!SellerId.Value, \"DeliveryDataSet_DeliveryBill\")");
            }
            if (model.SellerPhone)
            {
                sublist.Add("SellerPhone#=First(Fields!SellerMobile.Value, \"DeliveryDataSet_DeliveryBill\")");
            }
            if (model.SellerTelephone)
            {
                sublist.Add("SellerTelephone#=First(Fields!SellerPhone.Value,\"DeliveryDataSet_DeliveryBill\")");
            }
            if (sublist.Count > 0)
            {
                parasArray = new string[sublist.Count]; sublist.CopyTo(parasArray);
                downDicrionary.Add(k, parasArray); k += 1; sublist.Clear();
            }
            else { downDicrionary.Add(k, sublist.ToArray()); k += 1; sublist.Clear(); }

            // Key 1 holds up to three values; ShopName's span in CreateNewNode depends on this
            // count.
            if (model.ShopName)
            {
                sublist.Add("ShopName#=First(Fields!ShopName.Value, \"DeliveryDataSet_DeliveryBill\")");
            }
            if (model.DlyCompany)
            {
                sublist.Add("DlyCompany#=First(Fields!DlyCompany.Value, \"DeliveryDataSet_DeliveryBill\")");
            }
            if (model.DlyNum)
            {
                sublist.Add("DlyNum#=First(Fields!DlyNum.Value, \"DeliveryDataSet_DeliveryBill\")");
            }
            if (sublist.Count > 0)
            {
                parasArray = new string[sublist.Count]; sublist.CopyTo(parasArray);
                downDicrionary.Add(k, parasArray); k += 1; sublist.Clear();
            }
            else { downDicrionary.Add(k, sublist.ToArray()); k += 1; sublist.Clear(); }

            // Key 2 holds the seller address, printed as one full-width down row.
            if (model.SellerAdd)
            {
                sublist.Add("SellerAdd#=First(Fields!SellerAdd.Value, \"DeliveryDataSet_DeliveryBill\")");
            }
            if (sublist.Count > 0)
            {
                parasArray = new string[sublist.Count]; sublist.CopyTo(parasArray);
                downDicrionary.Add(k, parasArray); k += 1; sublist.Clear();
            }
            else { downDicrionary.Add(k, sublist.ToArray()); k += 1; sublist.Clear(); }
            k = 0;
        }




    }


}
