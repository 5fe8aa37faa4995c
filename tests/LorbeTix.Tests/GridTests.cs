/*
 * Tests the PaiPai order list control against the DataGridView found inside its private gcOrder
 * field. Show hosts the list in a visible form, binds the trades and pumps messages so the grid
 * lays out its rows. Click finds a cell's on-screen rectangle and sends a left-button down, up and
 * click at its centre through Control's protected handlers. The first test covers ticking a row,
 * refreshing during an edit and saving a typed waybill number. The second checks that the current
 * trade follows the focused row after sorting and after rebinding.
 */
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
        /// <summary>把订单列表放进一个显示出来的窗体，返回替身表格里的 DataGridView。</summary>
        private static DataGridView Show(Form form, UCPaiPaiDataList list, List<TradeInfo> trades)
        {
            // The form is shown before binding so the grid gets handles and a layout;
            // GetCellDisplayRectangle returns an empty rectangle for cells that are not displayed.
            form.Controls.Add(list);
            form.Show();
            list.TradeList = trades;
            // Single throws unless gcOrder holds exactly one DataGridView among its child
            // controls.
            DataGridView grid = ((Control)list.GetType().GetField("gcOrder", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list)).Controls.OfType<DataGridView>().Single();
            // Lets pending layout and paint messages run so row rectangles are real.
            Application.DoEvents();
            return grid;
        }

        /// <summary>用户在某列某行（-1 为列头）的格子中间点一下。</summary>
        private static void Click(DataGridView grid, string column, int row)
        {
            // Row -1 yields the column header's rectangle, which lets Click press a header to
            // sort.
            System.Drawing.Rectangle r = grid.GetCellDisplayRectangle(grid.Columns[column].Index, row, false);
            // One click with zero wheel delta, at the cell's centre in grid client coordinates.
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
            foreach (string method in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
            {
                // These handlers are protected on Control, so reflection on typeof(Control)
                // reaches them; they are raised in the same down, up, click order as a real click.
                typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { e });
            }
        }

        [Fact]
        public void OrderList_TickThenRefreshSavesOnlyTheUsersEdit()
        {
            // Trade numbers end in the current ticks plus the index, so reruns do not collide with
            // rows left in the database.
            List<TradeInfo> trades = Enumerable.Range(0, 2).Select(i => new TradeInfo { TradeNo = "G" + DateTime.Now.Ticks + i, ShopType = "TaoBao", ShopIdent = "grid_shop",
                BuyerIdent = "b" + i, State = "WAIT_SELLER_SEND_GOODS", CreateTime = DateTime.Now, LastUpdateTime = DateTime.Now, EndTime = DateTime.Now, PayTime = DateTime.Now, ConsignTime = DateTime.Now }).ToList();
            // Stores each trade and keeps the id returned by Add on the object.
            trades.ForEach(t => t.TradeId = new Trade().Add(t));
            using (Form form = new Form { Width = 900, Height = 500 })
            using (UCPaiPaiDataList list = new UCPaiPaiDataList { Dock = DockStyle.Fill })
            {
                DataGridView grid = Show(form, list, trades);

                // 点第一行的“选择”格：勾上一次
                Click(grid, "colIsSelected", 0);
                Assert.True(trades[0].IsSelected);

                // 快递单号格在编辑中、用户没改：刷新不把它当作修改（不再无休止地刷新）
                grid.CurrentCell = grid.Rows[0].Cells["colDlyBillNo"];
                // Refreshes while the waybill cell is the current cell but unchanged; the tick
                // must survive and nothing may be saved.
                list.RefreshTradeView();
                Assert.True(trades[0].IsSelected);
                // The ?? "" makes a null and an empty stored value count as the same.
                Assert.Equal("", new Trade().GetByTradeNo("TaoBao", "grid_shop", trades[0].TradeNo).DlyBillNo ?? "");

                // 用户输入的单号提交一次，存入数据库
                grid.EditingControl.Text = "3680000777";
                // EndEdit commits the typed text, and the next line reads it back from the
                // database.
                grid.EndEdit();
                Assert.Equal("3680000777", new Trade().GetByTradeNo("TaoBao", "grid_shop", trades[0].TradeNo).DlyBillNo);
                // The second trade must be untouched by the edit on row 0.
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
                DataGridView grid = Show(form, list, trades);

                // Clicking row -1 sorts by BuyerIdent. The buyers are b2, b1 and b0, so ascending
                // order puts trades[2] on screen row 0 and trades[0] on row 2.
                Click(grid, "BuyerIdent", -1);
                Click(grid, "BuyerIdent", 0);
                Assert.Same(trades[2], list.SelectedCurrentRowTrade());
                Click(grid, "BuyerIdent", 2);
                Assert.Same(trades[0], list.SelectedCurrentRowTrade());
                // Nothing was ticked, so the selected trades come out as just the focused row.
                Assert.Equal(new[] { trades[0] }, list.GetSelectedTrades());

                // 点店铺树：同一个列表控件换装另一批订单
                List<TradeInfo> others = Enumerable.Range(0, 2).Select(i => new TradeInfo { TradeNo = "H" + i, ShopType = "TaoBao", ShopIdent = "grid_shop", BuyerIdent = "c" + i, State = "WAIT_SELLER_SEND_GOODS" }).ToList();
                // Rebinds the same control, as choosing another shop in the tree does.
                list.TradeList = others;
                Application.DoEvents();
                // Rows are compared after sorting by TradeNo, because the grid's own sort by
                // BuyerIdent may still apply.
                Assert.Equal(others, grid.Rows.Cast<DataGridViewRow>().Select(r => r.DataBoundItem).Cast<TradeInfo>().OrderBy(t => t.TradeNo));
                // After rebinding, the current trade must come from the new batch, not from the
                // old one.
                Assert.Contains(list.SelectedCurrentRowTrade(), others);
            }
        }
    }
}
