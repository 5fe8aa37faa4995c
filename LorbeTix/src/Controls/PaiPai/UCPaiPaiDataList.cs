/*
 * Shows trades in a master grid, with a panel of fields and a detail grid for the selected trade's
 * order lines. The constructor fills the image combo editors, sets how columns filter and adds a
 * group row count; Load then fits both grids' columns through their column helpers. Pressing the
 * left button on the trade grid and dragging extends a row selection from the row where the press
 * began. Each selection change copies the first selected trade into the side panel and queries its
 * orders for the detail grid. The column header menu gains items to save, load and clear filter
 * conditions, and data cells open the trade popup menu.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using LorbeTix.Data;
using LorbeTix.Helper;

using Garroren.Model;
using Garroren.BLL;

namespace LorbeTix.Controls.PaiPai
{
    public partial class UCPaiPaiDataList : UserControl
    {
        /// <summary>
        /// Logger named after the declaring type through reflection; here it only records a failure
        /// to apply a loaded filter string.
        /// </summary>
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #region 单元 传参
        /// <summary>
        /// Callbacks a containing form assigns for trade actions; because these are public fields
        /// and not events, assigning one replaces any earlier handler instead of adding to it.
        /// </summary>
        public EditTradeEventHandler editHandler;
        public DeleteTradeEventHandler deleteHandler;
        public DlyBillNoRemaindEventHandler dlyBillNoRemaindHandler;
        public DeleteTradeCheckedEventHandler deleteCheckedHandler;
        public PrintTradeEventHandler printTradeHandler;
        #endregion

        #region 变量定义
        UserKDForms userKDFormBll = new UserKDForms();
        Trade tradeBll = new Trade();
        /// <summary>
        /// Column helpers created in the constructor, each bound to one grid view; Load calls
        /// FitColumnsByConfig on both.
        /// </summary>
        LorbeTix.Biz.ListColumns _listTradeColumns;
        LorbeTix.Biz.ListColumns _listOrderColumns;
        Rules rulesBll = new Rules();
        AppConfig appConfigBll = new AppConfig();

        /// <summary>
        /// True only while the left button is held after a press on the trade grid; MouseUp and
        /// MouseLeave both clear it, so leaving the grid ends drag selection even if the button is
        /// still down.
        /// </summary>
        private bool isDrag = false;
        List<TradeInfo> tradeListSource = null;//列表数据数据源

        /// <summary>
        /// Row handle under the pointer at the last press on the trade grid, used as the fixed end
        /// of a drag selection; it starts at -1 and can be negative when the press lands on a group
        /// row or outside the rows.
        /// </summary>
        private int startRow = -1;

        System.Threading.Thread t_CheckRowErrors;

        /// <summary>
        /// 宝贝标签提示信息
        /// </summary>
        private Dictionary<int, Dictionary<string, ErrorInfo>> _tipErrorInfo = new Dictionary<int, Dictionary<string, ErrorInfo>>();
        private DevExpress.XtraGrid.Columns.GridColumnSortInfo _columnSortInfo = null;
        /// <summary>
        /// 列表的总条数
        /// </summary>
        private int _totalRowCount = 0;
        private string _reachableListIden;
        private Dictionary<string, string> tempDic = new Dictionary<string, string>();
        private string thinkNo = "顺序联想";
        #endregion

        #region 控件
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panelContainer;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        private DevExpress.XtraBars.PopupMenu popupMenuTrade;
        private DevExpress.XtraGrid.GridControl gcOrder;
        private DevExpress.XtraGrid.Views.Grid.GridView gvOrder;
        private DevExpress.XtraGrid.Columns.GridColumn TradeNo;
        private DevExpress.XtraGrid.Columns.GridColumn ShopType;
        private DevExpress.XtraGrid.Columns.GridColumn ShopIdent;
        private DevExpress.XtraGrid.Columns.GridColumn BuyerIdent;
        private DevExpress.XtraGrid.Columns.GridColumn colBuyerName;
        private DevExpress.XtraGrid.Columns.GridColumn BuyerRemark;
        private DevExpress.XtraGrid.Columns.GridColumn colReceiverState;
        private DevExpress.XtraGrid.Columns.GridColumn colReceiverCity;
        private DevExpress.XtraGrid.Columns.GridColumn colReceiverDistrict;
        private DevExpress.XtraGrid.Columns.GridColumn colReceiverAddress;
        private DevExpress.XtraGrid.Columns.GridColumn colReceiverMobile;
        private DevExpress.XtraGrid.Columns.GridColumn colReceiverName;
        private DevExpress.XtraGrid.Columns.GridColumn colReceiverPhone;
        private DevExpress.XtraGrid.Columns.GridColumn colReceiverZip;
        private DevExpress.XtraGrid.Columns.GridColumn ComboInfo;
        private DevExpress.XtraGrid.Columns.GridColumn SellerFlag;
        private DevExpress.XtraGrid.Columns.GridColumn SellerRemark;
        private DevExpress.XtraGrid.Columns.GridColumn TradeRemark;
        private DevExpress.XtraGrid.Columns.GridColumn StateDesc;
        private DevExpress.XtraGrid.Columns.GridColumn Type;
        private DevExpress.XtraGrid.Columns.GridColumn TypeDesc;
        private DevExpress.XtraGrid.Columns.GridColumn CreateTime;
        private DevExpress.XtraGrid.Columns.GridColumn colLastUpdateTime;
        private DevExpress.XtraGrid.Columns.GridColumn EndTime;
        private DevExpress.XtraGrid.Columns.GridColumn colPayTime;
        private DevExpress.XtraGrid.Columns.GridColumn ConsignTime;
        private DevExpress.XtraGrid.Columns.GridColumn InvoiceTitle;
        private DevExpress.XtraGrid.Columns.GridColumn InvoiceContent;
        private DevExpress.XtraGrid.Columns.GridColumn TransportType;
        private DevExpress.XtraGrid.Columns.GridColumn WuliuId;
        private DevExpress.XtraGrid.Columns.GridColumn DiscountFee;
        private DevExpress.XtraGrid.Columns.GridColumn PayFeePoint;
        private DevExpress.XtraGrid.Columns.GridColumn PayFeeTicket;
        private DevExpress.XtraGrid.Columns.GridColumn PayFeeTotal;
        private DevExpress.XtraGrid.Columns.GridColumn PostFee;
        private DevExpress.XtraGrid.Columns.GridColumn TotalCash;
        private DevExpress.XtraGrid.Columns.GridColumn SellerRecvRefund;
        private DevExpress.XtraGrid.Columns.GridColumn BuyerRecvRefund;
        private DevExpress.XtraGrid.Columns.GridColumn GoodsAmount;
        private DevExpress.XtraGrid.Columns.GridColumn PrintNo;
        private DevExpress.XtraGrid.Columns.GridColumn DlyBillStatus;
        private DevExpress.XtraGrid.Columns.GridColumn ShipBillStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colShipStatus;
        private DevExpress.XtraGrid.Columns.GridColumn DlyCorpCode;
        private DevExpress.XtraGrid.Columns.GridColumn DlyCorp;
        private DevExpress.XtraGrid.Columns.GridColumn colDlyBillNo;
        private DevExpress.XtraGrid.GridControl gcOrderDetail;
        private DevExpress.XtraGrid.Views.Grid.GridView gvOrderDetail;
        private DevExpress.XtraGrid.Columns.GridColumn OrderId;
        private DevExpress.XtraGrid.Columns.GridColumn OrderNo;
        private DevExpress.XtraGrid.Columns.GridColumn ItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn SellCode;
        private DevExpress.XtraGrid.Columns.GridColumn StockCode;
        private DevExpress.XtraGrid.Columns.GridColumn StockAttr;
        private DevExpress.XtraGrid.Columns.GridColumn ItemName;
        private DevExpress.XtraGrid.Columns.GridColumn GoodsPicUrl;
        private DevExpress.XtraGrid.Columns.GridColumn DealPrice;
        private DevExpress.XtraGrid.Columns.GridColumn AdjustPrice;
        private DevExpress.XtraGrid.Columns.GridColumn CDiscountFee;
        private DevExpress.XtraGrid.Columns.GridColumn DealCount;
        private DevExpress.XtraGrid.Columns.GridColumn RefundState;
        private DevExpress.XtraGrid.Columns.GridColumn RefundStateDesc;
        private DevExpress.XtraBars.BarButtonItem menuBtnAllSelected;
        private DevExpress.XtraBars.BarButtonItem menuBtnCancelSelected;
        private DevExpress.XtraBars.BarButtonItem menuBtnSelRows;
        private DevExpress.XtraBars.BarButtonItem menuBtnUnSelRows;
        private DevExpress.XtraBars.BarButtonItem menuBtnRoverSelRows;
        private DevExpress.XtraGrid.Columns.GridColumn colColor;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox rcmbColors;
        private DevExpress.XtraGrid.Columns.GridColumn colDlyForm;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox rcmbMD;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox rcmbFlags;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox rcmbPrint;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox rcmbFaHuo;
        private System.Windows.Forms.ImageList imgsFlags;
        private System.Windows.Forms.ImageList imgsColors;
        private System.Windows.Forms.ImageList imgsPrint;
        private DevExpress.XtraGrid.Columns.GridColumn GoodsTitle;
        private DevExpress.XtraBars.BarButtonItem menuBtnDelete;
        private DevExpress.XtraBars.BarButtonItem menuBtnEdit;
        private DevExpress.XtraBars.BarButtonItem menuBtnPrintKD;
        private DevExpress.XtraBars.BarButtonItem menuBtnPrintFH;
        private DevExpress.XtraBars.BarButtonItem miBtnExportBuyerID;
        private DevExpress.XtraBars.BarButtonItem miBtnLearnRules;
        private DevExpress.XtraBars.BarSubItem mibtnSelSame;
        private DevExpress.XtraBars.BarButtonItem mibtnLookTrade;
        private DevExpress.XtraBars.BarButtonItem mibtnSameFlag;
        private DevExpress.XtraBars.BarButtonItem mibtnSameTrans;
        private DevExpress.XtraBars.BarButtonItem mibtnSameMD;
        private DevExpress.XtraBars.BarButtonItem mibtnSameFHWay;
        private DevExpress.XtraBars.BarButtonItem mibtnSameDlyStatus;
        private DevExpress.XtraBars.BarButtonItem mibtnShipStatus;
        private DevExpress.XtraBars.BarButtonItem mibtnFHStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colPayDuration;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private System.Windows.Forms.ImageList imageCheck;
        private DevExpress.XtraGrid.Columns.GridColumn colIsSelected;
        private System.Windows.Forms.ImageList imgTipIcos;
        private DevExpress.Utils.ToolTipController toolTipGridView;
        private DevExpress.XtraGrid.Columns.GridColumn colSendSMS;
        private System.Windows.Forms.ImageList imgSendSMS;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox rcmbSendSMS;
        private DevExpress.XtraGrid.Columns.GridColumn colMemo1;
        private DevExpress.XtraGrid.Columns.GridColumn colMemo2;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalPostFee;
        private DevExpress.XtraGrid.Columns.GridColumn colOrderTaker;
        private DevExpress.XtraGrid.Columns.GridColumn colGoodsSellCode;
        private DevExpress.XtraGrid.Columns.GridColumn colGoodsAttr;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraLayout.Converter.LayoutConverter layoutConverter1;
        private DevExpress.XtraEditors.TextEdit txtReceivePhone;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit txtReceiveMobile;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit txtReceiveName;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit txtZip;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.TextEdit txtAddress;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbFHStatus;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.TextEdit txtDlyNo;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl labelControl25;
        private DevExpress.XtraEditors.LabelControl labelControl26;
        private DevExpress.XtraEditors.TextEdit txtInvoiceTitle;
        private DevExpress.XtraEditors.TextEdit txtInvoiceContent;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.TextEdit txtMemo2;
        private DevExpress.XtraEditors.TextEdit txtMemo1;
        private DevExpress.XtraEditors.LabelControl labelControl39;
        private DevExpress.XtraEditors.LabelControl labelControl38;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbFHBillStatus;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbKDBillStatus;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.MemoEdit txtBuyerMemo;
        private DevExpress.XtraEditors.MemoEdit txtSellerMemo;
        private DevExpress.XtraEditors.TextEdit txtDistrict;
        private DevExpress.XtraEditors.TextEdit txtCity;
        private DevExpress.XtraEditors.TextEdit txtProvince;
        private DevExpress.XtraEditors.TextEdit txtDlyForm;
        private DevExpress.XtraEditors.TextEdit txtDlyCompany;
        private DevExpress.XtraBars.BarButtonItem miDeleteChecked;
        private DevExpress.XtraGrid.Columns.GridColumn colIsBlack;
        private DevExpress.XtraGrid.Columns.GridColumn colBuyerIdentContact;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox rcmbIMIcon;
        private System.Windows.Forms.ImageList imgIMIcon;
        private DevExpress.XtraBars.BarButtonItem mibtnUploadRecAddr;
        private DevExpress.XtraGrid.Columns.GridColumn colCodId;
        private DevExpress.XtraGrid.Columns.GridColumn colOriginalName;
        private DevExpress.XtraGrid.Columns.GridColumn colReachableDesc;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerReachable;
        private DevExpress.XtraGrid.GridControl gcReachablePopup;
        private DevExpress.XtraGrid.Views.Grid.GridView gvReachablePopup;
        private DevExpress.XtraGrid.Columns.GridColumn colCoverRemark;
        private DevExpress.XtraGrid.Columns.GridColumn colUncoverRemark;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn colRegMailNo;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit;
        private DevExpress.XtraEditors.PanelControl pnlPopupReachable;
        private DevExpress.XtraEditors.LabelControl lblReachablePopup;
        private DevExpress.XtraGrid.Columns.GridColumn colFormName;
        #endregion

        public UCPaiPaiDataList()
        {
            // Must run first: the image lists, repository items, editors and grid views used below
            // are all created here.
            InitializeComponent();

            // The order of these two adds sets the image indexes: 0 is the not-sent icon and 1 the
            // sent icon.
            imgSendSMS.Images.Add(Properties.Resources.sms_not_send);
            imgSendSMS.Images.Add(Properties.Resources.sms_sent);

            // ImageComboBoxItem takes description, value and image index, so value 0 shows image 0
            // and value 1 shows image 1.
            rcmbSendSMS.Items.Add(new ImageComboBoxItem("未发送", 0, 0));
            rcmbSendSMS.Items.Add(new ImageComboBoxItem("已发送", 1, 1));

            //分别为颜色标志和客服标志列赋值 
            UIHelper.FillImageComboItems(rcmbColors, imgsColors, Enum.GetValues(typeof(ColorMarks)), new ColorMarksHelper(), false);
            UIHelper.FillImageComboItems(rcmbFlags, imgsFlags, Enum.GetValues(typeof(PaiPaiFlags)), new PaiPaiFlagsHelper(), true);
            UIHelper.FillImageComboItems(rcmbPrint, imgsPrint, Enum.GetValues(typeof(PrintMarks)), new PrintMarksHelper(), true);
            // The delivery mark editor reuses the imgsPrint list, so delivery marks and print
            // marks share the same icon set.
            UIHelper.FillImageComboItems(rcmbFaHuo, imgsPrint, Enum.GetValues(typeof(DeliveryMarks)), new DeliveryMarksHelper(), true);
            // The side panel's standalone editors are filled from the same enums and image lists
            // as the grid's repository items, so a trade's status shows the same icon in both
            // places; only these calls pass the extra true argument.
            UIHelper.FillImageComboItems(cmbFHBillStatus, imgsPrint, Enum.GetValues(typeof(PrintMarks)), new PrintMarksHelper(), true, true);
            UIHelper.FillImageComboItems(cmbKDBillStatus, imgsPrint, Enum.GetValues(typeof(PrintMarks)), new PrintMarksHelper(), true, true);
            UIHelper.FillImageComboItems(cmbFHStatus, imgsPrint, Enum.GetValues(typeof(DeliveryMarks)), new DeliveryMarksHelper(), true, true);

            // Each helper pairs a view with a string key: the trade view uses "gcOrder" and the
            // detail view uses "gvOrderDetail".
            _listTradeColumns = new LorbeTix.Biz.ListColumns(gvOrder, "gcOrder");
            _listOrderColumns = new LorbeTix.Biz.ListColumns(gvOrderDetail, "gvOrderDetail");

            // Only the trade grid's columns are changed here; the detail grid keeps its default
            // filter behaviour.
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in gvOrder.Columns)
            {
                // With Contains, text typed in a column's auto filter matches anywhere in the
                // value, so "123" matches "A1234" as well as "1230".
                col.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;    //修改筛选功能
                // Read-only columns get a tooltip; editable columns keep whatever tooltip the
                // designer gave them.
                if (col.ReadOnly)
                {
                    //提示列的修改与否
                    col.ToolTip = "该列只读";
                }
            }

            #region 分组统计
            // A Count summary with no field counts rows, so a group of 5 trades shows "(数量：5)" in
            // its group row.
            GridGroupSummaryItem gridSummaryItemForATeam = new GridGroupSummaryItem();
            gridSummaryItemForATeam.SummaryType = DevExpress.Data.SummaryItemType.Count;
            gridSummaryItemForATeam.DisplayFormat = "(数量：{0})";
            gvOrder.GroupSummary.Add(gridSummaryItemForATeam);
            #endregion
        }

        private void UCPaiPaiDataList_Load(object sender, EventArgs e)
        {
            // Runs once when the control first loads, after the constructor has built both
            // helpers.
            _listTradeColumns.FitColumnsByConfig();
            _listOrderColumns.FitColumnsByConfig();
        }

        private void gvOrder_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a drag, but the start row below is recorded for every
            // button, so a right click also moves the anchor of the next drag.
            if (e.Button == MouseButtons.Left)
            {
                isDrag = true;
            }

            // MouseEventArgs coordinates are already relative to the grid control, which is what
            // CalcHitInfo expects.
            GridHitInfo info = gvOrder.CalcHitInfo(new Point(e.X, e.Y));
            this.startRow = info.RowHandle;
        }

        private void gvOrder_MouseLeave(object sender, EventArgs e)
        {
            isDrag = false;
        }

        private void gvOrder_MouseMove(object sender, MouseEventArgs e)
        {
            if (isDrag)
            {
                // Extends the selection only over data rows (handle above -1) that are not yet
                // selected. Pressing on row 2 and moving to row 5 selects rows 2 to 5. Moving back
                // to row 3 does nothing because row 3 is already selected, so the range never
                // shrinks during a drag.
                GridHitInfo info = gvOrder.CalcHitInfo(new Point(e.X, e.Y));
                if (info.RowHandle > -1 && !this.gvOrder.IsRowSelected(info.RowHandle))
                    this.gvOrder.SelectRows(this.startRow, info.RowHandle);
            }
        }

        private void gvOrder_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends drag selection; the start row is kept until the next press.
            isDrag = false;
        }

        private void gvOrder_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // An empty selection returns early, so the panel and detail grid keep showing the
            // previously selected trade.
            int[] SelRows = gvOrder.GetSelectedRows();
            if (SelRows == null || SelRows.Length == 0)
            {
                return;
            }

            // Uses the first handle GetSelectedRows returns; a negative handle (a group row) is
            // skipped, and GetRow on a row that is not a TradeInfo yields null and is also
            // skipped.
            if (SelRows.Length > 0 && SelRows[0] > -1)
            {
                var tradeInfo = gvOrder.GetRow(SelRows[0]) as TradeInfo;
                if (tradeInfo != null)
                {
                    txtReceiveName.Text = tradeInfo.ReceiverName;
                    txtZip.Text = tradeInfo.ReceiverZip;
                    txtReceivePhone.Text = tradeInfo.ReceiverPhone;
                    txtReceiveMobile.Text = tradeInfo.ReceiverMobile;
                    txtProvince.Text = tradeInfo.ReceiverState;
                    txtCity.Text = tradeInfo.ReceiverCity;
                    txtDistrict.Text = tradeInfo.ReceiverDistrict;
                    txtAddress.Text = tradeInfo.ReceiverAddress;
                    txtInvoiceTitle.Text = tradeInfo.InvoiceTitle;
                    txtInvoiceContent.Text = tradeInfo.InvoiceContent;
                    txtMemo1.Text = tradeInfo.Memo1;
                    txtMemo2.Text = tradeInfo.Memo2;
                    txtSellerMemo.Text = tradeInfo.SellerRemark;
                    txtBuyerMemo.Text = tradeInfo.BuyerRemark;
                    txtDlyNo.Text = tradeInfo.DlyBillNo;
                    txtDlyForm.Text = tradeInfo.DlyForm;
                    txtDlyCompany.Text = tradeInfo.DlyCorp;
                    // The three status editors take raw enum values, which they match against the
                    // items filled in the constructor to show text and icon.
                    cmbFHBillStatus.EditValue = tradeInfo.ShipBillStatus;
                    cmbFHStatus.EditValue = tradeInfo.ShipStatus;
                    cmbKDBillStatus.EditValue = tradeInfo.DlyBillStatus;

                    // Queries the order lines each time the selection changes, including at every
                    // step of a drag selection. For TradeId 42 the condition string is "TradeId =
                    // 42".
                    List<OrderInfo> orders = new Garroren.BLL.Order().GetModelList(String.Format("TradeId = {0}", tradeInfo.TradeId));
                    // Replaces the detail grid's data source outright, so lines from the previous
                    // trade are not kept.
                    gcOrderDetail.DataSource = orders;
                }
            }
        }

        #region 自定义调整右键菜单关于数据筛选列的菜单项
        private void gvOrder_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // Only the column header menu gets the filter items. e.Menu is a DevExpress grid menu
            // that derives from DXSubMenuItem, which is why the cast gives access to Items.
            // BeginGroup on the first item draws a separator above the three added items.
            if (e.MenuType == GridMenuType.Column)
            {
                ((DevExpress.Utils.Menu.DXSubMenuItem)e.Menu).Items.Add(new DevExpress.Utils.Menu.DXMenuItem("保存数据筛选条件", new System.EventHandler(this.miBtnSaveFilter_ItemClick)) { BeginGroup = true });
                ((DevExpress.Utils.Menu.DXSubMenuItem)e.Menu).Items.Add(new DevExpress.Utils.Menu.DXMenuItem("载入数据筛选条件", new System.EventHandler(this.miBtnLoadFilter_ItemClick)) { BeginGroup = false });
                ((DevExpress.Utils.Menu.DXSubMenuItem)e.Menu).Items.Add(new DevExpress.Utils.Menu.DXMenuItem("清除数据筛选条件", new System.EventHandler(this.miBtnClearColumnsFilter_ItemClick)) { BeginGroup = false });
            }

            /* 列表行右键菜单 */
            GridHitInfo info = e.HitInfo;
            // Right clicks on data cells open the trade popup menu at the cursor.
            // Control.MousePosition is in screen coordinates, which ShowPopup takes. Group rows
            // and header areas fail this test and get no trade menu.
            if (info.InRowCell && info.RowHandle > -1)
            {
                this.popupMenuTrade.ShowPopup(Control.MousePosition);
            }
        }

        private void miBtnSaveFilter_ItemClick(object sender, EventArgs e)
        {
            // ActiveFilterString holds the grid's current filter as text, which is exactly what is
            // stored and later reassigned on load.
            string filterString = gvOrder.ActiveFilterString;
            // An empty filter gives a notice and nothing is saved.
            if (string.IsNullOrEmpty(filterString))
            {
                UIHelper.ShowMessage("没有可保存的筛选条件。", "提示");
                return;
            }
            ListFilterInfo filterInfo = new ListFilterInfo();
            filterInfo.FilterString = filterString;
            // Tags the filter with the PaipaiMaster list identifier; the load dialog is opened
            // with the same identifier, which ties saved filters to this grid.
            filterInfo.ListIdent = (int)ListIdent.PaipaiMaster;

            // Storing the filter is left to FrmListFilterAdd; this method only hands it the
            // prepared ListFilterInfo and shows it modally.
            FrmListFilterAdd frm = new FrmListFilterAdd();
            frm.FilterInfo = filterInfo;
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.ShowDialog();
        }

        private void miBtnLoadFilter_ItemClick(object sender, EventArgs e)
        {
            FrmListFilter frm = new FrmListFilter(ListIdent.PaipaiMaster);
            frm.StartPosition = FormStartPosition.CenterScreen;
            // The filter is applied only when the dialog returns OK and a filter was actually
            // chosen; cancelling leaves the grid's current filter unchanged.
            if (frm.ShowDialog() == DialogResult.OK && frm.SelectedFilterInfo != null)
            {
                // Assigning a filter string the grid cannot parse or apply throws; the exception
                // is caught and logged, and the user sees no message.
                try
                {
                    gvOrder.ActiveFilterString = frm.SelectedFilterInfo.FilterString;
                }
                catch (Exception ex)
                {
                    Logger.Error("gvOrder.ActiveFilterString:" + ex.ToString());
                }
            }

            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // after its selection has been read.
            frm.Dispose();
        }

        private void miBtnClearColumnsFilter_ItemClick(object sender, EventArgs e)
        {
            // Removes every column filter condition from the trade grid at once; a filter saved
            // earlier can be reapplied through the load item.
            gvOrder.ClearColumnsFilter();
        }
        #endregion
    }
}
