/*
 * Event signatures for PaiPai trade list actions. Delete, edit and checked-delete handlers take
 * DevExpress bar item click arguments, and there are print-type and delivery-way reminder
 * callbacks.
 */
using DevExpress.XtraBars;

namespace LorbeTix.Controls.PaiPai
{
    public delegate void DeleteTradeCheckedEventHandler(object sender, ItemClickEventArgs e);

    public delegate void DeleteTradeEventHandler(object sender, ItemClickEventArgs e);

    public delegate void DlyBillNoRemaindEventHandler(string dlyWay);

    public delegate void EditTradeEventHandler(object sender, ItemClickEventArgs e);

    public delegate void PrintTradeEventHandler(PrintTradeType type);
}
