/*
 * Prompts for an update and shows the server version. Update closes the prompt with OK. Later
 * stores now plus one day as the next reminder time in the FX config INI and closes with Cancel.
 * FrmUpdateRemindForce reuses the same controls but leaves OK as the only way out.
 */
using System;
using System.Windows.Forms;
using Garroren.Utility;

namespace LorbeTix
{
    /// <summary>
    /// 发现新版本时的升级提醒：立即升级返回 OK；稍后提醒则一天内不再提醒
    /// </summary>
    public class FrmUpdateRemind : BaseForm
    {
        /// <summary>
        /// 服务器上的版本号
        /// </summary>
        public string ServerVersion { get; set; }

        public FrmUpdateRemind()
        {
            InitializeComponent();
        }

        private void FrmUpdateRemind_Load(object sender, EventArgs e)
        {
            // The text is built on Load, so ServerVersion must be set before the form is shown.
            lblInfo.Text = string.Format("淘打已发布新版本 {0}，是否立即升级？", ServerVersion);
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void btnLater_Click(object sender, EventArgs e)
        {
            // Written as "yyyy-MM-dd HH:mm:ss" text, so whatever reads NextUpdateTime has to parse
            // that format.
            IniAccess.WriteString(Garroren.Utility.SysConfig.FXConfigFile, "setting", "NextUpdateTime", DateTime.Now.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss"));
            this.DialogResult = DialogResult.Cancel;
        }

        #region 设计器代码

        protected DevExpress.XtraEditors.LabelControl lblInfo;
        protected DevExpress.XtraEditors.SimpleButton btnUpdate;
        protected DevExpress.XtraEditors.SimpleButton btnLater;

        private void InitializeComponent()
        {
            this.lblInfo = new DevExpress.XtraEditors.LabelControl();
            this.btnUpdate = new DevExpress.XtraEditors.SimpleButton();
            this.btnLater = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            this.lblInfo.Location = new System.Drawing.Point(24, 30);
            this.lblInfo.Name = "lblInfo";
            this.btnUpdate.Location = new System.Drawing.Point(120, 84);
            this.btnUpdate.Size = new System.Drawing.Size(90, 26);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Text = "立即升级";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            this.btnLater.Location = new System.Drawing.Point(224, 84);
            this.btnLater.Size = new System.Drawing.Size(90, 26);
            this.btnLater.Name = "btnLater";
            this.btnLater.Text = "稍后提醒";
            this.btnLater.Click += new System.EventHandler(this.btnLater_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(340, 126);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.btnLater);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmUpdateRemind";
            this.Text = "淘打升级提示";
            this.Load += new System.EventHandler(this.FrmUpdateRemind_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }

    /// <summary>
    /// 必须升级时的提醒：只能确认升级
    /// </summary>
    public class FrmUpdateRemindForce : FrmUpdateRemind
    {
        public FrmUpdateRemindForce()
        {
            EscExit = false;
            this.ControlBox = false;
            this.btnLater.Visible = false;
            // Centers the Update button in the client width: (340 - 90) / 2 = 125.
            this.btnUpdate.Left = (this.ClientSize.Width - this.btnUpdate.Width) / 2;
            // This handler is added after the one hooked in InitializeComponent, so it runs second
            // and replaces the base text.
            this.Load += delegate { lblInfo.Text = string.Format("淘打已发布新版本 {0}，需要升级后才能继续使用。", ServerVersion); };
        }
    }
}
