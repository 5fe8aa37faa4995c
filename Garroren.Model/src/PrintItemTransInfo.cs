/*
 * Pairs a data field name with a print-template item name for one shop type; it holds data only.
 */
namespace Garroren.Model
{
    /// <summary>
    /// 打印项与数据字段对照
    /// </summary>
    public class PrintItemTransInfo
    {
        #region Model
        public int ItemId { get; set; }

        public string DataField { get; set; }

        public string TplItem { get; set; }

        public string ShopType { get; set; }
        #endregion Model
    }
}
