namespace LorbeTix
{
    partial class FrmDownTBHisOrder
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDownTBHisOrder));
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.pnlInput = new DevExpress.XtraEditors.PanelControl();
            this.lblEndDate = new DevExpress.XtraEditors.LabelControl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbFromMonth = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbToMonth = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.cmbYear = new DevExpress.XtraEditors.ComboBoxEdit();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.trackBarDown = new DevExpress.XtraEditors.TrackBarControl();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkCsvMode = new DevExpress.XtraEditors.CheckEdit();
            this.chkApiMode = new DevExpress.XtraEditors.CheckEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.pnlDown = new DevExpress.XtraEditors.PanelControl();
            this.pnlReports = new System.Windows.Forms.Panel();
            this.gcReports = new DevExpress.XtraGrid.GridControl();
            this.gvReports = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.bandedGridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bandedGridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bandedGridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layoutView1 = new DevExpress.XtraGrid.Views.Layout.LayoutView();
            this.layoutViewColumn1 = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_layoutViewColumn1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.layoutViewColumn2 = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_layoutViewColumn2 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.layoutViewColumn3 = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_layoutViewColumn3 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.layoutViewCard1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewCard();
            this.btnDownReport = new DevExpress.XtraEditors.SimpleButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblTimer = new System.Windows.Forms.Label();
            this.lblProDown = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pnlInput)).BeginInit();
            this.pnlInput.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFromMonth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbToMonth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbYear.Properties)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarDown.Properties)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkCsvMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkApiMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDown)).BeginInit();
            this.pnlDown.SuspendLayout();
            this.pnlReports.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcReports)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvReports)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard1)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(319, 271);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(145, 271);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "开始下载";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pnlInput
            // 
            this.pnlInput.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlInput.Controls.Add(this.lblEndDate);
            this.pnlInput.Controls.Add(this.groupBox1);
            this.pnlInput.Controls.Add(this.groupBox3);
            this.pnlInput.Controls.Add(this.groupBox2);
            this.pnlInput.Controls.Add(this.label5);
            this.pnlInput.Location = new System.Drawing.Point(2, 1);
            this.pnlInput.Name = "pnlInput";
            this.pnlInput.Size = new System.Drawing.Size(535, 265);
            this.pnlInput.TabIndex = 9;
            // 
            // lblEndDate
            // 
            this.lblEndDate.Appearance.ForeColor = System.Drawing.Color.OrangeRed;
            this.lblEndDate.Appearance.Options.UseForeColor = true;
            this.lblEndDate.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblEndDate.Location = new System.Drawing.Point(113, 17);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(66, 14);
            this.lblEndDate.TabIndex = 11;
            this.lblEndDate.Text = "2010-06-23";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmbFromMonth);
            this.groupBox1.Controls.Add(this.cmbToMonth);
            this.groupBox1.Controls.Add(this.labelControl5);
            this.groupBox1.Controls.Add(this.labelControl3);
            this.groupBox1.Controls.Add(this.labelControl2);
            this.groupBox1.Controls.Add(this.cmbYear);
            this.groupBox1.Location = new System.Drawing.Point(11, 42);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(513, 73);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "同步范围";
            // 
            // cmbFromMonth
            // 
            this.cmbFromMonth.Location = new System.Drawing.Point(188, 32);
            this.cmbFromMonth.Name = "cmbFromMonth";
            this.cmbFromMonth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbFromMonth.Properties.DropDownRows = 12;
            this.cmbFromMonth.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cmbFromMonth.Size = new System.Drawing.Size(66, 21);
            this.cmbFromMonth.TabIndex = 4;
            // 
            // cmbToMonth
            // 
            this.cmbToMonth.Location = new System.Drawing.Point(294, 32);
            this.cmbToMonth.Name = "cmbToMonth";
            this.cmbToMonth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbToMonth.Properties.DropDownRows = 12;
            this.cmbToMonth.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cmbToMonth.Size = new System.Drawing.Size(66, 21);
            this.cmbToMonth.TabIndex = 4;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(168, 35);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(12, 14);
            this.labelControl5.TabIndex = 2;
            this.labelControl5.Text = "从";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(266, 35);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(12, 14);
            this.labelControl3.TabIndex = 2;
            this.labelControl3.Text = "到";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(26, 35);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(60, 14);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "时间范围：";
            // 
            // cmbYear
            // 
            this.cmbYear.Location = new System.Drawing.Point(92, 32);
            this.cmbYear.Name = "cmbYear";
            this.cmbYear.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbYear.Properties.DropDownRows = 12;
            this.cmbYear.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cmbYear.Size = new System.Drawing.Size(66, 21);
            this.cmbYear.TabIndex = 2;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.trackBarDown);
            this.groupBox3.Location = new System.Drawing.Point(11, 173);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(513, 114);
            this.groupBox3.TabIndex = 9;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "同步方案 (读取内容越多下载速度越慢)";
            this.groupBox3.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(54, 93);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(410, 14);
            this.label4.TabIndex = 10;
            this.label4.Text = "4级：读取基本信息、旗标、新收货地址（红色）、折扣优惠信息、商品图片";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(54, 69);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(350, 14);
            this.label3.TabIndex = 10;
            this.label3.Text = "3级：读取基本信息、旗标、新收货地址（红色）、折扣优惠信息";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(54, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(146, 14);
            this.label2.TabIndex = 10;
            this.label2.Text = "2级：读取基本信息、旗标";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(54, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 14);
            this.label1.TabIndex = 10;
            this.label1.Text = "1级：读取基本信息";
            // 
            // trackBarDown
            // 
            this.trackBarDown.EditValue = 4;
            this.trackBarDown.Location = new System.Drawing.Point(24, 19);
            this.trackBarDown.Name = "trackBarDown";
            this.trackBarDown.Properties.AllowFocused = false;
            this.trackBarDown.Properties.HighlightSelectedRange = false;
            this.trackBarDown.Properties.LargeChange = 2;
            this.trackBarDown.Properties.Maximum = 4;
            this.trackBarDown.Properties.Minimum = 1;
            this.trackBarDown.Properties.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBarDown.Size = new System.Drawing.Size(45, 89);
            this.trackBarDown.TabIndex = 9;
            this.trackBarDown.TabStop = false;
            this.trackBarDown.Value = 4;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkCsvMode);
            this.groupBox2.Controls.Add(this.chkApiMode);
            this.groupBox2.Location = new System.Drawing.Point(11, 87);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(513, 80);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "同步方式";
            this.groupBox2.Visible = false;
            // 
            // chkCsvMode
            // 
            this.chkCsvMode.EditValue = true;
            this.chkCsvMode.Location = new System.Drawing.Point(26, 47);
            this.chkCsvMode.Name = "chkCsvMode";
            this.chkCsvMode.Properties.Caption = "CSV 模式(推荐)  免费通道，中速连接，限制5分钟一次，每次最多下载5000单";
            this.chkCsvMode.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkCsvMode.Properties.RadioGroupIndex = 2;
            this.chkCsvMode.Size = new System.Drawing.Size(455, 19);
            this.chkCsvMode.TabIndex = 1;
            // 
            // chkApiMode
            // 
            this.chkApiMode.Enabled = false;
            this.chkApiMode.Location = new System.Drawing.Point(26, 22);
            this.chkApiMode.Name = "chkApiMode";
            this.chkApiMode.Properties.Caption = "API 模式";
            this.chkApiMode.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkApiMode.Properties.RadioGroupIndex = 2;
            this.chkApiMode.Size = new System.Drawing.Size(75, 19);
            this.chkApiMode.TabIndex = 0;
            this.chkApiMode.TabStop = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(10, 17);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(309, 14);
            this.label5.TabIndex = 10;
            this.label5.Text = "淘宝历史订单是指 2010-06-23 前（90天以前）的订单。";
            // 
            // pnlDown
            // 
            this.pnlDown.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlDown.Controls.Add(this.pnlReports);
            this.pnlDown.Controls.Add(this.panel2);
            this.pnlDown.Location = new System.Drawing.Point(2, 1);
            this.pnlDown.Name = "pnlDown";
            this.pnlDown.Size = new System.Drawing.Size(535, 265);
            this.pnlDown.TabIndex = 10;
            // 
            // pnlReports
            // 
            this.pnlReports.Controls.Add(this.gcReports);
            this.pnlReports.Controls.Add(this.btnDownReport);
            this.pnlReports.Location = new System.Drawing.Point(10, 64);
            this.pnlReports.Name = "pnlReports";
            this.pnlReports.Size = new System.Drawing.Size(514, 194);
            this.pnlReports.TabIndex = 5;
            this.pnlReports.Visible = false;
            // 
            // gcReports
            // 
            this.gcReports.Dock = System.Windows.Forms.DockStyle.Top;
            this.gcReports.Location = new System.Drawing.Point(0, 0);
            this.gcReports.MainView = this.gvReports;
            this.gcReports.Name = "gcReports";
            this.gcReports.Size = new System.Drawing.Size(514, 157);
            this.gcReports.TabIndex = 7;
            this.gcReports.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvReports,
            this.layoutView1});
            // 
            // gvReports
            // 
            this.gvReports.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.bandedGridColumn1,
            this.bandedGridColumn2,
            this.bandedGridColumn3});
            this.gvReports.GridControl = this.gcReports;
            this.gvReports.Name = "gvReports";
            this.gvReports.OptionsBehavior.Editable = false;
            this.gvReports.OptionsCustomization.AllowQuickHideColumns = false;
            this.gvReports.OptionsMenu.EnableColumnMenu = false;
            this.gvReports.OptionsMenu.EnableFooterMenu = false;
            this.gvReports.OptionsMenu.EnableGroupPanelMenu = false;
            this.gvReports.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gvReports.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gvReports.OptionsView.ShowDetailButtons = false;
            this.gvReports.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gvReports.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gvReports.OptionsView.ShowGroupPanel = false;
            this.gvReports.OptionsView.ShowViewCaption = true;
            this.gvReports.ViewCaption = "列表中是最近生成的报表，您可以选择一条进行下载。";
            // 
            // bandedGridColumn1
            // 
            this.bandedGridColumn1.AppearanceHeader.Options.UseTextOptions = true;
            this.bandedGridColumn1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bandedGridColumn1.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.bandedGridColumn1.Caption = "报表申请时间";
            this.bandedGridColumn1.FieldName = "RequestTime";
            this.bandedGridColumn1.Name = "bandedGridColumn1";
            this.bandedGridColumn1.Visible = true;
            this.bandedGridColumn1.VisibleIndex = 0;
            // 
            // bandedGridColumn2
            // 
            this.bandedGridColumn2.AppearanceHeader.Options.UseTextOptions = true;
            this.bandedGridColumn2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bandedGridColumn2.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.bandedGridColumn2.Caption = "成交时间";
            this.bandedGridColumn2.FieldName = "PeriodTime";
            this.bandedGridColumn2.Name = "bandedGridColumn2";
            this.bandedGridColumn2.Visible = true;
            this.bandedGridColumn2.VisibleIndex = 1;
            // 
            // bandedGridColumn3
            // 
            this.bandedGridColumn3.AppearanceHeader.Options.UseTextOptions = true;
            this.bandedGridColumn3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bandedGridColumn3.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.bandedGridColumn3.Caption = "订单状态";
            this.bandedGridColumn3.FieldName = "OrderStatus";
            this.bandedGridColumn3.Name = "bandedGridColumn3";
            this.bandedGridColumn3.Visible = true;
            this.bandedGridColumn3.VisibleIndex = 2;
            // 
            // layoutView1
            // 
            this.layoutView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.LayoutViewColumn[] {
            this.layoutViewColumn1,
            this.layoutViewColumn2,
            this.layoutViewColumn3});
            this.layoutView1.GridControl = this.gcReports;
            this.layoutView1.Name = "layoutView1";
            this.layoutView1.TemplateCard = this.layoutViewCard1;
            // 
            // layoutViewColumn1
            // 
            this.layoutViewColumn1.Caption = "layoutViewColumn1";
            this.layoutViewColumn1.FieldName = "RequestTime";
            this.layoutViewColumn1.LayoutViewField = this.layoutViewField_layoutViewColumn1;
            this.layoutViewColumn1.Name = "layoutViewColumn1";
            // 
            // layoutViewField_layoutViewColumn1
            // 
            this.layoutViewField_layoutViewColumn1.EditorPreferredWidth = 10;
            this.layoutViewField_layoutViewColumn1.Location = new System.Drawing.Point(0, 0);
            this.layoutViewField_layoutViewColumn1.Name = "layoutViewField_layoutViewColumn1";
            this.layoutViewField_layoutViewColumn1.Size = new System.Drawing.Size(129, 20);
            this.layoutViewField_layoutViewColumn1.TextSize = new System.Drawing.Size(111, 14);
            // 
            // layoutViewColumn2
            // 
            this.layoutViewColumn2.Caption = "layoutViewColumn2";
            this.layoutViewColumn2.FieldName = "PeriodTime";
            this.layoutViewColumn2.LayoutViewField = this.layoutViewField_layoutViewColumn2;
            this.layoutViewColumn2.Name = "layoutViewColumn2";
            // 
            // layoutViewField_layoutViewColumn2
            // 
            this.layoutViewField_layoutViewColumn2.EditorPreferredWidth = 10;
            this.layoutViewField_layoutViewColumn2.Location = new System.Drawing.Point(0, 20);
            this.layoutViewField_layoutViewColumn2.Name = "layoutViewField_layoutViewColumn2";
            this.layoutViewField_layoutViewColumn2.Size = new System.Drawing.Size(129, 20);
            this.layoutViewField_layoutViewColumn2.TextSize = new System.Drawing.Size(111, 14);
            // 
            // layoutViewColumn3
            // 
            this.layoutViewColumn3.Caption = "layoutViewColumn3";
            this.layoutViewColumn3.FieldName = "OrderStatus";
            this.layoutViewColumn3.LayoutViewField = this.layoutViewField_layoutViewColumn3;
            this.layoutViewColumn3.Name = "layoutViewColumn3";
            // 
            // layoutViewField_layoutViewColumn3
            // 
            this.layoutViewField_layoutViewColumn3.EditorPreferredWidth = 10;
            this.layoutViewField_layoutViewColumn3.Location = new System.Drawing.Point(0, 40);
            this.layoutViewField_layoutViewColumn3.Name = "layoutViewField_layoutViewColumn3";
            this.layoutViewField_layoutViewColumn3.Size = new System.Drawing.Size(129, 20);
            this.layoutViewField_layoutViewColumn3.TextSize = new System.Drawing.Size(111, 14);
            // 
            // layoutViewCard1
            // 
            this.layoutViewCard1.ExpandButtonLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutViewCard1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutViewField_layoutViewColumn1,
            this.layoutViewField_layoutViewColumn2,
            this.layoutViewField_layoutViewColumn3});
            this.layoutViewCard1.Name = "layoutViewTemplateCard";
            // 
            // btnDownReport
            // 
            this.btnDownReport.Location = new System.Drawing.Point(429, 163);
            this.btnDownReport.Name = "btnDownReport";
            this.btnDownReport.Size = new System.Drawing.Size(75, 23);
            this.btnDownReport.TabIndex = 4;
            this.btnDownReport.Text = "下载";
            this.btnDownReport.Click += new System.EventHandler(this.btnDownReport_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.lblTimer);
            this.panel2.Controls.Add(this.lblProDown);
            this.panel2.Location = new System.Drawing.Point(10, 10);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(514, 48);
            this.panel2.TabIndex = 6;
            // 
            // lblTimer
            // 
            this.lblTimer.AutoSize = true;
            this.lblTimer.Location = new System.Drawing.Point(7, 29);
            this.lblTimer.Name = "lblTimer";
            this.lblTimer.Size = new System.Drawing.Size(91, 14);
            this.lblTimer.TabIndex = 0;
            this.lblTimer.Text = "这里显示计时。";
            // 
            // lblProDown
            // 
            this.lblProDown.AutoSize = true;
            this.lblProDown.ForeColor = System.Drawing.Color.Red;
            this.lblProDown.Location = new System.Drawing.Point(7, 7);
            this.lblProDown.Name = "lblProDown";
            this.lblProDown.Size = new System.Drawing.Size(115, 14);
            this.lblProDown.TabIndex = 0;
            this.lblProDown.Text = "这里显示下载状态。";
            // 
            // FrmDownTBHisOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(538, 308);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pnlInput);
            this.Controls.Add(this.pnlDown);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FrmDownTBHisOrder";
            this.Text = "下载历史订单";
            this.Load += new System.EventHandler(this.FrmDownTBOrder_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmDownTBOrder_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.pnlInput)).EndInit();
            this.pnlInput.ResumeLayout(false);
            this.pnlInput.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFromMonth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbToMonth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbYear.Properties)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarDown.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarDown)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkCsvMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkApiMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDown)).EndInit();
            this.pnlDown.ResumeLayout(false);
            this.pnlReports.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcReports)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvReports)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.PanelControl pnlInput;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraEditors.CheckEdit chkCsvMode;
        private DevExpress.XtraEditors.CheckEdit chkApiMode;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.ComboBoxEdit cmbToMonth;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.PanelControl pnlDown;
        private System.Windows.Forms.Panel pnlReports;
        private DevExpress.XtraEditors.SimpleButton btnDownReport;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblProDown;
        private System.Windows.Forms.Label lblTimer;
        private DevExpress.XtraGrid.GridControl gcReports;
        private DevExpress.XtraGrid.Views.Layout.LayoutView layoutView1;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn1;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_layoutViewColumn1;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn2;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_layoutViewColumn2;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn3;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_layoutViewColumn3;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewCard layoutViewCard1;
        private DevExpress.XtraGrid.Views.Grid.GridView gvReports;
        private DevExpress.XtraGrid.Columns.GridColumn bandedGridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn bandedGridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn bandedGridColumn3;
        private System.Windows.Forms.GroupBox groupBox3;
        private DevExpress.XtraEditors.TrackBarControl trackBarDown;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.ComboBoxEdit cmbFromMonth;
        private DevExpress.XtraEditors.ComboBoxEdit cmbYear;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.LabelControl lblEndDate;
    }
}
