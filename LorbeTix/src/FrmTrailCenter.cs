/*
 * Builds a small fixed dialog that reads the trial center address from the updater settings INI
 * file and shows it as a link. Clicking the link opens the address through WebHelper.
 */
using System;
using System.Windows.Forms;
using Garroren.Utility;
using LorbeTix.Helper;

namespace LorbeTix
{
    /// <summary>
    /// 试用中心：打开试用中心网页（地址为 settings.ini [TRIAL] url）
    /// </summary>
    public class FrmTrailCenter : BaseForm
    {
        public FrmTrailCenter()
        {
            this.Text = "试用中心";
            this.ClientSize = new System.Drawing.Size(360, 110);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            // The last argument is used when the TRIAL/url key is absent. The address is read once
            // here, so a changed file affects only windows created later.
            string url = IniAccess.GetString(Garroren.Utility.SysConfig.UpdaterSettingFile, "TRIAL", "url", "http://127.0.0.1:8700/trial");
            this.Controls.Add(new Label() { Text = "免费试用淘打的增值服务，请到试用中心申请：", Location = new System.Drawing.Point(20, 20), AutoSize = true });
            LinkLabel lnk = new LinkLabel() { Text = url, Location = new System.Drawing.Point(20, 52), AutoSize = true };
            lnk.LinkClicked += delegate { WebHelper.OpenUrl(url); };
            this.Controls.Add(lnk);
        }
    }
}
