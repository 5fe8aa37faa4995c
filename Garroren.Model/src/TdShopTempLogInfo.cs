/*
 * Collects one shop's usage counts: express, shipping and picking slip prints, deliveries, orders,
 * goods sold, sales amount and order downloads. It also carries the licence, token, node and
 * serial fields found on TdAuthInfo.
 */
namespace Garroren.Model
{
    /// <summary>
    /// 店铺使用统计（临时）
    /// </summary>
    public class TdShopTempLogInfo
    {
        #region Model
        public string ShopType { get; set; }

        public string ShopIdent { get; set; }

        /// <summary>
        /// 打印快递单次数
        /// </summary>
        public int PrintDlyTimes { get; set; }

        /// <summary>
        /// 打印发货单次数
        /// </summary>
        public int PrintShippingTimes { get; set; }

        /// <summary>
        /// 打印拣货单次数
        /// </summary>
        public int PrintPickingTimes { get; set; }

        /// <summary>
        /// 发货次数
        /// </summary>
        public int DlyTimes { get; set; }

        public int OrdersNum { get; set; }

        public int SellGoodsNum { get; set; }

        /// <summary>
        /// SellMoney is a double, so amounts added up across orders can carry binary rounding
        /// error.
        /// </summary>
        public double SellMoney { get; set; }

        public int DownloadOrderTimes { get; set; }

        public int DownloadOrderCount { get; set; }

        public double Serial { get; set; }

        public string LicId { get; set; }

        public string Token { get; set; }

        public string NodeId { get; set; }
        #endregion Model
    }
}
