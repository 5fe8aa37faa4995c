/*
 * Lists the template files found directly in SysConfig.TemplateFilePath, leaving out those whose
 * names start with Sys_. The chosen entry is exposed through SelectedTemplate once the user
 * confirms.
 */
using System;
using System.IO;
using System.Windows.Forms;
using LorbeTix.Data;
using Garroren.Utility;

namespace LorbeTix.Designer
{
    /// <summary>
    /// 打开快递单模板：列出模板目录中的自定义模板（文件名不以 Sys_ 开头的 .ptf）
    /// </summary>
    public class FrmOpenDlyTemplate : BaseForm
    {
        private System.ComponentModel.IContainer components = null;
        private ListBox lstTemplates;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;

        public FrmOpenDlyTemplate()
        {
            InitializeComponent();
            DirectoryInfo di = new DirectoryInfo(SysConfig.TemplateFilePath);
            // A missing folder leaves the list empty rather than throwing, and the dialog still
            // opens.
            if (!di.Exists) return;
            foreach (FileInfo fi in di.GetFiles("*.ptf", SearchOption.TopDirectoryOnly))
            {
                // The check ignores case, so sys_A.ptf is excluded too.
                if (!fi.Name.StartsWith("Sys_", StringComparison.OrdinalIgnoreCase))
                {
                    // Keeps the full path for opening and shows the name without its extension;
                    // for example, A.ptf appears as A.
                    lstTemplates.Items.Add(new TemplateListItem() { TemplateFile = fi.FullName, TemplateName = Path.GetFileNameWithoutExtension(fi.Name) });
                }
            }
            lstTemplates.DisplayMember = "TemplateName";
        }

        /// <summary>
        /// 选中的模板
        /// </summary>
        public TemplateListItem SelectedTemplate { get; private set; }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Both the OK button and a double-click on the list run this handler. With nothing
            // selected, SelectedTemplate becomes null and the dialog stays open.
            SelectedTemplate = lstTemplates.SelectedItem as TemplateListItem;
            if (SelectedTemplate == null) return;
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
            this.lstTemplates = new System.Windows.Forms.ListBox();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lstTemplates
            // 
            this.lstTemplates.Location = new System.Drawing.Point(12, 12);
            this.lstTemplates.Name = "lstTemplates";
            this.lstTemplates.Size = new System.Drawing.Size(300, 240);
            this.lstTemplates.TabIndex = 0;
            this.lstTemplates.DoubleClick += new System.EventHandler(this.btnOK_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(156, 262);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "打开";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(237, 262);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmOpenDlyTemplate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 296);
            this.Controls.Add(this.lstTemplates);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmOpenDlyTemplate";
            this.Text = "打开快递单模板";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
