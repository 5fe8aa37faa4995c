/*
 * Lists the templates fetched by CloudTemplate when the form loads, and downloads the selected one
 * through FrmBackupTemplate.RestoreTemplate. When the server reports a template as unpaid, it
 * first offers payment. List positions map directly to _templates, which Load fills and the
 * download handler reads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LorbeTix.Biz;
using LorbeTix.Data;
using LorbeTix.Helper;

namespace LorbeTix.Designer
{
    /// <summary>
    /// 最新模板下载：列出云端的公共快递单模板，付费模板须付费后才能下载
    /// </summary>
    public class FrmSysTemplate : BaseForm
    {
        private List<TemplateInfo> _templates = new List<TemplateInfo>();

        private System.ComponentModel.IContainer components = null;
        private ListBox lstTemplates;
        private DevExpress.XtraEditors.SimpleButton btnDownload;
        private DevExpress.XtraEditors.SimpleButton btnClose;

        public FrmSysTemplate()
        {
            InitializeComponent();
        }

        private void FrmSysTemplate_Load(object sender, EventArgs e)
        {
            _templates = CloudTemplate.GetTemplates("");
            foreach (TemplateInfo info in _templates)
            {
                // Only names go into the list, so a list index is also the index into _templates;
                // sorting the list box would break that mapping.
                lstTemplates.Items.Add(info.TemplateName);
            }
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            if (lstTemplates.SelectedIndex < 0) return;
            TemplateInfo info = _templates[lstTemplates.SelectedIndex];
            // Payment status is checked on each download, and a template already paid for goes
            // straight to RestoreTemplate.
            if (!CloudTemplate.GetIsPaid(info.TemplateId))
            {
                if (UIHelper.ShowMessage("模板“" + info.TemplateName + "”需付费后下载，是否现在付费？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
                ApiResult res = CloudTemplate.PayTemplate(info.TemplateId);
                // Payment counts only when the call returned, reported no error, and a fresh paid
                // check passes. Otherwise the message shows ErrMsg, or nothing after the colon
                // when res is null.
                if (res == null || res.IsError || !CloudTemplate.GetIsPaid(info.TemplateId))
                {
                    UIHelper.ShowMessage("付费未完成：" + (res == null ? "" : res.ErrMsg), "提示");
                    return;
                }
            }
            // When RestoreTemplate returns false, nothing further is shown here.
            if (FrmBackupTemplate.RestoreTemplate(info))
            {
                UIHelper.ShowMessage("模板“" + info.TemplateName + "”已下载到本地。", "提示");
            }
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

        private void InitializeComponent()
        {
            this.lstTemplates = new System.Windows.Forms.ListBox();
            this.btnDownload = new DevExpress.XtraEditors.SimpleButton();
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
            // btnDownload
            // 
            this.btnDownload.Location = new System.Drawing.Point(324, 12);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(90, 23);
            this.btnDownload.TabIndex = 1;
            this.btnDownload.Text = "下载";
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(324, 229);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmSysTemplate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(426, 266);
            this.Controls.Add(this.lstTemplates);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSysTemplate";
            this.Text = "最新模板下载";
            this.Load += new System.EventHandler(this.FrmSysTemplate_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
