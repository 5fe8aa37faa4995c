// Stand-in for the DevExpress WinForms suite (DevExpress.XtraEditors): each editor hosts the matching
// System.Windows.Forms control, keeps its EditValue and raises its events when the user acts.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }
    public enum ScrollVisibility { Never, Always, Auto }

    /// <summary>共用的小工具：提示、外观、值比较。</summary>
    internal static class Dx
    {
        internal static readonly ToolTip Tips = new ToolTip();
        internal static void ApplyAppearance(Control c, AppearanceObject a)
        {
            if (a == null) return;
            if (!a.BackColor.IsEmpty) c.BackColor = a.BackColor;
            if (!a.ForeColor.IsEmpty) c.ForeColor = a.ForeColor;
            if (a.Options.UseFont) c.Font = a.Font;
        }
        internal static bool SameValue(object a, object b)
        {
            if (Equals(a, b)) return true;
            if (a == null || b == null || a is DBNull || b is DBNull) return false;
            return a is IConvertible && b is IConvertible && !(a is string) && !(b is string) && Convert.ToString(a) == Convert.ToString(b);
        }
        internal static BorderStyle ToWin(BorderStyles b) => b == BorderStyles.NoBorder ? BorderStyle.None : b == BorderStyles.Style3D ? BorderStyle.Fixed3D : BorderStyle.FixedSingle;
    }

    public class XtraForm : Form
    {
        public bool AllowMdiBar { get; set; }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel => DevExpress.LookAndFeel.UserLookAndFeel.Default;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>窗体按当前皮肤上色，换皮肤时打开着的窗体随之改变。</summary>
        protected override void OnLoad(EventArgs e)
        {
            ApplySkin(this, EventArgs.Empty);
            LookAndFeel.StyleChanged += ApplySkin;
            base.OnLoad(e);
        }
        protected override void Dispose(bool disposing) { LookAndFeel.StyleChanged -= ApplySkin; base.Dispose(disposing); }
        Color _skinBack = SystemColors.Control;
        void ApplySkin(object sender, EventArgs e)
        {
            // 设计时自定了底色的窗体保持原样
            if (BackColor != _skinBack) return;
            BackColor = _skinBack = LookAndFeel.BackColor;
            ForeColor = LookAndFeel.ForeColor;
        }
    }

    public class XtraUserControl : UserControl
    {
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel => DevExpress.LookAndFeel.UserLookAndFeel.Default;
    }

    public static class XtraMessageBox
    {
        public static bool AllowCustomLookAndFeel { get; set; }
        /// <summary>
        /// Every Show overload passes straight to the standard Windows MessageBox, so the dialog is
        /// not skinned and AllowCustomLookAndFeel has no effect in this stub. DevExpress instead
        /// draws its own message box in the current skin.
        /// </summary>
        public static DialogResult Show(string text) => MessageBox.Show(text);
        public static DialogResult Show(IWin32Window owner, string text) => MessageBox.Show(owner, text);
        public static DialogResult Show(string text, string caption) => MessageBox.Show(text, caption);
        public static DialogResult Show(IWin32Window owner, string text, string caption) => MessageBox.Show(owner, text, caption);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(text, caption, buttons);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(owner, text, caption, buttons, icon);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton def) => MessageBox.Show(text, caption, buttons, icon, def);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton def) => MessageBox.Show(owner, text, caption, buttons, icon, def);
    }

    #region 简单控件
    public class LabelControl : Label
    {
        LabelAutoSizeMode _mode;
        BorderStyles _border;
        public LabelControl() { AutoSize = true; Appearance.Changed += (s, e) => Dx.ApplyAppearance(this, Appearance); }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public LabelAutoSizeMode AutoSizeMode { get => _mode; set { _mode = value; AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal; } }
        public new BorderStyles BorderStyle { get => _border; set { _border = value; base.BorderStyle = value == BorderStyles.Default || value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : Dx.ToWin(value); } }
        /// <summary>
        /// AllowHtmlString is only stored, and tags in Text are drawn as plain characters.
        /// DevExpress renders its supported HTML-like tags when this is true.
        /// </summary>
        public bool AllowHtmlString { get; set; }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel => DevExpress.LookAndFeel.UserLookAndFeel.Default;
        public ImageAlignToText ImageAlignToText { get; set; }
        public int LineVisible { get; set; }
        public string ToolTip { get => Dx.Tips.GetToolTip(this); set => Dx.Tips.SetToolTip(this, value); }
        /// <summary>省略号模式：单行画出，超出部分截去（Label 在行高超出控件高度时什么都不画）。</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (!AutoEllipsis) { base.OnPaint(e); return; }
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine | TextFormatFlags.NoPadding);
        }
    }
    public enum ImageAlignToText { None, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight }

    public class SimpleButton : Button
    {
        ImageLocation _loc;
        public SimpleButton() { Appearance.Changed += (s, e) => Dx.ApplyAppearance(this, Appearance); }
        public new AppearanceObject Appearance { get; } = new AppearanceObject();
        public string ToolTip { get => Dx.Tips.GetToolTip(this); set => Dx.Tips.SetToolTip(this, value); }
        /// <summary>
        /// ToolTipTitle and SuperTip are stored but never shown in this stub; only the plain
        /// ToolTip text appears. DevExpress displays the title and the super tooltip content.
        /// </summary>
        public string ToolTipTitle { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel => DevExpress.LookAndFeel.UserLookAndFeel.Default;
        public BorderStyles ButtonStyle { get; set; }
        public bool AllowFocus { get => GetStyle(ControlStyles.Selectable); set => SetStyle(ControlStyles.Selectable, value); }
        public ImageLocation ImageLocation
        {
            get => _loc;
            set
            {
                _loc = value;
                TextImageRelation = value == ImageLocation.MiddleLeft ? TextImageRelation.ImageBeforeText : value == ImageLocation.MiddleRight ? TextImageRelation.TextBeforeImage
                    : value == ImageLocation.TopCenter ? TextImageRelation.ImageAboveText : value == ImageLocation.BottomCenter ? TextImageRelation.TextAboveImage
                    : value == ImageLocation.MiddleCenter ? TextImageRelation.Overlay : TextImageRelation.ImageBeforeText;
            }
        }
        protected override void OnCreateControl() { if (Image != null && _loc == ImageLocation.Default) TextImageRelation = TextImageRelation.ImageBeforeText; base.OnCreateControl(); }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        BorderStyles _border;
        public PanelControl() { BorderStyle = BorderStyles.Default; Appearance.Changed += (s, e) => Dx.ApplyAppearance(this, Appearance); }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public new BorderStyles BorderStyle { get => _border; set { _border = value; base.BorderStyle = Dx.ToWin(value); } }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel => DevExpress.LookAndFeel.UserLookAndFeel.Default;
        public ContentAlignment ContentImageAlignment { get; set; }
        public Image ContentImage { get => BackgroundImage; set => BackgroundImage = value; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>带标题的分组框：标题画在上边框里。</summary>
    public class GroupControl : PanelControl
    {
        bool _showCaption = true;
        public GroupControl() { BorderStyle = BorderStyles.NoBorder; ResizeRedraw = true; Padding = new Padding(2, 20, 2, 2); }
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        /// <summary>
        /// OnPaint ignores CaptionImageLocation, CaptionImage and CaptionLocation and always draws
        /// the caption text alone along the top. DevExpress places a caption image and moves the
        /// caption as these properties say.
        /// </summary>
        public GroupElementLocation CaptionImageLocation { get; set; }
        public Image CaptionImage { get; set; }
        public bool ShowCaption { get => _showCaption; set { _showCaption = value; Padding = new Padding(2, value ? 20 : 2, 2, 2); Invalidate(); } }
        public Locations CaptionLocation { get; set; }
        public override string Text { get => base.Text; set { base.Text = value; Invalidate(); } }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var r = ClientRectangle; r.Width--; r.Height--;
            e.Graphics.DrawRectangle(SystemPens.ControlDark, r);
            if (!_showCaption) return;
            var cap = new Rectangle(1, 1, Width - 2, 18);
            e.Graphics.FillRectangle(SystemBrushes.ControlLight, cap);
            var flags = AppearanceCaption.TextOptions.HAlignment == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left;
            TextRenderer.DrawText(e.Graphics, Text, AppearanceCaption.Options.UseFont ? AppearanceCaption.Font : Font, new Rectangle(6, 1, Width - 12, 18), AppearanceCaption.ForeColor.IsEmpty ? ForeColor : AppearanceCaption.ForeColor, flags | TextFormatFlags.VerticalCenter);
        }
    }
    public enum Locations { Default, Top, Bottom, Left, Right }

    /// <summary>弹出面板：运行时不显示在所在窗体上，由编辑器弹出。</summary>
    public class PopupContainerControl : PanelControl
    {
        public PopupContainerControl() { Visible = false; }
        public PopupContainerEdit OwnerEdit { get; set; }
    }
    public class PopupContainerEdit : PopupBaseEdit { }

    public class SplitGroupPanel : PanelControl
    {
        public SplitGroupPanel() { BorderStyle = BorderStyles.NoBorder; }
        public int MinSize { get; set; }
        public bool ShowCaption { get; set; }
    }
    public enum SplitFixedPanel { None, Panel1, Panel2 }
    public enum SplitPanelVisibility { Both, Panel1, Panel2 }

    /// <summary>两栏分隔：Panel1 靠左（或靠上），不小于其 MinSize，中间一个可拖动的分隔条。</summary>
    public class SplitContainerControl : Panel, ISupportInitialize
    {
        readonly Splitter _splitter = new SplitterBar();
        bool _horizontal = true;
        int _pos = 100;
        public SplitContainerControl()
        {
            Panel1 = new SplitGroupPanel(); Panel2 = new SplitGroupPanel { Dock = DockStyle.Fill };
            Controls.Add(Panel2); Controls.Add(_splitter); Controls.Add(Panel1);
            LayoutPanels();
            _splitter.SplitterMoved += (s, e) => { _pos = _horizontal ? Panel1.Width : Panel1.Height; SplitterPositionChanged?.Invoke(this, EventArgs.Empty); };
        }
        public SplitGroupPanel Panel1 { get; private set; }
        public SplitGroupPanel Panel2 { get; private set; }
        public bool Horizontal { get => _horizontal; set { _horizontal = value; LayoutPanels(); } }
        public int SplitterPosition { get => _pos; set { _pos = value; LayoutPanels(); } }
        /// <summary>
        /// FixedPanel is only stored. When the container resizes, Panel1 keeps its width or height
        /// and Panel2 fills the rest, whichever panel is named here. DevExpress keeps the chosen
        /// panel's size fixed instead.
        /// </summary>
        public SplitFixedPanel FixedPanel { get; set; }
        public SplitPanelVisibility PanelVisibility { get => Panel2.Visible ? (Panel1.Visible ? SplitPanelVisibility.Both : SplitPanelVisibility.Panel2) : SplitPanelVisibility.Panel1; set { Panel1.Visible = value != SplitPanelVisibility.Panel2; Panel2.Visible = value != SplitPanelVisibility.Panel1; _splitter.Visible = value == SplitPanelVisibility.Both; } }
        public bool Collapsed { get => !Panel1.Visible; set { Panel1.Visible = !value; _splitter.Visible = !value; } }
        public event EventHandler SplitterPositionChanged;
        void LayoutPanels()
        {
            Panel1.Dock = _splitter.Dock = _horizontal ? DockStyle.Left : DockStyle.Top;
            if (_horizontal) Panel1.Width = Math.Max(_pos, Panel1.MinSize); else Panel1.Height = Math.Max(_pos, Panel1.MinSize);
            _splitter.MinSize = Panel1.MinSize;
        }
        public void BeginInit() { }
        public void EndInit() { LayoutPanels(); }
        /// <summary>分隔条的粗细不随字体缩放。</summary>
        class SplitterBar : Splitter { protected override void ScaleControl(SizeF factor, BoundsSpecified specified) { } }
    }
    #endregion

    #region 编辑器基类
    /// <summary>编辑器基类：内嵌一个 WinForms 控件，EditValue 与其显示同步。</summary>
    [DefaultEvent("EditValueChanged")]
    public class BaseEdit : Control, ISupportInitialize
    {
        RepositoryItem _props;
        object _value;
        bool _syncing;
        protected Control Inner;

        public BaseEdit()
        {
            _props = CreateRepositoryItem();
            _props.OwnerEdit = this;
            _props.Changed += (s, e) => ApplyProperties();
            Inner = CreateInner();
            if (Inner != null)
            {
                Inner.Dock = DockStyle.Fill;
                Controls.Add(Inner);
                Inner.KeyPress += (s, e) => OnKeyPress(e);
                Inner.KeyDown += (s, e) => OnKeyDown(e);
                Inner.KeyUp += (s, e) => OnKeyUp(e);
                Inner.MouseDown += (s, e) => OnMouseDown(e);
                Inner.MouseUp += (s, e) => OnMouseUp(e);
                Inner.MouseMove += (s, e) => OnMouseMove(e);
                Inner.MouseClick += (s, e) => OnMouseClick(e);
                Inner.Click += (s, e) => OnClick(e);
                Inner.DoubleClick += (s, e) => OnDoubleClick(e);
                Inner.TextChanged += (s, e) => OnTextChanged(e);
            }
            Size = DefaultSize;
        }
        protected override Size DefaultSize => new Size(100, 20);
        protected virtual RepositoryItem CreateRepositoryItem() => new RepositoryItem();
        protected virtual Control CreateInner() => null;
        public RepositoryItem Properties => _props;
        internal void UseProperties(RepositoryItem r)
        {
            _props = r; r.Changed += (s, e) => ApplyProperties(); ApplyProperties();
            KeyDown += (s, e) => r.RaiseKeyDown(this, e);
            KeyPress += (s, e) => r.RaiseKeyPress(this, e);
        }

        /// <summary>把 Properties 的设置用到内嵌控件上。</summary>
        protected virtual void ApplyProperties()
        {
            if (Inner == null) return;
            Dx.ApplyAppearance(Inner, _props.Appearance);
        }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); ApplyProperties(); }

        [Bindable(true)]
        public virtual object EditValue
        {
            get => _value;
            set
            {
                if (Dx.SameValue(_value, value) && (value == null || _value == null || _value.GetType() == value.GetType())) return;
                _value = value;
                _syncing = true;
                try { ShowValue(value); } finally { _syncing = false; }
                OnEditValueChanged();
            }
        }
        /// <summary>内嵌控件被用户改动后调用。</summary>
        protected void ValueFromInner(object v)
        {
            if (_syncing || Dx.SameValue(_value, v)) return;
            var a = new ChangingEventArgs(_value, v);
            EditValueChanging?.Invoke(this, a);
            if (a.Cancel) { _syncing = true; try { ShowValue(_value); } finally { _syncing = false; } return; }
            _value = v;
            OnEditValueChanged();
        }
        protected bool Syncing => _syncing;
        protected virtual void ShowValue(object v) { }
        protected virtual void OnEditValueChanged() { IsModified = true; EditValueChanged?.Invoke(this, EventArgs.Empty); }
        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public bool IsModified { get; set; }
        public object OldEditValue { get; set; }
        public bool ReadOnly { get => _props.ReadOnly; set => _props.ReadOnly = value; }

        public override string Text { get => Inner != null ? Inner.Text : base.Text; set { if (Inner != null) Inner.Text = value; else base.Text = value; } }
        public new bool Focus() => Inner != null ? Inner.Focus() : base.Focus();
        public new void Select() { if (Inner != null) Inner.Select(); else base.Select(); }
        public override bool Focused => Inner != null ? Inner.Focused : base.Focused;
        public string ToolTip { get => Dx.Tips.GetToolTip(this); set { Dx.Tips.SetToolTip(this, value); if (Inner != null) Dx.Tips.SetToolTip(Inner, value); } }
        public string ToolTipTitle { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public ToolTipIconType ToolTipIconType { get; set; }
        public object MenuManager { get; set; }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel => DevExpress.LookAndFeel.UserLookAndFeel.Default;
        /// <summary>
        /// BorderStyle and EnterMoveNextControl are only stored. Pressing Enter never moves focus
        /// to the next control here, whereas DevExpress does so when EnterMoveNextControl is true.
        /// </summary>
        public BorderStyles BorderStyle { get; set; }
        public bool EnterMoveNextControl { get; set; }
        public virtual void Reset() => EditValue = null;
        public void BeginInit() { }
        public void EndInit() { ApplyProperties(); }
    }
    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);
    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; private set; }
        public object NewValue { get; set; }
    }
    #endregion

    #region 文本类编辑器
    public class TextEdit : BaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemTextEdit();
        protected override Control CreateInner()
        {
            var t = new TextBox();
            t.TextChanged += (s, e) => { if (!Syncing) ValueFromInner(t.Text); };
            return t;
        }
        public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)base.Properties;
        TextBox Box => Inner as TextBox;
        protected override void ShowValue(object v)
        {
            var p = Properties;
            // Only DisplayFormat affects what is shown, and Properties.Mask is not enforced on
            // typed text in this stub. DevExpress restricts input to the mask.
            Inner.Text = p.DisplayFormat.FormatType != FormatType.None ? p.DisplayFormat.Format(v) : v == null || v is DBNull ? "" : v.ToString();
        }
        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            var p = Properties;
            if (Box == null) return;
            Box.ReadOnly = p.ReadOnly;
            if (p.MaxLength > 0) Box.MaxLength = p.MaxLength;
            if (p.PasswordChar != '\0') Box.PasswordChar = p.PasswordChar;
            if (p.UseSystemPasswordChar) Box.UseSystemPasswordChar = true;
            var h = p.Appearance.TextOptions.HAlignment;
            Box.TextAlign = h == HorzAlignment.Center ? HorizontalAlignment.Center : h == HorzAlignment.Far ? HorizontalAlignment.Right : HorizontalAlignment.Left;
        }
        public void SelectAll() => Box?.SelectAll();
        public int SelectionStart { get => Box?.SelectionStart ?? 0; set { if (Box != null) Box.SelectionStart = value; } }
        public int SelectionLength { get => Box?.SelectionLength ?? 0; set { if (Box != null) Box.SelectionLength = value; } }
        public string SelectedText { get => Box?.SelectedText ?? ""; set { if (Box != null) Box.SelectedText = value; } }
        public void ScrollToCaret() => Box?.ScrollToCaret();
        public void Paste(string text) { if (Box != null) Box.SelectedText = text; }
        public void DeselectAll() => Box?.DeselectAll();
    }

    public class MemoEdit : TextEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemMemoEdit();
        protected override Control CreateInner() { var t = (TextBox)base.CreateInner(); t.Multiline = true; t.AcceptsReturn = true; t.ScrollBars = ScrollBars.Vertical; t.WordWrap = true; return t; }
        protected override Size DefaultSize => new Size(100, 96);
        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;
        public string[] Lines { get => ((TextBox)Inner).Lines; set => ((TextBox)Inner).Lines = value; }
        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            var t = (TextBox)Inner;
            t.ScrollBars = Properties.ScrollBars; t.WordWrap = Properties.WordWrap; t.AcceptsTab = Properties.AcceptsTab;
        }
    }

    /// <summary>带按钮的文本框：非下拉的按钮画在右侧，点击引发 ButtonClick。</summary>
    public class ButtonEdit : TextEdit
    {
        readonly FlowLayoutPanel _buttons = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Margin = Padding.Empty, Padding = Padding.Empty };
        public ButtonEdit() { Controls.Add(_buttons); }
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemButtonEdit();
        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;
        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;
        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            _buttons.Controls.Clear();
            foreach (EditorButton b in Properties.Buttons)
            {
                if (!b.Visible || b.Kind == ButtonPredefines.Combo || b.Kind == ButtonPredefines.DropDown) continue;
                var btn = new Button { Text = string.IsNullOrEmpty(b.Caption) ? (b.Image == null ? "…" : "") : b.Caption, Image = b.Image, Enabled = b.Enabled, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Margin = Padding.Empty, MinimumSize = new Size(20, 0), Tag = b };
                if (!string.IsNullOrEmpty(b.ToolTip)) Dx.Tips.SetToolTip(btn, b.ToolTip);
                btn.Click += (s, e) => PerformClick(b);
                _buttons.Controls.Add(btn);
            }
            Inner.Visible = Properties.TextEditStyle != TextEditStyles.HideTextEditor;
            if (Inner is TextBox t && Properties.TextEditStyle == TextEditStyles.DisableTextEditor) t.ReadOnly = true;
        }
        public void PerformClick(EditorButton button)
        {
            var a = new ButtonPressedEventArgs(button);
            ButtonPressed?.Invoke(this, a);
            ButtonClick?.Invoke(this, a);
            Properties.RaiseButtonClick(this, a);
        }
    }

    public class PopupBaseEdit : ButtonEdit
    {
        /// <summary>
        /// ShowPopup and ClosePopup do nothing in this base class, and PopupContainerEdit inherits
        /// them unchanged, so its popup control is never shown. In DevExpress, ShowPopup opens the
        /// editor's dropdown.
        /// </summary>
        public virtual void ShowPopup() { }
        public virtual void ClosePopup() { }
        public bool IsPopupOpen { get; protected set; }
        public event EventHandler Popup;
        public event EventHandler Closed;
        protected void RaisePopup(bool open) { IsPopupOpen = open; (open ? Popup : Closed)?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>下拉框：Properties.Items 为列表，EditValue 为选中项（或输入的文字）。</summary>
    public class ComboBoxEdit : PopupBaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemComboBox();
        protected override Control CreateInner()
        {
            var c = new ComboBox { DropDownStyle = ComboBoxStyle.DropDown, IntegralHeight = false };
            c.SelectedIndexChanged += (s, e) => { if (Syncing || _inSet) return; ValueFromInner(c.SelectedIndex >= 0 ? ItemValue(c.SelectedItem) : null); OnSelectedIndexChanged(); };
            c.TextUpdate += (s, e) => { if (!Syncing && c.SelectedIndex < 0) ValueFromInner(c.Text); };
            c.KeyPress += (s, e) => { if (Properties.TextEditStyle != TextEditStyles.Standard || Properties.ReadOnly) e.Handled = true; };
            c.DropDown += (s, e) => RaisePopup(true);
            c.DropDownClosed += (s, e) => RaisePopup(false);
            return c;
        }
        public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)base.Properties;
        protected ComboBox Combo => (ComboBox)Inner;
        protected virtual object ItemValue(object item) => item;
        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;
        protected virtual void OnSelectedIndexChanged() { SelectedIndexChanged?.Invoke(this, EventArgs.Empty); SelectedValueChanged?.Invoke(this, EventArgs.Empty); Properties.RaiseSelectedIndexChanged(this); }

        protected override void ApplyProperties()
        {
            if (Combo == null) return;
            Dx.ApplyAppearance(Inner, Properties.Appearance);
            var keep = EditValue;
            Combo.BeginUpdate();
            Combo.Items.Clear();
            foreach (var i in Properties.Items) Combo.Items.Add(i);
            Combo.EndUpdate();
            Combo.MaxDropDownItems = Math.Max(1, Properties.DropDownRows);
            Combo.Enabled = !Properties.ReadOnly;
            ShowValueSilently(keep);
        }
        void ShowValueSilently(object v) { var old = _quiet; _quiet = true; try { ShowValue(v); } finally { _quiet = old; } }
        bool _quiet;
        protected override void ShowValue(object v)
        {
            int idx = -1;
            for (int i = 0; i < Combo.Items.Count; i++) if (Dx.SameValue(ItemValue(Combo.Items[i]), v)) { idx = i; break; }
            bool changed = Combo.SelectedIndex != idx;
            SetIndexQuiet(idx);
            if (idx < 0) Combo.Text = v == null || v is DBNull ? "" : DisplayOf(v);
            if (changed && !_quiet) OnSelectedIndexChanged();
        }
        protected virtual string DisplayOf(object v) => v.ToString();
        void SetIndexQuiet(int idx) { var s = _inSet; _inSet = true; try { Combo.SelectedIndex = idx; } finally { _inSet = s; } }
        bool _inSet;
        public int SelectedIndex
        {
            get => Combo.SelectedIndex;
            set { if (value < -1 || value >= Combo.Items.Count) return; EditValue = value < 0 ? null : ItemValue(Combo.Items[value]); if (Combo.SelectedIndex != value) { SetIndexQuiet(value); OnSelectedIndexChanged(); } }
        }
        public object SelectedItem
        {
            get => Combo.SelectedIndex >= 0 ? Combo.SelectedItem : EditValue;
            set { int i = Combo.Items.IndexOf(value); if (i >= 0) SelectedIndex = i; else EditValue = value; }
        }
        public override void ShowPopup() { Combo.DroppedDown = true; }
        public override void ClosePopup() { Combo.DroppedDown = false; }
    }

    /// <summary>值与显示文字分开的下拉框：列表显示 Description，EditValue 为 Value。</summary>
    public class ImageComboBoxEdit : ComboBoxEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemImageComboBox();
        public new RepositoryItemImageComboBox Properties => (RepositoryItemImageComboBox)base.Properties;
        protected override object ItemValue(object item) => item is ImageComboBoxItem i ? i.Value : item;
        /// <summary>
        /// Items show only their Description text, and item images are never drawn in the list or
        /// the edit box. DevExpress draws each item's image beside its text.
        /// </summary>
        protected override string DisplayOf(object v) => Properties.Items.GetItem(v)?.Description ?? "";
        public new ImageComboBoxItem SelectedItem { get => Combo.SelectedItem as ImageComboBoxItem; set => base.SelectedItem = value; }
    }

    public class FontEdit : ComboBoxEdit
    {
        public FontEdit() { foreach (var f in FontFamily.Families) Properties.Items.Add(f.Name); }
        public new RepositoryItemFontEdit Properties => (RepositoryItemFontEdit)base.Properties;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemFontEdit();
    }

    public class DateEdit : PopupBaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemDateEdit();
        public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)base.Properties;
        protected virtual bool TimeOnly => false;
        protected override Control CreateInner()
        {
            var p = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = " ", ShowUpDown = TimeOnly };
            p.ValueChanged += (s, e) => { if (Syncing) return; SetFormat(true); ValueFromInner(p.Value); };
            return p;
        }
        DateTimePicker Picker => (DateTimePicker)Inner;
        void SetFormat(bool hasValue)
        {
            var f = Properties.Mask.EditMask;
            if (string.IsNullOrEmpty(f) || f.Length < 2) f = Properties.DisplayFormat.FormatString;
            if (string.IsNullOrEmpty(f) || f.Length < 2) f = TimeOnly ? "HH:mm:ss" : "yyyy-MM-dd";
            Picker.CustomFormat = hasValue ? f : " ";
        }
        protected override void ShowValue(object v)
        {
            if (v is DateTime d) { if (d < Picker.MinDate) d = Picker.MinDate; if (d > Picker.MaxDate) d = Picker.MaxDate; Picker.Value = d; SetFormat(true); }
            else if (v is string s && DateTime.TryParse(s, out var d2)) { Picker.Value = d2; SetFormat(true); }
            else SetFormat(false);
        }
        protected override void ApplyProperties() { Dx.ApplyAppearance(Inner, Properties.Appearance); Picker.Enabled = !Properties.ReadOnly; SetFormat(EditValue != null && !(EditValue is DBNull)); }
        public override object EditValue { get => base.EditValue is string s && DateTime.TryParse(s, out var d) ? d : base.EditValue; set => base.EditValue = value; }
        public DateTime DateTime { get => EditValue is DateTime d ? d : DateTime.MinValue; set => EditValue = value; }
        public override string Text { get => EditValue is DateTime ? Picker.Text : ""; set { if (DateTime.TryParse(value, out var d)) EditValue = d; else EditValue = null; } }
        /// <summary>
        /// ShowPopup only focuses the date picker and does not open its calendar. DevExpress
        /// DateEdit.ShowPopup opens the calendar dropdown.
        /// </summary>
        public override void ShowPopup() { Picker.Focus(); }
    }

    public class TimeEdit : DateEdit
    {
        protected override bool TimeOnly => true;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemTimeEdit();
        public new RepositoryItemTimeEdit Properties => (RepositoryItemTimeEdit)base.Properties;
        public DateTime Time { get => DateTime; set => DateTime = value; }
    }

    /// <summary>数字微调框，EditValue 为 decimal。</summary>
    public class SpinEdit : ButtonEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemSpinEdit();
        public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)base.Properties;
        protected override Control CreateInner()
        {
            var n = new NumericUpDown { Minimum = decimal.MinValue, Maximum = decimal.MaxValue, TextAlign = HorizontalAlignment.Right };
            n.ValueChanged += (s, e) => { if (!Syncing) ValueFromInner(n.Value); };
            return n;
        }
        NumericUpDown Num => (NumericUpDown)Inner;
        protected override void ShowValue(object v)
        {
            decimal d;
            if (v == null || v is DBNull || !decimal.TryParse(Convert.ToString(v), out d)) d = 0;
            Num.Value = Math.Max(Num.Minimum, Math.Min(Num.Maximum, d));
        }
        protected override void ApplyProperties()
        {
            var p = Properties;
            Dx.ApplyAppearance(Inner, p.Appearance);
            bool limits = p.MinValue != 0 || p.MaxValue != 0;
            Num.Minimum = limits ? p.MinValue : decimal.MinValue;
            Num.Maximum = limits ? Math.Max(p.MinValue, p.MaxValue) : decimal.MaxValue;
            Num.Increment = p.Increment;
            Num.ReadOnly = p.ReadOnly; Num.InterceptArrowKeys = !p.ReadOnly;
            Num.DecimalPlaces = p.DecimalPlaces;
            ShowValue(EditValue);
        }
        public override object EditValue { get => base.EditValue == null ? null : (object)Value; set => base.EditValue = value; }
        public decimal Value { get { decimal d; return base.EditValue != null && decimal.TryParse(Convert.ToString(base.EditValue), out d) ? d : 0m; } set => EditValue = value; }
    }

    public class CheckEdit : BaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemCheckEdit();
        public new RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)base.Properties;
        protected override Size DefaultSize => new Size(75, 19);
        protected override Control CreateInner()
        {
            var c = new CheckBox { AutoCheck = false };
            c.CheckStateChanged += (s, e) => { if (!Syncing) ValueFromInner(Properties.ValueOf(c.CheckState)); };
            c.Click += (s, e) =>
            {
                if (Properties.ReadOnly) return;
                if (Properties.RadioGroupIndex >= 0) Checked = true;
                else CheckState = c.CheckState == CheckState.Unchecked ? CheckState.Checked : c.CheckState == CheckState.Checked && Properties.AllowGrayed ? CheckState.Indeterminate : CheckState.Unchecked;
            };
            return c;
        }
        CheckBox Box => (CheckBox)Inner;
        void UncheckGroup()
        {
            if (Properties.RadioGroupIndex < 0 || Parent == null) return;
            foreach (Control o in Parent.Controls)
                if (o != this && o is CheckEdit e && e.Properties.RadioGroupIndex == Properties.RadioGroupIndex) e.Checked = false;
        }
        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            Box.Text = Properties.Caption; Box.ThreeState = Properties.AllowGrayed;
            var h = Properties.GlyphAlignment;
            Box.CheckAlign = h == HorzAlignment.Far ? ContentAlignment.MiddleRight : h == HorzAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
            if (Properties.AutoWidth && IsHandleCreated) Width = Box.PreferredSize.Width + 4;
        }
        protected override void ShowValue(object v)
        {
            var st = Properties.StateOf(v);
            if (st == CheckState.Checked) UncheckGroup();
            Box.CheckState = st;
        }
        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            CheckedChanged?.Invoke(this, EventArgs.Empty);
            CheckStateChanged?.Invoke(this, EventArgs.Empty);
        }
        public override object EditValue { get => base.EditValue ?? Properties.ValueOf(CheckState.Unchecked); set => base.EditValue = value; }
        public bool Checked { get => Box.CheckState == CheckState.Checked; set => EditValue = Properties.ValueOf(value ? CheckState.Checked : CheckState.Unchecked); }
        public CheckState CheckState { get => Box.CheckState; set => EditValue = Properties.ValueOf(value); }
        public override string Text { get => Properties.Caption; set => Properties.Caption = value; }
        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;
    }

    /// <summary>单选组：每项一个 RadioButton，按 Columns 排列；EditValue 为选中项的 Value。</summary>
    public class RadioGroup : BaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemRadioGroup();
        public new RepositoryItemRadioGroup Properties => (RepositoryItemRadioGroup)base.Properties;
        protected override Control CreateInner() { var p = new Panel(); p.Layout += (s, e) => LayoutButtons(); return p; }
        int _index = -1;
        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            Inner.Controls.Clear();
            // 未选过时，选中值等于 EditValue 的项（两者都为 null 时即第一项），不引发事件
            if (_index < 0) for (int i = 0; i < Properties.Items.Count; i++) if (Dx.SameValue(Properties.Items[i].Value, EditValue)) { _index = i; break; }
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                var it = Properties.Items[i];
                int k = i;
                var r = new RadioButton { Text = it.Description, Enabled = it.Enabled, AutoCheck = false, Checked = i == _index, Font = Font };
                Dx.ApplyAppearance(r, Properties.Appearance);
                r.Click += (s, e) => { if (!Properties.ReadOnly) SelectedIndex = k; };
                Inner.Controls.Add(r);
            }
            (Inner as Panel).BorderStyle = Dx.ToWin(Properties.BorderStyle);
            LayoutButtons();
        }
        void LayoutButtons()
        {
            int n = Inner.Controls.Count; if (n == 0) return;
            int cols = Properties.Columns > 0 ? Properties.Columns : n, rows = (n + cols - 1) / cols;
            var area = Inner.ClientRectangle;
            int w = Math.Max(1, area.Width / cols), h = Math.Max(1, area.Height / rows);
            for (int i = 0; i < n; i++) Inner.Controls[i].Bounds = new Rectangle(2 + (i % cols) * w, (i / cols) * h, w - 2, Math.Min(h, 24));
        }
        protected override void ShowValue(object v)
        {
            int idx = -1;
            for (int i = 0; i < Properties.Items.Count; i++) if (Dx.SameValue(Properties.Items[i].Value, v)) { idx = i; break; }
            SetIndex(idx, false);
        }
        void SetIndex(int idx, bool setValue)
        {
            bool changed = idx != _index;
            _index = idx;
            for (int i = 0; i < Inner.Controls.Count; i++) ((RadioButton)Inner.Controls[i]).Checked = i == idx;
            if (setValue) EditValue = idx >= 0 && idx < Properties.Items.Count ? Properties.Items[idx].Value : null;
            if (changed) { SelectedIndexChanged?.Invoke(this, EventArgs.Empty); Properties.RaiseSelectedIndexChanged(this); }
        }
        public int SelectedIndex { get => _index; set { if (value >= -1 && value < Math.Max(Properties.Items.Count, 1)) SetIndex(value, true); } }
        public event EventHandler SelectedIndexChanged;
    }

    public class PictureEdit : BaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemPictureEdit();
        public new RepositoryItemPictureEdit Properties => (RepositoryItemPictureEdit)base.Properties;
        protected override Control CreateInner() => new PictureBox();
        PictureBox Pic => (PictureBox)Inner;
        protected override void ShowValue(object v)
        {
            if (v is Image img) Pic.Image = img;
            else if (v is byte[] b && b.Length > 0) { try { Pic.Image = Image.FromStream(new System.IO.MemoryStream(b)); } catch (ArgumentException) { Pic.Image = null; } }
            else Pic.Image = null;
        }
        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            var m = Properties.SizeMode;
            var img = Pic.Image;
            Pic.SizeMode = m == PictureSizeMode.Stretch ? PictureBoxSizeMode.StretchImage : m == PictureSizeMode.Zoom ? PictureBoxSizeMode.Zoom
                : m == PictureSizeMode.Squeeze ? (img != null && (img.Width > Width || img.Height > Height) ? PictureBoxSizeMode.Zoom : PictureBoxSizeMode.CenterImage) : PictureBoxSizeMode.Normal;
            Pic.BorderStyle = Dx.ToWin(Properties.BorderStyle == BorderStyles.Default ? BorderStyles.NoBorder : Properties.BorderStyle);
        }
        public Image Image { get => Pic.Image; set => EditValue = value; }
        public void LoadImage() { using (var d = new OpenFileDialog()) if (d.ShowDialog() == DialogResult.OK) Image = Image.FromFile(d.FileName); }
    }

    public class ProgressBarControl : BaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemProgressBar();
        public new RepositoryItemProgressBar Properties => (RepositoryItemProgressBar)base.Properties;
        protected override Control CreateInner() => new ProgressBar();
        protected ProgressBar Bar => (ProgressBar)Inner;
        protected override Size DefaultSize => new Size(100, 18);
        protected override void ApplyProperties()
        {
            Bar.Minimum = Properties.Minimum; Bar.Maximum = Math.Max(Properties.Minimum, Properties.Maximum); Bar.Step = Properties.Step;
            ShowValue(EditValue);
        }
        protected override void ShowValue(object v) { Bar.Value = Math.Max(Bar.Minimum, Math.Min(Bar.Maximum, v == null || v is DBNull ? 0 : Convert.ToInt32(v))); }
        public int Position { get => Bar.Value; set => EditValue = Math.Max(Bar.Minimum, Math.Min(Bar.Maximum, value)); }
        public void PerformStep() => Position += Properties.Step;
        public void Increment(int value) => Position += value;
        public void ResetProgress() => Position = Properties.Minimum;
    }

    public class MarqueeProgressBarControl : BaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemMarqueeProgressBar();
        public new RepositoryItemMarqueeProgressBar Properties => (RepositoryItemMarqueeProgressBar)base.Properties;
        protected override Control CreateInner() => new ProgressBar { Style = ProgressBarStyle.Marquee, MarqueeAnimationSpeed = 50 };
        protected override void ApplyProperties() { var b = (ProgressBar)Inner; b.Style = Properties.Stopped ? ProgressBarStyle.Blocks : ProgressBarStyle.Marquee; b.MarqueeAnimationSpeed = Math.Max(1, Properties.MarqueeAnimationSpeed); }
    }

    public class TrackBarControl : BaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemTrackBar();
        public new RepositoryItemTrackBar Properties => (RepositoryItemTrackBar)base.Properties;
        protected override Control CreateInner() { var t = new TrackBar(); t.ValueChanged += (s, e) => { if (!Syncing) ValueFromInner(t.Value); ValueChanged?.Invoke(this, e); }; return t; }
        TrackBar Track => (TrackBar)Inner;
        protected override void ApplyProperties()
        {
            var p = Properties;
            Track.Minimum = p.Minimum; Track.Maximum = Math.Max(p.Minimum, p.Maximum); Track.LargeChange = p.LargeChange; Track.SmallChange = p.SmallChange;
            Track.Orientation = p.Orientation; Track.TickFrequency = p.TickFrequency; Track.TickStyle = p.TickStyle;
            ShowValue(EditValue);
        }
        protected override void ShowValue(object v) { Track.Value = Math.Max(Track.Minimum, Math.Min(Track.Maximum, v == null || v is DBNull ? 0 : Convert.ToInt32(v))); }
        public int Value { get => Track.Value; set => EditValue = value; }
        public event EventHandler ValueChanged;
    }
    #endregion
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None, Default, Information, Warning, Critical, User1, User2, User3, User4, User5, User6, User7, User8, User9 }

    /// <summary>在控件旁显示错误图标与提示。</summary>
    public class DXErrorProvider : Component, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        readonly ErrorProvider _p = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
        public DXErrorProvider() { }
        public DXErrorProvider(IContainer c) { c?.Add(this); }
        public ContainerControl ContainerControl { get => _p.ContainerControl; set => _p.ContainerControl = value; }
        /// <summary>
        /// HasErrors reflects only the most recent SetError call. Clearing one control's error sets
        /// it false even while other controls still show errors, whereas in DevExpress it stays
        /// true while any control has an error.
        /// </summary>
        public bool HasErrors { get; private set; }
        public void SetError(Control c, string text) => SetError(c, text, ErrorType.Default);
        /// <summary>
        /// The error type only decides whether an error is shown: every type except None shows the
        /// same standard ErrorProvider icon. DevExpress shows a different icon for each type.
        /// </summary>
        public void SetError(Control c, string text, ErrorType type)
        {
            _p.SetError(c, type == ErrorType.None ? "" : text ?? "");
            HasErrors = !string.IsNullOrEmpty(text) && type != ErrorType.None;
        }
        public string GetError(Control c) => _p.GetError(c);
        public void ClearErrors() { HasErrors = false; _p.Clear(); }
        public void SetIconAlignment(Control c, ErrorIconAlignment a) => _p.SetIconAlignment(c, a);
        protected override void Dispose(bool disposing) { if (disposing) _p.Dispose(); base.Dispose(disposing); }
    }
}
