namespace LorbeTix.PaiPai
{
    partial class FrmPaiPaiKDAndFaHuo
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
            this.lstTemplate = new System.Windows.Forms.ListBox();
            this.lblStatus = new DevExpress.XtraEditors.LabelControl();
            this.proBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            this.lstTemplate.Location = new System.Drawing.Point(12, 12);
            this.lstTemplate.Name = "lstTemplate";
            this.lstTemplate.Size = new System.Drawing.Size(400, 110);
            this.lblStatus.Location = new System.Drawing.Point(12, 132);
            this.lblStatus.Name = "lblStatus";
            this.proBar.Location = new System.Drawing.Point(12, 152);
            this.proBar.Name = "proBar";
            this.proBar.Properties.Step = 1;
            this.proBar.Properties.ShowTitle = true;
            this.proBar.Properties.PercentView = true;
            this.proBar.Size = new System.Drawing.Size(400, 18);
            this.btnPrint.Location = new System.Drawing.Point(256, 182);
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.Text = "打印";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(337, 182);
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.Text = "关闭";
            this.AcceptButton = this.btnPrint;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(424, 216);
            this.Controls.Add(this.lstTemplate);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.proBar);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPaiPaiKDAndFaHuo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "打印快递单";
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.ListBox lstTemplate;
        private DevExpress.XtraEditors.LabelControl lblStatus;
        private DevExpress.XtraEditors.ProgressBarControl proBar;
        private DevExpress.XtraEditors.SimpleButton btnPrint;
        private DevExpress.XtraEditors.SimpleButton btnClose;
    }
}
