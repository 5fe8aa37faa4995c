/*
 * Asks for a new buyer group name and closes with OK only when the trimmed text is not empty; the
 * caller reads GroupName afterwards.
 */
using System;
using System.Windows.Forms;
using LorbeTix.Helper;

namespace LorbeTix.Dialog
{
    /// <summary>
    /// 输入新买家分组的名称
    /// </summary>
    public class FrmBuyerGroupName : BaseForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl lblName;
        private TextBox txtGroupName;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;

        public FrmBuyerGroupName()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 分组名称
        /// </summary>
        public string GroupName
        {
            // The text is trimmed on each read, so "  A  " yields "A" while the text box keeps its
            // spaces.
            get { return txtGroupName.Text.Trim(); }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Whitespace-only input is rejected here. Enter also reaches this handler because
            // btnOK is the AcceptButton, and MaxLength caps input at 50 characters.
            if (GroupName.Length == 0)
            {
                UIHelper.ShowMessage("请输入分组名称！", "提示");
                return;
            }
            // Setting DialogResult closes the dialog when it was shown with ShowDialog.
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
            this.lblName = new DevExpress.XtraEditors.LabelControl();
            this.txtGroupName = new System.Windows.Forms.TextBox();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(20, 23);
            this.lblName.Name = "lblName";
            this.lblName.TabIndex = 0;
            this.lblName.Text = "分组名称：";
            // 
            // txtGroupName
            // 
            this.txtGroupName.Location = new System.Drawing.Point(96, 20);
            this.txtGroupName.MaxLength = 50;
            this.txtGroupName.Name = "txtGroupName";
            this.txtGroupName.Size = new System.Drawing.Size(200, 21);
            this.txtGroupName.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(140, 56);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(221, 56);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmBuyerGroupName
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(316, 92);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtGroupName);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBuyerGroupName";
            this.Text = "新建买家分组";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
