/*
 * Handles several jobs of the main PaiPai window: backing up and restoring express-waybill print
 * templates as zip archives, opening the printer test page and grid export, periodic upload of
 * usage statistics, and blinking toolbar icons for refund and urge-delivery notices. Template
 * import unzips a chosen backup into a scratch folder and copies each template's files to the
 * template and background-image folders, asking the user how to handle any name that already
 * exists. Template export loads the selected .ptf files and hands them to ZipFiles. The statistics
 * timer adds up online seconds, sends counters and clears them only when the send succeeds, keeps
 * PaiPai sessions alive, and then sends mail. The flicker timer swaps image indexes while its two
 * flags are set, and the refund and urge-delivery buttons open a check log and stop their own
 * flicker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout.Utils;
using LorbeTix.Biz;
using LorbeTix.Controls;
using LorbeTix.Data;
using LorbeTix.Helper;
using LorbeTix.Properties;
using ICSharpCode.SharpZipLib.Zip;
using log4net;
using NPOI.HPSF;
using NPOI.HSSF.Util;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Garroren.BLL;
using Garroren.Model;
using Garroren.Utility;
using ZedGraph;
using System.Linq;

namespace LorbeTix.PaiPai
{
    public partial class FrmMainPP : BaseForm
    {
       

        #region 私有成员

        /// <summary>
        /// Read on every flicker tick: while true, the tick toggles barbtnRefunding between image 0
        /// and 1.
        /// </summary>
        private bool _isRefundingFlicker = false;
        /// <summary>
        /// Read on every flicker tick: while true, the tick toggles barbtnDrop (the urge-delivery
        /// button) between image 2 and 3.
        /// </summary>
        private bool _isCloseFlicker = false;
        private static readonly ILog Logger = LogManager.GetLogger(typeof(FrmMainPP));

        private static FrmMainPP _instance;

        /// <summary>
        /// 报表参数设置初始化状态
        /// </summary>
        bool _reportParmsInit = false;

        /// <summary>
        /// 是否更改了模版文件。
        /// </summary>
        private bool _changeStatus = false;

        /// <summary>
        /// 有无新订单
        /// </summary>
        private bool _hasNewTrade = false;

        private bool IsTemplateSended = false;
        private bool IsRuleExcelSended = false;
        private List<AppConfigInfo> appconfigList;

        private System.Windows.Forms.Timer timerTodayFocus;
        private bool kdandfhflag;
        private int GetSMSNumTimes;
        private FrmMessage frm;
        private static FrmVersionTip versionfrom;
        private List<DevExpress.XtraBars.Ribbon.RibbonPage> _pages;
        private static string[,] _op_tips;
        #endregion

        #region 界面控件

        /// <summary>
        /// Designer container that owns non-visual components so they are disposed together with
        /// the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel1;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarSubItem mibtnFile;
        private DevExpress.XtraBars.BarSubItem mibtnEdit;
        private DevExpress.XtraBars.BarSubItem mibtnPrintSetting;
        private DevExpress.XtraBars.BarSubItem mibtnSysSetting;
        private DevExpress.XtraBars.BarButtonItem miShopSetting;
        private DevExpress.XtraBars.BarSubItem mibtnTools;
        private DevExpress.XtraBars.BarSubItem mibtnHelper;
        private DevExpress.XtraBars.Bar bar3;
        /// <summary>
        /// Order grid of the window; the export menu item calls its ExportView.
        /// </summary>
        private LorbeTix.Controls.PaiPai.UCPaiPaiDataList ucPaiPaiDataList1;
        private DevExpress.XtraBars.BarButtonItem mibtnLockPrinter;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem mibtnKDSetting;
        private DevExpress.XtraBars.BarButtonItem miDeliveryBillSetting;
        private DevExpress.XtraBars.BarButtonItem miDownload;
        private DevExpress.XtraBars.BarButtonItem miLogout;
        private DevExpress.XtraBars.BarButtonItem miExit;
        private DevExpress.XtraBars.BarButtonItem miEdit;
        private DevExpress.XtraBars.BarButtonItem miAllSelected;
        private DevExpress.XtraBars.BarButtonItem miCancelSelected;
        private DevExpress.XtraBars.BarButtonItem miSelRows;
        private DevExpress.XtraBars.BarButtonItem miUnSelRows;
        private DevExpress.XtraBars.BarButtonItem miRoverSelRows;
        private DevExpress.XtraBars.BarSubItem miTemplateSetting;
        private DevExpress.XtraBars.BarButtonItem miKDTemplateSetting;
        private DevExpress.XtraBars.BarSubItem bsiSkins;
        private DevExpress.XtraBars.BarButtonItem miAreaSetting;
        private DevExpress.XtraBars.BarButtonItem miKDSearch;
        private DevExpress.XtraBars.BarButtonItem miCalculator;
        private DevExpress.XtraBars.BarButtonItem miZipSearch;
        private DevExpress.XtraBars.BarButtonItem miTelAreaSearch;
        private DevExpress.XtraBars.BarButtonItem mbiOnlineUpdate;
        private DevExpress.XtraBars.BarButtonItem miFeedback;
        private DevExpress.XtraBars.BarButtonItem miSuggestionBack;
        private DevExpress.XtraBars.BarButtonItem miShortcutHelp;
        private DevExpress.XtraBars.BarButtonItem miAbout;
        private DevExpress.XtraBars.BarSubItem miDlyCorp;
        private DevExpress.XtraBars.BarButtonItem miDlyCorpSetting;
        private DevExpress.XtraBars.BarButtonItem miDlyCorpFroms;
        private DevExpress.XtraBars.BarButtonItem miDelete;
        private DevExpress.XtraBars.BarButtonItem miRules;
        private DevExpress.XtraBars.BarButtonItem miPrintTestPage;
        private DevExpress.XtraBars.BarButtonItem miExportDlyTemp;
        private DevExpress.XtraBars.BarButtonItem miImportDlyTemp;
        private DevExpress.XtraBars.BarButtonItem miExport;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarButtonItem btnBuyerReMarkToBZ;
        private DevExpress.XtraBars.BarButtonItem btnDlyNoToBZ;
        private DevExpress.XtraBars.PopupMenu ppBZ;
        private DevExpress.XtraBars.BarButtonItem btnExportFH;
        private DevExpress.XtraBars.PopupMenu ppExPortFH;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl lcAddNew;
        private DevExpress.XtraBars.BarButtonItem mibtnPrintPageSetting;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraBars.BarStaticItem bsiOpTip;
        private DevExpress.XtraEditors.SimpleButton btnOrderService;
        private DevExpress.XtraEditors.LabelControl labelMobile;
        private DevExpress.XtraEditors.LabelControl lblSMSNum;
        private System.Windows.Forms.LinkLabel lnkRecharge;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraBars.BarSubItem btnTaoEx;
        private DevExpress.XtraBars.BarButtonItem btnGarroRen;
        private DevExpress.XtraBars.BarButtonItem btnTaoGuan;
        private DevExpress.XtraBars.BarButtonItem btnTaoxihuan;
        private DevExpress.XtraBars.BarButtonItem btnTaojixiao;
        private DevExpress.XtraBars.BarButtonItem btnWangwang;
        private DevExpress.XtraBars.BarButtonItem btnYisi;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private System.Windows.Forms.LinkLabel lnkSMSLog;
        private System.Windows.Forms.LinkLabel lnkSMSTemplate;
        private System.Windows.Forms.LinkLabel lnkDlyNotice;
        private DevExpress.XtraEditors.PictureEdit picRegisterMsg;
        private System.Windows.Forms.ImageList imgsColors;
        /// <summary>
        /// Its ImageIndex is switched between 0 and 1 by _timerFlicker_Elapsed to make the refund
        /// notice blink.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem barbtnRefunding;
        /// <summary>
        /// Its ImageIndex is switched between 2 and 3 by _timerFlicker_Elapsed to make the
        /// urge-delivery notice blink.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem barbtnDrop;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private System.Windows.Forms.LinkLabel lnkDelayRecTime;
        private DevExpress.XtraBars.PopupMenu menuAddShop;
        private DevExpress.XtraBars.BarButtonItem miAddPaiPaiShop;
        private DevExpress.XtraBars.BarButtonItem miAddTaoBaoShop;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.BarButtonItem barbtnDownload;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonqjbzpp;
        private DevExpress.XtraBars.BarButtonItem barBtnBuyerRemark;
        private DevExpress.XtraBars.BarButtonItem barbtnkddhRmark;
        private DevExpress.XtraBars.BarButtonItem barButtonItem7;
        private DevExpress.XtraBars.BarButtonItem barButtonItem8;
        private DevExpress.XtraBars.BarButtonItem barButtonEdit;
        private DevExpress.XtraBars.BarButtonItem barButtonDelete;
        private DevExpress.XtraBars.BarButtonItem barButtonItem14;
        private DevExpress.XtraBars.BarButtonItem barButtonItem15;
        private DevExpress.XtraBars.BarButtonItem barButtonItem16;
        private DevExpress.XtraBars.BarButtonItem barButtonItem17;
        private DevExpress.XtraBars.BarButtonItem barButtonItem18;
        private DevExpress.XtraBars.BarSubItem barSubItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem19;
        private DevExpress.XtraBars.BarSubItem barSubItemPrintMain;
        private DevExpress.XtraBars.BarSubItem barSubItem6;
        private DevExpress.XtraBars.BarButtonItem barButtonHZ;
        private DevExpress.XtraBars.BarButtonItem barBtnPH;
        private DevExpress.XtraBars.BarButtonItem barButtonItem22;
        private DevExpress.XtraBars.BarButtonItem barbtnTD;
        private DevExpress.XtraBars.BarButtonItem barbtnHistoryOrder;
        private DevExpress.XtraBars.BarButtonItem barbtnPLHP;
        private DevExpress.XtraBars.BarButtonItem barButtonItem27;
        private DevExpress.XtraBars.BarButtonItem barButtonItem28;
        private DevExpress.XtraBars.BarEditItem barEditItem1;
        private DevExpress.XtraBars.BarEditItem barEditItem2;
        private DevExpress.XtraBars.BarButtonItem barbtnAdvancedSearch;
        private DevExpress.XtraBars.BarButtonItem barbtnWW;
        private DevExpress.XtraBars.BarButtonItem barbtnopenpp;
        private DevExpress.XtraBars.BarButtonItem barButtonItem32;
        private DevExpress.XtraBars.Ribbon.RibbonPage rPageNormalTool;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup4;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup6;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup7;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup8;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup9;
        private DevExpress.XtraBars.BarButtonItem barbtnDelivery;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.Ribbon.RibbonPage rPageInitial;
        private DevExpress.XtraBars.Ribbon.RibbonPage rPageHelp;
        private DevExpress.XtraBars.Ribbon.RibbonPage rPageImportCsv;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup10;
        private DevExpress.XtraBars.BarEditItem barEditItem3;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraBars.BarEditItem barCmbThinkNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox barEditorThinkNo;
        private DevExpress.XtraBars.BarEditItem barCmbTradeStatus;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox barEditorTradeStatus;
        private DevExpress.XtraBars.BarButtonItem barButtonPrevewdeliveryPrinter;
        private DevExpress.XtraBars.BarButtonItem barButtondeliveryPrinter;
        private DevExpress.XtraBars.BarButtonItem barPreviewShipBill;
        private DevExpress.XtraBars.BarButtonItem barPrinterShipBill;
        private DevExpress.XtraBars.BarButtonItem barbtnExportFH;
        private DevExpress.XtraBars.BarButtonItem barbtnwdhelp;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup5;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup11;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup12;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup13;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup14;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup15;
        private DevExpress.XtraBars.BarButtonItem barbtnShopSeting;
        private DevExpress.XtraBars.BarButtonItem barBtnAddTaobaoShop;
        private DevExpress.XtraBars.BarButtonItem barbtnAddPaipaiShop;
        private DevExpress.XtraBars.BarButtonItem barbtnmibtnLockPrinter;
        private DevExpress.XtraBars.BarButtonItem barbtnmiPrintTestPage;
        private DevExpress.XtraBars.BarButtonItem barButtonItem40;
        private DevExpress.XtraBars.BarButtonItem barButtonItem41;
        private DevExpress.XtraBars.BarButtonItem barButtonItem42;
        private DevExpress.XtraBars.BarSubItem barskinSubItem;
        private DevExpress.XtraBars.BarSubItem barSubItem8;
        private DevExpress.XtraBars.BarSubItem barSubItem9;
        private DevExpress.XtraBars.BarListItem barListItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem43;
        private DevExpress.XtraTreeList.TreeList tvShopList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private System.Windows.Forms.ImageList TreelistimageList;
        private System.Windows.Forms.NotifyIcon NotifyMenu;
        private System.Windows.Forms.ContextMenuStrip contextMenuNotify;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemShow;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemHide;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExit;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private System.Windows.Forms.ContextMenuStrip ShopTreecontextMenu;
        private System.Windows.Forms.ToolStripMenuItem EditShopInfoStripMenu;
        private System.Windows.Forms.ToolStripMenuItem DownLoadOrderStripMenu;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private System.Windows.Forms.Panel pnlAd;
        private DevExpress.XtraBars.BarButtonItem barButtonItem9;
        private DevExpress.XtraBars.BarSubItem barSubItem5;
        private DevExpress.XtraBars.BarButtonItem barButtonItem10;
        private DevExpress.XtraBars.BarButtonItem barButtonItem11;
        private DevExpress.XtraBars.BarSubItem barSubItem7;
        private DevExpress.XtraBars.BarButtonItem barButtonItem12;
        private DevExpress.XtraBars.BarSubItem barSubItem10;
        private DevExpress.XtraBars.BarButtonItem barButtonItem13;
        private DevExpress.XtraBars.BarButtonItem barButtonItem20;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup16;
        private System.Windows.Forms.PictureBox ycquesiontpic;
        private System.Windows.Forms.PictureBox FHquestionpic;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup17;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup18;
        private DevExpress.XtraBars.BarButtonItem barBtnhelpPrice;
        private DevExpress.XtraBars.BarButtonItem barbtnFailed;
        private DevExpress.XtraBars.BarButtonItem barbtnloginhelp;
        private DevExpress.XtraBars.BarButtonItem barbtnFilterTitle;
        private DevExpress.XtraBars.BarButtonItem barbtnTxhelp;
        private DevExpress.XtraBars.BarButtonItem barbtnydhelp;
        private DevExpress.XtraBars.BarButtonItem barbtnfzHelp;
        private DevExpress.XtraBars.BarButtonItem barbtnhistoryHelp;
        private DevExpress.XtraBars.BarButtonItem barbtnhphelp;
        private DevExpress.XtraBars.BarButtonItem barbtnqbHelp;
        private DevExpress.XtraBars.BarButtonItem barbtnsjhelp;
        private DevExpress.XtraBars.BarButtonItem barbtnlyhsjhelp;
        private DevExpress.XtraBars.BarButtonItem barbtnhzhelp;
        private DevExpress.XtraBars.BarButtonItem barbtnphdhelp;
        private DevExpress.XtraBars.BarButtonItem barbtnmorehelp;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarSubItem barSubItem11;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem21;
        private DevExpress.XtraBars.BarButtonItem barButtonItem23;
        private DevExpress.XtraBars.BarButtonItem barbtnRefresh;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup19;
        private DevExpress.XtraBars.BarButtonItem barButtonItem24;
        private DevExpress.XtraBars.BarButtonItem btnShortTitleSeting;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup20;
        private DevExpress.XtraBars.BarButtonItem barShortPd;
        private DevExpress.XtraBars.BarButtonItem btnImprotTBCsv;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup TBCSVGroup;
        private DevExpress.XtraEditors.LabelControl lblOrderNotice;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup PPGroupCsv;
        private DevExpress.XtraBars.BarButtonItem btnImportcsv;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup MZGroup;
        private DevExpress.XtraBars.BarButtonItem btnImprotCSVMZ;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup GroupTwntyfourJ;
        private DevExpress.XtraBars.BarButtonItem btnImport24JCSV;
        private DevExpress.XtraBars.BarButtonItem btnImportLSCSV;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup LashouGroup;
        private DevExpress.XtraBars.BarButtonItem btnImportTBFXCSV;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup TBFXGroup;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.LinkLabel lnkWaitPayNotice;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.LinkLabel lnkOtherNotice;
        private DevExpress.XtraBars.BarButtonItem miDeleteChecked;
        #endregion

        #region 淘打快递单模板文件（*.ptf）导入导出

        /// <summary>
        /// Restores templates from a backup archive. Each top-level folder inside the archive is
        /// treated as one template; its .ptf files go to the template folder and every other file
        /// goes to the background-image folder, overwriting existing files unless the user chooses
        /// to skip.
        /// </summary>
        private void miImportDlyTemp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.InitialDirectory = SysConfig.TemplateFilePath;
            ofd.Title = "选择淘打快递单模板备份文件...";
            ofd.Filter = string.Format("淘打快递单模板备份文件(*.{0})|*.{0}", extBak);
            ofd.Multiselect = false;
            if (ofd.ShowDialog(this) == DialogResult.OK)
            {
                // The archive is first extracted into a fixed "template" subfolder of the temp
                // path, so the files can be checked for conflicts before anything in the real
                // folders is touched.
                string tempPath = Path.Combine(SysConfig.TmpFolderPath, "template");
                if (!Directory.Exists(tempPath))
                {
                    Directory.CreateDirectory(tempPath);
                }
                // A bad archive is reported as a warning and the method returns before any
                // copying, so the template folders stay unchanged.
                try
                {
                    UnZipFile(ofd.FileName, tempPath);
                }
                catch (Exception ex)
                {
                    UIHelper.ShowMessage(string.Format("解压备份文件时出错：\r\n{0}\r\n请确保您打开的备份文件格式正确！", ex.Message), "错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                string folderPath = SysConfig.TemplateFilePath;//快递单模板文件夹目录
                string picPath = Path.Combine(SysConfig.WebRootPath,"bpic");//快递单模板图片背景目录
                // Only subdirectories are listed, so the count of templates in the final message
                // is the number of top-level folders. Files lying directly in the archive root are
                // not copied.
                string[] templatefolders = Directory.GetDirectories(tempPath);
                // skip is set by "skip all" and overrideAll by "override all"; both stay set for
                // the rest of the loop. num counts the skipped templates.
                bool skip = false, overrideAll = false;
                int num = 0;
                try
                {
                    foreach (string folder in templatefolders)
                    {
                        string[] files = Directory.GetFiles(folder);
                        bool isExist = false;
                        // Once the user has chosen "override all", the check is bypassed, so
                        // isExist stays false and the folder is copied without asking.
                        if (!overrideAll)
                        {
                            // Each file is checked against the folder it would be copied into
                            // (.ptf against the template folder, anything else against the picture
                            // folder). The first name that already exists is enough to mark the
                            // whole template as conflicting.
                            foreach (string file in files)
                            {
                                if (file.EndsWith(".ptf", StringComparison.OrdinalIgnoreCase))
                                {
                                    isExist = File.Exists(Path.Combine(folderPath, Path.GetFileName(file)));
                                    if (isExist)
                                    {
                                        break;
                                    }
                                }
                                else
                                {
                                    isExist = File.Exists(Path.Combine(picPath, Path.GetFileName(file)));
                                    if (isExist)
                                    {
                                        break;
                                    }
                                }
                            }
                        }

                        if (isExist)
                        {
                            // After "skip all", every later conflicting template is counted as
                            // skipped without showing the dialog again.
                            if (skip)
                            {
                                num++;
                                continue;
                            }
                            else if (!overrideAll)
                            {
                                // The dialog names the template by the text after the last
                                // backslash of its extracted folder path. Any option other than
                                // the three handled below falls through to the copy, so that
                                // template alone is overwritten.
                                FrmFileOverrideOption foaForm = new FrmFileOverrideOption();
                                foaForm.MsgText = string.Format("快递单模板【{0}】或其背景图片已经存在，您要跳过还是覆盖原有文件？", folder.Substring(folder.LastIndexOf("\\") + 1));
                                foaForm.ShowDialog(this);

                                if (foaForm.OverrideOption == OverrideOption.OverrideAll)
                                {
                                    overrideAll = true;
                                }
                                else if (foaForm.OverrideOption == OverrideOption.Skip)
                                {
                                    num++;
                                    continue;
                                }
                                else if (foaForm.OverrideOption == OverrideOption.SkipAll)
                                {
                                    num++;
                                    skip = true;
                                    continue;
                                }
                            }
                        }
    
                        // Copying uses overwrite = true, so a template that reaches this point
                        // replaces same-named files. The .ptf test ignores case, so "A.PTF" also
                        // goes to the template folder.
                        foreach (string file in files)
                        {
                            if (file.EndsWith(".ptf", StringComparison.OrdinalIgnoreCase))
                            {
                                File.Copy(file, Path.Combine(folderPath, Path.GetFileName(file)), true);
                            }
                            else
                            {
                                File.Copy(file, Path.Combine(picPath, Path.GetFileName(file)), true);
                            }
                        }
                    }

                    // The scratch folder is deleted recursively only after all templates were
                    // processed, so it is not left behind after a successful import.
                    if (Directory.Exists(tempPath))
                    {
                        Directory.Delete(tempPath, true);
                    }

                    // The imported count is the folder count minus the skipped count. For example,
                    // 5 folders with 2 skipped shows 3 imported and 2 skipped.
                    UIHelper.ShowMessage(string.Format("导入模板完成，共导入 {0} 个模板，跳过 {1} 个模板。", templatefolders.Length - num, num),
                        "错误", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    // Any file error during the copy loop lands here. Templates copied before the
                    // error stay in place, and the scratch folder is not deleted.
                    UIHelper.ShowMessage(string.Format("导入模板时出错：\r\n{0}", ex.Message),
                        "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Makes a backup archive. The user picks one or more .ptf files, each is parsed with
        /// KDPrintTemplate.LoadFromFile, and the resulting list is zipped by ZipFiles to a path
        /// that uses the extBak extension, which the import dialog also filters on.
        /// </summary>
        private void miExportDlyTemp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.InitialDirectory = SysConfig.TemplateFilePath;
            ofd.Title = "选择要导出的淘打快递单模板文件(可多选)...";
            ofd.Filter = "淘打快递单模板文件(*.ptf)|*.ptf";
            ofd.Multiselect = true;
            if (ofd.ShowDialog(this) == DialogResult.OK)
            {
                List<KDPrintTemplate> templateFiles = new List<KDPrintTemplate>();
                foreach (string file in ofd.FileNames)
                {
                    // All selected files are loaded before the save dialog opens, so a file that
                    // cannot be parsed stops the export before any path is asked for.
                    KDPrintTemplate tplObj = KDPrintTemplate.LoadFromFile(file);
                    templateFiles.Add(tplObj);
                }

                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Title = "选择保存路径...";
                sfd.Filter = string.Format("淘打快递单模板备份文件(*.{0})|*.{0}", extBak);
                // Suggests the user's Personal (Documents) folder as the save location.
                sfd.InitialDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                sfd.FileName = "淘打快递单模板备份";
                if (sfd.ShowDialog(this) == DialogResult.OK)
                {
                    ZipFiles(templateFiles, sfd.FileName);
                    if (DialogResult.Yes == UIHelper.ShowMessage("成功导出快递单模板备份文件。\r\n是否打开查看？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        try
                        {
                            // "/select," makes Explorer open the containing folder with the new
                            // archive highlighted; a failure only shows the error text.
                            System.Diagnostics.Process.Start("Explorer", "/select," + sfd.FileName);
                        }
                        catch (Exception ex)
                        {
                            UIHelper.ShowMessage(ex.Message, "打开文件夹出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                // sfd exists only inside the OK branch, so it is disposed there; ofd is disposed
                // on every path once the method finishes.
                sfd.Dispose();
            }
            ofd.Dispose();
        }
        #endregion

        /// <summary>
        /// Reuses the printer lock form for the test page: it looks up the tab control named
        /// "tabCtlLogin" among the form's direct child controls and preselects its second page
        /// (index 1) before showing the form modally.
        /// </summary>
        private void miPrintTestPage_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
                LockPrinterForm lockForm = new LockPrinterForm();
                DevExpress.XtraTab.XtraTabControl tabMain = (DevExpress.XtraTab.XtraTabControl)lockForm.Controls["tabCtlLogin"];
                tabMain.SelectedTabPageIndex = 1;
                lockForm.StartPosition = FormStartPosition.CenterScreen;
                lockForm.ShowDialog();
        }

        private void miExport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
                ucPaiPaiDataList1.ExportView();
        }

        /// <summary>
        /// Forwards to the menu handler with null event args, so miEdit_ItemClick must not read e.
        /// </summary>
        private void btnOrderEdit_Click(object sender, EventArgs e)
        {
            miEdit_ItemClick(sender,null);
        }

        /// <summary>
        /// Same forwarding as the edit button; miDelete_ItemClick receives null event args.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
           miDelete_ItemClick(sender, null);
        }
        #region 统计

        /// <summary>
        /// Statistics timer tick. It adds the seconds since the last tick to the stored online time
        /// and sends the totals when there is enough to report. It sends each shop's counters that
        /// are non-zero, pings PaiPai sessions every 20 minutes, and finally records the tick time
        /// and sends mail.
        /// </summary>
        private void _timerStat_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            TdAuthInfo auth = TdStatService.GetAuthTempLog();

            // 记录间隔时间(秒)
            TimeSpan span = DateTime.Now.Subtract(_lastGarrorenLogTime);
            // The elapsed time is measured from _lastGarrorenLogTime, which is reset at the end of
            // this method, so time spent sending data counts toward the next tick.
            auth.OnlineTime += span.TotalSeconds;
            // Sends when more than 600 seconds have built up or any of the three counters is
            // positive. For example, 550 stored seconds plus a 60-second tick gives 610, which
            // triggers a send even with all counters at 0.
            if (auth.OnlineTime > 600 || auth.DuoPaiNum + auth.DuoTaoNum + auth.TaoPaiNum > 0)
            {
                // Serial is raised before the call and lowered again if the call fails, so it only
                // advances when a send is accepted.
                auth.Serial ++;

                if (TdStatApi.GarrorenStatistics(auth))
                {
                    // Counters are cleared only after a successful send, so a failed send keeps
                    // the totals and they are retried on a later tick.
                    auth.OnlineTime = 0;
                    auth.DuoPaiNum = 0;
                    auth.DuoTaoNum = 0;
                    auth.TaoPaiNum = 0;
                }
                else
                {
                    auth.Serial--;
                }
            }
            // Saved on every tick, whether or not anything was sent, so the built-up online time
            // survives between ticks.
            TdStatService.SetAuthTempLog(auth);

            // 统计店铺运营明细
            TdShopTempLog shopLogBll = new TdShopTempLog();
            List<TdShopTempLogInfo> logs = shopLogBll.GetAll();

            foreach (TdShopTempLogInfo logInfo in logs)
            {
                // A shop record is sent only if the sum of its nine counters is positive.
                if (logInfo.OrdersNum + logInfo.PrintDlyTimes + logInfo.PrintPickingTimes 
                    + logInfo.PrintShippingTimes + logInfo.SellGoodsNum + logInfo.SellMoney 
                    +logInfo.DownloadOrderCount +logInfo.DownloadOrderTimes+logInfo.DlyTimes> 0)
                {
                    logInfo.Serial++;

                    // On success the counters are cleared and the record saved. On failure this
                    // method neither clears nor saves the record, and its Serial is not lowered
                    // again here.
                    if (TdStatApi.ShopStatistics(logInfo))
                    {
                        logInfo.OrdersNum = 0;
                        logInfo.PrintDlyTimes = 0;
                        logInfo.PrintShippingTimes = 0;
                        logInfo.PrintPickingTimes = 0;
                        logInfo.SellGoodsNum = 0;
                        logInfo.SellMoney = 0;
                        logInfo.DownloadOrderCount = 0;
                        logInfo.DownloadOrderTimes = 0;
                        logInfo.DlyTimes = 0;
                        TdStatService.SetShopTempLog(logInfo);
                    }
                }
            }
            // 避免超时<20分钟
            if (System.DateTime.Now.Subtract(_lastRequestTime).TotalMinutes >= 20)
            {
                // Only users logged in as PaiPai and not as TaoBao get the keep-alive request.
                // _lastRequestTime is updated after the loop, so the next pings come 20 minutes
                // after this run.
                foreach (LoginInfo logInfo in UserService.LoginUsers)
                {
                    if (!logInfo.IsTaoBao && logInfo.IsPaiPai)
                    {
                        PPApi.RequestAvoidExpired(logInfo);
                    }
                }
                _lastRequestTime = System.DateTime.Now;
            }

            // Marks the end of this tick as the start of the next online-time interval.
            _lastGarrorenLogTime = System.DateTime.Now;
            //发送消息
            SendMailToGarroren();
        }

        #endregion

        #region 退货包裹、得及时单

        /// <summary>
        /// Opens the check log in refund mode as a non-modal window and stops the refund icon from
        /// blinking, so the notice stops once the user has looked at it.
        /// </summary>
        private void barbtnRefunding_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            FrmCheckLog frmCheckLog = new FrmCheckLog();
            frmCheckLog.StartPosition = FormStartPosition.CenterScreen;
            frmCheckLog.CheckType = CheckType.Drawback;
            frmCheckLog.Show();
            StopRefundingFlicker();
        }

        /// <summary>
        /// Same as the refund button, but opens the log in urge-delivery mode and stops the
        /// blinking of barbtnDrop.
        /// </summary>
        private void barbtnDrop_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            FrmCheckLog frmCheckLog = new FrmCheckLog();
            frmCheckLog.StartPosition = FormStartPosition.CenterScreen;
            frmCheckLog.CheckType = CheckType.UrgeDeliver;
            frmCheckLog.Show();
            StopDropFlicker();
        }

        /// <summary>
        /// Each tick flips the icons whose flags are set, which makes them blink. For example, if
        /// barbtnDrop shows image 2, successive ticks show 3, 2, 3. Any index other than 2 is
        /// switched to 2, and the refund button works the same way with 0 and 1.
        /// </summary>
        private void _timerFlicker_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (_isCloseFlicker)
            {
                if (barbtnDrop.ImageIndex == 2)
                {
                    barbtnDrop.ImageIndex = 3;
                }
                else
                {
                    barbtnDrop.ImageIndex = 2;
                }
            }
            if (_isRefundingFlicker)
            {
                if (barbtnRefunding.ImageIndex == 0)
                {
                    barbtnRefunding.ImageIndex = 1;
                }
                else
                {
                    barbtnRefunding.ImageIndex = 0;
                }
            }
        }

        #endregion
    }
}
