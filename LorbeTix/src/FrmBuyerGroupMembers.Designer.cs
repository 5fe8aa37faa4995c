namespace LorbeTix
{
    partial class FrmBuyerGroupMembers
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
            this.btnPromote = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.gcBuyerGroup = new DevExpress.XtraGrid.GridControl();
            this.gvBuyerGroup = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colBuyerIdent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReceiverName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReceiverMobile = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFullReceiverAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBuyerEmail = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcBuyerGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBuyerGroup)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.btnPromote);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(722, 43);
            this.panelControl1.TabIndex = 0;
            // 
            // btnPromote
            // 
            this.btnPromote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPromote.Location = new System.Drawing.Point(576, 12);
            this.btnPromote.Name = "btnPromote";
            this.btnPromote.Size = new System.Drawing.Size(123, 23);
            this.btnPromote.TabIndex = 45;
            this.btnPromote.Text = "快速营销";
            this.btnPromote.Click += new System.EventHandler(this.btnPromote_Click);
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.gcBuyerGroup);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(0, 43);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(722, 360);
            this.panelControl2.TabIndex = 1;
            // 
            // gcBuyerGroup
            // 
            this.gcBuyerGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcBuyerGroup.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gcBuyerGroup.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gcBuyerGroup.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gcBuyerGroup.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gcBuyerGroup.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gcBuyerGroup.Location = new System.Drawing.Point(0, 0);
            this.gcBuyerGroup.MainView = this.gvBuyerGroup;
            this.gcBuyerGroup.Name = "gcBuyerGroup";
            this.gcBuyerGroup.Size = new System.Drawing.Size(722, 360);
            this.gcBuyerGroup.TabIndex = 2;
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
            this.colBuyerIdent,
            this.colReceiverName,
            this.colReceiverMobile,
            this.colFullReceiverAddress,
            this.colBuyerEmail});
            this.gvBuyerGroup.GridControl = this.gcBuyerGroup;
            this.gvBuyerGroup.Name = "gvBuyerGroup";
            this.gvBuyerGroup.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.Click;
            this.gvBuyerGroup.OptionsBehavior.ReadOnly = true;
            this.gvBuyerGroup.OptionsView.ShowGroupPanel = false;
            // 
            // colBuyerIdent
            // 
            this.colBuyerIdent.Caption = "买家账号";
            this.colBuyerIdent.FieldName = "BuyerIdent";
            this.colBuyerIdent.Name = "colBuyerIdent";
            this.colBuyerIdent.Visible = true;
            this.colBuyerIdent.VisibleIndex = 0;
            this.colBuyerIdent.Width = 110;
            // 
            // colReceiverName
            // 
            this.colReceiverName.Caption = "收货人";
            this.colReceiverName.FieldName = "ReceiverName";
            this.colReceiverName.Name = "colReceiverName";
            this.colReceiverName.Visible = true;
            this.colReceiverName.VisibleIndex = 1;
            this.colReceiverName.Width = 60;
            // 
            // colReceiverMobile
            // 
            this.colReceiverMobile.Caption = "手机";
            this.colReceiverMobile.FieldName = "ReceiverMobile";
            this.colReceiverMobile.Name = "colReceiverMobile";
            this.colReceiverMobile.Visible = true;
            this.colReceiverMobile.VisibleIndex = 2;
            this.colReceiverMobile.Width = 118;
            // 
            // colFullReceiverAddress
            // 
            this.colFullReceiverAddress.Caption = "地址";
            this.colFullReceiverAddress.FieldName = "FullReceiverAddress";
            this.colFullReceiverAddress.Name = "colFullReceiverAddress";
            this.colFullReceiverAddress.Visible = true;
            this.colFullReceiverAddress.VisibleIndex = 3;
            this.colFullReceiverAddress.Width = 220;
            // 
            // colBuyerEmail
            // 
            this.colBuyerEmail.Caption = "邮箱";
            this.colBuyerEmail.FieldName = "BuyerEmail";
            this.colBuyerEmail.Name = "colBuyerEmail";
            this.colBuyerEmail.Visible = true;
            this.colBuyerEmail.VisibleIndex = 4;
            this.colBuyerEmail.Width = 200;
            // 
            // FrmBuyerGroupMembers
            // 
            this.ClientSize = new System.Drawing.Size(722, 403);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.Name = "FrmBuyerGroupMembers";
            this.Text = "会员列表";
            this.Load += new System.EventHandler(this.FrmBuyerGroupMembers_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcBuyerGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBuyerGroup)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton btnPromote;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraGrid.GridControl gcBuyerGroup;
        private DevExpress.XtraGrid.Views.Grid.GridView gvBuyerGroup;
        private DevExpress.XtraGrid.Columns.GridColumn colBuyerIdent;
        private DevExpress.XtraGrid.Columns.GridColumn colReceiverName;
        private DevExpress.XtraGrid.Columns.GridColumn colReceiverMobile;
        private DevExpress.XtraGrid.Columns.GridColumn colFullReceiverAddress;
        private DevExpress.XtraGrid.Columns.GridColumn colBuyerEmail;
    }
}
