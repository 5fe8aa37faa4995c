namespace PaiPaiSdk.Response
{
    /// <summary>
    /// 交易退款详情返回
    /// </summary>
    public class DealRefundDetailInfoGetResponse : Domain.Deal
    {
        /// <summary>
        /// 返回本身
        /// </summary>
        public Domain.Deal DealInfo
        {
            get { return this; }
        }
    }
}
