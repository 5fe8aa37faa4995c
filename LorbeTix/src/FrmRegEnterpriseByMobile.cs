/*
 * Runs the SMS service sign-up dialog, which has two paths: a mobile-number path and an
 * email-and-password path. On the mobile path, the get-code button texts the shared code
 * GeneralHandler.SMSRegValidCode to the number and starts a one-second countdown timer. The
 * validate button then compares the typed code with that same value. It then looks up the
 * enterprise account by mobile, or registers a new one if none is found. Every path that succeeds
 * replaces the locally stored passport record through SMSPassport's Delete then Add and asks
 * FrmMain to reload it. The email path fetches an existing account's info with the entered
 * credentials instead.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LorbeTix.Biz;
using LorbeTix.Data;
using LorbeTix.Helper;
using Garroren.BLL;
using Garroren.Model;

namespace LorbeTix
{
    public partial class FrmRegEnterpriseByMobile : BaseForm
    {
        /// <summary>
        /// Data-layer object shared by the mobile-path branches; pairing Delete with Add keeps the
        /// stored passport as a single replaced record.
        /// </summary>
        SMSPassport enterprisePassportBll = new SMSPassport();

        public FrmRegEnterpriseByMobile()
        {
            InitializeComponent();
            // Field initializers run before the constructor body, so timer already exists here
            // even though it is declared below; each tick is one second of the resend countdown.
            this.timer.Interval = 1000;
            this.timer.Tick += new EventHandler(timer_Tick);

            // Prefills both tabs from the passport already loaded in GeneralHandler, so a user
            // re-verifying sees their stored mobile and email.
            if (GeneralHandler.SMSPassportInfo != null)
            {
                if (!string.IsNullOrEmpty(GeneralHandler.SMSPassportInfo.Mobile))
                {
                    this.txtMobile.Text = GeneralHandler.SMSPassportInfo.Mobile;
                }

                if (!string.IsNullOrEmpty(GeneralHandler.SMSPassportInfo.Email))
                {
                    this.txtEmail.Text = GeneralHandler.SMSPassportInfo.Email;
                }
            }
        }

        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        /// <summary>
        /// Countdown seconds; it is reset to 60 each time a code is sent successfully.
        /// </summary>
        private int timeIndex = 60;

        void timer_Tick(object sender, EventArgs e)
        {
            // The post-decrement tests the old value. From 60, the first tick shows 59, and the
            // tick that takes 1 to 0 shows the plain caption. The next tick sees 0, stops the
            // timer and re-enables the button, so the wait is about 61 seconds.
            if (timeIndex-- <= 0)
            {
                timer.Stop();
                btnGetValidateMobileCode.Enabled = true;
                return;
            }
            btnGetValidateMobileCode.Text = (timeIndex > 0) ? "获取验证码(" + timeIndex + ")" : "获取验证码";
        }

        /// <summary>
        /// shopex手机验证码申请
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGetValidateMobileCode_Click(object sender, EventArgs e)
        {
            // Rejects the number before any network call; ValidateMobile requires exactly 11
            // digits starting with 1.
            if (string.IsNullOrEmpty(txtMobile.Text) || !ValidateMobile(txtMobile.Text))
            {
                UIHelper.ShowMessage("您输入的手机号码有误，请重新输入！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txtMobile.Focus();
                return;
            }

            #region 向upCenter注册license
            // The send call below needs GeneralHandler.TdAuthInfo.LicId. When no auth info is
            // loaded, it first registers a license keyed by the client ID, and aborts on an empty
            // or "unknow" ID or a failed registration.
            if (GeneralHandler.TdAuthInfo == null)//如果授权信息获取失败，则再次尝试
            {
                TdAuthInfo model = new TdAuthInfo();
                model.Mac = Garroren.Utility.UtilHelper.GetClientID();
                if (string.IsNullOrEmpty(model.Mac) || model.Mac.Equals("unknow", StringComparison.OrdinalIgnoreCase))
                {
                    string error = "操作失败：无法获取MAC地址。";
                    UIHelper.ShowMessage(error, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if (!TdStatApi.RegLic(model))
                {
                    string error = "操作失败：注册license失败。";
                    UIHelper.ShowMessage(error, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }

            #endregion

            List<SMSContentInfo> list = new List<SMSContentInfo>();
            SMSContentInfo con1 = new SMSContentInfo();
            con1.phones = txtMobile.Text.Trim();
            // The texted code is the same GeneralHandler.SMSRegValidCode that
            // btnValidateMobileCode_Click later compares against, so both handlers depend on that
            // value staying unchanged between them.
            con1.content = string.Format("尊敬的用户，以下是ShopEx发送给您的手机激活码（6位数字）:{0}。请用此激活码进行验证。【上海商派】", GeneralHandler.SMSRegValidCode);
            list.Add(con1);
            // The work id is the MD5 of SMSHelper.BIZ_ID_P concatenated with a fixed suffix.
            string work_id_verify = GeneralHandler.GetMD5(SMSHelper.BIZ_ID_P + "ShopEXUser");
            bool result = SMSHelper.SendSMSByEnterprise(SMSHelper.BIZ_ID_1, work_id_verify, GeneralHandler.TdAuthInfo.LicId, list, SMSHelper.SendType.Notice, true);
            if (result)
            {
                string info = string.Format("激活码已发送至您的{0}手机上。如果长时间没有收到，请在60秒钟之后尝试。", txtMobile.Text);
                UIHelper.ShowMessage(info, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // The button stays disabled until timer_Tick re-enables it when the countdown runs
                // out.
                this.btnGetValidateMobileCode.Enabled = false;

                timeIndex = 60;
                timer.Start();
            }
            else
            {
                UIHelper.ShowMessage("申请激活码失败，请重新申请或者联系技术支持！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private bool ValidateMobile(string mobile)
        {
            // Example: "13812345678" matches (1, then 3, then nine digits), while "12812345678"
            // fails on the second digit and a 10-digit number fails the {9} count.
            string rule = @"^1[3-9][0-9]{9}$";
            return System.Text.RegularExpressions.Regex.IsMatch(mobile, rule);
        }

        /// <summary>
        /// shopex手机号码验证
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnValidateMobileCode_Click(object sender, EventArgs e)
        {
            // Only a matching code reaches the server; a mismatch just shows a message and leaves
            // the countdown running.
            if (txtMobileCode.Text.Trim().Equals(GeneralHandler.SMSRegValidCode.ToString()))
            {
                //验证通过，则从shopexManger注册企业用户信息，然后保存数据到本地
                SMSPassportInfo passportInfo = null;
                // A true return means the lookup itself worked. A null passportInfo then means no
                // account exists for the mobile, which sends control to the registration branch.
                if (SMSHelper.GetEnterpriseByMobile(txtMobile.Text.Trim(), out passportInfo))
                {
                    if (passportInfo != null)
                    {
                        // Replaces the stored record and the global copy before activation, so the
                        // account is saved locally even if activation then fails.
                        enterprisePassportBll.Delete();
                        enterprisePassportBll.Add(passportInfo);
                        GeneralHandler.SMSPassportInfo = passportInfo;
                        string error = "";
                        // An already active account skips the activation request; otherwise the
                        // activation result decides success.
                        bool result = passportInfo.IsActive;
                        if (!result)
                        {
                            result = SMSHelper.ActiveSMSShopexID(passportInfo.PassportId, passportInfo.Password, out error);
                        }
                        if (result)//发送激活请求
                        {
                            UIHelper.ShowMessage("您的手机验证成功，可正常使用短信服务！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            FrmMain.Instance.LoadSMSPassportInfo();
                            // Setting DialogResult closes the form when it is shown modally,
                            // handing OK back to the caller.
                            this.DialogResult = System.Windows.Forms.DialogResult.OK;
                        }
                        else
                        {
                            UIHelper.ShowMessage("您的手机激活失败，请重试！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        SMSPassportInfo model = new SMSPassportInfo();
                        model.Mobile = txtMobile.Text.Trim();
                        #region 从已授权的用户信息获预填写账户内容

                        // Prefills the new account from logged-in shops. The first login of the
                        // "TaoBao" type wins; otherwise the first "PaiPai" login is used. WW and
                        // QQ come from each type's first login.
                        if (UserService.LoginUsers.Count > 0)
                        {
                            LoginInfo loginInfo = null;

                            List<LoginInfo> logins = UserService.LoginUsers.FindAll(delegate(LoginInfo o) { return o.ShopType.Equals("TaoBao"); });
                            if (logins.Count > 0)
                            {
                                model.WW = logins[0].ShopIdent;
                                loginInfo = logins[0];
                            }

                            logins = UserService.LoginUsers.FindAll(delegate(LoginInfo o) { return o.ShopType.Equals("PaiPai"); });
                            if (logins.Count > 0)
                            {
                                model.QQ = logins[0].ShopIdent;
                                if (loginInfo == null)
                                {
                                    loginInfo = logins[0];
                                }
                            }

                            if(loginInfo!=null)
                            {
                                model.Owner = loginInfo.SenderName;
                                model.Email = "";
                                model.Phone = loginInfo.SenderPhone;
                                model.State = loginInfo.ShopState;
                                model.City = loginInfo.ShopCity;
                                model.Address = loginInfo.ShopAddress;
                                model.ZipCode = loginInfo.SenderZip;
                                // Overwrites WW with the chosen login's ShopIdent, so WW holds the
                                // "PaiPai" ident when that is the only login type present.
                                model.WW = loginInfo.ShopIdent;
                            }
                        }
                        #endregion

                        //未找到则创建新的企业用户
                        ExecResult execResult = SMSHelper.RegisterEnterpriseByMobile(model, txtMobileCode.Text.Trim());
                        if (execResult.IsSucc)
                        {
                            // Same replace-and-publish step as the existing-account branch, but
                            // here the locally built model is stored.
                            enterprisePassportBll.Delete();
                            enterprisePassportBll.Add(model);
                            GeneralHandler.SMSPassportInfo = model;
                            UIHelper.ShowMessage("您的手机验证成功，可正常发送短信！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            FrmMain.Instance.LoadSMSPassportInfo();
                            this.DialogResult = System.Windows.Forms.DialogResult.OK;
                        }
                        else
                        {
                            string err = string.Format("手机验证失败，请重新获取或联系技术支持。\r\n错误信息：\r\n{0}", execResult.Msg);
                            UIHelper.ShowMessage(err, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
                else
                {
                    UIHelper.ShowMessage("手机验证失败，请联系技术支持！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

                // Runs after any attempt with a correct code, whether it succeeded or not.
                timer.Stop();
            }
            else
            {
                UIHelper.ShowMessage("您输入的验证码有误，请重新输入或者重新获取！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void txtMobile_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Maps full-width digits U+FF10 to U+FF19 onto ASCII digits; for example, 65301
            // becomes 65301 - 65296 + 48 = 53, the digit '5'. This handler also serves
            // txtMobileCode.
            if (e.KeyChar >= 65296 && e.KeyChar <= 65305)
            {
                e.KeyChar = Convert.ToChar(e.KeyChar - 65296
                    + 48);
            }
            // Only digits and backspace (8) get through; every other key, pasted text aside, is
            // swallowed by setting Handled.
            if ((e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == 8)
            {
                e.Handled = false; //合法字符可以输入
            }
            else
            {
                e.Handled = true; //非法字符被禁止输入
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string email = txtEmail.Text.Trim();
            string password = txtPwd.Text.Trim();
            if (email.Length == 0)
            {
                UIHelper.ShowMessage("电子邮件不能为空", "提示");
                txtEmail.Focus();
                return;
            }
            if (password.Length == 0)
            {
                UIHelper.ShowMessage("密码不能为空", "提示");
                txtPwd.Focus();
                return;
            }
            string error = "";
            // A non-null model can come back with a non-empty error; the account is still saved
            // and the error is appended to the success message.
            SMSPassportInfo model = SMSHelper.GetEnterpriseAccountInfo(email, password, out error);
            if (model != null)
            {
                SMSPassport bll = new SMSPassport();
                bll.Delete();
                bll.Add(model);
                if (!string.IsNullOrEmpty(error))
                {
                    UIHelper.ShowMessage(string.Format("保存成功，{0}！", error), "提示");
                }
                else{
                    UIHelper.ShowMessage("保存成功", "提示");
                }
                FrmMain.Instance.LoadSMSPassportInfo();
                this.Close();
            }
            else
            {
                // The error strings "EntidError" and "PasswordError" select which field gets focus
                // and a full selection; any other failure gets a general message.
                if (error.Equals("EntidError"))
                {
                    UIHelper.ShowMessage("您的电子邮件输入有误，请填写正确的电子邮件！", "获取服务失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtEmail.Focus();
                    txtEmail.SelectAll();
                }
                else if (error.Equals("PasswordError"))
                {
                    UIHelper.ShowMessage("您的密码输入有误，请填写正确的密码！", "获取服务失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtPwd.Focus();
                    txtPwd.SelectAll();
                }
                else
                {
                    UIHelper.ShowMessage("验证失败，请检查您是否开通过短信服务，或者输入了正确的信息！", "提示");
                }
            }
        }

        private void lblIMHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            WebHelper.OpenHelpWW("helpdesk_support");
        }

        private void lnkRetrieve_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the password recovery page in the browser.
            WebHelper.OpenUrl("https://my.shopex.cn/index.php?ctl=passport&act=forget");
        }

        private void lnkAD1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens an external web page in the browser; lnkAD2_LinkClicked does the same with
            // another address.
            WebHelper.OpenUrl("http://bangpai.taobao.com/group/thread/695194-283794206.htm");
        }

        private void lnkAD2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            WebHelper.OpenUrl("http://bangpai.taobao.com/group/thread/695194-283422043.htm?spm=0.0.0.0.kt8eFQ");
        }

    }
}
