/*
 * Builds the reminder dialog in code with no designer file. The label text depends on whether the
 * SMS account is unregistered or not yet activated. Both buttons carry a DialogResult, so clicking
 * either closes a modal ShowDialog: exit returns OK and back returns Cancel.
 */
using System;
using System.Windows.Forms;

namespace LorbeTix
{
    /// <summary>
    /// 短信服务未开通/未激活的提醒：确定（退出淘打）返回 OK，返回则取消
    /// </summary>
    public class FrmSMSWaiting : BaseForm
    {
        /// <summary>
        /// 提醒类型
        /// </summary>
        public enum RemindType
        {
            /// <summary>
            /// 未注册短信账号
            /// </summary>
            NoRegiste,
            /// <summary>
            /// 短信账号未激活
            /// </summary>
            NoActive
        }

        public FrmSMSWaiting(RemindType type)
        {
            EscExit = false;
            this.Text = "淘打提示";
            this.ClientSize = new System.Drawing.Size(380, 130);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            Label lblInfo = new Label() { Location = new System.Drawing.Point(20, 20), Size = new System.Drawing.Size(340, 50) };
            // Any value other than NoRegiste gets the activation text.
            lblInfo.Text = type == RemindType.NoRegiste
                ? "您还没有开通短信服务，开通后才能使用淘打。\r\n返回继续开通，或退出淘打。"
                : "您的短信账号还没有激活，激活后才能使用淘打。\r\n返回继续激活，或退出淘打。";
            DevExpress.XtraEditors.SimpleButton btnExit = new DevExpress.XtraEditors.SimpleButton() { Text = "退出淘打", DialogResult = DialogResult.OK };
            DevExpress.XtraEditors.SimpleButton btnBack = new DevExpress.XtraEditors.SimpleButton() { Text = "返回", DialogResult = DialogResult.Cancel };
            // Back sits left of exit, both on one row under the label.
            btnBack.SetBounds(180, 86, 86, 26);
            btnExit.SetBounds(276, 86, 86, 26);
            this.Controls.AddRange(new Control[] { lblInfo, btnBack, btnExit });
        }
    }
}
