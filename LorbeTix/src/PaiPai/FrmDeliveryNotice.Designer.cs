namespace LorbeTix.PaiPai
{
    partial class FrmDeliveryNotice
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

        private void InitializeComponent()
        {
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.cmbTemplate = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtMessageInfo = new DevExpress.XtraEditors.MemoEdit();
            this.btnTemplateCenter = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lbMessage = new DevExpress.XtraEditors.LabelControl();
            this.lbBuyer = new DevExpress.XtraEditors.LabelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.radioGSelectOrder = new DevExpress.XtraEditors.RadioGroup();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTemplate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMessageInfo.Properties)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGSelectOrder.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(274, 6);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(72, 14);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "使用短信模板";
            // 
            // cmbTemplate
            // 
            this.cmbTemplate.Location = new System.Drawing.Point(355, 3);
            this.cmbTemplate.Name = "cmbTemplate";
            this.cmbTemplate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbTemplate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbTemplate.Size = new System.Drawing.Size(120, 21);
            this.cmbTemplate.TabIndex = 2;
            this.cmbTemplate.SelectedIndexChanged += new System.EventHandler(this.cmbTemplate_SelectedIndexChanged);
            // 
            // txtMessageInfo
            // 
            this.txtMessageInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtMessageInfo.Location = new System.Drawing.Point(2, 30);
            this.txtMessageInfo.Name = "txtMessageInfo";
            this.txtMessageInfo.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.txtMessageInfo.Properties.Appearance.Options.UseBackColor = true;
            this.txtMessageInfo.Properties.ReadOnly = true;
            this.txtMessageInfo.Size = new System.Drawing.Size(473, 88);
            this.txtMessageInfo.TabIndex = 4;
            // 
            // btnTemplateCenter
            // 
            this.btnTemplateCenter.Location = new System.Drawing.Point(18, 257);
            this.btnTemplateCenter.Name = "btnTemplateCenter";
            this.btnTemplateCenter.Size = new System.Drawing.Size(75, 23);
            this.btnTemplateCenter.TabIndex = 5;
            this.btnTemplateCenter.Text = "模板中心";
            this.btnTemplateCenter.Click += new System.EventHandler(this.btnTemplateCenter_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(334, 260);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "发送";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(426, 260);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "关闭";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lbMessage);
            this.groupBox2.Controls.Add(this.lbBuyer);
            this.groupBox2.Controls.Add(this.panelControl1);
            this.groupBox2.Location = new System.Drawing.Point(12, 80);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(489, 174);
            this.groupBox2.TabIndex = 12;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "使用手机短信通知买家，卖家已经发货";
            // 
            // lbMessage
            // 
            this.lbMessage.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lbMessage.Location = new System.Drawing.Point(231, 28);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new System.Drawing.Size(216, 14);
            this.lbMessage.TabIndex = 9;
            this.lbMessage.Text = "预计待发短信条数{}条，有{}条短信超长";
            // 
            // lbBuyer
            // 
            this.lbBuyer.Location = new System.Drawing.Point(11, 28);
            this.lbBuyer.Name = "lbBuyer";
            this.lbBuyer.Size = new System.Drawing.Size(112, 14);
            this.lbBuyer.TabIndex = 5;
            this.lbBuyer.Text = "将通知到的买家{} 个";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.labelControl4);
            this.panelControl1.Controls.Add(this.txtMessageInfo);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Controls.Add(this.cmbTemplate);
            this.panelControl1.Location = new System.Drawing.Point(6, 48);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(477, 120);
            this.panelControl1.TabIndex = 8;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(5, 7);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(48, 14);
            this.labelControl4.TabIndex = 5;
            this.labelControl4.Text = "短信内容";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.radioGSelectOrder);
            this.groupBox3.Location = new System.Drawing.Point(12, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(489, 62);
            this.groupBox3.TabIndex = 13;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "指定订单";
            // 
            // radioGSelectOrder
            // 
            this.radioGSelectOrder.Location = new System.Drawing.Point(14, 21);
            this.radioGSelectOrder.Name = "radioGSelectOrder";
            this.radioGSelectOrder.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0D, "仅发送未发送的{}个订单"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1D, "发送全部{}个订单（含已发送的）")});
            this.radioGSelectOrder.Size = new System.Drawing.Size(467, 28);
            this.radioGSelectOrder.TabIndex = 0;
            this.radioGSelectOrder.SelectedIndexChanged += new System.EventHandler(this.radioGSelectOrder_SelectedIndexChanged);
            // 
            // FrmDeliveryNotice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(513, 292);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnTemplateCenter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDeliveryNotice";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "给发货成功的订单发送短信通知，未符合的订单已剔除";
            this.Load += new System.EventHandler(this.FrmDeliveryNotice_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cmbTemplate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMessageInfo.Properties)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioGSelectOrder.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.ComboBoxEdit cmbTemplate;
        private DevExpress.XtraEditors.MemoEdit txtMessageInfo;
        private DevExpress.XtraEditors.SimpleButton btnTemplateCenter;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraEditors.LabelControl lbMessage;
        private DevExpress.XtraEditors.LabelControl lbBuyer;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private System.Windows.Forms.GroupBox groupBox3;
        private DevExpress.XtraEditors.RadioGroup radioGSelectOrder;
    }
}
