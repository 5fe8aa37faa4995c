namespace LorbeTix.PaiPai
{
    partial class FrmAdvanceSearchPP
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl lblTradeNo;
        private DevExpress.XtraEditors.TextEdit txtTradeNo;
        private DevExpress.XtraEditors.LabelControl lblBuyer;
        private DevExpress.XtraEditors.TextEdit txtBuyer;
        private DevExpress.XtraEditors.LabelControl lblReceiverName;
        private DevExpress.XtraEditors.TextEdit txtReceiverName;
        private DevExpress.XtraEditors.LabelControl lblMobile;
        private DevExpress.XtraEditors.TextEdit txtMobile;
        private DevExpress.XtraEditors.LabelControl lblGoodsTitle;
        private DevExpress.XtraEditors.TextEdit txtGoodsTitle;
        private DevExpress.XtraEditors.LabelControl lblDateFrom;
        private DevExpress.XtraEditors.DateEdit dateFrom;
        private DevExpress.XtraEditors.LabelControl lblDateTo;
        private DevExpress.XtraEditors.DateEdit dateTo;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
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
            this.lblTradeNo = new DevExpress.XtraEditors.LabelControl();
            this.txtTradeNo = new DevExpress.XtraEditors.TextEdit();
            this.lblBuyer = new DevExpress.XtraEditors.LabelControl();
            this.txtBuyer = new DevExpress.XtraEditors.TextEdit();
            this.lblReceiverName = new DevExpress.XtraEditors.LabelControl();
            this.txtReceiverName = new DevExpress.XtraEditors.TextEdit();
            this.lblMobile = new DevExpress.XtraEditors.LabelControl();
            this.txtMobile = new DevExpress.XtraEditors.TextEdit();
            this.lblGoodsTitle = new DevExpress.XtraEditors.LabelControl();
            this.txtGoodsTitle = new DevExpress.XtraEditors.TextEdit();
            this.lblDateFrom = new DevExpress.XtraEditors.LabelControl();
            this.dateFrom = new DevExpress.XtraEditors.DateEdit();
            this.lblDateTo = new DevExpress.XtraEditors.LabelControl();
            this.dateTo = new DevExpress.XtraEditors.DateEdit();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            this.lblTradeNo.Location = new System.Drawing.Point(12, 17);
            this.lblTradeNo.Name = "lblTradeNo";
            this.lblTradeNo.Text = "订单编号：";
            this.txtTradeNo.Location = new System.Drawing.Point(100, 14);
            this.txtTradeNo.Name = "txtTradeNo";
            this.txtTradeNo.Size = new System.Drawing.Size(200, 21);
            this.lblBuyer.Location = new System.Drawing.Point(12, 47);
            this.lblBuyer.Name = "lblBuyer";
            this.lblBuyer.Text = "买家：";
            this.txtBuyer.Location = new System.Drawing.Point(100, 44);
            this.txtBuyer.Name = "txtBuyer";
            this.txtBuyer.Size = new System.Drawing.Size(200, 21);
            this.lblReceiverName.Location = new System.Drawing.Point(12, 77);
            this.lblReceiverName.Name = "lblReceiverName";
            this.lblReceiverName.Text = "收货人：";
            this.txtReceiverName.Location = new System.Drawing.Point(100, 74);
            this.txtReceiverName.Name = "txtReceiverName";
            this.txtReceiverName.Size = new System.Drawing.Size(200, 21);
            this.lblMobile.Location = new System.Drawing.Point(12, 107);
            this.lblMobile.Name = "lblMobile";
            this.lblMobile.Text = "手机/电话：";
            this.txtMobile.Location = new System.Drawing.Point(100, 104);
            this.txtMobile.Name = "txtMobile";
            this.txtMobile.Size = new System.Drawing.Size(200, 21);
            this.lblGoodsTitle.Location = new System.Drawing.Point(12, 137);
            this.lblGoodsTitle.Name = "lblGoodsTitle";
            this.lblGoodsTitle.Text = "商品标题：";
            this.txtGoodsTitle.Location = new System.Drawing.Point(100, 134);
            this.txtGoodsTitle.Name = "txtGoodsTitle";
            this.txtGoodsTitle.Size = new System.Drawing.Size(200, 21);
            this.lblDateFrom.Location = new System.Drawing.Point(12, 167);
            this.lblDateFrom.Name = "lblDateFrom";
            this.lblDateFrom.Text = "下单时间从：";
            this.dateFrom.Location = new System.Drawing.Point(100, 164);
            this.dateFrom.Name = "dateFrom";
            this.dateFrom.Size = new System.Drawing.Size(200, 21);
            this.lblDateTo.Location = new System.Drawing.Point(12, 197);
            this.lblDateTo.Name = "lblDateTo";
            this.lblDateTo.Text = "至：";
            this.dateTo.Location = new System.Drawing.Point(100, 194);
            this.dateTo.Name = "dateTo";
            this.dateTo.Size = new System.Drawing.Size(200, 21);
            this.btnSearch.Location = new System.Drawing.Point(70, 230);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.Text = "查询";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            this.btnClose.Location = new System.Drawing.Point(180, 230);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmAdvanceSearchPP
            // 
            this.AcceptButton = this.btnSearch;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 264);
            this.Controls.Add(this.lblTradeNo);
            this.Controls.Add(this.txtTradeNo);
            this.Controls.Add(this.lblBuyer);
            this.Controls.Add(this.txtBuyer);
            this.Controls.Add(this.lblReceiverName);
            this.Controls.Add(this.txtReceiverName);
            this.Controls.Add(this.lblMobile);
            this.Controls.Add(this.txtMobile);
            this.Controls.Add(this.lblGoodsTitle);
            this.Controls.Add(this.txtGoodsTitle);
            this.Controls.Add(this.lblDateFrom);
            this.Controls.Add(this.dateFrom);
            this.Controls.Add(this.lblDateTo);
            this.Controls.Add(this.dateTo);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.btnClose);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAdvanceSearchPP";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "高级查询";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
