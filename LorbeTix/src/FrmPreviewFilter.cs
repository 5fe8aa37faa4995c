/*
 * Dialog for trying out title filter words: it shows stored goods titles beside their filtered
 * versions and filters a title the user types as it changes. The words passed in are shown on load
 * and used for filtering until Preview replaces them with the edited text; on closing the user is
 * asked whether to hand the edited words back to an owning FrmShopEdit.
 */
using LorbeTix.Helper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using log4net;
using DevExpress.XtraGrid.Columns;
using Garroren.Model;
using Garroren.Utility;

namespace LorbeTix
{
    public partial class FrmPreviewFilter : BaseForm
    {
        private string _filterWords;
        Garroren.BLL.Order orderBll = new Garroren.BLL.Order();

        public FrmPreviewFilter(string filterWords)
        {
            this.InitializeComponent();
            this._filterWords = filterWords;
        }

        //表示初始的标题
        private string[] _orgTitles;

        private void FrmPreviewFilter_Load(object sender, EventArgs e)
        {
            this.txtFilterWords.Text = this._filterWords;
            // Titles come from the order business layer, called with an argument of 300, before
            // the grid is filled.
            this._orgTitles = this.orderBll.GetGoodsTitles(300);
            this.BindList();
        }

        private void BindList()
        {
            // With no titles the grid's data source is left as it was, so an earlier list stays
            // visible.
            if (this._orgTitles.Length > 0)
            {
                List<FilterInfo> list = new List<FilterInfo>();
                foreach (string title in this._orgTitles)
                {
                    list.Add(new FilterInfo(title, TextHelper.FilterWords(this._filterWords, title)));
                }
                this.gcFilter.DataSource = list;
            }
        }

        private class FilterInfo
        {
            public FilterInfo()
            {
            }

            public FilterInfo(string originalTitle, string filterTitle)
            {
                this.OriginalTitle = originalTitle;
                this.FilterTitle = filterTitle;
            }

            public string OriginalTitle
            {
                get;
                set;
            }

            public string FilterTitle
            {
                get;
                set;
            }
        }

        private void txtSource_TextChanged(object sender, EventArgs e)
        {
            // Uses the last applied words in _filterWords, not the text being edited, until
            // Preview copies the edit box into that field.
            this.txtAfterFilter.Text = TextHelper.FilterWords(this._filterWords, this.txtSource.Text);
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            // The trimmed edit text becomes the active words; then both the single sample and the
            // grid are refiltered with it.
            this._filterWords = this.txtFilterWords.Text.Trim();
            this.txtSource_TextChanged(sender, e);
            this.BindList();
        }

        private void FrmPreviewFilter_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The question is asked on every close and the close is never cancelled; Yes sends the
            // current trimmed edit text even if Preview was never clicked, and nothing is sent
            // when the owner is not a FrmShopEdit.
            DialogResult result = UIHelper.ShowMessage("是否应用新的过滤词？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                FrmShopEdit sEdit = this.Owner as FrmShopEdit;
                if (sEdit != null)
                {
                    sEdit.SetFilterWords(this.txtFilterWords.Text.Trim());
                }
            }
        }
    }
}
