namespace PaiPaiSdk.Response
{
    /// <summary>
    /// 发布商品返回
    /// </summary>
    public class AddGoodGetResponse : Domain.EditGoodResult
    {
        /// <summary>
        /// 返回本身
        /// </summary>
        public Domain.EditGoodResult result
        {
            get { return this; }
        }
    }
}
