/*
 * Two radio buttons choose the backup scope. OK and Cancel close the dialog by setting
 * DialogResult, and the caller reads ExportType afterwards. Nothing is exported here.
 */
using System;
using System.Windows.Forms;

namespace LorbeTix.PaiPai
{
    /// <summary>
    /// 备份商品简称：选择备份当前店铺还是全部店铺
    /// </summary>
    public class FrmGoodsExport : BaseForm
    {
        /// <summary>
        /// 备份范围
        /// </summary>
        public enum ExportShopType
        {
            /// <summary>
            /// 当前店铺
            /// </summary>
            Current,
            /// <summary>
            /// 全部店铺
            /// </summary>
            All
        }

        private System.ComponentModel.IContainer components = null;
        private RadioButton rdoCurrent;
        private RadioButton rdoAll;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;

        public FrmGoodsExport()
        {
            InitializeComponent();
        }

        public ExportShopType ExportType
        {
            // Anything other than the checked Current button counts as All. Current is checked by
            // default in InitializeComponent.
            get { return rdoCurrent.Checked ? ExportShopType.Current : ExportShopType.All; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modally shown form closes it and returns this value from
            // ShowDialog.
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
            this.rdoCurrent = new System.Windows.Forms.RadioButton();
            this.rdoAll = new System.Windows.Forms.RadioButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // rdoCurrent
            // 
            this.rdoCurrent.Checked = true;
            this.rdoCurrent.Location = new System.Drawing.Point(24, 16);
            this.rdoCurrent.Name = "rdoCurrent";
            this.rdoCurrent.Size = new System.Drawing.Size(200, 22);
            this.rdoCurrent.TabIndex = 0;
            this.rdoCurrent.Text = "备份当前店铺的商品简称";
            // 
            // rdoAll
            // 
            this.rdoAll.Location = new System.Drawing.Point(24, 44);
            this.rdoAll.Name = "rdoAll";
            this.rdoAll.Size = new System.Drawing.Size(200, 22);
            this.rdoAll.TabIndex = 1;
            this.rdoAll.Text = "备份全部店铺的商品简称";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(70, 80);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(151, 80);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmGoodsExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(244, 116);
            this.Controls.Add(this.rdoCurrent);
            this.Controls.Add(this.rdoAll);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmGoodsExport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "备份商品简称";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
