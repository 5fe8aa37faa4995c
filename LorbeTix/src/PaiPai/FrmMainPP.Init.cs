/*
 * Part of the main trade form: the constructor starts its timers, InitTreeList builds the shop
 * tree, and LoadTradeInfo turns the selected status and shop scope into a WHERE string, runs the
 * query and fills the grid. Loaded trades are then grouped for merged postage and colour-marked
 * before display. InitTreeList sets CurrentShopType, and LoadTradeInfo reads it to pick the query
 * scope, so the tree must be built before trades are loaded. The two flicker flags are shared by
 * the start and stop methods, and the timer stops only when both are clear. Other methods show a
 * one-time startup prompt and mail exported data from background threads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using LorbeTix.Biz;
using System.IO;
using Garroren.BLL;
using Garroren.Model;
using Garroren.Utility;
using LorbeTix.Data;
using LorbeTix.Controls.PaiPai;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraPrinting;
using LorbeTix.Helper;
using DevExpress.XtraGrid;
using System.Drawing.Printing;
using System.Diagnostics.Eventing.Reader;
using System.Windows;
using DevExpress.Skins;
using DevExpress.LookAndFeel;

namespace LorbeTix.PaiPai
{
    public partial class FrmMainPP : BaseForm
    {
        private string extBak = "tet";

        /// <summary>
        /// Sets the closed-trade flag, makes sure the shared flicker timer runs, and shows a
        /// ten-second hint near the form's lower-left corner.
        /// </summary>
        public void StartDropFlicker()
        {
                _isCloseFlicker = true;
                if (!_timerFlicker.Enabled)
                {
                    _timerFlicker.Enabled = true;
                }

                // The hint is built and shown inside a delegate so that Invoke can run it on the
                // UI thread. If the caller is already on the UI thread, Invoke runs it directly.
                ThreadStart td = delegate
                            {
                                ToolTipControllerShowEventArgs args = toolTipController1.CreateShowArgs();

                                args.Rounded = true;
                                args.ShowBeak = true;
                                args.ToolTip = "检测到交易关闭的订单，交易关闭的订单自动从系统中删除。";
                                args.Title = "交易关闭";
                                args.ToolTipLocation = ToolTipLocation.RightTop;
                                args.IconType = ToolTipIconType.Information;

                                toolTipController1.ShowShadow = true;
                                toolTipController1.AutoPopDelay = 10000;
                                toolTipController1.ShowHint(args, new System.Drawing.Point(Left+100, Top+Height-24));
                            };
                // Control.Invoke blocks until the hint has been shown, so the caller waits for the
                // UI thread.
                this.Invoke(td);
        
        }

        /// <summary>
        /// Clears only the closed-trade flag and restores the drop button's resting image.
        /// </summary>
        public void StopDropFlicker()
        {
            _isCloseFlicker = false;
            // The timer is shared with the refunding flicker, so it is disabled only when neither
            // flag is still set.
            if (!_isCloseFlicker && !_isRefundingFlicker)
            {
                _timerFlicker.Enabled = false;
            }

            barbtnDrop.ImageIndex = 2;
        }

        /// <summary>
        /// Same pattern as StartDropFlicker, but for the refunding flag and hint.
        /// </summary>
        public void StartRefundingFlicker()
        {
                _isRefundingFlicker = true;
                if (!_timerFlicker.Enabled)
                {
                    _timerFlicker.Enabled = true;
                }

                ThreadStart td = delegate
                            {
                                ToolTipControllerShowEventArgs args = toolTipController1.CreateShowArgs();

                                args.Rounded = true;
                                args.ShowBeak = true;
                                args.ToolTip = "检测到退款中的订单，退款的订单背景将显示为青绿色。";
                                args.Title = "交易退款";
                                args.ToolTipLocation = ToolTipLocation.RightTop;
                                args.IconType = ToolTipIconType.Information;

                                toolTipController1.ShowShadow = true;
                                toolTipController1.AutoPopDelay = 10000;
                                // Anchored 20 px in from the form's left edge and 24 px above its
                                // bottom. The closed-trade hint uses 100 px instead.
                                toolTipController1.ShowHint(args, new System.Drawing.Point(Left+20, Top+Height-24));
                            };
                this.Invoke(td);
         
        }

        /// <summary>
        /// Counterpart of StopDropFlicker: the timer keeps running while the closed-trade flag is
        /// still set.
        /// </summary>
        public void StopRefundingFlicker()
        {
            _isRefundingFlicker = false;
            if (!_isCloseFlicker && !_isRefundingFlicker)
            {
                _timerFlicker.Enabled = false;
            }

            barbtnRefunding.ImageIndex = 0;
        }

        /// <summary>
        /// One business-layer object per table group, created with the form and used by its methods
        /// for the rest of its life.
        /// </summary>
        private Garroren.BLL.Order orderBll = new Garroren.BLL.Order();
        private Garroren.BLL.Trade tradeBll = new Garroren.BLL.Trade();
        private Garroren.BLL.Rules rulesBll = new Garroren.BLL.Rules();
        private Garroren.BLL.SMSPassport smspassportBll = new Garroren.BLL.SMSPassport();
        private Garroren.BLL.UserKDForms bllUserKDForm = new Garroren.BLL.UserKDForms();
        private Garroren.BLL.AppConfig appConfigBll = new Garroren.BLL.AppConfig();
        private Garroren.BLL.Shop shopBll = new Garroren.BLL.Shop();

        /// <summary>
        /// Both are System.Timers timers, so their Elapsed handlers run on thread-pool threads, not
        /// on the UI thread.
        /// </summary>
        System.Timers.Timer _timerStat = new System.Timers.Timer();
        System.Timers.Timer _timerFlicker = new System.Timers.Timer();

        /// <summary>
        /// Both start at the moment the form is constructed.
        /// </summary>
        private DateTime _lastGarrorenLogTime = DateTime.Now;
        private DateTime _lastRequestTime = DateTime.Now;

        private bool flag = true;
        private List<NewTradeInfo> newTradeList = new List<NewTradeInfo>();

        //退出确认标志
        private bool _exit_confirm = true;

        /// <summary>
        /// Set only at the very end of the constructor, so it is null until the first FrmMainPP has
        /// been fully built.
        /// </summary>
        public static FrmMainPP Instance { get { return _instance; } }

        private int _op_tip_index = -1;

        /// <summary>
        /// The order matters: InitializeComponent must create the controls before the skin, caption
        /// and grid events are touched, and _instance is published last.
        /// </summary>
        public FrmMainPP()
        {
            InitializeComponent();

            this.defaultLookAndFeel1.LookAndFeel.SkinName = UIHelper.GetAppUISkinName();
            RefreshCaption();

            // The data-list control raises delete, edit and waybill-number events, and this form
            // handles them.
            this.ucPaiPaiDataList1.deleteHandler += new DeleteTradeEventHandler(this.miDelete_ItemClick);
            this.ucPaiPaiDataList1.deleteCheckedHandler += new DeleteTradeCheckedEventHandler(this.miDeleteChecked_ItemClick);
            this.ucPaiPaiDataList1.editHandler += new EditTradeEventHandler(this.miEdit_ItemClick);
            this.ucPaiPaiDataList1.dlyBillNoRemaindHandler += new DlyBillNoRemaindEventHandler(UpdateThinkNo);

            // 600000 ms is a ten-minute statistics interval; the timer starts right away.
            _timerStat.Interval = 600000;      //设置统计时长
            _timerStat.Elapsed += new System.Timers.ElapsedEventHandler(_timerStat_Elapsed);
            _timerStat.Start();

            // WinForms timers tick on the UI thread; both of these fire every 8 seconds.
            this.tiptimer.Interval = 8 * 1000;
            this.tiptimer.Tick += new EventHandler(this.tmrOpTip_Tick);
            this.tiptimer.Enabled = true;

            // timerTodayFocus_Tick disposes this timer on every path, so it acts once, about 8 s
            // after start-up.
            timerTodayFocus = new System.Windows.Forms.Timer();
            timerTodayFocus.Interval = 8 * 1000;
            timerTodayFocus.Tick += new EventHandler(timerTodayFocus_Tick);
            timerTodayFocus.Start();

            // Started unconditionally at 550 ms with AutoReset. The Stop*Flicker methods disable
            // it once both flags are clear.
            _timerFlicker.Interval = 550;
            _timerFlicker.AutoReset = true;
            _timerFlicker.Elapsed += new System.Timers.ElapsedEventHandler(_timerFlicker_Elapsed);
            _timerFlicker.Start();

            _instance = this;
        }

        /// <summary>
        /// Field initializers run before the constructor body whatever their place in the file, so
        /// this timer already exists when the constructor sets it up.
        /// </summary>
        private System.Windows.Forms.Timer tiptimer = new System.Windows.Forms.Timer();

        /// <summary>
        /// 装载按钮皮肤
        /// </summary>
        private void LoadbtnSkin()
        {
            //加载皮肤列表
            SkinManager.EnableFormSkins();
            // The saved skin is applied first, so the matching menu item can be pre-checked below.
            string skinName = UIHelper.GetAppUISkinName();
            this.defaultLookAndFeel1.LookAndFeel.SkinName = skinName;

            //按皮肤名称排序
            var skinNames = new List<string>();
            foreach (SkinContainer cnt in SkinManager.Default.Skins)
            {
                skinNames.Add(cnt.SkinName);
            }
            skinNames.Sort();

            {
                // Maps each skin name to its display label, which appears in the skin sub-menu.
                // Dictionary.Add throws on a duplicate key, so every name must appear only once.
                var skinCollection = new Dictionary<string, string>();
                skinCollection.Add("Black", "黑色");
                skinCollection.Add("Blue", "蓝色");
                skinCollection.Add("Caramel", "焦糖");
                skinCollection.Add("Coffee", "咖啡");
                skinCollection.Add("Dark Side", "暗夜");
                skinCollection.Add("Darkroom", "暗室");
                skinCollection.Add("Foggy", "朦胧");
                skinCollection.Add("Glass Oceans", "玻璃海");
                skinCollection.Add("High Contrast", "高亮");
                skinCollection.Add("iMaginary", "虚幻");
                skinCollection.Add("Liquid Sky", "天空");
                skinCollection.Add("London Liquid Sky", "伦敦天空");
                skinCollection.Add("McSkin", "摩纳哥");
                skinCollection.Add("Pumpkin", "南瓜");
                skinCollection.Add("Sharp", "锐利");
                skinCollection.Add("Sharp Plus", "利箭");
                skinCollection.Add("Springtime", "春天");
                skinCollection.Add("Stardust", "星团");
                skinCollection.Add("Summer 2008", "夏季");
                skinCollection.Add("The Asphalt World", "沥青");
                skinCollection.Add("Valentine", "情人节");
                skinCollection.Add("Xmas 2008 Blue", "圣诞节");
                skinCollection.Add("Office 2007 Black", "Office 2007黑");
                skinCollection.Add("Office 2007 Blue", "Office 2007蓝");
                skinCollection.Add("Office 2007 Green", "Office 2007绿");
                skinCollection.Add("Office 2007 Pink", "Office 2007粉");
                skinCollection.Add("Office 2007 Silver", "Office 2007银");
                foreach (string key in skinCollection.Keys)
                {
                    // Each item shares group 1 and calls OnSwitchSkin when clicked.
                    CheckBarItem item = new CheckBarItem(this.bar2.Manager,
                        skinCollection[key],
                        new ItemClickEventHandler(this.OnSwitchSkin),
                        ActiveLookAndFeelStyle.Skin);
                    // The skin name is kept in Tag so the click handler knows which skin to apply.
                    item.Tag = key;
                    item.GroupIndex = 1;

                    // Only the item whose name equals the saved skin starts checked.
                    if (key == skinName)
                        item.Checked = true;
                    this.barskinSubItem.ItemLinks.Add(item);
                }
            }
        }

        //用于显示广告面板
        internal void ShowAD(bool isShow)
        {
            // Sizes the panel to 280×80 and places it 10 px in from the right edge of the primary
            // screen's working area, 32 px below the ribbon's top. Each call with true adds
            // another AdControl to the panel.
            if (isShow)
            {
                pnlAd.Width = 280;
                pnlAd.Height = 80;
                AdControl ad = new AdControl();
                pnlAd.BackColor = System.Drawing.Color.Transparent;
                pnlAd.Location = new System.Drawing.Point(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - pnlAd.Width - 10, ribbonControl1.Location.Y + 32);
                pnlAd.Controls.Add(ad);
            }
            else
            {
                // Hiding the ad also makes the CSV import ribbon page visible.
                rPageImportCsv.Visible = true;
                pnlAd.Visible = false;
            }
        }
        /// <summary>
        /// Reads, for each logged-in shop, a space-separated buyer list stored under ShopIdent plus
        /// GeneralHandler.BackShopKey. Each name is then registered through
        /// GeneralHandler.SetBlackBuyer.
        /// </summary>
        public static void InitBalckBuyerList()
        {
            LoginInfoCollection loginUsers = UserService.LoginUsers;

            foreach (LoginInfo li in loginUsers)
            {
                string buyers = UIHelper.GetConfig(li.ShopIdent + GeneralHandler.BackShopKey, li);

                if (!string.IsNullOrEmpty(buyers))
                {
                    // RemoveEmptyEntries drops the gaps left by repeated spaces: "a  b" yields two
                    // buyers, "a" and "b". An empty or missing value registers nothing.
                    string[] arrBuyer = buyers.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string buyer in arrBuyer)
                    {
                        GeneralHandler.SetBlackBuyer(li, buyer);
                    }
                }
            }
        }
        /// <summary>
        /// Written by InitTreeList when it finds the current shop, and read by LoadTradeInfo to
        /// choose the query scope. If no node matches, the previous value stays.
        /// </summary>
        private ShopType CurrentShopType
        {
            get;
            set;
        }
        /// <summary>
        /// Fills the status combo with code and label pairs. LoadTradeInfo receives these codes and
        /// branches on them.
        /// </summary>
        private void InitData()
        {
            EscExit = false;
            _changeStatus = true;
            var item1 = new LorbeTix.Helper.CodeNameListItem("ALL_PAID", "买家都已付款");
            barEditorTradeStatus.Items.Add(item1);
            barEditorTradeStatus.Items.Add(new LorbeTix.Helper.CodeNameListItem("PAY_COD", "买家已确认(货到付款)"));
            barEditorTradeStatus.Items.Add(new LorbeTix.Helper.CodeNameListItem("NOT_PAID", "没付款"));
            barEditorTradeStatus.Items.Add(new LorbeTix.Helper.CodeNameListItem("PAID", "买家已付款"));
            barEditorTradeStatus.Items.Add(new LorbeTix.Helper.CodeNameListItem("NOT_SEND", "待付款和待发货"));
            barEditorTradeStatus.Items.Add(new LorbeTix.Helper.CodeNameListItem("SEND", "已发货"));
            barEditorTradeStatus.Items.Add(new LorbeTix.Helper.CodeNameListItem("SUCCESS", "交易成功"));
            barEditorTradeStatus.Items.Add(new LorbeTix.Helper.CodeNameListItem("REFUNDING", "退款中的订单"));
            barEditorTradeStatus.Items.Add(new LorbeTix.Helper.CodeNameListItem("COD", "货到付款"));
            // ALL_PAID is the default selection, so the first load after InitTreeList uses it.
            barCmbTradeStatus.EditValue = item1;
        }
        //初始化店铺TreeList
        public void InitTreeList(ActionType status)
        {
            // Rebuilds the whole tree inside BeginUnboundLoad/EndUnboundLoad, so the control
            // redraws once instead of after every append.
            this.tvShopList.ClearNodes();
            this.tvShopList.BeginUnboundLoad();
            // Group nodes carry string tags ("All", "AllTaoBao", "AllPaiPai", "AllCustomize"),
            // while shop nodes carry their LoginInfo in Tag.
            TreeListNode shopRootNode = this.tvShopList.AppendNode(new object[] { "所有店铺" }, null);
            shopRootNode.Tag = "All";
            shopRootNode.StateImageIndex = 0;
            shopRootNode.HasChildren = true;

            TreeListNode tbShopListNode = this.tvShopList.AppendNode(new object[] { "淘宝店铺" }, shopRootNode);
            tbShopListNode.Tag = "AllTaoBao";
            tbShopListNode.StateImageIndex = 6;
            TreeListNode ppShopListNode = this.tvShopList.AppendNode(new object[] { "拍拍店铺" }, shopRootNode);
            ppShopListNode.Tag = "AllPaiPai";
            ppShopListNode.StateImageIndex = 5;

            TreeListNode currentNode = null;

            var paiList = new List<LoginInfo>();
            var customizeList = new List<LoginInfo>();

            // Logins are split first, so the customized-shop root is created only when at least
            // one customized login exists.
            foreach (LoginInfo li in LorbeTix.Biz.UserService.LoginUsers)
            {
                if (li.IsCustomize)
                {
                    customizeList.Add(li);
                }
                else
                {
                    paiList.Add(li);
                }
            }

            if (paiList.Count > 0)
            {
                //添加淘宝和拍拍店铺到店铺TreeList中
                TreeListNode shopNode = null;

                for (int i = 0; i < paiList.Count; i++)
                {
                        if (paiList[i].IsPaiPai)
                        {
                            shopNode = this.tvShopList.AppendNode(new object[] { paiList[i].ToString() }, ppShopListNode);
                            shopNode.StateImageIndex = 8;
                        }
                        else
                        {
                            shopNode = this.tvShopList.AppendNode(new object[] { paiList[i].ToString() }, tbShopListNode);
                            shopNode.StateImageIndex = 7;
                        }

                        shopNode.Tag = paiList[i];

                        // A shop node counts as current when both ShopType and ShopIdent match
                        // UserService.CurrentShop. Its kind then sets CurrentShopType, and the
                        // node is focused after loading.
                        if (LorbeTix.Biz.UserService.CurrentShop!=null&&  LorbeTix.Biz.UserService.CurrentShop.ShopType.Equals(paiList[i].ShopType) &&
                            LorbeTix.Biz.UserService.CurrentShop.ShopIdent.Equals(paiList[i].ShopIdent))
                        {
                            if (paiList[i].IsPaiPai)
                            {
                                this.CurrentShopType = ShopType.SinglePaiPai;
                            }
                            else
                            {
                                this.CurrentShopType = ShopType.SingleTaoBao;
                            }
                            currentNode = shopNode;
                        }
                }
            }
                    

            // Customized logins all go under one root; IsPaiPai and IsTaoBao only choose their
            // icon.
            if (customizeList.Count > 0)
            {
                //添加自定义店铺到店铺TreeList中
                var customRootNode = this.tvShopList.AppendNode(new object[] { "自定义店铺" }, null);
                customRootNode.Tag = "AllCustomize";
                customRootNode.StateImageIndex = 0;
                customRootNode.HasChildren = true;

                TreeListNode shopNode = null;

                for (int i = 0; i < customizeList.Count; i++)
                {
                    if (customizeList[i].IsPaiPai)
                    {
                        shopNode = this.tvShopList.AppendNode(new object[] { customizeList[i].ToString() }, customRootNode);
                        shopNode.StateImageIndex = 8;
                    }
                    else if (customizeList[i].IsTaoBao)
                    {
                        shopNode = this.tvShopList.AppendNode(new object[] { customizeList[i].ToString() }, customRootNode);
                        shopNode.StateImageIndex = 7;
                    }
                    else//自定义
                    {
                        shopNode = this.tvShopList.AppendNode(new object[] { customizeList[i].ToString() }, customRootNode);
                        shopNode.StateImageIndex = 3;
                    }

                    shopNode.Tag = customizeList[i];

                    // A match here always sets SingleCustomize, whatever the platform of the
                    // customized shop.
                    if (LorbeTix.Biz.UserService.CurrentShop != null && LorbeTix.Biz.UserService.CurrentShop.ShopType.Equals(customizeList[i].ShopType) &&
                        LorbeTix.Biz.UserService.CurrentShop.ShopIdent.Equals(customizeList[i].ShopIdent))
                    {
                        this.CurrentShopType = ShopType.SingleCustomize;
                        currentNode = shopNode;
                    }
                }
            }

            this.tvShopList.EndUnboundLoad();

            this.tvShopList.ExpandAll();

            // Focus is set after EndUnboundLoad and ExpandAll, once the nodes are in place.
            if (currentNode != null)
                this.tvShopList.FocusedNode = currentNode;

            // Trades are reloaded only on Initialize or Delete, using the code selected in the
            // status combo.
            if (status == ActionType.Initialize || status == ActionType.Delete)
            {
                if (tvShopList.Nodes.Count > 0)
                {
                  
                    LoadTradeInfo((this.barCmbTradeStatus.EditValue as LorbeTix.Helper.CodeNameListItem).Code);                    
                }
            }
        }
        /// <summary>
        /// 加载交易信息
        /// </summary>
        private void LoadTradeInfo(string status)
        {
            // Shortcut for a load without an extra filter.
            LoadTradeInfo(status, null);
        }
        /// <summary>
        /// Builds the status fragment `sql` first and the shop-scope clause next, then queries and
        /// post-processes the list. Customized shops and the "ALLSearch" status get no status
        /// fragment, and for ALLSearch the caller's strFilter is used as the condition.
        /// </summary>
        private void LoadTradeInfo(string status, string strFilter)
        {
            string shopType = string.Empty;
            string shopIdent = string.Empty;

            if (UserService.CurrentShop != null)
            {
                shopType = UserService.CurrentShop.ShopType;
                shopIdent = UserService.CurrentShop.ShopIdent;
            }

            var sql = string.Empty;

            // Cash-on-delivery statuses match on [TYPE]. Every other branch ends by excluding
            // 'cod' trades.
            if (!status.Equals("ALLSearch") && !this.CurrentShopType.Equals(ShopType.SingleCustomize) && !this.CurrentShopType.Equals(ShopType.MultiCustomize))
            {
                if (status.Equals("COD"))
                {
                    sql = "[TYPE] = 'cod'";
                }
                else if (status.Equals("PAY_COD"))
                {
                    sql = " [TYPE] = 'cod' AND [State] = 'WAIT_SELLER_SEND_GOODS'";
                }
                else
                {
                    // ALL_PAID, NOT_SEND and ALL all start from the NOT_SEND group of platform
                    // states.
                    if (status.Equals("ALL_PAID") || status.Equals("NOT_SEND") || status.Equals("ALL"))
                    {
                        sql = GetApiStatusSql("NOT_SEND", "OR", "=");
                    }
                    else if (status.Equals("SEND"))
                    {
                        var sqlSend = GetApiStatusSql("SEND", "OR", "=");
                        if (sqlSend.Length > 0)
                            sqlSend += " OR ";

                        // Shipped also covers trades marked shipped locally (ShipStatus 1) whose
                        // platform state is none of the SUCCESS states. The length check skips the
                        // " OR " when the SEND fragment is empty.
                        sqlSend += string.Format("([ShipStatus] = 1 AND {0})", GetApiStatusSql("SUCCESS", "AND", "<>"));
                        sql = sqlSend;
                    }
                    else if (status.Equals("REFUNDING"))
                    {
                        sql = "[RefundStatus] = " + (int)LorbeTix.Data.RefundStatus.REFUNDING;
                    }
                    else
                    {
                        sql = GetApiStatusSql(status, "OR", "=");
                    }

                    // For "REFUNDING" this gives "([RefundStatus] = n) AND [TYPE] <> 'cod'", where
                    // n is the enum value.
                    sql = string.Format("({0}) AND [TYPE] <> 'cod'", sql);

                    // Statuses that mean "not yet sent" also leave out trades already marked
                    // shipped locally.
                    if (status.Equals("ALL_PAID") || status.Equals("PAY_COD") || status.Equals("NOT_PAID") || status.Equals("PAID") || status.Equals("NOT_SEND"))
                        sql += " AND [ShipStatus] <> 1";
                }
            }

            // The whole fragment is parenthesised so its ORs stay grouped when it is joined with
            // AND below.
            if (sql.Length > 0)
                sql = string.Format("({0})", sql);

            var wf = new DevExpress.Utils.WaitDialogForm("正在加载数据...", "请稍候");
            List<TradeInfo> list = null;
            string strWhere = string.Empty;

            // Single-shop scope. If a current shop exists, its type and ident are quoted through
            // EscapeSqlValue.
            if (this.CurrentShopType.Equals(ShopType.SinglePaiPai) || this.CurrentShopType.Equals(ShopType.SingleTaoBao) || this.CurrentShopType.Equals(ShopType.SingleCustomize))
            {
                if (!string.IsNullOrEmpty(shopType))
                {
                    strWhere = string.IsNullOrEmpty(sql)?
                        string.Format("[ShopType] = '{0}' and [ShopIdent] = '{1}' ", EscapeSqlValue(shopType), EscapeSqlValue(shopIdent)):
                        string.Format("[ShopType] = '{0}' and [ShopIdent] = '{1}' and {2} ", EscapeSqlValue(shopType), EscapeSqlValue(shopIdent), sql);

                    if (status.Equals("ALLSearch") && !string.IsNullOrEmpty(strFilter))
                        strWhere = string.Format("{0} And {1}", strWhere, strFilter);

                    list = this.tradeBll.GetModelList(strWhere);
                }
                else
                {
                    // With no current shop, the "1 = 1" prefix lets the fragment join with "and".
                    // With no fragment, the condition is null.
                    strWhere = string.IsNullOrEmpty(sql) ? null : string.Format("1 = 1 and {0}", sql);
                    if (status.Equals("ALLSearch") && !string.IsNullOrEmpty(strFilter))
                        strWhere = string.Format("{0} And {1}", strWhere, strFilter);

                    list = this.tradeBll.GetModelList(strWhere);
                }
            }
            else//所有店铺处理
            {
                // Multi-shop scope. "1 = 1" stands in for an empty filter so the " And ..."
                // clauses below always follow a valid condition.
                if (string.IsNullOrEmpty(strFilter))
                    strFilter = "1 = 1";

                if (this.CurrentShopType.Equals(ShopType.All))
                {
                    strWhere = strFilter;
                }
                else if (this.CurrentShopType.Equals(ShopType.MultiTaoBao))
                {
                    strWhere = string.Format("{0} And [ShopType] = '{1}'", strFilter, "TaoBao");
                }
                else if (this.CurrentShopType.Equals(ShopType.MultiPaiPai))
                {
                    strWhere = string.Format("{0} And [ShopType] = '{1}'", strFilter, "PaiPai");
                }
                else if (this.CurrentShopType.Equals(ShopType.MultiCustomize))
                {
                    // Customized trades are those with an empty ShopIdent and a CSV-import source.
                    strWhere = string.Format("{0} And [ShopIdent] = '' AND [Source] = {1}", strFilter, (int)TradeSource.ImportByCSV);
                }
                // For ALLSearch the status fragment is already empty, so only the filter and the
                // scope apply.
                if (!status.Equals("ALLSearch"))
                {
                    strWhere = string.IsNullOrEmpty(sql) ? strWhere : string.Format("{0} and {1}", strWhere, sql);
                }

                list = this.tradeBll.GetModelList(strWhere);
            }

            // For ALL_PAID and ALL, the list also passes through GetAllPayTrade, except in the
            // all-shops scope.
            if (!this.CurrentShopType.Equals(ShopType.All) && !status.Equals("ALLSearch"))
            {
                if (status.Equals("ALL_PAID") || status.Equals("ALL"))
                {
                    list = GetAllPayTrade(list);
                }
            }

            // Template matching and merged postage run only on a non-empty list.
            if (list != null && list.Count > 0)
            {
                list = AutoMatchDlyTemplate(list);
                CalcTotalPostFee(list);
            }
            wf.Close();
            wf.Dispose();

            // Runs last and first resets each trade to Black, so the marks it sets replace any set
            // earlier in this method.
            if (list != null)
                CalcColorMarks(list);

            this.ucPaiPaiDataList1.InitUI();
            // The grid is reset, given the waybill setting and then the list. _changeStatus is
            // cleared after the first completed load.
            this.ucPaiPaiDataList1.ThinkNo = this.barCmbThinkNo.EditValue.ToString();
            this.ucPaiPaiDataList1.TradeList = list;

            if (_changeStatus)
                _changeStatus = false;
        }

        /// <summary>
        /// Doubles single quotes so a value fits inside a quoted SQL literal: O'Neil becomes
        /// O''Neil. Null stays null.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 计算订单的背景色
        /// </summary>
        /// <param name="tradeList">订单列表</param>
        private List<TradeInfo> CalcColorMarks(List<TradeInfo> tradeList)
        {
            // Keeps the first trade seen for each buyer. Later trades from that buyer are compared
            // with it alone.
            var dic = new Dictionary<string, TradeInfo>();
            TradeInfo ti;
            var mergeBuyer = new List<string>();

            foreach (var t in tradeList)
            {
                t.ColorMark = ColorMarkCode.Black;

                // Brown marks an incomplete address: any empty region, street or name field, or
                // both phone and mobile empty.
                if (string.IsNullOrEmpty(t.ReceiverState) || string.IsNullOrEmpty(t.ReceiverCity) || string.IsNullOrEmpty(t.ReceiverDistrict)
                    || string.IsNullOrEmpty(t.ReceiverAddress) || string.IsNullOrEmpty(t.ReceiverName) || (string.IsNullOrEmpty(t.ReceiverPhone) && (string.IsNullOrEmpty(t.ReceiverMobile))))
                {
                    t.ColorMark = ColorMarkCode.Brown;
                }

                if (!string.IsNullOrEmpty(t.BuyerIdent))
                {
                    // Trades with an empty BuyerIdent are never compared.
                    if (dic.ContainsKey(t.BuyerIdent))
                    {
                        ti = dic[t.BuyerIdent];

                        // State and city differ only when both sides are non-empty. District,
                        // address and name are compared ordinally, ignoring case, where two nulls
                        // count as equal. Any difference puts the buyer in mergeBuyer once.
                        if (!string.IsNullOrEmpty(t.ReceiverState) && !string.IsNullOrEmpty(ti.ReceiverState) && t.ReceiverState != ti.ReceiverState || 
                            !string.IsNullOrEmpty(t.ReceiverCity) && !string.IsNullOrEmpty(ti.ReceiverCity) && t.ReceiverCity != ti.ReceiverCity ||
                            string.Compare(t.ReceiverDistrict, ti.ReceiverDistrict, StringComparison.OrdinalIgnoreCase) != 0 ||
                            string.Compare(t.ReceiverAddress, ti.ReceiverAddress, StringComparison.OrdinalIgnoreCase) != 0 ||
                            string.Compare(t.ReceiverName, ti.ReceiverName, StringComparison.OrdinalIgnoreCase) != 0)
                        {
                            if (!mergeBuyer.Contains(t.BuyerIdent))
                            {
                                mergeBuyer.Add(t.BuyerIdent);
                            }
                        }
                    }
                    else
                    {
                        dic.Add(t.BuyerIdent, t);
                    }
                }

                // A delivery error overrides the Black or Brown set above.
                if (t.ShipStatus == (int)DeliveryMarks.DeliveryError)
                {
                    t.ColorMark = ColorMarkCode.DarkYellow;
                }
            }

            // Every trade of a buyer with differing addresses turns Purple, Brown ones included,
            // unless it is DarkYellow. Example: buyer B with trades to "Road 1" and "Road 2" gets
            // both trades Purple.
            foreach (var buyer in mergeBuyer)
            {
                var list = tradeList.FindAll(o => o.BuyerIdent == buyer);

                foreach (var trade in list)
                {
                    if (trade.ColorMark != ColorMarkCode.DarkYellow)
                    {
                        trade.ColorMark = ColorMarkCode.Purple;
                    }
                }
            }
            
            return tradeList;
        }

        /// <summary>
        /// 计算合单总运费
        /// </summary>
        /// <param name="tradeList"></param>
        private void CalcTotalPostFee(List<TradeInfo> tradeList)
        {
            // Groups trades by TBOrderService.MakeMergeOrderKey, so trades sharing a key count as
            // one merged order.
            var dic = new Dictionary<string, List<TradeInfo>>();
            List<TradeInfo> list;
            string key;

            foreach (var t in tradeList)
            {
                
                key = TBOrderService.MakeMergeOrderKey(t);

                if (dic.ContainsKey(key))
                {
                    list = dic[key];
                }
                else
                {
                    list = new List<TradeInfo>();
                    dic.Add(key, list);
                }

                list.Add(t);
            }

            double totalPostFee;

            // Each group's PostFee values are summed and the total is written back to each member.
            // Fees of 5 and 0 under one key give both trades TotalPostFee 5.
            foreach (var value in dic.Values)
            {
                totalPostFee = 0;

                foreach (var t in value)
                {
                    totalPostFee += t.PostFee;
                }

                foreach (var t in value)
                {
                    t.TotalPostFee = totalPostFee;

                    // Only an exact zero total marks the whole group Brown.
                    if(totalPostFee == 0)
                        t.ColorMark = ColorMarkCode.Brown;
                }
            }
        }
        /// <summary>
        /// Runs on the UI thread and chooses one startup prompt: picture help when there are no
        /// trades, the order-service dialog when SMS is unregistered and the check date is
        /// unreadable or at least 3 days old, and today's focus otherwise. Every path disposes the
        /// timer, so it acts once.
        /// </summary>
        private void timerTodayFocus_Tick(object sender, EventArgs e)
        {
            bool hasDisplayMsg = false; 
            // 如果这是第一次使用，没有订单数据
            if (tradeBll.GetTradeCount() == 0) 
            {
                this.DisposeTodayFocusTimer();
                hasDisplayMsg = true;
                ShowPicHelp();
            }
            else if (!this.smspassportBll.CheckSMSRegistered())
            {
                DateTime taobaoTime = TBApi.TaoBaoTime;
                // The first check time is stored in the FX config file using TaoBao server time.
                // That tick stores the time and then falls through to today's focus.
                string strCheckTime = IniAccess.GetString(SysConfig.FXConfigFile, "default", "Check_SMS", "");
                bool hasCheckTime = string.IsNullOrEmpty(strCheckTime) ? false : true;
                if (!hasCheckTime)
                {
                    IniAccess.WriteString(SysConfig.FXConfigFile, "default", "Check_SMS", taobaoTime.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                else
                {
                    DateTime dtCheckTime = taobaoTime;
                    bool canParse = DateTime.TryParse(strCheckTime, out dtCheckTime);
                    // If parsing fails, the prompt is shown at once. Otherwise a check dated the
                    // 1st triggers the prompt from the 4th.
                    if (!canParse || taobaoTime.Subtract(dtCheckTime).TotalDays >= 3)
                    {
                        this.DisposeTodayFocusTimer();
                        hasDisplayMsg = true;
                        btnOrderService_Click(null, EventArgs.Empty);
                    }
                }
            }

            // Reached when no prompt was shown above.
            if (!hasDisplayMsg)
            {
                this.DisposeTodayFocusTimer();
                this.ShowTodayFocus();
            }
        }
        /// <summary>
        /// The null check makes repeated calls harmless.
        /// </summary>
        private void DisposeTodayFocusTimer()
        {
            if (timerTodayFocus != null)
            {
                timerTodayFocus.Stop();
                timerTodayFocus.Dispose();
                timerTodayFocus = null;
            }
        }

        #region 页面跳转事件

        private void btnHisTrade_Click(object sender, EventArgs e)
        {
            // Opens the trade history as a modal dialog centred on the screen.
            new FrmTradeHistory() { StartPosition = FormStartPosition.CenterScreen }.ShowDialog();
        }

        #endregion

        #region 获取临时文件夹
        /// <summary>
        /// Returns the absolute path from the TEMP environment variable. If TEMP is unset, the
        /// DirectoryInfo constructor throws, and both callers catch that inside their try blocks.
        /// </summary>
        private string GetTempPath()
        {
            string systemTemp = Environment.GetEnvironmentVariable("TEMP");
            DirectoryInfo d = new DirectoryInfo(systemTemp);
            var dirPath = d.FullName;
            return dirPath;
        }
        #endregion

        #region 定时发送邮件 初始化模板文件

        /// <summary>
        /// Starts up to two background threads, one mailing zipped templates and one mailing the
        /// rules export. Each swallows its own exceptions, so a failed send is retried on a later
        /// call.
        /// </summary>
        private void SendMailToGarroren()
        {
            // Returning here also skips the rules export, even when IsRuleExcelSended is still
            // false.
            if (IsTemplateSended)
                return;

            try
            {
                ThreadStart ts = () =>
                 {
                     try
                     {
                     var templateList = GetTemplateList();
                     if (templateList.Count > 0)
                     {
                         var filePath = GetTempPath();
                         // A GUID in the name keeps each zip unique in the temp folder.
                         filePath += "\\Template" + Guid.NewGuid() + ".zip";
                         ZipFiles(templateList, filePath);
                         SendMailTemplate(filePath);
                         UpdateTemplateLog(templateList);
                         // Set only after zipping, sending and logging all succeed. An exception
                         // skips it.
                         IsTemplateSended = true;
                     }
                     }
                     catch { }
                 };
                // Background threads do not keep the process alive on exit, so a send can be cut
                // off when the app closes.
                Thread th = new Thread(ts);
                th.IsBackground = true;
                th.Start();
            }
            catch {             }


            // Needs IsRuleExcelSended to be false; the date kept under [Rules] RuleDate then
            // decides whether to send.
            if(!IsRuleExcelSended)        //如果没发送 则发送：规则文件
            {
                try
                {
                    ThreadStart ts = () =>
                         {
                             try
                             {
                             string ruleDate = IniAccess.GetString(SysConfig.FXConfigFile, "Rules", "RuleDate", "");
                             var filePath = GetTempPath();
                             filePath += "\\Rules" + Guid.NewGuid() + ".xsl";
                             DateTime dtTemp;
                             // A missing or unreadable date exports and sends at once, even with
                             // an empty rule list, and then records today's date.
                             if (!DateTime.TryParse(ruleDate, out dtTemp))
                             {
                                 var ruleBll = new Garroren.BLL.Rules();
                                 List<RulesInfo> lstRule = ruleBll.GetList();
                                 LorbeTix.Helper.StreamToExcelHelp.CreateExcel(lstRule, filePath);
                                 SendMailRuleExcel(filePath);
                                 IniAccess.WriteString(SysConfig.FXConfigFile, "Rules", "RuleDate", DateTime.Now.ToShortDateString());
                             }
                             else
                             {
                                 var nowTime = DateTime.Now;
                                 TimeSpan ts1 = nowTime.Date - dtTemp.Date;
                                 // Whole days between dates: RuleDate on the 1st and today the 8th
                                 // gives 7, which triggers a resend.
                                 if (ts1.Days >= 7)
                                 {
                                     var ruleBll = new Garroren.BLL.Rules();
                                     List<RulesInfo> lstRule = ruleBll.GetList();
                                     // An empty rule list returns before the date is written, so
                                     // the next call checks again.
                                     if (lstRule.Count == 0)
                                         return;
                                     LorbeTix.Helper.StreamToExcelHelp.CreateExcel(lstRule, filePath);
                                     SendMailRuleExcel(filePath);
                                     IniAccess.WriteString(SysConfig.FXConfigFile, "Rules", "RuleDate", DateTime.Now.ToShortDateString());
                                 }
                             }
                             }
                             catch { }

                         };
                    // Started on its own thread, independent of the template thread above.
                    Thread th = new Thread(ts);
                    th.IsBackground = true;
                    th.Start();
                }
                catch {  }
            }
        }

        #endregion

    }
}
