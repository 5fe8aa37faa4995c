/*
 * Maps a PaiPaiFlags value, given as an int, to a one-character display name; any value outside
 * the six listed flags returns an empty string.
 */
namespace LorbeTix.Data
{
    public class PaiPaiFlagsHelper : EnumNameHelper
    {
        public string GetName(int enumValue)
        {
            PaiPaiFlags flag = (PaiPaiFlags)enumValue;
            switch (flag)
            {
                case PaiPaiFlags.UN_LABEL:
                    return "灰";
                case PaiPaiFlags.RED:
                    return "红";
                case PaiPaiFlags.YELLOW:
                    return "黄";
                case PaiPaiFlags.GREEN:
                    return "绿";
                case PaiPaiFlags.BLUE:
                    return "蓝";
                case PaiPaiFlags.PINK:
                    return "紫";
                default:
                    return "";
            }
        }
    }
}
