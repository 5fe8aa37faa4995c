/*
 * Maps an integer SelectTypes code to its Chinese label for a selection action, such as select,
 * deselect or invert, singly or for all. Any value not listed in the switch returns an empty
 * string.
 */
namespace LorbeTix.Data
{
    public class SelectTypesHelper : EnumNameHelper
    {
        public string GetName(int enumValue)
        {
            SelectTypes type = (SelectTypes)enumValue;
            switch (type)
            {
                case SelectTypes.SelNone:
                    { return "未选"; }
                case SelectTypes.SelAll:
                    { return "全部选中"; }
                case SelectTypes.CancelAll:
                    { return "全部不选"; }
                case SelectTypes.UnSelAll:
                    { return "全部反选"; }
                case SelectTypes.Sel:
                    { return "选中"; }
                case SelectTypes.Cancel:
                    { return "不选"; }
                case SelectTypes.UnSel:
                    { return "反选"; }
            }
            return "";
        }
    }
}
