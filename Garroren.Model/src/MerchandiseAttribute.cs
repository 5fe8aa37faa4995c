namespace Garroren.Model
{
    /// <summary>
    /// 拣货单中商品的一种销售属性
    /// </summary>
    public class MerchandiseAttribute
    {
        #region Model
        /// <summary>
        /// 销售属性
        /// </summary>
        public string MerchandiseAtt { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public int AttCount { get; set; }

        /// <summary>
        /// 商家编码
        /// </summary>
        public string Bn { get; set; }

        /// <summary>
        /// 货位
        /// </summary>
        public string Position { get; set; }

        /// <summary>
        /// 货框号
        /// </summary>
        public string BoxNum { get; set; }

        /// <summary>
        /// 买家留言
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 卖家备注
        /// </summary>
        public string SellerMemo { get; set; }
        #endregion Model
    }
}
