namespace LorbeTix
{
    partial class FrmPromotionSend
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.lblShopName = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lblGroupName = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.rgSendTwice = new DevExpress.XtraEditors.RadioGroup();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.lblSelectedCount = new DevExpress.XtraEditors.LabelControl();
            this.lblValidCount = new DevExpress.XtraEditors.LabelControl();
            this.lblInvalidCount = new DevExpress.XtraEditors.LabelControl();
            this.lblPromotedCount = new DevExpress.XtraEditors.LabelControl();
            this.lblWillCount = new DevExpress.XtraEditors.LabelControl();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.btnSend = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtMessageInfo = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.cmbTemplate = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnTemplateCenter = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.rgSendTwice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMessageInfo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTemplate.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblShopName
            // 
            this.lblShopName.Location = new System.Drawing.Point(97, 17);
            this.lblShopName.Name = "lblShopName";
            this.lblShopName.Size = new System.Drawing.Size(48, 14);
            this.lblShopName.TabIndex = 11;
            this.lblShopName.Text = "店铺名称";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(42, 17);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(36, 14);
            this.labelControl1.TabIndex = 11;
            this.labelControl1.Text = "店铺：";
            // 
            // lblGroupName
            // 
            this.lblGroupName.Location = new System.Drawing.Point(97, 42);
            this.lblGroupName.Name = "lblGroupName";
            this.lblGroupName.Size = new System.Drawing.Size(48, 14);
            this.lblGroupName.TabIndex = 11;
            this.lblGroupName.Text = "店铺名称";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(18, 42);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(60, 14);
            this.labelControl3.TabIndex = 11;
            this.labelControl3.Text = "活动名称：";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(18, 198);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(60, 14);
            this.labelControl6.TabIndex = 11;
            this.labelControl6.Text = "发送清单：";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(246, 264);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(72, 14);
            this.labelControl7.TabIndex = 11;
            this.labelControl7.Text = "是否要发送：";
            // 
            // rgSendTwice
            // 
            this.rgSendTwice.Location = new System.Drawing.Point(319, 260);
            this.rgSendTwice.Name = "rgSendTwice";
            this.rgSendTwice.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgSendTwice.Properties.Appearance.Options.UseBackColor = true;
            this.rgSendTwice.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgSendTwice.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "是"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "否")});
            this.rgSendTwice.Size = new System.Drawing.Size(99, 23);
            this.rgSendTwice.TabIndex = 12;
            this.rgSendTwice.SelectedIndexChanged += new System.EventHandler(this.rgSendTwice_SelectedIndexChanged);
            // 
            // labelControl13
            // 
            this.labelControl13.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl13.Location = new System.Drawing.Point(87, 264);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(122, 14);
            this.labelControl13.TabIndex = 11;
            this.labelControl13.Text = "24小时已营销会员数：";
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl8.Location = new System.Drawing.Point(87, 240);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(72, 14);
            this.labelControl8.TabIndex = 11;
            this.labelControl8.Text = "无效会员数：";
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl9.Location = new System.Drawing.Point(87, 219);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(72, 14);
            this.labelControl9.TabIndex = 11;
            this.labelControl9.Text = "有效会员数：";
            // 
            // labelControl10
            // 
            this.labelControl10.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl10.Location = new System.Drawing.Point(87, 198);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(96, 14);
            this.labelControl10.TabIndex = 11;
            this.labelControl10.Text = "您选择的会员数：";
            // 
            // lblSelectedCount
            // 
            this.lblSelectedCount.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lblSelectedCount.Location = new System.Drawing.Point(186, 198);
            this.lblSelectedCount.Name = "lblSelectedCount";
            this.lblSelectedCount.Size = new System.Drawing.Size(14, 14);
            this.lblSelectedCount.TabIndex = 11;
            this.lblSelectedCount.Text = "00";
            // 
            // lblValidCount
            // 
            this.lblValidCount.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lblValidCount.Location = new System.Drawing.Point(162, 219);
            this.lblValidCount.Name = "lblValidCount";
            this.lblValidCount.Size = new System.Drawing.Size(14, 14);
            this.lblValidCount.TabIndex = 11;
            this.lblValidCount.Text = "00";
            // 
            // lblInvalidCount
            // 
            this.lblInvalidCount.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblInvalidCount.Location = new System.Drawing.Point(162, 240);
            this.lblInvalidCount.Name = "lblInvalidCount";
            this.lblInvalidCount.Size = new System.Drawing.Size(14, 14);
            this.lblInvalidCount.TabIndex = 11;
            this.lblInvalidCount.Text = "00";
            // 
            // lblPromotedCount
            // 
            this.lblPromotedCount.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblPromotedCount.Location = new System.Drawing.Point(207, 264);
            this.lblPromotedCount.Name = "lblPromotedCount";
            this.lblPromotedCount.Size = new System.Drawing.Size(14, 14);
            this.lblPromotedCount.TabIndex = 11;
            this.lblPromotedCount.Text = "00";
            // 
            // lblWillCount
            // 
            this.lblWillCount.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lblWillCount.Location = new System.Drawing.Point(197, 287);
            this.lblWillCount.Name = "lblWillCount";
            this.lblWillCount.Size = new System.Drawing.Size(14, 14);
            this.lblWillCount.TabIndex = 11;
            this.lblWillCount.Text = "00";
            // 
            // labelControl16
            // 
            this.labelControl16.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl16.Location = new System.Drawing.Point(87, 287);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(108, 14);
            this.labelControl16.TabIndex = 11;
            this.labelControl16.Text = "当前待发送会员数：";
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(199, 319);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(99, 37);
            this.btnSend.TabIndex = 45;
            this.btnSend.Text = "发  送";
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Controls.Add(this.txtMessageInfo);
            this.panelControl1.Controls.Add(this.labelControl11);
            this.panelControl1.Controls.Add(this.cmbTemplate);
            this.panelControl1.Location = new System.Drawing.Point(13, 66);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(470, 120);
            this.panelControl1.TabIndex = 46;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(5, 7);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(60, 14);
            this.labelControl2.TabIndex = 5;
            this.labelControl2.Text = "短信内容：";
            // 
            // txtMessageInfo
            // 
            this.txtMessageInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtMessageInfo.Location = new System.Drawing.Point(2, 30);
            this.txtMessageInfo.Name = "txtMessageInfo";
            this.txtMessageInfo.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtMessageInfo.Properties.Appearance.Options.UseBackColor = true;
            this.txtMessageInfo.Properties.ReadOnly = true;
            this.txtMessageInfo.Size = new System.Drawing.Size(466, 88);
            this.txtMessageInfo.TabIndex = 4;
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(267, 6);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(72, 14);
            this.labelControl11.TabIndex = 1;
            this.labelControl11.Text = "使用短信模板";
            // 
            // cmbTemplate
            // 
            this.cmbTemplate.Location = new System.Drawing.Point(348, 3);
            this.cmbTemplate.Name = "cmbTemplate";
            this.cmbTemplate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbTemplate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbTemplate.Size = new System.Drawing.Size(120, 21);
            this.cmbTemplate.TabIndex = 2;
            this.cmbTemplate.SelectedIndexChanged += new System.EventHandler(this.cmbTemplate_SelectedIndexChanged);
            // 
            // btnTemplateCenter
            // 
            this.btnTemplateCenter.Location = new System.Drawing.Point(404, 190);
            this.btnTemplateCenter.Name = "btnTemplateCenter";
            this.btnTemplateCenter.Size = new System.Drawing.Size(75, 23);
            this.btnTemplateCenter.TabIndex = 47;
            this.btnTemplateCenter.Text = "模板中心";
            this.btnTemplateCenter.Click += new System.EventHandler(this.btnTemplateCenter_Click);
            // 
            // FrmPromotionSend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(497, 364);
            this.Controls.Add(this.btnTemplateCenter);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.lblPromotedCount);
            this.Controls.Add(this.rgSendTwice);
            this.Controls.Add(this.labelControl10);
            this.Controls.Add(this.labelControl16);
            this.Controls.Add(this.labelControl9);
            this.Controls.Add(this.labelControl8);
            this.Controls.Add(this.labelControl13);
            this.Controls.Add(this.lblWillCount);
            this.Controls.Add(this.lblInvalidCount);
            this.Controls.Add(this.lblValidCount);
            this.Controls.Add(this.lblSelectedCount);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.lblGroupName);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.lblShopName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPromotionSend";
            this.Text = "快速营销";
            this.Load += new System.EventHandler(this.FrmPromotionSend_Load);
            ((System.ComponentModel.ISupportInitialize)(this.rgSendTwice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMessageInfo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTemplate.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblShopName;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl lblGroupName;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.RadioGroup rgSendTwice;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl lblSelectedCount;
        private DevExpress.XtraEditors.LabelControl lblValidCount;
        private DevExpress.XtraEditors.LabelControl lblInvalidCount;
        private DevExpress.XtraEditors.LabelControl lblPromotedCount;
        private DevExpress.XtraEditors.LabelControl lblWillCount;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.SimpleButton btnSend;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.MemoEdit txtMessageInfo;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.ComboBoxEdit cmbTemplate;
        private DevExpress.XtraEditors.SimpleButton btnTemplateCenter;
    }
}
