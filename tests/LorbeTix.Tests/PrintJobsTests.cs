/*
 * Writes a courier bill template with two print items, loads it by name and prints one trade into
 * a preview, then checks pixels on the rendered page. Item builds the XML for one print item, and
 * DarkPixels counts pixels below half brightness inside a rectangle. The test fills the worker's
 * private login, trade and document fields the way its print path would. It swaps in a preview
 * controller so no paper is used. The template file is deleted in finally, even when an assertion
 * fails.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using Garroren.Model;
using Garroren.Utility;
using LorbeTix.Biz;
using Xunit;

namespace LorbeTix.Tests
{
    /// <summary>打印快递单：设计器保存的模板，按名找到（KDPrintService），PaiPaiKDPrintWorker 按订单画出（FrmPaiPaiKDAndFaHuo 这样打印）。</summary>
    [Collection("Database")]
    public class PrintJobsTests
    {
        // FrmDesigner.btnSave_Click 写出的打印项，位置为 96 dpi 像素 x:y:宽:高
        private static string Item(string name, string ucode, string position)
        {
            // Every item uses font size 16 with border 1; position is inserted unchanged as
            // x:y:width:height.
            return "<item><name>" + name + "</name><ucode>" + ucode + "</ucode><font></font><fontsize>16</fontsize><fontspace>0</fontspace>"
                + "<border>1</border><italic>0</italic><underline>0</underline><align>left</align><position>" + position + "</position></item>";
        }

        private static int DarkPixels(Bitmap page, Rectangle r)
        {
            int n = 0;
            // Right and Bottom are exclusive, so exactly Width × Height pixels are tested.
            for (int x = r.Left; x < r.Right; x++)
                for (int y = r.Top; y < r.Bottom; y++)
                    if (page.GetPixel(x, y).GetBrightness() < 0.5f) n++;
            return n;
        }

        [Fact]
        public void KDBill_DrawsTheTradesFieldsInTheTemplatesItems()
        {
            // Tick-based name keeps the template unique across runs.
            string name = "kd" + DateTime.Now.Ticks;
            Directory.CreateDirectory(SysConfig.TemplateFilePath);
            string file = Path.Combine(SysConfig.TemplateFilePath, name + ".ptf");
            // The name item spans y 200 to 240 and the mobile item y 300 to 340, both at x 300
            // with width 300.
            File.WriteAllText(file, "<printer picposition=\"0:0\" image=\"\" PaperWidth=\"230.0\" PaperHeight=\"127.0\" Margins=\"0.0:0.0\">"
                + Item("收件人姓名", "ship_name", "300:200:300:40") + Item("收件人手机", "ship_mobile", "300:300:300:40") + "</printer>");
            try
            {
                KDPrintTemplateFile tplFile = KDPrintService.GetTemplateFileByName(name);
                // Zero offsets, so drawing lands at the template positions unchanged.
                PaiPaiKDPrintWorker worker = new PaiPaiKDPrintWorker(KDPrintTemplate.LoadFromFile(tplFile.Filename), 0, 0);
                // 收件人手机为空
                TradeInfo trade = new TradeInfo { TradeNo = name, ShopType = "TaoBao", ShopIdent = "nobody", ReceiverName = "WWWWWW" };

                // Print() 所设的，只是控制器换成预览，不出纸（工作器和预览仍要一台打印机，如 CUPS-PDF）
                Type type = typeof(PaiPaiKDPrintWorker);
                BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
                type.GetField("_loginInfo", flags).SetValue(worker, UserService.LoginUsers.Get(trade.ShopType, trade.ShopIdent));
                type.GetField("_currentTrade", flags).SetValue(worker, trade);
                PrintDocument doc = (PrintDocument)type.GetField("_doc", flags).GetValue(worker);
                PreviewPrintController preview = new PreviewPrintController();
                doc.PrintController = preview;
                doc.DocumentName = string.Format("订单：{0}", trade.TradeNo);
                // Renders into the preview controller instead of a printer queue.
                doc.Print();

                PreviewPageInfo[] pages = preview.GetPreviewPageInfo();
                Assert.Single(pages);
                using (Bitmap page = new Bitmap(pages[0].Image))
                {
                    // 预览页面按 96 dpi 画，与模板位置的像素一致；无值的收件人手机什么也不画
                    Assert.True(DarkPixels(page, new Rectangle(300, 200, 300, 40)) > 100, "收件人姓名未画在其打印项内");
                    // The rectangle covers y 240 to 340, below the name item and over the whole
                    // mobile item; zero dark pixels means the empty mobile value drew nothing, not
                    // even its border.
                    Assert.Equal(0, DarkPixels(page, new Rectangle(300, 240, 300, 100)));
                }
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
