/*
 * Maintains the delivery company list through the DlyCorp business object. The list box and _corps
 * are rebuilt together and matched by index, and selecting a row copies that company into the text
 * boxes. Save adds a company when nothing is selected and updates the selected one otherwise.
 * Delete removes a custom entry. After every change the list is reloaded from the store and a row
 * is reselected. Save and Delete are disabled for read-only companies.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garroren.BLL;
using Garroren.Model;
using LorbeTix.Helper;

namespace LorbeTix
{
    /// <summary>
    /// 物流公司设置：系统自带（只读）的物流公司只能查看，自定义的可新增、修改、删除
    /// </summary>
    public class FrmDlyCorp : BaseForm
    {
        private DlyCorp _dlyCorpBll = new DlyCorp();
        /// <summary>
        /// Matched by position to lstCorps.Items, which SelectedCorp relies on, so it must only
        /// change inside LoadCorps together with the list box.
        /// </summary>
        private List<DlyCorpInfo> _corps = new List<DlyCorpInfo>();

        private System.ComponentModel.IContainer components = null;
        private ListBox lstCorps;
        private TextBox txtName;
        private TextBox txtWebsite;
        private TextBox txtTBCode;
        private TextBox txtRegDlyNo;
        private DevExpress.XtraEditors.LabelControl lblName;
        private DevExpress.XtraEditors.LabelControl lblWebsite;
        private DevExpress.XtraEditors.LabelControl lblTBCode;
        private DevExpress.XtraEditors.LabelControl lblRegDlyNo;
        private DevExpress.XtraEditors.SimpleButton btnNew;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnClose;

        public FrmDlyCorp()
        {
            InitializeComponent();
            LoadCorps(0);
        }

        /// <summary>
        /// An index outside the reloaded list, such as -1 or a value past the end, leaves nothing
        /// selected. The text boxes then keep whatever they showed before, because the selection
        /// handler returns on null.
        /// </summary>
        private void LoadCorps(int index)
        {
            _corps = _dlyCorpBll.GetAll();
            lstCorps.Items.Clear();
            foreach (DlyCorpInfo info in _corps)
            {
                // Custom entries get a suffix so the user can tell them apart from built-in,
                // read-only ones.
                lstCorps.Items.Add(info.IsReadOnly ? info.Name : info.Name + "（自定义）");
            }
            if (index >= 0 && index < lstCorps.Items.Count) lstCorps.SelectedIndex = index;
        }

        private DlyCorpInfo SelectedCorp
        {
            // No selection yields null, which btnSave_Click treats as add mode.
            get { return lstCorps.SelectedIndex < 0 ? null : _corps[lstCorps.SelectedIndex]; }
        }

        private void lstCorps_SelectedIndexChanged(object sender, EventArgs e)
        {
            DlyCorpInfo info = SelectedCorp;
            if (info == null) return;
            txtName.Text = info.Name;
            txtWebsite.Text = info.Website;
            txtTBCode.Text = info.TBCode;
            txtRegDlyNo.Text = info.RegDlyNo;
            btnSave.Enabled = btnDelete.Enabled = !info.IsReadOnly;
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // Clearing the selection makes SelectedCorp null, which switches Save into add mode.
            lstCorps.SelectedIndex = -1;
            txtName.Text = txtWebsite.Text = txtTBCode.Text = txtRegDlyNo.Text = "";
            btnSave.Enabled = true;
            btnDelete.Enabled = false;
            txtName.Focus();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (txtName.Text.Trim().Length == 0)
            {
                UIHelper.ShowMessage("请输入物流公司名称！", "提示");
                return;
            }
            DlyCorpInfo info = SelectedCorp;
            bool isNew = info == null;
            if (isNew)
            {
                // Only new entries are checked for duplicates, using an exact, case-sensitive
                // comparison of the trimmed name against the loaded list.
                if (_corps.Exists(o => o.Name == txtName.Text.Trim()))
                {
                    UIHelper.ShowMessage("该物流公司已存在！", "提示");
                    return;
                }
                info = new DlyCorpInfo();
            }
            info.Name = txtName.Text.Trim();
            info.Website = txtWebsite.Text.Trim();
            info.TBCode = txtTBCode.Text.Trim();
            info.RegDlyNo = txtRegDlyNo.Text.Trim();
            if (isNew)
            {
                info.CorpId = _dlyCorpBll.Add(info);
                // Reloads the list with the old count as the index to select. For example, with 5
                // entries before the add, index 5 is selected, which is the new entry when the
                // store returns it last.
                LoadCorps(_corps.Count);
            }
            else
            {
                _dlyCorpBll.Update(info);
                // Keeps the same row position selected after the refresh.
                LoadCorps(lstCorps.SelectedIndex);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            DlyCorpInfo info = SelectedCorp;
            // Repeats the button's enabled state, so a read-only entry is never deleted even if
            // the handler is reached another way.
            if (info == null || info.IsReadOnly) return;
            if (UIHelper.ShowMessage("确定删除物流公司“" + info.Name + "”吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            _dlyCorpBll.Delete(info.CorpId);
            // After a delete, selection returns to the first row.
            LoadCorps(0);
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
            this.lstCorps = new System.Windows.Forms.ListBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtWebsite = new System.Windows.Forms.TextBox();
            this.txtTBCode = new System.Windows.Forms.TextBox();
            this.txtRegDlyNo = new System.Windows.Forms.TextBox();
            this.lblName = new DevExpress.XtraEditors.LabelControl();
            this.lblWebsite = new DevExpress.XtraEditors.LabelControl();
            this.lblTBCode = new DevExpress.XtraEditors.LabelControl();
            this.lblRegDlyNo = new DevExpress.XtraEditors.LabelControl();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lstCorps
            // 
            this.lstCorps.Location = new System.Drawing.Point(12, 12);
            this.lstCorps.Name = "lstCorps";
            this.lstCorps.Size = new System.Drawing.Size(200, 230);
            this.lstCorps.TabIndex = 0;
            this.lstCorps.SelectedIndexChanged += new System.EventHandler(this.lstCorps_SelectedIndexChanged);
            // 
            // labels and text boxes
            // 
            this.lblName.Location = new System.Drawing.Point(228, 15);
            this.lblName.Name = "lblName";
            this.lblName.Text = "公司名称：";
            this.txtName.Location = new System.Drawing.Point(310, 12);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(200, 21);
            this.txtName.TabIndex = 1;
            this.lblWebsite.Location = new System.Drawing.Point(228, 45);
            this.lblWebsite.Name = "lblWebsite";
            this.lblWebsite.Text = "公司网址：";
            this.txtWebsite.Location = new System.Drawing.Point(310, 42);
            this.txtWebsite.Name = "txtWebsite";
            this.txtWebsite.Size = new System.Drawing.Size(200, 21);
            this.txtWebsite.TabIndex = 2;
            this.lblTBCode.Location = new System.Drawing.Point(228, 75);
            this.lblTBCode.Name = "lblTBCode";
            this.lblTBCode.Text = "淘宝代码：";
            this.txtTBCode.Location = new System.Drawing.Point(310, 72);
            this.txtTBCode.Name = "txtTBCode";
            this.txtTBCode.Size = new System.Drawing.Size(200, 21);
            this.txtTBCode.TabIndex = 3;
            this.lblRegDlyNo.Location = new System.Drawing.Point(228, 105);
            this.lblRegDlyNo.Name = "lblRegDlyNo";
            this.lblRegDlyNo.Text = "单号规则：";
            this.txtRegDlyNo.Location = new System.Drawing.Point(310, 102);
            this.txtRegDlyNo.Name = "txtRegDlyNo";
            this.txtRegDlyNo.Size = new System.Drawing.Size(200, 21);
            this.txtRegDlyNo.TabIndex = 4;
            // 
            // buttons
            // 
            this.btnNew.Location = new System.Drawing.Point(228, 219);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(66, 23);
            this.btnNew.TabIndex = 5;
            this.btnNew.Text = "新增";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            this.btnSave.Location = new System.Drawing.Point(300, 219);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(66, 23);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnDelete.Location = new System.Drawing.Point(372, 219);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(66, 23);
            this.btnDelete.TabIndex = 7;
            this.btnDelete.Text = "删除";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.btnClose.Location = new System.Drawing.Point(444, 219);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(66, 23);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmDlyCorp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(524, 256);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lstCorps, this.lblName, this.txtName, this.lblWebsite, this.txtWebsite, this.lblTBCode, this.txtTBCode,
            this.lblRegDlyNo, this.txtRegDlyNo, this.btnNew, this.btnSave, this.btnDelete, this.btnClose});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDlyCorp";
            this.Text = "物流公司设置";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
