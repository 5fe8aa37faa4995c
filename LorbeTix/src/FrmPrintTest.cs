/*
 * Prints a millimetre ruler test page so the user can read how far a chosen printer shifts its
 * output. On load, the form lists the installed printers and creates one PrintDocument, wiring its
 * QueryPageSettings and PrintPage handlers once. Print and Preview both call ResetPageSetting
 * first. It copies the selected printer, width and height into the shared PageSettings that
 * QueryPageSettings hands to each page. PrintPage then draws two scales from -50 to 100 along the
 * lines at 100 mm, with an explanatory note. The load handler must run before either button,
 * because _doc stays null until then.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.XtraEditors;
using LorbeTix.Helper;

namespace LorbeTix
{
    public class FrmPrintTest : BaseForm
    {
        private System.ComponentModel.IContainer components = null;
        private ComboBoxEdit cmbPrinter;
        private LabelControl labelControl1;
        private SimpleButton btnPreview;
        private SimpleButton btnPrint;
        private GroupBox groupBox1;
        private SpinEdit txtHeight;
        private LabelControl labelControl2;
        private SpinEdit txtWidth;
        private LabelControl labelControl3;
        /// <summary>
        /// Created once in the load handler and reused for every print and preview, so its event
        /// handlers are attached only once.
        /// </summary>
        private PrintDocument _doc;

        /// <summary>
        /// 页面设置类
        /// </summary>
        PageSettings _pageSetting = new PageSettings();
        /// <summary>
        /// 中文字体
        /// </summary>
        Font fontCN = new Font("宋体", 10 * 25.4f / 72, FontStyle.Regular, GraphicsUnit.World);
        /// <summary>
        /// 英文字体
        /// </summary>
        Font fontEN = new Font("Arial", 9 * 25.4f / 72, FontStyle.Regular, GraphicsUnit.World);
        /// <summary>
        /// 最大刻度值（毫米），与纸张大小相关
        /// </summary>
        int _maxScale = 100;
        /// <summary>
        /// 最小刻度值（毫米）
        /// </summary>
        int _minScale = -50;

        public FrmPrintTest()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 要测试的快递单模板名称，显示在标题上
        /// </summary>
        public string DlyFrom { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both spin editors accept 100 to 1000 mm in steps of 0.1; the decimal with scale flag
        /// 65536 is 1 with one decimal place. They start at 230 mm wide and 127 mm high.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.txtHeight = new SpinEdit();
            this.labelControl2 = new LabelControl();
            this.txtWidth = new SpinEdit();
            this.labelControl3 = new LabelControl();
            this.btnPrint = new SimpleButton();
            this.btnPreview = new SimpleButton();
            this.labelControl1 = new LabelControl();
            this.cmbPrinter = new ComboBoxEdit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPrinter.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtHeight);
            this.groupBox1.Controls.Add(this.labelControl2);
            this.groupBox1.Controls.Add(this.txtWidth);
            this.groupBox1.Controls.Add(this.labelControl3);
            this.groupBox1.Location = new Point(18, 63);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(318, 57);
            this.groupBox1.TabIndex = 37;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "纸张大小(单位：mm)";
            // 
            // txtHeight
            // 
            this.txtHeight.EditValue = new decimal(new int[] { 127, 0, 0, 0 });
            this.txtHeight.Location = new Point(231, 27);
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.txtHeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtHeight.Properties.DisplayFormat.FormatString = "0.0";
            this.txtHeight.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtHeight.Properties.EditFormat.FormatString = "0.0";
            this.txtHeight.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtHeight.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.txtHeight.Properties.MaxValue = new decimal(new int[] { 1000, 0, 0, 0 });
            this.txtHeight.Properties.MinValue = new decimal(new int[] { 100, 0, 0, 0 });
            this.txtHeight.Size = new Size(64, 21);
            this.txtHeight.TabIndex = 38;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new Point(189, 30);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new Size(36, 14);
            this.labelControl2.TabIndex = 37;
            this.labelControl2.Text = "高度：";
            // 
            // txtWidth
            // 
            this.txtWidth.EditValue = new decimal(new int[] { 230, 0, 0, 0 });
            this.txtWidth.Location = new Point(66, 27);
            this.txtWidth.Name = "txtWidth";
            this.txtWidth.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.txtWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtWidth.Properties.DisplayFormat.FormatString = "0.0";
            this.txtWidth.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtWidth.Properties.EditFormat.FormatString = "0.0";
            this.txtWidth.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtWidth.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.txtWidth.Properties.MaxValue = new decimal(new int[] { 1000, 0, 0, 0 });
            this.txtWidth.Properties.MinValue = new decimal(new int[] { 100, 0, 0, 0 });
            this.txtWidth.Size = new Size(64, 21);
            this.txtWidth.TabIndex = 39;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new Point(24, 30);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new Size(36, 14);
            this.labelControl3.TabIndex = 36;
            this.labelControl3.Text = "宽度：";
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new Point(199, 143);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(70, 23);
            this.btnPrint.TabIndex = 36;
            this.btnPrint.Text = "打印";
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.Location = new Point(86, 143);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new Size(70, 23);
            this.btnPreview.TabIndex = 36;
            this.btnPreview.Text = "预览";
            this.btnPreview.Click += new EventHandler(this.btnPreview_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new Point(18, 30);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(48, 14);
            this.labelControl1.TabIndex = 18;
            this.labelControl1.Text = "打印机：";
            // 
            // cmbPrinter
            // 
            this.cmbPrinter.Location = new Point(72, 27);
            this.cmbPrinter.Name = "cmbPrinter";
            this.cmbPrinter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbPrinter.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbPrinter.Size = new Size(264, 21);
            this.cmbPrinter.TabIndex = 17;
            // 
            // FrmPrintTest
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(355, 182);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.cmbPrinter);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FrmPrintTest";
            this.Text = "打印偏移测试页";
            this.Load += new EventHandler(this.FrmPrintTest_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPrinter.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// With no installed printers the combo keeps SelectedIndex -1, and ResetPageSetting then
        /// shows a prompt instead of reading a printer name.
        /// </summary>
        private void FrmPrintTest_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(DlyFrom)) this.Text += " - " + DlyFrom;
            PopulateInstalledPrintersCombo(cmbPrinter);

            if (cmbPrinter.Properties.Items.Count > 0)
            {
                cmbPrinter.SelectedIndex = 0;
            }

            _doc = new PrintDocument();

            _doc.DocumentName = "测试页";
            _doc.PrintPage += new PrintPageEventHandler(_doc_PrintPage);
            _doc.QueryPageSettings += new QueryPageSettingsEventHandler(_doc_QueryPageSettings);
        }

        void _doc_QueryPageSettings(object sender, QueryPageSettingsEventArgs e)
        {
            // Every page gets the shared settings, so the custom paper size, zero margins and
            // paper source take effect.
            e.PageSettings = _pageSetting;
            e.PageSettings.PaperSize = _pageSetting.PaperSize;
            e.PageSettings.Margins = _pageSetting.Margins;
        }

        void _doc_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            // All drawing coordinates below are in millimetres, so the 0.2f pen is 0.2 mm wide and
            // tick lengths are 8, 4 and 2 mm.
            g.PageUnit = GraphicsUnit.Millimeter;

            Rectangle printArea = e.MarginBounds;
            int px = printArea.Left;
            int py = e.MarginBounds.Top;

            float lessline = 8, greatline = 4, minline = 2;
            // Both rulers sit on the line x = 100 and y = 100, and each runs from -50 to 100.
            // Marks with negative values lie before the graphics origin, so the smallest mark that
            // actually prints shows the printer's offset.
            float h = _maxScale;

            // At the millimetre page unit, this pen draws 0.2 mm lines.
            Pen blackpen = new Pen(Color.Black, 0.2f);

            //关注的横线
            g.DrawLine(blackpen, new PointF(-h, h), new PointF(h, h));

            //关注的竖线
            g.DrawLine(blackpen, new PointF(h, -h), new PointF(h, h));

            StringFormat sfGreat = new StringFormat();
            sfGreat.Alignment = StringAlignment.Center;
            StringFormat sfLess = new StringFormat(sfGreat);
            // This copies the centred alignment and adds vertical text for the labels of the
            // vertical ruler.
            sfLess.FormatFlags = StringFormatFlags.DirectionVertical;

            // This draws 151 marks per axis. C# remainder keeps the sign, but -10 % 10 and -5 % 5
            // are still 0, so negative marks get the same long and medium ticks.
            for (int newi = _minScale; newi <= _maxScale; newi++)
            {
                float i = newi;
                // Picks the tick by remainder: 30 gives 0 for % 10, so it gets the 8 mm tick and a
                // label. -45 gives -5 for % 10 but 0 for % 5, so it gets the 4 mm tick. 7 falls
                // through to the 2 mm tick.
                if (newi % 10 == 0)
                {
                    // Horizontal ticks rise above y = h and their labels hang below it. Vertical
                    // ticks extend right of x = h.
                    g.DrawLine(blackpen, new PointF(i, h), new PointF(i, h - lessline)); //横向的刻度线
                    // The label uses the same number as the tick and is anchored at the tick's
                    // point on the line y = h. The vertical ruler's label is anchored 8 mm right
                    // of x = h.
                    PrintHelper.FillString(g, newi.ToString(), fontEN, Brushes.Black, new RectangleF(i, h, 0, 0), sfGreat);

                    g.DrawLine(blackpen, new PointF(h, i), new PointF(h + lessline, i)); //纵向的刻度线
                    PrintHelper.FillString(g, newi.ToString(), fontEN, Brushes.Black, new RectangleF(h + lessline, i, 0, 0), sfLess);
                }
                else if (newi % 5 == 0)
                {
                    g.DrawLine(blackpen, new PointF(i, h), new PointF(i, h - greatline));
                    g.DrawLine(blackpen, new PointF(h, i), new PointF(h + greatline, i));
                }
                else
                {
                    g.DrawLine(blackpen, new PointF(i, h), new PointF(i, h - minline));
                    g.DrawLine(blackpen, new PointF(h, i), new PointF(h + minline, i));
                }
            }

            //说明
            string remark = "确定打印机偏移量的方法：\r\n左偏移量为横向的最小刻度值，上偏移量为纵向的最小刻度值。\r\n例如，如果能看到的横向的最小刻度为5，则左偏移量为5，如果能看到的横向的最小刻度为-2，则左偏移量为-2；纵向与横向方法一样。";
            // The note box is 70 x 70 mm at (20, 20), inside the area above and left of the
            // rulers.
            RectangleF rectf = new Rectangle(20, 20, 70, 70);
            // A null format leaves layout within the 70 x 70 mm box to PrintHelper.FillString.
            PrintHelper.FillString(g, remark, fontCN, Brushes.Black, rectf, null);

            // With h = 100, the axis captions sit at (50, 105) under the horizontal ruler and at
            // (115, 50) beside the vertical one.
            PrintHelper.FillString(g, "横 向", fontCN, Brushes.Black, new RectangleF(h / 2, h + 5, 0, 0), sfGreat);
            PrintHelper.FillString(g, "纵 向", fontCN, Brushes.Black, new RectangleF(h + 15, h / 2, 0, 0), sfLess);

            // The test page is always a single page.
            e.HasMorePages = false;
        }

        /// <summary>
        /// ResetPageSetting runs before printing so the current printer, width and height are in
        /// the shared settings when QueryPageSettings fires.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            ResetPageSetting();

            try
            {
                // This suppresses the print progress dialog.
                _doc.PrintController = new StandardPrintController();
                // Print raises QueryPageSettings and then PrintPage on this thread. Any exception
                // it throws is caught below and reported with a hint about the printer connection.
                _doc.Print();
            }
            catch (Exception ex)
            {
                UIHelper.ShowMessage(ex.Message + "\r\n请确认您能连接到指定的打印机！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The preview renders through the same _doc, so it goes through the same QueryPageSettings
        /// and PrintPage handlers as a real print.
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            ResetPageSetting();

            // Zoom = 1 shows the page at 100% instead of fitted to the window.
            PrintPreviewDialog generateDlg = new PrintPreviewDialog() { Document = _doc, PrintPreviewControl = { Zoom = 1 }, WindowState = FormWindowState.Normal };

            generateDlg.ShowDialog();
        }
        /// <summary>
        /// 重新设置页面
        /// </summary>
        void ResetPageSetting()
        {
            if (cmbPrinter.SelectedIndex == -1)
            {
                UIHelper.ShowMessage("请选择打印机！", "提示"); return;
            }

            // The editors show one decimal place, so their text reads like "230.0", which converts
            // to 230f.
            float width = Convert.ToSingle(txtWidth.Text.Trim());
            float height = Convert.ToSingle(txtHeight.Text.Trim());
            string printer = cmbPrinter.SelectedItem.ToString();

            _pageSetting.Landscape = false; //纵向打印
            // The document also needs the name, because its own settings pick the printer.
            _pageSetting.PrinterSettings.PrinterName = printer; //设定打印机
            _doc.PrinterSettings.PrinterName = printer;
            _doc.DocumentName = string.Format("打印机偏移测试 - {0}", printer);

            // IsValid is false when the name does not match an installed printer. In that case the
            // paper source and size below are left unchanged.
            if (!_pageSetting.PrinterSettings.IsValid)
            {
                UIHelper.ShowMessage(string.Format("指定的打印机[{0}]无效！", printer)); return;
            }

            //设定为连续纸打印
            foreach (PaperSource ps in _pageSetting.PrinterSettings.PaperSources)
            {
                // The first tractor-feed source found is used. If the printer has none, the paper
                // source stays as it was.
                if (ps.Kind == PaperSourceKind.TractorFeed)
                {
                    _pageSetting.PaperSource = ps; break;
                }
            }
            // PaperSize takes hundredths of an inch. For example, 230 mm is about 905.5 of them.
            PaperSize ps1 = new PaperSize("Custom Size 1", PrintHelper.MM2InchHundredth(width), PrintHelper.MM2InchHundredth(height));
            // The name "Custom Size 1" goes to the PaperSize with the converted width and height.
            // The same object is replaced on each call, so every print uses the latest values.
            _pageSetting.PaperSize = ps1;
            // With zero margins, MarginBounds covers the whole custom page.
            _pageSetting.Margins = new Margins(0, 0, 0, 0);
        }

        #region //与打印机相关的功能

        /// <summary>
        /// 枚举已安装的打印机
        /// </summary>
        private void PopulateInstalledPrintersCombo(ComboBoxEdit cmb)
        {
            // Adds each installed printer name in the order PrinterSettings.InstalledPrinters
            // returns them. Index 0, which the load handler selects, is the first one listed.
            for (int i = 0; i < PrinterSettings.InstalledPrinters.Count; i++)
            {
                string pkInstalledPrinters = PrinterSettings.InstalledPrinters[i];
                cmb.Properties.Items.Add(pkInstalledPrinters);
            }
        }
        #endregion
    }
}
