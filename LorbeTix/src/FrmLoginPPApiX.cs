/*
 * Modal dialog that collects a seller QQ number and an access token; the caller reads the trimmed
 * QQ and TOKEN values after ShowDialog returns OK, and btnOK_Click returns OK only once both pass
 * its checks.
 */
using System;
using System.Windows.Forms;
using LorbeTix.Helper;

namespace LorbeTix
{
    /// <summary>
    /// 拍拍店铺授权：输入卖家QQ号和授权页给出的访问令牌
    /// </summary>
    public class FrmLoginPPApiX : BaseForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl lblQQ;
        private DevExpress.XtraEditors.LabelControl lblToken;
        private TextBox txtQQ;
        private TextBox txtToken;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;

        public FrmLoginPPApiX()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 卖家QQ号
        /// </summary>
        public string QQ
        {
            // Trimmed on every read, so leading or trailing spaces never reach the caller; the
            // setter lets a caller prefill the box before showing the dialog.
            get { return txtQQ.Text.Trim(); }
            set { txtQQ.Text = value; }
        }

        /// <summary>
        /// 访问令牌
        /// </summary>
        public string TOKEN
        {
            get { return txtToken.Text.Trim(); }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            long uin;
            // The QQ text must parse as a long ("12345" passes, "12a45" fails) and the trimmed
            // token must not be empty; otherwise a message is shown and the dialog stays open.
            if (!long.TryParse(QQ, out uin) || TOKEN.Length == 0)
            {
                UIHelper.ShowMessage("请输入正确的QQ号和授权令牌！", "提示");
                return;
            }
            // Setting DialogResult on a modally shown form closes it and makes ShowDialog return
            // OK.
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
            this.lblQQ = new DevExpress.XtraEditors.LabelControl();
            this.lblToken = new DevExpress.XtraEditors.LabelControl();
            this.txtQQ = new System.Windows.Forms.TextBox();
            this.txtToken = new System.Windows.Forms.TextBox();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblQQ / txtQQ
            // 
            this.lblQQ.Location = new System.Drawing.Point(16, 19);
            this.lblQQ.Name = "lblQQ";
            this.lblQQ.Text = "卖家QQ：";
            this.txtQQ.Location = new System.Drawing.Point(90, 16);
            this.txtQQ.Name = "txtQQ";
            this.txtQQ.Size = new System.Drawing.Size(220, 21);
            this.txtQQ.TabIndex = 0;
            // 
            // lblToken / txtToken
            // 
            this.lblToken.Location = new System.Drawing.Point(16, 49);
            this.lblToken.Name = "lblToken";
            this.lblToken.Text = "授权令牌：";
            this.txtToken.Location = new System.Drawing.Point(90, 46);
            this.txtToken.Name = "txtToken";
            this.txtToken.Size = new System.Drawing.Size(220, 21);
            this.txtToken.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(154, 82);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "授权";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(235, 82);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmLoginPPApiX
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(326, 118);
            this.Controls.Add(this.lblQQ);
            this.Controls.Add(this.txtQQ);
            this.Controls.Add(this.lblToken);
            this.Controls.Add(this.txtToken);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLoginPPApiX";
            this.Text = "拍拍店铺授权";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
