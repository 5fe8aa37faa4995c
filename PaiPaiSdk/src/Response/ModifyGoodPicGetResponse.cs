/*
 * Reuses the EditGoodResult fields; result returns this same object typed as that base.
 */
using System.Web;

namespace PaiPaiSdk.Response
{
    public class ModifyGoodPicGetResponse : PaiPaiSdk.Domain.EditGoodResult
    {
        public PaiPaiSdk.Domain.EditGoodResult result
        {
            get { return this; }
        }
    }
}
