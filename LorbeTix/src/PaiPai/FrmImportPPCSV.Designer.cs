namespace LorbeTix.PaiPai
{
    partial class FrmImportPPCSV
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl lblOrder;
        private DevExpress.XtraEditors.TextEdit txtOrder;
        private DevExpress.XtraEditors.SimpleButton btnOrder;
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
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            this.lblOrder.Location = new System.Drawing.Point(12, 17);
            this.lblOrder.Name = "lblOrder";
            this.lblOrder.Text = "订单Csv文件：";
            this.txtOrder.Location = new System.Drawing.Point(121, 14);
            this.txtOrder.Name = "txtOrder";
            this.txtOrder.Properties.ReadOnly = true;
            this.txtOrder.Size = new System.Drawing.Size(253, 21);
            this.btnOrder.Location = new System.Drawing.Point(382, 13);
            this.btnOrder.Name = "btnOrder";
            this.btnOrder.Size = new System.Drawing.Size(51, 23);
            this.btnOrder.Text = "浏览...";
            this.btnOrder.Click += new System.EventHandler(this.btnOrder_Click);
            this.btnOK.Location = new System.Drawing.Point(100, 56);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "导入";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnClose.Location = new System.Drawing.Point(234, 56);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmImportPPCSV
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(450, 88);
            this.Controls.Add(this.lblOrder);
            this.Controls.Add(this.txtOrder);
            this.Controls.Add(this.btnOrder);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnClose);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmImportPPCSV";
            this.Text = "导入拍拍CSV";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
