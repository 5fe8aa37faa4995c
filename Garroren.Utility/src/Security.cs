/*
 * Encrypts and decrypts stored text with DES. The key is read from the service configuration file
 * on every call, so a changed key applies to the next call.
 */
using System;
using Garroren.Utility.Encrypt;

namespace Garroren.Utility
{
    /// <summary>
    /// 本程序保存数据时使用的加密解密
    /// </summary>
    public static class Security
    {
        /// <summary>
        /// DES密钥，读服务配置文件 [service] DES_KEY
        /// </summary>
        private static string Key
        {
            // Uses a built-in default key when the entry is absent.
            get { return IniAccess.GetString(SysConfig.ServiceConfigFile, "service", "DES_KEY", "Garroren"); }
        }

        /// <summary>
        /// DES加密
        /// </summary>
        public static string EncryptDES(string text)
        {
            return DESEncrypt.Encrypt(text, Key);
        }

        /// <summary>
        /// DES解密，不是本程序加密的内容原样返回
        /// </summary>
        public static string DecryptDES(string text)
        {
            try
            {
                return DESEncrypt.Decrypt(text, Key);
            }
            catch (Exception)
            {
                // Any decryption failure returns the input unchanged, so text that was never
                // encrypted reads back as itself.
                return text;
            }
        }
    }
}
