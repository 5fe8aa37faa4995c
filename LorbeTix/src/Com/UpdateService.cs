/*
 * Starts Updater.exe from the application's startup folder as a separate process and returns
 * without waiting for it; a missing file or a failed CreateProcess is silently ignored.
 */
using System.Text;
using System.IO;
using LorbeTix.Data;
using System.Windows.Forms;
using LorbeTix.Helper;

namespace LorbeTix.Com
{
    class UpdateService
    {
        public static void RunUpdater()
        {
            // The path is passed in a StringBuilder because CreateProcess may write into its
            // command-line buffer.
            StringBuilder appPath = new StringBuilder(1000);
            appPath.Append(Path.Combine(Application.StartupPath, "Updater.exe"));

            if (File.Exists(appPath.ToString()))
            {
                NativeHelper.STARTUPINFO si = new NativeHelper.STARTUPINFO();
                NativeHelper.PROCESS_INFORMATION pi = new NativeHelper.PROCESS_INFORMATION();

                if (NativeHelper.CreateProcess(null, appPath, null, null, false, 0, null, null, ref si, ref pi))
                {
                    NativeHelper.CloseHandle(pi.hProcess);
                    NativeHelper.CloseHandle(pi.hThread);
                }
            }
        }
    }
}
