/*
 * Builds a landscape, print-ready .xls pick list with NPOI. The constructor creates one workbook
 * with one sheet. Each export call appends a block to that sheet and then writes the whole
 * workbook to disk. A block is a merged title row, a header row labelled through GetColumnName,
 * one row per data row, and a merged row holding the order number. The shared currentRow counter
 * carries the next free row from call to call, so repeated calls on one instance stack blocks
 * downward instead of overwriting them.
 */
using System;
using System.Collections.Generic;
using NPOI;
using NPOI.HSSF.UserModel;
using System.IO;
using NPOI.SS.Util;
using NPOI.SS.UserModel;
using NPOI.HSSF.Util;
using System.Data;
using NPOI.HPSF;

namespace LorbeTix.Helper
{
    /// <summary>
    /// One instance owns one workbook, so reuse an instance to gather several pick lists in one
    /// sheet, or create a new instance to start a fresh file.
    /// </summary>
    public class PickExcelHelper
    {
        private HSSFWorkbook hssworkbook;
        private DocumentSummaryInformation documentSI;
        private SummaryInformation si;
        private HSSFRow row;
        private HSSFCell cell;
        /// <summary>
        /// Next free row index on the sheet; it starts at zero and only grows, and it is the one
        /// piece of state linking successive export calls.
        /// </summary>
        private int currentRow;
        private HSSFCellStyle style;
        private HSSFSheet sheet;

        public PickExcelHelper()
        {
            hssworkbook = new HSSFWorkbook();
            documentSI = PropertySetFactory.CreateDocumentSummaryInformation();
            documentSI.Company = "BeldeVan";
            si = PropertySetFactory.CreateSummaryInformation();
            si.CreateDateTime = DateTime.Now;
            si.Author = "Example Author";
            si.Subject = "ShopEx配货单";
            //写入即将创建的Excel文件的信息
            hssworkbook.DocumentSummaryInformation = documentSI;
            hssworkbook.SummaryInformation = si;
            //创建配货单选项卡
            sheet = (HSSFSheet)hssworkbook.CreateSheet("配货单");

            sheet.IsPrintGridlines = true; //打印时是否打印内网格线
            sheet.PrintSetup.UsePage = true;  //打印时是否用页面样式
            sheet.PrintSetup.Landscape = true;  //Excel横纵样式  true为横  false 为纵
            sheet.PrintSetup.PaperSize = (short)9;  //打印默认纸张 A4
            sheet.SetMargin(MarginType.LeftMargin, 0.3937007874015748);  //左外边距 1厘米
            sheet.SetMargin(MarginType.RightMargin, 0.3937007874015748);  //右外边距  同上
            sheet.SetMargin(MarginType.TopMargin, 0.5905511811023623); //上外边距 1.5厘米
            sheet.SetMargin(MarginType.BottomMargin, 0.5905511811023623); //下外边距 1.5厘米

            //设置Excel页脚
            sheet.Footer.Center = "&\"Times New Roman\"&10 Page: &P / &N";
            // The Excel footer codes &P and &N print the current page and the page count, and &D
            // and &T print the print date and time.
            sheet.Footer.Right = "&\"Times New Roman\"&10 Print Time: &D / &T";
        }

        /// <summary>
        /// 获取中文名称
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private string GetColumnName(string name)
        {
            // Any name not listed falls to the default and returns an empty string, so an unknown
            // column gets a blank header cell rather than its own name.
            string result = string.Empty;
            switch (name)
            {
                case "Index":
                    result = "序号";
                    break;
                case "Bn":
                    result = "货号";
                    break;
                case "MerchandisePos":
                    result = "货位";
                    break;
                case "MerchandiseName":
                    result = "商品名称";
                    break;
                case "AllCount":
                    result = "商品总数";
                    break;
                case "MerchandiseAtt":
                    result = "商品规格";
                    break;
                case "Count":
                    result = "数量";
                    break;
                case "Box":
                    result = "格子号";
                    break;
                case "Message":
                    result = "买家留言";
                    break;
                case "SellerMemo":
                    result = "卖家备注";
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// 导出配货单Excel
        /// </summary>
        /// <param name="source">数据源</param>
        /// <param name="orderNum">订单编号</param>
        public void ExprotExcel(DataTable source, string orderNum, string fileName)
        {
            //创建表格
            cell = (HSSFCell)sheet.CreateRow(currentRow).CreateCell(0);
            // The title is merged from column 0 to this table's last column, so its width follows
            // the table's column count.
            cell.SetCellValue("配货单");
            style = SetTitleCellStyle();
            cell.CellStyle = style;
            //合并单元格
            sheet.AddMergedRegion(new CellRangeAddress(currentRow, currentRow, 0, source.Columns.Count - 1));
            currentRow++;
            //设置头部单元格内容
            row = (HSSFRow)sheet.CreateRow(currentRow);
            style = SetCellStyle("center");
            // index goes up by one for every column, so here it always equals item.Ordinal, and
            // widths are set by position in the table.
            int index = 0;
            foreach (DataColumn item in source.Columns)
            {
                cell = (HSSFCell)row.CreateCell(item.Ordinal);
                // GetColumnName is only called for a non-empty column name.
                cell.SetCellValue(string.IsNullOrEmpty(item.ColumnName) ? "" : GetColumnName(item.ColumnName));
                switch (item.ColumnName)
                {
                    case "Index":
                        break;
                    case "Bn":
                        // Widths are in 1/256 of a character, so 3930 is about 15 characters and
                        // 7860, used for long text columns, about 30; columns not listed keep the
                        // sheet default width.
                        sheet.SetColumnWidth(index, 3930);
                        break;
                    case "MerchandisePos":
                        sheet.SetColumnWidth(index, 3930);
                        break;
                    case "MerchandiseName":
                        sheet.SetColumnWidth(index, 7860);
                        break;
                    case "AllCount":
                        break;
                    case "MerchandiseAtt":
                        sheet.SetColumnWidth(index, 7860);
                        break;
                    case "Count":
                        break;
                    case "Box":
                        break;
                    case "Message":
                        sheet.SetColumnWidth(index, 7860);
                        break;
                    case "SellerMemo":
                        sheet.SetColumnWidth(index, 7860);
                        break;
                    default:
                        break;
                }
                cell.CellStyle = style;
                index++;
            }
            currentRow++;

            // All data cells share one bordered, wrapped, uncentred style that is created once per
            // block.
            style = SetCellStyle();
            for (int i = 0; i < source.Rows.Count; i++)
            {
                row = (HSSFRow)sheet.CreateRow(currentRow);
                for (int j = 0; j < source.Columns.Count; j++)
                {
                    cell = (HSSFCell)row.CreateCell(j);
                    // Every value is written as text through ToString, so numbers land as strings
                    // and a DBNull value becomes empty text.
                    cell.SetCellValue(source.Rows[i][j].ToString());
                    cell.CellStyle = style;
                }
                currentRow++;
            }

            row = (HSSFRow)sheet.CreateRow(currentRow);
            // The order number row is merged across the same columns as the title and closes the
            // block.
            sheet.AddMergedRegion(new CellRangeAddress(currentRow, currentRow, 0, source.Columns.Count - 1));
            cell = (HSSFCell)row.CreateCell(0);
            cell.SetCellValue(orderNum);
            cell.CellStyle = SetCellStyle();
            // Adding 2 leaves one empty row between this block and the next call's title.
            currentRow += 2;


            //写入Excel文件
            using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                // The whole workbook is written, including blocks from earlier calls on this
                // instance, and FileMode.Create replaces any existing file each time.
                hssworkbook.Write(fs);
            }
        }

        /// <summary>
        /// Exports each table in order, paired with the order number at the same position.
        /// orderNumList needs at least as many items as sourceList, or the indexer throws. Each
        /// pass rewrites fileName, so the file left at the end holds every block.
        /// </summary>
        public void ExprotExcel(List<DataTable> sourceList, List<string> orderNumList, string fileName)
        {
            int index = 0;
            foreach (var item in sourceList)
            {
                ExprotExcel(item, orderNumList[index], fileName);
                index++;
            }
        }

        //创建标题样式
        private HSSFCellStyle SetTitleCellStyle()
        {
            // A new style object is added to the workbook on every call.
            HSSFCellStyle cellStyle = (HSSFCellStyle)hssworkbook.CreateCellStyle();
            cellStyle.Alignment = HorizontalAlignment.Center;

            HSSFFont font = (HSSFFont)hssworkbook.CreateFont();
            // FontHeight is in twentieths of a point, so 20 * 20 = 400 gives a 20 point title.
            font.FontHeight = 20 * 20;
            cellStyle.SetFont(font);
            return cellStyle;
        }

        //创建列名样式
        private HSSFCellStyle SetCellStyle(string type)
        {
            HSSFCellStyle cellStyle = (HSSFCellStyle)hssworkbook.CreateCellStyle();

            cellStyle.BorderBottom = BorderStyle.Thin;
            cellStyle.BorderLeft = BorderStyle.Thin;
            cellStyle.BorderRight = BorderStyle.Thin;
            cellStyle.BorderTop = BorderStyle.Thin;
            cellStyle.WrapText = true;
            // Only the exact string "center" centres the text; any other value keeps the default
            // alignment.
            if (type.Equals("center"))
            {
                cellStyle.Alignment = HorizontalAlignment.Center;
            }

            return cellStyle;
        }
        //创建单元格样式
        private HSSFCellStyle SetCellStyle()
        {
            // The data rows and the order number row use this uncentred variant.
            return SetCellStyle("");
        }
    }
}
