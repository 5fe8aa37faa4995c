/*
 * Loads and saves the logged-in account's usage log through one shared TempLog DAL, handing out an
 * unsaved blank log when none exists yet.
 */
using LorbeTix.DAL;
using LorbeTix.Data;

namespace LorbeTix.Biz
{
    /// <summary>
    /// 当前登录账号的使用量日志（下载订单、打印次数等）
    /// </summary>
    class TempLogService
    {
        private static TempLog _dal = new TempLog();

        /// <summary>
        /// 取当前账号的日志，没有时返回一条新的空日志
        /// </summary>
        public static TempLogInfo GetMyTempLog()
        {
            TempLogInfo tempLogInfo = _dal.GetByAccountId(UserService.LoginUser);
            if (tempLogInfo == null)
            {
                tempLogInfo = new TempLogInfo();
                tempLogInfo.AccountId = UserService.LoginUser;
            }
            return tempLogInfo;
        }

        /// <summary>
        /// 保存当前账号的日志：已有则更新，否则新增
        /// </summary>
        public static void SetMyTempLog(TempLogInfo tempLogInfo)
        {
            // Existence is checked by the AccountId on the passed log, so a blank log from
            // GetMyTempLog is inserted on its first save and updated after that.
            if (_dal.GetByAccountId(tempLogInfo.AccountId) == null)
            {
                _dal.Insert(tempLogInfo);
            }
            else
            {
                _dal.Update(tempLogInfo);
            }
        }
    }
}
