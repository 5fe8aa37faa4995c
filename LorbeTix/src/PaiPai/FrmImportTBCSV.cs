/*
 * Takes an order-report CSV and an optional item-report CSV, checks each header with CheckHeader,
 * and passes both paths to FrmImportTBCSVFlash shown modally. Both read-only path boxes are filled
 * only through SelectFile. The order report is checked first, and the item report is checked only
 * when a path was chosen. A failed check or an I/O exception from either check shows a message and
 * returns before the import form is created, and an OK result from the import form closes this
 * one.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using LorbeTix.Helper;

namespace LorbeTix.PaiPai
{
    /// <summary>
    /// 导入淘宝CSV：选择订单报表和宝贝报表，检查表头后交给FrmImportTBCSVFlash导入
    /// </summary>
    public partial class FrmImportTBCSV : BaseForm
    {
        Encoding enc = Encoding.GetEncoding("gb2312");
        char[] separator = new char[] { ',' };

        public FrmImportTBCSV()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 订单报表必选，宝贝报表可不选（不选时以空串传入）
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string orderCsv = txtOrder.Text.Trim();
            string detailCsv = txtDetail.Text.Trim();
            if (orderCsv.Length == 0)
            {
                UIHelper.ShowMessage("请选择订单报表.csv文件", "提示");
                return;
            }
            try
            {
                // The order report header must have at least 27 fields.
                if (!CheckHeader(orderCsv, 27, false))
                {
                    UIHelper.ShowMessage("请选择正确的订单报表CSV文件", "提示");
                    return;
                }
                // Short-circuit evaluation skips CheckHeader when no item report was chosen. When
                // one was chosen, its header must have exactly 10 fields.
                if (detailCsv.Length > 0 && !CheckHeader(detailCsv, 10, true))
                {
                    UIHelper.ShowMessage("请选择正确的宝贝报表CSV文件", "提示");
                    return;
                }
            }
            catch (Exception ex)
            {
                UIHelper.ShowMessage(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // detailCsv may be "" here when no item report was chosen.
            FrmImportTBCSVFlash frm = new FrmImportTBCSVFlash(orderCsv, detailCsv);
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.IsDownFlag = false;
            frm.ShowInTaskbar = false;
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                Close();
            }
            frm.Dispose();
        }

        /// <summary>
        /// 表头须以"订单编号"开头，列数至少为count（exact为真时须正好等于count）
        /// </summary>
        bool CheckHeader(string file, int count, bool exact)
        {
            // Exceptions from opening the file are not caught here; the try block in btnOK_Click
            // catches them.
            using (StreamReader sr = new StreamReader(file, enc))
            {
                string line1 = sr.ReadLine() ?? "";
                // An empty line splits to 1 field. With exact true and count 10, a 10-field header
                // passes while 9 or 11 fail; with exact false and count 27, any header of 27
                // fields or more passes.
                int l = line1.Split(separator).Length;
                return line1.StartsWith("\"订单编号\"") && (exact ? l == count : l >= count);
            }
        }

        private void btnOrder_Click(object sender, EventArgs e)
        {
            SelectFile(txtOrder, "订单报表csv文件 (*.csv)|*.csv|所有文件 (*.*)|*.*");
        }

        private void btnDetail_Click(object sender, EventArgs e)
        {
            SelectFile(txtDetail, "宝贝报表csv文件 (*.csv)|*.csv|所有文件 (*.*)|*.*");
        }

        /// <summary>
        /// Writes the chosen path into the given box only when the user presses OK, so Cancel keeps
        /// the previous path.
        /// </summary>
        void SelectFile(DevExpress.XtraEditors.TextEdit txt, string filter)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = filter;
                ofd.FilterIndex = 1;
                ofd.RestoreDirectory = true;
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    txt.Text = ofd.FileName;
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
