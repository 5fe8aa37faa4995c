/*
 * A dialog that lists a blank template plus the built-in .ptf templates from the template folder
 * as cards. It filters them by the search box and returns the chosen one in SelectedTemplate, with
 * DialogResult OK.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Grid;
using LorbeTix.Data;
using LorbeTix.Designer;
using LorbeTix.Helper;
using Garroren.Model;
using Garroren.Utility;


namespace LorbeTix.Designer
{
    public partial class FrmAddDlyTemplate : BaseForm
    {
        private List<TemplateListItem> _allList = new List<TemplateListItem>();
        /// <summary>
        /// The blank entry stays at the top of the list, whether or not the list is filtered.
        /// </summary>
        private TemplateListItem _blank = TemplateListItem.CreateBlankItem("空白");

        public FrmAddDlyTemplate()
        {
            InitializeComponent();

            DirectoryInfo di = new DirectoryInfo(SysConfig.TemplateFilePath);
            // Only the top folder is scanned, and only files whose names start with Sys_, ignoring
            // case, are listed.
            FileInfo[] allFiles = di.GetFiles("*.ptf", SearchOption.TopDirectoryOnly);

            _allList.Add(_blank);
            foreach (FileInfo fi in allFiles)
            {
                if (fi.Name.StartsWith("Sys_", StringComparison.OrdinalIgnoreCase))
                {
                    TemplateListItem item = new TemplateListItem(fi.FullName);
                    _allList.Add(item);
                    // Replace is case-sensitive and removes every occurrence, so a name starting
                    // with lower-case sys_ keeps that prefix.
                    item.TemplateName = item.TemplateName.Replace("Sys_", "");
                }
            }
            BindList();
        }


        public TemplateListItem SelectedTemplate { get; private set; }


        public void BindList()
        {
            string search = this.cmbSearchWord.Text.Trim();
            // An empty or whitespace-only search shows the full list, which already starts with
            // the blank entry.
            if (search.Length == 0)
            {
                gcTemplate.DataSource = _allList;
                return;
            }
            List<TemplateListItem> tempList = new List<TemplateListItem>();
            tempList.Add(_blank);
            foreach (var item in _allList)
            {
                // Matching is a case-insensitive substring test on the display name.
                if (item.TemplateName.IndexOf(search, StringComparison.OrdinalIgnoreCase) > -1)
                {
                    tempList.Add(item);
                }
            }
            gcTemplate.DataSource = tempList;
        }


        private void cmbSearchWord_EditValueChanged(object sender, EventArgs e)
        {
            BindList();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With nothing selected, a message is shown and the dialog stays open. Otherwise the
            // first selected card is used.
            int[] selRows = this.cardView1.GetSelectedRows();
            if (selRows.Length == 0)
            {
                UIHelper.ShowMessage("请选择快递单模板！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            SelectedTemplate = this.cardView1.GetRow(selRows[0]) as TemplateListItem;
            // Setting DialogResult closes a dialog that was shown with ShowDialog.
            this.DialogResult = DialogResult.OK;
        }

        private void cardView1_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking a card or its picture acts the same as OK.
            btnOK_Click(null, null);
        }

        private void repositoryItemPictureEdit1_DoubleClick(object sender, EventArgs e)
        {
            btnOK_Click(null, null);
        }

        private void cardView1_CustomCardCaptionImage(object sender, DevExpress.XtraGrid.Views.Card.CardCaptionImageEventArgs e)
        {
            // Every card caption shows image 0 of imgType, which is its only image.
            e.ImageIndex = 0;
        }
    }
}
