/*
 * Dialog that collects a delivery-template name, a courier company and a match keyword. The caller
 * fills the Input properties and shows the form. Load builds the courier list, preselects the
 * given company and shows the name without any Sys_ prefix. On OK the name is checked, a
 * same-named .ptf file must be confirmed and a company must be selected. Only then are the trimmed
 * values written back to the Input properties and DialogResult set to OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using LorbeTix.Helper;
using LorbeTix.Data;
using Garroren.Model;
using Garroren.BLL;
using Garroren.Utility;

namespace LorbeTix.Designer
{
    public partial class FrmSaveDlyTemplate : BaseForm
    {
        private ActionType _actionType;

        public FrmSaveDlyTemplate(ActionType actionType)
        {
            InitializeComponent();

            _actionType = actionType;
        }

        /// <summary>
        /// 输入物流公司Id
        /// </summary>
        public int InputDlyCorpId { get; set; }

        /// <summary>
        /// 输入模板名称
        /// </summary>
        public string InputTemplateName { get; set; }
        /// <summary>
        /// 输入关键词
        /// </summary>
        public string InputMatchKeyword { get; set; }

        /// <summary>
        /// 绑定物流公司下拉框
        /// </summary>
        private void BindDlyCorp()
        {
            cmbDlyCorp.Properties.Items.Clear();

            DlyCorp dlyCorpBLL = new DlyCorp();
            List<DlyCorpInfo> dlyCorps = dlyCorpBLL.GetAll();

            if (dlyCorps.Count > 0)
            {
                DlyCorpInfo defaultSelDlyCorp = null;

                foreach (DlyCorpInfo dlyCorp in dlyCorps)
                {
                    cmbDlyCorp.Properties.Items.Add(dlyCorp);
                    // Only the first courier whose CorpId equals InputDlyCorpId is kept; an id of
                    // 0 or less is never matched.
                    if (InputDlyCorpId > 0) { if (defaultSelDlyCorp == null) { if (InputDlyCorpId == dlyCorp.CorpId) { defaultSelDlyCorp = dlyCorp; } } }
                }

                // With no match the first courier is selected. An empty list leaves nothing
                // selected, which OK later rejects.
                if (defaultSelDlyCorp == null) { cmbDlyCorp.SelectedIndex = 0; }
                else { cmbDlyCorp.SelectedItem = defaultSelDlyCorp; }
            }
        }

        /// <summary>
        /// 加载表单数据
        /// </summary>
        private void FrmSaveDlyTemplate_Load(object sender, EventArgs e)
        {
            BindDlyCorp();

            txtMatchKeyword.Text = InputMatchKeyword;

            if (!string.IsNullOrEmpty(InputTemplateName))
            {
                string shownName = InputTemplateName;
                // A name such as "Sys_Default" is shown as "Default": the prefix match ignores
                // case and Substring(4) drops the four-character prefix.
                if (shownName.StartsWith("Sys_", StringComparison.OrdinalIgnoreCase)) { shownName = shownName.Substring(4); }

                txtName.Text = shownName;

                //查看模式时，文本框不能修改
                if (_actionType == ActionType.View)
                {
                    txtName.Properties.ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// 点击取消按钮
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing without setting DialogResult leaves a modal caller with Cancel, and the
            // Input properties keep their original values.
            this.Close();
        }

        /// <summary>
        /// 点击确定
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The text is trimmed first, so a name of only spaces counts as empty.
            if (txtName.Text.Trim().Length == 0)
            {
                UIHelper.ShowMessage("请输入模板名称！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (txtName.Text.Trim().StartsWith("Sys_", StringComparison.OrdinalIgnoreCase))
            {
                UIHelper.ShowMessage("以【Sys_】开头的名称为系统预设名称，请改成其他名称再保存。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                // The scan runs for a new template or a renamed one, so saving an unchanged name
                // over its own file asks nothing. View saves no file, so it never scans.
                if (_actionType == ActionType.Add || (_actionType != ActionType.View && InputTemplateName != txtName.Text))
                {
                    string templateFilePhysicalDir = SysConfig.TemplateFilePath;
                    DirectoryInfo templateFileDirInfo = new DirectoryInfo(templateFilePhysicalDir);
                    // Only .ptf files at the top of the template folder are compared, by name
                    // without extension and ignoring case, so "SF.ptf" matches a name of "sf".
                    FileInfo[] templateFiles = templateFileDirInfo.GetFiles("*.ptf", SearchOption.TopDirectoryOnly);
                    foreach (FileInfo templateFile in templateFiles)
                    {
                        if (txtName.Text.Trim().Equals(Path.GetFileNameWithoutExtension(templateFile.Name), StringComparison.OrdinalIgnoreCase))
                        {
                            // Cancel returns with the dialog still open and the Input properties
                            // unchanged; OK stops the scan and continues. No file is written here.
                            if (UIHelper.ShowMessage("已经存在此名称的快递单模板，您要替换掉原有的同名模板吗？\r\n点击“确定”替换保存，点击“取消”修改名称再保存。", "确定", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK) { return; }
                            break;
                        }
                    }
                }

                // This check comes after the overwrite prompt, so a user can confirm a replacement
                // and still be stopped here.
                if (cmbDlyCorp.SelectedItem == null || !(cmbDlyCorp.SelectedItem is DlyCorpInfo))
                {
                    UIHelper.ShowMessage("请选择物流公司！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                InputDlyCorpId = (cmbDlyCorp.SelectedItem as DlyCorpInfo).CorpId;
                InputTemplateName = txtName.Text.Trim();
                InputMatchKeyword = txtMatchKeyword.Text.Trim();

                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
