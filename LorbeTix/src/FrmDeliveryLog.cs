/*
 * Shows, in a read-only grid, the list of delivery results passed in by the caller. The
 * constructor keeps the list in _resultList and the Load handler binds it as the grid's data
 * source. Columns match TradeNo, BuyerIdent, StatusDesc and Reason by field name.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors;
using System.Collections.Generic;
using LorbeTix.Data;
using Garroren.BLL;
using Garroren.Utility;
using LorbeTix.Helper;
using LorbeTix.Biz;

namespace LorbeTix
{
	public class FrmDeliveryLog : BaseForm
	{
		private List<DeliveryResultInfo> _resultList;

		public FrmDeliveryLog(List<DeliveryResultInfo> resultList)
		{
			this.InitializeComponent();
            _resultList = resultList;
		}

		private void FrmDeliveryLog_Load(object sender, EventArgs e)
		{
            // The grid reads each row's properties by the field names set on the columns below.
            gcDeliveryLog.DataSource = _resultList;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private IContainer components = null;

		private DevExpress.XtraGrid.GridControl gcDeliveryLog;
		private DevExpress.XtraGrid.Views.Grid.GridView gvDeliveryLog;
		private DevExpress.XtraGrid.Columns.GridColumn colTradeNo;
		private DevExpress.XtraGrid.Columns.GridColumn colStatusDesc;
		private DevExpress.XtraGrid.Columns.GridColumn colReason;
		/// <summary>
		/// Unlike the other four columns, this one is never made visible here, so the success flag
		/// is not shown.
		/// </summary>
		private DevExpress.XtraGrid.Columns.GridColumn colIsSucc;
        private DevExpress.XtraGrid.Columns.GridColumn colBuyerIdent;
		private void InitializeComponent()
		{
            this.gcDeliveryLog = new DevExpress.XtraGrid.GridControl();
            this.gvDeliveryLog = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTradeNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBuyerIdent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsSucc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatusDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReason = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gcDeliveryLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDeliveryLog)).BeginInit();
            this.SuspendLayout();
            // 
            // gcDeliveryLog
            // 
            this.gcDeliveryLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcDeliveryLog.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gcDeliveryLog.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gcDeliveryLog.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gcDeliveryLog.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gcDeliveryLog.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gcDeliveryLog.Location = new System.Drawing.Point(0, 0);
            this.gcDeliveryLog.MainView = this.gvDeliveryLog;
            this.gcDeliveryLog.Name = "gcDeliveryLog";
            this.gcDeliveryLog.Size = new System.Drawing.Size(784, 562);
            this.gcDeliveryLog.TabIndex = 1;
            this.gcDeliveryLog.UseEmbeddedNavigator = true;
            this.gcDeliveryLog.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvDeliveryLog});
            // 
            // gvDeliveryLog
            // 
            this.gvDeliveryLog.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gvDeliveryLog.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gvDeliveryLog.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTradeNo,
            this.colBuyerIdent,
            this.colIsSucc,
            this.colStatusDesc,
            this.colReason});
            this.gvDeliveryLog.GridControl = this.gcDeliveryLog;
            this.gvDeliveryLog.Name = "gvDeliveryLog";
            this.gvDeliveryLog.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.Click;
            this.gvDeliveryLog.OptionsBehavior.ReadOnly = true;
            this.gvDeliveryLog.OptionsSelection.MultiSelect = true;
            this.gvDeliveryLog.OptionsView.ColumnAutoWidth = false;
            this.gvDeliveryLog.OptionsView.ShowAutoFilterRow = true;
            this.gvDeliveryLog.OptionsView.ShowGroupPanel = false;
            // 
            // colTradeNo
            // 
            this.colTradeNo.Caption = "订单编号";
            this.colTradeNo.FieldName = "TradeNo";
            this.colTradeNo.Name = "colTradeNo";
            this.colTradeNo.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.colTradeNo.Visible = true;
            this.colTradeNo.VisibleIndex = 0;
            this.colTradeNo.Width = 150;
            // 
            // colBuyerIdent
            // 
            this.colBuyerIdent.Caption = "买家账号";
            this.colBuyerIdent.FieldName = "BuyerIdent";
            this.colBuyerIdent.Name = "colBuyerIdent";
            this.colBuyerIdent.Visible = true;
            this.colBuyerIdent.VisibleIndex = 1;
            this.colBuyerIdent.Width = 100;
            // 
            // colIsSucc
            // 
            this.colIsSucc.Caption = "是否成功";
            this.colIsSucc.FieldName = "IsSucc";
            this.colIsSucc.Name = "colIsSucc";
            this.colIsSucc.OptionsColumn.AllowEdit = false;
            this.colIsSucc.Width = 65;
            // 
            // colStatusDesc
            // 
            this.colStatusDesc.Caption = "当前订单状态";
            this.colStatusDesc.FieldName = "StatusDesc";
            this.colStatusDesc.Name = "colStatusDesc";
            this.colStatusDesc.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.colStatusDesc.Visible = true;
            this.colStatusDesc.VisibleIndex = 2;
            this.colStatusDesc.Width = 120;
            // 
            // colReason
            // 
            this.colReason.Caption = "失败原因";
            this.colReason.FieldName = "Reason";
            this.colReason.Name = "colReason";
            this.colReason.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.colReason.Visible = true;
            this.colReason.VisibleIndex = 3;
            this.colReason.Width = 410;
            // 
            // FrmDeliveryLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.gcDeliveryLog);
            this.Name = "FrmDeliveryLog";
            this.Text = "查看发货详细记录";
            this.Load += new System.EventHandler(this.FrmDeliveryLog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gcDeliveryLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDeliveryLog)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion
	}
}
