/*
 * Activates an SMS account in two steps. The send button texts the shared registration code held
 * by GeneralHandler to the account's mobile. The activate button checks the typed code against
 * that same value, then asks SMSHelper to activate the passport. On success the stored passport
 * info is marked active and the form returns OK; cancel returns Cancel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garroren.Model;
using LorbeTix.Biz;
using LorbeTix.Helper;

namespace LorbeTix.PaiPai
{
    /// <summary>
    /// 激活短信账号：向账号绑定的手机发送激活码，输入正确后激活
    /// </summary>
    public class FrmValidateSMSCode : BaseForm
    {
        /// <summary>
        /// Passport info passed in by the caller. The constructor and the send step tolerate null,
        /// but activation dereferences it.
        /// </summary>
        private SMSPassportInfo _passportInfo;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl lblMobile;
        private DevExpress.XtraEditors.LabelControl lblCode;
        private TextBox txtCode;
        private DevExpress.XtraEditors.SimpleButton btnSendCode;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;

        public FrmValidateSMSCode(SMSPassportInfo passportInfo)
        {
            InitializeComponent();
            _passportInfo = passportInfo;
            lblMobile.Text = "手机号码：" + (passportInfo == null ? "" : passportInfo.Mobile);
        }

        private void btnSendCode_Click(object sender, EventArgs e)
        {
            // Sending needs a passport, a mobile that TextHelper.ValidateMobile accepts, and
            // loaded authorization info, whose LicId is passed to the enterprise send.
            if (_passportInfo == null || !TextHelper.ValidateMobile(_passportInfo.Mobile) || GeneralHandler.TdAuthInfo == null)
            {
                UIHelper.ShowMessage("无法发送激活码，请检查短信账号的手机号码！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Builds a single message whose code is the same GeneralHandler value that activation
            // later compares against.
            List<SMSContentInfo> list = new List<SMSContentInfo>();
            list.Add(new SMSContentInfo()
            {
                phones = _passportInfo.Mobile,
                content = string.Format("尊敬的用户，您的短信账号激活码（6位数字）为:{0}。", GeneralHandler.SMSRegValidCode)
            });
            string work_id_verify = GeneralHandler.GetMD5(SMSHelper.BIZ_ID_P + "ShopEXUser");
            if (SMSHelper.SendSMSByEnterprise(SMSHelper.BIZ_ID_1, work_id_verify, GeneralHandler.TdAuthInfo.LicId, list, SMSHelper.SendType.Notice, true))
            {
                UIHelper.ShowMessage("激活码已发送，请查收手机短信。", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                UIHelper.ShowMessage("发送激活码失败，请稍后重试！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The comparison uses GeneralHandler's current code rather than anything this form
            // stored, so it does not depend on the send button having been pressed in this form.
            if (!txtCode.Text.Trim().Equals(GeneralHandler.SMSRegValidCode.ToString()))
            {
                UIHelper.ShowMessage("激活码不正确，请重新输入！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            string error;
            // When activation fails, error holds the reason shown to the user, and the passport is
            // left unmarked.
            if (!SMSHelper.ActiveSMSShopexID(_passportInfo.PassportId, _passportInfo.Password, out error))
            {
                UIHelper.ShowMessage("激活失败：" + error, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            _passportInfo.IsActive = true;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The code box accepts at most six characters, matching the six-digit code named in the
        /// sent text.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMobile = new DevExpress.XtraEditors.LabelControl();
            this.lblCode = new DevExpress.XtraEditors.LabelControl();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.btnSendCode = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblMobile
            // 
            this.lblMobile.Location = new System.Drawing.Point(16, 18);
            this.lblMobile.Name = "lblMobile";
            // 
            // btnSendCode
            // 
            this.btnSendCode.Location = new System.Drawing.Point(206, 14);
            this.btnSendCode.Name = "btnSendCode";
            this.btnSendCode.Size = new System.Drawing.Size(90, 23);
            this.btnSendCode.TabIndex = 0;
            this.btnSendCode.Text = "获取激活码";
            this.btnSendCode.Click += new System.EventHandler(this.btnSendCode_Click);
            // 
            // lblCode / txtCode
            // 
            this.lblCode.Location = new System.Drawing.Point(16, 53);
            this.lblCode.Name = "lblCode";
            this.lblCode.Text = "激活码：";
            this.txtCode.Location = new System.Drawing.Point(76, 50);
            this.txtCode.MaxLength = 6;
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(120, 21);
            this.txtCode.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(140, 88);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "激活";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(221, 88);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmValidateSMSCode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(312, 124);
            this.Controls.Add(this.lblMobile);
            this.Controls.Add(this.btnSendCode);
            this.Controls.Add(this.lblCode);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmValidateSMSCode";
            this.Text = "激活短信账号";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
