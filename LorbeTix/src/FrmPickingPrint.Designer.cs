namespace LorbeTix
{
    partial class FrmPickingPrint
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
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPickingPrint));
            this.PickingTableBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.PickingDataSet = new LorbeTix.Report.PickingDataSet();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            ((System.ComponentModel.ISupportInitialize)(this.PickingTableBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PickingDataSet)).BeginInit();
            this.SuspendLayout();
            // 
            // PickingTableBindingSource
            // 
            this.PickingTableBindingSource.DataMember = "PickingTable";
            this.PickingTableBindingSource.DataSource = this.PickingDataSet;
            // 
            // PickingDataSet
            // 
            this.PickingDataSet.DataSetName = "PickingDataSet";
            this.PickingDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer1
            // 
            reportDataSource1.Name = "PickingDataSet_PickingTable";
            reportDataSource1.Value = this.PickingTableBindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.DisplayName = "配货单";
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "";
            this.reportViewer1.Location = new System.Drawing.Point(26, 79);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size(216, 87);
            this.reportViewer1.TabIndex = 3;
            this.reportViewer1.RenderingComplete += new Microsoft.Reporting.WinForms.RenderingCompleteEventHandler(this.reportViewer1_RenderingComplete);
            // 
            // FrmPickingPrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(290, 224);
            this.Controls.Add(this.reportViewer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmPickingPrint";
            this.Text = "汇总表";
            this.Load += new System.EventHandler(this.FrmPickingPrint_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PickingTableBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PickingDataSet)).EndInit();
            this.ResumeLayout(false);
        }

        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private System.Windows.Forms.BindingSource PickingTableBindingSource;
        private LorbeTix.Report.PickingDataSet PickingDataSet;
    }
}
