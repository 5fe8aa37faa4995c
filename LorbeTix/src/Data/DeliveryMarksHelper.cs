/*
 * Turns stored integer codes for delivery, print, flag-colour and colour marks into the Chinese
 * labels shown to users. Each of the four classes derives from EnumNameHelper and has a
 * GetName(int) that casts the integer to its own enum and switches on the member. The classes
 * share no state and can be called in any order.
 */
namespace LorbeTix.Data
{
    public class DeliveryMarksHelper : EnumNameHelper
    {
        public string GetName(int enumValue)
        {
            // The cast never throws: an integer that matches no member still becomes an enum value
            // and simply falls through the switch.
            DeliveryMarks type = (DeliveryMarks)enumValue;
            switch (type)
            {
                case DeliveryMarks.NeedDelivery:
                    { return "要发货"; }
                case DeliveryMarks.HasDelivery:
                    { return "已发货"; }
                case DeliveryMarks.NotDelivery:
                    { return "不发货"; }
                case DeliveryMarks.DeliveryError:
                    { return "发货出错"; }
                case DeliveryMarks.MaybeError:
                    { return "重复发货"; }
            }
            // Unmatched codes yield an empty string rather than an exception, so callers get a
            // blank label.
            return "";
        }
    }

    public class PrintMarksHelper : EnumNameHelper
    {
        public string GetName(int enumValue)
        {
            PrintMarks type = (PrintMarks)enumValue;
            switch (type)
            {
                case PrintMarks.NeedPrint:
                    { return "要打印"; }
                case PrintMarks.HasPrint:
                    { return "已打印"; }
                case PrintMarks.NotPrint:
                    { return "不打印"; }
                case PrintMarks.PrintError:
                    { return "打印出错"; }
                case PrintMarks.MaybeError:
                    { return "可能有错"; }
            }
            return "";
        }
    }

    public class FlagMarksHelper : EnumNameHelper
    {
        public string GetName(int enumValue)
        {
            // This switch covers six flag cases, while ColorMarks below has seven and adds white
            // and orange, so each code must be named with the helper for its own enum.
            FlagMarks type = (FlagMarks)enumValue;
            switch (type)
            {
                case FlagMarks.Gray:
                    { return "灰"; }
                case FlagMarks.Red:
                    { return "红"; }
                case FlagMarks.Yellow:
                    { return "黄"; }
                case FlagMarks.Green:
                    { return "绿"; }
                case FlagMarks.Blue:
                    { return "蓝"; }
                case FlagMarks.Purple:
                    { return "紫"; }
            }
            return "";
        }
    }

    public class ColorMarksHelper : EnumNameHelper
    {
        public string GetName(int enumValue)
        {
            ColorMarks type = (ColorMarks)enumValue;
            switch (type)
            {
                case ColorMarks.White:
                    { return "白"; }
                case ColorMarks.Red:
                    { return "红"; }
                case ColorMarks.Yellow:
                    { return "黄"; }
                case ColorMarks.Orange:
                    { return "桔"; }
                case ColorMarks.Blue:
                    { return "蓝"; }
                case ColorMarks.Green:
                    { return "绿"; }
                case ColorMarks.Purple:
                    { return "紫"; }
            }
            // As in the other helpers, values outside the listed colours return an empty label.
            return "";
        }
    }
}
