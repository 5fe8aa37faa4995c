/*
 * Bar items for FrmMainPP that take their BarManager, caption and click handler in the
 * constructor. ButtonBarItem is a plain button with an image index, OptionBarItem a check item
 * that carries an IsOption flag, CheckBarItem a check item that clears that flag and records an
 * ActiveLookAndFeelStyle, and CheckBarItemWithStyle records a LookAndFeelStyle as well. The flag
 * and styles are only stored and exposed; code that handles the clicks decides what they mean.
 */
#region Using directives

using DevExpress.XtraBars;

#endregion

namespace LorbeTix.PaiPai
{
    public partial class FrmMainPP
    {
        #region All button/menu items

        public class ButtonBarItem : BarButtonItem
        {
            /// <summary>
            /// Passes -1 as the image index, so the button shows no image.
            /// </summary>
            public ButtonBarItem(BarManager manager, string text, ItemClickEventHandler handler)
                : this(manager, text, -1, handler)
            { }

            public ButtonBarItem(BarManager manager, string text,int imageIndex , ItemClickEventHandler handler)
            {
                this.Manager = manager;
                this.Caption = text;
                this.ImageIndex = imageIndex;
                this.ItemClick += handler;
            }
        }

        public class OptionBarItem : BarCheckItem
        {
            /// <summary>
            /// True from the three-argument constructor, false whenever the item is built as a
            /// CheckBarItem.
            /// </summary>
            private bool optionItem;

            public OptionBarItem(BarManager manager, string text, ItemClickEventHandler handler)
                : this(manager, text, handler, true)
            { }

            public OptionBarItem(BarManager manager, string text, ItemClickEventHandler handler, bool optionItem)
            {
                this.optionItem = optionItem;
                this.Manager = manager;
                this.Caption = text;
                this.ItemClick += handler;
            }

            public bool IsOption { get { return optionItem; } }
        }

        public class CheckBarItem : OptionBarItem
        {
            private DevExpress.LookAndFeel.ActiveLookAndFeelStyle style;

            /// <summary>
            /// Defaults the style to Flat.
            /// </summary>
            public CheckBarItem(BarManager manager, string text, ItemClickEventHandler handler)
                : this(manager, text, handler, DevExpress.LookAndFeel.ActiveLookAndFeelStyle.Flat)
            { }

            public CheckBarItem(BarManager manager, string text, ItemClickEventHandler handler, DevExpress.LookAndFeel.ActiveLookAndFeelStyle style)
                : base(manager, text, handler, false)
            {
                this.style = style;
            }

            public DevExpress.LookAndFeel.ActiveLookAndFeelStyle Style { get { return style; } }
        }

        /// <summary>
        /// Carries two styles: the inherited ActiveLookAndFeelStyle and a separate
        /// LookAndFeelStyle.
        /// </summary>
        public class CheckBarItemWithStyle : CheckBarItem
        {
            private DevExpress.LookAndFeel.LookAndFeelStyle lfStyle;

            public CheckBarItemWithStyle(BarManager manager, string text, ItemClickEventHandler handler,
                DevExpress.LookAndFeel.ActiveLookAndFeelStyle style, DevExpress.LookAndFeel.LookAndFeelStyle lfStyle)
                : base(manager, text, handler, style)
            {
                this.lfStyle = lfStyle;
            }

            public DevExpress.LookAndFeel.LookAndFeelStyle LookAndFeelStyle { get { return lfStyle; } }
        }
        #endregion
    }
}
