using LorbeTix.Data;

using Garroren.Model;

namespace LorbeTix.PaiPai
{
    /// <summary>
    /// 显示已认证或添加认证账号
    /// </summary>
    public delegate void NoticeChangeUIEvent(SMSPassportInfo model);

}
