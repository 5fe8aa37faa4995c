/*
 * Grid view that relabels entries of its popup grid menu with Chinese captions. A static
 * ListDictionary keyed by GridStringId holds the new captions and is shared by all instances. Each
 * view hooks ShowGridMenu and swaps the caption of any menu item whose Tag matches a key.
 */
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using System.Collections.Specialized;
using DevExpress.XtraGrid.Localization;

namespace LorbeTix.Controls
{
    public class GridView : DevExpress.XtraGrid.Views.Grid.GridView
    {
        private static ListDictionary _ld = new ListDictionary();

        public GridView() : base() 
        {
            // Filled only by the first instance constructed; later instances find it non-empty and
            // skip this step.
            if (_ld.Count == 0)
            {
                _ld.Add(GridStringId.MenuColumnGroupBox, "显示/隐藏分组栏");
                _ld.Add(GridStringId.MenuColumnColumnCustomization, "显示/隐藏列");
            }
            this.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(GridViewX_ShowGridMenu);
        }
        void GridViewX_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e)
        {
            if (e.Menu != null)
            {
                object obj;
                foreach (DevExpress.Utils.Menu.DXMenuItem item in ((DevExpress.Utils.Menu.DXSubMenuItem)e.Menu).Items)
                {
                    if (item.Tag != null)
                    {
                        // ListDictionary returns null for a missing key, so items whose Tag is not
                        // a key keep their caption.
                        obj = _ld[item.Tag];
                        if (obj != null)
                        {
                            item.Caption = obj.ToString();
                        }
                    }
                }
            }
        }

    }
}
