/*
 * Implements the login dialog for a QQ Buy shop account. The user enters a partner QQ number and
 * an auth code, shown on screen as SecretKey. The code checks the number's format, then tests the
 * auth code by running a one-row deal-list query. If a login record for ("QQBuy", QQ) already
 * exists, it refreshes and saves that record; otherwise it builds a new shop record from the
 * cooperator's base info, saves it, and opens the shop editor before registering the login. QQ can
 * be set before the dialog is shown, and TOKEN is assigned only after the API accepts the code.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Garroren.BLL;
using Garroren.Model;
using LorbeTix.Biz;
using LorbeTix.Data;
using LorbeTix.Helper;
using SoldaRia;
using log4net;
using QQBuySdk;
using QQBuySdk.Domain;


namespace LorbeTix
{
    public class FrmLoginQQBuy : BaseForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl pnlTop;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtAuthCode;
        private DevExpress.XtraEditors.SimpleButton btnLogin;
        private System.Windows.Forms.LinkLabel lnkGetAuthCode;
        private System.Windows.Forms.LinkLabel lnkPaste;
        private DevExpress.XtraEditors.SimpleButton btnExit;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit txtAccount;

        /// <summary>
        /// 用户昵称/QQ账号
        /// </summary>
        public string QQ { get; set; }
        /// <summary>
        /// 授权码
        /// </summary>
        public string TOKEN { get; set; }
        static readonly ILog Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        
        public FrmLoginQQBuy()
        {
            InitializeComponent();
        }

        /// <summary>
        /// When QQ is preset, the account box shows it read-only and the title gains " - QQ", so
        /// this login cannot switch to a different number.
        /// </summary>
        private void FrmLoginPPApiX_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(QQ))
            {
                this.txtAccount.Text = QQ;
                this.txtAccount.Properties.ReadOnly = true;
            }
            this.Text += string.IsNullOrEmpty(QQ) ? "" : (" - " + QQ);
        }

        #region 鉴权登录
        /// <summary>
        /// 登录URL
        /// </summary>
        private static string _loginUrl = PPApi.GetTokenURL;

        /// <summary>
        /// 获取授权码
        /// </summary>
        private void lnkGetAuthCode_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens PPApi.GetTokenURL through WebHelper; this link, like the paste link, starts
            // hidden in InitializeComponent.
            WebHelper.OpenUrl(_loginUrl);
        }

        /// <summary>
        /// 粘贴授权码
        /// </summary>
        private void lnkPaste_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string txt = Clipboard.GetText();
            // An empty clipboard leaves any auth code already typed untouched.
            if (!string.IsNullOrEmpty(txt))
            {
                this.txtAuthCode.Text = txt;
            }
        }

        /// <summary>
        /// 登录
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            string qq = this.txtAccount.Text.Trim();
            // The length test runs before parsing: "1234" is rejected here, while "abcde" passes
            // this test and fails at the parse below.
            if (qq.Length < 5)
            {
                UIHelper.ShowMessage("请输入QQ网购的登录账号(合法的QQ账号)！");
                txtAccount.Focus();
                return;
            }
            try
            {
                // Non-digit input and values too large for a long make Parse throw, and values
                // under 10000 throw on purpose; for example, "00123" has five characters but
                // parses to 123. All of these cases reach the same catch and message.
                long tmpqq = long.Parse(qq);
                if (tmpqq < 10000)
                {
                    throw new Exception("QQ网购的登录账号必须是合法的QQ账号！");
                }
            }
            catch
            {
                UIHelper.ShowMessage("QQ网购的登录账号必须是合法的QQ账号！");
                txtAccount.Focus();
                return;
            }
            // QQ is assigned before the auth code is verified, so a failed verification still
            // leaves QQ set to the new number.
            QQ = qq;
            string token = this.txtAuthCode.Text.Trim();
           
            //验证
            QQBuySdk.Request.DealListRequest reqDealAuth = new QQBuySdk.Request.DealListRequest();
            // The deal data itself is never read; a one-row query of successful deals serves only
            // to test whether this QQ and auth code are accepted together.
            reqDealAuth.CooperatorId = Convert.ToInt64(qq);
            reqDealAuth.PageIndex = 1;
            reqDealAuth.PageSize = 1;
            reqDealAuth.DealState = "STATE_DEAL_SUCCESS";

            QQBuySdk.Response.DealListResponse respDealAuth;
            try
            {
                respDealAuth = QQBuyApi.XmlClient.Execute<QQBuySdk.Response.DealListResponse>(reqDealAuth, token);
                // On either an error response or an exception, the handler returns without setting
                // TOKEN or DialogResult, so the dialog stays open for another try.
                if (respDealAuth.IsError)
                {
                    //直接提示返回的错误信息
                    UIHelper.ShowMessage(string.Format("{0}\r\n请检查您输入的授权码是否有误。\r\n提示：\r\n1.必须用合作伙伴QQ号。\r\n2.QQ号必须和获取授权码时使用的是同一个QQ号。", respDealAuth.ErrMsg), "验证出错");
                    return;
                }
                //获取成功，才持有该TOKEN。
                TOKEN = token;
            }
            catch (Exception ex)
            {
                //直接提示ex.Message
                UIHelper.ShowMessage(string.Format("{0}\r\n请检查您输入的授权码是否有误。\r\n提示：\r\n1.必须用合作伙伴QQ号。\r\n2.QQ号必须和获取授权码时使用的是同一个QQ号。", ex.Message), "验证出错");
                return;
            }

            Shop biz = new Shop();
            LoginInfo loginUser;
            // For a known account, only the status, the licence and the stored API licence string
            // change; the shop details stay as they are.
            if (UserService.LoginUsers.Exists("QQBuy", QQ))
            {
                loginUser = UserService.LoginUsers.Get("QQBuy", QQ);
                loginUser.Status = "已登录";
                loginUser.PaiPaiLicence.UIN = loginUser.ShopIdent;
                loginUser.PaiPaiLicence.SECKEY = TOKEN;
                // SPID and TOKEN are written empty and SECKEY holds the auth code; for example, QQ
                // 123456 with code abc gives "UIN=123456|||SPID=|||SECKEY=abc|||TOKEN=".
                loginUser.ApiLicence = string.Format("UIN={0}|||SPID={1}|||SECKEY={2}|||TOKEN={3}", QQ, "", TOKEN, "");
                biz.Update(loginUser);// 更新授权码
                UserService.LoginUsers.PushOne(loginUser);
            }
            else 
            {
                string userCode = QQ;
                
                loginUser = new LoginInfo();

                //一、获取API数据，以获取店铺联系人信息并赋值
                QQBuySdk.Request.CooperatorBaseInfoGetRequest reqShopInfo = new QQBuySdk.Request.CooperatorBaseInfoGetRequest();
                reqShopInfo.CooperatorId = Convert.ToInt64(QQ);
                QQBuySdk.Response.CooperatorBaseInfoGetResponse resp;
                CooperatorBaseInfo shopInfo;
                try
                {
                    resp = QQBuyApi.XmlClient.Execute<QQBuySdk.Response.CooperatorBaseInfoGetResponse>(reqShopInfo, TOKEN);
                    // If the response reports an error, the shop fields keep their defaults and
                    // the record is still saved below; only an exception stops the login.
                    if (!resp.IsError)
                    {
                        shopInfo = resp.BaseInfo;

                        loginUser.ShopName = shopInfo.Name;//店铺名称
                        loginUser.SenderName = shopInfo.LegalPerson ?? "";
                        loginUser.SenderMobile = "";
                        loginUser.SenderPhone = shopInfo.CustomerHotLine ?? "";
                        loginUser.SenderZip = "";
                        loginUser.ShopState = "";
                        loginUser.ShopCity = "";
                        loginUser.ShopDistrict = "";
                        loginUser.ShopAddress = shopInfo.Address ?? "";
                    }
                }
                catch (Exception ex)
                {
                    UIHelper.ShowMessage(ex.ToString(), "验证出错");
                    return;
                }

                loginUser.ShopType = "QQBuy";
                loginUser.ShopIdent = userCode;
                loginUser.ApiLicence = string.Format("UIN={0}|||SPID={1}|||SECKEY={2}|||TOKEN={3}", QQ, "", TOKEN, "");
                
                //保存修改结果
                biz.Add(loginUser);

                // The record is read back from the store rather than reusing the object just
                // added. If the editor, opened in Initialize mode, returns OK, it is read once
                // more to pick up the edits; on cancel, the earlier copy is kept.
                ShopInfo bizshop = biz.GetBy("QQBuy", userCode);
                loginUser = new LoginInfo(bizshop);
                if (new FrmShopEdit() { ShopInfo = loginUser, ActType = ActionType.Initialize, StartPosition = FormStartPosition.CenterScreen }.ShowDialog() == DialogResult.OK)
                {
                    bizshop = biz.GetBy(loginUser.ShopType, loginUser.ShopIdent);
                    loginUser = new LoginInfo(bizshop);
                }

                // Status and licence are set here, after the reloads, because each reload replaces
                // loginUser with a new object.
                loginUser.Status = "已登录";
                loginUser.PaiPaiLicence.UIN = loginUser.ShopIdent;
                loginUser.PaiPaiLicence.SECKEY = TOKEN;
                UserService.LoginUsers.PushOne(loginUser);

                // Only a newly added shop refreshes the main form's tree; the branch for an
                // existing account does not.
                if (FrmMain.Instance != null)
                {
                    FrmMain.Instance.InitTreeList(ActionType.Add);
                }
            }

            // Setting DialogResult closes the modal dialog with OK; this line is reached only
            // after the auth code has been accepted.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 全角转半角(因为当前主程序的字体，使用全角，比如QQ号，显示会出问题)
        /// </summary>
        private void TextBox_Leave(object sender, EventArgs e)
        {
            // Wired only to txtAccount's Leave event, this converts full-width characters to
            // half-width through TextHelper.StringToDBC.
            System.Windows.Forms.Control txtSender = sender as System.Windows.Forms.Control;
            if (txtSender != null)
            {
                txtSender.Text = TextHelper.StringToDBC(txtSender.Text);
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer's component container, if one was created, before the base form's
        /// own cleanup.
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

        /// <summary>
        /// btnLogin is the AcceptButton, so pressing Enter runs the login. btnExit closes the
        /// dialog through its Cancel DialogResult, without a handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnLogin = new DevExpress.XtraEditors.SimpleButton();
            this.pnlTop = new DevExpress.XtraEditors.PanelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtAccount = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.btnExit = new DevExpress.XtraEditors.SimpleButton();
            this.lnkPaste = new System.Windows.Forms.LinkLabel();
            this.lnkGetAuthCode = new System.Windows.Forms.LinkLabel();
            this.txtAuthCode = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTop)).BeginInit();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAccount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAuthCode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnLogin
            // 
            this.btnLogin.Location = new System.Drawing.Point(82, 170);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(75, 23);
            this.btnLogin.TabIndex = 19;
            this.btnLogin.Text = "登录";
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // pnlTop
            // 
            this.pnlTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlTop.Controls.Add(this.labelControl3);
            this.pnlTop.Controls.Add(this.txtAccount);
            this.pnlTop.Controls.Add(this.labelControl2);
            this.pnlTop.Controls.Add(this.btnExit);
            this.pnlTop.Controls.Add(this.lnkPaste);
            this.pnlTop.Controls.Add(this.lnkGetAuthCode);
            this.pnlTop.Controls.Add(this.btnLogin);
            this.pnlTop.Controls.Add(this.txtAuthCode);
            this.pnlTop.Controls.Add(this.labelControl1);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(419, 209);
            this.pnlTop.TabIndex = 1;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(25, 136);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(90, 14);
            this.labelControl3.TabIndex = 24;
            this.labelControl3.Text = "合作伙伴QQ号：";
            // 
            // txtAccount
            // 
            this.txtAccount.Location = new System.Drawing.Point(121, 133);
            this.txtAccount.Name = "txtAccount";
            this.txtAccount.Size = new System.Drawing.Size(272, 21);
            this.txtAccount.TabIndex = 23;
            this.txtAccount.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl2.Location = new System.Drawing.Point(19, 12);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(381, 56);
            this.labelControl2.TabIndex = 0;
            this.labelControl2.Text = "鉴权提示：\r\n为保证安全，根据拍拍规则，授权码暂时只保持30分钟有效（未操作情况下）。请点击“获取拍拍授权码”，复制“拍拍授权码”并粘贴到下方输入框，点击登录，即可完成登录。";
            // 
            // btnExit
            // 
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExit.Location = new System.Drawing.Point(263, 170);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.TabIndex = 21;
            this.btnExit.Text = "退出";
            // 
            // lnkPaste
            // 
            this.lnkPaste.AutoSize = true;
            this.lnkPaste.Location = new System.Drawing.Point(256, 82);
            this.lnkPaste.Name = "lnkPaste";
            this.lnkPaste.Size = new System.Drawing.Size(139, 14);
            this.lnkPaste.TabIndex = 20;
            this.lnkPaste.TabStop = true;
            this.lnkPaste.Text = "粘贴授权码到下面输入框";
            this.lnkPaste.Visible = false;
            this.lnkPaste.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPaste_LinkClicked);
            // 
            // lnkGetAuthCode
            // 
            this.lnkGetAuthCode.AutoSize = true;
            this.lnkGetAuthCode.Location = new System.Drawing.Point(129, 82);
            this.lnkGetAuthCode.Name = "lnkGetAuthCode";
            this.lnkGetAuthCode.Size = new System.Drawing.Size(91, 14);
            this.lnkGetAuthCode.TabIndex = 20;
            this.lnkGetAuthCode.TabStop = true;
            this.lnkGetAuthCode.Text = "获取拍拍授权码";
            this.lnkGetAuthCode.Visible = false;
            this.lnkGetAuthCode.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkGetAuthCode_LinkClicked);
            // 
            // txtAuthCode
            // 
            this.txtAuthCode.EditValue = "";
            this.txtAuthCode.Location = new System.Drawing.Point(121, 102);
            this.txtAuthCode.Name = "txtAuthCode";
            this.txtAuthCode.Size = new System.Drawing.Size(272, 21);
            this.txtAuthCode.TabIndex = 18;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl1.Location = new System.Drawing.Point(47, 105);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(68, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "SecretKey：";
            // 
            // FrmLoginQQBuy
            // 
            this.AcceptButton = this.btnLogin;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(419, 209);
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(298, 198);
            this.Name = "FrmLoginQQBuy";
            this.Text = "QQ网购登录";
            this.Load += new System.EventHandler(this.FrmLoginPPApiX_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pnlTop)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAccount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAuthCode.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
