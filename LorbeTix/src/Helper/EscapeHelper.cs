/*
 * One static method walks the string one UTF-16 char at a time and builds the encoded text in a
 * StringBuilder.
 */
using System.Text;

namespace LorbeTix.Helper
{
    /// <summary>
    /// 与 JavaScript escape() 相同的编码：字母、数字和 @*_+-./ 不变，其余单字节字符为 %XX，双字节字符为 %uXXXX
    /// </summary>
    public static class EscapeHelper
    {
        public static string escape(string text)
        {
            // Null and empty input are returned as they are.
            if (string.IsNullOrEmpty(text)) return text;
            StringBuilder sb = new StringBuilder();
            foreach (char c in text)
            {
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || "@*_+-./".IndexOf(c) >= 0)
                    sb.Append(c);
                else if (c < 256)
                    sb.AppendFormat("%{0:X2}", (int)c);
                else
                    sb.AppendFormat("%u{0:X4}", (int)c);
            }
            return sb.ToString();
        }
    }
}
