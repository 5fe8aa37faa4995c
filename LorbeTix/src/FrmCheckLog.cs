/*
 * Shows check-log entries in a read-only grid, filtered by shop, check type and the print status
 * of the delivery and ship bills, and marks the loaded entries as read. Each filter combo and the
 * maybe-void toggle rerun BindList. BindList rebuilds a where string from the current control
 * state, loads the matching rows, binds them and writes back read flags for those still unread.
 * The CheckType property must be set before Load to preselect a check type. The mouse handlers
 * share isDrag and startRow to select a range of rows by dragging.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Garroren.BLL;
using Garroren.Model;

namespace LorbeTix
{
    /// <summary>
    /// 验单日志
    /// </summary>
    public partial class FrmCheckLog : BaseForm
    {
        /// <summary>
        /// When true, the two print-status combos are ignored and BindList keeps rows whose
        /// delivery or ship bill is marked HasPrint; btnMaybeError_Click flips it.
        /// </summary>
        private bool _isMaybeError;
        /// <summary>
        /// Set by a left-button press on the grid and cleared on mouse up or leave; while set,
        /// MouseMove extends the selection.
        /// </summary>
        private bool isDrag;
        /// <summary>
        /// Row handle under the last mouse press, used as the fixed end of a drag selection; -1
        /// until the first press.
        /// </summary>
        private int startRow = -1;

        public FrmCheckLog()
        {
            InitializeComponent();
            // Drag selection is wired here, not in the designer, and SelectRows depends on
            // MultiSelect being enabled in InitializeComponent.
            gvCheckLog.MouseDown += gridView_MouseDown;
            gvCheckLog.MouseLeave += gridView_MouseLeave;
            gvCheckLog.MouseMove += gridView_MouseMove;
            gvCheckLog.MouseUp += gridView_MouseUp;
        }
        public CheckType CheckType { get; set; }
        private void FrmCheckLog_Load(object sender, EventArgs e)
        {
            // Both status combos get their items from the PrintMarks values, and BindList later
            // formats the chosen EditValue straight into the filter.
            Helper.UIHelper.FillImageComboItems(cmbDlyBillStatus, imgsPrint, Enum.GetValues(typeof(Data.PrintMarks)), new Data.PrintMarksHelper(), true, false);
            Helper.UIHelper.FillImageComboItems(cmbShipBillStatus, imgsPrint, Enum.GetValues(typeof(Data.PrintMarks)), new Data.PrintMarksHelper(), true, false);
            // BindShops sets the shop combo to index 0, which can already raise
            // cmbShops_SelectedIndexChanged and load the list; BindList is then called once more
            // explicitly.
            BindShops();
            BindList();

            // Indexes 1 and 2 match the combo items for closed and refunded orders. Changing the
            // index raises cmbCheckType_SelectedIndexChanged, which reloads with that filter. Any
            // other CheckType keeps the "--全部--" item.
            if (CheckType == CheckType.CloseOrder)
            {
                //初始化，只出示关单，不出示退款单
                cmbCheckType.SelectedIndex = 1;
            }
            else if (CheckType == CheckType.Refund)
            {
                //初始化，只出示退款单，不出示关单
                cmbCheckType.SelectedIndex = 2;
            }
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// 拖动表格
        /// </summary>
        private void gridView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                isDrag = true;
            }
            // The start row is recorded for any mouse button, but only a left press turns dragging
            // on.
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = gvCheckLog.CalcHitInfo(new Point(e.X, e.Y));
            startRow = info.RowHandle;
        }
        private void gridView_MouseLeave(object sender, EventArgs e)
        {
            isDrag = false;
        }
        private void gridView_MouseMove(object sender, MouseEventArgs e)
        {
            if (isDrag)
            {
                DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = gvCheckLog.CalcHitInfo(new Point(e.X, e.Y));
                // A pointer that is off every row gives a negative handle and is ignored. Rows
                // that are already selected are skipped, so moving inside one row does not
                // reselect it. For example, pressing on row 2 and moving onto row 5 selects rows 2
                // through 5.
                if (info.RowHandle > -1 && !gvCheckLog.IsRowSelected(info.RowHandle))
                {
                    gvCheckLog.SelectRows(startRow, info.RowHandle);
                }
            }
        }
        private void gridView_MouseUp(object sender, MouseEventArgs e)
        {
            isDrag = false;
        }
        private void cmbShops_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindList();
        }
        private void cmbCheckType_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindList();
        }
        private void cmbDlyBillStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindList();
        }
        private void cmbShipBillStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindList();
        }
        private void btnMaybeError_Click(object sender, EventArgs e)
        {
            // The controls are switched before the flag flips, so the true branch leaves
            // maybe-void mode and the false branch enters it. BindList must run after the flip so
            // that it sees the new mode.
            if (_isMaybeError)
            {
                cmbDlyBillStatus.Enabled = true;
                cmbShipBillStatus.Enabled = true;
                btnMaybeError.Text = "可能作废的单据";
            }
            else
            {
                cmbDlyBillStatus.Enabled = false;
                cmbShipBillStatus.Enabled = false;
                btnMaybeError.Text = "<< 返回";
            }
            _isMaybeError = !_isMaybeError;
            BindList();
        }
        private void BindShops()
        {
            // Index 0 stands for all shops; BindList filters by shop only when the index is above
            // 0 and the selected item is a LoginInfo.
            if (cmbShops.Properties.Items.Count > 0)
            {
                cmbShops.Properties.Items.Clear();
            }
            cmbShops.Properties.Items.Add("--全部--");
            foreach (Data.LoginInfo item in Biz.UserService.LoginUsers)
            {
                cmbShops.Properties.Items.Add(item);
            }

            cmbShops.SelectedIndex = 0;
        }
        private void BindList()
        {
            Data.LoginInfo li = null;
            string where = "";
            // Single quotes in the ident are doubled, so an ident of O'Ha becomes 'O''Ha' inside
            // the string literal.
            if (cmbShops.SelectedIndex > 0)
            {
                li = cmbShops.SelectedItem as Data.LoginInfo;
                if (li != null)
                {
                    where += where.Length > 0 ? " AND " : "";
                    where = string.Format("[ShopType]='{0}' AND [ShopIdent] = '{1}'", li.ShopType, (li.ShopIdent ?? "").Replace("'", "''"));
                }
            }
            // Index 0 adds no clause. Each clause gets an AND prefix only when where is already
            // non-empty, so a shop plus index 2 gives [ShopType]='…' AND [ShopIdent] = '…' AND
            // [CheckType] = (int)Refund.
            if (cmbCheckType.SelectedIndex > 0)
            {
                if (cmbCheckType.SelectedIndex == 1)
                {
                    where += where.Length > 0 ? " AND " : "";
                    where += string.Format(" [CheckType] = {0}", (int)CheckType.CloseOrder);
                }
                else if (cmbCheckType.SelectedIndex == 2)
                {
                    where += where.Length > 0 ? " AND " : "";
                    where += string.Format(" [CheckType] = {0}", (int)CheckType.Refund);
                }
            }
            // In maybe-void mode, one clause matches a row if either bill is printed; otherwise
            // each status combo adds its own equality clause.
            if (_isMaybeError)
            {
                where += where.Length > 0 ? " AND " : "";
                where += string.Format(" ([DlyBillStatus] = {0} OR [ShipBillStatus] = {1})", (int)Data.PrintMarks.HasPrint, (int)Data.PrintMarks.HasPrint);
            }
            else
            {
                // Index 0 counts as no filter; the EditValue of the chosen item is written into
                // the clause as it is.
                if (cmbDlyBillStatus.SelectedIndex > 0)
                {
                    where += where.Length > 0 ? " AND " : "";
                    where += string.Format(" [DlyBillStatus] = {0}", cmbDlyBillStatus.EditValue);
                }
                if (cmbShipBillStatus.SelectedIndex > 0)
                {
                    where += where.Length > 0 ? " AND " : "";
                    where += string.Format(" [ShipBillStatus] = {0}", cmbShipBillStatus.EditValue);
                }
            }
            CheckLog bll = new CheckLog();
            // When no filter is chosen, an empty where string is passed.
            List<CheckLogInfo> rows = bll.GetModelList(where);
            gcCheckLog.DataSource = rows;
            //更新未读标记
            List<CheckLogInfo> unreads = rows.FindAll(delegate(CheckLogInfo o){ return !o.IsRead; } );
            // Read flags are written through the objects that Clone returns, not through the bound
            // rows. Items whose clone is not a CheckLogInfo are skipped. Update receives one copy
            // for each unread row shown, which may be an empty list.
            List<CheckLogInfo> updates = new List<CheckLogInfo>();
            CheckLogInfo newRow;
            foreach(CheckLogInfo item in unreads)
            {
                newRow = item.Clone() as CheckLogInfo;
                if (newRow != null)
                {
                    newRow.IsRead = true;
                    updates.Add(newRow);
                }
            }
            bll.Update(updates);
        }
        private void gvCheckLog_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            // Negative handles belong to rows that are not data rows, so only data rows are
            // styled.
            if (e.RowHandle > -1)
            {
                CheckLogInfo row = gvCheckLog.GetRow(e.RowHandle) as CheckLogInfo;
                if (row != null && !row.IsRead)
                {
                    //未读的行设为粗体
                    e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                }
            }

        }
    }
}
