/*
 * Lets the user name a list filter and save it. A caller sets FilterInfo before showing the
 * dialog, and the load handler copies its caption and read-only filter string into the text boxes.
 * The save handler trims the name and rejects it if empty or if the ListFilter business object
 * reports it as existing. It then writes both trimmed values into FilterInfo and adds it,
 * reporting the outcome by message and DialogResult.
 */
using System;
using System.Windows.Forms;
using Garroren.BLL;
using Garroren.Model;
using LorbeTix.Helper;
using Garroren.Utility;
namespace LorbeTix
{
    public partial class FrmListFilterAdd : BaseForm
    {
        public FrmListFilterAdd()
        {
            InitializeComponent();
        }

        public ListFilterInfo FilterInfo { get; set; }

        private void FrmListFilterAdd_Load(object sender, EventArgs e)
        {
            if (FilterInfo != null)
            {
                this.txtCaption.Text = FilterInfo.Caption;
                this.txtFilterString.Text = FilterInfo.FilterString;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string fname = this.txtCaption.Text.Trim();
            if (fname.Length == 0)
            {
                UIHelper.ShowMessage("请输入要保存的筛选条件的名称！", "提示");
                return;
            }

            ListFilter bll = new ListFilter();

            // The duplicate check runs before FilterInfo is touched, so a rejected name leaves the
            // caller's object unchanged.
            if (bll.Exists(1, fname))
            {
                UIHelper.ShowMessage("名称重复，请重新输入！", "提示");
                return;
            }

            // With no preset FilterInfo, a new one is created here, and the caller can read it
            // back through the property afterwards.
            if (FilterInfo == null)
            {
                FilterInfo = new ListFilterInfo();
            }

            FilterInfo.Caption = fname;
            FilterInfo.FilterString = this.txtFilterString.Text.Trim();

            if (bll.Add(FilterInfo))
            {
                UIHelper.ShowMessage("保存成功。", "提示");
                // On a modal dialog, setting DialogResult also closes the form, so the failure
                // branch's Cancel closes it too.
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                UIHelper.ShowMessage("保存失败。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.DialogResult = DialogResult.Cancel;
            }
        }
    }
}
