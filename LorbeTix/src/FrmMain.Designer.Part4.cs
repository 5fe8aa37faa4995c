/*
 * Finishes the main form's designer setup by configuring the ribbon buttons, tooltips, pages, tray
 * icon and context menus, then adds the form's controls and closes initialization.
 */
using System;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.ViewInfo;
using System.Windows.Forms;
using DevExpress.XtraLayout;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Card;

namespace LorbeTix
{
    partial class FrmMain : BaseForm
    {
        /// <summary>
        /// EndInit and ResumeLayout are called only after every property and handler is set, so
        /// components finish initializing fully configured.
        /// </summary>
        private void InitializeComponentPart4()
        {
            #region 自动生成

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));

            // 
            // barbtnfzHelp
            // 
            this.barbtnfzHelp.Name = "barbtnfzHelp";
            this.barbtnfzHelp.ItemClick += new ItemClickEventHandler(barbtnfzHelp_ItemClick);

            // 
            // barbtnhistoryHelp
            // 
            this.barbtnhistoryHelp.Caption = "打印结果与面单不符";
            this.barbtnhistoryHelp.Glyph = global::LorbeTix.Properties.Resources.帮助小;
            this.barbtnhistoryHelp.Id = 214;
            this.barbtnhistoryHelp.Name = "barbtnhistoryHelp";
            this.barbtnhistoryHelp.ItemClick += new ItemClickEventHandler(barbtnhistoryHelp_ItemClick);

            // 
            // barbtnhphelp
            // 
            this.barbtnhphelp.Caption = "尝试读取受保护内存";
            this.barbtnhphelp.Glyph = global::LorbeTix.Properties.Resources.帮助小;
            this.barbtnhphelp.Id = 215;
            this.barbtnhphelp.Name = "barbtnhphelp";
            this.barbtnhphelp.ItemClick += new ItemClickEventHandler(barbtnhphelp_ItemClick);

            // 
            // barbtnqbHelp
            // 
            this.barbtnqbHelp.Caption = "第一张面单偏移";
            this.barbtnqbHelp.Glyph = global::LorbeTix.Properties.Resources.帮助小;
            this.barbtnqbHelp.Id = 218;
            this.barbtnqbHelp.Name = "barbtnqbHelp";
            this.barbtnqbHelp.ItemClick += new ItemClickEventHandler(barbtnqbHelp_ItemClick);

            // 
            // barbtnsjhelp
            // 
            this.barbtnsjhelp.Caption = "后面的面单偏移";
            this.barbtnsjhelp.Glyph = global::LorbeTix.Properties.Resources.帮助小;
            this.barbtnsjhelp.Id = 219;
            this.barbtnsjhelp.Name = "barbtnsjhelp";
            this.barbtnsjhelp.ItemClick +=new ItemClickEventHandler(barbtnsjhelp_ItemClick);

            // 
            // barbtnmorehelp
            // 
            this.barbtnmorehelp.Caption = "更多>>";
            this.barbtnmorehelp.Glyph = global::LorbeTix.Properties.Resources.帮助小;
            this.barbtnmorehelp.Id = 223;
            this.barbtnmorehelp.Name = "barbtnmorehelp";
            this.barbtnmorehelp.ItemClick += new ItemClickEventHandler(barbtnmorehelp_ItemClick);

            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "barButtonItem3";
            this.barButtonItem3.Id = 228;
            this.barButtonItem3.Name = "barButtonItem3";
            // 
            // barSubItem11
            // 
            this.barSubItem11.Caption = "barSubItem11";
            this.barSubItem11.Id = 229;
            this.barSubItem11.Name = "barSubItem11";
            // 
            // barButtonGroup1
            // 
            this.barButtonGroup1.Caption = "barButtonGroup1";
            this.barButtonGroup1.Id = 238;
            this.barButtonGroup1.ItemLinks.Add(this.barButtonItem21);
            this.barButtonGroup1.ItemLinks.Add(this.barButtonItem23);
            this.barButtonGroup1.Name = "barButtonGroup1";
            // 
            // barButtonItem21
            // 
            this.barButtonItem21.Caption = "barButtonItem21";
            this.barButtonItem21.Id = 239;
            this.barButtonItem21.Name = "barButtonItem21";
            // 
            // barButtonItem23
            // 
            this.barButtonItem23.Caption = "barButtonItem23";
            this.barButtonItem23.Id = 240;
            this.barButtonItem23.Name = "barButtonItem23";

            // 
            // barbtnRefresh
            // 
            this.barbtnRefresh.Caption = "刷      新";
            this.barbtnRefresh.Glyph = global::LorbeTix.Properties.Resources.刷新;
            this.barbtnRefresh.Id = 244;
            this.barbtnRefresh.Name = "barbtnRefresh";
            ToolTipTitleItem toolTipTitleItem3 = new ToolTipTitleItem();
            ToolTipItem toolTipItem9 = new ToolTipItem();
            toolTipTitleItem3.Text = "刷新";
            toolTipItem9.Appearance.Image = global::LorbeTix.Properties.Resources.刷新大;
            toolTipItem9.Appearance.Options.UseImage = true;
            toolTipItem9.Image = global::LorbeTix.Properties.Resources.刷新大;
            toolTipItem9.LeftIndent = 6;
            toolTipItem9.Text = "重新加载列表数据";
            SuperToolTip superToolTip3 = new SuperToolTip();
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem9);
            this.barbtnRefresh.SuperTip = superToolTip3;
            this.barbtnRefresh.ItemClick += new ItemClickEventHandler(barbtnRefresh_ItemClick);

            // 
            // barButtonItem24
            // 
            this.barButtonItem24.Caption = "barButtonItem24";
            this.barButtonItem24.Id = 245;
            this.barButtonItem24.Name = "barButtonItem24";
            // 
            // btnShortTitleSeting
            // 
            this.btnShortTitleSeting.Caption = "商品简称";
            this.btnShortTitleSeting.Id = 246;
            this.btnShortTitleSeting.LargeGlyph = global::LorbeTix.Properties.Resources.商品简称;
            this.btnShortTitleSeting.Name = "btnShortTitleSeting";
            ToolTipTitleItem toolTipTitleItem8 = new ToolTipTitleItem();
            ToolTipItem toolTipItem14 = new ToolTipItem();
            toolTipTitleItem8.Text = "商品简称";
            toolTipItem14.Appearance.Image = global::LorbeTix.Properties.Resources.商品简称;
            toolTipItem14.Appearance.Options.UseImage = true;
            toolTipItem14.Image = global::LorbeTix.Properties.Resources.商品简称;
            toolTipItem14.LeftIndent = 6;
            toolTipItem14.Text = "从淘宝或拍拍下载商品标题，并且过滤成标题简称。";
            SuperToolTip superToolTip8 = new SuperToolTip();
            superToolTip8.Items.Add(toolTipTitleItem8);
            superToolTip8.Items.Add(toolTipItem14);
            this.btnShortTitleSeting.SuperTip = superToolTip8;
            this.btnShortTitleSeting.ItemClick += new ItemClickEventHandler(btnShortTitleSeting_ItemClick);
            // 
            // btnImprotTBCsv
            // 
            this.btnImprotTBCsv.Caption = "导入淘宝CSV";
            this.btnImprotTBCsv.Id = 247;
            this.btnImprotTBCsv.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnImprotTBCsv.LargeGlyph")));
            this.btnImprotTBCsv.Name = "btnImprotTBCsv";
            this.btnImprotTBCsv.ItemClick += new ItemClickEventHandler(btnImprotTBCsv_ItemClick);
            // 
            // btnImportcsv
            // 
            this.btnImportcsv.Caption = "导入拍拍CSV";
            this.btnImportcsv.Id = 248;
            this.btnImportcsv.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnImportcsv.LargeGlyph")));
            this.btnImportcsv.Name = "btnImportcsv";
            this.btnImportcsv.ItemClick += new ItemClickEventHandler(btnImportcsv_ItemClick);
            // 
            // btnImprotCSVMZ
            // 
            this.btnImprotCSVMZ.Caption = "导入满座CSV";
            this.btnImprotCSVMZ.Id = 249;
            this.btnImprotCSVMZ.LargeGlyph = global::LorbeTix.Properties.Resources.满座;
            this.btnImprotCSVMZ.Name = "btnImprotCSVMZ";
            this.btnImprotCSVMZ.ItemClick += new ItemClickEventHandler(btnImprotCSVMZ_ItemClick);
            // 
            // btnImportLSCSV
            // 
            this.btnImportLSCSV.Caption = "导入拉手CSV";
            this.btnImportLSCSV.Id = 251;
            this.btnImportLSCSV.LargeGlyph = global::LorbeTix.Properties.Resources.拉手;
            this.btnImportLSCSV.Name = "btnImportLSCSV";
            this.btnImportLSCSV.ItemClick += new ItemClickEventHandler(btnImportLSCSV_ItemClick);
            // 
            // btnImportTBFXCSV
            // 
            this.btnImportTBFXCSV.Caption = "导入淘宝分销CSV";
            this.btnImportTBFXCSV.Id = 252;
            this.btnImportTBFXCSV.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnImportTBFXCSV.LargeGlyph")));
            this.btnImportTBFXCSV.Name = "btnImportTBFXCSV";
            this.btnImportTBFXCSV.ItemClick += new ItemClickEventHandler(btnImportTBFXCSV_ItemClick);


            // 
            // barbtnMarketing
            // 
            this.barbtnMarketing.Caption = "短信营销";
            this.barbtnMarketing.Id = 255;
            this.barbtnMarketing.LargeGlyph = global::LorbeTix.Properties.Resources.营销中心;
            this.barbtnMarketing.Name = "barbtnMarketing";
            ToolTipTitleItem toolTipTitleItem10 = new ToolTipTitleItem();
            ToolTipItem toolTipItem16 = new ToolTipItem();
            toolTipTitleItem10.Text = "短信营销";
            toolTipItem16.Appearance.Image = global::LorbeTix.Properties.Resources.营销中心;
            toolTipItem16.Appearance.Options.UseImage = true;
            toolTipItem16.Image = global::LorbeTix.Properties.Resources.营销中心;
            toolTipItem16.LeftIndent = 6;
            toolTipItem16.Text = "短信营销中心";
            SuperToolTip superToolTip10 = new SuperToolTip();
            superToolTip10.Items.Add(toolTipTitleItem10);
            superToolTip10.Items.Add(toolTipItem16);
            this.barbtnMarketing.SuperTip = superToolTip10;
            this.barbtnMarketing.ItemClick += new ItemClickEventHandler(barbtnMarketing_ItemClick);
            // 
            // barBtnBackupDly
            // 
            this.barBtnBackupDly.Caption = "备份快递单";
            this.barBtnBackupDly.Id = 264;
            this.barBtnBackupDly.LargeGlyph = global::LorbeTix.Properties.Resources.备份快递单;
            this.barBtnBackupDly.Name = "barBtnBackupDly";
            ToolTipTitleItem toolTipTitleItem11 = new ToolTipTitleItem();
            ToolTipItem toolTipItem17 = new ToolTipItem();
            toolTipTitleItem11.Text = "备份快递单";
            toolTipItem17.Appearance.Image = global::LorbeTix.Properties.Resources.备份快递单;
            toolTipItem17.Appearance.Options.UseImage = true;
            toolTipItem17.Image = global::LorbeTix.Properties.Resources.备份快递单;
            toolTipItem17.LeftIndent = 6;
            toolTipItem17.Text = "备份快递单至服务器";
            SuperToolTip superToolTip11 = new SuperToolTip();
            superToolTip11.Items.Add(toolTipTitleItem11);
            superToolTip11.Items.Add(toolTipItem17);
            this.barBtnBackupDly.SuperTip = superToolTip11;
            this.barBtnBackupDly.ItemClick += new ItemClickEventHandler(barBtnBackupDly_ItemClick);
            // 
            // barBtnYunShengYi
            // 
            this.barBtnYunShengYi.Caption = "实时监控";
            this.barBtnYunShengYi.Id = 265;
            this.barBtnYunShengYi.LargeGlyph = global::LorbeTix.Properties.Resources.YunShengYi;
            this.barBtnYunShengYi.Name = "barBtnYunShengYi";
            ToolTipTitleItem toolTipTitleItem12 = new ToolTipTitleItem();
            ToolTipItem toolTipItem18 = new ToolTipItem();
            toolTipTitleItem12.Text = "实时监控";
            toolTipItem18.Appearance.Image = global::LorbeTix.Properties.Resources.YunShengYi;
            toolTipItem18.Appearance.Options.UseImage = true;
            toolTipItem18.Image = global::LorbeTix.Properties.Resources.YunShengYi;
            toolTipItem18.LeftIndent = 6;
            toolTipItem18.Text = "云生意让实时监控、交易透视、大促报告，运营状态一手掌握";
            SuperToolTip superToolTip12 = new SuperToolTip();
            superToolTip12.Items.Add(toolTipTitleItem12);
            superToolTip12.Items.Add(toolTipItem18);
            this.barBtnYunShengYi.SuperTip = superToolTip12;
            this.barBtnYunShengYi.ItemClick += new ItemClickEventHandler(barBtnYunShengYi_ItemClick);
            // 
            // barBtnTrail
            // 
            this.barBtnTrail.Caption = "试用中心";
            this.barBtnTrail.Id = 266;
            this.barBtnTrail.LargeGlyph = global::LorbeTix.Properties.Resources.试用中心;
            this.barBtnTrail.Name = "barBtnTrail";
            this.barBtnTrail.ItemClick += new ItemClickEventHandler(barBtnTrail_ItemClick);

            // 
            // barEditSearch
            // 
            this.barEditSearch.Edit = this.repositoryItemButtonEdit1;
            this.barEditSearch.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.barEditSearch.EditValue = "";
            this.barEditSearch.Id = 268;
            this.barEditSearch.Name = "barEditSearch";
            ToolTipTitleItem toolTipTitleItem15 = new ToolTipTitleItem();
            ToolTipItem toolTipItem23 = new ToolTipItem();
            toolTipTitleItem15.Text = "帮助搜索";
            toolTipItem23.LeftIndent = 6;
            toolTipItem23.Text = "输入要查找问题的关键词，如“快递单”、“发货单”、“打印”等";
            SuperToolTip superToolTip15 = new SuperToolTip();
            superToolTip15.Items.Add(toolTipTitleItem15);
            superToolTip15.Items.Add(toolTipItem23);
            this.barEditSearch.SuperTip = superToolTip15;
            this.barEditSearch.Width = 150;
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AutoHeight = false;
            SerializableAppearanceObject serializableAppearanceObject3 = new SerializableAppearanceObject();
            this.repositoryItemButtonEdit1.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Glyph, "帮助搜索", -1,true,true,false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, "",null, null, true)});

            this.repositoryItemButtonEdit1.ExportMode = DevExpress.XtraEditors.Repository.ExportMode.Value;
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            this.repositoryItemButtonEdit1.ButtonClick += new ButtonPressedEventHandler(this.repositoryItemButtonEdit1_ButtonClick);
            this.repositoryItemButtonEdit1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.repositoryItemButtonEdit1_KeyDown);
            // 
            // barEditCha
            // 
            this.barEditCha.Edit = this.repositoryItemButtonEdit2;
            this.barEditCha.Id = 271;
            this.barEditCha.Name = "barEditCha";
            ToolTipTitleItem toolTipTitleItem16 = new ToolTipTitleItem();
            ToolTipItem toolTipItem24 = new ToolTipItem();
            toolTipTitleItem16.Text = "来查查";
            toolTipItem24.LeftIndent = 6;
            toolTipItem24.Text = "输入要查的淘宝店铺名或旺旺ID";
            SuperToolTip superToolTip16 = new SuperToolTip();
            superToolTip16.Items.Add(toolTipTitleItem16);
            superToolTip16.Items.Add(toolTipItem24);
            this.barEditCha.SuperTip = superToolTip16;
            this.barEditCha.Width = 150;
            // 
            // repositoryItemButtonEdit2
            // 
            this.repositoryItemButtonEdit2.AutoHeight = false;
            SerializableAppearanceObject serializableAppearanceObject4 = new SerializableAppearanceObject();
            this.repositoryItemButtonEdit2.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Glyph, "店铺情报", -1,true,true,false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject4, "",null, null, true)});

            this.repositoryItemButtonEdit2.Name = "repositoryItemButtonEdit2";
            this.repositoryItemButtonEdit2.ButtonClick += new ButtonPressedEventHandler(repositoryItemButtonEdit2_ButtonClick);
            this.repositoryItemButtonEdit2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.repositoryItemButtonEdit2_KeyDown);
            // 
            // barBtnDlyManage
            // 
            this.barBtnDlyManage.Caption = "模板管理";
            this.barBtnDlyManage.Id = 272;
            this.barBtnDlyManage.LargeGlyph = global::LorbeTix.Properties.Resources.模板管理32;
            this.barBtnDlyManage.Name = "barBtnDlyManage";
            ToolTipTitleItem toolTipTitleItem17 = new ToolTipTitleItem();
            ToolTipItem toolTipItem25 = new ToolTipItem();
            toolTipTitleItem17.Text = "我的模板管理";
            toolTipItem25.Appearance.Image = global::LorbeTix.Properties.Resources.模板管理32;
            toolTipItem25.Appearance.Options.UseImage = true;
            toolTipItem25.Image = global::LorbeTix.Properties.Resources.模板管理32;
            toolTipItem25.LeftIndent = 6;
            toolTipItem25.Text = "快递单模板管理中心，含修改模板绑定、导入导出模板、云备份模板等功能。";
            SuperToolTip superToolTip17 = new SuperToolTip();
            superToolTip17.Items.Add(toolTipTitleItem17);
            superToolTip17.Items.Add(toolTipItem25);
            this.barBtnDlyManage.SuperTip = superToolTip17;
            this.barBtnDlyManage.ItemClick += new ItemClickEventHandler(barBtnDlyManage_ItemClick);
            // 
            // barbtnResend
            // 
            this.barbtnResend.Caption = "改运单号";
            this.barbtnResend.Glyph = global::LorbeTix.Properties.Resources.改运单号;
            this.barbtnResend.Id = 273;
            this.barbtnResend.Name = "barbtnResend";
            ToolTipTitleItem toolTipTitleItem18 = new ToolTipTitleItem();
            ToolTipItem toolTipItem26 = new ToolTipItem();
            toolTipTitleItem18.Text = "修改物流公司和运单号";
            toolTipItem26.Appearance.Image = global::LorbeTix.Properties.Resources.改运单号;
            toolTipItem26.Appearance.Options.UseImage = true;
            toolTipItem26.Image = global::LorbeTix.Properties.Resources.改运单号;
            toolTipItem26.LeftIndent = 6;
            toolTipItem26.Text = "第一次提交物流公司和运单号错误，可在这里进行二次更改提交。";
            SuperToolTip superToolTip18 = new SuperToolTip();
            superToolTip18.Items.Add(toolTipTitleItem18);
            superToolTip18.Items.Add(toolTipItem26);
            this.barbtnResend.SuperTip = superToolTip18;
            this.barbtnResend.ItemClick += new ItemClickEventHandler(barbtnResend_ItemClick);
            // 
            // barbtnCheckReachable
            // 
            this.barbtnCheckReachable.Caption = "物流检测";
            this.barbtnCheckReachable.Glyph = global::LorbeTix.Properties.Resources.物流检测;
            this.barbtnCheckReachable.Id = 274;
            this.barbtnCheckReachable.Name = "barbtnCheckReachable";
            ToolTipTitleItem toolTipTitleItem19 = new ToolTipTitleItem();
            ToolTipItem toolTipItem27 = new ToolTipItem();
            toolTipTitleItem19.Text = "物流范围检测";
            toolTipItem27.Appearance.Image = global::LorbeTix.Properties.Resources.物流检测;
            toolTipItem27.Appearance.Options.UseImage = true;
            toolTipItem27.Image = global::LorbeTix.Properties.Resources.物流检测;
            toolTipItem27.LeftIndent = 6;
            toolTipItem27.Text = "检测当前面单对应的物流公司是否可送达，并提示其他物流公司的检测结果。";
            SuperToolTip superToolTip19 = new SuperToolTip();
            superToolTip19.Items.Add(toolTipTitleItem19);
            superToolTip19.Items.Add(toolTipItem27);
            this.barbtnCheckReachable.SuperTip = superToolTip19;
            this.barbtnCheckReachable.ItemClick += new ItemClickEventHandler(barbtnCheckReachable_ItemClick);
            // 
            // barbtnSynchEmsNo
            // 
            this.barbtnSynchEmsNo.Caption = "EMS同步";
            this.barbtnSynchEmsNo.Glyph = global::LorbeTix.Properties.Resources.SynchEmsNo16;
            this.barbtnSynchEmsNo.Id = 275;
            this.barbtnSynchEmsNo.Name = "barbtnSynchEmsNo";
            ToolTipTitleItem toolTipTitleItem20 = new ToolTipTitleItem();
            ToolTipItem toolTipItem28 = new ToolTipItem();
            toolTipTitleItem20.Text = "同步EMS运单号";
            toolTipItem28.Appearance.Image = global::LorbeTix.Properties.Resources.SynchEmsNo;
            toolTipItem28.Appearance.Options.UseImage = true;
            toolTipItem28.Image = global::LorbeTix.Properties.Resources.SynchEmsNo;
            toolTipItem28.LeftIndent = 6;
            toolTipItem28.Text = "在EMS自助服务客户端打印完热敏快递单后，可以点击此按钮，把运单号同步到淘打订单中。";
            SuperToolTip superToolTip20 = new SuperToolTip();
            superToolTip20.Items.Add(toolTipTitleItem20);
            superToolTip20.Items.Add(toolTipItem28);
            this.barbtnSynchEmsNo.SuperTip = superToolTip20;
            this.barbtnSynchEmsNo.ItemClick += new ItemClickEventHandler(barbtnSynchEmsNo_ItemClick);

            // 
            // rPageNormalTool
            // 
            this.rPageNormalTool.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1,
            this.ribbonPageGroup3,
            this.ribbonPageGroup4,
            this.ribbonPageGroup2,
            this.ribbonPageGroup6,
            this.ribbonPageGroup7,
            this.ribbonPageGroup8,
            this.ribbonPageGroup19});
            this.rPageNormalTool.KeyTip = "G";
            this.rPageNormalTool.Name = "rPageNormalTool";
            this.rPageNormalTool.Text = "工具栏";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.barbtnDownload, "X");
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.ShowCaptionButton = false;
            this.ribbonPageGroup1.Text = "订单";
            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.ItemLinks.Add(this.barButtonEdit, "E");
            this.ribbonPageGroup3.ItemLinks.Add(this.barButtonDelete, "S");
            this.ribbonPageGroup3.ItemLinks.Add(this.barSubRemark);
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            this.ribbonPageGroup3.ShowCaptionButton = false;
            this.ribbonPageGroup3.Text = "编辑";
            // 
            // ribbonPageGroup4
            // 
            this.ribbonPageGroup4.ItemLinks.Add(this.barSubItemPrintMain, "K");
            this.ribbonPageGroup4.ItemLinks.Add(this.barSubItem6, "F");
            this.ribbonPageGroup4.ItemLinks.Add(this.barbtnTD, "T");
            this.ribbonPageGroup4.ItemLinks.Add(this.barButtonHZ, "H");
            this.ribbonPageGroup4.ItemLinks.Add(this.barBtnPH, "O");
            this.ribbonPageGroup4.Name = "ribbonPageGroup4";
            this.ribbonPageGroup4.ShowCaptionButton = false;
            this.ribbonPageGroup4.Text = "单据";
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.ItemLinks.Add(this.barbtnCheckReachable);
            this.ribbonPageGroup2.ItemLinks.Add(this.barbtnResend, "R");
            this.ribbonPageGroup2.ItemLinks.Add(this.barbtnSynchEmsNo);
            this.ribbonPageGroup2.ItemLinks.Add(this.barbtnDelivery);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.ShowCaptionButton = false;
            this.ribbonPageGroup2.Text = "发货";
            // 
            // ribbonPageGroup6
            // 
            this.ribbonPageGroup6.ItemLinks.Add(this.barbtnPLHP, "P");
            this.ribbonPageGroup6.ItemLinks.Add(this.barbtnHistoryOrder, "L");
            this.ribbonPageGroup6.Name = "ribbonPageGroup6";
            this.ribbonPageGroup6.ShowCaptionButton = false;
            this.ribbonPageGroup6.Text = "交易成功";
            // 
            // ribbonPageGroup7
            // 
            this.ribbonPageGroup7.ItemLinks.Add(this.barEditItem1);
            this.ribbonPageGroup7.ItemLinks.Add(this.barEditItem2);
            this.ribbonPageGroup7.ItemLinks.Add(this.barCmbThinkNo);
            this.ribbonPageGroup7.ItemLinks.Add(this.barCmbTradeStatus);
            this.ribbonPageGroup7.Name = "ribbonPageGroup7";
            this.ribbonPageGroup7.ShowCaptionButton = false;
            this.ribbonPageGroup7.Text = "过滤";
            // 
            // ribbonPageGroup8
            // 
            this.ribbonPageGroup8.ItemLinks.Add(this.barbtnAdvancedSearch, "G");
            this.ribbonPageGroup8.ItemLinks.Add(this.barbtnRefresh);
            this.ribbonPageGroup8.Name = "ribbonPageGroup8";
            this.ribbonPageGroup8.ShowCaptionButton = false;
            this.ribbonPageGroup8.Text = "查询";
            // 
            // ribbonPageGroup19
            // 
            this.ribbonPageGroup19.ItemLinks.Add(this.barbtnMarketing);
            this.ribbonPageGroup19.KeyTip = "R";
            this.ribbonPageGroup19.Name = "ribbonPageGroup19";
            this.ribbonPageGroup19.ShowCaptionButton = false;
            this.ribbonPageGroup19.Text = "营销";
            // 
            // rPageImportCsv
            // 
            this.rPageImportCsv.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.TBCSVGroup,
            this.PPGroupCsv,
            this.MZGroup,
            this.LashouGroup,
            this.TBFXGroup});
            this.rPageImportCsv.Name = "rPageImportCsv";
            this.rPageImportCsv.Text = "自定义";
            this.rPageImportCsv.Visible = false;
            // 
            // TBCSVGroup
            // 
            this.TBCSVGroup.ItemLinks.Add(this.btnImprotTBCsv);
            this.TBCSVGroup.Name = "TBCSVGroup";
            this.TBCSVGroup.ShowCaptionButton = false;
            this.TBCSVGroup.Text = "淘宝";
            // 
            // PPGroupCsv
            // 
            this.PPGroupCsv.ItemLinks.Add(this.btnImportcsv);
            this.PPGroupCsv.Name = "PPGroupCsv";
            this.PPGroupCsv.ShowCaptionButton = false;
            this.PPGroupCsv.Text = "拍拍";
            // 
            // MZGroup
            // 
            this.MZGroup.ItemLinks.Add(this.btnImprotCSVMZ);
            this.MZGroup.Name = "MZGroup";
            this.MZGroup.ShowCaptionButton = false;
            this.MZGroup.Text = "满座";
            // 
            // LashouGroup
            // 
            this.LashouGroup.ItemLinks.Add(this.btnImportLSCSV);
            this.LashouGroup.Name = "LashouGroup";
            this.LashouGroup.ShowCaptionButton = false;
            this.LashouGroup.Text = "拉手";
            // 
            // TBFXGroup
            // 
            this.TBFXGroup.ItemLinks.Add(this.btnImportTBFXCSV);
            this.TBFXGroup.Name = "TBFXGroup";
            this.TBFXGroup.ShowCaptionButton = false;
            this.TBFXGroup.Text = "淘宝分销";
            this.TBFXGroup.Visible = false;
            // 
            // rPageInitial
            // 
            this.rPageInitial.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup11,
            this.ribbonPageGroup20,
            this.ribbonPageGroup12,
            this.ribbonPageGroup13,
            this.ribbonPageGroup14,
            this.ribbonPageGroup21});
            this.rPageInitial.KeyTip = "C";
            this.rPageInitial.Name = "rPageInitial";
            this.rPageInitial.Text = "配置项";
            // 
            // ribbonPageGroup11
            // 
            this.ribbonPageGroup11.ItemLinks.Add(this.barbtnShopSeting, "D");
            this.ribbonPageGroup11.ItemLinks.Add(this.barBtnAddTaobaoShop, "T");
            this.ribbonPageGroup11.ItemLinks.Add(this.barbtnAddPaipaiShop, "P");
            this.ribbonPageGroup11.Name = "ribbonPageGroup11";
            this.ribbonPageGroup11.ShowCaptionButton = false;
            this.ribbonPageGroup11.Text = "店铺";
            // 
            // ribbonPageGroup20
            // 
            this.ribbonPageGroup20.ItemLinks.Add(this.btnShortTitleSeting);
            this.ribbonPageGroup20.Name = "ribbonPageGroup20";
            this.ribbonPageGroup20.ShowCaptionButton = false;
            this.ribbonPageGroup20.Text = "商品";
            // 
            // ribbonPageGroup12
            // 
            this.ribbonPageGroup12.ItemLinks.Add(this.barbtnmibtnLockPrinter, "S");
            this.ribbonPageGroup12.ItemLinks.Add(this.barbtnmiPrintTestPage, "X");
            this.ribbonPageGroup12.Name = "ribbonPageGroup12";
            this.ribbonPageGroup12.ShowCaptionButton = false;
            this.ribbonPageGroup12.Text = "打印";
            // 
            // ribbonPageGroup13
            // 
            this.ribbonPageGroup13.ItemLinks.Add(this.barButtonItem41, "K");
            this.ribbonPageGroup13.ItemLinks.Add(this.barbtnDlyTemplateSetting, "J");
            this.ribbonPageGroup13.ItemLinks.Add(this.barBtnDlyManage);
            this.ribbonPageGroup13.ItemLinks.Add(this.barButtonItem42, "F");
            this.ribbonPageGroup13.Name = "ribbonPageGroup13";
            this.ribbonPageGroup13.ShowCaptionButton = false;
            this.ribbonPageGroup13.Text = "单据";
            // 
            // ribbonPageGroup14
            // 
            this.ribbonPageGroup14.ItemLinks.Add(this.barskinSubItem, "H");
            this.ribbonPageGroup14.Name = "ribbonPageGroup14";
            this.ribbonPageGroup14.ShowCaptionButton = false;
            this.ribbonPageGroup14.Text = "风格";
            // 
            // ribbonPageGroup21
            // 
            this.ribbonPageGroup21.ItemLinks.Add(this.barBtnBackupDly);
            this.ribbonPageGroup21.Name = "ribbonPageGroup21";
            this.ribbonPageGroup21.ShowCaptionButton = false;
            this.ribbonPageGroup21.Text = "云备份";
            // 
            // rPageHelp
            // 
            this.rPageHelp.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup9,
            this.ribbonPageGroup15,
            this.ribbonPageGroup5,
            this.ribbonPageGroup16,
            this.ribbonPageGroup17,
            this.ribbonPageGroup22});
            this.rPageHelp.KeyTip = "B";
            this.rPageHelp.Name = "rPageHelp";
            this.rPageHelp.Text = "帮助";
            // 
            // ribbonPageGroup9
            // 
            this.ribbonPageGroup9.ItemLinks.Add(this.barbtnWW, "T");
            this.ribbonPageGroup9.Name = "ribbonPageGroup9";
            this.ribbonPageGroup9.ShowCaptionButton = false;
            this.ribbonPageGroup9.Text = "淘宝";
            this.ribbonPageGroup9.Visible = false;
            // 
            // ribbonPageGroup15
            // 
            this.ribbonPageGroup15.ItemLinks.Add(this.barbtnopenpp, "P");
            this.ribbonPageGroup15.Name = "ribbonPageGroup15";
            this.ribbonPageGroup15.ShowCaptionButton = false;
            this.ribbonPageGroup15.Text = "拍拍";
            this.ribbonPageGroup15.Visible = false;
            // 
            // ribbonPageGroup5
            // 
            this.ribbonPageGroup5.ItemLinks.Add(this.barbtnwdhelp, "Z");
            this.ribbonPageGroup5.Name = "ribbonPageGroup5";
            this.ribbonPageGroup5.ShowCaptionButton = false;
            this.ribbonPageGroup5.Text = "文档";
            // 
            // ribbonPageGroup16
            // 
            this.ribbonPageGroup16.ItemLinks.Add(this.barBtnhelpPrice);
            this.ribbonPageGroup16.ItemLinks.Add(this.barbtnFailed);
            this.ribbonPageGroup16.ItemLinks.Add(this.barbtnloginhelp);
            this.ribbonPageGroup16.Name = "ribbonPageGroup16";
            this.ribbonPageGroup16.ShowCaptionButton = false;
            this.ribbonPageGroup16.Text = "新手";
            // 
            // ribbonPageGroup17
            // 
            this.ribbonPageGroup17.ItemLinks.Add(this.barbtnFilterTitle);
            this.ribbonPageGroup17.ItemLinks.Add(this.barbtnTxhelp);
            this.ribbonPageGroup17.ItemLinks.Add(this.barbtnydhelp);
            this.ribbonPageGroup17.ItemLinks.Add(this.barbtnfzHelp);
            this.ribbonPageGroup17.ItemLinks.Add(this.barbtnhistoryHelp);
            this.ribbonPageGroup17.ItemLinks.Add(this.barbtnhphelp);
            this.ribbonPageGroup17.ItemLinks.Add(this.barbtnqbHelp);
            this.ribbonPageGroup17.ItemLinks.Add(this.barbtnsjhelp);
            this.ribbonPageGroup17.ItemLinks.Add(this.barbtnmorehelp);
            this.ribbonPageGroup17.Name = "ribbonPageGroup17";
            this.ribbonPageGroup17.ShowCaptionButton = false;
            this.ribbonPageGroup17.Text = "打印设置";
            // 
            // ribbonPageGroup22
            // 
            this.ribbonPageGroup22.ItemLinks.Add(this.barEditSearch);
            this.ribbonPageGroup22.ItemLinks.Add(this.barEditCha);
            this.ribbonPageGroup22.Name = "ribbonPageGroup22";
            this.ribbonPageGroup22.ShowCaptionButton = false;
            this.ribbonPageGroup22.Text = "搜索";
            // 
            // rPageTrial
            // 
            this.rPageTrial.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgYunShengYi,
            this.rPageGroupTrail});
            this.rPageTrial.Name = "rPageTrial";
            this.rPageTrial.Text = "试用中心";
            // 
            // rpgYunShengYi
            // 
            this.rpgYunShengYi.ItemLinks.Add(this.barBtnYunShengYi);
            this.rpgYunShengYi.Name = "rpgYunShengYi";
            this.rpgYunShengYi.ShowCaptionButton = false;
            this.rpgYunShengYi.Text = "云生意";
            // 
            // rPageGroupTrail
            // 
            this.rPageGroupTrail.ItemLinks.Add(this.barBtnTrail);
            this.rPageGroupTrail.Name = "rPageGroupTrail";
            this.rPageGroupTrail.ShowCaptionButton = false;
            this.rPageGroupTrail.Text = "试用";
            // 
            // repositoryItemMemoEdit1
            // 
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            // 
            // ribbonPageGroup10
            // 
            this.ribbonPageGroup10.ItemLinks.Add(this.barButtonItem32);
            this.ribbonPageGroup10.Name = "ribbonPageGroup10";
            this.ribbonPageGroup10.ShowCaptionButton = false;
            // 
            // NotifyMenu
            // 
            this.NotifyMenu.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.NotifyMenu.ContextMenuStrip = this.contextMenuNotify;
            this.NotifyMenu.Icon = ((System.Drawing.Icon)(resources.GetObject("NotifyMenu.Icon")));
            this.NotifyMenu.Text = "淘打-多店铺";
            this.NotifyMenu.Visible = true;
            this.NotifyMenu.MouseClick += new System.Windows.Forms.MouseEventHandler(this.NotifyMenu_MouseClick);
            this.NotifyMenu.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NotifyMenu_MouseDown);
            this.NotifyMenu.MouseMove += new System.Windows.Forms.MouseEventHandler(this.NotifyMenu_MouseMove);
            // 
            // contextMenuNotify
            // 
            this.contextMenuNotify.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemShow,
            this.toolStripMenuItemHide,
            this.toolStripMenuItemExit});
            this.contextMenuNotify.Name = "contextMenuStrip1";
            this.contextMenuNotify.Size = new System.Drawing.Size(137, 70);
            // 
            // toolStripMenuItemShow
            // 
            this.toolStripMenuItemShow.Name = "toolStripMenuItemShow";
            this.toolStripMenuItemShow.Size = new System.Drawing.Size(136, 22);
            this.toolStripMenuItemShow.Text = "显示主窗体";
            this.toolStripMenuItemShow.Click += new System.EventHandler(this.toolStripMenuItemShow_Click);
            // 
            // toolStripMenuItemHide
            // 
            this.toolStripMenuItemHide.Name = "toolStripMenuItemHide";
            this.toolStripMenuItemHide.Size = new System.Drawing.Size(136, 22);
            this.toolStripMenuItemHide.Text = "隐藏到托盘";
            this.toolStripMenuItemHide.Click += new System.EventHandler(this.toolStripMenuItemHide_Click);
            // 
            // toolStripMenuItemExit
            // 
            this.toolStripMenuItemExit.Name = "toolStripMenuItemExit";
            this.toolStripMenuItemExit.Size = new System.Drawing.Size(136, 22);
            this.toolStripMenuItemExit.Text = "退出淘打";
            this.toolStripMenuItemExit.Click += new System.EventHandler(this.toolStripMenuItemExit_Click);
            // 
            // ShopTreecontextMenu
            // 
            this.ShopTreecontextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.EditShopInfoStripMenu,
            this.DownLoadOrderStripMenu});
            this.ShopTreecontextMenu.Name = "ShopTreecontextMenu";
            this.ShopTreecontextMenu.Size = new System.Drawing.Size(125, 48);
            // 
            // EditShopInfoStripMenu
            // 
            this.EditShopInfoStripMenu.Name = "EditShopInfoStripMenu";
            this.EditShopInfoStripMenu.Size = new System.Drawing.Size(124, 22);
            this.EditShopInfoStripMenu.Text = "编辑信息";
            this.EditShopInfoStripMenu.Click += new System.EventHandler(this.EditShopInfoStripMenu_Click);
            // 
            // DownLoadOrderStripMenu
            // 
            this.DownLoadOrderStripMenu.Name = "DownLoadOrderStripMenu";
            this.DownLoadOrderStripMenu.Size = new System.Drawing.Size(124, 22);
            this.DownLoadOrderStripMenu.Text = "下载订单";
            this.DownLoadOrderStripMenu.Click += new System.EventHandler(this.DownLoadOrderStripMenu_Click);


            // 
            // pnlAd
            // 
            this.pnlAd.BackColor = System.Drawing.Color.Transparent;
            this.pnlAd.Location = new System.Drawing.Point(912, 49);
            this.pnlAd.Name = "pnlAd";
            this.pnlAd.Size = new System.Drawing.Size(282, 90);
            this.pnlAd.TabIndex = 8;
            // 
            // FrmMain
            // 
            this.AllowMdiBar = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1095, 652);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.pnlAd);
            this.Controls.Add(this.dockPanel1);
            this.Controls.Add(this.ribbonControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "淘打->拍拍";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMainPP_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMainPP_FormClosed);
            this.Load += new System.EventHandler(this.FrmMainPP_Load);
            this.Shown += new System.EventHandler(this.FrmMain_Shown);
            this.SizeChanged += new System.EventHandler(this.FrmMainPP_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.dockPanel1.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tvShopList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            this.panelControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            this.panelControl5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picRegisterMsg.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.panelControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ycquesiontpic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FHquestionpic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ppExPortFH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ppBZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuAddShop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barEditorThinkNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barEditorTradeStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            this.contextMenuNotify.ResumeLayout(false);
            this.ShopTreecontextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

            #endregion
        }
    }
}
