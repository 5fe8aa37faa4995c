/*
 * Extends the main form with the DevExpress bar item types used to build its menus, and with
 * handlers for toolbar, link and search-box events. Most handlers read the shop focused in
 * tvShopList and the trades ticked in ucPaiPaiDataList1, then hand off to marketing, template,
 * resend or help forms, or open a web page. The logistics-reach check resolves a region id for the
 * shop and for each selected trade. It reads partner coverage for that region pair from the
 * Reachable store, or fetches it once through TBApi.TopXmlClient and stores it, then writes a 1, 2
 * or 3 reach code onto each trade before the grid is refreshed. TBApi.IsSubscribed gates both the
 * resend and the reach features.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using Garroren.Model;
using Garroren.Utility;
using Garroren.BLL;
using LorbeTix.Helper;
using LorbeTix.Data;
using LorbeTix.Biz;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;
using HttpSimulation = Garroren.Utility.HttpSimulation;

namespace LorbeTix
{
    public partial class FrmMain : BaseForm
    {
        internal static readonly string EXT_BAK = "tet";

        /// <summary>
        /// log4net logger named after the declaring type, found by reflection; CheckReachable
        /// writes failed partner queries to it.
        /// </summary>
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #region 系统功能菜单类

        /// <summary>
        /// 按钮功能菜单类
        /// </summary>
        public class ButtonBarItem : BarButtonItem
        {
            /// <summary>
            /// Chains to the full constructor with image index -1, so the item takes no image from
            /// the manager's image list.
            /// </summary>
            public ButtonBarItem(BarManager manager, string text, ItemClickEventHandler handler)
                : this(manager, text, -1, handler)
            {
            }

            /// <summary>
            /// Binds the item to the given BarManager, sets its caption and image index, and
            /// subscribes the supplied handler to ItemClick.
            /// </summary>
            public ButtonBarItem(BarManager manager, string text, int imageIndex, ItemClickEventHandler handler)
            {
                this.Manager = manager;
                this.Caption = text;
                this.ImageIndex = imageIndex;
                this.ItemClick += handler;
            }
        }

        /// <summary>
        /// 选项功能菜单类
        /// </summary>
        public class OptionBarItem : BarCheckItem
        {
            /// <summary>
            /// Backing value for IsOption; the three-argument constructor sets it to true, and
            /// CheckBarItem always passes false.
            /// </summary>
            private bool optionItem = false;

            /// <summary>
            /// Defaults optionItem to true, so plain option items report IsOption as true.
            /// </summary>
            public OptionBarItem(BarManager manager, string text, ItemClickEventHandler handler)
                : this(manager, text, handler, true)
            {
            }

            /// <summary>
            /// Stores the flag first, then binds the manager, caption and click handler the same
            /// way ButtonBarItem does.
            /// </summary>
            public OptionBarItem(BarManager manager, string text, ItemClickEventHandler handler, bool optionItem)
            {
                this.optionItem = optionItem;
                this.Manager = manager;
                this.Caption = text;
                this.ItemClick += handler;
            }

            /// <summary>
            /// 是否用来作为选项菜单普通
            /// </summary>
            public bool IsOption
            {
                get { return optionItem; }
            }
        }

        /// <summary>
        /// 第三方样式功能菜单类
        /// </summary>
        public class CheckBarItem : OptionBarItem
        {
            /// <summary>
            /// Look-and-feel style carried by the item and read back through Style; the
            /// three-argument constructor stores Default.
            /// </summary>
            private DevExpress.LookAndFeel.ActiveLookAndFeelStyle style;

            public CheckBarItem(BarManager manager, string text, ItemClickEventHandler handler)
                : this(manager, text, handler, DevExpress.LookAndFeel.ActiveLookAndFeelStyle.Default)
            {
            }

            /// <summary>
            /// Passes false for optionItem, so every CheckBarItem, including CheckBarItemWithStyle,
            /// reports IsOption as false, unlike an OptionBarItem built with the short constructor.
            /// </summary>
            public CheckBarItem(BarManager manager, string text, ItemClickEventHandler handler, DevExpress.LookAndFeel.ActiveLookAndFeelStyle style)
                : base(manager, text, handler, false)
            {
                this.style = style;
            }

            /// <summary>
            /// 观感样式
            /// </summary>
            public DevExpress.LookAndFeel.ActiveLookAndFeelStyle Style
            {
                get { return style; }
            }
        }
        /// <summary>
        /// 第三方样式功能菜单类
        /// </summary>
        public class CheckBarItemWithStyle : CheckBarItem
        {
            private DevExpress.LookAndFeel.LookAndFeelStyle lfStyle;

            /// <summary>
            /// Keeps a LookAndFeelStyle next to the inherited ActiveLookAndFeelStyle; both are
            /// fixed at construction and exposed read-only.
            /// </summary>
            public CheckBarItemWithStyle(BarManager manager, string text, ItemClickEventHandler handler, DevExpress.LookAndFeel.ActiveLookAndFeelStyle style, DevExpress.LookAndFeel.LookAndFeelStyle lfStyle)
                : base(manager, text, handler, style)
            {
                this.lfStyle = lfStyle;
            }

            /// <summary>
            /// 观感样式
            /// </summary>
            public DevExpress.LookAndFeel.LookAndFeelStyle LookAndFeelStyle
            {
                get { return lfStyle; }
            }
        }

        #endregion


        /// <summary>
        /// 提醒清理历史订单
        /// </summary>
        private static bool _isRemindedClear = false;
        
        /// <summary>
        /// Static list shared by all FrmMain instances, created empty when the type is loaded.
        /// </summary>
        private static List<LorbeTix.Biz.AdsInfo> _op_tips=new List<LorbeTix.Biz.AdsInfo>();


        #region 事件

        /// <summary>
        /// Reads all SMS passport records; a null or empty list shows a prompt and calls the
        /// order-service handler with null sender and args, then returns without sending. Only when
        /// at least one record exists does SendWeitPaySms run.
        /// </summary>
        private void lnkWaitPayNotice_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            List<SMSPassportInfo> list = new SMSPassport().GetModelList(null);

            if (list == null || list.Count== 0)
            {
                UIHelper.ShowMessage("请选开通短信服务！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.btnOrderService_Click(null, null);
                return;
            }
            SendWeitPaySms();
        }

        /// <summary>
        /// The menu item and lnkMarketing share the same behaviour: ShowActive on the marketing
        /// center.
        /// </summary>
        private void barbtnMarketing_ItemClick(object sender, ItemClickEventArgs e)
        {
            FrmMarketingCenter.ShowActive();
        }

        private void lnkMarketing_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FrmMarketingCenter.ShowActive();
        }

        #region 店铺列表快捷操作按钮
        /// <summary>
        /// The three quick-marketing links differ only in the group code handed to GetModel ("Z1X"
        /// here). A missing selection or a shop that is neither TaoBao nor PaiPai returns silently.
        /// AddSystemGroup runs for the shop before the group is read back by code; SelectRow
        /// returns that group's row, and Application.DoEvents lets pending UI messages run before
        /// InstantMarketing uses the row.
        /// </summary>
        private void lnkLastOneMonth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var curShop = GetSelectedShop();
            if (curShop == null || (!curShop.IsTaoBao && !curShop.IsPaiPai))
                return;
            FrmMarketingCenter.Instance.AddSystemGroup(curShop);
            BuyerGroup bllGroup = new BuyerGroup();
            BuyerGroupInfo model = bllGroup.GetModel(curShop.ShopType, curShop.ShopIdent, "Z1X");
            int nRow = FrmMarketingCenter.Instance.SelectRow(model);
            Application.DoEvents();
            FrmMarketingCenter.Instance.InstantMarketing(model, nRow);
        }

        /// <summary>
        /// Same sequence as the previous link, with group code "Z3X".
        /// </summary>
        private void lnkLastThreeMonthNew_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var curShop = GetSelectedShop();
            if (curShop == null || (!curShop.IsTaoBao && !curShop.IsPaiPai))
                return;
            FrmMarketingCenter.Instance.AddSystemGroup(curShop);
            BuyerGroup bllGroup = new BuyerGroup();
            BuyerGroupInfo model = bllGroup.GetModel(curShop.ShopType, curShop.ShopIdent, "Z3X");
            int nRow = FrmMarketingCenter.Instance.SelectRow(model);
            Application.DoEvents();
            FrmMarketingCenter.Instance.InstantMarketing(model, nRow);
        }

        /// <summary>
        /// Same sequence again, with group code "Z3L".
        /// </summary>
        private void lnkLastThreeMonthOld_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var curShop = GetSelectedShop();
            if (curShop == null || (!curShop.IsTaoBao && !curShop.IsPaiPai))
                return;
            FrmMarketingCenter.Instance.AddSystemGroup(curShop);
            BuyerGroup bllGroup = new BuyerGroup();
            BuyerGroupInfo model = bllGroup.GetModel(curShop.ShopType, curShop.ShopIdent, "Z3L");
            int nRow = FrmMarketingCenter.Instance.SelectRow(model);
            Application.DoEvents();
            FrmMarketingCenter.Instance.InstantMarketing(model, nRow);
        }

        /// <summary>
        /// 获取当前选择的店铺
        /// </summary>
        /// <returns></returns>
        private LoginInfo GetSelectedShop()
        {
            // With no focused node it returns null and shows nothing; a node whose Tag is not a
            // LoginInfo shows a prompt and also returns null, so callers only need a null check.
            if (this.tvShopList.FocusedNode==null)
                return null;
            LoginInfo li=tvShopList.FocusedNode.Tag as LoginInfo;
            if (li==null)
                UIHelper.ShowMessage("请先在左侧店铺树列表中选择一个店铺，再执行此操作。",
                    "提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
            return li;
        }
        #endregion  
        /// <summary>
        /// Passport info is loaded first because the next test reads
        /// GeneralHandler.SMSPassportInfo. Registration is forced when none was found unless the
        /// ini key __forceReg is "0"; a missing key reads as "1" and so prompts. Picture help
        /// appears only when the trade store is empty.
        /// </summary>
        private void FrmMain_Shown(object sender, EventArgs e)
        {
            LoadSMSPassportInfo();
            if (LorbeTix.Biz.GeneralHandler.SMSPassportInfo == null && IniAccess.GetString(SysConfig.FXConfigFile, "default", "__forceReg", "1") != "0")
                SMSRegistPassport(true);

            if (tradeBll.GetTradeCount() == 0)
                ShowPicHelp();
        }

        /// <summary>
        /// Opens the trail center modeless and centred; this handler keeps no reference to it.
        /// </summary>
        private void barBtnTrail_ItemClick(object sender, ItemClickEventArgs e)
        {
            Form f = new FrmTrailCenter()
            {
                StartPosition = FormStartPosition.CenterScreen
            };
            f.Show();
        }

        /// <summary>
        /// The template manager is modal, so RefreshMD runs only after it closes and the list shows
        /// any template changes made in it.
        /// </summary>
        private void miDlyTemplateM_ItemClick(object sender, ItemClickEventArgs e)
        {
            Form f = new Designer.FrmTemplateManage()
            {
                StartPosition=FormStartPosition.CenterScreen
            };
            f.ShowDialog();
            this.ucPaiPaiDataList1.RefreshMD();
        }

        /// <summary>
        /// Same as the menu item: modal template manager, then RefreshMD once it closes.
        /// </summary>
        private void barBtnDlyManage_ItemClick(object sender, ItemClickEventArgs e)
        {
            Form f = new Designer.FrmTemplateManage()
            {
                StartPosition = FormStartPosition.CenterScreen
            };
            f.ShowDialog();
            this.ucPaiPaiDataList1.RefreshMD();
        }

        /// <summary>
        /// An empty or whitespace-only keyword shows a hint and opens nothing. The trimmed keyword
        /// is URL-encoded with the GB2312 encoding before it goes into the help search query, so
        /// Chinese keywords become GB2312 percent escapes.
        /// </summary>
        private void repositoryItemButtonEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (sender is DevExpress.XtraEditors.ButtonEdit)
            {
                string key = (sender as DevExpress.XtraEditors.ButtonEdit).Text.Trim();
                if (string.IsNullOrEmpty(key))
                {
                    UIHelper.ShowMessage("输入要查找问题的关键词，如“快递单”、“发货单”、“打印”等！",
                                        "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                string q = string.Format("http://help.example/bbslist.asp?keyword={0}",
                    HttpSimulation.UrlEncode(key, Encoding.GetEncoding("gb2312")));
                WebHelper.OpenUrl(q);
            }
        }

        /// <summary>
        /// KeyValue 13 is Enter, so pressing Enter in the box behaves like the button; the logic is
        /// duplicated, so changes must be made in both handlers.
        /// </summary>
        private void repositoryItemButtonEdit1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 13 && sender is DevExpress.XtraEditors.ButtonEdit)
            {
                string key = (sender as DevExpress.XtraEditors.ButtonEdit).Text.Trim();
                if (string.IsNullOrEmpty(key))
                {
                    UIHelper.ShowMessage("输入要查找问题的关键词，如“快递单”、“发货单”、“打印”等！",
                                        "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                string q = string.Format("http://help.example/bbslist.asp?keyword={0}",
                    HttpSimulation.UrlEncode(key, Encoding.GetEncoding("gb2312")));
                WebHelper.OpenUrl(q);
            }
        }

        /// <summary>
        /// Unlike the help search, the keyword uses the default UrlEncode with no encoding
        /// argument, and the passport id is appended, or an empty string when no passport is
        /// loaded.
        /// </summary>
        private void repositoryItemButtonEdit2_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (sender is DevExpress.XtraEditors.ButtonEdit)
            {
                string key = (sender as DevExpress.XtraEditors.ButtonEdit).Text.Trim();
                if (string.IsNullOrEmpty(key))
                {
                    UIHelper.ShowMessage("输入要查的淘宝店铺名或旺旺ID！",
                                        "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                string q = string.Format("http://laichacha.sradar.cn/index.php/Index/info/s/{0}/shopexid/{1}",
                    HttpSimulation.UrlEncode(key),
                    GeneralHandler.SMSPassportInfo == null ? "" : GeneralHandler.SMSPassportInfo.PassportId);
                WebHelper.OpenUrl(q);
            }
        }

        /// <summary>
        /// Enter-key twin of the shop lookup button; keep both handlers in step.
        /// </summary>
        private void repositoryItemButtonEdit2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 13 && sender is DevExpress.XtraEditors.ButtonEdit)
            {
                string key = (sender as DevExpress.XtraEditors.ButtonEdit).Text.Trim();
                if (string.IsNullOrEmpty(key))
                {
                    UIHelper.ShowMessage("输入要查的淘宝店铺名或旺旺ID！",
                                        "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                string q = string.Format("http://laichacha.sradar.cn/index.php/Index/info/s/{0}/shopexid/{1}",
                    HttpSimulation.UrlEncode(key),
                    GeneralHandler.SMSPassportInfo==null?"":GeneralHandler.SMSPassportInfo.PassportId);
                WebHelper.OpenUrl(q);
            }
        }

        private void miClearHistory_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenClearHistory();
        }

        private void barbtnResend_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Unsubscribed users only see the version tip; nothing else in this handler runs.
            if (!LorbeTix.Biz.TBApi.IsSubscribed)
            {
                ShowVersionTipForm();
                return;
            }

            // No focused node returns silently; a node without a LoginInfo tag prompts and
            // returns.
            if (this.tvShopList.FocusedNode == null)
                return;
            LoginInfo shop = tvShopList.FocusedNode.Tag as LoginInfo;
            if (shop == null)
            {
                UIHelper.ShowMessage("请先在左侧店铺树列表中选择一个店铺，再执行此操作。",
                    "提示");
                return;
            }
            // Only TaoBao shops continue; any other shop type gets the explanation of the resend
            // rules and stops here.
            if (shop.IsTaoBao)
            {
                // For an offline shop, LoginTaoBao may replace shop through ref. The node's Tag is
                // updated before the next test, so the tree keeps the new login state even if the
                // handler stops. It goes on only when the out value equals ShopIdent.
                if (!shop.IsOnline)
                {
                    //尝试登陆
                    string pwdTB;
                    if (!LorbeTix.Biz.TBShopReptile.LoginTaoBao(ref shop, out pwdTB))
                        return;
                    tvShopList.FocusedNode.Tag = shop;//更新登陆信息
                    if (shop.ShopIdent != pwdTB)
                        return;
                }
            }
            else
            {
                UIHelper.ShowMessage(
                    "只有淘宝店铺可以修改物流公司和物流单号！\r\n订单状态必须是卖家已发货，自己联系在发货后24小时内，在线下单未揽收成功才可使用。\r\n自己联系只能切换为自己联系的物流公司，在线下单也只能切换为在线下单的物流公司。 ",
                    "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Scans the open forms for a FrmDeliveryResend. The loop ends at the first one found:
            // a busy form blocks with a warning, and an idle one is kept in frmResend for reuse.
            FrmDeliveryResend frmResend=null;
            foreach (Form f in Application.OpenForms)
            {
                if (f is FrmDeliveryResend)
                {
                    frmResend=f as FrmDeliveryResend;
                    if (!frmResend.IsProcessing)
                        break;
                    UIHelper.ShowMessage("正在修改物流公司和物流单号，请稍候再试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            List<TradeInfo> selRows = this.ucPaiPaiDataList1.GetSelectedTrades();
            if (selRows.Count > 0)
            {
                //批量修改
                int aCnt = 0;
                string tArray = "";
                string failureTips = "";
                foreach (TradeInfo ti in selRows)
                {
                    // A trade passes when its ShipStatus is SELF_SHIP or its State is
                    // WAIT_BUYER_CONFIRM_GOODS; the first trade failing both aborts the whole
                    // batch and names its trade number.
                    if (ti.ShipStatus != (int)ShipStatus.SELF_SHIP && ti.State != "WAIT_BUYER_CONFIRM_GOODS")
                    {
                        UIHelper.ShowMessage(
                            string.Format("只有已发货的订单才能修改物流公司和运单号信息，请检查订单【{0}】！", ti.TradeNo),
                            "不能发货");
                        return;
                    }
                    // Trades with no bill number are counted, but only the first 10 trade numbers
                    // are joined with commas; with 12 such trades tArray holds 10 numbers and the
                    // message reports 12.
                    if (string.IsNullOrEmpty(ti.DlyBillNo))//快递单号为空
                    {
                        if (aCnt < 10)
                        {
                            if (aCnt > 0)
                                tArray += ",";
                            tArray += ti.TradeNo;
                        }
                        aCnt++;
                    }
                    // Looks up the trade's template by name and copies the carrier name and code
                    // onto the trade, using the PaiPai code for PaiPai shop types and the TB code
                    // otherwise. This runs inside the loop, so trades already visited keep the new
                    // values even if a later check aborts the batch.
                    string df = ti.DlyForm ?? "";
                    if (df.Length > 0)
                    {
                        UserKDFormsInfo curKD = bllUserKDForm.GetDlyByName(df);
                        if (curKD != null)
                        {
                            ti.DlyCorp = curKD.DlyCorpName;
                            ti.DlyCorpCode = ShopTypeInfo.IsPaiPai(ti.ShopType) ? curKD.DlyCorpPPCode : curKD.DlyCorpTBCode;
                        }
                    }
                }
                if (aCnt > 0)
                {
                    failureTips = string.Format("【{0}】等 {1} 个订单快递单号为空，请先输入快递单号！", tArray, aCnt);
                    UIHelper.ShowMessage(failureTips, "不能修改物流公司和运单号");
                    return;
                }
                // The resend form opens only when CurrentShopType is MultiTaoBao or SingleTaoBao.
                // An idle existing form is re-initialised, activated and flashed; otherwise a new
                // one is created and centred. The trade view is refreshed in either case.
                if (CurrentShopType == ShopType.MultiTaoBao || CurrentShopType == ShopType.SingleTaoBao)
                {
                    if (frmResend != null)
                    {
                        frmResend.InitChoice(shop, selRows);
                        frmResend.Activate();
                        NativeHelper.FlashWindow(frmResend.Handle, true);
                    }
                    else
                    {
                        frmResend = new FrmDeliveryResend();
                        frmResend.InitChoice(shop, selRows);
                        frmResend.StartPosition = FormStartPosition.CenterScreen;
                        frmResend.Show();
                    }
                }
                this.ucPaiPaiDataList1.RefreshTradeView();
            }
            else
            {
                UIHelper.ShowMessage("请先勾选要修改物流公司和运单号的订单！");
                return;
            }
        }

        private void barbtnCheckReachable_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!LorbeTix.Biz.TBApi.IsSubscribed)
            {
                ShowVersionTipForm();
                return;
            }

            // Runs the cleanup once per calendar day. The stored yyMMdd string is compared with
            // today's, the new date is written first, and then bllR.Delete(10) runs; later clicks
            // on the same day skip it.
            string ckr = IniAccess.GetString(SysConfig.FXConfigFile, "default", "ClearReachable","");
            if (ckr != DateTime.Now.ToString("yyMMdd"))
            {
                IniAccess.WriteString(SysConfig.FXConfigFile, "default", "ClearReachable", DateTime.Now.ToString("yyMMdd"));
                Reachable bllR = new Reachable();
                bllR.Delete(10);
            }

            if (this.tvShopList.FocusedNode == null)
                return;
            LoginInfo shop = tvShopList.FocusedNode.Tag as LoginInfo;
            if (shop == null)
            {
                UIHelper.ShowMessage("请先在左侧店铺树列表中选择一个店铺，再执行此操作。",
                    "提示");
                return;
            }
            // The shop needs a state and a city to get a source region. Without them the edit
            // dialog opens and the handler returns, so the user must click again after saving.
            if (string.IsNullOrEmpty(shop.ShopState) || string.IsNullOrEmpty(shop.ShopCity))
            {
                UIHelper.ShowMessage("请先设定该店铺的收货人地区。",
                    "提示");
                using (FrmShopEdit f = new FrmShopEdit() { ShopInfo = shop, ActType = ActionType.Edit, StartPosition = FormStartPosition.CenterScreen })
                {
                    f.ShowDialog();
                }
                return;
            }

            // The shop's region id is computed once and used as the source region for every
            // selected trade.
            long srcId = LorbeTix.Biz.TBDownOrderApi.GetRegionId(shop.ShopState, shop.ShopCity, shop.ShopDistrict);
            List<TradeInfo> selRows = this.ucPaiPaiDataList1.GetSelectedTrades();
            if (selRows.Count > 0)
            {
                // The return value of CheckReachable is ignored here; trades it skips keep their
                // old Reachable value. The wait dialog is disposed after the view refresh, and the
                // final message notes that trades without a template were not checked.
                using (WaitDialogForm _wt = new WaitDialogForm("正在检测物流范围...", "请稍候"))
                {
                    foreach (TradeInfo ti in selRows)
                    {
                        CheckReachable(srcId, ti);
                    }
                    this.ucPaiPaiDataList1.RefreshTradeView();
                }
                UIHelper.ShowMessage(string.Format("检测物流范围完成。\r\n\r\n未选择面单的订单未做检测。"),
                    "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                UIHelper.ShowMessage("请先勾选要检测物流范围的订单！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
        }

        /// <summary>
        /// 检查线上物流范围
        /// </summary>
        /// <param name="shipRegionId"></param>
        /// <param name="trade"></param>
        /// <returns></returns>
        public bool CheckReachable(long shipRegionId, TradeInfo trade)
        {
            // A missing region id is resolved from the receiver's state, city and district and
            // written back to the trade; if it is still zero or less, the method returns false
            // with Reachable untouched.
            if (trade.RegionId <= 0)
            {
                trade.RegionId = LorbeTix.Biz.TBDownOrderApi.GetRegionId(
                    trade.ReceiverState, trade.ReceiverCity, trade.ReceiverDistrict);
                if (trade.RegionId <= 0)
                    return false;
            }
            Reachable bllR = new Reachable();
            string dlycode="";

            // A trade with no template name returns false and is left unchanged.
            string df = trade.DlyForm ?? "";
            if (df.Length == 0)
            {
                return false;
            }
            // A found template sets DlyCorp and DlyCorpCode as in the resend flow. dlycode is
            // always the TB code, whatever the shop type, and it is what gets matched against
            // partner CompanyCode. An empty TB code marks Reachable 3 and the next test returns
            // false; an unknown template leaves dlycode empty and also returns false.
            UserKDFormsInfo curKD = bllUserKDForm.GetDlyByName(df);
            if (curKD != null)
            {
                trade.DlyCorp = curKD.DlyCorpName;
                trade.DlyCorpCode = ShopTypeInfo.IsPaiPai(trade.ShopType) ? curKD.DlyCorpPPCode : curKD.DlyCorpTBCode;
                dlycode = curKD.DlyCorpTBCode;
                if (string.IsNullOrEmpty(dlycode))
                    trade.Reachable = 3;
            }

            if (string.IsNullOrEmpty(dlycode))
            {
                return false;
            }

            // Coverage is cached per source and target region pair. Only an empty cache result
            // triggers the API call, and its partners are stored so that later trades with the
            // same pair read from the store.
            List<ReachableInfo> ri = bllR.GetBy(shipRegionId, trade.RegionId);
            if (ri.Count == 0)
            {
                ri = new List<ReachableInfo>();
                LogisticsPartnersGetRequest req = new LogisticsPartnersGetRequest();
                //service_type是服务类型（超范围判定），可选值："online"在线下单, "other"自己联系，
                req.ServiceType = "online";
                req.SourceId = shipRegionId.ToString();
                req.TargetId = trade.RegionId.ToString();
                req.IsNeedCarriage = false;
                LogisticsPartnersGetResponse rsp = LorbeTix.Biz.TBApi.TopXmlClient.Execute(req);
                // On an API error the codes and messages are logged and false is returned; nothing
                // is stored, so the next check for this pair calls the API again.
                if (rsp.IsError)
                {
                    Logger.Error("检测物流范围出错，ErrorMsg：" + rsp.ErrCode + rsp.ErrMsg + rsp.SubErrCode + rsp.SubErrMsg);
                    return false;
                }
                List<LogisticsPartner> lpl = rsp.LogisticsPartners;
                // Every row from this fetch gets the same timestamp.
                DateTime now = DateTime.Now;
                foreach (LogisticsPartner lp in lpl)
                {
                    ReachableInfo reachable = new ReachableInfo()
                    {
                        AccountNo = lp.Partner.AccountNo,
                        CompanyCode = lp.Partner.CompanyCode,
                        CompanyId = lp.Partner.CompanyId,
                        CompanyName = lp.Partner.CompanyName,
                        FullName = lp.Partner.FullName,
                        RegMailNo = lp.Partner.RegMailNo,
                        SourceId = shipRegionId,
                        TargetId = trade.RegionId,
                        UpdateTime = now,
                        WangwangId = lp.Partner.WangwangId,
                        CoverRemark = lp.CoverRemark,
                        UncoverRemark = lp.UncoverRemark
                    };
                    ri.Add(reachable);
                }
                // Saves the fetched list in one call; when the response has no partners, ri stays
                // empty and the pair is fetched again on the next check.
                bllR.Add(ri);
            }

            // The first partner whose CompanyCode matches dlycode, ignoring case, decides the
            // result. Full cover needs a CoverRemark containing "全境" or "全部" and an UncoverRemark
            // that is null, blank or "无": "全境" with a blank UncoverRemark gives 1, any other
            // matching remark gives 2, and no match gives 3. True is returned whenever a code was
            // set here.
            bool find = false;
            foreach (ReachableInfo i in ri)
            {
                if (dlycode.Equals(i.CompanyCode, StringComparison.OrdinalIgnoreCase))
                {
                    bool fullCover = i.CoverRemark != null
                        && (i.CoverRemark.Contains("全境") || i.CoverRemark.Contains("全部"))
                        && (i.UncoverRemark == null || i.UncoverRemark.Trim().Length == 0 ||
                            i.UncoverRemark == "无");
                    if (fullCover)
                        trade.Reachable = 1;
                    else
                        trade.Reachable = 2;
                    find = true;
                    break;
                }
            }
            if (!find)
            {
                trade.Reachable = 3;
            }
            return true;
        }
        #endregion

    }
}
