/*
 * Runs the main form's toolbar actions on the order list: editing memos on selected trades,
 * printing and previewing courier bills and shipping bills, exporting, and opening pick documents
 * and pick tables. The print handlers follow one pattern. They take the checked trades, or only
 * the highlighted row when hasPrintOnlyone is set, and ask ReGeneratePrintNo whether to reuse old
 * numbers. Trades that fail the per-trade checks, plus those from GetLostOrder, are collected into
 * a ConfirmMessageForm. The trades are then grouped by template (GetMDInfo) or by shop
 * (AnalyzeFHTradeInfo) before the print forms open. After a print, UpdateFHStatusByOrderNo
 * receives 0 for courier bills and 1 for shipping bills, and the fields kdandfhflag and flag carry
 * the print-and-ship mode from barbtnTD into the courier-bill handler.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using LorbeTix.Biz;
using LorbeTix.Data;
using LorbeTix.Helper;
using LorbeTix.PaiPai;
using HtmlAgilityPack;
using log4net;
using Microsoft.Reporting.WinForms;
using Newtonsoft.Json;
using Garroren.BLL;
using Garroren.Model;
using Garroren.Utility;

namespace LorbeTix
{
    public partial class FrmMain : BaseForm
    {
        #region 拍拍单店铺订单处理
        /// <summary>
        /// Opens a memo editor for the selected trades once the focused shop's session is online.
        /// Taobao shops log in through TBShopReptile and PaiPai shops through PPApi. The editor is
        /// FrmMemoPP for SinglePaiPai and FrmMemo for SingleTaoBao; for any other CurrentShopType
        /// no dialog opens.
        /// </summary>
        private void barButtonqjbzpp_ItemClick(object sender, ItemClickEventArgs e)
        {
            // A null focused node returns silently; only a node whose Tag is not a LoginInfo, such
            // as a grouping node, gets the prompt below.
            if (tvShopList.FocusedNode == null)
                return;
            LoginInfo login = tvShopList.FocusedNode.Tag as LoginInfo;
            if (login == null)
            {
                UIHelper.ShowMessage("请先在左侧店铺树列表中选择一个店铺，再执行此操作。", "提示");
                return;
            }
            string sellerNick;
            if (login.IsTaoBao)
            {
                if (!login.IsOnline)
                {
                    // LoginTaoBao takes login by ref and may hand back a different instance, so it
                    // is written back to the node's Tag; later clicks then find the online session
                    // instead of logging in again.
                    if (!TBShopReptile.LoginTaoBao(ref login, out sellerNick))
                        return;
                    tvShopList.FocusedNode.Tag = login;
                    // When the logged-in nick differs from this node's ShopIdent, the handler
                    // stops without opening an editor, so memos are only edited under the matching
                    // account.
                    if (login.ShopIdent != sellerNick)
                        return;
                }
            }
            else if (login.IsPaiPai)
            {
                // Shops that are neither Taobao nor PaiPai skip the login step and go straight to
                // the selection check.
                if (!login.IsOnline)
                    if (!PPApi.LoginPaiPai(login))
                        return;
            }
            List<TradeInfo> selectedTrades = ucPaiPaiDataList1.GetSelectedTrades();

            if (selectedTrades.Count == 0)
            {
                UIHelper.ShowMessage("请先选择订单！");
                return;
            }
            // The selected trades are saved through tradeBll.Update before the memo dialog opens,
            // so the dialog starts from their current in-memory state.
            tradeBll.Update(selectedTrades);
            if (CurrentShopType == ShopType.SinglePaiPai)
            {
                FrmMemoPP frmMemo = new FrmMemoPP(selectedTrades)
                {
                    LoginInfo = login,
                    StartPosition = FormStartPosition.CenterScreen,
                };
                frmMemo.ShowDialog();
            }
            else
            {
                if (CurrentShopType == ShopType.SingleTaoBao)
                {
                    FrmMemo frmMemo = new FrmMemo(selectedTrades)
                    {
                        StartPosition = FormStartPosition.CenterScreen,
                        LoginInfo = login
                    };
                    frmMemo.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Thin wrappers: the buyer-remark and courier-number buttons each delegate to a single
        /// helper that works on the current selection.
        /// </summary>
        private void barBtnBuyerRemark_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddBuyerRemarkToMemo();
        }

        private void barbtnkddhRmark_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddDlyNoToMemo();
        }

        /// <summary>
        /// 快递打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barButtondeliveryPrinter_ItemClick(object sender, ItemClickEventArgs e)
        {
            // EMSSort comes from the default section of the ini file and falls back to "0". Only
            // "1" switches to EMS self-service mode, where every checked trade is sent to the EMS
            // client and the template, printer-lock and confirmation steps below are skipped.
            string EMSSort = IniAccess.GetString(SysConfig.FXConfigFile, "default", "EMSSort", "0");
            if (EMSSort.Equals("1"))
            {
                try
                {
                    List<TradeInfo> templist = ucPaiPaiDataList1.GetCheckedTrades();
                    // The submission runs on a background thread behind a wait dialog, so the form
                    // stays responsive; on success the submitted trades get status code 0, the
                    // courier-bill code.
                    ThreadStart threadStart = delegate
                    {
                        using (WaitDialogForm form = new WaitDialogForm("正在提交数据到EMS自助服务客户端...", "请稍候"))
                        {
                            if (EMSHelper.SendToSelfServiceEMSClient(templist))
                            {
                                UIHelper.ShowMessage("数据提交完成...");
                                UpdateFHStatusByOrderNo(templist, 0);
                            }
                        }
                    };
                    new Thread(threadStart) { IsBackground = true }.Start();
                }
                catch (Exception ex)
                {
                    Logger.Error(ex.ToString());
                }
                // Returns whatever the outcome, so in EMSSort mode the template-based path never
                // runs.
                return;
            }

            // Without a printer lock the flags go back to their idle values (kdandfhflag false,
            // flag true) so the next click starts clean.
            if (!PrinterHasLocked())
            {
                kdandfhflag = false;
                flag = true;
                return;
            }
            // flag mirrors kdandfhflag for this run: true when entered through barbtnTD (print and
            // ship), false for a plain click. It is passed on to FrmPaiPaiKDAndFaHuo.
            if (!this.kdandfhflag)
            {
                kdandfhflag = false;
                flag = false;
            }
            else
            {
                flag = true;
            }
            Dictionary<string, List<TradeInfo>> mdDic = new Dictionary<string, List<TradeInfo>>();
            bool isReGenerateOld = true;
            List<TradeInfo> checkedtradelist = null;
            if (!hasPrintOnlyone)
            {
                checkedtradelist = ucPaiPaiDataList1.GetCheckedTrades();
            }
            else
            {
                checkedtradelist = new List<TradeInfo>();
                checkedtradelist.Add(ucPaiPaiDataList1.SelectedCurrentRowTrade());
            }
            if (checkedtradelist != null && checkedtradelist.Count > 0)
            {
                // ReGeneratePrintNo returning -1 cancels the print. A result of 1 sets
                // isReGenerateOld and any other value clears it, and that flag then drives
                // GetPrintCount, the EMS submission and the print form.
                int rslt = ReGeneratePrintNo(checkedtradelist);
                if (rslt == -1)
                    return;
                isReGenerateOld = rslt == 1;
                bool hasTip = false;
                int count = 1;
                // count only numbers the failing trades in the dialog. For example, if 3 of 10
                // checked trades fail BeforeKDPrintCheck, they are listed as 1, 2 and 3 and
                // PrintedCount rises by 3.
                int printCount = GetPrintCount(checkedtradelist, isReGenerateOld);
                ConfirmMessageForm confirmForm = new ConfirmMessageForm(printCount);
                string msg;
                foreach (TradeInfo temp in checkedtradelist)
                {
                    msg = "";
                    if (!BeforeKDPrintCheck(temp, ref msg, count))
                    {
                        hasTip = true;
                        confirmForm.AddTipMessage(msg, 0);
                        confirmForm.PrintedCount += 1;
                        count++;
                    }
                }
                // Trades returned by GetLostOrder are listed separately, with numbering restarting
                // at 1.
                List<TradeInfo> lostlist = GetLostOrder(checkedtradelist);
                if (lostlist != null && lostlist.Count > 0)
                {
                    hasTip = true;
                    count = 1;
                    foreach (TradeInfo trade in lostlist)
                    {
                        confirmForm.AddTipMessage(trade, count);
                        count++;
                    }
                }
                // The confirmation dialog only appears when there is at least one tip. Cancel
                // aborts. No appends the lost trades to the print list, marks them selected and
                // refreshes the grid. Any other result continues with the checked trades only.
                if (hasTip)
                {
                    DialogResult result = confirmForm.ShowDialog();
                    if (DialogResult.Cancel == result)
                        return;
                    else if (DialogResult.No == result)
                    {
                        foreach (TradeInfo trade in lostlist)
                        {
                            trade.IsSelected = true;
                            checkedtradelist.Add(trade);
                        }
                        ucPaiPaiDataList1.RefreshTradeView();
                    }
                }
                // GetMDInfo groups trades by template name, and the key "NOMD" collects trades
                // that have no template yet.
                mdDic = GetMDInfo(checkedtradelist);
                if (mdDic.Count > 0)
                {
                    //检查是否有模板
                    foreach (KeyValuePair<string, List<TradeInfo>> kvp in mdDic)
                    {
                        // NOMD and the two EMS thermal names need no file because they are handled
                        // elsewhere. Every other key must exist as TemplateFilePath\key.ptf (key
                        // "A" needs A.ptf), and a single missing file aborts the whole print.
                        if (kvp.Key != "NOMD" && !kvp.Key.Equals(EMSHelper.EMSTemperatureSensitiveNameE) && !kvp.Key.Equals(EMSHelper.EMSTemperatureSensitiveNameS))
                        {
                            string filename = SysConfig.TemplateFilePath + "\\" + kvp.Key + ".ptf";
                            if (!File.Exists(filename))
                            {
                                UIHelper.ShowMessage("快递单模板【" + kvp.Key + "】文件不存在，请检查！", "提示");
                                return;
                            }
                        }
                    }

                    if (mdDic.ContainsKey("NOMD"))
                    {
                        List<TradeInfo> NOMDList = mdDic["NOMD"];
                        // The dialog shows the total count against the count without a template.
                        // The chosen template's name is written into DlyForm of every NOMD trade,
                        // and cancelling resets the flags and returns.
                        SelKDForm frm = new SelKDForm();
                        frm.SetPrintNumInfo(checkedtradelist.Count, NOMDList.Count);
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            if (frm.SelectedTemplateFile == null)
                            {
                                UIHelper.ShowMessage("当前模板不存在，请先检查！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            string mdName = frm.SelectedTemplateFile.Name;
                            foreach (TradeInfo trade in mdDic["NOMD"])
                            {
                                trade.DlyForm = mdName;
                            }
                            ucPaiPaiDataList1.RefreshTradeView();
                        }
                        else
                        {
                            this.kdandfhflag = false;
                            flag = true;
                            return;
                        }
                        mdDic.Remove("NOMD");
                    }
                    
                    // GetMDInfo is run again so the newly assigned DlyForm values regroup under
                    // their template keys; this rebuilt dictionary replaces the one edited above.
                    mdDic = GetMDInfo(checkedtradelist);
                    try
                    {
                        List<TradeInfo> emstradelist = new List<TradeInfo>();
                        // The EMS thermal groups need an EmsPrintSettingInfo with a SysAccount.
                        // Without one the settings form opens and the handler returns even after a
                        // successful save, so the user must click again. Saving also reveals the
                        // sync button, and the manual import item when ImportBillNoByManual is 1.
                        if (mdDic.ContainsKey(EMSHelper.EMSTemperatureSensitiveNameE) || mdDic.ContainsKey(EMSHelper.EMSTemperatureSensitiveNameS))
                        {
                            if (GeneralHandler.EmsPrintSettingInfo == null || string.IsNullOrEmpty(GeneralHandler.EmsPrintSettingInfo.SysAccount))
                            {
                                UIHelper.ShowMessage("请先配置EMS自助服务打印设置", "信息提示");
                                if (new FrmEmsPrintSetting() { StartPosition = FormStartPosition.CenterScreen }.ShowDialog() == DialogResult.OK)
                                {
                                    ucPaiPaiDataList1.RefreshMD();
                                    barbtnSynchEmsNo.Visibility = BarItemVisibility.Always;
                                    if (EMSHelper.ImportBillNoByManual == 1)
                                    {
                                        miEmsExpressNoImport.Visibility = BarItemVisibility.Always;
                                    }
                                }
                                return;
                            }
                            // The E and S groups are submitted as separate lists, while
                            // emstradelist holds both for the status update. Removing them from
                            // mdDic leaves only file templates for the print form, and the EMS
                            // submission runs in the background alongside that form.
                            List<TradeInfo> emselist = new List<TradeInfo>();
                            if (mdDic.ContainsKey(EMSHelper.EMSTemperatureSensitiveNameE))
                            {
                                emstradelist.AddRange(mdDic[EMSHelper.EMSTemperatureSensitiveNameE]);
                                emselist.AddRange(mdDic[EMSHelper.EMSTemperatureSensitiveNameE]);
                                mdDic.Remove(EMSHelper.EMSTemperatureSensitiveNameE);
                            }
                            List<TradeInfo> emsslist = new List<TradeInfo>();
                            if (mdDic.ContainsKey(EMSHelper.EMSTemperatureSensitiveNameS))
                            {
                                emstradelist.AddRange(mdDic[EMSHelper.EMSTemperatureSensitiveNameS]);
                                emsslist.AddRange(mdDic[EMSHelper.EMSTemperatureSensitiveNameS]);
                                mdDic.Remove(EMSHelper.EMSTemperatureSensitiveNameS);
                            }
                            ThreadStart threadStart = delegate
                            {
                                using (WaitDialogForm form = new WaitDialogForm("正在提交数据到EMS自助服务客户端...", "请稍候"))
                                {
                                    if (EMSHelper.SendToSelfServiceEMSClient(emselist, emsslist, isReGenerateOld))
                                    {
                                        UIHelper.ShowMessage("数据提交完成...");
                                        UpdateFHStatusByOrderNo(emstradelist, 0);
                                    }
                                }
                            };
                            new Thread(threadStart) { IsBackground = true }.Start();
                        }
                        // The remaining template groups go to FrmPaiPaiKDAndFaHuo together with
                        // the full TradeList, and its hander event is wired to
                        // UpdateFHStatusByOrderNo so the form can update shipping status. After it
                        // closes, the per-shop statistics are raised: shops come from the selected
                        // trades and counts from the checked list.
                        if (mdDic != null && mdDic.Count > 0)
                        {
                            FrmPaiPaiKDAndFaHuo frm = new FrmPaiPaiKDAndFaHuo(mdDic, ucPaiPaiDataList1.TradeList, true, flag, isReGenerateOld);
                            frm.hander += UpdateFHStatusByOrderNo;
                            frm.ShowDialog();
                            frm.Dispose();
                            List<ShopInfo> shopList = UIHelper.GetShopFromList(ucPaiPaiDataList1.GetSelectedTrades());
                            if (shopList.Count > 0)
                            {
                                foreach (ShopInfo model in shopList)
                                {
                                    TdShopTempLogInfo logModel = TdStatService.GetShopTempLog(model.ShopType, model.ShopIdent);
                                    // Each shop's PrintDlyTimes grows by its share of the checked
                                    // trades. For example, 5 checked trades of which 3 belong to
                                    // shop A add 3 to A's temp log and 3 to A's daily SaaS
                                    // counter.
                                    logModel.PrintDlyTimes += checkedtradelist.FindAll(o => o.ShopType == model.ShopType && o.ShopIdent == model.ShopIdent).Count;
                                    TdStatService.SetShopTempLog(logModel);
                                    SaasStatShopInfo saasModel = SaasStatHelper.GetShopToday(model.ShopType, model.ShopIdent);
                                    saasModel.PrintDlyTimes += checkedtradelist.FindAll(o => o.ShopType == model.ShopType && o.ShopIdent == model.ShopIdent).Count;
                                    SaasStatHelper.SetShop(saasModel);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        UIHelper.ShowMessage(ex.Message);
                    }
                }
                // Completed runs reset the flags to their idle values.
                kdandfhflag = false;
                flag = true;
            }
            else
            {
                UIHelper.ShowMessage("请先勾选要打印的订单！\r\n\r\n提示：\r\n1、按空格键快速勾选/取消勾选高亮的订单；\r\n\r\n2、勾选多个订单时，淘打将智能进行合并连打。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
        }

        /// <summary>
        /// 预览快递单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barButtonPrevewdeliveryPrinter_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!PrinterHasLocked())
                return;
            // Left/right and up/down preview margins come from the KDS config keys, with 0 as the
            // fallback.
            int lrmargindata = ConvertHelper.ParseInt(UIHelper.GetConfigByKey("KDS.LRMargin"), 0);
            int udmargindata = ConvertHelper.ParseInt(UIHelper.GetConfigByKey("KDS.UDMargin"), 0);

            List<TradeInfo> checkedtradelist = ucPaiPaiDataList1.GetCheckedTrades();

            SelKDForm frm = null;
            string mdName = null;
            Dictionary<string, List<TradeInfo>> mdDic = new Dictionary<string, List<TradeInfo>>();
            if (checkedtradelist != null && checkedtradelist.Count > 0)
            {
                // appconfigList is reloaded before building rows, so the preview reflects current
                // settings.
                appconfigList = appConfigBll.GetModelList(null);
                mdDic = GetMDInfo(checkedtradelist);
                // For untemplated trades the user picks a template and the NOMD trades are merged
                // into that template's group. The preview itself renders every checked trade with
                // the chosen template.
                if (mdDic.ContainsKey("NOMD"))
                {
                    List<TradeInfo> NOMDList = mdDic["NOMD"];
                    frm = new SelKDForm();
                    frm.SetTipInfo("选择打印预览的模板，按[预览]查看预览。");
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        if (frm.SelectedTemplateFile == null)
                        {
                            UIHelper.ShowMessage("当前模板不存在，请先检查！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        mdName = frm.SelectedTemplateFile.Name;
                        if (mdDic.ContainsKey(mdName))
                        {
                            foreach (TradeInfo trade in mdDic["NOMD"])
                            {
                                mdDic[mdName].Add(trade);
                            }
                        }
                        else
                            mdDic.Add(mdName, NOMDList);
                        mdDic.Remove("NOMD");
                        try
                        {
                            KDPrintService.PreviewKDBill(frm.SelectedTemplateFile, UIHelper.GetKDOrderRows(checkedtradelist, false, 0, appconfigList, true), lrmargindata, udmargindata);
                        }
                        catch (Exception ex)
                        {
                            UIHelper.ShowMessage(ex.Message);
                        }
                    }
                }
                else
                {
                    try
                    {
                        // Otherwise only the first key enumerated from mdDic decides the template.
                        // With groups "A" and "B", every checked trade is previewed with whichever
                        // key comes first.
                        foreach (KeyValuePair<string, List<TradeInfo>> kvp in mdDic)
                        {
                            mdName = kvp.Key.ToString();
                            break;
                        }
                        //EMS热敏经济/标准使用EMS自助服务客户端预览
                        if (mdName.Equals(EMSHelper.EMSTemperatureSensitiveNameE) || mdName.Equals(EMSHelper.EMSTemperatureSensitiveNameS))
                        {
                            UIHelper.ShowMessage("EMS热敏经济/标准请使用【EMS自助服务客户端】预览！", "提示");
                            return;
                        }
                        // GetTemplateFileByName returns null for an unknown name, which is
                        // reported instead of passed on to the preview.
                        KDPrintTemplateFile ps = KDPrintService.GetTemplateFileByName(mdName);
                        if (ps == null)
                        {
                            UIHelper.ShowMessage("快递单模板【" + mdName + "】文件不存在，请检查！", "提示");
                            return;
                        }
                        KDPrintService.PreviewKDBill(ps, UIHelper.GetKDOrderRows(checkedtradelist, false, 0, appconfigList, true), lrmargindata, udmargindata);
                    }
                    catch (Exception ex)
                    {
                        UIHelper.ShowMessage(ex.Message);
                    }
                }
            }
            else
            {
                UIHelper.ShowMessage("请先勾选要打印的订单！\r\n\r\n提示：\r\n1、按空格键快速勾选/取消勾选高亮的订单；\r\n\r\n2、勾选多个订单时，淘打将智能进行合并连打。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 配送单打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barPrintShipBill_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!PrinterHasLocked())
                return;
            List<TradeInfo> selectedTrades = ucPaiPaiDataList1.TradeList;

            List<TradeInfo> checkedtradelist = null;
            if (!hasPrintOnlyone)
            {
                checkedtradelist = ucPaiPaiDataList1.GetCheckedTrades();
            }
            else
            {
                checkedtradelist = new List<TradeInfo>();
                checkedtradelist.Add(ucPaiPaiDataList1.SelectedCurrentRowTrade());
            }
            // ReGeneratePrintNo runs before the empty check here, and -1 cancels the same way as
            // in the courier path.
            int rslt = ReGeneratePrintNo(checkedtradelist);
            if (rslt == -1)
                return;
            bool isReGenerateOld = false;
            if (rslt == 1)
                isReGenerateOld = true;
            if (checkedtradelist != null && checkedtradelist.Count > 0)
            {
                int printCount = GetPrintCount(checkedtradelist, isReGenerateOld);
                bool hasTip = false;
                int count = 1;
                ConfirmMessageForm confirmForm = new ConfirmMessageForm(printCount, ConfirmMessageType.Ship);
                string msg;
                int rsltMsg;
                foreach (TradeInfo temp in checkedtradelist)
                {
                    msg = "";
                    // BeforeFHPrintCheck returns an int. Any positive value adds a tip; 1 also
                    // shows the message and aborts the whole print, other positive values are
                    // warnings the user can override, and 0 or less passes.
                    rsltMsg = BeforeFHPrintCheck(temp, ref msg, count);
                    if (rsltMsg > 0)
                    {
                        hasTip = true;
                        confirmForm.AddTipMessage(msg, 0);
                        confirmForm.PrintedCount += 1;
                        count++;
                        if (rsltMsg == 1)
                        {
                            UIHelper.ShowMessage(msg);
                            return;
                        }
                    }
                }
                List<TradeInfo> lostlist = GetLostOrder(checkedtradelist);
                if (lostlist != null && lostlist.Count > 0)
                {
                    if (!hasTip)
                        hasTip = true;
                    count = 1;
                    foreach (TradeInfo trade in lostlist)
                    {
                        confirmForm.AddTipMessage(trade, count);
                        count++;
                    }
                }
                if (hasTip)
                {
                    DialogResult result = confirmForm.ShowDialog();
                    if (DialogResult.Cancel == result)
                        return;
                    else if (DialogResult.No == result)
                    {
                        // No appends the lost trades; unlike the courier path, they are not marked
                        // selected and the grid is not refreshed.
                        checkedtradelist.AddRange(lostlist);
                    }
                }
                if (!_reportParmsInit)
                {
                    new ReportParameter("CompanyName", "拍拍店");
                    _reportParmsInit = true;
                }
                // AnalyzeFHTradeInfo groups trades under keys "shopType|||shopIdent", and a null
                // result ends the handler.
                Dictionary<string, List<TradeInfo>> dictinfo = UIHelper.AnalyzeFHTradeInfo(checkedtradelist);
                if (dictinfo == null)
                    return;
                appconfigList = appConfigBll.GetModelList(null);
                
                List<DeliveryBillSettingInfo> daList = new DeliveryBillSetting().GetList();
                // When HasManyPaperType is true, FrmPrintRemaind prints every group itself, and
                // status code 1 is applied only to the trades it reports in hasPrintList.
                if (UIHelper.HasManyPaperType(dictinfo, daList))
                {
                    FrmPrintRemaind frmPrint = new FrmPrintRemaind(dictinfo, appconfigList, daList, isReGenerateOld);
                    frmPrint.ShowDialog(); //呼出提示界面，展示并进行剩余单据的打印。
                    //更新发货状态
                    UpdateFHStatusByOrderNo(frmPrint.hasPrintList, 1);
                    return;
                }
                string key = string.Empty;
                string[] data = null;
                List<TradeInfo> tmp = null;
                ShopInfo shopInfo = null;
                // Print numbers are generated for each group before its report opens. Invoke runs
                // the delegate on the UI thread and waits, so groups are shown one after another,
                // and the shared key, data, tmp and shopInfo variables hold the current group each
                // time. A key "X|||abc" splits into shop type "X" and ident "abc".
                foreach (KeyValuePair<string, List<TradeInfo>> kv in dictinfo)
                {
                    //生成配货单号，按店铺和买家分类生成不同的配货单号
                    UIHelper.GeneratePrintNo(kv.Value, isReGenerateOld);
                    ThreadStart threadStart = delegate
                    {
                        key = kv.Key;
                        data = key.Split(new string[] { "|||" }, StringSplitOptions.None);
                        string shopType = data[0];
                        string shopIdent = data[1];
                        tmp = kv.Value;
                        shopInfo = UserService.LoginUsers.Get(shopType, shopIdent);
                        DeliveryDataSet ds = UIHelper.GetUIDeliveryData(tmp, shopInfo);
                        BillReportViewForm frm = new BillReportViewForm(false, appconfigList, shopInfo);
                        // A shop without a saved setting gets a default DeliveryBillSettingInfo,
                        // and stub printing is enabled only when PrintStub equals "Y".
                        DeliveryBillSettingInfo settingModel = new Garroren.BLL.DeliveryBillSetting().GetModel(shopType, shopIdent);
                        if (settingModel == null)
                        {
                            settingModel = new DeliveryBillSettingInfo();
                        }
                        frm.SetUIData(ds, true, settingModel.PrintStub == "Y");
                        // Only an OK close counts. PrintShippingTimes grows by the group size and
                        // the group's trades get status code 1, the shipping-bill code.
                        if (DialogResult.OK == frm.ShowDialog())
                        {
                            TdShopTempLogInfo logModel = TdStatService.GetShopTempLog(shopType, shopIdent);
                            logModel.PrintShippingTimes += tmp.Count;
                            TdStatService.SetShopTempLog(logModel);
                            //更新发货状态
                            UpdateFHStatusByOrderNo(tmp, 1);
                        }
                    };
                    Invoke(threadStart);
                }
            }
            else
            {
                UIHelper.ShowMessage("请先勾选要打印的订单！\r\n\r\n提示：\r\n1、按空格键快速勾选/取消勾选高亮的订单；\r\n\r\n2、勾选多个订单时，淘打将智能进行合并连打。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
        }

        /// <summary>
        /// 预览配货单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barPreviewShipBill_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The preview skips print-number generation and the per-trade checks, and passes false
            // to SetUIData where printing passes true. Each shop group opens its own non-modal
            // window through Show, so several previews can be open at once.
            if (!PrinterHasLocked())
                return;
            List<TradeInfo> checkedtradelist = ucPaiPaiDataList1.GetCheckedTrades();
            Dictionary<string, List<TradeInfo>> dictinfo = UIHelper.AnalyzeFHTradeInfo(checkedtradelist);
            string key = string.Empty;
            string[] data = null;
            List<TradeInfo> tmp = null;
            ShopInfo shopInfo = null;
            if (dictinfo != null && dictinfo.Count > 0)
            {
                appconfigList = appConfigBll.GetModelList(null);
                foreach (KeyValuePair<string, List<TradeInfo>> kv in dictinfo)
                {
                    ThreadStart threadStart = delegate
                    {
                        key = kv.Key;
                        data = key.Split(new string[] { "|||" }, StringSplitOptions.None);
                        tmp = kv.Value;
                        shopInfo = UserService.LoginUsers.Get(data[0], data[1]);
                        BillReportViewForm frm = new BillReportViewForm(true, appconfigList, shopInfo);
                        DeliveryDataSet ds = UIHelper.GetUIDeliveryData(tmp, shopInfo);
                        DeliveryBillSettingInfo settingModel = new Garroren.BLL.DeliveryBillSetting().GetModel(data[0], data[1]);
                        if (settingModel == null)
                        {
                            settingModel = new DeliveryBillSettingInfo();
                        }
                        frm.SetUIData(ds, false, settingModel.PrintStub == "Y");
                        frm.Show();
                    };
                    Invoke(threadStart);
                }
            }
            else
            {
                UIHelper.ShowMessage("请先勾选要打印的订单！\r\n\r\n提示：\r\n1、按空格键快速勾选/取消勾选高亮的订单；\r\n\r\n2、勾选多个订单时，淘打将智能进行合并连打。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// A shop node must be focused, but the export covers all checked trades from the list.
        /// </summary>
        private void barbtnExportFH_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (tvShopList.FocusedNode == null)
                return;
            LoginInfo login = tvShopList.FocusedNode.Tag as LoginInfo;
            if (login == null)
            {
                UIHelper.ShowMessage("请先在左侧店铺树列表中选择一个店铺，再执行此操作。", "提示");
                return;
            }
            List<TradeInfo> list = ucPaiPaiDataList1.GetCheckedTrades();
            ExportFHExcel(list);
        }

        #endregion

        #region  淘宝订单处理

        /// <summary>
        /// 打快递单并发货
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barbtnTD_ItemClick(object sender, ItemClickEventArgs e)
        {
            // kdandfhflag is set only for the duration of this synchronous call, so the courier
            // handler passes flag true to its print form; it is cleared again whichever way that
            // handler exits.
            kdandfhflag = true;
            barButtondeliveryPrinter_ItemClick(null, null);
            kdandfhflag = false;
        }

        /// <summary>
        /// 打发货单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barButtonHZ_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Both pick actions require TBApi.IsSubscribed; otherwise the version tip form is
            // shown instead.
            if (!TBApi.IsSubscribed)
            {
                ShowVersionTipForm();
                return;
            }
            // The pick document form opens non-modally with the current selection.
            FrmPickDocumentPP frmextracted = new FrmPickDocumentPP(ucPaiPaiDataList1.GetSelectedTrades());
            frmextracted.Show();
        }

        /// <summary>
        /// 打配货单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barBtnPH_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!TBApi.IsSubscribed)
            {
                ShowVersionTipForm();
                return;
            }
            List<TradeInfo> selList = ucPaiPaiDataList1.GetSelectedTrades();
            if (selList != null && selList.Count > 0)
            {
                // When GetLostOrder finds trades the selection missed, Yes adds them to the pick
                // table. The table opens even when nothing is selected.
                List<TradeInfo> lostList = GetLostOrder(selList);
                if (lostList != null && lostList.Count > 0)
                {
                    string msg = string.Format("当前所选订单中漏选了{0}个订单，是否在配货表中打印漏选？\r\n是：打印漏选  否：不打印漏选", lostList.Count);
                    if (UIHelper.ShowMessage(msg, "漏选提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        for (int i = 0; i < lostList.Count; i++)
                        {
                            selList.Add(lostList[i]);
                        }
                    }
                }
            }

            FrmPickTablePP form = new FrmPickTablePP(selList);
            form.ShowDialog();
        }

        #endregion

    }
}
