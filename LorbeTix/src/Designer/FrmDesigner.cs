/*
 * Edits a print-template layout for shipping forms. Templates are loaded from and saved back to an
 * XML file of label items over a background picture. Loading fills the designer canvas, paper-size
 * and margin editors from the file's root attributes and "item" children. Saving writes the same
 * attributes and children back out, so the two methods must agree on every attribute name and
 * value format. `_curTemplateFile` is the link between load, save and test print, and
 * `_actionType` tells the save dialog whether the user started with New or Edit. A timer rotates
 * help tips in the strip under the toolbar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using LorbeTix.Controls;
using Garroren.Model;
using Garroren.BLL;
using Garroren.Utility;
using System.Xml;
using System.IO;
using LorbeTix.Helper;
using LorbeTix.Data;
using DevExpress.XtraEditors;
using System.Reflection;
using log4net;
using LorbeTix.Biz;

namespace LorbeTix.Designer
{
    /// <summary>
    /// 快递单编辑器
    /// </summary>
    public partial class FrmDesigner : BaseForm
    {
        /// <summary>
        /// Set when a form is constructed and cleared again in FormClosed, so it is non-null only
        /// while an instance is open.
        /// </summary>
        public static FrmDesigner Instance { get; private set; }

        #region Const And Field
        /// <summary>
        /// Full path of the template file being edited; stays null until a template is opened,
        /// passed to the constructor, or saved. The test print and the save dialog's pre-filled
        /// name both depend on it.
        /// </summary>
        private string _curTemplateFile = null;
        private static readonly ILog Logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        #endregion

        #region Constructors
        /// <summary>
        /// Wires up watermarking, selection and deletion events and the tip timer; the template
        /// itself is loaded later, in Load.
        /// </summary>
        public FrmDesigner()
        {
            InitializeComponent();

            // The watermark is printed only when both `TBApi.IsSubscribed` and
            // `TBApi.IsEraserWatermark` are false.
            dlyDesigner.IsPrintWatermark = !TBApi.IsSubscribed && !TBApi.IsEraserWatermark;
            dlyDesigner.WatermarkText = GeneralHandler.Watermark;
            dlyDesigner.SelectedChanged += new SelectedChangedHandler(dlyDesigner_SelectedChanged);
            dlyDesigner.Deleting += new DeletingHandler(dlyDesigner_Deleting);
            
            // Called directly once so the first tip is shown at once rather than after the first
            // 5-second interval; `_op_tip_index` moves from -1 to 0 here.
            tmrOpTip_Tick(null, null);
            tiptimer.Interval = 5000;
            tiptimer.Tick += new EventHandler(tmrOpTip_Tick);
            tiptimer.Enabled = true;

            Instance = this;
        }

        /// <summary>
        /// Chains to the default constructor, then records the file to open; the file is read in
        /// FrmDesigner_Load, not here.
        /// </summary>
        public FrmDesigner(string templateFile)
            : this()
        {
            _curTemplateFile = templateFile;
        }
        #endregion

        /// <summary>
        /// Disables item editing until something is selected, mirrors the canvas flags into the two
        /// check boxes, and opens the constructor's template if that file exists on disk.
        /// </summary>
        private void FrmDesigner_Load(object sender, EventArgs e)
        {
            this.btnEdit.Enabled = false;

            chkShowGrid.Checked = this.dlyDesigner.IsShowGrid;
            chkShowBackPicture.Checked = this.dlyDesigner.IsShowBackPicture;

            if (!string.IsNullOrEmpty(_curTemplateFile) && File.Exists(_curTemplateFile))
            {
                // Existing label items are cleared before loading, because LoadTemplate only
                // appends items and would otherwise add them to what is already on the canvas.
                this.dlyDesigner.LabelItems.Clear();
                LoadTemplate(_curTemplateFile);

                this.SetWindowTitle(string.Format("{0}(编辑)", Path.GetFileNameWithoutExtension(_curTemplateFile)));
            }
        }

        #region 写标题栏
        /// <summary>
        /// Prefixes the given title with the editor's fixed name before setting the window caption.
        /// </summary>
        public void SetWindowTitle(string title)
        {
            title = "快递单编辑器 - " + title;
            this.Text = title;
        }
        #endregion
        /// <summary>
        /// Asks for confirmation before the canvas removes items; setting `e.Cancel` keeps them. An
        /// empty list of items passes through without a prompt.
        /// </summary>
        private void dlyDesigner_Deleting(DeletingEventArgs e)
        {
            if (e.LabelItems.Count > 0)
            {
                if (UIHelper.ShowMessage("确定要删除选中的项目吗？", "确认", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    e.Cancel = true;
                }
            }
        }

        #region 用户操作提示部分
        /// <summary>
        /// Row of `_op_tips` currently shown; starts at -1 so the first call to LoopShowOpTip lands
        /// on row 0.
        /// </summary>
        private int _op_tip_index = -1;
        /// <summary>
        /// Each row holds a tip text in column 0 and an optional URL in column 1; an empty URL
        /// means the tip is plain text that cannot be clicked.
        /// </summary>
        private static string[,] _op_tips = new string[,] 
        {
            { "设计快递面单时，请确保将背景图片的水平和垂直分辨率更改为 96 DPI", "" },
            { "设计快递面单时，请确保将您的电脑显示设置为 96 DPI，WIN7系统显示设置为较小(S)-100%(默认)", "" },
            { "要怎样设置才可以在快递面单上打印宝贝属性？", "http://forum.example/bbsview.asp?id=63" },
            { "如何在快递单上面打印卖家备注和买家留言？", "http://forum.example/bbsview.asp?id=65" }
        };

        System.Windows.Forms.Timer tiptimer = new System.Windows.Forms.Timer();

        /// <summary>
        /// Shared by the timer and the constructor; the sender and event args are not used.
        /// </summary>
        void tmrOpTip_Tick(object sender, EventArgs e)
        {
            LoopShowOpTip();
        }

        /// <summary>
        /// Advances one row and wraps past the last: with four rows the index runs 0, 1, 2, 3, 0,
        /// and so on.
        /// </summary>
        private void LoopShowOpTip()
        {
            _op_tip_index++;
            if (_op_tip_index >= _op_tips.GetLength(0))
            {
                _op_tip_index = 0;
            }

            linktip.Text = _op_tips[_op_tip_index, 0];

            // Tips without a URL are made to look like plain text (no underline, arrow cursor, one
            // fixed colour); linktip_LinkClicked performs the same empty check before opening
            // anything.
            if (string.IsNullOrEmpty(_op_tips[_op_tip_index, 1]))
            {
                linktip.LinkBehavior = LinkBehavior.NeverUnderline;
                linktip.Cursor = Cursors.Arrow;
                linktip.LinkColor = linktip.VisitedLinkColor = linktip.ActiveLinkColor = Color.Indigo;
            }
            else
            {
                linktip.LinkBehavior = LinkBehavior.SystemDefault;
                linktip.Cursor = Cursors.Hand;
                linktip.LinkColor = linktip.VisitedLinkColor = linktip.ActiveLinkColor = Color.Blue;
            }
        }
        #endregion

        void dlyDesigner_SelectedChanged(SelectedChangedEventArgs e)
        {
            // The Edit button follows the canvas selection, so FrmItemSetting is opened from it
            // only with at least one item selected.
            this.btnEdit.Enabled = this.dlyDesigner.SelectedItems.Count > 0;
        }

        /// <summary>
        /// Starts a new template, either blank or seeded from the template picked in
        /// FrmAddDlyTemplate.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            using (FrmAddDlyTemplate frm = new FrmAddDlyTemplate())
            {
                frm.StartPosition = FormStartPosition.CenterScreen;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    this.dlyDesigner.LabelItems.Clear();

                    // With no usable source file, the background and current file are reset, so a
                    // later save is forced to write a new file named in the save dialog.
                    if (frm.SelectedTemplate == null || !File.Exists(frm.SelectedTemplate.TemplateFile))
                    {
                        this.dlyDesigner.BackPictureFile = null;
                        this.dlyDesigner.Invalidate();
                        this._curTemplateFile = null;
                    }
                    else
                    {
                        LoadTemplate(frm.SelectedTemplate);
                    }

                    // Marks the session as Add so FrmSaveDlyTemplate opens in that mode on the
                    // next save.
                    _actionType = ActionType.Add;
                    SetWindowTitle("新建模板");
                }
            }
        }

        /// <summary>
        /// Opens an existing template and switches to Edit mode, using the template's display name
        /// in the title.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            using (FrmOpenDlyTemplate frm = new FrmOpenDlyTemplate())
            {
                frm.StartPosition = FormStartPosition.CenterScreen;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    this.dlyDesigner.LabelItems.Clear();
                    LoadTemplate(frm.SelectedTemplate);

                    _actionType = ActionType.Edit;
                    this.SetWindowTitle(string.Format("{0}(编辑)", frm.SelectedTemplate.TemplateName));
                }
            }
        }

        /// <summary>
        /// Convenience overload that loads the file referenced by the list entry.
        /// </summary>
        private void LoadTemplate(TemplateListItem SelectedTemplate)
        {
            this.LoadTemplate(SelectedTemplate.TemplateFile);
        }

        /// <summary>
        /// Reads a template file into the canvas and editors. It replaces the background, size and
        /// margins, appends one LabelItem per "item" child, then repaints.
        /// </summary>
        private void LoadTemplate(string templateFileFullName)
        {
            _curTemplateFile = templateFileFullName;

            XmlDocument doc = new XmlDocument();
            // A null resolver keeps XmlDocument from fetching external DTDs or entities referenced
            // by the template file.
            doc.XmlResolver = null;
            doc.Load(_curTemplateFile);

            this.dlyDesigner.BackPicLocation = KDPrintTemplate.ParsePoint(XmlHelper.GetString(doc.DocumentElement.Attributes["picposition"]));

            // The stored image is a web-style relative path. For example, "/bpic/a.jpg" becomes
            // "\bpic\a.jpg", the leading separator is stripped so Path.Combine does not treat it
            // as rooted, and the result is "bpic\a.jpg" under `SysConfig.WebRootPath`.
            string backPicUrl = XmlHelper.GetString(doc.DocumentElement.Attributes["image"]).Replace("/", "\\");
            if (backPicUrl.Length > 0)
            {
                if (backPicUrl.StartsWith("\\"))
                {
                    backPicUrl = backPicUrl.Substring(1);
                }
                this.dlyDesigner.BackPictureFile = Path.Combine(SysConfig.WebRootPath, backPicUrl);
            }
            // When the image attribute is empty, BackPictureFile keeps its earlier value, and this
            // check runs against that value.
            if (!File.Exists(this.dlyDesigner.BackPictureFile))
            {
                UIHelper.ShowMessage(string.Format("未找到背景图片 {0}！", this.dlyDesigner.BackPictureFile), "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // Paper width and height are optional attributes; a missing or empty value leaves the
            // spin editor unchanged.
            XmlNode node = doc.DocumentElement.Attributes.GetNamedItem("PaperWidth");
            if (node != null && node.Value.Length > 0)
            {
                this.txtWidth.Value = Convert.ToDecimal(node.Value);
            }
            node = doc.DocumentElement.Attributes.GetNamedItem("PaperHeight");
            if (node != null && node.Value.Length > 0)
            {
                this.txtHeight.Value = Convert.ToDecimal(node.Value);
            }

            // Margins are stored as "left:top", e.g. "3.5:-2.0" gives left 3.5 and top -2.0; a
            // value without a colon is ignored.
            node = doc.DocumentElement.Attributes.GetNamedItem("Margins");
            if (node != null && node.Value.Length > 0)
            {
                string[] items = node.Value.Split(':');
                if (items.Length > 1)
                {
                    txtLeftMargin.Value = Convert.ToDecimal(items[0]);
                    txtTopMargin.Value = Convert.ToDecimal(items[1]);

                }
            }

            foreach (XmlNode itemNode in doc.DocumentElement.ChildNodes)
            {
                // The element-name match ignores case, and children with any other name are
                // skipped.
                if (itemNode.Name.ToLower() == "item")
                {
                    LabelItem item = new LabelItem();
                    item.Name = KDPrintTemplate.GetChildNodeValue(itemNode, "ucode");
                    item.Caption = KDPrintTemplate.GetChildNodeValue(itemNode, "name");
                    item.FontFamily = KDPrintTemplate.GetChildNodeValue(itemNode, "font");
                    // Missing numeric children fall back to the defaults given here: font size 12,
                    // spacing 0, and off for the style flags.
                    item.FontSize = XmlHelper.GetInt(itemNode.SelectSingleNode("fontsize"), 12);
                    item.FontSpace = XmlHelper.GetInt(itemNode.SelectSingleNode("fontspace"), 0);
                    // The bold flag is read from the "border" element; btnSave_Click writes it
                    // under that same name.
                    item.IsBold = XmlHelper.GetInt(itemNode.SelectSingleNode("border"), 0) == 1;
                    item.IsItalic = XmlHelper.GetInt(itemNode.SelectSingleNode("italic"), 0) == 1;
                    item.IsUnderLine = XmlHelper.GetInt(itemNode.SelectSingleNode("underline"), 0) == 1;
                    // Only "center" and "right" are recognised; any other value falls back to
                    // Left.
                    string align = KDPrintTemplate.GetChildNodeValue(itemNode, "align").ToLower();
                    if (align == "center")
                    {
                        item.Align = TextAlign.Center;
                    }
                    else if (align == "right")
                    {
                        item.Align = TextAlign.Right;
                    }
                    else
                    {
                        item.Align = TextAlign.Left;
                    }

                    item.Rect = KDPrintTemplate.ParseRect(KDPrintTemplate.GetChildNodeValue(itemNode, "position"));

                    this.dlyDesigner.LabelItems.Add(item);
                }
            }

            this.dlyDesigner.Invalidate();//刷新界面
        }

        /// <summary>
        /// Appends the items chosen in FrmPrintItems to the canvas rather than replacing the
        /// existing ones.
        /// </summary>
        private void btnAddPrintItem_Click(object sender, EventArgs e)
        {
            FrmPrintItems frm = new FrmPrintItems();
            frm.StartPosition = FormStartPosition.CenterParent;
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                this.dlyDesigner.LabelItems.AddRange(frm.LabelItems);
                this.dlyDesigner.Invalidate();
            }
        }

        /// <summary>
        /// Lets the user pick a .jpg background, starting in the web root's "bpic" folder. The file
        /// is not copied here; btnSave_Click copies it into that folder when saving.
        /// </summary>
        private void btnBackPicture_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.InitialDirectory = Path.Combine(SysConfig.WebRootPath, "bpic");
                ofd.Filter = "快递单模板背景图 (*.jpg)|*.jpg";
                ofd.FilterIndex = 1;
                ofd.RestoreDirectory = true;
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    this.dlyDesigner.BackPictureFile = ofd.FileName;
                }
            }
        }

        private void chkShowGrid_CheckedChanged(object sender, EventArgs e)
        {
            this.dlyDesigner.IsShowGrid = this.chkShowGrid.Checked;
        }

        private void chkShowBackPicture_CheckedChanged(object sender, EventArgs e)
        {
            this.dlyDesigner.IsShowBackPicture = this.chkShowBackPicture.Checked;
        }

        /// <summary>
        /// Shares its behaviour with the context-menu Edit entry.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            miEdit_ItemClick(null, null);
        }

        private void miEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The selected items are handed to the settings form; the canvas is repainted only
            // when that dialog returns OK.
            FrmItemSetting frm = new FrmItemSetting(this.dlyDesigner.SelectedItems);
            frm.StartPosition = FormStartPosition.CenterParent;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                this.dlyDesigner.Invalidate();
            }
        }

        private void miDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.dlyDesigner.DeleteSelectedItems();
        }

        private void dlyDesigner_MouseClick(object sender, MouseEventArgs e)
        {
            // The context menu opens only on a right click while items are selected. PointToScreen
            // converts the click from canvas coordinates to the screen coordinates that ShowPopup
            // expects.
            if (e.Button == MouseButtons.Right && dlyDesigner.SelectedItems.Count > 0)
            {
                Point p = this.dlyDesigner.PointToScreen(e.Location);
                this.menuPrintItems.ShowPopup(p);
            }
        }

        /// <summary>
        /// Add or Edit, passed to FrmSaveDlyTemplate; it becomes Edit after any successful save.
        /// </summary>
        private ActionType _actionType = ActionType.Add;

        /// <summary>
        /// Saves in three stages: the form record in UserKDForms is created or updated through the
        /// save dialog, an XML document is built from the canvas, and the .ptf file is written
        /// (copying the background into "bpic" when needed). Cancelling the dialog returns before
        /// anything is written.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (this.dlyDesigner.LabelItems == null || this.dlyDesigner.LabelItems.Count == 0)
            {
                UIHelper.ShowMessage("您尚未添加任何打印项！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            string templateName = "";
            bool isNew = false;
            
            using (FrmSaveDlyTemplate frm = new FrmSaveDlyTemplate(_actionType))
            {
                UserKDForms BKF = new UserKDForms();
                // Pre-fills the dialog from the current file's base name and any matching stored
                // record, so re-saving an open template offers its existing name, keyword and
                // carrier.
                if (!string.IsNullOrEmpty(_curTemplateFile) && File.Exists(_curTemplateFile))
                {
                    templateName = Path.GetFileNameWithoutExtension(_curTemplateFile);
                    frm.InputTemplateName = templateName;
                    UserKDFormsInfo BKFInfo = BKF.GetUserKDFormInfo(templateName);
                    if (BKFInfo != null)
                    {
                        frm.InputMatchKeyword = BKFInfo.MatchKeyword;
                        frm.InputDlyCorpId = BKFInfo.DlyCorpId;
                    }
                }
                frm.StartPosition = FormStartPosition.CenterScreen;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    templateName = frm.InputTemplateName;
                    // Whether the record is new is decided by looking up the entered name, not by
                    // `_actionType`. Typing a new name while editing therefore inserts a new
                    // record and writes a new file, leaving the old one in place.
                    UserKDFormsInfo KDFInfo = BKF.GetUserKDFormInfo(templateName);
                    if (KDFInfo == null)
                    {
                        KDFInfo = new UserKDFormsInfo();
                        KDFInfo.FormName = templateName;
                        isNew = true;
                    }
                    KDFInfo.DlyCorpId = frm.InputDlyCorpId;
                    KDFInfo.MatchKeyword = frm.InputMatchKeyword;
                    // The delete status is reset to 0 on every save, so saving a name whose record
                    // is marked deleted makes it active again.
                    KDFInfo.DeleteStatus = 0;
                    if (isNew)
                        BKF.Insert(KDFInfo);
                    else
                        BKF.Update(KDFInfo);
                }
                else
                {
                    return;
                }
            }
            XmlDocument doc = new XmlDocument();

            XmlElement template = doc.CreateElement("printer");

            doc.AppendChild(template);
            XmlNode attr;

            attr = doc.CreateNode(XmlNodeType.Attribute, "picposition", "");
            // The background offset is always written as "0:0", whatever BackPicLocation was
            // loaded.
            attr.Value = "0:0";
            template.Attributes.SetNamedItem(attr);

            // Only the picture's file name is kept, under "/bpic/"; LoadTemplate turns this back
            // into a path below the web root.
            string backPicUrl = string.IsNullOrEmpty(this.dlyDesigner.BackPictureFile) ? "" : ("/bpic/" + Path.GetFileName(this.dlyDesigner.BackPictureFile));
            attr = doc.CreateNode(XmlNodeType.Attribute, "image", "");
            attr.Value = backPicUrl.Replace("\\", "/");
            template.Attributes.SetNamedItem(attr);

            attr = doc.CreateNode(XmlNodeType.Attribute, "PaperWidth", "");
            // One decimal place, e.g. a width of 230 is written as "230.0"; LoadTemplate reads it
            // back with Convert.ToDecimal.
            attr.Value = this.txtWidth.Value.ToString("0.0");
            template.Attributes.SetNamedItem(attr);

            attr = doc.CreateNode(XmlNodeType.Attribute, "PaperHeight", "");
            attr.Value = this.txtHeight.Value.ToString("0.0");
            template.Attributes.SetNamedItem(attr);

            attr = doc.CreateNode(XmlNodeType.Attribute, "Margins", "");
            // Same "left:top" layout that LoadTemplate splits on ':', e.g. "0.0:0.0".
            attr.Value = string.Format("{0}:{1}", this.txtLeftMargin.Value.ToString("0.0"), this.txtTopMargin.Value.ToString("0.0"));
            template.Attributes.SetNamedItem(attr);

            XmlElement item;
            foreach (LabelItem labelItem in this.dlyDesigner.LabelItems)
            {
                item = doc.CreateElement("item");
                template.AppendChild(item);

                XmlElement element;

                element = doc.CreateElement("name");
                // Content takes precedence over Caption, and LoadTemplate reads this element back
                // into Caption.
                string printItemName = string.IsNullOrEmpty(labelItem.Content) ? labelItem.Caption : labelItem.Content;
                element.InnerText = printItemName;
                item.AppendChild(element);

                element = doc.CreateElement("ucode");
                element.InnerText = labelItem.Name;
                item.AppendChild(element);

                element = doc.CreateElement("font");
                element.InnerText = labelItem.FontFamily;
                item.AppendChild(element);

                element = doc.CreateElement("fontsize");
                element.InnerText = labelItem.FontSize.ToString();
                item.AppendChild(element);

                element = doc.CreateElement("fontspace");
                element.InnerText = labelItem.FontSpace.ToString();
                item.AppendChild(element);

                element = doc.CreateElement("border");
                element.InnerText = labelItem.IsBold ? "1" : "0";
                item.AppendChild(element);

                element = doc.CreateElement("italic");
                element.InnerText = labelItem.IsItalic ? "1" : "0";
                item.AppendChild(element);

                element = doc.CreateElement("underline");
                element.InnerText = labelItem.IsUnderLine ? "1" : "0";
                item.AppendChild(element);

                element = doc.CreateElement("align");
                if (labelItem.Align == TextAlign.Center)
                {
                    element.InnerText = "center";
                }
                else if (labelItem.Align == TextAlign.Right)
                {
                    element.InnerText = "right";
                }
                else
                {
                    element.InnerText = "left";
                }
                item.AppendChild(element);

                element = doc.CreateElement("position");
                // Stored as "X:Y:Width:Height", e.g. "10:20:100:25", which LoadTemplate hands to
                // `KDPrintTemplate.ParseRect`.
                element.InnerText = string.Format("{0}:{1}:{2}:{3}", labelItem.Rect.X, labelItem.Rect.Y, labelItem.Rect.Width, labelItem.Rect.Height);
                item.AppendChild(element);
            }

            if (isNew)
            {
                // The file is always named after the dialog's template name in
                // `SysConfig.TemplateFilePath`, whatever file was opened.
                _curTemplateFile = Path.Combine(SysConfig.TemplateFilePath, templateName + ".ptf");
                if (!string.IsNullOrEmpty(this.dlyDesigner.BackPictureFile))
                {
                    string destBackPic = Path.Combine(SysConfig.WebRootPath, "bpic\\" + Path.GetFileName(this.dlyDesigner.BackPictureFile));
                    // Copies happen only when the destination does not exist yet, so an existing
                    // picture in "bpic" with the same file name is kept, not overwritten.
                    if (File.Exists(this.dlyDesigner.BackPictureFile) && !File.Exists(destBackPic))
                    {
                        File.Copy(this.dlyDesigner.BackPictureFile, destBackPic, true);
                    }
                }
            }
            else
            {
                _curTemplateFile = Path.Combine(SysConfig.TemplateFilePath, templateName + ".ptf");
                if (!string.IsNullOrEmpty(backPicUrl))
                {
                    string destBackPic = Path.Combine(SysConfig.WebRootPath, "bpic\\" + Path.GetFileName(this.dlyDesigner.BackPictureFile));
                    // For existing records, a missing source picture produces a warning; the
                    // template is still saved with its image reference.
                    if (!File.Exists(this.dlyDesigner.BackPictureFile))
                    {
                        UIHelper.ShowMessage(string.Format("未找到背景图片 {0}！", this.dlyDesigner.BackPictureFile), "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else if (!File.Exists(destBackPic))
                    {
                        File.Copy(this.dlyDesigner.BackPictureFile, destBackPic, true);
                    }
                }
            }

            // With PreserveWhitespace set, Save writes the document without adding indentation.
            doc.PreserveWhitespace = true;
            doc.Save(_curTemplateFile);

            // Subscribed users may upload the saved file; a failed upload is only reported,
            // because the local file is already written.
            if (TBApi.IsSubscribed)
            {
                if (UIHelper.ShowMessage("本地保存成功。\r\n是否同步备份至云存储？", "云备份快递单提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    ApiResult result = CloudTemplate.UploadTemplate(_curTemplateFile);
                    if (result.IsError)
                    {
                        UIHelper.ShowMessage(string.Format("上传出错：\r\n{0}", result.ErrMsg), "上传出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        FrmBackupTemplate frmBPT = new FrmBackupTemplate();
                        frmBPT.StartPosition = FormStartPosition.CenterScreen;
                        frmBPT.Show();
                    }
                }
            }
            else
            {
                UIHelper.ShowMessage("保存成功。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // After saving, the form is in Edit mode under the saved name, so the next save opens
            // the dialog in Edit mode with this template.
            this.SetWindowTitle(string.Format("{0}(编辑)", templateName));
            _actionType = ActionType.Edit;
        }
        private void lnkDownBackPic_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FrmSysTemplate frm = new FrmSysTemplate();
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.ShowDialog();
        }

        /// <summary>
        /// Opens the URL of the tip currently shown; tips without a URL do nothing when clicked.
        /// </summary>
        private void linktip_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (!string.IsNullOrEmpty(_op_tips[_op_tip_index, 1]))
            {
                WebHelper.OpenUrl(_op_tips[_op_tip_index, 1]);
            }
        }

        /// <summary>
        /// The test print works from the saved file on disk, identified by its base name, so
        /// unsaved canvas changes are not part of it.
        /// </summary>
        private void btnSinglesPrint_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(_curTemplateFile) && File.Exists(_curTemplateFile))
            {
                FrmPrintTest frm = new FrmPrintTest();
                frm.DlyFrom = Path.GetFileNameWithoutExtension(_curTemplateFile);
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.Show();
            }
            else
            {
                UIHelper.ShowMessage("请选择快递单！");
            }
        }

        /// <summary>
        /// Clears the static reference so `Instance` does not point at a closed form.
        /// </summary>
        private void FrmDesigner_FormClosed(object sender, FormClosedEventArgs e)
        {
            Instance = null;
        }
    }
}
