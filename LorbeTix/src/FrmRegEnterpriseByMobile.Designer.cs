namespace LorbeTix
{
    partial class FrmRegEnterpriseByMobile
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtMobile = new DevExpress.XtraEditors.TextEdit();
            this.btnGetValidateMobileCode = new DevExpress.XtraEditors.SimpleButton();
            this.txtMobileCode = new DevExpress.XtraEditors.TextEdit();
            this.btnValidateMobileCode = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.lblIMHelp = new System.Windows.Forms.LinkLabel();
            this.tabCtlLoginSMS = new DevExpress.XtraTab.XtraTabControl();
            this.pgMobile = new DevExpress.XtraTab.XtraTabPage();
            this.lnkAD2 = new System.Windows.Forms.LinkLabel();
            this.lnkAD1 = new System.Windows.Forms.LinkLabel();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.pgEmail = new DevExpress.XtraTab.XtraTabPage();
            this.lnkRetrieve = new System.Windows.Forms.LinkLabel();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.txtEmail = new DevExpress.XtraEditors.TextEdit();
            this.txtPwd = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.txtMobile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMobileCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabCtlLoginSMS)).BeginInit();
            this.tabCtlLoginSMS.SuspendLayout();
            this.pgMobile.SuspendLayout();
            this.pgEmail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPwd.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(424, 72);
            this.label1.TabIndex = 0;
            this.label1.Text = "亲爱的用户：\r\n     为了保证您的短信功能正常使用，请先激活短信功能。\r\n     ①输入手机号码，点击”获取验证码“，您将收到Shopex的激活码！【注：绑定手机仅作为帐户激活使用，无任何费用】\r\n     ②如果您已开通，请输入开通时绑定的手机号码，再按照第一步操作。\r\n\r\n";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 153);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(127, 14);
            this.label2.TabIndex = 1;
            this.label2.Text = "请输入您的手机号码：";
            // 
            // txtMobile
            // 
            this.txtMobile.Location = new System.Drawing.Point(141, 150);
            this.txtMobile.Name = "txtMobile";
            this.txtMobile.Properties.MaxLength = 11;
            this.txtMobile.Size = new System.Drawing.Size(157, 21);
            this.txtMobile.TabIndex = 2;
            this.txtMobile.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMobile_KeyPress);
            // 
            // btnGetValidateMobileCode
            // 
            this.btnGetValidateMobileCode.Location = new System.Drawing.Point(317, 149);
            this.btnGetValidateMobileCode.Name = "btnGetValidateMobileCode";
            this.btnGetValidateMobileCode.Size = new System.Drawing.Size(95, 23);
            this.btnGetValidateMobileCode.TabIndex = 15;
            this.btnGetValidateMobileCode.Text = "获取验证码";
            this.btnGetValidateMobileCode.Click += new System.EventHandler(this.btnGetValidateMobileCode_Click);
            // 
            // txtMobileCode
            // 
            this.txtMobileCode.Location = new System.Drawing.Point(141, 185);
            this.txtMobileCode.Name = "txtMobileCode";
            this.txtMobileCode.Properties.MaxLength = 6;
            this.txtMobileCode.Size = new System.Drawing.Size(157, 21);
            this.txtMobileCode.TabIndex = 16;
            this.txtMobileCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMobile_KeyPress);
            // 
            // btnValidateMobileCode
            // 
            this.btnValidateMobileCode.Location = new System.Drawing.Point(317, 184);
            this.btnValidateMobileCode.Name = "btnValidateMobileCode";
            this.btnValidateMobileCode.Size = new System.Drawing.Size(95, 23);
            this.btnValidateMobileCode.TabIndex = 18;
            this.btnValidateMobileCode.Text = "激活验证码";
            this.btnValidateMobileCode.Click += new System.EventHandler(this.btnValidateMobileCode_Click);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(60, 188);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(72, 14);
            this.labelControl6.TabIndex = 17;
            this.labelControl6.Text = "输入验证码：";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(30, 125);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(216, 14);
            this.labelControl4.TabIndex = 22;
            this.labelControl4.Text = "如果无法收到验证码，请联系客服旺旺：";
            // 
            // lblIMHelp
            // 
            this.lblIMHelp.AutoSize = true;
            this.lblIMHelp.Location = new System.Drawing.Point(243, 125);
            this.lblIMHelp.Name = "lblIMHelp";
            this.lblIMHelp.Size = new System.Drawing.Size(62, 14);
            this.lblIMHelp.TabIndex = 23;
            this.lblIMHelp.TabStop = true;
            this.lblIMHelp.Text = "helpdesk_support";
            this.lblIMHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblIMHelp_LinkClicked);
            // 
            // tabCtlLoginSMS
            // 
            this.tabCtlLoginSMS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCtlLoginSMS.Location = new System.Drawing.Point(0, 0);
            this.tabCtlLoginSMS.Name = "tabCtlLoginSMS";
            this.tabCtlLoginSMS.SelectedTabPage = this.pgMobile;
            this.tabCtlLoginSMS.Size = new System.Drawing.Size(434, 242);
            this.tabCtlLoginSMS.TabIndex = 24;
            this.tabCtlLoginSMS.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pgMobile,
            this.pgEmail});
            // 
            // pgMobile
            // 
            this.pgMobile.Controls.Add(this.label1);
            this.pgMobile.Controls.Add(this.lnkAD2);
            this.pgMobile.Controls.Add(this.lnkAD1);
            this.pgMobile.Controls.Add(this.lblIMHelp);
            this.pgMobile.Controls.Add(this.label2);
            this.pgMobile.Controls.Add(this.labelControl8);
            this.pgMobile.Controls.Add(this.labelControl4);
            this.pgMobile.Controls.Add(this.txtMobile);
            this.pgMobile.Controls.Add(this.btnGetValidateMobileCode);
            this.pgMobile.Controls.Add(this.labelControl6);
            this.pgMobile.Controls.Add(this.btnValidateMobileCode);
            this.pgMobile.Controls.Add(this.txtMobileCode);
            this.pgMobile.Name = "pgMobile";
            this.pgMobile.Size = new System.Drawing.Size(428, 215);
            this.pgMobile.Text = "手机注册用户";
            // 
            // lnkAD2
            // 
            this.lnkAD2.AutoSize = true;
            this.lnkAD2.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkAD2.Location = new System.Drawing.Point(28, 102);
            this.lnkAD2.Name = "lnkAD2";
            this.lnkAD2.Size = new System.Drawing.Size(253, 14);
            this.lnkAD2.TabIndex = 23;
            this.lnkAD2.TabStop = true;
            this.lnkAD2.Text = "关注商派商家运营助手，7×24小时在线服务！";
            this.lnkAD2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAD2_LinkClicked);
            // 
            // lnkAD1
            // 
            this.lnkAD1.AutoSize = true;
            this.lnkAD1.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkAD1.Location = new System.Drawing.Point(28, 83);
            this.lnkAD1.Name = "lnkAD1";
            this.lnkAD1.Size = new System.Drawing.Size(139, 14);
            this.lnkAD1.TabIndex = 23;
            this.lnkAD1.TabStop = true;
            this.lnkAD1.Text = "教您如何玩转短信营销！";
            this.lnkAD1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAD1_LinkClicked);
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(306, 125);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(84, 14);
            this.labelControl8.TabIndex = 22;
            this.labelControl8.Text = "谢谢您的配合。";
            // 
            // pgEmail
            // 
            this.pgEmail.Controls.Add(this.lnkRetrieve);
            this.pgEmail.Controls.Add(this.btnCancel);
            this.pgEmail.Controls.Add(this.btnSave);
            this.pgEmail.Controls.Add(this.txtEmail);
            this.pgEmail.Controls.Add(this.txtPwd);
            this.pgEmail.Controls.Add(this.labelControl5);
            this.pgEmail.Controls.Add(this.labelControl7);
            this.pgEmail.Name = "pgEmail";
            this.pgEmail.Size = new System.Drawing.Size(428, 215);
            this.pgEmail.Text = "邮箱注册用户";
            // 
            // lnkRetrieve
            // 
            this.lnkRetrieve.AutoSize = true;
            this.lnkRetrieve.Location = new System.Drawing.Point(334, 91);
            this.lnkRetrieve.Name = "lnkRetrieve";
            this.lnkRetrieve.Size = new System.Drawing.Size(67, 14);
            this.lnkRetrieve.TabIndex = 24;
            this.lnkRetrieve.TabStop = true;
            this.lnkRetrieve.Text = "忘记密码？";
            this.lnkRetrieve.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkRetrieve_LinkClicked);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(239, 140);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(104, 140);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 16;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(139, 55);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(184, 21);
            this.txtEmail.TabIndex = 14;
            // 
            // txtPwd
            // 
            this.txtPwd.Location = new System.Drawing.Point(139, 88);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.Properties.PasswordChar = '*';
            this.txtPwd.Size = new System.Drawing.Size(184, 21);
            this.txtPwd.TabIndex = 15;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(73, 58);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(60, 14);
            this.labelControl5.TabIndex = 19;
            this.labelControl5.Text = "电子邮件：";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(97, 91);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(36, 14);
            this.labelControl7.TabIndex = 18;
            this.labelControl7.Text = "密码：";
            // 
            // FrmRegEnterpriseByMobile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 242);
            this.Controls.Add(this.tabCtlLoginSMS);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRegEnterpriseByMobile";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "短信服务验证";
            ((System.ComponentModel.ISupportInitialize)(this.txtMobile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMobileCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabCtlLoginSMS)).EndInit();
            this.tabCtlLoginSMS.ResumeLayout(false);
            this.pgMobile.ResumeLayout(false);
            this.pgMobile.PerformLayout();
            this.pgEmail.ResumeLayout(false);
            this.pgEmail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPwd.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.TextEdit txtMobile;
        private DevExpress.XtraEditors.SimpleButton btnGetValidateMobileCode;
        private DevExpress.XtraEditors.TextEdit txtMobileCode;
        private DevExpress.XtraEditors.SimpleButton btnValidateMobileCode;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private System.Windows.Forms.LinkLabel lblIMHelp;
        private DevExpress.XtraTab.XtraTabControl tabCtlLoginSMS;
        private DevExpress.XtraTab.XtraTabPage pgMobile;
        private DevExpress.XtraTab.XtraTabPage pgEmail;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.TextEdit txtEmail;
        private DevExpress.XtraEditors.TextEdit txtPwd;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private System.Windows.Forms.LinkLabel lnkRetrieve;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private System.Windows.Forms.LinkLabel lnkAD2;
        private System.Windows.Forms.LinkLabel lnkAD1;
    }
}
