/*
 * Walks the start path through the program's forms. A custom shop is saved in FrmShopEdit and
 * chosen in FrmLogin. The main window then opens with its menus, bars and an order list that holds
 * a trade stored for that shop. Field reads private members by reflection, and Pump runs twenty
 * rounds of pending messages after each step. Two smaller tests check that
 * LoginInfoCollection.PushOne replaces an entry for the same shop regardless of letter case, and
 * that a refused licence registration stores nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Garroren.BLL;
using Garroren.Model;
using Garroren.Utility;
using LorbeTix.Biz;
using LorbeTix.Data;
using LorbeTix.Forms;
using Xunit;

namespace LorbeTix.Tests
{
    /// <summary>The start path as Program.Main joins it: add a shop, sign in, enter the main window.</summary>
    [Collection("Database")]
    public class StartTests
    {
        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static void Pump()
        {
            // A fixed twenty rounds of DoEvents, not a wait on any condition.
            for (int i = 0; i < 20; i++) Application.DoEvents();
        }

        [Fact]
        public void Start_AddShopLoginAndOpenMainWindow()
        {
            // 添加自定义店铺 -> FrmShopEdit 保存
            FrmShopEdit edit = new FrmShopEdit { ActType = ActionType.Add, IsCustomize = true };
            edit.Show();
            Pump();
            Field<Control>(edit, "txtShopName").Text = "启动测试店";
            Field<Control>(edit, "txtAddr").Text = "文三路 1 号";
            Field<Control>(edit, "txtZip").Text = "310012";
            Field<Control>(edit, "txtSenderName").Text = "李四";
            Field<Control>(edit, "txtSenderMobile").Text = "13900000000";
            Field<Button>(edit, "btnSave").PerformClick();
            // OK means the save passed the form's checks and stored the shop.
            Assert.Equal(DialogResult.OK, edit.DialogResult);
            ShopInfo stored = edit.ShopInfo;
            edit.Close();
            // Read back by the id the form set, proving the name reached the database.
            Assert.Equal("启动测试店", new Shop().GetModel(stored.ShopId).ShopName);
            string tradeNo = "S" + DateTime.Now.Ticks;
            // The trade gives the main window's order list a known row to find later.
            new Trade().Add(new TradeInfo { TradeNo = tradeNo, ShopType = stored.ShopType, ShopIdent = stored.ShopIdent, BuyerIdent = "buyer1",
                State = "WAIT_SELLER_SEND_GOODS", CreateTime = DateTime.Now, LastUpdateTime = DateTime.Now, EndTime = DateTime.Now, PayTime = DateTime.Now, ConsignTime = DateTime.Now });

            // 登录窗口：选中店铺，进入淘打
            FrmLogin login = new FrmLogin();
            login.Show();
            Pump();
            ListView shops = Field<ListView>(login, "lvShops");
            ListViewItem item = shops.Items.Cast<ListViewItem>().Single(i => ((LoginInfo)i.Tag).ShopId == stored.ShopId);
            // Clears earlier selection so only this shop's item is selected when Enter is pressed.
            shops.SelectedItems.Clear();
            item.Selected = true;
            Field<Button>(login, "btnEnter").PerformClick();
            Assert.Equal(DialogResult.OK, login.DialogResult);
            // The LoginInfo held in the item's Tag, not a copy, becomes UserService.CurrentShop.
            Assert.Same(item.Tag, UserService.CurrentShop);
            login.Close();
            login.Dispose();

            // 主窗口（启动命令把 windir 指向程序目录）：菜单、工具栏与订单列表；首次运行的提示框（ReportViewer、短信验证、向导）一一关闭
            Environment.SetEnvironmentVariable("windir", SysConfig.RootPath);
            TdStatHelper.StartupLicMulti();
            FrmMain main = new FrmMain { WindowState = FormWindowState.Maximized, StartPosition = FormStartPosition.CenterScreen };
            using (new DialogCloser())
            {
                main.Show();
                Pump();
                // FrmMain.Instance must refer to the window just shown.
                Assert.Same(main, FrmMain.Instance);
                DevExpress.XtraBars.BarManager bars = Field<DevExpress.XtraBars.BarManager>(main, "barManager1");
                Assert.NotNull(bars.MainMenu);
                Assert.True(bars.Bars.Count >= 2);
                object list = Field<object>(main, "ucPaiPaiDataList1");
                // gcOrder's DataSource must be a List<TradeInfo> that includes the trade stored
                // above.
                Assert.Contains(Assert.IsType<List<TradeInfo>>(Field<DevExpress.XtraGrid.GridControl>(list, "gcOrder").DataSource), t => t.TradeNo == tradeNo);
                main.Close();
                Pump();
            }
        }

        [Fact]
        public void PushOne_ReplacesTheSameShopAndAddsOthers()
        {
            LoginInfoCollection list = new LoginInfoCollection();
            Assert.True(list.PushOne(new LoginInfo { ShopType = "TaoBao", ShopIdent = "tb_seller", Status = "未登录" }));
            // Same shop as the first entry in different letter case: PushOne returns false and the
            // new object replaces the old one.
            LoginInfo again = new LoginInfo { ShopType = "taobao", ShopIdent = "TB_Seller", Status = "已登录" };
            Assert.False(list.PushOne(again));
            Assert.Same(again, list.Single());
            // Same ident under another shop type counts as a different shop, so it is added and
            // the count becomes 2.
            Assert.True(list.PushOne(new LoginInfo { ShopType = "PaiPai", ShopIdent = "tb_seller" }));
            Assert.Equal(2, list.Count);
        }

        [Fact]
        public void Licence_RefusedRegistrationStoresNoLicence()
        {
            // Registration for this MAC is refused; afterwards IsHasLic is false and TdAuth stores
            // no record.
            Assert.False(TdStatApi.RegLic(new TdAuthInfo { Mac = "00-11-22-33-44-55" }));
            Assert.False(TdStatApi.IsHasLic());
            Assert.Null(new TdAuth().Get());
        }
    }
}
