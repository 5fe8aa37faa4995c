namespace LorbeTix
{
    partial class SuggestForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.lblContent = new DevExpress.XtraEditors.LabelControl();
            this.txtContent = new DevExpress.XtraEditors.MemoEdit();
            this.lblContact = new DevExpress.XtraEditors.LabelControl();
            this.txtContact = new DevExpress.XtraEditors.TextEdit();
            this.btnSubmit = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            this.lblContent.Location = new System.Drawing.Point(15, 12);
            this.lblContent.Text = "您的意见或建议：";
            this.txtContent.Location = new System.Drawing.Point(15, 32);
            this.txtContent.Name = "txtContent";
            this.txtContent.Size = new System.Drawing.Size(400, 150);
            this.lblContact.Location = new System.Drawing.Point(15, 195);
            this.lblContact.Text = "联系方式（QQ/电话/邮箱）：";
            this.txtContact.Location = new System.Drawing.Point(175, 192);
            this.txtContact.Name = "txtContact";
            this.txtContact.Size = new System.Drawing.Size(240, 21);
            this.btnSubmit.Location = new System.Drawing.Point(259, 225);
            this.btnSubmit.Size = new System.Drawing.Size(75, 23);
            this.btnSubmit.Text = "提交";
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(340, 225);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "关闭";
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(430, 260);
            this.Controls.Add(this.lblContent);
            this.Controls.Add(this.txtContent);
            this.Controls.Add(this.lblContact);
            this.Controls.Add(this.txtContact);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SuggestForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "意见反馈";
            this.ResumeLayout(false);
        }
        #endregion

        private DevExpress.XtraEditors.LabelControl lblContent;
        private DevExpress.XtraEditors.MemoEdit txtContent;
        private DevExpress.XtraEditors.LabelControl lblContact;
        private DevExpress.XtraEditors.TextEdit txtContact;
        private DevExpress.XtraEditors.SimpleButton btnSubmit;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
