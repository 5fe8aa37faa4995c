/*
 * Reads report print settings from ReportSettings.xml in the startup directory and builds the path
 * of per-shop customized waybill report files. ReadFHPrintSetting turns one report's stored
 * settings into a single row with a fixed set of columns, so callers can index every expected
 * column even when the file lacks it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.ServiceModel;
using System.IO;
using System.Xml.Serialization;
using System.Data;

namespace LorbeTix.Biz
{
    class ReportConfig
    {
        public static DataRow ReadFHPrintSetting(string strReportName)
        {
            DataSet ds = new DataSet();
            DataTable dtable = new DataTable();
            // ReadXml maps each repeated element name to a table, so a report's settings are found
            // by table name; a missing file makes ReadXml throw.
            ds.ReadXml(Application.StartupPath + @"\ReportSettings.xml");

            DataTable tb = null;

            foreach (DataTable dt in ds.Tables)
            {
                if (dt.TableName == strReportName)
                {
                    tb = dt;
                    break;
                }
            }

            DataRow drow = null;
            dtable.TableName = strReportName;
            // The fixed schema has 18 columns, all text except DecimalPosition, which is an
            // integer column.
            dtable.Columns.Add("ReportName", System.Type.GetType("System.String"));
            dtable.Columns.Add("PrinterName", Type.GetType("System.String"));
            dtable.Columns.Add("PaperName", Type.GetType("System.String"));
            dtable.Columns.Add("PageWidth", Type.GetType("System.String"));
            dtable.Columns.Add("PageHeight", Type.GetType("System.String"));
            dtable.Columns.Add("MarginLeft", Type.GetType("System.String"));
            dtable.Columns.Add("MarginRight", Type.GetType("System.String"));
            dtable.Columns.Add("MarginTop", Type.GetType("System.String"));
            dtable.Columns.Add("MarginBottom", Type.GetType("System.String"));
            dtable.Columns.Add("Orientation", Type.GetType("System.String"));
            dtable.Columns.Add("PrintPageNo", Type.GetType("System.String"));
            dtable.Columns.Add("PrintStub", Type.GetType("System.String"));
            dtable.Columns.Add("PrintBarcode", Type.GetType("System.String"));
            dtable.Columns.Add("ThinkNo", Type.GetType("System.String"));
            dtable.Columns.Add("DecimalPosition", Type.GetType("System.Int32"));
            dtable.Columns.Add("PrintMode", Type.GetType("System.String"));
            dtable.Columns.Add("BillCountPerPage", Type.GetType("System.String"));
            dtable.Columns.Add("PaperType", Type.GetType("System.String"));
            // The row is made from dtable but never added to it, so it is returned detached;
            // columns with no value in the file stay DBNull.
            drow = dtable.NewRow();
            if (tb != null && tb.Rows.Count > 0)
            {
                // Only the first row of the matching table is copied, and file columns outside the
                // schema are dropped; if no table matches, every column stays DBNull.
                foreach (DataColumn dc in tb.Columns)
                {
                    if (dtable.Columns.Contains(dc.ColumnName))
                        drow[dc.ColumnName] = tb.Rows[0][dc.ColumnName];
                }
            }

            return drow;
        }

        /// <summary>
        /// 获取自定义的运单打印配置路径
        /// </summary>
        /// <param name="shopInfo"></param>
        /// <returns></returns>
        public static string GetCustomizeShipReportFile(Garroren.Model.ShopInfo shopInfo)
        {
            // Nothing is created or checked on disk; ShopType 1 and ShopIdent abc give
            // Data\Report\Customize_1_abc.xml under the startup directory.
            string directory = Path.Combine(System.Windows.Forms.Application.StartupPath, "Data\\Report");
            return Path.Combine(directory, string.Format("Customize_{0}_{1}.xml", shopInfo.ShopType, shopInfo.ShopIdent));
        } 
    }
}
