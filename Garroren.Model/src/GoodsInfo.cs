/*
 * Links a shop's item, sell and stock codes to the item's original and short names, with a picture
 * URL and a sale state. StateText turns State into a display label. IsSelected sits outside the
 * Model region as a UI-only flag.
 */
namespace Garroren.Model
{
    /// <summary>
    /// 商品（简称对照）
    /// </summary>
    public class GoodsInfo
    {
        #region Model
        public int ID { get; set; }

        public string ShopType { get; set; }

        public string ShopIdent { get; set; }

        public string ItemCode { get; set; }

        public string SellCode { get; set; }

        public string StockCode { get; set; }

        /// <summary>
        /// 商品原名
        /// </summary>
        public string OriginalName { get; set; }

        /// <summary>
        /// 商品简称
        /// </summary>
        public string ShortName { get; set; }

        public string PicUrl { get; set; }

        /// <summary>
        /// Sale state code, read by StateText below.
        /// </summary>
        public int State { get; set; }
        #endregion Model

        /// <summary>
        /// 状态的中文名：0 在线出售，1 库存中，2 定时出售
        /// </summary>
        public string StateText
        {
            get
            {
                // Only 0, 1 and 2 have labels; any other value, such as -1 or 3, yields an empty
                // string rather than null.
                switch (State)
                {
                    case 0: return "在线出售";
                    case 1: return "库存中";
                    case 2: return "定时出售";
                    default: return "";
                }
            }
        }

        /// <summary>
        /// 是否选中（界面勾选用，不保存）
        /// </summary>
        public bool IsSelected { get; set; }
    }
}
