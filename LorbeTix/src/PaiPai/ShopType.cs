namespace LorbeTix.PaiPai
{
    /// <summary>
    /// 店铺类型
    /// </summary>
    public enum ShopType
    {
        /// <summary>
        /// 全部店铺
        /// </summary>
        All = 0,
        /// <summary>
        /// 拍拍买家之间对换
        /// </summary>
        SinglePaiPai = 1,
        /// <summary>
        /// 拍拍用户与其他店铺之间换订单
        /// </summary>
        MultiPaiPai = 2,
        /// <summary>
        /// 单店淘宝
        /// </summary>
        SingleTaoBao = 3,
        /// <summary>
        /// 多店淘宝
        /// </summary>
        MultiTaoBao = 4,
        /// <summary>
        /// 自定义类型
        /// </summary>
        SingleCustomize = 5,
        /// <summary>
        /// 自定义类型
        /// </summary>
        MultiCustomize = 6
    }
}
