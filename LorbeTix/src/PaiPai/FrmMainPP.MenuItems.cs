/*
 * Handles the main order window's tray icon, shop tree, toolbar and menu events. The
 * `_hasNewTrade` flag is state shared by several handlers. ShowNotifyInfo sets it and starts a
 * background loop that flashes the tray icon. A tray click or the shop-list download path clears
 * the flag; the loop then restores the icon and drops the cached message window `frm`. Focusing a
 * shop-tree node sets UserService.CurrentShop and CurrentShopType and reloads orders, and the
 * delivery handler later uses CurrentShopType to choose its delivery form, while row navigation
 * and selection are handed to ucPaiPaiDataList1.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using LorbeTix.Biz;
using LorbeTix.Controls.PaiPai;
using LorbeTix.Data;
using LorbeTix.Helper;
using LorbeTix.Properties;
using Garroren.BLL;
using Garroren.Model;


namespace LorbeTix.PaiPai
{
    /// <summary>
    /// PaiPai主窗口
    /// </summary>
    public partial class FrmMainPP : BaseForm, IDisposable
    {
        #region 设置缩略列车---窗口功能

        // 托盘菜单：显示主窗口
        private void toolStripMenuItemShow_Click(object sender, EventArgs e)
        {
            // Acts only when minimized. NotifyMenu_MouseDown makes this item visible only in that
            // state, so in the normal or maximized state a click does nothing.
            if (WindowState == FormWindowState.Minimized)
            {
                // Restores straight to maximized, whatever size the window had before. Show is
                // needed because FrmMainPP_SizeChanged hid the form when it was minimized.
                WindowState = FormWindowState.Maximized;
                StartPosition = FormStartPosition.CenterScreen;
                Show();
                BringToFront();
                Activate();
                Focus();
            }
        }

        // 托盘菜单：退出
        private void toolStripMenuItemExit_Click(object sender, EventArgs e)
        {
            // Closes through the normal form-closing path, so any closing handlers of the form
            // still run.
            Close();
        }

        // 托盘菜单：隐藏主窗口
        private void toolStripMenuItemHide_Click(object sender, EventArgs e)
        {
            // A minimized window has already been hidden by FrmMainPP_SizeChanged, so there is
            // nothing left to do.
            if (WindowState == FormWindowState.Minimized)
                return;

            if (WindowState == FormWindowState.Normal || WindowState == FormWindowState.Maximized)
            {
                // Setting Minimized also raises FrmMainPP_SizeChanged for this form.
                WindowState = FormWindowState.Minimized;
                Hide();
                // The 3000 is the balloon timeout in milliseconds passed to
                // NotifyIcon.ShowBalloonTip.
                NotifyMenu.ShowBalloonTip(3000, "淘打提示", "淘打已经缩小到托盘，打开窗口请双击图标即可。",
                                 ToolTipIcon.Info);
            }
        }

        /// <summary>
        /// Builds the message window only while frm is null, then reuses that instance until the
        /// DoNotify loop ends and sets frm back to null. The window gets one NewTradeInfo per
        /// logged-in shop whose NewTradeCount is above zero. For example, shops with counts 2, 0
        /// and 5 give two entries. msg becomes the window title.
        /// </summary>
        private void ShowMessageWindow(object msg)
        {
            if (frm == null) // 重复点击会重复创建窗口实例
            {
                // The shared list is emptied first, so entries from an earlier notification are
                // not carried into the new window.
                newTradeList.Clear();
                LoginInfoCollection users = UserService.LoginUsers;
                int newTradeStyle;
                foreach (LoginInfo info in users)
                {
                    if (info.NewTradeCount > 0)
                    {
                        // Style 0 is used only when ShopType is exactly "TaoBao"; every other shop
                        // type, including customized ones, gets style 1.
                        newTradeStyle = info.ShopType == "TaoBao" ? 0 : 1;
                        newTradeList.Add(new NewTradeInfo(newTradeStyle, info.ShopName, info.ShopIdent, info.NewTradeCount));
                    }
                }

                frm = new FrmMessage(newTradeList);
                // 为了解决信息窗口与通知窗口不同步现象，将通知窗口的title通过根据方法的参数带过来
                frm.Text = msg.ToString();
            }
            // ShowDialog is modal, so this call blocks until the message window closes. It runs
            // only when the window reports WidowHide.
            if (frm.WidowHide) // 判断信息窗口，是否隐藏，只有隐藏时，才弹出
            {
                frm.ShowDialog();
            }
        }

        //判断是否又新订单，进行托盘闪烁消息通知，并且在窗口上显示相关消息
        public void ShowNotifyInfo()
        {
            // While a notification is already active this returns early, so a second call cannot
            // start a second flashing thread.
            if (_hasNewTrade)
                return; // 保证新订单通知时只通知一次
            _hasNewTrade = true;
            DoNotify();
        }

        /// <summary>
        /// Setting this to false from outside is what ends the flashing loop in DoNotify;
        /// NotifyMenu_MouseClick and DownLoadOrderStripMenu_Click clear it this way.
        /// </summary>
        public bool HasNewTrade
        {
            get { return _hasNewTrade; }
            set { _hasNewTrade = value; }
        }

        /// <summary>
        /// 执行闪烁提示
        /// </summary>

        private void DoNotify()
        {
            // The loop swaps between two icons every 500 ms, giving one flash per second. It
            // rechecks _hasNewTrade once per cycle, so clearing the flag stops the flashing within
            // about a second. Any exception is swallowed and ends the thread without a message.
            ThreadStart threadDelegate = new ThreadStart(() =>
            {
                try
                {
                    while (_hasNewTrade) // 只要有新订单一直发送通知,用户看到新订单单击通知窗口即可停止
                    {
                        NotifyMenu.Icon = Resources.ico_msg;

                        Thread.Sleep(500);
                        NotifyMenu.Icon = Resources.ico_alpha;

                        Thread.Sleep(500);
                    }
                    // After the loop the normal icon comes back, and frm is cleared so the next
                    // notification builds a new window with current counts.
                    NotifyMenu.Icon = Resources.App;// 消除新订单通知，重新显示图片
                    frm = null; // 释放窗口实例
                }
                catch
                {
                }

            });
            try
            {
                // A background thread does not keep the process alive once all foreground threads,
                // including the UI thread, have ended.
                Thread messageThread = new Thread(threadDelegate);
                messageThread.IsBackground = true;
                messageThread.Start();
            }
            catch
            {
            }
        }


        /// <summary>
        /// Does nothing unless a notification is active. The first hover creates and shows the
        /// message window, and a hidden window is shown again. Otherwise the hover only switches
        /// the window's NotifyTimer, depending on whether the cursor lies inside the main window's
        /// bounds.
        /// </summary>
        private void NotifyMenu_MouseMove(object sender, MouseEventArgs e)
        {
            if (_hasNewTrade)
            {
                if (frm == null) // 重复点击会重复创建窗口实例   
                {
                    ShowMessageWindow("新订单提醒-淘打多店铺");
                }
                else if (frm.WidowHide) // 判断信息窗口，是否隐藏，只有隐藏时，才弹出
                {
                    frm.ShowDialog();
                }
                else if (Bounds.Contains(Cursor.Position))
                {
                    // Bounds of a top-level form and Cursor.Position are both screen coordinates,
                    // so they can be compared directly.
                    frm.NotifyTimer.Enabled = false; // 当鼠标位于主窗口内时，停止轮询
                }
                else
                {
                    frm.NotifyTimer.Enabled = true; // 否则继续轮询
                }
            }
        }

        // 当窗口大小改变时将它和托盘捆绑,是窗口隐藏起来
        private void FrmMainPP_SizeChanged(object sender, EventArgs e)
        {
            // Minimizing by any route, the title-bar button or the tray Hide item, sends the
            // window to the tray.
            if (WindowState == FormWindowState.Minimized)
            {
                Hide();
                NotifyMenu.ShowBalloonTip(3000, "淘打提示", "淘打已经缩小到托盘，打开窗口请双击图标即可。",
                                 ToolTipIcon.Info);
            }

            // Keeps pnlAd 12 px from the right edge but never left of x = 788. Width 1200 with
            // pnlAd.Width 300 gives 888; Width 1000 gives 688, which is raised to 788.
            int pnlAdLeft = Width - pnlAd.Width - 12;
            if (pnlAdLeft < 788)
                pnlAdLeft = 788;
            pnlAd.Left = pnlAdLeft;
        }

        // 具体的双击方法
        private void NotifyMenu_MouseClick(object sender, MouseEventArgs e)
        {
            // 由于托盘按钮既承担处理新订单通知功能又承担还原窗口功能，所以双击时先判断是否还原窗口
            if (WindowState == FormWindowState.Minimized)
            {
                // The handler does not check e.Button, so every click routed here restores the
                // window, and it always restores to maximized.
                WindowState = FormWindowState.Maximized;
                Show();
            }
            Focus();
            Activate();

            // 托盘按钮，双击时检测是否有新订单，对其进行处理
            if (_hasNewTrade)
            {
                // With a notification active, this opens the shop-list singleton and clears the
                // flag through Instance, which ends the flashing loop in DoNotify.
                FrmShopList.Instance.Show();
                FrmShopList.Instance.Focus();
                Instance.HasNewTrade = false;
            }



        }


        // 当鼠标位于托盘时判断当前窗口的状态并且显示右键菜单
        private void NotifyMenu_MouseDown(object sender, MouseEventArgs e)
        {
            // Runs only on the right button. Before the context menu opens, exactly one of Show
            // and Hide is made visible, to match the current window state.
            if (e.Button == MouseButtons.Right)
            {
                // 根据主窗口得状态自动更新托盘菜单上的选项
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

        #region 对表信息操作

        /// <summary>
        /// This and the Move/Selected members below expose the grid control's position and
        /// navigation publicly by forwarding each call to ucPaiPaiDataList1.
        /// </summary>
        public int CurrentIndex
        {
            get { return ucPaiPaiDataList1.CurrentIndex(); }
        }

        public void MoveNext()
        {
            ucPaiPaiDataList1.MoveNext();
        }

        public void MovePrev()
        {
            ucPaiPaiDataList1.MovePrev();
        }

        public void MoveFirst()
        {
            ucPaiPaiDataList1.MoveFirst();
        }

        public void MoveLast()
        {
            ucPaiPaiDataList1.MoveLast();
        }

        public TradeInfo SelectedCurrentRowTrade()
        {
            return ucPaiPaiDataList1.SelectedCurrentRowTrade();
        }

        // 切换订单状态时重新加载订单
        private void barCmbTradeStatus_EditValueChanged(object sender, EventArgs e)
        {
            // No reload happens while _changeStatus is set; otherwise orders load for the Code of
            // the selected status item.
            if (!_changeStatus)
                LoadTradeInfo((barCmbTradeStatus.EditValue as CodeNameListItem).Code);
        }

        // 选择店铺树节点时切换当前店铺并加载订单
        private void tvShopList_AfterFocusNode(object sender, NodeEventArgs e)
        {
            // A node Tag is either a LoginInfo for one shop or a string group key; the four string
            // keys checked below each map to a multi-shop ShopType.
            if (e == null || e.Node == null)
                return;

            if (e.Node.Tag is LoginInfo)
            {
                LoginInfo loginInfo = e.Node.Tag as LoginInfo;
                // The customized check comes first, so a customized shop always gets
                // SingleCustomize, whatever IsPaiPai says.
                UserService.CurrentShop = loginInfo;
                if (loginInfo.IsCustomize)
                    CurrentShopType = ShopType.SingleCustomize;
                else
                    CurrentShopType = loginInfo.IsPaiPai ? ShopType.SinglePaiPai : ShopType.SingleTaoBao;
                LoadTradeInfo((barCmbTradeStatus.EditValue as CodeNameListItem).Code);
            }
            else if (e.Node.Tag is string)
            {
                // Any string node clears the current shop. A string not matched below sets no new
                // shop type and loads nothing, yet the caption and buttons below still refresh
                // with the previous CurrentShopType.
                UserService.CurrentShop = null;
                string nodeTag = e.Node.Tag as string;
                if (nodeTag == "All")
                {
                    CurrentShopType = ShopType.All;
                    LoadTradeInfo((barCmbTradeStatus.EditValue as CodeNameListItem).Code);
                }
                else if (nodeTag == "AllPaiPai")
                {
                    CurrentShopType = ShopType.MultiPaiPai;
                    LoadTradeInfo((barCmbTradeStatus.EditValue as CodeNameListItem).Code);
                }
                else if (nodeTag == "AllTaoBao")
                {
                    CurrentShopType = ShopType.MultiTaoBao;
                    LoadTradeInfo((barCmbTradeStatus.EditValue as CodeNameListItem).Code);
                }
                else if (nodeTag == "AllCustomize")
                {
                    CurrentShopType = ShopType.MultiCustomize;
                    LoadTradeInfo((barCmbTradeStatus.EditValue as CodeNameListItem).Code);
                }
            }
            // Reached for every non-null node, whatever its Tag type, so caption and toolbar
            // buttons always follow CurrentShopType.
            RefreshCaption();
            SwitchShowButtons(CurrentShopType);
        }

        //----------------------------------------------------------按要显示菜单
        private void tvShopList_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The menu is detached first, so a click on empty space or on a node with any
                // other Tag type shows no menu.
                tvShopList.ContextMenuStrip = null; //XP系统会自动选择节点
                TreeListHitInfo hInfo = tvShopList.CalcHitInfo(new Point(e.X, e.Y));

                TreeListNode currNode = hInfo.Node;
                // Focusing the clicked node makes a right-click also move the selection, which
                // raises tvShopList_AfterFocusNode and reloads orders. Clicking empty space sets
                // FocusedNode to null, and the menu handlers below check for that.
                tvShopList.FocusedNode = currNode;

                if (currNode != null)
                {
                    if (currNode.Tag is LoginInfo)
                    {
                        tvShopList.ContextMenuStrip = ShopTreecontextMenu;
                        EditShopInfoStripMenu.Enabled = true;
                        // Downloading is disabled for a customized shop. On group nodes it is
                        // disabled only for the "AllCustomize" key, and editing is disabled for
                        // every group node.
                        DownLoadOrderStripMenu.Enabled = !(currNode.Tag as LoginInfo).IsCustomize;
                    }
                    else if (currNode.Tag is string)
                    {
                        tvShopList.ContextMenuStrip = ShopTreecontextMenu;
                        EditShopInfoStripMenu.Enabled = false;
                        DownLoadOrderStripMenu.Enabled = !currNode.Tag.ToString().Equals("AllCustomize");
                    }
                }
            }
        }

        // 店铺树右键菜单：编辑店铺
        private void EditShopInfoStripMenu_Click(object sender, EventArgs e)
        {
            if (tvShopList.FocusedNode == null)
                return;

            // Only single-shop nodes can be edited; a group node is ignored here, matching the
            // disabled menu item.
            if (tvShopList.FocusedNode.Tag is LoginInfo)
            {
                LoginInfo loginInfo = (LoginInfo)tvShopList.FocusedNode.Tag;
                FrmShopList.Instance.EditShop(loginInfo);
            }
        }

        // 店铺树右键菜单：下载订单
        private void DownLoadOrderStripMenu_Click(object sender, EventArgs e)
        {
            if (tvShopList.FocusedNode == null)
                return;

            // A group node only opens the shop list and clears the new-trade flag. Any other Tag
            // is cast to LoginInfo, and that one shop's trades are downloaded directly.
            if (tvShopList.FocusedNode.Tag is string)
            {
                FrmShopList.Instance.Show();
                FrmShopList.Instance.Focus();
                if (Instance.HasNewTrade)
                    Instance.HasNewTrade = false;
            }
            else
            {
                LoginInfo loginInfo = (LoginInfo)tvShopList.FocusedNode.Tag;
                FrmShopList.Instance.DownloadTrades(loginInfo);
            }
        }

        #endregion

        #region 其他菜单及按钮

        // 店铺维护下拉选项
        private void barbtndownorder_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Reuses the toolbar button's handler, passing null for both sender and args.
            btnDownOrder_Click(null, null);
        }

        // 配货表
        private void barBtnPH_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The pick table needs TBApi.IsSubscribed; without it only the version tip is shown.
            if (!TBApi.IsSubscribed)
            {
                ShowVersionTipForm();
                return;
            }

            // GetLostOrder works out the extra orders for the selection; they are appended only
            // after a Yes. FrmPickTablePP still opens when the selection is null or empty.
            List<TradeInfo> seltrades = ucPaiPaiDataList1.GetSelectedTrades();
            if (seltrades != null && seltrades.Count > 0)
            {
                List<TradeInfo> lostTrades = GetLostOrder(seltrades);
                if (lostTrades != null && lostTrades.Count > 0)
                {
                    string tip = string.Format("当前所选订单中漏选了{0}个订单，是否在配货表中打印漏选？\r\n是：打印漏选  否：不打印漏选", lostTrades.Count);
                    if (UIHelper.ShowMessage(tip, "漏选提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        foreach (TradeInfo lostTrade in lostTrades)
                            seltrades.Add(lostTrade);
                    }
                }
            }

            FrmPickTablePP frmPick = new FrmPickTablePP(seltrades);
            frmPick.ShowDialog();
        }

        // 批量好评
        private void barbtnPLHP_ItemClick(object sender, ItemClickEventArgs e)
        {
            FrmTBTradeRate frmRate = new FrmTBTradeRate();
            frmRate.StartPosition = FormStartPosition.CenterScreen;
            frmRate.Show();
        }

        // 历史订单
        private void barbtnHistoryOrder_ItemClick(object sender, ItemClickEventArgs e)
        {
            FrmTradeHistory frmHistory = new FrmTradeHistory();
            frmHistory.StartPosition = FormStartPosition.CenterScreen;
            frmHistory.Show();
        }

        private void barSubItemPrintMain_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The main print item runs the delivery-printer handler with the same sender and event
            // args.
            barButtondeliveryPrinter_ItemClick(sender, e);
        }

        #endregion


        #region Help
        private void barbtnwdhelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowPicHelp();
        }

        private void barbtnWW_ItemClick(object sender, ItemClickEventArgs e)
        {

            // Like the handlers below, this passes a fixed identifier or page to WebHelper.
            // Several handlers open the same page as others, for example HelpbarStaticItem2 and
            // barBtnhelpPrice.
            WebHelper.OpenHelpWW("helpdesk:support");

        }

        private void barbtnopenpp_ItemClick(object sender, ItemClickEventArgs e)
        {

            WebHelper.OpenHelpQQ("10000001");
        }

        private void HelpbarStaticItem2_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://www.helpcenter.example/question/2011/0801/3154.html?1312276667");
        }

        private void HelpbarStaticItem3_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://www.helpcenter.example/question/2011/0711/3081.html?1312338562");
        }

        private void HelpbarStaticItem4_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://www.helpcenter.example/question/2011/0801/3153.html?1312276721");
        }

        private void FHquestionpic_Click(object sender, EventArgs e)
        {
            WebHelper.OpenUrl("http://www.helpcenter.example/question/2011/0729/3150.html?1312276761");
        }

        private void ycquesiontpic_Click(object sender, EventArgs e)
        {
            WebHelper.OpenUrl("http://www.helpcenter.example/question/2011/0803/3163.html?1312340329");
        }

        private void barBtnhelpPrice_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://www.helpcenter.example/question/2011/0801/3154.html?1312276667");
        }

        private void barbtnFailed_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://www.helpcenter.example/question/2011/0711/3081.html?1312338562");
        }

        private void barbtnloginhelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://www.helpcenter.example/question/2011/0801/3153.html?1312276721");
        }

        private void barbtnFilterTitle_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://www.helpcenter.example/question/2011/0727/3125.html?1312425815");
        }

        private void barbtnTxhelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://www.helpcenter.example/question/2011/0803/3177.html?1312424966");
        }

        private void barbtnydhelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://www.helpcenter.example/question/2011/0803/3167.html?1312341672");
        }

        private void barbtnfzHelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://www.helpcenter.example/question/2011/0804/3179.html?1312428441");
        }

        private void barbtnhistoryHelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://www.helpcenter.example/question/2011/0803/3171.html?1312425511");
        }

        private void barbtnhphelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://www.helpcenter.example/question/2011/0803/3173.html?1312425686");
        }

        private void barbtnqbHelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://www.helpcenter.example/question/2011/0803/3175.html?1312364301");
        }

        private void barbtnsjhelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://www.helpcenter.example/question/2011/0803/3168.html?1312363920");
        }

        private void barbtnlyhsjhelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://www.helpcenter.example/question/2011/0804/3181.html");
        }

        private void barbtnhzhelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://www.helpcenter.example/question/2011/0803/3174.html?1312363571");
        }

        private void barbtnphdhelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://www.helpcenter.example/question/2011/0803/3172.html?1312363545");
        }

        private void barbtnmorehelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://www.helpcenter.example/question");
        }
        #endregion




        private void barbtnAdvancedSearch_ItemClick(object sender, ItemClickEventArgs e)
        {
            FrmAdvanceSearchPP frm = new FrmAdvanceSearchPP();
            // LoadTradeInfo is subscribed to the dialog's handle event, so the search reloads the
            // main list through the same loader as the status combo.
            frm.handle += LoadTradeInfo;
            frm.ShowDialog();
        }

        private void barbtnRefresh_ItemClick(object sender, ItemClickEventArgs e)
        {
            tvShopList.Focus(); // 让当前窗口获得焦点，使ucList3.currGrid.CurrentRow不为null，可以点击下载新订单后弹出淘打消息。
            LoadTradeInfo((barCmbTradeStatus.EditValue as CodeNameListItem).Code);
        }

        #region 发货

        private void barbtnDelivery_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Delivery needs a focused single-shop node; a group node has no LoginInfo tag and
            // gets a prompt instead.
            if (tvShopList.FocusedNode == null)
                return;

            LoginInfo loginInfo = tvShopList.FocusedNode.Tag as LoginInfo;
            if (loginInfo == null)
            {
                UIHelper.ShowMessage("请先在左侧店铺树列表中选择一个店铺，再执行此操作。", "提示");
                return;
            }

            string loginShopIdent;
            // An offline shop is logged in first. LoginTaoBao may replace loginInfo through ref,
            // so the result is written back to the node Tag. If the shop that actually logged in
            // differs from the selected one, the handler stops without a message. A failed login
            // also stops it.
            if (loginInfo.IsTaoBao)
            {
                if (!loginInfo.IsOnline)
                {
                    if (!TBShopReptile.LoginTaoBao(ref loginInfo, out loginShopIdent))
                        return;

                    tvShopList.FocusedNode.Tag = loginInfo;
                    if (loginInfo.ShopIdent != loginShopIdent)
                        return;
                }
            }
            else if (loginInfo.IsPaiPai && !loginInfo.IsOnline && !PPApi.LoginPaiPai(loginInfo))
            {
                return;
            }

            // 查找已打开的发货窗口
            FrmDeliveryPP frmDeliveryPP = null;
            FrmDelivery frmDelivery = null;
            // Allows only one delivery form of each kind. The loop reuses the first open instance
            // when it is idle and refuses when it is still processing. PaiPai shop types use
            // FrmDeliveryPP; every other type uses FrmDelivery.
            if (CurrentShopType == ShopType.MultiPaiPai || CurrentShopType == ShopType.SinglePaiPai)
            {
                foreach (Form openForm in Application.OpenForms)
                {
                    if (openForm is FrmDeliveryPP)
                    {
                        frmDeliveryPP = (FrmDeliveryPP)openForm;
                        if (!frmDeliveryPP.IsProcessing)
                            break;

                        UIHelper.ShowMessage("正在发货中，请稍候再试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
            }
            else
            {
                foreach (Form openForm in Application.OpenForms)
                {
                    if (openForm is FrmDelivery)
                    {
                        frmDelivery = (FrmDelivery)openForm;
                        if (!frmDelivery.IsProcessing)
                            break;

                        UIHelper.ShowMessage("正在发货中，请稍候再试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
            }

            List<TradeInfo> seltrades = ucPaiPaiDataList1.GetSelectedTrades();
            // GetSelectedTrades is assumed to return a list here, not null; an empty selection
            // stops with a prompt.
            if (seltrades.Count <= 0)
            {
                UIHelper.ShowMessage("请先选择要发货的订单！");
                return;
            }

            int emptyBillCount = 0;
            string emptyTradeNos = "";
            string tip = "";
            foreach (TradeInfo trade in seltrades)
            {
                // Every selected order must have a State in GetApiStatus("PAID") and a ShipStatus
                // other than 1. The first order that fails aborts the whole batch and names that
                // order.
                if (!GetApiStatus("PAID").Contains(trade.State) || trade.ShipStatus == 1)
                {
                    UIHelper.ShowMessage(string.Format("只有买家已付款，等待卖家发货且未发货的订单才能发货，请检查订单【{0}】！", trade.TradeNo), "不能发货");
                    return;
                }

                // 统计未输入快递单号的订单，最多列出10个
                if (string.IsNullOrEmpty(trade.DlyBillNo))
                {
                    // Only the first 10 empty order numbers are listed, but all of them are
                    // counted. With 14 empty orders the tip lists 10 numbers joined by commas and
                    // reports 14.
                    if (emptyBillCount < 10)
                    {
                        if (emptyBillCount > 0)
                            emptyTradeNos += ",";
                        emptyTradeNos += trade.TradeNo;
                    }
                    emptyBillCount++;
                }

                // A named waybill form is mapped to its carrier name and code. The code is chosen
                // by each trade's own ShopType, not by CurrentShopType. An unknown form name
                // leaves DlyCorp unchanged.
                string dlyForm = trade.DlyForm ?? "";
                if (dlyForm.Length > 0)
                {
                    UserKDFormsInfo kdForm = bllUserKDForm.GetDlyByName(dlyForm);
                    if (kdForm != null)
                    {
                        trade.DlyCorp = kdForm.DlyCorpName;
                        trade.DlyCorpCode = ShopTypeInfo.IsPaiPai(trade.ShopType) ? kdForm.DlyCorpPPCode : kdForm.DlyCorpTBCode;
                    }
                }
            }

            DeliveryType deliveryType = DeliveryType.None;
            // Missing waybill numbers always block PaiPai modes. Other modes allow delivery only
            // when every selected order lacks a number, and then only as NoDelivery after a Yes.
            // With 5 selected and 5 empty the user is asked; with 5 selected and 2 empty delivery
            // is refused.
            if (emptyBillCount > 0)
            {
                if (CurrentShopType == ShopType.MultiPaiPai || CurrentShopType == ShopType.SinglePaiPai)
                {
                    tip = string.Format("【{0}】等 {1} 个订单快递单号为空，请先输入快递单号！", emptyTradeNos, emptyBillCount);
                    UIHelper.ShowMessage(tip, "不能发货");
                    return;
                }

                if (emptyBillCount == seltrades.Count)
                {
                    tip = string.Format("您所选择的 {0} 个订单没有输入快递单号，请问您要虚拟发货吗？\r\n如果要虚拟发货请选择“是”；否则请选择“否”，输入快递单号后重试。", seltrades.Count);
                    if (UIHelper.ShowMessage(tip, "未输入快递单号，真的需要虚拟发货?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        deliveryType = DeliveryType.NoDelivery;
                    else
                        return;
                }
                else
                {
                    tip = string.Format("【{0}】等 {1} 个订单快递单号为空，请先输入快递单号！", emptyTradeNos, emptyBillCount);
                    UIHelper.ShowMessage(tip, "不能发货");
                    return;
                }
            }

            if (CurrentShopType == ShopType.MultiPaiPai || CurrentShopType == ShopType.SinglePaiPai)
            {
                // A reused FrmDeliveryPP gets its Trades and LoginInfo replaced and flashes its
                // taskbar button. deliveryType is not passed to it, since PaiPai modes have
                // already refused empty waybills.
                if (frmDeliveryPP != null)
                {
                    frmDeliveryPP.Trades = seltrades;
                    frmDeliveryPP.LoginInfo = loginInfo;
                    frmDeliveryPP.Activate();
                    NativeHelper.FlashWindow(frmDeliveryPP.Handle, true);
                }
                else
                {
                    frmDeliveryPP = new FrmDeliveryPP(seltrades);
                    frmDeliveryPP.LoginInfo = loginInfo;
                    frmDeliveryPP.StartPosition = FormStartPosition.CenterScreen;
                    frmDeliveryPP.Show();
                }
            }
            else if (frmDelivery != null)
            {
                // For FrmDelivery, InitChoice loads the shop, trades and delivery type into both a
                // reused instance and a new one in the same way.
                frmDelivery.InitChoice(loginInfo, seltrades, deliveryType);
                frmDelivery.Activate();
                NativeHelper.FlashWindow(frmDelivery.Handle, true);
            }
            else
            {
                frmDelivery = new FrmDelivery();
                frmDelivery.InitChoice(loginInfo, seltrades, deliveryType);
                frmDelivery.StartPosition = FormStartPosition.CenterScreen;
                frmDelivery.Show();
            }

            // The grid is refreshed right after the delivery form opens or is activated, not after
            // delivery finishes.
            ucPaiPaiDataList1.RefreshTradeView();
        }

        #endregion

        #region 商品高级简称设置

        private void btnShortTitleSeting_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The toolbar button reuses the menu handler, passing null for sender and args.
            barShortPd_ItemClick(null, null);
        }

        private void barShortPd_ItemClick(object sender, ItemClickEventArgs e)
        {
            FrmGoodsShortName frmShortName = new FrmGoodsShortName();
            frmShortName.StartPosition = FormStartPosition.CenterScreen;
            frmShortName.Show();
        }

        #endregion

        #region IDispose 成员

        /// <summary>
        /// An explicit interface implementation, so it runs only when the form is disposed through
        /// an IDisposable reference. The tray icon is disposed only when components is non-null;
        /// disposing a NotifyIcon removes it from the tray.
        /// </summary>
        void IDisposable.Dispose()
        {
            if (components != null)
            {
                components.Dispose();
                NotifyMenu.Dispose();
            }
            base.Dispose();
        }

        #endregion

        private void btnImprotTBCsv_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Each CSV import first needs a customized shop of the matching type;
            // CheckCustomizeShop returns false and opens the add-shop dialog when none exists.
            if (!CheckCustomizeShop("TaoBao"))
                return;

            FrmImportTBCSV frm = new FrmImportTBCSV();
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.Show();
        }

        private void btnImportcsv_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!CheckCustomizeShop("PaiPai"))
                return;

            FrmImportPPCSV frm = new FrmImportPPCSV();
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.Show();
        }

        private void btnImprotCSVMZ_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!CheckCustomizeShop("ManZuo"))
                return;

            FrmImprotMZCSV frm = new FrmImprotMZCSV();
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.Show();
        }

        private void btnImport24JCSV_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!CheckCustomizeShop("24Quan"))
                return;

            FrmImport24JCSV frm = new FrmImport24JCSV();
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.Show();
        }

        private void btnImportLSCSV_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!CheckCustomizeShop("LaShou"))
                return;

            FrmImportLaShouCSV frm = new FrmImportLaShouCSV();
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.Show();
        }

        private void btnImportTBFXCSV_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!CheckCustomizeShop("TBFX"))
                return;

            FrmImportTBFXCSV frm = new FrmImportTBFXCSV();
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.Show();
        }

        /// <summary>
        /// Returns false for a null or empty type. When UserService.LoginUsers.Get(shopType, "")
        /// finds no shop, it shows a prompt, opens the add-customized-shop dialog and still returns
        /// false, so the caller stops and the import must be started again.
        /// </summary>
        private bool CheckCustomizeShop(string shopType)
        {
            if (string.IsNullOrEmpty(shopType))
                return false;

            if (UserService.LoginUsers.Get(shopType, "") == null)
            {
                UIHelper.ShowMessage(string.Format("请先添加【{0}】的自定义店铺。", ShopTypeInfo.ShopType2Cn(shopType)), "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);

                FrmShopList.Instance.AddCustomizeShop(shopType);
                return false;
            }
            return true;
        }

        public UCPaiPaiDataList GetPaipaiList()
        {
            // Returns the grid control itself, so callers work on the live list rather than a copy
            // of its rows.
            return ucPaiPaiDataList1;
        }

        /// <summary>
        /// 判断选择的订单状态是否都是未付款
        /// </summary>
        /// <returns></returns>
        private bool IsWaitPaytrades(List<TradeInfo> seltrades)
        {
            // Starts true and breaks at the first order whose State is neither "WAIT_BUYER_PAY"
            // nor "DS_WAIT_BUYER_PAY". An empty list returns true, which is why SendWeitPaySms
            // checks Count first.
            bool check = true;
            foreach (TradeInfo item in seltrades)
            {
                if (item.State != "WAIT_BUYER_PAY" && item.State != "DS_WAIT_BUYER_PAY")
                {
                    check = false;
                    break;
                }
            }
            return check;
        }

        /// <summary>
        /// Needs a non-empty selection in which every order is unpaid. The grid refreshes only when
        /// the notice dialog returns OK.
        /// </summary>
        private void SendWeitPaySms()
        {
            List<TradeInfo> seltrades = ucPaiPaiDataList1.GetSelectedTrades();

            if (seltrades.Count > 0)
            {

                if (IsWaitPaytrades(seltrades))
                {
                    FrmWaitPayNotice frm = new FrmWaitPayNotice(seltrades);
                    frm.StartPosition = FormStartPosition.CenterParent;

                    if (frm.ShowDialog() == DialogResult.OK)
                        ucPaiPaiDataList1.RefreshTradeView();
                }
                else
                {
                    UIHelper.ShowMessage("选择的订单状态必须都是未付款", "提示！", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            else
            {
                UIHelper.ShowMessage("请选择未付款的订单", "提示！", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        private void lnkWaitPayNotice_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // GetModelList(null) returning null or an empty list counts as no SMS service. The
            // user is then sent to btnOrderService_Click, and no notice is sent.
            List<SMSPassportInfo> smplist = new SMSPassport().GetModelList(null);
            if (smplist == null || smplist.Count == 0)
            {
                UIHelper.ShowMessage("请选开通短信服务！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                btnOrderService_Click(null, null);
                return;
            }

            SendWeitPaySms();
        }
    }
}
