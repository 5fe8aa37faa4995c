namespace LorbeTix
{
    partial class FrmTBDownOrderApi_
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
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblCounterStatus = new System.Windows.Forms.Label();
            this.proBarDown = new DevExpress.XtraEditors.ProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.proBarDown.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.ForeColor = System.Drawing.Color.Red;
            this.lblStatus.Location = new System.Drawing.Point(8, 28);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(31, 14);
            this.lblStatus.TabIndex = 6;
            this.lblStatus.Text = "状态";
            // 
            // lblCounterStatus
            // 
            this.lblCounterStatus.AutoSize = true;
            this.lblCounterStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblCounterStatus.Location = new System.Drawing.Point(8, 68);
            this.lblCounterStatus.Name = "lblCounterStatus";
            this.lblCounterStatus.Size = new System.Drawing.Size(55, 14);
            this.lblCounterStatus.TabIndex = 5;
            this.lblCounterStatus.Text = "计数状态";
            // 
            // proBarDown
            // 
            this.proBarDown.Location = new System.Drawing.Point(8, 47);
            this.proBarDown.Name = "proBarDown";
            this.proBarDown.Size = new System.Drawing.Size(391, 18);
            this.proBarDown.TabIndex = 4;
            // 
            // FrmTBDownOrderApi_
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(406, 110);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblCounterStatus);
            this.Controls.Add(this.proBarDown);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmTBDownOrderApi";
            this.Text = "通过 API 下载订单";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmTBDownOrderApi_FormClosing);
            this.Load += new System.EventHandler(this.FrmTBDownOrderApi_Load);
            ((System.ComponentModel.ISupportInitialize)(this.proBarDown.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblCounterStatus;
        private DevExpress.XtraEditors.ProgressBarControl proBarDown;
    }
}
