/*
 * Document kinds a trade print targets: express waybill as 0, shipping list as 1.
 */
namespace LorbeTix.Controls
{
    public enum PrintTradeType
    {
        快递单 = 0,
        发货单 = 1
    }
}
