namespace Garroren.Model
{
    /// <summary>
    /// 历史子订单
    /// </summary>
    public class OrderHistoryInfo
    {
        #region Model
        /// <summary>
        /// 子订单编号（自增）
        /// </summary>
        public int OrderId { get; set; }

        public int TradeId { get; set; }

        public string OrderNo { get; set; }

        /// <summary>
        /// 商品编号
        /// </summary>
        public string ItemCode { get; set; }

        /// <summary>
        /// 商家编码
        /// </summary>
        public string SellCode { get; set; }

        public string StockCode { get; set; }

        /// <summary>
        /// 销售属性
        /// </summary>
        public string StockAttr { get; set; }

        /// <summary>
        /// 商品名称（简称）
        /// </summary>
        public string ItemName { get; set; }

        public string GoodsPicUrl { get; set; }

        /// <summary>
        /// 成交价
        /// </summary>
        public double DealPrice { get; set; }

        public double AdjustPrice { get; set; }

        public double DiscountFee { get; set; }

        /// <summary>
        /// 购买数量
        /// </summary>
        public int DealCount { get; set; }

        public string RefundState { get; set; }

        public string RefundStateDesc { get; set; }

        /// <summary>
        /// 商品原名
        /// </summary>
        public string OriginalName { get; set; }

        /// <summary>
        /// 套餐
        /// </summary>
        public string ItemMeal { get; set; }

        public string Status { get; set; }
        #endregion Model
    }
}
