/*
 * Response for rating a deal, holding only TopResponse's common fields.
 */
namespace PaiPaiSdk.Response
{
    public class SellerEvalDealGetResponse : TopResponse
    {
    }
}
