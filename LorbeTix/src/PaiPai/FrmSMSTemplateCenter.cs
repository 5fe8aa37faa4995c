/*
 * Edits short-message templates through the SMSTemplate BLL, keeping the list box rows and
 * _templates in the same order so a row index picks the matching template. Selecting a row fills
 * the editor. Save adds a template when no row is selected and otherwise updates the selected one,
 * and Delete removes the selected one after the user confirms. Each change reloads the whole list
 * from the BLL and then raises addhandle, modifyhandle or deletehandle with the affected template.
 * Close sets DialogResult to OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garroren.BLL;
using Garroren.Model;
using LorbeTix.Helper;

namespace LorbeTix.PaiPai
{
    /// <summary>
    /// 短信模板中心：新增、修改、删除短信模板，每次改动后通知打开它的窗口
    /// </summary>
    public class FrmSMSTemplateCenter : BaseForm
    {
        /// <summary>
        /// Each event is raised after the BLL call and the reload, with the affected
        /// SMSTemplateInfo. They are null when nobody has subscribed, which is why every raise is
        /// guarded.
        /// </summary>
        public event AddSMSTemplateNoticeEvent addhandle;
        public event ModifySMSTemplateNoticeEvent modifyhandle;
        public event DeleteSMSTemplateNoticeEvent deletehandle;

        private SMSTemplate _templateBll = new SMSTemplate();
        /// <summary>
        /// Matches lstTemplate.Items index for index and is replaced as a whole by every
        /// LoadTemplates call.
        /// </summary>
        private List<SMSTemplateInfo> _templates = new List<SMSTemplateInfo>();

        private System.ComponentModel.IContainer components = null;
        private ListBox lstTemplate;
        private TextBox txtCaption;
        private ComboBox cmbType;
        private TextBox txtContent;
        private CheckBox chkDefault;
        private DevExpress.XtraEditors.LabelControl lblCaption;
        private DevExpress.XtraEditors.LabelControl lblType;
        private DevExpress.XtraEditors.LabelControl lblContent;
        private DevExpress.XtraEditors.SimpleButton btnNew;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnClose;

        public FrmSMSTemplateCenter()
        {
            InitializeComponent();
            // Distinct drops enum members that share a value, so each type appears only once in
            // the combo box.
            foreach (SMSType type in Enum.GetValues(typeof(SMSType)).Cast<SMSType>().Distinct())
            {
                cmbType.Items.Add(new IdNameListItem((int)type, EnumsHelper.GetSMSTypeName(type)));
            }
            // Preselects the first type so a new template already has a type.
            if (cmbType.Items.Count > 0) cmbType.SelectedIndex = 0;
            LoadTemplates(0);
        }

        private void LoadTemplates(int index)
        {
            // The list and all its rows are rebuilt from whatever GetModelList returns for an
            // empty filter string.
            _templates = _templateBll.GetModelList("");
            lstTemplate.Items.Clear();
            foreach (SMSTemplateInfo info in _templates)
            {
                lstTemplate.Items.Add(string.Format("[{0}] {1}{2}", EnumsHelper.GetSMSTypeName(info.Type), info.Caption, info.IsDefault ? "（默认）" : ""));
            }
            // An index outside the rows clears the editor instead of selecting. After adding to 4
            // templates, LoadTemplates(4) selects the fifth row, which is the new template only if
            // the BLL returns it last.
            if (index >= 0 && index < lstTemplate.Items.Count) lstTemplate.SelectedIndex = index;
            else ClearEditor();
        }

        private SMSTemplateInfo SelectedTemplate
        {
            // Returns null when no row is selected, and btnSave_Click treats that as adding a new
            // template.
            get { return lstTemplate.SelectedIndex < 0 ? null : _templates[lstTemplate.SelectedIndex]; }
        }

        private void ClearEditor()
        {
            // Clearing the selection is what turns the next Save into an add. The
            // SelectedIndexChanged it raises stops at the null check, and the type combo keeps its
            // current choice.
            lstTemplate.SelectedIndex = -1;
            txtCaption.Text = "";
            txtContent.Text = "";
            chkDefault.Checked = false;
        }

        private void lstTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
            SMSTemplateInfo info = SelectedTemplate;
            if (info == null) return;
            txtCaption.Text = info.Caption;
            txtContent.Text = info.Content;
            chkDefault.Checked = info.IsDefault;
            // Every item is checked with no break, so the last matching ID wins. If nothing
            // matches, the combo keeps its previous choice.
            foreach (IdNameListItem item in cmbType.Items)
            {
                if (item.ID == info.Type) cmbType.SelectedItem = item;
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            ClearEditor();
            txtCaption.Focus();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            IdNameListItem type = cmbType.SelectedItem as IdNameListItem;
            // The caption and content must be non-empty after trimming, and a type must be
            // selected.
            if (txtCaption.Text.Trim().Length == 0 || txtContent.Text.Trim().Length == 0 || type == null)
            {
                UIHelper.ShowMessage("请填写模板名称、类型和内容！", "提示");
                return;
            }
            SMSTemplateInfo info = SelectedTemplate;
            bool isNew = info == null;
            if (isNew)
            {
                // The duplicate check on caption plus type runs only for new templates; updates
                // skip it.
                if (_templateBll.Exists(txtCaption.Text.Trim(), type.ID))
                {
                    UIHelper.ShowMessage("同类型的模板名称已存在！", "提示");
                    return;
                }
                info = new SMSTemplateInfo();
            }
            // For an update, info is the object held in _templates, so these assignments change it
            // before Update is called.
            info.Caption = txtCaption.Text.Trim();
            info.Type = type.ID;
            info.Content = txtContent.Text.Trim();
            info.IsDefault = chkDefault.Checked;

            // The index is captured before the reload so that the same row can be selected again
            // after Update.
            int index = lstTemplate.SelectedIndex;
            if (isNew)
            {
                // The ID returned by Add is stored on info before addhandle receives it.
                info.SMSTemplateId = _templateBll.Add(info);
                LoadTemplates(_templates.Count);
                if (addhandle != null) addhandle(info);
            }
            else
            {
                _templateBll.Update(info);
                LoadTemplates(index);
                if (modifyhandle != null) modifyhandle(info);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            SMSTemplateInfo info = SelectedTemplate;
            if (info == null) return;
            // Nothing is deleted unless the user answers Yes.
            if (UIHelper.ShowMessage("确定删除模板“" + info.Caption + "”吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            _templateBll.Delete(info.SMSTemplateId);
            // After a delete the first row is selected, or the editor is cleared if no templates
            // are left.
            LoadTemplates(0);
            if (deletehandle != null) deletehandle(info);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it was opened with ShowDialog.
            this.DialogResult = DialogResult.OK;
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
            this.lstTemplate = new System.Windows.Forms.ListBox();
            this.txtCaption = new System.Windows.Forms.TextBox();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.txtContent = new System.Windows.Forms.TextBox();
            this.chkDefault = new System.Windows.Forms.CheckBox();
            this.lblCaption = new DevExpress.XtraEditors.LabelControl();
            this.lblType = new DevExpress.XtraEditors.LabelControl();
            this.lblContent = new DevExpress.XtraEditors.LabelControl();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lstTemplate
            // 
            this.lstTemplate.Location = new System.Drawing.Point(12, 12);
            this.lstTemplate.Name = "lstTemplate";
            this.lstTemplate.Size = new System.Drawing.Size(220, 300);
            this.lstTemplate.TabIndex = 0;
            this.lstTemplate.SelectedIndexChanged += new System.EventHandler(this.lstTemplate_SelectedIndexChanged);
            // 
            // lblCaption / txtCaption
            // 
            this.lblCaption.Location = new System.Drawing.Point(248, 15);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Text = "模板名称：";
            this.txtCaption.Location = new System.Drawing.Point(320, 12);
            this.txtCaption.Name = "txtCaption";
            this.txtCaption.Size = new System.Drawing.Size(250, 21);
            this.txtCaption.TabIndex = 1;
            // 
            // lblType / cmbType
            // 
            this.lblType.Location = new System.Drawing.Point(248, 45);
            this.lblType.Name = "lblType";
            this.lblType.Text = "短信类型：";
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.Location = new System.Drawing.Point(320, 42);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(150, 22);
            this.cmbType.TabIndex = 2;
            // 
            // chkDefault
            // 
            this.chkDefault.Location = new System.Drawing.Point(480, 42);
            this.chkDefault.Name = "chkDefault";
            this.chkDefault.Size = new System.Drawing.Size(90, 22);
            this.chkDefault.TabIndex = 3;
            this.chkDefault.Text = "默认模板";
            // 
            // lblContent / txtContent
            // 
            this.lblContent.Location = new System.Drawing.Point(248, 75);
            this.lblContent.Name = "lblContent";
            this.lblContent.Text = "模板内容：";
            this.txtContent.Location = new System.Drawing.Point(320, 72);
            this.txtContent.Multiline = true;
            this.txtContent.Name = "txtContent";
            this.txtContent.Size = new System.Drawing.Size(250, 200);
            this.txtContent.TabIndex = 4;
            // 
            // buttons
            // 
            this.btnNew.Location = new System.Drawing.Point(248, 289);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 5;
            this.btnNew.Text = "新增";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            this.btnSave.Location = new System.Drawing.Point(330, 289);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnDelete.Location = new System.Drawing.Point(412, 289);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 7;
            this.btnDelete.Text = "删除";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.btnClose.Location = new System.Drawing.Point(495, 289);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmSMSTemplateCenter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 326);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lstTemplate, this.lblCaption, this.txtCaption, this.lblType, this.cmbType, this.chkDefault,
            this.lblContent, this.txtContent, this.btnNew, this.btnSave, this.btnDelete, this.btnClose});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSMSTemplateCenter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "短信模板中心";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
