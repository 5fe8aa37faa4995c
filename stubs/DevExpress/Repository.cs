// Stand-in for the DevExpress WinForms suite (DevExpress.XtraEditors.Repository and .Controls): editor
// settings, item lists and editor buttons; editors and grid columns read them.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Ellipsis, Close, Right, Left, Up, Down, Plus, Minus, Redo, Undo, Combo, Delete, OK, SpinUp, SpinDown, SpinLeft, SpinRight, Glyph, DropDown, Separator, Clear, Search }
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum CheckStyles { Standard, Radio, Style1, Style2, Style3, Style4, Style5, Style6, Style7, Style8, Style9, Style10, Style11, Style12, Style13, Style14, Style15, Style16, UserDefined }
    public enum ShowDropDown { Never, SingleClick, DoubleClick }
    public enum PictureSizeMode { Clip, Stretch, Zoom, Squeeze, StretchHorizontal, StretchVertical }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public EditorButton(ButtonPredefines kind, string caption) : this(kind) { Caption = caption; }
        /// <summary>
        /// The image location, appearance and image-transparency arguments are accepted but never
        /// stored in this stub, whereas the DevExpress constructor applies them to the button.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation, Image image,
            KeyShortcut shortcut, AppearanceObject appearance, string toolTip = "", object tag = null, SuperToolTip superTip = null, bool enableImageTransparency = true)
            : this(kind, caption) { Width = width; Enabled = enabled; Visible = visible; IsLeft = isLeft; Image = image; Shortcut = shortcut; ToolTip = toolTip; Tag = tag; SuperTip = superTip; }
        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; } = -1;
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool IsLeft { get; set; }
        public bool IsDefaultButton { get; set; }
        public Image Image { get; set; }
        public KeyShortcut Shortcut { get; set; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public int Index => Collection?.IndexOf(this) ?? -1;
        internal EditorButtonCollection Collection;
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        internal Action Changed;
        public void AddRange(EditorButton[] buttons) { foreach (var b in buttons) Add(b); }
        protected override void InsertItem(int i, EditorButton b) { b.Collection = this; base.InsertItem(i, b); Changed?.Invoke(); }
        protected override void RemoveItem(int i) { base.RemoveItem(i); Changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(); }
        protected override void SetItem(int i, EditorButton b) { base.SetItem(i, b); Changed?.Invoke(); }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; private set; }
    }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class QueryResultValueEventArgs : EventArgs { public object Value { get; set; } }
    public delegate void QueryResultValueEventHandler(object sender, QueryResultValueEventArgs e);

    public class BaseContainerValidateEditorEventArgs : EventArgs
    {
        public BaseContainerValidateEditorEventArgs(object value) { Value = value; Valid = true; }
        public object Value { get; set; }
        public bool Valid { get; set; }
        public string ErrorText { get; set; }
    }
    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);

    public class ConvertEditValueEventArgs : EventArgs { public object Value { get; set; } public bool Handled { get; set; } }
    public class CustomDisplayTextEventArgs : EventArgs { public object Value { get; set; } public string DisplayText { get; set; } }
    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);

    /// <summary>列表项集合：增删时通知所属的编辑器刷新。</summary>
    public class ComboBoxItemCollection : Collection<object>
    {
        internal Action Changed;
        int _lock;
        public void BeginUpdate() => _lock++;
        public void EndUpdate() { if (--_lock <= 0) { _lock = 0; Changed?.Invoke(); } }
        public void AddRange(object[] items) { BeginUpdate(); foreach (var i in items) Add(i); EndUpdate(); }
        public void AddRange(System.Collections.ICollection items) { BeginUpdate(); foreach (var i in items) Add(i); EndUpdate(); }
        void Fire() { if (_lock == 0) Changed?.Invoke(); }
        protected override void InsertItem(int i, object o) { base.InsertItem(i, o); Fire(); }
        protected override void RemoveItem(int i) { base.RemoveItem(i); Fire(); }
        protected override void ClearItems() { base.ClearItems(); Fire(); }
        protected override void SetItem(int i, object o) { base.SetItem(i, o); Fire(); }
    }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem() { }
        public ImageComboBoxItem(object value) : this(value?.ToString(), value) { }
        public ImageComboBoxItem(string description, object value) : this(description, value, -1) { }
        public ImageComboBoxItem(string description, object value, int imageIndex) { Description = description; Value = value; ImageIndex = imageIndex; }
        public string Description { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; }
        public override string ToString() => Description ?? "";
    }

    public class ImageComboBoxItemCollection : ComboBoxItemCollection
    {
        public new ImageComboBoxItem this[int index] { get => (ImageComboBoxItem)base[index]; set => base[index] = value; }
        public void AddRange(ImageComboBoxItem[] items) => base.AddRange(items);
        public ImageComboBoxItem GetItem(object value)
        {
            foreach (ImageComboBoxItem i in this) if (DevExpress.XtraEditors.Dx.SameValue(i.Value, value)) return i;
            return null;
        }
        public void AddEnum(Type enumType) { foreach (var v in Enum.GetValues(enumType)) Add(new ImageComboBoxItem(v.ToString(), v)); }
    }

    public class RadioGroupItem
    {
        public RadioGroupItem() { }
        public RadioGroupItem(object value, string description) : this(value, description, true) { }
        public RadioGroupItem(object value, string description, bool enabled) { Value = value; Description = description; Enabled = enabled; }
        public object Value { get; set; }
        string _description;
        public string Description { get => _description; set { _description = value; Collection?.Changed?.Invoke(); } }
        public bool Enabled { get; set; } = true;
        public object Tag { get; set; }
        internal RadioGroupItemCollection Collection;
    }

    public class RadioGroupItemCollection : Collection<RadioGroupItem>
    {
        internal Action Changed;
        public void AddRange(RadioGroupItem[] items) { foreach (var i in items) { i.Collection = this; base.InsertItem(Count, i); } Changed?.Invoke(); }
        public int GetItemIndexByValue(object value) { for (int i = 0; i < Count; i++) if (DevExpress.XtraEditors.Dx.SameValue(this[i].Value, value)) return i; return -1; }
        protected override void InsertItem(int i, RadioGroupItem o) { o.Collection = this; base.InsertItem(i, o); Changed?.Invoke(); }
        protected override void RemoveItem(int i) { base.RemoveItem(i); Changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(); }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }
    public class MaskProperties
    {
        public string EditMask { get; set; }
        public MaskType MaskType { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
        public bool IgnoreMaskBlank { get; set; } = true;
        public bool SaveLiteral { get; set; } = true;
        public bool ShowPlaceHolders { get; set; } = true;
        public bool BeepOnError { get; set; }
        public char PlaceHolder { get; set; } = '_';
        public bool AutoComplete { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public enum ExportMode { Default, Value, DisplayText }

    /// <summary>编辑器设置的基类。关系到显示的设置改动时引发 Changed，所属编辑器随之刷新。</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        bool _readOnly;
        public RepositoryItem()
        {
            Appearance.Changed += (s, e) => OnChanged();
        }
        public event EventHandler Changed;
        protected void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
        protected void Set<T>(ref T field, T value) { field = value; OnChanged(); }
        internal BaseEdit OwnerEdit;
        public BaseEdit OwnerEditBase => OwnerEdit;

        public string Name { get; set; }
        public bool ReadOnly { get => _readOnly; set => Set(ref _readOnly, value); }
        public bool AutoHeight { get; set; } = true;
        public bool AllowFocused { get; set; } = true;
        public BorderStyles BorderStyle { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public Mask.MaskProperties Mask { get; } = new Mask.MaskProperties();
        public string NullText { get; set; } = "";
        public ExportMode ExportMode { get; set; }
        public DefaultBoolean AllowNullInput { get; set; }
        /// <summary>
        /// Every item returns the one shared default look-and-feel object here, whereas in
        /// DevExpress each repository item has its own look-and-feel settings.
        /// </summary>
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel => DevExpress.LookAndFeel.UserLookAndFeel.Default;
        public object Tag { get; set; }

        public event EventHandler EditValueChanged;
        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event EventHandler SelectedIndexChanged;
        public event CustomDisplayTextEventHandler CustomDisplayText;
        public event KeyEventHandler KeyDown;
        public event KeyPressEventHandler KeyPress;
        internal void RaiseKeyDown(object sender, KeyEventArgs e) => KeyDown?.Invoke(sender, e);
        internal void RaiseKeyPress(object sender, KeyPressEventArgs e) => KeyPress?.Invoke(sender, e);
        internal void RaiseEditValueChanged(object sender) => EditValueChanged?.Invoke(sender, EventArgs.Empty);
        internal void RaiseClick(object sender) => Click?.Invoke(sender, EventArgs.Empty);
        internal void RaiseDoubleClick(object sender) => DoubleClick?.Invoke(sender, EventArgs.Empty);
        internal void RaiseSelectedIndexChanged(object sender) => SelectedIndexChanged?.Invoke(sender, EventArgs.Empty);

        /// <summary>值在表格或工具栏里显示的文字。</summary>
        public virtual string GetDisplayText(object value)
        {
            string text = DisplayFormat.FormatType != FormatType.None ? DisplayFormat.Format(value) : value == null || value is DBNull ? NullText : value.ToString();
            if (CustomDisplayText != null) { var a = new CustomDisplayTextEventArgs { Value = value, DisplayText = text }; CustomDisplayText(this, a); text = a.DisplayText; }
            return text;
        }
        /// <summary>按此设置新建一个编辑器（工具栏里的编辑项用）。</summary>
        public virtual BaseEdit CreateEditor() { var e = new TextEdit(); e.UseProperties(this); return e; }
        protected BaseEdit Make(BaseEdit e) { e.UseProperties(this); return e; }
        /// <summary>
        /// BeginInit does nothing in this stub, so properties set before EndInit still raise
        /// Changed one at a time, unlike DevExpress, which holds change notifications until
        /// EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { OnChanged(); }
        /// <summary>
        /// BeginUpdate is empty here, so each change before EndUpdate raises Changed at once,
        /// whereas DevExpress locks updates until the matching EndUpdate call.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { OnChanged(); }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        int _maxLength; char _pwd;
        public int MaxLength { get => _maxLength; set => Set(ref _maxLength, value); }
        public char PasswordChar { get => _pwd; set => Set(ref _pwd, value); }
        public bool UseSystemPasswordChar { get; set; }
        public CharacterCasing CharacterCasing { get; set; }
        public bool HideSelection { get; set; } = true;
        public override BaseEdit CreateEditor() => Make(new TextEdit());
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public ScrollBars ScrollBars { get; set; } = ScrollBars.Vertical;
        public bool WordWrap { get; set; } = true;
        public bool AcceptsTab { get; set; }
        public bool AcceptsReturn { get; set; } = true;
        public override BaseEdit CreateEditor() => Make(new MemoEdit());
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        TextEditStyles _style;
        public RepositoryItemButtonEdit() { Buttons.Changed = OnChanged; }
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get => _style; set => Set(ref _style, value); }
        public BorderStyles ButtonsStyle { get; set; }
        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;
        internal void RaiseButtonClick(object sender, ButtonPressedEventArgs e) { ButtonPressed?.Invoke(sender, e); ButtonClick?.Invoke(sender, e); }
        /// <summary>在表格单元格里点按钮时调用。</summary>
        public void PerformButtonClick(object sender, EditorButton b) => RaiseButtonClick(sender, new ButtonPressedEventArgs(b));
        public override BaseEdit CreateEditor() => Make(new ButtonEdit());
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public bool CloseOnOuterMouseClick { get; set; } = true;
        public ShowDropDown ShowDropDown { get; set; } = ShowDropDown.SingleClick;
        public bool ShowPopupShadow { get; set; }
        /// <summary>
        /// An event can be raised only from its declaring class, and no code here raises Popup,
        /// Closed or QueryPopUp, so their handlers never run in this stub; DevExpress raises them
        /// around opening and closing the dropdown.
        /// </summary>
        public event EventHandler Popup;
        public event EventHandler Closed;
        public event CancelEventHandler QueryPopUp;
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        int _rows = 7;
        public RepositoryItemComboBox() { Items = CreateItems(); Items.Changed = OnChanged; }
        protected virtual ComboBoxItemCollection CreateItems() => new ComboBoxItemCollection();
        public ComboBoxItemCollection Items { get; private set; }
        public int DropDownRows { get => _rows; set => Set(ref _rows, value); }
        /// <summary>
        /// Sorted is only stored: the stub never reorders Items, while DevExpress shows the items
        /// sorted when it is true.
        /// </summary>
        public bool Sorted { get; set; }
        public bool CycleOnDblClick { get; set; } = true;
        public bool ImmediatePopup { get; set; }
        public override BaseEdit CreateEditor() => Make(new ComboBoxEdit());
        public override string GetDisplayText(object value) => base.GetDisplayText(value);
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        protected override ComboBoxItemCollection CreateItems() => new ImageComboBoxItemCollection();
        public new ImageComboBoxItemCollection Items => (ImageComboBoxItemCollection)base.Items;
        public object SmallImages { get; set; }
        public object LargeImages { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        public override BaseEdit CreateEditor() => Make(new ImageComboBoxEdit());
        public override string GetDisplayText(object value) { var i = Items.GetItem(value); return i != null ? i.Description : base.GetDisplayText(value); }
        /// <summary>值对应项的图标。</summary>
        public Image GetImage(object value)
        {
            var i = Items.GetItem(value);
            if (i == null || i.ImageIndex < 0) return null;
            var list = SmallImages is ImageList il ? il.Images : (SmallImages as ImageCollection)?.Images;
            return list != null && i.ImageIndex < list.Count ? list[i.ImageIndex] : null;
        }
    }

    public class RepositoryItemFontEdit : RepositoryItemComboBox { public override BaseEdit CreateEditor() => Make(new FontEdit()); }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        RepositoryItemTimeEdit _vista;
        public RepositoryItemTimeEdit VistaTimeProperties => _vista ?? (_vista = new RepositoryItemTimeEdit());
        public DefaultBoolean VistaDisplayMode { get; set; }
        public DefaultBoolean VistaEditTime { get; set; }
        public DateTime MinValue { get; set; }
        public DateTime MaxValue { get; set; }
        public bool ShowClear { get; set; } = true;
        public bool ShowToday { get; set; } = true;
        public override BaseEdit CreateEditor() => Make(new DateEdit());
    }

    public class RepositoryItemTimeEdit : RepositoryItemDateEdit
    {
        public bool IsFloatValue { get; set; }
        public override BaseEdit CreateEditor() => Make(new TimeEdit());
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        decimal _min, _max, _inc = 1; bool _float = true;
        public decimal MinValue { get => _min; set => Set(ref _min, value); }
        public decimal MaxValue { get => _max; set => Set(ref _max, value); }
        public decimal Increment { get => _inc; set => Set(ref _inc, value); }
        public bool IsFloatValue { get => _float; set => Set(ref _float, value); }
        /// <summary>小数位：取自 Mask 或显示格式（如 n2、f1），整数模式为 0。</summary>
        internal int DecimalPlaces
        {
            get
            {
                if (!IsFloatValue) return 0;
                foreach (var f in new[] { Mask.EditMask, DisplayFormat.FormatString })
                    if (!string.IsNullOrEmpty(f) && f.Length >= 1 && "nNfFcC".IndexOf(f[0]) >= 0) return f.Length > 1 && char.IsDigit(f[1]) ? f[1] - '0' : 2;
                    else if (!string.IsNullOrEmpty(f) && f.Contains(".")) return f.Length - f.IndexOf('.') - 1;
                return 2;
            }
        }
        public override BaseEdit CreateEditor() => Make(new SpinEdit());
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        string _caption; CheckStyles _style; int _group = -1; bool _autoWidth;
        public string Caption { get => _caption; set => Set(ref _caption, value); }
        public CheckStyles CheckStyle { get => _style; set => Set(ref _style, value); }
        public int RadioGroupIndex { get => _group; set => Set(ref _group, value); }
        public bool AutoWidth { get => _autoWidth; set => Set(ref _autoWidth, value); }
        public bool AllowGrayed { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
        public object ValueGrayed { get; set; }
        /// <summary>
        /// No code in this class raises CheckedChanged, so its handlers never run here, unlike
        /// DevExpress, which raises it when the check state changes.
        /// </summary>
        public event EventHandler CheckedChanged;
        internal object ValueOf(CheckState s) => s == CheckState.Checked ? ValueChecked : s == CheckState.Unchecked ? ValueUnchecked : ValueGrayed;
        internal CheckState StateOf(object v)
        {
            if (DevExpress.XtraEditors.Dx.SameValue(v, ValueChecked)) return CheckState.Checked;
            if (v == null || v is DBNull || DevExpress.XtraEditors.Dx.SameValue(v, ValueUnchecked)) return v == null && AllowGrayed ? CheckState.Indeterminate : CheckState.Unchecked;
            if (v is bool b) return b ? CheckState.Checked : CheckState.Unchecked;
            return AllowGrayed ? CheckState.Indeterminate : CheckState.Unchecked;
        }
        public override BaseEdit CreateEditor() => Make(new CheckEdit());
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        int _cols;
        public RepositoryItemRadioGroup() { Items.Changed = OnChanged; }
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
        public int Columns { get => _cols; set => Set(ref _cols, value); }
        public HorzAlignment GlyphAlignment { get; set; }
        public override string GetDisplayText(object value) { int i = Items.GetItemIndexByValue(value); return i >= 0 ? Items[i].Description : base.GetDisplayText(value); }
        public override BaseEdit CreateEditor() => Make(new RadioGroup());
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public PictureSizeMode SizeMode { get; set; }
        public ContentAlignment PictureAlignment { get; set; } = ContentAlignment.MiddleCenter;
        public bool ShowMenu { get; set; } = true;
        public System.Drawing.Drawing2D.InterpolationMode PictureInterpolationMode { get; set; }
        public bool ShowZoomSubMenu { get; set; }
        public override BaseEdit CreateEditor() => Make(new PictureEdit());
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        int _min, _max = 100, _step = 10;
        public int Minimum { get => _min; set => Set(ref _min, value); }
        public int Maximum { get => _max; set => Set(ref _max, value); }
        public int Step { get => _step; set => Set(ref _step, value); }
        public bool ShowTitle { get; set; }
        public bool PercentView { get; set; } = true;
        public Color StartColor { get; set; }
        public Color EndColor { get; set; }
        public override BaseEdit CreateEditor() => Make(new ProgressBarControl());
    }

    public class RepositoryItemMarqueeProgressBar : RepositoryItem
    {
        bool _stopped; int _speed = 50;
        public bool Stopped { get => _stopped; set => Set(ref _stopped, value); }
        public int MarqueeAnimationSpeed { get => _speed; set => Set(ref _speed, value); }
        public bool ShowTitle { get; set; }
        public override BaseEdit CreateEditor() => Make(new MarqueeProgressBarControl());
    }

    public class RepositoryItemTrackBar : RepositoryItem
    {
        int _min, _max = 10;
        public int Minimum { get => _min; set => Set(ref _min, value); }
        public int Maximum { get => _max; set => Set(ref _max, value); }
        public int LargeChange { get; set; } = 5;
        public int SmallChange { get; set; } = 1;
        public int TickFrequency { get; set; } = 1;
        public TickStyle TickStyle { get; set; } = TickStyle.BottomRight;
        public Orientation Orientation { get; set; }
        public bool HighlightSelectedRange { get; set; }
        public override BaseEdit CreateEditor() => Make(new TrackBarControl());
    }

    public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
    {
        public PopupContainerControl PopupControl { get; set; }
        /// <summary>
        /// QueryResultValue and QueryDisplayText are never raised in this stub, while DevExpress
        /// raises them to get the edit value and the display text from the popup.
        /// </summary>
        public event QueryResultValueEventHandler QueryResultValue;
        public event EventHandler QueryDisplayText;
        public override BaseEdit CreateEditor() => Make(new PopupContainerEdit());
    }

    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items) { foreach (var i in items) Add(i); }
    }

    public class PersistentRepository : Component
    {
        public PersistentRepository() { }
        public PersistentRepository(IContainer c) { c?.Add(this); }
        public RepositoryItemCollection Items { get; } = new RepositoryItemCollection();
    }
}
