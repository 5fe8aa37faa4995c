/*
 * Response for the trade detail request. It is itself a Deal, and DealInfo returns this same
 * instance rather than a copy.
 */
using PaiPaiSdk.Response;
using PaiPaiSdk.Domain;

namespace PaiPaiSdk.Response
{
    /// <summary>
/// 交易详情返回
    /// </summary>
    public class DealDetailGetResponse : Deal
    {
        /// <summary>
        /// 交易详情键值对
        /// </summary>
        public Deal DealInfo
        {
            get { return this; }
        }
    }
}
