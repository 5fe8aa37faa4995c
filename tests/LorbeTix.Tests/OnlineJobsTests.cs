/*
 * Runs the program's online jobs against a local server that loads data.json: order download for
 * TaoBao, PaiPai and QQBuy, offline shipping, batch rating and SMS sending. The OnlineServer
 * fixture starts that server once for the class and stops it at the end. Each test registers a
 * shop in UserService.LoginUsers. It then drives a download class through its events, or a form's
 * private handlers through reflection, and checks the local rows through Trade and Order and the
 * server's JSON through Find. The tests that change server state try twice within one test,
 * checking both the first result and the refused repeat.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Garroren.BLL;
using Garroren.Model;
using Garroren.Utility;
using LorbeTix.Biz;
using LorbeTix.Data;
using Newtonsoft.Json.Linq;
using ShopServer;
using Xunit;

namespace LorbeTix.Tests
{
    /// <summary>
    /// The stand-in server on the ports that the shipped settings name (settings.ini and service.ini beside the
    /// program, and the PaiPaiServerUrl and QQBuyApiUrl defaults): 127.0.0.1:8090 and 8091.
    /// </summary>
    public class OnlineServer : IDisposable
    {
        public OnlineServer()
        {
            // The server reads data.json from the program root and listens on the two ports the
            // settings name; xUnit creates this fixture once for the test class and disposes it
            // after the class's last test.
            Server.Start(Path.Combine(SysConfig.RootPath, "data.json"), 8090, 8091);
        }

        public void Dispose()
        {
            Server.Stop();
        }
    }

    [Collection("Database")]
    public class OnlineJobsTests : IClassFixture<OnlineServer>
    {
        /// <summary>
        /// Any earlier entry for the same shop type and ident is removed first, so repeated calls
        /// keep a single entry carrying the latest licence. The added object is returned so that
        /// callers pass on that same instance.
        /// </summary>
        private static LoginInfo Login(string shopType, string ident, string licence)
        {
            // 程序只处理已添加的店铺（UserService.LoginUsers）
            UserService.LoginUsers.RemoveAll(l => l.ShopType == shopType && l.ShopIdent == ident);
            LoginInfo login = new LoginInfo { ShopType = shopType, ShopIdent = ident, ShopName = ident, ApiLicence = licence, Status = "已登录", FilterWords = "" };
            UserService.LoginUsers.Add(login);
            return login;
        }

        private static LoginInfo TaoBao(string session)
        {
            // The session value chosen by the test is what the server sees; the "expired" test
            // relies on this to get a refused session.
            return Login("TaoBao", "tb_seller", Security.EncryptDES("top_session=" + session + "&taobao_user_nick=tb_seller"));
        }

        private static JToken Find(string platform, string list, string key, string value)
        {
            // Server.Data is locked because the server updates it from its own threads; First
            // throws when no entry matches.
            lock (Server.Data) return Server.Data[platform][list].First(t => (string)t[key] == value);
        }

        /// <summary>Runs one of the program's download classes as FrmShopList starts it and waits for its end.</summary>
        private static string Download(Action<DownloadCompleteHandler, DownloadErrorHandler> start)
        {
            string result = null;
            ManualResetEvent done = new ManualResetEvent(false);
            // The job thread calls one of these handlers. It writes result before Set, so the
            // value can be read once WaitOne returns; the text starts with OK or ERR, followed by
            // DownloadStatus.
            start(e => { result = "OK " + e.DownloadStatus; done.Set(); }, e => { result = "ERR " + e.DownloadStatus; done.Set(); });
            // Waits at most 60 seconds; a job that never raises either event fails here instead of
            // hanging the test.
            Assert.True(done.WaitOne(60000), "download did not end");
            return result;
        }

        [Fact]
        public void TaoBao_DownloadsTradesIntoOrderList()
        {
            string result = Download((complete, error) =>
            {
                TBDownOrderApi api = new TBDownOrderApi { LoginInfo = TaoBao("tb-session-1"), EndCreated = DateTime.Now, StartCreated = DateTime.Now.AddMonths(-1) };
                api.DownloadComplete += complete;
                api.DownloadError += error;
                api.StartDownload();
            });
            Assert.StartsWith("OK", result);
            TradeInfo trade = new Trade().GetByTradeNo("TaoBao", "tb_seller", "2013000001");
            Assert.NotNull(trade);
            Assert.Equal("WAIT_SELLER_SEND_GOODS", trade.State);
            Assert.NotEmpty(new Order().GetModelList(string.Format("[TradeId] = {0}", trade.TradeId)));
        }

        [Fact]
        public void TaoBao_RefusedSessionReportsError()
        {
            string result = Download((complete, error) =>
            {
                TBDownOrderApi api = new TBDownOrderApi { LoginInfo = TaoBao("expired"), EndCreated = DateTime.Now, StartCreated = DateTime.Now.AddMonths(-1) };
                api.DownloadComplete += complete;
                api.DownloadError += error;
                api.StartDownload();
            });
            Assert.StartsWith("ERR", result);
            // The error status must contain "27".
            Assert.Contains("27", result);
        }

        [Fact]
        public void PaiPai_DownloadsDealsIntoOrderList()
        {
            string result = Download((complete, error) =>
            {
                // The licence fields are separated by "|||", and PaiPai passes its token in TOKEN.
                // EndCreated lies one hour ahead, so deals created right up to now still fall
                // inside the window.
                PPDownOrderApi api = new PPDownOrderApi { LoginInfo = Login("PaiPai", "10001", "UIN=10001|||SPID=|||SECKEY=|||TOKEN=pp-token-1"),
                    StatusList = new List<string> { "DS_WAIT_BUYER_PAY", "DS_WAIT_SELLER_DELIVERY" }, StartCreated = DateTime.Now.AddMonths(-1), EndCreated = DateTime.Now.AddHours(1) };
                api.DownloadComplete += complete;
                api.DownloadError += error;
                api.StartDownload();
            });
            Assert.StartsWith("OK", result);
            TradeInfo trade = new Trade().GetByTradeNo("PaiPai", "10001", "10001-20130101-0001");
            Assert.NotNull(trade);
            Assert.Equal("20001", trade.BuyerIdent);
            // Deal 0003 is in none of the two StatusList states, so it must not be stored; the
            // PaiPai rating test below finds it as a finished deal.
            Assert.Null(new Trade().GetByTradeNo("PaiPai", "10001", "10001-20130101-0003"));
        }

        [Fact]
        public void QQBuy_DownloadsDealsIntoOrderList()
        {
            // 商品库里有简称的宝贝：子订单名用简称，原名仍是站点上的标题
            new Goods().Add(new GoodsInfo { ShopType = "QQBuy", ShopIdent = "855006109", ItemCode = "QQI0001", OriginalName = "羽绒服 黑色", ShortName = "羽绒服简称" });
            string result = Download((complete, error) =>
            {
                // QQBuy carries its token in the SECKEY field, not in TOKEN as PaiPai does.
                QQBuyDownOrderApi api = new QQBuyDownOrderApi { LoginInfo = Login("QQBuy", "855006109", "UIN=855006109|||SPID=|||SECKEY=qq-token-1|||TOKEN="),
                    StatusList = new List<string> { "STATE_WAIT_SHIPPING" }, StartCreated = DateTime.Now.AddMonths(-1), EndCreated = DateTime.Now.AddHours(1) };
                api.DownloadComplete += complete;
                api.DownloadError += error;
                api.StartDownload();
            });
            Assert.StartsWith("OK", result);
            TradeInfo trade = new Trade().GetByTradeNo("QQBuy", "855006109", "QQ20130101000001");
            Assert.NotNull(trade);
            Assert.Equal("30001", trade.BuyerIdent);
            OrderInfo order = new Order().GetModelList(string.Format("[TradeId] = {0}", trade.TradeId)).Single();
            Assert.Equal(new[] { "羽绒服简称", "羽绒服 黑色" }, new[] { order.ItemName, order.OriginalName });
        }

        /// <summary>FrmDelivery: 指定物流公司、自己联系物流，发货后站点上的交易为已发货；已发货的不再发。</summary>
        [Fact]
        public void TaoBao_ShipsTradeOfflineOnce()
        {
            Func<string, int> ship = billNo =>
            {
                // The call reuses the local trade when one exists, from a download or the first
                // call, and otherwise builds one waiting for shipment.
                TradeInfo trade = new Trade().GetByTradeNo("TaoBao", "tb_seller", "2013000003") ?? new TradeInfo { TradeNo = "2013000003", ShopType = "TaoBao", ShopIdent = "tb_seller",
                    BuyerIdent = "b", State = "WAIT_SELLER_SEND_GOODS", CreateTime = DateTime.Now, LastUpdateTime = DateTime.Now, EndTime = DateTime.Now, PayTime = DateTime.Now, ConsignTime = DateTime.Now };
                // A TradeId of 0 marks a trade that is not yet stored; Add returns the new id.
                if (trade.TradeId == 0) trade.TradeId = new Trade().Add(trade);
                trade.DlyBillNo = billNo;
                // Resets the status to 0 before each run so that the wait below can see the form
                // change it.
                trade.ShipStatus = 0;
                using (FrmDelivery frm = new FrmDelivery())
                {
                    frm.Show();
                    frm.InitChoice(TaoBao("tb-session-1"), new List<TradeInfo> { trade }, DeliveryType.Assign);
                    ((RadioGroup)Field(frm, "rgDlyType")).SelectedIndex = 1;
                    ((RadioGroup)Field(frm, "rgLogiType")).SelectedIndex = 1;
                    ComboBoxEdit corps = (ComboBoxEdit)Field(frm, "cmbDlyCorp");
                    corps.SelectedItem = corps.Properties.Items.Cast<object>().OfType<DlyCorpInfo>().First(c => c.TBCode == "YTO");
                    // The form updates the same trade object it was given, and the loop reads it.
                    // The loop pumps messages until ShipStatus leaves 0 and the form is no longer
                    // processing, or 30 seconds pass.
                    frm.GetType().GetMethod("btnOK_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { frm, EventArgs.Empty });
                    for (DateTime until = DateTime.Now.AddSeconds(30); DateTime.Now < until && (trade.ShipStatus == 0 || frm.IsProcessing); Thread.Sleep(50))
                    {
                        Application.DoEvents();
                    }
                    frm.Close();
                }
                return trade.ShipStatus;
            };

            // The first shipment must give status 1, both on the object and in the local table. It
            // must also move the server's trade to the buyer-confirm state and record this bill
            // number.
            Assert.Equal(1, ship("3680000123"));
            Assert.Equal(1, new Trade().GetByTradeNo("TaoBao", "tb_seller", "2013000003").ShipStatus);
            JToken remote = Find("taobao", "trades", "tid", "2013000003");
            Assert.Equal("WAIT_BUYER_CONFIRM_GOODS", (string)remote["status"]);
            Assert.Equal("3680000123", (string)remote["shipping"]["out_sid"]);
            // 已发货的交易再发：不再调用发货接口，记为重复发货（4）
            Assert.Equal(4, ship("3680000999"));
            // After the refused repeat, the server still holds the first bill number, so the
            // shipping call was not made again.
            Assert.Equal("3680000123", (string)Find("taobao", "trades", "tid", "2013000003")["shipping"]["out_sid"]);
        }

        /// <summary>批量好评（FrmTBTradeRate 打开 FrmTBTradeRateSetting）：站点上已完成的交易记下卖家的评价，再评不成。</summary>
        [Fact]
        public void TaoBao_RatesFinishedTradeOnce()
        {
            Func<List<PaiPai.MyTrade>> rate = () =>
            {
                // SuccessTradeList starts empty, and the form adds each trade it rates to it.
                using (PaiPai.FrmTBTradeRateSetting frm = new PaiPai.FrmTBTradeRateSetting { LoginInfor = TaoBao("tb-session-1"),
                    TradeList = new List<PaiPai.MyTrade> { new PaiPai.MyTrade(new Top.Api.Domain.Trade { Tid = 2013000004 }) }, SuccessTradeList = new List<PaiPai.MyTrade>() })
                using (new DialogCloser())
                {
                    frm.Show();
                    ((MemoEdit)Field(frm, "txtContent")).Text = "好评";
                    frm.GetType().GetMethod("btnOK_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { frm, EventArgs.Empty });
                    return frm.SuccessTradeList;
                }
            };

            // The first run rates the one trade and records "good" on the server; the second run
            // finds it already rated and adds nothing.
            Assert.Single(rate());
            Assert.Equal("good", (string)Find("taobao", "trades", "tid", "2013000004")["seller_rate"]["result"]);
            Assert.Empty(rate());
        }

        /// <summary>
        /// 拍拍批量好评：FrmTBTradeRate 找出卖家未评的已完成交易及其商品标题；评了焦点所在的第二笔，再找（表格仍绑着原列表）只剩另一笔，且可点选。
        /// </summary>
        [Fact]
        public void PaiPai_FindsUnratedFinishedDeals_RatedDealLeaves()
        {
            // The current shop is set before the form is created, and the setting form below gets
            // the same login.
            UserService.CurrentShop = Login("PaiPai", "10001", "UIN=10001|||SPID=|||SECKEY=|||TOKEN=pp-token-1");
            using (PaiPai.FrmTBTradeRate frm = new PaiPai.FrmTBTradeRate())
            using (new DialogCloser())
            {
                frm.Show();
                DevExpress.XtraGrid.GridControl grid = (DevExpress.XtraGrid.GridControl)Field(frm, "gridControl1");
                DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)grid.MainView;
                Func<List<PaiPai.MyPPTrade>> find = () =>
                {
                    // The click handler starts the _threadDownload thread, so that field is read
                    // after the call. Messages are pumped until the thread ends or 30 seconds
                    // pass, and the grid's data source is then returned.
                    frm.GetType().GetMethod("btnDownload_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { frm, EventArgs.Empty });
                    Thread worker = (Thread)Field(frm, "_threadDownload");
                    for (DateTime until = DateTime.Now.AddSeconds(30); DateTime.Now < until && worker.IsAlive; Thread.Sleep(20)) Application.DoEvents();
                    return (List<PaiPai.MyPPTrade>)grid.DataSource;
                };

                // ToList copies the list, because the grid may keep the list object it is bound
                // to. Titles are sorted so the check does not depend on the server's order.
                List<PaiPai.MyPPTrade> deals = find().ToList();
                Assert.Equal(new[] { "10001-20130101-0003 牛仔裤 蓝色", "10001-20130101-0004 棉麻衬衫 白色" }, deals.Select(t => t.DealCode + " " + t.Title).OrderBy(t => t));
                // Row handle 1 is the second row; that deal is the one rated below.
                view.FocusedRowHandle = 1;
                PaiPai.MyPPTrade second = (PaiPai.MyPPTrade)view.GetFocusedRow();
                using (PaiPai.FrmTBTradeRateSetting rate = new PaiPai.FrmTBTradeRateSetting { LoginInfor = UserService.CurrentShop,
                    PPtradeList = new List<PaiPai.MyPPTrade> { second }, SuccessPPtradeList = new List<PaiPai.MyPPTrade>() })
                {
                    rate.Show();
                    ((MemoEdit)Field(rate, "txtContent")).Text = "好评";
                    rate.GetType().GetMethod("btnOK_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(rate, new object[] { rate, EventArgs.Empty });
                }
                // The new search must list the earlier deals minus the rated one, in the same
                // order.
                Assert.Equal(deals.Where(t => t != second).Select(t => t.DealCode), find().Select(t => t.DealCode));
                // 点余下的那笔：焦点行即数据源的当前位置
                view.FocusedRowHandle = 0;
                // Focusing row 0 must move the data source's current position to 0, which is what
                // lets the remaining deal be picked.
                Assert.Equal(0, grid.BindingContext[grid.DataSource].Position);
            }
        }

        [Fact]
        public void Sms_SendsThroughEnterpriseAccount()
        {
            // One message to one phone must lower the account balance by exactly 1.
            int before = (int)Find("sms", "accounts", "passport_id", "sms_user")["balance"];
            Assert.True(SMSHelper.SendSMSByEnterprise("sms_user", "sms-pass", "lic", new List<SMSContentInfo> { new SMSContentInfo { phones = "13800000001", content = "您的宝贝已发货【测试小店】" } },
                SMSHelper.SendType.FanOut, false));
            Assert.Equal(before - 1, (int)Find("sms", "accounts", "passport_id", "sms_user")["balance"]);
            // A wrong password makes the send return false.
            Assert.False(SMSHelper.SendSMSByEnterprise("sms_user", "wrong", "lic", new List<SMSContentInfo> { new SMSContentInfo { phones = "13800000001", content = "x" } },
                SMSHelper.SendType.FanOut, false));
        }

        /// <summary>
        /// Reads a private instance field by name; GetValue throws a NullReferenceException if no
        /// field has that name.
        /// </summary>
        private static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }
    }
}
