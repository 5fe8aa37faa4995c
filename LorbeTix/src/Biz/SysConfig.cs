/*
 * Resolves the application's fixed file and folder locations from the executable's startup folder,
 * and loads per-report print settings from ReportSettings.xml in that folder. Each path property
 * combines StartupPath with a fixed relative name every time it is read, so nothing is cached.
 * ReadFHPrintSetting returns a detached row with a fixed column set, filled from the XML table
 * whose name matches the report. GetCustomizeShipReportFile builds a per-shop report file name
 * without checking that the file exists.
 */
using System;
using System.Linq;
using System.IO;
using Garroren.Model;
using System.Data;

namespace LorbeTix.Biz
{
    /// <summary>
    /// 访问和维护系统的基本配置信息
    /// </summary>
    class SysConfig
    {
        /// <summary>
        /// 获取系统的根路径
        /// </summary>
        public static string RootPath { get { return System.Windows.Forms.Application.StartupPath; } }
        /// <summary>
        /// 获取文档目录名
        /// </summary>
        public static string DocPath { get { return Path.Combine(RootPath, "Doc"); } }
        /// <summary>
        /// 获取模板文件存放目录
        /// </summary>
        public static string TemplateFilePath { get { return Path.Combine(RootPath, "Data\\template"); } }
        /// <summary>
        /// 获取Web目录
        /// </summary>
        public static string WebRootPath { get { return Path.Combine(RootPath, "Web"); } }
        /// <summary>
        /// 获取经销商信息配置文件名称
        /// </summary>
        public static string FXConfigFile { get { return Path.Combine(RootPath, "fx.dat"); } }     
      
        /// <summary>
        /// 读取ReportSettings.xml文件中指定报表的打印设置
        /// </summary>
        /// <param name="strReportName">报表名称</param>
        /// <returns>包含打印设置的数据行</returns>  
        public static DataRow ReadFHPrintSetting(string strReportName)
        {
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            ds.ReadXml(System.Windows.Forms.Application.StartupPath + "\\ReportSettings.xml");
            DataTable reportSetTable = null;
            // Each table read from the XML is named after its element, so the report's settings
            // are found by comparing table names with strReportName; the first exact,
            // case-sensitive match wins.
            foreach (DataTable dt2 in ds.Tables)
            {
                if (dt2.TableName == strReportName)
                {
                    reportSetTable = dt2; 
                    break;
                }
            }
            // The result schema is fixed no matter which columns the file holds: 18 columns, all
            // strings except DecimalPosition, which is an integer.
            dt.TableName = strReportName;
            dt.Columns.Add("ReportName", System.Type.GetType("System.String"));
            dt.Columns.Add("PrinterName", System.Type.GetType("System.String"));
            dt.Columns.Add("PaperName", System.Type.GetType("System.String"));
            dt.Columns.Add("PageWidth", System.Type.GetType("System.String"));
            dt.Columns.Add("PageHeight", System.Type.GetType("System.String"));
            dt.Columns.Add("MarginLeft", System.Type.GetType("System.String"));
            dt.Columns.Add("MarginRight", System.Type.GetType("System.String"));
            dt.Columns.Add("MarginTop", System.Type.GetType("System.String"));
            dt.Columns.Add("MarginBottom", System.Type.GetType("System.String"));
            dt.Columns.Add("Orientation", System.Type.GetType("System.String"));
            dt.Columns.Add("PrintPageNo", System.Type.GetType("System.String"));
            dt.Columns.Add("PrintStub", System.Type.GetType("System.String"));
            dt.Columns.Add("PrintBarcode", System.Type.GetType("System.String"));
            dt.Columns.Add("ThinkNo", System.Type.GetType("System.String"));
            dt.Columns.Add("DecimalPosition", System.Type.GetType("System.Int32"));
            dt.Columns.Add("PrintMode", System.Type.GetType("System.String"));
            dt.Columns.Add("BillCountPerPage", System.Type.GetType("System.String"));
            dt.Columns.Add("PaperType", System.Type.GetType("System.String"));
            // NewRow gives a row with this schema that is never added to dt; every column starts
            // as DBNull.
            DataRow dr = dt.NewRow();
            // When no table matched or it has no rows, the empty row is returned rather than null.
            // Otherwise only the first row is copied, and only columns present in both tables;
            // extra XML columns are dropped and absent ones stay DBNull. A DecimalPosition value
            // from the file must convert to an integer to be stored.
            if (!(reportSetTable == null || reportSetTable.Rows.Count == 0)) 
            {
                foreach (DataColumn item in reportSetTable.Columns)
                {
                    if (dt.Columns.Contains(item.ColumnName))
                    {
                        dr[item.ColumnName] = reportSetTable.Rows[0][item.ColumnName];
                    }
                }
            }
            return dr; 
        }  
        /// <summary>
        /// 获取系统升级配置文件名称
        /// </summary>
        public static string UpdaterSettingFile { get { return Path.Combine(RootPath, "settings.ini"); } }

        /// <summary>
        /// 根据指定的店铺信息类型取得自定义的发货信样式文件
        /// </summary>
        /// <param name="shopInfo">店铺信息</param>
        /// <returns>自定义的发货单样式文件</returns>
        public static string GetCustomizeShipReportFile(ShopInfo shopInfo)
        {
            string rpt = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Data\\Report");
            rpt = System.IO.Path.Combine(rpt, string.Format("Customize_{0}_{1}.xml", shopInfo.ShopType, shopInfo.ShopIdent));
            return rpt;
        }        
    }  
}
