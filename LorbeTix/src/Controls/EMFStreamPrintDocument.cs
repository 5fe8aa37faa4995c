/*
 * Prints a LocalReport as a multi-page document by rendering it to in-memory EMF images and
 * drawing one image per printed page. The constructor puts the delivery-bill paper size, margins,
 * tray and printer into _pageSetting, and the QueryPageSettings handler hands that object to every
 * page. On the first OnPrintPage call, Export renders the report and CreateStream collects one
 * MemoryStream per page, in order. Each later call draws the next stream, and after the last page
 * the document clears its streams and disposes itself.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing.Imaging;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;
using Garroren.Model;

namespace LorbeTix.Controls
{
    /// <summary>
    /// 多页面printdocument的实现
    /// </summary>
    public class EMFStreamPrintDocument : PrintDocument
    {
        private int m_CurrentPageIndex;
        private IList<Stream> m_EMFStreams;
        private Microsoft.Reporting.WinForms.LocalReport m_LocalReport;
        private Metafile m_PageImage;
        private ShopInfo _shopInfo;
        private string m_ErrorMessage = String.Empty;
        private string m_ReportName = String.Empty;
        private EMFDeviceInfo _emfDeviceInfo;

        //设置页面大小和边距
        private PageSettings _pageSetting = new PageSettings();

        /// <summary>
        /// When ReadSetting finds no delivery printer configured, ErrorMessage takes its warning
        /// and the report is not stored. An invalid printer name makes the constructor throw
        /// instead.
        /// </summary>
        public EMFStreamPrintDocument(Microsoft.Reporting.WinForms.LocalReport localReport,string ReportName,ShopInfo shopInfo)
        {
            this.QueryPageSettings += EMFStreamPrintDocument_QueryPageSettings;

            _shopInfo = shopInfo;
            m_ReportName = ReportName;

            string warningMessage = string.Empty;

            _emfDeviceInfo = this.ReadSetting(out warningMessage);
            if (_emfDeviceInfo == null)
            {
                m_ErrorMessage = warningMessage;
            }
            if (m_ErrorMessage == String.Empty)
            {
                m_LocalReport = localReport;
            }
        }

        /// <summary>
        /// Hands _pageSetting to each page, so every page gets the paper size, margins and tray
        /// chosen in ReadSetting.
        /// </summary>
        private void EMFStreamPrintDocument_QueryPageSettings(object sender, QueryPageSettingsEventArgs e)
        {
            e.PageSettings = _pageSetting;
            e.PageSettings.PaperSize = _pageSetting.PaperSize;

            e.PageSettings.Margins = _pageSetting.Margins;
        }

        public string ErrorMessage {
            get { return m_ErrorMessage; }
            set { m_ErrorMessage = value; }
        }

        /// <summary>
        /// Uses the shop's delivery-bill setting when one exists, and a default setting object when
        /// there is no shop or no stored setting.
        /// </summary>
        private EMFDeviceInfo ReadSetting(out string warningMessage)
        {
            warningMessage = String.Empty;
            EMFDeviceInfo emfDevice = new EMFDeviceInfo();
            DeliveryBillSettingInfo settingInfo = null;
            if (_shopInfo != null)
            {
                settingInfo = new Garroren.BLL.DeliveryBillSetting().GetModel(_shopInfo.ShopType, _shopInfo.ShopIdent);
            }
            if (settingInfo == null)
            {
                settingInfo = new DeliveryBillSettingInfo();
            }
            string fhPrinterName = LorbeTix.Helper.UIHelper.GetConfigByKey("printer.fh");
            if (!string.IsNullOrEmpty(fhPrinterName))
            {
                // The name is set on both the document and the page settings, so the job and the
                // page settings refer to the same printer.
                PrinterSettings.PrinterName = fhPrinterName;
                _pageSetting.PrinterSettings.PrinterName = fhPrinterName;
                if (!_pageSetting.PrinterSettings.IsValid)
                {
                    throw new Exception(string.Format("指定的打印机[{0}]无效！", fhPrinterName));
                }
                foreach (PaperSource ps in _pageSetting.PrinterSettings.PaperSources)
                {
                    // The first tractor-feed tray found is used; if there is none, the page
                    // settings keep their default source.
                    if (ps.Kind == PaperSourceKind.TractorFeed)
                    {
                        _pageSetting.PaperSource = ps; 
                        break;
                    }
                }

                //设置发货打印机纸张大小和方向
                string fhWidth = string.IsNullOrEmpty(settingInfo.PageWidth) ? "21" : settingInfo.PageWidth;
                // Each size is multiplied by 10 before MM2InchHundredth, so the defaults 21 and
                // 29.7 go in as 210 and 297. PaperSize and Margins take their values in hundredths
                // of an inch.
                string fhHeight = string.IsNullOrEmpty(settingInfo.PageHeight) ? "29.7" : settingInfo.PageHeight;

                PaperSize ps1 = new PaperSize("Custom Size 2", LorbeTix.Helper.PrintHelper.MM2InchHundredth(Convert.ToSingle(fhWidth) * 10f), LorbeTix.Helper.PrintHelper.MM2InchHundredth(Convert.ToSingle(fhHeight) * 10f));

                _pageSetting.PaperSize = ps1;
                int leftMargin1 = LorbeTix.Helper.PrintHelper.MM2InchHundredth(Convert.ToSingle(settingInfo.MarginLeft) * 10f);
                int topMargin1 = LorbeTix.Helper.PrintHelper.MM2InchHundredth(Convert.ToSingle(settingInfo.MarginTop) * 10f);

                // Negative margins are raised to 0. The same value is then used for left and
                // right, and for top and bottom.
                if (leftMargin1 < 0) { leftMargin1 = 0; }
                if (topMargin1 < 0) { topMargin1 = 0; }

                //这里的边距使用的是页边距，相同的页边距之间的距离是：页边距*2+打印边距
                _pageSetting.Margins = new Margins(leftMargin1, leftMargin1, topMargin1, topMargin1);
                _pageSetting.Landscape = false;

                warningMessage = String.Empty;
                return emfDevice;
            }
            warningMessage = "未设置发货打印机！";
            return null;
        }

        /// <summary>
        /// 创建一个Stream
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="FileNameExtension"></param>
        /// <param name="Encoding"></param>
        /// <param name="MimeType"></param>
        /// <param name="WillSeek"></param>
        /// <returns></returns>
        private Stream CreateStream(string Name,
            string FileNameExtension, Encoding Encoding,
            string MimeType,
            bool WillSeek)
        {
            // The renderer calls this once per page and its parameters are not used. Appending
            // keeps list order equal to page order, so index 0 is page 1.
            Stream stream = new MemoryStream();
            m_EMFStreams.Add(stream);
            return stream;
        }

        private void Export(Microsoft.Reporting.WinForms.LocalReport Report)
        {
            EMFDeviceInfo deviceInfo = _emfDeviceInfo;
            string deviceInfoString = deviceInfo.DeviceInfoString;
            deviceInfo = null;

            m_EMFStreams = new List<Stream>();
            Microsoft.Reporting.WinForms.Warning[] warnings;

            Report.Render("Image", deviceInfoString,
                new Microsoft.Reporting.WinForms.CreateStreamCallback(this.CreateStream), out warnings);
            // Writing leaves each stream at its end; rewinding lets Metafile read each page from
            // the start.
            foreach (Stream stream in m_EMFStreams)
                stream.Position = 0;
        }

        protected override void OnBeginPrint(PrintEventArgs ev)
        {
            base.OnBeginPrint(ev);
        }

        protected override void OnPrintPage(PrintPageEventArgs ev)
        {
            base.OnPrintPage(ev);
            // Export runs on the first page of a run. If it produces no stream, the method returns
            // without drawing, and HasMorePages stays false, which ends the job.
            if (m_EMFStreams == null || m_EMFStreams.Count == 0)
            {
                Export(m_LocalReport);
                m_CurrentPageIndex = 0;
                if (m_EMFStreams.Count == 0 || m_EMFStreams == null) { return; }
            }
            m_PageImage = new Metafile(m_EMFStreams[m_CurrentPageIndex]);
            ev.Graphics.DrawImage(m_PageImage, ev.PageBounds);
            m_CurrentPageIndex++;
            ev.HasMorePages = (m_CurrentPageIndex < m_EMFStreams.Count);
            // With 3 pages, the calls leave the index at 1, 2 and 3, so HasMorePages is true,
            // true, then false. On the third call the index resets, the list is discarded and the
            // document disposes itself.
            if (m_CurrentPageIndex == m_EMFStreams.Count) {
                m_CurrentPageIndex = 0;
                m_EMFStreams.Clear();
                m_EMFStreams = null;
                m_PageImage.Dispose();
                this.Dispose();
            }
        }
    }
}
