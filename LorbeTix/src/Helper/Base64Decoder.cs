/*
 * Decodes Base64 text after stripping carriage returns, line feeds and spaces; null or empty input
 * returns an empty array instead of throwing.
 */
using System;

namespace LorbeTix.Helper
{
    /// <summary>
    /// Base64 解码：忽略文本中的空白和换行
    /// </summary>
    public class Base64Decoder
    {
        public byte[] GetDecoded(string base64)
        {
            if (string.IsNullOrEmpty(base64)) return new byte[0];
            // Tabs are not stripped, and any other invalid text still throws FormatException from
            // Convert.
            return Convert.FromBase64String(base64.Replace("\r", "").Replace("\n", "").Replace(" ", ""));
        }
    }
}
