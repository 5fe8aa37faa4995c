namespace LorbeTix
{
    partial class FrmMain
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.dockPanel1 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.tvShopList = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.TreelistimageList = new System.Windows.Forms.ImageList(this.components);
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.lnkSMSTemplate = new System.Windows.Forms.LinkLabel();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.lnkSMSLog = new System.Windows.Forms.LinkLabel();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.lblOrderNotice = new DevExpress.XtraEditors.LabelControl();
            this.picRegisterMsg = new DevExpress.XtraEditors.PictureEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.mibtnFile = new DevExpress.XtraBars.BarSubItem();
            this.miDownload = new DevExpress.XtraBars.BarButtonItem();
            this.miExport = new DevExpress.XtraBars.BarButtonItem();
            this.miLogout = new DevExpress.XtraBars.BarButtonItem();
            this.miExit = new DevExpress.XtraBars.BarButtonItem();
            this.mibtnEdit = new DevExpress.XtraBars.BarSubItem();
            this.miEdit = new DevExpress.XtraBars.BarButtonItem();
            this.miDelete = new DevExpress.XtraBars.BarButtonItem();
            this.miDeleteChecked = new DevExpress.XtraBars.BarButtonItem();
            this.miAllSelected = new DevExpress.XtraBars.BarButtonItem();
            this.miCancelSelected = new DevExpress.XtraBars.BarButtonItem();
            this.miSelRows = new DevExpress.XtraBars.BarButtonItem();
            this.miUnSelRows = new DevExpress.XtraBars.BarButtonItem();
            this.miRoverSelRows = new DevExpress.XtraBars.BarButtonItem();
            this.mibtnPrintSetting = new DevExpress.XtraBars.BarSubItem();
            this.mibtnLockPrinter = new DevExpress.XtraBars.BarButtonItem();
            this.miPrintTestPage = new DevExpress.XtraBars.BarButtonItem();
            this.miEmsPrintSetting = new DevExpress.XtraBars.BarButtonItem();
            this.miEmsExpressNoImport = new DevExpress.XtraBars.BarButtonItem();
            this.mibtnSysSetting = new DevExpress.XtraBars.BarSubItem();
            this.miTemplateSetting = new DevExpress.XtraBars.BarSubItem();
            this.mibtnKDSetting = new DevExpress.XtraBars.BarButtonItem();
            this.miDlyTemplateM = new DevExpress.XtraBars.BarButtonItem();
            this.miKDTemplateSetting = new DevExpress.XtraBars.BarButtonItem();
            this.miExportDlyTemp = new DevExpress.XtraBars.BarButtonItem();
            this.miImportDlyTemp = new DevExpress.XtraBars.BarButtonItem();
            this.miDeliveryBillSetting = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.miAreaSetting = new DevExpress.XtraBars.BarButtonItem();
            this.miDlyCorp = new DevExpress.XtraBars.BarSubItem();
            this.miDlyCorpSetting = new DevExpress.XtraBars.BarButtonItem();
            this.miDlyCorpFroms = new DevExpress.XtraBars.BarButtonItem();
            this.miRules = new DevExpress.XtraBars.BarButtonItem();
            this.bsiSkins = new DevExpress.XtraBars.BarSubItem();
            this.miClearHistory = new DevExpress.XtraBars.BarButtonItem();
            this.barSubShopInfo = new DevExpress.XtraBars.BarSubItem();
            this.miShopSetting = new DevExpress.XtraBars.BarButtonItem();
            this.barShortPd = new DevExpress.XtraBars.BarButtonItem();
            this.mibtnTools = new DevExpress.XtraBars.BarSubItem();
            this.miKDSearch = new DevExpress.XtraBars.BarButtonItem();
            this.miCalculator = new DevExpress.XtraBars.BarButtonItem();
            this.miZipSearch = new DevExpress.XtraBars.BarButtonItem();
            this.miTelAreaSearch = new DevExpress.XtraBars.BarButtonItem();
            this.btnTaoEx = new DevExpress.XtraBars.BarSubItem();
            this.btnGarroRen = new DevExpress.XtraBars.BarButtonItem();
            this.btnTaoGuan = new DevExpress.XtraBars.BarButtonItem();
            this.btnTaoTuan = new DevExpress.XtraBars.BarButtonItem();
            this.btnTaoxihuan = new DevExpress.XtraBars.BarButtonItem();
            this.btnTaojixiao = new DevExpress.XtraBars.BarButtonItem();
            this.btnTaoGift = new DevExpress.XtraBars.BarButtonItem();
            this.btnFCFH = new DevExpress.XtraBars.BarButtonItem();
            this.btnWangwang = new DevExpress.XtraBars.BarButtonItem();
            this.btnGuangGao = new DevExpress.XtraBars.BarButtonItem();
            this.mibtnHelper = new DevExpress.XtraBars.BarSubItem();
            this.mbiOnlineUpdate = new DevExpress.XtraBars.BarButtonItem();
            this.miFeedback = new DevExpress.XtraBars.BarButtonItem();
            this.miSuggestionBack = new DevExpress.XtraBars.BarButtonItem();
            this.miShortcutHelp = new DevExpress.XtraBars.BarButtonItem();
            this.miAbout = new DevExpress.XtraBars.BarButtonItem();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barbtnRefunding = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnDrop = new DevExpress.XtraBars.BarButtonItem();
            this.bsiOpTip = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imgsColors = new System.Windows.Forms.ImageList(this.components);
            this.ppExPortFH = new DevExpress.XtraBars.PopupMenu(this.components);
            this.btnBuyerReMarkToBZ = new DevExpress.XtraBars.BarButtonItem();
            this.btnDlyNoToBZ = new DevExpress.XtraBars.BarButtonItem();
            this.btnExportFH = new DevExpress.XtraBars.BarButtonItem();
            this.ppBZ = new DevExpress.XtraBars.PopupMenu(this.components);
            this.mibtnPrintPageSetting = new DevExpress.XtraBars.BarButtonItem();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.menuAddShop = new DevExpress.XtraBars.PopupMenu(this.components);
            this.miAddPaiPaiShop = new DevExpress.XtraBars.BarButtonItem();
            this.miAddTaoBaoShop = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.barbtnDownload = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubRemark = new DevExpress.XtraBars.BarSubItem();
            this.barButtonqjbzpp = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnBuyerRemark = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnkddhRmark = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonEdit = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonDelete = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem14 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem15 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem16 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem17 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem18 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem4 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem19 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemPrintMain = new DevExpress.XtraBars.BarSubItem();
            this.barButtondeliveryPrinter = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonPrevewdeliveryPrinter = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem6 = new DevExpress.XtraBars.BarSubItem();
            this.barPrinterShipBill = new DevExpress.XtraBars.BarButtonItem();
            this.barPreviewShipBill = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnExportFH = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonHZ = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnPH = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem22 = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnTD = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnHistoryOrder = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnPLHP = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem27 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem28 = new DevExpress.XtraBars.BarButtonItem();
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            this.barEditItem2 = new DevExpress.XtraBars.BarEditItem();
            this.barbtnAdvancedSearch = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnWW = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnopenpp = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem32 = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnDelivery = new DevExpress.XtraBars.BarButtonItem();
            this.barEditItem3 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barCmbThinkNo = new DevExpress.XtraBars.BarEditItem();
            this.barEditorThinkNo = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barCmbTradeStatus = new DevExpress.XtraBars.BarEditItem();
            this.barEditorTradeStatus = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barbtnwdhelp = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnShopSeting = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnAddTaobaoShop = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnAddPaipaiShop = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnmibtnLockPrinter = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnmiPrintTestPage = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnDlyTemplateSetting = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem41 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem42 = new DevExpress.XtraBars.BarButtonItem();
            this.barskinSubItem = new DevExpress.XtraBars.BarSubItem();
            this.barListItem1 = new DevExpress.XtraBars.BarListItem();
            this.barButtonItem43 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem9 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem5 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem10 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem11 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem7 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem12 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem10 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem13 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem20 = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnhelpPrice = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnFailed = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnloginhelp = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnFilterTitle = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnTxhelp = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnydhelp = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnfzHelp = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnhistoryHelp = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnhphelp = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnqbHelp = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnsjhelp = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnmorehelp = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem11 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonGroup1 = new DevExpress.XtraBars.BarButtonGroup();
            this.barButtonItem21 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem23 = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem24 = new DevExpress.XtraBars.BarButtonItem();
            this.btnShortTitleSeting = new DevExpress.XtraBars.BarButtonItem();
            this.btnImprotTBCsv = new DevExpress.XtraBars.BarButtonItem();
            this.btnImportcsv = new DevExpress.XtraBars.BarButtonItem();
            this.btnImprotCSVMZ = new DevExpress.XtraBars.BarButtonItem();
            this.btnImportLSCSV = new DevExpress.XtraBars.BarButtonItem();
            this.btnImportTBFXCSV = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnMarketing = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnBackupDly = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnYunShengYi = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnTrail = new DevExpress.XtraBars.BarButtonItem();
            this.barEditSearch = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.barEditCha = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemButtonEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.barBtnDlyManage = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnResend = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnCheckReachable = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnSynchEmsNo = new DevExpress.XtraBars.BarButtonItem();
            this.rPageNormalTool = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup6 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup7 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup8 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup19 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rPageImportCsv = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.TBCSVGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.PPGroupCsv = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.MZGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.LashouGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.TBFXGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rPageInitial = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup11 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup20 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup12 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup13 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup14 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup21 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rPageHelp = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup9 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup15 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup5 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup16 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup17 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup22 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rPageTrial = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgYunShengYi = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rPageGroupTrail = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.ribbonPageGroup10 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.NotifyMenu = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuNotify = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemShow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemHide = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.ShopTreecontextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.EditShopInfoStripMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.DownLoadOrderStripMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.btnOrderService = new DevExpress.XtraEditors.SimpleButton();
            this.labelMobile = new DevExpress.XtraEditors.LabelControl();
            this.lnkRecharge = new System.Windows.Forms.LinkLabel();
            this.lblSMSNum = new DevExpress.XtraEditors.LabelControl();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lnkMarketing = new System.Windows.Forms.LinkLabel();
            this.lnkOtherNotice = new System.Windows.Forms.LinkLabel();
            this.lnkLastOneMonth = new System.Windows.Forms.LinkLabel();
            this.lnkLastThreeMonthNew = new System.Windows.Forms.LinkLabel();
            this.lnkLastThreeMonthOld = new System.Windows.Forms.LinkLabel();
            this.lnkWaitPayNotice = new System.Windows.Forms.LinkLabel();
            this.ycquesiontpic = new System.Windows.Forms.PictureBox();
            this.FHquestionpic = new System.Windows.Forms.PictureBox();
            this.lnkDlyNotice = new System.Windows.Forms.LinkLabel();
            this.lnkDelayRecTime = new System.Windows.Forms.LinkLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.lblMore = new DevExpress.XtraEditors.LabelControl();
            this.lcAddNew = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.ucPaiPaiDataList1 = new LorbeTix.Controls.PaiPai.UCPaiPaiDataList();
            this.pnlAd = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.dockPanel1.SuspendLayout();
            this.dockPanel1_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tvShopList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            this.panelControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picRegisterMsg.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ycquesiontpic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FHquestionpic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ppExPortFH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ppBZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuAddShop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barEditorThinkNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barEditorTradeStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            this.contextMenuNotify.SuspendLayout();
            this.ShopTreecontextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // dockManager1
            // 
            this.dockManager1.Form = this;
            this.dockManager1.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dockPanel1});
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
            // 
            // dockPanel1
            // 
            this.dockPanel1.Controls.Add(this.dockPanel1_Container);
            this.dockPanel1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.dockPanel1.DockVertical = DevExpress.Utils.DefaultBoolean.True;
            this.dockPanel1.ID = new System.Guid("2d734527-20eb-4083-9f63-e06dd72e06c9");
            this.dockPanel1.Location = new System.Drawing.Point(0, 148);
            this.dockPanel1.Name = "dockPanel1";
            this.dockPanel1.Options.ShowCloseButton = false;
            this.dockPanel1.OriginalSize = new System.Drawing.Size(206, 473);
            this.dockPanel1.Size = new System.Drawing.Size(206, 477);
            this.dockPanel1.Text = "多店铺列表";
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.BackColor = System.Drawing.Color.Transparent;
            this.dockPanel1_Container.Controls.Add(this.tvShopList);
            this.dockPanel1_Container.Controls.Add(this.groupControl1);
            this.dockPanel1_Container.Controls.Add(this.panelControl1);
            this.dockPanel1_Container.Location = new System.Drawing.Point(4, 23);
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            this.dockPanel1_Container.Size = new System.Drawing.Size(198, 450);
            this.dockPanel1_Container.TabIndex = 0;
            // 
            // tvShopList
            // 
            this.tvShopList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.tvShopList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1});
            this.tvShopList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvShopList.HorzScrollVisibility = DevExpress.XtraTreeList.ScrollVisibility.Never;
            this.tvShopList.Location = new System.Drawing.Point(0, 22);
            this.tvShopList.Name = "tvShopList";
            this.tvShopList.OptionsBehavior.Editable = false;
            this.tvShopList.OptionsSelection.InvertSelection = true;
            this.tvShopList.OptionsView.ShowColumns = false;
            this.tvShopList.OptionsView.ShowIndentAsRowStyle = true;
            this.tvShopList.OptionsView.ShowIndicator = false;
            this.tvShopList.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowForFocusedNode;
            this.tvShopList.Size = new System.Drawing.Size(198, 120);
            this.tvShopList.StateImageList = this.TreelistimageList;
            this.tvShopList.TabIndex = 7;
            this.tvShopList.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.Percent50;
            this.tvShopList.AfterFocusNode += new DevExpress.XtraTreeList.NodeEventHandler(this.tvShopList_AfterFocusNode);
            this.tvShopList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvShopList_MouseDown);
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
            this.TreelistimageList.Images.SetKeyName(9, "QQBuy16.png");
            // 
            // groupControl1
            // 
            this.groupControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.groupControl1.Appearance.Options.UseBackColor = true;
            this.groupControl1.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControl1.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControl1.CaptionImageLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.groupControl1.ContentImageAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.groupControl1.Controls.Add(this.tableLayoutPanel2);
            this.groupControl1.Controls.Add(this.panelControl5);
            this.groupControl1.Controls.Add(this.panelControl4);
            this.groupControl1.Controls.Add(this.groupBox1);
            this.groupControl1.Controls.Add(this.label1);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupControl1.Location = new System.Drawing.Point(0, 142);
            this.groupControl1.Margin = new System.Windows.Forms.Padding(1);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(198, 308);
            this.groupControl1.TabIndex = 1;
            this.groupControl1.Text = "一键短信营销";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel2.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.panelControl2, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.panelControl6, 1, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(-1, 283);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(200, 26);
            this.tableLayoutPanel2.TabIndex = 10;
            // 
            // panelControl2
            // 
            this.panelControl2.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.panelControl2.Appearance.Options.UseBackColor = true;
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.lnkSMSTemplate);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(1, 1);
            this.panelControl2.Margin = new System.Windows.Forms.Padding(0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(98, 24);
            this.panelControl2.TabIndex = 0;
            // 
            // lnkSMSTemplate
            // 
            this.lnkSMSTemplate.Image = global::LorbeTix.Properties.Resources.短信模版;
            this.lnkSMSTemplate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkSMSTemplate.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkSMSTemplate.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.lnkSMSTemplate.Location = new System.Drawing.Point(14, 5);
            this.lnkSMSTemplate.Name = "lnkSMSTemplate";
            this.lnkSMSTemplate.Size = new System.Drawing.Size(71, 16);
            this.lnkSMSTemplate.TabIndex = 4;
            this.lnkSMSTemplate.TabStop = true;
            this.lnkSMSTemplate.Text = "短信模板";
            this.lnkSMSTemplate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lnkSMSTemplate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSMSTemplate_LinkClicked);
            // 
            // panelControl6
            // 
            this.panelControl6.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.panelControl6.Appearance.Options.UseBackColor = true;
            this.panelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl6.Controls.Add(this.lnkSMSLog);
            this.panelControl6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl6.Location = new System.Drawing.Point(100, 1);
            this.panelControl6.Margin = new System.Windows.Forms.Padding(0);
            this.panelControl6.Name = "panelControl6";
            this.panelControl6.Size = new System.Drawing.Size(99, 24);
            this.panelControl6.TabIndex = 1;
            // 
            // lnkSMSLog
            // 
            this.lnkSMSLog.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lnkSMSLog.Image = global::LorbeTix.Properties.Resources.发送日志;
            this.lnkSMSLog.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkSMSLog.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkSMSLog.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.lnkSMSLog.Location = new System.Drawing.Point(14, 5);
            this.lnkSMSLog.Name = "lnkSMSLog";
            this.lnkSMSLog.Size = new System.Drawing.Size(71, 16);
            this.lnkSMSLog.TabIndex = 4;
            this.lnkSMSLog.TabStop = true;
            this.lnkSMSLog.Text = "发送日志";
            this.lnkSMSLog.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lnkSMSLog.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSMSLog_LinkClicked);
            // 
            // panelControl5
            // 
            this.panelControl5.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panelControl5.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControl5.Appearance.Options.UseBackColor = true;
            this.panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl5.Controls.Add(this.lblOrderNotice);
            this.panelControl5.Controls.Add(this.picRegisterMsg);
            this.panelControl5.Controls.Add(this.btnOrderService);
            this.panelControl5.Controls.Add(this.labelMobile);
            this.panelControl5.Controls.Add(this.lnkRecharge);
            this.panelControl5.Controls.Add(this.lblSMSNum);
            this.panelControl5.Location = new System.Drawing.Point(4, 203);
            this.panelControl5.Name = "panelControl5";
            this.panelControl5.Size = new System.Drawing.Size(190, 78);
            this.panelControl5.TabIndex = 9;
            // 
            // lblOrderNotice
            // 
            this.lblOrderNotice.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblOrderNotice.Location = new System.Drawing.Point(16, 54);
            this.lblOrderNotice.Name = "lblOrderNotice";
            this.lblOrderNotice.Size = new System.Drawing.Size(158, 14);
            this.lblOrderNotice.TabIndex = 3;
            this.lblOrderNotice.Text = "专业版开通赠送短信150条/月";
            this.lblOrderNotice.Visible = false;
            // 
            // picRegisterMsg
            // 
            this.picRegisterMsg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picRegisterMsg.EditValue = global::LorbeTix.Properties.Resources.pencil;
            this.picRegisterMsg.Location = new System.Drawing.Point(163, 7);
            this.picRegisterMsg.MenuManager = this.barManager1;
            this.picRegisterMsg.Name = "picRegisterMsg";
            this.picRegisterMsg.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.picRegisterMsg.Properties.Appearance.Options.UseBackColor = true;
            this.picRegisterMsg.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picRegisterMsg.Properties.ReadOnly = true;
            this.picRegisterMsg.Properties.ShowMenu = false;
            this.picRegisterMsg.Size = new System.Drawing.Size(20, 20);
            this.picRegisterMsg.TabIndex = 5;
            this.picRegisterMsg.ToolTip = "点击更换短信账号";
            this.picRegisterMsg.Click += new System.EventHandler(this.picRegisterMsg_Click);
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2,
            this.bar3});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.DockManager = this.dockManager1;
            this.barManager1.Form = this;
            this.barManager1.Images = this.imgsColors;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.mibtnFile,
            this.mibtnEdit,
            this.mibtnPrintSetting,
            this.mibtnSysSetting,
            this.mibtnTools,
            this.mibtnHelper,
            this.miShopSetting,
            this.mibtnLockPrinter,
            this.barSubItem1,
            this.mibtnKDSetting,
            this.miDeliveryBillSetting,
            this.miDownload,
            this.miLogout,
            this.miExit,
            this.miEdit,
            this.miDelete,
            this.miDeleteChecked,
            this.miAllSelected,
            this.miCancelSelected,
            this.miSelRows,
            this.miUnSelRows,
            this.miRoverSelRows,
            this.miTemplateSetting,
            this.miKDTemplateSetting,
            this.bsiSkins,
            this.miAreaSetting,
            this.miKDSearch,
            this.miCalculator,
            this.miZipSearch,
            this.miTelAreaSearch,
            this.mbiOnlineUpdate,
            this.miFeedback,
            this.miSuggestionBack,
            this.miShortcutHelp,
            this.miAbout,
            this.miDlyCorp,
            this.miDlyCorpSetting,
            this.miDlyCorpFroms,
            this.miRules,
            this.miPrintTestPage,
            this.miExportDlyTemp,
            this.miImportDlyTemp,
            this.miExport,
            this.barSubShopInfo,
            this.btnBuyerReMarkToBZ,
            this.btnDlyNoToBZ,
            this.btnExportFH,
            this.mibtnPrintPageSetting,
            this.bsiOpTip,
            this.btnTaoEx,
            this.btnGarroRen,
            this.btnTaoGuan,
            this.btnTaoxihuan,
            this.btnTaojixiao,
            this.btnWangwang,
            this.btnFCFH,
            this.barbtnRefunding,
            this.barbtnDrop,
            this.miAddPaiPaiShop,
            this.miAddTaoBaoShop,
            this.barShortPd,
            this.btnTaoTuan,
            this.btnTaoGift,
            this.btnGuangGao,
            this.miEmsPrintSetting,
            this.miDlyTemplateM,
            this.miClearHistory,
            this.miEmsExpressNoImport});
            this.barManager1.LargeImages = this.imgsColors;
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 79;
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mibtnFile),
            new DevExpress.XtraBars.LinkPersistInfo(this.mibtnEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.mibtnPrintSetting),
            new DevExpress.XtraBars.LinkPersistInfo(this.mibtnSysSetting),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubShopInfo),
            new DevExpress.XtraBars.LinkPersistInfo(this.mibtnTools),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnTaoEx),
            new DevExpress.XtraBars.LinkPersistInfo(this.mibtnHelper)});
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Main menu";
            // 
            // mibtnFile
            // 
            this.mibtnFile.Caption = "文件(&F)";
            this.mibtnFile.Id = 0;
            this.mibtnFile.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miDownload),
            new DevExpress.XtraBars.LinkPersistInfo(this.miExport),
            new DevExpress.XtraBars.LinkPersistInfo(this.miLogout, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miExit)});
            this.mibtnFile.Name = "mibtnFile";
            // 
            // miDownload
            // 
            this.miDownload.Caption = "订单下载(&D)";
            this.miDownload.Id = 17;
            this.miDownload.Name = "miDownload";
            this.miDownload.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miDownLoad_ItemClick);
            // 
            // miExport
            // 
            this.miExport.Caption = "导出订单列表(&O)";
            this.miExport.Id = 47;
            this.miExport.Name = "miExport";
            this.miExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miExport_ItemClick);
            // 
            // miLogout
            // 
            this.miLogout.Caption = "注销(&N)";
            this.miLogout.Id = 18;
            this.miLogout.Name = "miLogout";
            this.miLogout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miLogout_ItemClick);
            // 
            // miExit
            // 
            this.miExit.Caption = "退出(&X)";
            this.miExit.Id = 19;
            this.miExit.Name = "miExit";
            this.miExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miExit_ItemClick);
            // 
            // mibtnEdit
            // 
            this.mibtnEdit.Caption = "编辑(&E)";
            this.mibtnEdit.Id = 1;
            this.mibtnEdit.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.miDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.miDeleteChecked),
            new DevExpress.XtraBars.LinkPersistInfo(this.miAllSelected, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miCancelSelected),
            new DevExpress.XtraBars.LinkPersistInfo(this.miSelRows),
            new DevExpress.XtraBars.LinkPersistInfo(this.miUnSelRows),
            new DevExpress.XtraBars.LinkPersistInfo(this.miRoverSelRows)});
            this.mibtnEdit.Name = "mibtnEdit";
            // 
            // miEdit
            // 
            this.miEdit.Caption = "修改高亮(&E)";
            this.miEdit.Id = 20;
            this.miEdit.Name = "miEdit";
            this.miEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miEdit_ItemClick);
            // 
            // miDelete
            // 
            this.miDelete.Caption = "删除高亮(&D)";
            this.miDelete.Id = 42;
            this.miDelete.Name = "miDelete";
            this.miDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miDelete_ItemClick);
            // 
            // miDeleteChecked
            // 
            this.miDeleteChecked.Caption = "删除勾选(&R)";
            this.miDeleteChecked.Id = 71;
            this.miDeleteChecked.Name = "miDeleteChecked";
            this.miDeleteChecked.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miDeleteChecked_ItemClick);
            // 
            // miAllSelected
            // 
            this.miAllSelected.Caption = "全选(&A)";
            this.miAllSelected.Id = 21;
            this.miAllSelected.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Alt));
            this.miAllSelected.Name = "miAllSelected";
            this.miAllSelected.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miAllSelected_ItemClick);
            // 
            // miCancelSelected
            // 
            this.miCancelSelected.Caption = "取消全选(&I)";
            this.miCancelSelected.Id = 22;
            this.miCancelSelected.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Alt));
            this.miCancelSelected.Name = "miCancelSelected";
            this.miCancelSelected.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miCancelSelected_ItemClick);
            // 
            // miSelRows
            // 
            this.miSelRows.Caption = "选择高亮(&C)";
            this.miSelRows.Id = 23;
            this.miSelRows.Name = "miSelRows";
            this.miSelRows.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miSelRows_ItemClick);
            // 
            // miUnSelRows
            // 
            this.miUnSelRows.Caption = "不选高亮(&F)";
            this.miUnSelRows.Id = 24;
            this.miUnSelRows.Name = "miUnSelRows";
            this.miUnSelRows.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miUnSelRows_ItemClick);
            // 
            // miRoverSelRows
            // 
            this.miRoverSelRows.Caption = "反选高亮(&U)";
            this.miRoverSelRows.Id = 25;
            this.miRoverSelRows.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Space);
            this.miRoverSelRows.Name = "miRoverSelRows";
            this.miRoverSelRows.ShortcutKeyDisplayString = "空格";
            this.miRoverSelRows.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miRoverSelRows_ItemClick);
            // 
            // mibtnPrintSetting
            // 
            this.mibtnPrintSetting.Caption = "打印设置(&P)";
            this.mibtnPrintSetting.Id = 2;
            this.mibtnPrintSetting.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mibtnLockPrinter),
            new DevExpress.XtraBars.LinkPersistInfo(this.miPrintTestPage),
            new DevExpress.XtraBars.LinkPersistInfo(this.miEmsPrintSetting),
            new DevExpress.XtraBars.LinkPersistInfo(this.miEmsExpressNoImport)});
            this.mibtnPrintSetting.Name = "mibtnPrintSetting";
            // 
            // mibtnLockPrinter
            // 
            this.mibtnLockPrinter.Caption = "锁定/匹配打印机(&L)...";
            this.mibtnLockPrinter.Id = 13;
            this.mibtnLockPrinter.Name = "mibtnLockPrinter";
            this.mibtnLockPrinter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mibtnLockPrinter_ItemClick);
            // 
            // miPrintTestPage
            // 
            this.miPrintTestPage.Caption = "打印机偏移校准(&A)...";
            this.miPrintTestPage.Id = 44;
            this.miPrintTestPage.Name = "miPrintTestPage";
            this.miPrintTestPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miPrintTestPage_ItemClick);
            // 
            // miEmsPrintSetting
            // 
            this.miEmsPrintSetting.Caption = "EMS自助服务打印设置(&Z)...";
            this.miEmsPrintSetting.Id = 75;
            this.miEmsPrintSetting.Name = "miEmsPrintSetting";
            this.miEmsPrintSetting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miEmsPrintSetting_ItemClick);
            // 
            // miEmsExpressNoImport
            // 
            this.miEmsExpressNoImport.Caption = "EMS热敏打印导入单号(&I)...";
            this.miEmsExpressNoImport.Id = 78;
            this.miEmsExpressNoImport.Name = "miEmsExpressNoImport";
            this.miEmsExpressNoImport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miEmsExpressNoImport_ItemClick);
            // 
            // mibtnSysSetting
            // 
            this.mibtnSysSetting.Caption = "系统设置(&S)";
            this.mibtnSysSetting.Id = 3;
            this.mibtnSysSetting.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miTemplateSetting),
            new DevExpress.XtraBars.LinkPersistInfo(this.miDeliveryBillSetting),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.miAreaSetting, false),
            new DevExpress.XtraBars.LinkPersistInfo(this.miDlyCorp),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiSkins),
            new DevExpress.XtraBars.LinkPersistInfo(this.miClearHistory)});
            this.mibtnSysSetting.Name = "mibtnSysSetting";
            // 
            // miTemplateSetting
            // 
            this.miTemplateSetting.Caption = "快递单(&T)";
            this.miTemplateSetting.Id = 26;
            this.miTemplateSetting.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mibtnKDSetting),
            new DevExpress.XtraBars.LinkPersistInfo(this.miDlyTemplateM),
            new DevExpress.XtraBars.LinkPersistInfo(this.miKDTemplateSetting),
            new DevExpress.XtraBars.LinkPersistInfo(this.miExportDlyTemp),
            new DevExpress.XtraBars.LinkPersistInfo(this.miImportDlyTemp)});
            this.miTemplateSetting.Name = "miTemplateSetting";
            // 
            // mibtnKDSetting
            // 
            this.mibtnKDSetting.Caption = "快递单设置(&I)";
            this.mibtnKDSetting.Id = 15;
            this.mibtnKDSetting.Name = "mibtnKDSetting";
            this.mibtnKDSetting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mibtnKDSetting_ItemClick);
            // 
            // miDlyTemplateM
            // 
            this.miDlyTemplateM.Caption = "我的模板管理(&S)";
            this.miDlyTemplateM.Id = 76;
            this.miDlyTemplateM.Name = "miDlyTemplateM";
            this.miDlyTemplateM.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miDlyTemplateM_ItemClick);
            // 
            // miKDTemplateSetting
            // 
            this.miKDTemplateSetting.Caption = "快递单模板编辑器(&D)...";
            this.miKDTemplateSetting.Id = 27;
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
        }
    }
}
