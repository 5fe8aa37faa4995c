/*
 * Opens web addresses and chat links by starting external processes. Most methods catch start
 * failures and show the error in a message box, while GoUrlDefault ignores them. GoUrl starts
 * Internet Explorer and returns the handle of its main window.
 */
namespace LorbeTix.Helper
{
  using System;
  using System.Diagnostics;
  using System.IO;
  using System.Windows.Forms;
  using Garroren.BLL;
  using Garroren.Utility;

  class WebHelper
  {
    #region 打开系统IE
    /// <summary>
    /// 打开网址
    /// </summary>
    /// <param name="url"></param>
    /// <returns></returns>
    [Obsolete("打开网页，请调用 OpenUrl 方法。")]
    public static IntPtr GoUrl(string url)
    {
      ProcessStartInfo psi = new ProcessStartInfo("iexplore.exe", "\"" + url + "\"");
      psi.Verb = "open";
      psi.UseShellExecute = true;
      Process p = Process.Start(psi);
      return p.MainWindowHandle;
    }
    #endregion


    public static void GoUrlDefault(string url)
    {
      try
      {
        // Explorer is taken from the Windows directory, and the URL is quoted so spaces stay one
        // argument.
        string IE = System.IO.Path.Combine(PlatformHelper.GetWindowDir(), "explorer.exe");
        ProcessStartInfo psi = new ProcessStartInfo(IE, "\"" + url + "\"");
        psi.Verb = "open";
        psi.UseShellExecute = true;
        Process.Start(psi);
      }
      catch (Exception ex)
      {
        string msg = ex.Message;
      }
    }

    public static void OpenUrl(string strUrl)
    {
      try
      {
        // Lets the shell open the URL with its default handler; only if that throws is Internet
        // Explorer tried directly.
        Process.Start(strUrl);
      }
      catch
      {
        try
        {
          Process.Start("iexplore.exe", strUrl);
        }
        catch (Exception ex)
        {
          UIHelper.ShowMessage(ex.Message, "打开网页出错", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
      }      
    }

    public static void OpenHelpWW(string ww)
    {
      try
      {
        Process.Start(new ProcessStartInfo("iexplore.exe")
        {
          Arguments = string.Format("http://amos1.taobao.com/msg.ww?v=2&uid={0}&s=2", Garroren.Utility.HttpSimulation.UrlEncode(ww)),
          WindowStyle = ProcessWindowStyle.Hidden//隐藏窗体
        });
      }
      catch (Exception ex)
      {
        UIHelper.ShowMessage(ex.Message, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
    }

    public static void OpenHelpQQ(string qq)
    {
      try
      {
        Process.Start(new ProcessStartInfo()
        {
          FileName = "iexplore.exe",
          Arguments = string.Format("tencent://message/?uin={0}&fromuserid=no&touserid=no&unionid=72000106&WebSiteName=拍拍网&Service=19&sigT=YOUR_SIG_T&sigU=YOUR_SIG_U", qq),
          WindowStyle = ProcessWindowStyle.Hidden//隐藏窗体
        });
      }
      catch (Exception ex)
      {
        UIHelper.ShowMessage(ex.Message, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
    }
  }
}
