/*
 * Callbacks that carry event arguments for received and sent data.
 */
namespace LorbeTix.Helper
{
    public delegate void ReceiveDataHandler(ReceiveDataEventArgs e);

    public delegate void SendDataHandler(SendDataEventArgs e);
}
