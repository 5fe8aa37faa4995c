/*
 * Describes one delivery company: its name, website, tracking URL, per-platform codes, TaoBao
 * flags and a regular expression for waybill numbers.
 */
namespace Garroren.Model
{
    /// <summary>
    /// 物流公司
    /// </summary>
    public class DlyCorpInfo
    {
        #region Model
        public int CorpId { get; set; }

        public string Name { get; set; }

        public string Website { get; set; }

        public string CheckUrl { get; set; }

        public bool IsReadOnly { get; set; }

        /// <summary>
        /// 淘宝物流公司代码
        /// </summary>
        public string TBCode { get; set; }

        /// <summary>
        /// 拍拍物流公司代码
        /// </summary>
        public string PPCode { get; set; }

        public bool IsRecommendedTB { get; set; }

        public bool IsOnlineTB { get; set; }

        public bool IsOfflineTB { get; set; }

        /// <summary>
        /// 运单号规则（正则）
        /// </summary>
        public string RegDlyNo { get; set; }
        #endregion Model

        /// <summary>
        /// Returns Name, so anything that formats the object through ToString shows the company
        /// name; the result is null when Name is unset.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
