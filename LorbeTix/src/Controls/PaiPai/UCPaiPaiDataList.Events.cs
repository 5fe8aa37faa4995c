/*
 * Handles the PaiPai order grid's cell edits, its right-click menu and the public calls other code
 * uses to read selections and refresh the grids. Edits to the express form and bill number columns
 * can spread to every selected trade and are saved through tradeBll; edits to receiver or shipping
 * columns recompute the row's color mark and error tips. A trade counts as chosen when its
 * IsSelected flag is set, and when no trade has it, several methods fall back to the grid's
 * focused or highlighted row. The checkbox flags live on the TradeInfo objects in gcOrder's data
 * source list, so each change to them is followed by gvOrder.RefreshData to show it.
 */
using System;

using System.Collections.Generic;

using System.Text;

using System.Windows.Forms;

using System.IO;

using Garroren.BLL;

using Garroren.Model;

using DevExpress.Utils;

using LorbeTix.Helper;

using LorbeTix.Biz;

using LorbeTix.Data;

using LorbeTix.PaiPai;



namespace LorbeTix.Controls.PaiPai

{

    /// <summary>

    /// 拍拍订单列表

    /// </summary>

    public partial class UCPaiPaiDataList : UserControl

    {

        #region 控件事件

        /// <summary>
        /// Branches on the edited column, then saves the edited row if its column is editable and
        /// refreshes the grid. Several paths in the bill number branch return early, which skips
        /// both that save and the final refresh.
        /// </summary>
        private void gvOrder_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // When no row is checked this holds only the trade at the focused position, so a
            // single edited row gives a count of 1.
            List<TradeInfo> listSelectTrade = GetSelectedTrades();
            if (e.Column == colDlyForm) //快递面单快捷输入
            {
                if (listSelectTrade.Count > 0)
                {
                    // A cleared cell gives a null value, read as "".
                    string value = e.Value == null ? "" : e.Value.ToString();
                    // The tag is computed from the edited row before any copy, and the same tag is
                    // reused below for every selected row.
                    string tag = "";
                    int flag = 2;
                    _CheckRowMianDan(gvOrder.GetRow(e.RowHandle) as TradeInfo, out tag);
                    SetTipErrorInfo(e.RowHandle, colDlyForm, tag, flag);
                    // The prompt appears only for more than one trade; a single trade is saved by
                    // the generic save at the end of the handler.
                    if (listSelectTrade.Count > 1)
                    {
                        if (UIHelper.ShowMessage("是否将所有选中的订单指定面单更改为：\r\n                "
                    + (string.IsNullOrEmpty(value) ? "【未指定】" : "【" + value + "】") + "\r\n请注意如果选中订单状态为【已打印】订单也会修改！\r\n"
                    , "面单列自动填充", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                        {
                            // The new form is written even to trades already printed, as the
                            // prompt warns.
                            for (int i = 0; i < listSelectTrade.Count; i++)
                            {
                                listSelectTrade[i].DlyForm = value;
                            }
                            //给所有选中的订单设置了快递面单后，以下操作就是重新设置错误提示。
                            List<int> listSelectRowHandles = this.GetSelectedRowHandles();
                            // Error tips are reset on the row handles of the checked rows, or on
                            // the first highlighted row when none is checked.
                            foreach (int rowIndex in listSelectRowHandles)
                            {
                                this.SetTipErrorInfo(rowIndex, colDlyForm, tag, flag);
                            }
                            // Persists all selected trades in one call, after the in-memory
                            // change.
                            tradeBll.Update(listSelectTrade);
                        }
                    }
                }
            }
            else if (e.Column == colDlyBillNo)  //输入快递单
            {
                // When ThinkNo is "关闭联想" this whole branch is skipped, and the typed number is
                // saved only by the generic save below.
                if (ThinkNo != "关闭联想")
                {
                    string tag = "";
                    TradeInfo row = gvOrder.GetRow(e.RowHandle) as TradeInfo;
                    _CheckRowKDDan(row, out tag);
                    int flag = 2;
                    SetTipErrorInfo(e.RowHandle, colDlyBillNo, tag, flag);

                    // A null cell value is read as ""; the text goes through StringToDBC and is
                    // then trimmed, and the single-trade path applies StringToDBC once more.
                    string txt = TextHelper.StringToDBC(e.Value == null ? "" : e.Value.ToString());
                    if (!string.IsNullOrEmpty(txt))
                    {
                        txt = txt.Trim();
                    }
                    // With one trade the number is stored, saved and the row indicator repainted,
                    // then the handler returns before the final refresh.
                    if (listSelectTrade.Count == 1)
                    {
                        row.DlyBillNo = TextHelper.StringToDBC(txt);
                        tradeBll.Update(row);
                        gvOrder.InvalidateRowIndicator(e.RowHandle);
                        Application.DoEvents();
                        return;
                    }

                    // Finds whether the selected trades use different forms, reading a null form
                    // as "". The reference value is replaced while it is still empty, so forms "",
                    // "A", "A" count as the same, while "", "A", "B" count as different.
                    string dlyForm = string.Empty;
                    bool isDifferWay = false;
                    try
                    {
                        foreach (TradeInfo trade in listSelectTrade)
                        {
                            if (string.IsNullOrEmpty(dlyForm))
                            {
                                dlyForm = string.IsNullOrEmpty(trade.DlyForm) ? "" : trade.DlyForm;
                            }
                            else if (!dlyForm.Equals(string.IsNullOrEmpty(trade.DlyForm) ? "" : trade.DlyForm))
                            {
                                // One mismatch is enough to stop the scan.
                                isDifferWay = true;
                                break;
                            }
                        }
                    }
                    catch { return; }
                    //检查是否同一快递公司
                    if (isDifferWay && UIHelper.ShowMessage("当前所选择的订单选择了不同的物流公司，是否进行快递单联想？", "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                    {
                        // Cancelling the different-form prompt saves only the edited row and skips
                        // number derivation.
                        TradeInfo tradeOne = gvOrder.GetRow(e.RowHandle) as TradeInfo;
                        if (tradeOne != null)
                        {
                            tradeBll.Update(tradeOne);
                        }
                        return;
                    }
                    //快递单号联想
                    FrmDlyBillNoRemaind remaind = new FrmDlyBillNoRemaind(thinkNo);
                    // Cancelling the dialog saves only the edited row and ends the handler.
                    if (remaind.ShowDialog() == DialogResult.Cancel)
                    {
                        // The dialog opens with thinkNo, and its newDlyWay picks the numbering
                        // rule used below.
                        if (row != null)
                        {
                            tradeBll.Update(row);
                        }
                        return;
                    }
                    //存在当前行
                    int index = gcOrder.BindingContext[gvOrder.DataSource].Position;
                    // The binding position of the grid's data source picks the base trade from
                    // TradeList; if it is negative, no numbers are derived but the selected trades
                    // are still saved below.
                    if (index >= 0)
                    {
                        TradeInfo curTrade = TradeList[index];
                        curTrade.DlyBillNo = txt;
                        // Derived numbers depend on PrintNo differences, so a base trade without a
                        // print number (empty or "0") stops the handler.
                        if (string.IsNullOrEmpty(curTrade.PrintNo) || curTrade.PrintNo == "0")
                        {
                            string msg = string.Format("订单【{0}】打印编号未生成，不能联想单号，请先打印快递单生成打印编号！", curTrade.TradeNo);
                            UIHelper.ShowMessage(msg);
                            return;
                        }
                        #region 根据快递公司联想快递单号
                        // For any rule other than "EMS", a number that IsEMSNo accepts triggers a
                        // prompt, and answering No turns EMS handling off; the "EMS" rule itself
                        // refuses numbers IsEMSNo rejects.
                        string way = remaind.newDlyWay;
                        bool isEMS = DlyNoHelper.IsEMSNo(txt);
                        if (way != "EMS")
                        {
                            //检测是否要作为"EMS快递单号"处理
                            if (isEMS && UIHelper.ShowMessage("检测到您输入的可能是一个EMS运单号，是否按EMS运单号联想单号？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                            {
                                isEMS = false;
                            }
                        }
                        else
                        {
                            if (!isEMS)
                            {
                                UIHelper.ShowMessage("检测到您输入的不是一个EMS运单号，不能按EMS运单号联想！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                        if (way == "顺丰速运")
                        {
                            // The 顺丰速运 rule accepts only a 12-character numeric string.
                            if (txt.Length != 12 || !TextHelper.IsNumber(txt))
                            {
                                UIHelper.ShowMessage("顺丰速运运单号必须是12位数字，请检查您的输入是否正确！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                        WaitDialogForm processForm = null;
                        // The wait dialog appears only for more than 30 selected trades and is
                        // closed after the loop.
                        if (listSelectTrade.Count > 30)
                        {
                            processForm = new WaitDialogForm("正在联想快递单号...", "请稍候");
                        }
                        foreach (TradeInfo trade in listSelectTrade)
                        {
                            // Each selected trade except the base that has a print number gets a
                            // number derived from the PrintNo offset. For example, base PrintNo
                            // 100 and trade PrintNo 103 give an offset of 3, and "倒序联想" passes -3
                            // instead. Both PrintNo values must parse as Int64.
                            if (curTrade.TradeId != trade.TradeId && (!string.IsNullOrEmpty(trade.PrintNo) && trade.PrintNo != "0"))
                            {
                                string nextno = "";
                                // The EMS offset is narrowed to int before being passed.
                                if (isEMS)//EMS箱子号
                                    nextno = DlyNoHelper.EMSAdd(txt, (int)(Convert.ToInt64(trade.PrintNo) - Convert.ToInt64(curTrade.PrintNo)));
                                else if (way == "宅急送")
                                {
                                    nextno = DlyNoHelper.ZJSAdd(txt, Convert.ToInt64(trade.PrintNo) - Convert.ToInt64(curTrade.PrintNo));
                                }
                                else if (way == "顺丰速运")
                                {
                                    nextno = DlyNoHelper.GetSFWorkNo(txt, Convert.ToInt64(trade.PrintNo) - Convert.ToInt64(curTrade.PrintNo));
                                }
                                else if (way == "顺序联想")
                                {
                                    nextno = DlyNoHelper.StrNoAdd(txt, Convert.ToInt64(trade.PrintNo) - Convert.ToInt64(curTrade.PrintNo), false);
                                }
                                else if (way == "倒序联想")
                                {
                                    nextno = DlyNoHelper.StrNoAdd(txt, Convert.ToInt64(curTrade.PrintNo) - Convert.ToInt64(trade.PrintNo), false);
                                }
                                else
                                {
                                    nextno = DlyNoHelper.StrNoAdd(txt, Convert.ToInt64(trade.PrintNo) - Convert.ToInt64(curTrade.PrintNo), true);
                                }
                                // An empty result leaves the trade's existing bill number
                                // unchanged.
                                if (!string.IsNullOrEmpty(nextno))
                                {
                                    trade.DlyBillNo = nextno;
                                }
                            }
                        }
                        // Tips on all selected rows are reset with the tag computed for the edited
                        // row before the numbers were derived.
                        List<int> listSelectRowHandles = this.GetSelectedRowHandles();
                        int flagprint = 2;
                        foreach (int rowIndex in listSelectRowHandles)
                        {
                            this.SetTipErrorInfo(rowIndex, colDlyBillNo, tag, flagprint);
                        }
                        if (processForm != null)
                        {
                            processForm.Close();
                            processForm.Dispose();
                        }
                        #endregion
                    }

                    // Saves every selected trade, then notifies dlyBillNoRemaindHandler only when
                    // the dialog's chosen rule differs from ThinkNo and a listener is attached.
                    tradeBll.Update(listSelectTrade);
                    if (!this.ThinkNo.Equals(remaind.newDlyWay)
                        && dlyBillNoRemaindHandler != null)
                    {
                        dlyBillNoRemaindHandler(remaind.newDlyWay);
                    }
                }
            }
            else if (e.Column == colReceiverState
                || e.Column == colReceiverCity
                || e.Column == colReceiverDistrict
                || e.Column == colReceiverAddress
                || e.Column == colReceiverName
                || e.Column == colShipStatus
                || e.Column == colReceiverMobile
                || e.Column == colReceiverPhone
                || e.Column == colTotalPostFee)
            {
                // A receiver, ship status or post fee edit recomputes the color mark of this trade
                // and of its same-buyer siblings before the row's error tips are rebuilt.
                TradeInfo trade = gvOrder.GetRow(e.RowHandle) as TradeInfo;
                this.ReCalcColorFlag(trade);
                CheckRowErrors(e.RowHandle);
            }

            // Runs for every editable column on paths that did not return earlier, so the edited
            // row is saved even when a branch above saved it already.
            if (!e.Column.ReadOnly)
            {
                TradeInfo trade = gvOrder.GetRow(e.RowHandle) as TradeInfo;
                if (trade != null)
                {
                    tradeBll.Update(trade);
                }
            }

            gvOrder.InvalidateRows();
            RefreshTradeView();
        }

        #region 订单颜色标注
        /// <summary>
        /// 修改订单颜色标注,对当前修改的订单进行颜色标注修改。
        /// </summary>
        /// <param name="trade"></param>
        private void ReCalcColorFlag(TradeInfo trade)
        {
            // Sets ColorMark on a trade and on other grid trades from the same shop and buyer. A
            // trade with a DlyCorpCode and ShipStatus 3 keeps its mark unchanged.
            if (!string.IsNullOrEmpty(trade.DlyCorpCode) && trade.ShipStatus == 3)
                return;
            List<TradeInfo> tradeListDataSource = gvOrder.DataSource as List<TradeInfo>;
            // Siblings are the other trades in the grid list with the same ShopType, ShopIdent and
            // BuyerIdent, a different TradeNo and ShipStatus other than 3. The grid's data source
            // must be a List<TradeInfo>.
            List<TradeInfo> tempList = tradeListDataSource.FindAll(o => o.ShopType == trade.ShopType
                                     && o.ShopIdent == trade.ShopIdent
                                     && o.BuyerIdent == trade.BuyerIdent
                                     && o.TradeNo != trade.TradeNo
                                     && o.ShipStatus != 3);
            //检测和列表的订单是否存在合并条件
            if (tempList.Count == 0)
            {
                // Without siblings, only the trade's own data decides its color.
                ReCalcColorFlagExceptDispart(trade);
            }
            else
            {
                bool safe = false;
                foreach (var c in tempList)
                {
                    // One sibling whose merge key differs from the trade's is enough to mark the
                    // trade and all siblings Blue. If every sibling shares the key, each trade is
                    // rechecked on its own data instead.
                    if (TBOrderService.MakeMergeOrderKey(trade)
                        != TBOrderService.MakeMergeOrderKey(c))
                    {
                        safe = true;
                        break;
                    }
                }
                if (safe)
                {
                    trade.ColorMark = (int)ColorMarks.Blue;
                    foreach (var c in tempList)
                    {
                        c.ColorMark = (int)ColorMarks.Blue;
                    }
                }
                else
                {
                    //无潜在合并风险，重新检测是否信息完整。
                    ReCalcColorFlagExceptDispart(trade);
                    foreach (var c in tempList)
                    {
                        ReCalcColorFlagExceptDispart(c);
                    }
                }
            }
        }

        //不考虑潜在合并的因素
        private void ReCalcColorFlagExceptDispart(TradeInfo trade)
        {
            string msg;
            // Green when any check fails and Red when all pass. The || stops at the first failed
            // check, so msg holds only that failure and is then discarded; the receiver name is
            // not checked here.
            if (!_CheckRowShipAddr(trade, out msg)
                || !_CheckRowShipArea1(trade, out msg)
                || !_CheckRowShipArea2(trade, out msg)
                || !_CheckRowShipArea3(trade, out msg)
                || !_CheckRowTelAndCell(trade, out msg)
                || !_CheckTotalPostFee(trade, out msg))
            {
                trade.ColorMark = (int)ColorMarks.Green;
            }
            else
            {
                trade.ColorMark = (int)ColorMarks.Red;
            }
        }

        /// <summary>
        /// Only a fee of exactly 0 fails this check; a negative fee passes.
        /// </summary>
        private bool _CheckTotalPostFee(TradeInfo trade, out string msg)
        {
            msg = "";
            if (trade.TotalPostFee == 0)
            {
                msg = "运费没付。";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Each check below returns false and sets a message when its field is null or empty, and
        /// returns true with an empty message otherwise.
        /// </summary>
        private bool _CheckRowShipAddr(TradeInfo trade, out string msg)
        {
            msg = "";
            if (string.IsNullOrEmpty(trade.ReceiverAddress))
            {
                msg = "收件人详细地址没有。";
                return false;
            }
            return true;
        }
        private bool _CheckRowShipArea1(TradeInfo trade, out string msg)
        {
            msg = "";
            if (string.IsNullOrEmpty(trade.ReceiverState))
            {
                msg = "收件人省份没有。";
                return false;
            }
            return true;
        }
        private bool _CheckRowShipArea2(TradeInfo trade, out string msg)
        {
            msg = "";
            if (string.IsNullOrEmpty(trade.ReceiverCity))
            {
                msg = "收件人城市没有。";
                return false;
            }
            return true;
        }
        private bool _CheckRowShipArea3(TradeInfo trade, out string msg)
        {
            msg = "";
            if (string.IsNullOrEmpty(trade.ReceiverDistrict))
            {
                msg = "收件人地区没有。";
                return false;
            }
            return true;
        }
        /// <summary>
        /// Fails only when both the mobile and the phone are null or empty; either one alone is
        /// enough to pass.
        /// </summary>
        private bool _CheckRowTelAndCell(TradeInfo trade, out string msg)
        {
            msg = "";
            if (string.IsNullOrEmpty(trade.ReceiverMobile)
                && string.IsNullOrEmpty(trade.ReceiverPhone))
            {
                msg = "联系手机和电话为空。";
                return false;
            }
            return true;
        }
        private bool _CheckRowMianDan(TradeInfo trade, out string msg)
        {
            msg = "";
            if (string.IsNullOrEmpty(trade.DlyForm))
            {
                msg = "快递面单还未指定。";
                return false;
            }
            return true;
        }
        private bool _CheckRowKDDan(TradeInfo trade, out string msg)
        {
            msg = "";
            if (string.IsNullOrEmpty(trade.DlyBillNo))
            {
                msg = "标记发货前请输入快递单号。";
                return false;
            }
            return true;
        }
        private bool _CheckReceiverName(TradeInfo trade, out string msg)
        {
            msg = "";
            if (string.IsNullOrEmpty(trade.ReceiverName))
            {
                msg = "收货人不能为空。";
                return false;
            }
            return true;
        }
        #endregion
        #endregion

        #region 右键菜单
        /// <summary>
        /// 选择全部数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuBtnAllSelected_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.SelectedAllData();
        }
        /// <summary>
        /// 取消选择全部数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuBtnCancelSelected_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.UnSelectedAllData();
        }
        /// <summary>
        /// 选择当前行数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuBtnSelRows_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.SelectedRowData();
        }
        /// <summary>
        /// 取消选择当前行数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuBtnUnSelRows_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.UnSelectedRowData();
        }
        /// <summary>
        /// 反转选择当前行数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuBtnRoverSelRows_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ReoverSelectedRowData();
        }
        /// <summary>
        /// 删除选中的订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuBtnDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The delete, edit and print items only forward to the handler attached from outside,
            // and do nothing when none is attached.
            if (deleteHandler != null)
            {
                deleteHandler(sender, e);
            }

        }
        /// <summary>
        /// 编辑选中的订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuBtnEdit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (editHandler != null)
            {
                editHandler(sender, e);
            }
        }
        /// <summary>
        /// 打印快递单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuBtnPrintKD_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (printTradeHandler != null)
            {
                printTradeHandler(PrintTradeType.快递单);
            }
        }
        /// <summary>
        /// 打印发货单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuBtnPrintFH_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (printTradeHandler != null)
            {
                printTradeHandler(PrintTradeType.发货单);
            }
        }
        /// <summary>
        /// 导出买家会员名
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miBtnExportBuyerID_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Writes the distinct buyer IDs of the selected trades to a text file, one per line,
            // in selection order. For example, buyers A, B, A give "A\r\nB\r\n". BuyerIdent must
            // not be null, since it is used as a dictionary key.
            List<TradeInfo> trades = GetSelectedTrades();
            string buyerIDFilePath = string.Empty;
            StringBuilder buyerIdBuilder = new StringBuilder();
            Dictionary<string, string> BuyerIdDic = new Dictionary<string, string>();
            foreach (TradeInfo trade in trades)
            {
                if (!BuyerIdDic.ContainsKey(trade.BuyerIdent))
                {
                    buyerIdBuilder.Append(trade.BuyerIdent);
                    buyerIdBuilder.Append("\r\n");
                    BuyerIdDic.Add(trade.BuyerIdent, trade.BuyerIdent);
                }
            }
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Filter = "文本文档(*.txt)|*.txt";
                sfd.FileName = "买家会员名列表.txt";
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    buyerIDFilePath = sfd.FileName;
                    FileInfo myFile = new FileInfo(buyerIDFilePath);
                    // An existing file is deleted and recreated; if the save dialog is cancelled,
                    // nothing is written.
                    if (File.Exists(buyerIDFilePath))
                    {
                        myFile.Delete();
                    }
                    StreamWriter sw = myFile.CreateText();
                    sw.Write(buyerIdBuilder.ToString());
                    sw.Close();
                }
            }
        }

        private void mibtnLookTrade_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            TradeInfo trade = this.SelectedCurrentRowTrade();
            if (trade != null)
            {
                string url = string.Empty;
                // The detail page address is chosen by ShopType ("TBFX", "PaiPai" or any other
                // value), with TradeNo appended.
                if (trade.ShopType == "TBFX")
                {
                    url = string.Format("http://fenxiao.taobao.com/supplier/order/order_detail.htm?orderId={0}", trade.TradeNo);
                }
                else if (trade.ShopType == "PaiPai")
                {
                    url = string.Format("http://pay.paipai.com/cgi-bin/deal_detail/view?deal_id={0}&flag=0", trade.TradeNo);
                }
                else
                {
                    url = "http://trade.taobao.com/trade/detail/trade_item_detail.htm?biz_order_id=" + trade.TradeNo + "&his=false";
                }
                try
                {
                    // Process.Start opens the address with the system's default handler; any
                    // exception is shown as a message instead of being thrown.
                    System.Diagnostics.Process.Start(url);
                }
                catch (Exception ex)
                {
                    UIHelper.ShowMessage(ex.Message, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void miBtnLearnRules_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            List<TradeInfo> trades = GetSelectedTrades();
            #region 学习规则
            // Collects distinct "State;City;District;DlyForm" keys in the shared tempDic, which is
            // cleared first. Only trades with both a state and a form take part, while an empty
            // city or district is kept as an empty part.
            string strAreaSurface = string.Empty;
            tempDic.Clear();
            foreach (TradeInfo trade in trades)
            {
                if (!string.IsNullOrEmpty(trade.ReceiverState) && !string.IsNullOrEmpty(trade.DlyForm))
                {
                    strAreaSurface = trade.ReceiverState + ";" + trade.ReceiverCity + ";" + trade.ReceiverDistrict + ";" + trade.DlyForm;
                    if (!tempDic.ContainsKey(strAreaSurface))
                    {
                        tempDic.Add(strAreaSurface, strAreaSurface);
                    }
                }
            }
            if (tempDic.Count > 0)
            {
                #region 有可以学习的规则

                string[] arr = null;
                RulesInfo rule = null;
                int rowIndex = -1;
                foreach (KeyValuePair<string, string> item in tempDic)
                {
                    // StringSplitOptions.None keeps empty parts, so each key splits into at least
                    // four entries even when the city or district is empty.
                    arr = item.Value.Split(new string[] { ";" }, StringSplitOptions.None);
                    rule = new RulesInfo();
                    // The province name is converted with ConvertPPStateToTaoBao before the
                    // existence check, and a rule is inserted only when rulesBll.Exsist reports no
                    // match.
                    rule.ProvinceName = UIHelper.ConvertPPStateToTaoBao(arr[0]);
                    rule.CityName = arr[1];
                    rule.AreaName = arr[2];
                    rule.SurfaceName = arr[3];
                    if (!rulesBll.Exsist(rule, out rowIndex))
                    {
                        rulesBll.Insert(rule);
                    }
                }
                // Both outcomes offer to open the rules overview, with messages that differ only
                // in whether any rule was learned.
                if (UIHelper.ShowMessage("学习快递规则完成。是否查看“省市区默认快递一览表”？\r\n\r\n  * 一览表在主菜单【系统设置-->物流公司】中", "信息提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    FrmShowRules frmShow = new FrmShowRules();
                    frmShow.ShowDialog();
                }
                #endregion
            }
            else
            {
                if (UIHelper.ShowMessage("没有快递规则可供学习。是否查看“省市区默认快递一览表”？\r\n\r\n  * 一览表在主菜单【系统设置-->物流公司】中", "信息提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    FrmShowRules frmShow = new FrmShowRules();
                    frmShow.ShowDialog();
                }
            }
            #endregion
        }

        private void mibtnSameFlag_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            TradeInfo trade = this.SelectedCurrentRowTrade();
            if (trade != null)
            {
                // The clicked item's caption picks the TradeInfo property whose value must match
                // the focused trade's. An unknown caption selects nothing, but the grid is still
                // refreshed.
                switch (e.Item.Caption)
                {
                    case "相同旗标":
                        this.SelectedSameWayTrade("SellerFlag", trade.SellerFlag);
                        break;
                    case "相同运送方式":
                        this.SelectedSameWayTrade("TransportType", trade.TransportType);
                        break;
                    case "相同面单":
                        this.SelectedSameWayTrade("DlyForm", trade.DlyForm);
                        break;
                    case "相同发货方式":
                        this.SelectedSameWayTrade("DlyCorp", trade.DlyCorp);
                        break;
                    case "相同快递单状态":
                        this.SelectedSameWayTrade("DlyBillStatus", trade.DlyBillStatus);
                        break;
                    case "相同发货单状态":
                        this.SelectedSameWayTrade("ShipBillStatus", trade.ShipBillStatus);
                        break;
                    case "相同发货状态":
                        this.SelectedSameWayTrade("ShipStatus", trade.ShipStatus);
                        break;
                }
            }
            RefreshTradeView();
        }

        #endregion

        #region 对外方法


        public void RefreshTradeView()
        {
            gvOrder.RefreshData();
        }

        public void RefreshOrderView()
        {
            gvOrderDetail.RefreshData();
        }

        /// <summary>
        /// 刷新Detail GridControl
        /// </summary>
        public void RefreshDetailGridView()
        {
            // Clears the detail grid by dropping its data source rather than reloading it.
            gcOrderDetail.DataSource = null;
        }

        public void SaveColumnsConfig()
        {
            // Saves both the trade and the order column layouts.
            _listTradeColumns.Save();
            _listOrderColumns.Save();
        }

        /// <summary>
        /// 刷新面单列表
        /// </summary>
        public void RefreshMD()
        {
            this.InitMD();
        }

        /// <summary>
        /// 获取所有选中的订单(没有，返回空集合)
        /// </summary>
        /// <returns></returns>
        public List<TradeInfo> GetCheckedTrades()
        {
            // Returns only trades whose IsSelected flag is set, with no fallback to the focused
            // row. Row handles whose visible index is negative are skipped.
            gcOrderDetail.Focus();
            List<TradeInfo> listSelectedTrade = new List<TradeInfo>();
            if (gvOrder.DataRowCount > 0)
            {
                for (int i = 0, count = gvOrder.DataRowCount; i < count; i++)
                {
                    int vindex = this.gvOrder.GetVisibleIndex(i);
                    if (vindex < 0)
                    {
                        continue;
                    }
                    TradeInfo trade = gvOrder.GetRow(i) as TradeInfo;
                    if (trade != null && trade.IsSelected)
                    {
                        listSelectedTrade.Add(trade);
                    }
                }
            }
            return listSelectedTrade;
        }

        /// <summary>
        /// 获取选中的订单
        /// </summary>
        /// <returns></returns>
        public List<TradeInfo> GetSelectedTrades()
        {
            // Same scan as GetCheckedTrades, but when nothing is checked it returns the trade at
            // the binding position of gcOrder's data source list. The result is empty when the
            // grid has no rows, the source is not a List<TradeInfo>, or the position is negative.
            gcOrderDetail.Focus();
            List<TradeInfo> listSelectedTrade = new List<TradeInfo>();
            if (gvOrder.DataRowCount > 0)
            {
                for (int i = 0, count = gvOrder.DataRowCount; i < count; i++)
                {
                    int vindex = this.gvOrder.GetVisibleIndex(i);
                    if (vindex < 0)
                    {
                        continue;
                    }
                    TradeInfo trade = gvOrder.GetRow(i) as TradeInfo;
                    if (trade != null && trade.IsSelected)
                    {
                        listSelectedTrade.Add(trade);
                    }
                }

                if (listSelectedTrade.Count == 0)
                {
                    List<TradeInfo> currSource = gcOrder.DataSource as List<TradeInfo>;
                    if (currSource == null)
                    {
                        return listSelectedTrade;
                    }
                    Int32 currentIndex = gcOrder.BindingContext[this.gvOrder.DataSource].Position;
                    if (currentIndex >= 0)
                    {
                        listSelectedTrade.Add(currSource[currentIndex]);
                    }
                }
            }
            return listSelectedTrade;

        }

        /// <summary>
        /// 获取选中的订单行值
        /// </summary>
        /// <returns></returns>
        public List<int> GetSelectedRowHandles()
        {
            // Returns row handles, not trades. When nothing is checked, the fallback is the first
            // highlighted row handle, and unlike GetSelectedTrades this fallback also runs when
            // the grid has no data rows.
            gcOrderDetail.Focus();
            List<int> listSelectedTrade = new List<int>();
            if (gvOrder.DataRowCount > 0)
            {
                for (int i = 0, count = gvOrder.DataRowCount; i < count; i++)
                {
                    int vindex = this.gvOrder.GetVisibleIndex(i);
                    if (vindex < 0)
                    {
                        continue;
                    }

                    TradeInfo trade = gvOrder.GetRow(i) as TradeInfo;
                    if (trade != null && trade.IsSelected)
                    {
                        listSelectedTrade.Add(i);
                    }
                }
            }
            if (listSelectedTrade.Count == 0)
            {
                int[] vs = gvOrder.GetSelectedRows();
                if (vs != null && vs.Length > 0)
                {
                    listSelectedTrade.Add(vs[0]);
                }
            }
            return listSelectedTrade;

        }

        public List<TradeInfo> GetALLTrades()
        {
            // Returns null when the data source is not a List<TradeInfo>.
            return gcOrder.DataSource as List<TradeInfo>;
        }

        public List<OrderInfo> GetOrderList()
        {
            return gvOrderDetail.DataSource as List<OrderInfo>;
        }

        /// <summary>
        /// 高亮显示订单
        /// </summary>
        /// <returns></returns>
        public List<TradeInfo> GetHighLightTrades()
        {
            gcOrderDetail.Focus();
            List<TradeInfo> listSelectedTrade = new List<TradeInfo>();
            // Uses the grid's highlighted rows and ignores the IsSelected checkboxes.
            int[] tradeRowHandles = gvOrder.GetSelectedRows();
            if (tradeRowHandles != null && tradeRowHandles.Length > 0)
            {
                for (int index = 0; index < tradeRowHandles.Length; index++)
                {
                    listSelectedTrade.Add((TradeInfo)gvOrder.GetRow(tradeRowHandles[index]));
                }
            }
            return listSelectedTrade;
        }

        #region 订单全选和取消全选
        /// <summary>
        /// 选中所有数据
        /// </summary>
        public void SelectedAllData()
        {
            List<TradeInfo> tradeSource = gcOrder.DataSource as List<TradeInfo>;
            if (tradeSource == null || tradeSource.Count == 0)
            {
                return;
            }
            // Walks data source indexes, converts each to a row handle and sets the flag only on
            // rows with a visible index, so hidden rows stay unchecked.
            for (int i = 0; i < tradeSource.Count; i++)
            {
                int vindex = this.gvOrder.GetVisibleIndex(this.gvOrder.GetRowHandle(i));
                if (vindex > -1)
                {
                    tradeSource[i].IsSelected = true;
                }
            }
            gvOrder.RefreshData();
        }

        /// <summary>
        /// 取消选中所有数据
        /// </summary>
        public void UnSelectedAllData()
        {
            List<TradeInfo> tradeSource = gcOrder.DataSource as List<TradeInfo>;
            if (tradeSource == null || tradeSource.Count == 0)
            {
                return;
            }
            // Unlike SelectedAllData, this clears the flag on every trade in the source, visible
            // or not.
            foreach (TradeInfo item in tradeSource)
            {
                item.IsSelected = false;
            }
            gvOrder.RefreshData();
        }

        /// <summary>
        /// 选择当前行数据
        /// </summary>
        public void SelectedRowData()
        {
            List<TradeInfo> tradeSource = gcOrder.DataSource as List<TradeInfo>;
            if (tradeSource == null || tradeSource.Count == 0)
            {
                return;
            }
            int[] vs = gvOrder.GetSelectedRows();
            if (vs != null)
            {
                // Negative handles are skipped; each highlighted row handle is mapped to its data
                // source index before the flag is set.
                foreach (int index in vs)
                {
                    if (index >= 0)
                    {
                        tradeSource[gvOrder.GetDataSourceRowIndex(index)].IsSelected = true;
                    }
                }
                gvOrder.RefreshData();
            }
        }

        /// <summary>
        /// 取消选择当前行数据
        /// </summary>
        public void UnSelectedRowData()
        {
            List<TradeInfo> tradeSource = gcOrder.DataSource as List<TradeInfo>;
            if (tradeSource == null || tradeSource.Count == 0)
            {
                return;
            }
            int[] vs = gvOrder.GetSelectedRows();
            if (vs != null)
            {
                foreach (int index in vs)
                {
                    if (index >= 0)
                    {
                        tradeSource[gvOrder.GetDataSourceRowIndex(index)].IsSelected = false;
                    }
                }
                gvOrder.RefreshData();
            }
        }

        /// <summary>
        /// 反选当前行数据
        /// </summary>
        public void ReoverSelectedRowData()
        {
            List<TradeInfo> tradeSource = gcOrder.DataSource as List<TradeInfo>;
            if (tradeSource == null || tradeSource.Count == 0)
            {
                return;
            }
            int[] vs = gvOrder.GetSelectedRows();
            if (vs != null)
            {
                foreach (int index in vs)
                {
                    if (index >= 0)
                    {
                        // Each highlighted row's flag is flipped on its own, so a mix of checked
                        // and unchecked rows swaps states.
                        tradeSource[gvOrder.GetDataSourceRowIndex(index)].IsSelected = !tradeSource[gvOrder.GetDataSourceRowIndex(index)].IsSelected;
                    }
                }
                gvOrder.RefreshData();
            }
        }
        #endregion

        /// <summary>
        /// 初始化界面参数
        /// </summary>
        public void InitUI()
        {
            // Does the same as RefreshMD.
            this.InitMD();
        }
        #endregion
    }
}
