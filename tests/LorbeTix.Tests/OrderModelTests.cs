/*
 * Checks two pieces of order handling: the text columns the order grid shows for one trade, and
 * the memo form sending a flag and a memo to the TaoBao site. The grid test reads display text
 * from the list's private DevExpress view gvOrder. The memo test logs a TaoBao shop in and fills
 * the form's private combo and memo fields. It then calls the private save handler and reads the
 * trade back from the site's data by tid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Garroren.Model;
using Garroren.Utility;
using LorbeTix.Biz;
using LorbeTix.Data;
using Newtonsoft.Json.Linq;
using ShopServer;
using Xunit;

namespace LorbeTix.Tests
{
    [Collection("Database")]
    public class OrderModelTests : IClassFixture<OnlineServer>
    {
        /// <summary>订单列表：下单时间按列的格式显示，未付款的付款时间为空，店铺类型、运送类型、发货通知显示文字。</summary>
        [Fact]
        public void OrderGrid_ShowsTradeColumns()
        {
            using (Controls.PaiPai.UCPaiPaiDataList list = new Controls.PaiPai.UCPaiPaiDataList())
            {
                list.TradeList = new List<TradeInfo> { new TradeInfo { TradeNo = "1", ShopType = "TaoBao", ShopIdent = "s", BuyerIdent = "b", TransportType = "express",
                    CreateTime = new DateTime(2013, 1, 2, 3, 4, 5), PayTime = DateTime.MaxValue, SendSMSTimes = 1 } };
                // gvOrder is private, so reflection fetches the view to read cell display text.
                GridView view = (GridView)list.GetType().GetField("gvOrder", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list);
                // CreateTime 2013-01-02 03:04:05 shows as 13-01-02 03:04; the seconds are dropped
                // by the column's format.
                Assert.Equal("13-01-02 03:04", view.GetRowCellDisplayText(0, "CreateTimeText"));
                // PayTime set to DateTime.MaxValue stands for unpaid and must display as empty.
                Assert.Equal("", view.GetRowCellDisplayText(0, "PayTimeText"));
                Assert.Equal("淘宝", view.GetRowCellDisplayText(0, "ShopTypeText"));
                Assert.Equal("快递", view.GetRowCellDisplayText(0, "TransportTypeText"));
                // SendSMSTimes of 1 shows as 已发送.
                Assert.Equal("已发送", view.GetRowCellDisplayText(0, "SendSMSFlag"));
            }
        }

        /// <summary>将旗标和备注保存到淘宝（FrmMemo）：站点上的交易记下新的旗标和备注，本地旗标按列表的 201-206 存。</summary>
        [Fact]
        public void FrmMemo_SendsFlagAndMemoToTaoBao()
        {
            // Removes any earlier login for tb_seller so only the one added below is found.
            UserService.LoginUsers.RemoveAll(l => l.ShopType == "TaoBao" && l.ShopIdent == "tb_seller");
            // The licence is stored encrypted with Security.EncryptDES, holding the session and
            // nick in query form.
            LoginInfo login = new LoginInfo { ShopType = "TaoBao", ShopIdent = "tb_seller", ShopName = "tb_seller", Status = "已登录", FilterWords = "",
                ApiLicence = Security.EncryptDES("top_session=tb-session-1&taobao_user_nick=tb_seller") };
            UserService.LoginUsers.Add(login);
            TradeInfo trade = new TradeInfo { TradeNo = "2013000001", ShopType = "TaoBao", ShopIdent = "tb_seller" };
            using (PaiPai.FrmMemo frm = new PaiPai.FrmMemo(new List<TradeInfo> { trade }) { LoginInfo = login })
            using (new DialogCloser())
            {
                frm.Show();
                ((ComboBoxEdit)frm.GetType().GetField("cmbFlag", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm)).SelectedIndex = 3;
                ((MemoEdit)frm.GetType().GetField("txtMemo", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm)).Text = "已改地址";
                // btnSave_Click is private and is invoked with the form as sender.
                frm.GetType().GetMethod("btnSave_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { frm, EventArgs.Empty });
            }
            JToken remote;
            // First throws if the trade never reached the site's data, which fails the test at
            // this point.
            lock (Server.Data) remote = Server.Data["taobao"]["trades"].First(t => (string)t["tid"] == "2013000001");
            Assert.Equal("已改地址", (string)remote["seller_memo"]);
            // Combo index 3 becomes seller_flag 2 on the site and 202 locally, within the 201-206
            // range the local list uses.
            Assert.Equal(2, (int)remote["seller_flag"]);
            Assert.Equal(202, trade.SellerFlag);
        }
    }
}
