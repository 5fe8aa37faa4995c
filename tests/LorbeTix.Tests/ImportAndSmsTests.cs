/*
 * Tests the CSV import forms for the TaoBao, PaiPai, TBFX, ManZuo and LaShou shop types, then the
 * SMS send log, the SMS template type list, saving list filters and buyer counting in the day
 * analysis. Csv writes quoted GB2312 report files, and Import runs an import form until it signals
 * OK. Results are read back through the Trade and Order business classes, and private controls and
 * handlers are reached by reflection through Field. The tick count in trade numbers, names and
 * shop identities keeps each run's rows apart.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Garroren.BLL;
using Garroren.Model;
using LorbeTix.PaiPai;
using Xunit;
using ZedGraph;

namespace LorbeTix.Tests
{
    /// <summary>自定义导入淘宝、拍拍、满座、拉手 CSV；短信发送日志和模板中心；列表筛选；按天分析的买家数。</summary>
    [Collection("Database")]
    public class ImportAndSmsTests
    {
        /// <summary>
        /// If no field has this name, GetField returns null and the GetValue call throws a
        /// NullReferenceException.
        /// </summary>
        private static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>CSV 报表（GB2312，每格加引号），每行 count 格，cells 为 {列号, 值, ...}。</summary>
        private static string Csv(string first, int count, params object[][] rows)
        {
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, rows.Select(cells =>
            {
                // Each row starts as count null cells, with cell 0 set to first; the {column,
                // value} pairs then overwrite cells, cell 0 included. Cells left null are written
                // as "" because null concatenates as empty. For example, Csv(h, 4, {0, "x", 2,
                // "y"}) gives the line "x","","y","".
                string[] line = new string[count];
                line[0] = first;
                for (int i = 0; i < cells.Length; i += 2) line[(int)cells[i]] = cells[i + 1].ToString();
                return string.Join(",", line.Select(v => "\"" + v + "\""));
            }), Encoding.GetEncoding("gb2312"));
            return file;
        }

        /// <summary>导入窗体如程序打开它那样载入（Load 起线程导入），等它导完。</summary>
        private static void Import(Form frm)
        {
            using (new DialogCloser())
            {
                frm.Show();
                // Pumps messages every 20 ms so the import thread's work can reach the form and
                // set DialogResult. The loop ends on OK or after 30 seconds without failing; a
                // timeout shows up in the later assertions instead.
                for (DateTime until = DateTime.Now.AddSeconds(30); DateTime.Now < until && frm.DialogResult != DialogResult.OK; System.Threading.Thread.Sleep(20)) Application.DoEvents();
                frm.Dispose();
            }
        }

        /// <summary>
        /// Single fails if a reimport made a second trade; ordering by DealPrice puts 袜子 (30)
        /// before 衬衫 (40).
        /// </summary>
        private static void AssertTwoItems(string shopType, string tradeNo, double postFee)
        {
            TradeInfo trade = new Trade().GetModelList(string.Format("[TradeNo] = '{0}'", tradeNo)).Single();
            Assert.Equal(shopType, trade.ShopType);
            Assert.Equal(postFee, trade.PostFee);
            Assert.Equal(new[] { "袜子", "衬衫" }, new Order().GetModelList("[TradeId] = " + trade.TradeId).OrderBy(o => o.DealPrice).Select(o => o.ItemName));
        }

        [Fact]
        public void TaoBaoCsv_KeepsBothItemsAndPostFee_ReimportAddsNothing()
        {
            string no = "TB" + DateTime.Now.Ticks;
            // The header row is the first data row. Column 4 holds the post fee of 10 that
            // AssertTwoItems checks; the two item rows in the second file share the order number.
            string orders = Csv("订单编号", 32, new object[] { 0, "订单编号" }, new object[] { 0, no, 1, "nick1", 3, "100", 4, "10", 13, "浙江省 杭州市 西湖区 文三路1号(310000)", 17, "2026-12-01 10:00:00", 18, "2026-12-01 10:05:00", 24, "3" });
            string items = Csv("订单编号", 10, new object[] { 0, "订单编号" }, new object[] { 0, no, 1, "衬衫", 2, "40", 3, "1" }, new object[] { 0, no, 1, "袜子", 2, "30", 3, "2" });
            // The second import of the same files must leave one trade with two items.
            for (int i = 0; i < 2; i++) Import(new FrmImportTBCSVFlash(orders, items));
            AssertTwoItems("TaoBao", no, 10);
        }

        [Fact]
        public void PaiPaiCsv_KeepsFurtherItemRowsAndPostFee_ReimportAddsNothing()
        {
            string no = "PP" + DateTime.Now.Ticks;
            // The third row has an empty order number and holds only item columns, so it is a
            // further item of the order above it; column 10 carries the post fee of 8.
            string orders = Csv("订单号", 25, new object[] { 0, "订单号" }, new object[] { 0, no, 2, "10001", 3, "李四", 4, "衬衫", 6, "40", 7, "1", 8, "100", 10, "8" }, new object[] { 0, "", 4, "袜子", 6, "30", 7, "2" });
            for (int i = 0; i < 2; i++) Import(new FrmImportPPCSVFlash(orders));
            AssertTwoItems("PaiPai", no, 8);
        }

        /// <summary>淘宝分销采购单 CSV 加物流单 CSV：订单按原始订单号只入一次，再导入不重复。</summary>
        [Fact]
        public void TaoBaoFenxiaoCsv_ReimportAddsNothing()
        {
            string no = "FX" + DateTime.Now.Ticks;
            // Column 0 of these rows still holds the header text, because the pairs never set it.
            // Both data rows carry the number in column 1, and the second row describes the 衬衫
            // item.
            string orders = Csv("订单编号", 24, new object[] { 0, "订单编号" }, new object[] { 1, no, 11, "1", 14, "40", 15, "10", 20, "50", 23, no },
                new object[] { 1, no, 2, "SC1", 3, "衬衫", 4, "白色", 11, "1", 12, "40" });
            string logistics = Csv("订单编号", 21, new object[] { 0, "订单编号" }, new object[] { 0, "T" + no, 1, no, 2, "等待发货", 6, "王五", 7, "浙江省杭州市西湖区文三路1号", 9, "快递", 15, "2026-12-01 10:00:00" });
            for (int i = 0; i < 2; i++) Import(new FrmImportTBFXCSVFlash(orders, logistics));
            // The trade is found by ShopType TBFX and by a BuyerName equal to the generated
            // number; Single fails if the reimport stored a copy.
            TradeInfo trade = new Trade().GetModelList(string.Format("[ShopType] = 'TBFX' AND [BuyerName] = '{0}'", no)).Single();
            Assert.Equal("衬衫", new Order().GetModelList("[TradeId] = " + trade.TradeId).Single().ItemName);
        }

        /// <summary>满座、拉手团购 CSV：实付为（单价 − 优惠）× 数量，拉手的邮编保留，数量空的记为 0。</summary>
        [Fact]
        public void GroupBuyCsv_TotalIsPriceLessDiscountTimesAmount_LaShouKeepsZip()
        {
            string mz = "MZ" + DateTime.Now.Ticks, ls = "LS" + DateTime.Now.Ticks;
            string mzFile = Path.GetTempFileName();
            // This file is written directly, unquoted, with a title line and a header line; its
            // quantity column holds 2.
            File.WriteAllLines(mzFile, new[] { "满座商品", "活动ID,收货人,电话,地址,邮编,收货地址,备注,数量,时间,订单号,快递单号",
                "1,张三,13800000000,文三路1号,310000,张三，浙江省，杭州市,,2,2026-12-01 10:00:00," + mz + "," }, Encoding.GetEncoding("gb2312"));
            // The total is (50 − 5) × 2 = 90.
            Import(new FrmImprotMZCSVFlash(mzFile) { Price = 50, Discount = 5 });
            string lsFile = Csv("买家", 12, new object[] { 0, "买家" }, new object[] { 0, "buyer1", 3, ls, 4, "2", 5, "购买时间:2026-12-01 10:00", 6, "收货人：王五",
                7, "地址：北京市 北京市 朝阳区 建国路1号", 8, "联系电话：13900000000", 9, "邮编：100020" },
                new object[] { 0, "buyer2", 3, ls + "E", 5, "购买时间:2026-12-01 11:00", 6, "收货人：赵六", 7, "地址：北京市 北京市 朝阳区 建国路2号", 9, "邮编：100020" });
            // The first LaShou row has amount 2, giving (30 − 5) × 2 = 50, and its 邮编 label is
            // stripped so only the digits are kept. The second row sets no amount, so its total is
            // 0.
            Import(new FrmImportLaShouCSVFlash(lsFile) { Price = 30, Discount = 5, ProductName = "拉手商品" });
            Assert.Equal(90, new Trade().GetByTradeNo("ManZuo", mz).GoodsMoney);
            TradeInfo trade = new Trade().GetByTradeNo("LaShou", ls);
            Assert.Equal(new object[] { 50.0, "100020" }, new object[] { trade.GoodsMoney, trade.ReceiverZip });
            Assert.Equal(0, new Trade().GetByTradeNo("LaShou", ls + "E").GoodsMoney);
        }

        /// <summary>发货通知等按订单发的短信（发送窗体不设营销记录编号）出现在发送日志的“订单通知”里。</summary>
        [Fact]
        public void SmsLog_ListsOrderNoticeSent()
        {
            // A tick count ending in 12345678 gives 13912345678; fewer than eight trailing digits
            // give a shorter number.
            string mobile = "139" + DateTime.Now.Ticks % 100000000;
            int sendId;
            new SMSent().Add(new SMSentInfo { Type = (int)SMSType.OrderNotice, RecMobile = mobile, Content = "已发货", SendTime = DateTime.Now }, out sendId);
            // Links the new send id to a trade, as sends made for an order are linked.
            new SMSentTrade().Add(new SMSentTradeInfo { SendId = sendId, ShopType = "TaoBao", ShopIdent = "s", TradeNo = "1" });
            using (FrmSMSLog frm = new FrmSMSLog())
            {
                frm.Show();
                // The grid's data source is read after Show has loaded the log.
                Assert.Contains(((DevExpress.XtraGrid.GridControl)Field(frm, "gcSMSLog")).DataSource as System.Collections.Generic.List<SMSentInfo>, s => s.RecMobile == mobile);
            }
        }

        [Fact]
        public void SmsTemplateCenter_ListsEachTypeOnce()
        {
            using (FrmSMSTemplateCenter frm = new FrmSMSTemplateCenter())
            {
                int[] ids = ((ComboBox)Field(frm, "cmbType")).Items.Cast<Helper.IdNameListItem>().Select(i => i.ID).ToArray();
                // The IDs must be exactly 1 to 11 in order, so a repeated or missing type fails.
                Assert.Equal(Enumerable.Range(1, 11), ids);
            }
        }

        /// <summary>订单列表“保存筛选”（UCPaiPaiDataList 这样打开 FrmListFilterAdd）：同名的第二次被拒。</summary>
        [Fact]
        public void ListFilter_RejectsDuplicateName()
        {
            string name = "f" + DateTime.Now.Ticks;
            for (int i = 0; i < 2; i++)
            {
                using (FrmListFilterAdd frm = new FrmListFilterAdd { FilterInfo = new ListFilterInfo { ListIdent = (int)ListIdent.PaipaiMaster, FilterString = "[x] = 1" } })
                using (new DialogCloser())
                {
                    frm.Show();
                    ((Control)Field(frm, "txtCaption")).Text = name;
                    // The private click handler is invoked with the form as sender, just as a
                    // button click would; both passes use the same caption.
                    frm.GetType().GetMethod("btnSave_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { frm, EventArgs.Empty });
                }
            }
            // Only one saved filter may carry the caption once both saves have run.
            Assert.Single(new ListFilter().GetListBy((int)ListIdent.PaipaiMaster), f => f.Caption == name);
        }

        /// <summary>淘宝下载的订单只有买家账号（BuyerIdent）：同一天两位买家算两位，客单价随之。</summary>
        [Fact]
        public void AnalyseByDay_CountsTaoBaoBuyersByAccount()
        {
            string shop = "bc" + DateTime.Now.Ticks;
            DateTime day = DateTime.Today.AddDays(-2).AddHours(10);
            foreach (string buyer in new[] { "nick1", "nick2" })
            {
                // Only BuyerIdent is set and BuyerName is left unset, so the two buyers differ
                // only by account.
                new Trade().Add(new TradeInfo { TradeNo = shop + buyer, ShopType = "TaoBao", ShopIdent = shop, BuyerIdent = buyer, State = "TRADE_FINISHED",
                    CreateTime = day, LastUpdateTime = day, EndTime = day, PayTime = day, ConsignTime = day, TotalCash = 50, GoodsAmount = 1 });
            }
            new Trade().CleanWorkingTrades(false);
            using (FrmAnalyseByDay form = new FrmAnalyseByDay(shop, "TaoBao"))
            {
                form.Show();
                ((DevExpress.XtraEditors.RadioGroup)Field(form, "rgChartContent")).SelectedIndex = 4;
                // Two buyers of 50 each on one day give 100 / 2 = 50 per customer; if both were
                // counted as one buyer, the result would be 100.
                Assert.Equal(50, ((ZedGraphControl)Field(form, "zedGraph1")).GraphPane.CurveList[0].Points[0].Y);
            }
        }
    }
}
