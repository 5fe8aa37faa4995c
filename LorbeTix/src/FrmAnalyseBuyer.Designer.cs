namespace LorbeTix
{
    partial class FrmAnalyseBuyer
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
            this.gcAnalyse = new DevExpress.XtraGrid.GridControl();
            this.gvAnalyse = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAccount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTradeOrders = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTradeCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTradeMoney = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFirstBuyTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastBuyTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.lnkLastMonth = new System.Windows.Forms.LinkLabel();
            this.lnkThisMonth = new System.Windows.Forms.LinkLabel();
            this.lnkMonth = new System.Windows.Forms.LinkLabel();
            this.lnkWeek = new System.Windows.Forms.LinkLabel();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.dtToDate = new DevExpress.XtraEditors.DateEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.dtFromDate = new DevExpress.XtraEditors.DateEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gcAnalyse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAnalyse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtToDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtToDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFromDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFromDate.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gcAnalyse
            // 
            this.gcAnalyse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcAnalyse.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gcAnalyse.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gcAnalyse.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gcAnalyse.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gcAnalyse.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gcAnalyse.Location = new System.Drawing.Point(0, 30);
            this.gcAnalyse.MainView = this.gvAnalyse;
            this.gcAnalyse.Name = "gcAnalyse";
            this.gcAnalyse.Size = new System.Drawing.Size(727, 395);
            this.gcAnalyse.TabIndex = 1;
            this.gcAnalyse.UseEmbeddedNavigator = true;
            this.gcAnalyse.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvAnalyse});
            // 
            // gvAnalyse
            // 
            this.gvAnalyse.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gvAnalyse.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gvAnalyse.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAccount,
            this.colTradeOrders,
            this.colTradeCount,
            this.colTradeMoney,
            this.colFirstBuyTime,
            this.colLastBuyTime});
            this.gvAnalyse.GridControl = this.gcAnalyse;
            this.gvAnalyse.Name = "gvAnalyse";
            this.gvAnalyse.OptionsBehavior.ReadOnly = true;
            this.gvAnalyse.OptionsSelection.MultiSelect = true;
            this.gvAnalyse.OptionsView.ShowFooter = true;
            this.gvAnalyse.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.gvAnalyse_ShowGridMenu);
            // 
            // colAccount
            // 
            this.colAccount.Caption = "买家会员名";
            this.colAccount.FieldName = "Account";
            this.colAccount.Name = "colAccount";
            this.colAccount.Visible = true;
            this.colAccount.VisibleIndex = 0;
            // 
            // colTradeOrders
            // 
            this.colTradeOrders.Caption = "购买笔数";
            this.colTradeOrders.FieldName = "TradeOrders";
            this.colTradeOrders.Name = "colTradeOrders";
            this.colTradeOrders.SummaryItem.DisplayFormat = "合计:{0}";
            this.colTradeOrders.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.colTradeOrders.Visible = true;
            this.colTradeOrders.VisibleIndex = 1;
            // 
            // colTradeCount
            // 
            this.colTradeCount.Caption = "购买数量";
            this.colTradeCount.FieldName = "TradeCount";
            this.colTradeCount.Name = "colTradeCount";
            this.colTradeCount.SummaryItem.DisplayFormat = "合计:{0}";
            this.colTradeCount.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.colTradeCount.Visible = true;
            this.colTradeCount.VisibleIndex = 2;
            // 
            // colTradeMoney
            // 
            this.colTradeMoney.Caption = "购买总金额";
            this.colTradeMoney.DisplayFormat.FormatString = "F2";
            this.colTradeMoney.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colTradeMoney.FieldName = "TradeMoney";
            this.colTradeMoney.Name = "colTradeMoney";
            this.colTradeMoney.SummaryItem.DisplayFormat = "平均:{0:F2}";
            this.colTradeMoney.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Average;
            this.colTradeMoney.Visible = true;
            this.colTradeMoney.VisibleIndex = 3;
            // 
            // colFirstBuyTime
            // 
            this.colFirstBuyTime.Caption = "第一次购买时间";
            this.colFirstBuyTime.DisplayFormat.FormatString = "yy-MM-dd HH:mm";
            this.colFirstBuyTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colFirstBuyTime.FieldName = "FirstBuyTime";
            this.colFirstBuyTime.Name = "colFirstBuyTime";
            this.colFirstBuyTime.OptionsColumn.AllowEdit = false;
            this.colFirstBuyTime.OptionsColumn.ReadOnly = true;
            this.colFirstBuyTime.Visible = true;
            this.colFirstBuyTime.VisibleIndex = 4;
            // 
            // colLastBuyTime
            // 
            this.colLastBuyTime.Caption = "最近一次购买时间";
            this.colLastBuyTime.DisplayFormat.FormatString = "yy-MM-dd HH:mm";
            this.colLastBuyTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colLastBuyTime.FieldName = "LastBuyTime";
            this.colLastBuyTime.Name = "colLastBuyTime";
            this.colLastBuyTime.OptionsColumn.AllowEdit = false;
            this.colLastBuyTime.OptionsColumn.ReadOnly = true;
            this.colLastBuyTime.Visible = true;
            this.colLastBuyTime.VisibleIndex = 5;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.labelControl4);
            this.panelControl1.Controls.Add(this.lnkLastMonth);
            this.panelControl1.Controls.Add(this.lnkThisMonth);
            this.panelControl1.Controls.Add(this.lnkMonth);
            this.panelControl1.Controls.Add(this.lnkWeek);
            this.panelControl1.Controls.Add(this.btnSearch);
            this.panelControl1.Controls.Add(this.dtToDate);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Controls.Add(this.dtFromDate);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(727, 30);
            this.panelControl1.TabIndex = 3;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(6, 8);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(36, 14);
            this.labelControl4.TabIndex = 22;
            this.labelControl4.Text = "日期：";
            // 
            // lnkLastMonth
            // 
            this.lnkLastMonth.AutoSize = true;
            this.lnkLastMonth.Location = new System.Drawing.Point(468, 8);
            this.lnkLastMonth.Name = "lnkLastMonth";
            this.lnkLastMonth.Size = new System.Drawing.Size(31, 14);
            this.lnkLastMonth.TabIndex = 21;
            this.lnkLastMonth.TabStop = true;
            this.lnkLastMonth.Text = "上月";
            this.lnkLastMonth.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLastMonth_LinkClicked);
            // 
            // lnkThisMonth
            // 
            this.lnkThisMonth.AutoSize = true;
            this.lnkThisMonth.Location = new System.Drawing.Point(431, 8);
            this.lnkThisMonth.Name = "lnkThisMonth";
            this.lnkThisMonth.Size = new System.Drawing.Size(31, 14);
            this.lnkThisMonth.TabIndex = 21;
            this.lnkThisMonth.TabStop = true;
            this.lnkThisMonth.Text = "本月";
            this.lnkThisMonth.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkThisMonth_LinkClicked);
            // 
            // lnkMonth
            // 
            this.lnkMonth.AutoSize = true;
            this.lnkMonth.Location = new System.Drawing.Point(370, 8);
            this.lnkMonth.Name = "lnkMonth";
            this.lnkMonth.Size = new System.Drawing.Size(55, 14);
            this.lnkMonth.TabIndex = 21;
            this.lnkMonth.TabStop = true;
            this.lnkMonth.Text = "最近一月";
            this.lnkMonth.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkMonth_LinkClicked);
            // 
            // lnkWeek
            // 
            this.lnkWeek.AutoSize = true;
            this.lnkWeek.Location = new System.Drawing.Point(309, 8);
            this.lnkWeek.Name = "lnkWeek";
            this.lnkWeek.Size = new System.Drawing.Size(55, 14);
            this.lnkWeek.TabIndex = 21;
            this.lnkWeek.TabStop = true;
            this.lnkWeek.Text = "最近一周";
            this.lnkWeek.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkWeek_LinkClicked);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(257, 4);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(48, 23);
            this.btnSearch.TabIndex = 20;
            this.btnSearch.Text = "查询";
            this.btnSearch.ToolTip = "快捷键 回车";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // dtToDate
            // 
            this.dtToDate.EditValue = new System.DateTime(2010, 9, 16, 0, 0, 0, 0);
            this.dtToDate.Location = new System.Drawing.Point(160, 5);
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
            this.dtToDate.TabIndex = 18;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(141, 8);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(12, 14);
            this.labelControl2.TabIndex = 17;
            this.labelControl2.Text = "到";
            // 
            // dtFromDate
            // 
            this.dtFromDate.EditValue = new System.DateTime(2010, 9, 16, 0, 0, 0, 0);
            this.dtFromDate.Location = new System.Drawing.Point(42, 5);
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
            this.dtFromDate.TabIndex = 16;
            // 
            // FrmAnalyseBuyer
            // 
            this.AcceptButton = this.btnSearch;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(727, 425);
            this.Controls.Add(this.gcAnalyse);
            this.Controls.Add(this.panelControl1);
            this.MinimumSize = new System.Drawing.Size(600, 450);
            this.Name = "FrmAnalyseBuyer";
            this.Text = "买家统计";
            this.Load += new System.EventHandler(this.FrmAnalyseBuyer_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gcAnalyse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAnalyse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtToDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtToDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFromDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFromDate.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gcAnalyse;
        private DevExpress.XtraGrid.Views.Grid.GridView gvAnalyse;
        private DevExpress.XtraGrid.Columns.GridColumn colAccount;
        private DevExpress.XtraGrid.Columns.GridColumn colTradeMoney;
        private DevExpress.XtraGrid.Columns.GridColumn colTradeOrders;
        private DevExpress.XtraGrid.Columns.GridColumn colTradeCount;
        private DevExpress.XtraGrid.Columns.GridColumn colFirstBuyTime;
        private DevExpress.XtraGrid.Columns.GridColumn colLastBuyTime;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private System.Windows.Forms.LinkLabel lnkLastMonth;
        private System.Windows.Forms.LinkLabel lnkThisMonth;
        private System.Windows.Forms.LinkLabel lnkMonth;
        private System.Windows.Forms.LinkLabel lnkWeek;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private DevExpress.XtraEditors.DateEdit dtToDate;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.DateEdit dtFromDate;
    }
}
