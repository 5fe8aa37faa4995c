using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using DevExpress.Skins;
using LorbeTix.Properties;

namespace LorbeTix
{
    public partial class FrmMain
    {
        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LorbeTix.FrmMain));
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem13 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5_0 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip12_0 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11_0 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem13_0 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip15_0 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem18_0 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem21_0 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip20 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem21 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem23 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip23 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem26 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem29 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip25_0 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem28_0 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem31_0 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip27 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem29 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem31 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip31 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13_0 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem18_0 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip34 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem33_0 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem36_0 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip36 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip38 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem41 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem43_0 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip41 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem42 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem44 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip43 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem43_0 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem46_0 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip45 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem44 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem45 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip47 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem47_0 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem49 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip49 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem45 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem47 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip51 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem46 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem48_0 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip53 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem49 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem51 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip55 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem51 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem53 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip57 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem53_0 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem56_0 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip59 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem58 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem61 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip61 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem61 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem63_0 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip63 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem64 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem66 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip65 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem66 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem68_0 = new DevExpress.Utils.ToolTipItem();
            DevExpress.XtraBars.LinkPersistInfo[] linkPersistInfo6 = new DevExpress.XtraBars.LinkPersistInfo[2];
            DevExpress.XtraBars.LinkPersistInfo[] linkPersistInfo7 = new DevExpress.XtraBars.LinkPersistInfo[3];
            superToolTip5.AllowHtmlText = DevExpress.Utils.DefaultBoolean.False;
            toolTipTitleItem5.Text = "备注操作";
            toolTipItem9.LeftIndent = 6;
            toolTipItem9.Text = "在这里显示关于备注的快捷操作，当订单审核时方便查看可以使用【加买家留言到订单备注】<br>统一查看；在快递单号列中输入了快递单号，防止丢失可以使用【加快递单号到订单备注】<br>保存；所有更改过订单备注和旗标的信息可以使用【将旗标和备注保存到淘宝(拍拍)】同步。" +
    "\r\n";
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem9);
            superToolTip5.MaxWidth = 500;
            barSubRemark.SuperTip = superToolTip5;

            barButtonqjbzpp.Caption = "旗标备注拍拍";
            barButtonqjbzpp.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonqjbzpp.Glyph")));
            barButtonqjbzpp.Id = 25;
            barButtonqjbzpp.Name = "barButtonqjbzpp";
            barButtonqjbzpp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonqjbzpp_ItemClick);
            // 
            // barBtnBuyerRemark
            // 
            barBtnBuyerRemark.Caption = "加买家留言到卖家备注";
            barBtnBuyerRemark.Id = 26;
            barBtnBuyerRemark.Name = "barBtnBuyerRemark";
            barBtnBuyerRemark.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnBuyerRemark_ItemClick);
            // 
            // barbtnkddhRmark
            // 
            barbtnkddhRmark.Caption = "加快递单号到卖家备注";
            barbtnkddhRmark.Id = 27;
            barbtnkddhRmark.Name = "barbtnkddhRmark";
            barbtnkddhRmark.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnkddhRmark_ItemClick);
            // 
            // barButtonItem7
            // 
            barButtonItem7.Caption = "快递单打印";
            barButtonItem7.Id = 29;
            barButtonItem7.Name = "barButtonItem7";
            barButtonItem8.Caption = "barButtonItem8";
            barButtonItem8.Id = 30;
            barButtonItem8.Name = "barButtonItem8";

            // 
            // barButtonEdit
            // 
            barButtonEdit.Caption = "编辑";
            barButtonEdit.Glyph = global::LorbeTix.Properties.Resources.编辑;


            barButtonEdit.Id = 75;
            barButtonEdit.Name = "barButtonEdit";

            superToolTip7.AllowHtmlText = DevExpress.Utils.DefaultBoolean.False;
            toolTipTitleItem11.Text = "编辑高亮行订单";
            toolTipItem13.Appearance.Image = global::LorbeTix.Properties.Resources.编辑大;
            toolTipItem13.Appearance.Options.UseImage = true;
            toolTipItem13.Image = global::LorbeTix.Properties.Resources.编辑大;
            toolTipItem13.LeftIndent = 6;
            toolTipItem13.Text = "编辑当前高亮选中的订单，选中单条时为编辑，选中多条时为批量编辑。";
            superToolTip7.Items.Add(toolTipTitleItem11);
            superToolTip7.Items.Add(toolTipItem13);
            superToolTip7.MaxWidth = 500;
            barButtonEdit.SuperTip = superToolTip7;
            barButtonEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonEdit_ItemClick);

            // 
            // barButtonDelete
            // 
            barButtonDelete.Caption = "删除";
            barButtonDelete.Glyph = global::LorbeTix.Properties.Resources.删除;


            barButtonDelete.Id = 76;
            barButtonDelete.Name = "barButtonDelete";

            superToolTip9.AllowHtmlText = DevExpress.Utils.DefaultBoolean.False;
            toolTipTitleItem5_0.Text = "删除高亮行订单";
            toolTipItem10.Appearance.Image = global::LorbeTix.Properties.Resources.编辑大;
            toolTipItem10.Appearance.Options.UseImage = true;
            toolTipItem10.Image = global::LorbeTix.Properties.Resources.编辑大;
            toolTipItem10.LeftIndent = 6;
            toolTipItem10.Text = "删除当前高亮选中的订单，选中单条时为删除，选中多条时为批量删除，<br>删除前需确认。" +
    "\r\n";
            superToolTip9.Items.Add(toolTipTitleItem5_0);
            superToolTip9.Items.Add(toolTipItem10);
            superToolTip9.MaxWidth = 500;
            barButtonDelete.SuperTip = superToolTip9;
            barButtonDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonDelete_ItemClick);

            #region 初始化打印按钮
            barButtonItem14.Caption = "快递单打印";
            barButtonItem14.Id = 78;
            barButtonItem14.Name = "barButtonItem14";
            // 
            // barButtonItem15
            // 
            barButtonItem15.Caption = "快递单预览";
            barButtonItem15.Id = 80;
            barButtonItem15.Name = "barButtonItem15";
            // 
            // barButtonItem16
            // 
            barButtonItem16.Caption = "barButtonItem16";
            barButtonItem16.Id = 82;
            barButtonItem16.Name = "barButtonItem16";
            // 
            // barButtonItem17
            // 
            barButtonItem17.Caption = "发货单打印";
            barButtonItem17.Id = 85;
            barButtonItem17.Name = "barButtonItem17";
            // 
            // barButtonItem18
            // 
            barButtonItem18.Caption = "预览发货单";
            barButtonItem18.Id = 88;
            barButtonItem18.Name = "barButtonItem18";
            // 
            // barSubItem4
            // 
            barSubItem4.Caption = "更多...";
            barSubItem4.Id = 89;
            barSubItem4.Name = "barSubItem4";
            // 
            // barButtonItem19
            // 
            barButtonItem19.Caption = "倒出发货单";
            barButtonItem19.Id = 90;
            barButtonItem19.Name = "barButtonItem19";
            // 
            // barSubItemPrintMain
            // 
            barSubItemPrintMain.Caption = "快递单";
            barSubItemPrintMain.Id = 92;
            barSubItemPrintMain.ItemClickFireMode = DevExpress.XtraBars.BarItemEventFireMode.Postponed;
            barSubItemPrintMain.LargeGlyph = global::LorbeTix.Properties.Resources.快递单;
            linkPersistInfo6[0] = new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, barButtondeliveryPrinter, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "", "");
            linkPersistInfo6[1] = new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, barButtonPrevewdeliveryPrinter, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "Y", "");
            this.barSubItemPrintMain.LinksPersistInfo.AddRange(linkPersistInfo6);
            barSubItemPrintMain.Name = "barSubItemPrintMain";
            superToolTip12_0.AllowHtmlText = DevExpress.Utils.DefaultBoolean.False;
            toolTipTitleItem11_0.Text = "快递单打印";
            toolTipItem13_0.Appearance.Image = global::LorbeTix.Properties.Resources.快递单;
            toolTipItem13_0.Appearance.Options.UseImage = true;
            toolTipItem13_0.Image = global::LorbeTix.Properties.Resources.快递单;
            toolTipItem13_0.LeftIndent = 6;
            toolTipItem13_0.Text = "打印当前列表勾选订单的快递单，当订单信息中的买家省市区详细地址等相同时会<br>自动进行合并，节省邮费。" +
    "\r\n";
            superToolTip12_0.Items.Add(toolTipTitleItem11_0);
            superToolTip12_0.Items.Add(toolTipItem13_0);
            superToolTip12_0.MaxWidth = 500;
            barSubItemPrintMain.SuperTip = superToolTip12_0;
            // 
            // barButtondeliveryPrinter
            // 
            barButtondeliveryPrinter.Caption = "打印快递单";
            barButtondeliveryPrinter.Id = 135;
            barButtondeliveryPrinter.Name = "barButtondeliveryPrinter";
            barButtondeliveryPrinter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtondeliveryPrinter_ItemClick);
            // 
            // barButtonPrevewdeliveryPrinter
            // 
            barButtonPrevewdeliveryPrinter.Caption = "预览快递单";
            barButtonPrevewdeliveryPrinter.Id = 134;
            barButtonPrevewdeliveryPrinter.Name = "barButtonPrevewdeliveryPrinter";
            barButtonPrevewdeliveryPrinter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonPrevewdeliveryPrinter_ItemClick);
            superToolTip15_0.AllowHtmlText = DevExpress.Utils.DefaultBoolean.False;
            toolTipTitleItem18_0.Text = "发货单打印";
            toolTipItem21_0.Appearance.Image = global::LorbeTix.Properties.Resources.发货单;
            toolTipItem21_0.Appearance.Options.UseImage = true;
            toolTipItem21_0.Image = global::LorbeTix.Properties.Resources.发货单;
            toolTipItem21_0.LeftIndent = 6;
            toolTipItem21_0.Text = "打印当前列表勾选订单的发货单，当订单信息中的买家省市区详细地址等相同时会自<br>动进行合并，节省邮费。【导出发货单】可以将发货单保存为Excel再进行编辑。" +
    "\r\n";
            superToolTip15_0.Items.Add(toolTipTitleItem18_0);
            superToolTip15_0.Items.Add(toolTipItem21_0);
            superToolTip15_0.MaxWidth = 500;

            barSubItem6.Caption = "发货单";
            barSubItem6.Id = 93;
            barSubItem6.LargeGlyph = global::LorbeTix.Properties.Resources.发货单;
            linkPersistInfo7[0] = new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, barPrinterShipBill, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "", "");
            linkPersistInfo7[1] = new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, barPreviewShipBill, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "Y", "");
            linkPersistInfo7[2] = new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, barbtnExportFH, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "F", "");
            this.barSubItem6.LinksPersistInfo.AddRange(linkPersistInfo7);
            barSubItem6.Name = "barSubItem6";
            barSubItem6.SuperTip= superToolTip15_0;
            // 
            // barPrinterShipBill
            // 
            barPrinterShipBill.Caption = "打印发货单";
            barPrinterShipBill.Id = 137;
            barPrinterShipBill.Name = "barPrinterShipBill";
            barPrinterShipBill.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barPrintShipBill_ItemClick);
            // 
            // barPreviewShipBill
            // 
            barPreviewShipBill.Caption = "预览发货单";
            barPreviewShipBill.Id = 136;
            barPreviewShipBill.Name = "barPreviewShipBill";
            barPreviewShipBill.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barPreviewShipBill_ItemClick);
            // 
            // barbtnExportFH
            // 
            barbtnExportFH.Caption = "导出发货单";
            barbtnExportFH.Id = 138;
            barbtnExportFH.Name = "barbtnExportFH";
            barbtnExportFH.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnExportFH_ItemClick);
            //
            // barButtonHZ
            // 
            barButtonHZ.Caption = "汇总表";
            barButtonHZ.Glyph = global::LorbeTix.Properties.Resources.汇总表;
            barButtonHZ.Id = 94;
            barButtonHZ.Name = "barButtonHZ";

            superToolTip20.AllowHtmlText = DevExpress.Utils.DefaultBoolean.False;
            toolTipTitleItem21.Text = "货品汇总表";
            toolTipItem23.Appearance.Image = global::LorbeTix.Properties.Resources.汇总表大;
            toolTipItem23.Appearance.Options.UseImage = true;
            toolTipItem23.Image = global::LorbeTix.Properties.Resources.汇总表大;
            toolTipItem23.LeftIndent = 6;
            toolTipItem23.Text = "一键将当前列表勾选订单的货品进行汇总，已打印的订单可以分格快速处理。" +
    "\r\n";
            superToolTip20.Items.Add(toolTipTitleItem21);
            superToolTip20.Items.Add(toolTipItem23);
            superToolTip20.MaxWidth = 500;
            barButtonHZ.SuperTip = superToolTip20;
            barButtonHZ.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonHZ_ItemClick);
            // 
            // barBtnPH
            // 
            barBtnPH.Caption = "配货单";
            barBtnPH.Glyph = global::LorbeTix.Properties.Resources.配货单;
            barBtnPH.Id = 95;
            barBtnPH.Name = "barBtnPH";

            superToolTip23.AllowHtmlText = DevExpress.Utils.DefaultBoolean.False;
            toolTipTitleItem26.Text = "二次配货单";
            toolTipItem29.Appearance.Image = global::LorbeTix.Properties.Resources.配货单大;
            toolTipItem29.Appearance.Options.UseImage = true;
            toolTipItem29.Image = global::LorbeTix.Properties.Resources.配货单大;
            toolTipItem29.LeftIndent = 6;
            toolTipItem29.Text = "按需将当前列表勾选订单的货品进行分批次打印配货" +
    "\r\n";
            superToolTip23.Items.Add(toolTipTitleItem26);
            superToolTip23.Items.Add(toolTipItem29);
            superToolTip23.MaxWidth = 500;
            barBtnPH.SuperTip = superToolTip23;
            barBtnPH.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnPH_ItemClick);
            #endregion
            // 
            // barButtonItem22
            // 
            barButtonItem22.Caption = "生成打印编号";
            barButtonItem22.Id = 98;
            barButtonItem22.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem22.LargeGlyph")));
            barButtonItem22.Name = "barButtonItem22";

            #region 初始化套打按钮
            barbtnTD.Caption = "套打";
            barbtnTD.Id = 99;
            barbtnTD.LargeGlyph = LorbeTix.Properties.Resources.套打;
            barbtnTD.Name = "barbtnTD";

            superToolTip25_0.AllowHtmlText = DevExpress.Utils.DefaultBoolean.False;
            toolTipTitleItem28_0.Text = "快递单发货单套打";
            toolTipItem31_0.Appearance.Image = global::LorbeTix.Properties.Resources.套打;
            toolTipItem31_0.Appearance.Options.UseImage = true;
            toolTipItem31_0.Image = global::LorbeTix.Properties.Resources.套打;
            toolTipItem31_0.LeftIndent = 6;
            toolTipItem31_0.Text = "一键打印快递单、发货单，当订单信息中的买家省市区详细地址等相同时会自动进行<br>合并。" +
    "\r\n";
            superToolTip25_0.Items.Add(toolTipTitleItem28_0);
            superToolTip25_0.Items.Add(toolTipItem31_0);
            superToolTip25_0.MaxWidth = 500;
            barbtnTD.SuperTip = superToolTip25_0;
            barbtnTD.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnTD_ItemClick);

            #endregion
            // 
            // barbtnHistoryOrder
            // 
            barbtnHistoryOrder.Caption = "历史订单";
            barbtnHistoryOrder.Glyph = global::LorbeTix.Properties.Resources.历史订单;
            barbtnHistoryOrder.Id = 101;
            barbtnHistoryOrder.Name = "barbtnHistoryOrder";

            superToolTip27.AllowHtmlText = DevExpress.Utils.DefaultBoolean.False;
            toolTipTitleItem29.Text = "历史订单";
            toolTipItem31.Appearance.Image = global::LorbeTix.Properties.Resources.历史订单大;
            toolTipItem31.Appearance.Options.UseImage = true;
            toolTipItem31.Image = global::LorbeTix.Properties.Resources.历史订单大;
            toolTipItem31.LeftIndent = 6;
            toolTipItem31.Text = "我们对【交易成功】的订单做了各种类型统计和分析" +
    "\r\n";
            superToolTip27.Items.Add(toolTipTitleItem29);
            superToolTip27.Items.Add(toolTipItem31);
            superToolTip27.MaxWidth = 500;
            barbtnHistoryOrder.SuperTip = superToolTip27;
            barbtnHistoryOrder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnHistoryOrder_ItemClick);
            // 
            // barbtnPLHP
            // 
            barbtnPLHP.Caption = "批量好评";
            barbtnPLHP.Glyph = global::LorbeTix.Properties.Resources.批量好评;
            barbtnPLHP.Id = 102;
            barbtnPLHP.Name = "barbtnPLHP";

            superToolTip31.AllowHtmlText = DevExpress.Utils.DefaultBoolean.False;
            toolTipTitleItem13_0.Text = "批量好评";
            toolTipItem18_0.Appearance.Image = global::LorbeTix.Properties.Resources.批量好评大;
            toolTipItem18_0.Appearance.Options.UseImage = true;
            toolTipItem18_0.Image = global::LorbeTix.Properties.Resources.批量好评大;
            toolTipItem18_0.LeftIndent = 6;
            toolTipItem18_0.Text = "下载各个店铺需评价的订单，可筛选【买家已评】或【买家未评】，并给予好评，<br>具有黑名单" +
    "功能。" +
    "\r\n";
            superToolTip31.Items.Add(toolTipTitleItem13_0);
            superToolTip31.Items.Add(toolTipItem18_0);
            superToolTip31.MaxWidth = 500;
            barbtnPLHP.SuperTip = superToolTip31;
            barbtnPLHP.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnPLHP_ItemClick);
            // 
            // barButtonItem27
            // 
            barButtonItem27.Caption = "barButtonItem27";
            barButtonItem27.Id = 110;
            barButtonItem27.Name = "barButtonItem27";
            // 
            // barButtonItem28
            // 
            barButtonItem28.Caption = "barButtonItem28";
            barButtonItem28.Id = 113;
            barButtonItem28.Name = "barButtonItem28";
            // 
            // barEditItem1
            // 
            barEditItem1.Caption = "订单过滤";
            barEditItem1.Edit = null;
            barEditItem1.Id = 122;
            barEditItem1.Name = "barEditItem1";
            // 
            // barEditItem2
            // 
            barEditItem2.Caption = "联想单号";
            barEditItem2.Edit = null;
            barEditItem2.Id = 123;
            barEditItem2.Name = "barEditItem2";
            // 
            // barbtnAdvancedSearch
            // 
            barbtnAdvancedSearch.Caption = "高级查询";
            barbtnAdvancedSearch.Glyph = global::LorbeTix.Properties.Resources.高级查询;
            barbtnAdvancedSearch.Id = 124;
            barbtnAdvancedSearch.Name = "barbtnAdvancedSearch";

            superToolTip34.AllowHtmlText = DevExpress.Utils.DefaultBoolean.False;
            toolTipTitleItem33_0.Text = "高级查询";
            toolTipItem36_0.Appearance.Image = global::LorbeTix.Properties.Resources.高级查询大;
            toolTipItem36_0.Appearance.Options.UseImage = true;
            toolTipItem36_0.Image = global::LorbeTix.Properties.Resources.高级查询大;
            toolTipItem36_0.LeftIndent = 6;
            toolTipItem36_0.Text = "根据您设置的多种条件查找到所需要的订单";
            superToolTip34.Items.Add(toolTipTitleItem33_0);
            superToolTip34.Items.Add(toolTipItem36_0);
            superToolTip34.MaxWidth = 500;
            barbtnAdvancedSearch.SuperTip = superToolTip34;
            barbtnAdvancedSearch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnAdvancedSearch_ItemClick);
            // 
            // barbtnWW
            // 
            barbtnWW.Caption = "旺旺客服";
            barbtnWW.Id = 125;
            barbtnWW.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barbtnWW.LargeGlyph")));
            barbtnWW.Name = "barbtnWW";

            toolTipTitleItem2.Text = "旺旺客服";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "点击使用阿里旺旺与客服交流" +
    "\r\n";
            superToolTip36.Items.Add(toolTipTitleItem2);
            superToolTip36.Items.Add(toolTipItem4);
            barbtnWW.SuperTip = superToolTip36;
            barbtnWW.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnWW_ItemClick);
            // 
            // barbtnopenpp
            // 
            barbtnopenpp.Caption = "拍拍客服";
            barbtnopenpp.Id = 126;
            barbtnopenpp.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barbtnopenpp.LargeGlyph")));
            barbtnopenpp.Name = "barbtnopenpp";

            superToolTip38.AllowHtmlText = DevExpress.Utils.DefaultBoolean.False;
            toolTipTitleItem41.Text = "拍拍客服";
            toolTipItem43_0.LeftIndent = 6;
            toolTipItem43_0.Text = "点击使用QQ与客服交流" +
    "\r\n";
            superToolTip38.Items.Add(toolTipTitleItem41);
            superToolTip38.Items.Add(toolTipItem43_0);
            barbtnopenpp.SuperTip = superToolTip38;
            barbtnopenpp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnopenpp_ItemClick);
            // 
            // barButtonItem32
            // 
            barButtonItem32.Caption = "帮助";
            barButtonItem32.Id = 127;
            barButtonItem32.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem32.LargeGlyph")));
            barButtonItem32.Name = "barButtonItem32";
            // 
            // barbtnDelivery
            // 
            barbtnDelivery.Caption = "标记发货";
            barbtnDelivery.Glyph = global::LorbeTix.Properties.Resources.标记发货16;
            barbtnDelivery.Id = 129;
            barbtnDelivery.LargeGlyph = global::LorbeTix.Properties.Resources.标记发货;
            barbtnDelivery.Name = "barbtnDelivery";

            superToolTip41.AllowHtmlText = DevExpress.Utils.DefaultBoolean.False;
            toolTipTitleItem42.Text = "标记发货";
            toolTipItem44.Appearance.Image = global::LorbeTix.Properties.Resources.标记发货;
            toolTipItem44.Appearance.Options.UseImage = true;
            toolTipItem44.Image = global::LorbeTix.Properties.Resources.标记发货;
            toolTipItem44.LeftIndent = 6;
            toolTipItem44.Text = "一键将当前列表勾选订单标记为发货状态，支持虚拟发货。" +
    "\r\n";
            superToolTip41.Items.Add(toolTipTitleItem42);
            superToolTip41.Items.Add(toolTipItem44);
            superToolTip41.MaxWidth = 500;
            barbtnDelivery.SuperTip = superToolTip41;
            barbtnDelivery.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnDelivery_ItemClick);
            // 
            // barEditItem3
            // 
            barEditItem3.Caption = "barEditItem3";
            barEditItem3.Edit = this.repositoryItemComboBox1;
            barEditItem3.Id = 130;
            barEditItem3.Name = "barEditItem3";
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // barCmbThinkNo
            // 
            barCmbThinkNo.Caption = "联想单号";
            barCmbThinkNo.Edit = this.barEditorThinkNo;
            barCmbThinkNo.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            barCmbThinkNo.EditValue = "顺序联想";
            barCmbThinkNo.Id = 131;
            barCmbThinkNo.Name = "barCmbThinkNo";

            superToolTip43.AllowHtmlText = DevExpress.Utils.DefaultBoolean.False;
            toolTipTitleItem43_0.Text = "联想单号";
            toolTipItem46_0.LeftIndent = 6;
            toolTipItem46_0.Text = "在快递单号列输入快递单号即可启用联想单号功能；顺序联想为默认订单号+1，关闭联想<br>即可启用扫描枪" +
    "功能。" +
    "\r\n";
            superToolTip43.Items.Add(toolTipTitleItem43_0);
            superToolTip43.Items.Add(toolTipItem46_0);
            superToolTip43.MaxWidth = 500;
            barCmbThinkNo.SuperTip = superToolTip43;
            barCmbThinkNo.Width = 90;
            barCmbThinkNo.EditValueChanged += new EventHandler(this.barCmbThinkNo_EditValueChanged);

            this.barEditorThinkNo.AutoHeight = false;
            this.barEditorThinkNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.barEditorThinkNo.Items.AddRange(new object[] {
            "顺序联想",
            "顺序联想(右)",
            "倒序联想",
            "EMS",
            "宅急送",
            "顺丰速运",
            "关闭联想"});
            this.barEditorThinkNo.Name = "barEditorThinkNo";
            this.barEditorThinkNo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;

            barCmbTradeStatus.Caption = "订单状态";
            barCmbTradeStatus.Edit = barEditorTradeStatus;
            barCmbTradeStatus.Id = 132;
            barCmbTradeStatus.Name = "barCmbTradeStatus";

            superToolTip45.AllowHtmlText = DevExpress.Utils.DefaultBoolean.False;
            toolTipTitleItem44.Text = "订单状态";
            toolTipItem45.LeftIndent = 6;
            toolTipItem45.Text = "在各种交易的订单状态间进行切换，如果数据显示有问题，<br>切换也起到了【刷新】列表的功能。" +
    "\r\n";
            superToolTip45.Items.Add(toolTipTitleItem44);
            superToolTip45.Items.Add(toolTipItem45);
            superToolTip45.MaxWidth = 500;
            barCmbTradeStatus.SuperTip = superToolTip45;
            barCmbTradeStatus.Width = 90;
            barCmbTradeStatus.EditValueChanged += new EventHandler(this.barCmbTradeStatus_EditValueChanged);

            barEditorTradeStatus.AutoHeight = false;
            barEditorTradeStatus.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            barEditorTradeStatus.DropDownRows = 10;
            barEditorTradeStatus.Name = "barEditorTradeStatus";
            barEditorTradeStatus.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // barbtnwdhelp
            // 
            barbtnwdhelp.Caption = "向导";
            barbtnwdhelp.Id = 139;
            barbtnwdhelp.LargeGlyph = global::LorbeTix.Properties.Resources.lamp32;
            barbtnwdhelp.Name = "barbtnwdhelp";

            toolTipTitleItem47_0.Text = "使用向导";
            toolTipItem49.Appearance.Image = global::LorbeTix.Properties.Resources.lamp32;
            toolTipItem49.Appearance.Options.UseImage = true;
            toolTipItem49.Image = global::LorbeTix.Properties.Resources.lamp32;
            toolTipItem49.LeftIndent = 6;
            toolTipItem49.Text = "淘打使用向导，指导你快速入门" +
    "\r\n";
            superToolTip47.Items.Add(toolTipTitleItem47_0);
            superToolTip47.Items.Add(toolTipItem49);
            barbtnwdhelp.SuperTip = superToolTip47;
            barbtnwdhelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnwdhelp_ItemClick);
            // 
            // barbtnShopSeting
            // 
            barbtnShopSeting.Caption = "店铺信息";
            barbtnShopSeting.Id = 140;
            barbtnShopSeting.LargeGlyph = global::LorbeTix.Properties.Resources.店铺信息;
            barbtnShopSeting.Name = "barbtnShopSeting";

            superToolTip49.AllowHtmlText = DevExpress.Utils.DefaultBoolean.False;
            toolTipTitleItem45.Text = "店铺信息";
            toolTipItem47.Appearance.Image = global::LorbeTix.Properties.Resources.店铺信息;
            toolTipItem47.Appearance.Options.UseImage = true;
            toolTipItem47.Image = global::LorbeTix.Properties.Resources.店铺信息;
            toolTipItem47.LeftIndent = 6;
            toolTipItem47.Text = "编辑、查看基本店铺信息，并可进行新增/登录店铺及下载订单。" +
    "\r\n";
            superToolTip49.Items.Add(toolTipTitleItem45);
            superToolTip49.Items.Add(toolTipItem47);
            superToolTip49.MaxWidth = 500;
            barbtnShopSeting.SuperTip = superToolTip49;
            barbtnShopSeting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miShopSetting_ItemClick);
            // 
            // barBtnAddTaobaoShop
            // 
            barBtnAddTaobaoShop.Caption = "新增淘宝店铺";
            barBtnAddTaobaoShop.Glyph = global::LorbeTix.Properties.Resources.新增淘宝店;
            barBtnAddTaobaoShop.Id = 141;
            barBtnAddTaobaoShop.Name = "barBtnAddTaobaoShop";

            toolTipTitleItem46.Text = "新增淘宝店铺";
            toolTipItem48_0.Appearance.Image = global::LorbeTix.Properties.Resources.新增淘宝店大;
            toolTipItem48_0.Appearance.Options.UseImage = true;
            toolTipItem48_0.Image = global::LorbeTix.Properties.Resources.新增淘宝店大;
            toolTipItem48_0.LeftIndent = 6;
            toolTipItem48_0.Text = "增加一个淘宝店铺/商城/无良名品/集市店" +
    "\r\n";
            superToolTip51.Items.Add(toolTipTitleItem46);
            superToolTip51.Items.Add(toolTipItem48_0);
            superToolTip51.MaxWidth = 500;
            barBtnAddTaobaoShop.SuperTip = superToolTip51;
            barBtnAddTaobaoShop.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miAddTaoBaoShop_ItemClick);
            // 
            // barbtnAddPaipaiShop
            // 
            barbtnAddPaipaiShop.Caption = "新增拍拍店铺";
            barbtnAddPaipaiShop.Glyph = global::LorbeTix.Properties.Resources.新增拍拍店;
            barbtnAddPaipaiShop.Id = 142;
            barbtnAddPaipaiShop.Name = "barbtnAddPaipaiShop";

            superToolTip53.AllowHtmlText = DevExpress.Utils.DefaultBoolean.False;
            toolTipTitleItem49.Text = "新增拍拍店铺";
            toolTipItem51.Appearance.Image = global::LorbeTix.Properties.Resources.新增拍拍店大;
            toolTipItem51.Appearance.Options.UseImage = true;
            toolTipItem51.Image = global::LorbeTix.Properties.Resources.新增拍拍店大;
            toolTipItem51.LeftIndent = 6;
            toolTipItem51.Text = "增加一个拍拍店铺/旗舰店/专营店/专卖店" +
    "\r\n";
            superToolTip53.Items.Add(toolTipTitleItem49);
            superToolTip53.Items.Add(toolTipItem51);
            superToolTip53.MaxWidth = 500;
            barbtnAddPaipaiShop.SuperTip = superToolTip53;
            barbtnAddPaipaiShop.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miAddPaiPaiShop_ItemClick);
            // 
            // barbtnmibtnLockPrinter
            // 
            barbtnmibtnLockPrinter.Caption = "锁定/匹配打印机";
            barbtnmibtnLockPrinter.Glyph = global::LorbeTix.Properties.Resources.锁定打印机;
            barbtnmibtnLockPrinter.Id = 143;
            barbtnmibtnLockPrinter.Name = "barbtnmibtnLockPrinter";

            toolTipTitleItem51.Text = "锁定/匹配打印机";
            toolTipItem53.Appearance.Image = global::LorbeTix.Properties.Resources.锁定打印机大;
            toolTipItem53.Appearance.Options.UseImage = true;
            toolTipItem53.Image = global::LorbeTix.Properties.Resources.锁定打印机大;
            toolTipItem53.LeftIndent = 6;
            toolTipItem53.Text = "锁定/匹配打印机，并可配置多台打印机" +
    "\r\n";
            superToolTip55.Items.Add(toolTipTitleItem51);
            superToolTip55.Items.Add(toolTipItem53);
            barbtnmibtnLockPrinter.SuperTip = superToolTip55;
            barbtnmibtnLockPrinter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mibtnLockPrinter_ItemClick);
            // 
            // barbtnmiPrintTestPage
            // 
            barbtnmiPrintTestPage.Caption = "打印机偏移校准";
            barbtnmiPrintTestPage.Glyph = global::LorbeTix.Properties.Resources.打印机校准;
            barbtnmiPrintTestPage.Id = 144;
            barbtnmiPrintTestPage.Name = "barbtnmiPrintTestPage";

            toolTipTitleItem53_0.Text = "打印机偏移锁定";
            toolTipItem56_0.Appearance.Image = global::LorbeTix.Properties.Resources.锁定打印机大;
            toolTipItem56_0.Appearance.Options.UseImage = true;
            toolTipItem56_0.Image = global::LorbeTix.Properties.Resources.锁定打印机大;
            toolTipItem56_0.LeftIndent = 6;
            toolTipItem56_0.Text = "打印机偏移锁定";
            superToolTip57.Items.Add(toolTipTitleItem53_0);
            superToolTip57.Items.Add(toolTipItem56_0);
            barbtnmiPrintTestPage.SuperTip = superToolTip57;
            barbtnmiPrintTestPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miPrintTestPage_ItemClick);
            // 
            // barbtnDlyTemplateSetting
            // 
            barbtnDlyTemplateSetting.Caption = "快递单编辑";
            barbtnDlyTemplateSetting.Glyph = global::LorbeTix.Properties.Resources.快递单设计;
            barbtnDlyTemplateSetting.Id = 145;
            barbtnDlyTemplateSetting.Name = "barbtnDlyTemplateSetting";

            toolTipTitleItem58.Text = "快递单模板编辑器";
            toolTipItem61.Appearance.Image = global::LorbeTix.Properties.Resources.快递单设计大;
            toolTipItem61.Appearance.Options.UseImage = true;
            toolTipItem61.Image = global::LorbeTix.Properties.Resources.快递单设计大;
            toolTipItem61.LeftIndent = 6;
            toolTipItem61.Text = "新建或编辑快递单模板" +
    "\r\n";
            superToolTip59.Items.Add(toolTipTitleItem58);
            superToolTip59.Items.Add(toolTipItem61);
            barbtnDlyTemplateSetting.SuperTip = superToolTip59;
            barbtnDlyTemplateSetting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnDlyTemplateSetting_ItemClick);
            // 
            // barButtonItem41
            // 
            barButtonItem41.Caption = "快递单设置";
            barButtonItem41.Glyph = global::LorbeTix.Properties.Resources.快递单设置;
            barButtonItem41.Id = 147;
            barButtonItem41.Name = "barButtonItem41";

            toolTipTitleItem61.Text = "快递单设置";
            toolTipItem63_0.Appearance.Image = global::LorbeTix.Properties.Resources.快递单设置大;
            toolTipItem63_0.Appearance.Options.UseImage = true;
            toolTipItem63_0.Image = global::LorbeTix.Properties.Resources.快递单设置大;
            toolTipItem63_0.LeftIndent = 6;
            toolTipItem63_0.Text = "对快递单打印部分进行细节的设置" +
    "\r\n";
            superToolTip61.Items.Add(toolTipTitleItem61);
            superToolTip61.Items.Add(toolTipItem63_0);
            barButtonItem41.SuperTip = superToolTip61;
            barButtonItem41.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mibtnKDSetting_ItemClick);
            // 
            // barButtonItem42
            // 
            barButtonItem42.Caption = "发货单设置";
            barButtonItem42.Id = 148;
            barButtonItem42.LargeGlyph = global::LorbeTix.Properties.Resources.发货单设置;
            barButtonItem42.Name = "barButtonItem42";

            toolTipTitleItem64.Text = "发货单设置";
            toolTipItem66.Appearance.Image = global::LorbeTix.Properties.Resources.发货单设置;
            toolTipItem66.Appearance.Options.UseImage = true;
            toolTipItem66.Image = global::LorbeTix.Properties.Resources.发货单设置;
            toolTipItem66.LeftIndent = 6;
            toolTipItem66.Text = "对发货单打印部分进行细节的设置" +
    "\r\n";
            superToolTip63.Items.Add(toolTipTitleItem64);
            superToolTip63.Items.Add(toolTipItem66);
            barButtonItem42.SuperTip = superToolTip63;
            barButtonItem42.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miDeliveryBillSetting_ItemClick);
            // 
            // barskinSubItem
            // 
            barskinSubItem.Caption = "应用风格";
            barskinSubItem.Id = 149;
            barskinSubItem.LargeGlyph = global::LorbeTix.Properties.Resources.应用风格;
            barskinSubItem.Name = "barskinSubItem";

            toolTipTitleItem66.Text = "应用风格";
            toolTipItem68_0.Appearance.Image = global::LorbeTix.Properties.Resources.应用风格;
            toolTipItem68_0.Appearance.Options.UseImage = true;
            toolTipItem68_0.Image = global::LorbeTix.Properties.Resources.应用风格;
            toolTipItem68_0.LeftIndent = 6;
            toolTipItem68_0.Text = "挑选一个您最喜欢的皮肤装点淘打" +
    "\r\n";
            superToolTip65.Items.Add(toolTipTitleItem66);
            superToolTip65.Items.Add(toolTipItem68_0);
            barskinSubItem.SuperTip = superToolTip65;
            // 
            // barListItem1
            // 
            barListItem1.Caption = "barListItem1";
            barListItem1.Id = 150;
            barListItem1.Name = "barListItem1";
            // 
            // barButtonItem43
            // 
            barButtonItem43.Caption = "barButtonItem43";
            barButtonItem43.Id = 155;
            barButtonItem43.Name = "barButtonItem43";
            // 
            // barButtonItem1
            // 
            barButtonItem1.Caption = "barButtonItem1";
            barButtonItem1.Id = 156;
            barButtonItem1.Name = "barButtonItem1";
            // 
            // barButtonItem2
            // 
            barButtonItem2.Caption = "barButtonItem2";
            barButtonItem2.Id = 157;
            barButtonItem2.Name = "barButtonItem2";
            // 
            // barButtonItem9
            // 
            barButtonItem9.Caption = "barButtonItem9";
            barButtonItem9.Id = 162;
            barButtonItem9.Name = "barButtonItem9";
            // 
            // barSubItem5
            // 
            barSubItem5.Caption = "barSubItem5";
            barSubItem5.Id = 163;
            barSubItem5.Name = "barSubItem5";
            // 
            // barButtonItem10
            // 
            barButtonItem10.Caption = "barButtonItem10";
            barButtonItem10.Id = 164;
            barButtonItem10.Name = "barButtonItem10";
            // 
            // barButtonItem11
            // 
            barButtonItem11.Caption = "barButtonItem11";
            barButtonItem11.Id = 166;
            barButtonItem11.Name = "barButtonItem11";
            // 
            // barSubItem7
            // 
            barSubItem7.Caption = "barSubItem7";
            barSubItem7.Id = 168;
            barSubItem7.Name = "barSubItem7";
            // 
            // barButtonItem12
            // 
            barButtonItem12.ActAsDropDown = true;
            barButtonItem12.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem12.Glyph")));
            barButtonItem12.Id = 169;
            barButtonItem12.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem12.LargeGlyph")));
            barButtonItem12.Name = "barButtonItem12";
            barButtonItem12.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            // 
            // barSubItem10
            // 
            barSubItem10.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            barSubItem10.Caption = "daying";
            barSubItem10.Id = 170;
            barSubItem10.Name = "barSubItem10";
            // 
            // barButtonItem13
            // 
            barButtonItem13.Caption = "barButtonItem13";
            barButtonItem13.Id = 171;
            barButtonItem13.Name = "barButtonItem13";
            // 
            // barButtonItem20
            // 
            barButtonItem20.Caption = "barButtonItem20";
            barButtonItem20.Id = 172;
            barButtonItem20.Name = "barButtonItem20";
            // 
            // barBtnhelpPrice
            // 
            barBtnhelpPrice.Caption = "新用户基本步骤";
            barBtnhelpPrice.Glyph = global::LorbeTix.Properties.Resources.帮助小;
            barBtnhelpPrice.Id = 206;
            barBtnhelpPrice.Name = "barBtnhelpPrice";
            barBtnhelpPrice.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnhelpPrice_ItemClick);
            // 
            // barbtnFailed
            // 
            barbtnFailed.Caption = "订单下载不见了";
            barbtnFailed.Glyph = global::LorbeTix.Properties.Resources.帮助小;
            barbtnFailed.Id = 207;
            barbtnFailed.Name = "barbtnFailed";
            barbtnFailed.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnFailed_ItemClick);
            // 
            // barbtnloginhelp
            // 
            barbtnloginhelp.Caption = "还原移除掉的列";
            barbtnloginhelp.Glyph = global::LorbeTix.Properties.Resources.帮助小;
            barbtnloginhelp.Id = 208;
            barbtnloginhelp.Name = "barbtnloginhelp";
            barbtnloginhelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnloginhelp_ItemClick);
            // 
            // barbtnFilterTitle
            // 
            barbtnFilterTitle.Caption = "过滤宝贝标题";
            barbtnFilterTitle.Glyph = global::LorbeTix.Properties.Resources.帮助小;
            barbtnFilterTitle.Id = 209;
            barbtnFilterTitle.Name = "barbtnFilterTitle";
            barbtnFilterTitle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnFilterTitle_ItemClick);
            // 
            // barbtnTxhelp
            // 
            barbtnTxhelp.Caption = "过滤宝贝属性";
            barbtnTxhelp.Glyph = global::LorbeTix.Properties.Resources.帮助小;
            barbtnTxhelp.Id = 210;
            barbtnTxhelp.Name = "barbtnTxhelp";
            barbtnTxhelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnTxhelp_ItemClick);
            // 
            // barbtnydhelp
            // 
            barbtnydhelp.Caption = "打印宝贝属性";
            barbtnydhelp.Glyph = global::LorbeTix.Properties.Resources.帮助小;
            barbtnydhelp.Id = 211;
            barbtnydhelp.Name = "barbtnydhelp";
            barbtnydhelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnydhelp_ItemClick);
            // 
            // barbtnfzHelp
            // 
            barbtnfzHelp.Caption = "打印编号顺序不正确";
            barbtnfzHelp.Glyph = global::LorbeTix.Properties.Resources.帮助小;
            barbtnfzHelp.Id = 213;
        }
        #endregion
    }
}
