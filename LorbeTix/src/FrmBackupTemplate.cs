/*
 * Cloud backup of express templates. Load fetches the SMS passport's cloud templates and lists
 * their names, keeping _templates index-aligned with the list box. Restore downloads the selected
 * template's archive and unzips it into a fresh temp folder. It copies .ptf files into the
 * template folder and every other file into the bpic folder under the web root. Delete asks for
 * confirmation, deletes in the cloud, then reloads. RestoreTemplate is static and needs no form
 * instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using LorbeTix.Biz;
using LorbeTix.Data;
using LorbeTix.Helper;
using SysConfig = Garroren.Utility.SysConfig;

namespace LorbeTix
{
    /// <summary>
    /// 云备份快递单模板：列出云端备份的模板，可下载恢复到本地或删除
    /// </summary>
    public class FrmBackupTemplate : BaseForm
    {
        /// <summary>
        /// Parallel to lstTemplates.Items: entry i is the template shown at list index i, which
        /// SelectedTemplate relies on.
        /// </summary>
        private List<TemplateInfo> _templates = new List<TemplateInfo>();

        private System.ComponentModel.IContainer components = null;
        private ListBox lstTemplates;
        private DevExpress.XtraEditors.SimpleButton btnRestore;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnClose;

        public FrmBackupTemplate()
        {
            InitializeComponent();
        }

        private void FrmBackupTemplate_Load(object sender, EventArgs e)
        {
            LoadTemplates();
        }

        private void LoadTemplates()
        {
            lstTemplates.Items.Clear();
            // Without an SMS passport the list stays empty after the message, so restore and
            // delete find no selection.
            if (GeneralHandler.SMSPassportInfo == null)
            {
                UIHelper.ShowMessage("您尚未注册短信账号，不可使用该功能，请开通短信服务后重试！", "提示");
                return;
            }
            _templates = CloudTemplate.GetTemplates(GeneralHandler.SMSPassportInfo.PassportId);
            foreach (TemplateInfo info in _templates)
            {
                lstTemplates.Items.Add(info.TemplateName);
            }
        }

        private TemplateInfo SelectedTemplate
        {
            // Index -1 (no selection) yields null; any other index maps straight into _templates.
            get { return lstTemplates.SelectedIndex < 0 ? null : _templates[lstTemplates.SelectedIndex]; }
        }

        private void btnRestore_Click(object sender, EventArgs e)
        {
            TemplateInfo info = SelectedTemplate;
            if (info == null) return;
            if (RestoreTemplate(info))
            {
                UIHelper.ShowMessage("模板“" + info.TemplateName + "”已恢复到本地。", "提示");
            }
        }

        /// <summary>
        /// 下载模板包并把其中的模板和背景图片复制到本地模板目录，已有的同名文件被覆盖
        /// </summary>
        internal static bool RestoreTemplate(TemplateInfo info)
        {
            // On success the code treats res.ErrMsg as the downloaded archive's path: it is
            // unzipped below and deleted in finally.
            ApiResult res = CloudTemplate.DownloadTemplate(info.UserId, info.TemplateId);
            if (res == null || res.IsError)
            {
                UIHelper.ShowMessage("下载模板出错：" + (res == null ? "" : res.ErrMsg), "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // A new GUID in "N" form (32 hex digits) gives each restore its own temp folder.
            string tmpDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            try
            {
                Directory.CreateDirectory(tmpDir);
                FrmMain.UnZipFile(res.ErrMsg, tmpDir);
                // Searching all subfolders flattens the archive: only file names are kept, so
                // same-named files from different subfolders overwrite each other and the last one
                // copied wins.
                foreach (string file in Directory.GetFiles(tmpDir, "*", SearchOption.AllDirectories))
                {
                    // The extension test ignores case, so ".PTF" also goes to the template folder.
                    string dir = Path.GetExtension(file).Equals(".ptf", StringComparison.OrdinalIgnoreCase)
                        ? SysConfig.TemplateFilePath : Path.Combine(SysConfig.WebRootPath, "bpic");
                    Directory.CreateDirectory(dir);
                    // Existing local files with the same name are overwritten.
                    File.Copy(file, Path.Combine(dir, Path.GetFileName(file)), true);
                }
                return true;
            }
            catch (Exception ex)
            {
                UIHelper.ShowMessage("恢复模板出错：" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                // Cleanup runs after success and failure alike. Its own errors are swallowed so
                // they cannot replace the returned result or the message already shown.
                try
                {
                    File.Delete(res.ErrMsg);
                    Directory.Delete(tmpDir, true);
                }
                catch { }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            TemplateInfo info = SelectedTemplate;
            if (info == null) return;
            // Nothing is sent to the cloud unless the user answers Yes.
            if (UIHelper.ShowMessage("确定删除云端模板“" + info.TemplateName + "”吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            ApiResult res = CloudTemplate.DeleteTemplate(info.UserId, info.TemplateId);
            if (res == null || res.IsError)
            {
                UIHelper.ShowMessage("删除模板出错：" + (res == null ? "" : res.ErrMsg), "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The list is reloaded only after a successful delete; on error it is left unchanged.
            LoadTemplates();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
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
        /// Lays out the fixed-size dialog and wires Load and the three Click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.lstTemplates = new System.Windows.Forms.ListBox();
            this.btnRestore = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lstTemplates
            // 
            this.lstTemplates.Location = new System.Drawing.Point(12, 12);
            this.lstTemplates.Name = "lstTemplates";
            this.lstTemplates.Size = new System.Drawing.Size(300, 240);
            this.lstTemplates.TabIndex = 0;
            // 
            // btnRestore
            // 
            this.btnRestore.Location = new System.Drawing.Point(324, 12);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(90, 23);
            this.btnRestore.TabIndex = 1;
            this.btnRestore.Text = "恢复到本地";
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(324, 44);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(90, 23);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "删除";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(324, 229);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmBackupTemplate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(426, 266);
            this.Controls.Add(this.lstTemplates);
            this.Controls.Add(this.btnRestore);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBackupTemplate";
            this.Text = "云备份快递单模板";
            this.Load += new System.EventHandler(this.FrmBackupTemplate_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
