/*
 * Runs the PaiPai trade download twice through the shop list window and checks that the second run
 * adds no rows. A background thread keeps posting work to the UI thread through a hidden control's
 * handle. That work presses OK on the download dialog and closes the result form, which sets a
 * flag shared with the main loop. The main loop pumps messages until the flag is set. The poster
 * thread is started before DownloadTrades so it can answer whatever forms that call opens.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Garroren.BLL;
using LorbeTix.Biz;
using LorbeTix.Data;
using LorbeTix.PaiPai;
using Xunit;

namespace LorbeTix.Tests
{
    /// <summary>下载订单（FrmShopList.DownloadTrades）：下载窗口确定后，下载器把交易存入订单列表。</summary>
    [Collection("Database")]
    public class DownloadTests : IClassFixture<OnlineServer>
    {
        [Fact]
        public void PaiPai_DownloadTradesTwiceAddsNoDuplicates()
        {
            // Drops any earlier login for this shop, so the list holds exactly one entry before
            // the new one is added.
            UserService.LoginUsers.RemoveAll(l => l.ShopType == "PaiPai" && l.ShopIdent == "10001");
            LoginInfo login = new LoginInfo { ShopType = "PaiPai", ShopIdent = "10001", ShopName = "10001", ApiLicence = "UIN=10001|||SPID=|||SECKEY=|||TOKEN=pp-token-1", Status = "已登录", FilterWords = "" };
            UserService.LoginUsers.Add(login);
            // Counts the stored trades for shop 10001; the count is taken after each round, and
            // equal counts show the second download inserted nothing.
            Func<int> count = () => new Trade().GetModelList("[ShopType] = 'PaiPai' AND [ShopIdent] = '10001'").Count;
            int[] counts = new int[2];
            Control ui = new Control();
            // Reading Handle creates the window handle; BeginInvoke on a control without one
            // throws.
            IntPtr handle = ui.Handle;
            for (int i = 0; i < 2; i++)
            {
                // 用户在下载窗口按确定，下载结束后关闭结果提示
                bool done = false;
                new Thread(() =>
                {
                    // Polls every 200 ms for at most 60 seconds, stopping as soon as done is set.
                    for (DateTime until = DateTime.Now.AddSeconds(60); !done && DateTime.Now < until; Thread.Sleep(200))
                    {
                        ui.BeginInvoke(new MethodInvoker(() =>
                        {
                            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                            {
                                // btnOK_Click is private, so reflection calls it the way a button
                                // press would.
                                if (f is FrmDownPPOrder)
                                    f.GetType().GetMethod("btnOK_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { f, EventArgs.Empty });
                                else if (f.Text == "下载订单")
                                    f.BeginInvoke(new MethodInvoker(() => { done = true; f.Close(); }));
                            }
                        }));
                    }
                }) { IsBackground = true }.Start();
                FrmShopList.Instance.DownloadTrades(login);
                // DoEvents lets the delegates posted by the poster thread run on this thread.
                for (DateTime until = DateTime.Now.AddSeconds(60); !done && DateTime.Now < until; Thread.Sleep(50))
                {
                    Application.DoEvents();
                }
                Assert.True(done, "download did not end");
                counts[i] = count();
            }
            ui.Dispose();
            // A known trade number from the download must be stored after the two rounds.
            Assert.NotNull(new Trade().GetByTradeNo("PaiPai", "10001", "10001-20130101-0002"));
            Assert.Equal(counts[0], counts[1]);
        }
    }
}
