/*
 * Turns a pasted authorization code, or a string carrying top_session parameters, into a
 * TBApiContext and attaches it to a LoginInfo. btnOK_Click picks the shop the session belongs to:
 * the passed-in LoginInfo, a logged-in user entry or a new record. It then saves that shop through
 * Garroren.BLL.Shop, and the caller reads LoginInfo after ShowDialog returns OK.
 */
using System;
using System.Windows.Forms;
using LorbeTix.Biz;
using LorbeTix.Data;
using LorbeTix.Helper;

namespace LorbeTix
{
    /// <summary>
    /// 淘宝店铺授权：输入授权页返回的授权码（或回调地址中的参数串），换取授权会话后填入店铺登录信息
    /// </summary>
    public class FrmLoginTBApiX : BaseForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl lblAuthCode;
        private TextBox txtAuthCode;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;

        public FrmLoginTBApiX()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 授权的店铺；传入时为重新授权的店铺，授权成功后为授权账号对应的店铺
        /// </summary>
        public LoginInfo LoginInfo { get; set; }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string code = txtAuthCode.Text.Trim();
            if (code.Length == 0)
            {
                UIHelper.ShowMessage("请输入授权码！", "提示");
                return;
            }
            // Text containing "top_session" is treated as a parameter string, and everything after
            // the first '?' is kept: "cb?top_session=s" gives "top_session=s". With no '?',
            // IndexOf returns -1 and the whole text is used; other text leaves query null and
            // counts as a plain code.
            string query = code.Contains("top_session") ? code.Substring(code.IndexOf('?') + 1) : null;
            TBApiContext context = query == null ? TBApiUtil.GetTBApiContext(code) : TBApiUtil.GetTBApiContextByQuery(query);
            // A context without a session key or user nick counts as a failure, and the dialog
            // stays open.
            if (context == null || string.IsNullOrEmpty(context.SessionKey) || string.IsNullOrEmpty(context.UserNick))
            {
                UIHelper.ShowMessage("授权失败，请重新获取授权码后再试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The passed-in shop is kept only when its ShopIdent matches the authorized nick;
            // otherwise the logged-in users are searched, so authorizing another account switches
            // to that account's shop.
            if (LoginInfo == null || LoginInfo.ShopIdent != context.UserNick)
            {
                LoginInfo = UserService.LoginUsers.Get("TaoBao", context.UserNick);
            }
            if (LoginInfo == null)
            {
                LoginInfo = new LoginInfo();
                LoginInfo.ShopType = "TaoBao";
                LoginInfo.ShopIdent = context.UserNick;
                LoginInfo.ShopName = context.UserNick;
                // The nick remains the shop name when the lookup returns null.
                Top.Api.Domain.Shop tbShop = TBShopReptile.GetTaoBaoShopInfo(context.UserNick);
                if (tbShop != null)
                {
                    LoginInfo.ShopName = tbShop.Title;
                }
            }
            LoginInfo.TBApiContextInfo = context;
            if (query != null)
            {
                // Only the parameter-string path stores an encrypted copy in ApiLicence; a plain
                // code leaves any earlier value in place.
                LoginInfo.ApiLicence = Garroren.Utility.Security.EncryptDES(query);
            }
            LoginInfo.RefreshTime = DateTime.Now;
            if (LoginInfo.FilterWords == null)
            {
                LoginInfo.FilterWords = "";
            }
            // 保存店铺及授权会话，重启后仍可用
            Garroren.BLL.Shop bllShop = new Garroren.BLL.Shop();
            Garroren.Model.ShopInfo shop = bllShop.GetBy("TaoBao", LoginInfo.ShopIdent);
            if (shop == null)
            {
                // For a new record, Add's return value becomes ShopId; an existing record keeps
                // its id and is updated.
                LoginInfo.ShopId = bllShop.Add(LoginInfo);
            }
            else
            {
                LoginInfo.ShopId = shop.ShopId;
                bllShop.Update(LoginInfo);
            }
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

        private void InitializeComponent()
        {
            this.lblAuthCode = new DevExpress.XtraEditors.LabelControl();
            this.txtAuthCode = new System.Windows.Forms.TextBox();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblAuthCode
            // 
            this.lblAuthCode.Location = new System.Drawing.Point(16, 16);
            this.lblAuthCode.Name = "lblAuthCode";
            this.lblAuthCode.Text = "授权码：";
            // 
            // txtAuthCode
            // 
            this.txtAuthCode.Location = new System.Drawing.Point(16, 38);
            this.txtAuthCode.Multiline = true;
            this.txtAuthCode.Name = "txtAuthCode";
            this.txtAuthCode.Size = new System.Drawing.Size(360, 60);
            this.txtAuthCode.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(220, 108);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "授权";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(301, 108);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmLoginTBApiX
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(392, 144);
            this.Controls.Add(this.lblAuthCode);
            this.Controls.Add(this.txtAuthCode);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLoginTBApiX";
            this.Text = "淘宝店铺授权";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
