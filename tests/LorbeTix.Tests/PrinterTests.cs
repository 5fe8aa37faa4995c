/*
 * Runs the program's printing and export paths against real settings, a printer named "PDF" and
 * the shared database. The first test selects "PDF" in LockPrinterForm and reads the choice back
 * through a fresh UserKDForms. The second prints a 45-row report through EMFStreamPrintDocument
 * into a preview controller and counts the horizontal lines on the first page image. The third
 * stores a shop, two trades and their orders, exports delivery notes with FHExcelHelper, and reads
 * the workbook back with NPOI.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Garroren.BLL;
using Garroren.Model;
using LorbeTix.Biz;
using LorbeTix.Controls;
using LorbeTix.Data;
using LorbeTix.Helper;
using Microsoft.Reporting.WinForms;
using NPOI.HSSF.UserModel;
using Xunit;

namespace LorbeTix.Tests
{
    /// <summary>打印机匹配、发货单打印（EMFStreamPrintDocument）与导出发货单 Excel（CUPS-PDF 打印机“PDF”）。</summary>
    [Collection("Database")]
    public class PrinterTests
    {
        /// <summary>打印设置 → 锁定/匹配打印机：确定后，快递单打印读到所选的打印机。</summary>
        [Fact]
        public void LockPrinter_MatchHoldsForTheNextPrint()
        {
            // DialogCloser dismisses any modal prompt the form raises while it is shown, so the
            // test does not block on it.
            using (LockPrinterForm form = new LockPrinterForm())
            using (new DialogCloser())
            {
                form.Show();
                foreach (string name in new[] { "cmbPrinterKD", "cmbPrinterFH" })
                {
                    // Find with searchAll true reaches controls nested in panels; Single also
                    // asserts that the name occurs exactly once.
                    ComboBoxEdit cmb = (ComboBoxEdit)form.Controls.Find(name, true).Single();
                    // IndexOf returns -1 when no printer named "PDF" is listed, so the test relies
                    // on that printer being installed.
                    cmb.SelectedIndex = cmb.Properties.Items.IndexOf("PDF");
                }
                ((Button)form.Controls.Find("btnOK", true).Single()).PerformClick();
            }
            // A new UserKDForms instance has to read the choice from stored settings, so this
            // proves btnOK persisted it.
            Assert.Equal("PDF", new UserKDForms().GetDefaultPrinter().PrinterName);
        }

        /// <summary>发货单打印：报表的每一页整页画在打印页上。</summary>
        [Fact]
        public void DeliveryNotePrint_DrawsTheWholeRenderedPage()
        {
            UIHelper.SetConfigByKey("printer.fh", "PDF");
            LocalReport report = new LocalReport { DisplayName = "DeliveryReport" };
            report.DataSources.Add(new ReportDataSource("Items", Enumerable.Range(1, 45).Select(i => new { No = i, ProductName = "宝贝" + i }).ToList()));
            // PreviewPrintController renders each page to an image instead of sending it to the
            // printer, so the drawn page can be inspected.
            PreviewPrintController preview = new PreviewPrintController();
            EMFStreamPrintDocument doc = new EMFStreamPrintDocument(report, "DeliveryReport", null) { PrintController = preview };
            doc.Print();
            using (Bitmap page = new Bitmap(preview.GetPreviewPageInfo()[0].Image))
            {
                // 表头和 45 行宝贝下的分隔线都在这一页上（只画出报表页左上角时只有十几条）
                int x = page.Width * 2 / 5;
                // Scanning down one column from y = 1, each step from a light pixel to a dark one
                // counts as the top edge of one horizontal rule.
                int rules = Enumerable.Range(1, page.Height - 1).Count(y => page.GetPixel(x, y).GetBrightness() < 0.5f && page.GetPixel(x, y - 1).GetBrightness() >= 0.5f);
                Assert.True(rules > 45, rules + " rules");
            }
        }

        /// <summary>导出发货单（FrmMain.ExportFHExcel 这样调用）：一个店铺一张表，每个订单一张发货单。</summary>
        [Fact]
        public void ExportFHExcel_WritesEachOrder()
        {
            // Ticks make ShopIdent, and with it each TradeNo, unique, so repeated runs do not
            // collide in the shared database.
            ShopInfo shop = new ShopInfo { ShopType = "TaoBao", ShopIdent = "fh" + DateTime.Now.Ticks, ShopName = "小店", CreateTime = DateTime.Today };
            shop.ShopId = new Shop().Add(shop);
            UserService.LoginUsers.Add(new LoginInfo(shop));
            List<TradeInfo> trades = new List<TradeInfo>();
            foreach (string no in new[] { "A", "B" })
            {
                TradeInfo trade = new TradeInfo { TradeNo = shop.ShopIdent + no, ShopType = shop.ShopType, ShopIdent = shop.ShopIdent, BuyerIdent = "buyer" + no, ReceiverName = "收件人" + no,
                    State = "WAIT_SELLER_SEND_GOODS", CreateTime = DateTime.Now, LastUpdateTime = DateTime.Now, EndTime = DateTime.Now, PayTime = DateTime.Now, ConsignTime = DateTime.Now };
                trade.TradeId = new Trade().Add(trade);
                new Order().Add(new OrderInfo { TradeId = trade.TradeId, OrderNo = trade.TradeNo + "-1", SellCode = "SC" + no, ItemName = "宝贝" + no, DealPrice = 10, DealCount = 1 });
                trades.Add(trade);
            }
            // The temp file is pre-filled with 1 MiB of zeros, far larger than the export.
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, new byte[1 << 20]);   // 覆盖一个更大的旧文件
            new FHExcelHelper(UIHelper.AnalyzeFHTradeInfo(trades)).ExportExcel(file);

            HSSFSheet sheet = (HSSFSheet)new HSSFWorkbook(File.OpenRead(file)).GetSheetAt(0);
            // Rows that were never created come back as null and are skipped; every cell's text is
            // joined with "|" so the checks can search without depending on the layout.
            string text = string.Join("|", Enumerable.Range(0, sheet.LastRowNum + 1).Where(r => sheet.GetRow(r) != null).SelectMany(r => sheet.GetRow(r).Cells).Select(c => c.ToString()));
            Assert.Contains("订单号码：" + shop.ShopIdent + "A", text);
            Assert.Contains("宝贝B", text);
            // A result shorter than the 1 MiB pre-fill shows that ExportExcel truncates the old
            // file instead of leaving its stale tail behind.
            Assert.True(new FileInfo(file).Length < 1 << 20);
        }
    }
}
