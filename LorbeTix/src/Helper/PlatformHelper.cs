/*
 * Two static Windows helpers. One opens a file through the shell's "Open" verb and reports any
 * failure in a message box. The other derives the Windows directory from the system directory
 * path.
 */
using System;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Diagnostics;


namespace LorbeTix.Helper
{
    class PlatformHelper
    {
        /// <summary>
        /// 打开文件
        /// </summary>
        /// <param name="fileName"></param>
        public static void OpenFile(string fileName)
        {
            try
            {
                Process newprocess = new Process();
                newprocess.StartInfo.FileName = fileName.Replace("/", "\\");
                newprocess.StartInfo.Verb = "Open";
                newprocess.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                newprocess.Start();
            }
            catch
            {
                // Any exception from starting the process, such as having no program associated
                // with the file type, is caught and shown as a message instead of propagating.
                UIHelper.ShowMessage("您的系统不能打开该类型的文件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 获取windows目录
        /// </summary>
        /// <returns></returns>
        public static string GetWindowDir()
        {
            string sWindir = "";
            // Takes the parent of the system directory. For C:\Windows\System32 the last backslash
            // is at index 10, giving C:\Windows. If no backslash is found past index 0, the method
            // returns an empty string.
            int i = Environment.SystemDirectory.TrimEnd('\\').LastIndexOf("\\");
            if (i > 0)
            {
                sWindir = Environment.SystemDirectory.Substring(0, i);
            }
            return sWindir;
        }
    }

}
