/*
 * Runs five jobs through the program's forms and checks what each stores or draws: a history CSV
 * import, saving a shop's QR code, picking and delivery note previews in ReportViewer, and the
 * check log grid. PumpUntil drives the message loop inside a DialogCloser for up to 30 seconds
 * until a condition holds. NewShop stores a uniquely named TaoBao shop, and Find locates one named
 * control anywhere in a form. Each test keys its rows by the current ticks, so tests share the
 * database without clashing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Garroren.BLL;
using Garroren.Model;
using LorbeTix.Biz;
using LorbeTix.DAL;
using LorbeTix.Data;
using Microsoft.Reporting.WinForms;
using Xunit;

namespace LorbeTix.Tests
{
    /// <summary>The jobs that run on the stand-ins (Jet, QR code, ReportViewer, DevExpress grid), each through the program's own form.</summary>
    [Collection("Database")]
    public class StandInJobsTests
    {
        /// <summary>Pumps the UI until done, answering the program's message boxes (OK) on the way.</summary>
        private static void PumpUntil(Func<bool> done)
        {
            // The deadline is fixed once, 30 seconds from the call.
            DateTime end = DateTime.Now.AddSeconds(30);
            using (new DialogCloser())
            {
                // The condition is checked before each pump, so a condition already true costs no
                // pumping.
                while (!done() && DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
            }
            // Checked again after the loop, so a condition met just at the deadline still passes.
            Assert.True(done(), "timed out");
        }

        private static ShopInfo NewShop()
        {
            // FilterWords 包邮 is what later strips that word from the imported goods title.
            ShopInfo shop = new ShopInfo { ShopType = "TaoBao", ShopIdent = "si" + DateTime.Now.Ticks, ShopName = "小店", FilterWords = "包邮", OrderTakerPrefix = "", OrderTakerSuffix = "", CreateTime = DateTime.Today };
            shop.ShopId = new Shop().Add(shop);
            return shop;
        }

        private static T Find<T>(Control form, string name) where T : Control
        {
            // Searches all nested children; Single throws unless exactly one control has the name.
            return (T)form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void HistoryCsvImport_WritesOrdersAndItemsThroughJet()
        {
            ShopInfo shop = NewShop();
            UserService.CurrentShop = new LoginInfo(shop);
            string no = "H" + DateTime.Now.Ticks;
            // Both CSV files are written in GB2312.
            Encoding gb = Encoding.GetEncoding("gb2312");
            string orderCsv = Path.GetTempFileName(), detailCsv = Path.GetTempFileName();
            // The header is 订单编号 plus 27 placeholder columns, 28 in all, matching the 28 values in
            // the row below.
            string header = "\"订单编号\"" + string.Concat(Enumerable.Range(1, 27).Select(i => ",\"列" + i + "\""));
            // Every value is quoted, so 快点发,谢谢 stays one field despite its comma; the order number
            // carries a leading apostrophe.
            File.WriteAllText(orderCsv, header + "\r\n" + string.Join(",", new[] {
                "'" + no, "buyer1", "pay@x", "88.5", "10", "0", "98.5", "0", "98.5", "0", "交易成功", "快点发,谢谢", "张三",
                "浙江省 杭州市 西湖区 文三路 100号(310000)", "快递", "0571-1", "13800000000", "2013-05-01 10:00:00",
                "2013-05-01 10:05:00", "包邮衬衫", "16", "No:ST123", "申通", "", "2", "0", "", "张三公司" }.Select(s => "\"" + s + "\"")) + "\r\n", gb);
            File.WriteAllText(detailCsv, "\"订单编号\",\"标题\",\"价格\",\"数量\",\"编码\",\"属性\",\"套餐\",\"备注\",\"状态\",\"商家编码\"\r\n"
                + "\"" + no + "\",\"包邮衬衫\",\"44.25\",\"2\",\"O1\",\"红色\",\"\",\"\",\"交易成功\",\"SC1\"\r\n", gb);

            using (FrmImportTBHisCSVExec form = new FrmImportTBHisCSVExec(orderCsv, detailCsv) { OrderStatus = "ALL", IsDownload = true })
            {
                form.Show();
                // The form sets DialogResult to OK when the import finishes.
                PumpUntil(() => form.DialogResult == DialogResult.OK);
            }

            TBOrderInfo order = new TBOrderListHistory().GetByOrderNo(no);
            Assert.Equal("张三", order.BuyerName);
            // The address 浙江省 杭州市 西湖区 文三路 100号(310000) splits at spaces into province, city and
            // district. The rest is joined without spaces into 文三路100号, and the zip is taken from
            // the parentheses.
            Assert.Equal("浙江省|杭州市|西湖区|文三路100号|310000", string.Join("|", order.BuyerState, order.BuyerCity, order.BuyerDistrict, order.BuyerAddress, order.BuyerZip));
            // 包邮衬衫 minus the shop's filter word 包邮 leaves 衬衫.
            Assert.Equal("衬衫", order.GoodsTitle);
            Assert.Equal(98.5, order.ActualPayMoney);
            Assert.Equal(new DateTime(2013, 5, 1, 10, 0, 0), order.CreateTime);
            // The waybill No:ST123 is stored without its No: prefix.
            Assert.Equal("ST123", order.DlyBillNo);
            Assert.Equal(1, order.ShipStatus);
            OrderItemInfo item = new TBOrderDetailHistory().GetByOrderNo(no).Single();
            Assert.Equal("衬衫", item.ItemName);
            // The 属性 column 红色 ends up as the item's Description.
            Assert.Equal("红色", item.Description);
            Assert.Equal(2, item.Num);
        }

        [Fact]
        public void ShopEdit_SaveWritesTheShopQRCode()
        {
            ShopInfo shop = NewShop();
            using (FrmShopEdit form = new FrmShopEdit { ShopInfo = shop, ActType = ActionType.Edit })
            {
                form.Show();
                Application.DoEvents();
                Find<Control>(form, "txtQRCodeUrl").Text = "http://127.0.0.1/shop/" + shop.ShopIdent;
                using (new DialogCloser())
                {
                    // DialogCloser covers the save click, whose handler may show message boxes.
                    Find<Button>(form, "btnSave").PerformClick();
                }
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }

            using (Bitmap qr = new Bitmap(Path.Combine(UserService.GetUserDataDir(shop), "qrcode.png")))
            {
                // version 7 is 45 modules, 4 pixels each, inside a quiet zone of 4 modules; row 6 runs finder, separator,
                // timing pattern, separator, finder
                Assert.Equal((45 + 8) * 4, qr.Width);
                // Module (x, y) is sampled at pixel ((x + 4) × 4 + 2, (y + 4) × 4 + 2): +4 skips
                // the quiet zone and +2 hits the module's centre. For example, module (0, 0) is
                // read at pixel (18, 18).
                Func<int, int, bool> dark = (x, y) => qr.GetPixel((x + 4) * 4 + 2, (y + 4) * 4 + 2).GetBrightness() < 0.5f;
                foreach (Point finder in new[] { new Point(0, 0), new Point(38, 0), new Point(0, 38) })
                {
                    // Finders sit at 0 and 38 (45 − 7). The check wants a dark outer ring at
                    // offset 0, a light ring at 1 and a dark core at 3.
                    Assert.True(dark(finder.X, finder.Y) && !dark(finder.X + 1, finder.Y + 1) && dark(finder.X + 3, finder.Y + 3));
                }
                Assert.Equal("1010101010101010101010101010101011111", string.Concat(Enumerable.Range(6, 37).Select(x => dark(x, 6) ? "1" : "0")));
                // Pixel (2, 2) lies in the quiet zone and must be pure white.
                Assert.Equal(Color.White.ToArgb(), qr.GetPixel(2, 2).ToArgb());
            }
            // Removes the shop's data folder with the QR image.
            Directory.Delete(UserService.GetUserDataDir(shop), true);
        }

        [Fact]
        public void PickingPreview_RendersTheGivenRows()
        {
            DataTable pick = new DataTable("PickTabelInfo");
            foreach (string col in new[] { "Index", "Bn", "MerchandisePos", "MerchandiseName", "AllCount", "MerchandiseAtt", "Count", "Box", "Message" })
            {
                pick.Columns.Add(col, typeof(string));
            }
            // Two pick rows whose names and positions are read back in this order below.
            pick.Rows.Add("1", "SC1", "A-01", "纯棉衬衫", "3", "红色", "3", "1", "");
            pick.Rows.Add("2", "SC2", "B-02", "牛仔裤", "1", "蓝色", "1", "2", "");

            using (FrmPickingPrint form = new FrmPickingPrint(true, pick, "1，2", new List<string>()))
            {
                form.Show();
                ReportViewer viewer = form.Controls.OfType<ReportViewer>().Single();
                bool rendered = false;
                // rendered turns true only when rendering completes without an exception.
                viewer.RenderingComplete += (s, e) => rendered = e.Exception == null;
                PumpUntil(() => rendered);

                List<string> names = new List<string>();
                // The report's single data source is enumerated as DataRowView rows, in the order
                // the report sees them.
                foreach (DataRowView row in (System.Collections.IEnumerable)viewer.LocalReport.DataSources.Single().Value)
                {
                    names.Add(row["MerchandiseName"] + "/" + row["MerchandisePos"]);
                }
                Assert.Equal(new[] { "纯棉衬衫/A-01", "牛仔裤/B-02" }, names);

                List<MemoryStream> pages = new List<MemoryStream>();
                Warning[] warnings;
                // Renders to images with one new stream per page; two short rows must fit on one
                // page.
                viewer.LocalReport.Render("Image", null, (n, ext, enc, mime, seek) => { MemoryStream m = new MemoryStream(); pages.Add(m); return m; }, out warnings);
                Assert.Single(pages);
                using (Bitmap shot = new Bitmap(viewer.Width, viewer.Height))
                {
                    viewer.DrawToBitmap(shot, new Rectangle(Point.Empty, viewer.Size));
                    // Samples every fourth pixel down the column at a quarter of the width,
                    // needing at least one clearly dark pixel to show the viewer drew content.
                    Assert.Contains(Enumerable.Range(0, shot.Height / 4).Select(y => shot.GetPixel(shot.Width / 4, y * 4)), c => c.GetBrightness() < 0.3f);
                }
            }
        }

        /// <summary>发货单预览（主窗口的“预览发货单”这样打开 BillReportViewForm）：每个买家一张，带上他的宝贝。</summary>
        [Fact]
        public void DeliveryNotePreview_ShowsEachBuyerWithItems()
        {
            ShopInfo shop = NewShop();
            TradeInfo trade = new TradeInfo { TradeNo = "D" + DateTime.Now.Ticks, ShopType = shop.ShopType, ShopIdent = shop.ShopIdent, BuyerIdent = "buyerD", BuyerName = "buyerD",
                ReceiverName = "王五", ReceiverState = "浙江省", ReceiverCity = "杭州市", ReceiverDistrict = "西湖区", ReceiverAddress = "文三路 9 号", ReceiverMobile = "13800000009",
                State = "WAIT_SELLER_SEND_GOODS", CreateTime = DateTime.Now, LastUpdateTime = DateTime.Now, EndTime = DateTime.Now, PayTime = DateTime.Now, ConsignTime = DateTime.Now };
            // Stores the trade and then one order line tied to it by TradeId, so the note has an
            // item to show.
            trade.TradeId = new Trade().Add(trade);
            new Order().Add(new OrderInfo { TradeId = trade.TradeId, OrderNo = trade.TradeNo + "-1", ItemCode = "I9", SellCode = "SC9", StockAttr = "黑色", ItemName = "皮带", DealPrice = 30, DealCount = 2 });
            // RdlcHelper reads the templates under Application.StartupPath, which here is the test host's folder
            string reports = Directory.CreateDirectory(Path.Combine(Application.StartupPath, "Data", "Report")).FullName;
            // Copies every XML report template into that folder, overwriting earlier copies.
            foreach (string xml in Directory.GetFiles(Path.Combine(Garroren.Utility.SysConfig.DataRootPath, "Report"), "*.xml")) File.Copy(xml, Path.Combine(reports, Path.GetFileName(xml)), true);

            // A null filter passes all stored AppConfig rows to the form.
            using (BillReportViewForm form = new BillReportViewForm(true, new AppConfig().GetModelList(null), shop))
            {
                // The delivery data is set before Show, so the first render already has it.
                form.SetUIData(Helper.UIHelper.GetUIDeliveryData(new List<TradeInfo> { trade }, shop), false, false);
                form.Show();
                ReportViewer viewer = form.Controls.Find("reportViewer1", true).OfType<ReportViewer>().Single();
                bool rendered = false;
                viewer.RenderingComplete += (s, e) => rendered = e.Exception == null;
                PumpUntil(() => rendered);
                // 再渲染一次（查看器的刷新、打印）也从第一个买家读起
                rendered = false;
                // A second render must again start from the first buyer; RenderingComplete flips
                // rendered back to true.
                viewer.RefreshReport();
                PumpUntil(() => rendered);
                Assert.True(rendered);

                // Takes the buyers' data source by its name, DeliveryDataSet_DeliveryBuyers.
                DataTable buyers = (DataTable)viewer.LocalReport.DataSources.Single(d => d.Name == "DeliveryDataSet_DeliveryBuyers").Value;
                // Single fails unless the one trade produced exactly one buyer row, and its
                // ShipName must contain the receiver.
                Assert.Contains("王五", (string)buyers.Rows.Cast<DataRow>().Single()["ShipName"]);
                Assert.Contains("文三路", (string)buyers.Rows[0]["ShipAddr"]);
            }
        }

        [Fact]
        public void CheckLog_GridShowsTheLogsAndMarksThemRead()
        {
            string tradeNo = "C" + DateTime.Now.Ticks;
            CheckLog bll = new CheckLog();
            // Adds one refund log with a unique trade number so its row can be told apart.
            bll.Add(new CheckLogInfo { ShopType = "TaoBao", ShopIdent = "shopG", TradeNo = tradeNo, CheckDesc = "买家已退款", CheckType = (int)CheckType.Refund, CheckTime = DateTime.Now });

            // 主窗口的“订单退款”按钮这样打开它
            using (FrmCheckLog form = new FrmCheckLog { CheckType = CheckType.Refunding })
            {
                form.Show();
                Application.DoEvents();
                GridView view = (GridView)Find<GridControl>(form, "gcCheckLog").MainView;
                // The grid must show every stored log whose [CheckType] is 1, the one just added
                // among them.
                Assert.Equal(bll.GetModelList("[CheckType] = 1").Count, view.RowCount);
                // Single finds the row handle of the new log and fails if it appears twice.
                int handle = Enumerable.Range(0, view.RowCount).Single(h => ((CheckLogInfo)view.GetRow(h)).TradeNo == tradeNo);
                view.FocusedRowHandle = handle;
                Assert.Equal("买家已退款", view.GetFocusedRowCellValue("CheckDesc"));
            }
            // Read after the form is disposed: showing the log must have marked it read in the
            // database.
            Assert.True(bll.GetModelList(string.Format("[TradeNo] = '{0}'", tradeNo)).Single().IsRead);
        }
    }
}
