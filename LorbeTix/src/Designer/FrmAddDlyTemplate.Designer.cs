namespace LorbeTix.Designer
{
    partial class FrmAddDlyTemplate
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

        #region WindowsForm 设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAddDlyTemplate));
            this.gcTemplate = new DevExpress.XtraGrid.GridControl();
            this.cardView1 = new DevExpress.XtraGrid.Views.Card.CardView();
            this.colTemplateName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colImage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.imgType = new System.Windows.Forms.ImageList(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.pnlTop = new DevExpress.XtraEditors.PanelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.cmbSearchWord = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gcTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTop)).BeginInit();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSearchWord.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gcTemplate
            // 
            this.gcTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcTemplate.Location = new System.Drawing.Point(0, 69);
            this.gcTemplate.MainView = this.cardView1;
            this.gcTemplate.Name = "gcTemplate";
            this.gcTemplate.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit1});
            this.gcTemplate.Size = new System.Drawing.Size(664, 373);
            this.gcTemplate.TabIndex = 0;
            this.gcTemplate.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.cardView1});
            // 
            // cardView1
            // 
            this.cardView1.CardCaptionFormat = "{1}";
            this.cardView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTemplateName,
            this.colImage});
            this.cardView1.FocusedCardTopFieldIndex = 0;
            this.cardView1.GridControl = this.gcTemplate;
            this.cardView1.Images = this.imgType;
            this.cardView1.Name = "cardView1";
            this.cardView1.OptionsBehavior.FieldAutoHeight = true;
            this.cardView1.OptionsBehavior.ReadOnly = true;
            this.cardView1.OptionsFind.AllowFindPanel = false;
            this.cardView1.OptionsFind.FindFilterColumns = "TemplateName";
            this.cardView1.OptionsView.ShowCardExpandButton = false;
            this.cardView1.OptionsView.ShowFieldCaptions = false;
            this.cardView1.OptionsView.ShowFieldHints = false;
            this.cardView1.OptionsView.ShowLines = false;
            this.cardView1.OptionsView.ShowQuickCustomizeButton = false;
            this.cardView1.CustomCardCaptionImage += new DevExpress.XtraGrid.Views.Card.CardCaptionImageEventHandler(this.cardView1_CustomCardCaptionImage);
            this.cardView1.DoubleClick += new System.EventHandler(this.cardView1_DoubleClick);
            // 
            // colTemplateName
            // 
            this.colTemplateName.Caption = "TemplateName";
            this.colTemplateName.FieldName = "TemplateName";
            this.colTemplateName.Name = "colTemplateName";
            this.colTemplateName.OptionsColumn.AllowEdit = false;
            this.colTemplateName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colTemplateName.OptionsColumn.AllowIncrementalSearch = false;
            this.colTemplateName.OptionsColumn.AllowMove = false;
            this.colTemplateName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colTemplateName.OptionsColumn.ReadOnly = true;
            // 
            // colImage
            // 
            this.colImage.Caption = "图片";
            this.colImage.ColumnEdit = this.repositoryItemPictureEdit1;
            this.colImage.FieldName = "TemplateImage";
            this.colImage.Name = "colImage";
            this.colImage.OptionsColumn.ShowCaption = false;
            this.colImage.Visible = true;
            this.colImage.VisibleIndex = 0;
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            this.repositoryItemPictureEdit1.PictureInterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            this.repositoryItemPictureEdit1.ShowMenu = false;
            this.repositoryItemPictureEdit1.DoubleClick += new System.EventHandler(this.repositoryItemPictureEdit1_DoubleClick);
            // 
            // imgType
            // 
            this.imgType.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgType.ImageStream")));
            this.imgType.TransparentColor = System.Drawing.Color.Transparent;
            this.imgType.Images.SetKeyName(0, "lock_16.png");
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(26, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(461, 14);
            this.label1.TabIndex = 1;
            this.label1.Text = "建立空白的模板，或者建立以系统内置的模板为基础的模板，双击或点击“确定”打开。";
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnCancel);
            this.pnlTop.Controls.Add(this.btnOK);
            this.pnlTop.Controls.Add(this.cmbSearchWord);
            this.pnlTop.Controls.Add(this.label2);
            this.pnlTop.Controls.Add(this.label1);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(664, 69);
            this.pnlTop.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(572, 34);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(73, 28);
            this.btnCancel.TabIndex = 43;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(473, 34);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(73, 28);
            this.btnOK.TabIndex = 42;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cmbSearchWord
            // 
            this.cmbSearchWord.EditValue = "";
            this.cmbSearchWord.Location = new System.Drawing.Point(75, 38);
            this.cmbSearchWord.Name = "cmbSearchWord";
            this.cmbSearchWord.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbSearchWord.Properties.DropDownRows = 10;
            this.cmbSearchWord.Properties.Items.AddRange(new object[] {
            "EMS",
            "顺丰",
            "中通",
            "申通",
            "圆通"});
            this.cmbSearchWord.Size = new System.Drawing.Size(198, 21);
            this.cmbSearchWord.TabIndex = 38;
            this.cmbSearchWord.EditValueChanged += new System.EventHandler(this.cmbSearchWord_EditValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(26, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 14);
            this.label2.TabIndex = 1;
            this.label2.Text = "搜索：";
            // 
            // FrmAddDlyTemplate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(664, 442);
            this.Controls.Add(this.gcTemplate);
            this.Controls.Add(this.pnlTop);
            this.Name = "FrmAddDlyTemplate";
            this.Text = "新建快递单模板";
            ((System.ComponentModel.ISupportInitialize)(this.gcTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTop)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSearchWord.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gcTemplate;
        private DevExpress.XtraGrid.Views.Card.CardView cardView1;
        private DevExpress.XtraGrid.Columns.GridColumn colTemplateName;
        private DevExpress.XtraGrid.Columns.GridColumn colImage;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.PanelControl pnlTop;
        private DevExpress.XtraEditors.ComboBoxEdit cmbSearchWord;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private System.Windows.Forms.ImageList imgType;
    }
}
