namespace LorbeTix.PaiPai
{
    partial class FrmImportTBFXCSVFlash
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose ( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose ();
            }
            base.Dispose ( disposing );
        }

        private void InitializeComponent ()
        {
            this.lblProOrder = new DevExpress.XtraEditors.LabelControl ();
            this.proBarOrder = new DevExpress.XtraEditors.ProgressBarControl ();
            this.pnlProBar = new System.Windows.Forms.Panel ();
            this.lblProDetail = new DevExpress.XtraEditors.LabelControl ();
            this.proBarDetail = new DevExpress.XtraEditors.ProgressBarControl ();
            ( ( System.ComponentModel.ISupportInitialize ) ( this.proBarOrder.Properties ) ).BeginInit ();
            this.pnlProBar.SuspendLayout ();
            ( ( System.ComponentModel.ISupportInitialize ) ( this.proBarDetail.Properties ) ).BeginInit ();
            this.SuspendLayout ();
            // 
            // lblProOrder
            // 
            this.lblProOrder.Location = new System.Drawing.Point ( 8, 14 );
            this.lblProOrder.Name = "lblProOrder";
            this.lblProOrder.Size = new System.Drawing.Size ( 96, 14 );
            this.lblProOrder.TabIndex = 10;
            this.lblProOrder.Text = "正在导入采购单...";
            this.lblProOrder.Visible = false;
            // 
            // proBarOrder
            // 
            this.proBarOrder.Location = new System.Drawing.Point ( 8, 35 );
            this.proBarOrder.Name = "proBarOrder";
            this.proBarOrder.Size = new System.Drawing.Size ( 416, 18 );
            this.proBarOrder.TabIndex = 8;
            this.proBarOrder.Visible = false;
            // 
            // pnlProBar
            // 
            this.pnlProBar.Controls.Add ( this.lblProDetail );
            this.pnlProBar.Controls.Add ( this.lblProOrder );
            this.pnlProBar.Controls.Add ( this.proBarOrder );
            this.pnlProBar.Location = new System.Drawing.Point ( 11, 12 );
            this.pnlProBar.Name = "pnlProBar";
            this.pnlProBar.Size = new System.Drawing.Size ( 445, 113 );
            this.pnlProBar.TabIndex = 11;
            this.pnlProBar.Visible = false;
            this.pnlProBar.Paint += new System.Windows.Forms.PaintEventHandler ( this.pnlProBar_Paint );
            // 
            // lblProDetail
            // 
            this.lblProDetail.Location = new System.Drawing.Point ( 12, 62 );
            this.lblProDetail.Name = "lblProDetail";
            this.lblProDetail.Size = new System.Drawing.Size ( 96, 14 );
            this.lblProDetail.TabIndex = 13;
            this.lblProDetail.Text = "正在导入物流单...";
            this.lblProDetail.Visible = false;
            this.lblProDetail.Click += new System.EventHandler ( this.lblProDetail_Click );
            // 
            // proBarDetail
            // 
            this.proBarDetail.Location = new System.Drawing.Point ( 16, 94 );
            this.proBarDetail.Name = "proBarDetail";
            this.proBarDetail.Size = new System.Drawing.Size ( 416, 18 );
            this.proBarDetail.TabIndex = 12;
            this.proBarDetail.Visible = false;
            this.proBarDetail.EditValueChanged += new System.EventHandler ( this.proBarDetail_EditValueChanged );
            // 
            // FrmImportTBFXCSVFlash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF ( 7F, 14F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size ( 468, 137 );
            this.Controls.Add ( this.proBarDetail );
            this.Controls.Add ( this.pnlProBar );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmImportTBFXCSVFlash";
            this.Text = "淘宝分销CSV导入";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler ( this.FrmImportTBFXCSVFlash_FormClosing );
            this.Load += new System.EventHandler ( this.FrmImprotMZCSVFlash_Load );
            ( ( System.ComponentModel.ISupportInitialize ) ( this.proBarOrder.Properties ) ).EndInit ();
            this.pnlProBar.ResumeLayout ( false );
            this.pnlProBar.PerformLayout ();
            ( ( System.ComponentModel.ISupportInitialize ) ( this.proBarDetail.Properties ) ).EndInit ();
            this.ResumeLayout ( false );

        }

        private DevExpress.XtraEditors.LabelControl lblProOrder;
        private DevExpress.XtraEditors.ProgressBarControl proBarOrder;
        private System.Windows.Forms.Panel pnlProBar;
        private DevExpress.XtraEditors.LabelControl lblProDetail;
        private DevExpress.XtraEditors.ProgressBarControl proBarDetail;
    }
}
