/*
 * Classifies ShopType strings. Each IsXxx test is a case-insensitive comparison with one fixed
 * name, and IsCustomize combines three of those tests with the shop identifier.
 */
using System;

namespace LorbeTix.Data
{
    /// <summary>
    /// 店铺类型（Shop 表 ShopType 列的取值）
    /// </summary>
    public static class ShopTypeInfo
    {
        /// <summary>
        /// 只能导入订单的自定义店铺类型
        /// </summary>
        public static readonly string[] AllCustomizedType = new string[] { "TaoBao", "PaiPai", "QQBuy", "LaShou", "ManZuo", "24Quan" };

        /// <summary>
        /// A null shopType gives false here and in the other type tests.
        /// </summary>
        public static bool IsTaoBao(string shopType)
        {
            return "TaoBao".Equals(shopType, StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsPaiPai(string shopType)
        {
            return "PaiPai".Equals(shopType, StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsQQBuy(string shopType)
        {
            return "QQBuy".Equals(shopType, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 淘宝分销
        /// </summary>
        public static bool IsTBFX(string shopType)
        {
            return "TBFX".Equals(shopType, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 跨启
        /// </summary>
        public static bool IsKQ(string shopType)
        {
            return "KQ".Equals(shopType, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 自定义店铺：没有账号，或不是经接口登录的淘宝、拍拍、QQ网购店铺
        /// </summary>
        public static bool IsCustomize(string shopType, string shopIdent)
        {
            // Examples: ("TaoBao", "abc") is false; ("taobao", "") is true because the ident is
            // empty; ("TBFX", "abc") and ("KQ", "abc") are true because they are outside the three
            // tested types.
            return string.IsNullOrEmpty(shopIdent) || !(IsTaoBao(shopType) || IsPaiPai(shopType) || IsQQBuy(shopType));
        }

        /// <summary>
        /// 店铺类型的中文名
        /// </summary>
        public static string ShopType2Cn(string shopType)
        {
            // Delegates the display text entirely to TradeInfo.GetShopTypeText.
            return Garroren.Model.TradeInfo.GetShopTypeText(shopType);
        }
    }
}
