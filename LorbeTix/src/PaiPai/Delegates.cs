/*
 * Event signatures for the PaiPai forms. They cover SMS template add, modify and delete notices,
 * closing a form with the affected trade rows and a type code, and reloading by status and filter.
 */
using System.Collections.Generic;
using Garroren.Model;

namespace LorbeTix.PaiPai
{
    public delegate void AddSMSTemplateNoticeEvent(SMSTemplateInfo model);

    public delegate void ClosePaiPaiWindowsFormEventHandler(List<TradeInfo> rows, int type);

    public delegate void DeleteSMSTemplateNoticeEvent(SMSTemplateInfo model);

    public delegate void LoadDataByFilter(string status, string filter);

    public delegate void ModifySMSTemplateNoticeEvent(SMSTemplateInfo model);
}
