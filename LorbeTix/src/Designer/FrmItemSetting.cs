/*
 * Edits the font, size, spacing, style flags, alignment and box size of one or more label items,
 * and writes the choices back to them when OK is pressed. With exactly one item the dialog is
 * pre-filled from it; otherwise the combo and spin boxes start empty. The style and alignment
 * toggles are picture boxes whose selected state is held only by an orange back color. The names
 * of clicked toggles are recorded so that OK writes only the fields the user filled in or touched,
 * and Cancel closes without changing any item.
 */
namespace LorbeTix.Designer
{
    using LorbeTix.Controls;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public partial class FrmItemSetting : BaseForm
    {
        /// <summary>
        /// The list must not be null, because Count is read at once. An empty list takes the else
        /// branch, and OK then has no items to update.
        /// </summary>
        public FrmItemSetting(List<LabelItem> labelItems)
        {
            InitializeComponent();
            _labelItems = labelItems;
            if (labelItems.Count == 1)
            {
                var labelItem = labelItems[0];
                FontSize = labelItem.FontSize;
                FontFamily = labelItem.FontFamily;
                FontSpace = labelItem.FontSpace;
                IsBold = labelItem.IsBold;
                IsItalic = labelItem.IsItalic;
                IsUnderLine = labelItem.IsUnderLine;
                Align = labelItem.Align;

                // The highlight must match the loaded flags, because the click handler works out
                // the toggle state from the back color and not from the properties.
                SelecteFontItem(picBold, IsBold);
                SelecteFontItem(picItalic, IsItalic);
                SelecteFontItem(picUnderLine, IsUnderLine);
                fontFamily.SelectedItem = FontFamily;
                cmbFontSize.Text = FontSize.ToString();
                cmbFontSpace.Text = FontSpace.ToString();
                txtWidth.Value = labelItem.Width;
                txtHeight.Value = labelItem.Height;
                SelectedTextAlign(Align);
            }
            else
            {
                // With several items there is no single value to show, so every box is left empty.
                // OK skips empty boxes, which lets each item keep its own font, size, spacing,
                // width and height.
                fontFamily.SelectedIndex = -1;
                cmbFontSize.SelectedIndex = -1;
                cmbFontSpace.SelectedIndex = -1;
                txtWidth.EditValue = null;
                txtHeight.Text = null;
            }
        }

        public float FontSize { get; set; }
        public bool IsBold { get; set; }
        public bool IsUnderLine { get; set; }
        public bool IsItalic { get; set; }
        public float FontSpace { get; set; }
        public string FontFamily { get; set; }
        public TextAlign Align { get; set; }

        /// <summary>
        /// Holds the control name of each toggle clicked at least once. A HashSet ignores repeat
        /// clicks. OK uses it to tell a deliberate false or default value apart from the unset
        /// defaults of the properties above.
        /// </summary>
        private readonly HashSet<string> _touchedItems = new HashSet<string>();

        private void pictureEdit_Click(object sender, EventArgs e)
        {
            var pictureEdit = sender as DevExpress.XtraEditors.PictureEdit;
            if (pictureEdit != null)
            {
                // Orange is the only marker of selection, so any code that colors these controls
                // changes how the next click toggles them.
                var isSelected = pictureEdit.Properties.Appearance.BackColor == System.Drawing.Color.Orange;
                var isChecked = !isSelected;
                _touchedItems.Add(pictureEdit.Name);
                switch (pictureEdit.Name)
                {
                    case "picBold":
                        SelecteFontItem(pictureEdit, isChecked);
                        IsBold = isChecked;
                        break;
                    case "picUnderLine":
                        SelecteFontItem(pictureEdit, isChecked);
                        IsUnderLine = isChecked;
                        break;
                    case "picItalic":
                        SelecteFontItem(pictureEdit, isChecked);
                        IsItalic = isChecked;
                        break;
                    // Clicking the alignment button that is already selected does nothing. An
                    // alignment can be moved to another button but never cleared.
                    case "picLeft":
                        if (isChecked)
                        {
                            Align = TextAlign.Left;
                            SelectedTextAlign(Align);
                        }
                        break;
                    case "picCenter":
                        if (isChecked)
                        {
                            Align = TextAlign.Center;
                            SelectedTextAlign(Align);
                        }
                        break;
                    case "picRight":
                        if (isChecked)
                        {
                            Align = TextAlign.Right;
                            SelectedTextAlign(Align);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Stores the alignment and highlights exactly one of the three alignment buttons. A
        /// TextAlign value that matches none of the cases leaves both Align and the buttons
        /// unchanged.
        /// </summary>
        private void SelectedTextAlign(TextAlign textAlign)
        {
            switch (textAlign)
            {
                case TextAlign.Left:
                    Align = TextAlign.Left;
                    SelecteFontItem(picLeft, true);
                    SelecteFontItem(picCenter, false);
                    SelecteFontItem(picRight, false);
                    break;
                case TextAlign.Center:
                    Align = TextAlign.Center;
                    SelecteFontItem(picLeft, false);
                    SelecteFontItem(picCenter, true);
                    SelecteFontItem(picRight, false);
                    break;
                case TextAlign.Right:
                    Align = TextAlign.Right;
                    SelecteFontItem(picLeft, false);
                    SelecteFontItem(picCenter, false);
                    SelecteFontItem(picRight, true);
                    break;
            }
        }

        /// <summary>
        /// A selected toggle gets a 3D border and an orange back color. An unselected one gets the
        /// default border and a white back color.
        /// </summary>
        private void SelecteFontItem(DevExpress.XtraEditors.PictureEdit picEdit, bool isSelect)
        {
            if (isSelect)
            {
                picEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
                picEdit.Properties.Appearance.BackColor = System.Drawing.Color.Orange;
            }
            else
            {
                picEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
                picEdit.Properties.Appearance.BackColor = System.Drawing.Color.White;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Applies the dialog to every item in the list. A combo box counts only when an entry is
        /// selected, and a spin box only when its text is non-empty. The combo entries are strings,
        /// so Convert.ToInt32 turns "12" into 12 before it is stored.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            foreach (var labelItem in _labelItems)
            {
                if (fontFamily.SelectedIndex != -1)
                {
                    labelItem.FontFamily = fontFamily.SelectedItem.ToString();
                }
                if (cmbFontSize.SelectedIndex != -1)
                {
                    labelItem.FontSize = Convert.ToInt32(cmbFontSize.SelectedItem);
                }
                if (cmbFontSpace.SelectedIndex != -1)
                {
                    labelItem.FontSpace = Convert.ToInt32(cmbFontSpace.SelectedItem);
                }
                // Width and height are tested through Text, because the multi-item constructor
                // clears them to null rather than to a number.
                if (!string.IsNullOrEmpty(txtWidth.Text))
                {
                    labelItem.Width = Convert.ToInt32(txtWidth.Value);
                }
                if (!string.IsNullOrEmpty(txtHeight.Text))
                {
                    labelItem.Height = Convert.ToInt32(txtHeight.Value);
                }
                // Like the boxes above, a style flag or the alignment is written only once its
                // button has been clicked.
                if (_touchedItems.Contains("picBold"))
                    labelItem.IsBold = IsBold;
                if (_touchedItems.Contains("picItalic"))
                    labelItem.IsItalic = IsItalic;
                if (_touchedItems.Contains("picUnderLine"))
                    labelItem.IsUnderLine = IsUnderLine;
                if (_touchedItems.Contains("picLeft") || _touchedItems.Contains("picCenter") || _touchedItems.Contains("picRight"))
                    labelItem.Align = Align;
            }
            // Setting DialogResult closes the form when it is shown modally and tells the caller
            // that the items were updated.
            this.DialogResult = DialogResult.OK;
        }
    }
}
