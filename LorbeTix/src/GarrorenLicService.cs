/*
 * Launches and stops an external licensing executable. Login starts it from the application folder
 * with a "login" argument, and Exit later kills running processes matched by name.
 */
using System;
using System.IO;
using System.Diagnostics;

namespace LorbeTix
{
    /// <summary>
    /// 授权服务。
    /// </summary>
    internal class GarrorenLicService
    {
        /// <summary>
        /// 打开授权程序进行登录。
        /// </summary>
        public static void Login()
        {
            string garrorenLic = Path.Combine(System.Windows.Forms.Application.StartupPath, "GarrorenLic.exe");
            // Throws if the executable is not in the startup folder.
            Process.Start(garrorenLic, "login");
        }

        /// <summary>
        /// 结束正在运行的授权程序进程。
        /// </summary>
        public static void Exit()
        {
            Process[] processes = Process.GetProcesses();
            foreach (Process item in processes)
            {
                // The match is by prefix and ignores case, so any process whose name merely begins
                // with this text is killed too.
                if (item.ProcessName.StartsWith("GarrorenLic", StringComparison.OrdinalIgnoreCase))
                {
                    item.Kill();
                }
            }
        }
    }
}
