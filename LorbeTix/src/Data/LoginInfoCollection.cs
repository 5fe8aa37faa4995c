/*
 * List of shops keyed by type and identifier, both compared case-insensitively. Get, Exists and
 * PushOne share one matching rule, so PushOne never adds a second entry for a shop it can already
 * find.
 */
using System;
using System.Collections.Generic;

namespace LorbeTix.Data
{
    /// <summary>
    /// 店铺列表，店铺由类型与标识确定
    /// </summary>
    public class LoginInfoCollection : List<LoginInfo>
    {
        /// <summary>
        /// 按类型与标识取店铺，没有时返回 null
        /// </summary>
        public LoginInfo Get(string shopType, string shopIdent)
        {
            return this.Find(o => IsSame(o, shopType, shopIdent));
        }

        public bool Exists(string shopType, string shopIdent)
        {
            return Get(shopType, shopIdent) != null;
        }

        /// <summary>
        /// 放入一个店铺：已有同一店铺时替换它并返回 false，否则加入并返回 true
        /// </summary>
        public bool PushOne(LoginInfo loginInfo)
        {
            // A replacement keeps the original position in the list.
            int index = this.FindIndex(o => IsSame(o, loginInfo.ShopType, loginInfo.ShopIdent));
            if (index >= 0)
            {
                this[index] = loginInfo;
                return false;
            }
            this.Add(loginInfo);
            return true;
        }

        /// <summary>
        /// A null identifier matches an empty one, e.g. ("taobao", null) equals ("TaoBao", "").
        /// </summary>
        private static bool IsSame(LoginInfo o, string shopType, string shopIdent)
        {
            return string.Equals(o.ShopType, shopType, StringComparison.OrdinalIgnoreCase)
                && string.Equals(o.ShopIdent ?? "", shopIdent ?? "", StringComparison.OrdinalIgnoreCase);
        }
    }
}
