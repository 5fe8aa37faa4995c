namespace LorbeTix.PaiPai
{
    partial class FrmImportLaShouCSV
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl lblOrder;
        private DevExpress.XtraEditors.TextEdit txtOrder;
        private DevExpress.XtraEditors.SimpleButton btnOrder;
        private DevExpress.XtraEditors.LabelControl lblProductName;
        private DevExpress.XtraEditors.TextEdit txtProductName;
        private DevExpress.XtraEditors.LabelControl lblPrice;
        private DevExpress.XtraEditors.TextEdit txtPrice;
        private DevExpress.XtraEditors.LabelControl lblDiscount;
        private DevExpress.XtraEditors.TextEdit txtDiscount;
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
            this.lblProductName = new DevExpress.XtraEditors.LabelControl();
            this.txtProductName = new DevExpress.XtraEditors.TextEdit();
            this.lblPrice = new DevExpress.XtraEditors.LabelControl();
            this.txtPrice = new DevExpress.XtraEditors.TextEdit();
            this.lblDiscount = new DevExpress.XtraEditors.LabelControl();
            this.txtDiscount = new DevExpress.XtraEditors.TextEdit();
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
            this.lblProductName.Location = new System.Drawing.Point(12, 51);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Text = "商品名称：";
            this.txtProductName.Location = new System.Drawing.Point(121, 48);
            this.txtProductName.Name = "txtProductName";
            this.txtProductName.Size = new System.Drawing.Size(120, 21);
            this.lblPrice.Location = new System.Drawing.Point(12, 85);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Text = "商品单价：";
            this.txtPrice.Location = new System.Drawing.Point(121, 82);
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.Size = new System.Drawing.Size(120, 21);
            this.lblDiscount.Location = new System.Drawing.Point(12, 119);
            this.lblDiscount.Name = "lblDiscount";
            this.lblDiscount.Text = "优惠金额：";
            this.txtDiscount.Location = new System.Drawing.Point(121, 116);
            this.txtDiscount.Name = "txtDiscount";
            this.txtDiscount.Size = new System.Drawing.Size(120, 21);
            this.btnOK.Location = new System.Drawing.Point(100, 158);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "导入";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnClose.Location = new System.Drawing.Point(234, 158);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmImportLaShouCSV
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(450, 190);
            this.Controls.Add(this.lblOrder);
            this.Controls.Add(this.txtOrder);
            this.Controls.Add(this.btnOrder);
            this.Controls.Add(this.lblProductName);
            this.Controls.Add(this.txtProductName);
            this.Controls.Add(this.lblPrice);
            this.Controls.Add(this.txtPrice);
            this.Controls.Add(this.lblDiscount);
            this.Controls.Add(this.txtDiscount);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnClose);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmImportLaShouCSV";
            this.Text = "导入拉手CSV";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
