/*
 * Feedback dialog that posts the trimmed suggestion, the contact text and the application version
 * as a UTF-8 form. The target URL is read from the SUGGEST section of the updater settings file.
 * Success closes with OK; a failure shows the error and keeps the dialog open so the user can
 * retry.
 */
using System;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Garroren.Utility;
using LorbeTix.Helper;

namespace LorbeTix
{
    /// <summary>
    /// 意见反馈：把用户的建议和联系方式提交到反馈服务器
    /// </summary>
    public partial class SuggestForm : BaseForm
    {
        public SuggestForm()
        {
            InitializeComponent();
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            string content = txtContent.Text.Trim();
            // Trim makes whitespace-only input count as empty.
            if (content.Length == 0)
            {
                UIHelper.ShowMessage("请填写您的意见或建议！", "提示");
                return;
            }
            string url = IniAccess.GetString(SysConfig.UpdaterSettingFile, "SUGGEST", "url", "http://127.0.0.1:8090/suggest");
            try
            {
                using (WebClient client = new WebClient())
                {
                    NameValueCollection values = new NameValueCollection();
                    values.Add("content", content);
                    values.Add("contact", txtContact.Text.Trim());
                    values.Add("version", Application.ProductVersion);
                    client.Encoding = Encoding.UTF8;
                    // The response body is ignored; a network error or an error status throws and
                    // lands in the catch below.
                    client.UploadValues(url, "POST", values);
                }
                UIHelper.ShowMessage("提交成功，感谢您的反馈！", "提示");
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                UIHelper.ShowMessage("提交失败：" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
