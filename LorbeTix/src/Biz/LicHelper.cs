/*
 * Runs a license action for a shop ("reg", "login" or "un") once right away and, until it
 * succeeds, retries it from a shared static timer. ProcessLic stores the action and shop in static
 * fields that DoAction reads. Exit stops and disposes the timer and sets isExiting, which also
 * keeps ProcessLic from starting the timer when the first attempt already succeeded.
 */
using LorbeTix.Data;
using System.Timers;
using System.Windows.Forms;

namespace LorbeTix.Biz
{
    /// <summary>
    /// 授权处理帮助类：通过多次尝试未成功就退出
    /// </summary>
    static class LicHelper
    {
        private static System.Timers.Timer actTimer = new System.Timers.Timer();
        private static string _act = "reg";
        private static int _tryTime = 0;
        /// <summary>
        /// The count is checked after each attempt, so the sixth attempt is the last: one immediate
        /// run, then five timer runs, about fifteen minutes in all.
        /// </summary>
        private const int _maxTryTimes = 5;
        private static bool isExiting = false;
        private static TBShopInfo _shopInfo = null;

        public static void ProcessLic(string act, TBShopInfo shopInfo)
        {
            if (shopInfo == null)
            {
                return;
            }

            _shopInfo = shopInfo;
            _act = act;

            DoAction();


            //处理未成功,3分钟后继续处理
            if (_act != "un" && !isExiting)
            {
                actTimer.Interval = 180000;
                // The timer repeats every 180000 ms (three minutes), calling DoAction on each tick
                // until Exit stops it.
                actTimer.Elapsed += new ElapsedEventHandler(actTimer_Elapsed);
                actTimer.Start();
            }
        }

        //3分钟后继续处理
        private static void actTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            DoAction();
        }

        private static void DoAction()
        {
            _tryTime++;

            if (_act == "reg")
            {
                if (LicControler.RegLic(_shopInfo)){Exit();}
            }
            else if (_act == "login")
            {
                if (LicControler.LoginLic(_shopInfo))
                {
                    // On login success the shop details are fetched again and given the LicId and
                    // Token of the stored shop before UpdateLic; Exit runs even when the fetch
                    // returns null.
                    TBShopInfo seller = TBShopReptile.GetShopInfo(UserService.CurrentShop);
                    if (seller != null)
                    {
                        seller.LicId = _shopInfo.LicId;
                        seller.Token = _shopInfo.Token;

                        LicControler.UpdateLic(seller);
                    }

                    Exit(); 
                }
            }
            else if (_act == "un")
            {                
                Exit();
                Application.Exit();
            }

            //尝试次数太多，则停止处理
            if (_tryTime > _maxTryTimes)
            {
                Exit();
            }
        }

        private static void Exit()
        {
            isExiting = true;

            actTimer.Stop();
            actTimer.Dispose();
        }


    }
}
