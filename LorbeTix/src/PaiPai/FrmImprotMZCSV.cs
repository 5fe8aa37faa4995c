/*
 * Gets an order CSV path, a unit price and an optional discount, and checks the file's second line
 * for the expected header. It then opens FrmImprotMZCSVFlash modally with the path, the price and
 * the discount. The text fields are checked before the file is opened, so a bad price is reported
 * without touching the disk. Each failure shows a message and returns, and an OK result from the
 * import form closes this one.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using LorbeTix.Helper;

namespace LorbeTix.PaiPai
{
    /// <summary>
    /// 导入满座CSV：选择订单文件并填写商品单价、优惠金额（文件中没有价格），交给FrmImprotMZCSVFlash导入
    /// </summary>
    public partial class FrmImprotMZCSV : BaseForm
    {
        /// <summary>
        /// Hold the last parsed values; btnOK_Click sets them just before they are copied to the
        /// import form.
        /// </summary>
        double _price, _discount;

        Encoding enc = Encoding.GetEncoding("gb2312");
        char[] separator = new char[] { ',' };

        public FrmImprotMZCSV()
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
            // The price only has to parse as a double; no range check follows.
            if (!double.TryParse(txtPrice.Text.Trim(), out _price))
            {
                UIHelper.ShowMessage("请输入正确的商品单价", "提示");
                return;
            }
            // An empty discount box counts as 0.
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
                using (StreamReader sr = new StreamReader(orderCsv, enc))
                {
                    // 第一行为商品标题，第二行为以"活动ID"开头、至少9列的表头
                    sr.ReadLine();
                    // The first line is read and discarded. A file with fewer than two lines gives
                    // "" here, which fails the check below.
                    string line2 = sr.ReadLine() ?? "";
                    // Here the header text is unquoted and is looked for on the second line. It
                    // needs at least 9 comma fields, so 9 pass and 8 fail.
                    if (!line2.StartsWith("活动ID") || line2.Split(separator).Length < 9)
                    {
                        UIHelper.ShowMessage("请选择正确的满座订单CSV文件", "提示");
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                UIHelper.ShowMessage(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Price and Discount must be set before ShowDialog.
            FrmImprotMZCSVFlash frm = new FrmImprotMZCSVFlash(orderCsv);
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.IsDownFlag = false;
            frm.ShowInTaskbar = false;
            frm.Price = _price;
            frm.Discount = _discount;
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                Close();
            }
            // Disposed explicitly because a form closed from ShowDialog is not disposed
            // automatically.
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
