/*
 * Copies the names from PrinterSettings.InstalledPrinters into an untyped ArrayList, so every
 * element is a string, in the order the system reports them.
 */
using System.Collections;
using System.Drawing.Printing;

namespace LorbeTix.Helper
{
    /// <summary>
    /// 本机打印机
    /// </summary>
    public static class Printer
    {
        /// <summary>
        /// 本机已安装的打印机名称
        /// </summary>
        public static ArrayList GetPrinterList()
        {
            ArrayList list = new ArrayList();
            foreach (string name in PrinterSettings.InstalledPrinters)
            {
                list.Add(name);
            }
            return list;
        }
    }
}
