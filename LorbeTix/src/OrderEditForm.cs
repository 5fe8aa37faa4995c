/*
 * A modal dialog that edits one order row or several at once. The constructor fills the combo
 * boxes from enums and the region lists, then copies the first row into the controls. In batch
 * mode, any column whose values differ across the rows shows the placeholder text held in _sameTip
 * instead of a value. On save, every field still showing the placeholder is skipped, each other
 * field is written into every row, and the whole array is passed to
 * TBOrderService.UpdateTBOrderRow. The province, city and district combos form a cascade: changing
 * a selection reloads the next list through the SelectedIndexChanged handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using LorbeTix.Data;
using LorbeTix.Biz;
using LorbeTix.Helper;
using Garroren.BLL;
using Garroren.Model;

namespace LorbeTix
{
    public partial class OrderEditForm : BaseForm
    {
        /// <summary>
        /// Rows being edited. LoadData reads only element 0 for display; SaveData writes into every
        /// element.
        /// </summary>
        private TBDataSet.TBOrderListRow[] _orderRows;

        /// <summary>
        /// Acts as both the text shown for differing values and the sentinel SaveData compares
        /// against, so a field left showing this exact text is not written.
        /// </summary>
        private string _sameTip = "值不相同，不改请保留";

        /// <summary>
        /// True when more than one row was passed. It selects the reduced layout in InitUI, enables
        /// comparisons in GetDiffCols and limits which fields SaveData writes.
        /// </summary>
        private bool _batchEditMode = false;
        /// <summary>
        /// A null array throws at the Length check. An empty array shows blank defaults, and saving
        /// passes the empty array on unchanged.
        /// </summary>
        public OrderEditForm(TBDataSet.TBOrderListRow[] orderRows)
        {
            _orderRows = orderRows;
            // This must be set before InitUI, which reads it to choose the batch layout.
            _batchEditMode = orderRows.Length > 1;
            InitializeComponent();
            // InitUI must run before LoadData, because LoadData selects combo items by id or text
            // and needs the items to exist already.
            InitUI();
            DisabledNoEditControls();
            LoadData();
        }

        /// <summary>
        /// These controls are read-only in the UI only. In single-row mode SaveData still writes
        /// their loaded text back into the row, so their values round-trip unchanged.
        /// </summary>
        private void DisabledNoEditControls()
        {
            txtNums.Properties.ReadOnly = true;
            txtBuyerId.Properties.ReadOnly = true;
            cmbOrderStatus.Properties.ReadOnly = true;
            txtBuyerMemo.Properties.ReadOnly = true;
            txtPrice.Properties.ReadOnly = true;
            txtFreightFee.Properties.ReadOnly = true;
            txtDiscount.Properties.ReadOnly = true;
            txtTotalFreightFee.Properties.ReadOnly = true;
            txtTotalPrice.Properties.ReadOnly = true;
            cmbDeliveryType.Properties.ReadOnly = true;
            txtBN.Properties.ReadOnly = true;
        }

        /// <summary>
        /// Wired to Load in the designer but does nothing; all setup happens in the constructor.
        /// </summary>
        private void OrderEditForm_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// If SaveData throws, DialogResult is never set, so the dialog stays open.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveData();
            // Setting DialogResult on a modal form closes it and returns OK to the caller of
            // ShowDialog.
            this.DialogResult = DialogResult.OK;
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// Fills the controls from the first row. Null columns become "" for text, -1 for ids, 1
        /// for the item count and 0 for money fields. In batch mode the hidden buy-info fields are
        /// still filled but never saved.
        /// </summary>
        private void LoadData()
        {
            if (_orderRows.Length > 0)
            {
                TBDataSet.TBOrderListRow order = _orderRows[0];
                chkSelect.Checked = order.selected;
                UIHelper.SelectById(cmbColorMark, order.Is色标Null() ? -1 : order.色标);
                txtBN.Text = (order.Is货号Null()) ? "" : order.货号;
                txtBuyerId.Text = (order.Is买家会员名Null()) ? "" : order.买家会员名;
                cmbOrderStatus.Text = order.订单状态;
                txtTitle.Text = (order.Is宝贝标题Null()) ? "" : order.宝贝标题;
                // The fallback of 1 for a null count matches the default SaveData passes when
                // parsing txtNums.
                txtNums.Text = (order.Is宝贝总数量Null() ? 1 : order.宝贝总数量).ToString();
                txtPrice.Text = (order.Is买家应付货款Null() ? 0 : order.买家应付货款).ToString();
                txtFreightFee.Text = (order.Is运费Null() ? 0 : order.运费).ToString();
                txtDiscount.Text = (order.Is折扣Null() ? 0 : order.折扣).ToString();
                txtTotalPrice.Text = (order.Is总价Null() ? 0 : order.总价).ToString();
                txtTotalFreightFee.Text = (order.Is总运费Null() ? 0 : order.总运费).ToString();
                txtBuyerMemo.Text = (order.Is买家留言Null()) ? "" : order.买家留言;
                UIHelper.SelectByText(cmbDeliveryType, order.Is运送方式Null() ? "" : order.运送方式);
                txtPrintNO.Text = (order.Is打印编号Null()) ? "" : order.打印编号;
                // Empty unless in batch mode, so in single-row mode every branch below loads the
                // row's own value.
                List<String> diffCols = GetDiffCols();
                // Each field follows the same pattern. If the column differs across rows, show the
                // placeholder; otherwise show row 0's value, which all rows share.
                if (diffCols.Contains("订单备注"))
                {
                    txtOrderMemo.Text = _sameTip;
                }
                else
                {
                    txtOrderMemo.Text = (order.Is订单备注Null()) ? "" : order.订单备注;
                }
                if (diffCols.Contains("淘宝旗标"))
                {
                    // Combos cannot show free text, so a placeholder item with value -1 is
                    // inserted at index 0 and selected. Its text then equals _sameTip, which is
                    // what SaveData checks.
                    cmbFlags.Properties.Items.Insert(0, new DevExpress.XtraEditors.Controls.ImageComboBoxItem(_sameTip, _sameTip, (-1)));
                    cmbFlags.SelectedIndex = 0;
                }
                else
                {
                    UIHelper.SelectById(cmbFlags, order.Is淘宝旗标Null() ? -1 : order.淘宝旗标);
                }
                if (diffCols.Contains("收货人姓名"))
                {
                    txtShipName.Text = _sameTip;
                }
                else
                {
                    txtShipName.Text = (order.Is收货人姓名Null()) ? "" : order.收货人姓名;
                }
                if (diffCols.Contains("邮编"))
                {
                    txtShipZip.Text = _sameTip;
                }
                else
                {
                    txtShipZip.Text = (order.Is邮编Null()) ? "" : order.邮编;
                }
                if (diffCols.Contains("联系手机"))
                {
                    txtShipMobile.Text = _sameTip;
                }
                else
                {
                    txtShipMobile.Text = (order.Is联系手机Null()) ? "" : order.联系手机;
                }
                if (diffCols.Contains("联系电话"))
                {
                    txtShipTel.Text = _sameTip;
                }
                else
                {
                    txtShipTel.Text = (order.Is联系电话Null()) ? "" : order.联系电话;
                }
                // Province has to be set before city and city before district. Each selection
                // fires a handler that rebuilds the next combo's item list, and that list must
                // exist before its value is chosen.
                if (diffCols.Contains("省"))
                {
                    cmbArea1.Properties.Items.Insert(0, new DevExpress.XtraEditors.Controls.ImageComboBoxItem(_sameTip, _sameTip, (-1)));
                    // Selecting the placeholder fires cmbArea1_SelectedIndexChanged. That handler
                    // clears cmbArea2 and, because the placeholder is not a RegionInfo, adds only
                    // a placeholder item to it.
                    cmbArea1.SelectedIndex = 0;
                }
                else if (!order.Is省Null())
                {
                    // Only the province is trimmed before matching; city and district are matched
                    // as stored.
                    UIHelper.SelectByText(cmbArea1, order.省.Trim());
                }
                else
                {
                    UIHelper.SelectByText(cmbArea1, "");
                }
                if (diffCols.Contains("市"))
                {
                    cmbArea2.Properties.Items.Insert(0, new DevExpress.XtraEditors.Controls.ImageComboBoxItem(_sameTip, _sameTip, (-1)));
                    cmbArea2.SelectedIndex = 0;
                }
                else
                {
                    UIHelper.SelectByText(cmbArea2, order.Is市Null() ? "" : order.市);
                }
                if (diffCols.Contains("地区"))
                {
                    cmbArea3.Properties.Items.Insert(0, new DevExpress.XtraEditors.Controls.ImageComboBoxItem(_sameTip, _sameTip, (-1)));
                    cmbArea3.SelectedIndex = 0;
                }
                else
                {
                    UIHelper.SelectByText(cmbArea3, order.Is地区Null() ? "" : order.地区);
                }
                if (diffCols.Contains("收货地址"))
                {
                    txtShipAddr.Text = _sameTip;
                }
                else
                {
                    txtShipAddr.Text = (order.Is收货地址Null()) ? "" : order.收货地址;
                }
                if (diffCols.Contains("面单"))
                {
                    txtKDBill.Text = _sameTip;
                }
                else
                {
                    txtKDBill.Text = (order.Is面单Null()) ? "" : order.面单;
                }
                if (diffCols.Contains("发货物流"))
                {
                    txtFuliu.Text = _sameTip;
                }
                else
                {
                    txtFuliu.Text = (order.Is发货物流Null()) ? "" : order.发货物流;
                }
                if (diffCols.Contains("快递单"))
                {
                    cmbKDBillStatus.Properties.Items.Insert(0, new DevExpress.XtraEditors.Controls.ImageComboBoxItem(_sameTip, _sameTip, (-1)));
                    cmbKDBillStatus.SelectedIndex = 0;
                }
                else
                {
                    UIHelper.SelectById(cmbKDBillStatus, order.Is快递单Null() ? -1 : order.快递单);
                }
                if (diffCols.Contains("发货单"))
                {
                    cmbFHBillStatus.Properties.Items.Insert(0, new DevExpress.XtraEditors.Controls.ImageComboBoxItem(_sameTip, _sameTip, (-1)));
                    cmbFHBillStatus.SelectedIndex = 0;
                }
                else
                {
                    UIHelper.SelectById(cmbFHBillStatus, order.Is发货单Null() ? -1 : order.发货单);
                }
                if (diffCols.Contains("发货"))
                {
                    cmbFahuoStatus.Properties.Items.Insert(0, new DevExpress.XtraEditors.Controls.ImageComboBoxItem(_sameTip, _sameTip, (-1)));
                    cmbFahuoStatus.SelectedIndex = 0;
                }
                else
                {
                    UIHelper.SelectById(cmbFahuoStatus, order.Is发货Null() ? -1 : order.发货);
                }
                if (diffCols.Contains("快递单号"))
                {
                    txtKDBillNO.Text = _sameTip;
                }
                else
                {
                    txtKDBillNO.Text = (order.Is快递单号Null()) ? "" : order.快递单号;
                }
            }
        }
        /// <summary>
        /// Lists the names of editable columns whose values are not the same across all rows. Every
        /// row from index 1 on is compared with row 0, which is enough to detect any difference.
        /// Two nulls count as equal. A null against a value, or two unequal values, counts as
        /// different. For example, postcode values "100000", "100000" and null put 邮编 in the list
        /// because of the third row. The Contains checks keep each name in the list at most once.
        /// </summary>
        private List<String> GetDiffCols()
        {
            List<String> diffCols = new List<string>();
            // With a single row there is nothing to compare, so an empty list is returned.
            if (_batchEditMode)
            {
                for (int i = 1; i < _orderRows.Length; i++)
                {
                    // Both values are read only after both null checks pass, because the typed row
                    // accessors cannot be read on a null column.
                    if (!_orderRows[0].Is订单备注Null() && !_orderRows[i].Is订单备注Null())
                    {
                        if (_orderRows[0].订单备注 != _orderRows[i].订单备注 && !diffCols.Contains("订单备注"))
                        {
                            diffCols.Add("订单备注");
                        }
                    }
                    else
                    {
                        // Reached when at least one side is null; the column differs only when
                        // exactly one side is null.
                        if (_orderRows[0].Is订单备注Null() != _orderRows[i].Is订单备注Null()
                                   && !diffCols.Contains("订单备注"))
                        {
                            diffCols.Add("订单备注");
                        }
                    }
                    if (!_orderRows[0].Is淘宝旗标Null() && !_orderRows[i].Is淘宝旗标Null())
                    {
                        if (_orderRows[0].淘宝旗标 != _orderRows[i].淘宝旗标 && !diffCols.Contains("淘宝旗标"))
                        {
                            diffCols.Add("淘宝旗标");
                        }
                    }
                    else
                    {
                        if (_orderRows[0].Is淘宝旗标Null() != _orderRows[i].Is淘宝旗标Null()
                                  && !diffCols.Contains("淘宝旗标"))
                        {
                            diffCols.Add("淘宝旗标");
                        }
                    }
                    if (!_orderRows[0].Is收货人姓名Null() && !_orderRows[i].Is收货人姓名Null())
                    {
                        if (_orderRows[0].收货人姓名 != _orderRows[i].收货人姓名 && !diffCols.Contains("收货人姓名"))
                        {
                            diffCols.Add("收货人姓名");
                        }
                    }
                    else
                    {
                        if (_orderRows[0].Is收货人姓名Null() != _orderRows[i].Is收货人姓名Null()
                                     && !diffCols.Contains("收货人姓名"))
                        {
                            diffCols.Add("收货人姓名");
                        }
                    }
                    if (!_orderRows[0].Is邮编Null() && !_orderRows[i].Is邮编Null())
                    {
                        if (_orderRows[0].邮编 != _orderRows[i].邮编 && !diffCols.Contains("邮编"))
                        {
                            diffCols.Add("邮编");
                        }
                    }
                    else
                    {
                        if (_orderRows[0].Is邮编Null() != _orderRows[i].Is邮编Null()
                                     && !diffCols.Contains("邮编"))
                        {
                            diffCols.Add("邮编");
                        }
                    }
                    if (!_orderRows[0].Is联系手机Null() && !_orderRows[i].Is联系手机Null())
                    {
                        if (_orderRows[0].联系手机 != _orderRows[i].联系手机 && !diffCols.Contains("联系手机"))
                        {
                            diffCols.Add("联系手机");
                        }
                    }
                    else
                    {
                        if (_orderRows[0].Is联系手机Null() != _orderRows[i].Is联系手机Null()
                                     && !diffCols.Contains("联系手机"))
                        {
                            diffCols.Add("联系手机");
                        }
                    }
                    if (!_orderRows[0].Is联系电话Null() && !_orderRows[i].Is联系电话Null())
                    {
                        if (_orderRows[0].联系电话 != _orderRows[i].联系电话 && !diffCols.Contains("联系电话"))
                        {
                            diffCols.Add("联系电话");
                        }
                    }
                    else
                    {
                        if (_orderRows[0].Is联系电话Null() != _orderRows[i].Is联系电话Null()
                                     && !diffCols.Contains("联系电话"))
                        {
                            diffCols.Add("联系电话");
                        }
                    }
                    if (!_orderRows[0].Is省Null() && !_orderRows[i].Is省Null())
                    {
                        if (_orderRows[0].省 != _orderRows[i].省 && !diffCols.Contains("省"))
                        {
                            diffCols.Add("省");
                        }
                    }
                    else
                    {
                        if (_orderRows[0].Is省Null() != _orderRows[i].Is省Null()
                                     && !diffCols.Contains("省"))
                        {
                            diffCols.Add("省");
                        }
                    }
                    if (!_orderRows[0].Is市Null() && !_orderRows[i].Is市Null())
                    {
                        if (_orderRows[0].市 != _orderRows[i].市 && !diffCols.Contains("市"))
                        {
                            diffCols.Add("市");
                        }
                    }
                    else
                    {
                        if (_orderRows[0].Is市Null() != _orderRows[i].Is市Null()
                                     && !diffCols.Contains("市"))
                        {
                            diffCols.Add("市");
                        }
                    }
                    if (!_orderRows[0].Is地区Null() && !_orderRows[i].Is地区Null())
                    {
                        if (_orderRows[0].地区 != _orderRows[i].地区 && !diffCols.Contains("地区"))
                        {
                            diffCols.Add("地区");
                        }
                    }
                    else
                    {
                        if (_orderRows[0].Is地区Null() != _orderRows[i].Is地区Null()
                                     && !diffCols.Contains("地区"))
                        {
                            diffCols.Add("地区");
                        }
                    }
                    if (!_orderRows[0].Is收货地址Null() && !_orderRows[i].Is收货地址Null())
                    {
                        if (_orderRows[0].收货地址 != _orderRows[i].收货地址 && !diffCols.Contains("收货地址"))
                        {
                            diffCols.Add("收货地址");
                        }
                    }
                    else
                    {
                        if (_orderRows[0].Is收货地址Null() != _orderRows[i].Is收货地址Null()
                                     && !diffCols.Contains("收货地址"))
                        {
                            diffCols.Add("收货地址");
                        }
                    }
                    if (!_orderRows[0].Is面单Null() && !_orderRows[i].Is面单Null())
                    {
                        if (_orderRows[0].面单 != _orderRows[i].面单 && !diffCols.Contains("面单"))
                        {
                            diffCols.Add("面单");
                        }
                    }
                    else
                    {
                        if (_orderRows[0].Is面单Null() != _orderRows[i].Is面单Null()
                                     && !diffCols.Contains("面单"))
                        {
                            diffCols.Add("面单");
                        }
                    }
                    if (!_orderRows[0].Is发货物流Null() && !_orderRows[i].Is发货物流Null())
                    {
                        if (_orderRows[0].发货物流 != _orderRows[i].发货物流 && !diffCols.Contains("发货物流"))
                        {
                            diffCols.Add("发货物流");
                        }
                    }
                    else
                    {
                        if (_orderRows[0].Is发货物流Null() != _orderRows[i].Is发货物流Null()
                                     && !diffCols.Contains("发货物流"))
                        {
                            diffCols.Add("发货物流");
                        }
                    }
                    if (!_orderRows[0].Is快递单Null() && !_orderRows[i].Is快递单Null())
                    {
                        if (_orderRows[0].快递单 != _orderRows[i].快递单 && !diffCols.Contains("快递单"))
                        {
                            diffCols.Add("快递单");
                        }
                    }
                    else
                    {
                        if (_orderRows[0].Is快递单Null() != _orderRows[i].Is快递单Null()
                                     && !diffCols.Contains("快递单"))
                        {
                            diffCols.Add("快递单");
                        }
                    }
                    if (!_orderRows[0].Is发货单Null() && !_orderRows[i].Is发货单Null())
                    {
                        if (_orderRows[0].发货单 != _orderRows[i].发货单 && !diffCols.Contains("发货单"))
                        {
                            diffCols.Add("发货单");
                        }
                    }
                    else
                    {
                        if (_orderRows[0].Is发货单Null() != _orderRows[i].Is发货单Null()
                                     && !diffCols.Contains("发货单"))
                        {
                            diffCols.Add("发货单");
                        }
                    }
                    if (!_orderRows[0].Is发货Null() && !_orderRows[i].Is发货Null())
                    {
                        if (_orderRows[0].发货 != _orderRows[i].发货 && !diffCols.Contains("发货"))
                        {
                            diffCols.Add("发货");
                        }
                    }
                    else
                    {
                        if (_orderRows[0].Is发货Null() != _orderRows[i].Is发货Null()
                                     && !diffCols.Contains("发货"))
                        {
                            diffCols.Add("发货");
                        }
                    }
                    if (!_orderRows[0].Is快递单号Null() && !_orderRows[i].Is快递单号Null())
                    {
                        if (_orderRows[0].快递单号 != _orderRows[i].快递单号 && !diffCols.Contains("快递单号"))
                        {
                            diffCols.Add("快递单号");
                        }
                    }
                    else
                    {
                        if (_orderRows[0].Is快递单号Null() != _orderRows[i].Is快递单号Null()
                                     && !diffCols.Contains("快递单号"))
                        {
                            diffCols.Add("快递单号");
                        }
                    }
                }
            }
            return diffCols;
        }
        /// <summary>
        /// Writes the form back into the rows and then persists all of them in one call. Single-row
        /// mode copies every field. Batch mode copies only the shared fields below, and skips any
        /// still showing the placeholder, so each row keeps its own differing value.
        /// </summary>
        private void SaveData()
        {
            foreach (TBDataSet.TBOrderListRow order in _orderRows)
            {
                // The buy-info fields are hidden in batch mode, so they are written only for a
                // single row.
                if (!_batchEditMode)
                {
                    order.selected = chkSelect.Checked;
                    order.色标 = UIHelper.GetSelectedID(cmbColorMark);
                    order.货号 = txtBN.Text;
                    order.买家会员名 = txtBuyerId.Text;
                    order.宝贝标题 = txtTitle.Text;
                    // The second arguments mirror LoadData's null fallbacks: 1 for the count and 0
                    // for the money fields.
                    order.宝贝总数量 = ConvertHelper.ParseInt(txtNums.Text, 1);
                    order.买家应付货款 = ConvertHelper.ParseDouble(txtPrice.Text, 0);
                    order.运费 = ConvertHelper.ParseDecimal(txtFreightFee.Text, 0);
                    order.折扣 = ConvertHelper.ParseDecimal(txtDiscount.Text, 0);
                    order.总价 = ConvertHelper.ParseDecimal(txtTotalPrice.Text, 0);
                    order.总运费 = ConvertHelper.ParseDecimal(txtTotalFreightFee.Text, 0);
                    order.买家留言 = txtBuyerMemo.Text;
                    // Reads the selected item rather than Text; with nothing selected the field is
                    // stored as "".
                    order.运送方式 = (cmbDeliveryType.SelectedItem != null) ? cmbDeliveryType.SelectedItem.ToString() : "";
                    order.打印编号 = txtPrintNO.Text;
                }
                // If the user replaces the placeholder with a value, that value is written to
                // every row, overwriting the differing values.
                if (txtOrderMemo.Text != _sameTip)
                {
                    order.订单备注 = txtOrderMemo.Text;
                }
                // The inserted placeholder item's text is _sameTip, so leaving that item selected
                // skips the field. Any other choice writes its id through GetSelectedID.
                if (cmbFlags.Text != _sameTip)
                {
                    order.淘宝旗标 = UIHelper.GetSelectedID(cmbFlags);
                }
                if (txtShipName.Text != _sameTip)
                {
                    order.收货人姓名 = txtShipName.Text;
                }
                if (txtShipZip.Text != _sameTip)
                {
                    order.邮编 = txtShipZip.Text;
                }
                if (txtShipMobile.Text != _sameTip)
                {
                    order.联系手机 = txtShipMobile.Text;
                }
                if (txtShipTel.Text != _sameTip)
                {
                    order.联系电话 = txtShipTel.Text;
                }
                // When the province placeholder stays selected, the city and district combos also
                // show the placeholder through the cascade handlers, so all three are usually
                // skipped together.
                if (cmbArea1.Text != _sameTip)
                {
                    order.省 = (cmbArea1.SelectedItem != null) ? cmbArea1.SelectedItem.ToString() : "";
                }
                if (cmbArea2.Text != _sameTip)
                {
                    order.市 = (cmbArea2.SelectedItem != null) ? cmbArea2.SelectedItem.ToString() : "";
                }
                if (cmbArea3.Text != _sameTip)
                {
                    order.地区 = (cmbArea3.SelectedItem != null) ? cmbArea3.SelectedItem.ToString() : "";
                }
                if (txtShipAddr.Text != _sameTip)
                {
                    order.收货地址 = txtShipAddr.Text;
                }
                if (txtKDBill.Text != _sameTip)
                {
                    order.面单 = txtKDBill.Text;
                }
                if (txtFuliu.Text != _sameTip)
                {
                    order.发货物流 = txtFuliu.Text;
                }
                if (cmbKDBillStatus.Text != _sameTip)
                {
                    order.快递单 = UIHelper.GetSelectedID(cmbKDBillStatus);
                }
                if (cmbFHBillStatus.Text != _sameTip)
                {
                    order.发货单 = UIHelper.GetSelectedID(cmbFHBillStatus);
                }
                if (cmbFahuoStatus.Text != _sameTip)
                {
                    order.发货 = UIHelper.GetSelectedID(cmbFahuoStatus);
                }
                if (txtKDBillNO.Text != _sameTip)
                {
                    order.快递单号 = txtKDBillNO.Text;
                }
            }
            // Called once after all rows are modified, including when the array is empty.
            TBOrderService.UpdateTBOrderRow(_orderRows);
        }

        /// <summary>
        /// Fills the lookup combos and, in batch mode, reshapes the form. cmbKDBillStatus and
        /// cmbFHBillStatus share the PrintMarks enum. cmbFahuoStatus uses DeliveryMarks but draws
        /// its icons from the same imgsPrint list.
        /// </summary>
        private void InitUI()
        {
            // Loads the province list first, so LoadData can select a province and start the
            // cascade.
            InitArea1();
            UIHelper.FillImageComboItems(cmbColorMark, imgsColors,
                 Enum.GetValues(typeof(ColorMarks)), new ColorMarksHelper(), false, true);

            UIHelper.FillImageComboItems(cmbFlags, imgsFlags,
                  Enum.GetValues(typeof(FlagMarks)), new FlagMarksHelper(), true, true);

            UIHelper.FillImageComboItems(cmbKDBillStatus, imgsPrint,
                  Enum.GetValues(typeof(PrintMarks)), new PrintMarksHelper(), true, true);

            UIHelper.FillImageComboItems(cmbFHBillStatus, imgsPrint,
                   Enum.GetValues(typeof(PrintMarks)), new PrintMarksHelper(), true, true);

            UIHelper.FillImageComboItems(cmbFahuoStatus, imgsPrint,
                  Enum.GetValues(typeof(DeliveryMarks)), new DeliveryMarksHelper(), true, true);
            UIHelper.FillComboItems(cmbOrderStatus,
                Enum.GetValues(typeof(TBOrderStatus)), new TBOrderStatusHelper());
            UIHelper.FillComboItems(cmbDeliveryType,
                Enum.GetValues(typeof(TBDeliveryType)), new TBDeliveryTypeHelper());

            // Batch layout: the buy-info panel and the delivery-type and print-number rows are
            // hidden. Every control is then shifted up by the panel height so that no blank band
            // is left.
            if (_batchEditMode)
            {
                // For example, three rows give the title " 批量编辑3个订单".
                this.Text = " 批量编辑" + _orderRows.Length.ToString() + "个订单";
                pnlBuyInfo.Visible = false;
                lblDeliveryType.Visible = false;
                cmbDeliveryType.Visible = false;
                lblPrintNo.Visible = false;
                txtPrintNO.Visible = false;
                // The waybill label and box move left into the slot of the hidden delivery-type
                // controls; the box takes cmbDeliveryType's Left, which is 82 in the designer.
                lblKDBill.Left = 42;
                txtKDBill.Left = cmbDeliveryType.Left;
                // This includes the hidden panel itself. With the designer's panel height of 187,
                // txtOrderMemo moves from Top 223 to 36.
                foreach (Control c in this.groupControl1.Controls)
                {
                    c.Top = c.Top - pnlBuyInfo.Height;
                }
                // The group box, the form and both buttons shrink or move by the same 187. For
                // example, the group box goes from 529 to 342 and the buttons from 543 to 356.
                this.groupControl1.Height = this.groupControl1.Height - pnlBuyInfo.Height;
                this.Height = this.Height - pnlBuyInfo.Height;
                this.btnSave.Top = this.btnSave.Top - pnlBuyInfo.Height;
                this.btnCancel.Top = this.btnCancel.Top - pnlBuyInfo.Height;
            }
        }

        /// <summary>
        /// Loads the top-level regions into cmbArea1 through UIHelper.LoadStates.
        /// </summary>
        private void InitArea1()
        {
            UIHelper.LoadStates(cmbArea1);
        }

        /// <summary>
        /// Rebuilds the city list for the selected province. Clearing first means that changing the
        /// province never leaves cities from the previous one in the list.
        /// </summary>
        private void InitArea2()
        {
            cmbArea2.Properties.Items.Clear();
            if (cmbArea1.SelectedItem != null)
            {
                // Only a RegionInfo carries a RegionId. The placeholder item or an empty selection
                // leaves the list empty.
                if (cmbArea1.SelectedItem is Garroren.Model.RegionInfo)
                {
                    Garroren.Model.RegionInfo ri = (Garroren.Model.RegionInfo)cmbArea1.SelectedItem;
                    UIHelper.LoadCityOrDistricts(cmbArea2, ri.RegionId);
                }
            }
        }

        /// <summary>
        /// Same as InitArea2, one level down: rebuilds the district list from the selected city's
        /// RegionId.
        /// </summary>
        private void InitArea3()
        {
            cmbArea3.Properties.Items.Clear();
            if (cmbArea2.SelectedItem != null)
            {
                if (cmbArea2.SelectedItem is Garroren.Model.RegionInfo)
                {
                    Garroren.Model.RegionInfo ri = (Garroren.Model.RegionInfo)cmbArea2.SelectedItem;
                    UIHelper.LoadCityOrDistricts(cmbArea3, ri.RegionId);
                }
            }
        }

        /// <summary>
        /// Runs on every province change, including the selections made in LoadData, so the city
        /// list always follows the province shown.
        /// </summary>
        private void cmbArea1_SelectedIndexChanged(object sender, EventArgs e)
        {
            InitArea2();
            // Passes the placeholder down, so an unknown province also shows the placeholder for
            // city. This selection in turn fires cmbArea2_SelectedIndexChanged.
            if (cmbArea1.Text == _sameTip)
            {
                cmbArea2.Properties.Items.Insert(0, new DevExpress.XtraEditors.Controls.ImageComboBoxItem(_sameTip, _sameTip, (-1)));
                cmbArea2.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Rebuilds the districts when the city changes and, like the province handler, passes the
        /// placeholder down to cmbArea3.
        /// </summary>
        private void cmbArea2_SelectedIndexChanged(object sender, EventArgs e)
        {
            InitArea3();
            if (cmbArea2.Text == _sameTip)
            {
                cmbArea3.Properties.Items.Insert(0, new DevExpress.XtraEditors.Controls.ImageComboBoxItem(_sameTip, _sameTip, (-1)));
                cmbArea3.SelectedIndex = 0;
            }
        }

    }
}
