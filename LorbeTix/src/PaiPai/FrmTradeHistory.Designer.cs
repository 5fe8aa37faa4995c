namespace LorbeTix.PaiPai
{
    partial class FrmTradeHistory
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTradeHistory));
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.tvShopList = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.TreelistimageList = new System.Windows.Forms.ImageList(this.components);
            this.splitContainerControl2 = new DevExpress.XtraEditors.SplitContainerControl();
            this.gcTrade = new DevExpress.XtraGrid.GridControl();
            this.gvTrade = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.TradeId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ShopIdent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TradeNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ShopType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.BuyerIdent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.BuyerName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.BuyerRemark = new DevExpress.XtraGrid.Columns.GridColumn();
            this.BuyerEmail = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ReceiverName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ReceiverState = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ReceiverCity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ReceiverDistrict = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ReceiverAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ReceiverMobile = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ReceiverPhone = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ReceiverZip = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ComboInfo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SellerFlag = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SellerRemark = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TradeRemark = new DevExpress.XtraGrid.Columns.GridColumn();
            this.State = new DevExpress.XtraGrid.Columns.GridColumn();
            this.StateDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Type = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TypeDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CreateTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastUpdateTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.EndTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PayTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ConsignTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.InvoiceTitle = new DevExpress.XtraGrid.Columns.GridColumn();
            this.InvoiceContent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TransportType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.WuliuId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DiscountFee = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PayFeePoint = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PayFeeTicket = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PayFeeTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PostFee = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TotalCash = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SellerRecvRefund = new DevExpress.XtraGrid.Columns.GridColumn();
            this.BuyerRecvRefund = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GoodsAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GoodsMoney = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PrintNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DlyBillStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riicbPrint = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.ShipBillStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ShipStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rcmbFaHuo = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.DlyCorpCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DlyCorp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DlyBillNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DlyForm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColorMark = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riicbFlag = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.GoodsTitle = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrderTaker = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RefundStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCodFee = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btnAnalysePeriod = new DevExpress.XtraEditors.SimpleButton();
            this.btnAnalyseByDay = new DevExpress.XtraEditors.SimpleButton();
            this.btnUserAnalyse = new DevExpress.XtraEditors.SimpleButton();
            this.btnAreaAnalyse = new DevExpress.XtraEditors.SimpleButton();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.cmbCondition = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtCondition = new DevExpress.XtraEditors.TextEdit();
            this.timeTo = new DevExpress.XtraEditors.TimeEdit();
            this.dtToDate = new DevExpress.XtraEditors.DateEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.timeFrom = new DevExpress.XtraEditors.TimeEdit();
            this.dtFromDate = new DevExpress.XtraEditors.DateEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.gcOrder = new DevExpress.XtraGrid.GridControl();
            this.gvOrder = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.OrderNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SellCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.StockCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.StockAttr = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ItemName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GoodsPicUrl = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DealPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.AdjustPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.OrderDiscountFee = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DealCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RefundState = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RefundStateDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.OriginalName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ItemMeal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Status = new DevExpress.XtraGrid.Columns.GridColumn();
            this.imgsPrint = new System.Windows.Forms.ImageList(this.components);
            this.imgsFlags = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tvShopList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).BeginInit();
            this.splitContainerControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcTrade)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvTrade)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riicbPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcmbFaHuo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riicbFlag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCondition.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCondition.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtToDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtToDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFromDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFromDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvOrder)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.tvShopList);
            this.splitContainerControl1.Panel1.MinSize = 150;
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.splitContainerControl2);
            this.splitContainerControl1.Panel2.MinSize = 500;
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(948, 567);
            this.splitContainerControl1.SplitterPosition = 150;
            this.splitContainerControl1.TabIndex = 0;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // tvShopList
            // 
            this.tvShopList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.tvShopList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1});
            this.tvShopList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvShopList.HorzScrollStep = 1;
            this.tvShopList.Location = new System.Drawing.Point(0, 0);
            this.tvShopList.Name = "tvShopList";
            this.tvShopList.OptionsBehavior.Editable = false;
            this.tvShopList.OptionsSelection.InvertSelection = true;
            this.tvShopList.OptionsView.ShowColumns = false;
            this.tvShopList.OptionsView.ShowIndentAsRowStyle = true;
            this.tvShopList.OptionsView.ShowIndicator = false;
            this.tvShopList.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowAlways;
            this.tvShopList.Size = new System.Drawing.Size(150, 567);
            this.tvShopList.StateImageList = this.TreelistimageList;
            this.tvShopList.TabIndex = 8;
            this.tvShopList.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.Percent50;
            this.tvShopList.AfterFocusNode += new DevExpress.XtraTreeList.NodeEventHandler(this.tvShopList_AfterFocusNode);
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "店铺列表";
            this.treeListColumn1.FieldName = "ShopName";
            this.treeListColumn1.MinWidth = 35;
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            // 
            // TreelistimageList
            // 
            this.TreelistimageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("TreelistimageList.ImageStream")));
            this.TreelistimageList.TransparentColor = System.Drawing.Color.Transparent;
            this.TreelistimageList.Images.SetKeyName(0, "shopingmall.png");
            this.TreelistimageList.Images.SetKeyName(1, "快递单设计.png");
            this.TreelistimageList.Images.SetKeyName(2, "应用风格.png");
            this.TreelistimageList.Images.SetKeyName(3, "lamp.png");
            this.TreelistimageList.Images.SetKeyName(4, "lock_16.png");
            this.TreelistimageList.Images.SetKeyName(5, "paipai.png");
            this.TreelistimageList.Images.SetKeyName(6, "tao_favicon.ico");
            this.TreelistimageList.Images.SetKeyName(7, "旺旺sm.png");
            this.TreelistimageList.Images.SetKeyName(8, "QQsm.png");
            // 
            // splitContainerControl2
            // 
            this.splitContainerControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl2.Horizontal = false;
            this.splitContainerControl2.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl2.Name = "splitContainerControl2";
            this.splitContainerControl2.Panel1.Controls.Add(this.gcTrade);
            this.splitContainerControl2.Panel1.Controls.Add(this.panelControl1);
            this.splitContainerControl2.Panel1.MinSize = 400;
            this.splitContainerControl2.Panel1.Text = "Panel1";
            this.splitContainerControl2.Panel2.Controls.Add(this.gcOrder);
            this.splitContainerControl2.Panel2.MinSize = 100;
            this.splitContainerControl2.Panel2.Text = "Panel2";
            this.splitContainerControl2.Size = new System.Drawing.Size(793, 567);
            this.splitContainerControl2.SplitterPosition = 410;
            this.splitContainerControl2.TabIndex = 0;
            this.splitContainerControl2.Text = "splitContainerControl2";
            // 
            // gcTrade
            // 
            this.gcTrade.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcTrade.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gcTrade.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gcTrade.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gcTrade.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gcTrade.Location = new System.Drawing.Point(0, 66);
            this.gcTrade.MainView = this.gvTrade;
            this.gcTrade.Name = "gcTrade";
            this.gcTrade.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.riicbPrint,
            this.riicbFlag,
            this.rcmbFaHuo});
            this.gcTrade.Size = new System.Drawing.Size(793, 344);
            this.gcTrade.TabIndex = 0;
            this.gcTrade.UseEmbeddedNavigator = true;
            this.gcTrade.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvTrade});
            // 
            // gvTrade
            // 
            this.gvTrade.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.TradeId,
            this.ShopIdent,
            this.TradeNo,
            this.ShopType,
            this.BuyerIdent,
            this.BuyerName,
            this.BuyerRemark,
            this.BuyerEmail,
            this.ReceiverName,
            this.ReceiverState,
            this.ReceiverCity,
            this.ReceiverDistrict,
            this.ReceiverAddress,
            this.ReceiverMobile,
            this.ReceiverPhone,
            this.ReceiverZip,
            this.ComboInfo,
            this.SellerFlag,
            this.SellerRemark,
            this.TradeRemark,
            this.State,
            this.StateDesc,
            this.Type,
            this.TypeDesc,
            this.CreateTime,
            this.colLastUpdateTime,
            this.EndTime,
            this.PayTime,
            this.ConsignTime,
            this.InvoiceTitle,
            this.InvoiceContent,
            this.TransportType,
            this.WuliuId,
            this.DiscountFee,
            this.PayFeePoint,
            this.PayFeeTicket,
            this.PayFeeTotal,
            this.PostFee,
            this.TotalCash,
            this.SellerRecvRefund,
            this.BuyerRecvRefund,
            this.GoodsAmount,
            this.GoodsMoney,
            this.PrintNo,
            this.DlyBillStatus,
            this.ShipBillStatus,
            this.ShipStatus,
            this.DlyCorpCode,
            this.DlyCorp,
            this.DlyBillNo,
            this.DlyForm,
            this.ColorMark,
            this.GoodsTitle,
            this.colOrderTaker,
            this.RefundStatus,
            this.colCodFee});
            this.gvTrade.GridControl = this.gcTrade;
            this.gvTrade.Name = "gvTrade";
            this.gvTrade.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.Click;
            this.gvTrade.OptionsBehavior.ReadOnly = true;
            this.gvTrade.OptionsSelection.MultiSelect = true;
            this.gvTrade.OptionsView.ColumnAutoWidth = false;
            this.gvTrade.OptionsView.ShowAutoFilterRow = true;
            this.gvTrade.OptionsView.ShowGroupPanel = false;
            this.gvTrade.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gvTrade_SelectionChanged);
            // 
            // TradeId
            // 
            this.TradeId.Caption = "自动编号";
            this.TradeId.FieldName = "TradeId";
            this.TradeId.Name = "TradeId";
            this.TradeId.Width = 60;
            // 
            // ShopIdent
            // 
            this.ShopIdent.Caption = "卖家账号";
            this.ShopIdent.FieldName = "ShopIdent";
            this.ShopIdent.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.ShopIdent.Name = "ShopIdent";
            this.ShopIdent.Visible = true;
            this.ShopIdent.VisibleIndex = 0;
            this.ShopIdent.Width = 66;
            // 
            // TradeNo
            // 
            this.TradeNo.Caption = "订单编号";
            this.TradeNo.FieldName = "TradeNo";
            this.TradeNo.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.TradeNo.Name = "TradeNo";
            this.TradeNo.Visible = true;
            this.TradeNo.VisibleIndex = 1;
            this.TradeNo.Width = 60;
            // 
            // ShopType
            // 
            this.ShopType.Caption = "用户类型";
            this.ShopType.FieldName = "ShopType";
            this.ShopType.Name = "ShopType";
            this.ShopType.Visible = true;
            this.ShopType.VisibleIndex = 2;
            this.ShopType.Width = 60;
            // 
            // BuyerIdent
            // 
            this.BuyerIdent.Caption = "买家账号";
            this.BuyerIdent.FieldName = "BuyerIdent";
            this.BuyerIdent.Name = "BuyerIdent";
            this.BuyerIdent.Visible = true;
            this.BuyerIdent.VisibleIndex = 3;
            this.BuyerIdent.Width = 60;
            // 
            // BuyerName
            // 
            this.BuyerName.Caption = "买家名称";
            this.BuyerName.FieldName = "BuyerName";
            this.BuyerName.Name = "BuyerName";
            this.BuyerName.Visible = true;
            this.BuyerName.VisibleIndex = 4;
            this.BuyerName.Width = 60;
            // 
            // BuyerRemark
            // 
            this.BuyerRemark.Caption = "买家留言";
            this.BuyerRemark.FieldName = "BuyerRemark";
            this.BuyerRemark.Name = "BuyerRemark";
            this.BuyerRemark.Visible = true;
            this.BuyerRemark.VisibleIndex = 5;
            this.BuyerRemark.Width = 60;
            // 
            // BuyerEmail
            // 
            this.BuyerEmail.Caption = "买家Email";
            this.BuyerEmail.FieldName = "BuyerEmail";
            this.BuyerEmail.Name = "BuyerEmail";
            this.BuyerEmail.Visible = true;
            this.BuyerEmail.VisibleIndex = 6;
            this.BuyerEmail.Width = 63;
            // 
            // ReceiverName
            // 
            this.ReceiverName.Caption = "收货人姓名";
            this.ReceiverName.FieldName = "ReceiverName";
            this.ReceiverName.Name = "ReceiverName";
            this.ReceiverName.Visible = true;
            this.ReceiverName.VisibleIndex = 7;
            this.ReceiverName.Width = 70;
            // 
            // ReceiverState
            // 
            this.ReceiverState.Caption = "省份";
            this.ReceiverState.FieldName = "ReceiverState";
            this.ReceiverState.Name = "ReceiverState";
            this.ReceiverState.Visible = true;
            this.ReceiverState.VisibleIndex = 8;
            this.ReceiverState.Width = 45;
            // 
            // ReceiverCity
            // 
            this.ReceiverCity.Caption = "城市";
            this.ReceiverCity.FieldName = "ReceiverCity";
            this.ReceiverCity.Name = "ReceiverCity";
            this.ReceiverCity.Visible = true;
            this.ReceiverCity.VisibleIndex = 9;
            this.ReceiverCity.Width = 60;
            // 
            // ReceiverDistrict
            // 
            this.ReceiverDistrict.Caption = "地区";
            this.ReceiverDistrict.FieldName = "ReceiverDistrict";
            this.ReceiverDistrict.Name = "ReceiverDistrict";
            this.ReceiverDistrict.Visible = true;
            this.ReceiverDistrict.VisibleIndex = 10;
            // 
            // ReceiverAddress
            // 
            this.ReceiverAddress.Caption = "详细地址";
            this.ReceiverAddress.FieldName = "ReceiverAddress";
            this.ReceiverAddress.Name = "ReceiverAddress";
            this.ReceiverAddress.Visible = true;
            this.ReceiverAddress.VisibleIndex = 11;
            this.ReceiverAddress.Width = 140;
            // 
            // ReceiverMobile
            // 
            this.ReceiverMobile.Caption = "手机号码";
            this.ReceiverMobile.FieldName = "ReceiverMobile";
            this.ReceiverMobile.Name = "ReceiverMobile";
            this.ReceiverMobile.Visible = true;
            this.ReceiverMobile.VisibleIndex = 12;
            this.ReceiverMobile.Width = 60;
            // 
            // ReceiverPhone
            // 
            this.ReceiverPhone.Caption = "电话号码";
            this.ReceiverPhone.FieldName = "ReceiverPhone";
            this.ReceiverPhone.Name = "ReceiverPhone";
            this.ReceiverPhone.Visible = true;
            this.ReceiverPhone.VisibleIndex = 13;
            this.ReceiverPhone.Width = 60;
            // 
            // ReceiverZip
            // 
            this.ReceiverZip.Caption = "邮编";
            this.ReceiverZip.FieldName = "ReceiverZip";
            this.ReceiverZip.Name = "ReceiverZip";
            this.ReceiverZip.Visible = true;
            this.ReceiverZip.VisibleIndex = 14;
            this.ReceiverZip.Width = 60;
            // 
            // ComboInfo
            // 
            this.ComboInfo.Caption = "促销信息";
            this.ComboInfo.FieldName = "ComboInfo";
            this.ComboInfo.Name = "ComboInfo";
            this.ComboInfo.Visible = true;
            this.ComboInfo.VisibleIndex = 15;
            this.ComboInfo.Width = 140;
            // 
            // SellerFlag
            // 
            this.SellerFlag.Caption = "旗标";
            this.SellerFlag.FieldName = "SellerFlag";
            this.SellerFlag.Name = "SellerFlag";
            this.SellerFlag.Visible = true;
            this.SellerFlag.VisibleIndex = 16;
            this.SellerFlag.Width = 60;
            // 
            // SellerRemark
            // 
            this.SellerRemark.Caption = "卖家备注";
            this.SellerRemark.FieldName = "SellerRemark";
            this.SellerRemark.Name = "SellerRemark";
            this.SellerRemark.Visible = true;
            this.SellerRemark.VisibleIndex = 17;
            this.SellerRemark.Width = 60;
            // 
            // TradeRemark
            // 
            this.TradeRemark.Caption = "交易备注";
            this.TradeRemark.FieldName = "TradeRemark";
            this.TradeRemark.Name = "TradeRemark";
            this.TradeRemark.Visible = true;
            this.TradeRemark.VisibleIndex = 18;
            this.TradeRemark.Width = 60;
            // 
            // State
            // 
            this.State.Caption = "交易状态";
            this.State.FieldName = "State";
            this.State.Name = "State";
            this.State.Visible = true;
            this.State.VisibleIndex = 19;
            this.State.Width = 60;
            // 
            // StateDesc
            // 
            this.StateDesc.Caption = "交易状态说明";
            this.StateDesc.FieldName = "StateDesc";
            this.StateDesc.Name = "StateDesc";
            this.StateDesc.Visible = true;
            this.StateDesc.VisibleIndex = 20;
            this.StateDesc.Width = 60;
            // 
            // Type
            // 
            this.Type.Caption = "交易类型";
            this.Type.FieldName = "Type";
            this.Type.Name = "Type";
            this.Type.Visible = true;
            this.Type.VisibleIndex = 21;
            this.Type.Width = 60;
            // 
            // TypeDesc
            // 
            this.TypeDesc.Caption = "交易类型描述";
            this.TypeDesc.FieldName = "TypeDesc";
            this.TypeDesc.Name = "TypeDesc";
            this.TypeDesc.Visible = true;
            this.TypeDesc.VisibleIndex = 22;
            this.TypeDesc.Width = 60;
            // 
            // CreateTime
            // 
            this.CreateTime.Caption = "创建时间";
            this.CreateTime.DisplayFormat.FormatString = "yy-MM-dd HH:mm:ss";
            this.CreateTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.CreateTime.FieldName = "CreateTime";
            this.CreateTime.Name = "CreateTime";
            this.CreateTime.Visible = true;
            this.CreateTime.VisibleIndex = 23;
            this.CreateTime.Width = 60;
            // 
            // colLastUpdateTime
            // 
            this.colLastUpdateTime.Caption = "更新时间";
            this.colLastUpdateTime.FieldName = "LastUpdateTime";
            this.colLastUpdateTime.Name = "colLastUpdateTime";
            this.colLastUpdateTime.Visible = true;
            this.colLastUpdateTime.VisibleIndex = 24;
            this.colLastUpdateTime.Width = 60;
            // 
            // EndTime
            // 
            this.EndTime.Caption = "交易成功/结束时间";
            this.EndTime.FieldName = "EndTime";
            this.EndTime.Name = "EndTime";
            this.EndTime.Visible = true;
            this.EndTime.VisibleIndex = 25;
            this.EndTime.Width = 60;
            // 
            // PayTime
            // 
            this.PayTime.Caption = "付款时间";
            this.PayTime.FieldName = "PayTime";
            this.PayTime.Name = "PayTime";
            this.PayTime.Visible = true;
            this.PayTime.VisibleIndex = 26;
            this.PayTime.Width = 60;
            // 
            // ConsignTime
            // 
            this.ConsignTime.Caption = "发货时间";
            this.ConsignTime.FieldName = "ConsignTime";
            this.ConsignTime.Name = "ConsignTime";
            this.ConsignTime.Visible = true;
            this.ConsignTime.VisibleIndex = 27;
            this.ConsignTime.Width = 60;
            // 
            // InvoiceTitle
            // 
            this.InvoiceTitle.Caption = "发票抬头";
            this.InvoiceTitle.FieldName = "InvoiceTitle";
            this.InvoiceTitle.Name = "InvoiceTitle";
            this.InvoiceTitle.Visible = true;
            this.InvoiceTitle.VisibleIndex = 28;
            this.InvoiceTitle.Width = 60;
            // 
            // InvoiceContent
            // 
            this.InvoiceContent.Caption = "发票内容";
            this.InvoiceContent.FieldName = "InvoiceContent";
            this.InvoiceContent.Name = "InvoiceContent";
            this.InvoiceContent.Visible = true;
            this.InvoiceContent.VisibleIndex = 29;
            this.InvoiceContent.Width = 60;
            // 
            // TransportType
            // 
            this.TransportType.Caption = "运送类型";
            this.TransportType.FieldName = "TransportType";
            this.TransportType.Name = "TransportType";
            this.TransportType.Visible = true;
            this.TransportType.VisibleIndex = 30;
            this.TransportType.Width = 60;
            // 
            // WuliuId
            // 
            this.WuliuId.Caption = "物流id";
            this.WuliuId.FieldName = "WuliuId";
            this.WuliuId.Name = "WuliuId";
            this.WuliuId.Visible = true;
            this.WuliuId.VisibleIndex = 31;
            this.WuliuId.Width = 60;
            // 
            // DiscountFee
            // 
            this.DiscountFee.Caption = "折扣优惠";
            this.DiscountFee.FieldName = "DiscountFee";
            this.DiscountFee.Name = "DiscountFee";
            this.DiscountFee.Visible = true;
            this.DiscountFee.VisibleIndex = 32;
            this.DiscountFee.Width = 60;
            // 
            // PayFeePoint
            // 
            this.PayFeePoint.Caption = "积分支付";
            this.PayFeePoint.FieldName = "PayFeePoint";
            this.PayFeePoint.Name = "PayFeePoint";
            this.PayFeePoint.Visible = true;
            this.PayFeePoint.VisibleIndex = 33;
            this.PayFeePoint.Width = 60;
            // 
            // PayFeeTicket
            // 
            this.PayFeeTicket.Caption = "财付券支付";
            this.PayFeeTicket.FieldName = "PayFeeTicket";
            this.PayFeeTicket.Name = "PayFeeTicket";
            this.PayFeeTicket.Visible = true;
            this.PayFeeTicket.VisibleIndex = 34;
            this.PayFeeTicket.Width = 60;
            // 
            // PayFeeTotal
            // 
            this.PayFeeTotal.Caption = "费用合计";
            this.PayFeeTotal.FieldName = "PayFeeTotal";
            this.PayFeeTotal.Name = "PayFeeTotal";
            this.PayFeeTotal.Visible = true;
            this.PayFeeTotal.VisibleIndex = 35;
            this.PayFeeTotal.Width = 60;
            // 
            // PostFee
            // 
            this.PostFee.Caption = "运费";
            this.PostFee.FieldName = "PostFee";
            this.PostFee.Name = "PostFee";
            this.PostFee.Visible = true;
            this.PostFee.VisibleIndex = 36;
            this.PostFee.Width = 60;
            // 
            // TotalCash
            // 
            this.TotalCash.Caption = "支付现金";
            this.TotalCash.FieldName = "TotalCash";
            this.TotalCash.Name = "TotalCash";
            this.TotalCash.Visible = true;
            this.TotalCash.VisibleIndex = 37;
            this.TotalCash.Width = 60;
            // 
            // SellerRecvRefund
            // 
            this.SellerRecvRefund.Caption = "退款:卖家实收金额";
            this.SellerRecvRefund.FieldName = "SellerRecvRefund";
            this.SellerRecvRefund.Name = "SellerRecvRefund";
            this.SellerRecvRefund.Visible = true;
            this.SellerRecvRefund.VisibleIndex = 38;
            this.SellerRecvRefund.Width = 120;
            // 
            // BuyerRecvRefund
            // 
            this.BuyerRecvRefund.Caption = "退款:买家收到的退款金额";
            this.BuyerRecvRefund.FieldName = "BuyerRecvRefund";
            this.BuyerRecvRefund.Name = "BuyerRecvRefund";
            this.BuyerRecvRefund.Visible = true;
            this.BuyerRecvRefund.VisibleIndex = 39;
            this.BuyerRecvRefund.Width = 120;
            // 
            // GoodsAmount
            // 
            this.GoodsAmount.Caption = "宝贝总数量";
            this.GoodsAmount.FieldName = "GoodsAmount";
            this.GoodsAmount.Name = "GoodsAmount";
            this.GoodsAmount.Visible = true;
            this.GoodsAmount.VisibleIndex = 40;
            this.GoodsAmount.Width = 60;
            // 
            // GoodsMoney
            // 
            this.GoodsMoney.Caption = "商品金额";
            this.GoodsMoney.FieldName = "GoodsMoney";
            this.GoodsMoney.Name = "GoodsMoney";
            this.GoodsMoney.Visible = true;
            this.GoodsMoney.VisibleIndex = 41;
            this.GoodsMoney.Width = 60;
            // 
            // PrintNo
            // 
            this.PrintNo.Caption = "打印编号";
            this.PrintNo.FieldName = "PrintNo";
            this.PrintNo.Name = "PrintNo";
            this.PrintNo.Visible = true;
            this.PrintNo.VisibleIndex = 42;
            this.PrintNo.Width = 60;
            // 
            // DlyBillStatus
            // 
            this.DlyBillStatus.Caption = "快递单状态";
            this.DlyBillStatus.ColumnEdit = this.riicbPrint;
            this.DlyBillStatus.FieldName = "DlyBillStatus";
            this.DlyBillStatus.Name = "DlyBillStatus";
            this.DlyBillStatus.Visible = true;
            this.DlyBillStatus.VisibleIndex = 43;
            this.DlyBillStatus.Width = 60;
            // 
            // riicbPrint
            // 
            this.riicbPrint.AutoHeight = false;
            this.riicbPrint.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.riicbPrint.Name = "riicbPrint";
            // 
            // ShipBillStatus
            // 
            this.ShipBillStatus.Caption = "发货单状态";
            this.ShipBillStatus.ColumnEdit = this.riicbPrint;
            this.ShipBillStatus.FieldName = "ShipBillStatus";
            this.ShipBillStatus.Name = "ShipBillStatus";
            this.ShipBillStatus.Visible = true;
            this.ShipBillStatus.VisibleIndex = 44;
            this.ShipBillStatus.Width = 60;
            // 
            // ShipStatus
            // 
            this.ShipStatus.Caption = "发货状态";
            this.ShipStatus.ColumnEdit = this.rcmbFaHuo;
            this.ShipStatus.FieldName = "ShipStatus";
            this.ShipStatus.Name = "ShipStatus";
            this.ShipStatus.Visible = true;
            this.ShipStatus.VisibleIndex = 45;
            this.ShipStatus.Width = 60;
            // 
            // rcmbFaHuo
            // 
            this.rcmbFaHuo.AutoHeight = false;
            this.rcmbFaHuo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.rcmbFaHuo.Name = "rcmbFaHuo";
            // 
            // DlyCorpCode
            // 
            this.DlyCorpCode.Caption = "物流公司编号";
            this.DlyCorpCode.FieldName = "DlyCorpCode";
            this.DlyCorpCode.Name = "DlyCorpCode";
            this.DlyCorpCode.Visible = true;
            this.DlyCorpCode.VisibleIndex = 46;
            this.DlyCorpCode.Width = 60;
            // 
            // DlyCorp
            // 
            this.DlyCorp.Caption = "物流公司名称";
            this.DlyCorp.FieldName = "DlyCorp";
            this.DlyCorp.Name = "DlyCorp";
            this.DlyCorp.Visible = true;
            this.DlyCorp.VisibleIndex = 47;
            this.DlyCorp.Width = 60;
            // 
            // DlyBillNo
            // 
            this.DlyBillNo.Caption = "快递单号";
            this.DlyBillNo.FieldName = "DlyBillNo";
            this.DlyBillNo.Name = "DlyBillNo";
            this.DlyBillNo.Visible = true;
            this.DlyBillNo.VisibleIndex = 48;
            this.DlyBillNo.Width = 60;
            // 
            // DlyForm
            // 
            this.DlyForm.Caption = "快递面单";
            this.DlyForm.FieldName = "DlyForm";
            this.DlyForm.Name = "DlyForm";
            this.DlyForm.Visible = true;
            this.DlyForm.VisibleIndex = 49;
            this.DlyForm.Width = 60;
            // 
            // ColorMark
            // 
            this.ColorMark.Caption = "色标";
            this.ColorMark.ColumnEdit = this.riicbFlag;
            this.ColorMark.FieldName = "ColorMark";
            this.ColorMark.Name = "ColorMark";
            this.ColorMark.Visible = true;
            this.ColorMark.VisibleIndex = 50;
            this.ColorMark.Width = 60;
            // 
            // riicbFlag
            // 
            this.riicbFlag.AutoHeight = false;
            this.riicbFlag.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.riicbFlag.Name = "riicbFlag";
            // 
            // GoodsTitle
            // 
            this.GoodsTitle.Caption = "宝贝标题";
            this.GoodsTitle.FieldName = "GoodsTitle";
            this.GoodsTitle.Name = "GoodsTitle";
            this.GoodsTitle.Visible = true;
            this.GoodsTitle.VisibleIndex = 51;
            this.GoodsTitle.Width = 60;
            // 
            // colOrderTaker
            // 
            this.colOrderTaker.Caption = "接单员";
            this.colOrderTaker.FieldName = "OrderTaker";
            this.colOrderTaker.Name = "colOrderTaker";
            this.colOrderTaker.Visible = true;
            this.colOrderTaker.VisibleIndex = 52;
            this.colOrderTaker.Width = 60;
            // 
            // RefundStatus
            // 
            this.RefundStatus.Caption = "退款状态";
            this.RefundStatus.FieldName = "RefundStatus";
            this.RefundStatus.Name = "RefundStatus";
            this.RefundStatus.Visible = true;
            this.RefundStatus.VisibleIndex = 53;
            this.RefundStatus.Width = 60;
            // 
            // colCodFee
            // 
            this.colCodFee.Caption = "买家服务费";
            this.colCodFee.FieldName = "CodFee";
            this.colCodFee.Name = "colCodFee";
            this.colCodFee.Visible = true;
            this.colCodFee.VisibleIndex = 54;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.btnAnalysePeriod);
            this.panelControl1.Controls.Add(this.btnAnalyseByDay);
            this.panelControl1.Controls.Add(this.btnUserAnalyse);
            this.panelControl1.Controls.Add(this.btnAreaAnalyse);
            this.panelControl1.Controls.Add(this.btnSearch);
            this.panelControl1.Controls.Add(this.cmbCondition);
            this.panelControl1.Controls.Add(this.txtCondition);
            this.panelControl1.Controls.Add(this.timeTo);
            this.panelControl1.Controls.Add(this.dtToDate);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Controls.Add(this.timeFrom);
            this.panelControl1.Controls.Add(this.dtFromDate);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(793, 66);
            this.panelControl1.TabIndex = 1;
            // 
            // btnAnalysePeriod
            // 
            this.btnAnalysePeriod.Location = new System.Drawing.Point(9, 37);
            this.btnAnalysePeriod.Name = "btnAnalysePeriod";
            this.btnAnalysePeriod.Size = new System.Drawing.Size(64, 23);
            this.btnAnalysePeriod.TabIndex = 24;
            this.btnAnalysePeriod.Text = "时段分析";
            this.btnAnalysePeriod.ToolTip = "购买时段分析";
            this.btnAnalysePeriod.Click += new System.EventHandler(this.btnAnalysePeriod_Click);
            // 
            // btnAnalyseByDay
            // 
            this.btnAnalyseByDay.Location = new System.Drawing.Point(84, 37);
            this.btnAnalyseByDay.Name = "btnAnalyseByDay";
            this.btnAnalyseByDay.Size = new System.Drawing.Size(64, 23);
            this.btnAnalyseByDay.TabIndex = 25;
            this.btnAnalyseByDay.Text = "运营分析";
            this.btnAnalyseByDay.ToolTip = "运营数据分析";
            this.btnAnalyseByDay.Click += new System.EventHandler(this.btnAnalyseByDay_Click);
            // 
            // btnUserAnalyse
            // 
            this.btnUserAnalyse.Location = new System.Drawing.Point(159, 37);
            this.btnUserAnalyse.Name = "btnUserAnalyse";
            this.btnUserAnalyse.Size = new System.Drawing.Size(64, 23);
            this.btnUserAnalyse.TabIndex = 22;
            this.btnUserAnalyse.Text = "买家统计";
            this.btnUserAnalyse.ToolTip = "买家排行统计";
            this.btnUserAnalyse.Click += new System.EventHandler(this.btnUserAnalyse_Click);
            // 
            // btnAreaAnalyse
            // 
            this.btnAreaAnalyse.Location = new System.Drawing.Point(234, 37);
            this.btnAreaAnalyse.Name = "btnAreaAnalyse";
            this.btnAreaAnalyse.Size = new System.Drawing.Size(64, 23);
            this.btnAreaAnalyse.TabIndex = 23;
            this.btnAreaAnalyse.Text = "地域统计";
            this.btnAreaAnalyse.ToolTip = "买家地域统计";
            this.btnAreaAnalyse.Click += new System.EventHandler(this.btnAreaAnalyse_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(587, 7);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(60, 23);
            this.btnSearch.TabIndex = 21;
            this.btnSearch.Text = "查询";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // cmbCondition
            // 
            this.cmbCondition.EditValue = "买家会员名";
            this.cmbCondition.Location = new System.Drawing.Point(376, 8);
            this.cmbCondition.Name = "cmbCondition";
            this.cmbCondition.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbCondition.Properties.Items.AddRange(new object[] {
            "买家会员名",
            "订单编号"});
            this.cmbCondition.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbCondition.Size = new System.Drawing.Size(91, 21);
            this.cmbCondition.TabIndex = 20;
            // 
            // txtCondition
            // 
            this.txtCondition.Location = new System.Drawing.Point(473, 8);
            this.txtCondition.Name = "txtCondition";
            this.txtCondition.Size = new System.Drawing.Size(108, 21);
            this.txtCondition.TabIndex = 19;
            // 
            // timeTo
            // 
            this.timeTo.EditValue = new System.DateTime(2010, 2, 24, 0, 0, 0, 0);
            this.timeTo.Location = new System.Drawing.Point(305, 8);
            this.timeTo.Name = "timeTo";
            this.timeTo.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.timeTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.timeTo.Properties.Mask.EditMask = "t";
            this.timeTo.Size = new System.Drawing.Size(51, 21);
            this.timeTo.TabIndex = 18;
            // 
            // dtToDate
            // 
            this.dtToDate.EditValue = new System.DateTime(2010, 2, 24, 0, 0, 0, 0);
            this.dtToDate.Location = new System.Drawing.Point(213, 8);
            this.dtToDate.Name = "dtToDate";
            this.dtToDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dtToDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtToDate.Properties.DisplayFormat.FormatString = "yyyy-MM-dd";
            this.dtToDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.dtToDate.Properties.EditFormat.FormatString = "yyyy-MM-dd";
            this.dtToDate.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.dtToDate.Properties.Mask.EditMask = "yyyy-MM-dd";
            this.dtToDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtToDate.Size = new System.Drawing.Size(93, 21);
            this.dtToDate.TabIndex = 17;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(196, 11);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(12, 14);
            this.labelControl2.TabIndex = 16;
            this.labelControl2.Text = "到";
            // 
            // timeFrom
            // 
            this.timeFrom.EditValue = new System.DateTime(2010, 2, 24, 0, 0, 0, 0);
            this.timeFrom.Location = new System.Drawing.Point(139, 8);
            this.timeFrom.Name = "timeFrom";
            this.timeFrom.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.timeFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.timeFrom.Properties.Mask.EditMask = "t";
            this.timeFrom.Size = new System.Drawing.Size(51, 21);
            this.timeFrom.TabIndex = 15;
            // 
            // dtFromDate
            // 
            this.dtFromDate.EditValue = new System.DateTime(2010, 2, 24, 0, 0, 0, 0);
            this.dtFromDate.Location = new System.Drawing.Point(47, 8);
            this.dtFromDate.Name = "dtFromDate";
            this.dtFromDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dtFromDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtFromDate.Properties.DisplayFormat.FormatString = "yyyy-MM-dd";
            this.dtFromDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.dtFromDate.Properties.EditFormat.FormatString = "yyyy-MM-dd";
            this.dtFromDate.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.dtFromDate.Properties.Mask.EditMask = "yyyy-MM-dd";
            this.dtFromDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtFromDate.Size = new System.Drawing.Size(93, 21);
            this.dtFromDate.TabIndex = 14;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(9, 11);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(36, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "时间：";
            // 
            // gcOrder
            // 
            this.gcOrder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcOrder.Location = new System.Drawing.Point(0, 0);
            this.gcOrder.MainView = this.gvOrder;
            this.gcOrder.Name = "gcOrder";
            this.gcOrder.Size = new System.Drawing.Size(793, 152);
            this.gcOrder.TabIndex = 0;
            this.gcOrder.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvOrder});
            // 
            // gvOrder
            // 
            this.gvOrder.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.OrderNo,
            this.ItemCode,
            this.SellCode,
            this.StockCode,
            this.StockAttr,
            this.ItemName,
            this.GoodsPicUrl,
            this.DealPrice,
            this.AdjustPrice,
            this.OrderDiscountFee,
            this.DealCount,
            this.RefundState,
            this.RefundStateDesc,
            this.OriginalName,
            this.ItemMeal,
            this.Status});
            this.gvOrder.GridControl = this.gcOrder;
            this.gvOrder.Name = "gvOrder";
            this.gvOrder.OptionsSelection.MultiSelect = true;
            this.gvOrder.OptionsView.ColumnAutoWidth = false;
            this.gvOrder.OptionsView.ShowAutoFilterRow = true;
            this.gvOrder.OptionsView.ShowGroupPanel = false;
            // 
            // OrderNo
            // 
            this.OrderNo.Caption = "子订单编号";
            this.OrderNo.FieldName = "OrderNo";
            this.OrderNo.Name = "OrderNo";
            this.OrderNo.Visible = true;
            this.OrderNo.VisibleIndex = 0;
            this.OrderNo.Width = 100;
            // 
            // ItemCode
            // 
            this.ItemCode.Caption = "商品编码";
            this.ItemCode.FieldName = "ItemCode";
            this.ItemCode.Name = "ItemCode";
            this.ItemCode.Visible = true;
            this.ItemCode.VisibleIndex = 1;
            // 
            // SellCode
            // 
            this.SellCode.Caption = "商家编码";
            this.SellCode.FieldName = "SellCode";
            this.SellCode.Name = "SellCode";
            this.SellCode.Visible = true;
            this.SellCode.VisibleIndex = 2;
            // 
            // StockCode
            // 
            this.StockCode.Caption = "商品库存编码";
            this.StockCode.FieldName = "StockCode";
            this.StockCode.Name = "StockCode";
            this.StockCode.Visible = true;
            this.StockCode.VisibleIndex = 3;
            this.StockCode.Width = 100;
            // 
            // StockAttr
            // 
            this.StockAttr.Caption = "买家选择库存属性";
            this.StockAttr.FieldName = "StockAttr";
            this.StockAttr.Name = "StockAttr";
            this.StockAttr.Visible = true;
            this.StockAttr.VisibleIndex = 4;
            this.StockAttr.Width = 100;
            // 
            // ItemName
            // 
            this.ItemName.Caption = "商品名称";
            this.ItemName.FieldName = "ItemName";
            this.ItemName.Name = "ItemName";
            this.ItemName.Visible = true;
            this.ItemName.VisibleIndex = 5;
            // 
            // GoodsPicUrl
            // 
            this.GoodsPicUrl.Caption = "商品路径";
            this.GoodsPicUrl.FieldName = "GoodsPicUrl";
            this.GoodsPicUrl.Name = "GoodsPicUrl";
            this.GoodsPicUrl.Visible = true;
            this.GoodsPicUrl.VisibleIndex = 6;
            // 
            // DealPrice
            // 
            this.DealPrice.Caption = "商品下单价格";
            this.DealPrice.FieldName = "DealPrice";
            this.DealPrice.Name = "DealPrice";
            this.DealPrice.Visible = true;
            this.DealPrice.VisibleIndex = 7;
            this.DealPrice.Width = 100;
            // 
            // AdjustPrice
            // 
            this.AdjustPrice.Caption = "价格的调整";
            this.AdjustPrice.FieldName = "AdjustPrice";
            this.AdjustPrice.Name = "AdjustPrice";
            this.AdjustPrice.Visible = true;
            this.AdjustPrice.VisibleIndex = 8;
            // 
            // OrderDiscountFee
            // 
            this.OrderDiscountFee.Caption = "商品红包值";
            this.OrderDiscountFee.FieldName = "DiscountFee";
            this.OrderDiscountFee.Name = "OrderDiscountFee";
            this.OrderDiscountFee.Visible = true;
            this.OrderDiscountFee.VisibleIndex = 9;
            // 
            // DealCount
            // 
            this.DealCount.Caption = "购买数量";
            this.DealCount.FieldName = "DealCount";
            this.DealCount.Name = "DealCount";
            this.DealCount.Visible = true;
            this.DealCount.VisibleIndex = 10;
            // 
            // RefundState
            // 
            this.RefundState.Caption = "退款状态";
            this.RefundState.FieldName = "RefundState";
            this.RefundState.Name = "RefundState";
            this.RefundState.Visible = true;
            this.RefundState.VisibleIndex = 11;
            // 
            // RefundStateDesc
            // 
            this.RefundStateDesc.Caption = "退款描述";
            this.RefundStateDesc.FieldName = "RefundStateDesc";
            this.RefundStateDesc.Name = "RefundStateDesc";
            this.RefundStateDesc.Visible = true;
            this.RefundStateDesc.VisibleIndex = 12;
            // 
            // OriginalName
            // 
            this.OriginalName.Caption = "商品标题";
            this.OriginalName.FieldName = "OriginalName";
            this.OriginalName.Name = "OriginalName";
            this.OriginalName.Visible = true;
            this.OriginalName.VisibleIndex = 13;
            // 
            // ItemMeal
            // 
            this.ItemMeal.Caption = "套餐信息";
            this.ItemMeal.FieldName = "ItemMeal";
            this.ItemMeal.Name = "ItemMeal";
            this.ItemMeal.Visible = true;
            this.ItemMeal.VisibleIndex = 14;
            // 
            // Status
            // 
            this.Status.Caption = "订单状态";
            this.Status.FieldName = "Status";
            this.Status.Name = "Status";
            this.Status.Visible = true;
            this.Status.VisibleIndex = 15;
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
            // imgsFlags
            // 
            this.imgsFlags.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgsFlags.ImageStream")));
            this.imgsFlags.TransparentColor = System.Drawing.Color.Transparent;
            this.imgsFlags.Images.SetKeyName(0, "op_memo_0.png");
            this.imgsFlags.Images.SetKeyName(1, "op_memo_1.png");
            this.imgsFlags.Images.SetKeyName(2, "op_memo_2.png");
            this.imgsFlags.Images.SetKeyName(3, "op_memo_3.png");
            this.imgsFlags.Images.SetKeyName(4, "op_memo_4.png");
            this.imgsFlags.Images.SetKeyName(5, "op_memo_5.png");
            // 
            // FrmTradeHistory
            // 
            this.AcceptButton = this.btnSearch;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(948, 567);
            this.Controls.Add(this.splitContainerControl1);
            this.Name = "FrmTradeHistory";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "交易历史订单";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmTradeHistory_FormClosing);
            this.Load += new System.EventHandler(this.FrmTradeHistory_Load);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tvShopList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).EndInit();
            this.splitContainerControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcTrade)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvTrade)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riicbPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcmbFaHuo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riicbFlag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCondition.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCondition.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtToDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtToDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFromDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFromDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvOrder)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl2;
        private DevExpress.XtraGrid.GridControl gcTrade;
        private DevExpress.XtraGrid.Views.Grid.GridView gvTrade;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraGrid.GridControl gcOrder;
        private DevExpress.XtraGrid.Views.Grid.GridView gvOrder;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TimeEdit timeTo;
        private DevExpress.XtraEditors.DateEdit dtToDate;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TimeEdit timeFrom;
        private DevExpress.XtraEditors.DateEdit dtFromDate;
        private DevExpress.XtraEditors.TextEdit txtCondition;
        private System.Windows.Forms.ImageList imgsPrint;
        private System.Windows.Forms.ImageList imgsFlags;
        private DevExpress.XtraEditors.ComboBoxEdit cmbCondition;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private DevExpress.XtraGrid.Columns.GridColumn TradeId;
        private DevExpress.XtraGrid.Columns.GridColumn TradeNo;
        private DevExpress.XtraGrid.Columns.GridColumn ShopType;
        private DevExpress.XtraGrid.Columns.GridColumn ShopIdent;
        private DevExpress.XtraGrid.Columns.GridColumn BuyerIdent;
        private DevExpress.XtraGrid.Columns.GridColumn BuyerName;
        private DevExpress.XtraGrid.Columns.GridColumn BuyerRemark;
        private DevExpress.XtraGrid.Columns.GridColumn BuyerEmail;
        private DevExpress.XtraGrid.Columns.GridColumn ReceiverName;
        private DevExpress.XtraGrid.Columns.GridColumn ReceiverState;
        private DevExpress.XtraGrid.Columns.GridColumn ReceiverCity;
        private DevExpress.XtraGrid.Columns.GridColumn ReceiverDistrict;
        private DevExpress.XtraGrid.Columns.GridColumn ReceiverAddress;
        private DevExpress.XtraGrid.Columns.GridColumn ReceiverMobile;
        private DevExpress.XtraGrid.Columns.GridColumn ReceiverPhone;
        private DevExpress.XtraGrid.Columns.GridColumn ReceiverZip;
        private DevExpress.XtraGrid.Columns.GridColumn ComboInfo;
        private DevExpress.XtraGrid.Columns.GridColumn SellerFlag;
        private DevExpress.XtraGrid.Columns.GridColumn SellerRemark;
        private DevExpress.XtraGrid.Columns.GridColumn TradeRemark;
        private DevExpress.XtraGrid.Columns.GridColumn State;
        private DevExpress.XtraGrid.Columns.GridColumn StateDesc;
        private DevExpress.XtraGrid.Columns.GridColumn Type;
        private DevExpress.XtraGrid.Columns.GridColumn TypeDesc;
        private DevExpress.XtraGrid.Columns.GridColumn CreateTime;
        private DevExpress.XtraGrid.Columns.GridColumn colLastUpdateTime;
        private DevExpress.XtraGrid.Columns.GridColumn EndTime;
        private DevExpress.XtraGrid.Columns.GridColumn PayTime;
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
        private DevExpress.XtraGrid.Columns.GridColumn GoodsMoney;
        private DevExpress.XtraGrid.Columns.GridColumn PrintNo;
        private DevExpress.XtraGrid.Columns.GridColumn DlyBillStatus;
        private DevExpress.XtraGrid.Columns.GridColumn ShipBillStatus;
        private DevExpress.XtraGrid.Columns.GridColumn ShipStatus;
        private DevExpress.XtraGrid.Columns.GridColumn DlyCorpCode;
        private DevExpress.XtraGrid.Columns.GridColumn DlyCorp;
        private DevExpress.XtraGrid.Columns.GridColumn DlyBillNo;
        private DevExpress.XtraGrid.Columns.GridColumn DlyForm;
        private DevExpress.XtraGrid.Columns.GridColumn ColorMark;
        private DevExpress.XtraGrid.Columns.GridColumn GoodsTitle;
        private DevExpress.XtraGrid.Columns.GridColumn colOrderTaker;
        private DevExpress.XtraGrid.Columns.GridColumn RefundStatus;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox riicbPrint;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox riicbFlag;
        private DevExpress.XtraGrid.Columns.GridColumn OrderNo;
        private DevExpress.XtraGrid.Columns.GridColumn ItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn SellCode;
        private DevExpress.XtraGrid.Columns.GridColumn StockCode;
        private DevExpress.XtraGrid.Columns.GridColumn StockAttr;
        private DevExpress.XtraGrid.Columns.GridColumn ItemName;
        private DevExpress.XtraGrid.Columns.GridColumn GoodsPicUrl;
        private DevExpress.XtraGrid.Columns.GridColumn DealPrice;
        private DevExpress.XtraGrid.Columns.GridColumn AdjustPrice;
        private DevExpress.XtraGrid.Columns.GridColumn OrderDiscountFee;
        private DevExpress.XtraGrid.Columns.GridColumn DealCount;
        private DevExpress.XtraGrid.Columns.GridColumn RefundState;
        private DevExpress.XtraGrid.Columns.GridColumn RefundStateDesc;
        private DevExpress.XtraGrid.Columns.GridColumn OriginalName;
        private DevExpress.XtraGrid.Columns.GridColumn ItemMeal;
        private DevExpress.XtraGrid.Columns.GridColumn Status;
        private DevExpress.XtraEditors.SimpleButton btnAnalysePeriod;
        private DevExpress.XtraEditors.SimpleButton btnAnalyseByDay;
        private DevExpress.XtraEditors.SimpleButton btnUserAnalyse;
        private DevExpress.XtraEditors.SimpleButton btnAreaAnalyse;
        private DevExpress.XtraGrid.Columns.GridColumn colCodFee;
        private DevExpress.XtraTreeList.TreeList tvShopList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private System.Windows.Forms.ImageList TreelistimageList;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox rcmbFaHuo;
    }
}
