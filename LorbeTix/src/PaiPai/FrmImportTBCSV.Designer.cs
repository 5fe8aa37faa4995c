namespace LorbeTix.PaiPai
{
    partial class FrmImportTBCSV
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl lblOrder;
        private DevExpress.XtraEditors.TextEdit txtOrder;
        private DevExpress.XtraEditors.SimpleButton btnOrder;
        private DevExpress.XtraEditors.LabelControl lblDetail;
        private DevExpress.XtraEditors.TextEdit txtDetail;
        private DevExpress.XtraEditors.SimpleButton btnDetail;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnClose;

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
            this.lblOrder = new DevExpress.XtraEditors.LabelControl();
            this.txtOrder = new DevExpress.XtraEditors.TextEdit();
            this.btnOrder = new DevExpress.XtraEditors.SimpleButton();
            this.lblDetail = new DevExpress.XtraEditors.LabelControl();
            this.txtDetail = new DevExpress.XtraEditors.TextEdit();
            this.btnDetail = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            this.lblOrder.Location = new System.Drawing.Point(12, 17);
            this.lblOrder.Name = "lblOrder";
            this.lblOrder.Text = "订单报表Csv文件：";
            this.txtOrder.Location = new System.Drawing.Point(121, 14);
            this.txtOrder.Name = "txtOrder";
            this.txtOrder.Properties.ReadOnly = true;
            this.txtOrder.Size = new System.Drawing.Size(253, 21);
            this.btnOrder.Location = new System.Drawing.Point(382, 13);
            this.btnOrder.Name = "btnOrder";
            this.btnOrder.Size = new System.Drawing.Size(51, 23);
            this.btnOrder.Text = "浏览...";
            this.btnOrder.Click += new System.EventHandler(this.btnOrder_Click);
            this.lblDetail.Location = new System.Drawing.Point(12, 51);
            this.lblDetail.Name = "lblDetail";
            this.lblDetail.Text = "宝贝报表Csv文件：";
            this.txtDetail.Location = new System.Drawing.Point(121, 48);
            this.txtDetail.Name = "txtDetail";
            this.txtDetail.Properties.ReadOnly = true;
            this.txtDetail.Size = new System.Drawing.Size(253, 21);
            this.btnDetail.Location = new System.Drawing.Point(382, 47);
            this.btnDetail.Name = "btnDetail";
            this.btnDetail.Size = new System.Drawing.Size(51, 23);
            this.btnDetail.Text = "浏览...";
            this.btnDetail.Click += new System.EventHandler(this.btnDetail_Click);
            this.btnOK.Location = new System.Drawing.Point(100, 90);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "导入";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnClose.Location = new System.Drawing.Point(234, 90);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmImportTBCSV
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(450, 122);
            this.Controls.Add(this.lblOrder);
            this.Controls.Add(this.txtOrder);
            this.Controls.Add(this.btnOrder);
            this.Controls.Add(this.lblDetail);
            this.Controls.Add(this.txtDetail);
            this.Controls.Add(this.btnDetail);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnClose);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmImportTBCSV";
            this.Text = "导入淘宝CSV";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
