namespace LorbeTix
{
    partial class FrmCheckLog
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCheckLog));
            this.gcCheckLog = new DevExpress.XtraGrid.GridControl();
            this.gvCheckLog = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTradeNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrderNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCheckDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCheckTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colShopType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colShopIdent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.btnMaybeError = new DevExpress.XtraEditors.SimpleButton();
            this.cmbShipBillStatus = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.cmbDlyBillStatus = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.cmbCheckType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.cmbShops = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.imgsPrint = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gcCheckLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCheckLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbShipBillStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDlyBillStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCheckType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbShops.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gcCheckLog
            // 
            this.gcCheckLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcCheckLog.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gcCheckLog.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gcCheckLog.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gcCheckLog.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gcCheckLog.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gcCheckLog.Location = new System.Drawing.Point(0, 39);
            this.gcCheckLog.MainView = this.gvCheckLog;
            this.gcCheckLog.Name = "gcCheckLog";
            this.gcCheckLog.Size = new System.Drawing.Size(833, 363);
            this.gcCheckLog.TabIndex = 0;
            this.gcCheckLog.UseEmbeddedNavigator = true;
            this.gcCheckLog.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvCheckLog});
            // 
            // gvCheckLog
            // 
            this.gvCheckLog.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTradeNo,
            this.colOrderNo,
            this.colCheckDesc,
            this.colCheckTime,
            this.colShopType,
            this.colShopIdent});
            this.gvCheckLog.GridControl = this.gcCheckLog;
            this.gvCheckLog.Name = "gvCheckLog";
            this.gvCheckLog.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.Click;
            this.gvCheckLog.OptionsBehavior.ReadOnly = true;
            this.gvCheckLog.OptionsSelection.MultiSelect = true;
            this.gvCheckLog.OptionsView.ShowGroupPanel = false;
            this.gvCheckLog.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gvCheckLog_RowStyle);
            // 
            // colTradeNo
            // 
            this.colTradeNo.Caption = "交易编号";
            this.colTradeNo.FieldName = "TradeNo";
            this.colTradeNo.Name = "colTradeNo";
            this.colTradeNo.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.colTradeNo.Visible = true;
            this.colTradeNo.VisibleIndex = 0;
            // 
            // colOrderNo
            // 
            this.colOrderNo.Caption = "子订单编号";
            this.colOrderNo.FieldName = "OrderNo";
            this.colOrderNo.Name = "colOrderNo";
            this.colOrderNo.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.colOrderNo.Visible = true;
            this.colOrderNo.VisibleIndex = 1;
            // 
            // colCheckDesc
            // 
            this.colCheckDesc.Caption = "描述";
            this.colCheckDesc.FieldName = "CheckDesc";
            this.colCheckDesc.Name = "colCheckDesc";
            this.colCheckDesc.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.colCheckDesc.Visible = true;
            this.colCheckDesc.VisibleIndex = 2;
            // 
            // colCheckTime
            // 
            this.colCheckTime.Caption = "验单时间";
            this.colCheckTime.DisplayFormat.FormatString = "yy-MM-dd HH:mm";
            this.colCheckTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colCheckTime.FieldName = "CheckTime";
            this.colCheckTime.Name = "colCheckTime";
            this.colCheckTime.OptionsColumn.AllowEdit = false;
            this.colCheckTime.Visible = true;
            this.colCheckTime.VisibleIndex = 3;
            // 
            // colShopType
            // 
            this.colShopType.Caption = "店铺类型";
            this.colShopType.FieldName = "ShopTypeText";
            this.colShopType.Name = "colShopType";
            this.colShopType.Visible = true;
            this.colShopType.VisibleIndex = 4;
            // 
            // colShopIdent
            // 
            this.colShopIdent.Caption = "卖家账号";
            this.colShopIdent.FieldName = "ShopIdent";
            this.colShopIdent.Name = "colShopIdent";
            this.colShopIdent.Visible = true;
            this.colShopIdent.VisibleIndex = 5;
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.btnMaybeError);
            this.panelControl2.Controls.Add(this.cmbShipBillStatus);
            this.panelControl2.Controls.Add(this.cmbDlyBillStatus);
            this.panelControl2.Controls.Add(this.cmbCheckType);
            this.panelControl2.Controls.Add(this.labelControl3);
            this.panelControl2.Controls.Add(this.labelControl2);
            this.panelControl2.Controls.Add(this.labelControl1);
            this.panelControl2.Controls.Add(this.cmbShops);
            this.panelControl2.Controls.Add(this.labelControl6);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(833, 39);
            this.panelControl2.TabIndex = 2;
            // 
            // btnMaybeError
            // 
            this.btnMaybeError.Location = new System.Drawing.Point(715, 8);
            this.btnMaybeError.Name = "btnMaybeError";
            this.btnMaybeError.Size = new System.Drawing.Size(103, 23);
            this.btnMaybeError.TabIndex = 39;
            this.btnMaybeError.Text = "可能作废的单据";
            this.btnMaybeError.ToolTip = "可能作废的单据是指“快递单”或“发货单”已打印的单据。";
            this.btnMaybeError.Click += new System.EventHandler(this.btnMaybeError_Click);
            // 
            // cmbShipBillStatus
            // 
            this.cmbShipBillStatus.EditValue = -1;
            this.cmbShipBillStatus.Location = new System.Drawing.Point(609, 9);
            this.cmbShipBillStatus.Name = "cmbShipBillStatus";
            this.cmbShipBillStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbShipBillStatus.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("--全部--", -1, -1)});
            this.cmbShipBillStatus.Size = new System.Drawing.Size(80, 21);
            this.cmbShipBillStatus.TabIndex = 38;
            this.cmbShipBillStatus.SelectedIndexChanged += new System.EventHandler(this.cmbShipBillStatus_SelectedIndexChanged);
            // 
            // cmbDlyBillStatus
            // 
            this.cmbDlyBillStatus.EditValue = -1;
            this.cmbDlyBillStatus.Location = new System.Drawing.Point(467, 9);
            this.cmbDlyBillStatus.Name = "cmbDlyBillStatus";
            this.cmbDlyBillStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbDlyBillStatus.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("--全部--", -1, -1)});
            this.cmbDlyBillStatus.Size = new System.Drawing.Size(80, 21);
            this.cmbDlyBillStatus.TabIndex = 38;
            this.cmbDlyBillStatus.SelectedIndexChanged += new System.EventHandler(this.cmbDlyBillStatus_SelectedIndexChanged);
            // 
            // cmbCheckType
            // 
            this.cmbCheckType.EditValue = "--全部--";
            this.cmbCheckType.Location = new System.Drawing.Point(323, 9);
            this.cmbCheckType.Name = "cmbCheckType";
            this.cmbCheckType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbCheckType.Properties.DropDownRows = 10;
            this.cmbCheckType.Properties.Items.AddRange(new object[] {
            "--全部--",
            "订单关闭",
            "订单退款"});
            this.cmbCheckType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbCheckType.Size = new System.Drawing.Size(79, 21);
            this.cmbCheckType.TabIndex = 37;
            this.cmbCheckType.SelectedIndexChanged += new System.EventHandler(this.cmbCheckType_SelectedIndexChanged);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(559, 12);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(48, 14);
            this.labelControl3.TabIndex = 36;
            this.labelControl3.Text = "发货单：";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(417, 12);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(48, 14);
            this.labelControl2.TabIndex = 36;
            this.labelControl2.Text = "快递单：";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(260, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 14);
            this.labelControl1.TabIndex = 36;
            this.labelControl1.Text = "验单类型：";
            // 
            // cmbShops
            // 
            this.cmbShops.EditValue = "";
            this.cmbShops.Location = new System.Drawing.Point(75, 9);
            this.cmbShops.Name = "cmbShops";
            this.cmbShops.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbShops.Properties.DropDownRows = 10;
            this.cmbShops.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbShops.Size = new System.Drawing.Size(171, 21);
            this.cmbShops.TabIndex = 37;
            this.cmbShops.SelectedIndexChanged += new System.EventHandler(this.cmbShops_SelectedIndexChanged);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(12, 12);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(60, 14);
            this.labelControl6.TabIndex = 36;
            this.labelControl6.Text = "店铺名称：";
            // 
            // imgsPrint
            // 
            this.imgsPrint.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgsPrint.ImageStream")));
            this.imgsPrint.TransparentColor = System.Drawing.Color.Transparent;
            this.imgsPrint.Images.SetKeyName(0, "红副本.png");
            this.imgsPrint.Images.SetKeyName(1, "绿副本.png");
            this.imgsPrint.Images.SetKeyName(2, "白副本.png");
            this.imgsPrint.Images.SetKeyName(3, "桔副本.png");
            this.imgsPrint.Images.SetKeyName(4, "黄副本.png");
            this.imgsPrint.Images.SetKeyName(5, "蓝副本.png");
            this.imgsPrint.Images.SetKeyName(6, "紫副本.png");
            this.imgsPrint.Images.SetKeyName(7, "青副本.png");
            // 
            // FrmCheckLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(833, 402);
            this.Controls.Add(this.gcCheckLog);
            this.Controls.Add(this.panelControl2);
            this.Name = "FrmCheckLog";
            this.Text = "验单日志";
            this.Load += new System.EventHandler(this.FrmCheckLog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gcCheckLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCheckLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbShipBillStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDlyBillStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCheckType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbShops.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraGrid.GridControl gcCheckLog;
        private DevExpress.XtraGrid.Views.Grid.GridView gvCheckLog;
        private DevExpress.XtraGrid.Columns.GridColumn colTradeNo;
        private DevExpress.XtraGrid.Columns.GridColumn colOrderNo;
        private DevExpress.XtraGrid.Columns.GridColumn colCheckDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colCheckTime;
        private DevExpress.XtraGrid.Columns.GridColumn colShopType;
        private DevExpress.XtraGrid.Columns.GridColumn colShopIdent;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.ComboBoxEdit cmbShops;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.ComboBoxEdit cmbCheckType;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbDlyBillStatus;
        private System.Windows.Forms.ImageList imgsPrint;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbShipBillStatus;
        private DevExpress.XtraEditors.SimpleButton btnMaybeError;
    }
}
