namespace LorbeTix.Designer
{
    partial class FrmDesigner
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
            this.components = new System.ComponentModel.Container();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnSinglesPrint = new DevExpress.XtraEditors.SimpleButton();
            this.lnkDownBackPic = new System.Windows.Forms.LinkLabel();
            this.chkShowGrid = new DevExpress.XtraEditors.CheckEdit();
            this.txtTopMargin = new DevExpress.XtraEditors.SpinEdit();
            this.txtHeight = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtLeftMargin = new DevExpress.XtraEditors.SpinEdit();
            this.txtWidth = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnBackPicture = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddPrintItem = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.btnOpen = new DevExpress.XtraEditors.SimpleButton();
            this.chkShowBackPicture = new DevExpress.XtraEditors.CheckEdit();
            this.designerControl1 = new LorbeTix.Controls.DesignerControl();
            this.designerControl2 = new LorbeTix.Controls.DesignerControl();
            this.dlyDesigner = new LorbeTix.Controls.DesignerControl();
            this.menuPrintItems = new DevExpress.XtraBars.PopupMenu(this.components);
            this.miEdit = new DevExpress.XtraBars.BarButtonItem();
            this.miDelete = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.linktip = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowGrid.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTopMargin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLeftMargin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowBackPicture.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuPrintItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.groupBox4);
            this.panelControl1.Controls.Add(this.btnSinglesPrint);
            this.panelControl1.Controls.Add(this.lnkDownBackPic);
            this.panelControl1.Controls.Add(this.chkShowGrid);
            this.panelControl1.Controls.Add(this.txtTopMargin);
            this.panelControl1.Controls.Add(this.txtHeight);
            this.panelControl1.Controls.Add(this.labelControl4);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Controls.Add(this.txtLeftMargin);
            this.panelControl1.Controls.Add(this.txtWidth);
            this.panelControl1.Controls.Add(this.labelControl3);
            this.panelControl1.Controls.Add(this.labelControl6);
            this.panelControl1.Controls.Add(this.labelControl5);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.groupBox5);
            this.panelControl1.Controls.Add(this.groupBox3);
            this.panelControl1.Controls.Add(this.groupBox2);
            this.panelControl1.Controls.Add(this.groupBox1);
            this.panelControl1.Controls.Add(this.btnBackPicture);
            this.panelControl1.Controls.Add(this.btnAddPrintItem);
            this.panelControl1.Controls.Add(this.btnEdit);
            this.panelControl1.Controls.Add(this.btnSave);
            this.panelControl1.Controls.Add(this.btnAdd);
            this.panelControl1.Controls.Add(this.btnOpen);
            this.panelControl1.Controls.Add(this.chkShowBackPicture);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(992, 71);
            this.panelControl1.TabIndex = 0;
            // 
            // groupBox4
            // 
            this.groupBox4.Location = new System.Drawing.Point(150, 1);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(2, 65);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "groupBox4";
            // 
            // btnSinglesPrint
            // 
            this.btnSinglesPrint.Location = new System.Drawing.Point(794, 8);
            this.btnSinglesPrint.Name = "btnSinglesPrint";
            this.btnSinglesPrint.Size = new System.Drawing.Size(75, 23);
            this.btnSinglesPrint.TabIndex = 37;
            this.btnSinglesPrint.Text = "打印测试";
            this.btnSinglesPrint.Click += new System.EventHandler(this.btnSinglesPrint_Click);
            // 
            // lnkDownBackPic
            // 
            this.lnkDownBackPic.AutoSize = true;
            this.lnkDownBackPic.Location = new System.Drawing.Point(173, 12);
            this.lnkDownBackPic.Name = "lnkDownBackPic";
            this.lnkDownBackPic.Size = new System.Drawing.Size(79, 14);
            this.lnkDownBackPic.TabIndex = 36;
            this.lnkDownBackPic.TabStop = true;
            this.lnkDownBackPic.Text = "最新模板下载";
            this.lnkDownBackPic.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDownBackPic_LinkClicked);
            // 
            // chkShowGrid
            // 
            this.chkShowGrid.Location = new System.Drawing.Point(593, 43);
            this.chkShowGrid.Name = "chkShowGrid";
            this.chkShowGrid.Properties.Caption = "显示网格";
            this.chkShowGrid.Size = new System.Drawing.Size(76, 19);
            this.chkShowGrid.TabIndex = 35;
            this.chkShowGrid.CheckedChanged += new System.EventHandler(this.chkShowGrid_CheckedChanged);
            // 
            // txtTopMargin
            // 
            this.txtTopMargin.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtTopMargin.Location = new System.Drawing.Point(527, 42);
            this.txtTopMargin.Name = "txtTopMargin";
            this.txtTopMargin.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.txtTopMargin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtTopMargin.Properties.DisplayFormat.FormatString = "0.0";
            this.txtTopMargin.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtTopMargin.Properties.EditFormat.FormatString = "0.0";
            this.txtTopMargin.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtTopMargin.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.txtTopMargin.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.txtTopMargin.Properties.MinValue = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
            this.txtTopMargin.Size = new System.Drawing.Size(51, 21);
            this.txtTopMargin.TabIndex = 34;
            // 
            // txtHeight
            // 
            this.txtHeight.EditValue = new decimal(new int[] {
            127,
            0,
            0,
            0});
            this.txtHeight.Location = new System.Drawing.Point(371, 42);
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.txtHeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtHeight.Properties.DisplayFormat.FormatString = "0.0";
            this.txtHeight.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtHeight.Properties.EditFormat.FormatString = "0.0";
            this.txtHeight.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtHeight.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.txtHeight.Properties.MaxValue = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.txtHeight.Properties.MinValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.txtHeight.Size = new System.Drawing.Size(51, 21);
            this.txtHeight.TabIndex = 34;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(512, 49);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(12, 14);
            this.labelControl4.TabIndex = 3;
            this.labelControl4.Text = "上";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(356, 49);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(12, 14);
            this.labelControl2.TabIndex = 3;
            this.labelControl2.Text = "高";
            // 
            // txtLeftMargin
            // 
            this.txtLeftMargin.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtLeftMargin.Location = new System.Drawing.Point(454, 42);
            this.txtLeftMargin.Name = "txtLeftMargin";
            this.txtLeftMargin.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.txtLeftMargin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtLeftMargin.Properties.DisplayFormat.FormatString = "0.0";
            this.txtLeftMargin.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtLeftMargin.Properties.EditFormat.FormatString = "0.0";
            this.txtLeftMargin.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtLeftMargin.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.txtLeftMargin.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.txtLeftMargin.Properties.MinValue = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
            this.txtLeftMargin.Size = new System.Drawing.Size(51, 21);
            this.txtLeftMargin.TabIndex = 34;
            // 
            // txtWidth
            // 
            this.txtWidth.EditValue = new decimal(new int[] {
            230,
            0,
            0,
            0});
            this.txtWidth.Location = new System.Drawing.Point(298, 42);
            this.txtWidth.Name = "txtWidth";
            this.txtWidth.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.txtWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtWidth.Properties.DisplayFormat.FormatString = "0.0";
            this.txtWidth.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtWidth.Properties.EditFormat.FormatString = "0.0";
            this.txtWidth.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtWidth.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.txtWidth.Properties.MaxValue = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.txtWidth.Properties.MinValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.txtWidth.Size = new System.Drawing.Size(51, 21);
            this.txtWidth.TabIndex = 34;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(439, 49);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(12, 14);
            this.labelControl3.TabIndex = 3;
            this.labelControl3.Text = "左";
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelControl6.Location = new System.Drawing.Point(439, 12);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(101, 14);
            this.labelControl6.TabIndex = 3;
            this.labelControl6.Text = "偏移(单位：毫米)";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelControl5.Location = new System.Drawing.Point(283, 12);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(127, 14);
            this.labelControl5.TabIndex = 3;
            this.labelControl5.Text = "模板尺寸(单位：毫米)";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(283, 49);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(12, 14);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "宽";
            // 
            // groupBox5
            // 
            this.groupBox5.Location = new System.Drawing.Point(681, 1);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(2, 65);
            this.groupBox5.TabIndex = 2;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "groupBox1";
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(586, 1);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(2, 65);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "groupBox1";
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(431, 1);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(2, 65);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "groupBox1";
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(274, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(2, 65);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "groupBox1";
            // 
            // btnBackPicture
            // 
            this.btnBackPicture.Location = new System.Drawing.Point(159, 41);
            this.btnBackPicture.Name = "btnBackPicture";
            this.btnBackPicture.Size = new System.Drawing.Size(107, 23);
            this.btnBackPicture.TabIndex = 0;
            this.btnBackPicture.Text = "添加/更改背景图";
            this.btnBackPicture.Click += new System.EventHandler(this.btnBackPicture_Click);
            // 
            // btnAddPrintItem
            // 
            this.btnAddPrintItem.Image = global::LorbeTix.Properties.Resources.增宝贝;
            this.btnAddPrintItem.Location = new System.Drawing.Point(690, 8);
            this.btnAddPrintItem.Name = "btnAddPrintItem";
            this.btnAddPrintItem.Size = new System.Drawing.Size(91, 23);
            this.btnAddPrintItem.TabIndex = 0;
            this.btnAddPrintItem.Text = "添加打印项";
            this.btnAddPrintItem.Click += new System.EventHandler(this.btnAddPrintItem_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(690, 41);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(91, 23);
            this.btnEdit.TabIndex = 0;
            this.btnEdit.Text = "编辑打印项";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(11, 39);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(132, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(11, 8);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(60, 23);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "新建";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(83, 8);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(60, 23);
            this.btnOpen.TabIndex = 0;
            this.btnOpen.Text = "编辑";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // chkShowBackPicture
            // 
            this.chkShowBackPicture.Location = new System.Drawing.Point(593, 10);
            this.chkShowBackPicture.Name = "chkShowBackPicture";
            this.chkShowBackPicture.Properties.Caption = "显示背景图";
            this.chkShowBackPicture.Size = new System.Drawing.Size(93, 19);
            this.chkShowBackPicture.TabIndex = 35;
            this.chkShowBackPicture.CheckedChanged += new System.EventHandler(this.chkShowBackPicture_CheckedChanged);
            // 
            // designerControl1
            // 
            this.designerControl1.BackPicLocation = new System.Drawing.Point(0, 0);
            this.designerControl1.BackPictureFile = "";
            this.designerControl1.IsDrawRuler = true;
            this.designerControl1.IsPrintWatermark = false;
            this.designerControl1.IsShowBackPicture = true;
            this.designerControl1.IsShowGrid = true;
            this.designerControl1.Location = new System.Drawing.Point(0, 0);
            this.designerControl1.Name = "designerControl1";
            this.designerControl1.Size = new System.Drawing.Size(150, 150);
            this.designerControl1.TabIndex = 0;
            this.designerControl1.TooltipText = null;
            this.designerControl1.WatermarkText = null;
            // 
            // designerControl2
            // 
            this.designerControl2.BackPicLocation = new System.Drawing.Point(0, 0);
            this.designerControl2.BackPictureFile = "";
            this.designerControl2.IsDrawRuler = true;
            this.designerControl2.IsPrintWatermark = false;
            this.designerControl2.IsShowBackPicture = true;
            this.designerControl2.IsShowGrid = true;
            this.designerControl2.Location = new System.Drawing.Point(0, 0);
            this.designerControl2.Name = "designerControl2";
            this.designerControl2.Size = new System.Drawing.Size(150, 150);
            this.designerControl2.TabIndex = 0;
            this.designerControl2.TooltipText = null;
            this.designerControl2.WatermarkText = null;
            // 
            // dlyDesigner
            // 
            this.dlyDesigner.BackPicLocation = new System.Drawing.Point(0, 0);
            this.dlyDesigner.BackPictureFile = "";
            this.dlyDesigner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dlyDesigner.IsDrawRuler = true;
            this.dlyDesigner.IsPrintWatermark = false;
            this.dlyDesigner.IsShowBackPicture = true;
            this.dlyDesigner.IsShowGrid = true;
            this.dlyDesigner.Location = new System.Drawing.Point(0, 99);
            this.dlyDesigner.Name = "dlyDesigner";
            this.dlyDesigner.Size = new System.Drawing.Size(992, 595);
            this.dlyDesigner.TabIndex = 1;
            this.dlyDesigner.TooltipText = "选中打印项，再点击右键可删除或修改字体等(可批量操作)";
            this.dlyDesigner.WatermarkText = null;
            this.dlyDesigner.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dlyDesigner_MouseClick);
            // 
            // menuPrintItems
            // 
            this.menuPrintItems.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.miDelete)});
            this.menuPrintItems.Manager = this.barManager1;
            this.menuPrintItems.Name = "menuPrintItems";
            // 
            // miEdit
            // 
            this.miEdit.Caption = "编辑";
            this.miEdit.Id = 3;
            this.miEdit.Name = "miEdit";
            this.miEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miEdit_ItemClick);
            // 
            // miDelete
            // 
            this.miDelete.Caption = "删除";
            this.miDelete.Id = 4;
            this.miDelete.Name = "miDelete";
            this.miDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miDelete_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.miEdit,
            this.miDelete});
            this.barManager1.MaxItemId = 5;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(992, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 694);
            this.barDockControlBottom.Size = new System.Drawing.Size(992, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 694);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(992, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 694);
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.linktip);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl2.Location = new System.Drawing.Point(0, 71);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(992, 28);
            this.panelControl2.TabIndex = 6;
            // 
            // linktip
            // 
            this.linktip.ActiveLinkColor = System.Drawing.Color.Blue;
            this.linktip.AutoSize = true;
            this.linktip.Font = new System.Drawing.Font("Tahoma", 9.2F);
            this.linktip.LinkColor = System.Drawing.Color.Blue;
            this.linktip.Location = new System.Drawing.Point(14, 7);
            this.linktip.Name = "linktip";
            this.linktip.Size = new System.Drawing.Size(64, 16);
            this.linktip.TabIndex = 0;
            this.linktip.TabStop = true;
            this.linktip.Text = "linkLabel1";
            this.linktip.VisitedLinkColor = System.Drawing.Color.Blue;
            this.linktip.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linktip_LinkClicked);
            // 
            // FrmDesigner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(992, 694);
            this.Controls.Add(this.dlyDesigner);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "FrmDesigner";
            this.Text = "快递单编辑器";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmDesigner_FormClosed);
            this.Load += new System.EventHandler(this.FrmDesigner_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowGrid.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTopMargin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLeftMargin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowBackPicture.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuPrintItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnOpen;
        private LorbeTix.Controls.DesignerControl designerControl1;
        private LorbeTix.Controls.DesignerControl designerControl2;
        private LorbeTix.Controls.DesignerControl dlyDesigner;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SpinEdit txtWidth;
        private DevExpress.XtraEditors.SpinEdit txtHeight;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SpinEdit txtTopMargin;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.SpinEdit txtLeftMargin;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraEditors.SimpleButton btnAddPrintItem;
        private DevExpress.XtraBars.PopupMenu menuPrintItems;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.SimpleButton btnBackPicture;
        private DevExpress.XtraEditors.CheckEdit chkShowGrid;
        private DevExpress.XtraEditors.CheckEdit chkShowBackPicture;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraBars.BarButtonItem miEdit;
        private DevExpress.XtraBars.BarButtonItem miDelete;
        private System.Windows.Forms.LinkLabel lnkDownBackPic;
        private System.Windows.Forms.GroupBox groupBox3;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private System.Windows.Forms.LinkLabel linktip;
        private DevExpress.XtraEditors.SimpleButton btnSinglesPrint;
        private System.Windows.Forms.GroupBox groupBox4;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private System.Windows.Forms.GroupBox groupBox5;
    }
}
