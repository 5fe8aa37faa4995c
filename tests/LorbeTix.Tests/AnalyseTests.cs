/*
 * Tests the by-day sales analysis chart and the marketing center's custom buyer group against
 * trades seeded through the business layer. Each test puts the tick count into its shop identity,
 * so its rows never mix with earlier runs' rows. The seeded rows are finished trades. The tests
 * open the forms and read their private controls by reflection. The Database collection keeps
 * these tests from running in parallel with the other database tests.
 */
using System;
using System.Linq;
using System.Reflection;
using Garroren.BLL;
using Garroren.Model;
using Xunit;
using ZedGraph;

namespace LorbeTix.Tests
{
    /// <summary>销售分析：历史订单 -> 按天分析（FrmTradeHistory 这样打开 FrmAnalyseByDay）。</summary>
    [Collection("Database")]
    public class AnalyseTests
    {
        /// <summary>
        /// Every time field is set to the one value, so each trade falls on the same day whichever
        /// field is read; buyer and amount go into the trade number so that calls made within one
        /// tick still get distinct numbers.
        /// </summary>
        private static void AddFinished(string shopIdent, string buyer, DateTime created, double cash, int amount)
        {
            new Trade().Add(new TradeInfo { TradeNo = "A" + DateTime.Now.Ticks + buyer + amount, ShopType = "TaoBao", ShopIdent = shopIdent, BuyerIdent = buyer, BuyerName = buyer,
                State = "TRADE_FINISHED", CreateTime = created, LastUpdateTime = created, EndTime = created, PayTime = created, ConsignTime = created, TotalCash = cash, GoodsAmount = amount });
        }

        [Fact]
        public void ByDay_SumsEachDaysFinishedTrades()
        {
            string shop = "an" + DateTime.Now.Ticks;
            DateTime day = DateTime.Today.AddDays(-3);
            // The day three days back gets 30 + 20 + 50 = 100 from buyers b1 and b2, and b1 has
            // two trades there; today gets a single trade of 8.
            AddFinished(shop, "b1", day.AddHours(9), 30, 1);
            AddFinished(shop, "b1", day.AddHours(15), 20, 2);
            AddFinished(shop, "b2", day.AddHours(16), 50, 1);
            AddFinished(shop, "b3", DateTime.Today.AddHours(1), 8, 1);
            AddFinished(shop, "b4", DateTime.Today.AddMonths(-3), 99, 1);
            new Trade().CleanWorkingTrades(false);

            using (FrmAnalyseByDay form = new FrmAnalyseByDay(shop, "TaoBao"))
            {
                form.Show();
                // The chart is only filled once Show has run the form's load, so the private
                // zedGraph1 field is read after it; the first curve holds the money per day.
                ZedGraphControl graph = (ZedGraphControl)form.GetType().GetField("zedGraph1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                IPointList money = graph.GraphPane.CurveList[0].Points;
                // 一个月内两天：当天三笔 100 元，三个月前的不在内
                Assert.Equal(2, money.Count);
                // The seeded day is a midnight date, so the first point's X must be exactly that
                // day's XDate value, and the points run in date order.
                Assert.Equal(new XDate(day).XLDate, money[0].X);
                Assert.Equal(100, money[0].Y);
                Assert.Equal(8, money[1].Y);

                DevExpress.XtraEditors.RadioGroup content = (DevExpress.XtraEditors.RadioGroup)form.GetType().GetField("rgChartContent", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                // The assertion below expects 50, which is 100 / 2: b1's two trades count as one
                // buyer.
                content.SelectedIndex = 4;
                // 客单价：100 元 / 2 位买家
                Assert.Equal(50, graph.GraphPane.CurveList[0].Points[0].Y);
            }
        }

        /// <summary>营销中心的自定义分组（从某日到今天）含截止当天下的单。</summary>
        [Fact]
        public void MarketingCustomGroup_TakesTheEndDaysOrders()
        {
            string shop = "mk" + DateTime.Now.Ticks;
            AddFinished(shop, "b1", DateTime.Today.AddHours(1), 30, 1);
            new Trade().CleanWorkingTrades(false);
            using (FrmMarketingCenter form = new FrmMarketingCenter())
            {
                BuyerGroupInfo group = new BuyerGroupInfo { GroupType = (byte)GroupType.Custom, ShopType = "TaoBao", ShopIdent = shop,
                    GroupCondition = "Date=F" + DateTime.Today.AddDays(-7).ToString("yyyy-MM-dd") + "," + DateTime.Today.ToString("yyyy-MM-dd") };
                // The trade is created at 1 AM on the range's last day, so it is only found if the
                // end date covers the whole of that day; Single also fails on duplicates.
                Assert.Equal("b1", form.GetBuyerListByCondition(group).Single().BuyerIdent);
            }
        }
    }
}
