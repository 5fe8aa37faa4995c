namespace PaiPaiSdk.Response
{
    /// <summary>
    /// 店铺信息返回
    /// </summary>
    public class ShopInfoGetResponse : Domain.ShopInfo
    {
        /// <summary>
        /// 返回本身
        /// </summary>
        public Domain.ShopInfo ShopInfo
        {
            get { return this; }
        }
    }
}
