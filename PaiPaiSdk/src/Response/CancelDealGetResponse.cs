/*
 * Reply type for deal cancellation, whose cancelDeal property returns the object itself typed as
 * CancelDeal.
 */
using System.Xml.Serialization;
using PaiPaiSdk.Domain;

namespace PaiPaiSdk.Response
{
    public class CancelDealGetResponse : CancelDeal
    {
        public CancelDeal cancelDeal
        {
            get
            {
                return this;
            }
        }


    }
}
