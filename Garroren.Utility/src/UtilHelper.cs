/*
 * Builds machine identifiers from the network card, firmware, processor and board, mostly by
 * reading Linux system files under /sys, /proc and /etc. It also looks up the external IP through
 * a configured web service. ReadFirst is the shared file reader: it returns the first non-empty
 * trimmed content among several paths and swallows access and I/O errors. Each identifier
 * therefore degrades to an empty string or a fallback instead of failing on a missing file.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using System.Text.RegularExpressions;

namespace Garroren.Utility
{
    /// <summary>
    /// 本机标识、网络地址等工具方法
    /// </summary>
    public static class UtilHelper
    {
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 获取客户端标识（第一块物理网卡的MAC地址），取不到时用本机的 machine-id
        /// </summary>
        public static string GetClientID()
        {
            try
            {
                // Candidates are non-loopback interfaces with a 6-byte hardware address. Ordinal
                // ordering by name picks the same card on every call instead of depending on
                // enumeration order.
                NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces()
                    .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.GetPhysicalAddress().GetAddressBytes().Length == 6)
                    .OrderBy(n => n.Name, StringComparer.Ordinal)
                    .FirstOrDefault();
                if (nic != null)
                {
                    // Each byte becomes two upper-case hex digits, joined by dashes, e.g. bytes 0A
                    // 1B 2C 3D 4E 5F give "0A-1B-2C-3D-4E-5F".
                    return string.Join("-", nic.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2")).ToArray());
                }
            }
            catch (Exception ex)
            {
                Logger.Warn(ex.Message);
            }
            // Reached when no interface qualifies or enumeration throws. The second path is tried
            // only if the first is missing, unreadable or empty.
            return ReadFirst("/etc/machine-id", "/var/lib/dbus/machine-id");
        }

        /// <summary>
        /// 获取BIOS标识
        /// </summary>
        public static string GetBIOSId()
        {
            // Missing files contribute empty strings, so the result may be partial or empty.
            return ReadFirst("/sys/class/dmi/id/bios_vendor") + ReadFirst("/sys/class/dmi/id/bios_version") + ReadFirst("/sys/class/dmi/id/bios_date");
        }

        /// <summary>
        /// 获取CPU标识（/proc/cpuinfo 中第一颗处理器的型号信息）
        /// </summary>
        public static string GetCPUID()
        {
            StringBuilder sb = new StringBuilder();
            string[] keys = { "vendor_id", "cpu family", "model", "stepping", "CPU implementer", "CPU architecture", "CPU variant", "CPU part", "CPU revision" };
            try
            {
                foreach (string line in File.ReadAllLines("/proc/cpuinfo"))
                {
                    // A blank line ends a processor block. Stopping only after something has been
                    // collected keeps leading blank lines from ending the scan, so only the first
                    // processor's values are used.
                    if (line.Trim().Length == 0 && sb.Length > 0)
                    {
                        break;
                    }
                    int i = line.IndexOf(':');
                    // The keys cover both x86 and ARM field names. Matching values are
                    // concatenated in file order with no separator.
                    if (i > 0 && keys.Contains(line.Substring(0, i).Trim()))
                    {
                        sb.Append(line.Substring(i + 1).Trim());
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Warn(ex.Message);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 获取主板标识，主板序列号不可读时用厂商和型号加 machine-id
        /// </summary>
        public static string GetMotherBoardId()
        {
            string serial = ReadFirst("/sys/class/dmi/id/board_serial");
            if (serial.Length > 0)
            {
                return serial;
            }
            return ReadFirst("/sys/class/dmi/id/board_vendor") + ReadFirst("/sys/class/dmi/id/board_name") + ReadFirst("/etc/machine-id", "/var/lib/dbus/machine-id");
        }

        /// <summary>
        /// 获取外网IP：请求服务配置文件中 [service] IP_API 指定的地址，从应答中取出IP
        /// </summary>
        public static string GetInternetIp()
        {
            string url = IniAccess.GetString(SysConfig.ServiceConfigFile, "service", "IP_API", "http://127.0.0.1/ip");
            try
            {
                using (WebClient wc = new WebClient())
                {
                    // Takes the first IPv4-shaped run of digits anywhere in the body, so the
                    // service may wrap the address in plain text or markup.
                    Match m = Regex.Match(wc.DownloadString(url), @"\d{1,3}(\.\d{1,3}){3}");
                    return m.Success ? m.Value : string.Empty;
                }
            }
            catch (Exception ex)
            {
                Logger.Warn(ex.Message);
                // Network and HTTP errors are logged and give an empty string, the same result as
                // a reply with no address.
                return string.Empty;
            }
        }

        /// <summary>
        /// Only access and I/O errors are swallowed per file; any other exception type reaches the
        /// caller.
        /// </summary>
        private static string ReadFirst(params string[] files)
        {
            foreach (string file in files)
            {
                try
                {
                    if (File.Exists(file))
                    {
                        string s = File.ReadAllText(file).Trim();
                        if (s.Length > 0)
                        {
                            return s;
                        }
                    }
                }
                catch (UnauthorizedAccessException)
                {
                }
                catch (IOException)
                {
                }
            }
            return string.Empty;
        }
    }
}
