/*
 * Sets up and drives the main window's shell. The constructor wires the trade grid's delete, edit,
 * print and bill-number events to this form and starts four timers. InitData fills the
 * trade-status filter. InitTreeList rebuilds the shop tree and sets CurrentShopType from
 * UserService.CurrentShop, which RefreshCaption and SwitchShowButtons then turn into a window
 * caption and a set of enabled ribbon items. A status-bar tip rotates through _op_tips.
 * UpdateFHStatusByOrderNo stamps printed trades and their remark tags, saves them through tradeBll
 * and refreshes the grid on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SQLite;
using LorbeTix.Properties;
using System.Threading;
using System.Diagnostics;
using DevExpress.XtraEditors;
using Garroren.Model;
using DevExpress.XtraTreeList.Nodes;
using LorbeTix.Biz;
using LorbeTix.Helper;
using LorbeTix.Data;
using LorbeTix.Controls.PaiPai;
using SoldaRia;
using LorbeTix.PaiPai;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using LorbeTix.Controls;
using System.Text.RegularExpressions;

namespace LorbeTix
{
    public partial class FrmMain : BaseForm
    {
        /// <summary>
        /// Business-layer objects, each created once per form and reused by every handler of this
        /// class.
        /// </summary>
        private Garroren.BLL.Order orderBll = new Garroren.BLL.Order();
        private Garroren.BLL.Trade tradeBll = new Garroren.BLL.Trade();
        private Garroren.BLL.Rules rulesBll = new Garroren.BLL.Rules();


        private DateTime _lastGarrorenLogTime = DateTime.Now;
        private DateTime _lastRequestTime = DateTime.Now;
        /// <summary>
        /// Starts at -1 so the first LoopShowOpTip tick increments it to 0 and shows the first tip.
        /// </summary>
        private int _op_tip_index = -1;
        private Garroren.BLL.SMSPassport smspassportBll = new Garroren.BLL.SMSPassport();
        /// <summary>
        /// Fires every ten minutes (see constructor). Being a System.Timers.Timer, it raises
        /// Elapsed on a pool thread when no SynchronizingObject is set, unlike the Forms timers.
        /// </summary>
        private System.Timers.Timer _timerStat = new System.Timers.Timer();

        private Garroren.BLL.UserKDForms bllUserKDForm = new Garroren.BLL.UserKDForms();
        private Garroren.BLL.AppConfig appConfigBll = new Garroren.BLL.AppConfig();
        private Garroren.BLL.Shop shopBll = new Garroren.BLL.Shop();
        private System.Windows.Forms.Timer tiptimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Fires every 550 ms, repeatedly because AutoReset is true, and also runs its handler
        /// outside the UI thread when no SynchronizingObject is set.
        /// </summary>
        private System.Timers.Timer _timerFlicker = new System.Timers.Timer();
        private bool flag = true;
        private bool _exit_confirm = true;
        private List<NewTradeInfo> newTradeList = new List<NewTradeInfo>();

        /// <summary>
        /// Returns the form stored at the end of the constructor: null until the first FrmMain
        /// finishes constructing, and replaced by any later one.
        /// </summary>
        public static FrmMain Instance
        {
            get { return _instance; }
        }

        public FrmMain()
        {
            InitializeComponent();
            RefreshCaption();
            // The grid control raises these events and the form performs the actual delete, edit,
            // print and bill-number updates.
            ucPaiPaiDataList1.deleteHandler += new DeleteTradeEventHandler(miDelete_ItemClick);
            ucPaiPaiDataList1.deleteCheckedHandler += new DeleteTradeCheckedEventHandler(miDeleteChecked_ItemClick);
            ucPaiPaiDataList1.editHandler += new EditTradeEventHandler(miEdit_ItemClick);
            ucPaiPaiDataList1.dlyBillNoRemaindHandler += new DlyBillNoRemaindEventHandler(UpdateThinkNo);
            ucPaiPaiDataList1.printTradeHandler += new PrintTradeEventHandler(PrintTrade);

            // 600000 ms is 10 minutes.
            _timerStat.Interval = 600000d;
            _timerStat.Elapsed += new System.Timers.ElapsedEventHandler(_timerStat_Elapsed);
            _timerStat.Start();

            // Advances the status-bar tip every 8 seconds.
            tiptimer.Interval = 8000;
            tiptimer.Tick += new EventHandler(tmrOpTip_Tick);
            tiptimer.Enabled = true;

            // Also ticks every 8 seconds and is started immediately rather than via Enabled.
            timerTodayFocus = new System.Windows.Forms.Timer();
            timerTodayFocus.Interval = 8000;
            timerTodayFocus.Tick += new EventHandler(timerTodayFocus_Tick);
            timerTodayFocus.Start();

            _timerFlicker.Interval = 550d;
            _timerFlicker.AutoReset = true;
            _timerFlicker.Elapsed += new System.Timers.ElapsedEventHandler(_timerFlicker_Elapsed);
            _timerFlicker.Start();

            // Assigned last, so Instance still returns any earlier form while this one is being
            // built.
            _instance = this;
        }

        private void PrintTrade(PrintTradeType type)
        {
            // The flag is raised only for the length of the print call below and lowered after it
            // returns. Both print handlers are called with null sender and args.
            hasPrintOnlyone = true;
            // Only the express-waybill type goes to the delivery printer. Every other
            // PrintTradeType prints the shipping bill.
            if (type == PrintTradeType.快递单)
            {
                barButtondeliveryPrinter_ItemClick(null, null);
            }
            else
            {
                barPrintShipBill_ItemClick(null, null);
            }
            hasPrintOnlyone = false;
        }

        /// <summary>
        /// 按钮切换
        /// </summary>
        /// <param name="shopType"></param>
        public void SwitchShowButtons(ShopType shopType)
        {
            // Built lazily on first call. Only these three ribbon pages are toggled wholesale;
            // items on other pages keep their state unless named below.
            if (_pages == null)
            {
                _pages = new List<RibbonPage>();
                _pages.Add(rPageInitial);
                _pages.Add(rPageNormalTool);
                _pages.Add(rPageImportCsv);
            }
            switch (shopType)
            {
                // All-shops view: every item on the three pages is disabled, then the two filter
                // combos are re-enabled so trades can still be filtered across shops.
                case ShopType.All:
                    miDownload.Enabled = false;
                    mibtnSysSetting.Enabled = false;
                    foreach (RibbonPage page in _pages)
                    {
                        foreach (RibbonPageGroup group in page.Groups)
                        {
                            foreach (BarItemLink item in group.ItemLinks)
                            {
                                item.Item.Enabled = false;
                            }
                        }
                    }
                    barCmbThinkNo.Enabled = true;
                    barCmbTradeStatus.Enabled = true;
                    return;
                case ShopType.SinglePaiPai:
                // PaiPai and TaoBao views enable everything and differ only in the caption of the
                // flag/remark sync button, which names the target platform.
                case ShopType.MultiPaiPai:
                    miDownload.Enabled = true;
                    mibtnSysSetting.Enabled = true;
                    foreach (RibbonPage page in _pages)
                    {
                        foreach (RibbonPageGroup group in page.Groups)
                        {
                            foreach (BarItemLink item in group.ItemLinks)
                            {
                                item.Item.Enabled = true;
                            }
                        }
                    }
                    barButtonqjbzpp.Enabled = true;
                    barButtonqjbzpp.Caption = "将旗标和备注保存到拍拍";
                    return;
                case ShopType.SingleTaoBao:
                case ShopType.MultiTaoBao:
                    miDownload.Enabled = true;
                    mibtnSysSetting.Enabled = true;
                    foreach (RibbonPage page in _pages)
                    {
                        foreach (RibbonPageGroup group in page.Groups)
                        {
                            foreach (BarItemLink item in group.ItemLinks)
                            {
                                item.Item.Enabled = true;
                            }
                        }
                    }
                    barButtonqjbzpp.Enabled = true;
                    barButtonqjbzpp.Caption = "将旗标和备注保存到淘宝";
                    return;
                case ShopType.SingleQQBuy:
                // QQBuy views return at once, leaving items in whatever state the previous call
                // left them.
                case ShopType.MultiQQBuy:
                    return;
                case ShopType.SingleCustomize:
                case ShopType.MultiCustomize:
                    // Customize views enable everything, then switch off download, sync, delivery,
                    // resend, reachability, batch and both combos. System settings stay available.
                    foreach (RibbonPage page in _pages)
                    {
                        foreach (RibbonPageGroup group in page.Groups)
                        {
                            foreach (BarItemLink item in group.ItemLinks)
                            {
                                item.Item.Enabled = true;
                            }
                        }
                    }
                    miDownload.Enabled = barbtnDownload.Enabled = barButtonqjbzpp.Enabled = barbtnDelivery.Enabled = barbtnResend.Enabled = barbtnCheckReachable.Enabled = barbtnPLHP.Enabled = barCmbThinkNo.Enabled = barCmbTradeStatus.Enabled = false;
                    mibtnSysSetting.Enabled = true;
                    if (shopType == ShopType.SingleCustomize)
                    {
                        // Needs the focused tree node to be a shop leaf, whose Tag InitTreeList
                        // sets to a LoginInfo; group nodes carry string tags, for which the cast
                        // yields null.
                        LoginInfo login = tvShopList.FocusedNode.Tag as LoginInfo;
                        // A single IsKQ shop gets all the restricted items back, while an IsTBFX
                        // shop regains only the two download buttons. MultiCustomize keeps the
                        // restricted set.
                        if (ShopTypeInfo.IsKQ(login.ShopType))
                        {
                            miDownload.Enabled = barbtnDownload.Enabled = barButtonqjbzpp.Enabled = barbtnDelivery.Enabled = barbtnResend.Enabled = barbtnCheckReachable.Enabled = barbtnPLHP.Enabled = barCmbThinkNo.Enabled = barCmbTradeStatus.Enabled = true;
                        }
                        else if (ShopTypeInfo.IsTBFX(login.ShopType))
                        {
                            miDownload.Enabled = barbtnDownload.Enabled = true;
                        }
                    }
                    return;
            }
        }

        private void RefreshCaption()
        {
            // Single-shop types show the platform and the shop name, falling back to ShopIdent
            // when ShopName is null or empty; e.g. ShopName "" and ShopIdent "abc" end the caption
            // with "abc". Multi types show a group caption, and customize types leave Text
            // unchanged.
            if (CurrentShopType == ShopType.SinglePaiPai)
            {
                this.Text = string.Format("淘打 - {0} - {1}", "拍拍", string.IsNullOrEmpty(UserService.CurrentShop.ShopName) ? UserService.CurrentShop.ShopIdent : UserService.CurrentShop.ShopName);
                return;
            }
            if (CurrentShopType == ShopType.SingleQQBuy)
            {
                this.Text = string.Format("淘打 - {0} - {1}", "QQ网购", string.IsNullOrEmpty(UserService.CurrentShop.ShopName) ? UserService.CurrentShop.ShopIdent : UserService.CurrentShop.ShopName);
                return;
            }
            if (CurrentShopType == ShopType.SingleTaoBao)
            {
                this.Text = string.Format("淘打 - {0} - {1}", "淘宝", string.IsNullOrEmpty(UserService.CurrentShop.ShopName) ? UserService.CurrentShop.ShopIdent : UserService.CurrentShop.ShopName);
                return;
            }
            if (CurrentShopType == ShopType.MultiPaiPai)
            {
                this.Text = "淘打 - 拍拍店铺";
                return;
            }
            if (CurrentShopType == ShopType.MultiTaoBao)
            {
                this.Text = "淘打 - 淘宝店铺";
                return;
            }
            if (CurrentShopType == ShopType.MultiQQBuy)
            {
                this.Text = "淘打 - QQ网购";
                return;
            }
            if (CurrentShopType == ShopType.All)
            {
                this.Text = "淘打 - 所有店铺";
            }
        }

        private void ShowTodayFocus()
        {
            // Delegates to the Today Focus window's shared instance.
            FrmTodayFocus.Instance.ShowWnd();
        }

        public static void ShowVersionTipForm()
        {
            // Modal and centred; the using block disposes the form once it closes.
            using (FrmVersionTip frm = new FrmVersionTip())
            {
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();
            }
        }

        private void ShowPicHelp()
        {
            FrmGuide frm = new FrmGuide();
            frm.ShowDialog();
        }

        private void InitOpTips()
        {
            // Five built-in tips; only the last carries a link, so only it is shown underlined and
            // opens on click.
            _op_tips.Add(new AdsInfo() { content = "小提示：快速筛选可点击需筛选标题列上的右上角区域", link = "" });
            _op_tips.Add(new AdsInfo() { content = "小提示：要去掉一些列，请点中列往下拖", link = "" });
            _op_tips.Add(new AdsInfo() { content = "小提示：更多高级功能请右击列弹出浮动菜单", link = "" });
            _op_tips.Add(new AdsInfo() { content = "小提示：如有任何问题请加QQ群“淘打交流群”，群号：10000000", link = "" });
            _op_tips.Add(new AdsInfo() { content = "淘打在线教程帮助服务", link = "http://help.example/group/tutorial.htm" });
            // The three remote notices are fetched on a pool thread, so they join the rotation
            // only after each fetch returns, appended after the built-in tips. A null result or
            // one with empty content is skipped.
            ThreadPool.QueueUserWorkItem(state =>
            {
                AdsInfo ads = AssociatedAds.GetAdsInfo("http://monitor.example/index.php/openapi/notice/index/s/2/k/NOTICE_KEY_1/");
                if (ads != null && !string.IsNullOrEmpty(ads.content))
                {
                    _op_tips.Add(ads);
                }
                ads = AssociatedAds.GetAdsInfo("http://monitor.example/index.php/openapi/notice/index/s/2/k/NOTICE_KEY_2/");
                if (ads != null && !string.IsNullOrEmpty(ads.content))
                {
                    _op_tips.Add(ads);
                }
                ads = AssociatedAds.GetAdsInfo("http://monitor.example/index.php/openapi/notice/index/s/2/k/NOTICE_KEY_3/");
                if (ads != null && !string.IsNullOrEmpty(ads.content))
                {
                    _op_tips.Add(ads);
                }
            });
        }

        private void LoopShowOpTip()
        {
            // Wraps past the end: with 5 tips and index 4, the increment gives 5, which is not
            // below Count, so it resets to 0. Needs at least one tip in _op_tips.
            _op_tip_index++;
            if (_op_tip_index >= _op_tips.Count)
            {
                _op_tip_index = 0;
            }
            bsiOpTip.Caption = _op_tips[_op_tip_index].content;
            // Plain font for text-only tips, underline for tips that have a link, matching what a
            // click will do.
            if (string.IsNullOrEmpty(_op_tips[_op_tip_index].link))
            {
                bsiOpTip.Appearance.Font = new Font(bsiOpTip.Appearance.Font, FontStyle.Regular);
                return;
            }
            bsiOpTip.Appearance.Font = new Font(bsiOpTip.Appearance.Font, FontStyle.Underline);
        }

        private void tmrOpTip_Tick(object sender, EventArgs e)
        {
            LoopShowOpTip();
        }

        private void bsiOpTip_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Uses the tip currently shown. A click before the first tick reads index -1,
                // which throws into the empty catch and does nothing.
                string link = _op_tips[_op_tip_index].link;
                if (!string.IsNullOrEmpty(link))
                {
                    Uri uri;
                    // Only absolute http or https URIs are opened, through the shell's default
                    // handler; anything else is ignored.
                    if (Uri.TryCreate(link, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                    {
                        Process.Start(uri.AbsoluteUri);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// type 1 marks the shipping bill printed, 0 applies the post-print seller flag, and 2 does
        /// both. Afterwards the print-number tag in each remark is rebuilt. The whole batch is
        /// saved in one Update.
        /// </summary>
        public void UpdateFHStatusByOrderNo(List<TradeInfo> rows, int type)
        {
            // Config rows are read once and then resolved per trade by shop type and ShopIdent.
            List<AppConfigInfo> configs = appConfigBll.GetModelList(null);
            int flagAfterPrint = 0;
            string memoPrintNo = string.Empty;
            // Non-greedy, so it matches from the tag start up to the nearest following '#', one
            // tag at a time.
            Regex printNoRegex = new Regex("#打印编号.*?#", RegexOptions.IgnoreCase);
            foreach (TradeInfo trade in rows)
            {
                // 900 is the default when the preference is missing or not an integer, and it
                // means "leave SellerFlag unchanged".
                flagAfterPrint = ConvertHelper.ParseInt(UIHelper.GetFHPreferences(configs, "KDS.FlagAfterPrint", trade.ShopType, trade.ShopIdent), 900);
                memoPrintNo = UIHelper.GetFHPreferences(configs, "KDS.MemoPrintNo", trade.ShopType, trade.ShopIdent);
                if (type == 1 || type == 2)
                {
                    trade.ShipBillStatus = (int)PrintMarks.HasPrint;
                }
                if (type == 0 || type == 2)
                {
                    if (flagAfterPrint != 900)
                    {
                        trade.SellerFlag = flagAfterPrint;
                    }
                }
                // Suffix records which documents are printed: "P" for the delivery bill, "F" for
                // the shipping bill. PrintNo 12 with both printed gives the tag text for 12
                // followed by "PF".
                string suffix = "";
                if (trade.DlyBillStatus == (int)PrintMarks.HasPrint)
                {
                    suffix += "P";
                }
                if (trade.ShipBillStatus == (int)PrintMarks.HasPrint)
                {
                    suffix += "F";
                }
                string printNoText = "#打印编号" + trade.PrintNo + suffix + "#";
                string remark = trade.SellerRemark ?? "";
                // With the preference "Y", an existing tag is overwritten in place (every match is
                // replaced), else one is appended; e.g. a remark ending in the tag for 12P becomes
                // the tag for 12PF once the shipping bill prints. Any other value strips all tags.
                if (memoPrintNo.Equals("Y"))
                {
                    if (printNoRegex.IsMatch(remark))
                    {
                        remark = printNoRegex.Replace(remark, printNoText);
                    }
                    else
                    {
                        remark += printNoText;
                    }
                }
                else
                {
                    remark = printNoRegex.Replace(remark, "");
                }
                trade.SellerRemark = remark;
            }
            tradeBll.Update(rows);
            // Invoke runs the refresh on the UI thread and blocks until it finishes, so this
            // method can be called from a worker thread.
            this.Invoke(new ThreadStart(() =>
            {
                ucPaiPaiDataList1.RefreshTradeView();
            }));
        }

        public void ValidateSMSActiveCode()
        {
            // Re-enters itself on the UI thread and returns, so the dialogs below always run on
            // the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new ThreadStart(ValidateSMSActiveCode));
                return;
            }
            // Nothing happens unless both SMS credentials are set. An info object reporting the
            // account inactive triggers the activation prompt.
            if (!string.IsNullOrEmpty(SMSHelper.PassportID) && !string.IsNullOrEmpty(SMSHelper.PassportPWD))
            {
                string msg;
                SMSPassportInfo info = SMSHelper.GetEnterpriseSMSInfo(SMSHelper.PassportID, SMSHelper.PassportPWD, out msg);
                if (info != null && !info.IsActive)
                {
                    // Without license data the user is told to restart. A missing
                    // GeneralHandler.SMSPassportInfo exits silently, since the dialog needs it.
                    if (GeneralHandler.TdAuthInfo == null)
                    {
                        UIHelper.ShowMessage("获取淘打License失败，请重启淘打再尝试此操作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    if (GeneralHandler.SMSPassportInfo == null)
                    {
                        return;
                    }
                    UIHelper.ShowMessage("您的短信账号尚未激活，请立即激活！\r\n免费激活短信服务，立即送20条短信", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    using (FrmValidateSMSCode frm = new FrmValidateSMSCode(GeneralHandler.SMSPassportInfo))
                    {
                        frm.StartPosition = FormStartPosition.CenterScreen;
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            // The SMS UI is refreshed only when activation confirms with OK, using
                            // the shared passport info rather than the object fetched above.
                            ChangeSMSUI(GeneralHandler.SMSPassportInfo);
                        }
                    }
                }
            }
        }

        internal void ShowAd(bool isShow)
        {
            if (isShow)
            {
                // Panel is 280x80 pixels, placed 10 px from the right edge of the primary screen's
                // working area and 32 px below the ribbon's top; a 1920 px wide area gives X =
                // 1920 - 280 - 10 = 1630. Each call adds a new AdControl.
                this.pnlAd.Width = 280;
                this.pnlAd.Height = 80;
                AdControl ucAd = new AdControl();
                this.pnlAd.BackColor = Color.Transparent;
                this.pnlAd.Location = new Point(Screen.PrimaryScreen.WorkingArea.Width - this.pnlAd.Width - 10, this.ribbonControl1.Location.Y + 32);
                this.pnlAd.Controls.Add(ucAd);
            }
            else
            {
                // Without the ad, the CSV-import page is shown and the panel hidden. The export
                // item is made visible in both cases.
                rPageImportCsv.Visible = true;
                pnlAd.Visible = false;
            }
            this.miExport.Visibility = BarItemVisibility.Always;
        }
        /// <summary>
        /// 初始化黑名单买家列表
        /// </summary>
        public static void InitBalckBuyerList()
        {
            // A copy of the collection is taken before the work item is queued, so the background
            // loop does not see the in-place sort that each read of LoginUsers does.
            LoginInfo[] logcollec = UserService.LoginUsers.ToArray();
            ThreadPool.QueueUserWorkItem(state =>
            {
                string back_shops;
                foreach (LoginInfo login in logcollec)
                {
                    // The config value keyed by ShopIdent plus BackShopKey is a space-separated
                    // list of shops. Empty entries are dropped, so "a  b" yields "a" and "b", and
                    // each is registered as blacklisted for that login.
                    back_shops = UIHelper.GetConfig(login.ShopIdent + GeneralHandler.BackShopKey, login);
                    if (!string.IsNullOrEmpty(back_shops))
                    {
                        string[] b_shops = back_shops.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string shop in b_shops)
                        {
                            GeneralHandler.SetBlackBuyer(login, shop);
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Assigned by InitTreeList when it finds the current shop, then read by RefreshCaption to
        /// choose the caption.
        /// </summary>
        internal ShopType CurrentShopType { get; set; }

        private void InitData()
        {
            // Turns off Esc-to-exit for the main window before the status filter is filled.
            EscExit = false;
            this._changeStatus = true;

            //初始化交易状态下拉框
            CodeNameListItem item = new CodeNameListItem("ALL_PAID", "买家都已付款");
            // The Code of each item is the status string handed to LoadTradeList. Calling this
            // again would add the nine items a second time.
            barEditorTradeStatus.Items.Add(item);
            barEditorTradeStatus.Items.Add(new CodeNameListItem("PAY_COD", "买家已确认(货到付款)"));
            barEditorTradeStatus.Items.Add(new CodeNameListItem("NOT_PAID", "未付款"));
            barEditorTradeStatus.Items.Add(new CodeNameListItem("PAID", "买家已付款"));
            barEditorTradeStatus.Items.Add(new CodeNameListItem("NOT_SEND", "待付款和待发货"));
            barEditorTradeStatus.Items.Add(new CodeNameListItem("SEND", "已发货"));
            barEditorTradeStatus.Items.Add(new CodeNameListItem("SUCCESS", "交易成功"));
            barEditorTradeStatus.Items.Add(new CodeNameListItem("REFUNDING", "退款中的订单"));
            barEditorTradeStatus.Items.Add(new CodeNameListItem("COD", "货到付款"));		//买家已确认及买家未确认

            // ALL_PAID is the default filter; InitTreeList reads this EditValue as a
            // CodeNameListItem when it reloads trades.
            barCmbTradeStatus.EditValue = item;
        }

        /// <summary> 初始化Tree线 </summary>
        public void InitTreeList(ActionType status)
        {
            // Cleared and rebuilt between BeginUnboundLoad and EndUnboundLoad so the tree is laid
            // out once for all appends.
            tvShopList.ClearNodes();
            tvShopList.BeginUnboundLoad();
            TreeListNode allNode = tvShopList.AppendNode(new object[] { "所有店铺" }, null);
            // Group nodes carry string tags and shop leaves carry their LoginInfo, which is how
            // selection code tells groups from shops.
            allNode.Tag = "All";
            allNode.StateImageIndex = 0;
            allNode.HasChildren = true;

            TreeListNode allTaoBaoNode = tvShopList.AppendNode(new object[] { "淘宝店铺" }, allNode);
            allTaoBaoNode.Tag = "AllTaoBao";
            allTaoBaoNode.StateImageIndex = 6;

            TreeListNode allPaiPaiNode = tvShopList.AppendNode(new object[] { "拍拍店铺" }, allNode);
            allPaiPaiNode.Tag = "AllPaiPai";
            allPaiPaiNode.StateImageIndex = 5;

            TreeListNode focusNode = null;
            List<LoginInfo> takopshop = new List<LoginInfo>();//包含tk/pp
            List<LoginInfo> customizePShop = new List<LoginInfo>();
            // Customize shops go to their own group. Every other shop goes under the PaiPai group
            // when IsPaiPai, and otherwise under the TaoBao group, QQBuy shops included.
            foreach (LoginInfo login in UserService.LoginUsers)
            {
                if (login.IsCustomize)
                {
                    customizePShop.Add(login); continue;
                }
                takopshop.Add(login);
            }
            //处理 ttp/pp 节点
            if (takopshop.Count > 0)
            {
                TreeListNode topNode = null;
                for (int i = 0; i < takopshop.Count; i++)
                {
                    if (takopshop[i].IsPaiPai)
                    {
                        topNode = tvShopList.AppendNode(new object[] { takopshop[i].ToString() }, allPaiPaiNode);
                        topNode.StateImageIndex = 8;
                        topNode.Tag = takopshop[i];
                    }
                    else
                    {
                        topNode = tvShopList.AppendNode(new object[] { takopshop[i].ToString() }, allTaoBaoNode);
                        topNode.StateImageIndex = 7;
                        topNode.Tag = takopshop[i];
                    }

                    // The current shop is matched on both ShopType and ShopIdent. When none
                    // matches, CurrentShopType keeps its previous value and focus is not changed.
                    if (UserService.CurrentShop != null && UserService.CurrentShop.ShopType.Equals(takopshop[i].ShopType) && UserService.CurrentShop.ShopIdent.Equals(takopshop[i].ShopIdent))
                    {
                        if (takopshop[i].IsPaiPai)
                        {
                            CurrentShopType = ShopType.SinglePaiPai;
                        }
                        else if (takopshop[i].IsQQBuy)
                        {
                            CurrentShopType = ShopType.SingleQQBuy;
                        }
                        else
                        {
                            CurrentShopType = ShopType.SingleTaoBao;
                        }
                        focusNode = topNode;
                    }
                }
            }

            //处理 自定义/开平 节点
            if (customizePShop.Count > 0)
            {
                // The customize group is a top-level sibling of the all-shops root and is created
                // only when such shops exist.
                TreeListNode node = tvShopList.AppendNode(new object[] { "自定义店铺" }, null);
                node.Tag = "AllCustomize";
                node.StateImageIndex = 0;
                node.HasChildren = true;
                TreeListNode child = null;
                for (int i = 0; i < customizePShop.Count; i++)
                {
                    child = tvShopList.AppendNode(new object[] { customizePShop[i].ToString() }, node);
                    child.Tag = customizePShop[i];
                    // Icon 8 marks PaiPai, icon 7 marks TaoBao or IsTBFX, and icon 3 marks any
                    // other customize shop.
                    if (customizePShop[i].IsPaiPai)
                    {
                        child.StateImageIndex = 8;
                    }
                    else if (customizePShop[i].IsTaoBao || customizePShop[i].IsTBFX)
                    {
                        child.StateImageIndex = 7;
                    }
                    else
                    {
                        child.StateImageIndex = 3;
                    }

                    if (UserService.CurrentShop != null && UserService.CurrentShop.ShopType.Equals(customizePShop[i].ShopType) && UserService.CurrentShop.ShopIdent.Equals(customizePShop[i].ShopIdent))
                    {
                        CurrentShopType = ShopType.SingleCustomize;
                        focusNode = child;
                    }
                }
            }

            tvShopList.EndUnboundLoad();
            tvShopList.ExpandAll();
            if (focusNode != null)
            {
                tvShopList.FocusedNode = focusNode;
            }

            // Trades are reloaded only on Initialize or Delete, using the filter chosen in
            // barCmbTradeStatus. Other actions just rebuild the tree.
            if (status == ActionType.Initialize || status == ActionType.Delete)
            {
                if (tvShopList.Nodes.Count > 0)
                {
                    LoadTradeList((barCmbTradeStatus.EditValue as CodeNameListItem).Code);
                }
            }
        }

        /// <summary>
        /// 模拟控制初始化UCTradeList
        /// </summary>
        /// <param name="status">
        ///		TradeStatus 类型如下:
        ///		WAIT_BUYER_PAY 等待买家付款
        ///		WAIT_SELLER_SEND 等待卖家发货
        ///		SELLER_CONSIGNED_PART 卖家部分发货
        ///		WAIT_BUYER_CONFIRM_GOODS 等待买家确认收货
        ///		TRADE_BUYER_SIGNED 买家已签收
        ///		TRADE_REFUNDING 退款中的订单
        /// </param>
        private void LoadTradeList(string status)
        {
            // Forwards to the two-argument overload with null as the second argument.
            LoadTradeList(status, null);
        }
    }
}
