/*
 * Loads the captcha image from ImageLocation when the form loads, lets the user fetch a new one,
 * and exposes the typed text through CheckCode. ImageLocation must be set before the form loads.
 */
using System;
using System.Windows.Forms;
using LorbeTix.Helper;

namespace LorbeTix
{
    public partial class FrmTBCheckCode : BaseForm
    {
        public FrmTBCheckCode()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 验证码图片地址
        /// </summary>
        public string ImageLocation { get; set; }
        /// <summary>
        /// 验证码（返回结果）
        /// </summary>
        public string CheckCode
        {
            get { return txtCheckCode.Text.Trim(); }
        }

        private void FrmTBCheckCode_Load(object sender, EventArgs e)
        {
            picCheckCode.ImageLocation = ImageLocation;
        }

        private void lnkRefreshPic_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Adds "&r=" and the milliseconds since 1970 so each refresh requests a distinct URL.
            picCheckCode.ImageLocation = string.Format("{0}&r={1}", ImageLocation, (DateTime.Now.Subtract(new DateTime(1970, 1, 1))).TotalMilliseconds);
        }

        private void btnCancelSendKD_Click(object sender, EventArgs e)
        {
            if (txtCheckCode.Text.Trim().Length == 0)
            {
                UIHelper.ShowMessage("请输入验证码！", "提示");
                return;
            }
            // Setting DialogResult closes a modal dialog, and ShowDialog then returns OK.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;

        }
    }
}
