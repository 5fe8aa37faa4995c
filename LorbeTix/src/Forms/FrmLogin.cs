/*
 * Startup shop picker. BindData rebuilds the list from UserService.LoginUsers, storing each
 * LoginInfo in its item's Tag, and selects the current shop or else the first row. Each add button
 * runs a login or the shop edit dialog and then rebinds. The login button logs in the selected
 * platform shop and makes it current. Enter and double-click make the selection current and close
 * with DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using LorbeTix.Biz;
using LorbeTix.Data;
using LorbeTix.Helper;

namespace LorbeTix.Forms
{
    /// <summary>
    /// 启动时的店铺登录窗口：列出已添加的店铺，可添加店铺、登录店铺，确定后进入主窗口
    /// </summary>
    public partial class FrmLogin : BaseForm
    {
        public FrmLogin()
        {
            InitializeComponent();
        }

        private void FrmLogin_Load(object sender, EventArgs e)
        {
            BindData();
        }

        /// <summary>
        /// 绑定店铺列表，选中当前店铺
        /// </summary>
        public void BindData()
        {
            // BeginUpdate and EndUpdate bracket the rebuild so the list repaints once.
            lvShops.BeginUpdate();
            lvShops.Items.Clear();
            foreach (LoginInfo login in UserService.LoginUsers)
            {
                // Columns: shop type (marked for custom shops), the name or the ident when the
                // name is empty, and the status, left blank for custom shops.
                ListViewItem item = new ListViewItem(new string[] {
                    ShopTypeInfo.ShopType2Cn(login.ShopType) + (login.IsCustomize ? "(自定义)" : ""),
                    string.IsNullOrEmpty(login.ShopName) ? login.ShopIdent : login.ShopName,
                    login.IsCustomize ? "" : login.Status });
                item.Tag = login;
                lvShops.Items.Add(item);
                // Only the item whose LoginInfo equals CurrentShop is selected; the list is
                // single-select.
                if (login == UserService.CurrentShop)
                {
                    item.Selected = true;
                }
            }
            // No current shop in the list falls back to the first row, so a non-empty list always
            // has a selection.
            if (lvShops.SelectedItems.Count == 0 && lvShops.Items.Count > 0)
            {
                lvShops.Items[0].Selected = true;
            }
            lvShops.EndUpdate();
            // An empty list disables both enter and login, so SelectedShop is null only while
            // nothing can act on it.
            btnEnter.Enabled = btnLogin.Enabled = lvShops.Items.Count > 0;
        }

        private LoginInfo SelectedShop
        {
            get { return lvShops.SelectedItems.Count > 0 ? lvShops.SelectedItems[0].Tag as LoginInfo : null; }
        }

        #region 添加店铺

        private void btnAddTaoBao_Click(object sender, EventArgs e)
        {
            TBShopReptile.LoginTaoBao();
            BindData();
        }

        private void btnAddPaiPai_Click(object sender, EventArgs e)
        {
            // Called with null rather than the selected shop; the rebind then shows whatever the
            // login added.
            PPApi.LoginPaiPai(null);
            BindData();
        }

        private void btnAddQQBuy_Click(object sender, EventArgs e)
        {
            QQBuyApi.LoginQQBuy(null);
            BindData();
        }

        private void btnAddCustomize_Click(object sender, EventArgs e)
        {
            using (FrmShopEdit frm = new FrmShopEdit() { ActType = ActionType.Add, IsCustomize = true, StartPosition = FormStartPosition.CenterScreen })
            {
                frm.ShowDialog();
            }
            BindData();
            // The main window's tree is also refreshed when it already exists.
            if (FrmMain.Instance != null)
            {
                FrmMain.Instance.InitTreeList(ActionType.Add);
            }
        }

        #endregion

        /// <summary>
        /// 登录选中的平台店铺（自定义店铺无需登录）
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            LoginInfo login = SelectedShop;
            // Custom shops and an empty selection return without touching CurrentShop.
            if (login == null || login.IsCustomize)
            {
                return;
            }
            if (login.IsTaoBao)
            {
                string nick;
                // The shop is passed by ref, so the helper may swap in another LoginInfo; the
                // object left in login is what becomes current below.
                TBShopReptile.LoginTaoBao(ref login, out nick);
            }
            else if (login.IsPaiPai)
            {
                PPApi.LoginPaiPai(login);
            }
            else if (login.IsQQBuy)
            {
                QQBuyApi.LoginQQBuy(login);
            }
            // Set whatever the login outcome, then the list is rebuilt so status and selection
            // reflect it.
            UserService.CurrentShop = login;
            BindData();
        }

        private void btnEnter_Click(object sender, EventArgs e)
        {
            LoginInfo login = SelectedShop;
            if (login == null)
            {
                UIHelper.ShowMessage("请先添加店铺。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UserService.CurrentShop = login;
            // Setting DialogResult closes the form for the caller to open the main window.
            this.DialogResult = DialogResult.OK;
        }

        private void lvShops_DoubleClick(object sender, EventArgs e)
        {
            btnEnter_Click(sender, e);
        }
    }
}
