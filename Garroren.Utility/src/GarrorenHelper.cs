/*
 * Builds request signatures from a parameter dictionary: Assemble sorts the parameter names
 * ordinally, leaves out the signature parameter, and joins each value, optionally preceded by its
 * name; the result is salted with a token or key and hashed by MD5 into hex. The Shopex and Matrix
 * forms hash twice, uppercasing the inner hash before the token is appended.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Garroren.Utility
{
    /// <summary>
    /// 开放平台接口请求的签名
    /// </summary>
    public static class GarrorenHelper
    {
        /// <summary>
        /// 商派接口签名：MD5(MD5(按参数名排序拼接的 名值) + token)，大写
        /// </summary>
        public static string MakeShopexAc(IDictionary<string, string> parms, string token)
        {
            return MD5(MD5(Assemble(parms, null, true), true) + token, true);
        }

        /// <summary>
        /// 矩阵接口签名，同商派签名，不含签名参数本身
        /// </summary>
        public static string MakeMatrixAc(IDictionary<string, string> parms, string token, string signName)
        {
            return MD5(MD5(Assemble(parms, signName, true), true) + token, true);
        }

        /// <summary>
        /// SAAS接口签名：MD5(排序拼接的参数 + token)
        /// </summary>
        /// <param name="parms">请求参数</param>
        /// <param name="token">密钥</param>
        /// <param name="signName">签名参数名，不参与签名</param>
        /// <param name="withName">拼接时是否带参数名</param>
        /// <param name="upperCase">结果是否大写</param>
        public static string MakeShopexAcSAAS(IDictionary<string, string> parms, string token, string signName, bool withName, bool upperCase)
        {
            return MD5(Assemble(parms, signName, withName) + token, upperCase);
        }

        /// <summary>
        /// SAAS接口签名：MD5(key + 排序拼接的参数 + key)
        /// </summary>
        public static string MakeBeldevanAcSAAS(IDictionary<string, string> parms, string key, string signName, bool withName, bool upperCase)
        {
            // The key goes on both ends: key "k" with assembled text "a1" hashes the string
            // "ka1k".
            return MD5(key + Assemble(parms, signName, withName) + key, upperCase);
        }

        private static string Assemble(IDictionary<string, string> parms, string signName, bool withName)
        {
            StringBuilder sb = new StringBuilder();
            // Ordinal order compares UTF-16 code units, so uppercase names sort before lowercase:
            // {b:2, a:1, C:3} with names gives "C3a1b2".
            foreach (string name in parms.Keys.Where(k => k != signName).OrderBy(k => k, StringComparer.Ordinal))
            {
                if (withName)
                {
                    sb.Append(name);
                }
                // A null value appends nothing, so it signs the same as an empty one.
                sb.Append(parms[name]);
            }
            return sb.ToString();
        }

        private static string MD5(string text, bool upperCase)
        {
            using (MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                // Each hash byte becomes two lowercase hex digits, giving 32 characters.
                string hex = string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")).ToArray());
                return upperCase ? hex.ToUpper() : hex;
            }
        }
    }
}
