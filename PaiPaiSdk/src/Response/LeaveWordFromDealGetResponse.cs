/*
 * Reuses every LeaveWord field; its leaveWord property returns this same object typed as that
 * base.
 */
using System.Web;

namespace PaiPaiSdk.Response
{
    public class LeaveWordFromDealGetResponse: Domain.LeaveWord
    {
        public PaiPaiSdk.Domain.LeaveWord leaveWord {
            get
            {
                return this;
            }
        }
    }
}
