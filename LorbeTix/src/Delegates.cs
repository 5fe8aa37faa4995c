/*
 * Callbacks for received message notifications and for applying a filter text to a start and end
 * time range.
 */
using System;

namespace LorbeTix
{
    public delegate void RecMsgEventHandler(object sender, RecMsgNotifyEventArgs arg);

    public delegate void SendFilterHander(DateTime start, DateTime end, string filter);
}
