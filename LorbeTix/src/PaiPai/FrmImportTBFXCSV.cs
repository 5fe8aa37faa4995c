/*
 * Lets the user choose a purchase-order CSV and an optional logistics CSV through two browse
 * buttons. The OK click validates each chosen file's header, disables the buttons, and opens the
 * import window modally with both paths. This dialog closes only when that window returns OK. All
 * control access goes through the UI thread, and ToggleButtons marshals itself there when needed.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using HtmlAgilityPack;
using LorbeTix.Helper;
using DevExpress.XtraEditors.Repository;
using Garroren.BLL;
using DevExpress.XtraGrid;
using LorbeTix.Properties;

namespace LorbeTix.PaiPai
{
    /// <summary>
    /// Dialog that picks a purchase-order CSV and an optional logistics CSV. It checks only their
    /// header lines and then passes both paths to FrmImportTBFXCSVFlash.
    /// </summary>
    public class FrmImportTBFXCSV : BaseForm
    {
        double _price, _discount;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private Panel pnlSelFile;
        private DevExpress.XtraEditors.SimpleButton btnOrder;
        private DevExpress.XtraEditors.TextEdit txtOrder;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.SimpleButton btnDetail;
        private DevExpress.XtraEditors.TextEdit txtDetail;
        private DevExpress.XtraEditors.LabelControl labelControl2;

        /// <summary>
        /// Both CSVs are read as GB2312, so a header saved in another encoding will not match the
        /// quoted column name checked in btnOK_Click.
        /// </summary>
        Encoding enc = Encoding.GetEncoding("gb2312");
        char[] separator = new char[] { ',' };

        public FrmImportTBFXCSV()
        {
            InitializeComponent();
        }


        /// <summary>
        /// The order file is required. An empty logistics path skips its check and is passed on as
        /// an empty string.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The paths come from read-only text boxes that only the browse buttons fill. Trim
            // makes a whitespace-only value count as empty.
            string tmpOrderCsv = txtOrder.Text.Trim();
            string tempWLfile = txtDetail.Text.Trim();
            // The required order file is checked first, so no file is opened when it is missing.
            if (tmpOrderCsv.Length == 0)
            {
                UIHelper.ShowMessage("请选择订单报表.csv文件", "提示");
                return;
            }
            try
            {
              
                if (tmpOrderCsv.Length > 0)
                {
                    using (StreamReader sr = new StreamReader(tmpOrderCsv, enc))
                    {
                        // Only the header line is read. An empty file yields null here, and the
                        // resulting exception is shown by the catch below instead of importing.
                        string line1 = sr.ReadLine();
                        sr.Close();
                        int l = line1.Split(separator).Length;
                        // A plain comma split is enough for counting. The order header must begin
                        // with the quoted "订单编号" and have at least 34 fields.
                        if (!line1.StartsWith("\"订单编号\"") || l < 34)
                        {
                            UIHelper.ShowMessage("请选择正确的采购单报表CSV文件", "提示");
                            return;
                        }
                    }
                }
                if (tempWLfile.Length > 0)
                {
                    // The logistics file goes through the same one-line check. For example, a
                    // header that starts with the right column but has only 20 comma-separated
                    // fields is rejected, while one with 21 passes.
                    using (StreamReader sr = new StreamReader(tempWLfile, enc))
                    {
                        string line1 = sr.ReadLine();
                        sr.Close();
                        int l = line1.Split(separator).Length;
                        // The logistics header starts with the same column but needs only 21
                        // fields.
                        if (!line1.StartsWith("\"订单编号\"") || l < 21)
                        {
                            UIHelper.ShowMessage("请选择正确的物流单报表CSV文件", "提示");
                            return;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // This catch handles a missing or locked file, a bad path, and the null header of
                // an empty file. Only ex.Message is shown, and the dialog stays open with its
                // buttons still enabled.
                UIHelper.ShowMessage(ex.Message, "错误", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }
            // This runs on the UI thread, so ToggleButtons sets the buttons directly. Disabling
            // them stops a second import from starting while the modal window is open.
            ToggleButtons(false);
            Import(tmpOrderCsv, tempWLfile);
        }

        void Import(string tmpOrderCsv, string tempWLfile)
        {
            // The logistics path may be an empty string here, as noted on btnOK_Click.
            FrmImportTBFXCSVFlash frm = new FrmImportTBFXCSVFlash(tmpOrderCsv,tempWLfile);
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.IsDownFlag = false;
            frm.ShowInTaskbar = false;
            // Only an OK result from the import window closes this dialog. The window is disposed
            // either way, because ShowDialog does not dispose the form it shows.
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                Close();
            }
            frm.Dispose();
        }

        /// <summary>
        /// The parameter is object so the method matches ParameterizedThreadStart. A worker thread
        /// can call it, and it re-invokes itself on the UI thread.
        /// </summary>
        void ToggleButtons(object enabled)
        {
            // The cast happens before the thread check, so a non-bool argument throws on whichever
            // thread called the method.
            bool enabled2 = (bool)enabled;

            // btnOrder stands in for all three buttons, which were created on the same thread.
            if (btnOrder.InvokeRequired)
            {
                // Invoke blocks the caller until the UI thread has run this method with the same
                // boxed value. The return then keeps the worker thread away from the controls.
                this.Invoke(new ParameterizedThreadStart(ToggleButtons), enabled);
                return;
            }         
            btnOrder.Enabled = enabled2;
            btnOK.Enabled = enabled2;
            btnDetail.Enabled = enabled2;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOrder_Click(object sender, EventArgs e)
        {
            // The using block disposes the file dialog. Cancelling leaves the current path
            // unchanged.
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "采购单csv文件 (*.csv)|*.csv|所有文件 (*.*)|*.*";
                ofd.FilterIndex = 1;
                ofd.RestoreDirectory = true;
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    // Choosing a file does not read it. Its header is checked only when OK is
                    // clicked.
                    txtOrder.Text = ofd.FileName;

                }
            }
        }

        private void txtDetail_EditValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// This matches btnOrder_Click but fills the logistics path. FilterIndex 1 preselects the
        /// CSV filter.
        /// </summary>
        private void btnDetail_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "物流csv文件 (*.csv)|*.csv|所有文件 (*.*)|*.*";
                ofd.FilterIndex = 1;
                ofd.RestoreDirectory = true;
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    txtDetail.Text = ofd.FileName;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both path boxes are set to ReadOnly here, which is why paths can only come from the
        /// browse dialogs. The OK, Close and browse buttons get their click handlers here.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.pnlSelFile = new System.Windows.Forms.Panel();
            this.btnDetail = new DevExpress.XtraEditors.SimpleButton();
            this.txtDetail = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.btnOrder = new DevExpress.XtraEditors.SimpleButton();
            this.txtOrder = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.pnlSelFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrder.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(100, 118);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 14;
            this.btnOK.Text = "导入";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pnlSelFile
            // 
            this.pnlSelFile.Controls.Add(this.btnDetail);
            this.pnlSelFile.Controls.Add(this.txtDetail);
            this.pnlSelFile.Controls.Add(this.labelControl2);
            this.pnlSelFile.Controls.Add(this.btnOrder);
            this.pnlSelFile.Controls.Add(this.txtOrder);
            this.pnlSelFile.Controls.Add(this.labelControl1);
            this.pnlSelFile.Location = new System.Drawing.Point(5, 12);
            this.pnlSelFile.Name = "pnlSelFile";
            this.pnlSelFile.Size = new System.Drawing.Size(460, 94);
            this.pnlSelFile.TabIndex = 16;
            // 
            // btnDetail
            // 
            this.btnDetail.Location = new System.Drawing.Point(382, 47);
            this.btnDetail.Name = "btnDetail";
            this.btnDetail.Size = new System.Drawing.Size(51, 23);
            this.btnDetail.TabIndex = 12;
            this.btnDetail.Text = "浏览...";
            this.btnDetail.Click += new System.EventHandler(this.btnDetail_Click);
            // 
            // txtDetail
            // 
            this.txtDetail.Location = new System.Drawing.Point(120, 48);
            this.txtDetail.Name = "txtDetail";
            this.txtDetail.Properties.ReadOnly = true;
            this.txtDetail.Size = new System.Drawing.Size(253, 21);
            this.txtDetail.TabIndex = 11;
            this.txtDetail.EditValueChanged += new System.EventHandler(this.txtDetail_EditValueChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(20, 51);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(102, 14);
            this.labelControl2.TabIndex = 10;
            this.labelControl2.Text = "物流列表Csv文件：";
            // 
            // btnOrder
            // 
            this.btnOrder.Location = new System.Drawing.Point(382, 13);
            this.btnOrder.Name = "btnOrder";
            this.btnOrder.Size = new System.Drawing.Size(51, 23);
            this.btnOrder.TabIndex = 7;
            this.btnOrder.Text = "浏览...";
            this.btnOrder.Click += new System.EventHandler(this.btnOrder_Click);
            // 
            // txtOrder
            // 
            this.txtOrder.Location = new System.Drawing.Point(121, 14);
            this.txtOrder.Name = "txtOrder";
            this.txtOrder.Properties.ReadOnly = true;
            this.txtOrder.Size = new System.Drawing.Size(253, 21);
            this.txtOrder.TabIndex = 5;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(7, 17);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(118, 14);
            this.labelControl1.TabIndex = 6;
            this.labelControl1.Text = "采购单列表Csv文件： ";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(234, 118);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 15;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmImportTBFXCSV
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(477, 149);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pnlSelFile);
            this.Controls.Add(this.btnClose);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmImportTBFXCSV";
            this.Text = "导入淘宝分销CSV";
            this.pnlSelFile.ResumeLayout(false);
            this.pnlSelFile.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrder.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
