/*
 * Lets the user pick the default printers for courier slips and delivery notes, and prints a
 * millimetre ruler test page from which a printer's left and top offsets are read. On load,
 * InitPrinter fills both printer combos and restores the saved choices, the calibration combo gets
 * the installed printers, and _doc is created and wired to the page handlers. Selection changes
 * set isModify, which OK and Apply check before SavePrinter writes the delivery-note printer to
 * config and the courier printer to a database record. Preview and Print both call
 * ResetPageSetting to fill _pageSetting, which _doc_QueryPageSettings hands to each page before
 * _doc_PrintPage draws it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.Collections;
using System.Diagnostics;
using System.IO;
using LorbeTix.Helper;
using System.Drawing.Printing;
using LorbeTix.Controls;
using Garroren.Model;
using Garroren.BLL;
using Garroren.Utility;

namespace LorbeTix {
	/// <summary>
		/// 锁定打印机方案
	/// </summary>
	public class LockPrinterForm : DevExpress.XtraEditors.XtraForm {

        /// <summary>
        /// Holds the list that InitPrinter reads from userKDFormBll. It is kept only so that the
        /// 'Default' rows can be selected from it.
        /// </summary>
        private DataTable dt = null;
        /// <summary>
        /// Rows whose FormName is 'Default'. This stays null when the list is null or empty, so
        /// InitPrinter checks for null before reading row[0].
        /// </summary>
        private DataRow[] row = null;
        private PrintDocument _doc = null;

        /// <summary>
        /// Data access for the form and printer records. InitPrinter reads through it with GetList,
        /// and SavePrinter writes through it with GetDlyByName and Insert.
        /// </summary>
        UserKDForms userKDFormBll = new UserKDForms();
        /// <summary>
        /// One PageSettings object is reused across every preview and print. ResetPageSetting
        /// overwrites its printer, paper size and margins each time.
        /// </summary>
        private PageSettings _pageSetting = new PageSettings();
        /// <summary>
        /// Only the selection-change handler sets this, and nothing resets it. Once true it stays
        /// true for the dialog's life, so an OK after Apply saves again.
        /// </summary>
        bool isModify = false;
        // 字号换成毫米（打印时的世界单位），文字以轮廓画出（PrintHelper.FillString）
        private Font fontCN = new Font("宋体", 10 * 25.4f / 72, FontStyle.Regular, GraphicsUnit.World);
        /// <summary>
        /// 9 pt becomes 9 * 25.4 / 72 ≈ 3.18 mm, which is used for the ruler numbers.
        /// </summary>
        private Font fontEN = new Font("Arial", 9 * 25.4f / 72, FontStyle.Regular, GraphicsUnit.World);

        /// <summary>
        /// Ruler range in millimetres, used for the test page ticks.
        /// </summary>
        private int _maxScale = 100;
        /// <summary>
        /// With -50 to 100, each axis gets 151 ticks, one per millimetre.
        /// </summary>
        private int _minScale = -50;
        private System.ComponentModel.IContainer components;		// 必需的设计器变量。
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.ComboBoxEdit cmbPrinterFH;
        private DevExpress.XtraEditors.ComboBoxEdit cmbPrinterKD;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
        private DevExpress.XtraEditors.CheckEdit checkESelectPrinter;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Label label1;
        private ToolTip toolTip1;
        private DevExpress.XtraTab.XtraTabControl tabCtlLogin;
        private DevExpress.XtraTab.XtraTabPage pgAuth;
        private DevExpress.XtraTab.XtraTabPage pgDownAction;
        private System.Windows.Forms.GroupBox groupBox3;
        private DevExpress.XtraEditors.SpinEdit txtHeight;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.SpinEdit txtWidth;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.SimpleButton btnPrint;
        private DevExpress.XtraEditors.SimpleButton btnPreview;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.ComboBoxEdit cmbPrinter;
        private SimpleButton simpleButton1;
        private GroupBox groupBox4;
        private LinkLabel prinlink3;
        private LinkLabel printlink1;

		public LockPrinterForm(){
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

		}

        /// <summary>
        /// This tab lists printers from PrinterSettings.InstalledPrinters, while the other tab uses
        /// Printer.GetPrinterList. The first printer is preselected so preview works at once.
        /// </summary>
        private void LockPrinterForm_Load(object sender, EventArgs e) {
            // InitPrinter needs the designer controls, so it runs here rather than in the
            // constructor.
            InitPrinter();
            PopulateInstalledPrintersCombo(cmbPrinter);

            if (cmbPrinter.Properties.Items.Count > 0) {
                this.cmbPrinter.SelectedIndex = 0;
            }
            // _doc is created here, so preview and print must not run before the form has loaded.
            _doc = new PrintDocument();
            _doc.DocumentName = "测试页";
            _doc.PrintPage += new PrintPageEventHandler(_doc_PrintPage);
            _doc.QueryPageSettings += new QueryPageSettingsEventHandler(_doc_QueryPageSettings);
        }

        private void btnOK_Click(object sender, EventArgs e) {
            // The error provider shows an information icon next to the empty combo. The
            // selection-change handler clears it once a printer is chosen.
            if (string.IsNullOrEmpty(this.cmbPrinterKD.Text)) {
                this.dxErrorProvider1.SetError(cmbPrinterKD, "*请先选择", DevExpress.XtraEditors.DXErrorProvider.ErrorType.Information);
                this.cmbPrinterKD.Focus();
                return;
            }
            if (string.IsNullOrEmpty(this.cmbPrinterFH.Text)) {
                this.dxErrorProvider1.SetError(cmbPrinterFH, "*请先选择", DevExpress.XtraEditors.DXErrorProvider.ErrorType.Information);
                this.cmbPrinterFH.Focus();
                return;
            }
            UIHelper.SetConfigByKey("checkESelectPrinter", this.checkESelectPrinter.Checked ? "true" : "false");
            // Saving happens only after a selection change. If nothing changed, DialogResult stays
            // unset and the dialog remains open. The checkbox setting above is written either way.
            if (isModify) {
                // SavePrinter passes on Insert's result, or returns -1 when there is no data
                // access object. Any value below 1 is treated as a database error.
                int result = SavePrinter();
                if (result >= 1) {
                    UIHelper.ShowMessage("默认打印机匹配成功！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Setting DialogResult on a dialog shown with ShowDialog closes it and returns
                    // this value to the caller.
                    this.DialogResult = DialogResult.OK;
                } else {
                    UIHelper.ShowMessage("当前数据库存在错误，请联系相关人员！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // A failed save closes the dialog with Cancel rather than leaving it open for
                    // a retry.
                    this.DialogResult = DialogResult.Cancel;
                }
            }
        }

		private void btnCancel_Click(object sender, EventArgs e) {
			this.DialogResult = DialogResult.Cancel;
		}
		
		/// <summary>
		/// Escape closes the dialog without saving.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
			// WParam carries the virtual key code, so the key is checked directly. Returning true
			// stops further processing, and Close on a modal form gives the caller
			// DialogResult.Cancel.
			if(msg.WParam.ToInt32() == (int)Keys.Escape) {
				this.Close();
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
        /// 初始化（上次手工保存选择的打印机
		/// </summary>
		private void Init() {
			// Both indexes stay -1 when the saved name is not in the list, which leaves the combo
			// unselected.
			int  kuaidiDefaultIndex = -1;
			int  dafaultPrinterIndex = -1;
                string kuaidiDefault = UIHelper.GetConfigByKey("printer.kd");
                string dafaultPrinter = UIHelper.GetConfigByKey("printer.fh");
			ArrayList printerList = Printer.GetPrinterList();
			// Combo items are appended in list order, so the list index i equals the combo index
			// only if the combos start empty.
			for(int i = 0; i < printerList.Count; i++) {
				string printName = printerList[i].ToString();
                cmbPrinterKD.Properties.Items.Add( printName);
                cmbPrinterFH.Properties.Items.Add( printName);
				if(printName == kuaidiDefault) {
					kuaidiDefaultIndex = i;
				}
				if(printName == dafaultPrinter) {
					dafaultPrinterIndex = i;
				}
			}
			if(kuaidiDefaultIndex >= 0) {
				cmbPrinterKD.SelectedIndex = kuaidiDefaultIndex;
			}
			if(dafaultPrinterIndex >= 0) {
				cmbPrinterFH.SelectedIndex = dafaultPrinterIndex;
			}
			printerList.Clear();
			printerList = null;
		}

		/// <summary>
		/// 保存打印机设置
		/// </summary>
		private void Save() {
            // An unselected combo is stored as an empty string rather than being skipped.
            UIHelper.SetConfigByKey("printer.kd", cmbPrinterKD.SelectedItem != null ? cmbPrinterKD.SelectedItem.ToString() : "");
            UIHelper.SetConfigByKey("printer.fh", cmbPrinterFH.SelectedItem != null ? cmbPrinterFH.SelectedItem.ToString() : "");
			this.DialogResult = DialogResult.OK;
		}
		
		private void mibtnMorePrinter_Click(object sender, System.EventArgs e) {
			// Opens the multi-printer template form modally. Nothing from it is read back into
			// this dialog.
			FrmLockMDTemplate tnForm = new FrmLockMDTemplate(false);
			tnForm.ShowDialog();
		}

        /// <summary>
        /// The courier printer is restored from the database record named 'Default', and the
        /// delivery-note printer from config key printer.fh. A saved name that is no longer
        /// installed leaves its combo empty, and the OK check then asks for a choice.
        /// </summary>
        private void InitPrinter()
        {
            // The checkbox state is restored before the printers, and it does not depend on
            // whether any printer exists.
            string labelApi = UIHelper.GetConfigByKey("checkESelectPrinter");
            // Only the exact string "true", as written by the OK and Apply handlers, ticks the
            // box.
            if (labelApi.Equals("true"))
            {
                this.checkESelectPrinter.Checked = true;
            }
            else
            {
                this.checkESelectPrinter.Checked = false;
            }
            int kuaidiDefaultIndex = -1;
            int dafaultPrinterIndex = -1;
            string dafaultPrinter = UIHelper.GetConfigByKey("printer.fh");
            ArrayList printerList = Printer.GetPrinterList();
            // With no printers, both combos stay empty and the red label changes to a prompt to
            // set up a local printer.
            if (printerList.Count > 0)
            {
                // Reads the saved form records. Only their 'Default' entry is used, as the courier
                // printer's name.
                dt = userKDFormBll.GetList(true);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Select returns every matching row, but only the first is compared in the
                    // loop below.
                    row = dt.Select("FormName='Default'");
                }
                for (int i = 0; i < printerList.Count; i++)
                {
                    string printName = printerList[i].ToString();
                    cmbPrinterKD.Properties.Items.Add(printName);
                    cmbPrinterFH.Properties.Items.Add(printName);
                    // The name match is an exact string comparison. A printer renamed in the
                    // system is therefore not found, and the combo stays empty.
                    if (row != null && row.Length > 0 && printName == row[0]["PrinterName"].ToString())
                    {
                        kuaidiDefaultIndex = i;
                    }
                    if (printName == dafaultPrinter)
                    {
                        dafaultPrinterIndex = i;
                    }
                }
                // Setting SelectedIndex raises the shared selection handler, so restoring a saved
                // printer already marks the dialog modified.
                if (kuaidiDefaultIndex >= 0)
                {
                    cmbPrinterKD.SelectedIndex = kuaidiDefaultIndex;
                }
                if (dafaultPrinterIndex >= 0)
                {
                    cmbPrinterFH.SelectedIndex = dafaultPrinterIndex;
                }
                printerList.Clear();
                printerList = null;

            }
            else
            {
                this.labelControl1.Text = "请先配置本地打印机";
            }
        }


        /// <summary>
        /// 保存打印机设置
        /// </summary>
        private int SavePrinter() {
            // The delivery-note printer goes to config before the database write and is kept even
            // when that write fails.
            UIHelper.SetConfigByKey("printer.fh", cmbPrinterFH.SelectedItem != null ? cmbPrinterFH.SelectedItem.ToString() : "");
            if (userKDFormBll != null) {
                string formName = "Default";
                // An existing 'Default' record is reused, and a new one is built when none exists.
                // Either way it is passed to Insert with the current courier printer.
                UserKDFormsInfo model = userKDFormBll.GetDlyByName(formName);
                if (model == null) {
                    model = new UserKDFormsInfo();
                }
                model.FormName = formName;
                // Text is read instead of SelectedItem. OK and Apply have already checked that it
                // is not empty.
                model.PrinterName = this.cmbPrinterKD.Text;
                return userKDFormBll.Insert(model);
            }
            return -1;
        }

        private void cmbSize_KeyPress(object sender, KeyPressEventArgs e) {
            // Typed keys are discarded, so a printer can be chosen only from the list.
            e.Handled = true;
        }

        /// <summary>
        /// Both printer combos share this handler. Any selection change marks the dialog modified,
        /// including the ones InitPrinter makes when it restores saved printers.
        /// </summary>
        private void cmbPrinterFH_SelectedIndexChanged(object sender, EventArgs e) {
            isModify = true;
            // The error is cleared only when the combo now shows a name, so a change to no
            // selection keeps any icon already shown.
            if (sender != null && !string.IsNullOrEmpty((sender as ComboBoxEdit).Text)) {
                this.dxErrorProvider1.SetError((sender as ComboBoxEdit), "", DevExpress.XtraEditors.DXErrorProvider.ErrorType.None);
            }
        }

        void _doc_PrintPage(object sender, PrintPageEventArgs e) {
            Graphics graphics = e.Graphics;
            // Switching to millimetres makes every coordinate below a physical distance on paper,
            // so one ruler unit is 1 mm from the page origin.
            graphics.PageUnit = GraphicsUnit.Millimeter;

            Rectangle rect = e.MarginBounds;
            float left = rect.Left, top = e.MarginBounds.Top;
            float tickHeight = 8;
            float tickHeightFive = 4;
            float tickHeightTen = 2;

            // Both axes sit 100 mm from the page origin. The horizontal axis runs along y = 100
            // and the vertical along x = 100, and each carries ticks from _minScale to _maxScale.
            float start = _maxScale;
            // Since PageUnit is millimetres, the pen is 0.2 mm wide on paper.
            Pen pen = new Pen(Color.Black, (float)0.2);
            // The horizontal axis runs from x = -100 to x = 100 at y = 100. Its ticks grow upward,
            // toward smaller y.
            graphics.DrawLine(pen, new PointF(-start, start), new PointF(start, start));
            // The vertical axis runs from y = -100 to y = 100 at x = 100. Its ticks grow to the
            // right.
            graphics.DrawLine(pen, new PointF(start, -start), new PointF(start, start));

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            // This copies the centred alignment and adds vertical text, so labels on the vertical
            // axis are centred along their tick.
            StringFormat rotatedFormat = new StringFormat(format);
            rotatedFormat.FormatFlags = StringFormatFlags.DirectionVertical;
            // Tick positions equal their labels in mm. Negative ticks lie outside the page, so the
            // smallest tick still visible on paper is the printer's offset. If the printable area
            // starts 5 mm in, ticks below 5 are lost and the offset reads 5.
            for (int i = _minScale; i <= _maxScale; i++) {
                float scaleTemp = (float)i;
                // Ticks every 10 mm are 8 mm long and numbered, every 5 mm 4 mm long, and all
                // others 2 mm long.
                if (i % 10 == 0) {
                    graphics.DrawLine(pen, new PointF(scaleTemp, start), new PointF(scaleTemp, start - tickHeight));
                    // The number is anchored at the axis, opposite the tick. For i = 30 the tick
                    // runs from (30, 100) to (30, 92), and "30" is centred at (30, 100).
                    PrintHelper.FillString(graphics, i.ToString(), fontEN, Brushes.Black, new RectangleF(scaleTemp, start, 0, 0), format);

                    // For i = 30 this tick runs from (100, 30) to (108, 30), and its number starts
                    // at x = 108.
                    graphics.DrawLine(pen, new PointF(start, scaleTemp), new PointF(start + tickHeight, scaleTemp));
                    // The vertical axis puts its numbers to the right of the ticks and turns them
                    // with the vertical format.
                    PrintHelper.FillString(graphics, i.ToString(), fontEN, Brushes.Black, new RectangleF(start + tickHeight, scaleTemp, 0, 0), rotatedFormat);
                } else if (i % 5 == 0) {
                    graphics.DrawLine(pen, new PointF(scaleTemp, start), new PointF(scaleTemp, start - tickHeightFive));
                    graphics.DrawLine(pen, new PointF(start, scaleTemp), new PointF(start + tickHeightFive, scaleTemp));
                } else {
                    graphics.DrawLine(pen, new PointF(scaleTemp, start), new PointF(scaleTemp, start - tickHeightTen));
                    graphics.DrawLine(pen, new PointF(start, scaleTemp), new PointF(start + tickHeightTen, scaleTemp));
                }
            }

            string text = "确定打印机偏移量的方法：\r\n左偏移量为横向的最小刻度值，上偏移量为纵向的最小刻度值。\r\n例如，如果能看到的横向的最小刻度为5，则左偏移量为5，如果能看到的横向的最小刻度为-2，则左偏移量为-2；纵向与横向方法一样。";

            // The instruction block fills a 70 x 70 mm square starting 20 mm from the origin.
            RectangleF textRect = new Rectangle(20, 20, 70, 70);
            PrintHelper.FillString(graphics, text, fontCN, Brushes.Black, textRect, null);
            // "横 向" is centred at (50, 105), just below the middle of the horizontal axis. "纵 向"
            // is written vertically at (115, 50), beside the vertical axis.
            PrintHelper.FillString(graphics, "横 向", fontCN, Brushes.Black, new RectangleF(start / 2, start + 5f, 0, 0), format);
            PrintHelper.FillString(graphics, "纵 向", fontCN, Brushes.Black, new RectangleF(start + 15, start / 2, 0, 0), rotatedFormat);
            // The test page is always a single page.
            e.HasMorePages = false;        
        }

        private void PopulateInstalledPrintersCombo(DevExpress.XtraEditors.ComboBoxEdit cmb) {
            // Printers are added in the order the system enumerates them. This list can differ
            // from the one that Printer.GetPrinterList gives the other tab.
            for (int i = 0; i < PrinterSettings.InstalledPrinters.Count; ++i){
                string printer = PrinterSettings.InstalledPrinters[i];
                cmb.Properties.Items.Add(printer);
            }
        }

        /// <summary>
        /// Hands the settings prepared by ResetPageSetting to the printing engine for each page.
        /// </summary>
        void _doc_QueryPageSettings(object sender, QueryPageSettingsEventArgs e) {
            // Every page gets the shared object itself, so anything ResetPageSetting changed shows
            // up in the next preview or print.
            e.PageSettings = _pageSetting;
            e.PageSettings.PaperSize = _pageSetting.PaperSize;
            e.PageSettings.Margins = _pageSetting.Margins;
        }

        private void btnPreview_Click(object sender, EventArgs e) {
            ResetPageSetting();
            // A new preview dialog is built on each click. Showing it makes _doc raise
            // QueryPageSettings and PrintPage to render the page.
            PrintPreviewDialog previewDialog = new PrintPreviewDialog();
            previewDialog.Document = _doc;
            // A zoom of 1 shows the preview at 100 %.
            previewDialog.PrintPreviewControl.Zoom = 1d;
            previewDialog.WindowState = FormWindowState.Normal;

            previewDialog.ShowDialog();
        }

        /// <summary>
        /// Builds the page settings used for both preview and print. The name is set on
        /// _pageSetting and on _doc, because _doc_QueryPageSettings swaps _pageSetting into every
        /// page.
        /// </summary>
        private void ResetPageSetting() {
            // SelectedIndex is -1 when the combo is empty, for example when no printers are
            // installed.
            if (this.cmbPrinter.SelectedIndex == -1) {
                UIHelper.ShowMessage("请选择打印机！", "提示");
                return;
            }
            // Both spin editors allow null input, so an emptied field reaches this check as blank
            // text.
            if (string.IsNullOrEmpty(this.txtWidth.Text.Trim()) || string.IsNullOrEmpty(this.txtHeight.Text.Trim())) {
                UIHelper.ShowMessage("请输入纸张大小！", "提示");
                return;
            }
            // Convert.ToSingle parses with the current culture. The spin editors keep their values
            // between 100 and 1000, so 230 and 127 are read as 230 mm and 127 mm.
            float width = Convert.ToSingle(this.txtWidth.Text.Trim());
            float height = Convert.ToSingle(this.txtHeight.Text.Trim());
            string printName = this.cmbPrinter.SelectedItem.ToString();
            _pageSetting.Landscape = false;
            _pageSetting.PrinterSettings.PrinterName = printName;
            // The printer name is also set on _doc, because Print and the preview use _doc's own
            // printer settings.
            _doc.PrinterSettings.PrinterName = printName;
            _doc.DocumentName = string.Format("打印机偏移测试 - {0}", printName);

            // IsValid is false when the name does not match an installed printer.
            if (!_pageSetting.PrinterSettings.IsValid) {
                UIHelper.ShowMessage(string.Format("指定的打印机[{0}]无效！", printName));
                return;
            }
            // A tractor-feed source is used if the printer has one. Otherwise the printer's
            // default source stays in effect.
            foreach (PaperSource ps in _pageSetting.PrinterSettings.PaperSources) {
                // Only the first tractor-feed source is taken, and the search stops there.
                if (ps.Kind == PaperSourceKind.TractorFeed) {
                    _pageSetting.PaperSource = ps;
                    break;
                }
            }
            // PaperSize takes hundredths of an inch, so the mm values are converted. A width of
            // 230 mm is about 906.
            PaperSize paperSize = new PaperSize("Custom Size 1", PrintHelper.MM2InchHundredth(width), PrintHelper.MM2InchHundredth(height));

            _pageSetting.PaperSize = paperSize;
            // With zero margins, MarginBounds covers the whole page.
            _pageSetting.Margins = new Margins(0, 0, 0, 0);
        }

        private void btnPrint_Click(object sender, EventArgs e) {
            ResetPageSetting();
            try {
                // StandardPrintController prints without the progress dialog that PrintDocument
                // shows by default.
                _doc.PrintController = new StandardPrintController();
                // Print raises QueryPageSettings and then PrintPage for the single page. A printer
                // that cannot be reached surfaces here as an exception.
                _doc.Print();
            } catch (Exception ex) {
                // The exception text is shown with a hint to check the printer connection, and the
                // dialog stays open.
                UIHelper.ShowMessage(ex.Message + "\r\n请确认您能连接到指定的打印机！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Does the same as OK, but success sets DialogResult to None so the dialog stays open.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e) {
            // Apply repeats OK's validation step for step, so a change to one handler's checks
            // belongs in both.
            if (string.IsNullOrEmpty(this.cmbPrinterKD.Text)) {
                this.dxErrorProvider1.SetError(cmbPrinterKD, "*请先选择", DevExpress.XtraEditors.DXErrorProvider.ErrorType.Information);
                this.cmbPrinterKD.Focus();
                return;
            }
            if (string.IsNullOrEmpty(this.cmbPrinterFH.Text)) {
                this.dxErrorProvider1.SetError(cmbPrinterFH, "*请先选择", DevExpress.XtraEditors.DXErrorProvider.ErrorType.Information);
                this.cmbPrinterFH.Focus();
                return;
            }
            UIHelper.SetConfigByKey("checkESelectPrinter", this.checkESelectPrinter.Checked ? "true" : "false");
            if (isModify) {
                int result = SavePrinter();
                if (result >= 1) {
                    UIHelper.ShowMessage("默认打印机匹配成功！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // None keeps the form open after a successful save.
                    this.DialogResult = DialogResult.None;
                } else {
                    UIHelper.ShowMessage("当前数据库存在错误，请联系相关人员！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // A failed save closes the dialog with Cancel, as OK does.
                    this.DialogResult = DialogResult.Cancel;
                }
            }
        }
        /// <summary>
        /// Opens the help file through its shell association. A missing file or handler shows a
        /// message and does not throw.
        /// </summary>
        private void LoadHelp()
        {
            ProcessStartInfo info = new ProcessStartInfo();
            // The help file is looked up under SysConfig.DocPath, and its name is fixed.
            info.FileName = Path.Combine(SysConfig.DocPath, "打印机如何装纸并连续走纸.chm");

            try
            {
                // Process.Start hands the file to whatever program its extension is associated
                // with.
                Process.Start(info);
            }
            catch (Exception ex)
            {
                UIHelper.ShowMessage(ex.Message, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Both help links, one on each tab, open the same file.
        /// </summary>
        private void printlink1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LoadHelp();
        }

        private void prinlink3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LoadHelp();
        }

        #region Windows 窗体设计器生成的代码
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Disposing components also disposes the error provider and the tooltip, which were
			// created with this container.
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器 
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LockPrinterForm));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.cmbPrinterFH = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbPrinterKD = new DevExpress.XtraEditors.ComboBoxEdit();
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.checkESelectPrinter = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tabCtlLogin = new DevExpress.XtraTab.XtraTabControl();
            this.pgAuth = new DevExpress.XtraTab.XtraTabPage();
            this.prinlink3 = new System.Windows.Forms.LinkLabel();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.pgDownAction = new DevExpress.XtraTab.XtraTabPage();
            this.printlink1 = new System.Windows.Forms.LinkLabel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.cmbPrinter = new DevExpress.XtraEditors.ComboBoxEdit();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtHeight = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.txtWidth = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.btnPreview = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPrinterFH.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPrinterKD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkESelectPrinter.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabCtlLogin)).BeginInit();
            this.tabCtlLogin.SuspendLayout();
            this.pgAuth.SuspendLayout();
            this.pgDownAction.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPrinter.Properties)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWidth.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl1.Location = new System.Drawing.Point(18, 24);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(310, 14);
            this.labelControl1.TabIndex = 5;
            this.labelControl1.Text = "选择用来打印【快递单】的默认打印机：(必须针式打印机)";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(18, 25);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(322, 14);
            this.labelControl2.TabIndex = 7;
            this.labelControl2.Text = "选择用来打印【发货单】的打印机：(建议喷墨或激光打印机)";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(163, 240);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(58, 23);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(247, 240);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(64, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cmbPrinterFH
            // 
            this.cmbPrinterFH.Location = new System.Drawing.Point(18, 52);
            this.cmbPrinterFH.Name = "cmbPrinterFH";
            this.cmbPrinterFH.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbPrinterFH.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbPrinterFH.Size = new System.Drawing.Size(345, 21);
            this.cmbPrinterFH.TabIndex = 15;
            this.cmbPrinterFH.SelectedIndexChanged += new System.EventHandler(this.cmbPrinterFH_SelectedIndexChanged);
            this.cmbPrinterFH.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbSize_KeyPress);
            // 
            // cmbPrinterKD
            // 
            this.cmbPrinterKD.Location = new System.Drawing.Point(18, 47);
            this.cmbPrinterKD.Name = "cmbPrinterKD";
            this.cmbPrinterKD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbPrinterKD.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbPrinterKD.Size = new System.Drawing.Size(342, 21);
            this.cmbPrinterKD.TabIndex = 16;
            this.cmbPrinterKD.SelectedIndexChanged += new System.EventHandler(this.cmbPrinterFH_SelectedIndexChanged);
            this.cmbPrinterKD.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbSize_KeyPress);
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // checkESelectPrinter
            // 
            this.checkESelectPrinter.EditValue = true;
            this.checkESelectPrinter.Location = new System.Drawing.Point(14, 211);
            this.checkESelectPrinter.Name = "checkESelectPrinter";
            this.checkESelectPrinter.Properties.Caption = "打印前总是选择打印机";
            this.checkESelectPrinter.Size = new System.Drawing.Size(146, 19);
            this.checkESelectPrinter.TabIndex = 17;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.linkLabel1);
            this.groupBox1.Controls.Add(this.labelControl1);
            this.groupBox1.Controls.Add(this.cmbPrinterKD);
            this.groupBox1.Location = new System.Drawing.Point(16, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(385, 100);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "快递单";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 73);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(163, 14);
            this.label1.TabIndex = 20;
            this.label1.Text = "如果您有多台打印机，您可以";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(180, 73);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(91, 14);
            this.linkLabel1.TabIndex = 18;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "配置多台打印机";
            this.linkLabel1.Click += new System.EventHandler(this.mibtnMorePrinter_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.labelControl2);
            this.groupBox2.Controls.Add(this.cmbPrinterFH);
            this.groupBox2.Location = new System.Drawing.Point(16, 122);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(385, 83);
            this.groupBox2.TabIndex = 19;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "发货单";
            // 
            // tabCtlLogin
            // 
            this.tabCtlLogin.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.tabCtlLogin.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.tabCtlLogin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCtlLogin.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Top;
            this.tabCtlLogin.HeaderOrientation = DevExpress.XtraTab.TabOrientation.Vertical;
            this.tabCtlLogin.Location = new System.Drawing.Point(0, 0);
            this.tabCtlLogin.Name = "tabCtlLogin";
            this.tabCtlLogin.SelectedTabPage = this.pgAuth;
            this.tabCtlLogin.Size = new System.Drawing.Size(493, 276);
            this.tabCtlLogin.TabIndex = 38;
            this.tabCtlLogin.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pgAuth,
            this.pgDownAction});
            // 
            // pgAuth
            // 
            this.pgAuth.Controls.Add(this.prinlink3);
            this.pgAuth.Controls.Add(this.simpleButton1);
            this.pgAuth.Controls.Add(this.btnCancel);
            this.pgAuth.Controls.Add(this.btnOK);
            this.pgAuth.Controls.Add(this.groupBox1);
            this.pgAuth.Controls.Add(this.checkESelectPrinter);
            this.pgAuth.Controls.Add(this.groupBox2);
            this.pgAuth.Name = "pgAuth";
            this.pgAuth.Size = new System.Drawing.Size(416, 271);
            this.pgAuth.Text = "锁定打印机";
            // 
            // prinlink3
            // 
            this.prinlink3.AutoSize = true;
            this.prinlink3.Location = new System.Drawing.Point(22, 249);
            this.prinlink3.Name = "prinlink3";
            this.prinlink3.Size = new System.Drawing.Size(91, 14);
            this.prinlink3.TabIndex = 22;
            this.prinlink3.TabStop = true;
            this.prinlink3.Text = "如何进行连打？";
            this.prinlink3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.prinlink3_LinkClicked);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(336, 240);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(55, 23);
            this.simpleButton1.TabIndex = 20;
            this.simpleButton1.Text = "应用(&S)";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // pgDownAction
            // 
            this.pgDownAction.Controls.Add(this.printlink1);
            this.pgDownAction.Controls.Add(this.groupBox4);
            this.pgDownAction.Controls.Add(this.groupBox3);
            this.pgDownAction.Controls.Add(this.btnPrint);
            this.pgDownAction.Controls.Add(this.btnPreview);
            this.pgDownAction.Name = "pgDownAction";
            this.pgDownAction.Size = new System.Drawing.Size(416, 271);
            this.pgDownAction.Text = "校准打印机";
            // 
            // printlink1
            // 
            this.printlink1.AutoSize = true;
            this.printlink1.Location = new System.Drawing.Point(14, 239);
            this.printlink1.Name = "printlink1";
            this.printlink1.Size = new System.Drawing.Size(91, 14);
            this.printlink1.TabIndex = 45;
            this.printlink1.TabStop = true;
            this.printlink1.Text = "如何进行连打？";
            this.printlink1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.printlink1_LinkClicked);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.labelControl6);
            this.groupBox4.Controls.Add(this.cmbPrinter);
            this.groupBox4.Location = new System.Drawing.Point(17, 21);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(380, 70);
            this.groupBox4.TabIndex = 44;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "选择打印机";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(37, 31);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(48, 14);
            this.labelControl6.TabIndex = 39;
            this.labelControl6.Text = "打印机：";
            // 
            // cmbPrinter
            // 
            this.cmbPrinter.Location = new System.Drawing.Point(85, 28);
            this.cmbPrinter.Name = "cmbPrinter";
            this.cmbPrinter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbPrinter.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbPrinter.Size = new System.Drawing.Size(258, 21);
            this.cmbPrinter.TabIndex = 38;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtHeight);
            this.groupBox3.Controls.Add(this.labelControl4);
            this.groupBox3.Controls.Add(this.txtWidth);
            this.groupBox3.Controls.Add(this.labelControl5);
            this.groupBox3.Location = new System.Drawing.Point(17, 114);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(380, 70);
            this.groupBox3.TabIndex = 42;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "纸张大小(单位：mm)";
            // 
            // txtHeight
            // 
            this.txtHeight.EditValue = new decimal(new int[] {
            127,
            0,
            0,
            0});
            this.txtHeight.Location = new System.Drawing.Point(244, 25);
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.txtHeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtHeight.Properties.DisplayFormat.FormatString = "0.0";
            this.txtHeight.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtHeight.Properties.EditFormat.FormatString = "0.0";
            this.txtHeight.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtHeight.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.txtHeight.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.txtHeight.Properties.MinValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.txtHeight.Size = new System.Drawing.Size(64, 21);
            this.txtHeight.TabIndex = 38;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(202, 28);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(36, 14);
            this.labelControl4.TabIndex = 37;
            this.labelControl4.Text = "高度：";
            // 
            // txtWidth
            // 
            this.txtWidth.EditValue = new decimal(new int[] {
            230,
            0,
            0,
            0});
            this.txtWidth.Location = new System.Drawing.Point(79, 25);
            this.txtWidth.Name = "txtWidth";
            this.txtWidth.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.txtWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtWidth.Properties.DisplayFormat.FormatString = "0.0";
            this.txtWidth.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtWidth.Properties.EditFormat.FormatString = "0.0";
            this.txtWidth.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtWidth.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.txtWidth.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.txtWidth.Properties.MinValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.txtWidth.Size = new System.Drawing.Size(64, 21);
            this.txtWidth.TabIndex = 39;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(37, 28);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(36, 14);
            this.labelControl5.TabIndex = 36;
            this.labelControl5.Text = "宽度：";
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(320, 239);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(77, 23);
            this.btnPrint.TabIndex = 41;
            this.btnPrint.Text = "打印测试页";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.Location = new System.Drawing.Point(213, 239);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(70, 23);
            this.btnPreview.TabIndex = 40;
            this.btnPreview.Text = "预览";
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // LockPrinterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(493, 276);
            this.Controls.Add(this.tabCtlLogin);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LockPrinterForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "锁定打印机";
            this.Load += new System.EventHandler(this.LockPrinterForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cmbPrinterFH.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPrinterKD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkESelectPrinter.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabCtlLogin)).EndInit();
            this.tabCtlLogin.ResumeLayout(false);
            this.pgAuth.ResumeLayout(false);
            this.pgAuth.PerformLayout();
            this.pgDownAction.ResumeLayout(false);
            this.pgDownAction.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPrinter.Properties)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWidth.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
