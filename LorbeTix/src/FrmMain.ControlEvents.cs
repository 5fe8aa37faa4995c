/*
 * Event handlers and helpers for the main window. They forward navigation to the trade grid, react
 * to the shop tree, the toolbar and the tray icon, and decide whether the delivery, import and
 * notice windows may open. The focused node of the shop tree drives shared state: its Tag is
 * either a LoginInfo for one shop or a string naming a group, and tvShopList_AfterFocusNode turns
 * that into CurrentShopType and UserService.CurrentShop before it reloads trades with the status
 * chosen in barCmbTradeStatus. The delivery handler reads CurrentShopType and the focused shop
 * together. It logs the shop in when needed, validates the selected trades, then either reuses an
 * idle delivery window or opens a new one. The _hasNewTrade flag is shared by a background thread
 * that blinks the tray icon and by the tray handlers that show the message window and clear the
 * flag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using LorbeTix.Biz;
using LorbeTix.Controls.PaiPai;
using LorbeTix.Data;
using LorbeTix.Helper;
using LorbeTix.PaiPai;
using Garroren.Model;
using LorbeTix.Properties;
using Garroren.BLL;
using System.Media;
using DevExpress.XtraTreeList.Nodes;


namespace LorbeTix
{
    public partial class FrmMain : BaseForm
    {
        #region 公共方法
        /// <summary>
        /// Read-only position of the grid's current row; like the Move methods below, it only
        /// forwards to ucPaiPaiDataList1, so the grid control decides what happens at the ends of
        /// the list.
        /// </summary>
        public int CurrentIndex
        {
            get
            {
                return ucPaiPaiDataList1.CurrentIndex();
            }
        }

        public void MoveNext()
        {
            this.ucPaiPaiDataList1.MoveNext();
        }

        public void MovePrev()
        {
            this.ucPaiPaiDataList1.MovePrev();
        }

        public void MoveFirst()
        {
            this.ucPaiPaiDataList1.MoveFirst();
        }

        public void MoveLast()
        {
            this.ucPaiPaiDataList1.MoveLast();
        }

        /// <summary>
        /// Returns the trade of the grid's current row, which differs from GetSelectedTrades, the
        /// multi-selection that delivery and the wait-pay notice work on.
        /// </summary>
        public TradeInfo SelectedCurrentRowTrade()
        {
            return this.ucPaiPaiDataList1.SelectedCurrentRowTrade();
        }
        #endregion

        #region 窗口控件事件

        /// <summary>
        /// Delivery is gated in order: a single shop node must be focused, the shop must be online,
        /// no delivery window of the matching kind may be busy, and every selected trade must pass
        /// the state and bill-number checks; only then is a delivery window given the trades.
        /// </summary>
        private void barbtnDelivery_ItemClick(object sender, ItemClickEventArgs e)
        {
            // With nothing focused, the click is ignored silently.
            if (tvShopList.FocusedNode == null)
            {
                return;
            }

            // Group nodes carry a string Tag, so this cast yields null for them and delivery is
            // refused with a prompt to choose one shop.
            LoginInfo shop = tvShopList.FocusedNode.Tag as LoginInfo;

            if (shop == null)
            {
                UIHelper.ShowMessage("请先在左侧店铺树列表中选择一个店铺，再执行此操作。", "提示");
                return;
            }

            string shopInfo;
            if (shop.IsTaoBao)
            {
                // An offline IsTaoBao shop is logged in first; LoginTaoBao may replace the object
                // through ref, and shopInfo returns the identity that the login reported.
                if (!shop.IsOnline)
                {
                    if (!TBShopReptile.LoginTaoBao(ref shop, out shopInfo))
                    {
                        return;
                    }

                    // The returned object is written back to the node so the next click sees the
                    // updated, online shop.
                    tvShopList.FocusedNode.Tag = shop;
                    // Delivery stops when the reported identity does not match this node's
                    // ShopIdent.
                    if (shop.ShopIdent != shopInfo)
                    {
                        return;
                    }

                }
            }
            else if (shop.IsPaiPai)
            {
                if (!shop.IsOnline)
                {
                    // For IsPaiPai shops the same object is passed in and is not stored back; a
                    // failed login ends the click.
                    if (!PPApi.LoginPaiPai(shop))
                    {
                        return;
                    }
                }
            }

            // Depending on the shop-type branch below, at most one of these is set to an already
            // open window that can be reused.
            FrmDeliveryPP frmPP = null;
            FrmDelivery frm = null;
            FrmDeliveryKQ frmKQ = null;

            // Only the first open window of the matching type is looked at: if it is idle the loop
            // breaks and the window is kept for reuse, and if IsProcessing is true the whole click
            // is abandoned. The first two branches test CurrentShopType, set by the tree handler,
            // while the third tests the focused shop's own ShopType.
            if (CurrentShopType == ShopType.MultiPaiPai || CurrentShopType == ShopType.SinglePaiPai)
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is FrmDeliveryPP)
                    {
                        frmPP = (FrmDeliveryPP)form;
                        if (!frmPP.IsProcessing)
                        {
                            break;
                        }
                        else
                        {
                            UIHelper.ShowMessage("正在发货中，请稍候再试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            else if (CurrentShopType == ShopType.MultiTaoBao || CurrentShopType == ShopType.SingleTaoBao)
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is FrmDelivery)
                    {
                        frm = (FrmDelivery)form;
                        if (!frm.IsProcessing)
                        {
                            break;
                        }
                        else
                        {
                            UIHelper.ShowMessage("正在发货中，请稍候再试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            else if (ShopTypeInfo.IsKQ(shop.ShopType))
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is FrmDeliveryKQ)
                    {
                        frmKQ = (FrmDeliveryKQ)form;
                        if (!frmKQ.IsProcessing)
                        {
                            break;
                        }
                        else
                        {
                            UIHelper.ShowMessage("正在发货中，请稍候再试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }

            // With an empty selection, the message at the end of this method is shown instead.
            List<TradeInfo> trades = this.ucPaiPaiDataList1.GetSelectedTrades();
            if (trades.Count > 0)
            {
                // noDelivery counts trades with an empty DlyBillNo, and deliveryNo lists only the
                // first 10 of their numbers, comma-separated; with 12 such trades the message
                // shows 10 numbers and the count 12.
                int noDelivery = 0;
                string deliveryNo = "";
                string msg = "";
                // Stays None unless the user accepts virtual delivery below, and then travels to
                // FrmDelivery through InitChoice.
                DeliveryType type = DeliveryType.None;

                #region  订单状态验证
                // KQ shops have stricter rules: a trade state of exactly "1" is required, and
                // there is never a virtual-delivery option.
                if (ShopTypeInfo.IsKQ(shop.ShopType))
                {
                    foreach (TradeInfo trade in trades)
                    {
                        // The first trade already marked SELF_SHIP aborts the whole batch, and its
                        // number is shown.
                        if (trade.ShipStatus == (int)ShipStatus.SELF_SHIP)
                        {
                            UIHelper.ShowMessage(string.Format("只有未发货的订单才能发货，请检查订单【{0}】！", trade.TradeNo), "不能发货");
                            return;
                        }

                        if (!trade.State.Equals("1"))
                        {
                            UIHelper.ShowMessage(string.Format("只有审核通过(正式订单)才能发货，请检查订单【{0}】！", trade.TradeNo), "不能发货");
                            return;
                        }

                        if (string.IsNullOrEmpty(trade.DlyBillNo))
                        {
                            if (noDelivery < 10)
                            {
                                if (noDelivery > 0)
                                {
                                    deliveryNo += ",";
                                }

                                deliveryNo += trade.TradeNo;
                            }

                            noDelivery++;
                        }

                        // DlyForm holds a template name that is resolved through bllUserKDForm to
                        // a carrier name and code; when the code is empty the carrier name is used
                        // in its place, and when no template matches, the trade's existing DlyCorp
                        // values are kept.
                        string dlyNameOld = trade.DlyForm ?? "";
                        if (dlyNameOld.Length > 0)
                        {
                            UserKDFormsInfo dlyNameNew = this.bllUserKDForm.GetDlyByName(dlyNameOld);
                            if (dlyNameNew != null)
                            {
                                trade.DlyCorp = dlyNameNew.DlyCorpName;
                                trade.DlyCorpCode = string.IsNullOrEmpty(dlyNameNew.DlyCorpTBCode) ? dlyNameNew.DlyCorpName : dlyNameNew.DlyCorpTBCode;
                            }
                        }

                    }
                    // For KQ, one missing bill number is enough to block the batch.
                    if (noDelivery > 0)
                    {
                        msg = string.Format("【{0}】等 {1} 个订单快递单号为空，请先输入快递单号！", deliveryNo, noDelivery);
                        UIHelper.ShowMessage(msg, "不能发货");
                        return;
                    }
                }
                else
                {
                    foreach (TradeInfo trade in trades)
                    {
                        if (trade.ShipStatus == (int)ShipStatus.SELF_SHIP)
                        {
                            UIHelper.ShowMessage(string.Format("只有未发货的订单才能发货，请检查订单【{0}】！", trade.TradeNo), "不能发货");
                            return;
                        }

                        // A trade passes if its Type is "cod" (any case), if its State contains
                        // "COD", or if its State is one of those returned by GetApiStatus("PAID");
                        // failing all three rejects the batch.
                        if (!"cod".Equals(trade.Type, StringComparison.OrdinalIgnoreCase)
                            && trade.State.IndexOf("COD", StringComparison.OrdinalIgnoreCase) == -1
                            && (!GetApiStatus("PAID").Contains(trade.State)))
                        {
                            UIHelper.ShowMessage(string.Format("只有买家已付款，等待卖家发货的订单才能发货，请检查订单【{0}】！", trade.TradeNo), "不能发货");
                            return;
                        }

                        if (string.IsNullOrEmpty(trade.DlyBillNo))
                        {
                            if (noDelivery < 10)
                            {
                                if (noDelivery > 0)
                                {
                                    deliveryNo += ",";
                                }

                                deliveryNo += trade.TradeNo;
                            }

                            noDelivery++;
                        }

                        string dlyNameOld = trade.DlyForm ?? "";
                        if (dlyNameOld.Length > 0)
                        {
                            // Both named EMS templates map to fixed carriers; the code written
                            // depends on whether this trade's own ShopType is PaiPai, so a mixed
                            // selection gets a different code for each trade.
                            if (dlyNameOld == EMSHelper.EMSTemperatureSensitiveNameE)
                            {
                                trade.DlyCorp = "EMS经济快递";
                                trade.DlyCorpCode = ShopTypeInfo.IsPaiPai(trade.ShopType) ? "EMS经济快递" : "EYB";
                            }
                            else if (dlyNameOld == EMSHelper.EMSTemperatureSensitiveNameS)
                            {
                                trade.DlyCorp = "EMS";
                                trade.DlyCorpCode = ShopTypeInfo.IsPaiPai(trade.ShopType) ? "邮政EMS" : "EMS";

                            }
                            else
                            {
                                // Any other template takes the PP or TB code from the stored
                                // record, again chosen by the trade's ShopType.
                                UserKDFormsInfo dlyNameNew = this.bllUserKDForm.GetDlyByName(dlyNameOld);
                                if (dlyNameNew != null)
                                {
                                    trade.DlyCorp = dlyNameNew.DlyCorpName;
                                    trade.DlyCorpCode = ShopTypeInfo.IsPaiPai(trade.ShopType) ? dlyNameNew.DlyCorpPPCode : dlyNameNew.DlyCorpTBCode;
                                }
                            }
                        }
                    }
                    // PaiPai views always block on missing bill numbers. Other views offer virtual
                    // delivery only when every selected trade lacks one: with 5 selected and 5
                    // missing the user is asked, and with 5 selected and 2 missing the batch is
                    // blocked and those 2 are listed.
                    if (noDelivery > 0)
                    {
                        if (this.CurrentShopType == ShopType.MultiPaiPai || this.CurrentShopType == ShopType.SinglePaiPai)
                        {
                            msg = string.Format("【{0}】等 {1} 个订单快递单号为空，请先输入快递单号！", deliveryNo, noDelivery);
                            UIHelper.ShowMessage(msg, "不能发货");
                            return;
                        }
                        else
                        {
                            if (noDelivery == trades.Count)
                            {
                                msg = string.Format("您所选择的 {0} 个订单没有输入快递单号，请问您要虚拟发货吗？\r\n如果要虚拟发货请选择“是”；否则请选择“否”，输入快递单号后重试。", trades.Count);
                                if (UIHelper.ShowMessage(msg, "未输入快递单号，真的需要虚拟发货?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    type = DeliveryType.NoDelivery;
                                }
                                else
                                {
                                    return;
                                }
                            }
                            else
                            {
                                msg = string.Format("【{0}】等 {1} 个订单快递单号为空，请先输入快递单号！", deliveryNo, noDelivery);
                                UIHelper.ShowMessage(msg, "不能发货");
                                return;
                            }
                        }
                    }
                }
                #endregion

                // If CurrentShopType matches neither family and the shop is not KQ, no window is
                // opened here and only the grid refresh below runs.
                if (CurrentShopType == ShopType.MultiPaiPai || CurrentShopType == ShopType.SinglePaiPai)
                {
                    // A reused window has its trades and shop replaced and is then activated and
                    // flashed; a new one is built around the trades and centered on screen.
                    if (frmPP != null)
                    {
                        frmPP.Trades = trades;
                        frmPP.LoginInfo = shop;
                        frmPP.Activate();
                        NativeHelper.FlashWindow(frmPP.Handle, true);
                    }
                    else
                    {
                        frmPP = new FrmDeliveryPP(trades);
                        frmPP.LoginInfo = shop;
                        frmPP.StartPosition = FormStartPosition.CenterScreen;
                        frmPP.Show();
                    }
                }
                else if (CurrentShopType == ShopType.MultiTaoBao || CurrentShopType == ShopType.SingleTaoBao)
                {
                    if (frm != null)
                    {
                        // FrmDelivery receives shop, trades and DeliveryType together through
                        // InitChoice, which is called before Show in both cases.
                        frm.InitChoice(shop, trades, type);
                        frm.Activate();
                        NativeHelper.FlashWindow(frm.Handle, true);
                    }
                    else
                    {
                        frm = new FrmDelivery();
                        frm.InitChoice(shop, trades, type);
                        frm.StartPosition = FormStartPosition.CenterScreen;
                        frm.Show();
                    }

                }
                else if (ShopTypeInfo.IsKQ(shop.ShopType))
                {
                    if (frmKQ != null)
                    {
                        frmKQ.Trades = trades;
                        frmKQ.LoginInfo = shop;
                        frmKQ.Activate();
                        NativeHelper.FlashWindow(frmKQ.Handle, true);
                    }
                    else
                    {
                        frmKQ = new FrmDeliveryKQ(trades);
                        frmKQ.LoginInfo = shop;
                        frmKQ.StartPosition = FormStartPosition.CenterScreen;
                        frmKQ.Show();
                    }
                }

                // The grid is refreshed right after the window is handed the trades; this does not
                // wait for delivery to finish.
                ucPaiPaiDataList1.RefreshTradeView();
            }
            else
            {
                UIHelper.ShowMessage("请先选择要发货的订单！");
            }
        }

        private void barbtnPLHP_ItemClick(object sender, ItemClickEventArgs e)
        {
            FrmTBTradeRate frmtbtraderate = new FrmTBTradeRate();
            frmtbtraderate.StartPosition = FormStartPosition.CenterScreen;
            frmtbtraderate.Show();
        }

        private void barbtnAdvancedSearch_ItemClick(object sender, ItemClickEventArgs e)
        {
            FrmAdvanceSearchPP frm = new FrmAdvanceSearchPP();
            // The modal search dialog reports its filter back through the handle event, which
            // reloads the grid by way of LoadTradeList.
            frm.handle += new LoadDataByFilter(LoadTradeList);
            frm.ShowDialog();
        }

        private void barbtnwdhelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowPicHelp();
        }

        private void barbtnWW_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenHelpWW("helpdesk:support");
        }

        private void barbtnopenpp_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenHelpQQ("100000001");
        }

        /// <summary>
        /// Reloads using the Code of the selected status item, but not while _changeStatus is true.
        /// </summary>
        private void barCmbTradeStatus_EditValueChanged(object sender, EventArgs e)
        {
            if (!_changeStatus)
            {
                LoadTradeList((barCmbTradeStatus.EditValue as CodeNameListItem).Code);
            }
        }

        /// <summary>
        /// A LoginInfo tag selects one shop, tested in the order Customize, PaiPai, QQBuy; any
        /// other shop counts as SingleTaoBao. A string tag selects a group and clears
        /// UserService.CurrentShop. An unknown string leaves CurrentShopType unchanged and does not
        /// reload, although the caption and buttons below are still refreshed.
        /// </summary>
        private void tvShopList_AfterFocusNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            if (e != null && e.Node != null)
            {
                if (e.Node.Tag is LoginInfo)
                {
                    LoginInfo loginUserInfo = e.Node.Tag as LoginInfo;
                    UserService.CurrentShop = loginUserInfo;

                    // Because Customize is tested first, a shop for which both IsCustomize and
                    // IsPaiPai are true becomes SingleCustomize.
                    if (loginUserInfo.IsCustomize)
                    {
                        CurrentShopType = ShopType.SingleCustomize;
                    }
                    else if (loginUserInfo.IsPaiPai)
                    {
                        CurrentShopType = ShopType.SinglePaiPai;
                    }
                    else if (loginUserInfo.IsQQBuy)
                    {
                        CurrentShopType = ShopType.SingleQQBuy;
                    }
                    else
                    {
                        CurrentShopType = ShopType.SingleTaoBao;
                    }

                    LoadTradeList((barCmbTradeStatus.EditValue as CodeNameListItem).Code);
                }
                else if (e.Node.Tag is string)
                {
                    UserService.CurrentShop = null;
                    string tag = e.Node.Tag as string;
                    if (tag == "All")
                    {
                        CurrentShopType = ShopType.All;
                        LoadTradeList((barCmbTradeStatus.EditValue as CodeNameListItem).Code);
                    }
                    else if (tag == "AllPaiPai")
                    {
                        CurrentShopType = ShopType.MultiPaiPai;
                        LoadTradeList((barCmbTradeStatus.EditValue as CodeNameListItem).Code);
                    }
                    else if (tag == "AllTaoBao")
                    {
                        CurrentShopType = ShopType.MultiTaoBao;
                        LoadTradeList((barCmbTradeStatus.EditValue as CodeNameListItem).Code);
                    }
                    else if (tag == "AllQQBuy")
                    {
                        CurrentShopType = ShopType.MultiQQBuy;
                        LoadTradeList((barCmbTradeStatus.EditValue as CodeNameListItem).Code);
                    }
                    else if (tag == "AllCustomize")
                    {
                        CurrentShopType = ShopType.MultiCustomize;
                        LoadTradeList((barCmbTradeStatus.EditValue as CodeNameListItem).Code);
                    }
                }

                // Runs for every non-null node, so the caption and toolbar always follow the
                // current CurrentShopType.
                RefreshCaption();
                SwitchShowButtons(CurrentShopType);
            }
        }

        private void barbtndownorder_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Reuses the download button's handler, passing null sender and arguments.
            btnDownOrder_Click(null, null);
        }

        /// <summary>
        /// Acts only when the window is minimized, and it restores to maximized rather than to the
        /// earlier size.
        /// </summary>
        private void toolStripMenuItemShow_Click(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Maximized;
                StartPosition = FormStartPosition.CenterScreen;
                this.Show();
                this.BringToFront();
                this.Activate();
                this.Focus();
            }
        }

        private void toolStripMenuItemExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Hides the window to the tray and shows a 3-second balloon tip that tells the user how to
        /// restore it.
        /// </summary>
        private void toolStripMenuItemHide_Click(object sender, EventArgs e)
        {
            if (WindowState != FormWindowState.Minimized)
            {
                if (WindowState == FormWindowState.Normal || WindowState == FormWindowState.Maximized)
                {
                    WindowState = FormWindowState.Minimized;
                    this.Hide();
                    NotifyMenu.ShowBalloonTip(3000, "淘打提示", "淘打已经缩小到托盘，打开窗口请双击图标即可。", ToolTipIcon.Info);
                }
            }
        }
        #endregion

        #region 收到新订单的处理

        /// <summary>
        /// FrmMessage is built at most once per notice cycle from the shops whose NewTradeCount is
        /// above zero, with mallType 0 for "TaoBao" and 1 for any other type. DoNotify sets frm
        /// back to null when blinking stops, so the next cycle rebuilds the list; msg becomes the
        /// window title.
        /// </summary>
        private void ShowMessageWindow(Object msg)
        {
            if (frm == null)
            {
                newTradeList.Clear();

                LoginInfoCollection users = UserService.LoginUsers;
                foreach (LoginInfo loginUserInfo in users)
                {
                    if (loginUserInfo.NewTradeCount > 0)
                    {
                        int mallType = loginUserInfo.ShopType == "TaoBao" ? 0 : 1;
                        newTradeList.Add(new NewTradeInfo(mallType, loginUserInfo.ShopName, loginUserInfo.ShopIdent, loginUserInfo.NewTradeCount));
                    }
                }

                frm = new FrmMessage(newTradeList);
                frm.Text = msg.ToString();
            }

            // The window is shown modally only while its WidowHide flag is true.
            if (frm.WidowHide)
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Starts the blinking thread only on a change from false to true, so repeated calls during
        /// one cycle never start a second thread.
        /// </summary>
        public void ShowNotifyInfo()
        {
            if (!_hasNewTrade)
            {
                _hasNewTrade = true;
                DoNotify();
            }
        }

        /// <summary>
        /// Setting false ends the blink loop within about one second, because the flag is checked
        /// once per 500 ms on/500 ms off cycle; setting true through this property does not start
        /// blinking, only ShowNotifyInfo does.
        /// </summary>
        public bool HasNewTrade
        {
            get { return _hasNewTrade;}
            set { _hasNewTrade = value;  }
        }

        /// <summary>
        /// The thread is a background thread, so it does not keep the process alive; it swaps two
        /// icons every 500 ms, then restores the app icon and clears frm. Exceptions in the thread
        /// and in starting it are swallowed.
        /// </summary>
        private void DoNotify()
        {
            ThreadStart notify = new ThreadStart(delegate()
            {
                try
                {
                    while (_hasNewTrade)
                    {
                        NotifyMenu.Icon = Resources.ico_msg;
                        Thread.Sleep(500);
                        NotifyMenu.Icon = Resources.ico_alpha;
                        Thread.Sleep(500);
                    }
                    NotifyMenu.Icon = Resources.App;
                    frm = null;
                }
                catch
                {
                }
            });

            try
            {
                Thread thread = new Thread(notify);
                thread.IsBackground = true;
                thread.Start();
            }
            catch
            {
            }
        }

        /// <summary>
        /// While a notice is pending, hovering over the tray icon creates the message window, or
        /// shows it if it is hidden; otherwise it pauses the window's NotifyTimer while the cursor
        /// is inside the main window's bounds and resumes it when outside. Both values are screen
        /// coordinates for a top-level form.
        /// </summary>
        private void NotifyMenu_MouseMove(object sender, MouseEventArgs e)
        {
            if (_hasNewTrade)
            {
                if (frm == null)
                {
                    ShowMessageWindow("新订单提醒-淘打多店铺");
                }
                else if (frm.WidowHide)
                {
                    frm.ShowDialog();
                }
                else
                {
                    if (this.Bounds.Contains(Cursor.Position))
                    {
                        frm.NotifyTimer.Enabled = false;
                    }
                    else
                    {
                        frm.NotifyTimer.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Minimizing hides the window to the tray. On every resize pnlAd is pinned 12 px from the
        /// right edge but never left of 848: with width 1200 and panel width 200 it goes to 988,
        /// and with width 1000 the result of 788 is raised to 848.
        /// </summary>
        private void FrmMainPP_SizeChanged(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                Hide();

                NotifyMenu.ShowBalloonTip(3000, "淘打提示", "淘打已最小化到托盘，打开窗口请双击图标即可。", ToolTipIcon.Info);
            }

            int p = this.Width - this.pnlAd.Width - 12;
            if (p < 848)
            {
                p = 848;
            }
            pnlAd.Left = p;
        }

        /// <summary>
        /// After the window is restored, a pending notice opens the shop list, and clearing
        /// HasNewTrade stops the icon blinking.
        /// </summary>
        private void NotifyMenu_MouseClick(object sender, MouseEventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Maximized;
                this.Show();
            }
            this.Focus();
            this.Activate();

            if (_hasNewTrade)
            {
                FrmShopList.Instance.Show();
                FrmShopList.Instance.Focus();
                FrmMain.Instance.HasNewTrade = false;
            }
        }

        /// <summary>
        /// On a right click, only the applicable item of Show and Hide is made visible before the
        /// tray menu opens.
        /// </summary>
        private void NotifyMenu_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (WindowState == FormWindowState.Minimized)
                {
                    toolStripMenuItemShow.Visible = true;
                    toolStripMenuItemHide.Visible = false;
                }
                else
                {
                    toolStripMenuItemShow.Visible = false;
                    toolStripMenuItemHide.Visible = true;
                }
            }
        }
        #endregion

        /// <summary>
        /// On a right click, the menu is cleared first so that clicking empty space shows none, and
        /// the node under the cursor is focused so the menu handlers act on it.
        /// </summary>
        private void tvShopList_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                this.tvShopList.ContextMenuStrip = null;

                DevExpress.XtraTreeList.TreeListHitInfo info = this.tvShopList.CalcHitInfo(new Point(e.X, e.Y));
                TreeListNode theNode = info.Node;
                this.tvShopList.FocusedNode = theNode;  

                if (theNode != null)
                {
                    if (theNode.Tag is LoginInfo)
                    {
                        this.tvShopList.ContextMenuStrip = this.ShopTreecontextMenu;
                        this.EditShopInfoStripMenu.Enabled = true;
                        LoginInfo loginUserInfo = theNode.Tag as LoginInfo;
                        // Download is enabled for any non-customize shop and, among customize
                        // shops, only for TBFX and KQ types.
                        this.DownLoadOrderStripMenu.Enabled = !loginUserInfo.IsCustomize || ShopTypeInfo.IsTBFX(loginUserInfo.ShopType) || ShopTypeInfo.IsKQ(loginUserInfo.ShopType);
                    }
                    else if (theNode.Tag is string)
                    {
                        this.tvShopList.ContextMenuStrip = this.ShopTreecontextMenu;
                        this.EditShopInfoStripMenu.Enabled = false;
                        // Group nodes cannot be edited; download stays enabled for every group
                        // except "AllCustomize".
                        this.DownLoadOrderStripMenu.Enabled = !theNode.Tag.ToString().Equals("AllCustomize");
                    }
                }
            }
        }
        /// <summary>
        /// Opens the shop editor for the focused shop; group nodes do nothing here.
        /// </summary>
        private void EditShopInfoStripMenu_Click(object sender, System.EventArgs e)
        {
            if (tvShopList.FocusedNode == null)
            {
                return;
            }

            if (tvShopList.FocusedNode.Tag is LoginInfo)
            {
                LoginInfo SLI = (LoginInfo)tvShopList.FocusedNode.Tag;

                FrmShopList.Instance.EditShop(SLI);
            }
        }

        /// <summary>
        /// On a group node, this opens the shop list and clears the new-trade flag; on any other
        /// node, the Tag is cast directly to LoginInfo and that shop's trades are downloaded.
        /// </summary>
        private void DownLoadOrderStripMenu_Click(object sender, System.EventArgs e)
        {
            if (tvShopList.FocusedNode == null)
            {
                return;
            }

            if (tvShopList.FocusedNode.Tag is string)
            {
                FrmShopList.Instance.Show();
                FrmShopList.Instance.Focus();
                if (FrmMain.Instance.HasNewTrade)
                {
                    FrmMain.Instance.HasNewTrade = false;
                }
            }
            else
            {
                LoginInfo SLI = (LoginInfo)tvShopList.FocusedNode.Tag;

                FrmShopList.Instance.DownloadTrades(SLI);
            }

        }

        /// <summary>
        /// This and the handlers below each open one fixed help page through WebHelper.OpenUrl.
        /// </summary>
        private void FHquestionpic_Click(object sender, EventArgs e)
        {
            WebHelper.OpenUrl("http://www.help.example/question/2011/0729/3150.html?1312276761");
        }

        private void ycquesiontpic_Click(object sender, EventArgs e)
        {
            WebHelper.OpenUrl("http://www.help.example/question/2011/0803/3163.html?1312340329");
        }

        private void barBtnhelpPrice_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://forum.help.example/bbsview.asp?id=97");
        }

        private void barbtnFailed_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://forum.help.example/bbsview.asp?id=45");
        }

        private void barbtnloginhelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://forum.help.example/bbsview.asp?id=124");
        }

        private void barbtnFilterTitle_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://forum.help.example/bbsview.asp?id=43");
        }

        private void barbtnTxhelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://forum.help.example/bbsview.asp?id=44");
        }

        private void barbtnydhelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://forum.help.example/bbsview.asp?id=63");
        }

        private void barbtnfzHelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://forum.help.example/bbsview.asp?id=72");
        }

        private void barbtnhistoryHelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://forum.help.example/bbsview.asp?id=46");
        }

        private void barbtnhphelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://forum.help.example/bbsview.asp?id=95");
        }

        private void barbtnqbHelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://forum.help.example/bbsview.asp?id=122");
        }

        private void barbtnsjhelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://forum.help.example/bbsview.asp?id=129");
        }

        private void barbtnmorehelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://forum.help.example/bbslist.asp?zid=5/304042525");
        }

        /// <summary>
        /// Focuses the tree first and then reloads with the current status filter.
        /// </summary>
        private void barbtnRefresh_ItemClick(object sender, ItemClickEventArgs e)
        {
            tvShopList.Focus();
            LoadTradeList((barCmbTradeStatus.EditValue as CodeNameListItem).Code);
        }

        /// <summary>
        /// Shares one code path with the short-name menu item.
        /// </summary>
        private void btnShortTitleSeting_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.barShortPd_ItemClick(null, null);
        }

        /// <summary>
        /// Keeps a single short-name window: the first open instance is reused, restored to Normal,
        /// shown and focused; it is created only when none is open.
        /// </summary>
        private void barShortPd_ItemClick(object sender, ItemClickEventArgs e)
        {
            FrmGoodsShortName frm = null;
            foreach (object o in Application.OpenForms)
            {
                if (o is FrmGoodsShortName)
                {
                    frm = o as FrmGoodsShortName;
                    break;
                }
            }
            if (frm == null)
            {
                frm = new FrmGoodsShortName();
                frm.StartPosition = FormStartPosition.CenterScreen;
            }
            frm.WindowState = FormWindowState.Normal;
            frm.Show();
            frm.Focus();
        }

        /// <summary>
        /// Each import handler opens its importer only after CheckCustomizeShop confirms that a
        /// customize shop of that mall type exists.
        /// </summary>
        private void btnImprotTBCsv_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!CheckCustomizeShop("TaoBao"))
            {
                return;
            }

            FrmImportTBCSV frm = new FrmImportTBCSV();
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.Show();
        }

        private void btnImportcsv_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!CheckCustomizeShop("PaiPai"))
            {
                return;
            }

            FrmImportPPCSV frm = new FrmImportPPCSV();
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.Show();
        }

        private void btnImprotCSVMZ_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!CheckCustomizeShop("ManZuo"))
            {
                return;
            }

            FrmImprotMZCSV frm = new FrmImprotMZCSV();
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.Show();
        }

        private void btnImportLSCSV_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!CheckCustomizeShop("LaShou"))
            {
                return;
            }

            FrmImportLaShouCSV frm = new FrmImportLaShouCSV();
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.Show();
        }

        private void btnImportTBFXCSV_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!CheckCustomizeShop("TBFX"))
            {
                return;
            }

            FrmImportTBFXCSV frm = new FrmImportTBFXCSV();
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.Show();
        }

        /// <summary>
        /// An empty mallType returns false without a message. Otherwise the login is looked up by
        /// mall type with an empty second key; if none exists, the user is told, the
        /// add-customize-shop flow for that type is started, and false is returned.
        /// </summary>
        private bool CheckCustomizeShop(string mallType)
        {
            if (string.IsNullOrEmpty(mallType))
            {
                return false;
            }

            LoginInfo login = UserService.LoginUsers.Get(mallType, "");
            if (login == null)
            {
                UIHelper.ShowMessage(string.Format("请先添加【{0}】的自定义店铺。", ShopTypeInfo.ShopType2Cn(mallType)), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                FrmShopList.Instance.AddCustomizeShop(mallType);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Gives other forms direct access to the trade grid control.
        /// </summary>
        public UCPaiPaiDataList GetPaipaiList()
        {
            return ucPaiPaiDataList1;
        }

        /// <summary>
        /// The unpaid check uses the status filter in barCmbTradeStatus, which must be NOT_PAID,
        /// not the state of each trade; the grid is refreshed only when the notice dialog returns
        /// OK.
        /// </summary>
        private void SendWeitPaySms()
        {
            List<TradeInfo> trades = this.ucPaiPaiDataList1.GetSelectedTrades();
            if (trades.Count > 0)
            {
                string statusCode = (barCmbTradeStatus.EditValue as CodeNameListItem).Code;
                if (statusCode == "NOT_PAID")
                {
                    FrmWaitPayNotice frm = new FrmWaitPayNotice(trades);
                    frm.StartPosition = FormStartPosition.CenterParent;
                    DialogResult dr = frm.ShowDialog();
                    if (dr == DialogResult.OK)
                    {
                        ucPaiPaiDataList1.RefreshTradeView();
                    }
                }
                else
                {
                    UIHelper.ShowMessage("选择的订单状态必须都是未付款", "提示！", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                UIHelper.ShowMessage("请选择未付款的订单", "提示！", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

    }
}
