/*
 * Holds process-wide static state for the client: cached settings records, an in-memory buyer
 * blacklist kept per shop, a one-time numeric code, and a configuration document fetched over
 * HTTP. Most cached properties load on first read from the business layer, the app configuration
 * or a local file, keep the result in a static field, and try again on the next read while it is
 * still null. UpdateGarrorenConfig downloads the XML and saves it on a background thread, then
 * calls LoadConfig, which fills the object read by GarrorenConfig and Watermark.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Garroren.Model;
using System.Web.Services.Protocols;
using System.Reflection;
using System.ServiceModel;
using System.Data;
using System.IO;
using Garroren.Utility;
using System.Xml.XPath;
using System.Xml;
using System.Diagnostics;
using LorbeTix.Helper;
using System.Web.Security;
using System.Threading;
using LorbeTix.Data;
using log4net;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Security.Cryptography;
using Newtonsoft.Json;
using HttpSimulation = Garroren.Utility.HttpSimulation;

namespace LorbeTix.Biz
{
    class GeneralHandler
    {
        static readonly ILog Logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 提供给客户端检测调用，当前的验证码。
        /// 注：程序启动，初始化了一个随机的验证码，并且保持本次启动程序此验证码唯一。
        /// </summary>
        internal static int SMSRegValidCode
        {
            get
            {
                // Zero marks the code as not yet made; the formula below never yields zero, so the
                // code is created once and reused for the rest of the run.
                if (_smsRegValidCode == 0)
                {
                    byte[] bytes = new byte[4];
                    using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
                    {
                        rng.GetBytes(bytes);
                    }
                    // Four random bytes form an unsigned integer whose remainder modulo 899999
                    // lies in 0..899998, so the code always has six digits, from 100000 to 999998;
                    // a remainder of 42 gives 100042.
                    _smsRegValidCode = 100000 + (int)(BitConverter.ToUInt32(bytes, 0) % 899999);
                }

                return _smsRegValidCode;
            }
        }

        static SMSPassportInfo _smsPassportInfo = null;

        private static TdAuthInfo _tdAuthInfo = null;

        public static TdAuthInfo TdAuthInfo
        {
            get
            {
                // If Get returns null the field stays null and the next read queries again; the
                // setter only replaces the cached record.
                if (_tdAuthInfo == null)
                {
                    Garroren.BLL.TdAuth tdAuth = new Garroren.BLL.TdAuth();
                    _tdAuthInfo = tdAuth.Get();
                }
                return _tdAuthInfo;
            }
            set { _tdAuthInfo = value; }
        }

        private static EmsPrintSettingInfo _emsPrintSettingInfo;

        public static EmsPrintSettingInfo EmsPrintSettingInfo
        {
            get 
            {
                if (_emsPrintSettingInfo == null)
                {
                    // The EmsPrintSetting entry is parsed as JSON; an empty entry or a parse error
                    // (which is logged) leaves null, so each later read tries again.
                    try
                    {
                        string setting = UIHelper.GetConfigByKey("EmsPrintSetting");
                        if (!string.IsNullOrEmpty(setting))
                        {
                            _emsPrintSettingInfo = JsonConvert.DeserializeObject<EmsPrintSettingInfo>(setting);
                        }
                    }
                    catch (Exception e)
                    {
                        GeneralHandler.Logger.Error(e.ToString());
                    }
                }

                return _emsPrintSettingInfo;
            }
            set { _emsPrintSettingInfo = value; }
        }

        /// <summary>
        /// 将买家设置为黑名单买家
        /// </summary>
        /// <param name="shopInfo"></param>
        /// <param name="buyerIdent"></param>
        public static void SetBlackBuyer(ShopInfo shopInfo, string buyerIdent)
        {
            // The shop key is the text of ShopType followed by ShopIdent, so type 1 with ident abc
            // gives "1abc"; GetBlackBuyer and ClearBlackBuyerByShopIndent build the same key from
            // their own arguments.
            string shopKey = shopInfo.ShopType + shopInfo.ShopIdent;//店铺标识
            Dictionary<string, bool> drtBuyers;
            if (_drtBlackBuyer.ContainsKey(shopKey))
            {
                drtBuyers = _drtBlackBuyer[shopKey];
            }
            else
            {
                drtBuyers = new Dictionary<string, bool>();
                _drtBlackBuyer.Add(shopKey, drtBuyers);
            }

            // A buyer already listed is ignored; only key presence matters, the value is always
            // true.
            if (!drtBuyers.ContainsKey(buyerIdent))
            {
                drtBuyers.Add(buyerIdent, true);
            } 
        }


        /// <summary>
        /// Maps shop key to the set of blacklisted buyer identifiers; it lives only in memory and
        /// starts empty on each run.
        /// </summary>
        private static Dictionary<string, Dictionary<string, bool>> _drtBlackBuyer = new Dictionary<string, Dictionary<string, bool>>();
        
        /// <summary>
        /// 检查当前买家是否是黑名单用户
        /// </summary>
        /// <returns></returns>
        public static bool GetBlackBuyer(TradeInfo tradeInfo, string buyerIdent)
        {
            //店铺标识
            string shopKey = tradeInfo.ShopType + tradeInfo.ShopIdent;
            // True only when both the shop key from the trade and the buyer identifier are
            // present; an unknown shop gives false.
            if (_drtBlackBuyer.ContainsKey(shopKey) && _drtBlackBuyer[shopKey].ContainsKey(buyerIdent))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 清空通过标识的列表
        /// </summary>
        /// <param name="shopInfo"></param>
        public static void ClearBlackBuyerByShopIndent(ShopInfo shopInfo)
        {
            string shopKey = shopInfo.ShopType + shopInfo.ShopIdent;
            // Only the inner set is emptied and the shop key stays; a shop never added is ignored.
            if (_drtBlackBuyer.ContainsKey(shopKey))
            {
                _drtBlackBuyer[shopKey].Clear();
            }
        }

        public static SMSPassportInfo SMSPassportInfo
        {
            get
            {
                if (_smsPassportInfo == null)
                {
                    Garroren.BLL.SMSPassport sp = new Garroren.BLL.SMSPassport();
                    _smsPassportInfo = sp.GetSMSPassport();
                }

                return _smsPassportInfo;
            }
            set { _smsPassportInfo = value; }
        }

        public static System.TimeSpan DiffTimeLocAndCenter = new System.TimeSpan(0);

        public static readonly string BackShopKey = "-BlackKey";

        public static void SetupReportViewer()
        {
            // The presence of this installer under the Windows directory's .NET Framework 2.0
            // folder is taken to mean ReportViewer is installed.
            string installFile = Path.Combine(
                    Environment.GetEnvironmentVariable("windir"),
                    @"Microsoft.NET\Framework\v2.0.50727\Microsoft Report Viewer Redistributable 2005\ReportViewer.msi");

            if (!File.Exists(installFile))
            {
                UIHelper.ShowMessage("检测到你没有安装ReportViewer，程序需要安装ReportViewer才能正常查看报表，请不要跳过，点击确定进行安装！");
                string file = Path.Combine(Path.GetTempPath(), "ReportViewer.exe");
                try
                {
                    // A copy already in the temp folder is reused; otherwise the bundled setup is
                    // copied there. The installer is started through the shell without waiting,
                    // and any copy or launch error is only shown.
                    if (!File.Exists(file))
                    {
                        string settingFile = Path.Combine(Application.StartupPath, @"setup\ReportViewer\ReportViewer.exe");
                        File.Copy(settingFile, file);
                    }
                    Process.Start(new ProcessStartInfo() { FileName = file, UseShellExecute = true });
                }
                catch (Exception err)
                {
                    UIHelper.ShowMessage(err.Message);
                }
            }
        }

        public static string GetMD5(string originalKey)
        {
            // Returns the MD5 digest as 32 lowercase hex characters; ToLower turns the helper's
            // uppercase hex into lowercase.
            return FormsAuthentication.HashPasswordForStoringInConfigFile(originalKey, "md5").ToLower();
        }

        /// <summary>
        /// Read once from the updater's INI file, section CONFIG, key url, with a local default
        /// when the key is absent.
        /// </summary>
        public static readonly string GarrorenConfigUrl = IniAccess.GetString(SysConfig.UpdaterSettingFile, "CONFIG", "url", "http://127.0.0.1:8700/login/AppConfig.xml");

        public static GarrorenConfigInfo _garrorenConfig = null;

        private static string _configFile = Path.Combine(SysConfig.RootPath, "GarrorenConfig.xml");

        private static int _smsRegValidCode = 0;//启动程序生成的验证码

        public static void UpdateGarrorenConfig()
        {
            // Runs on a background thread, so the caller is not blocked and the thread does not
            // keep the process alive on exit.
            ThreadStart ts = () =>
            {
                try
                {
                    HttpSimulation sim = new HttpSimulation(null);

                    // The r parameter is today's date in ticks, so the URL changes once a day and
                    // stays the same within that day.
                    string xml = sim.Get(GarrorenConfigUrl + "?r=" + DateTime.Today.Ticks, true, Encoding.UTF8, 10);
                    if (!string.IsNullOrEmpty(xml))
                    {
                        XmlDocument document = new XmlDocument();
                        // With no resolver, LoadXml does not fetch external resources named in the
                        // downloaded document.
                        document.XmlResolver = null;
                        document.LoadXml(xml);

                        document.PreserveWhitespace = true;
                        // Attributes are reset to Normal so Save can overwrite a read-only copy.
                        if (File.Exists(_configFile))
                        {
                            File.SetAttributes(_configFile, FileAttributes.Normal);
                        }

                        document.Save(_configFile);

                        // Reloading from the saved file refreshes GarrorenConfig; an empty
                        // response is ignored, and a download or parse error is only logged,
                        // leaving file and cached object unchanged.
                        LoadConfig();
                    }
                }
                catch (Exception ex)
                {
                    GeneralHandler.Logger.Error(ex.ToString());
                }
            };

            Thread thread = new Thread(ts);
            thread.IsBackground = true;
            thread.Start();
        }

        public static GarrorenConfigInfo GarrorenConfig
        {
            get
            {
                // Each read retries while null, so the object appears once a file has been saved.
                if (_garrorenConfig == null)
                {
                    LoadConfig();
                }
                return _garrorenConfig;
            }
        }

        /// <summary>
        /// A missing file or any deserialization error is silently ignored and keeps the previous
        /// object, which may be null.
        /// </summary>
        private static void LoadConfig()
        {
            try
            {
                if (File.Exists(_configFile))
                {
                    using (TextReader reader = new StreamReader(_configFile))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(GarrorenConfigInfo));
                        object config = serializer.Deserialize(reader);

                        if (config is GarrorenConfigInfo)
                        {
                            _garrorenConfig = config as GarrorenConfigInfo;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        public static string Watermark
        {
            get
            {
                // Falls back to the built-in text when no configuration is loaded or its
                // ExpressWaybill watermark is null, empty or whitespace.
                if (GarrorenConfig == null || GarrorenConfig.Watermark.ExpressWaybill == null || GarrorenConfig.Watermark.ExpressWaybill.Trim().Length == 0)
                {
                    return "单据打印工具-www.vendor.example";
                }
                else
                {
                    return GarrorenConfig.Watermark.ExpressWaybill;
                }
            }
        }
    }
}
