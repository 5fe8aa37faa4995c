namespace LorbeTix
{
    partial class FrmPreviewFilter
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
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btnPreview = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.txtFilterWords = new DevExpress.XtraEditors.MemoEdit();
            this.txtAfterFilter = new DevExpress.XtraEditors.MemoEdit();
            this.txtSource = new DevExpress.XtraEditors.MemoEdit();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.gcFilter = new DevExpress.XtraGrid.GridControl();
            this.gvFilter = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilterWords.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAfterFilter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSource.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFilter)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.btnPreview);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.labelControl3);
            this.panelControl1.Controls.Add(this.labelControl9);
            this.panelControl1.Controls.Add(this.txtFilterWords);
            this.panelControl1.Controls.Add(this.txtAfterFilter);
            this.panelControl1.Controls.Add(this.txtSource);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(689, 180);
            this.panelControl1.TabIndex = 0;
            // 
            // btnPreview
            // 
            this.btnPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPreview.Location = new System.Drawing.Point(604, 18);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(71, 34);
            this.btnPreview.TabIndex = 26;
            this.btnPreview.Text = "预览结果";
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(13, 163);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(204, 14);
            this.labelControl2.TabIndex = 25;
            this.labelControl2.Text = "下面是您已经下载过的订单中的商品：";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(13, 123);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(84, 14);
            this.labelControl1.TabIndex = 25;
            this.labelControl1.Text = "过滤后的标题：";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(12, 29);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(72, 14);
            this.labelControl3.TabIndex = 25;
            this.labelControl3.Text = "指定过滤词：";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(13, 76);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(84, 14);
            this.labelControl9.TabIndex = 25;
            this.labelControl9.Text = "输入测试标题：";
            // 
            // txtFilterWords
            // 
            this.txtFilterWords.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFilterWords.EditValue = "";
            this.txtFilterWords.Location = new System.Drawing.Point(103, 16);
            this.txtFilterWords.Name = "txtFilterWords";
            this.txtFilterWords.Properties.MaxLength = 255;
            this.txtFilterWords.Size = new System.Drawing.Size(495, 40);
            this.txtFilterWords.TabIndex = 24;
            // 
            // txtAfterFilter
            // 
            this.txtAfterFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAfterFilter.EditValue = "";
            this.txtAfterFilter.Location = new System.Drawing.Point(103, 110);
            this.txtAfterFilter.Name = "txtAfterFilter";
            this.txtAfterFilter.Properties.ReadOnly = true;
            this.txtAfterFilter.Size = new System.Drawing.Size(572, 40);
            this.txtAfterFilter.TabIndex = 24;
            // 
            // txtSource
            // 
            this.txtSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSource.EditValue = "";
            this.txtSource.Location = new System.Drawing.Point(103, 63);
            this.txtSource.Name = "txtSource";
            this.txtSource.Size = new System.Drawing.Size(572, 40);
            this.txtSource.TabIndex = 24;
            this.txtSource.TextChanged += new System.EventHandler(this.txtSource_TextChanged);
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.gcFilter);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(0, 180);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(689, 293);
            this.panelControl2.TabIndex = 1;
            // 
            // gcFilter
            // 
            this.gcFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcFilter.Location = new System.Drawing.Point(2, 2);
            this.gcFilter.MainView = this.gvFilter;
            this.gcFilter.Name = "gcFilter";
            this.gcFilter.Size = new System.Drawing.Size(685, 289);
            this.gcFilter.TabIndex = 1;
            this.gcFilter.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvFilter});
            // 
            // gvFilter
            // 
            this.gvFilter.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn2,
            this.gridColumn1});
            this.gvFilter.GridControl = this.gcFilter;
            this.gvFilter.Name = "gvFilter";
            this.gvFilter.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.Click;
            this.gvFilter.OptionsBehavior.ReadOnly = true;
            this.gvFilter.OptionsMenu.EnableColumnMenu = false;
            this.gvFilter.OptionsMenu.EnableFooterMenu = false;
            this.gvFilter.OptionsMenu.EnableGroupPanelMenu = false;
            this.gvFilter.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gvFilter.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn2
            // 
            this.gridColumn2.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn2.Caption = "原宝贝标题";
            this.gridColumn2.FieldName = "OriginalTitle";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 0;
            // 
            // gridColumn1
            // 
            this.gridColumn1.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn1.Caption = "过滤后宝贝标题";
            this.gridColumn1.FieldName = "FilterTitle";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 1;
            // 
            // FrmPreviewFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(689, 473);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.Name = "FrmPreviewFilter";
            this.Text = "预览标题过滤结果";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPreviewFilter_FormClosing);
            this.Load += new System.EventHandler(this.FrmPreviewFilter_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilterWords.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAfterFilter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSource.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFilter)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.MemoEdit txtAfterFilter;
        private DevExpress.XtraEditors.MemoEdit txtSource;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraGrid.GridControl gcFilter;
        private DevExpress.XtraGrid.Views.Grid.GridView gvFilter;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.MemoEdit txtFilterWords;
        private DevExpress.XtraEditors.SimpleButton btnPreview;
    }
}
