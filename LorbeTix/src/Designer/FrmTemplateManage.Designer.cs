namespace LorbeTix.Designer
{
    partial class FrmTemplateManage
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
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTemplateManage));
            this.gcBindDlyCorp = new DevExpress.XtraGrid.GridControl();
            this.gvBindDlyCorp = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colIsSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFormName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDlyCorpId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rcmbDlyCorpCode = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.colMatchKeyword = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOperation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.imageCheck = new System.Windows.Forms.ImageList(this.components);
            this.btnImport = new DevExpress.XtraEditors.SimpleButton();
            this.btnExport = new DevExpress.XtraEditors.SimpleButton();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.pnlButtons = new DevExpress.XtraEditors.PanelControl();
            this.linkDlyCorp = new System.Windows.Forms.LinkLabel();
            this.linkSysTemplate = new System.Windows.Forms.LinkLabel();
            this.btnCloudSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gcBindDlyCorp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBindDlyCorp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcmbDlyCorpCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // gcBindDlyCorp
            // 
            this.gcBindDlyCorp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcBindDlyCorp.Location = new System.Drawing.Point(0, 0);
            this.gcBindDlyCorp.MainView = this.gvBindDlyCorp;
            this.gcBindDlyCorp.Name = "gcBindDlyCorp";
            this.gcBindDlyCorp.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rcmbDlyCorpCode,
            this.itemButtonEdit});
            this.gcBindDlyCorp.Size = new System.Drawing.Size(603, 311);
            this.gcBindDlyCorp.TabIndex = 6;
            this.gcBindDlyCorp.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvBindDlyCorp});
            this.gcBindDlyCorp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gcBindDlyCorp_MouseDown);
            // 
            // gvBindDlyCorp
            // 
            this.gvBindDlyCorp.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gvBindDlyCorp.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gvBindDlyCorp.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colIsSelected,
            this.colFormName,
            this.colDlyCorpId,
            this.colMatchKeyword,
            this.colOperation});
            this.gvBindDlyCorp.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gvBindDlyCorp.GridControl = this.gcBindDlyCorp;
            this.gvBindDlyCorp.Images = this.imageCheck;
            this.gvBindDlyCorp.Name = "gvBindDlyCorp";
            this.gvBindDlyCorp.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.gvBindDlyCorp.OptionsCustomization.AllowFilter = false;
            this.gvBindDlyCorp.OptionsCustomization.AllowQuickHideColumns = false;
            this.gvBindDlyCorp.OptionsMenu.EnableColumnMenu = false;
            this.gvBindDlyCorp.OptionsMenu.EnableFooterMenu = false;
            this.gvBindDlyCorp.OptionsMenu.EnableGroupPanelMenu = false;
            this.gvBindDlyCorp.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gvBindDlyCorp.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gvBindDlyCorp.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gvBindDlyCorp.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvBindDlyCorp.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gvBindDlyCorp.OptionsView.ShowGroupPanel = false;
            this.gvBindDlyCorp.OptionsView.ShowIndicator = false;
            this.gvBindDlyCorp.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gvBindDlyCorp_RowCellClick);
            this.gvBindDlyCorp.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gvBindDlyCorp_RowStyle);
            // 
            // colIsSelected
            // 
            this.colIsSelected.Caption = "选择";
            this.colIsSelected.FieldName = "IsSelected";
            this.colIsSelected.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.colIsSelected.ImageIndex = 0;
            this.colIsSelected.Name = "colIsSelected";
            this.colIsSelected.OptionsColumn.AllowShowHide = false;
            this.colIsSelected.OptionsColumn.AllowSize = false;
            this.colIsSelected.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colIsSelected.OptionsColumn.FixedWidth = true;
            this.colIsSelected.OptionsFilter.AllowFilter = false;
            this.colIsSelected.Visible = true;
            this.colIsSelected.VisibleIndex = 0;
            this.colIsSelected.Width = 52;
            // 
            // colFormName
            // 
            this.colFormName.Caption = "模板名称";
            this.colFormName.FieldName = "FormName";
            this.colFormName.Name = "colFormName";
            this.colFormName.OptionsColumn.ReadOnly = true;
            this.colFormName.Visible = true;
            this.colFormName.VisibleIndex = 1;
            this.colFormName.Width = 127;
            // 
            // colDlyCorpId
            // 
            this.colDlyCorpId.Caption = "物流公司";
            this.colDlyCorpId.ColumnEdit = this.rcmbDlyCorpCode;
            this.colDlyCorpId.FieldName = "DlyCorpId";
            this.colDlyCorpId.Name = "colDlyCorpId";
            this.colDlyCorpId.OptionsColumn.AllowEdit = false;
            this.colDlyCorpId.OptionsColumn.ReadOnly = true;
            this.colDlyCorpId.Visible = true;
            this.colDlyCorpId.VisibleIndex = 2;
            this.colDlyCorpId.Width = 140;
            // 
            // rcmbDlyCorpCode
            // 
            this.rcmbDlyCorpCode.AutoHeight = false;
            this.rcmbDlyCorpCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.rcmbDlyCorpCode.Name = "rcmbDlyCorpCode";
            // 
            // colMatchKeyword
            // 
            this.colMatchKeyword.Caption = "匹配关键字";
            this.colMatchKeyword.FieldName = "MatchKeyword";
            this.colMatchKeyword.Name = "colMatchKeyword";
            this.colMatchKeyword.OptionsColumn.ReadOnly = true;
            this.colMatchKeyword.ToolTip = "在卖家备注中添加匹配关键字，系统自动将面单列设置为对应模板";
            this.colMatchKeyword.Visible = true;
            this.colMatchKeyword.VisibleIndex = 3;
            this.colMatchKeyword.Width = 138;
            // 
            // colOperation
            // 
            this.colOperation.Caption = "操作";
            this.colOperation.ColumnEdit = this.itemButtonEdit;
            this.colOperation.Name = "colOperation";
            this.colOperation.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colOperation.OptionsColumn.AllowSize = false;
            this.colOperation.OptionsColumn.ReadOnly = true;
            this.colOperation.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colOperation.Visible = true;
            this.colOperation.VisibleIndex = 4;
            this.colOperation.Width = 172;
            // 
            // itemButtonEdit
            // 
            this.itemButtonEdit.AutoHeight = false;
            this.itemButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "修改绑定", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "修改绑定物流和匹配关键字", "修改绑定", null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "编辑模板", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "编辑模板", "编辑模板", null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "删除", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, "删除此模板", "删除", null, true)});
            this.itemButtonEdit.Name = "itemButtonEdit";
            this.itemButtonEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.itemButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.itemButtonEdit_ButtonClick);
            // 
            // imageCheck
            // 
            this.imageCheck.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageCheck.ImageStream")));
            this.imageCheck.TransparentColor = System.Drawing.Color.Transparent;
            this.imageCheck.Images.SetKeyName(0, "uncheck.png");
            this.imageCheck.Images.SetKeyName(1, "check.png");
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(69, 9);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(48, 23);
            this.btnImport.TabIndex = 9;
            this.btnImport.Text = "导入";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(9, 9);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(48, 23);
            this.btnExport.TabIndex = 8;
            this.btnExport.Text = "导出";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.Location = new System.Drawing.Point(444, 9);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(88, 23);
            this.btnAdd.TabIndex = 10;
            this.btnAdd.Text = "新建模板";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // pnlButtons
            // 
            this.pnlButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlButtons.Controls.Add(this.linkDlyCorp);
            this.pnlButtons.Controls.Add(this.linkSysTemplate);
            this.pnlButtons.Controls.Add(this.btnCloudSave);
            this.pnlButtons.Controls.Add(this.btnClose);
            this.pnlButtons.Controls.Add(this.btnImport);
            this.pnlButtons.Controls.Add(this.btnAdd);
            this.pnlButtons.Controls.Add(this.btnExport);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 311);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(603, 39);
            this.pnlButtons.TabIndex = 11;
            // 
            // linkDlyCorp
            // 
            this.linkDlyCorp.AutoSize = true;
            this.linkDlyCorp.Location = new System.Drawing.Point(225, 14);
            this.linkDlyCorp.Name = "linkDlyCorp";
            this.linkDlyCorp.Size = new System.Drawing.Size(79, 14);
            this.linkDlyCorp.TabIndex = 12;
            this.linkDlyCorp.TabStop = true;
            this.linkDlyCorp.Text = "物流公司设置";
            this.linkDlyCorp.Click += new System.EventHandler(this.btnDlyCorp_Click);
            // 
            // linkSysTemplate
            // 
            this.linkSysTemplate.AutoSize = true;
            this.linkSysTemplate.Location = new System.Drawing.Point(320, 14);
            this.linkSysTemplate.Name = "linkSysTemplate";
            this.linkSysTemplate.Size = new System.Drawing.Size(79, 14);
            this.linkSysTemplate.TabIndex = 11;
            this.linkSysTemplate.TabStop = true;
            this.linkSysTemplate.Text = "下载最新模板";
            this.linkSysTemplate.Click += new System.EventHandler(this.btnSysTemplate_Click);
            // 
            // btnCloudSave
            // 
            this.btnCloudSave.Location = new System.Drawing.Point(130, 9);
            this.btnCloudSave.Name = "btnCloudSave";
            this.btnCloudSave.Size = new System.Drawing.Size(53, 23);
            this.btnCloudSave.TabIndex = 9;
            this.btnCloudSave.Text = "云备份";
            this.btnCloudSave.Click += new System.EventHandler(this.btnCloudSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(544, 9);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(48, 23);
            this.btnClose.TabIndex = 9;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmTemplateManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(603, 350);
            this.Controls.Add(this.gcBindDlyCorp);
            this.Controls.Add(this.pnlButtons);
            this.Name = "FrmTemplateManage";
            this.Text = "我的快递单模板管理";
            this.Load += new System.EventHandler(this.FrmTemplateManage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gcBindDlyCorp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBindDlyCorp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcmbDlyCorpCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.pnlButtons.PerformLayout();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraGrid.GridControl gcBindDlyCorp;
        private DevExpress.XtraGrid.Views.Grid.GridView gvBindDlyCorp;
        private DevExpress.XtraGrid.Columns.GridColumn colFormName;
        private DevExpress.XtraGrid.Columns.GridColumn colDlyCorpId;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox rcmbDlyCorpCode;
        private DevExpress.XtraGrid.Columns.GridColumn colMatchKeyword;
        private DevExpress.XtraGrid.Columns.GridColumn colOperation;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit itemButtonEdit;
        private DevExpress.XtraEditors.SimpleButton btnImport;
        private DevExpress.XtraEditors.SimpleButton btnExport;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.PanelControl pnlButtons;
        private DevExpress.XtraEditors.SimpleButton btnCloudSave;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private System.Windows.Forms.ImageList imageCheck;
        private DevExpress.XtraGrid.Columns.GridColumn colIsSelected;
        private System.Windows.Forms.LinkLabel linkSysTemplate;
        private System.Windows.Forms.LinkLabel linkDlyCorp;
    }
}
