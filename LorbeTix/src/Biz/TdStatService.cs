/*
 * Reads and writes two kinds of stored statistics records through shared business-layer instances:
 * per-shop temporary logs keyed by shop type and ident, and a single auth record.
 */
using Garroren.BLL;
using Garroren.Model;
using Garroren.Utility;
using System.Reflection.Emit;
using LorbeTix;
using System.Windows.Forms;
using LorbeTix.Biz;

namespace LorbeTix.Biz
{
    /// <summary>
    /// 处理客户端统计的类，客户端统计大致都归类在当前类
    /// </summary>
    class TdStatService
    {
        private static Garroren.BLL.TdAuth _tdAuth = new TdAuth();
        private static Garroren.BLL.TdShopTempLog _tdShopTempLog = new TdShopTempLog();
        public static TdShopTempLogInfo GetShopTempLog(string shopType, string shopIdent)
        {
            TdShopTempLogInfo tempLogInfo =  _tdShopTempLog.GetBy(shopType, shopIdent);
            if(tempLogInfo == null)
            {
                // With nothing stored, a new unsaved record carrying the requested keys is
                // returned, so callers always get an object that SetShopTempLog can later insert.
                tempLogInfo = new TdShopTempLogInfo() {ShopType = shopType, ShopIdent = shopIdent};
            }
            return tempLogInfo;
        }

        public static void SetShopTempLog(TdShopTempLogInfo tempLogInfo)
        {
            // Inserts or updates depending on whether a record with the same ShopType and
            // ShopIdent exists.
            bool exists = _tdShopTempLog.Exists(tempLogInfo.ShopType, tempLogInfo.ShopIdent);
            if (!exists)
            {
                _tdShopTempLog.Add(tempLogInfo);
            }
            else
            {
                _tdShopTempLog.Update(tempLogInfo);
            }
        }

        public static TdAuthInfo GetAuthTempLog()
        {
            TdAuthInfo authInfo = _tdAuth.Get();
            if(authInfo == null)
            {
                authInfo = new TdAuthInfo();
            }

            return authInfo;
        }

        public static void SetAuthTempLog(TdAuthInfo authInfo)
        {
            TdAuthInfo oldAuthInfo = _tdAuth.Get();
            // The auth record is only updated here, never created; with none stored the call does
            // nothing. The copy cached in GeneralHandler.TdAuthInfo is left as it was.
            if(oldAuthInfo == null)
            {
                return;
            }
            else
            {
                _tdAuth.Update(authInfo);
            }
        }
    }
}
