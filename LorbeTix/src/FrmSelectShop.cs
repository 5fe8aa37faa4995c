/*
 * Lists the logged-in accounts from UserService and returns the chosen one through SelectedShop.
 * The caller passes a screen point in the constructor. It is applied in Load, since StartPosition
 * is Manual. OK and double-click share one handler, which sets DialogResult only when SelectedShop
 * yields a value. Cancel always closes with Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Garroren.Model;
using LorbeTix.Biz;
using LorbeTix.Data;

namespace LorbeTix
{
    /// <summary>
    /// 选择一个已登录的店铺，窗口在指定的屏幕位置打开
    /// </summary>
    public class FrmSelectShop : BaseForm
    {
        private System.ComponentModel.IContainer components = null;
        private ListBox lstShops;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        /// <summary>
        /// Applied in Load and not in the constructor. With Manual start position, the form keeps
        /// this point when shown.
        /// </summary>
        private Point _location;

        public FrmSelectShop(Point location)
        {
            InitializeComponent();
            _location = location;
            foreach (LoginInfo info in UserService.LoginUsers)
            {
                lstShops.Items.Add(info);
            }
            // The list shows each entry's ShopName property.
            lstShops.DisplayMember = "ShopName";
        }

        /// <summary>
        /// 选中的店铺（LoginInfo）
        /// </summary>
        public ShopInfo SelectedShop
        {
            get { return lstShops.SelectedItem as ShopInfo; }
        }

        private void FrmSelectShop_Load(object sender, EventArgs e)
        {
            this.Location = _location;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Without a value the dialog stays open; double-clicking empty space does nothing.
            if (SelectedShop == null) return;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lstShops = new System.Windows.Forms.ListBox();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lstShops
            // 
            this.lstShops.Location = new System.Drawing.Point(8, 8);
            this.lstShops.Name = "lstShops";
            this.lstShops.Size = new System.Drawing.Size(224, 160);
            this.lstShops.TabIndex = 0;
            this.lstShops.DoubleClick += new System.EventHandler(this.btnOK_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(76, 176);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(157, 176);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmSelectShop
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(240, 208);
            this.Controls.Add(this.lstShops);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmSelectShop";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "选择店铺";
            this.Load += new System.EventHandler(this.FrmSelectShop_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
