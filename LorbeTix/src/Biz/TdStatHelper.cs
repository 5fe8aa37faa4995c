/*
 * Starts a background thread that loads the stored authorization record. If there is none, it
 * builds one from the client id and registers it through TdStatApi; otherwise it logs in with the
 * stored record.
 */
using System;
using System.Threading;


using Garroren.BLL;
using Garroren.Model;
using Garroren.Utility;


namespace LorbeTix.Biz
{
    class TdStatHelper
    {
        //多线程启动
        private static ThreadStart ts;
        /// <summary>
        /// 授权授权
        /// </summary>
        public static void StartupLicMulti()
        {
            // The delegate is kept in the static field, so each call replaces it, but each started
            // thread keeps its own reference.
            ts = new ThreadStart(() =>
                {
                    Garroren.BLL.TdAuth bllTdAuth = new Garroren.BLL.TdAuth();
                    Garroren.Model.TdAuthInfo a = bllTdAuth.Get();
                    // A null result means no record is stored yet.
                    if (a == null)
                    {
                        a = new Garroren.Model.TdAuthInfo();
                        a.Mac = Garroren.Utility.UtilHelper.GetClientID();
                        // Registration is skipped when no client id can be obtained.
                        if (string.IsNullOrEmpty(a.Mac) || a.Mac.Equals("unknow", StringComparison.OrdinalIgnoreCase))
                        {
                            return;
                        }
                        TdStatApi.RegLic(a);
                    }
                    else
                    {
                        TdStatApi.LoginLic(a);
                    }
                }
            );

            Thread newThread = new Thread(ts);
            // As a background thread, it does not keep the process alive if the registration or
            // login is still running at exit.
            newThread.IsBackground = true;
            newThread.Start();
        }

    }
}
