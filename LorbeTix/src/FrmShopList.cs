/*
 * A single shop management window, reached through Instance, adds and edits shops through
 * FrmShopEdit and starts order downloads for each platform. After an edit dialog saves,
 * RefreshShops rebinds this list and has the main window rebuild its tree. DownloadTrades first
 * logs in offline platform shops, then chooses a download API by shop kind, showing a condition
 * dialog where the platform has one. It wires each API's status, complete and error events to
 * handlers that report through the main window.
 */
using System;
using System.Windows.Forms;
using Garroren.Model;
using LorbeTix.Biz;
using LorbeTix.Data;
using LorbeTix.Forms;
using LorbeTix.PaiPai;

namespace LorbeTix
{
    /// <summary>
    /// 店铺管理窗口（单例）：列出店铺，添加、编辑、登录店铺
    /// </summary>
    public partial class FrmShopList : FrmLogin
    {
        private static FrmShopList _instance;

        public static FrmShopList Instance
        {
            get
            {
                // Creates a new window when the old one is null or disposed, so callers never
                // receive a disposed instance; the private constructor makes this the only way to
                // create one.
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new FrmShopList();
                }
                return _instance;
            }
        }

        private FrmShopList()
        {
            this.Text = "店铺管理";
            // Reuses the login form's layout, hiding its enter button and turning its cancel
            // button into a close button.
            this.btnEnter.Visible = false;
            this.btnCancel.Text = "关闭";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.btnCancel.Click += delegate { this.Close(); };
        }

        /// <summary>
        /// 添加指定类型的自定义店铺
        /// </summary>
        public void AddCustomizeShop(string shopType)
        {
            // Calls the overload with isAddKQ false.
            AddCustomizeShop(false, shopType);
        }

        /// <summary>
        /// 添加自定义店铺，isAddKQ 为 true 时只可添加跨启店铺
        /// </summary>
        public void AddCustomizeShop(bool isAddKQ, string shopType)
        {
            // Only an OK result refreshes this list and the main tree with ActionType.Add; a
            // cancelled dialog changes nothing here.
            using (FrmShopEdit frm = new FrmShopEdit() { ActType = ActionType.Add, IsCustomize = true, IsAddKQ = isAddKQ, ShopType = shopType, StartPosition = FormStartPosition.CenterScreen })
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    RefreshShops(ActionType.Add);
                }
            }
        }

        /// <summary>
        /// 编辑店铺，保存后按保存的记录刷新店铺（保留登录状态）
        /// </summary>
        public void EditShop(LoginInfo loginInfo)
        {
            using (FrmShopEdit frm = new FrmShopEdit() { ShopInfo = loginInfo, ActType = ActionType.Edit, StartPosition = FormStartPosition.CenterScreen })
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // The saved record is read back by type and ident and wrapped in a new
                    // LoginInfo. Status and PaiPaiLicence are copied from the old object so the
                    // login state survives the edit.
                    ShopInfo shop = new Garroren.BLL.Shop().GetBy(loginInfo.ShopType, loginInfo.ShopIdent);
                    if (shop != null)
                    {
                        LoginInfo newLogin = new LoginInfo(shop) { Status = loginInfo.Status, PaiPaiLicence = loginInfo.PaiPaiLicence };
                        UserService.LoginUsers.PushOne(newLogin);
                        // This is a reference comparison, so the current shop is moved to the new
                        // object only if it was the edited one. If the record is not found, the
                        // old object stays in the list but the views are still refreshed.
                        if (UserService.CurrentShop == loginInfo)
                        {
                            UserService.CurrentShop = newLogin;
                        }
                    }
                    RefreshShops(ActionType.Edit);
                }
            }
        }

        /// <summary>
        /// 下载店铺的订单：未登录的平台店铺先登录，再打开该平台的下载窗口
        /// </summary>
        public void DownloadTrades(LoginInfo loginInfo)
        {
            if (loginInfo == null)
            {
                return;
            }
            // Online shops and customize shops skip the login step.
            if (!loginInfo.IsOnline && !loginInfo.IsCustomize)
            {
                string nick;
                // Tries Taobao, then PaiPai, then QQBuy. A shop of none of these kinds gets false,
                // and the method returns without downloading.
                bool online = loginInfo.IsTaoBao ? TBShopReptile.LoginTaoBao(ref loginInfo, out nick)
                    : loginInfo.IsPaiPai ? PPApi.LoginPaiPai(loginInfo)
                    : loginInfo.IsQQBuy && QQBuyApi.LoginQQBuy(loginInfo);
                if (!online)
                {
                    return;
                }
                // Takes the entry as it now stands in the login list, and falls back to the local
                // object when the lookup returns null.
                loginInfo = UserService.LoginUsers.Get(loginInfo.ShopType, loginInfo.ShopIdent) ?? loginInfo;
            }

            // Branches are tested in order: PaiPai, QQBuy, TBFX, then KQ by ShopType. Any other
            // shop is downloaded as Taobao, with no condition dialog.
            if (loginInfo.IsPaiPai)
            {
                FrmDownPPOrder frm = new FrmDownPPOrder() { LoginInfo = loginInfo };
                if (ShowDownloadDialog(frm))
                {
                    PPDownOrderApi api = new PPDownOrderApi() { LoginInfo = frm.LoginInfo, StartCreated = frm.StartCreated, EndCreated = frm.EndCreated, StatusList = frm.StatusList };
                    api.DownloadStatusChanged += ShowDownloadStatus;
                    api.DownloadComplete += DownloadFinished;
                    api.DownloadError += ShowDownloadError;
                    api.StartDownload();
                }
            }
            else if (loginInfo.IsQQBuy)
            {
                FrmDownQQBuyOrder frm = new FrmDownQQBuyOrder() { LoginInfo = loginInfo };
                if (ShowDownloadDialog(frm))
                {
                    QQBuyDownOrderApi api = new QQBuyDownOrderApi() { LoginInfo = frm.LoginInfo, StartCreated = frm.StartCreated, EndCreated = frm.EndCreated, StatusList = frm.StatusList };
                    api.DownloadStatusChanged += ShowDownloadStatus;
                    api.DownloadComplete += DownloadFinished;
                    api.DownloadError += ShowDownloadError;
                    api.StartDownload();
                }
            }
            else if (loginInfo.IsTBFX)
            {
                FrmDownFXOrder frm = new FrmDownFXOrder() { LoginInfo = loginInfo };
                if (ShowDownloadDialog(frm))
                {
                    // StartCreated and EndCreated are read with .Value, which throws if the dialog
                    // leaves them null. This branch passes the original loginInfo rather than
                    // frm.LoginInfo.
                    FXDownOrderApi api = new FXDownOrderApi() { LoginInfo = loginInfo, StartCreated = frm.StartCreated.Value, EndCreated = frm.EndCreated.Value, StatusList = frm.StatusList, PriceUse = frm.PriceUse };
                    api.DownloadStatusChanged += ShowDownloadStatus;
                    api.DownloadComplete += DownloadFinished;
                    api.DownloadError += ShowDownloadError;
                    api.StartDownload();
                }
            }
            else if (ShopTypeInfo.IsKQ(loginInfo.ShopType))
            {
                DownloadKQ(loginInfo);
            }
            else
            {
                // 淘宝订单在后台下载，从上次下载时间到现在
                TBDownOrderApi api = new TBDownOrderApi() { LoginInfo = loginInfo, EndCreated = DateTime.Now, StartCreated = loginInfo.LastDownloadTrade };
                api.DownloadStatusChanged += ShowDownloadStatus;
                api.DownloadComplete += DownloadFinished;
                api.DownloadError += ShowDownloadError;
                api.StartDownload();
            }
        }

        /// <summary>
        /// 显示下载条件窗口，确定时返回 true
        /// </summary>
        private static bool ShowDownloadDialog(Form frm)
        {
            // Takes ownership of frm and disposes it once the modal dialog closes, whatever the
            // result.
            using (frm)
            {
                frm.StartPosition = FormStartPosition.CenterScreen;
                return frm.ShowDialog() == DialogResult.OK;
            }
        }

        /// <summary>
        /// 下载进度在主窗口的托盘提示中显示
        /// </summary>
        private void ShowDownloadStatus(DownloadEventArgs e)
        {
            FrmMain main = FrmMain.Instance;
            if (main != null)
            {
                // BeginInvoke queues the balloon tip on the main window's thread without waiting
                // for it. When there is no main window, the progress text is dropped.
                main.BeginInvoke(new MethodInvoker(() => main.ShowGarrorenBalloonTip(0, e.ShopInfo + "：" + e.DownloadStatus)));
            }
        }

        private void ShowDownloadError(DownloadErrorEventArgs e)
        {
            LorbeTix.Helper.UIHelper.ShowMessage(FrmMain.Instance, e.DownloadStatus, "下载订单");
        }

        /// <summary>
        /// 下载结束：刷新主窗口的订单列表，提示结果
        /// </summary>
        private void DownloadFinished(DownloadCompleteEventArgs e)
        {
            FrmMain main = FrmMain.Instance;
            if (main != null)
            {
                main.BeginInvoke(new MethodInvoker(() => main.RefreshListWhenDownFinish(e.ShopInfo)));
            }
            // The list refresh is queued, but the message is shown at once, and it is shown even
            // when main is null.
            LorbeTix.Helper.UIHelper.ShowMessage(main, e.DownloadStatus, "下载订单");
        }

        /// <summary>
        /// 跨启订单在后台下载，结束时提示
        /// </summary>
        private void DownloadKQ(LoginInfo loginInfo)
        {
            // Uses the same start and end rule as the Taobao branch. Progress is not wired here,
            // and completion and errors show an ownerless message without refreshing the main
            // list.
            KQDownOrderApi api = new KQDownOrderApi() { LoginInfo = loginInfo, EndCreated = DateTime.Now, StartCreated = loginInfo.LastDownloadTrade };
            api.DownloadComplete += delegate(DownloadCompleteEventArgs e) { LorbeTix.Helper.UIHelper.ShowMessage(e.DownloadStatus, "跨启订单下载"); };
            api.DownloadError += delegate(DownloadErrorEventArgs e) { LorbeTix.Helper.UIHelper.ShowMessage(e.DownloadStatus, "跨启订单下载"); };
            api.StartDownload();
        }

        /// <summary>
        /// Rebinds this window's list, then passes the action to the main window so it can rebuild
        /// its tree; that second step is skipped when the main window does not exist.
        /// </summary>
        private void RefreshShops(ActionType status)
        {
            BindData();
            if (FrmMain.Instance != null)
            {
                FrmMain.Instance.InitTreeList(status);
            }
        }
    }
}
