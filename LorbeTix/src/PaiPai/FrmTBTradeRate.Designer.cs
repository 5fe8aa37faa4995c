namespace LorbeTix.PaiPai
{
    partial class FrmTBTradeRate
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTBTradeRate));
            this.mibtnSelectedH = new DevExpress.XtraBars.BarButtonItem();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gvOrder = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn14 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBuyerRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSellerRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rcmbFlags = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.rcmbPrint = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.rcmbFahuo = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.ripGoodsPic = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.mibtnRSelect = new DevExpress.XtraBars.BarButtonItem();
            this.mibtnUnSelectH = new DevExpress.XtraBars.BarButtonItem();
            this.chkUnBuyerRate = new DevExpress.XtraEditors.CheckEdit();
            this.mibtnAllSelect = new DevExpress.XtraBars.BarButtonItem();
            this.mibtnRSelectedH = new DevExpress.XtraBars.BarButtonItem();
            this.pmGrid = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barItemDownStatus = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.pnlTool = new DevExpress.XtraEditors.PanelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.cmbShop = new DevExpress.XtraEditors.ComboBoxEdit();
            this.chkBuyerRate = new DevExpress.XtraEditors.CheckEdit();
            this.btnRate = new DevExpress.XtraEditors.SimpleButton();
            this.btnDownload = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcmbFlags)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcmbPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcmbFahuo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ripGoodsPic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUnBuyerRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTool)).BeginInit();
            this.pnlTool.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbShop.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBuyerRate.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // mibtnSelectedH
            // 
            this.mibtnSelectedH.Caption = "选中高亮(&C)";
            this.mibtnSelectedH.Id = 60;
            this.mibtnSelectedH.Name = "mibtnSelectedH";
            this.mibtnSelectedH.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mibtnSelectedH_ItemClick);
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControl1.Location = new System.Drawing.Point(0, 34);
            this.gridControl1.MainView = this.gvOrder;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rcmbFlags,
            this.rcmbPrint,
            this.rcmbFahuo,
            this.ripGoodsPic});
            this.gridControl1.Size = new System.Drawing.Size(1055, 447);
            this.gridControl1.TabIndex = 5;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvOrder});
            this.gridControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridView1_MouseDown);
            this.gridControl1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridView1_MouseMove);
            this.gridControl1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridView1_MouseUp);
            // 
            // gvOrder
            // 
            this.gvOrder.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gvOrder.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gvOrder.Appearance.RowSeparator.Font = new System.Drawing.Font("Tahoma", 16F);
            this.gvOrder.Appearance.RowSeparator.Options.UseFont = true;
            this.gvOrder.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSelected,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn8,
            this.gridColumn14,
            this.gridColumn1,
            this.gridColumn6,
            this.colBuyerRate,
            this.colSellerRate});
            this.gvOrder.GridControl = this.gridControl1;
            this.gvOrder.Name = "gvOrder";
            this.gvOrder.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.Click;
            this.gvOrder.OptionsPrint.AutoWidth = false;
            this.gvOrder.OptionsPrint.PrintDetails = true;
            this.gvOrder.OptionsSelection.MultiSelect = true;
            this.gvOrder.OptionsView.ColumnAutoWidth = false;
            this.gvOrder.OptionsView.ShowDetailButtons = false;
            this.gvOrder.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gvOrder_RowCellClick);
            this.gvOrder.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.gvOrder_ShowGridMenu);
            this.gvOrder.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridView1_MouseDown);
            this.gvOrder.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridView1_MouseUp);
            this.gvOrder.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridView1_MouseMove);
            this.gvOrder.MouseLeave += new System.EventHandler(this.gridView1_MouseLeave);
            // 
            // colSelected
            // 
            this.colSelected.Caption = "选择";
            this.colSelected.FieldName = "IsSelected";
            this.colSelected.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.colSelected.Name = "colSelected";
            this.colSelected.Visible = true;
            this.colSelected.VisibleIndex = 0;
            this.colSelected.Width = 77;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "买家会员名";
            this.gridColumn3.FieldName = "BuyerNick";
            this.gridColumn3.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.ReadOnly = true;
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 1;
            this.gridColumn3.Width = 97;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "订单编号";
            this.gridColumn4.FieldName = "Tid";
            this.gridColumn4.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.OptionsColumn.ReadOnly = true;
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 2;
            this.gridColumn4.Width = 109;
            // 
            // gridColumn8
            // 
            this.gridColumn8.Caption = "宝贝标题";
            this.gridColumn8.FieldName = "Title";
            this.gridColumn8.Name = "gridColumn8";
            this.gridColumn8.OptionsColumn.ReadOnly = true;
            this.gridColumn8.Visible = true;
            this.gridColumn8.VisibleIndex = 3;
            this.gridColumn8.Width = 231;
            // 
            // gridColumn14
            // 
            this.gridColumn14.Caption = "订单创建时间";
            this.gridColumn14.DisplayFormat.FormatString = "yy-MM-dd HH:mm";
            this.gridColumn14.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumn14.FieldName = "Created";
            this.gridColumn14.Name = "gridColumn14";
            this.gridColumn14.OptionsColumn.AllowEdit = false;
            this.gridColumn14.OptionsColumn.ReadOnly = true;
            this.gridColumn14.Visible = true;
            this.gridColumn14.VisibleIndex = 4;
            this.gridColumn14.Width = 135;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "交易成功时间";
            this.gridColumn1.FieldName = "EndTime";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 5;
            this.gridColumn1.Width = 135;
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "收货人手机号";
            this.gridColumn6.FieldName = "ReceiverMobile";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.OptionsColumn.ReadOnly = true;
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 7;
            this.gridColumn6.Width = 95;
            // 
            // colBuyerRate
            // 
            this.colBuyerRate.Caption = "买家已评价";
            this.colBuyerRate.FieldName = "BuyerRate";
            this.colBuyerRate.Name = "colBuyerRate";
            this.colBuyerRate.OptionsColumn.ReadOnly = true;
            this.colBuyerRate.Visible = true;
            this.colBuyerRate.VisibleIndex = 6;
            this.colBuyerRate.Width = 93;
            // 
            // colSellerRate
            // 
            this.colSellerRate.Caption = "卖家已评价";
            this.colSellerRate.FieldName = "SellerRate";
            this.colSellerRate.Name = "colSellerRate";
            this.colSellerRate.OptionsColumn.ReadOnly = true;
            this.colSellerRate.Visible = true;
            this.colSellerRate.VisibleIndex = 8;
            // 
            // rcmbFlags
            // 
            this.rcmbFlags.AutoHeight = false;
            this.rcmbFlags.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.rcmbFlags.Name = "rcmbFlags";
            // 
            // rcmbPrint
            // 
            this.rcmbPrint.AutoHeight = false;
            this.rcmbPrint.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.rcmbPrint.Name = "rcmbPrint";
            // 
            // rcmbFahuo
            // 
            this.rcmbFahuo.AutoHeight = false;
            this.rcmbFahuo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.rcmbFahuo.Name = "rcmbFahuo";
            // 
            // ripGoodsPic
            // 
            this.ripGoodsPic.Name = "ripGoodsPic";
            this.ripGoodsPic.NullText = "无图片";
            this.ripGoodsPic.ReadOnly = true;
            // 
            // mibtnRSelect
            // 
            this.mibtnRSelect.Caption = "取消全选(&I)";
            this.mibtnRSelect.Id = 59;
            this.mibtnRSelect.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.I));
            this.mibtnRSelect.Name = "mibtnRSelect";
            this.mibtnRSelect.ShortcutKeyDisplayString = "Alt+I";
            this.mibtnRSelect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mibtnRSelect_ItemClick);
            // 
            // mibtnUnSelectH
            // 
            this.mibtnUnSelectH.Caption = "不选高亮(&F)";
            this.mibtnUnSelectH.Id = 61;
            this.mibtnUnSelectH.Name = "mibtnUnSelectH";
            this.mibtnUnSelectH.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mibtnUnSelectH_ItemClick);
            // 
            // chkUnBuyerRate
            // 
            this.chkUnBuyerRate.EditValue = true;
            this.chkUnBuyerRate.Location = new System.Drawing.Point(315, 8);
            this.chkUnBuyerRate.Name = "chkUnBuyerRate";
            this.chkUnBuyerRate.Properties.AutoWidth = true;
            this.chkUnBuyerRate.Properties.Caption = "买家未评";
            this.chkUnBuyerRate.Size = new System.Drawing.Size(71, 19);
            this.chkUnBuyerRate.TabIndex = 21;
            this.chkUnBuyerRate.CheckedChanged += new System.EventHandler(this.chkUnBuyerRate_CheckedChanged);
            // 
            // mibtnAllSelect
            // 
            this.mibtnAllSelect.Caption = "全选(&A)";
            this.mibtnAllSelect.Id = 58;
            this.mibtnAllSelect.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.A));
            this.mibtnAllSelect.Name = "mibtnAllSelect";
            this.mibtnAllSelect.ShortcutKeyDisplayString = "Alt+A";
            this.mibtnAllSelect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mibtnAllSelect_ItemClick);
            // 
            // mibtnRSelectedH
            // 
            this.mibtnRSelectedH.Caption = "反选高亮(&U)";
            this.mibtnRSelectedH.Id = 62;
            this.mibtnRSelectedH.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Space);
            this.mibtnRSelectedH.Name = "mibtnRSelectedH";
            this.mibtnRSelectedH.ShortcutKeyDisplayString = "空格";
            this.mibtnRSelectedH.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mibtnRSelectedH_ItemClick);
            // 
            // pmGrid
            // 
            this.pmGrid.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mibtnAllSelect),
            new DevExpress.XtraBars.LinkPersistInfo(this.mibtnRSelect),
            new DevExpress.XtraBars.LinkPersistInfo(this.mibtnSelectedH),
            new DevExpress.XtraBars.LinkPersistInfo(this.mibtnUnSelectH),
            new DevExpress.XtraBars.LinkPersistInfo(this.mibtnRSelectedH)});
            this.pmGrid.Manager = this.barManager1;
            this.pmGrid.Name = "pmGrid";
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.mibtnAllSelect,
            this.mibtnRSelect,
            this.mibtnSelectedH,
            this.mibtnUnSelectH,
            this.mibtnRSelectedH,
            this.barItemDownStatus});
            this.barManager1.MaxItemId = 92;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1});
            this.barManager1.StatusBar = this.bar1;
            // 
            // bar1
            // 
            this.bar1.BarName = "StatusBar";
            this.bar1.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemDownStatus)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "StatusBar";
            // 
            // barItemDownStatus
            // 
            this.barItemDownStatus.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barItemDownStatus.Caption = "下载状态。";
            this.barItemDownStatus.Id = 91;
            this.barItemDownStatus.Name = "barItemDownStatus";
            this.barItemDownStatus.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(1055, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 481);
            this.barDockControlBottom.Size = new System.Drawing.Size(1055, 26);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 481);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1055, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 481);
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl2.Location = new System.Drawing.Point(201, 10);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(36, 14);
            this.labelControl2.TabIndex = 22;
            this.labelControl2.Text = "筛选：";
            // 
            // pnlTool
            // 
            this.pnlTool.Controls.Add(this.labelControl6);
            this.pnlTool.Controls.Add(this.cmbShop);
            this.pnlTool.Controls.Add(this.labelControl2);
            this.pnlTool.Controls.Add(this.chkUnBuyerRate);
            this.pnlTool.Controls.Add(this.chkBuyerRate);
            this.pnlTool.Controls.Add(this.btnRate);
            this.pnlTool.Controls.Add(this.btnDownload);
            this.pnlTool.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTool.Location = new System.Drawing.Point(0, 0);
            this.pnlTool.Name = "pnlTool";
            this.pnlTool.Size = new System.Drawing.Size(1055, 34);
            this.pnlTool.TabIndex = 4;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(7, 10);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(60, 14);
            this.labelControl6.TabIndex = 39;
            this.labelControl6.Text = "所属店铺：";
            // 
            // cmbShop
            // 
            this.cmbShop.EditValue = "";
            this.cmbShop.Location = new System.Drawing.Point(68, 7);
            this.cmbShop.Name = "cmbShop";
            this.cmbShop.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbShop.Properties.DropDownRows = 10;
            this.cmbShop.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbShop.Size = new System.Drawing.Size(125, 21);
            this.cmbShop.TabIndex = 23;
            this.cmbShop.SelectedIndexChanged += new System.EventHandler(this.cmbShop_SelectedIndexChanged);
            // 
            // chkBuyerRate
            // 
            this.chkBuyerRate.EditValue = true;
            this.chkBuyerRate.Location = new System.Drawing.Point(237, 8);
            this.chkBuyerRate.Name = "chkBuyerRate";
            this.chkBuyerRate.Properties.AutoWidth = true;
            this.chkBuyerRate.Properties.Caption = "买家已评";
            this.chkBuyerRate.Size = new System.Drawing.Size(71, 19);
            this.chkBuyerRate.TabIndex = 21;
            this.chkBuyerRate.CheckedChanged += new System.EventHandler(this.chkBuyerRate_CheckedChanged);
            // 
            // btnRate
            // 
            this.btnRate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRate.Image = ((System.Drawing.Image)(resources.GetObject("btnRate.Image")));
            this.btnRate.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnRate.Location = new System.Drawing.Point(910, 6);
            this.btnRate.Name = "btnRate";
            this.btnRate.Size = new System.Drawing.Size(76, 23);
            this.btnRate.TabIndex = 20;
            this.btnRate.Text = "批量好评";
            this.btnRate.Click += new System.EventHandler(this.btnRate_Click);
            // 
            // btnDownload
            // 
            this.btnDownload.Location = new System.Drawing.Point(391, 6);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(135, 23);
            this.btnDownload.TabIndex = 20;
            this.btnDownload.Text = "下载需要评价的订单";
            this.btnDownload.ToolTip = "快捷键 回车";
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // FrmTBTradeRate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1055, 507);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.pnlTool);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FrmTBTradeRate";
            this.Text = " 批量好评";
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcmbFlags)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcmbPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcmbFahuo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ripGoodsPic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUnBuyerRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTool)).EndInit();
            this.pnlTool.ResumeLayout(false);
            this.pnlTool.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbShop.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBuyerRate.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.BarButtonItem mibtnSelectedH;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gvOrder;
        private DevExpress.XtraGrid.Columns.GridColumn colSelected;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn14;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn colBuyerRate;
        private DevExpress.XtraGrid.Columns.GridColumn colSellerRate;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox rcmbFlags;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox rcmbPrint;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox rcmbFahuo;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit ripGoodsPic;
        private DevExpress.XtraBars.BarButtonItem mibtnRSelect;
        private DevExpress.XtraBars.BarButtonItem mibtnUnSelectH;
        private DevExpress.XtraEditors.CheckEdit chkUnBuyerRate;
        private DevExpress.XtraBars.BarButtonItem mibtnAllSelect;
        private DevExpress.XtraBars.BarButtonItem mibtnRSelectedH;
        private DevExpress.XtraBars.PopupMenu pmGrid;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarStaticItem barItemDownStatus;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.PanelControl pnlTool;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.CheckEdit chkBuyerRate;
        private DevExpress.XtraEditors.SimpleButton btnRate;
        private DevExpress.XtraEditors.SimpleButton btnDownload;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.ComboBoxEdit cmbShop;
        private DevExpress.XtraEditors.LabelControl labelControl6;
    }
}
