/*
 * Declares Win32 functions from kernel32 and user32 for direct calls: waiting on and closing
 * kernel handles, finding, messaging, focusing and flashing windows, and starting a process. The
 * nested types mirror the native layouts that CreateProcess reads and fills. IsValidHandle checks
 * for the zero handle, which FindWindow returns when no window matches.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;


namespace LorbeTix.Helper
{
    /// <summary>
    /// Holds only static members: extern declarations, nested interop types and one static check.
    /// </summary>
    class NativeHelper
    {
        /// <summary>
        /// 等待指定的对象，直到其进入有信号状态或超时
        /// </summary>
        /// <param name="hHandle">指向您想要等待的对象的句柄</param>
        /// <param name="dwMilliseconds">时延（毫秒）超过这个数值该函数返回</param>
        /// <returns>等待结果</returns>
        [DllImport("Kernel32.dll")]
        public static extern int WaitForSingleObject(
            IntPtr hHandle,
            int dwMilliseconds
            );

        /// <summary>
        /// 关闭一个内核对象
        /// </summary>
        /// <param name="hObject">对象句柄</param>
        [DllImport("Kernel32.dll")]
        public static extern bool CloseHandle(
            IntPtr hObject);

        /// <summary>
        /// 向窗口发送消息
        /// </summary>
        /// <param name="hWnd">窗口句柄</param>
        /// <param name="Msg">消息标识符，发送给窗口的消息</param>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(
            IntPtr hWnd,
            int Msg,
            uint wParam,
            uint lParam);

        /// <summary>
        /// 寻找窗体
        /// </summary>
        [DllImport("User32.dll")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// 寻找窗体
        /// </summary>
        [DllImport("User32.dll")]
        public static extern IntPtr FindWindowEx(IntPtr hwndParent,
            IntPtr hwndChildAfter, string lpClassName, string lpWindowName);

        /// <summary>
        /// 将窗口设置为当前窗口
        /// </summary>
        [DllImport("User32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// API闪烁窗体
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int FlashWindow(
            IntPtr hwnd,//窗体句柄
            bool bInvert //是否不间断闪烁

            );

        /// <summary>
        /// 创建新进程及进程虚拟空间
        /// </summary>
        /// <param name="lpApplicationName">指定进程名</param>
        /// <param name="lpCommandLine">命令行字符串</param>
        /// <param name="lpProcessAttributes">指定一个SECURITY_ATTRIBUTES结构，决定返回的句柄是否可被子进程继承，如果lpProcessAttributes参数为空（NULL），那么句柄不能被继承</param>
        /// <param name="lpThreadAttributes">指定一个SECURITY_ATTRIBUTES结构，决定返回的句柄是否可被子进程继承</param>
        /// <param name="bInheritHandles">指示新进程是否从调用进程处继承了句柄</param>
        /// <param name="dwCreationFlags">指定附加的、用来控制优先类和进程的创建的标志</param>
        /// <param name="lpEnvironment">新进程的环境块（Environment Block）</param>
        /// <param name="lpCurrentDirectory">指定子进程的工作路径</param>
        /// <param name="lpStartupInfo">决定了新进程的主窗体如何显示的STARTUPINFO结构体</param>
        /// <param name="lpProcessInformation">被创建的进程和其主线程的一些信息的PROCESS_INFORMATION结构体</param>

        [DllImport("Kernel32.dll")]
        public static extern bool CreateProcess(
            StringBuilder lpApplicationName,
            StringBuilder lpCommandLine,
            SECURITY_ATTRIBUTES lpProcessAttributes,
            SECURITY_ATTRIBUTES lpThreadAttributes,
            bool bInheritHandles,
            int dwCreationFlags,
            StringBuilder lpEnvironment,
            StringBuilder lpCurrentDirectory,
            ref STARTUPINFO lpStartupInfo,
            ref PROCESS_INFORMATION lpProcessInformation
            );
        /// <summary>
        /// Declared as a class, so it is marshalled as a pointer and callers can pass null for
        /// default security.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class SECURITY_ATTRIBUTES
        {
            /// <summary>
            /// Win32 expects the size of this structure in bytes here.
            /// </summary>
            public Int32 nLength;
            public string lpSecurityDescriptor;
            public Boolean bInheritHandle;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct PROCESS_INFORMATION
        {
            #region Member Variables
            /// <summary>
            /// CreateProcess fills these handles; each must be released with CloseHandle when no
            /// longer needed, and hProcess can be passed to WaitForSingleObject to wait for the
            /// process to end.
            /// </summary>
            public IntPtr hProcess;
            public IntPtr hThread;
            public Int32 dwProcessId;
            public Int32 dwThreadId;
            #endregion Member Variables
        }

        /// <summary>
        /// A value type passed by ref, so CreateProcess gets its address; the field order must
        /// match the native STARTUPINFO exactly.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct STARTUPINFO
        {
            /// <summary>
            /// Must hold the structure's size in bytes, for example
            /// Marshal.SizeOf(typeof(STARTUPINFO)), before CreateProcess is called.
            /// </summary>
            public Int32 cb;
            public String lpReserved;
            public String lpDesktop;
            public String lpTitle;
            public Int32 dwX;
            public Int32 dwY;
            public Int32 dwXSize;
            public Int32 dwYSize;
            public Int32 dwXCountChars;
            public Int32 dwYCountChars;
            public Int32 dwFillAttribute;
            public Int32 dwFlags;
            /// <summary>
            /// Read by Windows only when dwFlags includes the show-window flag.
            /// </summary>
            public Int16 wShowWindow;
            public Int16 cbReserved2;
            public IntPtr lpReserved2;
            public IntPtr hStdInput;
            public IntPtr hStdOutput;
            public IntPtr hStdError;
        }

        /// <summary>
        /// 验证窗口句柄指针是否有效
        /// </summary>
        public static bool IsValidHandle(IntPtr handle)
        {
            // IntPtr.Zero is the null handle, such as FindWindow's result when nothing matches;
            // any other value counts as valid.
            if (handle.Equals(IntPtr.Zero))
                return false;
            else
                return true;
        }
    }
}
