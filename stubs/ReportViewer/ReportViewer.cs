// Stand-in for Microsoft ReportViewer's WinForms control (Microsoft.Reporting.WinForms.ReportViewer):
// shows the pages its LocalReport lays out (name, parameters, data rows) one under another, scaled by the
// zoom, and raises RenderingComplete after each refresh.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public class ReportViewer : ScrollableControl
    {
        /// <summary>
        /// Every report is shown on A4 pages with 0.4 inch margins, whereas ReportViewer uses the
        /// report's own page size.
        /// </summary>
        private static readonly SizeF PageInches = new SizeF(8.27f, 11.69f);
        private List<GraphicsPath> _pages = new List<GraphicsPath>();
        private bool _pending;
        private int _zoomPercent = 100;
        private ZoomMode _zoomMode = ZoomMode.Percent;

        public ReportViewer()
        {
            LocalReport = new LocalReport();
            AutoScroll = true;
            BackColor = Color.Gray;
            DoubleBuffered = true;
        }

        public LocalReport LocalReport { get; private set; }
        public DisplayMode DisplayMode { get; private set; }
        public event RenderingCompleteEventHandler RenderingComplete;

        public ZoomMode ZoomMode { get { return _zoomMode; } set { _zoomMode = value; Relayout(); } }
        public int ZoomPercent { get { return _zoomPercent; } set { _zoomPercent = value; Relayout(); } }

        /// <summary>
        /// The mode is stored, but both modes show the same paged layout, while ReportViewer's
        /// Normal mode shows the report without print pages.
        /// </summary>
        public void SetDisplayMode(DisplayMode mode) { DisplayMode = mode; Relayout(); }

        /// <summary>Processes the report again once the viewer is shown (the real viewer works in the background too).</summary>
        public void RefreshReport()
        {
            _pending = true;
            if (Visible && IsHandleCreated) BeginInvoke(new MethodInvoker(Process));
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (_pending && Visible && IsHandleCreated) BeginInvoke(new MethodInvoker(Process));
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (_pending && Visible) BeginInvoke(new MethodInvoker(Process));
        }

        private void Process()
        {
            if (!_pending || IsDisposed) return;
            _pending = false;
            Exception error = null;
            foreach (GraphicsPath p in _pages) p.Dispose();
            try { _pages = LocalReport.BuildPages(PageInches, new RectangleF(0.4f, 0.4f, 0.4f, 0.4f)); }
            catch (Exception ex) { error = ex; _pages = new List<GraphicsPath>(); }
            Relayout();
            if (RenderingComplete != null) RenderingComplete(this, new RenderingCompleteEventArgs(new Warning[0], error));
        }

        /// <summary>Screen pixels per layout unit.</summary>
        private float PixelScale
        {
            get
            {
                float fit = (ClientSize.Width - 40) / (PageInches.Width * LocalReport.Dpi);
                // Only PageWidth fits the page here; FullPage falls back to the percent zoom,
                // while ReportViewer fits the whole page in view.
                return _zoomMode == ZoomMode.PageWidth ? fit : 96f / LocalReport.Dpi * _zoomPercent / 100f;
            }
        }

        private void Relayout()
        {
            float s = PixelScale;
            AutoScrollMinSize = new Size((int)(PageInches.Width * LocalReport.Dpi * s) + 40,
                (int)((PageInches.Height * LocalReport.Dpi * s + 20) * _pages.Count) + 20);
            Invalidate();
        }

        protected override void OnResize(EventArgs e) { base.OnResize(e); Relayout(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            float s = PixelScale, pw = PageInches.Width * LocalReport.Dpi * s, ph = PageInches.Height * LocalReport.Dpi * s;
            for (int i = 0; i < _pages.Count; i++)
            {
                RectangleF page = new RectangleF(20 + AutoScrollPosition.X, 20 + AutoScrollPosition.Y + i * (ph + 20), pw, ph);
                if (!page.IntersectsWith(e.ClipRectangle)) continue;
                e.Graphics.FillRectangle(Brushes.White, page);
                GraphicsState state = e.Graphics.Save();
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                e.Graphics.TranslateTransform(page.X, page.Y);
                e.Graphics.ScaleTransform(s, s);
                e.Graphics.FillPath(Brushes.Black, _pages[i]);
                e.Graphics.Restore(state);
            }
        }
    }
}
