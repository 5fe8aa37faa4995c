/*
 * Supplies Chinese captions for a few DevExpress grid strings: the column chooser, group panel,
 * auto-filter row and find panel menu items and buttons. Every other string id falls back to the
 * library's own resource strings.
 */
using System.Data;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Utils;
using Garroren.BLL;
using Garroren.Model;
using LorbeTix.Data;
using DevExpress.XtraGrid.Localization;
using LorbeTix.Biz;

namespace LorbeTix.Controls {
    public class MyGridLocalizer : GridLocalizer {
        /// <summary>
        /// Reads the library's embedded grid resources from the assembly that holds
        /// GridResLocalizer. It is static, so one resource manager serves all localizer instances.
        /// </summary>
        static ResourceManager resourceMan =
new ResourceManager("DevExpress.XtraGrid.LocalizationRes", typeof(GridResLocalizer).Assembly);
        /// <summary>
        /// Called by the grid for each UI string id. The listed ids return fixed captions whatever
        /// the current UI culture is.
        /// </summary>
        public override string GetLocalizedString(GridStringId id) {
            switch (id) {
                // Localizing the string identifier that specifies
                // the 'Column Chooser' menu item's caption:
                case GridStringId.MenuColumnColumnCustomization:
                    return "显示/隐藏列";
                case GridStringId.MenuGroupPanelHide:
                    return "隐藏分组栏";
                case GridStringId.MenuGroupPanelShow:
                    return "显示分组栏";
                case GridStringId.MenuGroupPanelFullCollapse:
                    return "显示/隐藏分组栏";
                case GridStringId.MenuColumnAutoFilterRowHide:
                    return "隐藏自动筛选行";
                case GridStringId.MenuColumnAutoFilterRowShow:
                    return "显示自动筛选行";
                case GridStringId.MenuColumnFindFilterShow:
                    return "显示查找栏";
                case GridStringId.MenuColumnFindFilterHide:
                    return "隐藏查找栏";
                case GridStringId.FindControlFindButton:
                    return "查找";
                case GridStringId.FindControlClearButton:
                    return "清除";
                default:
                    // For the rest of the string identifiers, use the built-in resources.
                    string name = string.Format("GridStringId.{0}", id.ToString());
                    return resourceMan.GetString(name);
            }
        }
    }
}
