/*
 * Builds the main form's skin menu and handles skin switching, and provides the helpers that the
 * printing, export and trade-list commands rely on. Printing starts by checking that both printers
 * are configured. Selected trades are then grouped by express template, checked for an earlier
 * print, and counted by merged print key. Generic status filters become platform state names and
 * SQL fragments, and templates are zipped or unzipped with their images. Background checks and
 * finished downloads update the displayed trade list on the UI thread, always going through
 * ucPaiPaiDataList1.TradeList and its RefreshTradeView.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Diagnostics;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Printing;

using Garroren.Model;
using Garroren.BLL;
using Garroren.Utility;
using log4net;
using LorbeTix.Helper;
using LorbeTix.Biz;
using LorbeTix.Data;
using ICSharpCode.SharpZipLib.Zip;


using DevExpress.XtraTreeList.Nodes;
using SoldaRia;

namespace LorbeTix
{
    public partial class FrmMain : BaseForm
    {
        #region 皮肤
        /// <summary>
        /// Applies the saved skin, then adds one checkable item per known skin to two menus and
        /// ticks the item whose key equals the saved skin name.
        /// </summary>
        private void LoadSkin()
        {
            // Enables DevExpress skinning of form frames as well as client controls, so the title
            // bars follow the chosen skin too.
            DevExpress.Skins.SkinManager.EnableFormSkins();
            string skinName = UIHelper.GetAppUISkinName();
            DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(UIHelper.GetAppUISkinName());
            // Each key is a DevExpress skin name passed to SetSkinStyle and each value is the
            // caption shown in the menu; a repeated key would make Add throw ArgumentException.
            Dictionary<string, string> skinList = new Dictionary<string, string>();            
            skinList.Add("Black", "黑色");
            skinList.Add("Blue", "蓝色");
            skinList.Add("Caramel", "焦糖");
            skinList.Add("Coffee", "咖啡");
            skinList.Add("Dark Side", "暗夜");
            skinList.Add("Darkroom", "暗室");
            skinList.Add("Foggy", "朦胧");
            skinList.Add("Glass Oceans", "玻璃海");
            skinList.Add("High Contrast", "高亮");
            skinList.Add("iMaginary", "虚幻");
            skinList.Add("Lilian", "莉莲");
            skinList.Add("Liquid Sky", "天空");
            skinList.Add("London Liquid Sky", "伦敦天空");
            skinList.Add("McSkin", "摩纳哥");
            skinList.Add("Money Twins", "钱币");
            skinList.Add("Pumpkin", "南瓜");
            skinList.Add("Seven", "Win7");
            skinList.Add("Seven Classic", "Win7 经典");
            skinList.Add("Sharp", "锐利");
            skinList.Add("Sharp Plus", "利箭");
            skinList.Add("Springtime", "春天");
            skinList.Add("Stardust", "星团");
            skinList.Add("Summer 2008", "夏季");
            skinList.Add("The Asphalt World", "沥青");
            skinList.Add("Valentine", "情人节");
            skinList.Add("Xmas 2008 Blue", "圣诞节");
            skinList.Add("DevExpress Dark Style", "黄昏");
            skinList.Add("DevExpress Style", "淡雅");
            skinList.Add("Office 2010 Black", "Office 2010黑");
            skinList.Add("Office 2010 Blue", "Office 2010蓝");
            skinList.Add("Office 2010 Silver", "Office 2010银");
            skinList.Add("Office 2007 Black", "Office 2007黑");
            skinList.Add("Office 2007 Blue", "Office 2007蓝");
            skinList.Add("Office 2007 Green", "Office 2007绿");
            skinList.Add("Office 2007 Pink", "Office 2007粉");
            skinList.Add("Office 2007 Silver", "Office 2007银");
            // Ensures that at most one item starts out checked, namely the first one whose key
            // matches the saved name; if no key matches, none is checked.
            bool set = false;
            foreach (string skin in skinList.Keys)
            {
                string newSkin = skinList[skin];
                // Clicking any of these items is routed to OnSwitchSkin, which reads the skin name
                // back from the item's Tag.
                CheckBarItem item = new CheckBarItem(bar2.Manager, newSkin,
                    new ItemClickEventHandler(OnSwitchSkin), DevExpress.LookAndFeel.ActiveLookAndFeelStyle.WindowsXP);
                item.Tag = skin;
                // Every skin item gets the same group index.
                item.GroupIndex = 1;
                if (set == false && skin == skinName)
                {
                    item.Checked = true;
                    set = true;
                }
                // The same item instance goes into both menus, so both show the same captions and
                // the same checked item.
                bsiSkins.ItemLinks.Add(item);
                barskinSubItem.ItemLinks.Add(item);
            }
        }

        /// <summary>
        /// Reads the skin name stored in the clicked item's Tag by LoadSkin, applies it at once,
        /// and saves it through UIHelper so the next LoadSkin picks it up.
        /// </summary>
        private void OnSwitchSkin(object sender, ItemClickEventArgs e)
        {
            if (e.Item is CheckBarItem)
            {
                string skinName = ((CheckBarItem)e.Item).Tag.ToString();
                DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(skinName);
                UIHelper.SetAppUISkinName(skinName);
            }
        }

        #endregion 皮肤
       

        #region 打印相关

        /// <summary>
        /// Returns true only when both printers are set: the express printer from the user's
        /// default form record and the ship-bill printer from the "printer.fh" config key.
        /// </summary>
        private bool PrinterHasLocked()
        {
            string printerName = "";
            UserKDFormsInfo info = bllUserKDForm.GetDefaultPrinter();
            if (info != null)
            {
                printerName = info.PrinterName;
            }
            string fhPrinter = UIHelper.GetConfigByKey("printer.fh");
            // An empty name on either side means the printer was never matched; the result is
            // computed before the dialog, so it stays false even if the user sets the printers
            // there and the command has to be started again.
            bool exsit = printerName != "" && fhPrinter != "";
            if (!exsit)
            {
                string message = "未匹配快递单、发货单对应的打印机，请先匹配！\r\n\r\n该项配置在【打印设置】->【锁定/匹配快递打印机】中。";
                UIHelper.ShowMessage(message, "提示");
                // Opens the printer-matching form modally, so the calling print command waits
                // until it is closed.
                LockPrinterForm lockPrinterForm = new LockPrinterForm();
                lockPrinterForm.ShowDialog();
            }
            return exsit;
        }

        /// <summary>
        /// 获取按【快递单模版】分组的订单
        /// </summary>
        /// <param name="rows">要打印的订单</param>
        /// <returns>按【快递单模版】分组的订单</returns>
        private Dictionary<string, List<TradeInfo>> GetMDInfo(List<TradeInfo> rows)
        {
            // Keys are template names and each list keeps the input order. For trades whose
            // templates are A, A and empty, the result is {"A": [t1, t2], "NOMD": [t3]}.
            Dictionary<string, List<TradeInfo>> mdInfo = new Dictionary<string, List<TradeInfo>>();
            string dlyForm = null;
            foreach (TradeInfo trade in rows)
            {
                // Null or empty templates are all gathered under the fixed key "NOMD", so those
                // trades form a single group.
                dlyForm = String.IsNullOrEmpty(trade.DlyForm) ? "NOMD" : trade.DlyForm;
                if (mdInfo.ContainsKey(dlyForm))
                {
                    mdInfo[dlyForm].Add(trade);
                }
                else
                {
                    List<TradeInfo> list = new List<TradeInfo>();
                    list.Add(trade);
                    mdInfo.Add(dlyForm, list);
                }
            }
            return mdInfo;
        }

        /// <summary>
        /// 打印快递单前的检测
        /// </summary>
        /// <param name="tradeInfo"></param>
        /// <returns>true：有问题；false：没问题</returns>
        private bool BeforeKDPrintCheck(TradeInfo tradeInfo, ref string message, int index)
        {            
            // Builds a fixed-width line for the check report whatever the print status is. Index 7
            // becomes "   7", buyer "abc" gets (20-3)/2 = 8 leading spaces, and the title gets 12.
            string strIndex = index.ToString();
            string strBuyerNickName = tradeInfo.BuyerIdent;
            string strGoodsTitle = tradeInfo.GoodsTitle;
            // When a value is longer than its field, for example an index of five digits or a
            // buyer name over 20 characters, the count passed in is negative and no padding is
            // added.
            strIndex = FillStringByEmpty(4 - strIndex.Length) + strIndex;
            strBuyerNickName = FillStringByEmpty((20 - strBuyerNickName.Length) / 2) + strBuyerNickName;
            strGoodsTitle = FillStringByEmpty(12) + strGoodsTitle;
            message = strIndex + strBuyerNickName + strGoodsTitle;

            // Returns false when the express bill is marked as printed and true in every other
            // case; message is set either way.
            if (tradeInfo.DlyBillStatus == (int)PrintMarks.HasPrint)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Returns count spaces; zero or a negative count gives an empty string because the loop
        /// body never runs.
        /// </summary>
        private string FillStringByEmpty(int count)
        {            
            string temp = "";
            for (int i = 0; i < count; i++)
            {
                temp += " ";
            }
            return temp;
        }

        /// <summary>
        /// 查找该组合单中缺失的子订单
        /// </summary>
        /// <param name="selRows">当前已选择的子单记录</param>
        /// <returns>缺失的子订单</returns>
        private List<TradeInfo> GetLostOrder(List<TradeInfo> selRows)
        {
            // For every selected row, scans the whole displayed trade list for trades with the
            // same buyer, receiver name, address, province, city, district and refund status,
            // skipping those with MergeStatus 2; matches that are not selected are collected once
            // each.
            List<TradeInfo> lostList = new List<TradeInfo>();
            List<TradeInfo> selectedOrder = null;
            List<TradeInfo> tradeList = ucPaiPaiDataList1.TradeList;
            for (int i = 0; i < selRows.Count; i++)
            {
                // FindAll runs the predicate synchronously inside this iteration, so reading
                // selRows[i] from the delegate always sees the current row.
                selectedOrder = tradeList.FindAll(delegate(TradeInfo tf)
                {
                    return tf.BuyerIdent == selRows[i].BuyerIdent && tf.BuyerName == selRows[i].BuyerName
                        && tf.BuyerAddress == selRows[i].BuyerAddress && tf.ReceiverState == selRows[i].ReceiverState
                        && tf.ReceiverCity == selRows[i].ReceiverCity && tf.ReceiverDistrict == selRows[i].ReceiverDistrict
                        && tf.RefundStatus == selRows[i].RefundStatus && tf.MergeStatus != 2;
                });
                if (selectedOrder != null && selectedOrder.Count > 0)
                {
                    foreach (TradeInfo o in selectedOrder)
                    {
                        // Contains uses TradeInfo equality, so a trade matched by several selected
                        // rows is added only once, and trades already selected are never reported
                        // as lost.
                        if (!lostList.Contains(o) && !selRows.Contains(o))
                        {
                            lostList.Add(o);
                        }
                    }
                }
            }
            return lostList;
        }

        /// <summary>
        /// 发货单前置检测
        /// </summary>
        /// <param name="tradeInfo">要打印的订单</param>
        /// <param name="message">检测提示消息</param>
        /// <param name="index">打印索引</param>
        /// <returns>
        /// 0 检测正常
        /// 2 已打印过发货单了
        /// </returns>
        private int BeforeFHPrintCheck(TradeInfo tradeInfo, ref string message, int index)
        {
            // Returns 2 and fills message only when the ship bill is already printed; otherwise it
            // returns 0 and leaves message as passed in.
            if (tradeInfo.ShipBillStatus == (int)PrintMarks.HasPrint)
            {
                string strIndex = index.ToString();
                // Null buyer and title values become empty strings here, so the padding arithmetic
                // below works on length 0 and gives 10 spaces for the buyer column.
                string strBuyerNickName = string.IsNullOrEmpty(tradeInfo.BuyerIdent) ? "" : tradeInfo.BuyerIdent;
                string strGoodsTitle = string.IsNullOrEmpty(tradeInfo.GoodsTitle) ? "" : tradeInfo.GoodsTitle;
                strIndex = FillStringByEmpty(4 - strIndex.Length) + strIndex;
                strBuyerNickName = FillStringByEmpty((20 - strBuyerNickName.Length) / 2) + strBuyerNickName;
                strGoodsTitle = FillStringByEmpty(12) + strGoodsTitle;
                message = strIndex + strBuyerNickName + strGoodsTitle;
                return 2;
            }
            return 0;
        }

        /// <summary>
        /// Counts how many distinct print keys the rows produce, which is the number of merged
        /// bills that will be printed.
        /// </summary>
        private int GetPrintCount(List<TradeInfo> rows,bool isReGenerateOld)
        {
            Dictionary<string, string> list = new Dictionary<string, string>();
            string printNo = null;
            string buyerMessage = null;
            foreach (TradeInfo trade in rows)
            {
                // On full regeneration, existing print numbers are ignored and every trade is
                // keyed by its merge key. Otherwise a stored PrintNo wins; for example two trades
                // with PrintNo "P1" plus one without, whose merge key is "K", give 2.
                if (isReGenerateOld)
                {
                    printNo = TBOrderService.MakeMergeOrderKey(trade);
                }
                else
                {
                    printNo = String.IsNullOrEmpty(trade.PrintNo) ? TBOrderService.MakeMergeOrderKey(trade) : trade.PrintNo;
                }
                buyerMessage = "";
                if (!list.ContainsKey(printNo))
                {
                    list.Add(printNo, buyerMessage);
                }
                else
                {
                    list[printNo] += "###" + buyerMessage;
                }
            }
            // Only the number of distinct keys is used; the stored values play no part in the
            // result.
            return list.Count;
        }

         /// <summary>
         /// Joins the platform states for status into one SQL condition. For "DROP" in a Taobao
         /// view, with andOr "OR" and operator "=", it gives [State] = 'TRADE_CLOSED' OR [State] =
         /// 'TRADE_CLOSED_BY_TAOBAO'; an unmapped status or shop type gives "".
         /// </summary>
         private string GetApiStatusSql(string status, string andOr,string sqlOperator)
         {
             List<string> apiList = GetApiStatus(status);
             string result = "";
             foreach (string s in apiList)
             {
                // The connector goes only between terms, never before the first one.
                if (result.Length > 0)
                {
                    result += string.Format(" {0} ", andOr);
                }
                result += string.Format("[State] {0} '{1}'", sqlOperator,s);
             }             
             return result;
         }

         /// <summary>
         /// The all-shops view combines Taobao, PaiPai and QQBuy states; any shop type not listed here
         /// yields an empty list.
         /// </summary>
         private List<string> GetApiStatus(string status)
         {
             List<string> list = new List<string>();
             // The lists are concatenated in the order Taobao, PaiPai, QQBuy, so "NOT_SEND" yields
             // six states here: two from each platform.
             if (CurrentShopType.Equals(ShopType.All))
             {
                 list.AddRange(GetTBApiStatus(status));
                 list.AddRange(GetPPApiStatus(status));
                 list.AddRange(GetQQApiStatus(status));
             }
             else if (CurrentShopType.Equals(ShopType.SingleTaoBao) || CurrentShopType.Equals(ShopType.MultiTaoBao))
             {
                 list.AddRange(GetTBApiStatus(status));
             }
             else if (CurrentShopType.Equals(ShopType.SinglePaiPai) || CurrentShopType.Equals(ShopType.MultiPaiPai))
             {
                 list.AddRange(GetPPApiStatus(status));
             }
             else if (CurrentShopType.Equals(ShopType.SingleQQBuy) || CurrentShopType.Equals(ShopType.MultiQQBuy))
             {
                 list.AddRange(GetQQApiStatus(status));
             }
             return list;
         }

         /// <summary>
         /// Maps a generic filter code to QQBuy trade states; any code not listed returns an empty
         /// list. Note that "NOT_PAID" and "NOT_SEND" both include STATE_WAIT_CHECK.
         /// </summary>
         private List<string> GetQQApiStatus(string status)
         {
             List<string> list = new List<string>();
             switch (status)
             {
                 case "NOT_PAID":
                     list.Add("STATE_WAIT_CHECK");
                     break;
                 case "PAID":
                     list.Add("STATE_WAIT_SHIPPING");
                     break;
                 case "SEND":
                     list.Add("STATE_WAIT_CONFIRM");
                     break;
                 case "DROP":
                     list.Add("STATE_DEAL_CLOSE");
                     break;
                 case "NOT_SEND":
                     list.Add("STATE_WAIT_CHECK");
                     list.Add("STATE_WAIT_SHIPPING");
                     break;
                 case "SUCCESS":
                     list.Add("STATE_DEAL_SUCCESS");
                     break;
             }
             return list;
         }

         /// <summary>
         /// Maps a generic filter code to PaiPai states. "DROP" covers both cancelled and closed
         /// deals, "NOT_SEND" covers unpaid and awaiting delivery, and unknown codes give an empty
         /// list.
         /// </summary>
         private List<string> GetPPApiStatus(string status)
         {
             List<string> list = new List<string>();
             switch (status)
             {
                 case "NOT_PAID":
                     list.Add("DS_WAIT_BUYER_PAY");
                     break;
                 case "PAID":
                     list.Add("DS_WAIT_SELLER_DELIVERY");
                     break;
                 case "SEND":
                     list.Add("DS_WAIT_BUYER_RECEIVE");
                     break;
                 case "DROP":
                     list.Add("DS_DEAL_CANCELLED");
                     list.Add("DS_CLOSED");
                     break;
                 case "NOT_SEND":
                     list.Add("DS_WAIT_BUYER_PAY");
                     list.Add("DS_WAIT_SELLER_DELIVERY");
                     break;
                 case "SUCCESS":
                     list.Add("DS_DEAL_END_NORMAL");
                     break;
             }
             return list;
         }

         /// <summary>
         /// Maps a generic filter code to Taobao states, with "DROP" covering both close reasons
         /// and "NOT_SEND" covering unpaid and awaiting shipment; unknown codes give an empty list.
         /// </summary>
         private List<string> GetTBApiStatus(string status)
         {
             List<string> list = new List<string>();
             switch (status)
             {
                 case "NOT_PAID":
                     list.Add("WAIT_BUYER_PAY");
                     break;
                 case "PAID":
                     list.Add("WAIT_SELLER_SEND_GOODS");
                     break;
                 case "SEND":
                     list.Add("WAIT_BUYER_CONFIRM_GOODS");
                     break;
                 case "DROP":
                     list.Add("TRADE_CLOSED");
                     list.Add("TRADE_CLOSED_BY_TAOBAO");
                     break;
                 case "NOT_SEND":
                     list.Add("WAIT_BUYER_PAY");
                     list.Add("WAIT_SELLER_SEND_GOODS");
                     break;
                 case "SUCCESS":
                     list.Add("TRADE_FINISHED");
                     break;
             }
             return list;
         }
        #endregion

        /// <summary>
        /// 找出待付款订单中重复买家的订单并移除
        /// </summary>
        /// <param name="tradelist">待付款订单</param>
        /// <returns>移除后订单</returns>
        private List<TradeInfo> GetAllPayTrade(List<TradeInfo> tradelist)
        {
            // A null input returns a new empty list; a non-null input is changed in place and the
            // same instance is returned.
            if (tradelist == null)
            {
                return new List<TradeInfo>();
            }
            Dictionary<string, List<TradeInfo>> dic = new Dictionary<string, List<TradeInfo>>();
            Dictionary<string, List<TradeInfo>> dic_except = new Dictionary<string, List<TradeInfo>>();
            string buyeridentifier = string.Empty;
            List<TradeInfo> infos = null;
            foreach (TradeInfo tradeInfo in tradelist)
            {
                // Trades are grouped per buyer within a shop by plain concatenation of shop ident,
                // shop type and buyer ident, with no separator between them.
                buyeridentifier = tradeInfo.ShopIdent + tradeInfo.ShopType + tradeInfo.BuyerIdent;
                // A trade counts as awaiting payment when its state is the wait-for-payment state
                // of its own platform: WAIT_BUYER_PAY, DS_WAIT_BUYER_PAY or STATE_WAIT_CHECK.
                if ((ShopTypeInfo.IsTaoBao(tradeInfo.ShopType) && tradeInfo.State.Equals("WAIT_BUYER_PAY")
                    || (ShopTypeInfo.IsPaiPai(tradeInfo.ShopType) && tradeInfo.State.Equals("DS_WAIT_BUYER_PAY"))
                    || (ShopTypeInfo.IsQQBuy(tradeInfo.ShopType) && tradeInfo.State.Equals("STATE_WAIT_CHECK"))))
                {
                    if (dic.ContainsKey(buyeridentifier))
                    {
                        dic[buyeridentifier].Add(tradeInfo);
                    }
                    else
                    {
                        infos = new List<TradeInfo>();
                        infos.Add(tradeInfo);
                        dic.Add(buyeridentifier, infos);
                    }
                }
                else
                {
                    if (dic_except.ContainsKey(buyeridentifier))
                    {
                        dic_except[buyeridentifier].Add(tradeInfo);
                    }
                    else
                    {
                        infos = new List<TradeInfo>();
                        infos.Add(tradeInfo);
                        dic_except.Add(buyeridentifier, infos);
                    }
                }
            }
            // Every buyer with at least one unpaid trade loses all of their trades, paid or not. A
            // buyer with one WAIT_BUYER_PAY and one WAIT_SELLER_SEND_GOODS trade disappears
            // entirely, while a buyer with only paid trades stays.
            foreach (KeyValuePair<string, List<TradeInfo>> d in dic)
            {
                if (dic_except.ContainsKey(d.Key))
                {
                    foreach (TradeInfo o in dic_except[d.Key])
                    {
                        tradelist.Remove(o);
                    }
                }
                foreach (TradeInfo o in d.Value)
                {
                    tradelist.Remove(o);
                }
            }
            return tradelist;
        }

        /// <summary>
        /// 发货单模版导出Excel
        /// </summary>
        /// <param name="tradelist">原始数据</param>
        private void ExportFHExcel(List<TradeInfo> tradelist)
        {
            // A null or empty list only shows the "select orders first" prompt; nothing is
            // analysed and no dialog is opened.
            if (tradelist != null && tradelist.Count > 0)
            {
                DevExpress.Utils.WaitDialogForm wdf = null;
                try
                {
                    // The suggested file name is the current local time to the second, for example
                    // 20240101093000.xls, so repeated exports do not suggest the same name.
                    string fileName = DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls";
                    SaveFileDialog dlg = new SaveFileDialog();
                    dlg.Filter = "Excel文件（*.xls）|*.xls";
                    dlg.FileName = fileName;

                    // The trades are grouped and the Excel helper is built before the save dialog,
                    // so this work is done even when the user cancels.
                    Dictionary<string, List<TradeInfo>> dic = UIHelper.AnalyzeFHTradeInfo(tradelist);

                    FHExcelHelper excelHelper = new FHExcelHelper(dic);
                    // The wait dialog exists only after the user confirms a file, so a cancelled
                    // dialog leaves wdf null and the catch block has nothing to close.
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        // The wait dialog is closed on success, or by the catch below if ExportExcel throws.
                        wdf = new DevExpress.Utils.WaitDialogForm("正在导出发货单Excel...", "请稍候");
                        excelHelper.ExportExcel(dlg.FileName);
                        UIHelper.ShowMessage("导出发货单Excel成功！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        wdf.Close();
                        wdf.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in grouping, dialog or export ends here with the exception
                    // message shown and nothing rethrown.
                    if (wdf != null) wdf.Close();
                    UIHelper.ShowMessage("导出发货单Excel失败！\r\n" + ex.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                UIHelper.ShowMessage("请先勾选要导出的订单！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 检测是否存在打印编号
        /// </summary>
        /// <param name="tradelist">订单列表</param>
        /// <returns>bool：存在、不存在</returns>
        private bool IsExsistPrintNo(List<TradeInfo> tradelist)
        {
            // Returns true as soon as one trade has a print number longer than six characters;
            // shorter, empty or null numbers do not count, and a null or empty list gives false.
            if (tradelist != null && tradelist.Count > 0)
            {
                foreach (TradeInfo trade in tradelist)
                {
                    if (!string.IsNullOrEmpty(trade.PrintNo) && trade.PrintNo.Length > 6)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 重新生成打印编号
        /// </summary>
        /// <param name="tradelist">订单列表</param>
        private int ReGeneratePrintNo(List<TradeInfo> tradelist)
        {
            // Result codes: 1 regenerates every print number, 0 generates them only for trades
            // without one, and -1 means the user cancelled. Without existing numbers no question
            // is asked and the result is 1.
            bool isReGenerate = true;
            if (IsExsistPrintNo(tradelist))
            {
                DialogResult result = UIHelper.ShowMessage("是否清空当前的打印编号，重新自动合并订单并生成对应的打印编号？\r\n是：全部重新生成；否：仅生成未生成过的订单", "提醒：已有订单存在打印编号", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Cancel)
                {
                    // Cancel aborts the operation; callers must check for -1 before using the
                    // result as a flag.
                    return -1;
                }
                else if (result == DialogResult.No)
                {
                    isReGenerate = false;
                }
            }            
            return isReGenerate ? 1 : 0;
        }

        /// <summary>
        /// 过滤错误手机的订单
        /// </summary>
        /// <param name="list">要过滤的列表</param>
        /// <returns>过滤后的订单列表</returns>
        private List<TradeInfo> GetDlyNoticeTradeList(List<TradeInfo> list)
        {
            // Returns a new list with only the trades whose receiver mobile passes the SMS check
            // of TextHelper; the input list is left unchanged, and null or empty input gives an
            // empty list.
            List<TradeInfo> trades = new List<TradeInfo>();
            if (list != null && list.Count > 0)
            {
                foreach (TradeInfo trade in list)
                {
                    if (TextHelper.ValidateMobileSMS(trade.ReceiverMobile))
                    {
                        trades.Add(trade);
                    }
                }
            }
            return trades;
        }

        #region 相关方法
        /// <summary>
        /// Writes each template file, plus its image when one exists under SysConfig.WebRootPath,
        /// into a folder in the archive named after the template file. For example C:\t\EMS.xml
        /// with image /img/ems.jpg gives entries EMS\EMS.xml and EMS\ems.jpg.
        /// </summary>
        internal static void ZipFiles(List<KDPrintTemplate> list, string zipFileName)
        {
            using (ZipOutputStream s = new ZipOutputStream(File.Create(zipFileName)))
            {
                // Level 9 is SharpZipLib's highest compression setting.
                s.SetLevel(9);
                string filePath = null;
                string fileFloder = null;
                string fileName = null;
                ZipEntry entry = null;
                string iamgePath = null;
                foreach (KDPrintTemplate t in list)
                {
                    //将模版文件添加到压缩文件中，并将压缩包内的文件路径和模版文件路径分开处理
                    filePath = t.TemplateFileName;
                    fileFloder = Path.GetFileNameWithoutExtension(filePath);
                    fileName = Path.GetFileName(filePath);
                    entry = new ZipEntry(Path.Combine(fileFloder, fileName));
                    WriteZipOutputStream(s, entry, filePath);
                    if (t.image != null)
                    {
                        // Changes the template object itself: its image path is switched to
                        // backslashes and, below, loses a leading backslash, and the caller sees
                        // these changes afterwards.
                        t.image = t.image.Replace('/', '\\');
                    }
                    if (!string.IsNullOrEmpty(t.image))
                    {
                        // Without this, Path.Combine would treat "\img\x.jpg" as rooted and ignore
                        // WebRootPath.
                        if (t.image.StartsWith("\\"))
                        {
                            t.image = t.image.Substring(1);
                        }
                        // An image that is named but missing on disk is skipped quietly, and the
                        // template is zipped without it.
                        iamgePath = Path.Combine(SysConfig.WebRootPath, t.image);
                        if (File.Exists(iamgePath))
                        {
                            entry = new ZipEntry(Path.Combine(fileFloder, Path.GetFileName(t.image)));
                            WriteZipOutputStream(s, entry, iamgePath);
                        }
                    }
                }
                // Finish writes the zip central directory; without it the archive could not be
                // read.
                s.Finish();
                s.Close();
            }
        }

        /// <summary>
        /// Adds one entry stamped with the current time and copies the file into it in 4096-byte
        /// blocks.
        /// </summary>
        internal static void WriteZipOutputStream(ZipOutputStream s, ZipEntry entry, string fileName)
        {
            byte[] buffer = new byte[4096];
            entry.DateTime = DateTime.Now;
            // The entry header is written before the file is opened, so a failed open still leaves
            // an empty entry. Any read error is swallowed and zipping goes on with the next entry.
            s.PutNextEntry(entry);
            try
            {
                using (FileStream fs = File.OpenRead(fileName))
                {
                    int sourceBytes;
                    // The last pass writes 0 bytes when Read reports end of file; that write is
                    // harmless.
                    do
                    {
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
        /// Extracts every entry under strBaseDir, creating folders as needed and overwriting
        /// existing files; null or empty strBaseDir means the current directory.
        /// </summary>
        internal static void UnZipFile(string zipFileName, string strBaseDir)
        {
            string baseFullPath = Path.GetFullPath(string.IsNullOrEmpty(strBaseDir) ? "." : strBaseDir);
            // The trailing separator keeps the prefix check exact, so C:\out\ does not accept a
            // path under C:\outer.
            if (!baseFullPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseFullPath += Path.DirectorySeparatorChar;
            }
            using (ZipInputStream s = new ZipInputStream(File.OpenRead(zipFileName)))
            {
                ZipEntry theEntry;
                while ((theEntry = s.GetNextEntry()) != null)
                {
                    string directoryName = Path.GetDirectoryName(theEntry.Name);
                    string fileName = Path.GetFileName(theEntry.Name);
                    // Resolving the full path turns ".." segments into real locations before the
                    // check below.
                    string targetPath = Path.GetFullPath(Path.Combine(strBaseDir, theEntry.Name));
                    // Entries that resolve outside the base folder, such as ..\x.txt, are skipped.
                    // The comparison ignores case.
                    if (!targetPath.StartsWith(baseFullPath, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    // Folder entries and the folder part of file entries are created first, so
                    // File.Create below has a parent directory.
                    if (directoryName.Length > 0)
                    {
                        Directory.CreateDirectory(Path.GetFullPath(Path.Combine(strBaseDir, directoryName)));
                    }
                    // Entries with no file name are folder-only entries, and nothing is written
                    // for them.
                    if (fileName != String.Empty)
                    {
                        using (FileStream streamWriter = File.Create(targetPath))
                        {
                            int size;
                            byte[] data = new byte[4096];
                            while (true)
                            {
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
        /// 把买家留言添加到备注中
        /// </summary>
        private void AddBuyerRemarkToMemo()
        {
            // Counts the selected trades whose buyer message is copied and those skipped, and
            // reports both totals at the end.
            int success = 0;
            int skip = 0;
            List<TradeInfo> list = ucPaiPaiDataList1.GetSelectedTrades();
            foreach (TradeInfo o in list)
            {
                // Null, empty or whitespace-only buyer messages are skipped.
                if (string.IsNullOrEmpty(o.BuyerRemark) || o.BuyerRemark.Trim().Length == 0)
                {
                    skip++;
                    continue;
                }
                // Inserts or replaces the bracketed buyer-message section in the seller remark, so
                // running this twice does not duplicate it.
                o.SellerRemark = AddMemoString(string.IsNullOrEmpty(o.SellerRemark) ? "" : o.SellerRemark, o.BuyerRemark, "买家留言：[", "]");
                // Each trade is saved on its own as it is processed; a failure partway leaves the
                // earlier trades already updated.
                tradeBll.Update(o);
                success++;
            }
            ucPaiPaiDataList1.RefreshTradeView();
            UIHelper.ShowMessageEx(this, "跳过" + skip.ToString() + "个，复制" + success.ToString() + "个，已把" + success.ToString() + "个买家留言插入到订单备注。");
        }

        /// <summary>
        /// 把快递单号添加到备注中
        /// </summary>
        private void AddDlyNoToMemo()
        {
            // Same flow as AddBuyerRemarkToMemo, but copies the express bill number; only a null
            // or empty number is skipped, not a whitespace one.
            int success = 0;
            int skip = 0;
            List<TradeInfo> list = ucPaiPaiDataList1.GetSelectedTrades();
            foreach (TradeInfo o in list)
            {
                if (string.IsNullOrEmpty(o.DlyBillNo))
                {
                    skip++;
                    continue;
                }
                o.SellerRemark = AddMemoString(string.IsNullOrEmpty(o.SellerRemark) ? "" : o.SellerRemark, o.DlyBillNo, "快递单号：[", "]");
                tradeBll.Update(o);
                success++;
            }
            ucPaiPaiDataList1.RefreshTradeView();
            UIHelper.ShowMessageEx(this, "跳过" + skip.ToString() + "个，复制" + success.ToString() + "个，已把" + success.ToString() + "个快递单号插入到订单备注。");
        }

        /// <summary>
        /// Upserts a prefix[add]suffix section in memo. "abc快递单号：[111]xyz" with add "222" gives
        /// "abc快递单号：[222]xyz", and "note" gives "note快递单号：[222]". memo must not be null.
        /// </summary>
        private string AddMemoString(string memo, string add, string prefix, string suffix)
        {
            // Only the first occurrence of the prefix is replaced; later copies are left as they
            // are.
            int startIndex = memo.IndexOf(prefix);
            if (startIndex >= 0)
            {
                string temp1 = memo.Substring(0, startIndex + prefix.Length);
                // The suffix is looked up after the prefix start, so the first "]" after the
                // prefix closes the section being replaced.
                int lastIndex = memo.IndexOf(suffix, startIndex + 1);
                if (lastIndex >= 0)
                {
                    string temp2 = memo.Substring(lastIndex);
                    memo = temp1 + add + temp2;
                }
                else
                {
                    // When the prefix has no closing suffix, everything after the prefix is
                    // dropped and replaced by add plus the suffix.
                    memo = temp1 + add + suffix;
                }
            }
            else
            {
                memo = memo + prefix + add + suffix;
            }
            return memo;
        }

        /// <summary>
        /// 根据检查更新交易状态
        /// 供快递金额检查线程调用
        /// </summary>
        /// <param name="tradeInfo"></param>
        /// <param name="isRefund"></param>
        public void RefreshTradeByCheck(TradeInfo tradeInfo, bool isRefund)
        {
            // Called from the amount-check thread. Any exception, including one from the UI
            // update, is logged at Debug level and never reaches the caller.
            try
            {
                // Invoke is synchronous, so the checking thread waits until the UI thread has
                // updated the list.
                if (this.InvokeRequired)
                {
                    ThreadStart th = () =>
                    {
                        RefreshTradeByCheck(tradeInfo.ShopType, tradeInfo.ShopIdent, tradeInfo.TradeNo,
                            tradeInfo.State, tradeInfo.StateDesc, isRefund);
                    };
                    this.Invoke(th);
                }
                else
                {
                    RefreshTradeByCheck(tradeInfo.ShopType, tradeInfo.ShopIdent, tradeInfo.TradeNo,
                            tradeInfo.State, tradeInfo.StateDesc, isRefund);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("FrmMain.Methods:" + ex.ToString());
            }
        }

        /// <summary>
        /// Finds the displayed trade by shop type, shop ident and trade number, updates it from the
        /// checked status, and refreshes the view only when something changed; a trade not in the
        /// list is ignored.
        /// </summary>
        private void RefreshTradeByCheck(string shopType, string shopIdent, string tradeNo, string tradeStatus, string tradeStatusDesc, bool isRefund)
        {
            List<TradeInfo> tradeList = ucPaiPaiDataList1.TradeList;
            if (tradeList == null || tradeList.Count == 0)
            {
                return;
            }
            TradeInfo tradeInfo = tradeList.Find(delegate(TradeInfo o) { return o.ShopType == shopType && o.ShopIdent == shopIdent && o.TradeNo == tradeNo; });
            if (tradeInfo == null)
            {
                return;
            }
            // Closed or cancelled Taobao and PaiPai trades are always removed, whatever filter is
            // selected, and row errors are checked again.
            if (tradeStatus == "TRADE_CLOSED" || tradeStatus == "TRADE_CLOSED_BY_TAOBAO"
                || tradeStatus == "DS_DEAL_CANCELLED" || tradeStatus == "DS_CLOSED")
            {
                tradeList.Remove(tradeInfo);
                ucPaiPaiDataList1.RefreshTradeView();
                ucPaiPaiDataList1.CheckRowErrors();
                return;
            }
            bool needRefreshTradeView = false;            
            // A state change that no longer fits the selected status filter drops the trade. With
            // filter "PAID", a move from WAIT_SELLER_SEND_GOODS to WAIT_BUYER_CONFIRM_GOODS
            // updates the trade and then removes it.
            if (tradeInfo.State != tradeStatus)
            {
                needRefreshTradeView = true;
                tradeInfo.State = tradeStatus;
                tradeInfo.StateDesc = tradeStatusDesc;
                string key = (barCmbTradeStatus.EditValue as CodeNameListItem).Code;
                // Filter codes other than the five listed, such as the all-status code, never
                // remove a trade here.
                switch (key)
                {
                    case "NOT_PAID":
                        if (tradeInfo.State != "WAIT_BUYER_PAY" && tradeInfo.State != "DS_WAIT_BUYER_PAY")
                        {
                            needRefreshTradeView = true;
                            tradeList.Remove(tradeInfo);
                        }
                        break;
                    case "PAID":
                        if (tradeInfo.State != "WAIT_SELLER_SEND_GOODS" && tradeInfo.State != "DS_WAIT_SELLER_DELIVERY")
                        {
                            needRefreshTradeView = true;
                            tradeList.Remove(tradeInfo);
                        }
                        break;
                    case "SEND":
                        if (tradeInfo.State != "WAIT_BUYER_CONFIRM_GOODS" && tradeInfo.State != "DS_WAIT_BUYER_RECEIVE")
                        {
                            needRefreshTradeView = true;
                            tradeList.Remove(tradeInfo);
                        }
                        break;
                    case "NOT_SEND":
                        if (tradeInfo.State != "WAIT_BUYER_PAY" && tradeInfo.State != "WAIT_SELLER_SEND_GOODS"
                            && tradeInfo.State != "DS_WAIT_BUYER_PAY" && tradeInfo.State != "DS_WAIT_SELLER_DELIVERY")
                        {
                            needRefreshTradeView = true;
                            tradeList.Remove(tradeInfo);
                        }
                        break;
                    case "SUCCESS":
                        if (tradeInfo.State != "TRADE_FINISHED" && tradeInfo.State != "DS_DEAL_END_NORMAL")
                        {
                            needRefreshTradeView = true;
                            tradeList.Remove(tradeInfo);
                        }
                        break;
                }
            }
            // A refund flag marks the trade as refunding and forces a refresh even when its state
            // did not change.
            if (isRefund)
            {
                needRefreshTradeView = true;
                tradeInfo.RefundStatus = (int)RefundStatus.REFUNDING;
            }
            if (needRefreshTradeView)
            {
                ucPaiPaiDataList1.RefreshTradeView();
            }
        }

        /// <summary>
        /// Reloads the trade list with the current status filter only when the shop that just
        /// finished downloading belongs to the current view.
        /// </summary>
        public void RefreshListWhenDownFinish(LoginInfo loginInfo)
        {
            // The all-shops view reloads after every download.
            if (CurrentShopType.Equals(ShopType.All))
            {
                LoadTradeList((barCmbTradeStatus.EditValue as CodeNameListItem).Code);
            }
            else
            {
                // For Taobao, PaiPai and QQBuy, a multi-shop view of that platform always reloads;
                // a single-shop view reloads only when its current shop has the same ident as the
                // finished shop.
                if (loginInfo.IsTaoBao)
                {
                    if (CurrentShopType == ShopType.MultiTaoBao || 
                        (CurrentShopType == ShopType.SingleTaoBao && UserService.CurrentShop != null && UserService.CurrentShop.ShopIdent == loginInfo.ShopIdent))
                    {
                        LoadTradeList((barCmbTradeStatus.EditValue as CodeNameListItem).Code);
                    }
                }
                else if (loginInfo.IsPaiPai)
                {
                    if (CurrentShopType == ShopType.MultiPaiPai ||
                        (CurrentShopType == ShopType.SinglePaiPai && UserService.CurrentShop != null && UserService.CurrentShop.ShopIdent == loginInfo.ShopIdent))
                    {
                        LoadTradeList((barCmbTradeStatus.EditValue as CodeNameListItem).Code);
                    }
                }
                else if (loginInfo.IsQQBuy)
                {
                    if (CurrentShopType == ShopType.MultiQQBuy ||
                        (CurrentShopType == ShopType.SingleQQBuy && UserService.CurrentShop != null && UserService.CurrentShop.ShopIdent == loginInfo.ShopIdent))
                    {
                        LoadTradeList((barCmbTradeStatus.EditValue as CodeNameListItem).Code);
                    }
                }
                else if (ShopTypeInfo.IsKQ(loginInfo.ShopType))
                {
                    // For these customized shop kinds, a single-shop view is matched by shop kind,
                    // not by shop ident.
                    if (CurrentShopType.Equals(ShopType.All) || CurrentShopType ==  ShopType.MultiCustomize
                        || (CurrentShopType == ShopType.SingleCustomize && UserService.CurrentShop != null && ShopTypeInfo.IsKQ(UserService.CurrentShop.ShopType)))
                    {
                        LoadTradeList((barCmbTradeStatus.EditValue as CodeNameListItem).Code);
                    }
                }
                else if (ShopTypeInfo.IsTBFX(loginInfo.ShopType))
                {
                    if (CurrentShopType.Equals(ShopType.All) || CurrentShopType == ShopType.MultiCustomize
                        || (CurrentShopType == ShopType.SingleCustomize && UserService.CurrentShop != null && ShopTypeInfo.IsTBFX(UserService.CurrentShop.ShopType)))
                    {
                        LoadTradeList((barCmbTradeStatus.EditValue as CodeNameListItem).Code);
                    }
                }
            }
        }

        /// <summary>
        /// A timeout of zero or less falls back to 3000; the tip always uses the info icon.
        /// </summary>
        public void ShowGarrorenBalloonTip(int timeout, string tipText, string tipTitle = "淘打提示")
        {
            if (timeout <= 0)
            {
                timeout = 3000;
            }
            NotifyMenu.ShowBalloonTip(timeout, tipTitle, tipText, ToolTipIcon.Info);
        }

        /// <summary>
        /// Passes the request straight to the trade list control, which owns the template display.
        /// </summary>
        public void RefreshMD()
        {
            ucPaiPaiDataList1.RefreshMD();
        }
        #endregion
    }
}
