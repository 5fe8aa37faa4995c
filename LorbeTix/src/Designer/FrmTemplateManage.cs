/*
 * Manages the user's saved waybill print templates. The grid lists the template records from
 * UserKDForms, and each row's buttons can rebind the template's carrier and match keyword, open it
 * in the designer, or delete it. Each template is a .ptf file in SysConfig.TemplateFilePath named
 * after its FormName, with an optional background image in the web root's bpic folder. Export
 * packs every ticked template into its own folder inside one zip archive. Import expects that same
 * layout: it unpacks to a temporary folder, copies the files back and inserts or updates the
 * matching records. Ticks live in each row's IsSelected flag, separate from the grid row selection
 * that the row buttons use.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using LorbeTix.Biz;
using LorbeTix.Data;
using LorbeTix.Helper;
using ICSharpCode.SharpZipLib.Zip;
using log4net;
using Garroren.BLL;
using Garroren.Model;
using Garroren.Utility;

namespace LorbeTix.Designer
{
    public partial class FrmTemplateManage : BaseForm
    {
        /// <summary>
        /// Receives the full exception text when deleting a template file or writing an export
        /// archive fails.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Shared instance used only to reload the grid list; the handlers that insert, update or
        /// delete records create their own UserKDForms instances.
        /// </summary>
        private UserKDForms userKDFormBll = new UserKDForms();
        /// <summary>
        /// File extension, without the dot, used by both the export save filter and the import open
        /// filter, so import offers the backups that export writes.
        /// </summary>
        private string extBak = "tet";//淘打快递单模板备份

        public FrmTemplateManage()
        {
            InitializeComponent();
        }

        private void FrmTemplateManage_Load(object sender, EventArgs e)
        {
            // Carriers are loaded first so the carrier column's combo editor already holds its
            // id-to-name items when the template rows are bound.
            BindDlyCorp();
            BindDlyForms();
        }

        private void BindDlyCorp()
        {
            // Clears first because this also runs after the carrier settings dialog closes;
            // without it each reload would append duplicate items.
            rcmbDlyCorpCode.Items.Clear();
            DlyCorp dlyCorpBll = new DlyCorp();

            List<DlyCorpInfo> dlyCorpList = dlyCorpBll.GetAll();
            // A placeholder item with value -1 heads the list; each carrier then maps its CorpId
            // value to its Name, which is what the read-only carrier column shows for a row's
            // DlyCorpId.
            rcmbDlyCorpCode.Items.Add(new ImageComboBoxItem("点击选择发货物流", -1));
            if (dlyCorpList.Count > 0)
            {
                foreach (DlyCorpInfo dlyCorpInfo in dlyCorpList)
                {
                    rcmbDlyCorpCode.Items.Add(new ImageComboBoxItem(dlyCorpInfo.Name, dlyCorpInfo.CorpId));
                }
            }
        }

        private void BindDlyForms()
        {
            // Replaces the grid's data source with a fresh list. Export and the select-all code
            // cast DataSource back to List<UserKDFormsInfo>, so it must stay that type for them to
            // see any rows.
            List<UserKDFormsInfo> formList = userKDFormBll.GetList();
            gcBindDlyCorp.DataSource = formList;
        }

        //修改按钮
        private void itemButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Handles all three buttons of the operation column; the button's string Tag picks the
            // action, and a button without a string tag does nothing.
            if (!(e.Button.Tag is string))
            {
                return;
            }
            if (gvBindDlyCorp.SelectedRowsCount == 0)
            {
                UIHelper.ShowMessage("请选择记录。");
                return;
            }
            UserKDFormsInfo userKdFormInfo = null;
            // Acts on the first selected grid row; if that handle is negative or the row is not a
            // UserKDFormsInfo the click is ignored.
            int[] selRows = gvBindDlyCorp.GetSelectedRows();
            if (selRows.Length > 0 && selRows[0] > -1)
                userKdFormInfo = gvBindDlyCorp.GetRow(selRows[0]) as UserKDFormsInfo;
            if (userKdFormInfo == null)
                return;
            UserKDForms userKdFormBll = new UserKDForms();
            //修改绑定物流
            if (e.Button.Tag.ToString() == "修改绑定")
            {
                // Opens the save dialog pre-filled with the current keyword, name and carrier; on
                // OK only the carrier and keyword are copied back, so the name and the .ptf file
                // stay as they are.
                using (FrmSaveDlyTemplate frmSaveDlyTemplate = new FrmSaveDlyTemplate(ActionType.View))
                {
                    frmSaveDlyTemplate.InputMatchKeyword = userKdFormInfo.MatchKeyword;
                    frmSaveDlyTemplate.InputTemplateName = userKdFormInfo.FormName;
                    frmSaveDlyTemplate.InputDlyCorpId = userKdFormInfo.DlyCorpId;
                    frmSaveDlyTemplate.StartPosition = FormStartPosition.CenterScreen;
                    if (frmSaveDlyTemplate.ShowDialog() == DialogResult.OK)
                    {
                        userKdFormInfo.DlyCorpId = frmSaveDlyTemplate.InputDlyCorpId;
                        userKdFormInfo.MatchKeyword = frmSaveDlyTemplate.InputMatchKeyword;
                        // DeleteStatus is reset to 0 on every update here, as on import, before
                        // the record is saved and the row is repainted in place.
                        userKdFormInfo.DeleteStatus = 0;
                        userKdFormBll.Update(userKdFormInfo);
                        gvBindDlyCorp.RefreshRow(selRows[0]);
                    }
                }
            }
            else if (e.Button.Tag.ToString() == "编辑模板")
            {
                //编辑模板设计
                string fileName = Path.Combine(SysConfig.TemplateFilePath, userKdFormInfo.FormName + ".ptf");
                // Opens the designer modally on this template's file path; after it closes the
                // whole list is reloaded rather than one row refreshed. A missing file only
                // produces a message.
                if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
                {
                    FrmDesigner displayKDTemplateListDesigner = new FrmDesigner(fileName);
                    displayKDTemplateListDesigner.StartPosition = FormStartPosition.CenterScreen;
                    displayKDTemplateListDesigner.ShowDialog();
                    // 重新加载
                    BindDlyForms();
                }
                else
                {
                    // 模板文件不存在
                    UIHelper.ShowMessage(
                        "该模板文件已经不存在，请删除此项。",
                        "提示",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
            }
            else if (e.Button.Tag.ToString() == "删除")
            {
                // Deletion needs an explicit OK. The record is removed first, and the .ptf file
                // only if that succeeds; a failure deleting the file is only logged and the grid
                // row is still removed. The background image is left in place.
                if (UIHelper.ShowMessage(
                        "删除快递单模板不可恢复，确定要删除选中的模板吗？",
                        "提示",
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }
                if (userKdFormBll.Delete(userKdFormInfo.FormName))
                {
                    try
                    {
                        string fileName = Path.Combine(SysConfig.TemplateFilePath, userKdFormInfo.FormName + ".ptf");
                        if (File.Exists(fileName))
                            File.Delete(fileName);
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex.ToString());
                    }
                    gvBindDlyCorp.DeleteRow(selRows[0]);
                }
            }
        }

        private void gvBindDlyCorp_RowStyle(object sender, RowStyleEventArgs e)
        {
            // Paints rows in the grid's selection light blue; the designer turns off the built-in
            // focused row and cell appearance, so this is the only row highlight.
            if (e.RowHandle > -1 && gvBindDlyCorp.IsRowSelected(e.RowHandle))
            {
                e.Appearance.BackColor = Color.LightBlue;
            }
        }

        #region 导出/导入

        private void btnExport_Click(object sender, EventArgs e)
        {
            gcBindDlyCorp.Focus();
            List<UserKDFormsInfo> selectedList = new List<UserKDFormsInfo>();
            List<UserKDFormsInfo> dataSourceList = gcBindDlyCorp.DataSource as List<UserKDFormsInfo>;

            if (dataSourceList == null)
            {
                return;
            }

            if (dataSourceList.Count > 0)
            {
                for (int i = 0; i < dataSourceList.Count; i++)
                {
                    // Maps each data source index to its row handle and then to its visible index;
                    // a row the view does not show gives -1 and is left out, so only shown rows
                    // with IsSelected set are exported.
                    int index = gvBindDlyCorp.GetVisibleIndex(gvBindDlyCorp.GetRowHandle(i));
                    if (index >= 0 && index < dataSourceList.Count)
                    {
                        UserKDFormsInfo userKdFormsInfo = dataSourceList[i];

                        if (userKdFormsInfo.IsSelected)
                        {
                            selectedList.Add(userKdFormsInfo);
                        }
                    }
                }
            }

            List<KDPrintTemplate> templateList = new List<KDPrintTemplate>();
            if (selectedList.Count == 0)
            {
                UIHelper.ShowMessage("请选择您要导出的快递单模板！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Every ticked template is loaded before the save dialog opens; if any .ptf file is
            // missing, the whole export stops with a message and nothing is written.
            foreach (UserKDFormsInfo userKdFormsInfo in selectedList)
            {
                //创建KD打印模板实例，读取模板
                string fileName = Path.Combine(SysConfig.TemplateFilePath, userKdFormsInfo.FormName + ".ptf");
                if (File.Exists(fileName))
                {
                    KDPrintTemplate formTemplate = KDPrintTemplate.LoadFromFile(fileName);
                    templateList.Add(formTemplate);
                }
                else
                {
                    UIHelper.ShowMessage(string.Format("快递单模板“{0}”文件不存在，不可导出！", userKdFormsInfo.FormName), "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }

            // The dialog starts in the user's Documents folder, and the filter supplies the backup
            // extension for the default file name.
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Title = "选择保存路径...";
                dlg.Filter = string.Format("淘打快递单模板备份文件(*.{0})|*.{0}", extBak);
                dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                dlg.FileName = "淘打快递单模板备份";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        ZipFiles(templateList, dlg.FileName);
                    }
                    catch (Exception ex)
                    {
                        // A failed archive write is logged and the partly written file is deleted,
                        // so no unreadable backup is left; a failure to delete it is only logged.
                        Logger.Error(ex.ToString());
                        try
                        {
                            File.Delete(dlg.FileName);
                        }
                        catch (Exception delEx)
                        {
                            Logger.Error(delEx.ToString());
                        }
                        UIHelper.ShowMessage(string.Format("导出快递单模板时出错：\r\n{0}", ex.Message), "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    if (DialogResult.Yes == UIHelper.ShowMessage("成功导出快递单模板备份文件。\r\n是否打开查看？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        try
                        {
                            // Explorer's /select switch opens the containing folder with the new
                            // backup highlighted.
                            System.Diagnostics.Process.Start("Explorer", "/select," + dlg.FileName);
                        }
                        catch (Exception ex)
                        {
                            UIHelper.ShowMessage(ex.Message, "打开文件夹出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            // The dialog starts in the template folder itself and allows one backup file at a
            // time.
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.InitialDirectory = SysConfig.TemplateFilePath;
            dlg.Title = "选择淘打快递单模板备份文件...";
            dlg.Filter = string.Format("淘打快递单模板备份文件(*.{0})|*.{0}", extBak);
            dlg.Multiselect = false;

            //若文件存在,则尝试对其解压缩为文件夹
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // The archive is unpacked into a fixed template folder under the temp path, which
                // is created if missing and deleted after a successful import.
                string backFolder = Path.Combine(SysConfig.TmpFolderPath, "template");
                if (!Directory.Exists(backFolder))
                {
                    Directory.CreateDirectory(backFolder);
                }

                try
                {
                    UnZipFile(dlg.FileName, backFolder);
                }
                catch (Exception ex)
                {
                    // Any extraction error, including an entry that resolves outside the temp
                    // folder, stops the import before any template file is copied.
                    UIHelper.ShowMessage(string.Format("解压备份文件时出错：\r\n{0}\r\n请确保您打开的备份文件格式正确！", ex.Message), "错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                string templateFolder = SysConfig.TemplateFilePath;
                // Background images go to the bpic folder under the web root; ZipFiles reads them
                // from paths relative to the same root.
                string picFolder = Path.Combine(SysConfig.WebRootPath, "bpic");

                // Each top-level folder is one template as laid out by ZipFiles; files at the
                // archive root are never looked at.
                var folders = Directory.GetDirectories(backFolder);

                // skipAll and overrideAll remember the user's "all" answers across folders;
                // skippedCount feeds the final summary.
                bool skipAll = false;
                bool overrideAll = false;

                int skippedCount = 0;
                UserKDForms userKdFormBll = new UserKDForms();
                try
                {
                    foreach (var folder in folders)
                    {
                        var files = Directory.GetFiles(folder);

                        bool existInLocal = false;
                        // A folder conflicts if its .ptf already exists in the template folder, or
                        // any of its other files already exists in bpic; the first hit ends the
                        // scan. Once overrideAll is set, the check is skipped entirely.
                        if (!overrideAll)
                        {
                            foreach (var file in files)
                            {
                                if (file.EndsWith(".ptf", StringComparison.OrdinalIgnoreCase))
                                {
                                    existInLocal = File.Exists(Path.Combine(templateFolder, Path.GetFileName(file)));
                                    if (existInLocal)
                                        break;
                                }
                                else
                                {
                                    existInLocal = File.Exists(Path.Combine(picFolder, Path.GetFileName(file)));
                                    if (existInLocal)
                                        break;
                                }
                            }
                        }

                        if (existInLocal)
                        {
                            if (skipAll)
                            {
                                skippedCount++;
                                continue;
                            }
                            else
                            {
                                if (!overrideAll)
                                {
                                    // The prompt names the folder by the text after its last
                                    // backslash. OverrideAll sets the flag and copies this folder.
                                    // Skip counts this folder and moves on; SkipAll does the same
                                    // and also skips every later conflicting folder without
                                    // asking. Any other result falls through and overwrites only
                                    // this folder.
                                    FrmFileOverrideOption option = new FrmFileOverrideOption();
                                    option.MsgText = string.Format("快递单模板【{0}】或其背景图片已经存在，您要跳过还是覆盖原有文件？", folder.Substring(folder.LastIndexOf(@"\") + 1));
                                    option.ShowDialog(this);

                                    if (option.OverrideOption == OverrideOption.OverrideAll)
                                    {
                                        overrideAll = true;
                                    }
                                    else if (option.OverrideOption == OverrideOption.Skip)
                                    {
                                        skippedCount++;
                                        continue;
                                    }
                                    else if (option.OverrideOption == OverrideOption.SkipAll)
                                    {
                                        skippedCount++;
                                        skipAll = true;
                                        continue;
                                    }
                                }
                            }
                        }

                        // Copies overwrite existing files. Each .ptf also inserts or updates its
                        // record by FormName, the file name without extension: a new record starts
                        // with DlyCorpId 0 and an empty keyword, while an existing one keeps its
                        // binding and only has DeleteStatus reset to 0.
                        foreach (var file in files)
                        {
                            if (file.EndsWith(".ptf", StringComparison.OrdinalIgnoreCase))
                            {
                                File.Copy(file, Path.Combine(templateFolder, Path.GetFileName(file)), true);

                                string formName = Path.GetFileNameWithoutExtension(file);

                                bool isNew = false;
                                UserKDFormsInfo userKdFormInfo = userKdFormBll.GetUserKDFormInfo(formName);
                                if (null == userKdFormInfo)
                                {
                                    userKdFormInfo = new UserKDFormsInfo();
                                    userKdFormInfo.FormName = formName;
                                    isNew = true;
                                }
                                userKdFormInfo.DeleteStatus = 0;
                                if (isNew)
                                {
                                    userKdFormInfo.DlyCorpId = 0;
                                    userKdFormInfo.MatchKeyword = "";
                                    userKdFormBll.Insert(userKdFormInfo);
                                }
                                else
                                {
                                    userKdFormBll.Update(userKdFormInfo);
                                }
                            }
                            else
                            {
                                File.Copy(file, Path.Combine(picFolder, Path.GetFileName(file)), true);
                            }
                        }
                    }

                    // The temp folder is removed only on this success path; if copying throws, the
                    // catch shows the error and the extracted files stay.
                    if (Directory.Exists(backFolder))
                    {
                        Directory.Delete(backFolder, true);
                    }

                    // Example: 5 folders with 2 skipped reports 3 imported and 2 skipped, and
                    // because 3 > 0 it adds the reminder to bind carriers to the imported
                    // templates.
                    string message = string.Format("导入模板完成，共导入 {0} 个模板，跳过 {1} 个模板。", folders.Length - skippedCount, skippedCount);
                    if (folders.Length - skippedCount > 0)
                    {
                        message += "\r\n\r\n请补充快递单模板和物流公司的绑定关系！";
                    }

                    UIHelper.ShowMessage(message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    BindDlyForms();
                }
                catch (Exception ex)
                {
                    UIHelper.ShowMessage(string.Format("导入模板时出错：\r\n{0}", ex.Message), "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Writes one folder per template: the .ptf goes in as FormName\FormName.ptf and its
        /// background image, if set, as FormName\&lt;image file name&gt;, the layout
        /// btnImport_Click reads back.
        /// </summary>
        private void ZipFiles(List<KDPrintTemplate> list, string zipFileName)
        {
            using (ZipOutputStream s = new ZipOutputStream(File.Create(zipFileName)))
            {
                s.SetLevel(9); // 压缩级别 0-9
                foreach (var template in list)
                {
                    string folderEntry = Path.GetFileNameWithoutExtension(template.TemplateFileName);

                    string tempFile = Path.GetFileName(template.TemplateFileName);
                    var templateEntry = new ZipEntry(Path.Combine(folderEntry, tempFile));

                    WriteZipOutputStream(s, templateEntry, template.TemplateFileName);

                    // The image path is relative to the web root. Slashes become backslashes and
                    // one leading backslash is dropped, since Path.Combine would otherwise treat
                    // it as rooted and ignore WebRootPath; e.g. "/bpic/a.jpg" becomes "bpic\a.jpg"
                    // under WebRootPath, stored as entry "FormName\a.jpg".
                    template.image = template.image.Replace('/', '\\');

                    if (!string.IsNullOrEmpty(template.image))
                    {
                        if (template.image.StartsWith(@"\"))
                            template.image = template.image.Substring(1);
                        string picPath = Path.Combine(SysConfig.WebRootPath, template.image);
                        var picEntry = new ZipEntry(Path.Combine(folderEntry, Path.GetFileName(template.image)));
                        WriteZipOutputStream(s, picEntry, picPath);
                    }
                }
                // Finish/Close arent needed strictly as the using statement does this automatically
                // Finish is important to ensure trailing information for a Zip file is appended.  Without this
                // the created file would be invalid.
                s.Finish();

                // Close is important to wrap things up and unlock the file.
                s.Close();
            }
        }

        /// <summary>
        /// Extracts every entry under strBaseDir, keeping entry folders. Each entry's full target
        /// path must start with the full base path; a name such as "..\x.ptf" resolves outside it
        /// and throws InvalidDataException, ending the extraction.
        /// </summary>
        private void UnZipFile(string zipFileName, string strBaseDir)
        {
            string baseFullPath = Path.GetFullPath(strBaseDir);
            // The trailing separator keeps a sibling folder such as ...\template2 from passing the
            // prefix test for ...\template.
            if (!baseFullPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseFullPath += Path.DirectorySeparatorChar;
            }
            using (ZipInputStream s = new ZipInputStream(File.OpenRead(zipFileName)))
            {
                ZipEntry theEntry;
                while ((theEntry = s.GetNextEntry()) != null)//解压文件到指定的目录       
                {
                    string targetPath = Path.GetFullPath(Path.Combine(strBaseDir, theEntry.Name));
                    if (!targetPath.StartsWith(baseFullPath, StringComparison.OrdinalIgnoreCase))
                    {
                        throw new InvalidDataException(string.Format("备份文件中包含无效的文件路径：{0}", theEntry.Name));
                    }
                    // Folder entries have an empty file name and only create their directory; file
                    // entries are streamed in 4 KB chunks until Read returns 0, which marks the
                    // end of the current entry.
                    string directoryName = Path.GetDirectoryName(theEntry.Name);//获取压缩文件中文件的目录         
                    string fileName = Path.GetFileName(theEntry.Name);//获取压缩文件中的文件名
                    if (directoryName.Length > 0)
                    {
                        Directory.CreateDirectory(Path.Combine(strBaseDir, directoryName));//给文件加上压缩之前所在的文件目录
                    }
                    if (fileName != String.Empty)
                    {
                        using (FileStream streamWriter = File.Create(targetPath))
                        {
                            int size;
                            byte[] data = new byte[4096];
                            while (true)
                            {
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
        /// Starts a new entry stamped with the current time, then copies the source file into it in
        /// 4 KB chunks; the loop's last pass is a zero-length write.
        /// </summary>
        private void WriteZipOutputStream(ZipOutputStream s, ZipEntry entry, string fileName)
        {
            byte[] buffer = new byte[4096]; //缓冲区大小
            entry.DateTime = DateTime.Now;
            s.PutNextEntry(entry);

            using (FileStream fs = File.OpenRead(fileName))
            {
                //使用do while最好， 这样可以处理空文件
                int sourceBytes;
                do
                {
                    sourceBytes = fs.Read(buffer, 0, buffer.Length);
                    s.Write(buffer, 0, sourceBytes);
                } while (sourceBytes > 0);
            }
        }

        #endregion

        //物流公司设置
        private void btnDlyCorp_Click(object sender, EventArgs e)
        {
            // Carrier settings open modally, and the combo items are rebuilt afterwards so new or
            // renamed carriers show in the carrier column.
            FrmDlyCorp frmDlyCorp = new FrmDlyCorp();
            frmDlyCorp.StartPosition = FormStartPosition.CenterParent;
            frmDlyCorp.ShowDialog();
            // 重新加载物流公司数据源
            BindDlyCorp();
        }

        //新建模板
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Opens an empty designer modally and reloads the list when it closes, so a template
            // saved there appears in the grid.
            FrmDesigner displayKDTemplateListDesigner = new FrmDesigner();
            displayKDTemplateListDesigner.StartPosition = FormStartPosition.CenterScreen;
            displayKDTemplateListDesigner.ShowDialog();
            // 重新加载
            BindDlyForms();
        }

        //云保存
        private void btnCloudSave_Click(object sender, EventArgs e)
        {
            // Cloud backup needs a subscription; other users get the version tip instead. The
            // backup window is modeless, so this form stays usable.
            if (!TBApi.IsSubscribed)
            {
                FrmMain.ShowVersionTipForm();
                return;
            }
            FrmBackupTemplate frmBackupTemplate = new FrmBackupTemplate();
            frmBackupTemplate.StartPosition = FormStartPosition.CenterScreen;
            frmBackupTemplate.Show();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// A left click on the tick column toggles the row object's IsSelected flag directly,
        /// without the cell editor; RefreshRowCell redraws just that cell.
        /// </summary>
        private void gvBindDlyCorp_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            //选择状态
            if (e.RowHandle > -1 && e.Button == MouseButtons.Left && e.Column == colIsSelected)
            {
                object row = gvBindDlyCorp.GetRow(e.RowHandle);
                if (row is UserKDFormsInfo)
                {
                    UserKDFormsInfo userKdFormInfo = row as UserKDFormsInfo;
                    userKdFormInfo.IsSelected = !userKdFormInfo.IsSelected;
                    gvBindDlyCorp.RefreshRowCell(e.RowHandle, e.Column);
                }
            }
        }

        private void gcBindDlyCorp_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Clicking the tick column's header flips its image between index 0 and 1 (the
                // uncheck and check images in imageCheck) and ticks or clears the rows to match.
                GridHitInfo hi = gvBindDlyCorp.CalcHitInfo(e.Location);
                if (hi.InColumnPanel == true && hi.Column == colIsSelected)
                {
                    int imgIndex = hi.Column.ImageIndex;
                    if (imgIndex == 0)
                    {
                        colIsSelected.ImageIndex = 1;
                        SelectedAllData(); return;
                    }
                    else
                    {
                        colIsSelected.ImageIndex = 0;
                        UnSelectedAllData(); return;
                    }
                }
            }
        }

        public void SelectedAllData()
        {
            var data = gcBindDlyCorp.DataSource as List<UserKDFormsInfo>;

            if (data == null || data.Count == 0)
            {
                return;
            }

            for (int i = 0; i < data.Count; i++)
            {
                // Ticks only rows the view currently shows, using the same index mapping as
                // export; RefreshData repaints the grid.
                int index = gvBindDlyCorp.GetVisibleIndex(gvBindDlyCorp.GetRowHandle(i));

                if (index > -1 && index < data.Count)
                {
                    data[i].IsSelected = true;
                }
            }
            gvBindDlyCorp.RefreshData();
        }

        public void UnSelectedAllData()
        {
            var data = gcBindDlyCorp.DataSource as List<UserKDFormsInfo>;
            if (data == null || data.Count == 0)
            {
                return;
            }

            // Clears every item in the list, shown or not.
            foreach (var order in data)
            {
                order.IsSelected = false;
            }
            gvBindDlyCorp.RefreshData();
        }

        private void btnSysTemplate_Click(object sender, EventArgs e)
        {
            // Opens the template download dialog modally and reloads the list afterwards, so
            // downloaded templates appear.
            FrmSysTemplate frm = new FrmSysTemplate();
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.ShowDialog();
            BindDlyForms();
        }

    }
}
