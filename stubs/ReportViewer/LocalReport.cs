// Stand-in for Microsoft ReportViewer's local report (Microsoft.Reporting.WinForms.LocalReport and its
// data sources, parameters, events and Render). No RDLC layout engine: the report is laid out plainly as
// its name, its parameters and the rows of its data sources (one page per subreport instance), and
// Render("Image") writes each page as an EMF stream through the caller's CreateStreamCallback.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.Reporting.WinForms
{
    public delegate Stream CreateStreamCallback(string name, string extension, Encoding encoding, string mimeType, bool willSeek);
    public delegate void SubreportProcessingEventHandler(object sender, SubreportProcessingEventArgs e);
    public delegate void RenderingCompleteEventHandler(object sender, RenderingCompleteEventArgs e);
    public enum DisplayMode { Normal, PrintLayout }
    public enum ZoomMode { Percent, PageWidth, FullPage }

    public class Warning
    {
        public string Code { get; set; }
        public string Message { get; set; }
    }

    public class ReportParameter
    {
        public ReportParameter() { Values = new List<string>(); }
        public ReportParameter(string name, string value) : this() { Name = name; Values.Add(value); }
        public string Name { get; set; }
        public List<string> Values { get; private set; }
    }

    public class ReportDataSource
    {
        public ReportDataSource() { }
        public ReportDataSource(string name, object dataSourceValue) { Name = name; Value = dataSourceValue; }
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource> { }

    public class SubreportProcessingEventArgs : EventArgs
    {
        public SubreportProcessingEventArgs() { DataSources = new ReportDataSourceCollection(); }
        public ReportDataSourceCollection DataSources { get; private set; }
    }

    public class RenderingCompleteEventArgs : EventArgs
    {
        public RenderingCompleteEventArgs(Warning[] warnings, Exception exception) { Warnings = warnings; Exception = exception; }
        public Warning[] Warnings { get; private set; }
        public Exception Exception { get; private set; }
    }

    public class LocalReport
    {
        /// <summary>Layout units per inch of the pages built here.</summary>
        internal const int Dpi = 300;
        private readonly Dictionary<string, ReportParameter> _parameters = new Dictionary<string, ReportParameter>();

        public LocalReport() { DataSources = new ReportDataSourceCollection(); }
        public string ReportPath { get; set; }
        public string ReportEmbeddedResource { get; set; }
        public string DisplayName { get; set; }
        /// <summary>
        /// Stored but never read in this stub; in ReportViewer, images from external paths are
        /// loaded only when it is true.
        /// </summary>
        public bool EnableExternalImages { get; set; }
        public ReportDataSourceCollection DataSources { get; private set; }
        public event SubreportProcessingEventHandler SubreportProcessing;

        /// <summary>
        /// Any name is stored here, unlike ReportViewer, which throws when a parameter is not
        /// defined in the report.
        /// </summary>
        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (ReportParameter p in parameters) _parameters[p.Name] = p;
        }

        /// <summary>Renders every page; "Image" gives one EMF stream per page, A4 unless the device info sets PageWidth/PageHeight.</summary>
        public void Render(string format, string deviceInfo, CreateStreamCallback createStream, out Warning[] warnings)
        {
            // Only Image is drawn in this stub; any other format throws, while ReportViewer also
            // renders PDF and Excel.
            if (!"Image".Equals(format, StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("Render format " + format);
            // Without PageWidth/PageHeight the page is A4 here, whereas ReportViewer takes the
            // page size and margins of the report definition. An OutputFormat in the device info
            // is ignored and each page is EMF, while ReportViewer's Image format defaults to TIFF.
            SizeF size = new SizeF(Length(deviceInfo, "PageWidth", 8.27f), Length(deviceInfo, "PageHeight", 11.69f));
            RectangleF margins = RectangleF.FromLTRB(Length(deviceInfo, "MarginLeft", 0.25f), Length(deviceInfo, "MarginTop", 0.25f),
                Length(deviceInfo, "MarginRight", 0.25f), Length(deviceInfo, "MarginBottom", 0.25f));
            List<GraphicsPath> pages = BuildPages(size, margins);
            string name = DisplayName ?? Path.GetFileNameWithoutExtension(ReportPath ?? ReportEmbeddedResource ?? "Report");
            for (int i = 0; i < pages.Count; i++)
            {
                Stream stream = createStream(i == 0 ? name : name + "_" + i, "emf", null, "image/emf", true);
                EmfWriter.Write(stream, pages[i], size);
                pages[i].Dispose();
            }
            // Always empty in this stub; ReportViewer returns its rendering warnings.
            warnings = new Warning[0];
        }

        /// <summary>Reads a length such as "21cm", "210mm" or "8.5in" from the device info, in inches.</summary>
        private static float Length(string deviceInfo, string tag, float fallback)
        {
            Match m = Regex.Match(deviceInfo ?? "", "<" + tag + @">\s*([\d.]+)\s*(cm|mm|in|pt)?\s*</" + tag + ">", RegexOptions.IgnoreCase);
            if (!m.Success) return fallback;
            float v = float.Parse(m.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
            switch (m.Groups[2].Value.ToLower()) { case "cm": return v / 2.54f; case "mm": return v / 25.4f; case "pt": return v / 72f; default: return v; }
        }

        /// <summary>
        /// Lays the report out as page outlines (text and rules as filled shapes, in 1/Dpi inch): the name,
        /// the parameters and the main data sources; with a SubreportProcessing handler each row of the first
        /// non-empty main data source becomes a subreport instance on a new page, holding the data sources
        /// the handler supplies.
        /// </summary>
        internal List<GraphicsPath> BuildPages(SizeF pageInches, RectangleF marginInches)
        {
            PageBuilder pb = new PageBuilder(pageInches, marginInches);
            pb.Line(DisplayName ?? Path.GetFileNameWithoutExtension(ReportPath ?? ReportEmbeddedResource ?? ""), 14f);
            foreach (ReportParameter p in _parameters.Values)
                pb.Line(p.Name + ": " + string.Join(",", p.Values.ToArray()), 9f);
            List<List<object>> mainRows = new List<List<object>>();
            // Names are matched to nothing here, whereas ReportViewer fails when a data source the
            // report uses has not been supplied.
            foreach (ReportDataSource ds in DataSources)
            {
                List<object> rows = Rows(ds.Value);
                pb.Table(rows);
                mainRows.Add(rows);
            }
            if (SubreportProcessing != null)
            {
                // ReportViewer raises SubreportProcessing once per subreport instance and fills
                // ReportPath, Parameters and DataSourceNames. This stub raises it once per row of
                // the first non-empty main data source, and its arguments carry only DataSources.
                List<object> driving = mainRows.Find(r => r.Count > 0) ?? new List<object>();
                foreach (object row in driving)
                {
                    SubreportProcessingEventArgs e = new SubreportProcessingEventArgs();
                    SubreportProcessing(this, e);
                    pb.NewPage();
                    foreach (ReportDataSource ds in e.DataSources) pb.Table(Rows(ds.Value));
                }
            }
            return pb.Pages;
        }

        /// <summary>The items of a data source value (DataTable, DataView, BindingSource, list ...).</summary>
        private static List<object> Rows(object value)
        {
            if (value is IListSource) value = ((IListSource)value).GetList();
            List<object> rows = new List<object>();
            if (value is System.Collections.IEnumerable)
                foreach (object o in (System.Collections.IEnumerable)value) rows.Add(o);
            else if (value != null) rows.Add(value);
            return rows;
        }

        private class PageBuilder
        {
            public readonly List<GraphicsPath> Pages = new List<GraphicsPath>();
            private readonly RectangleF _area;
            private float _y;
            private readonly StringFormat _format = new StringFormat(StringFormatFlags.NoWrap) { Trimming = StringTrimming.Character };

            public PageBuilder(SizeF page, RectangleF margin)
            {
                _area = RectangleF.FromLTRB(margin.Left * Dpi, margin.Top * Dpi, (page.Width - margin.Width) * Dpi, (page.Height - margin.Height) * Dpi);
                NewPage();
            }

            public void NewPage()
            {
                if (Pages.Count > 0 && Pages[Pages.Count - 1].PointCount == 0) return;
                Pages.Add(new GraphicsPath(FillMode.Alternate));
                _y = _area.Top;
            }

            private float Room(float height)
            {
                if (_y + height > _area.Bottom) { Pages.Add(new GraphicsPath(FillMode.Alternate)); _y = _area.Top; }
                float y = _y;
                _y += height;
                return y;
            }

            public void Line(string text, float points)
            {
                if (string.IsNullOrEmpty(text)) return;
                float h = points * Dpi / 72f * 1.5f;
                Text(text, new RectangleF(_area.Left, Room(h), _area.Width, h), points);
            }

            private void Text(string text, RectangleF rect, float points)
            {
                Pages[Pages.Count - 1].AddString(text ?? "", FontFamily.GenericSansSerif, 0, points * Dpi / 72f, rect, _format);
            }

            /// <summary>One row: "name：value" lines of its filled fields; more rows: a grid of the filled columns.</summary>
            public void Table(List<object> rows)
            {
                if (rows.Count == 0) return;
                PropertyDescriptorCollection props = TypeDescriptor.GetProperties(rows[0]);
                List<PropertyDescriptor> cols = new List<PropertyDescriptor>();
                foreach (PropertyDescriptor p in props)
                    if (rows.Exists(r => Convert.ToString(p.GetValue(r)) != "")) cols.Add(p);
                if (rows.Count == 1)
                {
                    foreach (PropertyDescriptor p in cols) Line(p.Name + ": " + Convert.ToString(p.GetValue(rows[0])), 9f);
                    return;
                }
                if (cols.Count == 0) return;
                float h = 9f * Dpi / 72f * 1.6f, w = _area.Width / cols.Count;
                Rule();
                for (int r = -1; r < rows.Count; r++)
                {
                    float y = Room(h);
                    for (int c = 0; c < cols.Count; c++)
                        Text(r < 0 ? cols[c].Name : Convert.ToString(cols[c].GetValue(rows[r])), new RectangleF(_area.Left + c * w, y, w - 4, h), 9f);
                    Rule();
                }
            }

            private void Rule()
            {
                Pages[Pages.Count - 1].AddRectangle(new RectangleF(_area.Left, _y, _area.Width, Dpi / 100f));
                _y += Dpi / 50f;
            }
        }
    }

    /// <summary>Writes a page outline as an enhanced metafile: a black filled path in 1/Dpi inch units.</summary>
    internal static class EmfWriter
    {
        public static void Write(Stream stream, GraphicsPath page, SizeF inches)
        {
            int dpi = LocalReport.Dpi, w = (int)(inches.Width * dpi), h = (int)(inches.Height * dpi);
            MemoryStream body = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(body);
            int records = 0;
            Action<int, int[]> rec = (type, data) => { bw.Write(type); bw.Write(8 + data.Length * 4); foreach (int d in data) bw.Write(d); records++; };
            rec(19, new[] { 1 });                       // EMR_SETPOLYFILLMODE: ALTERNATE
            rec(37, new[] { unchecked((int)0x80000004) }); // EMR_SELECTOBJECT: BLACK_BRUSH
            rec(37, new[] { unchecked((int)0x80000008) }); // EMR_SELECTOBJECT: NULL_PEN
            if (page.PointCount > 0)
            {
                // One path of all the contours, each its own closed figure, so that nothing joins them and the
                // even-odd fill keeps the glyphs' holes.
                rec(59, new int[0]);                    // EMR_BEGINPATH
                page.Flatten(null, 0.5f);
                PointF[] pts = page.PathPoints;
                byte[] types = page.PathTypes;
                for (int i = 0; i < pts.Length; i++)
                {
                    rec((types[i] & 7) == 0 ? 27 : 54, new[] { (int)Math.Round(pts[i].X), (int)Math.Round(pts[i].Y) }); // EMR_MOVETOEX / EMR_LINETO
                    if (i + 1 == pts.Length || (types[i + 1] & 7) == 0) rec(61, new int[0]); // EMR_CLOSEFIGURE
                }
                rec(60, new int[0]);                    // EMR_ENDPATH
                rec(62, new[] { 0, 0, w, h });          // EMR_FILLPATH
            }
            rec(14, new[] { 0, 16, 20 });               // EMR_EOF
            bw.Flush();
            BinaryWriter hw = new BinaryWriter(stream);
            int mmW = (int)(inches.Width * 25.4f), mmH = (int)(inches.Height * 25.4f);
            foreach (int v in new[] { 1, 88, 0, 0, w - 1, h - 1, 0, 0, (int)(inches.Width * 2540), (int)(inches.Height * 2540),
                0x464D4520, 0x10000, 88 + (int)body.Length, records + 1 })
                hw.Write(v);
            hw.Write((short)1); hw.Write((short)0);
            foreach (int v in new[] { 0, 0, 0, w, h, mmW, mmH }) hw.Write(v);
            body.WriteTo(stream);
            hw.Flush();
        }
    }
}
