/*
 * Maps an integer SelSameType code to the Chinese caption for a "select the same ..." choice, such
 * as same flag, carrier or delivery status, by casting and switching. SameNone yields the generic
 * prompt label.
 */
namespace LorbeTix.Data
{
    public class SelSameTypeHelper : EnumNameHelper
    {
        public string GetName(int enumValue)
        {
            SelSameType type = (SelSameType)enumValue;
            switch (type)
            {
                case SelSameType.SameNone:
                    { return "选相同的"; }
                case SelSameType.SameFlag:
                    { return "相同旗标"; }
                case SelSameType.SameCarrier:
                    { return "相同运送"; }
                case SelSameType.SameDelivery:
                    { return "相同发货"; }
                case SelSameType.SameKDBillStatus:
                    { return "相同快递单状态"; }
                case SelSameType.SameDeliveryStatus:
                    { return "相同发货状态"; }
                case SelSameType.SameDeliveryBillStatus:
                    { return "相同发货单状态"; }
                case SelSameType.CancelAll:
                    { return "全部不选"; }
                case SelSameType.SameMD:
                    { return "相同面单"; }
            }
            // Codes outside the listed cases return an empty string.
            return "";
        }
    }
}
