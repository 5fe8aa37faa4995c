/*
 * Shows a fixed dialog with a static message that the feature is open only to subscribed users;
 * its single button closes it with OK.
 */
using System;
using System.Windows.Forms;

namespace LorbeTix
{
    /// <summary>
    /// 版本提示：所用功能仅订购版提供
    /// </summary>
    public class FrmVersionTip : BaseForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl lblTip;
        private DevExpress.XtraEditors.SimpleButton btnOK;

        public FrmVersionTip()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Closing from the title bar instead leaves the result as Cancel.
            this.DialogResult = DialogResult.OK;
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
            this.lblTip = new DevExpress.XtraEditors.LabelControl();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblTip
            // 
            this.lblTip.Location = new System.Drawing.Point(24, 24);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(330, 42);
            this.lblTip.TabIndex = 0;
            this.lblTip.Text = "您当前使用的是标准版，该功能仅对订购版用户开放。\r\n请在服务市场订购后重新登录使用。";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(150, 84);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FrmVersionTip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 124);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblTip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmVersionTip";
            this.Text = "版本提示";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
