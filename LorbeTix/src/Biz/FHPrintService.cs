/*
 * Hands out daily sequential print numbers kept in the FX config INI file. It also installs a font
 * file from the application root into the Windows fonts folder, registers it with GDI and
 * broadcasts a font change so running programs pick it up.
 */
using System;
using System.Text;
using System.IO;
using LorbeTix.Helper;
using System.Runtime.InteropServices;
using Garroren.Utility;

namespace LorbeTix.Biz
{
    class FHPrintService
    {

        [DllImport("gdi32.dll", SetLastError = true)]
        public static extern int AddFontResource(String lpszFilename);

        [DllImport("gdi32.dll", SetLastError = true)]
        public static extern bool RemoveFontResource(String lpFileName);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern int SendMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// The result is today's yyMMdd prefix followed by the counter, formatted to width 5 by
        /// TextHelper.MakeFixNumberString. When save is false the number is only previewed, so
        /// repeated calls return the same value until one call saves it.
        /// </summary>
        public static string GenPrintNo(Boolean save)
        {
            string today = DateTime.Now.ToString("yyMMdd");
            string prekey = "no.fh." + today;

            string PrintNo = IniAccess.GetString(SysConfig.FXConfigFile, "setting", "PrintNo", "");

            if (!String.IsNullOrEmpty(PrintNo))
            {
                // A saved value from an earlier day resets the counter, so numbering restarts at 1
                // each day. For today's prefix, the tail after six characters is the last used
                // counter: a tail of 00041 parses to 41, and 42 is formatted next.
                if (!PrintNo.Substring(0, 6).Equals(today))
                {
                    PrintNo = "";//当日时间和前缀日期 不一致的话 清空现有编号
                }
                else
                {
                    PrintNo = PrintNo.Substring(6);//截取除[当日时间]外的 字符串
                }
            }

            int no = 0;
            if (PrintNo.Length > 0)
            {
                no = int.Parse(PrintNo);
            }
            PrintNo = TextHelper.MakeFixNumberString(no + 1, 5);

            if (save)
            {
                IniAccess.WriteString(SysConfig.FXConfigFile, "setting", "PrintNo", today + PrintNo);
            }
            return today + PrintNo;
        }

        public static bool SetupBarCodeFont()
        {
            string fontFile = "C39HrP36DmTt.TTF";
            string fontPath = Path.Combine(System.Environment.GetEnvironmentVariable("windir") , "fonts\\" + fontFile);

            // Installation is skipped when the file already exists in the fonts folder, and the
            // method then returns false just as it does on failure.
            if (!File.Exists(fontPath))
            {
                try
                {
                    File.Copy(Path.Combine(SysConfig.RootPath, fontFile), fontPath);

                    AddFontResource(fontPath);

                    IntPtr result1 = new IntPtr(65535);//0xffff-HWND_BROADCAST==65535
                    SendMessage(result1, 29, IntPtr.Zero, IntPtr.Zero);//WM_FONTCHANGE==29

                    // The INI flag records 1 on success and 0 when the copy or registration
                    // throws.
                    IniAccess.WriteString(SysConfig.FXConfigFile, "setting", "SetupBarCodeFont", "1");
                    return true;
                }
                catch
                {
                    IniAccess.WriteString(SysConfig.FXConfigFile, "setting", "SetupBarCodeFont", "0");
                }
            }
            return false;
        }
    }
}
