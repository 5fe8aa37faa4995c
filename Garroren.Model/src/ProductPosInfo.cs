namespace Garroren.Model
{
    /// <summary>
    /// 商品货位
    /// </summary>
    public class ProductPosInfo
    {
        #region Model
        public int Pos_ID { get; set; }

        /// <summary>
        /// 商家编码
        /// </summary>
        public string BN { get; set; }

        /// <summary>
        /// 货位
        /// </summary>
        public string Pos { get; set; }
        #endregion Model
    }
}
