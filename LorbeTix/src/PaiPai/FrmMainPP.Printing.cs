/*
 * Supports the main order form's printing, export and list upkeep. It loads and switches UI skins,
 * checks that express and shipping printers are matched, formats per-order check lines, groups and
 * counts orders for printing, and maps status filter codes to Taobao and PaiPai state strings.
 * Orders arrive as TradeInfo lists, either the selection or the full TradeList of
 * ucPaiPaiDataList1. GetAllPayTrade, the memo methods and the refresh methods change those objects
 * or lists and then call RefreshTradeView once. Template packages are written to and read from zip
 * archives, with extraction kept to paths under a base folder. RefreshTradeByCheck may be called
 * off the UI thread and moves itself onto it before editing the list.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList;
using LorbeTix.Biz;
using LorbeTix.Controls.PaiPai;
using LorbeTix.Data;
using LorbeTix.Helper;
using ICSharpCode.SharpZipLib.Zip;
using Garroren.Model;
using log4net;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.POIFS.FileSystem;
using Garroren.Utility;
using log4net.Config;
using Garroren.BLL;
namespace LorbeTix.PaiPai
{
    public partial class FrmMainPP : BaseForm
    {

        #region 属性

        #region 皮肤

        /// <summary>
        /// Builds the skin submenu and applies the saved skin. OnSwitchSkin reads the Tag values
        /// set here, so the menu items only work once this has run.
        /// </summary>
        private void LoadSkin()
        {

            #region 皮肤设置
            // 窗体应用程序的皮肤
            DevExpress.Skins.SkinManager.EnableFormSkins();

            // 取得窗体应用程序的皮肤

            string strLOOKFEEL_SKINNAME = UIHelper.GetAppUISkinName();
            // Applies the skin that OnSwitchSkin saved through SetAppUISkinName, so the user's
            // choice carries over between runs.
            this.defaultLookAndFeel1.LookAndFeel.SkinName = strLOOKFEEL_SKINNAME;

            List<string> allSkinNames = new List<string>();

            foreach (SkinContainer sc in DevExpress.Skins.SkinManager.Default.Skins)
            {
                allSkinNames.Add(sc.SkinName);
            }
            allSkinNames.Sort();

            // Keys are DevExpress skin names, which are stored in item Tags and in settings;
            // values are the menu captions. Only skins listed here appear in the menu, whatever
            // SkinManager has registered.
            Dictionary<string, string> SkinList = new Dictionary<string, string>();
            SkinList.Add("Black", "黑色");
            SkinList.Add("Blue", "蓝色");
            SkinList.Add("Caramel", "焦糖");
            SkinList.Add("Coffee", "咖啡");
            SkinList.Add("Dark Side", "暗夜");
            SkinList.Add("Darkroom", "暗室");
            SkinList.Add("Foggy", "朦胧");
            SkinList.Add("Glass Oceans", "玻璃海");
            SkinList.Add("High Contrast", "高亮");
            SkinList.Add("iMaginary", "虚幻");
            SkinList.Add("Liquid Sky", "天空");
            SkinList.Add("London Liquid Sky", "伦敦天空");
            SkinList.Add("McSkin", "摩纳哥");
            SkinList.Add("Pumpkin", "南瓜");
            SkinList.Add("Sharp", "锐利");
            SkinList.Add("Sharp Plus", "利箭");
            SkinList.Add("Springtime", "春天");
            SkinList.Add("Stardust", "星团");
            SkinList.Add("Summer 2008", "夏季");
            SkinList.Add("The Asphalt World", "沥青");
            SkinList.Add("Valentine", "情人节");
            SkinList.Add("Xmas 2008 Blue", "圣诞节");
            SkinList.Add("Office 2007 Black", "Office 2007黑");
            SkinList.Add("Office 2007 Blue", "Office 2007蓝");
            SkinList.Add("Office 2007 Green", "Office 2007绿");
            SkinList.Add("Office 2007 Pink", "Office 2007粉");
            SkinList.Add("Office 2007 Silver", "Office 2007银");

            foreach (string skinstring in SkinList.Keys)
            {
                // Every item created here calls OnSwitchSkin when clicked.
                CheckBarItem item = new CheckBarItem(bar2.Manager, SkinList[skinstring], new ItemClickEventHandler(OnSwitchSkin),
                       DevExpress.LookAndFeel.ActiveLookAndFeelStyle.WindowsXP);
                item.Tag = skinstring;
                // Items sharing GroupIndex 1 act as one radio group, so checking one unchecks the
                // one checked before.
                item.GroupIndex = 1;
                // Only an exact key match is checked, so a saved skin that is not a key above
                // leaves every item unchecked.
                if (skinstring == strLOOKFEEL_SKINNAME)
                {
                    item.Checked = true;
                }
                this.bsiSkins.ItemLinks.Add(item);
            }

            #endregion

        }

        /// <summary>
        /// Applies the chosen skin in three places: this form's LookAndFeel, the default look and
        /// feel, and the saved setting that LoadSkin reads back.
        /// </summary>
        private void OnSwitchSkin(object sender, ItemClickEventArgs e)
        {
            if (LookAndFeel != null)
            {
                // Tag holds the English skin key set in LoadSkin, not the Chinese caption.
                string skinName = ((CheckBarItem)e.Item).Tag.ToString();
                LookAndFeel.SetSkinStyle(skinName);
                this.defaultLookAndFeel1.LookAndFeel.SkinName = skinName;
                LorbeTix.Helper.UIHelper.SetAppUISkinName(skinName);
            }
        }
        #endregion
        /// <summary>
        /// Returns true only when both the express-bill printer and the shipping-bill printer are
        /// set. The express printer is the default from bllUserKDForm; the shipping printer is the
        /// "printer.fh" setting. Otherwise it warns and opens LockPrinterForm modally. The return
        /// value is fixed before that dialog opens, so the caller still gets false after the user
        /// matches printers there.
        /// </summary>
        private bool PrinterHasLocked()
        {

            string newPrinter = "";
            Garroren.Model.UserKDFormsInfo ukfInfo = bllUserKDForm.GetDefaultPrinter();

            if (ukfInfo != null)
            {
                // With no default record, newPrinter stays empty and the check below fails.
                newPrinter = ukfInfo.PrinterName;
            }
            string fhPrinter = UIHelper.GetConfigByKey("printer.fh");

            bool isLocked = (newPrinter != "" && fhPrinter != "");
            if (!isLocked)
            {
                string Message = "未匹配快递单、发货单对应的打印机，请先匹配！\r\n\r\n该项配置在【打印设置】->【锁定/匹配快递打印机】中。";
                UIHelper.ShowMessage(Message, "提示");

                LockPrinterForm lpf = new LockPrinterForm();
                lpf.ShowDialog();
            }
            return isLocked;

        }


        /// <summary>
        /// Groups orders by DlyForm and keeps input order within each group. Orders with a null or
        /// empty DlyForm share the key "NOMD". Example: forms "A", empty, "A" give {"A": [first,
        /// third], "NOMD": [second]}.
        /// </summary>
        private Dictionary<string, List<TradeInfo>> GetMDInfo(List<TradeInfo> rows)
        {
            Dictionary<string, List<TradeInfo>> resultDictionary = new Dictionary<string, List<TradeInfo>>();
            string mdCode = null;
            foreach (TradeInfo tradeInfo in rows)
            {
                // The key is chosen per order before the lookup, so "NOMD" is just another group
                // in the result.
                mdCode = string.IsNullOrEmpty(tradeInfo.DlyForm) ? "NOMD" : tradeInfo.DlyForm;

                if (resultDictionary.ContainsKey(mdCode))
                {
                    resultDictionary[mdCode].Add(tradeInfo);
                }
                else
                {
                    List<TradeInfo> tInfoList = new List<TradeInfo>();
                    tInfoList.Add(tradeInfo);

                    resultDictionary.Add(mdCode, tInfoList);
                }
            }
            return resultDictionary;
        }

        /// <summary>
        /// 打印前的验证，将已打单的订单编号和收件人姓名格式化输出
        /// </summary>
        /// <param name="tradeInfo"></param>
        /// <param name="message"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private bool BeforeKDPrintCheck(TradeInfo tradeInfo, ref string message, int index)
        {
            // Builds one fixed-column line for the check message and returns false when
            // DlyBillStatus is 1. message is set in both cases.
            string indexStr = index.ToString();
            string name = tradeInfo.BuyerIdent;
            string title = tradeInfo.GoodsTitle;


            // Right-aligns the index in four characters: index 7 gives "   7". Index 12345 gets no
            // padding, because FillStringByEmpty returns "" for a negative count.
            indexStr = FillStringByEmpty(4 - indexStr.Length) + indexStr;
            // Roughly centres the buyer in 20 columns. A 3-character name gets (20-3)/2 = 8
            // leading spaces; names of 19 or more characters get none.
            name = FillStringByEmpty((20 - name.Length) / 2) + name;
            title = FillStringByEmpty(12) + title;

            message = indexStr + name + title;
            // A status of 1 is the already-printed case from the summary; the caller gets false
            // together with the formatted line.
            if (tradeInfo.DlyBillStatus == 1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns count spaces. Zero or negative counts give an empty string, which the padding
        /// above relies on for long values.
        /// </summary>
        private string FillStringByEmpty(int count)
        {
            string fillString = "";
            for (int i = 0; i < count; i++)
            {
                fillString += " ";
            }
            return fillString;
        }

        /// <summary>
        /// Finds parent orders of the selection that the user did not select. For each selected
        /// order with a ParentTradeNo, it collects trades in the full TradeList whose TradeNo
        /// equals that parent number. Each parent appears once in the result, and none that is
        /// already selected.
        /// </summary>
        private List<TradeInfo> GetLostOrder(List<TradeInfo> selRows)
        {
            List<TradeInfo> result = new List<TradeInfo>();
            List<TradeInfo> findResult = null;
            List<TradeInfo> riddleList = this.ucPaiPaiDataList1.TradeList;
            for (int i = 0; i < selRows.Count; i++)
            {
                // The lambda reads selRows[i] while FindAll runs within this iteration, so it sees
                // the current row. The empty check makes rows without a parent match nothing.
                findResult = riddleList.FindAll(trade => !string.IsNullOrEmpty(selRows[i].ParentTradeNo) && trade.TradeNo == selRows[i].ParentTradeNo);

                if (findResult != null && findResult.Count > 0)
                {
                    foreach (TradeInfo trade in findResult)
                    {
                        if (!result.Contains(trade) && !selRows.Contains(trade))
                        {
                            result.Add(trade);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Unlike the express check, this returns an int code. It returns 2 with message set when
        /// ShipBillStatus is 1; otherwise it returns 0 and leaves message as it was. Null buyer or
        /// title values become empty strings before padding.
        /// </summary>
        private int BeforeFHPrintCheck(TradeInfo tradeInfo, ref string message, int index)
        {
            if (tradeInfo.ShipBillStatus == 1)
            {
                string indexStr = index.ToString();
                string name = string.IsNullOrEmpty(tradeInfo.BuyerIdent) ? "" : tradeInfo.BuyerIdent;
                string title = string.IsNullOrEmpty(tradeInfo.GoodsTitle) ? "" : tradeInfo.GoodsTitle;

                indexStr = FillStringByEmpty(4 - indexStr.Length) + indexStr;
                name = FillStringByEmpty((20 - name.Length) / 2) + name;
                title = FillStringByEmpty(12) + title;

                message = indexStr + name + title;
                return 2;
            }
            return 0;
        }

        /// <summary>
        /// Counts how many print jobs the orders form after merging: orders with the same merge key
        /// count once. Example without regeneration: two orders with PrintNo "P1" and one with no
        /// PrintNo give the keys "P1" and one computed key, so the count is 2.
        /// </summary>
        private int GetPrintCount(List<TradeInfo> rows, bool isReGenerateOld)
        {
            Dictionary<string, string> mergeOrder = new Dictionary<string, string>();
            string mergeOrderKey = null;
            string tradeNo = null;
            foreach (TradeInfo tradeInfo in rows)
            {
                if (isReGenerateOld)
                {
                    // When regenerating, existing print numbers are ignored and every key is
                    // recomputed from the order by TBOrderService.MakeMergeOrderKey.
                    mergeOrderKey = TBOrderService.MakeMergeOrderKey(tradeInfo);
                }
                else
                {
                    // Otherwise an existing PrintNo serves as the key, so orders already numbered
                    // together stay together.
                    mergeOrderKey = string.IsNullOrEmpty(tradeInfo.PrintNo) ? TBOrderService.MakeMergeOrderKey(tradeInfo) : tradeInfo.PrintNo;
                }

                tradeNo = "";

                if (!mergeOrder.ContainsKey(mergeOrderKey))
                {
                    mergeOrder.Add(mergeOrderKey, tradeNo);
                }
                else
                {
                    mergeOrder[mergeOrderKey] += "###" + tradeNo;
                }
            }

            return mergeOrder.Count;
        }

        /// <summary>
        /// Joins the Taobao and PaiPai state strings for status into one SQL condition. Example:
        /// status "DROP", andOr "OR" and sqlOperator "=" give "[State] = 'TRADE_CLOSED' OR [State]
        /// = 'TRADE_CLOSED_BY_TAOBAO' OR [State] = 'DS_DEAL_CANCELLED' OR [State] = 'DS_CLOSED'".
        /// An unknown status gives an empty string.
        /// </summary>
        private string GetApiStatusSql(string status, string andOr, string sqlOperator)
        {
            List<string> tradeStatusList = GetApiStatus(status);

            string whereStr = "";
            foreach (string tradeStatus in tradeStatusList)
            {
                // The separator goes only between terms, so a single state gets no leading or
                // trailing andOr.
                if (whereStr.Length > 0)
                {
                    whereStr += string.Format(" {0} ", andOr);
                }
                whereStr += string.Format("[State] {0} '{1}'", sqlOperator, tradeStatus);
            }

            return whereStr;
        }

        /// <summary>
        /// Taobao states come first, then PaiPai states, appended to the new list that
        /// GetTBApiStatus returns.
        /// </summary>
        private List<string> GetApiStatus(string status)
        {
            List<string> apiStatus = GetTBApiStatus(status);
            apiStatus.AddRange(GetPPApiStatus(status));
            return apiStatus;
        }

        //设置拍拍订单过滤状态
        private List<string> GetPPApiStatus(string status)
        {
            // Filter codes NOT_PAID, PAID, SEND, DROP, NOT_SEND and SUCCESS map to PaiPai DS_
            // states. DROP and NOT_SEND map to two states each; any other code gives an empty
            // list.
            List<string> tradeStatusList = new List<string>();
            switch (status)
            {
                case "NOT_PAID":
                    tradeStatusList.Add("DS_WAIT_BUYER_PAY");
                    break;
                case "PAID":
                    tradeStatusList.Add("DS_WAIT_SELLER_DELIVERY");
                    break;
                case "SEND":
                    tradeStatusList.Add("DS_WAIT_BUYER_RECEIVE");
                    break;
                case "DROP":
                    tradeStatusList.Add("DS_DEAL_CANCELLED");
                    tradeStatusList.Add("DS_CLOSED");
                    break;
                case "NOT_SEND":
                    tradeStatusList.Add("DS_WAIT_BUYER_PAY");
                    tradeStatusList.Add("DS_WAIT_SELLER_DELIVERY");
                    break;
                case "SUCCESS":
                    tradeStatusList.Add("DS_DEAL_END_NORMAL");
                    break;
            }

            return tradeStatusList;
        }
        //设置淘宝订单过滤状态
        private List<string> GetTBApiStatus(string status)
        {
            // Same codes as the PaiPai mapping, with Taobao state names; an unknown code again
            // gives an empty list.
            List<string> tradeStatusList = new List<string>();
            switch (status)
            {
                case "NOT_PAID":
                    tradeStatusList.Add("WAIT_BUYER_PAY");
                    break;
                case "PAID":
                    tradeStatusList.Add("WAIT_SELLER_SEND_GOODS");
                    break;
                case "SEND":
                    tradeStatusList.Add("WAIT_BUYER_CONFIRM_GOODS");
                    break;
                case "DROP":
                    tradeStatusList.Add("TRADE_CLOSED");
                    tradeStatusList.Add("TRADE_CLOSED_BY_TAOBAO");
                    break;
                case "NOT_SEND":
                    tradeStatusList.Add("WAIT_BUYER_PAY");
                    tradeStatusList.Add("WAIT_SELLER_SEND_GOODS");
                    break;
                case "SUCCESS":
                    tradeStatusList.Add("TRADE_FINISHED");
                    break;
            }

            return tradeStatusList;
        }


        /// <summary>
        /// 剔除待付款的订单及同一买家的其他订单
        /// </summary>
        /// <param name="tradelist"></param>
        /// <returns></returns>
        private List<TradeInfo> GetAllPayTrade(List<TradeInfo> tradelist)
        {
            // Removes each unpaid order, and every other order of the same buyer in the same shop,
            // from the given list. It returns that same list object, so the caller's list is
            // changed. A null input gives a new empty list.
            if (tradelist == null)
            {
                return new List<TradeInfo>();
            }

            Dictionary<string, List<TradeInfo>> payDictionary = new Dictionary<string, List<TradeInfo>>();

            Dictionary<string, List<TradeInfo>> noPayDictionary = new Dictionary<string, List<TradeInfo>>();

            string payKey = string.Empty;
            List<TradeInfo> tempList = null;
            foreach (TradeInfo tradeInfo in tradelist)
            {
                // The key joins shop ident, shop type and buyer, then repeats type and ident.
                // Example: shop "S1", type "TB", buyer "b" give "S1TBbTBS1".
                payKey = tradeInfo.ShopIdent + tradeInfo.ShopType + tradeInfo.BuyerIdent +
                    tradeInfo.ShopType + tradeInfo.ShopIdent;
                // payDictionary collects orders in either platform's awaiting-payment state;
                // noPayDictionary collects all the rest.
                if (tradeInfo.State.Equals("DS_WAIT_BUYER_PAY") || tradeInfo.State.Equals("WAIT_BUYER_PAY"))
                {
                    if (payDictionary.ContainsKey(payKey))
                    {
                        payDictionary[payKey].Add(tradeInfo);
                    }
                    else
                    {
                        tempList = new List<TradeInfo>();
                        tempList.Add(tradeInfo);
                        payDictionary.Add(payKey, tempList);
                    }
                }
                else
                {
                    if (noPayDictionary.ContainsKey(payKey))
                    {
                        noPayDictionary[payKey].Add(tradeInfo);
                    }
                    else
                    {
                        tempList = new List<TradeInfo>();
                        tempList.Add(tradeInfo);
                        noPayDictionary.Add(payKey, tempList);
                    }
                }
            }

            // For each buyer key that has an unpaid order, that buyer's other orders are removed
            // first, then the unpaid ones. Buyers with no unpaid order keep all their orders.
            // Example: buyer b with one paid and one unpaid order loses both.
            foreach (KeyValuePair<string, List<TradeInfo>> kvp in payDictionary)
            {
                if (noPayDictionary.ContainsKey(kvp.Key))
                {
                    foreach (TradeInfo tradeInfo in noPayDictionary[kvp.Key])
                    {
                        tradelist.Remove(tradeInfo);
                    }
                }

                foreach (TradeInfo tradeInfo in payDictionary[kvp.Key])
                {
                    tradelist.Remove(tradeInfo);
                }

            }
            return tradelist;
        }

        #region 发货单导出Excel

        /// <summary>
        /// 导出发货单excel
        /// </summary>
        /// <param name="tradelist"></param>
        private void ExportFHExcel(List<TradeInfo> tradelist)
        {
            // A null or empty list only prompts the user to select orders.
            if (tradelist != null && tradelist.Count > 0)
            {
                try
                {
                    // The default file name is the current time as 14 digits, from year to second,
                    // plus ".xls".
                    string defaultName = DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls";
                    SaveFileDialog saveFrm = new SaveFileDialog();
                    saveFrm.Filter = "Excel文件（*.xls）|*.xls";
                    saveFrm.FileName = defaultName;
                    // The orders are grouped and the helper is built before the dialog opens. An
                    // error there is reported by the outer catch even before the user can cancel.
                    Dictionary<string, List<TradeInfo>> fhDictionary = UIHelper.AnalyzeFHTradeInfo(tradelist);
                    FHExcelHelper excelHelper = new FHExcelHelper(fhDictionary);
                    if (saveFrm.ShowDialog(this) == DialogResult.OK)
                    {
                        WaitDialogForm fWait = new WaitDialogForm("正在导出发货单Excel...", "请稍候");
                        try
                        {
                            excelHelper.ExportExcel(saveFrm.FileName);
                            UIHelper.ShowMessage("导出发货单Excel成功！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        finally
                        {
                            // The wait form is closed whether the export succeeds or throws.
                            fWait.Close();
                            fWait.Dispose();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in grouping, the dialog or the export ends here as a message and
                    // is not rethrown.
                    UIHelper.ShowMessage("导出发货单Excel失败！\r\n" + ex.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                UIHelper.ShowMessage("请先选择要打印的订单！");
            }
        }


        #endregion

        /// <summary>
        /// True when any order has a PrintNo longer than six characters; shorter or empty print
        /// numbers do not count.
        /// </summary>
        private bool IsExsistPrintNo(List<TradeInfo> tradelist)
        {

            if (tradelist != null && tradelist.Count > 0)
            {
                //判断所选记录的打印编号值是否含有大于6位的
                foreach (TradeInfo tradeInfo in tradelist)
                {
                    if (!string.IsNullOrEmpty(tradeInfo.PrintNo) && tradeInfo.PrintNo.Length > 6)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 是否重新生成旧的打印编号
        /// </summary>
        /// <param name="tradelist"></param>
        /// <returns></returns>
        private int ReGeneratePrintNo(List<TradeInfo> tradelist)
        {
            // Returns 1 to regenerate every print number, 0 to number only orders without one, and
            // -1 when the user cancels. When no long PrintNo exists there is nothing to ask, and 1
            // is returned.
            bool result = true;

            if (IsExsistPrintNo(tradelist))
            {
                DialogResult askResult = UIHelper.ShowMessage("是否清空当前的打印编号，重新自动合并订单并生成对应的打印编号？\r\n是：全部重新生成；否：仅生成未生成过的订单", "已有订单存在打印编号", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                if (askResult == DialogResult.Cancel)
                {
                    return -1;
                }
                if (askResult == DialogResult.No)
                {
                    result = false;
                }
            }

            if (!result)
                return 0;
            return 1;
        }


        /// <summary>
        /// Selects orders for a delivery notice. The receiver mobile must pass
        /// TextHelper.ValidateMobileSMS. The order must also be awaiting buyer receipt on PaiPai or
        /// Taobao, or have ShipStatus 1 with a delivery bill number. A null input gives an empty
        /// list.
        /// </summary>
        private List<TradeInfo> GetDlyNoticeTradeList(List<TradeInfo> list)
        {
            List<TradeInfo> tradelist = new List<TradeInfo>();
            if (list != null && list.Count > 0)
            {
                foreach (TradeInfo tradeInfo in list)
                {
                    if (!TextHelper.ValidateMobileSMS(tradeInfo.ReceiverMobile))
                    {
                        continue;
                    }
                    if (tradeInfo.State.Equals("DS_WAIT_BUYER_RECEIVE"))
                    {
                        tradelist.Add(tradeInfo);
                    }
                    else if (tradeInfo.State.Equals("WAIT_BUYER_CONFIRM_GOODS"))
                    {
                        tradelist.Add(tradeInfo);
                    }
                    else if (tradeInfo.ShipStatus.Equals(1) &&
                         !string.IsNullOrEmpty(tradeInfo.DlyBillNo))
                    {
                        tradelist.Add(tradeInfo);
                    }
                }
            }
            return tradelist;
        }

        #region ZIP打包

        /// <summary>
        /// Writes each template file, and its image when present, into one archive under a folder
        /// named after the template. Example: template "C:\t\ems.xml" with image "/img/ems.jpg"
        /// gives the entries "ems\ems.xml" and "ems\ems.jpg". The image is read from
        /// WebRootPath\img\ems.jpg.
        /// </summary>
        private void ZipFiles(List<KDPrintTemplate> list, string zipFileName)
        {
            using (ZipOutputStream s = new ZipOutputStream(File.Create(zipFileName)))
            {
                // Level 9 is the highest deflate compression.
                s.SetLevel(9);
                string file1 = null;
                string file2 = null;
                foreach (KDPrintTemplate kdpt in list)
                {

                    file1 = Path.GetFileNameWithoutExtension(kdpt.TemplateFileName);
                    file2 = Path.GetFileName(kdpt.TemplateFileName);
                    ZipEntry entry = new ZipEntry(Path.Combine(file1, file2));

                    WriteZipOutputStream(s, entry, kdpt.TemplateFileName);

                    // Rewrites kdpt.image in place as a relative Windows path, so the object keeps
                    // this form after the call. Without dropping the leading separator,
                    // Path.Combine would treat the path as rooted and ignore WebRootPath.
                    kdpt.image = kdpt.image.Replace('/', '\\');
                    if (kdpt.image.StartsWith("\\"))
                    {
                        kdpt.image = kdpt.image.Substring(1);
                    }
                    string localImageFileName = Path.Combine(SysConfig.WebRootPath, kdpt.image);

                    // Missing images are skipped, so a package entry may hold only the template.
                    if (File.Exists(localImageFileName))
                    {
                        entry = new ZipEntry(Path.Combine(file1, Path.GetFileName(kdpt.image)));
                        WriteZipOutputStream(s, entry, localImageFileName);

                    }
                }

                // Finish writes the archive's central directory; the using block then disposes the
                // stream as well.
                s.Finish();
                s.Close();
            }

        }

        /// <summary>
        /// Starts the entry and copies the file into it in 4 KB chunks. The time is set before
        /// PutNextEntry because that call writes the entry header.
        /// </summary>
        private void WriteZipOutputStream(ZipOutputStream s, ZipEntry entry, string fileName)
        {
            byte[] buffer = new byte[4096];
            entry.DateTime = DateTime.Now;
            s.PutNextEntry(entry);

            try
            {
                using (FileStream fs = File.OpenRead(fileName))
                {
                    int sourceBytes;
                    do
                    {
                        // The last pass reads 0 bytes and writes nothing, which ends the loop.
                        sourceBytes = fs.Read(buffer, 0, buffer.Length);
                        s.Write(buffer, 0, sourceBytes);
                    } while (sourceBytes > 0);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Extracts each entry under strBaseDir and skips entries that GetEntryTargetPath rejects.
        /// Directory entries only cause folders to be created; file entries overwrite any existing
        /// file at the target.
        /// </summary>
        private void UnZipFile(string zipFileName, string strBaseDir)
        {
            using (ZipInputStream s = new ZipInputStream(File.OpenRead(zipFileName)))
            {
                ZipEntry theEntry;
                while ((theEntry = s.GetNextEntry()) != null)
                {

                    // Resolving first means every folder and file below comes from the checked
                    // absolute path, not from the raw entry name.
                    string targetPath = GetEntryTargetPath(strBaseDir, theEntry.Name);
                    if (targetPath == null)
                    {
                        continue;
                    }

                    string directoryName = Path.GetDirectoryName(theEntry.Name);
                    string fileName = Path.GetFileName(theEntry.Name);

                    if (directoryName.Length > 0)
                    {
                        // Parent folders are created from the resolved target path, so they land
                        // under the base folder.
                        Directory.CreateDirectory(Path.GetDirectoryName(targetPath));
                    }

                    if (fileName != String.Empty)
                    {
                        using (FileStream streamWriter = File.Create(targetPath))
                        {

                            int size = 0;
                            byte[] data = new byte[4096];
                            while (true)
                            {
                                // ZipInputStream.Read returns 0 at the end of the current entry,
                                // not the archive, so the next GetNextEntry call continues with
                                // the following entry.
                                size = s.Read(data, 0, data.Length);
                                if (size > 0)
                                {
                                    streamWriter.Write(data, 0, size);
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }

                    }

                }
            }

        }

        /// <summary>
        /// Returns the absolute path an entry would extract to, or null when the name is empty,
        /// rooted, or resolves outside the base folder. An empty base means the current directory.
        /// </summary>
        private string GetEntryTargetPath(string strBaseDir, string entryName)
        {
            if (string.IsNullOrEmpty(entryName) || Path.IsPathRooted(entryName))
            {
                return null;
            }
            string baseFull = Path.GetFullPath(string.IsNullOrEmpty(strBaseDir) ? "." : strBaseDir);
            // The trailing separator stops a sibling folder such as "C:\out2" from passing the
            // prefix test for the base "C:\out".
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseFull += Path.DirectorySeparatorChar;
            }
            // GetFullPath resolves ".." segments. With base "C:\out\", the entry "..\x.txt"
            // becomes "C:\x.txt", fails the prefix check and is rejected.
            string target = Path.GetFullPath(Path.Combine(baseFull, entryName));
            if (!target.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            return target;
        }

        #endregion

        /// <summary>
        /// Copies each selected order's buyer remark into its seller remark inside the "买家留言：["
        /// tag. Each changed order is saved with tradeBll.Update, and the grid is refreshed once at
        /// the end. Blank or whitespace-only remarks are counted as skipped.
        /// </summary>
        private void AddBuyerRemarkToMemo()
        {
            int copyCount = 0;
            int skipCount = 0;
            List<TradeInfo> tradeList = this.ucPaiPaiDataList1.GetSelectedTrades();
            foreach (TradeInfo tradeInfo in tradeList)
            {
                //买家备注为空
                if (string.IsNullOrEmpty(tradeInfo.BuyerRemark) || tradeInfo.BuyerRemark.Trim().Length == 0)
                {
                    skipCount++;
                    continue;
                }

                // Running this again replaces the text inside an existing tag instead of adding a
                // second one.
                tradeInfo.SellerRemark = AddMemoString(string.IsNullOrEmpty(tradeInfo.SellerRemark) ? "" : tradeInfo.SellerRemark, tradeInfo.BuyerRemark, "买家留言：[", "]");
                tradeBll.Update(tradeInfo);
                copyCount++;
            }
            this.ucPaiPaiDataList1.RefreshTradeView();
            UIHelper.ShowMessageEx(this, "跳过" + skipCount.ToString() + "个，复制" + copyCount.ToString() + "个，已把" + copyCount.ToString() + "个买家留言插入到订单备注。");
        }

        /// <summary>
        /// Same flow for the delivery bill number, under the "快递单号：[" tag; orders without a number
        /// are skipped.
        /// </summary>
        private void AddDlyNoToMemo()
        {
            int copyCount = 0;
            int skipCount = 0;
            List<TradeInfo> tradeList = this.ucPaiPaiDataList1.GetSelectedTrades();
            foreach (TradeInfo tradeInfo in tradeList)
            {
                if (string.IsNullOrEmpty(tradeInfo.DlyBillNo))
                {
                    skipCount++;
                    continue;
                }
                tradeInfo.SellerRemark = AddMemoString(string.IsNullOrEmpty(tradeInfo.SellerRemark) ? "" : tradeInfo.SellerRemark, tradeInfo.DlyBillNo, "快递单号：[", "]");
                tradeBll.Update(tradeInfo);
                copyCount++;
            }
            this.ucPaiPaiDataList1.RefreshTradeView();
            UIHelper.ShowMessageEx(this, "跳过" + skipCount.ToString() + "个，复制" + copyCount.ToString() + "个，已把" + copyCount.ToString() + "个快递单号插入到订单备注。");
        }

        /// <summary>
        /// Inserts or replaces a tagged section in memo, which must not be null. If the prefix is
        /// present, the text between it and the next suffix is replaced: memo "ok买家留言：[old]!" with
        /// add "new" gives "ok买家留言：[new]!". If the prefix is absent, the section is appended to the
        /// end.
        /// </summary>
        private string AddMemoString(string memo, string add, string prefix, string suffix)
        {
            int idx = memo.IndexOf(prefix);
            if (idx >= 0)
            {
                string buyerMemo = memo.Substring(0, idx + prefix.Length);

                // The search starts one character into the prefix. The prefixes used here contain
                // no "]", so the first suffix found closes the tag.
                int nxt = memo.IndexOf(suffix, idx + 1);
                if (nxt >= 0)
                {
                    string preMemo = memo.Substring(nxt);
                    memo = buyerMemo + add + preMemo;
                }
                else
                {
                    // With no closing suffix, everything after the prefix is replaced by add plus
                    // the suffix.
                    memo = buyerMemo + add + suffix;
                }
            }
            else
            {
                memo = memo + prefix + add + suffix;
            }
            return memo;
        }
        #endregion

        /// <summary>
        /// 根据审核维护的数据来刷新列表
        /// </summary>
        /// <param name="tradeInfo">订单</param>
        public void RefreshTradeByCheck(TradeInfo tradeInfo, bool isRefund)
        {
            // May be called from a worker thread. In that case the update runs on the UI thread
            // through Invoke, which blocks until it finishes. Errors from either path are only
            // logged.
            try
            {
                if (this.InvokeRequired)
                {
                    ThreadStart threadStart = new ThreadStart(delegate
                                                                  {
                                                                      RefreshTradeByCheck(tradeInfo.ShopType, tradeInfo.ShopIdent, tradeInfo.TradeNo, tradeInfo.State, tradeInfo.StateDesc, isRefund);
                                                                  });
                    Invoke(threadStart);
                }
                else
                {
                    RefreshTradeByCheck(tradeInfo.ShopType, tradeInfo.ShopIdent, tradeInfo.TradeNo, tradeInfo.State, tradeInfo.StateDesc, isRefund);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("FrmMainPP.Methods:" + ex.ToString());
            }
        }

        /// <summary>
        /// 根据审核维护的数据来刷新列表
        /// </summary>
        /// <param name="tradeNo">交易号</param>
        private void RefreshTradeByCheck(string shopType, string shopIdent, string tradeNo, string tradeStatus, string tradeStatusDesc, bool isRefund)
        {
            List<TradeInfo> tradeList = this.ucPaiPaiDataList1.TradeList;
            if (tradeList == null || tradeList.Count == 0)
            {
                return;
            }
            // An order is identified by shop type, shop ident and trade number together; an order
            // not in the list is ignored.
            TradeInfo curTradeInfo = tradeList.Find(o => o.ShopType == shopType && o.ShopIdent == shopIdent && o.TradeNo == tradeNo);
            if (curTradeInfo == null)
            {
                return;
            }

            //取消的订单
            if (tradeStatus == "TRADE_CLOSED" || tradeStatus == "TRADE_CLOSED_BY_TAOBAO" || tradeStatus == "DS_DEAL_CANCELLED"
                || tradeStatus == "DS_CLOSED")
            {
                // Closed or cancelled orders, Taobao or PaiPai, leave the list whatever status
                // filter is active.
                tradeList.Remove(curTradeInfo);
                this.ucPaiPaiDataList1.RefreshTradeView();
                return;
            }

            bool needRefresh = false;

            // Only a real state change is applied. The order is then dropped when its new state no
            // longer fits the status filter in barCmbTradeStatus. Example: filter "PAID" with new
            // state "WAIT_BUYER_CONFIRM_GOODS" removes it. Filter codes with no case here keep the
            // order.
            if (curTradeInfo.State != tradeStatus)
            {
                needRefresh = true;
                curTradeInfo.State = tradeStatus;
                curTradeInfo.StateDesc = tradeStatusDesc;

                string code = (this.barCmbTradeStatus.EditValue as CodeNameListItem).Code;
                switch (code)
                {
                    case "NOT_PAID":
                        if (curTradeInfo.State != "WAIT_BUYER_PAY" && curTradeInfo.State != "DS_WAIT_BUYER_PAY")
                        {
                            needRefresh = true;
                            tradeList.Remove(curTradeInfo);
                        }
                        break;
                    case "PAID":
                        if (curTradeInfo.State != "WAIT_SELLER_SEND_GOODS" && curTradeInfo.State != "DS_WAIT_SELLER_DELIVERY")
                        {
                            needRefresh = true;
                            tradeList.Remove(curTradeInfo);
                        }
                        break;
                    case "SEND":
                        if (curTradeInfo.State != "WAIT_BUYER_CONFIRM_GOODS" && curTradeInfo.State != "DS_WAIT_BUYER_RECEIVE")
                        {
                            needRefresh = true;
                            tradeList.Remove(curTradeInfo);
                        }
                        break;
                    case "NOT_SEND":
                        if (curTradeInfo.State != "WAIT_BUYER_PAY" && curTradeInfo.State != "WAIT_SELLER_SEND_GOODS" && curTradeInfo.State != "DS_WAIT_BUYER_PAY" && curTradeInfo.State != "DS_WAIT_SELLER_DELIVERY")
                        {
                            needRefresh = true;
                            tradeList.Remove(curTradeInfo);
                        }
                        break;
                    case "SUCCESS":
                        if (curTradeInfo.State != "TRADE_FINISHED" && curTradeInfo.State != "DS_DEAL_END_NORMAL")
                        {
                            needRefresh = true;
                            tradeList.Remove(curTradeInfo);
                        }
                        break;
                }
            }
            //退换货中
            if (isRefund)
            {
                needRefresh = true;
                // A refund marks the order and forces a refresh even when the state is unchanged;
                // this also happens when the order was just removed.
                curTradeInfo.RefundStatus = 1;
            }
            // The grid is refreshed once, and only when something changed.
            if (needRefresh)
            {
                this.ucPaiPaiDataList1.RefreshTradeView();
            }
        }

        /// <summary>
        /// 刷新列表
        /// </summary>
        /// <param name="loginInfo">店铺信息</param>
        public void RefreshListWhenDownFinish(LoginInfo loginInfo)
        {
            // Reloads the orders for the current status filter after a shop's download finishes,
            // but only when the view includes that shop. The all-shops view always reloads.
            if (CurrentShopType == ShopType.All)
            {
                this.LoadTradeInfo((this.barCmbTradeStatus.EditValue as CodeNameListItem).Code);
            }
            else if (loginInfo.IsTaoBao)
            {
                // && binds tighter than ||, so this reads: the multi-Taobao view, or the
                // single-Taobao view whose current shop is the one just downloaded.
                if (CurrentShopType == ShopType.MultiTaoBao || CurrentShopType == ShopType.SingleTaoBao && UserService.CurrentShop != null && UserService.CurrentShop.ShopIdent == loginInfo.ShopIdent)
                {
                    this.LoadTradeInfo((this.barCmbTradeStatus.EditValue as CodeNameListItem).Code);
                }
            }
            else if (loginInfo.IsPaiPai)
            {
                // Same rule for PaiPai shops. A login that is neither Taobao nor PaiPai causes no
                // reload unless all shops are shown.
                if (CurrentShopType == ShopType.MultiPaiPai || CurrentShopType == ShopType.SinglePaiPai && UserService.CurrentShop != null && UserService.CurrentShop.ShopIdent == loginInfo.ShopIdent)
                {
                    this.LoadTradeInfo((this.barCmbTradeStatus.EditValue as CodeNameListItem).Code);
                }
            }
        }

    }

}
