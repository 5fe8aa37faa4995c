/*
 * Starts the desktop application. It installs global exception logging, allows only one running
 * instance, registers skins, and checks a configured update server, handing over to the updater
 * when a newer version is accepted. It then calls FHPrintService.SetupBarCodeFont, restarting when
 * that returns true. Next it sets the zh-CN culture, prepares the local data file, stores the time
 * offset, refreshes settings, and checks that the machine identity matches the one stored on first
 * run. Finally it refreshes logistics company data, clears working trades, and runs the main form
 * after a successful login. Each early return ends the process before the main form exists.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using Garroren.Utility;
using LorbeTix.Forms;
using LorbeTix.Helper;
using log4net;
using LorbeTix.Biz;
using System.Net.Mail;
using System.Diagnostics;
using System.IO;
using System.Net;
using LorbeTix.Controls;
using Garroren.BLL;
using DevExpress.UserSkins;
using DevExpress.Skins;
using LorbeTix.Com;
using Garroren.Utility.Encrypt;
using Top.Api.Util;
using DevExpress.Utils;
using System.Text;
using System.Text.RegularExpressions;
using SoldaRia;
using HttpSimulation = Garroren.Utility.HttpSimulation;

namespace LorbeTix
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        public static Mutex mutex;
        /// <summary>
        /// WinForms needs an STA thread; the attribute sets the apartment, and the check below
        /// tries again if the thread is still not STA.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            //init, Windows7默认不是STA

            if (Thread.CurrentThread.GetApartmentState() != ApartmentState.STA)
                Thread.CurrentThread.TrySetApartmentState(ApartmentState.STA);
            //设置异常处理
            System.Windows.Forms.Application.SetUnhandledExceptionMode(System.Windows.Forms.UnhandledExceptionMode.CatchException);
            // In CatchException mode, UI-thread exceptions go to Application_ThreadException and
            // the app keeps running. Exceptions on other threads reach
            // CurrentDomain_UnhandledException, which cannot keep the process alive when
            // IsTerminating is set.
            System.Windows.Forms.Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            bool isappruning;
            // The out flag is false when a mutex with this name already exists, meaning another
            // instance is running, so this one warns and exits. The mutex is kept in a static
            // field so it stays referenced while the app runs.
            mutex = new Mutex(true, System.Windows.Forms.Application.ProductName + "beldevan", out isappruning);
            if (!isappruning)
            {
                UIHelper.ShowMessage("淘打-多店铺 已经在运行。如要打开新进程，您必须先关闭已存在的 淘打-多店铺 进程。", "淘打提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

            OfficeSkins.Register();
            BonusSkins.Register();
            SkinManager.EnableFormSkins();

            // With Expect100Continue off, HTTP requests with a body send it at once instead of
            // first waiting for a 100-Continue reply.
            System.Net.ServicePointManager.Expect100Continue = false;

            // Update check. Any failure in this block, such as an unreachable server or a version
            // string that cannot be parsed, is swallowed, and startup continues without updating.
            try
            {
                HttpSimulation http = new HttpSimulation();
                string localVersion = IniAccess.GetString(SysConfig.UpdaterSettingFile, "APPLICATION", "version", "0.0.0.0");
                string serverUrl = IniAccess.GetString(SysConfig.UpdaterSettingFile, "UPDATEINFO", "URL", "");

                if (serverUrl != "")
                {
                    string txtContent = http.Get(serverUrl, true, Encoding.UTF8, 5);
                    Regex myRegex = new Regex("<VERSION>(.*?)</VERSION>");
                    Match match = myRegex.Match(txtContent);
                    if (match.Success && !string.IsNullOrEmpty(match.Groups[1].Value))
                    {
                        bool newversion = false;
                        string outVerison = match.Groups[1].Value;
                        Version myVersion = new Version(localVersion);
                        Version outVersion = new Version(outVerison);
                        newversion = (myVersion.CompareTo(outVersion) < 0);
                        if (newversion)
                        {
                            bool UpdateOK = false;
                            bool forceupdate = false;
                            myRegex = new Regex("<FORCEUPDATE>(.*?)</FORCEUPDATE>");
                            match = myRegex.Match(txtContent);
                            if (match.Success && !string.IsNullOrEmpty(match.Groups[1].Value))
                            {
                                // The update is forced only when the FORCEUPDATE text is "true" in
                                // any letter case.
                                forceupdate = match.Groups[1].Value.Equals("true", StringComparison.OrdinalIgnoreCase);
                            }
                            if (!forceupdate)
                            {
                                // An optional update is offered only once NextUpdateTime has
                                // passed. An absent or unparsable value leaves dt at
                                // DateTime.MinValue, so the reminder shows.
                                string dtnexttime = IniAccess.GetString(SysConfig.FXConfigFile, "setting", "NextUpdateTime", DateTime.MinValue.ToString("yyyy-MM-dd HH:mm:ss"));
                                DateTime dt = DateTime.MinValue;
                                DateTime.TryParse(dtnexttime, out dt);
                                if (dt.CompareTo(DateTime.Now) <= 0)
                                {
                                    
                                    FrmUpdateRemind frmnotify = new FrmUpdateRemind()
                                    {
                                        ServerVersion = outVerison,
                                        StartPosition = FormStartPosition.CenterScreen
                                    };
                                    if (frmnotify.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                    {
                                        UpdateOK = true;
                                    }
                                    
                                }
                            }
                            else
                            {
                                // A forced update shows its dialog and goes to the updater
                                // whatever the dialog returns.
                                FrmUpdateRemindForce frmForceNotify = new FrmUpdateRemindForce()
                                {
                                    ServerVersion = outVerison,
                                    StartPosition = FormStartPosition.CenterScreen
                                };
                                frmForceNotify.ShowDialog();
                                UpdateOK = true;
                            }
                            if (forceupdate || UpdateOK)
                            {
                                // The updater is started and Main returns, so this instance ends
                                // before the rest of startup runs.
                                UpdateService.RunUpdater();
                                return;
                            }
                        }
                    }
                }
            }
            catch 
            { 
                //deo nothing here
            }

            // When SetupBarCodeFont returns true, the app waits two seconds, restarts itself, and
            // this run ends.
            if(FHPrintService.SetupBarCodeFont())
            {
                Thread.Sleep(2000);
                Application.Restart();
                return;
            }


            // Both culture settings are fixed to zh-CN for the UI thread, and grid texts come from
            // MyGridLocalizer.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("zh-CN");
            DevExpress.XtraGrid.Localization.GridLocalizer.Active = new MyGridLocalizer();

            string  fdatapath = Path.Combine(SysConfig.RootPath , @"Data\data");
           // If Data\data is missing but Data\db exists, db is copied to data; an existing data
           // file is left untouched.
           if (!File.Exists(fdatapath))
            {
                string fpath = Path.Combine(SysConfig.RootPath, @"Data\db");
                if (File.Exists(fpath))
                    File.Copy(fpath, fdatapath);
            }

            DateTime ct = SMSHelper.GetCenterTime();
            // Stores the difference between the time from SMSHelper.GetCenterTime and the current
            // UTC time in GeneralHandler.DiffTimeLocAndCenter.
            GeneralHandler.DiffTimeLocAndCenter = ct.Subtract(DateTime.UtcNow);


            GeneralHandler.UpdateGarrorenConfig();
            BlackWordsService.UpdateBlackWordsTree();//因为没有加关联  所以顺序无所谓

            // The machine identity is the BIOS, CPU and motherboard ids joined together. The first
            // run stores it as a global setting. On later runs any change in these ids shows a
            // message and exits.
            string computerIdent = UtilHelper.GetBIOSId() + UtilHelper.GetCPUID() + UtilHelper.GetMotherBoardId();
            string oldComputerIdent = UIHelper.GetConfigByKey("ComputerIdent");
            if (string.IsNullOrEmpty(oldComputerIdent))
            {
                UIHelper.SetConfigByKey("ComputerIdent", computerIdent);
            }
            else
            {
                if (oldComputerIdent != computerIdent)
                {
                    UIHelper.ShowMessage("您未使用正确的方式安装淘打，程序即将退出，\r\n请卸载后重新安装，点击确定退出！", "淘打提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }


            #region 增加检查物流商数据是否需要更新

            string hosturl = IniAccess.GetString(SysConfig.UpdaterSettingFile, "DLYCORP", "url", "http://127.0.0.1:8700/version/program/garrorenMulti");
            string urlv = string.Format("{0}/dlycorp_v.txt", hosturl);
            string urlmain = string.Format("{0}/dlycorp.txt", hosturl);

            // Logistics data refresh. When the remote version text is a later date-time than the
            // stored dlycorp_v, dlycorp.txt is downloaded into tmp and DbUpdater applies it. Only
            // after that is the new version written back, so a failure earlier in the sequence is
            // retried on the next start. Errors are shown in a message box and startup continues.
            try
            {
                using (WebClient wc = new WebClient())
                {
                    wc.Encoding = Encoding.UTF8;
                    string new_v = wc.DownloadString(urlv);
                    string local_v = IniAccess.GetString(SysConfig.UpdaterSettingFile, "DLYCORP", "dlycorp_v", "2013-01-01 00:01");
                    if (Convert.ToDateTime(new_v) > Convert.ToDateTime(local_v))
                    {
                        using (WaitDialogForm fm = new WaitDialogForm("正在更新物流公司信息...", "请稍候"))
                        {
                            wc.DownloadFile(urlmain, Path.Combine(SysConfig.RootPath, @"tmp\dlycorp.txt"));
                            DbUpdater ud = new DbUpdater();
                            ud.UpdateDlyCorp();
                            IniAccess.WriteString(SysConfig.UpdaterSettingFile, "DLYCORP", "dlycorp_v", new_v);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                UIHelper.ShowMessage("更新物流公司信息时出错,错误如下：\r\n" + ex.Message, "淘打提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            #endregion 


            #region 清除未处理订单
            Garroren.BLL.Trade daotrade = new Garroren.BLL.Trade();
            // CleanWorkingTrades(false) runs before login on every start.
            daotrade.CleanWorkingTrades(false);
            #endregion


            FrmLogin frmLogin = new FrmLogin();
            frmLogin.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            // Startup continues only on an OK login result; otherwise Main returns and the app
            // exits.
            if (System.Windows.Forms.DialogResult.OK == frmLogin.ShowDialog())
            {
                TdStatHelper.StartupLicMulti();
                frmLogin.Dispose();

                // A waiting form is shown and painted, through Update and DoEvents, while FrmMain
                // is constructed. It is closed before the message loop starts on the main form.
                WaitingForm waiting = new WaitingForm();
                waiting.Show();
                waiting.Update();
                System.Windows.Forms.Application.DoEvents();
                FrmMain frmMain = new FrmMain();
                frmMain.WindowState = FormWindowState.Maximized;
                frmMain.StartPosition = FormStartPosition.CenterScreen;
                waiting.Close();
                System.Windows.Forms.Application.Run(frmMain);

            }
        }

       
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // Logging runs on a background thread, so the handler returns at once; a background
            // thread does not keep the process alive.
            ThreadStart stparam = delegate()
            {
                SendApplicationThreadExceptionMail(e);
            };
            new Thread(stparam) { IsBackground = true }.Start();
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            ThreadStart stparam = delegate()
            {
                SendUnhandledExceptionMail(e);
            };
            new Thread(stparam) { IsBackground = true }.Start();
            // When the runtime is terminating, a plain MessageBox reports the error. The
            // two-second pause lets the background logging thread run before the process ends.
            if (e.IsTerminating)  
            {
                string exceptionText = "发生了未处理的异常，淘打即将退出！";
                Exception ex = e.ExceptionObject as Exception;
                if (ex != null)
                {
                    exceptionText += ("\r\n错误信息：" + ex.Message);
                }
                MessageBox.Show(exceptionText, "淘打提示", MessageBoxButtons.OK);
                Thread.Sleep(2000);
            }
        }

        /// <summary>
        /// 获取外网IP，备用
        /// </summary>
        /// <returns></returns>
        private static string LocalIP()
        {
            return UtilHelper.GetInternetIp();
        }

        /// <summary>
        /// 记录程序未捕获的线程未处理的异常日志
        /// </summary>
        private static void SendApplicationThreadExceptionMail(ThreadExceptionEventArgs e)
        {
            try
            {
                // Writes the product version, exception type, message and stack trace to the
                // log4net logger. Any failure while logging is swallowed, so this thread does not
                // throw.
                var ex = e.Exception;
                string txt = string.Format("淘打多店铺{0}出现应用程序未处理的异常\n异常类型：{1}\n异常消息：{2}\n异常位置：{3}\n", Application.ProductVersion, ex.GetType().Name, ex.Message, ex.StackTrace);
                Logger.Error(txt);
            }
            catch
            {
            }
        }
        /// <summary>
        /// 记录程序未捕获的非UI线程异常日志
        /// </summary>
        private static void SendUnhandledExceptionMail(UnhandledExceptionEventArgs e)
        {
            try
            {
                // Writes the product version, message and stack trace to the logger; any failure
                // is swallowed.
                var ex = e.ExceptionObject as Exception;
                string txt = string.Format("淘打多店铺{0}应用程序非UI线程异常:{1};\n 堆栈信息:{2}", Application.ProductVersion,ex.Message, ex.StackTrace);
                Logger.Error(txt);
            }
            catch
            {
            }
        }

      
        /// <summary>
        /// Logger named after Program's type. Static field initializers run before the class is
        /// first used, so the logger is ready in the handlers above even though it is declared
        /// last.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
