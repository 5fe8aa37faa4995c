// Stand-in for the DevExpress WinForms suite (DevExpress.Utils, Data, LookAndFeel, Skins, UserSkins):
// appearance settings keep their values; tool tips, wait dialogs and menus use System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>
    /// Gives DevExpress utility, menu, data, look-and-feel and skin types on top of plain WinForms
    /// and GDI+. An AppearanceObject stores colours and a font, and raises Changed whenever
    /// BackColor, ForeColor or Font is set. Its DrawString and FillRectangle paint through a
    /// GraphicsCache, using Black and SystemColors.Window when no colour is set. ToolTipController
    /// drives one WinForms ToolTip: after Attach, each mouse move asks GetActiveObjectInfo what to
    /// show, and the tip is shown again only when the reported object changes. Menu items become
    /// ToolStrip items when ShowAt is called. A skin name only selects a flat back colour by
    /// keyword, and registering skins just records their names.
    /// </summary>
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum EditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused }
    public enum GroupElementLocation { Default, BeforeText, AfterText }
    public enum ToolTipLocation { Default, BottomLeft, BottomCenter, BottomRight, TopLeft, TopCenter, TopRight, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom }
    public enum ToolTipIconType { None, Application, Asterisk, Error, Exclamation, Hand, Information, Question, Warning, WindLogo }
    public enum ToolTipType { Default, Standard, SuperTip }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
        public Trimming Trimming { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseImage { get; set; }
    }

    public class AppearanceObject
    {
        public AppearanceObject() { Options = new AppearanceOptions(); TextOptions = new TextOptions(); }
        Color _back, _fore; Font _font;
        /// <summary>BackColor、ForeColor、Font 改动时引发，控件据此重画。</summary>
        public event EventHandler Changed;
        public Color BackColor { get => _back; set { _back = value; Options.UseBackColor = !value.IsEmpty; Changed?.Invoke(this, EventArgs.Empty); } }
        public Color ForeColor { get => _fore; set { _fore = value; Options.UseForeColor = !value.IsEmpty; Changed?.Invoke(this, EventArgs.Empty); } }
        public Font Font { get => _font ?? Control.DefaultFont; set { _font = value; Options.UseFont = value != null; Changed?.Invoke(this, EventArgs.Empty); } }
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public Image Image { get; set; }
        public System.Drawing.Drawing2D.LinearGradientMode GradientMode { get; set; }
        public AppearanceOptions Options { get; private set; }
        public TextOptions TextOptions { get; private set; }
        /// <summary>
        /// Only BackColor, ForeColor and the font are copied, unlike DevExpress, whose Assign also
        /// copies the other colours, the image, the text options and the Use flags.
        /// </summary>
        public void Assign(AppearanceObject a) { BackColor = a.BackColor; ForeColor = a.ForeColor; Font = a._font; }
        public void Reset() { BackColor = ForeColor = Color.Empty; Font = null; }
        /// <summary>
        /// VAlignment, WordWrap and Trimming are ignored here, and lines are always centred
        /// vertically, unlike DevExpress, which applies all of the TextOptions.
        /// </summary>
        public StringFormat GetStringFormat() => new StringFormat { Alignment = TextOptions.HAlignment == HorzAlignment.Center ? StringAlignment.Center : TextOptions.HAlignment == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near, LineAlignment = StringAlignment.Center };
        public Font GetFont() => Font ?? Control.DefaultFont;
        public void DrawString(GraphicsCache cache, string text, Rectangle bounds)
        {
            using (var b = new SolidBrush(ForeColor.IsEmpty ? Color.Black : ForeColor)) cache.Graphics.DrawString(text, GetFont(), b, bounds, GetStringFormat());
        }
        public void FillRectangle(GraphicsCache cache, Rectangle bounds)
        {
            using (var b = new SolidBrush(BackColor.IsEmpty ? SystemColors.Window : BackColor)) cache.Graphics.FillRectangle(b, bounds);
        }
    }

    public class SerializableAppearanceObject : AppearanceObject { }
    public class AppearanceDefault : AppearanceObject { }

    /// <summary>Graphics with the brushes of one paint pass.</summary>
    public class GraphicsCache : IDisposable
    {
        public GraphicsCache(Graphics g) { Graphics = g; }
        public Graphics Graphics { get; private set; }
        /// <summary>
        /// Each call gives a new brush, and Dispose below frees nothing, unlike DevExpress, where
        /// the cache keeps the brushes it hands out and disposes them with itself.
        /// </summary>
        public Brush GetSolidBrush(Color c) => new SolidBrush(c);
        public void FillRectangle(Brush b, Rectangle r) => Graphics.FillRectangle(b, r);
        public void DrawString(string s, Font f, Brush b, Rectangle r, StringFormat sf) => Graphics.DrawString(s, f, b, r, sf);
        public void Dispose() { }
    }

    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
        public string Format(object v)
        {
            if (v == null || v is DBNull) return "";
            if (string.IsNullOrEmpty(FormatString) || !(v is IFormattable)) return v.ToString();
            try { return FormatString.Contains("{") ? string.Format(FormatString, v) : ((IFormattable)v).ToString(FormatString, null); }
            catch (FormatException) { return v.ToString(); }
        }
    }

    public class KeyShortcut
    {
        public static readonly KeyShortcut Empty = new KeyShortcut(Keys.None);
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; private set; }
        public override string ToString() => Key == Keys.None ? "" : new KeysConverter().ConvertToString(Key);
    }

    #region 工具提示
    public abstract class BaseToolTipItem
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public string Text { get; set; }
        public Image Image { get; set; }
        public int LeftIndent { get; set; }
    }
    public class ToolTipItem : BaseToolTipItem { }
    public class ToolTipTitleItem : ToolTipItem { }
    public class ToolTipSeparatorItem : BaseToolTipItem { }

    public class SuperToolTip
    {
        public List<BaseToolTipItem> Items { get; } = new List<BaseToolTipItem>();
        public int MaxWidth { get; set; }
        public DefaultBoolean AllowHtmlText { get; set; }
        public int DistanceBetweenItems { get; set; }
        public override string ToString()
        {
            var parts = new List<string>();
            foreach (var i in Items) if (!string.IsNullOrEmpty(i.Text)) parts.Add(i.Text);
            return string.Join(Environment.NewLine, parts);
        }
    }

    public class ToolTipControlInfo
    {
        public ToolTipControlInfo() { }
        public ToolTipControlInfo(object obj, string text) { Object = obj; Text = text; }
        public ToolTipControlInfo(object obj, string text, string title) : this(obj, text) { Title = title; }
        public object Object { get; set; }
        public string Text { get; set; }
        public string Title { get; set; }
        public ToolTipIconType IconType { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public Point ToolTipPosition { get; set; }
        public ToolTipLocation ToolTipLocation { get; set; }
    }

    public class ToolTipControllerShowEventArgs : EventArgs
    {
        public string ToolTip { get; set; }
        public string Title { get; set; }
        public bool Rounded { get; set; }
        public bool ShowBeak { get; set; }
        public ToolTipLocation ToolTipLocation { get; set; }
        public ToolTipIconType IconType { get; set; }
        public SuperToolTip SuperTip { get; set; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control c, Point p) { SelectedControl = c; ControlMousePosition = p; }
        public Control SelectedControl { get; private set; }
        public Point ControlMousePosition { get; private set; }
        public ToolTipControlInfo Info { get; set; }
    }
    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    /// <summary>Tool tips over a WinForms ToolTip: GetActiveObjectInfo asks the owner what to show under the mouse.</summary>
    public class ToolTipController : Component
    {
        readonly ToolTip _tip = new ToolTip();
        object _lastObject;
        public ToolTipController() { }
        public ToolTipController(IContainer container) : this() { container?.Add(this); }
        public static ToolTipController DefaultController { get; } = new ToolTipController();
        public object ImageList { get; set; }
        public int ImageIndex { get; set; } = -1;
        public ToolTipLocation ToolTipLocation { get; set; }
        public ToolTipType ToolTipType { get; set; }
        public bool ShowShadow { get; set; }
        public bool Rounded { get; set; }
        public bool ShowBeak { get; set; }
        public int AutoPopDelay { get => _tip.AutoPopDelay; set => _tip.AutoPopDelay = value; }
        public int InitialDelay { get => _tip.InitialDelay; set => _tip.InitialDelay = value; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        public ToolTipControllerShowEventArgs CreateShowArgs() => new ToolTipControllerShowEventArgs();

        public void ShowHint(ToolTipControllerShowEventArgs args, Point screenPoint)
        {
            var owner = Form.ActiveForm ?? (Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null);
            if (owner == null) return;
            _tip.ToolTipTitle = args.Title ?? "";
            _tip.IsBalloon = args.ShowBeak;
            _tip.Show(args.ToolTip ?? args.SuperTip?.ToString() ?? "", owner, owner.PointToClient(screenPoint), AutoPopDelay > 0 ? AutoPopDelay : 5000);
        }
        public void ShowHint(string text, Point screenPoint) => ShowHint(new ToolTipControllerShowEventArgs { ToolTip = text }, screenPoint);
        public void HideHint() { foreach (Form f in Application.OpenForms) _tip.Hide(f); }

        /// <summary>挂到控件上：鼠标移动时向 GetActiveObjectInfo 询问提示内容。</summary>
        public void Attach(Control c)
        {
            c.MouseMove += (s, e) =>
            {
                if (GetActiveObjectInfo == null) return;
                var a = new ToolTipControllerGetActiveObjectInfoEventArgs(c, e.Location);
                GetActiveObjectInfo(this, a);
                if (a.Info == null) { if (_lastObject != null) { _tip.Hide(c); _lastObject = null; } return; }
                if (Equals(a.Info.Object, _lastObject)) return;
                _lastObject = a.Info.Object;
                _tip.ToolTipTitle = a.Info.Title ?? "";
                _tip.Show(a.Info.Text ?? a.Info.SuperTip?.ToString() ?? "", c, e.X + 12, e.Y + 18, AutoPopDelay > 0 ? AutoPopDelay : 5000);
            };
            c.MouseLeave += (s, e) => { _tip.Hide(c); _lastObject = null; };
        }
        readonly Dictionary<Control, string> _titles = new Dictionary<Control, string>();
        public void SetToolTip(Control c, string text) => _tip.SetToolTip(c, text);
        /// <summary>控件提示的标题：弹出时换上该控件的标题。</summary>
        public void SetTitle(Control c, string title)
        {
            if (_titles.Count == 0) _tip.Popup += (s, e) => { if (e.AssociatedControl != null && _titles.TryGetValue(e.AssociatedControl, out var t)) _tip.ToolTipTitle = t ?? ""; };
            _titles[c] = title;
        }
        /// <summary>
        /// The icon type is ignored in this stub, unlike DevExpress, which shows the icon in the
        /// control's tip.
        /// </summary>
        public void SetToolTipIconType(Control c, ToolTipIconType type) { }
        /// <summary>
        /// The super tip becomes plain text, one line per item that has text, unlike DevExpress,
        /// which draws the items with their images, separators and formatting.
        /// </summary>
        public void SetSuperTip(Control c, SuperToolTip tip) => _tip.SetToolTip(c, tip?.ToString());
        protected override void Dispose(bool disposing) { if (disposing) _tip.Dispose(); base.Dispose(disposing); }
    }
    #endregion

    /// <summary>“请稍候”小窗：建立即显示，Dispose/Close 时关闭。</summary>
    public class WaitDialogForm : Form
    {
        readonly Label _label;
        public WaitDialogForm() : this("Loading...", "") { }
        public WaitDialogForm(string caption) : this(caption, "") { }
        public WaitDialogForm(string caption, string title) : this(caption, title, new Size(260, 60)) { }
        public WaitDialogForm(string caption, string title, Size size)
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            ClientSize = size;
            Text = title;
            _label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = caption };
            Controls.Add(_label);
            Show();
            Refresh();
        }
        public string Caption { get => _label.Text; set { _label.Text = value; _label.Refresh(); } }
        public void SetCaption(string caption) => Caption = caption;
    }

    public class ImageCollection : Component
    {
        public ImageCollection() { }
        public ImageCollection(IContainer c) { c?.Add(this); }
        public ImageList.ImageCollection Images => _list.Images;
        readonly ImageList _list = new ImageList();
        public Size ImageSize { get => _list.ImageSize; set => _list.ImageSize = value; }
        public object ImageStream { get; set; }
    }
}

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        public DXMenuItem() { }
        public DXMenuItem(string caption) { Caption = caption; }
        public DXMenuItem(string caption, EventHandler click) : this(caption) { if (click != null) Click += click; }
        public DXMenuItem(string caption, EventHandler click, System.Drawing.Image image) : this(caption, click) { Image = image; }
        public string Caption { get; set; }
        public object Tag { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool BeginGroup { get; set; }
        public System.Drawing.Image Image { get; set; }
        public event EventHandler Click;
        public void OnClick() => Click?.Invoke(this, EventArgs.Empty);

        internal virtual ToolStripItem ToToolStrip()
        {
            var t = new ToolStripMenuItem(Caption, Image) { Enabled = Enabled, Visible = Visible, Tag = Tag };
            t.Click += (s, e) => OnClick();
            return t;
        }
    }
    public class DXMenuCheckItem : DXMenuItem
    {
        public DXMenuCheckItem() { }
        public DXMenuCheckItem(string caption, bool check) : base(caption) { Checked = check; }
        public bool Checked { get; set; }
    }

    public class DXMenuItemCollection : List<DXMenuItem> { }

    public class DXSubMenuItem : DXMenuItem
    {
        public DXSubMenuItem() { }
        public DXSubMenuItem(string caption) : base(caption) { }
        public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();

        internal override ToolStripItem ToToolStrip()
        {
            var t = (ToolStripMenuItem)base.ToToolStrip();
            foreach (var i in Items) if (i.Visible) { if (i.BeginGroup) t.DropDownItems.Add(new ToolStripSeparator()); t.DropDownItems.Add(i.ToToolStrip()); }
            return t;
        }
        /// <summary>在控件上弹出菜单。</summary>
        public void ShowAt(Control c, System.Drawing.Point p)
        {
            var menu = new ContextMenuStrip();
            foreach (var i in Items) if (i.Visible) { if (i.BeginGroup && menu.Items.Count > 0) menu.Items.Add(new ToolStripSeparator()); menu.Items.Add(i.ToToolStrip()); }
            if (menu.Items.Count > 0) menu.Show(c, p);
        }
    }
    public class DXPopupMenu : DXSubMenuItem { }
}

namespace DevExpress.Data
{
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs() { }
        public SelectionChangedEventArgs(CollectionChangeAction action, int controllerRow) { Action = action; ControllerRow = controllerRow; }
        public CollectionChangeAction Action { get; private set; }
        public int ControllerRow { get; private set; }
    }
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}

namespace DevExpress.Data.Filtering
{
    /// <summary>过滤条件：以 DataView.RowFilter 的写法保存。</summary>
    public class CriteriaOperator
    {
        public CriteriaOperator(string text) { Text = text; }
        public string Text { get; private set; }
        /// <summary>
        /// The text is kept as given and the parameters are ignored, unlike DevExpress, which
        /// parses its criteria syntax and throws on text it cannot parse.
        /// </summary>
        public static CriteriaOperator Parse(string text, params object[] parameters) => new CriteriaOperator(text);
        public override string ToString() => Text;
    }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }
    public enum ActiveLookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin, Default }

    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        public string SkinName { get; set; } = "Caramel";
        public LookAndFeelStyle Style { get; set; }
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public bool UseWindowsXPTheme { get; set; }
        /// <summary>
        /// Always Skin, whatever Style holds, unlike DevExpress, which works out the active style
        /// from the settings.
        /// </summary>
        public ActiveLookAndFeelStyle ActiveStyle => ActiveLookAndFeelStyle.Skin;
        public string ActiveSkinName => SkinName;
        public void SetSkinStyle(string skinName) { SkinName = skinName; Style = LookAndFeelStyle.Skin; StyleChanged?.Invoke(this, EventArgs.Empty); }
        /// <summary>
        /// Does nothing here, unlike DevExpress, which restores the default look and feel.
        /// </summary>
        public void SetDefaultStyle() { }
        internal event EventHandler StyleChanged;

        /// <summary>皮肤的底色：按皮肤名里的颜色词取一种平实的颜色，没有颜色词时用系统色。</summary>
        internal Color BackColor
        {
            get
            {
                string n = (SkinName ?? "").ToLowerInvariant();
                foreach (var k in SkinColors) if (n.Contains(k.Key)) return k.Value;
                return SystemColors.Control;
            }
        }
        internal Color ForeColor => BackColor.GetBrightness() < 0.4f ? Color.WhiteSmoke : SystemColors.ControlText;
        static readonly Dictionary<string, Color> SkinColors = new Dictionary<string, Color>
        {
            { "black", Color.FromArgb(70, 70, 70) }, { "dark", Color.FromArgb(60, 60, 64) }, { "asphalt", Color.FromArgb(90, 90, 90) },
            { "blue", Color.FromArgb(214, 226, 242) }, { "sky", Color.FromArgb(206, 226, 246) }, { "ocean", Color.FromArgb(196, 222, 232) }, { "seven", Color.FromArgb(222, 232, 245) },
            { "green", Color.FromArgb(214, 236, 206) }, { "spring", Color.FromArgb(224, 240, 210) }, { "summer", Color.FromArgb(246, 238, 204) },
            { "pink", Color.FromArgb(246, 218, 230) }, { "valentine", Color.FromArgb(248, 214, 222) }, { "lilian", Color.FromArgb(232, 222, 240) },
            { "caramel", Color.FromArgb(236, 222, 196) }, { "coffee", Color.FromArgb(222, 206, 184) }, { "pumpkin", Color.FromArgb(250, 220, 180) }, { "money", Color.FromArgb(220, 228, 214) },
            { "silver", Color.FromArgb(226, 228, 232) }, { "xmas", Color.FromArgb(210, 224, 240) }, { "contrast", Color.Black }
        };
    }

    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel() { }
        public DefaultLookAndFeel(IContainer c) { c?.Add(this); }
        public UserLookAndFeel LookAndFeel => UserLookAndFeel.Default;
    }
}

namespace DevExpress.Skins
{
    public class SkinContainer
    {
        public SkinContainer(string name) { SkinName = name; }
        public string SkinName { get; private set; }
    }
    public class SkinContainerCollection : List<SkinContainer> { }

    public class SkinManager
    {
        public static SkinManager Default { get; } = new SkinManager();
        public static bool AllowFormSkins { get; private set; }
        public static void EnableFormSkins() { AllowFormSkins = true; }
        public static void DisableFormSkins() { AllowFormSkins = false; }
        public SkinContainerCollection Skins { get; } = new SkinContainerCollection();
        internal void Register(params string[] names) { foreach (var n in names) if (!Skins.Exists(s => s.SkinName == n)) Skins.Add(new SkinContainer(n)); }
    }
}

namespace DevExpress.UserSkins
{
    public static class OfficeSkins
    {
        public static void Register() => DevExpress.Skins.SkinManager.Default.Register("Office 2007 Blue", "Office 2007 Black", "Office 2007 Silver", "Office 2007 Green", "Office 2007 Pink");
    }
    public static class BonusSkins
    {
        public static void Register() => DevExpress.Skins.SkinManager.Default.Register("Black", "Blue", "Caramel", "Coffee", "Darkroom", "Foggy", "Glass Oceans", "iMaginary", "Lilian", "Liquid Sky", "London Liquid Sky", "Money Twins", "Seven", "Sharp", "Springtime", "Summer 2008", "Stardust", "The Asphalt World", "Valentine", "Xmas 2008 Blue", "McSkin");
    }
}
