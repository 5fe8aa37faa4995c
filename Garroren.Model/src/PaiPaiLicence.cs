/*
 * Holds the four PaiPai/QQBuy credential parts and fills them from a stored
 * "KEY=value|||KEY=value" string. Parse is the only place text turns into values, and ShopInfo
 * calls it lazily from ApiLicence.
 */
using System;

namespace Garroren.Model
{
    /// <summary>
    /// 拍拍/QQ网购接口授权，保存格式为 "UIN=..|||SPID=..|||SECKEY=..|||TOKEN=.."
    /// </summary>
    public class PaiPaiLicence
    {
        public string UIN { get; set; }

        public string SPID { get; set; }

        public string SECKEY { get; set; }

        public string TOKEN { get; set; }

        /// <summary>
        /// 从 ApiLicence 字符串解析授权，空项为 null
        /// </summary>
        public static PaiPaiLicence Parse(string apiLicence)
        {
            PaiPaiLicence licence = new PaiPaiLicence();
            if (string.IsNullOrEmpty(apiLicence))
            {
                // Null or empty input yields an instance whose four properties are all null, never
                // a null reference.
                return licence;
            }
            // RemoveEmptyEntries drops empty segments, so "UIN=1||||||SPID=2" still yields two
            // items.
            foreach (string item in apiLicence.Split(new string[] { "|||" }, StringSplitOptions.RemoveEmptyEntries))
            {
                // The limit of 2 keeps any further '=' inside the value: "TOKEN=a=b" gives key
                // TOKEN and value "a=b".
                string[] kv = item.Split(new char[] { '=' }, 2);
                // A segment with no '=' or nothing after it yields null.
                string value = (kv.Length == 2 && kv[1].Length > 0) ? kv[1] : null;
                // Keys are trimmed and upper-cased, so " uin=5" sets UIN. Unknown keys are
                // ignored, and a repeated key keeps its last value.
                switch (kv[0].Trim().ToUpper())
                {
                    case "UIN": licence.UIN = value; break;
                    case "SPID": licence.SPID = value; break;
                    case "SECKEY": licence.SECKEY = value; break;
                    case "TOKEN": licence.TOKEN = value; break;
                }
            }
            return licence;
        }
    }
}
