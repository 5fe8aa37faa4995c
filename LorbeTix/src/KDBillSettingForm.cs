/*
 * Loads print options from config into the dialog's controls, lets the user edit them, and writes
 * them back only when OK is pressed. Which shop the per-shop values are read for and written to is
 * decided by the cmbShops selection, and _filterWords holds that shop's filter words in memory
 * between loading, the keyword popup and saving. The same form also exports chosen templates into
 * one zip archive and imports such an archive. Import unpacks the archive into a temp folder,
 * checking every entry path, then copies each template folder to its targets, asking how to handle
 * files that already exist.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Garroren.Model;
using Garroren.Utility;
using LorbeTix.Data;
using LorbeTix.Helper;
using LorbeTix.Biz;
using LorbeTix.Designer;
using SoldaRia;

namespace LorbeTix
{
    /// <summary>
    /// Print settings dialog. Per-shop options are stored with UIHelper.SetConfig against the
    /// selected shop. The margins and the auto-newline option use SetConfigByKey and are shared by
    /// all shops.
    /// </summary>
    public class KDBillSettingForm : BaseForm
    {
        /// <summary>
        /// Extension of waybill template backup archives. Export and import both build their file
        /// filters from it, so changing it hides older backups in the import dialog.
        /// </summary>
        string extBak = "tet";
        /// <summary>
        /// Filter words for the shop being edited. Set by LoadShopSetting and by the keyword popup,
        /// and read only by SaveData, so it lives in memory until OK.
        /// </summary>
        string _filterWords;
        List<DlyCorpInfo> _dlyCorpList;

        /// <summary>
        /// Owns imgsFlags, which is the only component created with this container; Dispose
        /// releases it through here.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox5;
        /// <summary>
        /// Both margin editors accept -50 to 100 in steps of 0.1, as set in InitializeComponent,
        /// and show one decimal place.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit txtUDMargin;
        private DevExpress.XtraEditors.SpinEdit txtLRMargin;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit rbtPageOnPrinter;
        private DevExpress.XtraEditors.CheckEdit rbtPageCustom;
        private DevExpress.XtraEditors.CheckEdit chkGPBn;
        private DevExpress.XtraEditors.CheckEdit chkGPMemo;
        private DevExpress.XtraEditors.CheckEdit chkGPNums;
        private DevExpress.XtraEditors.CheckEdit chkGPProps;
        private DevExpress.XtraEditors.CheckEdit chkGPName;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.CheckEdit chkMemoPrintNo;
        /// <summary>
        /// Filled in code rather than in the designer: a blank entry followed by one entry per flag
        /// value, each holding the enum value as an int.
        /// </summary>
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbFlags;
        /// <summary>
        /// Images are matched to flags by position, so reordering these images in the designer
        /// changes the picture each flag shows.
        /// </summary>
        private System.Windows.Forms.ImageList imgsFlags;
        private System.Windows.Forms.GroupBox groupBox6;
        private DevExpress.XtraEditors.SimpleButton btnDesign;
        private System.Windows.Forms.GroupBox groupBox3;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.PictureEdit pictureEdit4;
        private DevExpress.XtraEditors.PictureEdit pictureEdit3;
        private DevExpress.XtraEditors.PictureEdit pictureEdit2;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private DevExpress.XtraTab.XtraTabControl tabCtlLogin;
        private DevExpress.XtraTab.XtraTabPage pgPersonal;
        private DevExpress.XtraTab.XtraTabPage pgCommon;
        private DevExpress.XtraEditors.LabelControl labelControl24;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        /// <summary>
        /// Holds LoginInfo objects, and a LoginInfo is passed where LoadShopSetting expects a
        /// ShopInfo.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cmbShops;
        private System.Windows.Forms.LinkLabel lnkCopyDlySetting;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.SimpleButton btnDlyCorp;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.CheckEdit chkAutoNewline;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.SimpleButton btnDlyTemplateM;

        public KDBillSettingForm()
        {
            // Creates the controls and wires cmbShops.SelectedIndexChanged, so it must run before
            // anything below touches a control.
            InitializeComponent();
            // Fill the flag list before LoadData, because LoadShopSetting selects an item in it by
            // id.
            FillImageComboItems(cmbFlags, imgsFlags, Enum.GetValues(typeof(PaiPaiFlags)), new PaiPaiFlagsHelper(), true, true);
            LoadData();
        }

        #region private

        /// <summary>
        /// Adds one blank entry, then one entry per enum value. Each enum value gets image index 0,
        /// 1, 2... in enum order, so the images in the list must follow the order of the enum
        /// values.
        /// </summary>
        private void FillImageComboItems(DevExpress.XtraEditors.ImageComboBoxEdit cmb, ImageList images, Array enumValues, EnumNameHelper nameHelper, bool showText, bool clearExists)
        {
            // With clearExists false, the new entries, including another blank one, are appended
            // after whatever the combo already holds.
            if (clearExists)
            {
                cmb.Properties.Items.Clear();
            }
            // Counts positions, not enum values, so a value's image depends only on where it
            // appears in enumValues.
            int imgIndex = 0;

            // Blank first entry with image index 900, which lies past the images in imgsFlags.
            cmb.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", string.Empty, 900));

            // Unboxing to int only works for enums whose underlying type is int; any other type
            // throws InvalidCastException here.
            foreach (int value in enumValues)
            {
                // Example: the third value in enumValues gets image index 2 and keeps its own int
                // value as the item value, whatever that number is.
                cmb.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(showText ? nameHelper.GetName(value) : "", value, imgIndex++));
            }
            // Set after the items are added; every item's image index is looked up in this list.
            cmb.Properties.SmallImages = images;
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        private void LoadData()
        {
            // Adds the login objects themselves, so the SelectedItem set below can match
            // CurrentShop.
            foreach (LoginInfo li in UserService.LoginUsers)
            {
                cmbShops.Properties.Items.Add(li);
            }
            // Prefers the shop that is current elsewhere in the program, so the dialog opens on
            // it.
            if (UserService.CurrentShop != null)
            {
                cmbShops.SelectedItem = UserService.CurrentShop;
            }
            else
            {
                // Falls back to the first login when no shop is current.
                cmbShops.SelectedIndex = 0;
            }
            // Null when no shop is selected; LoadShopSetting then returns at once and the controls
            // keep their designer defaults.
            LoginInfo selectedShop = cmbShops.SelectedItem as LoginInfo;
            
            //整体偏移
            txtLRMargin.Text = UIHelper.GetConfigByKey("KDS.LRMargin");
            // Written as raw config strings; SaveData parses whatever the editors hold when it
            // saves.
            txtUDMargin.Text = UIHelper.GetConfigByKey("KDS.UDMargin");

            // Passes the selection read back from the combo, so a shop that could not be selected
            // leads to null and nothing is loaded.
            LoadShopSetting(selectedShop);
        }

        /// <summary>
        /// Writes every option and returns false only when no shop is selected. In that case
        /// nothing is written, including the shared margins.
        /// </summary>
        private bool SaveData()
        {
            // Per-shop values go to the shop in the combo at save time, which after a copy from
            // another shop is still the originally selected shop.
            LoginInfo li = cmbShops.SelectedItem as LoginInfo;
            if (li == null)
            {
                UIHelper.ShowMessage("请选择要设置的店铺。", "提示");
                cmbShops.Focus();
                pgPersonal.Focus();
                // Returning early keeps every in-memory edit, so the user can pick a shop and
                // press OK again.
                return false;
            }
            //整体偏移
            UIHelper.SetConfigByKey("KDS.LRMargin", ConvertHelper.ParseFloat(txtLRMargin.Text, 0).ToString());
            // Text that does not parse as a number is stored as 0; for example "1.5" is stored as
            // the float 1.5 converted back to text.
            UIHelper.SetConfigByKey("KDS.UDMargin", ConvertHelper.ParseFloat(txtUDMargin.Text, 0).ToString());

            //说明信息
            UIHelper.SetConfig("KDS.GPBn", chkGPBn.Checked ? "Y" : "N", li);
            // Each checkbox is stored as "Y" or "N", and LoadShopSetting treats anything other
            // than "Y", including a missing key, as unchecked.
            UIHelper.SetConfig("KDS.GPName", chkGPName.Checked ? "Y" : "N", li);
            UIHelper.SetConfig("KDS.GPProps", chkGPProps.Checked ? "Y" : "N", li);
            UIHelper.SetConfig("KDS.GPNums", chkGPNums.Checked ? "Y" : "N", li);
            UIHelper.SetConfig("KDS.GPMemo", chkGPMemo.Checked ? "Y" : "N", li);
            // Shared by all shops, even though it is shown and loaded together with the per-shop
            // options.
            UIHelper.SetConfigByKey("KDS.AutoNewline", chkAutoNewline.Checked ? "Y" : "N");

            //其它
            UIHelper.SetConfig("KDS.MemoPrintNo", chkMemoPrintNo.Checked ? "Y" : "N", li);
            // The chosen flag's int value is stored as text, so it must stay in step with the
            // values FillImageComboItems put into cmbFlags.
            int flag = UIHelper.GetSelectedID(cmbFlags);
            // 900 is stored when GetSelectedID gives -1. LoadShopSetting also falls back to 900
            // when the stored value does not parse.
            UIHelper.SetConfig("KDS.FlagAfterPrint", flag == -1 ? "900" : flag.ToString(), li);
            // Null is stored as an empty string so the key is always written.
            UIHelper.SetConfig("KDS.Filter", _filterWords == null ? "" : _filterWords, li);

            return true;
        }

        #endregion

        /// <summary>
        /// Saves and closes only through DialogResult; nothing else here closes the dialog.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // DialogResult is set only after a successful save, so the dialog stays open when no
            // shop is selected.
            if (SaveData())
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without writing anything, so changes to the controls and to _filterWords are
            // lost.
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnDlyTemplateM_Click(object sender, EventArgs e)
        {
            FrmTemplateManage frm = new FrmTemplateManage();
            frm.StartPosition = FormStartPosition.CenterScreen;
            // Shown modeless and not owned by this dialog, so it can stay open while settings are
            // edited.
            frm.Show();
        }

        private void btnDesign_Click(object sender, EventArgs e)
        {
            FrmDesigner frm = new FrmDesigner();
            frm.StartPosition = FormStartPosition.CenterScreen;
            // Also modeless, like the template manager.
            frm.Show();
        }

        private void mibtnTemplateImport_Click(object sender, EventArgs e)
        {
            TBTemplateConvert frmTemplateConvert = new TBTemplateConvert();
            // Modal; this dialog waits until the conversion form closes.
            frmTemplateConvert.ShowDialog();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the popup just below the link, in screen coordinates.
            Point pt = groupBox2.PointToScreen(linkLabel1.Location);
            pt.Y += linkLabel1.Height;
            // The popup receives the computed screen point and starts empty when no words are
            // loaded.
            FrmKeyWordsSetting frm = new FrmKeyWordsSetting(pt);
            if (!string.IsNullOrEmpty(_filterWords))
            {
                frm.FilterWords = _filterWords;
            }
            // Edits are kept only on OK, and only in memory. They reach the config when this
            // dialog is saved, and switching shops before that replaces them with the new shop's
            // stored words.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                _filterWords = frm.FilterWords;
            }
        }

        /// <summary>
        /// Copies another shop's settings into the controls without changing the selected shop.
        /// Saving then writes them to the shop in cmbShops.
        /// </summary>
        private void lnkCopyDlySetting_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Point pt = pgPersonal.PointToScreen(lnkCopyDlySetting.Location);
            pt.Y += lnkCopyDlySetting.Height;
            // Location is relative to pgPersonal because the link sits on that page.
            FrmSelectShop frm = new FrmSelectShop(pt);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // LoadShopSetting also replaces _filterWords with the other shop's words, and it
                // returns at once if no shop is given.
                ShopInfo shop = frm.SelectedShop;
                LoadShopSetting(shop);
            }
        }

        /// <summary>
        /// 按不同的店铺加载个性设置
        /// </summary>
        /// <param name="shopInfo"></param>
        private void LoadShopSetting(ShopInfo shopInfo)
        {
            // A null shop leaves every control and _filterWords as they are.
            if (shopInfo == null)
                return;
            //说明信息            
            chkGPBn.Checked = UIHelper.GetConfig("KDS.GPBn", shopInfo) == "Y";
            // Per-shop values are read with the same shop object, so copying from another shop
            // fills these controls from that shop's keys.
            chkGPName.Checked = UIHelper.GetConfig("KDS.GPName", shopInfo) == "Y";
            chkGPProps.Checked = UIHelper.GetConfig("KDS.GPProps", shopInfo) == "Y";
            chkGPNums.Checked = UIHelper.GetConfig("KDS.GPNums", shopInfo) == "Y";
            chkGPMemo.Checked = UIHelper.GetConfig("KDS.GPMemo", shopInfo) == "Y";
            // Loaded again on every shop switch, although the value is not per shop.
            chkAutoNewline.Checked = UIHelper.GetConfigByKey("KDS.AutoNewline") == "Y";

            //其它
            chkMemoPrintNo.Checked = UIHelper.GetConfig("KDS.MemoPrintNo", shopInfo) == "Y";
            // Example: a stored "abc" or a missing value parses to the fallback 900, the same
            // value SaveData writes when no flag is chosen.
            int flag = ConvertHelper.ParseInt(UIHelper.GetConfig("KDS.FlagAfterPrint", shopInfo), 900);
            UIHelper.SelectById(cmbFlags, flag);
            // Taken as returned by config; the keyword popup only receives it when it is not
            // empty.
            _filterWords = UIHelper.GetConfig("KDS.Filter", shopInfo);
        }

        /// <summary>
        /// Switching shops reloads every control from stored config, so unsaved changes made for
        /// the previous shop are dropped.
        /// </summary>
        private void cmbShops_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoginInfo li = cmbShops.SelectedItem as LoginInfo;
            // LoadShopSetting ignores a null selection, so clearing the combo changes nothing.
            LoadShopSetting(li);
        }

        private void btnDlyCorp_Click(object sender, EventArgs e)
        {
            FrmDlyCorp frm = new FrmDlyCorp();
            frm.StartPosition = FormStartPosition.CenterParent;
            // Modal and centered on this dialog.
            frm.ShowDialog();
        }

        /// <summary>
        /// Exports the chosen .ptf templates and their background images into a single archive.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {            
            OpenFileDialog ofdTemplates = new OpenFileDialog();
            ofdTemplates.InitialDirectory = SysConfig.TemplateFilePath;
            ofdTemplates.Title = "选择要导出的快递单模板文件(可多选)...";
            ofdTemplates.Filter = "快递单模板文件(*.ptf)|*.ptf";
            ofdTemplates.Multiselect = true;
            // Export needs two confirmations: the templates to pack, then where to save the
            // archive.
            if (ofdTemplates.ShowDialog(this) == DialogResult.OK)
            {
                List<KDPrintTemplate> templates = new List<KDPrintTemplate>();
                foreach (string file in ofdTemplates.FileNames)
                {
                    // Every chosen file is loaded before the save dialog opens, so ZipFiles gets
                    // the template objects, not file paths.
                    KDPrintTemplate tpl = KDPrintTemplate.LoadFromFile(file);
                    templates.Add(tpl);
                }
                
                // The save filter uses extBak, the same extension import looks for.
                SaveFileDialog sfdbackup = new SaveFileDialog();
                sfdbackup.Title = "选择保存路径...";
                sfdbackup.Filter = string.Format("快递单模板备份文件(*.{0})|*.{0}", extBak);
                sfdbackup.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                sfdbackup.FileName = "快递单模板备份";
                if (sfdbackup.ShowDialog(this) == DialogResult.OK)
                {
                    // The archive is written at the chosen path, replacing a file already there.
                    ZipFiles(templates, sfdbackup.FileName);
                    if (DialogResult.Yes == UIHelper.ShowMessage("成功导出快递单模板备份文件。\r\n是否打开查看？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        try
                        {
                            // "/select," makes Explorer open the folder with the archive
                            // highlighted.
                            System.Diagnostics.Process.Start("Explorer", "/select," + sfdbackup.FileName);
                        }
                        catch (Exception ex)
                        {
                            UIHelper.ShowMessage(ex.Message, "打开文件夹出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                // Disposed whether or not a file was saved.
                sfdbackup.Dispose();
            }
            ofdTemplates.Dispose();
        }

        /// <summary>
        /// Imports a backup archive. Each top-level folder in it is one template. .ptf files are
        /// copied to the template folder and every other file goes to the bpic folder under the web
        /// root.
        /// </summary>
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofdBackup = new OpenFileDialog();
            // Starts in the template folder, although the archive is usually saved to the user's
            // documents folder.
            ofdBackup.InitialDirectory = SysConfig.TemplateFilePath;
            ofdBackup.Title = "选择快递单模板备份文件...";
            ofdBackup.Filter = string.Format("快递单模板备份文件(*.{0})|*.{0}", extBak);
            ofdBackup.Multiselect = false;
            if (ofdBackup.ShowDialog(this) == DialogResult.OK)
            {
                // Archives are unpacked into this fixed temp subfolder, which the import removes
                // after a successful copy.
                string tpFolder = System.IO.Path.Combine(SysConfig.TmpFolderPath, "template");
                if (!System.IO.Directory.Exists(tpFolder))
                {
                    System.IO.Directory.CreateDirectory(tpFolder);
                }

                try
                {
                    // GetEntryPath throws for an entry pointing outside tpFolder; that and any
                    // other unzip error stop the import here, before anything is copied, leaving
                    // tpFolder in place.
                    UnZipFile(ofdBackup.FileName, tpFolder);
                }
                catch (Exception ex)
                {
                    UIHelper.ShowMessage(string.Format("解压备份文件时出错：\r\n{0}\r\n请确保您打开的备份文件格式正确！", ex.Message), "错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                string tplFolder = SysConfig.TemplateFilePath;
                // Both target folders must already exist; File.Copy into a missing folder throws
                // and is reported by the catch below.
                string picFolder = System.IO.Path.Combine(SysConfig.WebRootPath, "bpic");

                // The imported and skipped counts are based on these folders, so a folder with no
                // files still counts as a template.
                string[] sourceFolders = System.IO.Directory.GetDirectories(tpFolder);
                // isSkipAll and isOverrideAll last for the rest of this import once the user
                // chooses them.
                bool isSkipAll = false;
                bool isOverrideAll = false;
                int skipedCount = 0;
                try
                {
                    foreach (string tplDir in sourceFolders)
                    {
                        // Only files directly in each template folder are copied; deeper
                        // subfolders are ignored.
                        string[] files = System.IO.Directory.GetFiles(tplDir);
                        bool isExist = false;
                        // Once the user picks "override all", the existence check is skipped for
                        // the remaining folders.
                        if (!isOverrideAll)
                        {
                            //判断原有目录下或图片目录下是否已经存在要导入的文件
                            foreach (string tplFile in files)
                            {
                                // The extension test ignores case, so "A.PTF" is treated as a
                                // template and checked against tplFolder.
                                if (tplFile.EndsWith(".ptf", StringComparison.OrdinalIgnoreCase))
                                {
                                    // A folder counts as existing if any one of its files already
                                    // exists at its target. The scan stops at the first match.
                                    isExist = System.IO.File.Exists(System.IO.Path.Combine(tplFolder, System.IO.Path.GetFileName(tplFile)));
                                    if (isExist)
                                    {
                                        break;
                                    }
                                }
                                else
                                {
                                    // Any file that is not a template is checked against the bpic
                                    // folder, where it would be copied.
                                    isExist = System.IO.File.Exists(System.IO.Path.Combine(picFolder, System.IO.Path.GetFileName(tplFile)));
                                    if (isExist)
                                    {
                                        break;
                                    }
                                }
                            }
                        }

                        // Without isOverrideAll the existence check ran, so isExist is true only
                        // when at least one file already exists.
                        if (isExist)
                        {//如果模板存在
                            if (isSkipAll)
                            {
                                skipedCount++;
                                continue;
                            }
                            // Any choice other than Skip or SkipAll falls through and copies this
                            // folder's files over the existing ones.
                            if (!isOverrideAll)
                            {
                                FrmFileOverrideOption frm = new FrmFileOverrideOption();
                                // The folder name is the template name, because ZipFiles names
                                // each folder after the template file without its extension.
                                frm.MsgText = string.Format("快递单模板【{0}】或其背景图片已经存在，您要跳过还是覆盖原有文件？", tplDir.Substring(tplDir.LastIndexOf("\\") + 1));
                                frm.ShowDialog(this);
                                // Example with three existing templates: Skip on the first counts
                                // 1 skipped, OverrideAll on the second copies it and turns off
                                // checks, and the third is copied without asking, giving 2
                                // imported and 1 skipped.
                                if (frm.OverrideOption == OverrideOption.OverrideAll)
                                {
                                    isOverrideAll = true;
                                }
                                else if (frm.OverrideOption == OverrideOption.Skip)
                                {
                                    skipedCount++;
                                    continue;
                                }
                                else if (frm.OverrideOption == OverrideOption.SkipAll)
                                {
                                    skipedCount++;
                                    isSkipAll = true;
                                    continue;
                                }
                            }
                        }

                        // Copies with overwrite set, so existing files at the targets are
                        // replaced.
                        foreach (string tplFile in files)
                        {
                            // Routes files with the same extension test as the existence check, so
                            // each file is checked and copied at the same target.
                            if (tplFile.EndsWith(".ptf", StringComparison.OrdinalIgnoreCase))
                            {
                                System.IO.File.Copy(tplFile, System.IO.Path.Combine(tplFolder, System.IO.Path.GetFileName(tplFile)), true);
                            }
                            else
                            {
                                System.IO.File.Copy(tplFile, System.IO.Path.Combine(picFolder, System.IO.Path.GetFileName(tplFile)), true);
                            }
                        }
                    }

                    // The temp folder is removed only after every folder was copied; an exception
                    // skips this step.
                    if (System.IO.Directory.Exists(tpFolder))
                    {
                        System.IO.Directory.Delete(tpFolder, true);
                    }

                    // For example, 5 folders with 2 skipped reports 3 imported and 2 skipped.
                    UIHelper.ShowMessage(string.Format("导入模板完成，共导入 {0} 个模板，跳过 {1} 个模板。", sourceFolders.Length - skipedCount, skipedCount),
                        "错误", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    // Files copied before the error stay in place and the temp folder is not
                    // removed.
                    UIHelper.ShowMessage(string.Format("导入模板时出错：\r\n{0}", ex.Message), "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// 压缩模板文件以及图片文件
        /// </summary>
        /// <param name="list"></param>
        /// <param name="zipFileName"></param>
        private void ZipFiles(List<KDPrintTemplate> list, string zipFileName)
        {
            // Layout: one folder per template, named after the template file, holding the .ptf and
            // its background image. For example, a.ptf with image "/bpic/a.jpg" becomes a\a.ptf
            // and a\a.jpg.
            using (ICSharpCode.SharpZipLib.Zip.ZipOutputStream s = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(System.IO.File.Create(zipFileName)))
            {
                // Level 9 is SharpZipLib's strongest compression.
                s.SetLevel(9);

                foreach (KDPrintTemplate km in list)
                {
                    // A template file "a.ptf" gives folder "a"; import shows this folder name in
                    // its overwrite prompt.
                    string folderName = System.IO.Path.GetFileNameWithoutExtension(km.TemplateFileName);
                    string fileName = System.IO.Path.GetFileName(km.TemplateFileName);

                    // The entry name uses the platform separator from Path.Combine, which
                    // UnZipFile splits again with Path.GetDirectoryName.
                    ICSharpCode.SharpZipLib.Zip.ZipEntry entry = new ICSharpCode.SharpZipLib.Zip.ZipEntry(System.IO.Path.Combine(folderName, fileName));
                    WriteZipOutputStream(s, entry, km.TemplateFileName);

                    // A template without a background image is archived as its .ptf alone.
                    if (string.IsNullOrEmpty(km.image))
                    {
                        continue;
                    }

                    // Changes km.image on the template object itself. A leading separator must be
                    // removed, because Path.Combine drops WebRootPath when its second part is
                    // rooted: "/bpic/a.jpg" becomes "bpic\a.jpg".
                    km.image = km.image.Replace('/', '\\');
                    if (km.image.StartsWith("\\"))
                    {
                        km.image = km.image.Substring(1);
                    }
                    // The image path is taken relative to the web root after the separator
                    // cleanup.
                    string img = System.IO.Path.Combine(SysConfig.WebRootPath, km.image);
                    // Only the image file name is kept in the archive. Import puts every non-.ptf
                    // file directly into bpic, whatever its original subfolder.
                    entry = new ICSharpCode.SharpZipLib.Zip.ZipEntry(System.IO.Path.Combine(folderName, System.IO.Path.GetFileName(km.image)));
                    WriteZipOutputStream(s, entry, img);
                }
                // Finish writes the archive's closing records; the using block then releases the
                // stream.
                s.Finish();
                s.Close();
            }
        }

        /// <summary>
        /// 解压压缩文件
        /// </summary>
        /// <param name="zipFileName"></param>
        /// <param name="strBaseDir"></param>
        private void UnZipFile(string zipFileName, string strBaseDir)
        {
            // Extracts every entry under strBaseDir, keeping the folder structure from the
            // archive.
            using (ICSharpCode.SharpZipLib.Zip.ZipInputStream s = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(System.IO.File.OpenRead(zipFileName)))
            {
                ICSharpCode.SharpZipLib.Zip.ZipEntry entry;
                // GetNextEntry returns null after the last entry, which ends the loop.
                while ((entry = s.GetNextEntry()) != null)
                {
                    // For entry "a\a.ptf" the directory is "a" and the file name "a.ptf".
                    string directoryName = System.IO.Path.GetDirectoryName(entry.Name);
                    string fileName = System.IO.Path.GetFileName(entry.Name);
                    // Entries in the archive root have an empty directory name, so no folder is
                    // created for them.
                    if (directoryName.Length > 0)
                    {
                        System.IO.Directory.CreateDirectory(GetEntryPath(strBaseDir, directoryName));
                    }
                    // Entries with an empty file name are directory entries, and only the folder
                    // is created.
                    if (!fileName.Equals(string.Empty))
                    {
                        // File.Create replaces a file of the same name left in the temp folder.
                        using (System.IO.FileStream streamWriter = System.IO.File.Create(GetEntryPath(strBaseDir, entry.Name)))
                        {
                            int size;
                            // Copies in 4096-byte blocks.
                            byte[] data = new byte[4096];
                            while (true)
                            {
                                // Read on the zip stream returns the current entry's data and
                                // gives 0 at the end of that entry.
                                size = s.Read(data, 0, data.Length);
                                if (size > 0)
                                {
                                    streamWriter.Write(data, 0, size);
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 取得压缩条目在解压目录下的完整路径
        /// </summary>
        /// <param name="baseDir"></param>
        /// <param name="entryName"></param>
        /// <returns></returns>
        private static string GetEntryPath(string baseDir, string entryName)
        {
            // Rejects entry names that resolve outside baseDir, for example "..\x.ptf" or a rooted
            // path, by throwing InvalidDataException.
            string fullBase = System.IO.Path.GetFullPath(baseDir);
            // The trailing separator stops a sibling such as "template2" from matching the prefix
            // "template".
            if (!fullBase.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                fullBase += System.IO.Path.DirectorySeparatorChar;
            }
            // Path.Combine returns a rooted entryName unchanged and GetFullPath resolves "..", so
            // with base "D:\tmp\template\" the entry "a\a.ptf" passes and "..\x.ptf" becomes
            // "D:\tmp\x.ptf" and fails.
            string fullPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(fullBase, entryName));
            // The comparison ignores case because Windows paths are case-insensitive.
            if (!fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase))
            {
                // The exception reaches simpleButton2_Click, which reports it as an unzip error.
                throw new System.IO.InvalidDataException("压缩文件中的条目路径无效：" + entryName);
            }
            return fullPath;
        }

        /// <summary>
        /// 用压缩流写入文件
        /// </summary>
        /// <param name="s"></param>
        /// <param name="entry"></param>
        /// <param name="fileName"></param>
        private void WriteZipOutputStream(ICSharpCode.SharpZipLib.Zip.ZipOutputStream s
            , ICSharpCode.SharpZipLib.Zip.ZipEntry entry, string fileName)
        {
            // Each file is streamed in 4096-byte blocks rather than read whole.
            byte[] buffer = new byte[4096];
            // Entries get the export time, not the source file's timestamp.
            entry.DateTime = System.DateTime.Now;
            // PutNextEntry must come before any Write, because the data that follows belongs to
            // this entry.
            s.PutNextEntry(entry);
            using (System.IO.FileStream fs = System.IO.File.OpenRead(fileName))
            {
                int sourceBytes;
                // The loop ends after a final zero-length read; that Write call writes nothing.
                do
                {
                    sourceBytes = fs.Read(buffer, 0, buffer.Length);
                    s.Write(buffer, 0, sourceBytes);
                } while (sourceBytes > 0);
            }
        }

        /// <summary>
        /// Child controls are released by base.Dispose; components only holds the image list.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; besides placement it wires the OK, Cancel, link, shop combo and
        /// template button handlers used above and sets the margin editors' ranges.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KDBillSettingForm));
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.rbtPageCustom = new DevExpress.XtraEditors.CheckEdit();
            this.rbtPageOnPrinter = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtUDMargin = new DevExpress.XtraEditors.SpinEdit();
            this.txtLRMargin = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.chkAutoNewline = new DevExpress.XtraEditors.CheckEdit();
            this.chkGPMemo = new DevExpress.XtraEditors.CheckEdit();
            this.chkGPNums = new DevExpress.XtraEditors.CheckEdit();
            this.chkGPProps = new DevExpress.XtraEditors.CheckEdit();
            this.chkGPName = new DevExpress.XtraEditors.CheckEdit();
            this.chkGPBn = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.cmbFlags = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.chkMemoPrintNo = new DevExpress.XtraEditors.CheckEdit();
            this.imgsFlags = new System.Windows.Forms.ImageList(this.components);
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.btnDesign = new DevExpress.XtraEditors.SimpleButton();
            this.btnDlyCorp = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.pictureEdit4 = new DevExpress.XtraEditors.PictureEdit();
            this.pictureEdit3 = new DevExpress.XtraEditors.PictureEdit();
            this.pictureEdit2 = new DevExpress.XtraEditors.PictureEdit();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.tabCtlLogin = new DevExpress.XtraTab.XtraTabControl();
            this.pgPersonal = new DevExpress.XtraTab.XtraTabPage();
            this.lnkCopyDlySetting = new System.Windows.Forms.LinkLabel();
            this.cmbShops = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.pgCommon = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
            this.btnDlyTemplateM = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbtPageCustom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbtPageOnPrinter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUDMargin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLRMargin.Properties)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutoNewline.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkGPMemo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkGPNums.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkGPProps.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkGPName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkGPBn.Properties)).BeginInit();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFlags.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMemoPrintNo.Properties)).BeginInit();
            this.groupBox6.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabCtlLogin)).BeginInit();
            this.tabCtlLogin.SuspendLayout();
            this.pgPersonal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbShops.Properties)).BeginInit();
            this.pgCommon.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(477, 417);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 26;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(381, 417);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 25;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.labelControl13);
            this.groupBox7.Controls.Add(this.rbtPageCustom);
            this.groupBox7.Controls.Add(this.rbtPageOnPrinter);
            this.groupBox7.Controls.Add(this.labelControl1);
            this.groupBox7.Controls.Add(this.txtUDMargin);
            this.groupBox7.Controls.Add(this.txtLRMargin);
            this.groupBox7.Controls.Add(this.labelControl3);
            this.groupBox7.Location = new System.Drawing.Point(7, 46);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(551, 90);
            this.groupBox7.TabIndex = 24;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "整体偏移(所有快递单选项)";
            // 
            // labelControl13
            // 
            this.labelControl13.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.labelControl13.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl13.Location = new System.Drawing.Point(226, 25);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(313, 42);
            this.labelControl13.TabIndex = 39;
            this.labelControl13.Text = "注：请安装与快递单打印机型号对应的驱动程序，无需在打印机设置纸张类型，软件会根据快递单模板的设置自动匹配纸张大小。";
            // 
            // rbtPageCustom
            // 
            this.rbtPageCustom.EditValue = true;
            this.rbtPageCustom.Location = new System.Drawing.Point(230, 54);
            this.rbtPageCustom.Name = "rbtPageCustom";
            this.rbtPageCustom.Properties.Caption = "用面单模板设计的自定义纸张大小(推荐)";
            this.rbtPageCustom.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbtPageCustom.Properties.RadioGroupIndex = 1;
            this.rbtPageCustom.Size = new System.Drawing.Size(241, 19);
            this.rbtPageCustom.TabIndex = 37;
            this.rbtPageCustom.Visible = false;
            // 
            // rbtPageOnPrinter
            // 
            this.rbtPageOnPrinter.Location = new System.Drawing.Point(230, 25);
            this.rbtPageOnPrinter.Name = "rbtPageOnPrinter";
            this.rbtPageOnPrinter.Properties.Caption = "用打印机设置的默认纸张大小 ";
            this.rbtPageOnPrinter.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbtPageOnPrinter.Properties.RadioGroupIndex = 1;
            this.rbtPageOnPrinter.Size = new System.Drawing.Size(212, 19);
            this.rbtPageOnPrinter.TabIndex = 36;
            this.rbtPageOnPrinter.TabStop = false;
            this.rbtPageOnPrinter.Visible = false;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(20, 57);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(118, 14);
            this.labelControl1.TabIndex = 35;
            this.labelControl1.Text = "上下调整(-/+X毫米)：";
            // 
            // txtUDMargin
            // 
            this.txtUDMargin.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtUDMargin.Location = new System.Drawing.Point(144, 54);
            this.txtUDMargin.Name = "txtUDMargin";
            this.txtUDMargin.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.txtUDMargin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtUDMargin.Properties.DisplayFormat.FormatString = "0.0";
            this.txtUDMargin.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtUDMargin.Properties.EditFormat.FormatString = "0.0";
            this.txtUDMargin.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtUDMargin.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.txtUDMargin.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.txtUDMargin.Properties.MinValue = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
            this.txtUDMargin.Size = new System.Drawing.Size(64, 21);
            this.txtUDMargin.TabIndex = 34;
            // 
            // txtLRMargin
            // 
            this.txtLRMargin.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtLRMargin.Location = new System.Drawing.Point(144, 23);
            this.txtLRMargin.Name = "txtLRMargin";
            this.txtLRMargin.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.txtLRMargin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtLRMargin.Properties.DisplayFormat.FormatString = "0.0";
            this.txtLRMargin.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtLRMargin.Properties.EditFormat.FormatString = "0.0";
            this.txtLRMargin.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtLRMargin.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.txtLRMargin.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.txtLRMargin.Properties.MinValue = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
            this.txtLRMargin.Size = new System.Drawing.Size(64, 21);
            this.txtLRMargin.TabIndex = 33;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(20, 26);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(118, 14);
            this.labelControl3.TabIndex = 31;
            this.labelControl3.Text = "左右调整(-/+X毫米)：";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.linkLabel1);
            this.groupBox2.Controls.Add(this.labelControl11);
            this.groupBox2.Controls.Add(this.chkAutoNewline);
            this.groupBox2.Controls.Add(this.chkGPMemo);
            this.groupBox2.Controls.Add(this.chkGPNums);
            this.groupBox2.Controls.Add(this.chkGPProps);
            this.groupBox2.Controls.Add(this.chkGPName);
            this.groupBox2.Controls.Add(this.chkGPBn);
            this.groupBox2.Location = new System.Drawing.Point(7, 144);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(550, 110);
            this.groupBox2.TabIndex = 28;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "物品说明打印选项";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(252, 28);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(91, 14);
            this.linkLabel1.TabIndex = 7;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "属性中的过滤词";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.labelControl11.Location = new System.Drawing.Point(19, 55);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(454, 14);
            this.labelControl11.TabIndex = 32;
            this.labelControl11.Text = "注：在快递单模板中添加“订单物品说明”打印项，就可在快递单上打印上面的商品信息";
            // 
            // chkAutoNewline
            // 
            this.chkAutoNewline.Location = new System.Drawing.Point(17, 81);
            this.chkAutoNewline.Name = "chkAutoNewline";
            this.chkAutoNewline.Properties.Caption = "多条商品信息时自动换行(此项为店铺通用设置)";
            this.chkAutoNewline.Size = new System.Drawing.Size(291, 19);
            this.chkAutoNewline.TabIndex = 5;
            // 
            // chkGPMemo
            // 
            this.chkGPMemo.Location = new System.Drawing.Point(359, 26);
            this.chkGPMemo.Name = "chkGPMemo";
            this.chkGPMemo.Properties.Caption = "买家留言";
            this.chkGPMemo.Size = new System.Drawing.Size(78, 19);
            this.chkGPMemo.TabIndex = 5;
            // 
            // chkGPNums
            // 
            this.chkGPNums.Location = new System.Drawing.Point(143, 26);
            this.chkGPNums.Name = "chkGPNums";
            this.chkGPNums.Properties.Caption = "数量";
            this.chkGPNums.Size = new System.Drawing.Size(52, 19);
            this.chkGPNums.TabIndex = 4;
            // 
            // chkGPProps
            // 
            this.chkGPProps.Location = new System.Drawing.Point(206, 26);
            this.chkGPProps.Name = "chkGPProps";
            this.chkGPProps.Properties.Caption = "属性";
            this.chkGPProps.Size = new System.Drawing.Size(52, 19);
            this.chkGPProps.TabIndex = 3;
            // 
            // chkGPName
            // 
            this.chkGPName.Location = new System.Drawing.Point(80, 26);
            this.chkGPName.Name = "chkGPName";
            this.chkGPName.Properties.Caption = "品名";
            this.chkGPName.Size = new System.Drawing.Size(52, 19);
            this.chkGPName.TabIndex = 2;
            // 
            // chkGPBn
            // 
            this.chkGPBn.Location = new System.Drawing.Point(17, 26);
            this.chkGPBn.Name = "chkGPBn";
            this.chkGPBn.Properties.Caption = "货号";
            this.chkGPBn.Size = new System.Drawing.Size(52, 19);
            this.chkGPBn.TabIndex = 1;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.cmbFlags);
            this.groupBox5.Controls.Add(this.labelControl2);
            this.groupBox5.Controls.Add(this.chkMemoPrintNo);
            this.groupBox5.Location = new System.Drawing.Point(7, 261);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(550, 53);
            this.groupBox5.TabIndex = 31;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "其它选项";
            // 
            // cmbFlags
            // 
            this.cmbFlags.Location = new System.Drawing.Point(382, 23);
            this.cmbFlags.Name = "cmbFlags";
            this.cmbFlags.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbFlags.Size = new System.Drawing.Size(100, 21);
            this.cmbFlags.TabIndex = 33;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(280, 26);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(96, 14);
            this.labelControl2.TabIndex = 32;
            this.labelControl2.Text = "打印后旗标改为：";
            // 
            // chkMemoPrintNo
            // 
            this.chkMemoPrintNo.Location = new System.Drawing.Point(17, 24);
            this.chkMemoPrintNo.Name = "chkMemoPrintNo";
            this.chkMemoPrintNo.Properties.Caption = "打印后在卖家备注内附加打印编号";
            this.chkMemoPrintNo.Size = new System.Drawing.Size(218, 19);
            this.chkMemoPrintNo.TabIndex = 3;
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
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.simpleButton2);
            this.groupBox6.Controls.Add(this.simpleButton1);
            this.groupBox6.Controls.Add(this.btnDesign);
            this.groupBox6.Controls.Add(this.btnDlyCorp);
            this.groupBox6.Location = new System.Drawing.Point(6, 104);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(551, 200);
            this.groupBox6.TabIndex = 32;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "常用快递单模板";
            // 
            // simpleButton2
            // 
            this.simpleButton2.Location = new System.Drawing.Point(72, 166);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(48, 23);
            this.simpleButton2.TabIndex = 7;
            this.simpleButton2.Text = "导入";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(17, 166);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(48, 23);
            this.simpleButton1.TabIndex = 6;
            this.simpleButton1.Text = "备份";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // btnDesign
            // 
            this.btnDesign.Location = new System.Drawing.Point(127, 166);
            this.btnDesign.Name = "btnDesign";
            this.btnDesign.Size = new System.Drawing.Size(188, 23);
            this.btnDesign.TabIndex = 2;
            this.btnDesign.Text = "设计我的模板";
            this.btnDesign.Click += new System.EventHandler(this.btnDesign_Click);
            // 
            // btnDlyCorp
            // 
            this.btnDlyCorp.Location = new System.Drawing.Point(455, 166);
            this.btnDlyCorp.Name = "btnDlyCorp";
            this.btnDlyCorp.Size = new System.Drawing.Size(88, 23);
            this.btnDlyCorp.TabIndex = 3;
            this.btnDlyCorp.Text = "物流公司设置";
            this.btnDlyCorp.Click += new System.EventHandler(this.btnDlyCorp_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.labelControl10);
            this.groupBox3.Controls.Add(this.labelControl9);
            this.groupBox3.Controls.Add(this.labelControl8);
            this.groupBox3.Controls.Add(this.labelControl7);
            this.groupBox3.Controls.Add(this.pictureEdit4);
            this.groupBox3.Controls.Add(this.pictureEdit3);
            this.groupBox3.Controls.Add(this.pictureEdit2);
            this.groupBox3.Controls.Add(this.pictureEdit1);
            this.groupBox3.Location = new System.Drawing.Point(7, 320);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(550, 70);
            this.groupBox3.TabIndex = 33;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "色标对应的状态";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(298, 47);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(180, 14);
            this.labelControl10.TabIndex = 7;
            this.labelControl10.Text = "订单发货失败，需二次或手工发货";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(298, 23);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(192, 14);
            this.labelControl9.TabIndex = 6;
            this.labelControl9.Text = "订单买家会员名、地址、收件人不同";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(48, 47);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(187, 14);
            this.labelControl8.TabIndex = 5;
            this.labelControl8.Text = "订单地址电话有缺漏、总运费为0等";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(48, 23);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(132, 14);
            this.labelControl7.TabIndex = 4;
            this.labelControl7.Text = "订单无任何问题，可打印";
            // 
            // pictureEdit4
            // 
            this.pictureEdit4.EditValue = resources.GetObject("pictureEdit4.EditValue");
            this.pictureEdit4.Location = new System.Drawing.Point(265, 42);
            this.pictureEdit4.Name = "pictureEdit4";
            this.pictureEdit4.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit4.Size = new System.Drawing.Size(26, 25);
            this.pictureEdit4.TabIndex = 3;
            // 
            // pictureEdit3
            // 
            this.pictureEdit3.EditValue = resources.GetObject("pictureEdit3.EditValue");
            this.pictureEdit3.Location = new System.Drawing.Point(265, 18);
            this.pictureEdit3.Name = "pictureEdit3";
            this.pictureEdit3.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit3.Size = new System.Drawing.Size(26, 25);
            this.pictureEdit3.TabIndex = 2;
            // 
            // pictureEdit2
            // 
            this.pictureEdit2.EditValue = resources.GetObject("pictureEdit2.EditValue");
            this.pictureEdit2.Location = new System.Drawing.Point(15, 42);
            this.pictureEdit2.Name = "pictureEdit2";
            this.pictureEdit2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit2.Size = new System.Drawing.Size(26, 25);
            this.pictureEdit2.TabIndex = 1;
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.EditValue = resources.GetObject("pictureEdit1.EditValue");
            this.pictureEdit1.Location = new System.Drawing.Point(15, 18);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Size = new System.Drawing.Size(26, 25);
            this.pictureEdit1.TabIndex = 0;
            // 
            // tabCtlLogin
            // 
            this.tabCtlLogin.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabCtlLogin.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabCtlLogin.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabCtlLogin.Location = new System.Drawing.Point(0, 0);
            this.tabCtlLogin.Name = "tabCtlLogin";
            this.tabCtlLogin.SelectedTabPage = this.pgPersonal;
            this.tabCtlLogin.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.tabCtlLogin.Size = new System.Drawing.Size(570, 411);
            this.tabCtlLogin.TabIndex = 1;
            this.tabCtlLogin.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pgCommon,
            this.pgPersonal});
            // 
            // pgPersonal
            // 
            this.pgPersonal.Controls.Add(this.lnkCopyDlySetting);
            this.pgPersonal.Controls.Add(this.groupBox7);
            this.pgPersonal.Controls.Add(this.cmbShops);
            this.pgPersonal.Controls.Add(this.groupBox2);
            this.pgPersonal.Controls.Add(this.groupBox3);
            this.pgPersonal.Controls.Add(this.labelControl6);
            this.pgPersonal.Controls.Add(this.groupBox5);
            this.pgPersonal.Name = "pgPersonal";
            this.pgPersonal.Size = new System.Drawing.Size(564, 405);
            this.pgPersonal.Text = "店铺个性设置";
            // 
            // lnkCopyDlySetting
            // 
            this.lnkCopyDlySetting.AutoSize = true;
            this.lnkCopyDlySetting.Location = new System.Drawing.Point(267, 18);
            this.lnkCopyDlySetting.Name = "lnkCopyDlySetting";
            this.lnkCopyDlySetting.Size = new System.Drawing.Size(139, 14);
            this.lnkCopyDlySetting.TabIndex = 7;
            this.lnkCopyDlySetting.TabStop = true;
            this.lnkCopyDlySetting.Text = "从其它店铺复制个性设置";
            this.lnkCopyDlySetting.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCopyDlySetting_LinkClicked);
            // 
            // cmbShops
            // 
            this.cmbShops.EditValue = "";
            this.cmbShops.Location = new System.Drawing.Point(81, 15);
            this.cmbShops.Name = "cmbShops";
            this.cmbShops.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbShops.Properties.DropDownRows = 10;
            this.cmbShops.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbShops.Size = new System.Drawing.Size(171, 21);
            this.cmbShops.TabIndex = 35;
            this.cmbShops.SelectedIndexChanged += new System.EventHandler(this.cmbShops_SelectedIndexChanged);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(13, 18);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(60, 14);
            this.labelControl6.TabIndex = 32;
            this.labelControl6.Text = "店铺名称：";
            // 
            // pgCommon
            // 
            this.pgCommon.Controls.Add(this.labelControl24);
            this.pgCommon.Controls.Add(this.groupBox6);
            this.pgCommon.Name = "pgCommon";
            this.pgCommon.Size = new System.Drawing.Size(564, 384);
            this.pgCommon.Text = "店铺通用设置";
            // 
            // labelControl24
            // 
            this.labelControl24.Location = new System.Drawing.Point(50, -20);
            this.labelControl24.Name = "labelControl24";
            this.labelControl24.Size = new System.Drawing.Size(60, 14);
            this.labelControl24.TabIndex = 0;
            this.labelControl24.Text = "淘宝账号：";
            // 
            // btnDlyTemplateM
            // 
            this.btnDlyTemplateM.Location = new System.Drawing.Point(17, 417);
            this.btnDlyTemplateM.Name = "btnDlyTemplateM";
            this.btnDlyTemplateM.Size = new System.Drawing.Size(101, 23);
            this.btnDlyTemplateM.TabIndex = 27;
            this.btnDlyTemplateM.Text = "我的模板管理(&T)";
            this.btnDlyTemplateM.Click += new System.EventHandler(this.btnDlyTemplateM_Click);
            // 
            // KDBillSettingForm
            // 
            this.ClientSize = new System.Drawing.Size(570, 452);
            this.Controls.Add(this.tabCtlLogin);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDlyTemplateM);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KDBillSettingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "快递单设置";
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbtPageCustom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbtPageOnPrinter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUDMargin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLRMargin.Properties)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutoNewline.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkGPMemo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkGPNums.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkGPProps.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkGPName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkGPBn.Properties)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFlags.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMemoPrintNo.Properties)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabCtlLogin)).EndInit();
            this.tabCtlLogin.ResumeLayout(false);
            this.pgPersonal.ResumeLayout(false);
            this.pgPersonal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbShops.Properties)).EndInit();
            this.pgCommon.ResumeLayout(false);
            this.pgCommon.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
