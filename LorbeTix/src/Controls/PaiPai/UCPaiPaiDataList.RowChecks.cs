/*
 * Shows a list of trades in a DevExpress grid (gcOrder/gvOrder) and marks rows whose data has
 * problems. Assigning TradeList tags each row with a shop-type image value and a blacklist flag,
 * rebinds the grid and calls CheckRowErrors. CheckRowErrors starts a background thread that runs
 * every per-row check and records the results in _tipErrorInfo, a map from row handle to column
 * name to ErrorInfo, through SetTipErrorInfo. The cell painter, row-indicator painter and tooltip
 * handler read that map only through Monitor.TryEnter, so while a validation pass holds the lock
 * they skip the marks instead of waiting. Sorting triggers a new pass, because the map is keyed by
 * row handle and sorting changes which trade each handle points to.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using LorbeTix.Biz;
using LorbeTix.Data;
using LorbeTix.Forms;
using LorbeTix.Helper;
using Garroren.BLL;
using Garroren.Model;

namespace LorbeTix.Controls.PaiPai
{
    public partial class UCPaiPaiDataList : UserControl
    {
        /// <summary>
        /// Opens the export dialog on the order grid, without the detail view, and offers to open
        /// the written file only when the dialog returns OK. Columns are re-fitted from the saved
        /// configuration afterwards, whether or not the export happened.
        /// </summary>
        public void ExportView()
        {
            FrmExport myfrm = new FrmExport();
            myfrm.GridControl = gcOrder;
            myfrm.StartPosition = FormStartPosition.CenterScreen;
            myfrm.ReportCaption = "淘打订单列表";
            myfrm.HasDetailView = false;
            if (myfrm.ShowDialog() == DialogResult.OK)
            {
                if (UIHelper.ShowMessage("导出成功，现在要打开文件吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    PlatformHelper.OpenFile(myfrm.FileName);
                }
            }
            _listTradeColumns.FitColumnsByConfig();
        }

        /// <summary>
        /// The setter's order matters: columns are rebuilt, rows are annotated, both grids are
        /// unbound and then rebound, and only then is validation restarted. The detail grid is left
        /// empty here.
        /// </summary>
        public List<Garroren.Model.TradeInfo> TradeList
        {
            get
            {
                return this.tradeListSource;
            }
            set
            {
                this.tradeListSource = value;
                _listTradeColumns.UpdateAllColumns();
                _listOrderColumns.UpdateAllColumns();
                if (this.tradeListSource != null)
                {
                    foreach (Garroren.Model.TradeInfo row in tradeListSource)
                    {                        
                        // Taobao rows get 1, PaiPai rows get 0, and every other shop type gets
                        // 255.
                        if (ShopTypeInfo.IsTaoBao(row.ShopType))
                        {
                            row.IMImage = 1;
                        }
                        else if (ShopTypeInfo.IsPaiPai(row.ShopType))
                        {
                            row.IMImage = 0;
                        }
                        else
                        {
                            row.IMImage = 255;
                        }

                        // gvOrder_RowStyle reads IsBlack and paints the row red unless a refund
                        // colour takes precedence.
                        row.IsBlack = GeneralHandler.GetBlackBuyer(row, row.BuyerIdent);
                    }
                }
                // Setting the sources to null first makes the grid rebind even when the same list
                // instance is assigned again.
                this.gcOrder.DataSource = null;
                this.gcOrderDetail.DataSource = null;
                this.gcOrder.DataSource = tradeListSource;

                // RowCount is never -1, so the CheckRowErrors call below always sees a change and
                // starts a full validation pass.
                this._totalRowCount = -1;
                CheckRowErrors();
                _listTradeColumns.FitColumnsByConfig();
                _listOrderColumns.FitColumnsByConfig();
            }
        }

        /// <summary>
        /// 是否关闭联想
        /// </summary>
        public string ThinkNo
        {
            // The only value the shown code tests for is "关闭联想", in gcOrder_ProcessGridKey, where
            // it makes Enter move focus to the next row.
            get { return thinkNo; }
            set { thinkNo = value; }
        }

        /// <summary>
        /// 获取或设置商品明细表单的高度
        /// </summary>
        public int GcOrderDetailHeight
        {
            get { return this.gcOrderDetail.Height; }
            set { this.gcOrderDetail.Height = value; }
        }
        /// <summary>
        /// 获取或设置列表和商品明细之间分隔条的位置
        /// </summary>
        public int SplitPosition
        {
            get { return this.splitContainerControl1.SplitterPosition; }
            set { this.splitContainerControl1.SplitterPosition = value; }
        }

        /// <summary>
        /// 初始化快递公司
        /// </summary>
        private void InitMD()
        {
            // Each row's FormName becomes one combo item. If the table has no rows, rcmbMD keeps
            // its old items and the two EMS names are not added either. The EMS names are appended
            // only when EMS print settings exist with a non-empty SysAccount.
            DataTable dt = userKDFormBll.GetList(false);
            List<string> lts = new List<string>();
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string formName = dt.Rows[i]["FormName"].ToString();
                    lts.Add(formName);
                }

                if (GeneralHandler.EmsPrintSettingInfo != null && !string.IsNullOrEmpty(GeneralHandler.EmsPrintSettingInfo.SysAccount))
                {
                    lts.Add(EMSHelper.EMSTemperatureSensitiveNameE);
                    lts.Add(EMSHelper.EMSTemperatureSensitiveNameS);
                }
                FillComboItems(rcmbMD, lts);
            }
        }

        /// <summary>
        /// Replaces the combo's items with the list in its given order; duplicates are kept as they
        /// are.
        /// </summary>
        private void FillComboItems(RepositoryItemComboBox cmb, List<string> list)
        {
            cmb.Items.Clear();
            foreach (string v in list)
            {
                cmb.Items.Add(v);
            }
        }

        /// <summary>
        /// 选中和当前行相同的订单
        /// </summary>
        /// <param name="way">判断方式</param>
        /// <param name="value">判断值</param>
        private void SelectedSameWayTrade(string way, object value)
        {
            // Replaces the selection rather than adding to it: every trade whose field equals
            // value becomes selected and all the others are deselected. An unrecognised way string
            // leaves every IsSelected flag unchanged, and a data source that is not a
            // List<TradeInfo> does nothing.
            List<TradeInfo> listTrade = gcOrder.DataSource as List<TradeInfo>;
            if (listTrade != null && listTrade.Count > 0)
            {
                foreach (TradeInfo t in listTrade)
                {
                    switch (way)
                    {
                        case "SellerFlag":
                            t.IsSelected = t.SellerFlag.Equals(value);
                            break;
                        case "TransportType":
                            t.IsSelected = t.TransportType.Equals(value);
                            break;
                        case "DlyForm":
                            t.IsSelected = t.DlyForm.Equals(value);
                            break;
                        case "DlyCorp":
                            t.IsSelected = t.DlyCorp.Equals(value);
                            break;
                        case "DlyBillStatus":
                            t.IsSelected = t.DlyBillStatus.Equals(value);
                            break;
                        case "ShipBillStatus":
                            t.IsSelected = t.ShipBillStatus.Equals(value);
                            break;
                        case "ShipStatus":
                            t.IsSelected = t.ShipStatus.Equals(value);
                            break;
                    }
                }
            }
        }

        private void gvOrder_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            // Only left clicks on data rows are handled; negative handles are not data rows.
            if (e.RowHandle > -1 && e.Button == MouseButtons.Left)
            {
                if (e.Column == this.colIsSelected)
                {
                    object obj = this.gvOrder.GetRow(e.RowHandle);
                    if (obj is TradeInfo)
                    {
                        TradeInfo trade = obj as TradeInfo;
                        // The cell is refreshed explicitly so the toggled check box is redrawn
                        // right away.
                        trade.IsSelected = !trade.IsSelected;
                        this.gvOrder.RefreshRowCell(e.RowHandle, e.Column);
                    }
                }
                else if (e.Column == this.colBuyerIdentContact)
                {
                    object obj = this.gvOrder.GetRow(e.RowHandle);
                    if (obj is TradeInfo)
                    {
                        TradeInfo trade = obj as TradeInfo;
                        if (!string.IsNullOrEmpty(trade.BuyerIdent))
                        {
                            // Taobao buyers open the WW contact and PaiPai buyers the QQ contact.
                            // Other shop types and an empty BuyerIdent do nothing.
                            if (ShopTypeInfo.IsTaoBao(trade.ShopType))
                            {
                                WebHelper.OpenHelpWW(trade.BuyerIdent);
                            }
                            else if (ShopTypeInfo.IsPaiPai(trade.ShopType))
                            {
                                WebHelper.OpenHelpQQ(trade.BuyerIdent);
                            }
                        }
                    }
                }
            }
        }

        private void gvOrder_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            bool tipLocked = false;
            try
            {
                // TryEnter never blocks. If the validation thread holds the map, the cell is drawn
                // normally and its mark reappears on a later repaint. tipLocked records whether
                // the finally block must release the lock.
                if (!(tipLocked = Monitor.TryEnter(this._tipErrorInfo))) return;
                if (e.RowHandle > -1 && this._tipErrorInfo.ContainsKey(e.RowHandle) && this._tipErrorInfo[e.RowHandle].ContainsKey(e.Column.Name))
                {
                    ErrorInfo errorInfo = this._tipErrorInfo[e.RowHandle][e.Column.Name];
                    // The icon is drawn 2 px in from the cell corner, and the text is shifted 18
                    // px right with its width reduced by the same amount. Example: a cell at
                    // X=100, width 80 gets the icon at X=102 and text in X=118, width 62.
                    Rectangle r = e.Bounds;
                    r.Offset(2, 2);
                    e.Graphics.DrawImage(this.imgTipIcos.Images[errorInfo.ImgIndex], r.Location);
                    r.Offset(-2, -2);
                    r.Width = r.Width - 18;
                    r.X = r.X + 18;
                    e.Appearance.DrawString(e.Cache, e.DisplayText, r);
                    // Handled stops the grid's default painting, which would otherwise draw the
                    // text over the icon.
                    e.Handled = true;
                }
            }
            catch (System.Exception ex)
            {
                Logger.Error("gvOrder_CustomDrawCell:" + ex.ToString());
            }
            finally
            {
                if (tipLocked) Monitor.Exit(this._tipErrorInfo);
            }
        }

        private void gvOrder_CustomDrawColumnHeader(object sender, DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventArgs e)
        {
            //锁定列，增加LOCK图标
            if (e.Column != null && e.Column.ReadOnly)
            {
                // The StartsWith check adds the two leading spaces only once, even though this
                // runs on every header paint. A caption that already starts with a space is left
                // unchanged.
                if (!e.Column.Caption.StartsWith(" "))
                {
                    e.Column.Caption = "  " + e.Column.Caption;
                }
                int imgSize = 12;
                Rectangle r = e.Bounds;
                // The 12 px icon is centred vertically. Example: a 20 px header puts it 4 px below
                // the top edge and 1 px in from the left.
                Rectangle imgRect = new Rectangle(r.X + 1, r.Y + (r.Height - imgSize) / 2, imgSize, imgSize);
                // The default header is painted first so the lock icon lands on top of it.
                e.Painter.DrawObject(e.Info);
                e.Graphics.DrawImage(global::LorbeTix.Properties.Resources.lock_16, imgRect);
                e.Handled = true;
            }
        }

        private void gvOrder_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            //当前行，数据不完整，增加！ICON图标
            if (!Monitor.TryEnter(this._tipErrorInfo)) return;
            try
            {
                if (e.RowHandle > -1 && this._tipErrorInfo.ContainsKey(e.RowHandle))
                {
                    Dictionary<string, ErrorInfo> errorInfos = this._tipErrorInfo[e.RowHandle];
                    // A row whose only mark is on the delivery-form column gets no warning icon,
                    // although that cell still shows its own mark.
                    if (errorInfos.Count == 1 && errorInfos.ContainsKey(colDlyForm.Name))
                    {
                        // Returning inside the try block still runs the finally block, so the lock
                        // is released.
                        return;
                    }

                    Rectangle r = e.Bounds;
                    Rectangle imgRect = new Rectangle(r.X + 2, r.Y + (r.Height - 12) / 2, 12, 12);
                    e.Painter.DrawObject(e.Info);
                    e.Graphics.DrawImage(global::LorbeTix.Properties.Resources.Warning, imgRect);
                    e.Handled = true;
                }
            }
            finally
            {
                Monitor.Exit(this._tipErrorInfo);
            }
        }

        /// <summary>
        /// 处理全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gcOrder_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = this.gvOrder.CalcHitInfo(e.Location);
                // The IsSelected header's ImageIndex doubles as the select-all state. Index 0
                // means a click selects everything and switches the image to 1; any other index
                // unselects everything and switches back to 0.
                if (hitInfo.InColumnPanel && hitInfo.Column == this.colIsSelected)
                {
                    int imgIndex = hitInfo.Column.ImageIndex;
                    if (imgIndex == 0)
                    {
                        this.colIsSelected.ImageIndex = 1;
                        SelectedAllData();
                    }
                    else
                    {
                        this.colIsSelected.ImageIndex = 0;
                        UnSelectedAllData();
                    }
                }
            }
        }

        /// <summary>
        /// 检查行错误，如收货地址不一样、地址不完整、运费小于等于O等。
        /// </summary>
        public void CheckRowErrors()
        {
            bool isChanged = false;
            // Revalidation happens only when the row count has changed or, at the same count, when
            // exactly one sort column is active and it differs in column or direction from the
            // last one recorded. With no sort or a multi-column sort at an unchanged count,
            // nothing runs.
            if (this._totalRowCount != gvOrder.RowCount)
            {
                _totalRowCount = this.gvOrder.RowCount;
                isChanged = true;
            }
            else
            {
                if (gvOrder.SortInfo.Count == 1)
                {
                    DevExpress.XtraGrid.Columns.GridColumnSortInfo columnSortInfo = gvOrder.SortInfo[0];
                    if (_columnSortInfo == null || columnSortInfo.Column != _columnSortInfo.Column || columnSortInfo.SortOrder != _columnSortInfo.SortOrder)
                    {
                        _columnSortInfo = columnSortInfo;
                        isChanged = true;
                    }
                }
            }

            if (!isChanged) return;

            // A running pass is aborted and joined before the map is cleared, so at most one
            // validation thread exists and no marks from the old pass survive.
            if (t_CheckRowErrors != null)
            {
                t_CheckRowErrors.Abort();
                t_CheckRowErrors.Join();
                lock (_tipErrorInfo) _tipErrorInfo.Clear();
                t_CheckRowErrors = null;
            }

            // The thread holds the lock for the whole rebuild. That is why the paint and tooltip
            // handlers use TryEnter and skip marks instead of waiting on it.
            ThreadStart threadStart = delegate()
            {
                // The lock serialises the clear-and-rebuild of _tipErrorInfo; the paint and
                // tooltip handlers take it too and skip the marks while this runs.
                lock (_tipErrorInfo)
                {
                    #region 清空Tip信息
                    _tipErrorInfo.Clear();

                    List<TradeInfo> dv = this.gvOrder.DataSource as List<TradeInfo>;
                    /// 如果没有列表数据，返回
                    if (dv == null) return;
                    if (dv != null && dv.Count > 0)
                    {
                        //检查联系方式
                        for (int i = 0; i < dv.Count; i++)
                        {
                            // The loop counter is passed as a row handle, so each check reads the
                            // trade at that grid position and follows the current sort.
                            CheckRowErrors(i);
                        }
                    }
                    #endregion
                }
            };
            // As a background thread it does not keep the process alive on exit.
            t_CheckRowErrors = new Thread(threadStart) { IsBackground = true, Priority = ThreadPriority.AboveNormal };
            t_CheckRowErrors.Start();
        }

        /// <summary>
        /// 检查行错误，如收货地址不一样、地址不完整、运费小于等于O等。
        /// </summary>
        private void CheckRowErrors(int rowHandle)
        {
            // Each check writes its message for its column, or clears that column's mark when the
            // message is empty through SetTipErrorInfo. The imgIndex picks the icon from
            // imgTipIcos: 0 for post fee, phone and address; 2 for state, city, district, delivery
            // form and bill number; 1 for a failed receiver-name check.
            List<TradeInfo> dv = this.gvOrder.DataSource as List<TradeInfo>;
            if (dv == null) return;
            if (dv != null && rowHandle >= 0)
            {
                string vResult = "";
                int imgIndex = 0;
                // The trade comes from the grid's row handle, not from the list index, so marks
                // line up with the rows as they are displayed.
                TradeInfo row = this.gvOrder.GetRow(rowHandle) as TradeInfo;
                if (row == null) return;
                //检查运费
                _CheckTotalPostFee(row, out vResult);
                imgIndex = 0;
                SetTipErrorInfo(rowHandle, this.colTotalPostFee, vResult, imgIndex);

                //检查地址
                _CheckRowShipArea1(row, out vResult);
                imgIndex = 2;
                SetTipErrorInfo(rowHandle, this.colReceiverState, vResult, imgIndex);
                _CheckRowShipArea2(row, out vResult);
                imgIndex = 2;
                SetTipErrorInfo(rowHandle, this.colReceiverCity, vResult, imgIndex);
                _CheckRowShipArea3(row, out vResult);
                imgIndex = 2;
                SetTipErrorInfo(rowHandle, this.colReceiverDistrict, vResult, imgIndex);
                //检查联系方式
                _CheckRowTelAndCell(row, out vResult);
                imgIndex = 0;
                SetTipErrorInfo(rowHandle, this.colReceiverPhone, vResult, imgIndex);
                // Phone and mobile receive the same message. The row-indicator tooltip drops the
                // phone entry when a mobile entry exists, so the text is not shown twice.
                SetTipErrorInfo(rowHandle, this.colReceiverMobile, vResult, imgIndex);
                //检查面单        
                _CheckRowMianDan(row, out vResult);
                imgIndex = 2;
                SetTipErrorInfo(rowHandle, colDlyForm, vResult, imgIndex);
                //检查物流单号
                _CheckRowKDDan(row, out vResult);
                imgIndex = 2;
                SetTipErrorInfo(rowHandle, colDlyBillNo, vResult, imgIndex);
                //检查同一用户的地址信息
                CheckRowShipAddr(row, rowHandle, dv);

                CheckReceiverName(row, rowHandle, dv);
            }
        }

        /// <summary>
        /// 检查同一家会员的收货地址是否相同
        /// </summary>
        /// <param name="row"></param>
        /// <param name="rowHandle"></param>
        /// <param name="dv"></param>
        private void CheckRowShipAddr(TradeInfo row, int rowHandle, List<TradeInfo> dv)
        {
            string vResult = "";
            int imgIndex = 0;
            // A failed basic address check is recorded and the comparison between rows is skipped.
            if (!_CheckRowShipAddr(row, out vResult))
            {
                imgIndex = 0;
                SetTipErrorInfo(rowHandle, colReceiverAddress, vResult, imgIndex);
                return;
            }
            // The rows are matched by BuyerIdent alone and compared with the first match in list
            // order, not grid order. Example: a buyer with rows in list order A, A, B gets a mark
            // only on B; in order B, A, A both A rows are marked and B is not. If no difference is
            // found, the basic check's message is passed through as it is.
            List<TradeInfo> drs = dv.FindAll(delegate(TradeInfo o)
            {
                return o.BuyerIdent == row.BuyerIdent;
            });
            if (drs.Count > 1)
            {
                TradeInfo temp = drs[0];
                string addr = TBOrderService.JoinAddress(row, "");
                string tempAddr = TBOrderService.JoinAddress(temp, "");
                if (addr != tempAddr)
                {
                    imgIndex = 0;
                    vResult = "同一买家会员名的省、市、区、详细地址不同，将分别打单。";
                }
            }
            SetTipErrorInfo(rowHandle, this.colReceiverAddress, vResult, imgIndex);
        }

        /// <summary>
        /// 检查同一家会员的收货人是否相同
        /// </summary>
        /// <param name="row"></param>
        /// <param name="rowHandle"></param>
        /// <param name="dv"></param>
        private void CheckReceiverName(TradeInfo row, int rowHandle, List<TradeInfo> dv)
        {
            string vResult = "";
            int imgIndex = 0;
            // A failed basic check is recorded with icon 1, and the comparison is skipped.
            if (_CheckReceiverName(row, out vResult) == false)
            {
                imgIndex = 1;
                SetTipErrorInfo(rowHandle, this.colReceiverName, vResult, imgIndex);
                return;
            }
            List<TradeInfo> drs = dv.FindAll(delegate(TradeInfo o)
            {
                // Rows match on shop type, shop and buyer. The emptiness test is on the row being
                // checked, so when its ReceiverName is empty nothing matches and only the basic
                // check's message applies.
                return o.ShopType == row.ShopType && o.ShopIdent == row.ShopIdent && o.BuyerIdent == row.BuyerIdent && !string.IsNullOrEmpty(row.ReceiverName);
            });
            if (drs.Count > 1)
            {
                TradeInfo temp = drs[0];
                // As with addresses, the comparison is against the first matching trade in list
                // order.
                if (row.ReceiverName != temp.ReceiverName)
                {
                    imgIndex = 0;
                    vResult = "同一买家会员名的收货人姓名不同，将分别打单。";
                }
            }
            SetTipErrorInfo(rowHandle, this.colReceiverName, vResult, imgIndex);
        }
        /// <summary>
        /// 设置提示错误信息
        /// </summary>
        /// <param name="rowHandle"></param>
        /// <param name="column"></param>
        /// <param name="msg"></param>
        /// <param name="imgIndex"></param>
        private void SetTipErrorInfo(int rowHandle, GridColumn column, string msg,int imgIndex)
        {
            // An empty message clears that column's mark, and the row entry is removed once it has
            // no marks left, so ContainsKey(rowHandle) means the row has at least one problem.
            // Edits on the UI thread take the same lock as the background validation pass.
            lock (_tipErrorInfo)
            if (msg != "")
            {
                // Monitor is re-entrant, so calls from the validation thread, which already holds
                // this lock, go ahead without blocking.
                if (!_tipErrorInfo.ContainsKey(rowHandle))
                {
                    _tipErrorInfo.Add(rowHandle, new Dictionary<string, ErrorInfo>());
                }
                // Entries are keyed by column.Name. An existing ErrorInfo is updated in place
                // instead of being replaced.
                if (_tipErrorInfo[rowHandle].ContainsKey(column.Name))
                {
                    _tipErrorInfo[rowHandle][column.Name].Update(msg, imgIndex);
                }
                else
                {
                    _tipErrorInfo[rowHandle].Add(column.Name, new ErrorInfo(msg, imgIndex));
                }
            }
            else
            {
                if (_tipErrorInfo.ContainsKey(rowHandle) && _tipErrorInfo[rowHandle].ContainsKey(column.Name))
                {
                    _tipErrorInfo[rowHandle].Remove(column.Name);
                    // Removing an empty row entry keeps the row indicator and the tooltip lookups
                    // from finding rows that have no marks left.
                    if (_tipErrorInfo[rowHandle].Count == 0)
                    {
                        _tipErrorInfo.Remove(rowHandle);
                    }
                }
            }
        }

        private void toolTipGridView_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // Only gvOrder on gcOrder gets tooltips; the detail grid and other views are ignored.
            if (e.SelectedControl != this.gcOrder)
                return;

            ToolTipControlInfo info = null;
            //获取光标下指定位置处的视图
            GridView view = this.gcOrder.GetViewAt(e.ControlMousePosition) as GridView;
            //检查是否为：gvOrder
            if (view != this.gvOrder) return;
            //根据数据源判断
            object dataSource = this.gvOrder.DataSource;
            //示例：检查当前位置处的cell
            GridHitInfo gridHitInfo = view.CalcHitInfo(e.ControlMousePosition);
            int imgIndex = -1;
            // The try block is the body of this if statement, so the finally block runs, and
            // releases the lock, only after TryEnter has succeeded. When the map is busy or the
            // pointer is not over a data row, info stays null.
            if (gridHitInfo.RowHandle >= 0 && Monitor.TryEnter(this._tipErrorInfo))
            try
            {
                // The tooltip's identity object combines the hit area and the row handle, for
                // example "RowIndicator5".
                object o = gridHitInfo.HitTest.ToString() + gridHitInfo.RowHandle.ToString();
                if (gridHitInfo.HitTest == GridHitTest.RowIndicator && this._tipErrorInfo.ContainsKey(gridHitInfo.RowHandle))
                {
                    StringBuilder sbResult = new StringBuilder();
                    int i = 0;
                    Dictionary<string, ErrorInfo> errorInfo = _tipErrorInfo[gridHitInfo.RowHandle];
                    foreach (KeyValuePair<string, ErrorInfo> kv in errorInfo)
                    {
                        // The phone entry is skipped when a mobile entry also exists, because
                        // CheckRowErrors stores the same message under both columns.
                        if (kv.Key.Equals(colReceiverPhone.Name) && errorInfo.ContainsKey(colReceiverMobile.Name))
                        {
                            continue;
                        }
                        if (i > 0)
                        {
                            sbResult.Append("\r\n");
                        }
                        sbResult.Append(kv.Value.ErrorMsg);
                        i++;
                    }
                    info = new ToolTipControlInfo(o, sbResult.ToString());
                    // The screen position is this control's top-left corner on screen plus the
                    // pointer offset within the grid.
                    Point p1 = Parent.PointToScreen(this.Location);
                    info.ToolTipPosition = new Point(p1.X + e.ControlMousePosition.X, p1.Y + e.ControlMousePosition.Y);
                    info.ToolTipLocation = ToolTipLocation.BottomCenter;
                    imgIndex = 0;
                }
                else if (gridHitInfo.Column != null && this._tipErrorInfo.ContainsKey(gridHitInfo.RowHandle) && _tipErrorInfo[gridHitInfo.RowHandle].ContainsKey(gridHitInfo.Column.Name))
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (KeyValuePair<string, ErrorInfo> kv in this._tipErrorInfo[gridHitInfo.RowHandle])
                    {
                        // Only the hovered column's message and its icon index are used.
                        if (kv.Key == gridHitInfo.Column.Name)
                        {
                            sb.Append(kv.Value.ErrorMsg);
                            imgIndex = kv.Value.ImgIndex;
                            break;
                        }
                    }
                    info = new ToolTipControlInfo(o, sb.ToString());
                    Point p1 = Parent.PointToScreen(this.Location);
                    info.ToolTipPosition = new Point(p1.X + e.ControlMousePosition.X, p1.Y + e.ControlMousePosition.Y);
                    info.ToolTipLocation = ToolTipLocation.BottomLeft;
                }
                else if (gridHitInfo.Column == colColor)
                {
                    TradeInfo row = this.gvOrder.GetRow(gridHitInfo.RowHandle) as TradeInfo;
                    if (row != null)
                    {
                        // The colour column explains the row's ColorMark. Values other than the
                        // four listed leave info null, so no tooltip is shown.
                        switch ((ColorMarks)row.ColorMark)
                        {
                            case ColorMarks.Red:
                                info = new ToolTipControlInfo(o, "红色表示：订单无任何问题，可打印");
                                break;
                            case ColorMarks.Green:
                                info = new ToolTipControlInfo(o, "绿色表示：订单地址电话有缺漏、总运费为0等");
                                break;
                            case ColorMarks.Blue:
                                info = new ToolTipControlInfo(o, "蓝色表示：订单买家会员名、地址、收件人不同");
                                break;
                            case ColorMarks.Orange:
                                info = new ToolTipControlInfo(o, "桔色表示：订单发货失败，需二次或手工发货");
                                break;
                        }
                        if (info != null)
                        {
                            Point p1 = Parent.PointToScreen(this.Location);
                            info.ToolTipPosition = new Point(p1.X + e.ControlMousePosition.X, p1.Y + e.ControlMousePosition.Y);
                            info.ToolTipLocation = ToolTipLocation.RightTop;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this._tipErrorInfo);
            }

            if (info != null)
            {
                //指定当前活动的tooltip 对象
                e.Info = info;
            }
            //设置tooltip图标
            this.toolTipGridView.ImageIndex = imgIndex;
        }

        private void gvOrder_StartSorting(object sender, EventArgs e)
        {
            if (gvOrder.SortInfo.Count == 1)
            {
                GridColumnSortInfo columnSortInfo = gvOrder.SortInfo[0];
                // Sorting by pay duration inserts pay time as the first sort key in the same
                // direction, so rows end up ordered by pay time. With two sort keys active,
                // CheckRowErrors' single-column comparison does not register this sort.
                if (columnSortInfo.Column == this.colPayDuration)
                {
                    GridColumnSortInfo itemPayTime = new GridColumnSortInfo(this.colPayTime, columnSortInfo.SortOrder);
                    gvOrder.SortInfo.Insert(0, itemPayTime);
                }
            }
        }

        private void gvOrder_EndSorting(object sender, EventArgs e)
        {
            // Revalidates only if CheckRowErrors detects a row-count or single-column sort change.
            this.CheckRowErrors();
        }

        /// <summary>
        /// 处理订单列表的行样式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvOrder_RowStyle(object sender, RowStyleEventArgs e)
        {
            if (e.RowHandle > -1)
            {
                TradeInfo trade = gvOrder.GetRow(e.RowHandle) as TradeInfo;
                if (trade != null)
                {
                    // A refund status of 1 takes precedence, so a refunded blacklisted trade shows
                    // cyan, not red.
                    if (trade.RefundStatus == 1)
                    {
                        e.Appearance.BackColor = System.Drawing.Color.Cyan;
                    }
                    else if (trade.IsBlack)
                    {
                        e.Appearance.BackColor = System.Drawing.Color.Red;
                    }
                }
            }
        }

        /// <summary>
        /// 控制货到付款元素能否送达的行样式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvOrder_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // Only the reachability column is styled. Reachable 0 and any value other than 1 to 3
            // keep the default look.
            if (e.RowHandle > -1 && e.Column == this.colReachableDesc)
            {
                TradeInfo trade = gvOrder.GetRow(e.RowHandle) as TradeInfo;
                if (trade != null)
                {
                    switch (trade.Reachable)
                    {
                        case 0:

                            break;
                        case 1: e.Appearance.BackColor = System.Drawing.Color.LightGreen;
                            break;
                        case 2: e.Appearance.BackColor = System.Drawing.Color.Orange;
                            break;
                        case 3: e.Appearance.BackColor = System.Drawing.Color.Silver;
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// 处理Enter键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gcOrder_ProcessGridKey(object sender, KeyEventArgs e)
        {
            // Enter moves to the next row only when ThinkNo is "关闭联想"; otherwise the key is left
            // to the grid.
            if (ThinkNo == "关闭联想" && e.KeyData == Keys.Enter)
            {
                this.gvOrder.MoveNext();
                return;
            }
        }
        /// <summary>
        /// 下一行
        /// </summary>
        public void MoveNext()
        {
            this.gvOrder.MoveNext();
        }
        /// <summary>
        /// 上一行
        /// </summary>
        public void MovePrev()
        {
            this.gvOrder.MovePrev();
        }
        /// <summary>
        /// 第一行
        /// </summary>
        public void MoveFirst()
        {
            this.gvOrder.MoveFirst();
        }
        /// <summary>
        /// 最后一行
        /// </summary>
        public void MoveLast()
        {
            this.gvOrder.MoveLast();
        }
        /// <summary>
        /// 当前索引
        /// </summary>
        /// <returns></returns>
        public int CurrentIndex()
        {
            // This is the index into the bound list rather than the on-screen position, so it
            // stays tied to the same trade after sorting.
            return gvOrder.GetFocusedDataSourceRowIndex();
        }

        /// <summary>
        /// 获取当前行订单
        /// </summary>
        /// <returns></returns>
        public TradeInfo SelectedCurrentRowTrade()
        {
            // Uses the binding context's current position as an index into the bound list. A null
            // or empty list, or a negative position, returns null.
            List<TradeInfo> trades = gcOrder.DataSource as List<TradeInfo>;
            if (trades != null && trades.Count > 0)
            {
                int pos = this.gcOrder.BindingContext[gvOrder.DataSource].Position;
                if (pos >= 0)
                {
                    return trades[pos];
                }
            }
            return null;
        }
        private void miDeleteChecked_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The click is forwarded to whatever deleteCheckedHandler has been assigned; if none
            // is set, the click does nothing.
            if (deleteCheckedHandler != null)
            {
                deleteCheckedHandler.Invoke(sender, e);
            }
        }
    }
}
