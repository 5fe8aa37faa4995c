namespace LorbeTix
{
    partial class FrmSMSRecharge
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
            this.lblPassport = new DevExpress.XtraEditors.LabelControl();
            this.lblBalance = new DevExpress.XtraEditors.LabelControl();
            this.lblPackage = new DevExpress.XtraEditors.LabelControl();
            this.cmbPackage = new System.Windows.Forms.ComboBox();
            this.btnRecharge = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            this.lblPassport.Location = new System.Drawing.Point(16, 16);
            this.lblPassport.Name = "lblPassport";
            this.lblBalance.Location = new System.Drawing.Point(16, 42);
            this.lblBalance.Name = "lblBalance";
            this.lblPackage.Location = new System.Drawing.Point(16, 74);
            this.lblPackage.Name = "lblPackage";
            this.lblPackage.Text = "充值套餐：";
            this.cmbPackage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPackage.Location = new System.Drawing.Point(86, 70);
            this.cmbPackage.Name = "cmbPackage";
            this.cmbPackage.Size = new System.Drawing.Size(220, 21);
            this.btnRecharge.Location = new System.Drawing.Point(130, 110);
            this.btnRecharge.Name = "btnRecharge";
            this.btnRecharge.Size = new System.Drawing.Size(82, 23);
            this.btnRecharge.Text = "充值";
            this.btnRecharge.Click += new System.EventHandler(this.btnRecharge_Click);
            this.btnClose.Location = new System.Drawing.Point(224, 110);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(82, 23);
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(322, 148);
            this.Controls.Add(this.lblPassport);
            this.Controls.Add(this.lblBalance);
            this.Controls.Add(this.lblPackage);
            this.Controls.Add(this.cmbPackage);
            this.Controls.Add(this.btnRecharge);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSMSRecharge";
            this.Text = "短信充值";
            this.Load += new System.EventHandler(this.FrmSMSRecharge_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private DevExpress.XtraEditors.LabelControl lblPassport;
        private DevExpress.XtraEditors.LabelControl lblBalance;
        private DevExpress.XtraEditors.LabelControl lblPackage;
        private System.Windows.Forms.ComboBox cmbPackage;
        private DevExpress.XtraEditors.SimpleButton btnRecharge;
        private DevExpress.XtraEditors.SimpleButton btnClose;
    }
}
