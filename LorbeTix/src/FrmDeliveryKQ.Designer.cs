namespace LorbeTix
{
    partial class FrmDeliveryKQ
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDeliveryKQ));
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.picSMS = new DevExpress.XtraEditors.PictureEdit();
            this.btnTemplateCenter = new DevExpress.XtraEditors.SimpleButton();
            this.checkSendMessage = new DevExpress.XtraEditors.CheckEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.pnlInput = new DevExpress.XtraEditors.PanelControl();
            this.cmbDlyCorp = new DevExpress.XtraEditors.ComboBoxEdit();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rgDlyType = new DevExpress.XtraEditors.RadioGroup();
            this.pnlProgress = new DevExpress.XtraEditors.PanelControl();
            this.lblOrderStatus = new System.Windows.Forms.Label();
            this.lblCounterStatus = new System.Windows.Forms.Label();
            this.lnkViewLog = new System.Windows.Forms.LinkLabel();
            this.proBarDly = new DevExpress.XtraEditors.ProgressBarControl();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSMS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkSendMessage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlInput)).BeginInit();
            this.pnlInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDlyCorp.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgDlyType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlProgress)).BeginInit();
            this.pnlProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.proBarDly.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.picSMS);
            this.groupBox3.Controls.Add(this.btnTemplateCenter);
            this.groupBox3.Controls.Add(this.checkSendMessage);
            this.groupBox3.Location = new System.Drawing.Point(12, 166);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(418, 61);
            this.groupBox3.TabIndex = 15;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "    发货通知";
            // 
            // picSMS
            // 
            this.picSMS.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picSMS.EditValue = global::LorbeTix.Properties.Resources.sms_sent;
            this.picSMS.Location = new System.Drawing.Point(6, -4);
            this.picSMS.Name = "picSMS";
            this.picSMS.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.picSMS.Properties.Appearance.Options.UseBackColor = true;
            this.picSMS.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picSMS.Properties.ReadOnly = true;
            this.picSMS.Properties.ShowMenu = false;
            this.picSMS.Size = new System.Drawing.Size(20, 20);
            this.picSMS.TabIndex = 6;
            this.picSMS.ToolTip = "点击查看帮助";
            // 
            // btnTemplateCenter
            // 
            this.btnTemplateCenter.Location = new System.Drawing.Point(310, 23);
            this.btnTemplateCenter.Name = "btnTemplateCenter";
            this.btnTemplateCenter.Size = new System.Drawing.Size(75, 23);
            this.btnTemplateCenter.TabIndex = 1;
            this.btnTemplateCenter.Text = "查看详情";
            this.btnTemplateCenter.Click += new System.EventHandler(this.btnTemplateCenter_Click);
            // 
            // checkSendMessage
            // 
            this.checkSendMessage.Location = new System.Drawing.Point(16, 25);
            this.checkSendMessage.Name = "checkSendMessage";
            this.checkSendMessage.Properties.Caption = "发货成功即发送短信通知买家";
            this.checkSendMessage.Size = new System.Drawing.Size(203, 19);
            this.checkSendMessage.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(118, 239);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(250, 239);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "关闭(&C)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlInput
            // 
            this.pnlInput.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlInput.Controls.Add(this.cmbDlyCorp);
            this.pnlInput.Controls.Add(this.groupBox1);
            this.pnlInput.Location = new System.Drawing.Point(7, 12);
            this.pnlInput.Name = "pnlInput";
            this.pnlInput.Size = new System.Drawing.Size(423, 150);
            this.pnlInput.TabIndex = 11;
            // 
            // cmbDlyCorp
            // 
            this.cmbDlyCorp.Location = new System.Drawing.Point(7, 119);
            this.cmbDlyCorp.Name = "cmbDlyCorp";
            this.cmbDlyCorp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbDlyCorp.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cmbDlyCorp.Size = new System.Drawing.Size(190, 21);
            this.cmbDlyCorp.TabIndex = 7;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rgDlyType);
            this.groupBox1.Location = new System.Drawing.Point(5, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(418, 100);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "发货方式";
            // 
            // rgDlyType
            // 
            this.rgDlyType.Location = new System.Drawing.Point(18, 21);
            this.rgDlyType.Name = "rgDlyType";
            this.rgDlyType.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgDlyType.Properties.Appearance.Options.UseBackColor = true;
            this.rgDlyType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgDlyType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "按打印面单默认物流发货确认"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "自选物流批量发货确认")});
            this.rgDlyType.Size = new System.Drawing.Size(216, 79);
            this.rgDlyType.TabIndex = 0;
            this.rgDlyType.SelectedIndexChanged += new System.EventHandler(this.rgDlyType_SelectedIndexChanged);
            // 
            // pnlProgress
            // 
            this.pnlProgress.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlProgress.Controls.Add(this.lblOrderStatus);
            this.pnlProgress.Controls.Add(this.lblCounterStatus);
            this.pnlProgress.Controls.Add(this.lnkViewLog);
            this.pnlProgress.Controls.Add(this.proBarDly);
            this.pnlProgress.Location = new System.Drawing.Point(7, 12);
            this.pnlProgress.Name = "pnlProgress";
            this.pnlProgress.Size = new System.Drawing.Size(428, 131);
            this.pnlProgress.TabIndex = 12;
            // 
            // lblOrderStatus
            // 
            this.lblOrderStatus.AutoSize = true;
            this.lblOrderStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblOrderStatus.ForeColor = System.Drawing.Color.Red;
            this.lblOrderStatus.Location = new System.Drawing.Point(19, 24);
            this.lblOrderStatus.Name = "lblOrderStatus";
            this.lblOrderStatus.Size = new System.Drawing.Size(55, 14);
            this.lblOrderStatus.TabIndex = 3;
            this.lblOrderStatus.Text = "订单状态";
            // 
            // lblCounterStatus
            // 
            this.lblCounterStatus.AutoSize = true;
            this.lblCounterStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblCounterStatus.Location = new System.Drawing.Point(19, 64);
            this.lblCounterStatus.Name = "lblCounterStatus";
            this.lblCounterStatus.Size = new System.Drawing.Size(55, 14);
            this.lblCounterStatus.TabIndex = 2;
            this.lblCounterStatus.Text = "计数状态";
            // 
            // lnkViewLog
            // 
            this.lnkViewLog.AutoSize = true;
            this.lnkViewLog.Location = new System.Drawing.Point(17, 91);
            this.lnkViewLog.Name = "lnkViewLog";
            this.lnkViewLog.Size = new System.Drawing.Size(103, 14);
            this.lnkViewLog.TabIndex = 1;
            this.lnkViewLog.TabStop = true;
            this.lnkViewLog.Text = "点击查看详细记录";
            this.lnkViewLog.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkViewLog_LinkClicked);
            // 
            // proBarDly
            // 
            this.proBarDly.Location = new System.Drawing.Point(19, 43);
            this.proBarDly.Name = "proBarDly";
            this.proBarDly.Size = new System.Drawing.Size(391, 18);
            this.proBarDly.TabIndex = 0;
            // 
            // FrmDeliveryKQ
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(443, 276);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pnlInput);
            this.Controls.Add(this.pnlProgress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FrmDeliveryKQ";
            this.Text = "发货";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDelivery_FormClosing);
            this.Load += new System.EventHandler(this.FrmDelivery_Load);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picSMS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkSendMessage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlInput)).EndInit();
            this.pnlInput.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbDlyCorp.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgDlyType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlProgress)).EndInit();
            this.pnlProgress.ResumeLayout(false);
            this.pnlProgress.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.proBarDly.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.RadioGroup rgDlyType;
        private DevExpress.XtraEditors.ComboBoxEdit cmbDlyCorp;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.PanelControl pnlInput;
        private DevExpress.XtraEditors.PanelControl pnlProgress;
        private DevExpress.XtraEditors.ProgressBarControl proBarDly;
        private System.Windows.Forms.LinkLabel lnkViewLog;
        private System.Windows.Forms.Label lblCounterStatus;
        private System.Windows.Forms.Label lblOrderStatus;
        private System.Windows.Forms.GroupBox groupBox3;
        private DevExpress.XtraEditors.CheckEdit checkSendMessage;
        private DevExpress.XtraEditors.SimpleButton btnTemplateCenter;
        private DevExpress.XtraEditors.PictureEdit picSMS;
    }
}
