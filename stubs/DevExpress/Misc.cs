// Stand-in for the DevExpress WinForms suite (DevExpress.XtraTab, XtraTreeList, XtraLayout, XtraPrinting):
// tabs on TabControl, tree lists on TreeView, layout items keep their settings.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraTab
{
    public enum TabHeaderLocation { Top, Bottom, Left, Right }
    public enum TabOrientation { Default, Horizontal, Vertical }
    public enum ClosePageButtonShowMode { Default, InActiveTabPageHeader, InAllTabPageHeaders, InAllTabPagesAndTabControlHeader }

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prev, XtraTabPage page) { PrevPage = prev; Page = page; }
        public XtraTabPage PrevPage { get; private set; }
        public XtraTabPage Page { get; private set; }
    }
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);
    public class TabPageChangingEventArgs : TabPageChangedEventArgs { public TabPageChangingEventArgs(XtraTabPage prev, XtraTabPage page) : base(prev, page) { } public bool Cancel { get; set; } }
    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);

    /// <summary>页签控件；ShowTabHeader 为 False 时隐藏页签头。</summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        XtraTabPage _prev;
        DefaultBoolean _showHeader = DefaultBoolean.Default;
        TabHeaderLocation _loc;
        public XtraTabControl() { }
        public XtraTabPage SelectedTabPage { get => SelectedTab as XtraTabPage; set { if (value != null && TabPages.Contains(value)) SelectedTab = value; } }
        public int SelectedTabPageIndex { get => SelectedIndex; set => SelectedIndex = value; }
        public BorderStyles BorderStyle { get; set; }
        public BorderStyles BorderStylePage { get; set; }
        public TabOrientation HeaderOrientation { get; set; }
        public ClosePageButtonShowMode ClosePageButtonShowMode { get; set; }
        public AppearanceObject AppearancePage { get; } = new AppearanceObject();
        /// <summary>
        /// Every control returns the same shared default look-and-feel object here, whereas a real
        /// XtraTabControl has its own LookAndFeel, so settings made on it in this stub change all
        /// controls at once.
        /// </summary>
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel => DevExpress.LookAndFeel.UserLookAndFeel.Default;
        public TabHeaderLocation HeaderLocation
        {
            get => _loc;
            set { _loc = value; Alignment = value == TabHeaderLocation.Bottom ? TabAlignment.Bottom : value == TabHeaderLocation.Left ? TabAlignment.Left : value == TabHeaderLocation.Right ? TabAlignment.Right : TabAlignment.Top; }
        }
        public DefaultBoolean ShowTabHeader
        {
            get => _showHeader;
            set
            {
                _showHeader = value;
                if (value == DefaultBoolean.False) { Appearance = TabAppearance.FlatButtons; ItemSize = new Size(0, 1); SizeMode = TabSizeMode.Fixed; }
                else { Appearance = TabAppearance.Normal; SizeMode = TabSizeMode.Normal; }
            }
        }
        public event TabPageChangedEventHandler SelectedPageChanged;
        public event TabPageChangingEventHandler SelectedPageChanging;
        /// <summary>
        /// This stub never raises CloseButtonClick and draws no close buttons, so ShowCloseButton
        /// and ClosePageButtonShowMode have no effect; the real control raises the event when a
        /// page's close button is clicked.
        /// </summary>
        public event EventHandler CloseButtonClick;
        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            if (SelectedPageChanging == null) return;
            var a = new TabPageChangingEventArgs(SelectedTabPage, e.TabPage as XtraTabPage);
            SelectedPageChanging(this, a);
            e.Cancel = a.Cancel;
        }
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            var page = SelectedTabPage;
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(_prev, page));
            _prev = page;
        }
        public void BeginInit() { }
        public void EndInit() { _prev = SelectedTabPage; }
    }

    /// <summary>页签页；PageVisible 为 false 时从页签控件移出，恢复时放回原位置。</summary>
    public class XtraTabPage : TabPage
    {
        XtraTabControl _owner;
        int _index;
        public XtraTabPage() { UseVisualStyleBackColor = true; }
        public Image Image { get; set; }
        public string Tooltip { get => ToolTipText; set => ToolTipText = value; }
        public bool ShowCloseButton { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool PageEnabled { get => Enabled; set => Enabled = value; }
        /// <summary>
        /// Hiding a page here takes it out of TabPages and later puts it back at its old index,
        /// capped at the current count, whereas DevExpress keeps a hidden page in TabPages and only
        /// stops showing it, so indexes and counts differ while it is hidden.
        /// </summary>
        public bool PageVisible
        {
            get => _owner == null;
            set
            {
                if (!value && _owner == null && Parent is XtraTabControl tc) { _owner = tc; _index = tc.TabPages.IndexOf(this); tc.TabPages.Remove(this); }
                else if (value && _owner != null) { var tc2 = _owner; _owner = null; tc2.TabPages.Insert(Math.Min(_index, tc2.TabPages.Count), this); }
            }
        }
        public XtraTabControl TabControl => Parent as XtraTabControl ?? _owner;
    }
}

namespace DevExpress.XtraTreeList
{
    public enum LineStyle { None, Percent50, Dark, Solid, Light, Wide, Large }
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowForFocusedNode, ShowOnlyInEditor }
    public enum ScrollVisibility { Never, Always, Auto }
    public enum HitInfoType { None, Cell, Button, StateImage, SelectImage, Empty, Column, Row, RowIndicator }

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(DevExpress.XtraTreeList.Nodes.TreeListNode node) { Node = node; }
        public DevExpress.XtraTreeList.Nodes.TreeListNode Node { get; private set; }
    }
    public delegate void NodeEventHandler(object sender, NodeEventArgs e);
    public class FocusedNodeChangedEventArgs : NodeEventArgs
    {
        public FocusedNodeChangedEventArgs(DevExpress.XtraTreeList.Nodes.TreeListNode old, DevExpress.XtraTreeList.Nodes.TreeListNode node) : base(node) { OldNode = old; }
        public DevExpress.XtraTreeList.Nodes.TreeListNode OldNode { get; private set; }
    }
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class TreeListHitInfo
    {
        public DevExpress.XtraTreeList.Nodes.TreeListNode Node { get; internal set; }
        public HitInfoType HitInfoType { get; internal set; }
        public DevExpress.XtraTreeList.Columns.TreeListColumn Column { get; internal set; }
    }

    public class TreeListOptionsBehavior { public bool Editable { get; set; } = true; public bool ReadOnly { get; set; } public bool EnableFiltering { get; set; } public bool AllowExpandOnDblClick { get; set; } = true; }
    public class TreeListOptionsSelection { public bool InvertSelection { get; set; } public bool MultiSelect { get; set; } public bool EnableAppearanceFocusedCell { get; set; } = true; public bool EnableAppearanceFocusedRow { get; set; } = true; }
    public class TreeListOptionsView
    {
        public bool ShowColumns { get; set; } = true;
        public bool ShowIndentAsRowStyle { get; set; }
        public bool ShowIndicator { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public bool ShowButtons { get; set; } = true;
        public bool ShowRoot { get; set; } = true;
        public bool ShowFocusedFrame { get; set; } = true;
    }
    public class TreeListAppearanceCollection
    {
        public AppearanceObject FocusedNode { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
    }

    /// <summary>树形列表：节点画在 TreeView 上，节点文字取第一列的值。</summary>
    public class TreeList : TreeView, ISupportInitialize
    {
        DevExpress.XtraTreeList.Nodes.TreeListNode _lastFocused;
        object _stateImages;
        BorderStyles _border;
        public TreeList()
        {
            Nodes = new DevExpress.XtraTreeList.Nodes.TreeListNodes(base.Nodes);
            HideSelection = false;
            FullRowSelect = true;
        }
        public new DevExpress.XtraTreeList.Nodes.TreeListNodes Nodes { get; private set; }
        public DevExpress.XtraTreeList.Columns.TreeListColumnCollection Columns { get; } = new DevExpress.XtraTreeList.Columns.TreeListColumnCollection();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
        public new BorderStyles BorderStyle { get => _border; set { _border = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; } }
        public int HorzScrollStep { get; set; }
        /// <summary>
        /// The setter ignores its value and the getter only reflects TreeView.Scrollable, whereas
        /// the real TreeList stores and applies the chosen visibility.
        /// </summary>
        public ScrollVisibility HorzScrollVisibility { get => Scrollable ? ScrollVisibility.Auto : ScrollVisibility.Never; set { } }
        public ScrollVisibility VertScrollVisibility { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        /// <summary>
        /// Any style other than None reads back as Percent50, since the stub only switches TreeView
        /// lines on or off; the real property keeps the assigned style.
        /// </summary>
        public LineStyle TreeLineStyle { get => ShowLines ? LineStyle.Percent50 : LineStyle.None; set => ShowLines = value != LineStyle.None; }
        /// <summary>
        /// The state image list becomes the TreeView's node image list, and StateImageIndex also
        /// sets the selected image index, so state images show in place of node images.
        /// SelectImageList is stored but never drawn, unlike DevExpress, which shows state and
        /// select images separately.
        /// </summary>
        public object StateImageList { get => _stateImages; set { _stateImages = value; ImageList = value as ImageList; } }
        public object SelectImageList { get; set; }
        public object KeyFieldName { get; set; }
        public object ParentFieldName { get; set; }
        public event NodeEventHandler AfterFocusNode;
        public event FocusedNodeChangedEventHandler FocusedNodeChanged;

        public DevExpress.XtraTreeList.Nodes.TreeListNode FocusedNode { get => SelectedNode as DevExpress.XtraTreeList.Nodes.TreeListNode; set => SelectedNode = value; }
        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            var n = e.Node as DevExpress.XtraTreeList.Nodes.TreeListNode;
            var old = _lastFocused; _lastFocused = n;
            FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, n));
            AfterFocusNode?.Invoke(this, new NodeEventArgs(n));
        }
        /// <summary>按各列的值新建节点，挂到 parent 下（null 为根）。</summary>
        public DevExpress.XtraTreeList.Nodes.TreeListNode AppendNode(object nodeData, DevExpress.XtraTreeList.Nodes.TreeListNode parentNode)
        {
            var n = new DevExpress.XtraTreeList.Nodes.TreeListNode(this, nodeData as object[] ?? new[] { nodeData });
            (parentNode == null ? base.Nodes : parentNode.TreeNodes).Add(n);
            return n;
        }
        public DevExpress.XtraTreeList.Nodes.TreeListNode AppendNode(object nodeData, int parentNodeId) => AppendNode(nodeData, FindNodeByID(parentNodeId));
        public DevExpress.XtraTreeList.Nodes.TreeListNode FindNodeByID(int id) => All(base.Nodes).FirstOrDefault(n => n.Id == id);
        internal static IEnumerable<DevExpress.XtraTreeList.Nodes.TreeListNode> All(TreeNodeCollection c)
        {
            foreach (TreeNode n in c) { if (n is DevExpress.XtraTreeList.Nodes.TreeListNode t) yield return t; foreach (var k in All(n.Nodes)) yield return k; }
        }
        internal int NextId;
        public void ClearNodes() { base.Nodes.Clear(); NextId = 0; }
        public void DeleteNode(DevExpress.XtraTreeList.Nodes.TreeListNode node) => node?.Remove();
        public void BeginUnboundLoad() => BeginUpdate();
        public void EndUnboundLoad() => EndUpdate();
        /// <summary>
        /// The column reported is always the first visible column, not the one under the point as
        /// in the real CalcHitInfo, and Column and Row hits never occur.
        /// </summary>
        public TreeListHitInfo CalcHitInfo(Point p)
        {
            var h = HitTest(p);
            return new TreeListHitInfo
            {
                Node = h.Node as DevExpress.XtraTreeList.Nodes.TreeListNode,
                HitInfoType = h.Location == TreeViewHitTestLocations.PlusMinus ? HitInfoType.Button : h.Location == TreeViewHitTestLocations.Image ? HitInfoType.SelectImage : h.Location == TreeViewHitTestLocations.StateImage ? HitInfoType.StateImage : h.Node != null ? HitInfoType.Cell : HitInfoType.Empty,
                Column = Columns.FirstOrDefault(c => c.Visible)
            };
        }
        internal int TextColumn => Math.Max(0, Columns.Where(c => c.Visible && c.VisibleIndex >= 0).OrderBy(c => c.VisibleIndex).Select(c => Columns.IndexOf(c)).DefaultIfEmpty(0).First());
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn : Component
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public int MinWidth { get; set; }
        public int Width { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; } = -1;
        public FormatInfo Format { get; } = new FormatInfo();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public DevExpress.XtraTreeList.TreeListOptionsBehavior OptionsColumn { get; } = new DevExpress.XtraTreeList.TreeListOptionsBehavior();
    }
    public class TreeListColumnCollection : Collection<TreeListColumn>
    {
        public void AddRange(TreeListColumn[] cols) { foreach (var c in cols) Add(c); }
        public TreeListColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName || c.Name == fieldName);
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>节点集合的包装：元素按 TreeListNode 取出。</summary>
    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        readonly TreeNodeCollection _c;
        internal TreeListNodes(TreeNodeCollection c) { _c = c; }
        public int Count => _c.Count;
        public TreeListNode this[int index] => _c[index] as TreeListNode;
        public TreeListNode FirstNode => Count > 0 ? this[0] : null;
        public TreeListNode LastNode => Count > 0 ? this[Count - 1] : null;
        public void Clear() => _c.Clear();
        public void Remove(TreeListNode n) => _c.Remove(n);
        public int IndexOf(TreeListNode n) => _c.IndexOf(n);
        public IEnumerator<TreeListNode> GetEnumerator() => _c.OfType<TreeListNode>().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class TreeListNode : TreeNode
    {
        readonly object[] _values;
        readonly DevExpress.XtraTreeList.TreeList _tree;
        bool _hasChildren;
        internal TreeListNode(DevExpress.XtraTreeList.TreeList tree, object[] values)
        {
            _tree = tree; _values = values; Id = tree.NextId++;
            Text = Convert.ToString(values.Length > tree.TextColumn ? values[tree.TextColumn] : values.FirstOrDefault());
            Nodes = new TreeListNodes(base.Nodes);
        }
        public int Id { get; private set; }
        public DevExpress.XtraTreeList.TreeList TreeList => _tree;
        public new TreeListNodes Nodes { get; private set; }
        internal TreeNodeCollection TreeNodes => base.Nodes;
        public TreeListNode ParentNode => Parent as TreeListNode;
        public new TreeListNode NextNode => base.NextNode as TreeListNode;
        public new TreeListNode PrevNode => base.PrevNode as TreeListNode;
        public bool HasChildren { get => _hasChildren || base.Nodes.Count > 0; set => _hasChildren = value; }
        public bool Expanded { get => IsExpanded; set { if (value) Expand(); else Collapse(); } }
        public bool Selected { get => IsSelected; set { if (value && _tree != null) _tree.SelectedNode = this; } }
        public bool Focused => IsSelected;
        public new int StateImageIndex { get => ImageIndex; set { ImageIndex = value; SelectedImageIndex = value; } }
        public int SelectImageIndex { get => SelectedImageIndex; set => SelectedImageIndex = value; }
        public object GetValue(int columnIndex) => columnIndex >= 0 && columnIndex < _values.Length ? _values[columnIndex] : null;
        public object GetValue(DevExpress.XtraTreeList.Columns.TreeListColumn c) => GetValue(_tree.Columns.IndexOf(c));
        public object GetValue(string fieldName) => GetValue(_tree.Columns[fieldName]);
        public string GetDisplayText(int columnIndex) => Convert.ToString(GetValue(columnIndex));
        public void SetValue(int columnIndex, object value)
        {
            if (columnIndex < 0 || columnIndex >= _values.Length) return;
            _values[columnIndex] = value;
            if (columnIndex == _tree.TextColumn) Text = Convert.ToString(value);
        }
        public void SetValue(DevExpress.XtraTreeList.Columns.TreeListColumn c, object value) => SetValue(_tree.Columns.IndexOf(c), value);
    }
}

namespace DevExpress.XtraTreeList.ViewInfo { public class TreeListViewInfo { } }

namespace DevExpress.XtraLayout
{
    public class BaseLayoutItem : Component, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public string Name { get; set; }
        public string Text { get; set; }
        public string CustomizationFormText { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Size TextSize { get; set; }
        public bool TextVisible { get; set; } = true;
        public DevExpress.XtraLayout.Utils.LayoutVisibility Visibility { get; set; }
        public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
    }
    public class LayoutControlItem : BaseLayoutItem { public Control Control { get; set; } }
    public class EmptySpaceItem : BaseLayoutItem { }
    public class LayoutControlGroup : BaseLayoutItem
    {
        public List<BaseLayoutItem> Items { get; } = new List<BaseLayoutItem>();
        public bool GroupBordersVisible { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
    }
}

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }
}

namespace DevExpress.XtraLayout.Converter
{
    public class LayoutConverter : Component
    {
        public LayoutConverter() { }
        public LayoutConverter(IContainer container) { container?.Add(this); }
    }
}

namespace DevExpress.XtraPrinting
{
    /// <summary>打印系统：打印、预览交给 System.Drawing.Printing。</summary>
    public class PrintingSystem : Component
    {
        public System.Drawing.Printing.PrintDocument Document { get; } = new System.Drawing.Printing.PrintDocument();
        public void Print() => Document.Print();
        public void PreviewFormEx() { using (var d = new PrintPreviewDialog { Document = Document }) d.ShowDialog(); }
    }
}
