/*
 * Declares no fields beyond the inherited error, paging and body members.
 */
using System.Web;

namespace PaiPaiSdk.Response
{
    public class TradesSoldGetResponse : TopResponse
    {
    }
}
