/*
 * Toolbar and link handlers of the main order window that act on the trades selected in
 * ucPaiPaiDataList1 and on the shop node focused in tvShopList. Several handlers share one path:
 * check that the focused node's Tag is a LoginInfo, log the shop in if it is offline, read the
 * selected trades, then open a dialog that does the real work. The express-bill and shipping-bill
 * print paths first settle numbering through ReGeneratePrintNo and gather per-trade warnings and
 * lost orders into a ConfirmMessageForm. They then group the trades and feed printed counts back
 * to TdStatService and UpdateFHStatusByOrderNo. The fields kdandfhflag and flag are shared state
 * between barbtnTD_ItemClick and barButtondeliveryPrinter_ItemClick, so the first must set
 * kdandfhflag before it calls the second.
 */
namespace LorbeTix.PaiPai
{
    using DevExpress.XtraBars;
    using LorbeTix;
    using LorbeTix.Biz;
    using LorbeTix.Data;
    using LorbeTix.Helper;
    using Microsoft.Reporting.WinForms;
    using Garroren.BLL;
    using Garroren.Model;
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Windows.Forms;

    public partial class FrmMainPP : BaseForm
    {
        /// <summary>
        /// Exports the grid's selected trades through ExportFHExcel only once the focused shop-tree
        /// node carries a LoginInfo. With no focused node the click does nothing, and the LoginInfo
        /// is used only as a gate, not passed on.
        /// </summary>
        private void barbtnExportFH_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.tvShopList.FocusedNode != null)
            {
                LoginInfo tag = this.tvShopList.FocusedNode.Tag as LoginInfo;
                if (tag == null)
                {
                    UIHelper.ShowMessage("请先在左侧店铺树列表中选择一个店铺，再执行此操作。", "提示");
                }
                else
                {
                    List<TradeInfo> selectedTrades = this.ucPaiPaiDataList1.GetSelectedTrades();
                    this.ExportFHExcel(selectedTrades);
                }
            }
        }

        private void barbtnkddhRmark_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.AddDlyNoToMemo();
        }

        /// <summary>
        /// Runs the express-bill print path in combined mode. The kdandfhflag set here is read by
        /// barButtondeliveryPrinter_ItemClick, which turns it into flag = true and clears it again
        /// at the start of every branch, so it does not carry over to a later direct click.
        /// </summary>
        private void barbtnTD_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.kdandfhflag = true;
            this.barButtondeliveryPrinter_ItemClick(null, null);
        }

        private void barBtnBuyerRemark_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.AddBuyerRemarkToMemo();
        }

        /// <summary>
        /// Delete and edit reuse the context-menu handlers and pass null EventArgs, so those
        /// handlers have to tolerate a null argument.
        /// </summary>
        private void barButtonDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.miDelete_ItemClick(sender, null);
        }

        private void barButtonEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.miEdit_ItemClick(sender, null);
        }

        /// <summary>
        /// Opens the memo dialog for the selected trades after making sure the focused shop is
        /// logged in. The trades are written back through tradeBll before the dialog opens.
        /// </summary>
        private void barButtonqjbzpp_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.tvShopList.FocusedNode != null)
            {
                LoginInfo tag = this.tvShopList.FocusedNode.Tag as LoginInfo;
                if (tag == null)
                {
                    UIHelper.ShowMessage("请先在左侧店铺树列表中选择一个店铺，再执行此操作。", "提示");
                    return;
                }
                // Receives the shop identity that LoginTaoBao reports for the account that
                // actually logged in.
                string shopIdent;
                // Login happens only for an offline shop. For IsTaoBao, LoginTaoBao may replace
                // tag through ref. For IsPaiPai, a failed LoginPaiPai stops the click. A shop that
                // is neither type, or is already online, goes straight on.
                if (tag.IsTaoBao)
                {
                    if (!tag.IsOnline)
                    {
                        if (!LorbeTix.Biz.TBShopReptile.LoginTaoBao(ref tag, out shopIdent))
                        {
                            return;
                        }
                        // Stores the possibly replaced LoginInfo back on the tree node, so later
                        // actions on this node see the logged-in state and do not prompt again.
                        this.tvShopList.FocusedNode.Tag = tag;
                        // If the login ended up on a different shop than the one selected in the
                        // tree, the action stops silently instead of working on the wrong shop's
                        // trades.
                        if (tag.ShopIdent != shopIdent)
                        {
                            return;
                        }
                    }
                }
                else if (tag.IsPaiPai && (!tag.IsOnline && !LorbeTix.Biz.PPApi.LoginPaiPai(tag)))
                {
                    return;
                }
                List<TradeInfo> selectedTrades = this.ucPaiPaiDataList1.GetSelectedTrades();
                if (selectedTrades.Count == 0)
                {
                    UIHelper.ShowMessage("请先选择订单！");
                    return;
                }
                // Persists the selected trades before the memo form opens, so the form starts from
                // the saved state of the grid rows.
                this.tradeBll.Update(selectedTrades);
                // The dialog type follows CurrentShopType. For any other shop type the trades are
                // still updated, but no dialog appears.
                if (this.CurrentShopType == ShopType.SinglePaiPai)
                {
                    new FrmMemoPP(selectedTrades) { LoginInfo = tag, StartPosition = FormStartPosition.CenterScreen }.ShowDialog();
                }
                else if (this.CurrentShopType == ShopType.SingleTaoBao)
                {
                    new FrmMemo(selectedTrades) { StartPosition = FormStartPosition.CenterScreen, LoginInfo = tag }.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Express-bill printing. When PrinterHasLocked returns false, only the two flags are reset
        /// and nothing prints. When it returns true, the selection is checked, numbered, grouped by
        /// template and handed to FrmPaiPaiKDAndFaHuo.
        /// </summary>
        private void barButtondeliveryPrinter_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!this.PrinterHasLocked())
            {
                this.kdandfhflag = false;
                this.flag = true;
            }
            else
            {
                // flag takes the incoming value of kdandfhflag, and kdandfhflag is cleared.
                // Arriving from barbtnTD_ItemClick gives flag = true; a direct click gives flag =
                // false. That value reaches FrmPaiPaiKDAndFaHuo as its fourth argument.
                if (!this.kdandfhflag)
                {
                    this.kdandfhflag = false;
                    this.flag = false;
                }
                else
                {
                    this.flag = true;
                    this.kdandfhflag = false;
                }
                Dictionary<string, List<TradeInfo>> infoByLogisticsCompany = new Dictionary<string, List<TradeInfo>>();
                bool isChecked = true;
                List<TradeInfo> selectedTrades = this.ucPaiPaiDataList1.GetSelectedTrades();
                if ((selectedTrades != null) && (selectedTrades.Count > 0))
                {
                    // ReGeneratePrintNo returning -1 aborts the print. A return of 1 makes
                    // isChecked true; any other value makes it false. isChecked then drives both
                    // GetPrintCount and the final dialog.
                    int num = this.ReGeneratePrintNo(selectedTrades);
                    if (num == -1)
                    {
                        return;
                    }
                    isChecked = num == 1;
                    bool flag2 = false;
                    int idx = 1;
                    // The confirmation form is seeded with the expected print count. The second
                    // argument is 0 here, while the shipping-bill path below passes 1.
                    ConfirmMessageForm form = new ConfirmMessageForm(this.GetPrintCount(selectedTrades, isChecked), 0);
                    foreach (TradeInfo info2 in selectedTrades)
                    {
                        string tipMsg = "";
                        // idx advances only for trades that fail BeforeKDPrintCheck, so warnings
                        // are numbered 1, 2, 3… over failing trades only. For example, if trades 2
                        // and 5 of five fail, they get tip numbers 1 and 2, and PrintedCount rises
                        // by 2.
                        if (!this.BeforeKDPrintCheck(info2, ref tipMsg, idx))
                        {
                            flag2 = true;
                            form.AddTipMessage(tipMsg, 0);
                            form.PrintedCount++;
                            idx++;
                        }
                    }
                    // Lost orders from GetLostOrder are listed after the warnings with their own
                    // numbering restarted at 1. They make the confirmation dialog appear even when
                    // every check passed.
                    List<TradeInfo> trades = this.GetLostOrder(selectedTrades);
                    if ((trades != null) && (trades.Count > 0))
                    {
                        flag2 = true;
                        idx = 1;
                        foreach (TradeInfo info3 in trades)
                        {
                            form.AddTipMessage(info3, idx);
                            idx++;
                        }
                    }
                    if (flag2)
                    {
                        // The dialog is shown only if there is a warning or a lost order. Cancel
                        // ends the print. No adds the lost orders to the print set. Any other
                        // result prints the original selection.
                        DialogResult result = form.ShowDialog();
                        if (DialogResult.Cancel == result)
                        {
                            return;
                        }
                        if (DialogResult.No == result)
                        {
                            // Added lost orders are also marked IsSelected and the grid is
                            // refreshed, so later GetSelectedTrades calls, such as the statistics
                            // below, include them.
                            foreach (TradeInfo info4 in trades)
                            {
                                info4.IsSelected = true;
                                selectedTrades.Add(info4);
                            }
                            this.ucPaiPaiDataList1.RefreshTradeView();
                        }
                    }
                    // Groups the trades into buckets keyed by template name. The bucket keyed
                    // "NOMD" holds trades that need a template chosen by the user first. An empty
                    // result skips the print dialog, but the flags are still reset.
                    infoByLogisticsCompany = this.GetMDInfo(selectedTrades);
                    if (infoByLogisticsCompany.Count > 0)
                    {
                        if (infoByLogisticsCompany.ContainsKey("NOMD"))
                        {
                            List<TradeInfo> list4 = infoByLogisticsCompany["NOMD"];
                            SelKDForm form2 = new SelKDForm();
                            // The selection form is told both the total to print and how many of
                            // them fall in the "NOMD" bucket. For example, 10 selected with 3
                            // lacking a template gives (10, 3).
                            form2.SetPrintNumInfo(selectedTrades.Count, list4.Count);
                            if (form2.ShowDialog() == DialogResult.OK)
                            {
                                if (form2.SelectedTemplateFile == null)
                                {
                                    UIHelper.ShowMessage("当前模板不存在，请先检查！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    return;
                                }
                                string name = form2.SelectedTemplateFile.Name;
                                // Every trade in the "NOMD" bucket gets the chosen template's file
                                // name as its DlyForm, and the grid is refreshed to show it.
                                foreach (TradeInfo info5 in infoByLogisticsCompany["NOMD"])
                                {
                                    info5.DlyForm = name;
                                }
                                this.ucPaiPaiDataList1.RefreshTradeView();
                            }
                            else
                            {
                                // Declining the template choice resets the flags to their idle
                                // values before leaving, the same as the end of a completed run.
                                this.kdandfhflag = false;
                                this.flag = true;
                                return;
                            }
                            infoByLogisticsCompany.Remove("NOMD");
                        }
                        // The grouping is rebuilt from selectedTrades after the DlyForm
                        // assignments above. This replaces the dictionary from which "NOMD" was
                        // just removed.
                        infoByLogisticsCompany = this.GetMDInfo(selectedTrades);
                        try
                        {
                            FrmPaiPaiKDAndFaHuo form3 = new FrmPaiPaiKDAndFaHuo(infoByLogisticsCompany, this.ucPaiPaiDataList1.TradeList, true, this.flag, 0, isChecked);
                            // The print form raises hander to report which orders were shipped,
                            // and UpdateFHStatusByOrderNo records their status while the modal
                            // dialog is open.
                            form3.hander += new ClosePaiPaiWindowsFormEventHandler(this.UpdateFHStatusByOrderNo);
                            form3.ShowDialog();
                            form3.Dispose();
                            // After the dialog closes, each shop found among the grid's current
                            // selection has PrintDlyTimes increased by the number of trades in
                            // selectedTrades that share its ShopType and ShopIdent. For example, 3
                            // trades of shop A and 2 of shop B add 3 and 2.
                            List<ShopInfo> shopList = LorbeTix.Helper.UIHelper.GetShopFromList(this.ucPaiPaiDataList1.GetSelectedTrades());
                            if (shopList.Count > 0)
                            {
                                foreach (ShopInfo info6 in shopList)
                                {
                                    TdShopTempLogInfo shopTempLog = LorbeTix.Biz.TdStatService.GetShopTempLog(info6.ShopType, info6.ShopIdent);
                                    shopTempLog.PrintDlyTimes += selectedTrades.FindAll(o => (o.ShopType == info6.ShopType) && (o.ShopIdent == info6.ShopIdent)).Count;
                                    LorbeTix.Biz.TdStatService.SetShopTempLog(shopTempLog);
                                }
                            }
                        }
                        catch (Exception exception)
                        {
                            // Any exception from the print form or from the statistics update is
                            // shown as a message box instead of being raised.
                            UIHelper.ShowMessage(exception.Message);
                        }
                    }
                    // The flags return to their idle state (kdandfhflag false, flag true) after
                    // every completed run.
                    this.kdandfhflag = false;
                    this.flag = true;
                }
                else
                {
                    UIHelper.ShowMessage("请先选择要打印的订单！");
                }
            }
        }

        /// <summary>
        /// The pick-list form opens only when TBApi.IsSubscribed is true; otherwise the version tip
        /// is shown. The form is modeless, so the main window stays usable.
        /// </summary>
        private void barButtonHZ_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!LorbeTix.Biz.TBApi.IsSubscribed)
            {
                ShowVersionTipForm();
            }
            else
            {
                new FrmPickDocumentPP(this.ucPaiPaiDataList1.GetSelectedTrades()).Show();
            }
        }

        /// <summary>
        /// Previews express bills under the same PrinterHasLocked gate as printing. Nothing is
        /// numbered or marked as printed here.
        /// </summary>
        private void barButtonPrevewdeliveryPrinter_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.PrinterHasLocked())
            {
                // The left/right and up/down print offsets come from configuration, with 0 passed
                // as the fallback value for ParseInt.
                int lR = ConvertHelper.ParseInt(UIHelper.GetConfigByKey("KDS.LRMargin"), 0);
                int uD = ConvertHelper.ParseInt(UIHelper.GetConfigByKey("KDS.UDMargin"), 0);
                List<TradeInfo> selectedTrades = this.ucPaiPaiDataList1.GetSelectedTrades();
                SelKDForm form = null;
                string key = null;
                Dictionary<string, List<TradeInfo>> dictionary = new Dictionary<string, List<TradeInfo>>();
                if ((selectedTrades != null) && (selectedTrades.Count > 0))
                {
                    // Reloads the application configuration on each preview, so the row builder
                    // below sees current settings.
                    this.appconfigList = this.appConfigBll.GetModelList(null);
                    dictionary = this.GetMDInfo(selectedTrades);
                    // When some trades lack a template, the user picks one. Those trades are
                    // merged into that template's bucket, or moved into a new bucket named after
                    // it, and the preview uses the chosen template for every selected trade.
                    if (dictionary.ContainsKey("NOMD"))
                    {
                        List<TradeInfo> list2 = dictionary["NOMD"];
                        form = new SelKDForm();
                        form.SetTipInfo("选择打印预览的模板，按[预览]查看预览。");
                        if (form.ShowDialog() != DialogResult.OK)
                        {
                            return;
                        }
                        // A chosen entry with no template file behind it stops the preview with an
                        // error message.
                        if (form.SelectedTemplateFile == null)
                        {
                            UIHelper.ShowMessage("当前模板不存在，请先检查！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }
                        key = form.SelectedTemplateFile.Name;
                        if (dictionary.ContainsKey(key))
                        {
                            foreach (TradeInfo info2 in dictionary["NOMD"])
                            {
                                dictionary[key].Add(info2);
                            }
                        }
                        else
                        {
                            dictionary.Add(key, list2);
                        }
                        dictionary.Remove("NOMD");
                        try
                        {
                            // The rows are built from the whole selection, not from one bucket, so
                            // all selected trades appear on the chosen template.
                            LorbeTix.Biz.KDPrintService.PreviewKDBill(form.SelectedTemplateFile, UIHelper.GetKDOrderRows(selectedTrades, false, 0, this.appconfigList, true), lR, uD);
                            return;
                        }
                        catch (Exception exception)
                        {
                            UIHelper.ShowMessage(exception.Message);
                            return;
                        }
                    }
                    try
                    {
                        // With no "NOMD" bucket, only the first key the dictionary enumerates is
                        // used. If the selection spans templates A and B, all trades are previewed
                        // on whichever of the two comes first.
                        using (Dictionary<string, List<TradeInfo>>.Enumerator enumerator = dictionary.GetEnumerator())
                        {
                            if (enumerator.MoveNext())
                            {
                                KeyValuePair<string, List<TradeInfo>> current = enumerator.Current;
                                key = current.Key.ToString();
                            }
                        }
                        // A template name that GetTemplateFileByName cannot resolve is reported to
                        // the user instead of being previewed.
                        KDPrintTemplateFile templateFileByName = LorbeTix.Biz.KDPrintService.GetTemplateFileByName(key);
                        if (templateFileByName == null)
                        {
                            UIHelper.ShowMessage(string.Format("快递单模板 {0} 不存在！", key));
                        }
                        else
                        {
                            LorbeTix.Biz.KDPrintService.PreviewKDBill(templateFileByName, UIHelper.GetKDOrderRows(selectedTrades, false, 0, this.appconfigList, true), lR, uD);
                        }
                        return;
                    }
                    catch (Exception exception2)
                    {
                        UIHelper.ShowMessage(exception2.Message);
                        return;
                    }
                }
                UIHelper.ShowMessage("请先选择要打印的订单！");
            }
        }

        /// <summary>
        /// Opens one modeless shipping-bill preview window per group of the selection. Nothing is
        /// numbered, printed or counted.
        /// </summary>
        private void barPreviewShipBill_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.PrinterHasLocked())
            {
                List<TradeInfo> selectedTrades = this.ucPaiPaiDataList1.GetSelectedTrades();
                // AnalyzeFHTradeInfo groups the trades under keys made of two parts joined by
                // "|||". The parts are used below as shop type and shop ident. An empty or null
                // grouping means nothing printable was selected.
                Dictionary<string, List<TradeInfo>> dictionary = UIHelper.AnalyzeFHTradeInfo(selectedTrades);
                string key = string.Empty;
                string[] strArray = null;
                List<TradeInfo> tmp = null;
                ShopInfo shopInfo = null;
                if ((dictionary != null) && (dictionary.Count > 0))
                {
                    this.appconfigList = this.appConfigBll.GetModelList(null);
                    using (Dictionary<string, List<TradeInfo>>.Enumerator enumerator = dictionary.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            KeyValuePair<string, List<TradeInfo>> templist = enumerator.Current;
                            // Invoke runs the delegate on the UI thread and waits for it. The
                            // captured outer locals (key, strArray, tmp, shopInfo) are therefore
                            // filled and used before the next iteration overwrites them. templist
                            // is declared inside the loop, so each delegate reads its own group.
                            base.Invoke(new ThreadStart(delegate
                            {
                                KeyValuePair<string, List<TradeInfo>> keyValuePair = templist;
                                key = keyValuePair.Key;
                                // Splits the key into its two parts. strArray[0] and strArray[1]
                                // then pick the logged-in shop and its bill settings.
                                strArray = key.Split(new string[] { "|||" }, StringSplitOptions.None);
                                keyValuePair = templist;
                                tmp = keyValuePair.Value;
                                shopInfo = UserService.LoginUsers.Get(strArray[0], strArray[1]);
                                BillReportViewForm form = new BillReportViewForm(true, this.appconfigList, shopInfo);
                                DeliveryDataSet uIDeliveryData = UIHelper.GetUIDeliveryData(tmp, shopInfo);
                                DeliveryBillSettingInfo model = new DeliveryBillSetting().GetModel(strArray[0], strArray[1]);
                                // A shop with no saved bill settings gets a default
                                // DeliveryBillSettingInfo, so PrintStub is read from an object
                                // that is not null.
                                if (model == null)
                                {
                                    model = new DeliveryBillSettingInfo();
                                }
                                // The false argument marks the form as preview rather than print.
                                // The stub is shown only when the shop's PrintStub setting is
                                // exactly "Y".
                                form.SetUIData(uIDeliveryData, false, model.PrintStub == "Y");
                                form.Show();
                            }));
                        }
                    }
                }
                else
                {
                    UIHelper.ShowMessage("请先选择要打印的订单！");
                }
            }
        }

        /// <summary>
        /// Prints shipping bills. The path is numbering choice, per-trade checks with a
        /// confirmation dialog, grouping by shop, and then either one combined dialog for mixed
        /// paper types or one modal print dialog per group.
        /// </summary>
        private void barPrintShipBill_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.PrinterHasLocked())
            {
                List<TradeInfo> tradeList = this.ucPaiPaiDataList1.TradeList;
                List<TradeInfo> selectedTrades = this.ucPaiPaiDataList1.GetSelectedTrades();
                // ReGeneratePrintNo runs before the empty-selection check. -1 aborts. 1 means the
                // same print number is generated again (isGenerateSameNum true); any other value
                // means new numbers.
                int printType = this.ReGeneratePrintNo(selectedTrades);
                if (printType == -1)
                {
                    return;
                }
                bool isGenerateSameNum = false;
                if (printType == 1)
                {
                    isGenerateSameNum = true;
                }
                if ((selectedTrades != null) && (selectedTrades.Count > 0))
                {
                    int printCount = this.GetPrintCount(selectedTrades, isGenerateSameNum);
                    bool flag2 = false;
                    int idx = 1;
                    ConfirmMessageForm form = new ConfirmMessageForm(printCount, 1);
                    foreach (TradeInfo info in selectedTrades)
                    {
                        string tipMsg = "";
                        // BeforeFHPrintCheck returns 0 for a printable trade. A positive value
                        // adds a numbered warning. The value 1 additionally shows that warning on
                        // its own and aborts the whole print, so one trade can block the batch.
                        int printResult = this.BeforeFHPrintCheck(info, ref tipMsg, idx);
                        if (printResult > 0)
                        {
                            flag2 = true;
                            form.AddTipMessage(tipMsg, 0);
                            form.PrintedCount++;
                            idx++;
                            if (printResult == 1)
                            {
                                UIHelper.ShowMessage(tipMsg);
                                return;
                            }
                        }
                    }
                    // Lost orders are appended to the confirmation list with numbering restarted
                    // at 1. Choosing No adds them to the print set, but unlike the express path
                    // they are not marked IsSelected in the grid.
                    List<TradeInfo> trades = this.GetLostOrder(selectedTrades);
                    if ((trades != null) && (trades.Count > 0))
                    {
                        if (!flag2)
                        {
                            flag2 = true;
                        }
                        idx = 1;
                        foreach (TradeInfo info3 in trades)
                        {
                            form.AddTipMessage(info3, idx);
                            idx++;
                        }
                    }
                    if (flag2)
                    {
                        DialogResult result = form.ShowDialog();
                        if (DialogResult.Cancel == result)
                        {
                            return;
                        }
                        if (DialogResult.No == result)
                        {
                            selectedTrades.AddRange(trades);
                        }
                    }
                    // _reportParmsInit is set on the first shipping print and stays true for the
                    // form's lifetime, so this block runs once.
                    if (!this._reportParmsInit)
                    {
                        new ReportParameter("CompanyName", "拍拍店");
                        this._reportParmsInit = true;
                    }
                    // The trades are grouped per shop under "type|||ident" keys. A null grouping
                    // ends the handler without a message.
                    Dictionary<string, List<TradeInfo>> templistlist = UIHelper.AnalyzeFHTradeInfo(selectedTrades);
                    if (templistlist != null)
                    {
                        this.appconfigList = this.appConfigBll.GetModelList(null);
                        List<DeliveryBillSettingInfo> setting = new DeliveryBillSetting().GetList();
                        // When the groups need more than one paper type according to the saved
                        // settings, FrmPrintRemaind handles all groups together. Only the trades
                        // it reports in hasPrintList are marked shipped afterwards.
                        if (UIHelper.HasManyPaperType(templistlist, setting))
                        {
                            FrmPrintRemaind remaind = new FrmPrintRemaind(templistlist, this.appconfigList, setting, isGenerateSameNum);
                            remaind.ShowDialog();
                            this.UpdateFHStatusByOrderNo(remaind.hasPrintList, 1);
                        }
                        else
                        {
                            using (Dictionary<string, List<TradeInfo>>.Enumerator enumerator = templistlist.GetEnumerator())
                            {
                                while (enumerator.MoveNext())
                                {
                                    KeyValuePair<string, List<TradeInfo>> templist = enumerator.Current;
                                    // Print numbers are generated per group just before that
                                    // group's dialog opens, using the same-number choice made
                                    // above.
                                    UIHelper.GeneratePrintNo(templist.Value, isGenerateSameNum);
                                    // Each group gets its own modal print dialog, run
                                    // synchronously on the UI thread. Cancelling one group does
                                    // not stop the groups after it.
                                    base.Invoke(new ThreadStart(delegate
                                    {
                                        KeyValuePair<string, List<TradeInfo>> keyValuePair = templist;
                                        string key = keyValuePair.Key;
                                        string[] strArray = key.Split(new string[] { "|||" }, StringSplitOptions.None);
                                        string str2 = strArray[0];
                                        string str3 = strArray[1];
                                        keyValuePair = templist;
                                        List<TradeInfo> value = keyValuePair.Value;
                                        ShopInfo shopInfo = UserService.LoginUsers.Get(str2, str3);
                                        DeliveryDataSet uIDeliveryData = UIHelper.GetUIDeliveryData(value, shopInfo);
                                        BillReportViewForm form2 = new BillReportViewForm(false, this.appconfigList, shopInfo);
                                        DeliveryBillSettingInfo info4 = new DeliveryBillSetting().GetModel(str2, str3);
                                        if (info4 == null)
                                        {
                                            info4 = new DeliveryBillSettingInfo();
                                        }
                                        form2.SetUIData(uIDeliveryData, true, info4.PrintStub == "Y");
                                        // Only a group whose print dialog returns OK is counted.
                                        // PrintShippingTimes for that shop grows by the group's
                                        // trade count, and those trades are marked shipped with
                                        // status 1.
                                        if (DialogResult.OK == form2.ShowDialog())
                                        {
                                            TdShopTempLogInfo info5 = LorbeTix.Biz.TdStatService.GetShopTempLog(str2, str3);
                                            info5.PrintShippingTimes += value.Count;
                                            LorbeTix.Biz.TdStatService.SetShopTempLog(info5);
                                            this.UpdateFHStatusByOrderNo(value, 1);
                                        }
                                    }));
                                }
                                return;
                            }
                        }
                        return;
                    }
                    return;
                }
                UIHelper.ShowMessage("请先选择要打印的订单！");
            }
        }

        /// <summary>
        /// Downloads trades for the focused shop. When the Tag is a string instead of a LoginInfo,
        /// "All" asks for a single shop, while the PaiPai-all and TaoBao-all nodes open the shop
        /// list window.
        /// </summary>
        private void btnDownOrder_Click(object sender, ItemClickEventArgs e)
        {
            if (this.tvShopList.FocusedNode != null)
            {
                LoginInfo tag = this.tvShopList.FocusedNode.Tag as LoginInfo;
                if (tag == null)
                {
                    string node = this.tvShopList.FocusedNode.Tag as string;
                    if (node == "All")
                    {
                        UIHelper.ShowMessage("请先在左侧店铺树列表中选择一个店铺，再执行此操作。", "提示");
                        return;
                    }
                    else if ((node == "AllPaiPai") || (node == "AllTaoBao"))
                    {
                        FrmShopList.Instance.Show();
                        FrmShopList.Instance.Focus();
                    }
                }
                // Both single-shop types call the same DownloadTrades on the shop list singleton.
                // Other shop types download nothing here.
                if (this.CurrentShopType == ShopType.SinglePaiPai)
                {
                    FrmShopList.Instance.DownloadTrades(tag);
                }
                else if (this.CurrentShopType == ShopType.SingleTaoBao)
                {
                    FrmShopList.Instance.DownloadTrades(tag);
                }
            }
        }

        /// <summary>
        /// These link buttons each open a fixed web page through WebHelper.OpenUrl and change no
        /// state of the form.
        /// </summary>
        private void btnGarroRen_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://seller.taobao.com/fuwu/service.htm?service_id=5753");
        }

        private void btnTaoGuan_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://seller.taobao.com/fuwu/service.htm?service_id=5282");
        }

        private void btnTaojixiao_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://fuwu.taobao.com/fuwu/service.htm?service_id=3838");
        }

        private void btnTaoxihuan_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://fuwu.taobao.com/fuwu/service.htm?service_id=4807");
        }

        /// <summary>
        /// Opens the trade-rate form modeless and centered; no selection or shop is passed to it.
        /// </summary>
        private void btnTradeRate_Click(object sender, EventArgs e)
        {
            new FrmTBTradeRate { StartPosition = FormStartPosition.CenterScreen }.Show();
        }

        private void btnWangwang_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://www.taoex.com/wangwangjingling/");
        }

        private void btnYisi_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://zx.taobao.com/designer_detail.htm?designerId=17440");
        }

        /// <summary>
        /// Starts the extend-receive-time flow. It needs a shop node, the trade-status filter set
        /// to the "SEND" code and a logged-in shop before asking for the delay.
        /// </summary>
        private void lnkDelayRecTime_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.tvShopList.FocusedNode != null)
            {
                LoginInfo tag = this.tvShopList.FocusedNode.Tag as LoginInfo;
                if (tag == null)
                {
                    UIHelper.ShowMessage("请先在左侧店铺树列表中选择一个店铺，再执行此操作。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    // The code comes from the current item of the status combo, so the check is on
                    // the list filter and not on each selected trade's own status.
                    string code = (this.barCmbTradeStatus.EditValue as CodeNameListItem).Code;
                    if (code != "SEND")
                    {
                        UIHelper.ShowMessage("请选择订单交易状态为已发货的订单。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        string str2;
                        // Same login rule as the memo action: an offline shop is logged in first,
                        // the refreshed LoginInfo is stored on the node, and a login into a
                        // different shop stops the action.
                        if (tag.IsTaoBao)
                        {
                            if (!tag.IsOnline)
                            {
                                if (!LorbeTix.Biz.TBShopReptile.LoginTaoBao(ref tag, out str2))
                                {
                                    return;
                                }
                                this.tvShopList.FocusedNode.Tag = tag;
                                if (tag.ShopIdent != str2)
                                {
                                    return;
                                }
                            }
                        }
                        else if (tag.IsPaiPai && (!tag.IsOnline && !LorbeTix.Biz.PPApi.LoginPaiPai(tag)))
                        {
                            return;
                        }
                        List<TradeInfo> selectedTrades = this.ucPaiPaiDataList1.GetSelectedTrades();
                        FrmDelayRecTime time = new FrmDelayRecTime {
                            StartPosition = FormStartPosition.CenterParent
                        };
                        // Only on OK are the chosen delay and the SMS choice read and passed on,
                        // together with the default SMS template of kind 2, to the modeless
                        // sending form.
                        if (time.ShowDialog() == DialogResult.OK)
                        {
                            int delayTime = time.DelayTime;
                            bool flag = time.IsSms;
                            SMSTemplate templateBll = new SMSTemplate();
                            SMSTemplateInfo defaultTemplate = templateBll.GetDefaultTemplate(2);
                            new FrmDelayRecTimeSendSms(selectedTrades, defaultTemplate, delayTime, flag) {
                                LoginInfo = tag,
                                StartPosition = FormStartPosition.CenterScreen
                            }.Show();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sending shipping notices needs at least one SMS passport. Without one, the user is sent
        /// to the order-service page through btnOrderService_Click.
        /// </summary>
        private void lnkDlyNotice_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            List<SMSPassportInfo> modelList = new SMSPassport().GetModelList(null);
            if ((modelList == null) || (modelList.Count == 0))
            {
                UIHelper.ShowMessage("请选开通短信服务！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.btnOrderService_Click(null, null);
            }
            else
            {
                List<TradeInfo> selectedTrades = this.ucPaiPaiDataList1.GetSelectedTrades();
                if ((selectedTrades == null) || (selectedTrades.Count == 0))
                {
                    UIHelper.ShowMessage("请先选择订单！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    // GetDlyNoticeTradeList keeps only the trades a notice may be sent for. An
                    // empty result stops with a message.
                    List<TradeInfo> tradeList = this.GetDlyNoticeTradeList(selectedTrades);
                    if (tradeList.Count == 0)
                    {
                        UIHelper.ShowMessage("当前所选择的订单中没有可发送发货通知的订单，请重新选择订单！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        // The user is told how many trades were dropped. For example, 5 selected
                        // with 3 eligible reports 2.
                        if (tradeList.Count < selectedTrades.Count)
                        {
                            UIHelper.ShowMessage(string.Format("当前所选择的订单中有{0}个订单不能发送发货通知，系统自动过滤", selectedTrades.Count - tradeList.Count), "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        // The notice form receives the original selected count and the filtered
                        // list. The grid refreshes only when the form returns OK.
                        FrmDeliveryNotice notice = new FrmDeliveryNotice(selectedTrades.Count, tradeList);
                        if (notice.ShowDialog() == DialogResult.OK)
                        {
                            this.ucPaiPaiDataList1.RefreshTradeView();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same SMS-passport and selection checks as the shipping notice, but without filtering:
        /// every selected trade is passed to the other-notice form.
        /// </summary>
        private void lnkOtherNotice_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            List<SMSPassportInfo> modelList = new SMSPassport().GetModelList(null);
            if ((modelList == null) || (modelList.Count == 0))
            {
                UIHelper.ShowMessage("请选开通短信服务！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.btnOrderService_Click(null, null);
            }
            else
            {
                List<TradeInfo> selectedTrades = this.ucPaiPaiDataList1.GetSelectedTrades();
                if ((selectedTrades == null) || (selectedTrades.Count == 0))
                {
                    UIHelper.ShowMessage("请先选择订单！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    FrmOtherNotice notice = new FrmOtherNotice(selectedTrades.Count, selectedTrades);
                    if (notice.ShowDialog() == DialogResult.OK)
                    {
                        this.ucPaiPaiDataList1.RefreshTradeView();
                    }
                }
            }
        }

        private void lnkSMSLog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            new FrmSMSLog { StartPosition = FormStartPosition.CenterScreen }.Show();
        }

        private void lnkSMSTemplate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            new FrmSMSTemplateCenter().ShowDialog();
        }

        /// <summary>
        /// Shows the SMS registration records read through the form's smspassportBll field, opened
        /// in View mode.
        /// </summary>
        private void picRegisterMsg_Click(object sender, EventArgs e)
        {
            List<SMSPassportInfo> registList = this.smspassportBll.GetModelList(null);
            new FrmSMSRegist(registList) { ActType = ActionType.View }.ShowDialog();
        }
    }
}
