/*
 * Declares nothing of its own, carrying only the inherited error, paging and body fields.
 */
using System.Web;

namespace PaiPaiSdk.Response
{
    public class ModifyGoodDetailInfoGetResponse : TopResponse
    {
    }
}
