/*
 * Runs the program's whole startup sequence: one DbUpdater instance calls SetupVC, then
 * UpdateAcccessDb.
 */
using System;
using System.Windows.Forms;
using Garroren.DAL;
using Garroren.Utility;
using System.Data.SQLite;

using log4net;
using log4net.Config;

namespace SoldaRia
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Both calls use this one instance, so any instance state SetupVC sets is still there
            // for UpdateAcccessDb.
            DbUpdater du = new DbUpdater();
            du.SetupVC();
            du.UpdateAcccessDb();
        }
    }
}
