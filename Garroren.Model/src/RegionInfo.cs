namespace Garroren.Model
{
    /// <summary>
    /// 地区（省、市、区县）
    /// </summary>
    public class RegionInfo
    {
        #region Model
        public long RegionId { get; set; }

        /// <summary>
        /// 地区级别：1 国家，2 省，3 市，4 区县
        /// </summary>
        public int Type { get; set; }

        public string Name { get; set; }

        public long ParentId { get; set; }

        public string ZipCode { get; set; }
        #endregion Model

        public override string ToString()
        {
            return Name;
        }
    }
}
