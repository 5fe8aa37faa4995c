namespace LorbeTix
{
    partial class FrmExitApp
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
            this.lblTip = new DevExpress.XtraEditors.LabelControl();
            this.btnSaveAndExit = new DevExpress.XtraEditors.SimpleButton();
            this.btnExit = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            this.lblTip.Location = new System.Drawing.Point(20, 20);
            this.lblTip.Name = "lblTip";
            this.lblTip.Text = "退出前是否保存当前的订单列表？\r\n保存后下次启动时订单仍在列表中。";
            this.btnSaveAndExit.Location = new System.Drawing.Point(20, 70);
            this.btnSaveAndExit.Size = new System.Drawing.Size(90, 25);
            this.btnSaveAndExit.Text = "保存并退出";
            this.btnSaveAndExit.Click += new System.EventHandler(this.btnSaveAndExit_Click);
            this.btnExit.Location = new System.Drawing.Point(120, 70);
            this.btnExit.Size = new System.Drawing.Size(90, 25);
            this.btnExit.Text = "直接退出";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            this.btnCancel.Location = new System.Drawing.Point(220, 70);
            this.btnCancel.Size = new System.Drawing.Size(90, 25);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.AcceptButton = this.btnSaveAndExit;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(330, 110);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.btnSaveAndExit);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmExitApp";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "退出";
            this.ResumeLayout(false);
        }
        #endregion

        private DevExpress.XtraEditors.LabelControl lblTip;
        private DevExpress.XtraEditors.SimpleButton btnSaveAndExit;
        private DevExpress.XtraEditors.SimpleButton btnExit;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
