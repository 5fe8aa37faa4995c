/*
 * Lets the user pick an order CSV and checks that its first line has the expected header. It then
 * opens FrmImportPPCSVFlash modally with the path to do the import. This form asks for no price or
 * discount. A failed check or a read error shows a message and leaves the form open, and an OK
 * result from the import form closes it.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using LorbeTix.Helper;

namespace LorbeTix.PaiPai
{
    /// <summary>
    /// 导入拍拍CSV：选择订单文件，检查表头后交给FrmImportPPCSVFlash导入
    /// </summary>
    public partial class FrmImportPPCSV : BaseForm
    {
        /// <summary>
        /// The header is compared as Chinese text, so it must decode as GB2312 for the prefix test
        /// to match.
        /// </summary>
        Encoding enc = Encoding.GetEncoding("gb2312");
        char[] separator = new char[] { ',' };

        public FrmImportPPCSV()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string orderCsv = txtOrder.Text.Trim();
            if (orderCsv.Length == 0)
            {
                UIHelper.ShowMessage("请选择订单.csv文件", "提示");
                return;
            }
            try
            {
                using (StreamReader sr = new StreamReader(orderCsv, enc))
                {
                    // A file with no lines gives "", which fails the test. The header must begin
                    // with the column name including its double quotes and must split into at
                    // least 25 comma fields; for example, 30 fields pass and 24 fail.
                    string line1 = sr.ReadLine() ?? "";
                    // 表头须以"订单号"开头且至少25列
                    if (!line1.StartsWith("\"订单号\"") || line1.Split(separator).Length < 25)
                    {
                        UIHelper.ShowMessage("请选择正确的拍拍订单CSV文件", "提示");
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                UIHelper.ShowMessage(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The reader above has already been disposed by this point, so the import form can
            // open the same file.
            FrmImportPPCSVFlash frm = new FrmImportPPCSVFlash(orderCsv);
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.IsDownFlag = false;
            frm.ShowInTaskbar = false;
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                Close();
            }
            // ShowDialog does not dispose the form, so it is disposed here whatever the result.
            frm.Dispose();
        }

        private void btnOrder_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "订单csv文件 (*.csv)|*.csv|所有文件 (*.*)|*.*";
                ofd.FilterIndex = 1;
                ofd.RestoreDirectory = true;
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    txtOrder.Text = ofd.FileName;
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
