/*
 * Holds one configuration entry as a string key and string value, tied to a shop by type and
 * identifier; it has no logic of its own.
 */
namespace Garroren.Model
{
    /// <summary>
    /// 程序配置项（键值）
    /// </summary>
    public class AppConfigInfo
    {
        #region Model
        /// <summary>
        /// Numeric identifier of the entry, kept apart from the CKey text key.
        /// </summary>
        public int ConfigId { get; set; }

        /// <summary>
        /// 键
        /// </summary>
        public string CKey { get; set; }

        /// <summary>
        /// 值
        /// </summary>
        public string CValue { get; set; }

        public string ShopType { get; set; }

        public string ShopIdent { get; set; }
        #endregion Model
    }
}
