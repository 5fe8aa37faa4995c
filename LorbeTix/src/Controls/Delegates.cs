/*
 * Event signatures for deletion, guide clicks and mouse entry, selection changes, and trade links
 * that report a count with a shop id and name.
 */
namespace LorbeTix.Controls
{
    public delegate void DeletingHandler(DeletingEventArgs e);

    public delegate void GuideClickEventHandler(object sender);

    public delegate void GuideMouseEnterHandler(object sender);

    public delegate void SelectedChangedHandler(SelectedChangedEventArgs e);

    public delegate void TradeLinkEventHandler(int count, string shopid, string shopname);
}
