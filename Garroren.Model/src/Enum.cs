namespace Garroren.Model
{
    /// <summary>
    /// 分组类型
    /// </summary>
    public enum GroupType : byte
    {
        /// <summary>
        /// 系统组
        /// </summary>
        System,
        /// <summary>
        /// 用户组
        /// </summary>
        Custom
    }

    /// <summary>
    /// 优化统计的列表类型
    /// </summary>
    public enum ListIdent
    {
        /// <summary>
        /// 交易列表
        /// </summary>
        MainTradeList = 1,
        /// <summary>
        /// 拍拍交易列表，与交易列表是同一个列表
        /// </summary>
        PaipaiMaster = MainTradeList
    }
}
