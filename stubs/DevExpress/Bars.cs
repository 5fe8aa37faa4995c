// Stand-in for the DevExpress WinForms suite (DevExpress.XtraBars, .Docking, .Ribbon, .ViewInfo): bars,
// menus and ribbons are drawn with ToolStrip/MenuStrip/StatusStrip/ContextMenuStrip; a click on an item
// raises its ItemClick.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// Renders bars, menus, pop-up menus and ribbon pages with WinForms ToolStrip, MenuStrip,
    /// StatusStrip and ContextMenuStrip controls instead of DevExpress drawing. Each
    /// BarItemLinkCollection calls its host's Changed callback on every insert, remove or clear, so
    /// a Bar, ribbon group or ribbon status bar drops its strip items and refills them through
    /// Fill, which asks each linked item for ToolStrip views with CreateViews. Every BarItem keeps
    /// the views it made and rewrites them in Show when a caption, glyph, enabled state or similar
    /// property changes. BarManager places each bar's strip once, on EndInit or when the form
    /// handle is created, and from then on turns a form KeyDown that matches an item's shortcut
    /// into a click. Sub-menus, drop-down buttons and list items rebuild their drop-down entries
    /// each time they open.
    /// </summary>
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
    public enum BarLinkUserDefines { None = 0, Caption = 1, PaintStyle = 2, KeyTip = 4, Width = 8 }
    public enum BarItemLinkAlignment { Default, Left, Right }
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    [Flags] public enum BarCanDockStyle { Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }
    public enum BarItemEventFireMode { Default, Immediate, Postponed }
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }
    public enum BarStaticItemSize { None, Content, Spring }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; private set; }
        public BarItemLink Link { get; private set; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ListItemClickEventArgs : EventArgs
    {
        public ListItemClickEventArgs(int index) { Index = index; }
        public int Index { get; private set; }
    }
    public delegate void ListItemClickEventHandler(object sender, ListItemClickEventArgs e);

    public class BarShortcut
    {
        public static readonly BarShortcut Empty = new BarShortcut(Keys.None);
        public BarShortcut(Keys key) { Key = key; }
        /// <summary>
        /// The two keys are merged into one combination with a bitwise OR, so this stub has no
        /// two-keystroke shortcut; in DevExpress the second key is a separate keystroke pressed
        /// after the first.
        /// </summary>
        public BarShortcut(Keys key1, Keys key2) : this(key1 | key2) { }
        public Keys Key { get; private set; }
        public bool IsExist => Key != Keys.None;
        public override string ToString() => Key == Keys.None ? "" : new KeysConverter().ConvertToString(Key);
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, bool beginGroup) : this(item, beginGroup) { UserDefine = userDefine; }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, BarItemPaintStyle paintStyle) : this(item, false) { UserDefine = userDefine; PaintStyle = paintStyle; }
        public LinkPersistInfo(BarLinkUserDefines userDefine, bool mostRecentlyUsed, BarItem item, bool beginGroup) : this(item, beginGroup) { UserDefine = userDefine; }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup, bool visible, bool mostRecentlyUsed, int width,
            object glyph, BarItemPaintStyle paintStyle, string keyTip = "", string dropDownKeyTip = "") : this(item, beginGroup)
        { UserDefine = userDefine; Caption = caption; Visible = visible; Width = width; PaintStyle = paintStyle; KeyTip = keyTip; }
        public BarItem Item { get; set; }
        public bool BeginGroup { get; set; }
        public BarLinkUserDefines UserDefine { get; set; }
        public string Caption { get; set; }
        public bool Visible { get; set; } = true;
        public int Width { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public string KeyTip { get; set; }
    }

    public class LinksInfo : Collection<LinkPersistInfo>
    {
        internal Action<LinkPersistInfo> Added;
        public void AddRange(LinkPersistInfo[] links) { foreach (var l in links) Add(l); }
        protected override void InsertItem(int i, LinkPersistInfo l) { base.InsertItem(i, l); Added?.Invoke(l); }
    }

    /// <summary>一个项在某个栏或菜单里的出现。</summary>
    public class BarItemLink
    {
        internal BarItemLink(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; private set; }
        public bool BeginGroup { get; set; }
        public bool Visible { get; set; } = true;
        public BarItemPaintStyle PaintStyle { get; set; }
        public string Caption { get => Item.Caption; set => Item.Caption = value; }
        public Rectangle ScreenBounds { get; internal set; }
        public BarItemLinkCollection Links { get; internal set; }
    }

    /// <summary>栏、子菜单或弹出菜单的项链接；改动时通知宿主重建。</summary>
    public class BarItemLinkCollection : Collection<BarItemLink>
    {
        internal Action Changed;
        internal bool InMainMenu;
        public BarItemLink Add(BarItem item) => Add(item, false);
        public BarItemLink Add(BarItem item, bool beginGroup) { var l = new BarItemLink(item, beginGroup); Add(l); return l; }
        /// <summary>
        /// The keyTip argument is ignored in this stub, while DevExpress stores it as the new
        /// link's key tip.
        /// </summary>
        public BarItemLink Add(BarItem item, string keyTip) => Add(item, false);
        public void AddRange(BarItem[] items) { foreach (var i in items) Add(i); }
        public BarItemLink Insert(int index, BarItem item) { var l = new BarItemLink(item, false); Insert(index, l); return l; }
        public void Remove(BarItem item) { foreach (var l in this.Where(l => l.Item == item).ToList()) Remove(l); }
        protected override void InsertItem(int i, BarItemLink l) { l.Links = this; base.InsertItem(i, l); Changed?.Invoke(); }
        protected override void RemoveItem(int i) { base.RemoveItem(i); Changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(); }

        /// <summary>把链接画成 ToolStrip 项（菜单里或栏上）。</summary>
        internal void Fill(ToolStripItemCollection target, bool inMenu, bool status)
        {
            foreach (var l in this)
            {
                if (!l.Visible || l.Item.Visibility == BarItemVisibility.Never || l.Item.Visibility == BarItemVisibility.OnlyInCustomizing) continue;
                if (l.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                foreach (var v in l.Item.CreateViews(l, inMenu, status)) target.Add(v);
            }
        }
    }

    #region 栏项
    [DefaultEvent("ItemClick")]
    public class BarItem : Component
    {
        readonly List<ToolStripItem> _views = new List<ToolStripItem>();
        string _caption; bool _enabled = true; BarItemVisibility _vis; Image _glyph; int _imageIndex = -1; string _hint;
        public BarManager Manager { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public string Caption { get => _caption; set { _caption = value; Update(); } }
        public bool Enabled { get => _enabled; set { _enabled = value; Update(); } }
        public BarItemVisibility Visibility { get => _vis; set { _vis = value; Update(); } }
        public Image Glyph { get => _glyph; set { _glyph = value; Update(); } }
        public Image LargeGlyph { get; set; }
        public int ImageIndex { get => _imageIndex; set { _imageIndex = value; Update(); } }
        public int LargeImageIndex { get; set; } = -1;
        public string Hint { get => _hint; set { _hint = value; Update(); } }
        public SuperToolTip SuperTip { get; set; }
        public BarShortcut ItemShortcut { get; set; } = BarShortcut.Empty;
        public string ShortcutKeyDisplayString { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        public DevExpress.XtraEditors.Controls.BorderStyles Border { get; set; }
        public StringAlignment TextAlignment { get; set; }
        public DevExpress.XtraBars.Ribbon.RibbonItemStyles RibbonStyle { get; set; }
        public BarItemEventFireMode ItemClickFireMode { get; set; }
        public int Width { get; set; }
        public object Tag { get; set; }
        public string Description { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public List<BarItemLink> Links { get; } = new List<BarItemLink>();

        public event ItemClickEventHandler ItemClick;
        public event ItemClickEventHandler ItemPress;
        public void PerformClick() => OnClick(null);
        protected internal virtual void OnClick(BarItemLink link)
        {
            if (!Enabled) return;
            var a = new ItemClickEventArgs(this, link);
            ItemPress?.Invoke(this, a);
            ItemClick?.Invoke(this, a);
            Manager?.RaiseItemClick(a);
        }

        internal Image Image => Glyph ?? Manager?.ImageAt(ImageIndex);
        internal Image LargeImage => LargeGlyph ?? Manager?.LargeImageAt(LargeImageIndex) ?? Image;
        protected string ToolTipText => SuperTip?.ToString() ?? Hint;

        /// <summary>为一个链接生成显示用的 ToolStrip 项。</summary>
        internal virtual IEnumerable<ToolStripItem> CreateViews(BarItemLink link, bool inMenu, bool status)
        {
            var v = inMenu ? new ToolStripMenuItem() : (ToolStripItem)new ToolStripButton();
            v.Click += (s, e) => OnClick(link);
            yield return Track(v);
        }
        protected ToolStripItem Track(ToolStripItem v)
        {
            _views.Add(v);
            v.Disposed += (s, e) => _views.Remove(v);
            Show(v);
            return v;
        }
        protected void Update() { foreach (var v in _views.ToArray()) Show(v); }
        protected virtual void Show(ToolStripItem v)
        {
            v.Text = Caption; v.Enabled = Enabled;
            v.Visible = Visibility != BarItemVisibility.Never && Visibility != BarItemVisibility.OnlyInCustomizing;
            v.Image = v.Owner is ToolStrip ts && ts.ImageScalingSize.Height > 24 ? LargeImage : Image;
            v.ToolTipText = ToolTipText;
            v.DisplayStyle = v is ToolStripMenuItem || v.Image == null ? ToolStripItemDisplayStyle.ImageAndText
                : PaintStyle == BarItemPaintStyle.CaptionGlyph || PaintStyle == BarItemPaintStyle.Caption || string.IsNullOrEmpty(Caption) == false ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;
            if (Alignment == BarItemLinkAlignment.Right) v.Alignment = ToolStripItemAlignment.Right;
            if (v is ToolStripMenuItem m && ItemShortcut.IsExist) { m.ShortcutKeyDisplayString = ShortcutKeyDisplayString ?? ItemShortcut.ToString(); }
        }
    }

    public class BarButtonItem : BarItem
    {
        bool _down;
        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption) { Caption = caption; manager?.Items.Add(this); }
        public BarButtonItem(BarManager manager, string caption, int imageIndex) : this(manager, caption) { ImageIndex = imageIndex; }
        public BarButtonStyle ButtonStyle { get; set; }
        public bool Down { get => _down; set { _down = value; Update(); } }
        public int GroupIndex { get; set; }
        public bool AllowAllUp { get; set; }
        public bool ActAsDropDown { get; set; }
        public PopupMenu DropDownControl { get; set; }
        public bool DropDownEnabled { get; set; } = true;
        protected internal override void OnClick(BarItemLink link)
        {
            // With a positive GroupIndex and AllowAllUp false the button only becomes pressed;
            // unlike DevExpress, where buttons sharing a GroupIndex act as a radio group, this
            // stub does not release the other buttons of the group.
            if (ButtonStyle == BarButtonStyle.Check || ButtonStyle == BarButtonStyle.CheckDropDown) Down = GroupIndex > 0 && !AllowAllUp ? true : !Down;
            base.OnClick(link);
        }
        internal override IEnumerable<ToolStripItem> CreateViews(BarItemLink link, bool inMenu, bool status)
        {
            if (DropDownControl == null) return base.CreateViews(link, inMenu, status);
            ToolStripDropDownItem v = inMenu ? new ToolStripMenuItem() : ActAsDropDown ? (ToolStripDropDownItem)new ToolStripDropDownButton() : new ToolStripSplitButton();
            v.DropDownItems.Add(new ToolStripSeparator());
            v.DropDownOpening += (s, e) => { v.DropDownItems.Clear(); DropDownControl.ItemLinks.Fill(v.DropDownItems, true, false); };
            if (v is ToolStripSplitButton sb) sb.ButtonClick += (s, e) => OnClick(link); else if (!ActAsDropDown) v.Click += (s, e) => OnClick(link);
            return new[] { Track(v) };
        }
        protected override void Show(ToolStripItem v)
        {
            base.Show(v);
            if (v is ToolStripButton b) b.Checked = Down; else if (v is ToolStripMenuItem m && ButtonStyle == BarButtonStyle.Check) m.Checked = Down;
        }
    }

    public class BarLargeButtonItem : BarButtonItem { }

    public class BarCheckItem : BarItem
    {
        bool _checked;
        public bool Checked { get => _checked; set { if (_checked == value) return; _checked = value; Update(); CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, null)); } }
        public int GroupIndex { get; set; }
        public event ItemClickEventHandler CheckedChanged;
        /// <summary>
        /// A positive GroupIndex only sets Checked to true; unlike DevExpress, where check items
        /// sharing a GroupIndex act as a radio group, this stub does not uncheck the other items of
        /// the group.
        /// </summary>
        protected internal override void OnClick(BarItemLink link) { if (!Enabled) return; Checked = GroupIndex > 0 || !Checked; base.OnClick(link); }
        protected override void Show(ToolStripItem v) { base.Show(v); if (v is ToolStripButton b) b.Checked = Checked; else if (v is ToolStripMenuItem m) m.Checked = Checked; }
    }

    public class BarStaticItem : BarItem
    {
        public bool AutoSize { get; set; } = true;
        public BarStaticItemSize AutoSizeMode { get; set; }
        public int LeftIndent { get; set; }
        public int RightIndent { get; set; }
        internal override IEnumerable<ToolStripItem> CreateViews(BarItemLink link, bool inMenu, bool status)
        {
            ToolStripLabel v = status ? new ToolStripStatusLabel { Spring = AutoSizeMode == BarStaticItemSize.Spring } : new ToolStripLabel();
            if (!AutoSize && Width > 0) { v.AutoSize = false; v.Width = Width; }
            v.TextAlign = TextAlignment == StringAlignment.Center ? ContentAlignment.MiddleCenter : TextAlignment == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
            if (status && v is ToolStripStatusLabel sl && Border != DevExpress.XtraEditors.Controls.BorderStyles.NoBorder) sl.BorderSides = ToolStripStatusLabelBorderSides.Right;
            v.Click += (s, e) => OnClick(link);
            return new ToolStripItem[] { Track(v) };
        }
    }

    /// <summary>子菜单：打开时按其链接重建下拉项。</summary>
    public class BarSubItem : BarItem
    {
        public BarSubItem() { LinksPersistInfo.Added = l => ItemLinks.Add(l.Item, l.BeginGroup); }
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public BarItemLink AddItem(BarItem item) => ItemLinks.Add(item);
        public void AddItems(BarItem[] items) => ItemLinks.AddRange(items);
        public event EventHandler Popup;
        internal override IEnumerable<ToolStripItem> CreateViews(BarItemLink link, bool inMenu, bool status)
        {
            ToolStripDropDownItem v = inMenu || status == false && link?.Links?.InMainMenu == true ? new ToolStripMenuItem() : (ToolStripDropDownItem)new ToolStripDropDownButton();
            v.DropDownItems.Add(new ToolStripSeparator());
            v.DropDownOpening += (s, e) => { Popup?.Invoke(this, EventArgs.Empty); v.DropDownItems.Clear(); ItemLinks.Fill(v.DropDownItems, true, false); };
            v.Click += (s, e) => OnClick(link);
            return new[] { Track(v) };
        }
    }

    public class BarButtonGroup : BarItem
    {
        public BarButtonGroup() { LinksPersistInfo.Added = l => ItemLinks.Add(l.Item, l.BeginGroup); }
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public void AddItem(BarItem item) => ItemLinks.Add(item);
        internal override IEnumerable<ToolStripItem> CreateViews(BarItemLink link, bool inMenu, bool status)
        {
            var list = new ToolStripItemCollection(new ToolStrip(), new ToolStripItem[0]);
            ItemLinks.Fill(list, inMenu, status);
            return list.Cast<ToolStripItem>().ToArray();
        }
    }

    /// <summary>字符串列表项：每个字符串一项，点击引发 ListItemClick。</summary>
    public class BarListItem : BarItem
    {
        public System.Collections.Specialized.StringCollection Strings { get; } = new System.Collections.Specialized.StringCollection();
        public bool ShowChecks { get; set; }
        public bool ShowNumbers { get; set; }
        public int ItemIndex { get; set; } = -1;
        public int DataIndex { get => ItemIndex; set => ItemIndex = value; }
        public event ListItemClickEventHandler ListItemClick;
        internal override IEnumerable<ToolStripItem> CreateViews(BarItemLink link, bool inMenu, bool status)
        {
            ToolStripDropDownItem v = inMenu ? new ToolStripMenuItem() : (ToolStripDropDownItem)new ToolStripDropDownButton();
            v.DropDownItems.Add(new ToolStripSeparator());
            v.DropDownOpening += (s, e) =>
            {
                v.DropDownItems.Clear();
                for (int i = 0; i < Strings.Count; i++)
                {
                    int k = i;
                    var m = new ToolStripMenuItem((ShowNumbers ? (i + 1) + " " : "") + Strings[i]) { Checked = ShowChecks && i == ItemIndex };
                    m.Click += (s2, e2) => { ItemIndex = k; ListItemClick?.Invoke(this, new ListItemClickEventArgs(k)); OnClick(link); };
                    v.DropDownItems.Add(m);
                }
            };
            return new[] { Track(v) };
        }
    }

    /// <summary>放在栏上的编辑器；EditValue 与编辑器同步。</summary>
    public class BarEditItem : BarItem
    {
        object _value;
        readonly List<DevExpress.XtraEditors.BaseEdit> _editors = new List<DevExpress.XtraEditors.BaseEdit>();
        public RepositoryItem Edit { get; set; }
        public EditorShowMode EditorShowMode { get; set; }
        public int EditHeight { get; set; }
        public object EditValue
        {
            get => _value;
            set { if (Equals(_value, value)) return; _value = value; foreach (var e in _editors) e.EditValue = value; EditValueChanged?.Invoke(this, EventArgs.Empty); }
        }
        public event EventHandler EditValueChanged;
        public event EventHandler ShowingEditor;
        internal override IEnumerable<ToolStripItem> CreateViews(BarItemLink link, bool inMenu, bool status)
        {
            var items = new List<ToolStripItem>();
            if (!string.IsNullOrEmpty(Caption) && PaintStyle != BarItemPaintStyle.Standard || !string.IsNullOrEmpty(Caption) && !(Edit is RepositoryItemCheckEdit)) items.Add(new ToolStripLabel(Caption));
            var ed = (Edit ?? new RepositoryItemTextEdit()).CreateEditor();
            ed.Width = Width > 0 ? Width : 100;
            ed.EditValue = _value;
            ed.EditValueChanged += (s, e) => EditValue = ed.EditValue;
            _editors.Add(ed);
            var host = new ToolStripControlHost(ed) { AutoSize = false, Width = ed.Width, Height = 22 };
            host.Disposed += (s, e) => _editors.Remove(ed);
            host.Enabled = Enabled;
            items.Add(host);
            return items;
        }
        protected override void Show(ToolStripItem v) { if (!(v is ToolStripControlHost)) base.Show(v); }
    }

    public class BarDockControl : Panel
    {
        public BarDockControl() { AutoSize = true; AutoSizeMode = AutoSizeMode.GrowAndShrink; }
        public BarManager Manager { get; set; }
    }
    public class StandaloneBarDockControl : BarDockControl { }
    #endregion

    #region 栏与管理器
    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DrawDragBorder { get; set; } = true;
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
        public bool DrawSizeGrip { get; set; }
        public bool AllowRename { get; set; }
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool Hidden { get; set; }
        public bool RotateWhenVertical { get; set; } = true;
    }

    /// <summary>一条工具栏、主菜单或状态栏。</summary>
    public class Bar : Component
    {
        ToolStrip _strip;
        bool _visible = true;
        public Bar() { LinksPersistInfo.Added = l => ItemLinks.Add(l.Item, l.BeginGroup); ItemLinks.Changed = Rebuild; }
        public Bar(BarManager manager) : this() { manager?.Bars.Add(this); }
        public Bar(BarManager manager, string name) : this(manager) { BarName = name; Text = name; }
        public BarManager Manager { get; internal set; }
        public string BarName { get; set; }
        public string Text { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public Point FloatLocation { get; set; }
        public Control StandaloneBarDockControl { get; set; }
        public BarOptions OptionsBar { get; } = new BarOptions();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public bool Visible { get => _visible; set { _visible = value; if (_strip != null) _strip.Visible = value; } }
        public void AddItem(BarItem item) => ItemLinks.Add(item);
        public void AddItems(BarItem[] items) => ItemLinks.AddRange(items);
        internal bool IsMainMenu => Manager != null && Manager.MainMenu == this;
        internal bool IsStatusBar => Manager != null && Manager.StatusBar == this;

        /// <summary>生成（或重建）本栏的 ToolStrip。</summary>
        internal ToolStrip Strip
        {
            get
            {
                if (_strip == null)
                {
                    _strip = IsMainMenu ? new MenuStrip() : IsStatusBar ? new StatusStrip() : new ToolStrip { GripStyle = OptionsBar.DrawDragBorder ? ToolStripGripStyle.Visible : ToolStripGripStyle.Hidden };
                    _strip.Dock = DockStyle == BarDockStyle.Bottom ? System.Windows.Forms.DockStyle.Bottom : DockStyle == BarDockStyle.Left ? System.Windows.Forms.DockStyle.Left : DockStyle == BarDockStyle.Right ? System.Windows.Forms.DockStyle.Right : System.Windows.Forms.DockStyle.Top;
                    _strip.Stretch = OptionsBar.UseWholeRow || IsMainMenu || IsStatusBar;
                    _strip.Text = Text;
                    _strip.Visible = _visible;
                    ItemLinks.InMainMenu = IsMainMenu;
                    Rebuild();
                }
                return _strip;
            }
        }
        internal void Rebuild()
        {
            if (_strip == null) return;
            _strip.SuspendLayout();
            foreach (var i in _strip.Items.Cast<ToolStripItem>().ToList()) i.Dispose();
            _strip.Items.Clear();
            ItemLinks.Fill(_strip.Items, false, IsStatusBar);
            _strip.ResumeLayout();
        }
    }

    public class Bars : Collection<Bar>
    {
        readonly BarManager _m;
        internal Bars(BarManager m) { _m = m; }
        public void AddRange(Bar[] bars) { foreach (var b in bars) Add(b); }
        public Bar this[string name] => this.FirstOrDefault(b => b.BarName == name);
        protected override void InsertItem(int i, Bar b) { b.Manager = _m; base.InsertItem(i, b); }
    }

    public class BarItems : Collection<BarItem>
    {
        readonly BarManager _m;
        internal BarItems(BarManager m) { _m = m; }
        public void AddRange(BarItem[] items) { foreach (var i in items) Add(i); }
        public BarItem this[string name] => this.FirstOrDefault(b => b.Name == name);
        protected override void InsertItem(int i, BarItem b) { b.Manager = _m; base.InsertItem(i, b); }
    }

    public class BarDockControls : Collection<BarDockControl> { }

    /// <summary>
    /// 栏管理器：EndInit 时把各栏放进窗体的停靠区（BarDockControl），主菜单用 MenuStrip、状态栏用 StatusStrip；
    /// 窗体上按下项的快捷键即点击该项。
    /// </summary>
    public class BarManager : Component, ISupportInitialize
    {
        Control _form;
        bool _built;
        public BarManager() { Bars = new Bars(this); Items = new BarItems(this); }
        public BarManager(IContainer container) : this() { container?.Add(this); }
        public Bars Bars { get; private set; }
        public BarItems Items { get; private set; }
        public BarDockControls DockControls { get; } = new BarDockControls();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public Control Form { get => _form; set { _form = value; if (value != null) value.HandleCreated += (s, e) => Build(); } }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public object Images { get; set; }
        public object LargeImages { get; set; }
        public int MaxItemId { get; set; }
        public bool AllowCustomization { get; set; } = true;
        public bool AllowQuickCustomization { get; set; } = true;
        public bool AllowShowToolbarsPopup { get; set; } = true;
        public bool AllowMoveBarOnToolbar { get; set; } = true;
        public bool ShowFullMenus { get; set; }
        public bool ShowScreenTipsInToolbars { get; set; } = true;
        public object Controller { get; set; }
        public DevExpress.XtraBars.Docking.DockManager DockManager { get; set; }
        public ToolTipController ToolTipController { get; set; }
        public object MdiMenuMergeStyle { get; set; }
        public event ItemClickEventHandler ItemClick;
        internal void RaiseItemClick(ItemClickEventArgs e) => ItemClick?.Invoke(this, e);

        internal Image ImageAt(int i) => At(Images, i);
        internal Image LargeImageAt(int i) => At(LargeImages, i);
        static Image At(object list, int i)
        {
            if (i < 0) return null;
            var c = list is ImageList il ? il.Images : (list as ImageCollection)?.Images;
            return c != null && i < c.Count ? c[i] : null;
        }

        public void BeginInit() { }
        public void EndInit() { if (_form != null && _form.IsHandleCreated) Build(); }

        /// <summary>把各栏放到窗体上。</summary>
        void Build()
        {
            if (_built || _form == null) return;
            _built = true;
            foreach (var bar in Bars.OrderByDescending(b => b.DockRow).ThenByDescending(b => b.DockCol))
            {
                var host = bar.StandaloneBarDockControl ?? DockControls.FirstOrDefault(d => d.Dock == ToDock(bar.DockStyle)) as Control ?? _form;
                host.Controls.Add(bar.Strip);
            }
            foreach (var dc in DockControls)
            {
                dc.AutoSize = false;
                var kids = dc.Controls.Cast<Control>().Where(c => c.Visible).ToList();
                if (dc.Dock == System.Windows.Forms.DockStyle.Top || dc.Dock == System.Windows.Forms.DockStyle.Bottom) dc.Height = kids.Sum(c => c.PreferredSize.Height);
                else if (dc.Dock == System.Windows.Forms.DockStyle.Left || dc.Dock == System.Windows.Forms.DockStyle.Right) dc.Width = kids.Sum(c => c.PreferredSize.Width);
            }
            var form = _form.FindForm();
            if (form != null)
            {
                if (MainMenu != null && MainMenu.Strip is MenuStrip ms) form.MainMenuStrip = ms;
                form.KeyPreview = true;
                form.KeyDown += (s, e) =>
                {
                    var item = Items.FirstOrDefault(i => i.ItemShortcut.IsExist && i.ItemShortcut.Key == e.KeyData && i.Enabled && i.Visibility != BarItemVisibility.Never);
                    if (item != null) { e.Handled = true; item.PerformClick(); }
                };
            }
        }
        static System.Windows.Forms.DockStyle ToDock(BarDockStyle s) => s == BarDockStyle.Bottom ? System.Windows.Forms.DockStyle.Bottom : s == BarDockStyle.Left ? System.Windows.Forms.DockStyle.Left : s == BarDockStyle.Right ? System.Windows.Forms.DockStyle.Right : System.Windows.Forms.DockStyle.Top;
    }

    /// <summary>右键菜单：ShowPopup 时按链接生成 ContextMenuStrip。</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        ContextMenuStrip _menu;
        public void BeginInit() { }
        public void EndInit() { }
        public PopupMenu() { LinksPersistInfo.Added = l => ItemLinks.Add(l.Item, l.BeginGroup); }
        public PopupMenu(IContainer c) : this() { c?.Add(this); }
        public PopupMenu(BarManager manager) : this() { Manager = manager; }
        public BarManager Manager { get; set; }
        public string Name { get; set; }
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public PopupMenuDrawMode MenuDrawMode { get; set; }
        public string MenuCaption { get; set; }
        public bool ShowCaption { get; set; }
        public bool Visible => _menu != null && _menu.Visible;
        public event EventHandler Popup;
        public event EventHandler CloseUp;
        public void AddItem(BarItem item) => ItemLinks.Add(item);
        public void AddItems(BarItem[] items) => ItemLinks.AddRange(items);
        public void ClearLinks() => ItemLinks.Clear();
        public void ShowPopup(Point screenPoint) => ShowPopup(Manager, screenPoint);
        public void ShowPopup(BarManager manager, Point screenPoint)
        {
            Popup?.Invoke(this, EventArgs.Empty);
            _menu?.Dispose();
            _menu = new ContextMenuStrip();
            ItemLinks.Fill(_menu.Items, true, false);
            _menu.Closed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
            if (_menu.Items.Count > 0) _menu.Show(screenPoint);
        }
        public void HidePopup() => _menu?.Close();
    }
    public enum PopupMenuDrawMode { Default, SimpleMenu }
    #endregion
}

namespace DevExpress.XtraBars.ViewInfo
{
    public class BarItemLinkViewInfo { }
}

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }
    public class DockPanelOptions { public bool ShowCloseButton { get; set; } = true; public bool ShowAutoHideButton { get; set; } = true; public bool AllowFloating { get; set; } = true; }

    public class ControlContainer : Panel { }

    /// <summary>停靠面板：上方一行标题，下方是内容。</summary>
    public class DockPanel : Panel
    {
        readonly Label _caption = new Label { Dock = System.Windows.Forms.DockStyle.Top, Height = 20, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.ActiveCaption, ForeColor = SystemColors.ActiveCaptionText };
        DockingStyle _dock;
        public DockPanel() { Controls.Add(_caption); }
        /// <summary>内容容器铺满标题以下的区域。</summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is ControlContainer c) { c.Dock = DockStyle.Fill; c.BringToFront(); }
        }
        public new DockingStyle Dock
        {
            get => _dock;
            set { _dock = value; base.Dock = value == DockingStyle.Left ? DockStyle.Left : value == DockingStyle.Right ? DockStyle.Right : value == DockingStyle.Top ? DockStyle.Top : value == DockingStyle.Bottom ? DockStyle.Bottom : value == DockingStyle.Fill ? DockStyle.Fill : DockStyle.None; }
        }
        public override string Text { get => _caption.Text; set => _caption.Text = value; }
        public Guid ID { get; set; }
        public DefaultBoolean DockVertical { get; set; }
        public Size OriginalSize { get; set; }
        public Size FloatSize { get; set; }
        public DockPanelOptions Options { get; } = new DockPanelOptions();
        public ControlContainer ControlContainer => Controls.OfType<ControlContainer>().FirstOrDefault();
        /// <summary>
        /// AutoHide counts as visible in this stub, in both the getter and the setter, so the panel
        /// stays fully shown; in DevExpress an auto-hidden panel is collapsed to a tab at the edge
        /// of the form.
        /// </summary>
        public DockVisibility Visibility { get => Visible ? DockVisibility.Visible : DockVisibility.Hidden; set => Visible = value != DockVisibility.Hidden; }
        public void Close() => Visible = false;
        public void Show() => Visible = true;
    }
    public enum DockVisibility { Visible, Hidden, AutoHide }

    public class DockManager : Component, ISupportInitialize
    {
        public DockManager() { }
        public DockManager(IContainer c) { c?.Add(this); }
        public ContainerControl Form { get; set; }
        public List<DockPanel> RootPanels { get; } = new List<DockPanel>();
        public List<string> TopZIndexControls { get; } = new List<string>();
        public void BeginInit() { }
        /// <summary>
        /// EndInit does nothing and RootPanels is a plain list here, so this manager never lays out
        /// any panel; each DockPanel is placed only through its own Dock property, whereas the
        /// DevExpress DockManager arranges its panels on the form.
        /// </summary>
        public void EndInit() { }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    [Flags] public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }
    public enum RibbonQuickAccessToolbarLocation { Default, Above, Below, Hidden }
    public enum RibbonPageCategoryAlignment { Default, Left, Right }
    public enum RibbonControlStyle { Default, Office2007, Office2010 }

    public class RibbonPageGroup : Component
    {
        public RibbonPageGroup() { ItemLinks.Changed = () => Page?.Rebuild(); }
        public RibbonPageGroup(string text) : this() { Text = text; }
        public string Name { get; set; }
        public string Text { get; set; }
        bool _visible = true;
        public bool ShowCaptionButton { get; set; } = true;
        public bool Visible { get => _visible; set { _visible = value; Page?.Rebuild(); } }
        public Image Glyph { get; set; }
        public string KeyTip { get; set; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        internal RibbonPage Page;
    }

    public class RibbonPageGroupCollection : Collection<RibbonPageGroup>
    {
        readonly RibbonPage _p;
        internal RibbonPageGroupCollection(RibbonPage p) { _p = p; }
        public void AddRange(RibbonPageGroup[] groups) { foreach (var g in groups) Add(g); }
        protected override void InsertItem(int i, RibbonPageGroup g) { g.Page = _p; base.InsertItem(i, g); _p.Rebuild(); }
    }

    /// <summary>一个功能页：各组的项排在一条大图标 ToolStrip 上，组之间用分隔线。</summary>
    public class RibbonPage : Component
    {
        internal readonly TabPage Tab = new TabPage();
        readonly ToolStrip _strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden, ImageScalingSize = new Size(32, 32), AutoSize = false };
        public RibbonPage() { Groups = new RibbonPageGroupCollection(this); Tab.Controls.Add(_strip); }
        public RibbonPage(string text) : this() { Text = text; }
        public string Name { get; set; }
        public string Text { get => Tab.Text; set => Tab.Text = value; }
        /// <summary>
        /// Visible is only stored in this stub and the page's tab stays shown, whereas DevExpress
        /// hides the page when it is false.
        /// </summary>
        public bool Visible { get; set; } = true;
        public Image Image { get; set; }
        public string KeyTip { get; set; }
        public RibbonPageGroupCollection Groups { get; private set; }
        internal void Rebuild()
        {
            foreach (var i in _strip.Items.Cast<ToolStripItem>().ToList()) i.Dispose();
            _strip.Items.Clear();
            foreach (var g in Groups.Where(g => g.Visible))
            {
                if (_strip.Items.Count > 0) _strip.Items.Add(new ToolStripSeparator());
                int start = _strip.Items.Count;
                g.ItemLinks.Fill(_strip.Items, false, false);
                for (int i = start; i < _strip.Items.Count; i++)
                {
                    var it = _strip.Items[i];
                    var bi = g.ItemLinks.Select(l => l.Item).FirstOrDefault(b => b.Caption == it.Text);
                    bool large = bi == null || (bi.RibbonStyle & RibbonItemStyles.Large) != 0 || bi.RibbonStyle == RibbonItemStyles.Default && bi.LargeGlyph != null;
                    if (bi != null && large) it.Image = bi.LargeImage;
                    it.TextImageRelation = large ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
                    it.ImageScaling = large ? ToolStripItemImageScaling.SizeToFit : ToolStripItemImageScaling.None;
                }
            }
        }
    }

    public class RibbonPageCollection : Collection<RibbonPage>
    {
        readonly RibbonControl _r;
        internal RibbonPageCollection(RibbonControl r) { _r = r; }
        public void AddRange(RibbonPage[] pages) { foreach (var p in pages) Add(p); }
        protected override void InsertItem(int i, RibbonPage p) { base.InsertItem(i, p); _r.Tabs.TabPages.Insert(i, p.Tab); }
        protected override void RemoveItem(int i) { _r.Tabs.TabPages.Remove(this[i].Tab); base.RemoveItem(i); }
    }

    public class RibbonPageCategory : Component { public string Text { get; set; } public RibbonPageCollection Pages { get; set; } }

    /// <summary>功能区：页签在上，选中页的项在下；停靠于窗体顶部。</summary>
    public class RibbonControl : Control, ISupportInitialize
    {
        internal readonly TabControl Tabs = new TabControl { Dock = DockStyle.Fill };
        public RibbonControl()
        {
            Pages = new RibbonPageCollection(this);
            Items = new BarItems(Manager);
            Controls.Add(Tabs);
            Dock = DockStyle.Top;
            Height = 110;
            Tabs.SelectedIndexChanged += (s, e) => SelectedPageChanged?.Invoke(this, EventArgs.Empty);
        }
        public BarManager Manager { get; } = new BarManager();
        public RibbonPageCollection Pages { get; private set; }
        public BarItems Items { get; private set; }
        public List<RibbonPageCategory> PageCategories { get; } = new List<RibbonPageCategory>();
        public RibbonPage SelectedPage { get => Pages.FirstOrDefault(p => p.Tab == Tabs.SelectedTab); set { if (value != null) Tabs.SelectedTab = value.Tab; } }
        public BarButtonItem ExpandCollapseItem { get; } = new BarButtonItem();
        public int MaxItemId { get; set; }
        public object Images { get => Manager.Images; set => Manager.Images = value; }
        public object LargeImages { get => Manager.LargeImages; set => Manager.LargeImages = value; }
        public Image ApplicationIcon { get; set; }
        public Control ApplicationButtonDropDownControl { get; set; }
        public string ApplicationCaption { get; set; }
        public string ApplicationButtonText { get; set; }
        public bool ShowPageHeadersMode { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; }
        public bool ShowExpandCollapseButton { get; set; }
        /// <summary>
        /// Minimized is only stored in this stub and the ribbon keeps its fixed height, whereas in
        /// DevExpress setting it collapses the ribbon to its page headers.
        /// </summary>
        public bool Minimized { get; set; }
        public RibbonControlStyle RibbonStyle { get; set; }
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }
        public RibbonPageCategoryAlignment PageCategoryAlignment { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
        public ToolTipController ToolTipController { get; set; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public event EventHandler SelectedPageChanged;
        public event ItemClickEventHandler ItemClick { add => Manager.ItemClick += value; remove => Manager.ItemClick -= value; }
        public void BeginInit() { }
        public void EndInit() { foreach (var p in Pages) p.Rebuild(); }
    }

    public class RibbonStatusBar : StatusStrip
    {
        public RibbonStatusBar() { ItemLinks.Changed = () => { Items.Clear(); ItemLinks.Fill(Items, false, true); }; }
        public RibbonControl Ribbon { get; set; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
    }

    public class RibbonForm : DevExpress.XtraEditors.XtraForm { }
}
