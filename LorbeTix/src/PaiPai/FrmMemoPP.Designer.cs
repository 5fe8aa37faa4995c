namespace LorbeTix.PaiPai
{
    partial class FrmMemoPP
    {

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
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.pnlProgress = new DevExpress.XtraEditors.PanelControl();
            this.lblOrderStatus = new System.Windows.Forms.Label();
            this.lblCounterStatus = new System.Windows.Forms.Label();
            this.lnkViewLog = new System.Windows.Forms.LinkLabel();
            this.proBarDly = new DevExpress.XtraEditors.ProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.pnlProgress)).BeginInit();
            this.pnlProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.proBarDly.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(192, 143);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pnlProgress
            // 
            this.pnlProgress.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlProgress.Controls.Add(this.lblOrderStatus);
            this.pnlProgress.Controls.Add(this.lblCounterStatus);
            this.pnlProgress.Controls.Add(this.lnkViewLog);
            this.pnlProgress.Controls.Add(this.proBarDly);
            this.pnlProgress.Location = new System.Drawing.Point(15, 22);
            this.pnlProgress.Name = "pnlProgress";
            this.pnlProgress.Size = new System.Drawing.Size(428, 116);
            this.pnlProgress.TabIndex = 13;
            // 
            // lblOrderStatus
            // 
            this.lblOrderStatus.AutoSize = true;
            this.lblOrderStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblOrderStatus.ForeColor = System.Drawing.Color.Red;
            this.lblOrderStatus.Location = new System.Drawing.Point(19, 22);
            this.lblOrderStatus.Name = "lblOrderStatus";
            this.lblOrderStatus.Size = new System.Drawing.Size(55, 14);
            this.lblOrderStatus.TabIndex = 3;
            this.lblOrderStatus.Text = "发货状态";
            // 
            // lblCounterStatus
            // 
            this.lblCounterStatus.AutoSize = true;
            this.lblCounterStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblCounterStatus.Location = new System.Drawing.Point(19, 62);
            this.lblCounterStatus.Name = "lblCounterStatus";
            this.lblCounterStatus.Size = new System.Drawing.Size(55, 14);
            this.lblCounterStatus.TabIndex = 2;
            this.lblCounterStatus.Text = "计数状态";
            // 
            // lnkViewLog
            // 
            this.lnkViewLog.AutoSize = true;
            this.lnkViewLog.Location = new System.Drawing.Point(17, 89);
            this.lnkViewLog.Name = "lnkViewLog";
            this.lnkViewLog.Size = new System.Drawing.Size(103, 14);
            this.lnkViewLog.TabIndex = 1;
            this.lnkViewLog.TabStop = true;
            this.lnkViewLog.Text = "点击查看详细记录";
            this.lnkViewLog.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkViewLog_LinkClicked);
            // 
            // proBarDly
            // 
            this.proBarDly.Location = new System.Drawing.Point(19, 41);
            this.proBarDly.Name = "proBarDly";
            this.proBarDly.Size = new System.Drawing.Size(391, 18);
            this.proBarDly.TabIndex = 0;
            // 
            // FrmMemoPP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(458, 176);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.pnlProgress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMemoPP";
            this.Text = "保存旗标和备注";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMemo_FormClosing);
            this.Shown += new System.EventHandler(this.FrmMemo_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pnlProgress)).EndInit();
            this.pnlProgress.ResumeLayout(false);
            this.pnlProgress.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.proBarDly.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl pnlProgress;
        private System.Windows.Forms.Label lblOrderStatus;
        private System.Windows.Forms.Label lblCounterStatus;
        private System.Windows.Forms.LinkLabel lnkViewLog;
        private DevExpress.XtraEditors.ProgressBarControl proBarDly;
        private DevExpress.XtraEditors.SimpleButton btnClose;
    }
}
