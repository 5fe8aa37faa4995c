namespace LorbeTix
{
    partial class BillReportViewForm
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BillReportViewForm));
            this.DeliveryItemsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.DeliveryDataSet = new LorbeTix.DeliveryDataSet();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.lblInfo = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.DeliveryItemsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DeliveryDataSet)).BeginInit();
            this.SuspendLayout();
            // 
            // DeliveryItemsBindingSource
            // 
            this.DeliveryItemsBindingSource.DataMember = "DeliveryItems";
            this.DeliveryItemsBindingSource.DataSource = this.DeliveryDataSet;
            // 
            // DeliveryDataSet
            // 
            this.DeliveryDataSet.DataSetName = "DeliveryDataSet";
            this.DeliveryDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer1
            // 
            reportDataSource1.Name = "DeliveryDataSet_DeliveryItems";
            reportDataSource1.Value = this.DeliveryItemsBindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "LorbeTix.DeliveryWrapReport.rdlc";
            this.reportViewer1.Location = new System.Drawing.Point( 205, 124 );
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size( 95, 71 );
            this.reportViewer1.TabIndex = 0;
            this.reportViewer1.Visible = false;
            this.reportViewer1.RenderingComplete += new Microsoft.Reporting.WinForms.RenderingCompleteEventHandler(reportViewer1_RenderingComplete);
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(52, 56);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(60, 14);
            this.lblInfo.TabIndex = 1;
            this.lblInfo.Text = "正在打印...";
            // 
            // BillReportViewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(312, 207);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.reportViewer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BillReportViewForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "打印预览";
            this.Load += new System.EventHandler(this.BillReportViewForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DeliveryItemsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DeliveryDataSet)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private System.Windows.Forms.BindingSource DeliveryItemsBindingSource;
        private DeliveryDataSet DeliveryDataSet;
        private DevExpress.XtraEditors.LabelControl lblInfo;
    }
}
