// Stand-in for the DevExpress WinForms suite (DevExpress.XtraGrid and its Views, Columns, Localization):
// GridControl hosts a DataGridView that shows the DataSource rows with the view's columns; a row handle
// is the row's position on screen, focus/selection/cell values read back from it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.Utils.Drawing
{
    /// <summary>一次绘制的参数：包着表格的单元格绘制事件，DrawObject 时画出默认外观。</summary>
    public class ObjectInfoArgs
    {
        internal DataGridViewCellPaintingEventArgs Paint;
        internal GridColumn Column;
        public Rectangle Bounds { get; set; }
        public GraphicsCache Cache { get; set; }
    }
    public class IndicatorObjectInfoArgs : ObjectInfoArgs
    {
        public string DisplayText { get; set; }
        public bool IsRowIndicator { get; set; }
        public int ImageIndex { get; set; } = -1;
    }
    public class ObjectPainter
    {
        public virtual void DrawObject(ObjectInfoArgs e) { if (e.Paint != null && !AutoFilterRow.PaintHeader(e.Paint, e.Column)) e.Paint.Paint(e.Paint.ClipBounds, DataGridViewPaintParts.All); }
    }
}

namespace DevExpress.XtraGrid
{
    public enum SummaryMode { AllRows, Selection, Mixed }

    public class GridSummaryItem
    {
        public GridSummaryItem() { }
        public GridSummaryItem(SummaryItemType type, string fieldName, string displayFormat) { SummaryType = type; FieldName = fieldName; DisplayFormat = displayFormat; }
        public SummaryItemType SummaryType { get; set; } = SummaryItemType.None;
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }
        public object Tag { get; set; }
        public GridColumn ShowInGroupColumnFooter { get; set; }
        public SummaryMode Mode { get; set; }
        public object SummaryValue { get; internal set; }
        /// <summary>按汇总类型算出各行该字段的值。</summary>
        internal object Compute(IEnumerable<object> values)
        {
            var list = values.Where(v => v != null && !(v is DBNull)).ToList();
            if (SummaryType == SummaryItemType.Count) return list.Count;
            // Sum, Average, Min and Max here use only values whose text parses as a decimal, so
            // Min and Max give null on date or text columns. DevExpress, by contrast, also finds
            // the minimum and maximum of non-numeric comparable values such as dates.
            var nums = list.Select(v => { decimal d; return decimal.TryParse(Convert.ToString(v), out d) ? (decimal?)d : null; }).Where(d => d.HasValue).Select(d => d.Value).ToList();
            switch (SummaryType)
            {
                case SummaryItemType.Sum: return nums.Sum();
                case SummaryItemType.Average: return nums.Count == 0 ? 0m : nums.Average();
                case SummaryItemType.Min: return nums.Count == 0 ? (object)null : nums.Min();
                case SummaryItemType.Max: return nums.Count == 0 ? (object)null : nums.Max();
            }
            // A Custom summary, like any type not listed above, gives null here and raises no
            // event. DevExpress instead asks a CustomSummaryCalculate handler for the value.
            return null;
        }
        internal string Text(object v) { try { return string.Format(string.IsNullOrEmpty(DisplayFormat) ? "{0}" : DisplayFormat, v); } catch (FormatException) { return Convert.ToString(v); } }
    }
    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem() { }
        public GridColumnSummaryItem(SummaryItemType type, string fieldName, string displayFormat) : base(type, fieldName, displayFormat) { }
        public GridColumnSummaryItem(SummaryItemType type) { SummaryType = type; }
    }
    public class GridGroupSummaryItem : GridSummaryItem
    {
        public GridGroupSummaryItem() { }
        public GridGroupSummaryItem(SummaryItemType type, string fieldName, GridColumn showIn, string displayFormat) : base(type, fieldName, displayFormat) { ShowInGroupColumnFooter = showIn; }
    }
    public class GridGroupSummaryItemCollection : Collection<GridSummaryItem>
    {
        public void AddRange(GridSummaryItem[] items) { foreach (var i in items) Add(i); }
        public GridGroupSummaryItem Add(SummaryItemType type, string fieldName, GridColumn showIn, string format) { var i = new GridGroupSummaryItem(type, fieldName, showIn, format); Add(i); return i; }
    }
    public class GridColumnSummaryItemCollection : Collection<GridSummaryItem>
    {
        public void AddRange(GridSummaryItem[] items) { foreach (var i in items) Add(i); }
    }

    public class NavigatorButton { public bool Visible { get; set; } = true; public bool Enabled { get; set; } = true; public string Hint { get; set; } }
    public class NavigatorButtons
    {
        public NavigatorButton First { get; } = new NavigatorButton();
        public NavigatorButton Prev { get; } = new NavigatorButton();
        public NavigatorButton Next { get; } = new NavigatorButton();
        public NavigatorButton Last { get; } = new NavigatorButton();
        public NavigatorButton Append { get; } = new NavigatorButton();
        public NavigatorButton Remove { get; } = new NavigatorButton();
        public NavigatorButton Edit { get; } = new NavigatorButton();
        public NavigatorButton EndEdit { get; } = new NavigatorButton();
        public NavigatorButton CancelEdit { get; } = new NavigatorButton();
        public NavigatorButton NextPage { get; } = new NavigatorButton();
        public NavigatorButton PrevPage { get; } = new NavigatorButton();
    }
    public class ControlNavigator
    {
        public NavigatorButtons Buttons { get; } = new NavigatorButtons();
        public string TextStringFormat { get; set; } = "{0} / {1}";
    }

    public class ViewRepositoryCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views) { foreach (var v in views) Add(v); }
    }

    /// <summary>
    /// 表格控件：内嵌 DataGridView 显示 MainView 的列与数据行；底部一行显示页脚汇总与记录导航。
    /// </summary>
    public class GridControl : UserControl, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;
        public const int AutoFilterRowHandle = -2147483646;
        public const int NewItemRowHandle = -2147483647;
        internal readonly DataGridView Grid;
        internal readonly Panel Footer = new Panel { Dock = DockStyle.Bottom, Height = 22, Visible = false };
        internal readonly Label FooterText = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, AutoEllipsis = true };
        /// <summary>
        /// The embedded navigator here has only the first, previous, next and last buttons, and it
        /// ignores EmbeddedNavigator.Buttons and TextStringFormat. DevExpress shows the configured
        /// buttons, including append, remove and edit, along with a record counter.
        /// </summary>
        internal readonly FlowLayoutPanel Navigator = new FlowLayoutPanel { Dock = DockStyle.Left, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Visible = false };
        BaseView _main;
        object _dataSource;
        string _dataMember;
        bool _useNav;

        public GridControl()
        {
            Grid = new DataGridView
            {
                Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, AllowUserToResizeRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoGenerateColumns = false,
                BackgroundColor = SystemColors.Window, BorderStyle = BorderStyle.None, RowHeadersWidth = 24,
                EditMode = DataGridViewEditMode.EditOnEnter, StandardTab = true
            };
            Grid.RowTemplate.Height = 20;
            Grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            Grid.ColumnHeadersHeight = 22;
            Footer.Controls.Add(FooterText); Footer.Controls.Add(Navigator);
            foreach (var t in new[] { "|<", "<", ">", ">|" })
            {
                var b = new Button { Text = t, Width = 26, Height = 20, Margin = new Padding(1), FlatStyle = FlatStyle.Flat, TabStop = false };
                b.Click += (s, e) => { var v = MainView as ColumnView; if (v == null) return; if (t == "|<") v.MoveFirst(); else if (t == "<") v.MovePrev(); else if (t == ">") v.MoveNext(); else v.MoveLast(); };
                Navigator.Controls.Add(b);
            }
            Controls.Add(Grid); Controls.Add(Footer);
            Grid.MouseDown += (s, e) => OnMouseDown(e);
            Grid.MouseUp += (s, e) => OnMouseUp(e);
            Grid.MouseMove += (s, e) => OnMouseMove(e);
            Grid.MouseClick += (s, e) => OnMouseClick(e);
            Grid.MouseDoubleClick += (s, e) => OnMouseDoubleClick(e);
            Grid.DoubleClick += (s, e) => OnDoubleClick(e);
            Grid.Click += (s, e) => OnClick(e);
            Grid.MouseLeave += (s, e) => OnMouseLeave(e);
            Grid.KeyDown += (s, e) => { ProcessGridKey?.Invoke(this, e); if (!e.Handled) OnKeyDown(e); };
            Grid.KeyPress += (s, e) => OnKeyPress(e);
            Grid.KeyUp += (s, e) => OnKeyUp(e);
            Grid.DataError += (s, e) => { e.ThrowException = false; };
        }

        public BaseView MainView { get => _main; set { _main = value; if (value != null) { value.GridControl = this; if (!ViewCollection.Contains(value)) ViewCollection.Add(value); Rebind(); } } }
        public BaseView DefaultView => _main;
        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public object DataSource { get => _dataSource; set { _dataSource = value; Rebind(); } }
        public string DataMember { get => _dataMember; set { _dataMember = value; Rebind(); } }
        public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();
        public bool UseEmbeddedNavigator { get => _useNav; set { _useNav = value; Navigator.Visible = value; UpdateFooter(); } }
        public object MenuManager { get; set; }
        /// <summary>
        /// Every grid returns the one shared UserLookAndFeel.Default, so a change made through one
        /// control reaches all of them. In DevExpress, each GridControl has its own LookAndFeel.
        /// </summary>
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel => DevExpress.LookAndFeel.UserLookAndFeel.Default;
        ToolTipController _tips;
        public ToolTipController ToolTipController { get => _tips; set { _tips = value; value?.Attach(Grid); } }
        public bool ShowOnlyPredefinedDetails { get; set; }
        public event KeyEventHandler ProcessGridKey;

        public BaseView GetViewAt(Point p) => Grid.Bounds.Contains(p) ? _main : null;
        public void RefreshDataSource() => (_main as ColumnView)?.RefreshData();
        public void ForceInitialize() => Rebind();
        public new bool Focus() => Grid.Focus();
        public override bool Focused => Grid.Focused;
        public void BeginUpdate() => Grid.SuspendLayout();
        public void EndUpdate() { Grid.ResumeLayout(); Grid.Invalidate(); }
        public void ShowPrintPreview() => (_main as ColumnView)?.ShowPrintPreview();
        public void ExportToXls(string path) => (_main as ColumnView)?.ExportToXls(path);

        /// <summary>把数据源交给主视图。</summary>
        internal void Rebind()
        {
            if (_initializing || !(_main is ColumnView v)) return;
            object src = _dataSource;
            if (src is DataSet ds) src = !string.IsNullOrEmpty(_dataMember) && ds.Tables.Contains(_dataMember) ? ds.Tables[_dataMember] : ds.Tables.Count > 0 ? ds.Tables[0] : null;
            v.Bind(src);
        }
        internal void UpdateFooter()
        {
            var v = _main as ColumnView;
            string summary = v?.FooterText() ?? "";
            FooterText.Text = summary;
            // The footer here is a single strip below the grid whose label joins all summaries as
            // "Caption: value" pairs. DevExpress instead draws each summary in the footer cell
            // under its own column.
            Footer.Visible = _useNav || summary.Length > 0 || v is GridView g && g.OptionsView.ShowFooter;
        }
        bool _initializing;
        public void BeginInit() { _initializing = true; }
        public void EndInit() { _initializing = false; Rebind(); }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public enum FixedStyle { None, Left, Right }
    public enum AutoFilterCondition { Default, Like, Equals, Contains, BeginsWith, EndsWith }
    public enum ColumnFilterType { None, Value, AutoFilter, Custom }

    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowFocus { get; set; } = true;
        public DefaultBoolean AllowGroup { get; set; }
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; }
        public bool AllowShowHide { get; set; } = true;
        public bool AllowIncrementalSearch { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ShowCaption { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
        public DefaultBoolean AllowMerge { get; set; }
        public bool TabStop { get; set; } = true;
    }
    public class OptionsColumnFilter
    {
        public bool AllowAutoFilter { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public AutoFilterCondition AutoFilterCondition { get; set; }
        public bool ImmediateUpdateAutoFilter { get; set; } = true;
    }

    public class ColumnFilterInfo
    {
        public static readonly ColumnFilterInfo Empty = new ColumnFilterInfo();
        public ColumnFilterInfo() { }
        public ColumnFilterInfo(string filterString) : this(ColumnFilterType.Custom, null, filterString) { }
        public ColumnFilterInfo(ColumnFilterType type, object value, string filterString) { Type = type; Value = value; FilterString = filterString; }
        public ColumnFilterType Type { get; private set; }
        public object Value { get; private set; }
        public string FilterString { get; private set; }
    }

    /// <summary>表格的一列：字段名、标题、可见与顺序、宽度、编辑器与显示格式。</summary>
    public class GridColumn : Component
    {
        string _caption, _field; bool _visible; int _visibleIndex = -1, _width = 75, _imageIndex = -1; FixedStyle _fixed;
        ColumnFilterInfo _filter = ColumnFilterInfo.Empty;
        internal DataGridViewColumn Col;
        public GridColumn() { }
        public ColumnView View { get; internal set; }
        public string Name { get; set; }
        public string FieldName { get => _field; set { _field = value; if (Col != null) Col.DataPropertyName = value; } }
        public string Caption { get => _caption; set { _caption = value; if (Col != null) Col.HeaderText = CaptionText; } }
        internal string CaptionText => OptionsColumn.ShowCaption ? (string.IsNullOrEmpty(_caption) ? _field : _caption) : "";
        public string ToolTip { get; set; }
        public bool Visible { get => _visible; set { _visible = value; if (value && _visibleIndex < 0) _visibleIndex = View?.Columns.Count(c => c.Visible && c != this) ?? 0; if (!value) _visibleIndex = -1; View?.SyncColumns(); } }
        public int VisibleIndex { get => _visibleIndex; set { _visibleIndex = value; _visible = value >= 0; View?.SyncColumns(); } }
        public int Width { get => Col?.Width ?? _width; set { _width = value; if (Col != null) { Col.Width = Math.Max(Col.MinimumWidth, value); Col.FillWeight = Math.Max(1, Math.Min(1000, value)); } } }
        public int MinWidth { get; set; } = 20;
        /// <summary>
        /// MaxWidth is stored but never applied to the column's width here. In DevExpress, a
        /// positive MaxWidth caps how wide the column can be made.
        /// </summary>
        public int MaxWidth { get; set; }
        public FixedStyle Fixed { get => _fixed; set { _fixed = value; View?.SyncColumns(); } }
        public int ImageIndex { get => _imageIndex; set { _imageIndex = value; View?.InvalidateHeader(); } }
        public HorzAlignment ImageAlignment { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public GridColumnSummaryItem SummaryItem { get; } = new GridColumnSummaryItem();
        public GridColumnSummaryItemCollection Summary { get; } = new GridColumnSummaryItemCollection();
        public UnboundColumnType UnboundType { get; set; }
        /// <summary>
        /// UnboundType and UnboundExpression are only stored here, and no expression is evaluated.
        /// A column whose field is not in the data source holds only what SetRowCellValue writes
        /// into its cells. DevExpress computes an unbound column's values from its expression for
        /// each row.
        /// </summary>
        public string UnboundExpression { get; set; }
        /// <summary>
        /// GroupIndex is stored but groups nothing: rows are never grouped here, GroupCount stays 0
        /// and IsGroupRow is always false. In DevExpress, a non-negative GroupIndex groups the rows
        /// by that column.
        /// </summary>
        public int GroupIndex { get; set; } = -1;
        public int SortIndex => View?.SortInfo.IndexOf(this) ?? -1;
        public ColumnSortOrder SortOrder
        {
            get => View?.SortInfo.FirstOrDefault(s => s.Column == this)?.SortOrder ?? ColumnSortOrder.None;
            set { if (View == null) return; View.SortInfo.ClearAndAddRange(value == ColumnSortOrder.None ? new GridColumnSortInfo[0] : new[] { new GridColumnSortInfo(this, value) }); }
        }
        public ColumnFilterInfo FilterInfo { get => _filter; set { _filter = value ?? ColumnFilterInfo.Empty; View?.ApplyFilter(); } }
        public void ClearFilter() => FilterInfo = ColumnFilterInfo.Empty;
        internal void FilterInfoSilently(ColumnFilterInfo f = null) => _filter = f ?? ColumnFilterInfo.Empty;
        public bool ReadOnly => OptionsColumn.ReadOnly;
        public int AbsoluteIndex => View?.Columns.IndexOf(this) ?? -1;
        public object Tag { get; set; }
        public void BestFit() => Col?.DataGridView?.AutoResizeColumn(Col.Index);
        public string GetTextCaption() => CaptionText;
        public override string ToString() => CaptionText;
    }

    public class LayoutViewColumn : GridColumn
    {
        public DevExpress.XtraGrid.Views.Layout.LayoutViewField LayoutViewField { get; set; }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        readonly ColumnView _view;
        internal GridColumnCollection(ColumnView view) { _view = view; }
        public GridColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName) ?? this.FirstOrDefault(c => c.Name == fieldName);
        public void AddRange(GridColumn[] cols) { foreach (var c in cols) Add(c); }
        public GridColumn AddField(string fieldName) { var c = new GridColumn { FieldName = fieldName, Name = "col" + fieldName }; Add(c); return c; }
        public GridColumn AddVisible(string fieldName) { var c = AddField(fieldName); c.Visible = true; return c; }
        public GridColumn AddVisible(string fieldName, string caption) { var c = AddVisible(fieldName); c.Caption = caption; return c; }
        public GridColumn ColumnByFieldName(string fieldName) => this.FirstOrDefault(c => c.FieldName == fieldName);
        public GridColumn ColumnByName(string name) => this.FirstOrDefault(c => c.Name == name);
        protected override void InsertItem(int i, GridColumn c) { c.View = _view; base.InsertItem(i, c); _view.ColumnsChanged(); }
        protected override void RemoveItem(int i) { this[i].View = null; base.RemoveItem(i); _view.ColumnsChanged(); }
        protected override void ClearItems() { foreach (var c in this) c.View = null; base.ClearItems(); _view.ColumnsChanged(); }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
        public GridColumn Column { get; private set; }
        public ColumnSortOrder SortOrder { get; private set; }
    }

    /// <summary>排序列；改动后视图按它重新排序。</summary>
    public class GridColumnSortInfoCollection : Collection<GridColumnSortInfo>
    {
        readonly ColumnView _view;
        int _lock;
        internal GridColumnSortInfoCollection(ColumnView view) { _view = view; }
        public GridColumnSortInfo this[GridColumn c] => this.FirstOrDefault(s => s.Column == c);
        public int IndexOf(GridColumn c) { for (int i = 0; i < Count; i++) if (this[i].Column == c) return i; return -1; }
        public void AddRange(GridColumnSortInfo[] items) { _lock++; foreach (var i in items) Add(i); _lock--; Fire(); }
        public void ClearAndAddRange(GridColumnSortInfo[] items) { _lock++; Clear(); foreach (var i in items) Add(i); _lock--; Fire(); }
        public GridColumnSortInfo Add(GridColumn column, ColumnSortOrder order) { var s = new GridColumnSortInfo(column, order); Add(s); return s; }
        internal void SetSilently(GridColumnSortInfo[] items) { _lock++; Clear(); foreach (var i in items) Add(i); _lock--; }
        void Fire() { if (_lock == 0) _view.ApplySort(); }
        protected override void InsertItem(int i, GridColumnSortInfo s) { var old = IndexOf(s.Column); if (old >= 0) { base.RemoveItem(old); if (old < i) i--; } base.InsertItem(Math.Min(i, Count), s); Fire(); }
        protected override void RemoveItem(int i) { base.RemoveItem(i); Fire(); }
        protected override void ClearItems() { base.ClearItems(); Fire(); }
    }
}

namespace DevExpress.XtraGrid.Localization
{
    public enum GridStringId
    {
        MenuColumnSortAscending, MenuColumnSortDescending, MenuColumnClearSorting, MenuColumnGroup, MenuColumnUnGroup, MenuColumnColumnCustomization,
        MenuColumnBestFit, MenuColumnBestFitAllColumns, MenuColumnFilter, MenuColumnFilterEditor, MenuColumnClearFilter, MenuColumnGroupBox,
        MenuColumnShowHideGroupByBox, MenuColumnShowHideColumns, MenuColumnRemoveColumn, MenuColumnAutoFilterRowHide, MenuColumnAutoFilterRowShow,
        MenuColumnFindFilterShow, MenuColumnFindFilterHide, MenuGroupPanelHide, MenuGroupPanelShow, MenuGroupPanelFullCollapse, MenuGroupPanelFullExpand,
        MenuGroupPanelClearGrouping, MenuFooterSum, MenuFooterMin, MenuFooterMax, MenuFooterCount, MenuFooterAverage, MenuFooterNone,
        FindControlFindButton, FindControlClearButton, CustomizationCaption, GridNewRowText, GridGroupPanelText
    }

    /// <summary>表格界面文字。默认取本程序集内嵌的资源 DevExpress.XtraGrid.LocalizationRes。</summary>
    public class GridLocalizer
    {
        static readonly ResourceManager Res = new ResourceManager("DevExpress.XtraGrid.LocalizationRes", typeof(GridLocalizer).Assembly);
        static GridLocalizer _active;
        public static GridLocalizer Active { get => _active ?? (_active = new GridResLocalizer()); set => _active = value; }
        public virtual string Language => "English";
        public virtual string GetLocalizedString(GridStringId id) => Res.GetString("GridStringId." + id) ?? id.ToString();
    }
    public class GridResLocalizer : GridLocalizer { }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prev, int focused) { PrevFocusedRowHandle = prev; FocusedRowHandle = focused; }
        public int PrevFocusedRowHandle { get; private set; }
        public int FocusedRowHandle { get; private set; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class FocusedColumnChangedEventArgs : EventArgs
    {
        public FocusedColumnChangedEventArgs(GridColumn prev, GridColumn focused) { PrevFocusedColumn = prev; FocusedColumn = focused; }
        public GridColumn PrevFocusedColumn { get; private set; }
        public GridColumn FocusedColumn { get; private set; }
    }
    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public int RowHandle { get; internal set; }
        public GridColumn Column { get; internal set; }
        public Rectangle Bounds { get; internal set; }
        public Graphics Graphics => Cache.Graphics;
        public GraphicsCache Cache { get; internal set; }
        public AppearanceObject Appearance { get; internal set; }
        public object CellValue { get; internal set; }
        public string DisplayText { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public GridColumn Column { get; internal set; }
        public object Value { get; internal set; }
        public string DisplayText { get; set; }
        public int RowHandle { get; internal set; }
    }
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public class ColumnViewOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public EditorShowMode EditorShowMode { get; set; }
        public bool FocusLeaveOnTab { get; set; }
        public bool AllowIncrementalSearch { get; set; }
        public bool AutoPopulateColumns { get; set; } = true;
        public bool AutoSelectAllInEditor { get; set; } = true;
        public bool ImmediateUpdateRowPosition { get; set; } = true;
        public bool FieldAutoHeight { get; set; }
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
        public bool AutoExpandAllGroups { get; set; }
    }
    public class ColumnViewOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool EnableAppearanceHideSelection { get; set; } = true;
        public bool InvertSelection { get; set; }
        public GridMultiSelectMode MultiSelectMode { get; set; }
    }
    public class ColumnViewOptionsView
    {
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowFooter { get; set; }
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowDetailButtons { get; set; } = true;
        public bool ShowGroupExpandCollapseButtons { get; set; } = true;
        public bool ShowViewCaption { get; set; }
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public bool ColumnAutoWidth { get; set; } = true;
        public bool RowAutoHeight { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool ShowGroupedColumns { get; set; }
        public bool ShowCardExpandButton { get; set; } = true;
        public bool ShowFieldCaptions { get; set; } = true;
        public bool ShowFieldHints { get; set; } = true;
        public bool ShowLines { get; set; } = true;
        public bool ShowQuickCustomizeButton { get; set; } = true;
        public bool ShowCardCaption { get; set; } = true;
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public DevExpress.XtraGrid.Views.Layout.LayoutViewMode ViewMode { get; set; }
    }
    public class ColumnViewOptionsCustomization
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool AllowRowSizing { get; set; }
    }
    public class ColumnViewOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
        public bool ShowAutoFilterRowItem { get; set; } = true;
        public bool ShowDateTimeGroupIntervalItems { get; set; } = true;
        public bool ShowGroupSortSummaryItems { get; set; } = true;
    }
    public class ColumnViewOptionsPrint { public bool AutoWidth { get; set; } = true; public bool PrintDetails { get; set; } public bool PrintHeader { get; set; } = true; public bool PrintFooter { get; set; } = true; }
    public class ColumnViewOptionsFind { public bool AllowFindPanel { get; set; } = true; public bool AlwaysVisible { get; set; } public string FindFilterColumns { get; set; } = "*"; }
    public enum GridMultiSelectMode { RowSelect, CellSelect }

    public class ViewAppearances
    {
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject RowSeparator { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupRow { get; } = new AppearanceObject();
        public AppearanceObject ViewCaption { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject FieldCaption { get; } = new AppearanceObject();
        public AppearanceObject FieldValue { get; } = new AppearanceObject();
        public AppearanceObject CardCaption { get; } = new AppearanceObject();
    }

    public class BaseView : Component, ISupportInitialize
    {
        public GridControl GridControl { get; set; }
        public string Name { get; set; }
        public string ViewCaption { get; set; }
        public object Images { get; set; }
        public ViewAppearances Appearance { get; } = new ViewAppearances();
        public bool IsDefaultView => GridControl?.MainView == this;
        public bool IsVisible => GridControl != null && GridControl.Visible && IsDefaultView;
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
        /// <summary>
        /// BeginUpdate and EndUpdate do nothing on this view, so BeginDataUpdate and EndDataUpdate
        /// hold back neither repaints nor data processing. In DevExpress, these calls lock the view
        /// until the matching end call.
        /// </summary>
        public virtual void BeginUpdate() { }
        public virtual void EndUpdate() { }
        public void Invalidate() => GridControl?.Grid.Invalidate();
        public void LayoutChanged() => Invalidate();
        public void BeginDataUpdate() => BeginUpdate();
        public void EndDataUpdate() => EndUpdate();
    }

    /// <summary>
    /// 有列的视图：把 DataSource 包成可排序、可过滤的列表交给 DataGridView；行柄即屏幕上的行号。
    /// </summary>
    public class ColumnView : BaseView
    {
        IList _source;
        DataView _dataView;
        RowList _rows;
        int _lastFocused = GridControl.InvalidRowHandle;
        GridColumn _lastColumn;
        bool _bound, _sorting;
        string _viewFilter;

        public ColumnView()
        {
            Columns = new GridColumnCollection(this);
            SortInfo = new GridColumnSortInfoCollection(this);
        }
        public GridColumnCollection Columns { get; private set; }
        public GridColumnSortInfoCollection SortInfo { get; private set; }
        public GridGroupSummaryItemCollection GroupSummary { get; } = new GridGroupSummaryItemCollection();
        public ColumnViewOptionsBehavior OptionsBehavior { get; } = new ColumnViewOptionsBehavior();
        public ColumnViewOptionsSelection OptionsSelection { get; } = new ColumnViewOptionsSelection();
        public ColumnViewOptionsView OptionsView { get; } = new ColumnViewOptionsView();
        public ColumnViewOptionsCustomization OptionsCustomization { get; } = new ColumnViewOptionsCustomization();
        public ColumnViewOptionsMenu OptionsMenu { get; } = new ColumnViewOptionsMenu();
        public ColumnViewOptionsPrint OptionsPrint { get; } = new ColumnViewOptionsPrint();
        public ColumnViewOptionsFind OptionsFind { get; } = new ColumnViewOptionsFind();
        public ColumnViewOptionsFilter OptionsFilter { get; } = new ColumnViewOptionsFilter();
        public object DataSource => GridControl?.DataSource;
        public DataView DataView => _dataView;
        DataGridView G => GridControl?.Grid;

        #region 事件
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event SelectionChangedEventHandler SelectionChanged;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler ValidatingEditor;
        public event EventHandler StartSorting;
        public event EventHandler EndSorting;
        public event EventHandler ColumnFilterChanged;
        public event EventHandler DataSourceChanged;
        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseMove;
        public event EventHandler MouseLeave;
        public event KeyEventHandler KeyDown;
        public event KeyPressEventHandler KeyPress;
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;
        public event CancelEventHandler ShowingEditor;
        #endregion

        #region 绑定与列
        /// <summary>绑定数据源并按列设置生成 DataGridView 的列。</summary>
        internal void Bind(object src)
        {
            var g = G;
            if (g == null) return;
            Hook(g);
            try { g.CurrentCell = null; } catch (InvalidOperationException) { }
            g.DataSource = null;
            _source = null; _dataView = null; _rows = null; _props = null;
            if (src is DataTable t) { _source = t.DefaultView; _dataView = new DataView(t); }
            else if (src is DataView dv) { _source = dv; _dataView = new DataView(dv.Table, dv.RowFilter, dv.Sort, dv.RowStateFilter); }
            else if (src is IListSource ls) { var l = ls.GetList(); if (l is DataView v2) { _source = v2; _dataView = new DataView(v2.Table); } else _source = l; }
            else if (src is IList il) _source = il;
            else if (src is IEnumerable e && !(src is string)) _source = e.Cast<object>().ToList();
            if (_source != null && _dataView == null) _rows = new RowList(_source);
            if (Columns.Count == 0 && _source != null && OptionsBehavior.AutoPopulateColumns) PopulateColumns();
            BuildColumns();
            ApplySort(false);
            ApplyFilter(false);
            g.DataSource = _dataView != null ? (object)_dataView : _rows;
            _bound = true;
            AfterDataChange();
            DataSourceChanged?.Invoke(this, EventArgs.Empty);
        }

        PropertyDescriptorCollection _props;
        PropertyDescriptorCollection ItemProperties => _props ?? (_props =
            _dataView != null ? ((ITypedList)_dataView).GetItemProperties(null) : _rows?.GetItemProperties(null) ?? PropertyDescriptorCollection.Empty);

        public void PopulateColumns()
        {
            int i = 0;
            foreach (PropertyDescriptor p in ItemProperties)
                if (p.IsBrowsable) Columns.Add(new GridColumn { FieldName = p.Name, Caption = p.DisplayName, Name = "col" + p.Name, VisibleIndex = i++ });
        }

        bool _building;
        internal void ColumnsChanged() { if (_bound) BuildColumns(); }
        internal void BuildColumns()
        {
            var g = G;
            if (g == null || _building) return;
            _building = true;
            try
            {
                foreach (var c in Columns) c.Col = null;
                try { g.CurrentCell = null; } catch (InvalidOperationException) { }
                var ds = g.DataSource;
                if (ds != null) g.DataSource = null;
                g.Columns.Clear();
                var props = ItemProperties;
                foreach (var c in Columns)
                {
                    var p = string.IsNullOrEmpty(c.FieldName) ? null : props.Find(c.FieldName, false);
                    DataGridViewColumn col;
                    var edit = c.ColumnEdit;
                    if (edit is RepositoryItemCheckEdit || edit == null && p != null && (p.PropertyType == typeof(bool) || p.PropertyType == typeof(bool?))) col = new DataGridViewCheckBoxColumn { ThreeState = p != null && p.PropertyType != typeof(bool) };
                    else if (edit is RepositoryItemPictureEdit || edit == null && p != null && (typeof(Image).IsAssignableFrom(p.PropertyType) || p.PropertyType == typeof(byte[]))) col = new DataGridViewImageColumn { ImageLayout = DataGridViewImageCellLayout.Zoom };
                    else col = new DataGridViewTextBoxColumn();
                    col.Name = c.Name ?? c.FieldName;
                    col.DataPropertyName = p != null ? p.Name : null;
                    col.HeaderText = c.CaptionText;
                    col.Tag = c;
                    col.MinimumWidth = Math.Max(2, Math.Min(c.MinWidth, c.Width));
                    col.Width = Math.Max(col.MinimumWidth, c.Width);
                    col.FillWeight = Math.Max(1, Math.Min(1000, c.Width));
                    col.SortMode = DataGridViewColumnSortMode.Programmatic;
                    col.ReadOnly = !OptionsBehavior.Editable || OptionsBehavior.ReadOnly || !c.OptionsColumn.AllowEdit || c.OptionsColumn.ReadOnly || p == null && col.DataPropertyName != null || p != null && p.IsReadOnly
                        || CellButtons(c, Rectangle.Empty) != null || col is DataGridViewCheckBoxColumn && OptionsBehavior.EditorShowMode == EditorShowMode.Click;
                    col.Resizable = c.OptionsColumn.AllowSize && !c.OptionsColumn.FixedWidth ? DataGridViewTriState.True : DataGridViewTriState.False;
                    col.DefaultCellStyle.Alignment = ToAlign(c.AppearanceCell.TextOptions.HAlignment, p);
                    if (!c.AppearanceCell.BackColor.IsEmpty) col.DefaultCellStyle.BackColor = c.AppearanceCell.BackColor;
                    if (!c.AppearanceCell.ForeColor.IsEmpty) col.DefaultCellStyle.ForeColor = c.AppearanceCell.ForeColor;
                    if (c.AppearanceCell.Options.UseFont) col.DefaultCellStyle.Font = c.AppearanceCell.Font;
                    var h = c.AppearanceHeader.TextOptions.HAlignment;
                    if (h == HorzAlignment.Default) h = Appearance.HeaderPanel.TextOptions.HAlignment;
                    col.HeaderCell.Style.Alignment = h == HorzAlignment.Center ? DataGridViewContentAlignment.MiddleCenter : h == HorzAlignment.Far ? DataGridViewContentAlignment.MiddleRight : DataGridViewContentAlignment.MiddleLeft;
                    if (c.AppearanceHeader.TextOptions.WordWrap == WordWrap.Wrap) col.HeaderCell.Style.WrapMode = DataGridViewTriState.True;
                    if (!string.IsNullOrEmpty(c.ToolTip)) col.ToolTipText = c.ToolTip;
                    c.Col = col;
                    g.Columns.Add(col);
                }
                SyncColumns();
                ApplyOptions();
                if (ds != null) g.DataSource = ds;
            }
            finally { _building = false; }
        }
        static DataGridViewContentAlignment ToAlign(HorzAlignment h, PropertyDescriptor p)
        {
            if (h == HorzAlignment.Center) return DataGridViewContentAlignment.MiddleCenter;
            if (h == HorzAlignment.Far) return DataGridViewContentAlignment.MiddleRight;
            if (h == HorzAlignment.Near) return DataGridViewContentAlignment.MiddleLeft;
            var t = p == null ? null : Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
            return t == typeof(decimal) || t == typeof(double) || t == typeof(float) || t == typeof(int) || t == typeof(long) ? DataGridViewContentAlignment.MiddleRight : DataGridViewContentAlignment.MiddleLeft;
        }
        /// <summary>按 Visible/VisibleIndex/Fixed 排列与显示各列。</summary>
        internal void SyncColumns()
        {
            if (G == null) return;
            var vis = Columns.Where(c => c.Col != null && c.Visible && c.VisibleIndex >= 0).OrderBy(c => c.Fixed == FixedStyle.Left ? 0 : c.Fixed == FixedStyle.Right ? 2 : 1).ThenBy(c => c.VisibleIndex).ToList();
            foreach (var c in Columns) if (c.Col != null) { c.Col.Frozen = false; c.Col.Visible = vis.Contains(c); }
            var order = vis.Concat(Columns.Where(c => c.Col != null && !vis.Contains(c))).ToList();
            for (int i = 0; i < order.Count; i++) order[i].Col.DisplayIndex = i;
            // Only left-fixed columns are frozen. Right-fixed columns are merely ordered last and
            // scroll with the others, whereas DevExpress keeps them pinned to the right edge.
            foreach (var c in vis.Where(c => c.Fixed == FixedStyle.Left)) { c.Col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None; try { c.Col.Frozen = true; } catch (InvalidOperationException) { } }
        }
        protected virtual void ApplyOptions()
        {
            var g = G;
            g.MultiSelect = OptionsSelection.MultiSelect;
            g.ReadOnly = !OptionsBehavior.Editable || OptionsBehavior.ReadOnly;
            g.RowHeadersVisible = ShowIndicator;
            g.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
            g.AllowUserToOrderColumns = OptionsCustomization.AllowColumnMoving;
            g.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            g.CellBorderStyle = OptionsView.ShowHorzLines || OptionsView.ShowVertLines ? DataGridViewCellBorderStyle.Single : DataGridViewCellBorderStyle.None;
            if (IndicatorWidth > 0) g.RowHeadersWidth = IndicatorWidth;
            if (!Appearance.SelectedRow.ForeColor.IsEmpty) g.DefaultCellStyle.SelectionForeColor = Appearance.SelectedRow.ForeColor;
            if (!Appearance.SelectedRow.BackColor.IsEmpty) g.DefaultCellStyle.SelectionBackColor = Appearance.SelectedRow.BackColor;
            if (!Appearance.FocusedRow.BackColor.IsEmpty) g.DefaultCellStyle.SelectionBackColor = Appearance.FocusedRow.BackColor;
            if (!Appearance.FocusedRow.ForeColor.IsEmpty) g.DefaultCellStyle.SelectionForeColor = Appearance.FocusedRow.ForeColor;
            if (Appearance.HeaderPanel.Options.UseFont) g.ColumnHeadersDefaultCellStyle.Font = Appearance.HeaderPanel.Font;
            if (Appearance.Row.Options.UseFont) g.DefaultCellStyle.Font = Appearance.Row.Font;
            if (!Appearance.Empty.BackColor.IsEmpty) g.BackgroundColor = Appearance.Empty.BackColor;
            if (OptionsView.EnableAppearanceEvenRow && !Appearance.EvenRow.BackColor.IsEmpty) g.AlternatingRowsDefaultCellStyle.BackColor = Appearance.EvenRow.BackColor;
        }
        protected virtual bool ShowIndicator => OptionsView.ShowIndicator;
        public int IndicatorWidth { get; set; } = -1;

        public override void EndInit() { if (GridControl != null && GridControl.MainView == this) GridControl.Rebind(); }
        #endregion

        #region DataGridView 事件
        DataGridView _hooked;
        void Hook(DataGridView g)
        {
            if (_hooked == g) return;
            _hooked = g;
            new AutoFilterRow(this, g);
            g.CurrentCellChanged += (s, e) => RaiseFocus();
            g.SelectionChanged += (s, e) => SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(CollectionChangeAction.Refresh, FocusedRowHandle));
            g.CellFormatting += OnCellFormatting;
            g.CellPainting += OnCellPainting;
            // 只通知用户自己的编辑（编辑控件或勾选框改过值）；表格在刷新、换行时自己的提交不算
            g.CellValueChanged += (s, e) => { if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && g.CurrentCell?.RowIndex == e.RowIndex && g.CurrentCell.ColumnIndex == e.ColumnIndex && UserEdited(g)) { CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(e.RowIndex, ColumnOf(e.ColumnIndex), g.Rows[e.RowIndex].Cells[e.ColumnIndex].Value)); GridControl.UpdateFooter(); } };
            g.CurrentCellDirtyStateChanged += (s, e) =>
            {
                if (!g.IsCurrentCellDirty) return;
                var c = g.CurrentCell;
                if (c != null) CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(c.RowIndex, ColumnOf(c.ColumnIndex), c.EditedFormattedValue));
                if (c is DataGridViewCheckBoxCell) g.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
            g.CellValidating += (s, e) =>
            {
                if (ValidatingEditor == null || !g.IsCurrentCellDirty) return;
                // 图片下拉列表的单元格显示项的说明，编辑器的值是该项的 Value
                var item = ColumnOf(e.ColumnIndex)?.ColumnEdit is RepositoryItemImageComboBox ic ? ic.Items.Cast<DevExpress.XtraEditors.Controls.ImageComboBoxItem>().FirstOrDefault(i => i.Description == Convert.ToString(e.FormattedValue)) : null;
                var a = new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs(item != null ? item.Value : e.FormattedValue);
                ValidatingEditor(this, a);
                g.Rows[e.RowIndex].ErrorText = a.Valid ? "" : a.ErrorText;
                e.Cancel = !a.Valid;
            };
            g.CellBeginEdit += (s, e) => { if (ShowingEditor != null) { var a = new CancelEventArgs(); ShowingEditor(this, a); e.Cancel = a.Cancel; } };
            g.EditingControlShowing += (s, e) => ShownEditor?.Invoke(this, EventArgs.Empty);
            g.CellEndEdit += (s, e) => HiddenEditor?.Invoke(this, EventArgs.Empty);
            g.ColumnHeaderMouseClick += (s, e) =>
            {
                var c = ColumnOf(e.ColumnIndex);
                if (e.Button != MouseButtons.Left || c == null || c.OptionsColumn.AllowSort == DefaultBoolean.False || !OptionsCustomization.AllowSort) return;
                var order = c.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
                var rest = (Control.ModifierKeys & Keys.Shift) != 0 ? SortInfo.Where(x => x.Column != c).ToList() : new List<GridColumnSortInfo>();
                rest.Add(new GridColumnSortInfo(c, order));
                SortInfo.SetSilently(rest.ToArray());
                ApplySort();
            };
            g.CellMouseClick += OnCellMouseClick;
            g.CellMouseClick += (s, e) =>
            {
                var c = ColumnOf(e.ColumnIndex);
                var b = e.RowIndex >= 0 && e.Button == MouseButtons.Left ? CellButtons(c, new Rectangle(0, 0, g.Columns[e.ColumnIndex].Width, g.Rows[e.RowIndex].Height))?.FirstOrDefault(x => x.Item2.Contains(e.Location)) : null;
                if (b != null) ((RepositoryItemButtonEdit)c.ColumnEdit).PerformButtonClick(this, b.Item1);
            };
            // 勾选框点一下就提交
            g.CellContentClick += (s, e) => { if (g.CurrentCell is DataGridViewCheckBoxCell && g.IsCurrentCellInEditMode) g.CommitEdit(DataGridViewDataErrorContexts.Commit); };
            g.CellDoubleClick += (s, e) => { var c = ColumnOf(e.ColumnIndex); if (e.RowIndex >= 0 && c?.ColumnEdit != null) c.ColumnEdit.RaiseDoubleClick(this); };
            g.Click += (s, e) => Click?.Invoke(this, e);
            g.DoubleClick += (s, e) => DoubleClick?.Invoke(this, e);
            g.MouseDown += (s, e) => MouseDown?.Invoke(this, e);
            g.MouseUp += (s, e) => { MouseUp?.Invoke(this, e); if (e.Button == MouseButtons.Right) OnRightClick(e.Location); };
            g.MouseMove += (s, e) => MouseMove?.Invoke(this, e);
            g.MouseLeave += (s, e) => MouseLeave?.Invoke(this, e);
            g.KeyDown += (s, e) => KeyDown?.Invoke(this, e);
            g.KeyPress += (s, e) => KeyPress?.Invoke(this, e);
        }
        protected virtual void OnCellMouseClick(object sender, DataGridViewCellMouseEventArgs e) { }
        /// <summary>当前单元格的值是否由用户改过；读后清掉，同一次编辑只通知一次。</summary>
        static bool UserEdited(DataGridView g)
        {
            if (g.EditingControl is IDataGridViewEditingControl ec && ec.EditingControlValueChanged) { ec.EditingControlValueChanged = false; return true; }
            if (g.CurrentCell is IDataGridViewEditingCell cell && cell.EditingCellValueChanged) { cell.EditingCellValueChanged = false; return true; }
            return false;
        }
        /// <summary>按钮编辑列（文字不可编辑时）各可见按钮在单元格里的位置；别的列为 null。</summary>
        internal static List<Tuple<DevExpress.XtraEditors.Controls.EditorButton, Rectangle>> CellButtons(GridColumn c, Rectangle cell)
        {
            var be = c?.ColumnEdit as RepositoryItemButtonEdit;
            if (be == null || be is RepositoryItemPopupBase || be.TextEditStyle == DevExpress.XtraEditors.Controls.TextEditStyles.Standard) return null;
            var bs = be.Buttons.Cast<DevExpress.XtraEditors.Controls.EditorButton>().Where(b => b.Visible).ToList();
            int w = cell.Width / Math.Max(1, bs.Count);
            return bs.Select((b, i) => Tuple.Create(b, new Rectangle(cell.X + i * w, cell.Y, w, cell.Height))).ToList();
        }
        protected virtual void OnRightClick(Point p) { }
        protected virtual void OnRowStyle(int row, DataGridViewCellStyle style) { }
        protected virtual void OnRowCellStyle(int row, GridColumn column, DataGridViewCellStyle style) { }
        protected virtual bool OnCustomDrawHeader(DataGridViewCellPaintingEventArgs e, GridColumn column) => false;
        protected virtual bool OnCustomDrawIndicator(DataGridViewCellPaintingEventArgs e) => false;

        void RaiseFocus()
        {
            int h = FocusedRowHandle;
            // 焦点行即数据源在 GridControl 的 BindingContext 里的当前位置（数据源中的行号）；
            // 不通知改动的列表（List<>）在表格之外删减、重装后，当前位置可能已越界：先刷新再设；数据源置空时没有当前位置
            int i = GetDataSourceRowIndex(h);
            if (_source != null && DataSource != null && GridControl.BindingContext[DataSource] is CurrencyManager cm)
            {
                if (cm.Position >= cm.Count) cm.Refresh();
                if (i >= 0 && cm.Position != i) cm.Position = i;
            }
            if (h != _lastFocused) { int prev = _lastFocused; _lastFocused = h; FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, h)); }
            var col = FocusedColumn;
            if (col != _lastColumn) { var prev = _lastColumn; _lastColumn = col; FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(prev, col)); }
        }

        void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0) return;
            var c = ColumnOf(e.ColumnIndex);
            if (c == null) return;
            OnRowStyle(e.RowIndex, e.CellStyle);
            OnRowCellStyle(e.RowIndex, c, e.CellStyle);
            if (G.Columns[e.ColumnIndex] is DataGridViewTextBoxColumn)
            {
                string text = DisplayText(e.RowIndex, c, e.Value);
                if (text != null) { e.Value = text; e.FormattingApplied = true; }
            }
        }
        /// <summary>单元格显示的文字；null 表示按默认显示。</summary>
        string DisplayText(int row, GridColumn c, object v)
        {
            string text = null;
            if (c.ColumnEdit is RepositoryItemImageComboBox || c.ColumnEdit is RepositoryItemRadioGroup || c.ColumnEdit != null && c.ColumnEdit.DisplayFormat.FormatType != FormatType.None) text = c.ColumnEdit.GetDisplayText(v);
            else if (c.DisplayFormat.FormatType != FormatType.None && !string.IsNullOrEmpty(c.DisplayFormat.FormatString)) text = c.DisplayFormat.Format(v);
            if (CustomColumnDisplayText != null)
            {
                var a = new CustomColumnDisplayTextEventArgs { Column = c, Value = v, RowHandle = row, DisplayText = text ?? (v == null || v is DBNull ? "" : Convert.ToString(v)) };
                CustomColumnDisplayText(this, a);
                text = a.DisplayText;
            }
            return text;
        }

        void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            var c = e.ColumnIndex >= 0 ? ColumnOf(e.ColumnIndex) : null;
            if (e.RowIndex == -1 && c != null)
            {
                if (OnCustomDrawHeader(e, c)) { e.Handled = true; return; }
                var img = ImageAt(c.ImageIndex);
                if (img != null)
                {
                    e.Paint(e.ClipBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
                    var r = e.CellBounds;
                    r.Height -= e.CellStyle.Padding.Bottom;
                    e.Graphics.DrawImage(img, new Rectangle(r.X + 3, r.Y + (r.Height - Math.Min(16, img.Height)) / 2, Math.Min(16, img.Width), Math.Min(16, img.Height)));
                    TextRenderer.DrawText(e.Graphics, c.CaptionText, e.CellStyle.Font, new Rectangle(r.X + 22, r.Y, r.Width - 24, r.Height), e.CellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    e.Handled = true;
                }
                else AutoFilterRow.PaintHeader(e, c);
                return;
            }
            if (e.RowIndex >= 0 && e.ColumnIndex == -1) { if (OnCustomDrawIndicator(e)) e.Handled = true; return; }
            if (e.RowIndex < 0 || c == null) return;
            if (c.ColumnEdit is RepositoryItemImageComboBox ic && ic.SmallImages != null && G.Columns[e.ColumnIndex] is DataGridViewTextBoxColumn)
            {
                var img = ic.GetImage(G.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                if (img != null)
                {
                    e.Paint(e.ClipBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
                    var r = e.CellBounds;
                    e.Graphics.DrawImage(img, new Rectangle(r.X + 2, r.Y + (r.Height - Math.Min(16, img.Height)) / 2, Math.Min(16, img.Width), Math.Min(16, img.Height)));
                    TextRenderer.DrawText(e.Graphics, Convert.ToString(e.FormattedValue), e.CellStyle.Font, new Rectangle(r.X + 20, r.Y, r.Width - 20, r.Height), e.CellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    e.Handled = true;
                    return;
                }
            }
            var btns = CellButtons(c, e.CellBounds);
            if (btns != null)
            {
                e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | DataGridViewPaintParts.SelectionBackground);
                foreach (var b in btns)
                {
                    var r = Rectangle.Inflate(b.Item2, -1, -2);
                    ControlPaint.DrawButton(e.Graphics, r, b.Item1.Enabled ? ButtonState.Normal : ButtonState.Inactive);
                    TextRenderer.DrawText(e.Graphics, b.Item1.Caption, e.CellStyle.Font, r, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                }
                e.Handled = true;
                return;
            }
            if (CustomDrawCell == null) return;
            bool sel = (e.State & DataGridViewElementStates.Selected) != 0;
            var ap = new AppearanceObject { ForeColor = sel ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor, BackColor = sel ? e.CellStyle.SelectionBackColor : e.CellStyle.BackColor, Font = e.CellStyle.Font };
            var a = new RowCellCustomDrawEventArgs { RowHandle = e.RowIndex, Column = c, Bounds = e.CellBounds, Cache = new GraphicsCache(e.Graphics), Appearance = ap, CellValue = e.Value, DisplayText = Convert.ToString(e.FormattedValue) };
            e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | DataGridViewPaintParts.SelectionBackground);
            CustomDrawCell(this, a);
            if (!a.Handled) e.Paint(e.ClipBounds, DataGridViewPaintParts.ContentForeground);
            e.Handled = true;
        }
        internal Image ImageAt(int i)
        {
            if (i < 0) return null;
            var list = Images is ImageList il ? il.Images : (Images as ImageCollection)?.Images;
            return list != null && i < list.Count ? list[i] : null;
        }
        internal void InvalidateHeader() => G?.Invalidate();
        internal GridColumn ColumnOf(int colIndex) => colIndex >= 0 && G != null && colIndex < G.Columns.Count ? G.Columns[colIndex].Tag as GridColumn : null;
        #endregion

        #region 排序与过滤
        internal void ApplySort() => ApplySort(true);
        void ApplySort(bool raise)
        {
            if (_sorting) return;
            _sorting = true;
            try
            {
                if (raise) StartSorting?.Invoke(this, EventArgs.Empty);
                var keys = SortInfo.Where(s => s.Column != null && !string.IsNullOrEmpty(s.Column.FieldName) && s.SortOrder != ColumnSortOrder.None).ToList();
                KeepScroll(() =>
                {
                    if (_dataView != null)
                    {
                        var cols = _dataView.Table.Columns;
                        try { _dataView.Sort = string.Join(", ", keys.Where(k => cols.Contains(k.Column.FieldName)).Select(k => "[" + k.Column.FieldName + "]" + (k.SortOrder == ColumnSortOrder.Descending ? " DESC" : ""))); }
                        catch (Exception ex) when (ex is IndexOutOfRangeException || ex is ArgumentException) { }
                    }
                    else _rows?.Sort(keys.Select(k => Tuple.Create(k.Column.FieldName, k.SortOrder == ColumnSortOrder.Descending)).ToList());
                });
                if (G != null) foreach (var c in Columns.Where(c => c.Col != null)) c.Col.HeaderCell.SortGlyphDirection = c.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending : c.SortOrder == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.None;
                if (raise) { AfterDataChange(); EndSorting?.Invoke(this, EventArgs.Empty); }
            }
            finally { _sorting = false; }
        }

        public string ActiveFilterString
        {
            get => string.Join(" AND ", Columns.Select(c => c.FilterInfo.FilterString).Concat(new[] { _viewFilter }).Where(f => !string.IsNullOrEmpty(f)).Select(f => "(" + f + ")"));
            set { foreach (var c in Columns) c.FilterInfoSilently(); _viewFilter = AutoFilterRow.TakeColumnFilters(this, value); ApplyFilter(); }
        }
        /// <summary>
        /// Setting this does not re-run the filter here; the new value takes effect only at the
        /// next ApplyFilter, RefreshData or bind. In DevExpress, turning the filter off or on
        /// updates the shown rows at once.
        /// </summary>
        public bool ActiveFilterEnabled { get; set; } = true;
        public void ClearColumnsFilter() => ActiveFilterString = null;
        internal void ApplyFilter() { ApplyFilter(true); ColumnFilterChanged?.Invoke(this, EventArgs.Empty); }
        void ApplyFilter(bool refresh)
        {
            string f = ActiveFilterEnabled ? ActiveFilterString : "";
            KeepScroll(() =>
            {
                if (_dataView != null) { try { _dataView.RowFilter = f; } catch (Exception ex) when (ex is EvaluateException || ex is SyntaxErrorException || ex is ArgumentException) { } }
                else _rows?.Filter(f);
            });
            if (refresh) AfterDataChange();
        }
        /// <summary>行重排（排序、过滤）时表格把当前单元格滚到眼前（没有时设在首列）：还原当前列与横向滚动位置。</summary>
        void KeepScroll(Action change)
        {
            var g = G;
            int x = g?.HorizontalScrollingOffset ?? 0;
            var col = g?.CurrentCell?.OwningColumn;
            change();
            if (g == null) return;
            var cell = g.CurrentCell;
            if (col != null && col.DataGridView == g && col.Visible && cell != null && cell.ColumnIndex != col.Index)
                try { g.CurrentCell = g.Rows[cell.RowIndex].Cells[col.Index]; } catch (InvalidOperationException) { }
            if (g.HorizontalScrollingOffset != x) ScrollTo(g, x);
        }
        static readonly System.Reflection.PropertyInfo HScrollBar = typeof(DataGridView).GetProperty("HorizontalScrollBar", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        static readonly System.Reflection.MethodInfo OnScrollBar = typeof(ScrollBar).GetMethod("OnScroll", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        /// <summary>横向滚到 x：Mono 的 DataGridView 不理会 HorizontalScrollingOffset 的设置，只跟着横向滚动条的 Scroll 事件（如同用户拖动）。</summary>
        static void ScrollTo(DataGridView g, int x)
        {
            var bar = (ScrollBar)HScrollBar.GetValue(g);
            if (!bar.Visible) return;
            bar.Value = Math.Max(bar.Minimum, Math.Min(x, bar.Maximum - bar.LargeChange + 1));
            OnScrollBar.Invoke(bar, new object[] { new ScrollEventArgs(ScrollEventType.ThumbPosition, bar.Value) });
            // 滚动不挪开着的编辑器：当前格已不在眼前时关掉它，仍在眼前时在它那里重开
            var c = g.CurrentCell;
            if (c == null || !g.IsCurrentCellInEditMode || !g.EndEdit()) return;
            var r = g.GetCellDisplayRectangle(c.ColumnIndex, c.RowIndex, false);
            if (r.Width > 0 && g.ClientRectangle.Contains(r.Location)) g.BeginEdit(false);
        }
        #endregion

        #region 行
        void AfterDataChange()
        {
            GridControl?.UpdateFooter();
            if (G != null) RaiseFocus();
        }
        /// <summary>
        /// Footer summaries are recomputed over every row each time the footer is updated, and only
        /// a GridView with ShowFooter set produces text.
        /// </summary>
        internal string FooterText()
        {
            if (!(this is GridView gv) || !gv.OptionsView.ShowFooter) return "";
            var parts = new List<string>();
            foreach (var c in Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
                foreach (var s in new[] { c.SummaryItem }.Concat(c.Summary).Where(s => s.SummaryType != SummaryItemType.None))
                {
                    var field = string.IsNullOrEmpty(s.FieldName) ? c.FieldName : s.FieldName;
                    s.SummaryValue = s.Compute(Enumerable.Range(0, RowCount).Select(h => GetRowCellValue(h, field)));
                    parts.Add(c.CaptionText.Trim() + ": " + s.Text(s.SummaryValue));
                }
            return string.Join("    ", parts);
        }

        public int RowCount => G?.Rows.Count ?? 0;
        public int DataRowCount => RowCount;
        public bool IsValidRowHandle(int h) => h >= 0 && h < RowCount;
        public bool IsDataRow(int h) => IsValidRowHandle(h);
        public bool IsGroupRow(int h) => false;
        public bool IsNewItemRow(int h) => h == GridControl.NewItemRowHandle;
        public int GetVisibleIndex(int h) => IsValidRowHandle(h) ? h : -1;
        public int GetVisibleRowHandle(int visibleIndex) => IsValidRowHandle(visibleIndex) ? visibleIndex : GridControl.InvalidRowHandle;
        public int GetNextVisibleRow(int h) => h + 1 < RowCount ? h + 1 : GridControl.InvalidRowHandle;

        /// <summary>行对应的数据对象（数据表时为 DataRowView）。</summary>
        public object GetRow(int h) => IsValidRowHandle(h) ? G.Rows[h].DataBoundItem : null;
        public DataRow GetDataRow(int h) => (GetRow(h) as DataRowView)?.Row;
        public object GetFocusedRow() => GetRow(FocusedRowHandle);
        public DataRow GetFocusedDataRow() => GetDataRow(FocusedRowHandle);
        public int GetDataSourceRowIndex(int h)
        {
            var item = GetRow(h);
            if (item == null || _source == null) return -1;
            if (item is DataRowView drv) { for (int i = 0; i < _source.Count; i++) if (((DataRowView)_source[i]).Row == drv.Row) return i; return -1; }
            return _source.IndexOf(item);
        }
        public int GetFocusedDataSourceRowIndex() => GetDataSourceRowIndex(FocusedRowHandle);
        public int GetRowHandle(int dataSourceIndex)
        {
            if (_source == null || dataSourceIndex < 0 || dataSourceIndex >= _source.Count) return GridControl.InvalidRowHandle;
            var item = _source[dataSourceIndex];
            for (int h = 0; h < RowCount; h++) { var r = GetRow(h); if (r == item || r is DataRowView a && item is DataRowView b && a.Row == b.Row) return h; }
            return GridControl.InvalidRowHandle;
        }

        PropertyDescriptor Prop(string field) => string.IsNullOrEmpty(field) ? null : ItemProperties.Find(field, false);
        public object GetRowCellValue(int h, GridColumn c)
        {
            if (c == null || !IsValidRowHandle(h)) return null;
            if (c.Col != null && c.Col.DataGridView != null && string.IsNullOrEmpty(c.Col.DataPropertyName)) return G.Rows[h].Cells[c.Col.Index].Value;
            return GetRowCellValue(h, c.FieldName);
        }
        public object GetRowCellValue(int h, string fieldName)
        {
            var row = GetRow(h);
            var p = Prop(fieldName);
            if (row == null) return null;
            if (p != null) return p.GetValue(row);
            var c = Columns[fieldName];
            return c?.Col?.DataGridView != null ? G.Rows[h].Cells[c.Col.Index].Value : null;
        }
        public string GetRowCellDisplayText(int h, GridColumn c) { var v = GetRowCellValue(h, c); return c == null ? "" : DisplayText(h, c, v) ?? (v == null || v is DBNull ? "" : v.ToString()); }
        public string GetRowCellDisplayText(int h, string fieldName) => GetRowCellDisplayText(h, Columns[fieldName]);
        public object GetFocusedRowCellValue(GridColumn c) => GetRowCellValue(FocusedRowHandle, c);
        public object GetFocusedRowCellValue(string fieldName) => GetRowCellValue(FocusedRowHandle, fieldName);
        public string GetFocusedRowCellDisplayText(GridColumn c) => GetRowCellDisplayText(FocusedRowHandle, c);
        public string GetFocusedRowCellDisplayText(string fieldName) => GetRowCellDisplayText(FocusedRowHandle, fieldName);
        public void SetRowCellValue(int h, GridColumn c, object value)
        {
            if (c == null || !IsValidRowHandle(h)) return;
            var p = Prop(c.FieldName);
            var row = GetRow(h);
            if (p != null && row != null) p.SetValue(row, value is null && p.PropertyType.IsValueType && Nullable.GetUnderlyingType(p.PropertyType) == null && row is DataRowView ? DBNull.Value : value);
            else if (c.Col?.DataGridView != null) G.Rows[h].Cells[c.Col.Index].Value = value;
            G.InvalidateRow(h);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(h, c, value));
            GridControl.UpdateFooter();
        }
        public void SetRowCellValue(int h, string fieldName, object value) => SetRowCellValue(h, Columns[fieldName] ?? new GridColumn { FieldName = fieldName }, value);
        public void SetFocusedRowCellValue(GridColumn c, object value) => SetRowCellValue(FocusedRowHandle, c, value);
        public void SetFocusedRowCellValue(string fieldName, object value) => SetRowCellValue(FocusedRowHandle, fieldName, value);

        public int FocusedRowHandle
        {
            get { var g = G; if (g == null || g.Rows.Count == 0) return GridControl.InvalidRowHandle; var c = g.CurrentCell; return c != null ? c.RowIndex : g.CurrentRow?.Index ?? GridControl.InvalidRowHandle; }
            set
            {
                var g = G;
                if (g == null || !IsValidRowHandle(value)) return;
                var col = g.CurrentCell?.OwningColumn;
                if (col == null || !col.Visible) col = g.Columns.Cast<DataGridViewColumn>().Where(x => x.Visible).OrderBy(x => x.DisplayIndex).FirstOrDefault();
                if (col == null) return;
                try
                {
                    g.CurrentCell = g.Rows[value].Cells[col.Index];
                    if (!OptionsSelection.MultiSelect) { g.ClearSelection(); g.Rows[value].Selected = true; }
                }
                catch (InvalidOperationException) { }
                RaiseFocus();
            }
        }
        public GridColumn FocusedColumn
        {
            get => G?.CurrentCell != null ? ColumnOf(G.CurrentCell.ColumnIndex) : null;
            set { var g = G; if (g == null || value?.Col == null || !value.Col.Visible || !IsValidRowHandle(FocusedRowHandle)) return; try { g.CurrentCell = g.Rows[FocusedRowHandle].Cells[value.Col.Index]; } catch (InvalidOperationException) { } RaiseFocus(); }
        }
        public object FocusedValue => GetRowCellValue(FocusedRowHandle, FocusedColumn);
        public object EditingValue { get => G?.EditingControl != null ? G.CurrentCell.EditedFormattedValue : FocusedValue; set { if (G?.EditingControl != null) G.EditingControl.Text = Convert.ToString(value); } }
        public bool IsEditing => G?.IsCurrentCellInEditMode ?? false;
        public void MoveFirst() => FocusedRowHandle = 0;
        public void MoveLast() => FocusedRowHandle = RowCount - 1;
        public void MoveNext() { if (FocusedRowHandle + 1 < RowCount) FocusedRowHandle = FocusedRowHandle + 1; }
        public void MovePrev() { if (FocusedRowHandle > 0) FocusedRowHandle = FocusedRowHandle - 1; }
        public void MoveBy(int delta) => FocusedRowHandle = Math.Max(0, Math.Min(RowCount - 1, FocusedRowHandle + delta));
        public void MakeRowVisible(int h) { if (IsValidRowHandle(h) && G.Rows[h].Visible) { try { G.FirstDisplayedScrollingRowIndex = h; } catch (InvalidOperationException) { } } }
        public void MakeRowVisible(int h, bool invalidate) => MakeRowVisible(h);
        public int TopRowIndex { get => Math.Max(0, G?.FirstDisplayedScrollingRowIndex ?? 0); set { if (IsValidRowHandle(value)) G.FirstDisplayedScrollingRowIndex = value; } }

        public int[] GetSelectedRows()
        {
            var g = G;
            if (g == null || g.Rows.Count == 0) return new int[0];
            if (!OptionsSelection.MultiSelect) return FocusedRowHandle >= 0 ? new[] { FocusedRowHandle } : new int[0];
            var set = new SortedSet<int>(g.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index));
            foreach (DataGridViewCell c in g.SelectedCells) set.Add(c.RowIndex);
            return set.ToArray();
        }
        public int SelectedRowsCount => GetSelectedRows().Length;
        public bool IsRowSelected(int h) => IsValidRowHandle(h) && (G.Rows[h].Selected || !OptionsSelection.MultiSelect && h == FocusedRowHandle);
        public void SelectRow(int h) { if (IsValidRowHandle(h)) G.Rows[h].Selected = true; }
        public void UnselectRow(int h) { if (IsValidRowHandle(h)) G.Rows[h].Selected = false; }
        public void SelectRows(int from, int to) { for (int h = Math.Min(from, to); h <= Math.Max(from, to); h++) SelectRow(h); }
        public void SelectRange(int from, int to) => SelectRows(from, to);
        public void SelectAll() { if (OptionsSelection.MultiSelect) G?.SelectAll(); }
        public void ClearSelection() => G?.ClearSelection();
        public void InvertRowSelection(int h) { if (IsValidRowHandle(h)) G.Rows[h].Selected = !G.Rows[h].Selected; }

        /// <summary>数据源内容改变后重新显示（保持排序与过滤）。</summary>
        public void RefreshData()
        {
            var g = G;
            if (g == null || !_bound) return;
            int focused = FocusedRowHandle;
            if (_rows != null) { _rows.Reload(); ApplySort(false); ApplyFilter(false); }
            else ApplySort(false);
            g.Refresh();
            if (IsValidRowHandle(focused)) FocusedRowHandle = focused;
            AfterDataChange();
        }
        public void RefreshRow(int h) { if (IsValidRowHandle(h)) G.InvalidateRow(h); GridControl?.UpdateFooter(); }
        public void RefreshRowCell(int h, GridColumn c) { if (IsValidRowHandle(h) && c?.Col?.DataGridView != null) G.InvalidateCell(c.Col.Index, h); }
        public void InvalidateRow(int h) => RefreshRow(h);
        public void InvalidateRows() => G?.Invalidate();
        public void InvalidateRowIndicator(int h) { if (IsValidRowHandle(h)) G.InvalidateCell(-1, h); }
        public void InvalidateRowCell(int h, GridColumn c) => RefreshRowCell(h, c);
        public void UpdateCurrentRow() => G?.EndEdit();
        public bool PostEditor() => G == null || G.EndEdit();
        public void CloseEditor() => G?.EndEdit();
        public void HideEditor() => G?.CancelEdit();
        public void ShowEditor() => G?.BeginEdit(true);
        public void DeleteRow(int h)
        {
            var row = GetRow(h);
            if (row == null) return;
            if (row is DataRowView drv) drv.Delete();
            else if (_source != null && !_source.IsFixedSize) { _source.Remove(row); RefreshData(); }
            AfterDataChange();
        }
        public void DeleteSelectedRows() { foreach (var h in GetSelectedRows().OrderByDescending(x => x)) DeleteRow(h); }
        public void BestFitColumns() => G?.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
        /// <summary>
        /// These do nothing here because rows are never grouped.
        /// </summary>
        public void ExpandAllGroups() { }
        public void CollapseAllGroups() { }

        /// <summary>把可见列与各行导出为 Excel 可读的制表符分隔文本。</summary>
        public void ExportToXls(string path)
        {
            // This method writes UTF-16 tab-separated text, with one header line of captions and
            // one line of display texts per row, and turns tabs and line breaks into spaces.
            // DevExpress instead writes an actual Excel XLS workbook.
            var cols = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
            var lines = new List<string> { string.Join("\t", cols.Select(c => c.CaptionText)) };
            for (int h = 0; h < RowCount; h++) lines.Add(string.Join("\t", cols.Select(c => GetRowCellDisplayText(h, c).Replace('\t', ' ').Replace("\r", " ").Replace("\n", " "))));
            System.IO.File.WriteAllLines(path, lines, System.Text.Encoding.Unicode);
        }
        public void ExportToText(string path) => ExportToXls(path);
        /// <summary>打印预览：按可见列逐行打印。</summary>
        public void ShowPrintPreview()
        {
            // The preview here prints only captions and display texts, in equal-width columns with
            // the grid's font, through the WinForms PrintPreviewDialog. DevExpress previews the
            // view with its own styling and layout.
            var cols = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
            int next = 0;
            var doc = new System.Drawing.Printing.PrintDocument();
            doc.PrintPage += (s, e) =>
            {
                var f = G.Font; float y = e.MarginBounds.Top, w = e.MarginBounds.Width / (float)Math.Max(1, cols.Count), lh = f.GetHeight(e.Graphics) + 4;
                for (int i = 0; i < cols.Count; i++) e.Graphics.DrawString(cols[i].CaptionText, f, Brushes.Black, new RectangleF(e.MarginBounds.Left + i * w, y, w, lh));
                y += lh;
                for (; next < RowCount && y + lh < e.MarginBounds.Bottom; next++, y += lh)
                    for (int i = 0; i < cols.Count; i++) e.Graphics.DrawString(GetRowCellDisplayText(next, cols[i]), f, Brushes.Black, new RectangleF(e.MarginBounds.Left + i * w, y, w, lh));
                e.HasMorePages = next < RowCount;
            };
            using (var d = new PrintPreviewDialog { Document = doc }) d.ShowDialog();
        }
        /// <summary>
        /// Print shows the preview dialog here rather than sending the view straight to the printer
        /// as DevExpress does.
        /// </summary>
        public void Print() => ShowPrintPreview();
        #endregion
    }
    public class ColumnViewOptionsFilter { public bool AllowFilterEditor { get; set; } = true; public bool AllowColumnMRUFilterList { get; set; } = true; }

    /// <summary>可排序、可过滤的对象列表，列属性取元素类型的属性。</summary>
    internal class RowList : BindingList<object>, ITypedList
    {
        readonly IList _source;
        readonly PropertyDescriptorCollection _props;
        List<Tuple<string, bool>> _sort = new List<Tuple<string, bool>>();
        string _filter;
        public RowList(IList source)
        {
            _source = source;
            var t = source.GetType();
            var elem = t.IsArray ? t.GetElementType() : t.GetInterfaces().Concat(new[] { t }).Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>)).Select(i => i.GetGenericArguments()[0]).FirstOrDefault();
            if (source is ITypedList tl) _props = tl.GetItemProperties(null);
            else if (elem != null && elem != typeof(object)) _props = TypeDescriptor.GetProperties(elem);
            else _props = source.Count > 0 ? TypeDescriptor.GetProperties(source[0]) : PropertyDescriptorCollection.Empty;
            AllowNew = false;
            Reload();
        }
        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors) => _props;
        public string GetListName(PropertyDescriptor[] listAccessors) => "";
        public void Reload()
        {
            IEnumerable<object> items = _source.Cast<object>();
            if (!string.IsNullOrEmpty(_filter)) items = Match(items.ToList(), _filter);
            var list = SortItems(items).ToList();
            // 行与顺序都没变时不重置（表格重画就显示新值），免得打断表格正在做的编辑与换行
            if (list.Count == Count && list.Select((o, i) => ReferenceEquals(o, this[i])).All(x => x)) return;
            RaiseListChangedEvents = false;
            Clear();
            foreach (var o in list) Add(o);
            RaiseListChangedEvents = true;
            ResetBindings();
        }
        public void Sort(List<Tuple<string, bool>> keys) { _sort = keys; Reload(); }
        public void Filter(string f) { _filter = f; Reload(); }
        IEnumerable<object> SortItems(IEnumerable<object> items)
        {
            IOrderedEnumerable<object> o = null;
            foreach (var k in _sort)
            {
                var p = _props.Find(k.Item1, false);
                if (p == null) continue;
                Func<object, object> key = x => p.GetValue(x);
                var cmp = Comparer<object>.Create((a, b) => a == null ? (b == null ? 0 : -1) : b == null ? 1 : a is IComparable ca && a.GetType() == b.GetType() ? ca.CompareTo(b) : string.CompareOrdinal(a.ToString(), b.ToString()));
                o = o == null ? (k.Item2 ? items.OrderByDescending(key, cmp) : items.OrderBy(key, cmp)) : (k.Item2 ? o.ThenByDescending(key, cmp) : o.ThenBy(key, cmp));
            }
            return o ?? items;
        }
        /// <summary>用 DataTable 的表达式求值来过滤对象（过滤串与 DataView.RowFilter 同写法）。</summary>
        IEnumerable<object> Match(List<object> items, string filter)
        {
            var t = new DataTable();
            var used = _props.Cast<PropertyDescriptor>().Where(p => filter.IndexOf(p.Name, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
            foreach (var p in used) { var pt = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType; t.Columns.Add(p.Name, pt.IsPrimitive || pt == typeof(string) || pt == typeof(decimal) || pt == typeof(DateTime) ? pt : typeof(string)); }
            foreach (var o in items) t.Rows.Add(used.Select(p => { var v = p.GetValue(o); return v == null ? DBNull.Value : t.Columns[p.Name].DataType == typeof(string) ? v.ToString() : v; }).ToArray());
            DataRow[] hits;
            try { hits = t.Select(filter); } catch (Exception ex) when (ex is EvaluateException || ex is SyntaxErrorException) { return items; }
            var keep = new HashSet<int>(hits.Select(r => t.Rows.IndexOf(r)));
            return items.Where((o, i) => keep.Contains(i));
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMenuType { User, Summary, Column, Group, Row }
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    public enum NewItemRowPosition { None, Top, Bottom }

    public class GridViewMenu : DXPopupMenu
    {
        public GridViewMenu(GridView view) { View = view; }
        public GridView View { get; private set; }
        public GridColumn Column { get; internal set; }
    }
    public class GridViewColumnMenu : GridViewMenu { public GridViewColumnMenu(GridView view) : base(view) { } }

    public class GridMenuEventArgs : EventArgs
    {
        public GridMenuEventArgs(GridMenuType type, GridViewMenu menu, Point p, GridHitInfo hit) { MenuType = type; Menu = menu; Point = p; HitInfo = hit; Allow = true; }
        public GridMenuType MenuType { get; private set; }
        public GridViewMenu Menu { get; set; }
        public Point Point { get; private set; }
        public GridHitInfo HitInfo { get; private set; }
        public bool Allow { get; set; }
    }
    public delegate void GridMenuEventHandler(object sender, GridMenuEventArgs e);
    public class PopupMenuShowingEventArgs : GridMenuEventArgs { public PopupMenuShowingEventArgs(GridMenuType t, GridViewMenu m, Point p, GridHitInfo h) : base(t, m, p, h) { } }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance) { RowHandle = rowHandle; Appearance = appearance; }
        public int RowHandle { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public bool HighPriority { get; set; }
    }
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    public class RowCellStyleEventArgs : RowStyleEventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance) : base(rowHandle, appearance) { Column = column; }
        public GridColumn Column { get; private set; }
        public object CellValue { get; internal set; }
    }
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class RowCellClickEventArgs : MouseEventArgs
    {
        public RowCellClickEventArgs(MouseEventArgs e, int rowHandle, GridColumn column, object value) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { MouseEvent = e; RowHandle = rowHandle; Column = column; CellValue = value; }
        public MouseEventArgs MouseEvent { get; private set; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object CellValue { get; private set; }
        public bool Handled { get; set; }
    }
    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

    public class RowClickEventArgs : MouseEventArgs
    {
        public RowClickEventArgs(MouseEventArgs e, int rowHandle) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { RowHandle = rowHandle; }
        public int RowHandle { get; private set; }
        public bool Handled { get; set; }
    }
    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);

    public class RowIndicatorCustomDrawEventArgs : EventArgs
    {
        public int RowHandle { get; internal set; }
        public IndicatorObjectInfoArgs Info { get; internal set; }
        public ObjectPainter Painter { get; internal set; }
        public Rectangle Bounds { get; internal set; }
        public Graphics Graphics => Cache.Graphics;
        public GraphicsCache Cache { get; internal set; }
        public AppearanceObject Appearance { get; internal set; }
        public bool Handled { get; set; }
    }
    public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);

    public class ColumnHeaderCustomDrawEventArgs : EventArgs
    {
        public GridColumn Column { get; internal set; }
        public ObjectInfoArgs Info { get; internal set; }
        public ObjectPainter Painter { get; internal set; }
        public Rectangle Bounds { get; internal set; }
        public Graphics Graphics => Cache.Graphics;
        public GraphicsCache Cache { get; internal set; }
        public AppearanceObject Appearance { get; internal set; }
        public bool Handled { get; set; }
    }
    public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);

    public class GridOptionsView : ColumnViewOptionsView { }

    /// <summary>表格视图：行样式、行指示器、列头绘制、右键菜单与单元格点击事件。</summary>
    public class GridView : ColumnView
    {
        public GridView() { }
        public GridView(GridControl grid) { GridControl = grid; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        /// <summary>
        /// No new item row is ever shown here, and the inner grid does not let users add rows. In
        /// DevExpress, Top or Bottom adds a row for entering new records.
        /// </summary>
        public NewItemRowPosition NewItemRowPosition { get; set; }
        /// <summary>
        /// RowHeight is ignored here, so rows keep the height of 20 that GridControl gives the row
        /// template. DevExpress sets the height of data rows from it.
        /// </summary>
        public int RowHeight { get; set; } = -1;
        public int GroupCount => 0;
        public int LevelIndent { get; set; }
        public string GroupPanelText { get; set; }
        public GridColumn PreviewFieldName { get; set; }

        public event RowStyleEventHandler RowStyle;
        public event RowCellStyleEventHandler RowCellStyle;
        public event RowCellClickEventHandler RowCellClick;
        public event RowClickEventHandler RowClick;
        public event GridMenuEventHandler ShowGridMenu;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;
        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;

        public GridHitInfo CalcHitInfo(Point p)
        {
            var hit = new GridHitInfo { HitPoint = p, View = this };
            var g = GridControl?.Grid;
            if (g == null) return hit;
            var t = g.HitTest(p.X, p.Y);
            switch (t.Type)
            {
                case DataGridViewHitTestType.Cell: hit.HitTest = GridHitTest.RowCell; hit.RowHandle = t.RowIndex; hit.Column = ColumnOf(t.ColumnIndex); break;
                case DataGridViewHitTestType.ColumnHeader: hit.HitTest = GridHitTest.Column; hit.Column = ColumnOf(t.ColumnIndex); break;
                case DataGridViewHitTestType.RowHeader: hit.HitTest = GridHitTest.RowIndicator; hit.RowHandle = t.RowIndex; break;
                case DataGridViewHitTestType.TopLeftHeader: hit.HitTest = GridHitTest.ColumnPanel; break;
                case DataGridViewHitTestType.HorizontalScrollBar: hit.HitTest = GridHitTest.HScrollBar; break;
                case DataGridViewHitTestType.VerticalScrollBar: hit.HitTest = GridHitTest.VScrollBar; break;
                default: hit.HitTest = g.ClientRectangle.Contains(p) ? GridHitTest.EmptyRow : GridHitTest.None; break;
            }
            return hit;
        }
        public GridHitInfo CalcHitInfo(int x, int y) => CalcHitInfo(new Point(x, y));

        protected override void OnCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0) return;
            var me = new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
            RowClick?.Invoke(this, new RowClickEventArgs(me, e.RowIndex));
            // 点开编辑器的单元格不发 RowCellClick（编辑器在按下时打开）；只读列或 Click 方式时才发
            var g = GridControl.Grid;
            if (e.ColumnIndex >= 0 && (OptionsBehavior.EditorShowMode == EditorShowMode.Click || g.ReadOnly || g.Columns[e.ColumnIndex].ReadOnly)) RowCellClick?.Invoke(this, new RowCellClickEventArgs(me, e.RowIndex, ColumnOf(e.ColumnIndex), GetRowCellValue(e.RowIndex, ColumnOf(e.ColumnIndex))));
        }

        /// <summary>右键：列头弹出列菜单，行上交给 PopupMenuShowing 的处理者。</summary>
        protected override void OnRightClick(Point p)
        {
            var hit = CalcHitInfo(p);
            GridViewMenu menu = null;
            var type = GridMenuType.User;
            if (hit.InColumnPanel)
            {
                type = GridMenuType.Column;
                if (OptionsMenu.EnableColumnMenu) menu = ColumnMenu(hit.Column);
            }
            else if (hit.InRow) type = GridMenuType.Row;
            var a = new PopupMenuShowingEventArgs(type, menu, p, hit);
            ShowGridMenu?.Invoke(this, a);
            PopupMenuShowing?.Invoke(this, a);
            if (a.Allow && a.Menu != null && a.Menu.Items.Count > 0) a.Menu.ShowAt(GridControl.Grid, p);
        }
        /// <summary>
        /// The column menu here offers only sorting, the column chooser and best-fit items. The
        /// DevExpress column header menu also carries grouping, group panel and filter items.
        /// </summary>
        GridViewMenu ColumnMenu(GridColumn c)
        {
            var loc = DevExpress.XtraGrid.Localization.GridLocalizer.Active;
            var m = new GridViewColumnMenu(this) { Column = c };
            Func<DevExpress.XtraGrid.Localization.GridStringId, EventHandler, DXMenuItem> add = (id, click) => { var i = new DXMenuItem(loc.GetLocalizedString(id), click) { Tag = id }; m.Items.Add(i); return i; };
            if (c != null && c.OptionsColumn.AllowSort != DefaultBoolean.False && OptionsCustomization.AllowSort)
            {
                add(DevExpress.XtraGrid.Localization.GridStringId.MenuColumnSortAscending, (s, e) => c.SortOrder = ColumnSortOrder.Ascending);
                add(DevExpress.XtraGrid.Localization.GridStringId.MenuColumnSortDescending, (s, e) => c.SortOrder = ColumnSortOrder.Descending);
                add(DevExpress.XtraGrid.Localization.GridStringId.MenuColumnClearSorting, (s, e) => SortInfo.Clear()).Enabled = SortInfo.Count > 0;
            }
            add(DevExpress.XtraGrid.Localization.GridStringId.MenuColumnColumnCustomization, (s, e) => ShowCustomization()).BeginGroup = true;
            if (c != null) add(DevExpress.XtraGrid.Localization.GridStringId.MenuColumnBestFit, (s, e) => c.BestFit());
            add(DevExpress.XtraGrid.Localization.GridStringId.MenuColumnBestFitAllColumns, (s, e) => BestFitColumns());
            return m;
        }
        /// <summary>列选择窗：勾选决定列是否显示。</summary>
        public void ShowCustomization()
        {
            // The column chooser here is a modal dialog in which ticking a caption shows or hides
            // that column. DevExpress opens a non-modal customization form from which hidden
            // columns are dragged back onto the header.
            using (var f = new Form { Text = DevExpress.XtraGrid.Localization.GridLocalizer.Active.GetLocalizedString(DevExpress.XtraGrid.Localization.GridStringId.CustomizationCaption), Size = new Size(240, 320), StartPosition = FormStartPosition.CenterParent, FormBorderStyle = FormBorderStyle.SizableToolWindow, ShowInTaskbar = false })
            {
                var list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
                var cols = Columns.Where(c => c.OptionsColumn.ShowInCustomizationForm && c.OptionsColumn.AllowShowHide).ToList();
                foreach (var c in cols) list.Items.Add(c.CaptionText, c.Visible);
                list.ItemCheck += (s, e) => cols[e.Index].Visible = e.NewValue == CheckState.Checked;
                f.Controls.Add(list);
                f.ShowDialog(GridControl?.FindForm());
            }
        }

        protected override void OnRowStyle(int row, DataGridViewCellStyle style)
        {
            if (RowStyle == null) return;
            var ap = Start(style);
            RowStyle(this, new RowStyleEventArgs(row, ap));
            Apply(ap, style);
        }
        protected override void OnRowCellStyle(int row, GridColumn column, DataGridViewCellStyle style)
        {
            if (RowCellStyle == null) return;
            var ap = Start(style);
            RowCellStyle(this, new RowCellStyleEventArgs(row, column, ap) { CellValue = GetRowCellValue(row, column) });
            Apply(ap, style);
        }
        static AppearanceObject Start(DataGridViewCellStyle s)
        {
            var ap = new AppearanceObject { Font = s.Font ?? Control.DefaultFont };
            ap.Options.UseFont = false; ap.Options.UseBackColor = false; ap.Options.UseForeColor = false;
            return ap;
        }
        static void Apply(AppearanceObject ap, DataGridViewCellStyle s)
        {
            if (ap.Options.UseBackColor && !ap.BackColor.IsEmpty) s.BackColor = ap.BackColor;
            if (ap.Options.UseForeColor && !ap.ForeColor.IsEmpty) { s.ForeColor = ap.ForeColor; s.SelectionForeColor = ap.ForeColor; }
            if (ap.Options.UseFont && ap.Font != null) s.Font = ap.Font;
        }

        protected override bool OnCustomDrawHeader(DataGridViewCellPaintingEventArgs e, GridColumn column)
        {
            if (CustomDrawColumnHeader == null) return false;
            var b = new Rectangle(e.CellBounds.X, e.CellBounds.Y, e.CellBounds.Width, e.CellBounds.Height - e.CellStyle.Padding.Bottom);
            var a = new ColumnHeaderCustomDrawEventArgs { Column = column, Info = new ObjectInfoArgs { Paint = e, Bounds = b, Column = column }, Painter = new ObjectPainter(), Bounds = b, Cache = new GraphicsCache(e.Graphics), Appearance = new AppearanceObject { Font = e.CellStyle.Font } };
            a.Info.Cache = a.Cache;
            CustomDrawColumnHeader(this, a);
            return a.Handled;
        }
        protected override bool OnCustomDrawIndicator(DataGridViewCellPaintingEventArgs e)
        {
            if (CustomDrawRowIndicator == null) return false;
            var info = new IndicatorObjectInfoArgs { Paint = e, Bounds = e.CellBounds, IsRowIndicator = true };
            var a = new RowIndicatorCustomDrawEventArgs { RowHandle = e.RowIndex, Info = info, Painter = new ObjectPainter(), Bounds = e.CellBounds, Cache = new GraphicsCache(e.Graphics), Appearance = new AppearanceObject { Font = e.CellStyle.Font } };
            info.Cache = a.Cache;
            CustomDrawRowIndicator(this, a);
            if (a.Handled) return true;
            if (string.IsNullOrEmpty(info.DisplayText)) return false;
            e.Paint(e.ClipBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
            TextRenderer.DrawText(e.Graphics, info.DisplayText, e.CellStyle.Font, e.CellBounds, e.CellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
            return true;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest { None, Row, RowCell, RowIndicator, Column, ColumnPanel, ColumnEdge, GroupPanel, Footer, RowFooter, HScrollBar, VScrollBar, EmptyRow, FilterPanel, ViewCaption, RowDetail }

    public class GridHitInfo
    {
        public GridHitTest HitTest { get; internal set; }
        public int RowHandle { get; internal set; } = GridControl.InvalidRowHandle;
        public GridColumn Column { get; internal set; }
        public Point HitPoint { get; internal set; }
        public BaseView View { get; internal set; }
        public bool InRow => HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator || HitTest == GridHitTest.Row;
        public bool InRowCell => HitTest == GridHitTest.RowCell;
        public bool InColumn => HitTest == GridHitTest.Column;
        public bool InColumnPanel => HitTest == GridHitTest.Column || HitTest == GridHitTest.ColumnPanel;
        public bool InGroupPanel => HitTest == GridHitTest.GroupPanel;
        public bool InFilterPanel => HitTest == GridHitTest.FilterPanel;
        public bool InFooter => HitTest == GridHitTest.Footer;
        public bool IsValid => HitTest != GridHitTest.None;
    }
    public class GridViewInfo { }
}

namespace DevExpress.XtraGrid.Views.Card
{
    public class CardCaptionImageEventArgs : EventArgs
    {
        public CardCaptionImageEventArgs(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; private set; }
        public int ImageIndex { get; set; } = -1;
        public Image Image { get; set; }
    }
    public delegate void CardCaptionImageEventHandler(object sender, CardCaptionImageEventArgs e);

    /// <summary>卡片视图：以行显示，每行的指示器上显示卡片标题图标。</summary>
    public class CardView : ColumnView
    {
        /// <summary>
        /// CardView here shows records as ordinary grid rows, and only the caption image appears,
        /// drawn on each row's indicator. CardWidth, MaximumCardColumns and CardCaptionFormat
        /// change nothing here, whereas DevExpress draws each record as a card.
        /// </summary>
        public string CardCaptionFormat { get; set; }
        public int FocusedCardTopFieldIndex { get; set; }
        public int CardWidth { get; set; } = 200;
        public int MaximumCardColumns { get; set; } = -1;
        public event CardCaptionImageEventHandler CustomCardCaptionImage;
        protected override bool ShowIndicator => CustomCardCaptionImage != null || base.ShowIndicator;
        protected override bool OnCustomDrawIndicator(DataGridViewCellPaintingEventArgs e)
        {
            if (CustomCardCaptionImage == null) return false;
            var a = new CardCaptionImageEventArgs(e.RowIndex);
            CustomCardCaptionImage(this, a);
            var img = a.Image ?? ImageAt(a.ImageIndex);
            if (img == null) return false;
            e.Paint(e.ClipBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
            e.Graphics.DrawImage(img, new Rectangle(e.CellBounds.X + 2, e.CellBounds.Y + (e.CellBounds.Height - 16) / 2, 16, 16));
            return true;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Layout
{
    public enum LayoutViewMode { SingleRecord, Row, Column, MultiRow, MultiColumn, Carousel }
    public enum ExpandButtonLocation { Default, BeforeText, AfterText }

    public class LayoutViewField : DevExpress.XtraLayout.BaseLayoutItem
    {
        public int EditorPreferredWidth { get; set; }
        public LayoutViewColumn Column { get; set; }
    }
    public class LayoutViewCard : DevExpress.XtraLayout.LayoutControlGroup
    {
        public DevExpress.Utils.GroupElementLocation ExpandButtonLocation { get; set; }
    }
    public class LayoutView : ColumnView
    {
        /// <summary>
        /// LayoutView here shows records as ordinary grid rows, and TemplateCard and CardMinSize
        /// are only stored. DevExpress lays records out as cards built from the template.
        /// </summary>
        public LayoutViewCard TemplateCard { get; set; }
        public Size CardMinSize { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Printing { public class GridViewPrintInfo { } }
