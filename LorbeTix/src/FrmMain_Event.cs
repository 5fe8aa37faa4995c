/*
 * Holds event handlers for the main form's menus and toolbar, plus a timer routine that calls
 * SubmitStat. The import handler unzips a chosen backup archive into a new temporary folder and
 * treats each top-level subfolder as one template. It copies that folder's .ptf files into the
 * template folder and its other files into the picture folder, asking the user what to do when
 * names already exist. The export handler loads the chosen .ptf files and passes them to ZipFiles
 * to write one backup archive. SubmitStat keeps PaiPai sessions alive at most every 20 minutes,
 * and then checks the data file size once, using the partial class's _lastRequestTime and
 * _isRemindedClear fields.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Text;
using DevExpress.XtraBars;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using LorbeTix.Data;
using DevExpress.XtraTreeList.Nodes;
using System.Diagnostics;
using LorbeTix.Biz;
using LorbeTix.Helper;
using Garroren.Utility;
#endregion
namespace LorbeTix
{
    public partial class FrmMain : BaseForm
    {
        #region 窗体控件
        private bool _isRefundingFlicker;
        private bool _isCloseFlicker;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel1;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.PanelControl panelControl3;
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
        private DevExpress.XtraBars.BarSubItem barSubShopInfo;
        private DevExpress.XtraBars.BarButtonItem btnBuyerReMarkToBZ;
        private DevExpress.XtraBars.BarButtonItem btnDlyNoToBZ;
        private DevExpress.XtraBars.PopupMenu ppBZ;
        private DevExpress.XtraBars.BarButtonItem btnExportFH;
        private DevExpress.XtraBars.PopupMenu ppExPortFH;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl lblMore;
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
        private DevExpress.XtraBars.BarButtonItem btnFCFH;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private System.Windows.Forms.LinkLabel lnkSMSLog;
        private System.Windows.Forms.LinkLabel lnkSMSTemplate;
        private System.Windows.Forms.LinkLabel lnkDlyNotice;
        private DevExpress.XtraEditors.PictureEdit picRegisterMsg;
        private System.Windows.Forms.ImageList imgsColors;
        private DevExpress.XtraBars.BarButtonItem barbtnRefunding;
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
        private DevExpress.XtraBars.BarSubItem barSubRemark;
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
        private DevExpress.XtraBars.BarButtonItem barbtnDlyTemplateSetting;
        private DevExpress.XtraBars.BarButtonItem barButtonItem41;
        private DevExpress.XtraBars.BarButtonItem barButtonItem42;
        private DevExpress.XtraBars.BarSubItem barskinSubItem;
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
        private DevExpress.XtraBars.BarButtonItem barbtnmorehelp;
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
        private DevExpress.XtraBars.BarButtonItem btnImportLSCSV;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup LashouGroup;
        private DevExpress.XtraBars.BarButtonItem btnImportTBFXCSV;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup TBFXGroup;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.LinkLabel lnkWaitPayNotice;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.LinkLabel lnkOtherNotice;
        private DevExpress.XtraBars.BarButtonItem miDeleteChecked;
        private DevExpress.XtraBars.BarButtonItem btnTaoTuan;
        private DevExpress.XtraBars.BarButtonItem btnTaoGift;
        private DevExpress.XtraBars.BarButtonItem btnGuangGao;
        private DevExpress.XtraBars.BarButtonItem barbtnMarketing;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.LinkLabel lnkLastOneMonth;
        private System.Windows.Forms.LinkLabel lnkLastThreeMonthNew;
        private System.Windows.Forms.LinkLabel lnkLastThreeMonthOld;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private System.Windows.Forms.LinkLabel lnkMarketing;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup21;
        private DevExpress.XtraBars.BarButtonItem barBtnBackupDly;
        private DevExpress.XtraBars.BarButtonItem miEmsPrintSetting;
        private DevExpress.XtraBars.BarButtonItem barBtnYunShengYi;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgYunShengYi;
        private DevExpress.XtraBars.Ribbon.RibbonPage rPageTrial;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rPageGroupTrail;
        private DevExpress.XtraBars.BarButtonItem barBtnTrail;
        private DevExpress.XtraBars.BarButtonItem miDlyTemplateM;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup22;
        private DevExpress.XtraBars.BarEditItem barEditSearch;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraBars.BarEditItem barEditCha;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit2;
        private DevExpress.XtraBars.BarButtonItem barBtnDlyManage;
        private DevExpress.XtraBars.BarButtonItem miClearHistory;
        private DevExpress.XtraBars.BarButtonItem barbtnResend;
        private DevExpress.XtraBars.BarButtonItem barbtnCheckReachable;
        private DevExpress.XtraBars.BarButtonItem miEmsExpressNoImport;
        private DevExpress.XtraBars.BarButtonItem barbtnSynchEmsNo;
        #endregion

        /// <summary>
        /// 记录ribbon顶层页
        /// </summary>
        private List<DevExpress.XtraBars.Ribbon.RibbonPage> _pages;

        #region 窗体级实例成员
        /// <summary>
        /// 当前窗口的实例
        /// </summary>
        static FrmMain _instance;
        /// <summary>
        /// 报表参数值是否已初始化
        /// </summary>
        bool _reportParmsInit = false;
        /// <summary>
        /// 订单状态是否已发生了改变
        /// </summary>
        bool _changeStatus = false;
        /// <summary>
        /// 是否拿到了新的交易
        /// </summary>
        bool _hasNewTrade = false;

        List<Garroren.Model.AppConfigInfo> appconfigList;

        private System.Windows.Forms.Timer timerTodayFocus;
        private bool hasPrintOnlyone;
        private bool kdandfhflag;
        private int GetSMSNumTimes;
        private LorbeTix.PaiPai.FrmMessage frm;
        #endregion

        #region 导出导入快递单模板
        /// <summary>
        /// Import runs in five stages: pick one backup file, unzip it into a fresh temporary
        /// folder, process each extracted subfolder (detect name clashes, ask the user, copy),
        /// delete the temporary folder, then report how many subfolders were imported and skipped.
        /// Counts are per subfolder, not per file.
        /// </summary>
        void miImportDlyTemp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog();
            dlg.InitialDirectory = SysConfig.TemplateFilePath;
            dlg.Title = "选择淘打快递单模板备份文件...";
            dlg.Filter = string.Format("淘打快递单模板备份文件(*.{0})|*.{0}", EXT_BAK);
            dlg.Multiselect = false;
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                //解压文件
                string tmpDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                // The folder name is a new GUID in "N" format (32 hex digits, no hyphens), so each
                // import gets its own folder and this existence check is normally false.
                if (!Directory.Exists(tmpDir))
                {
                    Directory.CreateDirectory(tmpDir);
                }
                try
                {
                    // If unzipping fails, a warning suggests the backup format may be wrong and
                    // the handler returns before anything is copied into the template or picture
                    // folders.
                    UnZipFile(dlg.FileName, tmpDir);

                }
                catch (Exception ex)
                {
                    UIHelper.ShowMessage(string.Format("解压备份文件时出错：\r\n{0}\r\n请确保您打开的备份文件格式正确！"
                       , ex.Message), "错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                string templateFilePath = SysConfig.TemplateFilePath;
                // Destinations: files ending in .ptf go to the template folder, and every other
                // file goes to the "bpic" folder under the web root path.
                string bmpFilePath = Path.Combine(SysConfig.WebRootPath,"bpic");

                // Only the immediate subfolders of the extracted archive are processed. Files
                // lying directly in the archive root, or nested deeper than one level, are never
                // copied. The folder count here is also the base for the final imported count.
                string[] tmpSubDirs = Directory.GetDirectories(tmpDir);

                // These three values carry state across the loop. For example, with three
                // subfolders: the first clashes and the user picks SkipAll, the second clashes and
                // is skipped without a prompt, and the third has no clash and is copied, giving
                // skipedCount 2 and one import.
                bool isSkipAll = false;
                bool isOverrideAll = false;
                int skipedCount = 0;
                try
                {
                    foreach (string sDir in tmpSubDirs)
                    {
                        string[] files = Directory.GetFiles(sDir);
                        //判断目标地址中是否存在同名文件
                        bool hasSameemFile = false;
                        // Once the user has chosen OverrideAll, the clash scan is not run at all,
                        // so every remaining subfolder is copied with overwrite and no further
                        // prompts appear.
                        if (!isOverrideAll)
                        {
                            foreach (string file in files)
                            {
                                // The extension test ignores case, so ".PTF" is treated as a
                                // template. A single matching name in the destination marks the
                                // whole subfolder as clashing, and the scan stops at the first
                                // match.
                                if (file.EndsWith(".ptf", StringComparison.OrdinalIgnoreCase))
                                {
                                    //是模板文件
                                    if (File.Exists(Path.Combine(templateFilePath, Path.GetFileName(file))))
                                    {
                                        hasSameemFile = true;
                                        break;
                                    }
                                }
                                else
                                {
                                    //是图片文件
                                    if (File.Exists(Path.Combine(bmpFilePath, Path.GetFileName(file))))
                                    {
                                        hasSameemFile = true;
                                        break;
                                    }
                                }
                            }
                        }
                        // A clashing subfolder is either skipped silently (SkipAll chosen earlier)
                        // or triggers a prompt. A subfolder without a clash always goes straight
                        // to the copy step.
                        if (hasSameemFile)
                        {
                            //如果已跳过所有模板，则不提示，直接跳过
                            if (isSkipAll)
                            {
                                skipedCount++;
                                continue;
                            }
                            //获取用户意见
                            if (!isOverrideAll)
                            {
                                //询问导入方式
                                FrmFileOverrideOption frmSkip = new FrmFileOverrideOption();
                                // The text shows the subfolder's last path segment after the final
                                // backslash, which is the template's folder name inside the
                                // archive.
                                frmSkip.MsgText = string.Format("快递单模板【{0}】或其背景图片已经存在，您要跳过还是覆盖原有文件？", sDir.Substring(sDir.LastIndexOf("\\") + 1));
                                frmSkip.ShowDialog(this);
                                // OverrideAll sets the flag and falls through to copy this
                                // subfolder. Skip and SkipAll both count it as skipped and
                                // continue, and SkipAll also suppresses later prompts. Any other
                                // choice falls through and copies only this subfolder,
                                // overwriting.
                                if (frmSkip.OverrideOption == OverrideOption.OverrideAll)
                                {
                                    isOverrideAll = true;
                                }
                                else if (frmSkip.OverrideOption == OverrideOption.Skip)
                                {
                                    //跳过本次导入
                                    skipedCount++;
                                    continue;
                                }
                                else if (frmSkip.OverrideOption == OverrideOption.SkipAll)
                                {
                                    //跳过本次导入
                                    skipedCount++;
                                    //不再提示，直接跳过所有已存在的模板
                                    isSkipAll = true;
                                    continue;
                                }
                            }
                        }

                        //拷贝文件
                        foreach (string file in files)
                        {
                            // The same extension split as the clash scan decides the target
                            // folder. The overwrite flag is true, so existing files with the same
                            // name are replaced once the user has not chosen to skip.
                            if (file.EndsWith(".ptf", StringComparison.OrdinalIgnoreCase))
                            {
                                //是模板文件，拷贝到模板文件夹
                                File.Copy(file, Path.Combine(templateFilePath, Path.GetFileName(file)), true);
                            }
                            else
                            {
                                //是图片文件，拷贝到图片文件夹
                                File.Copy(file, Path.Combine(bmpFilePath, Path.GetFileName(file)), true);
                            }
                        }
                    }

                    //删除临时目录
                    if (Directory.Exists(tmpDir))
                    {
                        // The temporary folder and everything in it is removed recursively, and
                        // only after every subfolder has been handled without an exception.
                        Directory.Delete(tmpDir, true);
                    }

                    // Imported count is the subfolder count minus skipped. For example, 5
                    // subfolders with 2 skipped gives "成功导入 3 个模板，跳过 2 个模板".
                    string msg = string.Format("导入模板完成，成功导入 {0} 个模板，跳过 {1} 个模板。", tmpSubDirs.Length - skipedCount
                        , skipedCount);

                    // The cloud backup offer appears only when at least one template was imported
                    // and TBApi.IsSubscribed is true. In that case the result text is shown inside
                    // the Yes/No question, so answering No ends the handler with no further
                    // message.
                    if (tmpSubDirs.Length - skipedCount > 0 && TBApi.IsSubscribed)
                    {
                        msg += "\r\n将快递单模板备份至云存储，方便以后轻松还原，是否立即备份？";
                        if (UIHelper.ShowMessage(msg, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                            == DialogResult.Yes)
                        {
                            // The backup window opens modelessly with Show, so this handler
                            // returns while that window stays open.
                            FrmBackupTemplate frm = new FrmBackupTemplate();
                            frm.StartPosition = FormStartPosition.CenterScreen;
                            frm.Show();
                        }
                    }
                    else
                    {
                        UIHelper.ShowMessage(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                catch (Exception ex)
                {
                    // Any IO error while scanning, copying or deleting lands here. Files already
                    // copied before the error stay in their destination folders.
                    UIHelper.ShowMessage(string.Format("导入模板时出错：\r\n{0}", ex.Message), "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
        }
        /// <summary>
        /// Export loads every selected .ptf through KDPrintTemplate.LoadFromFile, then asks where
        /// to save. ZipFiles writes all loaded templates into that one backup file, and the user
        /// can then open Explorer with the new file selected.
        /// </summary>
        void miExportDlyTemp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog();
            dlg.InitialDirectory = SysConfig.TemplateFilePath;
            dlg.Title = "选择要导出的淘打快递单模板文件(可多选)...";
            dlg.Filter = "淘打快递单模板文件(*.ptf)|*.ptf";
            dlg.Multiselect = true;
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                List<KDPrintTemplate> templates = new List<KDPrintTemplate>();
                // Every selected file is loaded before the save dialog appears, so the templates
                // are read even if the user then cancels saving.
                foreach (string file in dlg.FileNames)
                {
                    KDPrintTemplate template = KDPrintTemplate.LoadFromFile(file);
                    templates.Add(template);
                }
                System.Windows.Forms.SaveFileDialog bakDlg = new System.Windows.Forms.SaveFileDialog();
                bakDlg.Title = "选择保存路径...";
                bakDlg.Filter = string.Format("淘打快递单模板备份文件(*.{0})|*.{0}", EXT_BAK);
                // The save dialog starts in the user's Documents folder with a default file name,
                // and its filter uses the same EXT_BAK extension that the import dialog expects.
                bakDlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                bakDlg.FileName = "淘打快递单模板备份";
                if (bakDlg.ShowDialog(this) == DialogResult.OK)
                {

                    ZipFiles(templates, bakDlg.FileName);

                    if (UIHelper.ShowMessage("成功导出快递单模板备份文件。\r\n是否打开查看？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                        == DialogResult.Yes)
                    {
                        try
                        {
                            // Passing "/select," plus the full path makes Explorer open the
                            // containing folder with the backup file highlighted. A failure to
                            // start Explorer is shown to the user rather than thrown.
                            Process.Start("Explorer", "/select," + bakDlg.FileName);
                        }
                        catch (Exception ex)
                        {
                            UIHelper.ShowMessage(ex.Message, "打开文件夹出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                // The save dialog is disposed whether or not the user confirmed it, and the open
                // dialog is disposed after the whole block.
                bakDlg.Dispose();
            }
            dlg.Dispose();
        }
        #endregion
        #region 工具栏按钮事件

        /// <summary>
        /// Opens LockPrinterForm modally with its tab control switched to the second page (index
        /// 1). Controls[name] searches only the form's direct children by Name, so the form must
        /// have a direct child named "tabCtlLogin"; otherwise the cast yields null and the index
        /// assignment throws.
        /// </summary>
        void miPrintTestPage_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            //锁定本版打印机
            LockPrinterForm frm = new LockPrinterForm();
            DevExpress.XtraTab.XtraTabControl tabCtlLogin = (DevExpress.XtraTab.XtraTabControl)frm.Controls["tabCtlLogin"];
            tabCtlLogin.SelectedTabPageIndex = 1;
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.ShowDialog();

        }


        /// <summary>
        /// Export is handed entirely to the order list control's ExportView, which works on
        /// whatever that control currently shows.
        /// </summary>
        void miExport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ucPaiPaiDataList1.ExportView();
        }

        #endregion
        /// <summary>
        /// Each timer tick passes true, so besides the 20-minute session requests, every tick is
        /// also allowed to run the data file size check until that check has completed once.
        /// </summary>
        void _timerStat_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            SubmitStat(true);
        }
        #region 统计提交
        /// <summary>
        /// Two independent steps share this method. The first step's exceptions are swallowed, so
        /// it never stops the second. isClearHistory only gates the second step, and
        /// _isRemindedClear makes that step run to completion at most once while the flag stays
        /// set.
        /// </summary>
        private void SubmitStat(bool isClearHistory)
        {
            //当登录拍拍时，每20分钟发送一次请求当前卖家的请求
            //目的是为了避免Session过期，忽略返回结果，任何异常都不处理
            try
            {
                DateTime curDate = DateTime.Now;
                // Throttle example: if the last request was at 10:00, a call at 10:15 (15 minutes)
                // sends nothing, and a call at 10:21 (21 minutes) sends requests and moves the
                // timestamp to 10:21.
                if (curDate.Subtract(_lastRequestTime).TotalMinutes >= 20)
                {
                    //只提交拍拍KEY，如果是淘宝KEY，超过应用时间后会收到系统通知重新订购的信息
                    foreach (LorbeTix.Data.LoginInfo userInfo in UserService.LoginUsers)
                    {
                        // A request is sent only for logged-in users marked as PaiPai and not
                        // TaoBao. A user with both flags set is skipped.
                        if (!userInfo.IsTaoBao
                            && userInfo.IsPaiPai)
                        {
                            //是拍拍
                            LorbeTix.Biz.PPApi.RequestAvoidExpired(userInfo);
                        }
                    }
                    // The timestamp moves only after every request has been sent. If one request
                    // throws, the catch below skips this line, so the next call retries all users.
                    _lastRequestTime = System.DateTime.Now;
                }
                // This timestamp is set on every call that gets this far, whether or not the
                // 20-minute branch ran.
                _lastGarrorenLogTime = System.DateTime.Now;
                
            }
            catch { }
            //检查淘打快递单数据文件是否超过60M
            if (isClearHistory && !_isRemindedClear)
            {
                try
                {
                    string sProFileName = SysConfig.FXConfigFile;
                    //与ini文件的分区名
                    string strSection = "setting";
                    //与ini文件的键名
                    string strKey = "NextClearHistory";

                    // Reads the NextClearHistory key from the "setting" section of the INI file.
                    // When the key is missing, the default is DateTime.MinValue in "yyyy-MM-dd
                    // HH:mm:ss" form, so the date comparison below treats the check as due.
                    string sz = IniAccess.GetString(sProFileName, strSection, strKey, DateTime.MinValue.ToString("yyyy-MM-dd HH:mm:ss"));
                    DateTime nextDate;
                    // If parsing fails, TryParse leaves nextDate at DateTime.MinValue, which has
                    // the same effect as a missing key: the size check runs.
                    DateTime.TryParse(sz, out nextDate);
                    // The size check runs only when the stored date is now or already past. A
                    // future date skips it, and the flag below still gets set.
                    if (nextDate.CompareTo(DateTime.Now) <= 0)
                    {
                        string filename = Path.Combine(SysConfig.RootPath, @"Data\data");
                        FileInfo fi = new FileInfo(filename);
                        // Integer division truncates bytes to whole megabytes. For example,
                        // 62,914,559 bytes gives 59 and no prompt, while 62,914,560 bytes (exactly
                        // 60 × 1024 × 1024) gives 60 and opens the clear-history window.
                        if (fi.Length / 1024 / 1024 >= 60)
                        {
                            OpenClearHistory();
                        }
                    }
                    // The flag is set after a completed check whether or not the prompt appeared,
                    // so later calls skip this block. If the data file is missing, FileInfo.Length
                    // throws before this line, the empty catch swallows it, and the check is
                    // retried on the next call.
                    _isRemindedClear = true;
                }
                catch { }
            }

        }
        #endregion
    }
}
