// Stand-in for the DevExpress WinForms suite (DevExpress.XtraGrid): a view's auto-filter row, drawn as one
// text box per visible column between the column headers and the rows; typing sets that column's FilterInfo.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>
    /// 自动筛选行（OptionsView.ShowAutoFilterRow）：列头加高一行，每个可见列一个文本框，随列宽、顺序与横向滚动摆放；
    /// 输入即按列的 AutoFilterCondition 设置该列的过滤条件，过滤条件变了文本框跟着显示。
    /// </summary>
    internal class AutoFilterRow
    {
        const int RowHeight = 22;
        // 本行生成的列条件：[字段] LIKE '…' 或 [字段] = '…'，多个以 AND 相连
        const string Part = @"\((?<p>\[(?<f>[^\]]+)\] (?<op>LIKE|=) '(?<v>(?:[^']|'')*)')\)";
        static readonly Regex Parts = new Regex("^" + Part + "(?: AND " + Part + ")*$");
        readonly ColumnView _view;
        readonly DataGridView _grid;
        readonly int _header;
        readonly Dictionary<GridColumn, TextBox> _boxes = new Dictionary<GridColumn, TextBox>();
        bool _pending, _typing, _showing;

        internal AutoFilterRow(ColumnView view, DataGridView grid)
        {
            _view = view; _grid = grid; _header = grid.ColumnHeadersHeight;
            EventHandler later = (s, e) => { if (!_pending && grid.IsHandleCreated) { _pending = true; grid.BeginInvoke((Action)Place); } };
            grid.HandleCreated += later; grid.Resize += later; grid.Scroll += (s, e) => later(s, e);
            grid.ColumnWidthChanged += (s, e) => later(s, e); grid.ColumnDisplayIndexChanged += (s, e) => later(s, e);
            grid.ColumnStateChanged += (s, e) => { if (e.StateChanged == DataGridViewElementStates.Visible) later(s, e); }; grid.ColumnAdded += (s, e) => later(s, e); grid.RowHeadersWidthChanged += later;
            view.ColumnFilterChanged += (s, e) => ShowValues();
            // 输入时过滤后的行重排，当前单元格不进入编辑（否则编辑框夺走输入焦点）
            grid.CellBeginEdit += (s, e) => { if (_typing) e.Cancel = true; };
        }

        void Place()
        {
            _pending = false;
            if (_grid.IsDisposed || !_view.IsDefaultView || _view.GridControl.Grid != _grid) { foreach (var b in _boxes.Values) b.Visible = false; return; }
            bool show = _view.OptionsView.ShowAutoFilterRow && _grid.ColumnHeadersVisible;
            if (_grid.ColumnHeadersHeight != _header + (show ? RowHeight : 0))
            {
                _grid.ColumnHeadersDefaultCellStyle.Padding = new Padding(0, 0, 0, show ? RowHeight : 0);
                _grid.ColumnHeadersHeight = _header + (show ? RowHeight : 0);
                // 编辑中的单元格：编辑框随行下移
                if (_grid.IsCurrentCellInEditMode && _grid.EndEdit()) _grid.BeginEdit(false);
            }
            foreach (var c in _boxes.Keys.Where(c => !show || !_view.Columns.Contains(c)).ToList()) { _boxes[c].Dispose(); _boxes.Remove(c); }
            if (!show) return;
            foreach (var c in _view.Columns)
            {
                TextBox b;
                if (!_boxes.TryGetValue(c, out b)) _boxes[c] = b = NewBox(c);
                var r = c.Col?.DataGridView == _grid && c.Col.Visible ? _grid.GetColumnDisplayRectangle(c.Col.Index, true) : Rectangle.Empty;
                var bounds = new Rectangle(r.X, _header, r.Width - 1, RowHeight);
                if (r.Width > 1 && b.Bounds != bounds) b.Bounds = bounds;
                b.Visible = r.Width > 1;
            }
        }

        TextBox NewBox(GridColumn c)
        {
            // Every column gets a plain TextBox here, whatever its type, whereas DevExpress shows
            // the column's own in-place editor in the auto filter row.
            var b = new TextBox { AutoSize = false, BorderStyle = BorderStyle.FixedSingle, Font = _grid.DefaultCellStyle.Font ?? _grid.Font, Visible = false,
                Enabled = c.OptionsFilter.AllowAutoFilter && !string.IsNullOrEmpty(c.FieldName), Text = Value(c) };
            b.TextChanged += (s, e) =>
            {
                if (_showing) return;
                _typing = true;
                int at = b.SelectionStart;
                try { c.FilterInfo = b.Text.Length == 0 ? ColumnFilterInfo.Empty : new ColumnFilterInfo(ColumnFilterType.AutoFilter, b.Text, Condition(c, b.Text)); }
                finally { _typing = false; }
                // 行重排时表格结束编辑会把焦点拿走：还给文本框
                if (!b.Focused) { b.Focus(); b.Select(at, 0); }
            };
            _grid.Controls.Add(b);
            return b;
        }

        /// <summary>过滤条件改了（代码设置或清除）：各文本框显示本列的输入值。</summary>
        void ShowValues()
        {
            if (_typing) return;
            _showing = true;
            try { foreach (var p in _boxes) p.Value.Text = Value(p.Key); }
            finally { _showing = false; }
        }
        static string Value(GridColumn c) => c.FilterInfo.Type == ColumnFilterType.AutoFilter ? Convert.ToString(c.FilterInfo.Value) : "";

        /// <summary>有筛选行时列头只占上面一行（列头的 Padding.Bottom 留给筛选行）：在那里画列标题与排序箭头。</summary>
        internal static bool PaintHeader(DataGridViewCellPaintingEventArgs e, GridColumn c)
        {
            int pad = e.CellStyle.Padding.Bottom;
            if (e.RowIndex != -1 || c == null || pad == 0) return false;
            var r = new Rectangle(e.CellBounds.X + 3, e.CellBounds.Y, e.CellBounds.Width - 6, e.CellBounds.Height - pad);
            e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border);
            var a = e.CellStyle.Alignment;
            bool sorted = c.SortOrder != ColumnSortOrder.None;
            TextRenderer.DrawText(e.Graphics, Convert.ToString(e.FormattedValue), e.CellStyle.Font, new Rectangle(r.X, r.Y, r.Width - (sorted ? 10 : 0), r.Height), e.CellStyle.ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | (a == DataGridViewContentAlignment.MiddleCenter ? TextFormatFlags.HorizontalCenter : a == DataGridViewContentAlignment.MiddleRight ? TextFormatFlags.Right : TextFormatFlags.Left));
            int x = r.Right - 7, y = r.Y + r.Height / 2;
            if (sorted) e.Graphics.FillPolygon(SystemBrushes.ControlDark, c.SortOrder == ColumnSortOrder.Ascending ? new[] { new Point(x, y + 2), new Point(x + 7, y + 2), new Point(x + 3, y - 2) } : new[] { new Point(x, y - 2), new Point(x + 7, y - 2), new Point(x + 3, y + 2) });
            e.Handled = true;
            return true;
        }

        /// <summary>输入值对应的条件：文字列 Contains 为任意位置包含，其余从开头匹配；别的类型等于该值（转换不了则不过滤）。</summary>
        string Condition(GridColumn c, string text)
        {
            var p = (_grid.DataSource as ITypedList)?.GetItemProperties(null).Find(c.FieldName, false);
            var t = p == null ? typeof(string) : Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
            if (t == typeof(string))
                return "[" + c.FieldName + "] LIKE '" + (c.OptionsFilter.AutoFilterCondition == AutoFilterCondition.Contains ? "%" : "") + Regex.Replace(text, @"[\[\]*%]", "[$0]").Replace("'", "''") + "%'";
            try { TypeDescriptor.GetConverter(t).ConvertFromInvariantString(text); }
            catch (Exception) { return null; }
            return "[" + c.FieldName + "] = '" + text.Replace("'", "''") + "'";
        }

        /// <summary>
        /// 设置 ActiveFilterString 时：全由本行那样的列条件组成的，分给各列的 FilterInfo（文本框随之显示），返回 null；
        /// 否则原样返回，作为视图的过滤条件。
        /// </summary>
        internal static string TakeColumnFilters(ColumnView view, string filter)
        {
            var m = filter == null ? null : Parts.Match(filter);
            if (m == null || !m.Success) return filter;
            var cols = m.Groups["f"].Captures.Cast<Capture>().Select(f => view.Columns.ColumnByFieldName(f.Value)).ToList();
            if (cols.Contains(null)) return filter;
            for (int i = 0; i < cols.Count; i++)
            {
                string v = m.Groups["v"].Captures[i].Value.Replace("''", "'");
                if (m.Groups["op"].Captures[i].Value == "LIKE") v = Regex.Replace(Regex.Replace(v, "^%|%$", ""), @"\[(.)\]", "$1");
                cols[i].FilterInfoSilently(new ColumnFilterInfo(ColumnFilterType.AutoFilter, v, m.Groups["p"].Captures[i].Value));
            }
            return null;
        }
    }
}
