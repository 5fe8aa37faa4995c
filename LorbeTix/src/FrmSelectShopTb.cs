/*
 * Builds a small fixed dialog in code that lists Taobao shops from the logged-in user list and
 * lets the caller read back the one chosen. Double-clicking an entry and pressing OK share one
 * handler, which closes the dialog with OK only when an entry is selected. The Cancel button, also
 * used for Esc, closes it with Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LorbeTix.Biz;
using LorbeTix.Data;

namespace LorbeTix
{
    /// <summary>
    /// 选择一个淘宝店铺（不含自定义店铺），窗口在指定位置打开；onlineOnly 为 true 时只列已登录的店铺
    /// </summary>
    public class FrmSelectShopTb : BaseForm
    {
        private ListBox lstShops = new ListBox();

        public FrmSelectShopTb(Point location, bool onlineOnly)
        {
            this.Text = "选择淘宝店铺";
            this.StartPosition = FormStartPosition.Manual;
            this.Location = location;
            this.ClientSize = new Size(260, 230);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            // Keeps Taobao shops that are not customize shops. When onlineOnly is false the third
            // condition is always true, so offline shops are listed too. Items are LoginInfo
            // objects, so the list shows whatever their ToString returns.
            foreach (LoginInfo login in UserService.LoginUsers.FindAll(o => o.IsTaoBao && !o.IsCustomize && (!onlineOnly || o.IsOnline)))
            {
                lstShops.Items.Add(login);
            }
            lstShops.SetBounds(8, 8, 244, 180);
            lstShops.DoubleClick += new EventHandler(btnOK_Click);
            DevExpress.XtraEditors.SimpleButton btnOK = new DevExpress.XtraEditors.SimpleButton() { Text = "确定" };
            DevExpress.XtraEditors.SimpleButton btnCancel = new DevExpress.XtraEditors.SimpleButton() { Text = "取消", DialogResult = DialogResult.Cancel };
            btnOK.SetBounds(88, 196, 78, 26);
            btnCancel.SetBounds(174, 196, 78, 26);
            btnOK.Click += new EventHandler(btnOK_Click);
            this.Controls.AddRange(new Control[] { lstShops, btnOK, btnCancel });
            this.CancelButton = btnCancel;
        }

        /// <summary>
        /// 选中的店铺
        /// </summary>
        public LoginInfo SelectedShop
        {
            // Yields null when no entry is selected, because "as" turns a null SelectedItem into
            // null.
            get { return lstShops.SelectedItem as LoginInfo; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With no selection the dialog stays open, so a caller that receives OK always finds
            // SelectedShop non-null.
            if (SelectedShop != null)
            {
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
