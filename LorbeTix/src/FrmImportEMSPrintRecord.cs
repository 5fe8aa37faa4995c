/*
 * Fills in delivery bill numbers from an Excel export. The user picks a file, and EMSHelper reads
 * it into a map from print number to bill number, choosing the xlsx or xls reader by file
 * extension. Every trade with a non-empty PrintNo is then matched against the map. Matches with a
 * non-empty bill number are assigned and saved in one batch update, and the count is shown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Garroren.Model;
using LorbeTix.Helper;

namespace LorbeTix
{
    /// <summary>
    /// 从 EMS 导出的 Excel（含"配货单号"、"详情单号"两列）导入快递单号：按打印编号回填订单的快递单号
    /// </summary>
    public class FrmImportEMSPrintRecord : BaseForm
    {
        /// <summary>
        /// Read-only, so the path normally comes from the browse dialog; the import still checks
        /// that the file exists.
        /// </summary>
        private TextBox txtFile = new TextBox() { ReadOnly = true };
        private DevExpress.XtraEditors.SimpleButton btnBrowse = new DevExpress.XtraEditors.SimpleButton() { Text = "浏览..." };
        private DevExpress.XtraEditors.SimpleButton btnImport = new DevExpress.XtraEditors.SimpleButton() { Text = "导入" };
        private DevExpress.XtraEditors.SimpleButton btnCancel = new DevExpress.XtraEditors.SimpleButton() { Text = "取消", DialogResult = DialogResult.Cancel };

        public FrmImportEMSPrintRecord()
        {
            this.Text = "导入EMS详情单号";
            this.ClientSize = new System.Drawing.Size(420, 110);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.Controls.Add(new Label() { Text = "Excel文件：", Location = new System.Drawing.Point(16, 23), AutoSize = true });
            txtFile.SetBounds(96, 20, 220, 22);
            btnBrowse.SetBounds(324, 18, 80, 26);
            btnImport.SetBounds(234, 66, 80, 26);
            btnCancel.SetBounds(324, 66, 80, 26);
            btnBrowse.Click += new EventHandler(btnBrowse_Click);
            btnImport.Click += new EventHandler(btnImport_Click);
            this.Controls.AddRange(new Control[] { txtFile, btnBrowse, btnImport, btnCancel });
            this.CancelButton = btnCancel;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog() { Filter = "Excel文件(*.xls;*.xlsx)|*.xls;*.xlsx" })
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    txtFile.Text = dlg.FileName;
                }
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            string file = txtFile.Text;
            if (!File.Exists(file))
            {
                UIHelper.ShowMessage("请选择要导入的Excel文件。");
                return;
            }
            // The extension check ignores case, and any file that does not end in .xlsx goes to
            // the xls reader.
            Dictionary<string, string> billNos = file.EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase) ? EMSHelper.LoadFromXLSX(file) : EMSHelper.LoadFromXLS(file);
            // Null means the reader did not find the needed columns. An empty map instead runs
            // through normally and reports 0 orders filled.
            if (billNos == null)
            {
                UIHelper.ShowMessage("文件中没有找到\"配货单号\"和\"详情单号\"列。");
                return;
            }

            Garroren.BLL.Trade tradeBll = new Garroren.BLL.Trade();
            List<TradeInfo> changed = new List<TradeInfo>();
            string billNo;
            // The argument is a condition string, so only trades with a non-empty print number are
            // loaded.
            foreach (TradeInfo trade in tradeBll.GetModelList("PrintNo<>''"))
            {
                // A match overwrites any bill number the trade already has. Empty values in the
                // file are skipped, so they never clear an existing number.
                if (billNos.TryGetValue(trade.PrintNo, out billNo) && !string.IsNullOrEmpty(billNo))
                {
                    trade.DlyBillNo = billNo;
                    changed.Add(trade);
                }
            }
            // Called even when no trade matched, in which case the list passed is empty.
            tradeBll.Update(changed);
            UIHelper.ShowMessage(string.Format("导入完成，共回填{0}个订单的快递单号。", changed.Count));
            this.DialogResult = DialogResult.OK;
        }
    }
}
