/*
 * Delegate signatures for download lifecycle notifications, and for the end of a PaiPai notice
 * print, which reports the trade row and whether printing was cancelled.
 */
using Garroren.Model;

namespace LorbeTix.Biz
{
    public delegate void DownloadCompleteHandler(DownloadCompleteEventArgs e);

    public delegate void DownloadErrorHandler(DownloadErrorEventArgs e);

    public delegate void DownloadStartHandler(DownloadEventArgs e);

    public delegate void DownloadStatusChangedHandler(DownloadEventArgs e);

    public delegate void PaiPaiNoticePrintEndEventHandle(TradeInfo row, bool printCancel);
}
