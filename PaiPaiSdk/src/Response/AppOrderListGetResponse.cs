/*
 * Adds nothing to AppOrderList; it inherits the totalNum count and order list unchanged.
 */
using System.Web;

namespace PaiPaiSdk.Response
{
    public class AppOrderListGetResponse : PaiPaiSdk.Domain.AppOrderList
    {
    }
}
