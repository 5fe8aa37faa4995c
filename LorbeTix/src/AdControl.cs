/*
 * Shows a single text link as an advertisement. Once the control's window handle exists, a
 * thread-pool task fetches the ad from a URL in the updater settings file and marshals its text
 * and link back to the UI thread. A click opens the stored link only after an ad has loaded.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Garroren.Utility;
using LorbeTix.Biz;
using LorbeTix.Helper;

namespace LorbeTix
{
    /// <summary>
    /// 主窗口右上角的广告：从广告地址（settings.ini [AD] url）取广告，点击打开广告链接
    /// </summary>
    public class AdControl : UserControl
    {
        private LinkLabel lnkAd = new LinkLabel();
        private string _link;

        public AdControl()
        {
            this.Size = new Size(280, 80);
            this.BackColor = Color.Transparent;
            lnkAd.Dock = DockStyle.Fill;
            lnkAd.TextAlign = ContentAlignment.MiddleCenter;
            lnkAd.LinkClicked += delegate
            {
                if (!string.IsNullOrEmpty(_link))
                {
                    WebHelper.OpenUrl(_link);
                }
            };
            this.Controls.Add(lnkAd);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Loading waits for the handle because BeginInvoke needs one. The fetch runs off the
            // UI thread so a slow server does not freeze the window.
            ThreadPool.QueueUserWorkItem(state => LoadAd());
        }

        private void LoadAd()
        {
            string url = IniAccess.GetString(Garroren.Utility.SysConfig.UpdaterSettingFile, "AD", "url", "http://127.0.0.1:8700/ad");
            AdsInfo ads = AssociatedAds.GetAdsInfo(url);
            // With no ad, empty content or a disposed control, the link keeps its empty text and
            // _link stays unset.
            if (ads == null || string.IsNullOrEmpty(ads.content) || this.IsDisposed)
            {
                return;
            }
            // Control properties must be set on the UI thread, so both values are assigned inside
            // the marshalled delegate.
            this.BeginInvoke(new MethodInvoker(() =>
            {
                _link = ads.link;
                lnkAd.Text = ads.content;
            }));
        }
    }
}
