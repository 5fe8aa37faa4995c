using System;
using System.Collections.Generic;
using System.Drawing;

namespace LorbeTix
{
    using log4net;
	public	partial  class FrmMain : BaseForm
	{
        void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            this.miKDTemplateSetting.Name = "miKDTemplateSetting";
            this.miKDTemplateSetting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miKDTemplateSetting_ItemClick);
            // 
            // miExportDlyTemp
            // 
            this.miExportDlyTemp.Caption = "导出快递单模板(&E)...";
            this.miExportDlyTemp.Id = 45;
            this.miExportDlyTemp.Name = "miExportDlyTemp";
            this.miExportDlyTemp.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.miExportDlyTemp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miExportDlyTemp_ItemClick);
            // 
            // miImportDlyTemp
            // 
            this.miImportDlyTemp.Caption = "导入快递单模板(&I)...";
            this.miImportDlyTemp.Id = 46;
            this.miImportDlyTemp.Name = "miImportDlyTemp";
            this.miImportDlyTemp.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.miImportDlyTemp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miImportDlyTemp_ItemClick);
            // 
            // miDeliveryBillSetting
            // 
            this.miDeliveryBillSetting.Caption = "发货单设置(&E)";
            this.miDeliveryBillSetting.Id = 16;
            this.miDeliveryBillSetting.Name = "miDeliveryBillSetting";
            this.miDeliveryBillSetting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miDeliveryBillSetting_ItemClick);
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "单据设置(&D)";
            this.barSubItem1.Id = 14;
            this.barSubItem1.Name = "barSubItem1";
            this.barSubItem1.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // miAreaSetting
            // 
            this.miAreaSetting.Caption = "省市区设置(&P)";
            this.miAreaSetting.Id = 29;
            this.miAreaSetting.Name = "miAreaSetting";
            this.miAreaSetting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miAreaSetting_ItemClick);
            // 
            // miDlyCorp
            // 
            this.miDlyCorp.Caption = "物流公司(&L)";
            this.miDlyCorp.Id = 39;
            this.miDlyCorp.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miDlyCorpSetting),
            new DevExpress.XtraBars.LinkPersistInfo(this.miDlyCorpFroms),
            new DevExpress.XtraBars.LinkPersistInfo(this.miRules)});
            this.miDlyCorp.Name = "miDlyCorp";
            // 
            // miDlyCorpSetting
            // 
            this.miDlyCorpSetting.Caption = "物流公司设置(&E)";
            this.miDlyCorpSetting.Id = 40;
            this.miDlyCorpSetting.Name = "miDlyCorpSetting";
            this.miDlyCorpSetting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miDlyCorpSetting_ItemClick);
            // 
            // miDlyCorpFroms
            // 
            this.miDlyCorpFroms.Caption = "面单物流公司(&M)";
            this.miDlyCorpFroms.Id = 41;
            this.miDlyCorpFroms.Name = "miDlyCorpFroms";
            this.miDlyCorpFroms.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.miDlyCorpFroms.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miDlyCorpFroms_ItemClick);
            // 
            // miRules
            // 
            this.miRules.Caption = "省市区默认快递(&P)";
            this.miRules.Id = 43;
            this.miRules.Name = "miRules";
            this.miRules.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miRules_ItemClick);
            // 
            // bsiSkins
            // 
            this.bsiSkins.Caption = "应用程序外观(&A)";
            this.bsiSkins.Id = 28;
            this.bsiSkins.Name = "bsiSkins";
            // 
            // miClearHistory
            // 
            this.miClearHistory.Caption = "清理历史数据(&C)";
            this.miClearHistory.Id = 77;
            this.miClearHistory.Name = "miClearHistory";
            this.miClearHistory.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miClearHistory_ItemClick);
            // 
            // barSubShopInfo
            // 
            this.barSubShopInfo.Caption = "店铺信息(&D)";
            this.barSubShopInfo.Id = 48;
            this.barSubShopInfo.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miShopSetting),
            new DevExpress.XtraBars.LinkPersistInfo(this.barShortPd)});
            this.barSubShopInfo.Name = "barSubShopInfo";
            // 
            // miShopSetting
            // 
            this.miShopSetting.Caption = "查看店铺信息(&S)";
            this.miShopSetting.Id = 6;
            this.miShopSetting.Name = "miShopSetting";
            this.miShopSetting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miShopSetting_ItemClick);
            // 
            // barShortPd
            // 
            this.barShortPd.Caption = "商品简称(&F)";
            this.barShortPd.Id = 70;
            this.barShortPd.Name = "barShortPd";
            this.barShortPd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barShortPd_ItemClick);
            // 
            // mibtnTools
            // 
            this.mibtnTools.Caption = "工具(&T)";
            this.mibtnTools.Id = 4;
            this.mibtnTools.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miKDSearch),
            new DevExpress.XtraBars.LinkPersistInfo(this.miCalculator),
            new DevExpress.XtraBars.LinkPersistInfo(this.miZipSearch),
            new DevExpress.XtraBars.LinkPersistInfo(this.miTelAreaSearch)});
            this.mibtnTools.Name = "mibtnTools";
            // 
            // miKDSearch
            // 
            this.miKDSearch.Caption = "快递单号查询(&E)";
            this.miKDSearch.Id = 30;
            this.miKDSearch.Name = "miKDSearch";
            this.miKDSearch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miKDSearch_ItemClick);
            // 
            // miCalculator
            // 
            this.miCalculator.Caption = "计算器(&C)";
            this.miCalculator.Id = 31;
            this.miCalculator.Name = "miCalculator";
            this.miCalculator.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miCalculator_ItemClick);
            // 
            // miZipSearch
            // 
            this.miZipSearch.Caption = "邮编查询(&P)";
            this.miZipSearch.Id = 32;
            this.miZipSearch.Name = "miZipSearch";
            this.miZipSearch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miZipSearch_ItemClick);
            // 
            // miTelAreaSearch
            // 
            this.miTelAreaSearch.Caption = "电话区号查询(&T)";
            this.miTelAreaSearch.Id = 33;
            this.miTelAreaSearch.Name = "miTelAreaSearch";
            this.miTelAreaSearch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miTelAreaSearch_ItemClick);
            // 
            // btnTaoEx
            // 
            this.btnTaoEx.Caption = "淘易系列产品";
            this.btnTaoEx.Id = 54;
            this.btnTaoEx.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnGarroRen),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnTaoGuan),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnTaoTuan),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnTaoxihuan),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnTaojixiao),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnTaoGift),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnFCFH),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnWangwang),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnGuangGao)});
            this.btnTaoEx.Name = "btnTaoEx";
            this.btnTaoEx.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // btnGarroRen
            // 
            this.btnGarroRen.Caption = "淘打：上聚划算10000订单其实很简单！";
            this.btnGarroRen.Id = 55;
            this.btnGarroRen.Name = "btnGarroRen";
            this.btnGarroRen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnGarroRen_ItemClick);
            // 
            // btnTaoGuan
            // 
            this.btnTaoGuan.Caption = "淘管：是个卖家都可以用的起来ERP系统！";
            this.btnTaoGuan.Id = 56;
            this.btnTaoGuan.Name = "btnTaoGuan";
            this.btnTaoGuan.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnTaoGuan.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTaoGuan_ItemClick);
            // 
            // btnTaoTuan
            // 
            this.btnTaoTuan.Caption = "淘团购：打折促销团购专用工具！";
            this.btnTaoTuan.Id = 72;
            this.btnTaoTuan.Name = "btnTaoTuan";
            this.btnTaoTuan.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTaoTuan_ItemClick);
            // 
            // btnTaoxihuan
            // 
            this.btnTaoxihuan.Caption = "淘喜欢：只要6分钱就能换来一个订单！";
            this.btnTaoxihuan.Id = 57;
            this.btnTaoxihuan.Name = "btnTaoxihuan";
            this.btnTaoxihuan.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTaoxihuan_ItemClick);
            // 
            // btnTaojixiao
            // 
            this.btnTaojixiao.Caption = "淘绩效：让客服销售翻番不是梦！";
            this.btnTaojixiao.Id = 58;
            this.btnTaojixiao.Name = "btnTaojixiao";
            this.btnTaojixiao.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTaojixiao_ItemClick);
            // 
            // btnTaoGift
            // 
            this.btnTaoGift.Caption = "淘礼券：好评收藏签到皆营销！";
            this.btnTaoGift.Id = 73;
            this.btnTaoGift.Name = "btnTaoGift";
            this.btnTaoGift.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnTaoGift.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTaoGift_ItemClick);
            // 
            // btnFCFH
            // 
            this.btnFCFH.Caption = "非常发货：多人协作打单，自动判断快递派送范围！";
            this.btnFCFH.Id = 60;
            this.btnFCFH.Name = "btnFCFH";
            this.btnFCFH.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnFCFH_ItemClick);
            // 
            // btnWangwang
            // 
            this.btnWangwang.Caption = "旺旺精灵：一个客服顶三个，破解高转化秘密武器！";
            this.btnWangwang.Id = 59;
            this.btnWangwang.Name = "btnWangwang";
            this.btnWangwang.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnWangwang_ItemClick);
            // 
            // btnGuangGao
            // 
            this.btnGuangGao.Caption = "广告分析精灵：钻石展位大师！";
            this.btnGuangGao.Id = 74;
            this.btnGuangGao.Name = "btnGuangGao";
            this.btnGuangGao.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnGuangGao.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnGuangGao_ItemClick);
            // 
            // mibtnHelper
            // 
            this.mibtnHelper.Caption = "帮助(&H)";
            this.mibtnHelper.Id = 5;
            this.mibtnHelper.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mbiOnlineUpdate),
            new DevExpress.XtraBars.LinkPersistInfo(this.miFeedback),
            new DevExpress.XtraBars.LinkPersistInfo(this.miSuggestionBack),
            new DevExpress.XtraBars.LinkPersistInfo(this.miShortcutHelp),
            new DevExpress.XtraBars.LinkPersistInfo(this.miAbout)});
            this.mibtnHelper.Name = "mibtnHelper";
            // 
            // mbiOnlineUpdate
            // 
            this.mbiOnlineUpdate.Caption = "在线升级(&U)...";
            this.mbiOnlineUpdate.Id = 34;
            this.mbiOnlineUpdate.Name = "mbiOnlineUpdate";
            this.mbiOnlineUpdate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mbiOnlineUpdate_ItemClick);
            // 
            // miFeedback
            // 
            this.miFeedback.Caption = "论坛反馈(&F)";
            this.miFeedback.Id = 35;
            this.miFeedback.Name = "miFeedback";
            this.miFeedback.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miFeedback_ItemClick);
            // 
            // miSuggestionBack
            // 
            this.miSuggestionBack.Caption = "说说淘打(&T)...";
            this.miSuggestionBack.Id = 36;
            this.miSuggestionBack.Name = "miSuggestionBack";
            this.miSuggestionBack.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miSuggestionBack_ItemClick);
            // 
            // miShortcutHelp
            // 
            this.miShortcutHelp.Caption = "快捷帮助(&H)";
            this.miShortcutHelp.Id = 37;
            this.miShortcutHelp.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.F1));
            this.miShortcutHelp.Name = "miShortcutHelp";
            this.miShortcutHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miShortcutHelp_ItemClick);
            // 
            // miAbout
            // 
            this.miAbout.Caption = "关于(&A)";
            this.miAbout.Id = 38;
            this.miAbout.Name = "miAbout";
            this.miAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miAbout_ItemClick);
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barbtnRefunding, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barbtnDrop, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiOpTip)});
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            // 
            // barbtnRefunding
            // 
            this.barbtnRefunding.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.barbtnRefunding.Caption = "订单退款";
            this.barbtnRefunding.Id = 65;
            this.barbtnRefunding.ImageIndex = 0;
            this.barbtnRefunding.Name = "barbtnRefunding";
            this.barbtnRefunding.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnRefunding_ItemClick);
            // 
            // barbtnDrop
            // 
            this.barbtnDrop.Caption = "订单关闭";
            this.barbtnDrop.Id = 66;
            this.barbtnDrop.ImageIndex = 2;
            this.barbtnDrop.Name = "barbtnDrop";
            this.barbtnDrop.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnDrop_ItemClick);
            // 
            // bsiOpTip
            // 
            this.bsiOpTip.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.bsiOpTip.Caption = "      ";
            this.bsiOpTip.Id = 53;
            this.bsiOpTip.Name = "bsiOpTip";
            this.bsiOpTip.TextAlignment = StringAlignment.Near;
            this.bsiOpTip.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bsiOpTip_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size( 1095, 24);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 625);
            this.barDockControlBottom.Size = new System.Drawing.Size( 1095, 27);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 24);
            this.barDockControlLeft.Size = new System.Drawing.Size( 0,  601);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1095, 24);
            this.barDockControlRight.Size = new System.Drawing.Size( 0,  601);
            // 
            // imgsColors
            // 
            this.imgsColors.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgsColors.ImageStream")));
            this.imgsColors.TransparentColor = System.Drawing.Color.Transparent;
            this.imgsColors.Images.SetKeyName(0, "订单退款.png");
            this.imgsColors.Images.SetKeyName(1, "订单退款闪.png");
            this.imgsColors.Images.SetKeyName(2, "订单关闭.png");
            this.imgsColors.Images.SetKeyName(3, "订单关闭闪.png");
            this.imgsColors.Images.SetKeyName(4, "白副本.png");
            this.imgsColors.Images.SetKeyName(5, "红副本.png");
            this.imgsColors.Images.SetKeyName(6, "黄副本.png");
            this.imgsColors.Images.SetKeyName(7, "桔副本.png");
            this.imgsColors.Images.SetKeyName(8, "蓝副本.png");
            this.imgsColors.Images.SetKeyName(9, "绿副本.png");
            this.imgsColors.Images.SetKeyName(10, "紫副本.png");
            // 
            // btnBuyerReMarkToBZ
            // 
            this.btnBuyerReMarkToBZ.Caption = "加买家留言到订单备注";
            this.btnBuyerReMarkToBZ.Id = 49;
            this.btnBuyerReMarkToBZ.Name = "btnBuyerReMarkToBZ";
            // 
            // btnDlyNoToBZ
            // 
            this.btnDlyNoToBZ.Caption = "加快递单号到订单备注";
            this.btnDlyNoToBZ.Id = 50;
            this.btnDlyNoToBZ.Name = "btnDlyNoToBZ";
            // 
            // btnExportFH
            // 
            this.btnExportFH.Caption = "导出发货单";
            this.btnExportFH.Id = 51;
            this.btnExportFH.Name = "btnExportFH";
            // 
            // mibtnPrintPageSetting
            // 
            this.mibtnPrintPageSetting.Caption = "打印机走纸设置帮助";
            this.mibtnPrintPageSetting.Id = 52;
            this.mibtnPrintPageSetting.Name = "mibtnPrintPageSetting";
            this.mibtnPrintPageSetting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mibtnPrintPageSetting_ItemClick);
            // 
            // miAddPaiPaiShop
            // 
            this.miAddPaiPaiShop.Caption = "新增拍拍店铺";
            this.miAddPaiPaiShop.Id = 68;
            this.miAddPaiPaiShop.Name = "miAddPaiPaiShop";
            this.miAddPaiPaiShop.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miAddPaiPaiShop_ItemClick);
            // 
            // miAddTaoBaoShop
            // 
            this.miAddTaoBaoShop.Caption = "新增淘宝店铺";
            this.miAddTaoBaoShop.Id = 69;
            this.miAddTaoBaoShop.Name = "miAddTaoBaoShop";
            this.miAddTaoBaoShop.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miAddTaoBaoShop_ItemClick);
            // 
            // btnOrderService
            // 
            this.btnOrderService.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnOrderService.Location = new System.Drawing.Point(61, 19);
            this.btnOrderService.Name = "btnOrderService";
            this.btnOrderService.Size = new System.Drawing.Size(69, 23);
            this.btnOrderService.TabIndex = 1;
            this.btnOrderService.Text = "开通服务";
            this.btnOrderService.Visible = false;
            this.btnOrderService.Click += new System.EventHandler(this.btnOrderService_Click);
            // 
            // labelMobile
            // 
            this.labelMobile.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelMobile.AutoEllipsis = true;
            this.labelMobile.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelMobile.Location = new System.Drawing.Point(14, 10);
            this.labelMobile.Name = "labelMobile";
            this.labelMobile.Size = new System.Drawing.Size(145, 14);
            this.labelMobile.TabIndex = 2;
            this.labelMobile.Text = "短信账号：sms-user@mail.example";
            this.labelMobile.Visible = false;
            // 
            // lnkRecharge
            // 
            this.lnkRecharge.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkRecharge.ForeColor = System.Drawing.Color.Black;
            this.lnkRecharge.Image = LorbeTix.Properties.Resources.money;
            this.lnkRecharge.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkRecharge.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkRecharge.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lnkRecharge.Location = new System.Drawing.Point(46, 57);
            this.lnkRecharge.Name = "lnkRecharge";
            this.lnkRecharge.Size = new System.Drawing.Size(99, 16);
            this.lnkRecharge.TabIndex = 4;
            this.lnkRecharge.TabStop = true;
            this.lnkRecharge.Text = "短信账户中心";
            this.lnkRecharge.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lnkRecharge.Visible = false;
            this.lnkRecharge.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelRecharge_LinkClicked);
            // 
            // lblSMSNum
            // 
            this.lblSMSNum.AutoEllipsis = true;
            this.lblSMSNum.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblSMSNum.Location = new System.Drawing.Point(14, 34);
            this.lblSMSNum.Name = "lblSMSNum";
            this.lblSMSNum.Size = new System.Drawing.Size(165, 14);
            this.lblSMSNum.TabIndex = 3;
            this.lblSMSNum.Text = "短信余额： 20 条";
            this.lblSMSNum.Visible = false;
            // 
            // panelControl4
            // 
            this.panelControl4.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panelControl4.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControl4.Appearance.Options.UseBackColor = true;
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.pictureBox2);
            this.panelControl4.Controls.Add(this.pictureBox5);
            this.panelControl4.Controls.Add(this.pictureBox4);
            this.panelControl4.Controls.Add(this.pictureBox3);
            this.panelControl4.Controls.Add(this.pictureBox1);
            this.panelControl4.Controls.Add(this.lnkMarketing);
            this.panelControl4.Controls.Add(this.lnkOtherNotice);
            this.panelControl4.Controls.Add(this.lnkLastOneMonth);
            this.panelControl4.Controls.Add(this.lnkLastThreeMonthNew);
            this.panelControl4.Controls.Add(this.lnkLastThreeMonthOld);
            this.panelControl4.Controls.Add(this.lnkWaitPayNotice);
            this.panelControl4.Controls.Add(this.ycquesiontpic);
            this.panelControl4.Controls.Add(this.FHquestionpic);
            this.panelControl4.Controls.Add(this.lnkDlyNotice);
            this.panelControl4.Controls.Add(this.lnkDelayRecTime);
            this.panelControl4.Location = new System.Drawing.Point(4, 23);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(190, 176);
            this.panelControl4.TabIndex = 8;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(135, 134);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 9;
            this.pictureBox2.TabStop = false;
            this.toolTipController1.SetTitle(this.pictureBox2, "其他短信关怀");
            this.toolTipController1.SetToolTip(this.pictureBox2, "选择任意订单，对收货人短信关怀");
            // 
            // pictureBox5
            // 
            this.pictureBox5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.Location = new System.Drawing.Point(135, 5);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(16, 16);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox5.TabIndex = 9;
            this.pictureBox5.TabStop = false;
            this.toolTipController1.SetTitle(this.pictureBox5, "最近一个月新客户");
            this.toolTipController1.SetToolTip(this.pictureBox5, "之前未购买过，最近一个月购买过的客户");
            // 
            // pictureBox4
            // 
            this.pictureBox4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(135, 26);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(16, 16);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox4.TabIndex = 9;
            this.pictureBox4.TabStop = false;
            this.toolTipController1.SetTitle(this.pictureBox4, "最近三个月新客户");
            this.toolTipController1.SetToolTip(this.pictureBox4, "之前未购买过，最近三个月购买过的客户");
            // 
            // pictureBox3
            // 
            this.pictureBox3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(135, 48);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(16, 16);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox3.TabIndex = 9;
            this.pictureBox3.TabStop = false;
            this.toolTipController1.SetTitle(this.pictureBox3, "最近三个月老客户");
            this.toolTipController1.SetToolTip(this.pictureBox3, "之前购买过，最近三个月也购买过的客户");
            // 
            // pictureBox1
            // 
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(135, 68);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            this.toolTipController1.SetTitle(this.pictureBox1, "未付款订单催付");
            this.toolTipController1.SetToolTip(this.pictureBox1, "72小时内未付款订单，发短信提醒买家付款");
            // 
            // lnkMarketing
            // 
            this.lnkMarketing.AutoSize = true;
            this.lnkMarketing.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lnkMarketing.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkMarketing.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lnkMarketing.Location = new System.Drawing.Point(32, 156);
            this.lnkMarketing.Name = "lnkMarketing";
            this.lnkMarketing.Size = new System.Drawing.Size(127, 14);
            this.lnkMarketing.TabIndex = 8;
            this.lnkMarketing.TabStop = true;
            this.lnkMarketing.Text = "更多短信营销会员组...";
            this.lnkMarketing.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkMarketing_LinkClicked);
            // 
            // lnkOtherNotice
            // 
            this.lnkOtherNotice.AutoSize = true;
            this.lnkOtherNotice.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkOtherNotice.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(87)))), ((int)(((byte)(247)))));
            this.lnkOtherNotice.Location = new System.Drawing.Point(55, 135);
            this.lnkOtherNotice.Name = "lnkOtherNotice";
            this.lnkOtherNotice.Size = new System.Drawing.Size(79, 14);
            this.lnkOtherNotice.TabIndex = 8;
            this.lnkOtherNotice.TabStop = true;
            this.lnkOtherNotice.Text = "其他短信关怀";
            this.lnkOtherNotice.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkOtherNotice_LinkClicked);
            // 
            // lnkLastOneMonth
            // 
            this.lnkLastOneMonth.AutoSize = true;
            this.lnkLastOneMonth.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkLastOneMonth.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(87)))), ((int)(((byte)(247)))));
            this.lnkLastOneMonth.Location = new System.Drawing.Point(31, 6);
            this.lnkLastOneMonth.Name = "lnkLastOneMonth";
            this.lnkLastOneMonth.Size = new System.Drawing.Size(103, 14);
            this.lnkLastOneMonth.TabIndex = 8;
            this.lnkLastOneMonth.TabStop = true;
            this.lnkLastOneMonth.Text = "最近一个月新客户";
            this.lnkLastOneMonth.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLastOneMonth_LinkClicked);
            // 
            // lnkLastThreeMonthNew
            // 
            this.lnkLastThreeMonthNew.AutoSize = true;
            this.lnkLastThreeMonthNew.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkLastThreeMonthNew.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(87)))), ((int)(((byte)(247)))));
            this.lnkLastThreeMonthNew.Location = new System.Drawing.Point(31, 27);
            this.lnkLastThreeMonthNew.Name = "lnkLastThreeMonthNew";
            this.lnkLastThreeMonthNew.Size = new System.Drawing.Size(103, 14);
            this.lnkLastThreeMonthNew.TabIndex = 8;
            this.lnkLastThreeMonthNew.TabStop = true;
            this.lnkLastThreeMonthNew.Text = "最近三个月新客户";
            this.lnkLastThreeMonthNew.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLastThreeMonthNew_LinkClicked);
            // 
            // lnkLastThreeMonthOld
            // 
            this.lnkLastThreeMonthOld.AutoSize = true;
            this.lnkLastThreeMonthOld.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkLastThreeMonthOld.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(87)))), ((int)(((byte)(247)))));
            this.lnkLastThreeMonthOld.Location = new System.Drawing.Point(31, 49);
            this.lnkLastThreeMonthOld.Name = "lnkLastThreeMonthOld";
            this.lnkLastThreeMonthOld.Size = new System.Drawing.Size(103, 14);
            this.lnkLastThreeMonthOld.TabIndex = 8;
            this.lnkLastThreeMonthOld.TabStop = true;
            this.lnkLastThreeMonthOld.Text = "最近三个月老客户";
            this.lnkLastThreeMonthOld.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLastThreeMonthOld_LinkClicked);
            // 
            // lnkWaitPayNotice
            // 
            this.lnkWaitPayNotice.AutoSize = true;
            this.lnkWaitPayNotice.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkWaitPayNotice.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(87)))), ((int)(((byte)(247)))));
            this.lnkWaitPayNotice.Location = new System.Drawing.Point(43, 69);
            this.lnkWaitPayNotice.Name = "lnkWaitPayNotice";
            this.lnkWaitPayNotice.Size = new System.Drawing.Size(91, 14);
            this.lnkWaitPayNotice.TabIndex = 8;
            this.lnkWaitPayNotice.TabStop = true;
            this.lnkWaitPayNotice.Text = "未付款订单催付";
            this.lnkWaitPayNotice.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkWaitPayNotice_LinkClicked);
            // 
            // ycquesiontpic
            // 
            this.ycquesiontpic.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ycquesiontpic.Image = ((System.Drawing.Image)(resources.GetObject("ycquesiontpic.Image")));
            this.ycquesiontpic.Location = new System.Drawing.Point(135, 112);
            this.ycquesiontpic.Name = "ycquesiontpic";
            this.ycquesiontpic.Size = new System.Drawing.Size(16, 16);
            this.ycquesiontpic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ycquesiontpic.TabIndex = 6;
            this.ycquesiontpic.TabStop = false;
            this.toolTipController1.SetTitle(this.ycquesiontpic, "延长收货时间关怀");
            this.toolTipController1.SetToolTip(this.ycquesiontpic, "延长收货时间，并短信通知买家，点击查看操作方法");
            this.ycquesiontpic.Click += new System.EventHandler(this.ycquesiontpic_Click);
            // 
            // FHquestionpic
            // 
            this.FHquestionpic.Cursor = System.Windows.Forms.Cursors.Hand;
            this.FHquestionpic.Image = ((System.Drawing.Image)(resources.GetObject("FHquestionpic.Image")));
            this.FHquestionpic.Location = new System.Drawing.Point(135, 90);
            this.FHquestionpic.Name = "FHquestionpic";
            this.FHquestionpic.Size = new System.Drawing.Size(16, 16);
            this.FHquestionpic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.FHquestionpic.TabIndex = 5;
            this.FHquestionpic.TabStop = false;
            this.toolTipController1.SetTitle(this.FHquestionpic, "订单完成发货关怀");
            this.toolTipController1.SetToolTip(this.FHquestionpic, "订单标记发货之后，提醒买家订单已经发货，点击查看操作方法");
            this.FHquestionpic.Click += new System.EventHandler(this.FHquestionpic_Click);
            // 
            // lnkDlyNotice
            // 
            this.lnkDlyNotice.AutoSize = true;
            this.lnkDlyNotice.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkDlyNotice.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(87)))), ((int)(((byte)(247)))));
            this.lnkDlyNotice.Location = new System.Drawing.Point(31, 91);
            this.lnkDlyNotice.Name = "lnkDlyNotice";
            this.lnkDlyNotice.Size = new System.Drawing.Size(103, 14);
            this.lnkDlyNotice.TabIndex = 4;
            this.lnkDlyNotice.TabStop = true;
            this.lnkDlyNotice.Text = "订单完成发货关怀";
            this.lnkDlyNotice.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDlyNotice_LinkClicked);
            // 
            // lnkDelayRecTime
            // 
            this.lnkDelayRecTime.AutoSize = true;
            this.lnkDelayRecTime.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkDelayRecTime.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(87)))), ((int)(((byte)(247)))));
            this.lnkDelayRecTime.Location = new System.Drawing.Point(31, 113);
            this.lnkDelayRecTime.Name = "lnkDelayRecTime";
            this.lnkDelayRecTime.Size = new System.Drawing.Size(103, 14);
            this.lnkDelayRecTime.TabIndex = 4;
            this.lnkDelayRecTime.TabStop = true;
            this.lnkDelayRecTime.Text = "延长收货时间关怀";
            this.lnkDelayRecTime.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDelayRecTime_LinkClicked);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Location = new System.Drawing.Point(3, 198);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(193, 5);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label1.Location = new System.Drawing.Point(134, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(91, 14);
            this.label1.TabIndex = 7;
            this.label1.Text = "可用的通知服务";
            this.label1.Visible = false;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.lblMore);
            this.panelControl1.Controls.Add(this.lcAddNew);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Margin = new System.Windows.Forms.Padding(1);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(198, 22);
            this.panelControl1.TabIndex = 0;
            // 
            // lblMore
            // 
            this.lblMore.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblMore.Location = new System.Drawing.Point(172, 2);
            this.lblMore.Name = "lblMore";
            this.lblMore.Size = new System.Drawing.Size(24, 14);
            this.lblMore.TabIndex = 1;
            this.lblMore.Text = "更多";
            this.lblMore.Click += new System.EventHandler(this.labelControl1_Click);
            this.lblMore.MouseEnter += new System.EventHandler(this.lcAddNew_MouseEnter);
            this.lblMore.MouseLeave += new System.EventHandler(this.lcAddNew_MouseLeave);
            // 
            // lcAddNew
            // 
            this.lcAddNew.Dock = System.Windows.Forms.DockStyle.Left;
            this.lcAddNew.Location = new System.Drawing.Point(2, 2);
            this.lcAddNew.Name = "lcAddNew";
            this.lcAddNew.Size = new System.Drawing.Size(24, 14);
            this.lcAddNew.TabIndex = 0;
            this.lcAddNew.Text = "新增";
            this.lcAddNew.Click += new System.EventHandler(this.lcAddNew_Click);
            this.lcAddNew.MouseEnter += new System.EventHandler(this.lcAddNew_MouseEnter);
            this.lcAddNew.MouseLeave += new System.EventHandler(this.lcAddNew_MouseLeave);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panelControl3, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(206, 148);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 477F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(889, 477);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.ucPaiPaiDataList1);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl3.Location = new System.Drawing.Point(0, 0);
            this.panelControl3.Margin = new System.Windows.Forms.Padding(0);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(889, 477);
            this.panelControl3.TabIndex = 2;
            // 
            // ucPaiPaiDataList1
            // 
            this.ucPaiPaiDataList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucPaiPaiDataList1.GcOrderDetailHeight = 254;
            this.ucPaiPaiDataList1.Location = new System.Drawing.Point(2, 2);
            this.ucPaiPaiDataList1.Margin = new System.Windows.Forms.Padding(0);
            this.ucPaiPaiDataList1.Name = "ucPaiPaiDataList1";
            this.ucPaiPaiDataList1.Size = new System.Drawing.Size(885, 473);
            this.ucPaiPaiDataList1.SplitPosition = 187;
            this.ucPaiPaiDataList1.TabIndex = 0;
            this.ucPaiPaiDataList1.ThinkNo = "";
            this.ucPaiPaiDataList1.TradeList = null;
            // 
            // ppExPortFH
            // 
            this.ppExPortFH.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExportFH)});
            this.ppExPortFH.Manager = this.barManager1;
            this.ppExPortFH.Name = "ppExPortFH";
            // 
            // ppBZ
            // 
            this.ppBZ.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnBuyerReMarkToBZ),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDlyNoToBZ)});
            this.ppBZ.Manager = this.barManager1;
            this.ppBZ.Name = "ppBZ";
            // 
            // menuAddShop
            // 
            this.menuAddShop.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miAddTaoBaoShop),
            new DevExpress.XtraBars.LinkPersistInfo(this.miAddPaiPaiShop)});
            this.menuAddShop.Manager = this.barManager1;
            this.menuAddShop.Name = "menuAddShop";
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.ApplicationButtonText = null;
            // 
            // ribbonControl1.ExpandCollapseItem
            // 
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.ExpandCollapseItem.Name = "";
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.barbtnDownload,
            this.barButtonItem4,
            this.barButtonItem5,
            this.barButtonItem6,
            this.barSubRemark,
            this.barButtonqjbzpp,
            this.barBtnBuyerRemark,
            this.barbtnkddhRmark,
            this.barButtonItem7,
            this.barButtonItem8,
            this.barButtonEdit,
            this.barButtonDelete,
            this.barButtonItem14,
            this.barButtonItem15,
            this.barButtonItem16,
            this.barButtonItem17,
            this.barButtonItem18,
            this.barSubItem4,
            this.barButtonItem19,
            this.barSubItemPrintMain,
            this.barSubItem6,
            this.barButtonHZ,
            this.barBtnPH,
            this.barButtonItem22,
            this.barbtnTD,
            this.barbtnHistoryOrder,
            this.barbtnPLHP,
            this.barButtonItem27,
            this.barButtonItem28,
            this.barEditItem1,
            this.barEditItem2,
            this.barbtnAdvancedSearch,
            this.barbtnWW,
            this.barbtnopenpp,
            this.barButtonItem32,
            this.barbtnDelivery,
            this.barEditItem3,
            this.barCmbThinkNo,
            this.barCmbTradeStatus,
            this.barButtonPrevewdeliveryPrinter,
            this.barButtondeliveryPrinter,
            this.barPreviewShipBill,
            this.barPrinterShipBill,
            this.barbtnExportFH,
            this.barbtnwdhelp,
            this.barbtnShopSeting,
            this.barBtnAddTaobaoShop,
            this.barbtnAddPaipaiShop,
            this.barbtnmibtnLockPrinter,
            this.barbtnmiPrintTestPage,
            this.barbtnDlyTemplateSetting,
            this.barButtonItem41,
            this.barButtonItem42,
            this.barskinSubItem,
            this.barListItem1,
            this.barButtonItem43,
            this.barButtonItem1,
            this.barButtonItem2,
            this.barButtonItem9,
            this.barSubItem5,
            this.barButtonItem10,
            this.barButtonItem11,
            this.barSubItem7,
            this.barButtonItem12,
            this.barSubItem10,
            this.barButtonItem13,
            this.barButtonItem20,
            this.barBtnhelpPrice,
            this.barbtnFailed,
            this.barbtnloginhelp,
            this.barbtnFilterTitle,
            this.barbtnTxhelp,
            this.barbtnydhelp,
            this.barbtnfzHelp,
            this.barbtnhistoryHelp,
            this.barbtnhphelp,
            this.barbtnqbHelp,
            this.barbtnsjhelp,
            this.barbtnmorehelp,
            this.barButtonItem3,
            this.barSubItem11,
            this.barButtonGroup1,
            this.barButtonItem21,
            this.barButtonItem23,
            this.barbtnRefresh,
            this.barButtonItem24,
            this.btnShortTitleSeting,
            this.btnImprotTBCsv,
            this.btnImportcsv,
            this.btnImprotCSVMZ,
            this.btnImportLSCSV,
            this.btnImportTBFXCSV,
            this.barbtnMarketing,
            this.barBtnBackupDly,
            this.barBtnYunShengYi,
            this.barBtnTrail,
            this.barEditSearch,
            this.barEditCha,
            this.barBtnDlyManage,
            this.barbtnResend,
            this.barbtnCheckReachable,
            this.barbtnSynchEmsNo});
            this.ribbonControl1.Location = new System.Drawing.Point(0, 24);
            this.ribbonControl1.MaxItemId = 276;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.PageCategoryAlignment = DevExpress.XtraBars.Ribbon.RibbonPageCategoryAlignment.Left;
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.rPageNormalTool,
            this.rPageImportCsv,
            this.rPageInitial,
            this.rPageHelp,
            this.rPageTrial});
            this.ribbonControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBox1,
            this.barEditorThinkNo,
            this.barEditorTradeStatus,
            this.repositoryItemMemoEdit1,
            this.repositoryItemButtonEdit1,
            this.repositoryItemButtonEdit2});
            this.ribbonControl1.SelectedPage = this.rPageNormalTool;
            this.ribbonControl1.Size = new System.Drawing.Size(1095, 124);
            this.ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // barbtnDownload
            // 
            this.barbtnDownload.Caption = "下载订单";
            this.barbtnDownload.Id = 9;
            this.barbtnDownload.LargeGlyph = LorbeTix.Properties.Resources.下载订单;
            this.barbtnDownload.Name = "barbtnDownload";
            this.barbtnDownload.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // superToolTip1
            // 
            superToolTip1.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            superToolTip1.DistanceBetweenItems = 8;
            toolTipTitleItem1.Text = "下载订单";
            toolTipItem1.Appearance.Image = LorbeTix.Properties.Resources.下载订单;
            toolTipItem1.Appearance.Options.UseImage = true;
            toolTipItem1.Image = LorbeTix.Properties.Resources.下载订单;
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "当产生了新的交易，请点击此按钮与服务器数据同步。<br>注意：以前的订单状态发生了变化，淘打会自动进行同步更新，无需设置。<br>【交易关闭】的订单，下载后将更新相关订单并隐藏。【交易成功】的订单，<br>下载后关闭软件再次打开即会自动转移到【历史订单】。\r\n";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            superToolTip1.MaxWidth = 500;
            this.barbtnDownload.SuperTip = superToolTip1;
            this.barbtnDownload.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtndownorder_ItemClick);
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Caption = "barButtonItem4";
            this.barButtonItem4.Id = 13;
            this.barButtonItem4.Name = "barButtonItem4";
            // 
            // barButtonItem5
            // 
            this.barButtonItem5.Caption = "barButtonItem5";
            this.barButtonItem5.Id = 14;
            this.barButtonItem5.Name = "barButtonItem5";
            // 
            // barButtonItem6
            // 
            this.barButtonItem6.Caption = "barButtonItem6";
            this.barButtonItem6.Id = 17;
            this.barButtonItem6.Name = "barButtonItem6";
            // 
            // barSubRemark
            // 
            this.barSubRemark.Caption = "备注操作";
            this.barSubRemark.Id = 23;
            this.barSubRemark.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.barButtonqjbzpp, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "Q", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.barBtnBuyerRemark, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "M", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.barbtnkddhRmark, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "D", "")});
            this.barSubRemark.Name = "barSubRemark";
        }
    }
}
