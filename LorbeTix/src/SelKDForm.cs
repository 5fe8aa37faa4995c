/*
 * Dialog that lists saved express-slip templates by name and, on OK or a double-click, turns the
 * chosen name into a template file through KDPrintService. Callers set the prompt with
 * SetPrintNumInfo or SetTipInfo, which also relabel the OK button, and then read
 * SelectedTemplateFile once the dialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garroren.BLL;
using Garroren.Model;
using LorbeTix.Biz;
using LorbeTix.Helper;

namespace LorbeTix
{
    /// <summary>
    /// 为未指定模板的订单选择快递单模板
    /// </summary>
    public partial class SelKDForm : BaseForm
    {
        private UserKDForms userKDFormBll = new UserKDForms();

        /// <summary>
        /// 选中的模板文件；模板文件已不存在时为 null
        /// </summary>
        public KDPrintTemplateFile SelectedTemplateFile { get; private set; }

        public SelKDForm()
        {
            InitializeComponent();
            // 已保存（未删除）的快递单模板
            foreach (UserKDFormsInfo info in userKDFormBll.GetList())
            {
                // Only names are listed, and the template is looked up again by this name when OK
                // is pressed.
                lstTemplate.Items.Add(info.FormName);
            }
            if (lstTemplate.Items.Count > 0)
            {
                lstTemplate.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 显示本次打印的订单数和未指定模板的订单数
        /// </summary>
        public void SetPrintNumInfo(int allCount, int noTemplateCount)
        {
            lblTip.Text = string.Format("本次打印 {0} 个订单，其中 {1} 个订单未指定快递单模板，请选择模板：", allCount, noTemplateCount);
            btnOK.Text = "打印";
        }

        public void SetTipInfo(string tip)
        {
            lblTip.Text = tip;
            btnOK.Text = "预览";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lstTemplate.SelectedItem == null)
            {
                UIHelper.ShowMessage("请先选择快递单模板！");
                return;
            }
            // This can be null even though the dialog still returns OK, so callers must check it.
            SelectedTemplateFile = KDPrintService.GetTemplateFileByName(lstTemplate.SelectedItem.ToString());
            this.DialogResult = DialogResult.OK;
        }
    }
}
