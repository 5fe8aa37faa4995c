/*
 * Finds a product's executable path from its uninstall entry under HKEY_LOCAL_MACHINE and returns
 * an empty string when nothing is found.
 */
using System;
using System.IO;

using Microsoft.Win32;

namespace LorbeTix.Biz
{
    class StartProcess
    {
        public string GetProductStartPath(string productname)
        {
            var startPath = string.Empty;

            var subKeyString = string.Format(@"Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\{0}", productname);

            RegistryKey subKey = Registry.LocalMachine.OpenSubKey(subKeyString);

            // For CrmSmart only, a second uninstall key name is tried when the first one is
            // absent.
            if(subKey == null)
            {
                if(productname.Equals("CrmSmart"))
                {
                    subKeyString = string.Format(@"Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\{0}", "淘管CRM");
                    subKey = Registry.LocalMachine.OpenSubKey(subKeyString);
                }
            }

            if (subKey != null)
            {
                object uninstallobj = subKey.GetValue("UninstallString");
                if (uninstallobj != null)
                {
                    var uninstall = uninstallobj.ToString();
                    // The executable is taken to sit in the uninstaller's directory:
                    // TaoGuanCRM.exe for CrmSmart, LorbeTix.exe for any other product name.
                    startPath = Path.Combine(Path.GetDirectoryName(uninstall), productname.Equals("CrmSmart") ? "TaoGuanCRM.exe" : "LorbeTix.exe");
                }
            }
            else
            {
                subKeyString = string.Format(@"Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\{0}", "haowangjiao");
                subKey = Registry.LocalMachine.OpenSubKey(subKeyString);

                if (subKey != null)
                {
                    object uninstallobj = subKey.GetValue("UninstallString");
                    if (uninstallobj != null)
                    {
                        var uninstall = uninstallobj.ToString();
                        startPath = Path.Combine(Path.GetDirectoryName(uninstall), productname.Equals("CrmSmart") ? "CrmSmart\\TaoGuanCRM.exe" : "GarrorenMulti\\LorbeTix.exe");
                    }
                }
            }

            // Empty when no key is found or the key has no UninstallString value.
            return startPath;
        }
    }
}
