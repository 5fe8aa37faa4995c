/*
 * Passes commands to the separate FXDesigner program. The program is found through its hidden
 * dialog window (class "#32770", fixed title), and a Windows message is sent to it. When the
 * window does not exist and runIfNotRunning is true, FXDesigner.exe is started from the
 * application folder instead, and that command is not delivered.
 */
using LorbeTix.Helper;
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace LorbeTix
{
    /// <summary>
    /// 与FXDesigner相互通讯的服务类
    /// </summary>
    class DesignerService
    {
        public const int WM_USER = 0x400;

        /// <summary>
        /// 主程序向设计器发送显示设计器的消息
        /// </summary>
        public const int WM_FXDESIGNER_SHOWDESIGNER = 0x7E9;
        /// <summary>
        /// 设计器通知退出应用程序的消息
        /// </summary>
        public const int WM_FXDESIGNER_NOTIFY_EXITAPP = 0x2B0F;

        /// <summary>
        /// 向设计器发送消息
        /// </summary>
        /// <param name="command">命令</param>
        /// <param name="runIfNotRunning">当设计器未启动时是否启动</param>
        public static void SendCommandToDesignerApp( int command, bool runIfNotRunning)
        {
            IntPtr wmHandle = NativeHelper.FindWindow("#32770", "__FXDESIGNER_WMDLG__");
            if (NativeHelper.IsValidHandle(wmHandle))
            {
                // SendMessage waits until the designer's window has handled the command.
                NativeHelper.SendMessage(wmHandle, command, 0x0000, 0x0000);
                return;
            }

            if (runIfNotRunning)
            {

                StringBuilder cmdLine = new StringBuilder(1000);

                // The path is quoted so that a startup folder containing spaces still forms one
                // command-line argument.
                cmdLine.Append('"').Append(Path.Combine(Application.StartupPath, "FXDesigner.exe")).Append('"');

                NativeHelper.STARTUPINFO si = new NativeHelper.STARTUPINFO();
                NativeHelper.PROCESS_INFORMATION pi = new NativeHelper.PROCESS_INFORMATION();

                if (NativeHelper.CreateProcess(null, cmdLine, null, null, false, 0, null, null, ref si, ref pi))
                {
                    // Closing both handles releases this process's references only; the started
                    // designer keeps running.
                    NativeHelper.CloseHandle(pi.hProcess);
                    NativeHelper.CloseHandle(pi.hThread);
                }
            }
        }
    }
}
