namespace LorbeTix.PaiPai
{
    partial class FrmGoodsShortName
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGoodsShortName));
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.btnImprotIn = new DevExpress.XtraEditors.SimpleButton();
            this.chkSynchUpdateOrder = new DevExpress.XtraEditors.CheckEdit();
            this.btnImportOut = new DevExpress.XtraEditors.SimpleButton();
            this.labinfor = new System.Windows.Forms.Label();
            this.dpShoplist = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.lblUpdateTime = new System.Windows.Forms.Label();
            this.btnDownload = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.label1 = new System.Windows.Forms.Label();
            this.memoFiltering = new DevExpress.XtraEditors.MemoEdit();
            this.memoFiltered = new DevExpress.XtraEditors.MemoEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.label2 = new System.Windows.Forms.Label();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.menoFiltertext = new DevExpress.XtraEditors.MemoEdit();
            this.btnListUpdate = new DevExpress.XtraEditors.SimpleButton();
            this.gcFilter = new DevExpress.XtraGrid.GridControl();
            this.gvFilter = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.chkgrid = new DevExpress.XtraGrid.Columns.GridColumn();
            this.OriginalName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colShortName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SellCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.StockCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.State = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colShopType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colShopIdent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.imageCheck = new System.Windows.Forms.ImageList(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.SelectAllbtn = new DevExpress.XtraBars.BarButtonItem();
            this.unSelectAllbtn = new DevExpress.XtraBars.BarButtonItem();
            this.SelectLightbtn = new DevExpress.XtraBars.BarButtonItem();
            this.unSelectlightbtn = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.btnDelete = new DevExpress.XtraBars.BarButtonItem();
            this.GridPopMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.groupgridviewcontrol = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkSynchUpdateOrder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dpShoplist.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoFiltering.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoFiltered.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.menoFiltertext.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridPopMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupgridviewcontrol)).BeginInit();
            this.groupgridviewcontrol.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.groupControl1.Controls.Add(this.btnImprotIn);
            this.groupControl1.Controls.Add(this.chkSynchUpdateOrder);
            this.groupControl1.Controls.Add(this.btnImportOut);
            this.groupControl1.Controls.Add(this.labinfor);
            this.groupControl1.Controls.Add(this.dpShoplist);
            this.groupControl1.Controls.Add(this.label4);
            this.groupControl1.Controls.Add(this.lblUpdateTime);
            this.groupControl1.Controls.Add(this.btnDownload);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(957, 83);
            this.groupControl1.TabIndex = 2;
            this.groupControl1.Text = "功能";
            // 
            // btnImprotIn
            // 
            this.btnImprotIn.Location = new System.Drawing.Point(838, 54);
            this.btnImprotIn.Name = "btnImprotIn";
            this.btnImprotIn.Size = new System.Drawing.Size(101, 23);
            this.btnImprotIn.TabIndex = 40;
            this.btnImprotIn.Text = "还原商品简称";
            this.btnImprotIn.Click += new System.EventHandler(this.btnImprotIn_Click);
            // 
            // chkSynchUpdateOrder
            // 
            this.chkSynchUpdateOrder.EditValue = true;
            this.chkSynchUpdateOrder.Location = new System.Drawing.Point(16, 57);
            this.chkSynchUpdateOrder.Name = "chkSynchUpdateOrder";
            this.chkSynchUpdateOrder.Properties.Caption = "修改商品简称时同时更新已下载订单中的商品名称";
            this.chkSynchUpdateOrder.Size = new System.Drawing.Size(291, 19);
            this.chkSynchUpdateOrder.TabIndex = 40;
            // 
            // btnImportOut
            // 
            this.btnImportOut.Location = new System.Drawing.Point(838, 25);
            this.btnImportOut.Name = "btnImportOut";
            this.btnImportOut.Size = new System.Drawing.Size(101, 23);
            this.btnImportOut.TabIndex = 41;
            this.btnImportOut.Text = "备份商品简称";
            this.btnImportOut.Click += new System.EventHandler(this.btnImportOut_Click);
            // 
            // labinfor
            // 
            this.labinfor.AutoSize = true;
            this.labinfor.Location = new System.Drawing.Point(431, 59);
            this.labinfor.Name = "labinfor";
            this.labinfor.Size = new System.Drawing.Size(79, 14);
            this.labinfor.TabIndex = 39;
            this.labinfor.Text = "商品下载中...";
            this.labinfor.Visible = false;
            // 
            // dpShoplist
            // 
            this.dpShoplist.EditValue = "";
            this.dpShoplist.Location = new System.Drawing.Point(98, 27);
            this.dpShoplist.Name = "dpShoplist";
            this.dpShoplist.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dpShoplist.Properties.DropDownRows = 10;
            this.dpShoplist.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.dpShoplist.Size = new System.Drawing.Size(226, 21);
            this.dpShoplist.TabIndex = 38;
            this.dpShoplist.SelectedIndexChanged += new System.EventHandler(this.dpShoplist_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 30);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(67, 14);
            this.label4.TabIndex = 4;
            this.label4.Text = "店铺名称：";
            // 
            // lblUpdateTime
            // 
            this.lblUpdateTime.AutoSize = true;
            this.lblUpdateTime.Location = new System.Drawing.Point(431, 30);
            this.lblUpdateTime.Name = "lblUpdateTime";
            this.lblUpdateTime.Size = new System.Drawing.Size(83, 14);
            this.lblUpdateTime.TabIndex = 4;
            this.lblUpdateTime.Text = "同步更新时间:";
            // 
            // btnDownload
            // 
            this.btnDownload.Location = new System.Drawing.Point(330, 26);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(85, 23);
            this.btnDownload.TabIndex = 2;
            this.btnDownload.Text = "下载宝贝";
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.panelControl3);
            this.groupControl2.Controls.Add(this.panelControl2);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl2.Location = new System.Drawing.Point(0, 83);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(957, 152);
            this.groupControl2.TabIndex = 3;
            this.groupControl2.Text = "批量过滤商品标题";
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.label1);
            this.panelControl3.Controls.Add(this.memoFiltering);
            this.panelControl3.Controls.Add(this.memoFiltered);
            this.panelControl3.Controls.Add(this.label3);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl3.Location = new System.Drawing.Point(455, 23);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(500, 127);
            this.panelControl3.TabIndex = 13;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(91, 14);
            this.label1.TabIndex = 12;
            this.label1.Text = "输入测试标题：";
            // 
            // memoFiltering
            // 
            this.memoFiltering.Location = new System.Drawing.Point(115, 15);
            this.memoFiltering.Name = "memoFiltering";
            this.memoFiltering.Size = new System.Drawing.Size(369, 47);
            this.memoFiltering.TabIndex = 0;
            this.memoFiltering.TextChanged += new System.EventHandler(this.memoFiltering_TextChanged);
            this.memoFiltering.MouseDown += new System.Windows.Forms.MouseEventHandler(this.memoFiltering_MouseDown);
            // 
            // memoFiltered
            // 
            this.memoFiltered.Location = new System.Drawing.Point(115, 70);
            this.memoFiltered.Name = "memoFiltered";
            this.memoFiltered.Properties.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.memoFiltered.Properties.Appearance.Options.UseBackColor = true;
            this.memoFiltered.Properties.ReadOnly = true;
            this.memoFiltered.Size = new System.Drawing.Size(369, 47);
            this.memoFiltered.TabIndex = 1;
            this.memoFiltered.MouseDown += new System.Windows.Forms.MouseEventHandler(this.memoFiltered_MouseDown);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 70);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(91, 14);
            this.label3.TabIndex = 11;
            this.label3.Text = "过滤后的标题：";
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.label2);
            this.panelControl2.Controls.Add(this.labelControl1);
            this.panelControl2.Controls.Add(this.menoFiltertext);
            this.panelControl2.Controls.Add(this.btnListUpdate);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelControl2.Location = new System.Drawing.Point(2, 23);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(453, 127);
            this.panelControl2.TabIndex = 12;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 14);
            this.label2.TabIndex = 9;
            this.label2.Text = "指定过滤词：";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.labelControl1.Location = new System.Drawing.Point(98, 88);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(108, 14);
            this.labelControl1.TabIndex = 11;
            this.labelControl1.Text = "多个词请用空格分开";
            // 
            // menoFiltertext
            // 
            this.menoFiltertext.Location = new System.Drawing.Point(98, 15);
            this.menoFiltertext.Name = "menoFiltertext";
            this.menoFiltertext.Size = new System.Drawing.Size(336, 67);
            this.menoFiltertext.TabIndex = 0;
            this.menoFiltertext.MouseDown += new System.Windows.Forms.MouseEventHandler(this.menoFiltertext_MouseDown);
            // 
            // btnListUpdate
            // 
            this.btnListUpdate.Location = new System.Drawing.Point(330, 88);
            this.btnListUpdate.Name = "btnListUpdate";
            this.btnListUpdate.Size = new System.Drawing.Size(104, 30);
            this.btnListUpdate.TabIndex = 10;
            this.btnListUpdate.Text = "批量过滤并保存";
            this.btnListUpdate.ToolTip = "批量过滤勾选的商品标题";
            this.btnListUpdate.ToolTipTitle = "批量过滤";
            this.btnListUpdate.Click += new System.EventHandler(this.btnListUpdate_Click);
            // 
            // gcFilter
            // 
            this.gcFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcFilter.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gcFilter.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gcFilter.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gcFilter.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gcFilter.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gcFilter.Location = new System.Drawing.Point(2, 23);
            this.gcFilter.MainView = this.gvFilter;
            this.gcFilter.Name = "gcFilter";
            this.gcFilter.Size = new System.Drawing.Size(953, 382);
            this.gcFilter.TabIndex = 5;
            this.gcFilter.UseEmbeddedNavigator = true;
            this.gcFilter.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvFilter});
            this.gcFilter.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gcFilter_MouseDown);
            // 
            // gvFilter
            // 
            this.gvFilter.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gvFilter.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gvFilter.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.chkgrid,
            this.OriginalName,
            this.colShortName,
            this.SellCode,
            this.StockCode,
            this.State,
            this.colItemCode,
            this.colShopType,
            this.colShopIdent});
            this.gvFilter.GridControl = this.gcFilter;
            this.gvFilter.Images = this.imageCheck;
            this.gvFilter.Name = "gvFilter";
            this.gvFilter.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.Click;
            this.gvFilter.OptionsSelection.MultiSelect = true;
            this.gvFilter.OptionsView.ShowGroupPanel = false;
            this.gvFilter.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gvFilter_RowCellClick);
            this.gvFilter.CustomDrawColumnHeader += new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler(this.gvFilter_CustomDrawColumnHeader);
            this.gvFilter.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gvFilter_PopupMenuShowing);
            this.gvFilter.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvFilter_CellValueChanged);
            this.gvFilter.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gvFilter_MouseDown);
            this.gvFilter.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gvFilter_MouseUp);
            this.gvFilter.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gvFilter_MouseMove);
            this.gvFilter.MouseLeave += new System.EventHandler(this.gvFilter_MouseLeave);
            // 
            // chkgrid
            // 
            this.chkgrid.Caption = "全选/反选";
            this.chkgrid.FieldName = "IsSelected";
            this.chkgrid.ImageIndex = 0;
            this.chkgrid.Name = "chkgrid";
            this.chkgrid.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.chkgrid.Visible = true;
            this.chkgrid.VisibleIndex = 0;
            this.chkgrid.Width = 81;
            // 
            // OriginalName
            // 
            this.OriginalName.Caption = "原商品标题";
            this.OriginalName.FieldName = "OriginalName";
            this.OriginalName.Name = "OriginalName";
            this.OriginalName.OptionsColumn.ReadOnly = true;
            this.OriginalName.Visible = true;
            this.OriginalName.VisibleIndex = 1;
            this.OriginalName.Width = 239;
            // 
            // colShortName
            // 
            this.colShortName.Caption = "商品简称 (可编辑)";
            this.colShortName.FieldName = "ShortName";
            this.colShortName.Name = "colShortName";
            this.colShortName.Visible = true;
            this.colShortName.VisibleIndex = 2;
            this.colShortName.Width = 239;
            // 
            // SellCode
            // 
            this.SellCode.Caption = "商家编码";
            this.SellCode.FieldName = "SellCode";
            this.SellCode.Name = "SellCode";
            this.SellCode.OptionsColumn.ReadOnly = true;
            this.SellCode.Visible = true;
            this.SellCode.VisibleIndex = 4;
            this.SellCode.Width = 144;
            // 
            // StockCode
            // 
            this.StockCode.Caption = "库存编码";
            this.StockCode.FieldName = "StockCode";
            this.StockCode.Name = "StockCode";
            this.StockCode.OptionsColumn.ReadOnly = true;
            this.StockCode.Width = 151;
            // 
            // State
            // 
            this.State.Caption = "状态";
            this.State.FieldName = "StateText";
            this.State.Name = "State";
            this.State.OptionsColumn.AllowEdit = false;
            this.State.OptionsColumn.ReadOnly = true;
            this.State.Visible = true;
            this.State.VisibleIndex = 3;
            this.State.Width = 159;
            // 
            // colItemCode
            // 
            this.colItemCode.Caption = "商品编码(ID)";
            this.colItemCode.FieldName = "ItemCode";
            this.colItemCode.Name = "colItemCode";
            this.colItemCode.Visible = true;
            this.colItemCode.VisibleIndex = 5;
            this.colItemCode.Width = 85;
            // 
            // colShopType
            // 
            this.colShopType.Caption = "店铺类型";
            this.colShopType.FieldName = "ShopType";
            this.colShopType.Name = "colShopType";
            // 
            // colShopIdent
            // 
            this.colShopIdent.Caption = "卖家账号";
            this.colShopIdent.FieldName = "ShopIdent";
            this.colShopIdent.Name = "colShopIdent";
            // 
            // imageCheck
            // 
            this.imageCheck.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageCheck.ImageStream")));
            this.imageCheck.TransparentColor = System.Drawing.Color.Transparent;
            this.imageCheck.Images.SetKeyName(0, "uncheck.png");
            this.imageCheck.Images.SetKeyName(1, "check.png");
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageCheck;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.SelectAllbtn,
            this.unSelectAllbtn,
            this.SelectLightbtn,
            this.unSelectlightbtn,
            this.barButtonItem1,
            this.btnDelete});
            this.barManager1.MaxItemId = 7;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(957, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 642);
            this.barDockControlBottom.Size = new System.Drawing.Size(957, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 642);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(957, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 642);
            // 
            // SelectAllbtn
            // 
            this.SelectAllbtn.Caption = "全选";
            this.SelectAllbtn.Id = 0;
            this.SelectAllbtn.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.A));
            this.SelectAllbtn.Name = "SelectAllbtn";
            this.SelectAllbtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SelectAllbtn_ItemClick);
            // 
            // unSelectAllbtn
            // 
            this.unSelectAllbtn.Caption = "取消全选";
            this.unSelectAllbtn.Id = 1;
            this.unSelectAllbtn.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.I));
            this.unSelectAllbtn.Name = "unSelectAllbtn";
            this.unSelectAllbtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.unSelectAllbtn_ItemClick);
            // 
            // SelectLightbtn
            // 
            this.SelectLightbtn.Caption = "选择高亮";
            this.SelectLightbtn.Id = 2;
            this.SelectLightbtn.Name = "SelectLightbtn";
            this.SelectLightbtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SelectLightbtn_ItemClick);
            // 
            // unSelectlightbtn
            // 
            this.unSelectlightbtn.Caption = "不选高亮";
            this.unSelectlightbtn.Id = 3;
            this.unSelectlightbtn.Name = "unSelectlightbtn";
            this.unSelectlightbtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.unSelectlightbtn_ItemClick);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "反选高亮";
            this.barButtonItem1.Id = 5;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // btnDelete
            // 
            this.btnDelete.Caption = "删除商品";
            this.btnDelete.Id = 6;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDelete_ItemClick);
            // 
            // GridPopMenu
            // 
            this.GridPopMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.SelectAllbtn, "", false, false, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "", ""),
            new DevExpress.XtraBars.LinkPersistInfo(this.unSelectAllbtn),
            new DevExpress.XtraBars.LinkPersistInfo(this.SelectLightbtn),
            new DevExpress.XtraBars.LinkPersistInfo(this.unSelectlightbtn),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDelete)});
            this.GridPopMenu.Manager = this.barManager1;
            this.GridPopMenu.Name = "GridPopMenu";
            // 
            // groupgridviewcontrol
            // 
            this.groupgridviewcontrol.Controls.Add(this.gcFilter);
            this.groupgridviewcontrol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupgridviewcontrol.Location = new System.Drawing.Point(0, 235);
            this.groupgridviewcontrol.Name = "groupgridviewcontrol";
            this.groupgridviewcontrol.Size = new System.Drawing.Size(957, 407);
            this.groupgridviewcontrol.TabIndex = 10;
            this.groupgridviewcontrol.Text = "商品列表";
            // 
            // FrmGoodsShortName
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(957, 642);
            this.Controls.Add(this.groupgridviewcontrol);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FrmGoodsShortName";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "商品简称";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmProductScring_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkSynchUpdateOrder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dpShoplist.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoFiltering.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoFiltered.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.menoFiltertext.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridPopMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupgridviewcontrol)).EndInit();
            this.groupgridviewcontrol.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl groupControl1;
        private System.Windows.Forms.Label labinfor;
        private DevExpress.XtraEditors.ComboBoxEdit dpShoplist;
        private System.Windows.Forms.Label lblUpdateTime;
        private DevExpress.XtraEditors.SimpleButton btnDownload;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.MemoEdit menoFiltertext;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.SimpleButton btnListUpdate;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.MemoEdit memoFiltering;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraGrid.GridControl gcFilter;
        private DevExpress.XtraGrid.Views.Grid.GridView gvFilter;
        private System.Windows.Forms.ImageList imageCheck;
        private DevExpress.XtraGrid.Columns.GridColumn chkgrid;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.PopupMenu GridPopMenu;
        private DevExpress.XtraGrid.Columns.GridColumn OriginalName;
        private DevExpress.XtraGrid.Columns.GridColumn colShortName;
        private DevExpress.XtraGrid.Columns.GridColumn SellCode;
        private DevExpress.XtraGrid.Columns.GridColumn StockCode;
        private DevExpress.XtraGrid.Columns.GridColumn State;
        private DevExpress.XtraBars.BarButtonItem SelectAllbtn;
        private DevExpress.XtraBars.BarButtonItem unSelectAllbtn;
        private DevExpress.XtraBars.BarButtonItem SelectLightbtn;
        private DevExpress.XtraBars.BarButtonItem unSelectlightbtn;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.GroupControl groupgridviewcontrol;
        public DevExpress.XtraEditors.MemoEdit memoFiltered;
        private DevExpress.XtraBars.BarButtonItem btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnImprotIn;
        private DevExpress.XtraEditors.SimpleButton btnImportOut;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.CheckEdit chkSynchUpdateOrder;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colShopType;
        private DevExpress.XtraGrid.Columns.GridColumn colShopIdent;
    }
}
