/*
 * Collects an order CSV path plus a product name, a unit price and an optional discount, then
 * checks the inputs and the file's header row. If every check passes, it opens
 * FrmImportLaShouCSVFlash as a modal dialog and passes it those values to do the import.
 * btnOrder_Click fills the read-only path box through a file dialog. btnOK_Click checks the path,
 * the name, the price, the discount and then the header, in that order. Any failure shows a
 * message and returns before the import form is created, and this form closes only when the import
 * form returns OK.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using LorbeTix.Helper;

namespace LorbeTix.PaiPai
{
    /// <summary>
    /// 导入拉手CSV：选择订单文件并填写商品名称、单价、优惠金额（文件中没有），交给FrmImportLaShouCSVFlash导入
    /// </summary>
    public partial class FrmImportLaShouCSV : BaseForm
    {
        /// <summary>
        /// Filled by the parsing in btnOK_Click and copied to the import form, so they only ever
        /// hold the last values that passed the checks.
        /// </summary>
        double _price, _discount;

        Encoding enc = Encoding.GetEncoding("gb2312");
        /// <summary>
        /// The header is split on every comma with no quote handling, so a quoted field that
        /// contains a comma counts as two columns.
        /// </summary>
        char[] separator = new char[] { ',' };

        public FrmImportLaShouCSV()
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
            if (txtProductName.Text.Trim().Length == 0)
            {
                UIHelper.ShowMessage("请输入商品名称", "提示");
                return;
            }
            // No range check follows, so a price of 0 or a negative value such as "-3" passes.
            if (!double.TryParse(txtPrice.Text.Trim(), out _price))
            {
                UIHelper.ShowMessage("请输入正确的商品单价", "提示");
                return;
            }
            // An empty discount box means a discount of 0 rather than an input error.
            if (txtDiscount.Text.Trim().Length == 0)
            {
                _discount = 0;
            }
            else if (!double.TryParse(txtDiscount.Text.Trim(), out _discount))
            {
                UIHelper.ShowMessage("请输入正确的优惠金额", "提示");
                return;
            }
            try
            {
                // The file is opened only to read the header line. The reader is closed before the
                // import form opens the same path, and read errors such as a missing file land in
                // the catch below.
                using (StreamReader sr = new StreamReader(orderCsv, enc))
                {
                    // 拉手订单表头为12列或15列
                    int l = (sr.ReadLine() ?? "").Split(separator).Length;
                    // An empty file gives "", which splits into 1 column and is rejected. For
                    // example, a header with 15 fields passes and one with 14 fails.
                    if (l != 12 && l != 15)
                    {
                        UIHelper.ShowMessage("请选择正确的拉手订单CSV文件", "提示");
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                UIHelper.ShowMessage(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The name, price and discount are handed over as properties, so they must be set
            // before ShowDialog runs.
            FrmImportLaShouCSVFlash frm = new FrmImportLaShouCSVFlash(orderCsv);
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.IsDownFlag = false;
            frm.ShowInTaskbar = false;
            frm.ProductName = txtProductName.Text.Trim();
            frm.Price = _price;
            frm.Discount = _discount;
            // A result other than OK keeps this form open so the user can correct the inputs. The
            // dialog is disposed afterwards because a form closed from ShowDialog is not disposed
            // automatically.
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                Close();
            }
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
