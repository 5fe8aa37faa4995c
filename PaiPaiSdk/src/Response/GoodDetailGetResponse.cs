namespace PaiPaiSdk.Response
{
    /// <summary>
    /// 商品详情返回
    /// </summary>
    public class GoodDetailGetResponse : Domain.GoodDetail
    {
        /// <summary>
        /// 返回本身
        /// </summary>
        public Domain.GoodDetail goodDetail
        {
            get { return this; }
        }
    }
}
