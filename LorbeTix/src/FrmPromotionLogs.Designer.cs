namespace LorbeTix
{
    partial class FrmPromotionLogs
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
            this.gcBuyerGroup = new DevExpress.XtraGrid.GridControl();
            this.gvBuyerGroup = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colGroupName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGroupDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBuyerCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPromotionTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSMSContent = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcBuyerGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBuyerGroup)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.gcBuyerGroup);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(698, 498);
            this.panelControl1.TabIndex = 0;
            // 
            // gcBuyerGroup
            // 
            this.gcBuyerGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcBuyerGroup.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gcBuyerGroup.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gcBuyerGroup.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gcBuyerGroup.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gcBuyerGroup.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gcBuyerGroup.Location = new System.Drawing.Point(2, 2);
            this.gcBuyerGroup.MainView = this.gvBuyerGroup;
            this.gcBuyerGroup.Name = "gcBuyerGroup";
            this.gcBuyerGroup.Size = new System.Drawing.Size(694, 494);
            this.gcBuyerGroup.TabIndex = 3;
            this.gcBuyerGroup.UseEmbeddedNavigator = true;
            this.gcBuyerGroup.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvBuyerGroup});
            // 
            // gvBuyerGroup
            // 
            this.gvBuyerGroup.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gvBuyerGroup.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gvBuyerGroup.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            this.gvBuyerGroup.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gvBuyerGroup.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colGroupName,
            this.colGroupDesc,
            this.colBuyerCount,
            this.colPromotionTime,
            this.colSMSContent});
            this.gvBuyerGroup.GridControl = this.gcBuyerGroup;
            this.gvBuyerGroup.Name = "gvBuyerGroup";
            this.gvBuyerGroup.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.Click;
            this.gvBuyerGroup.OptionsBehavior.ReadOnly = true;
            this.gvBuyerGroup.OptionsView.ShowGroupPanel = false;
            // 
            // colGroupName
            // 
            this.colGroupName.Caption = "分组名称";
            this.colGroupName.FieldName = "GroupName";
            this.colGroupName.Name = "colGroupName";
            this.colGroupName.Visible = true;
            this.colGroupName.VisibleIndex = 0;
            this.colGroupName.Width = 110;
            // 
            // colGroupDesc
            // 
            this.colGroupDesc.Caption = "分组条件";
            this.colGroupDesc.FieldName = "GroupDesc";
            this.colGroupDesc.Name = "colGroupDesc";
            this.colGroupDesc.Visible = true;
            this.colGroupDesc.VisibleIndex = 1;
            this.colGroupDesc.Width = 60;
            // 
            // colBuyerCount
            // 
            this.colBuyerCount.Caption = "营销人数";
            this.colBuyerCount.FieldName = "BuyerCount";
            this.colBuyerCount.Name = "colBuyerCount";
            this.colBuyerCount.Visible = true;
            this.colBuyerCount.VisibleIndex = 2;
            this.colBuyerCount.Width = 118;
            // 
            // colPromotionTime
            // 
            this.colPromotionTime.Caption = "营销时间";
            this.colPromotionTime.DisplayFormat.FormatString = "yy-MM-dd HH:mm";
            this.colPromotionTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colPromotionTime.FieldName = "PromotionTime";
            this.colPromotionTime.Name = "colPromotionTime";
            this.colPromotionTime.OptionsColumn.AllowEdit = false;
            this.colPromotionTime.Visible = true;
            this.colPromotionTime.VisibleIndex = 3;
            this.colPromotionTime.Width = 220;
            // 
            // colSMSContent
            // 
            this.colSMSContent.Caption = "短信内容";
            this.colSMSContent.FieldName = "SMSContent";
            this.colSMSContent.Name = "colSMSContent";
            this.colSMSContent.Visible = true;
            this.colSMSContent.VisibleIndex = 4;
            this.colSMSContent.Width = 200;
            // 
            // FrmPromotionLogs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(698, 498);
            this.Controls.Add(this.panelControl1);
            this.Name = "FrmPromotionLogs";
            this.Text = "营销日志";
            this.Load += new System.EventHandler(this.FrmPromotionLogs_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcBuyerGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBuyerGroup)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraGrid.GridControl gcBuyerGroup;
        private DevExpress.XtraGrid.Views.Grid.GridView gvBuyerGroup;
        private DevExpress.XtraGrid.Columns.GridColumn colGroupName;
        private DevExpress.XtraGrid.Columns.GridColumn colGroupDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colBuyerCount;
        private DevExpress.XtraGrid.Columns.GridColumn colPromotionTime;
        private DevExpress.XtraGrid.Columns.GridColumn colSMSContent;
    }
}
