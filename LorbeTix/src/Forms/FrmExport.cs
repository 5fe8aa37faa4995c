/*
 * Exports a grid's main view to an .xls workbook with NPOI. The caller sets GridControl and
 * ReportCaption before showing the dialog. Load proposes a timestamped file in the user's
 * documents folder, and Browse can replace it. OK runs Export, which writes a header row of
 * visible column captions and then one text row per grid row. Failures are reported in a message
 * box and leave the dialog open; success closes it with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using LorbeTix.Helper;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace LorbeTix.Forms
{
    /// <summary>
    /// 把表格当前显示的列和行导出为 Excel 文件
    /// </summary>
    public class FrmExport : BaseForm
    {
        private System.ComponentModel.IContainer components = null;
        private TextBox txtFileName;
        private DevExpress.XtraEditors.LabelControl lblFileName;
        private DevExpress.XtraEditors.SimpleButton btnBrowse;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;

        public FrmExport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 要导出的表格
        /// </summary>
        public GridControl GridControl { get; set; }

        /// <summary>
        /// 报表标题，作为工作表名和默认文件名
        /// </summary>
        public string ReportCaption { get; set; }

        /// <summary>
        /// 表格是否带明细视图；只导出主视图
        /// </summary>
        public bool HasDetailView { get; set; }

        /// <summary>
        /// 导出的文件
        /// </summary>
        public string FileName
        {
            // Trimmed each time it is read; an empty result makes the export button do nothing.
            get { return txtFileName.Text.Trim(); }
        }

        private void FrmExport_Load(object sender, EventArgs e)
        {
            // Caption plus a 12-digit yyyyMMddHHmm stamp; a null ReportCaption formats as nothing,
            // leaving only the stamp before ".xls".
            txtFileName.Text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                string.Format("{0}{1:yyyyMMddHHmm}.xls", ReportCaption, DateTime.Now));
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = "Excel 文件(*.xls)|*.xls";
                // Only the name part is prefilled; the text box changes only when the user
                // confirms the dialog.
                dlg.FileName = Path.GetFileName(FileName);
                if (dlg.ShowDialog(this) == DialogResult.OK) txtFileName.Text = dlg.FileName;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (FileName.Length == 0) return;
            try
            {
                Export(FileName);
                // Reached only if Export threw nothing; assigning DialogResult closes the modal
                // form.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Any failure (bad path, locked file, missing grid) is shown here, and the dialog
                // stays open so the user can pick another file.
                UIHelper.ShowMessage("导出出错：" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void Export(string fileName)
        {
            // Only MainView is exported and it is used as a GridView; detail views are not
            // visited.
            GridView view = GridControl.MainView as GridView;
            List<GridColumn> columns = new List<GridColumn>();
            foreach (GridColumn col in view.Columns)
            {
                if (col.Visible) columns.Add(col);
            }
            // Sorting by VisibleIndex makes the sheet's column order match the on-screen order
            // rather than the Columns collection order, e.g. VisibleIndex 2, 0, 1 for A, B, C
            // gives B, C, A.
            columns.Sort((a, b) => a.VisibleIndex.CompareTo(b.VisibleIndex));

            HSSFWorkbook book = new HSSFWorkbook();
            // Sheet name is the caption, or "Sheet1" when the caption is null or empty.
            ISheet sheet = book.CreateSheet(string.IsNullOrEmpty(ReportCaption) ? "Sheet1" : ReportCaption);
            IRow header = sheet.CreateRow(0);
            for (int c = 0; c < columns.Count; c++)
            {
                header.CreateCell(c).SetCellValue(columns[c].Caption);
            }
            for (int r = 0; r < view.RowCount; r++)
            {
                object row = view.GetRow(r);
                // Grid row r lands on sheet row r + 1 because row 0 holds the header.
                IRow line = sheet.CreateRow(r + 1);
                for (int c = 0; c < columns.Count; c++)
                {
                    object value = GetValue(row, columns[c].FieldName);
                    // Every value is written as text, so numbers and dates arrive in Excel as
                    // strings; null becomes an empty cell.
                    line.CreateCell(c).SetCellValue(value == null ? "" : value.ToString());
                }
            }
            // FileMode.Create replaces any existing file at this path.
            using (FileStream fs = new FileStream(fileName, FileMode.Create))
            {
                book.Write(fs);
            }
        }

        /// <summary>
        /// Reads one field from a bound row. A DataRowView is read by column name when the table
        /// has that column; any other object is read through a public property of that exact name.
        /// Every miss, including a dotted name, returns null and so an empty cell.
        /// </summary>
        private static object GetValue(object row, string fieldName)
        {
            if (row == null || string.IsNullOrEmpty(fieldName)) return null;
            DataRowView drv = row as DataRowView;
            if (drv != null) return drv.Row.Table.Columns.Contains(fieldName) ? drv[fieldName] : null;
            PropertyInfo pi = row.GetType().GetProperty(fieldName);
            return pi == null ? null : pi.GetValue(row, null);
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
        /// Lays out the fixed-size dialog and wires Load and the three Click handlers; the buttons
        /// set no DialogResult here, so closing depends on the handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblFileName = new DevExpress.XtraEditors.LabelControl();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.btnBrowse = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblFileName
            // 
            this.lblFileName.Location = new System.Drawing.Point(12, 19);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Text = "导出到：";
            // 
            // txtFileName
            // 
            this.txtFileName.Location = new System.Drawing.Point(66, 16);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(300, 21);
            this.txtFileName.TabIndex = 0;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(372, 15);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(60, 23);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = "浏览...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(276, 52);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "导出";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(357, 52);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 88);
            this.Controls.Add(this.lblFileName);
            this.Controls.Add(this.txtFileName);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmExport";
            this.Text = "导出";
            this.Load += new System.EventHandler(this.FrmExport_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
