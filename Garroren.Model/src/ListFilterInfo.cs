namespace Garroren.Model
{
    /// <summary>
    /// 列表过滤方案
    /// </summary>
    public class ListFilterInfo
    {
        #region Model
        /// <summary>
        /// 见 ListIdent
        /// </summary>
        public int ListIdent { get; set; }

        public string Caption { get; set; }

        public string FilterString { get; set; }
        #endregion Model
    }
}
