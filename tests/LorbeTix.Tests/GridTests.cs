using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Garroren.BLL;
using Garroren.Model;
using LorbeTix.Controls.PaiPai;
using Xunit;

namespace LorbeTix.Tests
{
    /// <summary>订单列表（UCPaiPaiDataList）在替身表格上勾选与刷新。</summary>
    [Collection("Database")]
    public class GridTests
    {
        private static void Call(Control c, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });
        }

        [Fact]
        public void OrderList_TickThenRefreshSavesOnlyTheUsersEdit()
        {
            List<TradeInfo> trades = Enumerable.Range(0, 2).Select(i => new TradeInfo { TradeNo = "G" + DateTime.Now.Ticks + i, ShopType = "TaoBao", ShopIdent = "grid_shop",
                BuyerIdent = "b" + i, State = "WAIT_SELLER_SEND_GOODS", CreateTime = DateTime.Now, LastUpdateTime = DateTime.Now, EndTime = DateTime.Now, PayTime = DateTime.Now, ConsignTime = DateTime.Now }).ToList();
            trades.ForEach(t => t.TradeId = new Trade().Add(t));
            using (Form form = new Form { Width = 900, Height = 500 })
            using (UCPaiPaiDataList list = new UCPaiPaiDataList { Dock = DockStyle.Fill })
            {
                form.Controls.Add(list);
                form.Show();
                list.TradeList = trades;
                DataGridView grid = ((Control)list.GetType().GetField("gcOrder", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list)).Controls.OfType<DataGridView>().Single();
                Application.DoEvents();

                // 点第一行的“选择”格：勾上一次
                System.Drawing.Rectangle r = grid.GetCellDisplayRectangle(grid.Columns["colIsSelected"].Index, 0, false);
                MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
                Call(grid, "OnMouseDown", click);
                Call(grid, "OnMouseUp", click);
                Call(grid, "OnMouseClick", click);
                Assert.True(trades[0].IsSelected);

                // 快递单号格在编辑中、用户没改：刷新不把它当作修改（不再无休止地刷新）
                grid.CurrentCell = grid.Rows[0].Cells["colDlyBillNo"];
                list.RefreshTradeView();
                Assert.True(trades[0].IsSelected);
                Assert.Equal("", new Trade().GetByTradeNo("TaoBao", "grid_shop", trades[0].TradeNo).DlyBillNo ?? "");

                // 用户输入的单号提交一次，存入数据库
                grid.EditingControl.Text = "3680000777";
                grid.EndEdit();
                Assert.Equal("3680000777", new Trade().GetByTradeNo("TaoBao", "grid_shop", trades[0].TradeNo).DlyBillNo);
                Assert.Null(trades[1].DlyBillNo);
            }
        }

        [Fact]
        public void OrderList_CurrentOrderFollowsTheFocusedRow()
        {
            // 买家账号倒着起名：按买家账号排序后屏幕上的行序与数据源相反
            List<TradeInfo> trades = Enumerable.Range(0, 3).Select(i => new TradeInfo { TradeNo = "F" + i, ShopType = "TaoBao", ShopIdent = "grid_shop", BuyerIdent = "b" + (2 - i), State = "WAIT_SELLER_SEND_GOODS" }).ToList();
            using (Form form = new Form { Width = 900, Height = 500 })
            using (UCPaiPaiDataList list = new UCPaiPaiDataList { Dock = DockStyle.Fill })
            {
                form.Controls.Add(list);
                form.Show();
                list.TradeList = trades;
                DataGridView grid = ((Control)list.GetType().GetField("gcOrder", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list)).Controls.OfType<DataGridView>().Single();
                Application.DoEvents();
                Action<int> click = row =>
                {
                    System.Drawing.Rectangle r = grid.GetCellDisplayRectangle(grid.Columns["BuyerIdent"].Index, row, false);
                    MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
                    Call(grid, "OnMouseDown", e);
                    Call(grid, "OnMouseUp", e);
                    Call(grid, "OnMouseClick", e);
                };

                click(-1);
                click(0);
                Assert.Same(trades[2], list.SelectedCurrentRowTrade());
                click(2);
                Assert.Same(trades[0], list.SelectedCurrentRowTrade());
                Assert.Equal(new[] { trades[0] }, list.GetSelectedTrades());
            }
        }
    }
}
