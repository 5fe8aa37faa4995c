/*
 * Builds the parcel report through RdlcHelper using the shop and delivery-bill settings. Then,
 * only when both a custom width and a custom height are set, it opens DeliveryWrapReport.rdlc
 * under Data\Report in the startup folder, overwrites two size nodes and saves the file back. The
 * result is false if generation fails or the XML edit throws; the exception is logged.
 */
using System;
using System.IO;
using System.Xml;
using Garroren.Model;
using log4net;

namespace LorbeTix.Helper
{
    /// <summary>
    /// 自定义纸张的发货单报表：按 A4 生成包裹单报表后，把纸张宽高改为店铺设置中的自定义尺寸（厘米）
    /// </summary>
    public class CustomizeRdlcHelper
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(CustomizeRdlcHelper));

        /// <summary>
        /// The path is built from the startup folder, not the current directory, so it does not
        /// depend on where the program was launched from.
        /// </summary>
        private string wraprdlcpath = Path.Combine(Path.Combine(System.Windows.Forms.Application.StartupPath, "Data\\Report"), "DeliveryWrapReport.rdlc");
        private string _printStub;
        private DeliveryBillSettingInfo _settingInfo;
        private ShopInfo _shopInfo;

        public CustomizeRdlcHelper(string printStub, DeliveryBillSettingInfo settingInfo, ShopInfo shopInfo)
        {
            _printStub = printStub;
            _settingInfo = settingInfo;
            _shopInfo = shopInfo;
        }

        /// <summary>
        /// 创建自定义纸张的包裹单报表
        /// </summary>
        public bool CreateWrapRDLC()
        {
            RdlcHelper helper = new RdlcHelper(_shopInfo);
            // Only the exact string "Y" turns the barcode on; any other value, including null,
            // leaves it off.
            bool printNo = "Y".Equals(_settingInfo.PrintBarcode);
            if (!helper.CreateWrapRDLC(_settingInfo.PrintMode, "1", _settingInfo.BillCountPerPage, printNo, _printStub))
            {
                return false;
            }
            // If either size is blank, the generated layout is kept unchanged and this still
            // counts as success.
            if (string.IsNullOrEmpty(_settingInfo.PageWidth) || string.IsNullOrEmpty(_settingInfo.PageHeight))
            {
                return true;
            }
            try
            {
                // 与 RdlcHelper 相同：根节点下第 11、18 个子节点为纸张宽、高
                XmlDocument doc = new XmlDocument();
                doc.Load(wraprdlcpath);
                // The setting must be a bare number of centimetres; for example "10" is written as
                // "10cm".
                doc.ChildNodes[1].ChildNodes[11].InnerText = _settingInfo.PageWidth + "cm";
                doc.ChildNodes[1].ChildNodes[18].InnerText = _settingInfo.PageHeight + "cm";
                doc.Save(wraprdlcpath);
                return true;
            }
            catch (Exception e)
            {
                Logger.Error(e.ToString());
                return false;
            }
        }
    }
}
