/*
 * Lists the saved filter conditions for one list identifier. _filters and the list box items are
 * matched by index. Load, by button or double-click, stores the selected entry in
 * SelectedFilterInfo and closes with OK. Delete confirms with the user, removes the entry by list
 * identifier and caption, and reloads the list.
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
    /// 选择已保存的筛选条件，也可删除不用的条件
    /// </summary>
    public class FrmListFilter : BaseForm
    {
        private ListFilter _bll = new ListFilter();
        private ListIdent _listIdent;
        /// <summary>
        /// Matched by position to lstFilters.Items; LoadFilters rebuilds both together, so a
        /// selected index maps straight to its filter.
        /// </summary>
        private List<ListFilterInfo> _filters = new List<ListFilterInfo>();

        private System.ComponentModel.IContainer components = null;
        private ListBox lstFilters;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnCancel;

        public FrmListFilter(ListIdent listIdent)
        {
            InitializeComponent();
            _listIdent = listIdent;
            LoadFilters();
        }

        /// <summary>
        /// 选中的筛选条件
        /// </summary>
        public ListFilterInfo SelectedFilterInfo { get; private set; }

        private void LoadFilters()
        {
            // The enum is cast to int to serve as the storage key for this list's filters.
            _filters = _bll.GetListBy((int)_listIdent);
            lstFilters.Items.Clear();
            foreach (ListFilterInfo info in _filters)
            {
                lstFilters.Items.Add(info.Caption);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With no selection, for example after a double-click on empty space, nothing happens
            // and the dialog stays open.
            if (lstFilters.SelectedIndex < 0) return;
            SelectedFilterInfo = _filters[lstFilters.SelectedIndex];
            this.DialogResult = DialogResult.OK;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lstFilters.SelectedIndex < 0) return;
            ListFilterInfo info = _filters[lstFilters.SelectedIndex];
            if (UIHelper.ShowMessage("确定删除筛选条件“" + info.Caption + "”吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            // The entry is identified by list identifier and caption rather than by a separate id.
            _bll.Delete((int)_listIdent, info.Caption);
            // Reloading clears the list box, so nothing is selected after a delete.
            LoadFilters();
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

        /// <summary>
        /// The list box's double-click is wired to btnOK_Click, so double-clicking a row loads it
        /// just like the button does.
        /// </summary>
        private void InitializeComponent()
        {
            this.lstFilters = new System.Windows.Forms.ListBox();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lstFilters
            // 
            this.lstFilters.Location = new System.Drawing.Point(12, 12);
            this.lstFilters.Name = "lstFilters";
            this.lstFilters.Size = new System.Drawing.Size(240, 200);
            this.lstFilters.TabIndex = 0;
            this.lstFilters.DoubleClick += new System.EventHandler(this.btnOK_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(264, 12);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "加载";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(264, 44);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "删除";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(264, 189);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmListFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(352, 226);
            this.Controls.Add(this.lstFilters);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmListFilter";
            this.Text = "加载筛选条件";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
