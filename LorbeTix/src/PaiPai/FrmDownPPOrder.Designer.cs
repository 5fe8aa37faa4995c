namespace LorbeTix.PaiPai
{
    partial class FrmDownPPOrder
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
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pnlProgress = new DevExpress.XtraEditors.PanelControl();
            this.lblStatusDesc = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.cmbOrderStatus = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbShops = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lnkHelp = new System.Windows.Forms.LinkLabel();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.rdoCustomDate = new DevExpress.XtraEditors.CheckEdit();
            this.rgDatePeriod = new DevExpress.XtraEditors.RadioGroup();
            this.cmbToTime = new DevExpress.XtraEditors.ComboBoxEdit();
            this.dtToDate = new DevExpress.XtraEditors.DateEdit();
            this.dtFromDate = new DevExpress.XtraEditors.DateEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.cmbFromTime = new DevExpress.XtraEditors.ComboBoxEdit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlProgress)).BeginInit();
            this.pnlProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOrderStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbShops.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoCustomDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgDatePeriod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbToTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtToDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtToDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFromDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFromDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFromTime.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(319, 197);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 9;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(145, 197);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "开始下载";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pnlProgress);
            this.groupBox1.Controls.Add(this.labelControl1);
            this.groupBox1.Controls.Add(this.cmbOrderStatus);
            this.groupBox1.Controls.Add(this.cmbShops);
            this.groupBox1.Controls.Add(this.lnkHelp);
            this.groupBox1.Controls.Add(this.labelControl6);
            this.groupBox1.Controls.Add(this.rdoCustomDate);
            this.groupBox1.Controls.Add(this.rgDatePeriod);
            this.groupBox1.Controls.Add(this.cmbToTime);
            this.groupBox1.Controls.Add(this.dtToDate);
            this.groupBox1.Controls.Add(this.dtFromDate);
            this.groupBox1.Controls.Add(this.labelControl3);
            this.groupBox1.Controls.Add(this.labelControl2);
            this.groupBox1.Controls.Add(this.cmbFromTime);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(513, 179);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "店铺订单同步";
            // 
            // pnlProgress
            // 
            this.pnlProgress.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.pnlProgress.Controls.Add(this.lblStatusDesc);
            this.pnlProgress.Location = new System.Drawing.Point(18, 72);
            this.pnlProgress.Name = "pnlProgress";
            this.pnlProgress.Size = new System.Drawing.Size(475, 39);
            this.pnlProgress.TabIndex = 40;
            // 
            // lblStatusDesc
            // 
            this.lblStatusDesc.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.lblStatusDesc.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblStatusDesc.Location = new System.Drawing.Point(8, 5);
            this.lblStatusDesc.Name = "lblStatusDesc";
            this.lblStatusDesc.Size = new System.Drawing.Size(457, 14);
            this.lblStatusDesc.TabIndex = 38;
            this.lblStatusDesc.Text = "这里显示订单状态说明";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(26, 50);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 14);
            this.labelControl1.TabIndex = 2;
            this.labelControl1.Text = "订单状态：";
            // 
            // cmbOrderStatus
            // 
            this.cmbOrderStatus.Location = new System.Drawing.Point(94, 47);
            this.cmbOrderStatus.Name = "cmbOrderStatus";
            this.cmbOrderStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbOrderStatus.Properties.DropDownRows = 9;
            this.cmbOrderStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbOrderStatus.Size = new System.Drawing.Size(171, 21);
            this.cmbOrderStatus.TabIndex = 0;
            this.cmbOrderStatus.SelectedIndexChanged += new System.EventHandler(this.cmbOrderStatus_SelectedIndexChanged);
            // 
            // cmbShops
            // 
            this.cmbShops.EditValue = "";
            this.cmbShops.Location = new System.Drawing.Point(94, 19);
            this.cmbShops.Name = "cmbShops";
            this.cmbShops.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbShops.Properties.DropDownRows = 10;
            this.cmbShops.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbShops.Size = new System.Drawing.Size(171, 21);
            this.cmbShops.TabIndex = 39;
            // 
            // lnkHelp
            // 
            this.lnkHelp.AutoSize = true;
            this.lnkHelp.Location = new System.Drawing.Point(272, 50);
            this.lnkHelp.Name = "lnkHelp";
            this.lnkHelp.Size = new System.Drawing.Size(79, 14);
            this.lnkHelp.TabIndex = 9;
            this.lnkHelp.TabStop = true;
            this.lnkHelp.Text = "查看状态说明";
            this.lnkHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkHelp_LinkClicked);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(26, 22);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(60, 14);
            this.labelControl6.TabIndex = 38;
            this.labelControl6.Text = "店铺名称：";
            // 
            // rdoCustomDate
            // 
            this.rdoCustomDate.Location = new System.Drawing.Point(23, 148);
            this.rdoCustomDate.Name = "rdoCustomDate";
            this.rdoCustomDate.Properties.Caption = "自定义";
            this.rdoCustomDate.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rdoCustomDate.Size = new System.Drawing.Size(66, 19);
            this.rdoCustomDate.TabIndex = 6;
            this.rdoCustomDate.ToolTip = "选择此项，我会记住您所选择的时间范围";
            this.rdoCustomDate.CheckedChanged += new System.EventHandler(this.rdoCustomDate_CheckedChanged);
            // 
            // rgDatePeriod
            // 
            this.rgDatePeriod.Location = new System.Drawing.Point(93, 110);
            this.rgDatePeriod.Name = "rgDatePeriod";
            this.rgDatePeriod.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgDatePeriod.Properties.Appearance.Options.UseBackColor = true;
            this.rgDatePeriod.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgDatePeriod.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "三个月"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "两个月"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "一个月"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "近两周"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "近一周"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "近三天")});
            this.rgDatePeriod.Size = new System.Drawing.Size(379, 35);
            this.rgDatePeriod.TabIndex = 5;
            this.rgDatePeriod.SelectedIndexChanged += new System.EventHandler(this.rgDatePeriod_SelectedIndexChanged);
            // 
            // cmbToTime
            // 
            this.cmbToTime.Location = new System.Drawing.Point(395, 147);
            this.cmbToTime.Name = "cmbToTime";
            this.cmbToTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbToTime.Properties.DropDownRows = 12;
            this.cmbToTime.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbToTime.Size = new System.Drawing.Size(66, 21);
            this.cmbToTime.TabIndex = 4;
            // 
            // dtToDate
            // 
            this.dtToDate.EditValue = new System.DateTime(2010, 2, 24, 0, 0, 0, 0);
            this.dtToDate.Location = new System.Drawing.Point(301, 147);
            this.dtToDate.Name = "dtToDate";
            this.dtToDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dtToDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtToDate.Properties.DisplayFormat.FormatString = "yyyy-MM-dd";
            this.dtToDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.dtToDate.Properties.EditFormat.FormatString = "yyyy-MM-dd";
            this.dtToDate.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.dtToDate.Properties.Mask.EditMask = "yyyy-MM-dd";
            this.dtToDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtToDate.Size = new System.Drawing.Size(93, 21);
            this.dtToDate.TabIndex = 3;
            // 
            // dtFromDate
            // 
            this.dtFromDate.EditValue = new System.DateTime(2010, 2, 24, 0, 0, 0, 0);
            this.dtFromDate.Location = new System.Drawing.Point(98, 147);
            this.dtFromDate.Name = "dtFromDate";
            this.dtFromDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dtFromDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtFromDate.Properties.DisplayFormat.FormatString = "yyyy-MM-dd";
            this.dtFromDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.dtFromDate.Properties.EditFormat.FormatString = "yyyy-MM-dd";
            this.dtFromDate.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.dtFromDate.Properties.Mask.EditMask = "yyyy-MM-dd";
            this.dtFromDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtFromDate.Size = new System.Drawing.Size(93, 21);
            this.dtFromDate.TabIndex = 1;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(274, 150);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(12, 14);
            this.labelControl3.TabIndex = 2;
            this.labelControl3.Text = "到";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(26, 117);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(60, 14);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "时间范围：";
            // 
            // cmbFromTime
            // 
            this.cmbFromTime.Location = new System.Drawing.Point(192, 147);
            this.cmbFromTime.Name = "cmbFromTime";
            this.cmbFromTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbFromTime.Properties.DropDownRows = 12;
            this.cmbFromTime.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbFromTime.Size = new System.Drawing.Size(66, 21);
            this.cmbFromTime.TabIndex = 2;
            // 
            // FrmDownPPOrder
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(539, 225);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "FrmDownPPOrder";
            this.Text = "下载订单";
            this.Load += new System.EventHandler(this.FrmDownPPOrder_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlProgress)).EndInit();
            this.pnlProgress.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbOrderStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbShops.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoCustomDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgDatePeriod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbToTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtToDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtToDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFromDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFromDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFromTime.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.LinkLabel lnkHelp;
        private DevExpress.XtraEditors.CheckEdit rdoCustomDate;
        private DevExpress.XtraEditors.RadioGroup rgDatePeriod;
        private DevExpress.XtraEditors.ComboBoxEdit cmbToTime;
        private DevExpress.XtraEditors.DateEdit dtToDate;
        private DevExpress.XtraEditors.DateEdit dtFromDate;
        private DevExpress.XtraEditors.ComboBoxEdit cmbOrderStatus;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ComboBoxEdit cmbFromTime;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.ComboBoxEdit cmbShops;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.PanelControl pnlProgress;
        private DevExpress.XtraEditors.LabelControl lblStatusDesc;
    }
}
