namespace LorbeTix
{
    partial class ConfirmMessageForm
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
            this.lblPrinted = new DevExpress.XtraEditors.LabelControl();
            this.txtPrinted = new System.Windows.Forms.TextBox();
            this.lblLost = new DevExpress.XtraEditors.LabelControl();
            this.txtLost = new System.Windows.Forms.TextBox();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnWithLost = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            this.lblPrinted.Location = new System.Drawing.Point(12, 10);
            this.lblPrinted.Name = "lblPrinted";
            this.txtPrinted.Location = new System.Drawing.Point(12, 30);
            this.txtPrinted.Multiline = true;
            this.txtPrinted.ReadOnly = true;
            this.txtPrinted.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtPrinted.Size = new System.Drawing.Size(470, 120);
            this.lblLost.Location = new System.Drawing.Point(12, 160);
            this.lblLost.Name = "lblLost";
            this.txtLost.Location = new System.Drawing.Point(12, 180);
            this.txtLost.Multiline = true;
            this.txtLost.ReadOnly = true;
            this.txtLost.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLost.Size = new System.Drawing.Size(470, 100);
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(180, 292);
            this.btnOK.Size = new System.Drawing.Size(90, 23);
            this.btnOK.Text = "继续打印";
            this.btnWithLost.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnWithLost.Location = new System.Drawing.Point(280, 292);
            this.btnWithLost.Size = new System.Drawing.Size(110, 23);
            this.btnWithLost.Text = "一起打印未勾选的";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(400, 292);
            this.btnCancel.Size = new System.Drawing.Size(82, 23);
            this.btnCancel.Text = "取消";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(494, 326);
            this.Controls.Add(this.lblPrinted);
            this.Controls.Add(this.txtPrinted);
            this.Controls.Add(this.lblLost);
            this.Controls.Add(this.txtLost);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnWithLost);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfirmMessageForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.ConfirmMessageForm_Load);
            this.ResumeLayout(false);
        }
        #endregion

        private DevExpress.XtraEditors.LabelControl lblPrinted;
        private System.Windows.Forms.TextBox txtPrinted;
        private DevExpress.XtraEditors.LabelControl lblLost;
        private System.Windows.Forms.TextBox txtLost;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnWithLost;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
