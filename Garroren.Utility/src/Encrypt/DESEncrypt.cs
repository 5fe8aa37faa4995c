/*
 * Encrypts UTF-8 text with DES into Base64 and turns such Base64 back into text. Both directions
 * build the algorithm through CreateDES, so the same key string yields the same key bytes, and
 * push the bytes through Transform, which runs a one-shot crypto stream.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Garroren.Utility.Encrypt
{
    /// <summary>
    /// DES加密解密（UTF-8文本，Base64密文）
    /// </summary>
    public static class DESEncrypt
    {
        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="text">明文</param>
        /// <param name="key">密钥，取前8个字节</param>
        /// <returns>Base64密文</returns>
        public static string Encrypt(string text, string key)
        {
            using (DES des = CreateDES(key))
            {
                // A null text is encrypted as empty, so decrypting the result gives an empty
                // string rather than null.
                byte[] data = Encoding.UTF8.GetBytes(text ?? string.Empty);
                return Convert.ToBase64String(Transform(des.CreateEncryptor(), data));
            }
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="text">Base64密文</param>
        /// <param name="key">密钥，取前8个字节</param>
        /// <returns>明文</returns>
        public static string Decrypt(string text, string key)
        {
            using (DES des = CreateDES(key))
            {
                // No null guard here: null or malformed Base64 throws before any decryption.
                byte[] data = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(Transform(des.CreateDecryptor(), data));
            }
        }

        private static DES CreateDES(string key)
        {
            byte[] k = new byte[8];
            byte[] kb = Encoding.UTF8.GetBytes(key ?? string.Empty);
            // Key bytes are the first 8 UTF-8 bytes of key, padded with zeros when shorter; a
            // 10-byte key drops its last 2 bytes.
            Array.Copy(kb, k, Math.Min(8, kb.Length));
            DES des = DES.Create();
            des.Key = k;
            des.IV = k;
            return des;
        }

        private static byte[] Transform(ICryptoTransform transform, byte[] data)
        {
            using (transform)
            using (MemoryStream ms = new MemoryStream())
            {
                // Disposing the CryptoStream writes the final padded block into ms; ToArray still
                // works after that disposal has closed ms.
                using (CryptoStream cs = new CryptoStream(ms, transform, CryptoStreamMode.Write))
                {
                    cs.Write(data, 0, data.Length);
                }
                return ms.ToArray();
            }
        }
    }
}
