namespace LorbeTix.Controls.PaiPai
{
    partial class UCPaiPaiDataList
    {
        private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCPaiPaiDataList));
            this.rcmbColors = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.rcmbFlags = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.rcmbMD = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.rcmbPrint = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.rcmbFaHuo = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.rcmbSendSMS = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imgSendSMS = new System.Windows.Forms.ImageList(this.components);
            this.panelContainer = new DevExpress.XtraEditors.PanelControl();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.gcOrder = new DevExpress.XtraGrid.GridControl();
            this.gvOrder = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colIsSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colColor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TradeNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ShopType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ShopIdent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.BuyerIdent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBuyerIdentContact = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rcmbIMIcon = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imgIMIcon = new System.Windows.Forms.ImageList(this.components);
            this.colBuyerName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.BuyerRemark = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGoodsSellCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GoodsTitle = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGoodsAttr = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReceiverState = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReceiverCity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReceiverDistrict = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReceiverAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReceiverName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReceiverMobile = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReceiverPhone = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReceiverZip = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ComboInfo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SellerFlag = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SellerRemark = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TradeRemark = new DevExpress.XtraGrid.Columns.GridColumn();
            this.StateDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Type = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TypeDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CreateTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPayTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastUpdateTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.EndTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPayDuration = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ConsignTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.InvoiceTitle = new DevExpress.XtraGrid.Columns.GridColumn();
            this.InvoiceContent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PostFee = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalPostFee = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TransportType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDlyForm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PrintNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDlyBillNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.WuliuId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DiscountFee = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PayFeePoint = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TotalCash = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PayFeeTicket = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PayFeeTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SellerRecvRefund = new DevExpress.XtraGrid.Columns.GridColumn();
            this.BuyerRecvRefund = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GoodsAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DlyBillStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ShipBillStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colShipStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DlyCorpCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DlyCorp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSendSMS = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrderTaker = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMemo1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMemo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsBlack = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCodId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReachableDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPopupContainerEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.popupContainerReachable = new DevExpress.XtraEditors.PopupContainerControl();
            this.gcReachablePopup = new DevExpress.XtraGrid.GridControl();
            this.gvReachablePopup = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colFormName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCoverRemark = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUncoverRemark = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRegMailNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.menuBtnAllSelected = new DevExpress.XtraBars.BarButtonItem();
            this.menuBtnCancelSelected = new DevExpress.XtraBars.BarButtonItem();
            this.menuBtnSelRows = new DevExpress.XtraBars.BarButtonItem();
            this.menuBtnUnSelRows = new DevExpress.XtraBars.BarButtonItem();
            this.menuBtnRoverSelRows = new DevExpress.XtraBars.BarButtonItem();
            this.menuBtnEdit = new DevExpress.XtraBars.BarButtonItem();
            this.menuBtnPrintKD = new DevExpress.XtraBars.BarButtonItem();
            this.menuBtnPrintFH = new DevExpress.XtraBars.BarButtonItem();
            this.menuBtnDelete = new DevExpress.XtraBars.BarButtonItem();
            this.miDeleteChecked = new DevExpress.XtraBars.BarButtonItem();
            this.miBtnExportBuyerID = new DevExpress.XtraBars.BarButtonItem();
            this.miBtnLearnRules = new DevExpress.XtraBars.BarButtonItem();
            this.mibtnSelSame = new DevExpress.XtraBars.BarSubItem();
            this.mibtnSameFlag = new DevExpress.XtraBars.BarButtonItem();
            this.mibtnSameTrans = new DevExpress.XtraBars.BarButtonItem();
            this.mibtnSameMD = new DevExpress.XtraBars.BarButtonItem();
            this.mibtnSameFHWay = new DevExpress.XtraBars.BarButtonItem();
            this.mibtnSameDlyStatus = new DevExpress.XtraBars.BarButtonItem();
            this.mibtnShipStatus = new DevExpress.XtraBars.BarButtonItem();
            this.mibtnFHStatus = new DevExpress.XtraBars.BarButtonItem();
            this.mibtnLookTrade = new DevExpress.XtraBars.BarButtonItem();
            this.mibtnUploadRecAddr = new DevExpress.XtraBars.BarButtonItem();
            this.pnlPopupReachable = new DevExpress.XtraEditors.PanelControl();
            this.lblReachablePopup = new DevExpress.XtraEditors.LabelControl();
            this.imageCheck = new System.Windows.Forms.ImageList(this.components);
            this.toolTipGridView = new DevExpress.Utils.ToolTipController(this.components);
            this.imgTipIcos = new System.Windows.Forms.ImageList(this.components);
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.gcOrderDetail = new DevExpress.XtraGrid.GridControl();
            this.gvOrderDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.OrderId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.OrderNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ItemName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SellCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DealCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.StockAttr = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DealPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.AdjustPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CDiscountFee = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RefundState = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RefundStateDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOriginalName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GoodsPicUrl = new DevExpress.XtraGrid.Columns.GridColumn();
            this.StockCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.txtInvoiceTitle = new DevExpress.XtraEditors.TextEdit();
            this.txtDlyCompany = new DevExpress.XtraEditors.TextEdit();
            this.txtZip = new DevExpress.XtraEditors.TextEdit();
            this.txtReceiveName = new DevExpress.XtraEditors.TextEdit();
            this.txtDistrict = new DevExpress.XtraEditors.TextEdit();
            this.txtCity = new DevExpress.XtraEditors.TextEdit();
            this.txtDlyForm = new DevExpress.XtraEditors.TextEdit();
            this.txtProvince = new DevExpress.XtraEditors.TextEdit();
            this.txtBuyerMemo = new DevExpress.XtraEditors.MemoEdit();
            this.txtSellerMemo = new DevExpress.XtraEditors.MemoEdit();
            this.cmbFHBillStatus = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.cmbKDBillStatus = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.txtMemo2 = new DevExpress.XtraEditors.TextEdit();
            this.txtMemo1 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl39 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl38 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl25 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl26 = new DevExpress.XtraEditors.LabelControl();
            this.txtInvoiceContent = new DevExpress.XtraEditors.TextEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.cmbFHStatus = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.txtDlyNo = new DevExpress.XtraEditors.TextEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.txtAddress = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtReceivePhone = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.txtReceiveMobile = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.popupMenuTrade = new DevExpress.XtraBars.PopupMenu(this.components);
            this.imgsFlags = new System.Windows.Forms.ImageList(this.components);
            this.imgsColors = new System.Windows.Forms.ImageList(this.components);
            this.imgsPrint = new System.Windows.Forms.ImageList(this.components);
            this.layoutConverter1 = new DevExpress.XtraLayout.Converter.LayoutConverter(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.rcmbColors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcmbFlags)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcmbMD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcmbPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcmbFaHuo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcmbSendSMS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelContainer)).BeginInit();
            this.panelContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcmbIMIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerReachable)).BeginInit();
            this.popupContainerReachable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcReachablePopup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvReachablePopup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlPopupReachable)).BeginInit();
            this.pnlPopupReachable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcOrderDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvOrderDetail)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtInvoiceTitle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDlyCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtZip.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReceiveName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDistrict.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDlyForm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProvince.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBuyerMemo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSellerMemo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFHBillStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbKDBillStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMemo2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMemo1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInvoiceContent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFHStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDlyNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReceivePhone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReceiveMobile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuTrade)).BeginInit();
            this.SuspendLayout();
            // 
            // rcmbColors
            // 
            this.rcmbColors.AutoHeight = false;
            this.rcmbColors.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.rcmbColors.DropDownRows = 10;
            this.rcmbColors.Name = "rcmbColors";
            this.rcmbColors.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            // 
            // rcmbFlags
            // 
            this.rcmbFlags.AutoHeight = false;
            this.rcmbFlags.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.rcmbFlags.Name = "rcmbFlags";
            // 
            // rcmbMD
            // 
            this.rcmbMD.AutoHeight = false;
            this.rcmbMD.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.rcmbMD.Name = "rcmbMD";
            // 
            // rcmbPrint
            // 
            this.rcmbPrint.AutoHeight = false;
            this.rcmbPrint.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.rcmbPrint.Name = "rcmbPrint";
            // 
            // rcmbFaHuo
            // 
            this.rcmbFaHuo.AutoHeight = false;
            this.rcmbFaHuo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.rcmbFaHuo.Name = "rcmbFaHuo";
            // 
            // rcmbSendSMS
            // 
            this.rcmbSendSMS.AutoHeight = false;
            this.rcmbSendSMS.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.rcmbSendSMS.Name = "rcmbSendSMS";
            this.rcmbSendSMS.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.rcmbSendSMS.SmallImages = this.imgSendSMS;
            // 
            // imgSendSMS
            // 
            this.imgSendSMS.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imgSendSMS.ImageSize = new System.Drawing.Size(16, 16);
            this.imgSendSMS.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panelContainer
            // 
            this.panelContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelContainer.Controls.Add(this.splitContainerControl1);
            this.panelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContainer.Location = new System.Drawing.Point(0, 0);
            this.panelContainer.Name = "panelContainer";
            this.panelContainer.Size = new System.Drawing.Size(870, 451);
            this.panelContainer.TabIndex = 0;
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.gcOrder);
            this.splitContainerControl1.Panel1.MinSize = 150;
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.xtraTabControl1);
            this.splitContainerControl1.Panel2.MinSize = 80;
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(870, 451);
            this.splitContainerControl1.SplitterPosition = 187;
            this.splitContainerControl1.TabIndex = 5;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // gcOrder
            // 
            this.gcOrder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcOrder.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gcOrder.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gcOrder.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gcOrder.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gcOrder.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gcOrder.Location = new System.Drawing.Point(0, 0);
            this.gcOrder.MainView = this.gvOrder;
            this.gcOrder.MenuManager = this.barManager1;
            this.gcOrder.Name = "gcOrder";
            this.gcOrder.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rcmbColors,
            this.rcmbMD,
            this.rcmbPrint,
            this.rcmbFaHuo,
            this.rcmbFlags,
            this.rcmbSendSMS,
            this.rcmbIMIcon,
            this.repositoryItemPopupContainerEdit});
            this.gcOrder.Size = new System.Drawing.Size(870, 187);
            this.gcOrder.TabIndex = 1;
            this.gcOrder.ToolTipController = this.toolTipGridView;
            this.gcOrder.UseEmbeddedNavigator = true;
            this.gcOrder.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvOrder});
            this.gcOrder.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this.gcOrder_ProcessGridKey);
            this.gcOrder.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gcOrder_MouseDown);
            // 
            // gvOrder
            // 
            this.gvOrder.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gvOrder.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gvOrder.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colIsSelected,
            this.colColor,
            this.TradeNo,
            this.ShopType,
            this.ShopIdent,
            this.BuyerIdent,
            this.colBuyerIdentContact,
            this.colBuyerName,
            this.BuyerRemark,
            this.colGoodsSellCode,
            this.GoodsTitle,
            this.colGoodsAttr,
            this.colReceiverState,
            this.colReceiverCity,
            this.colReceiverDistrict,
            this.colReceiverAddress,
            this.colReceiverName,
            this.colReceiverMobile,
            this.colReceiverPhone,
            this.colReceiverZip,
            this.ComboInfo,
            this.SellerFlag,
            this.SellerRemark,
            this.TradeRemark,
            this.StateDesc,
            this.Type,
            this.TypeDesc,
            this.CreateTime,
            this.colPayTime,
            this.colLastUpdateTime,
            this.EndTime,
            this.colPayDuration,
            this.ConsignTime,
            this.InvoiceTitle,
            this.InvoiceContent,
            this.PostFee,
            this.colTotalPostFee,
            this.TransportType,
            this.colDlyForm,
            this.PrintNo,
            this.colDlyBillNo,
            this.WuliuId,
            this.DiscountFee,
            this.PayFeePoint,
            this.TotalCash,
            this.PayFeeTicket,
            this.PayFeeTotal,
            this.SellerRecvRefund,
            this.BuyerRecvRefund,
            this.GoodsAmount,
            this.DlyBillStatus,
            this.ShipBillStatus,
            this.colShipStatus,
            this.DlyCorpCode,
            this.DlyCorp,
            this.colSendSMS,
            this.colOrderTaker,
            this.colMemo1,
            this.colMemo2,
            this.colIsBlack,
            this.colCodId,
            this.colReachableDesc});
            this.gvOrder.GridControl = this.gcOrder;
            this.gvOrder.Images = this.imageCheck;
            this.gvOrder.Name = "gvOrder";
            this.gvOrder.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.Click;
            this.gvOrder.OptionsPrint.AutoWidth = false;
            this.gvOrder.OptionsSelection.MultiSelect = true;
            this.gvOrder.OptionsView.ColumnAutoWidth = false;
            this.gvOrder.OptionsView.ShowAutoFilterRow = true;
            this.gvOrder.OptionsView.ShowFooter = true;
            this.gvOrder.OptionsView.ShowGroupPanel = false;
            this.gvOrder.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gvOrder_RowCellClick);
            this.gvOrder.CustomDrawColumnHeader += new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler(this.gvOrder_CustomDrawColumnHeader);
            this.gvOrder.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.gvOrder_CustomDrawRowIndicator);
            this.gvOrder.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvOrder_CustomDrawCell);
            this.gvOrder.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gvOrder_RowCellStyle);
            this.gvOrder.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gvOrder_RowStyle);
            this.gvOrder.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gvOrder_PopupMenuShowing);
            this.gvOrder.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gvOrder_SelectionChanged);
            this.gvOrder.StartSorting += new System.EventHandler(this.gvOrder_StartSorting);
            this.gvOrder.EndSorting += new System.EventHandler(this.gvOrder_EndSorting);
            this.gvOrder.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvOrder_CellValueChanged);
            this.gvOrder.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gvOrder_MouseDown);
            this.gvOrder.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gvOrder_MouseUp);
            this.gvOrder.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gvOrder_MouseMove);
            this.gvOrder.MouseLeave += new System.EventHandler(this.gvOrder_MouseLeave);
            // 
            // colIsSelected
            // 
            this.colIsSelected.Caption = "选择";
            this.colIsSelected.FieldName = "IsSelected";
            this.colIsSelected.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.colIsSelected.ImageIndex = 0;
            this.colIsSelected.Name = "colIsSelected";
            this.colIsSelected.OptionsColumn.AllowShowHide = false;
            this.colIsSelected.OptionsColumn.AllowSize = false;
            this.colIsSelected.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colIsSelected.OptionsColumn.FixedWidth = true;
            this.colIsSelected.OptionsFilter.AllowFilter = false;
            this.colIsSelected.Visible = true;
            this.colIsSelected.VisibleIndex = 0;
            this.colIsSelected.Width = 52;
            // 
            // colColor
            // 
            this.colColor.Caption = "色标";
            this.colColor.ColumnEdit = this.rcmbColors;
            this.colColor.FieldName = "ColorMark";
            this.colColor.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.colColor.Name = "colColor";
            this.colColor.OptionsColumn.AllowEdit = false;
            this.colColor.OptionsColumn.ReadOnly = true;
            this.colColor.Visible = true;
            this.colColor.VisibleIndex = 1;
            this.colColor.Width = 54;
            // 
            // TradeNo
            // 
            this.TradeNo.Caption = "订单编号";
            this.TradeNo.FieldName = "TradeNo";
            this.TradeNo.Name = "TradeNo";
            this.TradeNo.OptionsColumn.ReadOnly = true;
            this.TradeNo.Visible = true;
            this.TradeNo.VisibleIndex = 8;
            this.TradeNo.Width = 187;
            // 
            // ShopType
            // 
            this.ShopType.Caption = "用户类型";
            this.ShopType.FieldName = "ShopTypeText";
            this.ShopType.Name = "ShopType";
            this.ShopType.OptionsColumn.ReadOnly = true;
            this.ShopType.Visible = true;
            this.ShopType.VisibleIndex = 50;
            // 
            // ShopIdent
            // 
            this.ShopIdent.Caption = "卖家账号";
            this.ShopIdent.FieldName = "ShopIdent";
            this.ShopIdent.Name = "ShopIdent";
            this.ShopIdent.OptionsColumn.ReadOnly = true;
            this.ShopIdent.Visible = true;
            this.ShopIdent.VisibleIndex = 7;
            // 
            // BuyerIdent
            // 
            this.BuyerIdent.Caption = "买家账号";
            this.BuyerIdent.FieldName = "BuyerIdent";
            this.BuyerIdent.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.BuyerIdent.Name = "BuyerIdent";
            this.BuyerIdent.OptionsColumn.ReadOnly = true;
            this.BuyerIdent.ToolTip = "点击图标联系买家";
            this.BuyerIdent.Visible = true;
            this.BuyerIdent.VisibleIndex = 3;
            // 
            // colBuyerIdentContact
            // 
            this.colBuyerIdentContact.Caption = "IM";
            this.colBuyerIdentContact.ColumnEdit = this.rcmbIMIcon;
            this.colBuyerIdentContact.FieldName = "IMImage";
            this.colBuyerIdentContact.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.colBuyerIdentContact.Name = "colBuyerIdentContact";
            this.colBuyerIdentContact.OptionsColumn.AllowEdit = false;
            this.colBuyerIdentContact.OptionsColumn.AllowFocus = false;
            this.colBuyerIdentContact.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colBuyerIdentContact.OptionsColumn.AllowIncrementalSearch = false;
            this.colBuyerIdentContact.OptionsColumn.FixedWidth = true;
            this.colBuyerIdentContact.OptionsColumn.ReadOnly = true;
            this.colBuyerIdentContact.OptionsFilter.AllowAutoFilter = false;
            this.colBuyerIdentContact.OptionsFilter.AllowFilter = false;
            this.colBuyerIdentContact.Visible = true;
            this.colBuyerIdentContact.VisibleIndex = 4;
            this.colBuyerIdentContact.Width = 30;
            // 
            // rcmbIMIcon
            // 
            this.rcmbIMIcon.AutoHeight = false;
            this.rcmbIMIcon.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.rcmbIMIcon.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.rcmbIMIcon.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", ((byte)(0)), 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", ((byte)(1)), 1)});
            this.rcmbIMIcon.Name = "rcmbIMIcon";
            this.rcmbIMIcon.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.rcmbIMIcon.SmallImages = this.imgIMIcon;
            // 
            // imgIMIcon
            // 
            this.imgIMIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgIMIcon.ImageStream")));
            this.imgIMIcon.TransparentColor = System.Drawing.Color.Transparent;
            this.imgIMIcon.Images.SetKeyName(0, "QQsm.png");
            this.imgIMIcon.Images.SetKeyName(1, "旺旺sm.png");
            // 
            // colBuyerName
            // 
            this.colBuyerName.Caption = "买家姓名";
            this.colBuyerName.FieldName = "BuyerName";
            this.colBuyerName.Name = "colBuyerName";
            this.colBuyerName.OptionsColumn.ReadOnly = true;
            this.colBuyerName.Visible = true;
            this.colBuyerName.VisibleIndex = 46;
            // 
            // BuyerRemark
            // 
            this.BuyerRemark.Caption = "买家留言";
            this.BuyerRemark.FieldName = "BuyerRemark";
            this.BuyerRemark.Name = "BuyerRemark";
            this.BuyerRemark.OptionsColumn.ReadOnly = true;
            this.BuyerRemark.Visible = true;
            this.BuyerRemark.VisibleIndex = 28;
            this.BuyerRemark.Width = 105;
            // 
            // colGoodsSellCode
            // 
            this.colGoodsSellCode.Caption = "商家编码";
            this.colGoodsSellCode.FieldName = "GoodsSellCode";
            this.colGoodsSellCode.Name = "colGoodsSellCode";
            this.colGoodsSellCode.Visible = true;
            this.colGoodsSellCode.VisibleIndex = 11;
            // 
            // GoodsTitle
            // 
            this.GoodsTitle.Caption = "宝贝标题";
            this.GoodsTitle.FieldName = "GoodsTitle";
            this.GoodsTitle.Name = "GoodsTitle";
            this.GoodsTitle.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.GoodsTitle.Visible = true;
            this.GoodsTitle.VisibleIndex = 13;
            this.GoodsTitle.Width = 170;
            // 
            // colGoodsAttr
            // 
            this.colGoodsAttr.Caption = "商品属性";
            this.colGoodsAttr.FieldName = "GoodsAttr";
            this.colGoodsAttr.Name = "colGoodsAttr";
            this.colGoodsAttr.Visible = true;
            this.colGoodsAttr.VisibleIndex = 14;
            // 
            // colReceiverState
            // 
            this.colReceiverState.Caption = "省";
            this.colReceiverState.FieldName = "ReceiverState";
            this.colReceiverState.Name = "colReceiverState";
            this.colReceiverState.Visible = true;
            this.colReceiverState.VisibleIndex = 20;
            // 
            // colReceiverCity
            // 
            this.colReceiverCity.Caption = "市";
            this.colReceiverCity.FieldName = "ReceiverCity";
            this.colReceiverCity.Name = "colReceiverCity";
            this.colReceiverCity.Visible = true;
            this.colReceiverCity.VisibleIndex = 21;
            // 
            // colReceiverDistrict
            // 
            this.colReceiverDistrict.Caption = "区";
            this.colReceiverDistrict.FieldName = "ReceiverDistrict";
            this.colReceiverDistrict.Name = "colReceiverDistrict";
            this.colReceiverDistrict.Visible = true;
            this.colReceiverDistrict.VisibleIndex = 22;
            // 
            // colReceiverAddress
            // 
            this.colReceiverAddress.Caption = "详细地址";
            this.colReceiverAddress.FieldName = "ReceiverAddress";
            this.colReceiverAddress.Name = "colReceiverAddress";
            this.colReceiverAddress.Visible = true;
            this.colReceiverAddress.VisibleIndex = 23;
            this.colReceiverAddress.Width = 160;
            // 
            // colReceiverName
            // 
            this.colReceiverName.Caption = "收货人姓名";
            this.colReceiverName.FieldName = "ReceiverName";
            this.colReceiverName.Name = "colReceiverName";
            this.colReceiverName.Visible = true;
            this.colReceiverName.VisibleIndex = 24;
            this.colReceiverName.Width = 100;
            // 
            // colReceiverMobile
            // 
            this.colReceiverMobile.Caption = "手机号码";
            this.colReceiverMobile.FieldName = "ReceiverMobile";
            this.colReceiverMobile.Name = "colReceiverMobile";
            this.colReceiverMobile.Visible = true;
            this.colReceiverMobile.VisibleIndex = 25;
            // 
            // colReceiverPhone
            // 
            this.colReceiverPhone.Caption = "电话号码";
            this.colReceiverPhone.FieldName = "ReceiverPhone";
            this.colReceiverPhone.Name = "colReceiverPhone";
            this.colReceiverPhone.Visible = true;
            this.colReceiverPhone.VisibleIndex = 26;
            // 
            // colReceiverZip
            // 
            this.colReceiverZip.Caption = "邮编";
            this.colReceiverZip.FieldName = "ReceiverZip";
            this.colReceiverZip.Name = "colReceiverZip";
            this.colReceiverZip.Visible = true;
            this.colReceiverZip.VisibleIndex = 27;
            // 
            // ComboInfo
            // 
            this.ComboInfo.Caption = "促销信息";
            this.ComboInfo.FieldName = "ComboInfo";
            this.ComboInfo.Name = "ComboInfo";
            this.ComboInfo.OptionsColumn.ReadOnly = true;
            this.ComboInfo.Visible = true;
            this.ComboInfo.VisibleIndex = 37;
            // 
            // SellerFlag
            // 
            this.SellerFlag.Caption = "旗标";
            this.SellerFlag.ColumnEdit = this.rcmbFlags;
            this.SellerFlag.FieldName = "SellerFlag";
            this.SellerFlag.Name = "SellerFlag";
            this.SellerFlag.Visible = true;
            this.SellerFlag.VisibleIndex = 29;
            // 
            // SellerRemark
            // 
            this.SellerRemark.Caption = "卖家备注";
            this.SellerRemark.FieldName = "SellerRemark";
            this.SellerRemark.Name = "SellerRemark";
            this.SellerRemark.Visible = true;
            this.SellerRemark.VisibleIndex = 30;
            // 
            // TradeRemark
            // 
            this.TradeRemark.Caption = "交易备注";
            this.TradeRemark.FieldName = "TradeRemark";
            this.TradeRemark.Name = "TradeRemark";
            // 
            // StateDesc
            // 
            this.StateDesc.Caption = "交易状态";
            this.StateDesc.FieldName = "StateDesc";
            this.StateDesc.Name = "StateDesc";
            this.StateDesc.OptionsColumn.ReadOnly = true;
            this.StateDesc.Visible = true;
            this.StateDesc.VisibleIndex = 38;
            // 
            // Type
            // 
            this.Type.Caption = "交易类型";
            this.Type.FieldName = "Type";
            this.Type.Name = "Type";
            this.Type.OptionsColumn.ReadOnly = true;
            // 
            // TypeDesc
            // 
            this.TypeDesc.Caption = "交易类型描述";
            this.TypeDesc.FieldName = "TypeDesc";
            this.TypeDesc.Name = "TypeDesc";
            this.TypeDesc.OptionsColumn.ReadOnly = true;
            this.TypeDesc.Visible = true;
            this.TypeDesc.VisibleIndex = 39;
            // 
            // CreateTime
            // 
            this.CreateTime.Caption = "下单时间";
            this.CreateTime.DisplayFormat.FormatString = "yy-MM-dd HH:mm";
            this.CreateTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.CreateTime.FieldName = "CreateTimeText";
            this.CreateTime.Name = "CreateTime";
            this.CreateTime.OptionsColumn.ReadOnly = true;
            this.CreateTime.Visible = true;
            this.CreateTime.VisibleIndex = 35;
            // 
            // colPayTime
            // 
            this.colPayTime.Caption = "付款时间";
            this.colPayTime.FieldName = "PayTimeText";
            this.colPayTime.Name = "colPayTime";
            this.colPayTime.OptionsColumn.ReadOnly = true;
            this.colPayTime.Visible = true;
            this.colPayTime.VisibleIndex = 36;
            // 
            // colLastUpdateTime
            // 
            this.colLastUpdateTime.Caption = "最后更新时间";
            this.colLastUpdateTime.FieldName = "LastUpdateTimeText";
            this.colLastUpdateTime.Name = "colLastUpdateTime";
            this.colLastUpdateTime.OptionsColumn.ReadOnly = true;
            // 
            // EndTime
            // 
            this.EndTime.Caption = "交易成功时间";
            this.EndTime.FieldName = "EndTimeText";
            this.EndTime.Name = "EndTime";
            this.EndTime.OptionsColumn.ReadOnly = true;
            // 
            // colPayDuration
            // 
            this.colPayDuration.Caption = "付款时长";
            this.colPayDuration.FieldName = "PayTimes";
            this.colPayDuration.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.colPayDuration.Name = "colPayDuration";
            this.colPayDuration.Visible = true;
            this.colPayDuration.VisibleIndex = 5;
            // 
            // ConsignTime
            // 
            this.ConsignTime.Caption = "发货时间";
            this.ConsignTime.FieldName = "ConsignTimeText";
            this.ConsignTime.Name = "ConsignTime";
            this.ConsignTime.OptionsColumn.ReadOnly = true;
            this.ConsignTime.Visible = true;
            this.ConsignTime.VisibleIndex = 49;
            // 
            // InvoiceTitle
            // 
            this.InvoiceTitle.Caption = "发票抬头";
            this.InvoiceTitle.FieldName = "InvoiceTitle";
            this.InvoiceTitle.Name = "InvoiceTitle";
            this.InvoiceTitle.Visible = true;
            this.InvoiceTitle.VisibleIndex = 40;
            // 
            // InvoiceContent
            // 
            this.InvoiceContent.Caption = "发票内容";
            this.InvoiceContent.FieldName = "InvoiceContent";
            this.InvoiceContent.Name = "InvoiceContent";
            this.InvoiceContent.Visible = true;
            this.InvoiceContent.VisibleIndex = 41;
            // 
            // PostFee
            // 
            this.PostFee.Caption = "运费";
            this.PostFee.FieldName = "PostFee";
            this.PostFee.Name = "PostFee";
            this.PostFee.OptionsColumn.ReadOnly = true;
            this.PostFee.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "PostFee", "合计:{0}")});
            this.PostFee.Visible = true;
            this.PostFee.VisibleIndex = 16;
            // 
            // colTotalPostFee
            // 
            this.colTotalPostFee.Caption = "总运费";
            this.colTotalPostFee.FieldName = "TotalPostFee";
            this.colTotalPostFee.Name = "colTotalPostFee";
            this.colTotalPostFee.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "PostFee", "合计:{0}")});
            this.colTotalPostFee.Visible = true;
            this.colTotalPostFee.VisibleIndex = 17;
            // 
            // TransportType
            // 
            this.TransportType.Caption = "运送类型";
            this.TransportType.FieldName = "TransportTypeText";
            this.TransportType.Name = "TransportType";
            this.TransportType.Visible = true;
            this.TransportType.VisibleIndex = 18;
            // 
            // colDlyForm
            // 
            this.colDlyForm.Caption = "面单";
            this.colDlyForm.ColumnEdit = this.rcmbMD;
            this.colDlyForm.FieldName = "DlyForm";
            this.colDlyForm.Name = "colDlyForm";
            this.colDlyForm.Visible = true;
            this.colDlyForm.VisibleIndex = 31;
            // 
            // PrintNo
            // 
            this.PrintNo.Caption = "打印编号";
            this.PrintNo.FieldName = "PrintNo";
            this.PrintNo.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.PrintNo.Name = "PrintNo";
            this.PrintNo.OptionsColumn.ReadOnly = true;
            this.PrintNo.Visible = true;
            this.PrintNo.VisibleIndex = 6;
            // 
            // colDlyBillNo
            // 
            this.colDlyBillNo.Caption = "快递单号";
            this.colDlyBillNo.FieldName = "DlyBillNo";
            this.colDlyBillNo.Name = "colDlyBillNo";
            this.colDlyBillNo.Visible = true;
            this.colDlyBillNo.VisibleIndex = 33;
            // 
            // WuliuId
            // 
            this.WuliuId.Caption = "物流id";
            this.WuliuId.FieldName = "WuliuId";
            this.WuliuId.Name = "WuliuId";
            this.WuliuId.OptionsColumn.ReadOnly = true;
            // 
            // DiscountFee
            // 
            this.DiscountFee.Caption = "折扣优惠";
            this.DiscountFee.FieldName = "DiscountFee";
            this.DiscountFee.Name = "DiscountFee";
            this.DiscountFee.OptionsColumn.ReadOnly = true;
            this.DiscountFee.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "DiscountFee", "合计:{0}")});
            this.DiscountFee.Visible = true;
            this.DiscountFee.VisibleIndex = 45;
            // 
            // PayFeePoint
            // 
            this.PayFeePoint.Caption = "积分支付";
            this.PayFeePoint.FieldName = "PayFeePoint";
            this.PayFeePoint.Name = "PayFeePoint";
            this.PayFeePoint.OptionsColumn.ReadOnly = true;
            this.PayFeePoint.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "PayFeePoint", "合计:{0}")});
            this.PayFeePoint.Visible = true;
            this.PayFeePoint.VisibleIndex = 47;
            // 
            // TotalCash
            // 
            this.TotalCash.Caption = "支付现金";
            this.TotalCash.FieldName = "TotalCash";
            this.TotalCash.Name = "TotalCash";
            this.TotalCash.OptionsColumn.ReadOnly = true;
            this.TotalCash.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "TotalCash", "合计:{0}")});
            this.TotalCash.Visible = true;
            this.TotalCash.VisibleIndex = 42;
            // 
            // PayFeeTicket
            // 
            this.PayFeeTicket.Caption = "财付券支付";
            this.PayFeeTicket.FieldName = "PayFeeTicket";
            this.PayFeeTicket.Name = "PayFeeTicket";
            this.PayFeeTicket.OptionsColumn.ReadOnly = true;
            this.PayFeeTicket.Visible = true;
            this.PayFeeTicket.VisibleIndex = 48;
            // 
            // PayFeeTotal
            // 
            this.PayFeeTotal.Caption = "费用合计";
            this.PayFeeTotal.FieldName = "PayFeeTotal";
            this.PayFeeTotal.Name = "PayFeeTotal";
            this.PayFeeTotal.OptionsColumn.ReadOnly = true;
            this.PayFeeTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "PayFeeTotal", "合计:{0}")});
            this.PayFeeTotal.Visible = true;
            this.PayFeeTotal.VisibleIndex = 19;
            // 
            // SellerRecvRefund
            // 
            this.SellerRecvRefund.Caption = "实收金额";
            this.SellerRecvRefund.FieldName = "SellerRecvRefund";
            this.SellerRecvRefund.Name = "SellerRecvRefund";
            this.SellerRecvRefund.OptionsColumn.ReadOnly = true;
            this.SellerRecvRefund.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "SellerRecvRefund", "合计:{0}")});
            this.SellerRecvRefund.Visible = true;
            this.SellerRecvRefund.VisibleIndex = 43;
            // 
            // BuyerRecvRefund
            // 
            this.BuyerRecvRefund.Caption = "退款金额";
            this.BuyerRecvRefund.FieldName = "BuyerRecvRefund";
            this.BuyerRecvRefund.Name = "BuyerRecvRefund";
            this.BuyerRecvRefund.OptionsColumn.ReadOnly = true;
            this.BuyerRecvRefund.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "BuyerRecvRefund", "合计:{0}")});
            this.BuyerRecvRefund.Visible = true;
            this.BuyerRecvRefund.VisibleIndex = 44;
            // 
            // GoodsAmount
            // 
            this.GoodsAmount.Caption = "宝贝数量";
            this.GoodsAmount.FieldName = "GoodsAmount";
            this.GoodsAmount.Name = "GoodsAmount";
            this.GoodsAmount.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "GoodsAmount", "合计:{0}")});
            this.GoodsAmount.Visible = true;
            this.GoodsAmount.VisibleIndex = 15;
            // 
            // DlyBillStatus
            // 
            this.DlyBillStatus.Caption = "快递单";
            this.DlyBillStatus.ColumnEdit = this.rcmbPrint;
            this.DlyBillStatus.FieldName = "DlyBillStatus";
            this.DlyBillStatus.Name = "DlyBillStatus";
            this.DlyBillStatus.Visible = true;
            this.DlyBillStatus.VisibleIndex = 9;
            // 
            // ShipBillStatus
            // 
            this.ShipBillStatus.Caption = "发货单";
            this.ShipBillStatus.ColumnEdit = this.rcmbPrint;
            this.ShipBillStatus.FieldName = "ShipBillStatus";
            this.ShipBillStatus.Name = "ShipBillStatus";
            this.ShipBillStatus.Visible = true;
            this.ShipBillStatus.VisibleIndex = 10;
            // 
            // colShipStatus
            // 
            this.colShipStatus.Caption = "发货状态";
            this.colShipStatus.ColumnEdit = this.rcmbFaHuo;
            this.colShipStatus.FieldName = "ShipStatus";
            this.colShipStatus.Name = "colShipStatus";
            this.colShipStatus.Visible = true;
            this.colShipStatus.VisibleIndex = 12;
            // 
            // DlyCorpCode
            // 
            this.DlyCorpCode.Caption = "物流公司编号";
            this.DlyCorpCode.FieldName = "DlyCorpCode";
            this.DlyCorpCode.Name = "DlyCorpCode";
            // 
            // DlyCorp
            // 
            this.DlyCorp.Caption = "物流公司名称";
            this.DlyCorp.FieldName = "DlyCorp";
            this.DlyCorp.Name = "DlyCorp";
            this.DlyCorp.Visible = true;
            this.DlyCorp.VisibleIndex = 34;
            // 
            // colSendSMS
            // 
            this.colSendSMS.Caption = "发货通知";
            this.colSendSMS.ColumnEdit = this.rcmbSendSMS;
            this.colSendSMS.FieldName = "SendSMSFlag";
            this.colSendSMS.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.colSendSMS.Name = "colSendSMS";
            this.colSendSMS.OptionsColumn.AllowEdit = false;
            this.colSendSMS.OptionsColumn.ReadOnly = true;
            this.colSendSMS.Visible = true;
            this.colSendSMS.VisibleIndex = 2;
            // 
            // colOrderTaker
            // 
            this.colOrderTaker.Caption = "接单员";
            this.colOrderTaker.FieldName = "OrderTaker";
            this.colOrderTaker.Name = "colOrderTaker";
            this.colOrderTaker.Visible = true;
            this.colOrderTaker.VisibleIndex = 51;
            // 
            // colMemo1
            // 
            this.colMemo1.Caption = "便签1";
            this.colMemo1.FieldName = "Memo1";
            this.colMemo1.Name = "colMemo1";
            this.colMemo1.Visible = true;
            this.colMemo1.VisibleIndex = 52;
            // 
            // colMemo2
            // 
            this.colMemo2.Caption = "便签2";
            this.colMemo2.FieldName = "Memo2";
            this.colMemo2.Name = "colMemo2";
            this.colMemo2.Visible = true;
            this.colMemo2.VisibleIndex = 53;
            // 
            // colIsBlack
            // 
            this.colIsBlack.AppearanceCell.Options.UseTextOptions = true;
            this.colIsBlack.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colIsBlack.Caption = "黑名单";
            this.colIsBlack.FieldName = "IsBlackText";
            this.colIsBlack.Name = "colIsBlack";
            // 
            // colCodId
            // 
            this.colCodId.Caption = "到付预约号";
            this.colCodId.FieldName = "CodId";
            this.colCodId.Name = "colCodId";
            this.colCodId.Visible = true;
            this.colCodId.VisibleIndex = 54;
            // 
            // colReachableDesc
            // 
            this.colReachableDesc.Caption = "物流检测";
            this.colReachableDesc.ColumnEdit = this.repositoryItemPopupContainerEdit;
            this.colReachableDesc.FieldName = "ReachableDesc";
            this.colReachableDesc.Name = "colReachableDesc";
            this.colReachableDesc.Visible = true;
            this.colReachableDesc.VisibleIndex = 32;
            // 
            // repositoryItemPopupContainerEdit
            // 
            this.repositoryItemPopupContainerEdit.AutoHeight = false;
            this.repositoryItemPopupContainerEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemPopupContainerEdit.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemPopupContainerEdit.CloseOnOuterMouseClick = false;
            this.repositoryItemPopupContainerEdit.Name = "repositoryItemPopupContainerEdit";
            this.repositoryItemPopupContainerEdit.PopupControl = this.popupContainerReachable;
            this.repositoryItemPopupContainerEdit.QueryResultValue += new DevExpress.XtraEditors.Controls.QueryResultValueEventHandler(this.repositoryItemPopupContainerEdit_QueryResultValue);
            this.repositoryItemPopupContainerEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.repositoryItemPopupContainerEdit_QueryPopUp);
            this.repositoryItemPopupContainerEdit.Popup += new System.EventHandler(this.repositoryItemPopupContainerEdit_Popup);
            // 
            // popupContainerReachable
            // 
            this.popupContainerReachable.Controls.Add(this.gcReachablePopup);
            this.popupContainerReachable.Controls.Add(this.pnlPopupReachable);
            this.popupContainerReachable.Location = new System.Drawing.Point(4, 145);
            this.popupContainerReachable.Name = "popupContainerReachable";
            this.popupContainerReachable.Size = new System.Drawing.Size(458, 300);
            this.popupContainerReachable.TabIndex = 8;
            // 
            // gcReachablePopup
            // 
            this.gcReachablePopup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcReachablePopup.Location = new System.Drawing.Point(0, 22);
            this.gcReachablePopup.MainView = this.gvReachablePopup;
            this.gcReachablePopup.MenuManager = this.barManager1;
            this.gcReachablePopup.Name = "gcReachablePopup";
            this.gcReachablePopup.Size = new System.Drawing.Size(458, 278);
            this.gcReachablePopup.TabIndex = 0;
            this.gcReachablePopup.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvReachablePopup});
            // 
            // gvReachablePopup
            // 
            this.gvReachablePopup.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFormName,
            this.colCompanyName,
            this.colCoverRemark,
            this.colUncoverRemark,
            this.colCompanyCode,
            this.colRegMailNo});
            this.gvReachablePopup.GridControl = this.gcReachablePopup;
            this.gvReachablePopup.Name = "gvReachablePopup";
            this.gvReachablePopup.OptionsBehavior.Editable = false;
            this.gvReachablePopup.OptionsView.ShowGroupPanel = false;
            this.gvReachablePopup.OptionsView.ShowIndicator = false;
            this.gvReachablePopup.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gvReachablePopup_RowStyle);
            this.gvReachablePopup.DoubleClick += new System.EventHandler(this.gvReachablePopup_DoubleClick);
            // 
            // colFormName
            // 
            this.colFormName.Caption = "快递单模板";
            this.colFormName.FieldName = "FormName";
            this.colFormName.Name = "colFormName";
            this.colFormName.Visible = true;
            this.colFormName.VisibleIndex = 0;
            // 
            // colCompanyName
            // 
            this.colCompanyName.Caption = "物流公司";
            this.colCompanyName.FieldName = "CompanyName";
            this.colCompanyName.Name = "colCompanyName";
            this.colCompanyName.Visible = true;
            this.colCompanyName.VisibleIndex = 1;
            // 
            // colCoverRemark
            // 
            this.colCoverRemark.Caption = "揽收说明";
            this.colCoverRemark.FieldName = "CoverRemark";
            this.colCoverRemark.Name = "colCoverRemark";
            this.colCoverRemark.Visible = true;
            this.colCoverRemark.VisibleIndex = 2;
            // 
            // colUncoverRemark
            // 
            this.colUncoverRemark.Caption = "不可送达说明";
            this.colUncoverRemark.FieldName = "UncoverRemark";
            this.colUncoverRemark.Name = "colUncoverRemark";
            this.colUncoverRemark.Visible = true;
            this.colUncoverRemark.VisibleIndex = 3;
            // 
            // colCompanyCode
            // 
            this.colCompanyCode.Caption = "物流公司代码";
            this.colCompanyCode.FieldName = "CompanyCode";
            this.colCompanyCode.Name = "colCompanyCode";
            this.colCompanyCode.Visible = true;
            this.colCompanyCode.VisibleIndex = 4;
            // 
            // colRegMailNo
            // 
            this.colRegMailNo.Caption = "运单号规则";
            this.colRegMailNo.FieldName = "RegMailNo";
            this.colRegMailNo.Name = "colRegMailNo";
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.DockManager = this.dockManager1;
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.menuBtnAllSelected,
            this.menuBtnCancelSelected,
            this.menuBtnSelRows,
            this.menuBtnUnSelRows,
            this.menuBtnRoverSelRows,
            this.menuBtnEdit,
            this.menuBtnPrintKD,
            this.menuBtnPrintFH,
            this.menuBtnDelete,
            this.miDeleteChecked,
            this.miBtnExportBuyerID,
            this.miBtnLearnRules,
            this.mibtnSelSame,
            this.mibtnLookTrade,
            this.mibtnSameFlag,
            this.mibtnSameTrans,
            this.mibtnSameMD,
            this.mibtnSameFHWay,
            this.mibtnSameDlyStatus,
            this.mibtnShipStatus,
            this.mibtnFHStatus,
            this.mibtnUploadRecAddr});
            this.barManager1.MaxItemId = 24;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(870, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 451);
            this.barDockControlBottom.Size = new System.Drawing.Size(870, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 451);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(870, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 451);
            // 
            // dockManager1
            // 
            this.dockManager1.Form = this;
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
            // 
            // menuBtnAllSelected
            // 
            this.menuBtnAllSelected.Caption = "全选";
            this.menuBtnAllSelected.Id = 0;
            this.menuBtnAllSelected.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.A));
            this.menuBtnAllSelected.Name = "menuBtnAllSelected";
            this.menuBtnAllSelected.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuBtnAllSelected_ItemClick);
            // 
            // menuBtnCancelSelected
            // 
            this.menuBtnCancelSelected.Caption = "取消全选";
            this.menuBtnCancelSelected.Id = 1;
            this.menuBtnCancelSelected.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.I));
            this.menuBtnCancelSelected.Name = "menuBtnCancelSelected";
            this.menuBtnCancelSelected.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuBtnCancelSelected_ItemClick);
            // 
            // menuBtnSelRows
            // 
            this.menuBtnSelRows.Caption = "选中高亮";
            this.menuBtnSelRows.Id = 2;
            this.menuBtnSelRows.Name = "menuBtnSelRows";
            this.menuBtnSelRows.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuBtnSelRows_ItemClick);
            // 
            // menuBtnUnSelRows
            // 
            this.menuBtnUnSelRows.Caption = "不选高亮";
            this.menuBtnUnSelRows.Id = 3;
            this.menuBtnUnSelRows.Name = "menuBtnUnSelRows";
            this.menuBtnUnSelRows.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuBtnUnSelRows_ItemClick);
            // 
            // menuBtnRoverSelRows
            // 
            this.menuBtnRoverSelRows.Caption = "反选高亮";
            this.menuBtnRoverSelRows.Id = 4;
            this.menuBtnRoverSelRows.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Space));
            this.menuBtnRoverSelRows.Name = "menuBtnRoverSelRows";
            this.menuBtnRoverSelRows.ShortcutKeyDisplayString = "空格";
            this.menuBtnRoverSelRows.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuBtnRoverSelRows_ItemClick);
            // 
            // menuBtnEdit
            // 
            this.menuBtnEdit.Caption = "编辑高亮";
            this.menuBtnEdit.Id = 6;
            this.menuBtnEdit.Name = "menuBtnEdit";
            this.menuBtnEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuBtnEdit_ItemClick);
            // 
            // menuBtnPrintKD
            // 
            this.menuBtnPrintKD.Caption = "打印单张快递单";
            this.menuBtnPrintKD.Id = 95;
            this.menuBtnPrintKD.Name = "menuBtnPrintKD";
            this.menuBtnPrintKD.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuBtnPrintKD_ItemClick);
            // 
            // menuBtnPrintFH
            // 
            this.menuBtnPrintFH.Caption = "打印单张发货单";
            this.menuBtnPrintFH.Id = 96;
            this.menuBtnPrintFH.Name = "menuBtnPrintFH";
            this.menuBtnPrintFH.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuBtnPrintFH_ItemClick);
            // 
            // menuBtnDelete
            // 
            this.menuBtnDelete.Caption = "删除高亮";
            this.menuBtnDelete.Id = 5;
            this.menuBtnDelete.Name = "menuBtnDelete";
            this.menuBtnDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuBtnDelete_ItemClick);
            // 
            // miDeleteChecked
            // 
            this.miDeleteChecked.Caption = "删除勾选";
            this.miDeleteChecked.Id = 22;
            this.miDeleteChecked.Name = "miDeleteChecked";
            this.miDeleteChecked.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miDeleteChecked_ItemClick);
            // 
            // miBtnExportBuyerID
            // 
            this.miBtnExportBuyerID.Caption = "导出选中行的买家会员名(&S)";
            this.miBtnExportBuyerID.Id = 7;
            this.miBtnExportBuyerID.Name = "miBtnExportBuyerID";
            this.miBtnExportBuyerID.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miBtnExportBuyerID_ItemClick);
            // 
            // miBtnLearnRules
            // 
            this.miBtnLearnRules.Caption = "学习记忆快递规则(&M)";
            this.miBtnLearnRules.Id = 8;
            this.miBtnLearnRules.Name = "miBtnLearnRules";
            this.miBtnLearnRules.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miBtnLearnRules_ItemClick);
            // 
            // mibtnSelSame
            // 
            this.mibtnSelSame.Caption = "选中与本订单相同的(&O)";
            this.mibtnSelSame.Id = 9;
            this.mibtnSelSame.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mibtnSameFlag),
            new DevExpress.XtraBars.LinkPersistInfo(this.mibtnSameTrans),
            new DevExpress.XtraBars.LinkPersistInfo(this.mibtnSameMD),
            new DevExpress.XtraBars.LinkPersistInfo(this.mibtnSameFHWay),
            new DevExpress.XtraBars.LinkPersistInfo(this.mibtnSameDlyStatus),
            new DevExpress.XtraBars.LinkPersistInfo(this.mibtnShipStatus),
            new DevExpress.XtraBars.LinkPersistInfo(this.mibtnFHStatus)});
            this.mibtnSelSame.Name = "mibtnSelSame";
            // 
            // mibtnSameFlag
            // 
            this.mibtnSameFlag.Caption = "相同旗标";
            this.mibtnSameFlag.Id = 11;
            this.mibtnSameFlag.Name = "mibtnSameFlag";
            this.mibtnSameFlag.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mibtnSameFlag_ItemClick);
            // 
            // mibtnSameTrans
            // 
            this.mibtnSameTrans.Caption = "相同运送方式";
            this.mibtnSameTrans.Id = 12;
            this.mibtnSameTrans.Name = "mibtnSameTrans";
            this.mibtnSameTrans.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mibtnSameFlag_ItemClick);
            // 
            // mibtnSameMD
            // 
            this.mibtnSameMD.Caption = "相同面单";
            this.mibtnSameMD.Id = 13;
            this.mibtnSameMD.Name = "mibtnSameMD";
            this.mibtnSameMD.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mibtnSameFlag_ItemClick);
            // 
            // mibtnSameFHWay
            // 
            this.mibtnSameFHWay.Caption = "相同发货方式";
            this.mibtnSameFHWay.Id = 14;
            this.mibtnSameFHWay.Name = "mibtnSameFHWay";
            this.mibtnSameFHWay.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mibtnSameFlag_ItemClick);
            // 
            // mibtnSameDlyStatus
            // 
            this.mibtnSameDlyStatus.Caption = "相同快递单状态";
            this.mibtnSameDlyStatus.Id = 15;
            this.mibtnSameDlyStatus.Name = "mibtnSameDlyStatus";
            this.mibtnSameDlyStatus.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mibtnSameFlag_ItemClick);
            // 
            // mibtnShipStatus
            // 
            this.mibtnShipStatus.Caption = "相同发货单状态";
            this.mibtnShipStatus.Id = 16;
            this.mibtnShipStatus.Name = "mibtnShipStatus";
            this.mibtnShipStatus.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mibtnSameFlag_ItemClick);
            // 
            // mibtnFHStatus
            // 
            this.mibtnFHStatus.Caption = "相同发货状态";
            this.mibtnFHStatus.Id = 17;
            this.mibtnFHStatus.Name = "mibtnFHStatus";
            this.mibtnFHStatus.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mibtnSameFlag_ItemClick);
            // 
            // mibtnLookTrade
            // 
            this.mibtnLookTrade.Caption = "查看当前订单详情(&V)";
            this.mibtnLookTrade.Id = 10;
            this.mibtnLookTrade.Name = "mibtnLookTrade";
            this.mibtnLookTrade.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mibtnLookTrade_ItemClick);
            // 
            // mibtnUploadRecAddr
            // 
            this.mibtnUploadRecAddr.Caption = "同步收货地址至淘宝(高亮行)";
            this.mibtnUploadRecAddr.Id = 23;
            this.mibtnUploadRecAddr.Name = "mibtnUploadRecAddr";
            this.mibtnUploadRecAddr.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mibtnUploadRecAddr_ItemClick);
            // 
            // pnlPopupReachable
            // 
            this.pnlPopupReachable.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlPopupReachable.Controls.Add(this.lblReachablePopup);
            this.pnlPopupReachable.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPopupReachable.Location = new System.Drawing.Point(0, 0);
            this.pnlPopupReachable.Name = "pnlPopupReachable";
            this.pnlPopupReachable.Size = new System.Drawing.Size(458, 22);
            this.pnlPopupReachable.TabIndex = 1;
            // 
            // lblReachablePopup
            // 
            this.lblReachablePopup.Location = new System.Drawing.Point(7, 4);
            this.lblReachablePopup.Name = "lblReachablePopup";
            this.lblReachablePopup.Size = new System.Drawing.Size(72, 14);
            this.lblReachablePopup.TabIndex = 0;
            this.lblReachablePopup.Text = "双击行选中。";
            // 
            // imageCheck
            // 
            this.imageCheck.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageCheck.ImageStream")));
            this.imageCheck.TransparentColor = System.Drawing.Color.Transparent;
            this.imageCheck.Images.SetKeyName(0, "uncheck.png");
            this.imageCheck.Images.SetKeyName(1, "check.png");
            // 
            // toolTipGridView
            // 
            this.toolTipGridView.ImageList = this.imgTipIcos;
            this.toolTipGridView.ToolTipLocation = DevExpress.Utils.ToolTipLocation.Default;
            this.toolTipGridView.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipGridView_GetActiveObjectInfo);
            // 
            // imgTipIcos
            // 
            this.imgTipIcos.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgTipIcos.ImageStream")));
            this.imgTipIcos.TransparentColor = System.Drawing.Color.Transparent;
            this.imgTipIcos.Images.SetKeyName(0, "Warning.png");
            this.imgTipIcos.Images.SetKeyName(1, "Error.png");
            this.imgTipIcos.Images.SetKeyName(2, "信息.png");
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(870, 259);
            this.xtraTabControl1.TabIndex = 8;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.gcOrderDetail);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(864, 232);
            this.xtraTabPage1.Text = "订单明细";
            // 
            // gcOrderDetail
            // 
            this.gcOrderDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcOrderDetail.Location = new System.Drawing.Point(0, 0);
            this.gcOrderDetail.MainView = this.gvOrderDetail;
            this.gcOrderDetail.MenuManager = this.barManager1;
            this.gcOrderDetail.Name = "gcOrderDetail";
            this.gcOrderDetail.Size = new System.Drawing.Size(864, 232);
            this.gcOrderDetail.TabIndex = 7;
            this.gcOrderDetail.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvOrderDetail});
            // 
            // gvOrderDetail
            // 
            this.gvOrderDetail.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gvOrderDetail.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gvOrderDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.OrderId,
            this.OrderNo,
            this.ItemName,
            this.ItemCode,
            this.SellCode,
            this.DealCount,
            this.StockAttr,
            this.DealPrice,
            this.AdjustPrice,
            this.CDiscountFee,
            this.RefundState,
            this.RefundStateDesc,
            this.colOriginalName,
            this.GoodsPicUrl,
            this.StockCode});
            this.gvOrderDetail.GridControl = this.gcOrderDetail;
            this.gvOrderDetail.Name = "gvOrderDetail";
            this.gvOrderDetail.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.Click;
            this.gvOrderDetail.OptionsBehavior.ReadOnly = true;
            this.gvOrderDetail.OptionsView.ColumnAutoWidth = false;
            this.gvOrderDetail.OptionsView.ShowGroupPanel = false;
            this.gvOrderDetail.OptionsView.ShowViewCaption = true;
            this.gvOrderDetail.ViewCaption = "订单明细";
            // 
            // OrderId
            // 
            this.OrderId.FieldName = "OrderId";
            this.OrderId.Name = "OrderId";
            // 
            // OrderNo
            // 
            this.OrderNo.Caption = "订单id";
            this.OrderNo.FieldName = "OrderNo";
            this.OrderNo.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.OrderNo.Name = "OrderNo";
            this.OrderNo.Width = 100;
            // 
            // ItemName
            // 
            this.ItemName.Caption = "商品简称";
            this.ItemName.FieldName = "ItemName";
            this.ItemName.Name = "ItemName";
            this.ItemName.Visible = true;
            this.ItemName.VisibleIndex = 0;
            this.ItemName.Width = 200;
            // 
            // ItemCode
            // 
            this.ItemCode.Caption = "商品编码";
            this.ItemCode.FieldName = "ItemCode";
            this.ItemCode.Name = "ItemCode";
            this.ItemCode.Visible = true;
            this.ItemCode.VisibleIndex = 1;
            this.ItemCode.Width = 180;
            // 
            // SellCode
            // 
            this.SellCode.Caption = "商家编码";
            this.SellCode.FieldName = "SellCode";
            this.SellCode.Name = "SellCode";
            this.SellCode.Visible = true;
            this.SellCode.VisibleIndex = 2;
            this.SellCode.Width = 100;
            // 
            // DealCount
            // 
            this.DealCount.Caption = "购买数量";
            this.DealCount.FieldName = "DealCount";
            this.DealCount.Name = "DealCount";
            this.DealCount.Visible = true;
            this.DealCount.VisibleIndex = 3;
            // 
            // StockAttr
            // 
            this.StockAttr.Caption = "商品属性";
            this.StockAttr.FieldName = "StockAttr";
            this.StockAttr.Name = "StockAttr";
            this.StockAttr.Visible = true;
            this.StockAttr.VisibleIndex = 4;
            this.StockAttr.Width = 130;
            // 
            // DealPrice
            // 
            this.DealPrice.Caption = "商品价格";
            this.DealPrice.FieldName = "DealPrice";
            this.DealPrice.Name = "DealPrice";
            this.DealPrice.Visible = true;
            this.DealPrice.VisibleIndex = 5;
            // 
            // AdjustPrice
            // 
            this.AdjustPrice.Caption = "调整价格";
            this.AdjustPrice.FieldName = "AdjustPrice";
            this.AdjustPrice.Name = "AdjustPrice";
            this.AdjustPrice.Visible = true;
            this.AdjustPrice.VisibleIndex = 6;
            // 
            // CDiscountFee
            // 
            this.CDiscountFee.Caption = "折扣优惠";
            this.CDiscountFee.FieldName = "DiscountFee";
            this.CDiscountFee.Name = "CDiscountFee";
            this.CDiscountFee.Visible = true;
            this.CDiscountFee.VisibleIndex = 7;
            // 
            // RefundState
            // 
            this.RefundState.Caption = "退款状态";
            this.RefundState.FieldName = "RefundState";
            this.RefundState.Name = "RefundState";
            this.RefundState.Visible = true;
            this.RefundState.VisibleIndex = 8;
            // 
            // RefundStateDesc
            // 
            this.RefundStateDesc.Caption = "退款状态描述";
            this.RefundStateDesc.FieldName = "RefundStateDesc";
            this.RefundStateDesc.Name = "RefundStateDesc";
            this.RefundStateDesc.Visible = true;
            this.RefundStateDesc.VisibleIndex = 9;
            this.RefundStateDesc.Width = 150;
            // 
            // colOriginalName
            // 
            this.colOriginalName.Caption = "原商品名称";
            this.colOriginalName.FieldName = "OriginalName";
            this.colOriginalName.Name = "colOriginalName";
            this.colOriginalName.Visible = true;
            this.colOriginalName.VisibleIndex = 11;
            // 
            // GoodsPicUrl
            // 
            this.GoodsPicUrl.Caption = "图片URL";
            this.GoodsPicUrl.FieldName = "GoodsPicUrl";
            this.GoodsPicUrl.Name = "GoodsPicUrl";
            this.GoodsPicUrl.Visible = true;
            this.GoodsPicUrl.VisibleIndex = 10;
            this.GoodsPicUrl.Width = 150;
            // 
            // StockCode
            // 
            this.StockCode.Caption = "库存编码";
            this.StockCode.FieldName = "StockCode";
            this.StockCode.Name = "StockCode";
            this.StockCode.Width = 100;
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.txtInvoiceTitle);
            this.xtraTabPage2.Controls.Add(this.txtDlyCompany);
            this.xtraTabPage2.Controls.Add(this.txtZip);
            this.xtraTabPage2.Controls.Add(this.txtReceiveName);
            this.xtraTabPage2.Controls.Add(this.txtDistrict);
            this.xtraTabPage2.Controls.Add(this.txtCity);
            this.xtraTabPage2.Controls.Add(this.txtDlyForm);
            this.xtraTabPage2.Controls.Add(this.txtProvince);
            this.xtraTabPage2.Controls.Add(this.txtBuyerMemo);
            this.xtraTabPage2.Controls.Add(this.txtSellerMemo);
            this.xtraTabPage2.Controls.Add(this.cmbFHBillStatus);
            this.xtraTabPage2.Controls.Add(this.cmbKDBillStatus);
            this.xtraTabPage2.Controls.Add(this.labelControl15);
            this.xtraTabPage2.Controls.Add(this.labelControl14);
            this.xtraTabPage2.Controls.Add(this.labelControl20);
            this.xtraTabPage2.Controls.Add(this.txtMemo2);
            this.xtraTabPage2.Controls.Add(this.txtMemo1);
            this.xtraTabPage2.Controls.Add(this.labelControl39);
            this.xtraTabPage2.Controls.Add(this.labelControl38);
            this.xtraTabPage2.Controls.Add(this.labelControl1);
            this.xtraTabPage2.Controls.Add(this.labelControl25);
            this.xtraTabPage2.Controls.Add(this.labelControl26);
            this.xtraTabPage2.Controls.Add(this.txtInvoiceContent);
            this.xtraTabPage2.Controls.Add(this.labelControl11);
            this.xtraTabPage2.Controls.Add(this.cmbFHStatus);
            this.xtraTabPage2.Controls.Add(this.labelControl16);
            this.xtraTabPage2.Controls.Add(this.labelControl13);
            this.xtraTabPage2.Controls.Add(this.txtDlyNo);
            this.xtraTabPage2.Controls.Add(this.labelControl12);
            this.xtraTabPage2.Controls.Add(this.labelControl10);
            this.xtraTabPage2.Controls.Add(this.txtAddress);
            this.xtraTabPage2.Controls.Add(this.labelControl2);
            this.xtraTabPage2.Controls.Add(this.txtReceivePhone);
            this.xtraTabPage2.Controls.Add(this.labelControl7);
            this.xtraTabPage2.Controls.Add(this.labelControl6);
            this.xtraTabPage2.Controls.Add(this.txtReceiveMobile);
            this.xtraTabPage2.Controls.Add(this.labelControl5);
            this.xtraTabPage2.Controls.Add(this.labelControl4);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(864, 232);
            this.xtraTabPage2.Text = "物流信息";
            // 
            // txtInvoiceTitle
            // 
            this.txtInvoiceTitle.Location = new System.Drawing.Point(84, 107);
            this.txtInvoiceTitle.Name = "txtInvoiceTitle";
            this.txtInvoiceTitle.Properties.ReadOnly = true;
            this.txtInvoiceTitle.Size = new System.Drawing.Size(235, 21);
            this.txtInvoiceTitle.TabIndex = 41;
            // 
            // txtDlyCompany
            // 
            this.txtDlyCompany.Location = new System.Drawing.Point(84, 77);
            this.txtDlyCompany.Name = "txtDlyCompany";
            this.txtDlyCompany.Properties.ReadOnly = true;
            this.txtDlyCompany.Size = new System.Drawing.Size(96, 21);
            this.txtDlyCompany.TabIndex = 31;
            // 
            // txtZip
            // 
            this.txtZip.Location = new System.Drawing.Point(84, 48);
            this.txtZip.Name = "txtZip";
            this.txtZip.Properties.ReadOnly = true;
            this.txtZip.Size = new System.Drawing.Size(96, 21);
            this.txtZip.TabIndex = 31;
            // 
            // txtReceiveName
            // 
            this.txtReceiveName.Location = new System.Drawing.Point(84, 17);
            this.txtReceiveName.Name = "txtReceiveName";
            this.txtReceiveName.Properties.ReadOnly = true;
            this.txtReceiveName.Size = new System.Drawing.Size(96, 21);
            this.txtReceiveName.TabIndex = 17;
            // 
            // txtDistrict
            // 
            this.txtDistrict.Location = new System.Drawing.Point(714, 17);
            this.txtDistrict.Name = "txtDistrict";
            this.txtDistrict.Properties.ReadOnly = true;
            this.txtDistrict.Size = new System.Drawing.Size(125, 21);
            this.txtDistrict.TabIndex = 18;
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(582, 17);
            this.txtCity.Name = "txtCity";
            this.txtCity.Properties.ReadOnly = true;
            this.txtCity.Size = new System.Drawing.Size(125, 21);
            this.txtCity.TabIndex = 18;
            // 
            // txtDlyForm
            // 
            this.txtDlyForm.Location = new System.Drawing.Point(449, 77);
            this.txtDlyForm.Name = "txtDlyForm";
            this.txtDlyForm.Properties.ReadOnly = true;
            this.txtDlyForm.Size = new System.Drawing.Size(172, 21);
            this.txtDlyForm.TabIndex = 18;
            // 
            // txtProvince
            // 
            this.txtProvince.Location = new System.Drawing.Point(449, 17);
            this.txtProvince.Name = "txtProvince";
            this.txtProvince.Properties.ReadOnly = true;
            this.txtProvince.Size = new System.Drawing.Size(125, 21);
            this.txtProvince.TabIndex = 18;
            // 
            // txtBuyerMemo
            // 
            this.txtBuyerMemo.Location = new System.Drawing.Point(500, 168);
            this.txtBuyerMemo.MenuManager = this.barManager1;
            this.txtBuyerMemo.Name = "txtBuyerMemo";
            this.txtBuyerMemo.Properties.ReadOnly = true;
            this.txtBuyerMemo.Size = new System.Drawing.Size(340, 45);
            this.txtBuyerMemo.TabIndex = 61;
            // 
            // txtSellerMemo
            // 
            this.txtSellerMemo.Location = new System.Drawing.Point(84, 167);
            this.txtSellerMemo.MenuManager = this.barManager1;
            this.txtSellerMemo.Name = "txtSellerMemo";
            this.txtSellerMemo.Properties.ReadOnly = true;
            this.txtSellerMemo.Size = new System.Drawing.Size(340, 46);
            this.txtSellerMemo.TabIndex = 60;
            // 
            // cmbFHBillStatus
            // 
            this.cmbFHBillStatus.Location = new System.Drawing.Point(699, 137);
            this.cmbFHBillStatus.Name = "cmbFHBillStatus";
            this.cmbFHBillStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbFHBillStatus.Properties.ReadOnly = true;
            this.cmbFHBillStatus.Size = new System.Drawing.Size(141, 21);
            this.cmbFHBillStatus.TabIndex = 57;
            // 
            // cmbKDBillStatus
            // 
            this.cmbKDBillStatus.Location = new System.Drawing.Point(699, 107);
            this.cmbKDBillStatus.Name = "cmbKDBillStatus";
            this.cmbKDBillStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbKDBillStatus.Properties.ReadOnly = true;
            this.cmbKDBillStatus.Size = new System.Drawing.Size(141, 21);
            this.cmbKDBillStatus.TabIndex = 56;
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(648, 110);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(48, 14);
            this.labelControl15.TabIndex = 58;
            this.labelControl15.Text = "快递单：";
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(648, 140);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(48, 14);
            this.labelControl14.TabIndex = 59;
            this.labelControl14.Text = "发货单：";
            // 
            // labelControl20
            // 
            this.labelControl20.Appearance.ForeColor = System.Drawing.Color.Green;
            this.labelControl20.Location = new System.Drawing.Point(439, 183);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(60, 14);
            this.labelControl20.TabIndex = 49;
            this.labelControl20.Text = "买家留言：";
            // 
            // txtMemo2
            // 
            this.txtMemo2.Location = new System.Drawing.Point(386, 137);
            this.txtMemo2.Name = "txtMemo2";
            this.txtMemo2.Properties.ReadOnly = true;
            this.txtMemo2.Size = new System.Drawing.Size(235, 21);
            this.txtMemo2.TabIndex = 52;
            // 
            // txtMemo1
            // 
            this.txtMemo1.Location = new System.Drawing.Point(84, 137);
            this.txtMemo1.Name = "txtMemo1";
            this.txtMemo1.Properties.ReadOnly = true;
            this.txtMemo1.Size = new System.Drawing.Size(235, 21);
            this.txtMemo1.TabIndex = 54;
            // 
            // labelControl39
            // 
            this.labelControl39.Location = new System.Drawing.Point(343, 140);
            this.labelControl39.Name = "labelControl39";
            this.labelControl39.Size = new System.Drawing.Size(43, 14);
            this.labelControl39.TabIndex = 45;
            this.labelControl39.Text = "便签2：";
            // 
            // labelControl38
            // 
            this.labelControl38.Location = new System.Drawing.Point(43, 140);
            this.labelControl38.Name = "labelControl38";
            this.labelControl38.Size = new System.Drawing.Size(43, 14);
            this.labelControl38.TabIndex = 46;
            this.labelControl38.Text = "便签1：";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.MediumVioletRed;
            this.labelControl1.Location = new System.Drawing.Point(26, 183);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 14);
            this.labelControl1.TabIndex = 47;
            this.labelControl1.Text = "卖家备注：";
            // 
            // labelControl25
            // 
            this.labelControl25.Location = new System.Drawing.Point(26, 110);
            this.labelControl25.Name = "labelControl25";
            this.labelControl25.Size = new System.Drawing.Size(60, 14);
            this.labelControl25.TabIndex = 43;
            this.labelControl25.Text = "发票抬头：";
            // 
            // labelControl26
            // 
            this.labelControl26.Location = new System.Drawing.Point(326, 110);
            this.labelControl26.Name = "labelControl26";
            this.labelControl26.Size = new System.Drawing.Size(60, 14);
            this.labelControl26.TabIndex = 44;
            this.labelControl26.Text = "发票内容：";
            // 
            // txtInvoiceContent
            // 
            this.txtInvoiceContent.Location = new System.Drawing.Point(386, 107);
            this.txtInvoiceContent.Name = "txtInvoiceContent";
            this.txtInvoiceContent.Properties.ReadOnly = true;
            this.txtInvoiceContent.Size = new System.Drawing.Size(235, 21);
            this.txtInvoiceContent.TabIndex = 42;
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(412, 80);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(36, 14);
            this.labelControl11.TabIndex = 37;
            this.labelControl11.Text = "面单：";
            // 
            // cmbFHStatus
            // 
            this.cmbFHStatus.Location = new System.Drawing.Point(700, 77);
            this.cmbFHStatus.Name = "cmbFHStatus";
            this.cmbFHStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbFHStatus.Properties.ReadOnly = true;
            this.cmbFHStatus.Size = new System.Drawing.Size(140, 21);
            this.cmbFHStatus.TabIndex = 36;
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(189, 80);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(60, 14);
            this.labelControl16.TabIndex = 40;
            this.labelControl16.Text = "快递单号：";
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(637, 80);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(60, 14);
            this.labelControl13.TabIndex = 39;
            this.labelControl13.Text = "发货状态：";
            // 
            // txtDlyNo
            // 
            this.txtDlyNo.EditValue = "";
            this.txtDlyNo.Location = new System.Drawing.Point(252, 77);
            this.txtDlyNo.Name = "txtDlyNo";
            this.txtDlyNo.Properties.ReadOnly = true;
            this.txtDlyNo.Size = new System.Drawing.Size(119, 21);
            this.txtDlyNo.TabIndex = 34;
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(26, 80);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(60, 14);
            this.labelControl12.TabIndex = 38;
            this.labelControl12.Text = "物流公司：";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(50, 51);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(36, 14);
            this.labelControl10.TabIndex = 32;
            this.labelControl10.Text = "邮编：";
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(449, 48);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Properties.ReadOnly = true;
            this.txtAddress.Size = new System.Drawing.Size(391, 21);
            this.txtAddress.TabIndex = 30;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(388, 51);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(60, 14);
            this.labelControl2.TabIndex = 29;
            this.labelControl2.Text = "详细地址：";
            // 
            // txtReceivePhone
            // 
            this.txtReceivePhone.Location = new System.Drawing.Point(252, 48);
            this.txtReceivePhone.Name = "txtReceivePhone";
            this.txtReceivePhone.Properties.ReadOnly = true;
            this.txtReceivePhone.Size = new System.Drawing.Size(118, 21);
            this.txtReceivePhone.TabIndex = 19;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(388, 20);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(60, 14);
            this.labelControl7.TabIndex = 26;
            this.labelControl7.Text = "所在地区：";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(191, 51);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(60, 14);
            this.labelControl6.TabIndex = 25;
            this.labelControl6.Text = "电话号码：";
            // 
            // txtReceiveMobile
            // 
            this.txtReceiveMobile.Location = new System.Drawing.Point(252, 17);
            this.txtReceiveMobile.Name = "txtReceiveMobile";
            this.txtReceiveMobile.Properties.ReadOnly = true;
            this.txtReceiveMobile.Size = new System.Drawing.Size(119, 21);
            this.txtReceiveMobile.TabIndex = 18;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(190, 20);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(60, 14);
            this.labelControl5.TabIndex = 24;
            this.labelControl5.Text = "手机号码：";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(14, 20);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(72, 14);
            this.labelControl4.TabIndex = 23;
            this.labelControl4.Text = "收货人姓名：";
            // 
            // popupMenuTrade
            // 
            this.popupMenuTrade.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuBtnPrintKD),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuBtnPrintFH),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuBtnEdit, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuBtnDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.miDeleteChecked),
            new DevExpress.XtraBars.LinkPersistInfo(this.mibtnUploadRecAddr),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuBtnAllSelected, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuBtnCancelSelected),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuBtnSelRows),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuBtnUnSelRows),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuBtnRoverSelRows),
            new DevExpress.XtraBars.LinkPersistInfo(this.mibtnSelSame),
            new DevExpress.XtraBars.LinkPersistInfo(this.mibtnLookTrade, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miBtnExportBuyerID),
            new DevExpress.XtraBars.LinkPersistInfo(this.miBtnLearnRules)});
            this.popupMenuTrade.Manager = this.barManager1;
            this.popupMenuTrade.Name = "popupMenuTrade";
            this.popupMenuTrade.Popup += new System.EventHandler(this.popupMenuTrade_Popup);
            // 
            // imgsFlags
            // 
            this.imgsFlags.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgsFlags.ImageStream")));
            this.imgsFlags.TransparentColor = System.Drawing.Color.Transparent;
            this.imgsFlags.Images.SetKeyName(0, "op_memo_1.png");
            this.imgsFlags.Images.SetKeyName(1, "op_memo_2.png");
            this.imgsFlags.Images.SetKeyName(2, "op_memo_3.png");
            this.imgsFlags.Images.SetKeyName(3, "op_memo_4.png");
            this.imgsFlags.Images.SetKeyName(4, "op_memo_5.png");
            this.imgsFlags.Images.SetKeyName(5, "op_memo_0.png");
            // 
            // imgsColors
            // 
            this.imgsColors.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgsColors.ImageStream")));
            this.imgsColors.TransparentColor = System.Drawing.Color.Transparent;
            this.imgsColors.Images.SetKeyName(0, "白副本.png");
            this.imgsColors.Images.SetKeyName(1, "红副本.png");
            this.imgsColors.Images.SetKeyName(2, "黄副本.png");
            this.imgsColors.Images.SetKeyName(3, "桔副本.png");
            this.imgsColors.Images.SetKeyName(4, "蓝副本.png");
            this.imgsColors.Images.SetKeyName(5, "绿副本.png");
            this.imgsColors.Images.SetKeyName(6, "紫副本.png");
            // 
            // imgsPrint
            // 
            this.imgsPrint.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgsPrint.ImageStream")));
            this.imgsPrint.TransparentColor = System.Drawing.Color.Transparent;
            this.imgsPrint.Images.SetKeyName(0, "红副本.png");
            this.imgsPrint.Images.SetKeyName(1, "绿副本.png");
            this.imgsPrint.Images.SetKeyName(2, "白副本.png");
            this.imgsPrint.Images.SetKeyName(3, "桔副本.png");
            this.imgsPrint.Images.SetKeyName(4, "黄副本.png");
            this.imgsPrint.Images.SetKeyName(5, "蓝副本.png");
            this.imgsPrint.Images.SetKeyName(6, "紫副本.png");
            this.imgsPrint.Images.SetKeyName(7, "青副本.png");
            // 
            // UCPaiPaiDataList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.popupContainerReachable);
            this.Controls.Add(this.panelContainer);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "UCPaiPaiDataList";
            this.Size = new System.Drawing.Size(870, 451);
            this.Load += new System.EventHandler(this.UCPaiPaiDataList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.rcmbColors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcmbFlags)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcmbMD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcmbPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcmbFaHuo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcmbSendSMS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelContainer)).EndInit();
            this.panelContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcmbIMIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerReachable)).EndInit();
            this.popupContainerReachable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcReachablePopup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvReachablePopup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlPopupReachable)).EndInit();
            this.pnlPopupReachable.ResumeLayout(false);
            this.pnlPopupReachable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcOrderDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvOrderDetail)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            this.xtraTabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtInvoiceTitle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDlyCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtZip.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReceiveName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDistrict.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDlyForm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProvince.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBuyerMemo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSellerMemo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFHBillStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbKDBillStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMemo2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMemo1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInvoiceContent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFHStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDlyNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReceivePhone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReceiveMobile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuTrade)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
