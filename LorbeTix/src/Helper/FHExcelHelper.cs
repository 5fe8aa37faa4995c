/*
 * Turns grouped delivery orders into a printable Excel (.xls) delivery slip workbook, one sheet
 * per shop key. ExportExcel walks the dictionary, looks up the shop, and builds delivery data
 * through UIHelper. AnalyzeDataset then merges each buyer's orders into one summary bill row plus
 * its item rows, and collects these in the data list. The Create* methods then lay out every slip
 * from top to bottom. They share the sheet, row, cell and currentRow fields as a single write
 * cursor, so they must run in order: title, header, item table, footer.
 */
namespace LorbeTix.Helper
{
  using System;
  using System.Data;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Windows.Forms;
  using System.IO;
  using NPOI.HPSF;
  using NPOI.HSSF.UserModel;
  using NPOI.HSSF.Util;
  using NPOI.SS.UserModel;
  using NPOI.SS.Util;
  using BorderStyle = NPOI.SS.UserModel.BorderStyle;
  using HorizontalAlignment = NPOI.SS.UserModel.HorizontalAlignment;
  using LorbeTix.Biz;
  using Garroren.BLL;
  using Garroren.Utility;
  using Garroren.Model;
  using DevExpress.XtraTreeList.Nodes;

  public class FHExcelHelper
  {
    /// <summary>
    /// Keyed by "tradeID|||userID"; each value holds the trades of one shop login and becomes one
    /// sheet.
    /// </summary>
    Dictionary<string, List<TradeInfo>> _dataset;
    private HSSFWorkbook hssworkbook;
    private DocumentSummaryInformation documentSI;
    private SummaryInformation si;
    private HSSFRow row;
    private HSSFCell cell;
    private HSSFCellStyle style;
    private HSSFCellStyle centerStyle;
    private HSSFCellStyle leftStyle;
    private HSSFCellStyle rightStyle;
    private HSSFCellStyle titleStyle;
    private HSSFSheet sheet;
    /// <summary>
    /// Index of the next row to write on the current sheet; every Create* method reads it and
    /// advances it past the rows it adds.
    /// </summary>
    private int currentRow;
    AppConfig appConfigBll = new AppConfig();//应用参数配置服务
    /// <summary>
    /// One entry per buyer group, rebuilt by AnalyzeDataset for each sheet before the layout loop
    /// reads it.
    /// </summary>
    private List<FHExportData> data = new List<FHExportData>();

    public FHExcelHelper(Dictionary<string, List<TradeInfo>> dataset)
    {
      _dataset = dataset;
      hssworkbook = new HSSFWorkbook();
      // The styles are built once per workbook here and shared by every cell, instead of creating
      // a style object for each cell.
      style = SetCellStyle();
      centerStyle = SetCellStyle("center");
      leftStyle = SetCellStyle("left");
      rightStyle = SetCellStyle("right");
      titleStyle = SetTitleCellStyle();
    }

    /// <summary>
    /// Builds one FHExportData per DeliveryBuyers row. It does this by gathering that buyer's bill
    /// rows and their item rows into a new DeliveryDataSet. Totals, memos and shop details are
    /// folded into the first bill row, which is the only one the layout methods read.
    /// </summary>
    private void AnalyzeDataset(DeliveryDataSet dataset, ShopInfo _shopInfo)
    {
      if (dataset != null && dataset.DeliveryBuyers.Rows.Count > 0)
      {
        appConfigBll.GetModelList(null);
        data.Clear();
        FHExportData export = null;
        string title = UIHelper.GetConfig("FHS.BillTitle", _shopInfo);
        if (string.IsNullOrEmpty(title))
        {
          title = "发货单";//满足Excel导出要求
        }
        string custom1 = UIHelper.GetConfig("FHS.BillMemo", _shopInfo);
        if (string.IsNullOrEmpty(custom1))
        {
          custom1 = "如果您满意，请告诉您的朋友，如果您不满意，请悄悄的告诉我。谢谢您的惠顾！";
        }
        for (int i = 0; i < dataset.DeliveryBuyers.Rows.Count; i++)
        {
          export = new FHExportData();
          string BuyerId = dataset.DeliveryBuyers[i].BuyerId;
          string ShipAddr = dataset.DeliveryBuyers[i].ShipAddr;
          string ShipName = dataset.DeliveryBuyers[i].ShipName;

          // BuyerId is split at its last underscore: "tom_5501" gives OrderNo "5501" and BuyerId
          // "tom".
          string OrderNo = BuyerId.Substring(BuyerId.LastIndexOf("_") + 1);
          BuyerId = BuyerId.Substring(0, BuyerId.LastIndexOf("_"));
          // ShipName is split at its first underscore: "Li_DN0012" gives delivery number "DN0012"
          // and name "Li". An empty or all-zero delivery number becomes "0", which means "no print
          // number".
          string DeliveryNoStr = ShipName.Substring(ShipName.IndexOf("_") + 1);
          if (string.IsNullOrEmpty(DeliveryNoStr) || DeliveryNoStr.Contains("00000000"))
          {
            DeliveryNoStr = "0";
          }
          ShipName = ShipName.Substring(0, ShipName.IndexOf("_"));

          //else是打印编号
          export.BuyerId = BuyerId;
          export.BuyerAdd = ShipAddr;
          export.BuyerName = ShipName;

          DeliveryDataSet ds = new DeliveryDataSet();
          DeliveryDataSet.DeliveryBillRow[] drBill = null;
          // With no print number, bills are matched by the single order number; otherwise every
          // bill sharing that delivery number is gathered. Single quotes are doubled so the value
          // stays inside the DataTable filter literal.
          if (DeliveryNoStr.Equals("0"))
          {
            drBill = (DeliveryDataSet.DeliveryBillRow[])dataset.DeliveryBill.Select("OrderNo='" + OrderNo.Replace("'", "''") + "'");
          }
          else
          {
            drBill = (DeliveryDataSet.DeliveryBillRow[])dataset.DeliveryBill.Select("DeliveryNO='" + DeliveryNoStr.Replace("'", "''") + "'");
          }

          List<string> orders = new List<string>();

          string PrintCodeStr = "";
          // The first bill's delivery number is stamped on all gathered bills so the merged slip
          // shows one print number.
          if (drBill.Length > 0 && drBill[0].DeliveryNO != "")
          {
            PrintCodeStr = drBill[0].DeliveryNO;
          }
          int count = 0;
          decimal freight = 0;
          decimal discount = 0;
          decimal total = 0;
          string sellerMemo = string.Empty;
          foreach (DeliveryDataSet.DeliveryBillRow dr in drBill)
          {
            dr.DeliveryNO = PrintCodeStr;
            ds.DeliveryBill.ImportRow(dr);
            orders.Add(dr.OrderNo);
            freight += dr.TotalFreightFee;
            discount += dr.TotalDiscount;
            total += dr.TotalPrice;
            // Joins non-empty memos with a full-width comma: memos "A", "", "B" give "A" then "A"
            // then "A，B".
            sellerMemo += string.IsNullOrEmpty(sellerMemo) ? dr.SellerMemo : (string.IsNullOrEmpty(dr.SellerMemo) ? "" : "，") + dr.SellerMemo;

            // Items are imported per order sorted by product code, then name. count sums their
            // BuyNum, giving the slip's total quantity.
            foreach (DataRow drItems in dataset.DeliveryItems.Select("OrderNo='" + dr.OrderNo.Replace("'", "''") + "'", "ProductBn ASC,ProductName ASC"))
            {
              DeliveryDataSet.DeliveryItemsRow drItem = (DeliveryDataSet.DeliveryItemsRow)drItems;
              ds.DeliveryItems.ImportRow(drItem);
              count += drItem.BuyNum;
            }
          }
          // Only the first bill row receives the merged totals and labelled text; the other
          // imported bill rows keep their original values.
          if (ds.DeliveryBill.Count > 0)
          {
            ds.DeliveryBill[0].OrderNos = "订单号码：" + string.Join("，", orders.ToArray());
            ds.DeliveryBill[0].ItemsCount = count;
            ds.DeliveryBill[0].TotalFreightFee = freight;
            ds.DeliveryBill[0].TotalDiscount = discount;
            ds.DeliveryBill[0].TotalPrice = total;
            ds.DeliveryBill[0].SellerMemo = "订单备注：" + (string.IsNullOrEmpty(sellerMemo) ? "" : sellerMemo);
            // PrintCode keeps the raw number before DeliveryNO is overwritten with its labelled
            // form.
            ds.DeliveryBill[0].PrintCode = ds.DeliveryBill[0].DeliveryNO;
            ds.DeliveryBill[0].DeliveryNO = "打印编号：" + ds.DeliveryBill[0].DeliveryNO;
            ds.DeliveryBill[0].BillTitle = title;
            ds.DeliveryBill[0].CustomText1 = custom1;
            ds.DeliveryBill[0].ShopName = string.IsNullOrEmpty(_shopInfo.ShopName) ? "" : "店铺：" + _shopInfo.ShopName;
            ds.DeliveryBill[0].ShopUrl = string.IsNullOrEmpty(_shopInfo.ShopUrl) ? "" : "店铺网址：" + _shopInfo.ShopUrl;
            ds.DeliveryBill[0].SellerName = "卖家姓名：" + (string.IsNullOrEmpty(_shopInfo.SenderName) ? "" : _shopInfo.SenderName);
            ds.DeliveryBill[0].SellerMobile = "手机：" + (string.IsNullOrEmpty(_shopInfo.SenderMobile) ? "" : _shopInfo.SenderMobile);
            ds.DeliveryBill[0].SellerPhone = "电话：" + (string.IsNullOrEmpty(_shopInfo.SenderPhone) ? "" : _shopInfo.SenderPhone);

            // Always set with its label, so SellerAdd is never empty even when every address part
            // is empty.
            ds.DeliveryBill[0].SellerAdd = "地址：" + string.Format("{0}{1}{2}{3}", _shopInfo.ShopState, _shopInfo.ShopCity, _shopInfo.ShopDistrict, _shopInfo.ShopAddress);
          }
          // Numbers the items 1, 2, 3… across all merged orders; this is the "No" column of the
          // item table.
          int number = 1;
          foreach (DeliveryDataSet.DeliveryItemsRow dr in ds.DeliveryItems)
          {
            dr.ItemSN = number++;
          }
          export.ItemList = ds.DeliveryItems;
          export.BillList = ds.DeliveryBill;
          data.Add(export);
        }
      }
    }

    /// <summary>
    /// Each sheet is named "tradeID_userID_发货单" and filled with slips stacked vertically. The slip
    /// data comes from AnalyzeDataset, and the Create* methods lay it out.
    /// </summary>
    public void ExportExcel(string fileName)
    {
      //创建Excel
      CreateExcelDescription();
      string key = string.Empty;
      string[] tradeIdAndUserID = null;
      ShopInfo currentShopInfo = null;
      foreach (KeyValuePair<string, List<TradeInfo>> kv in _dataset)
      {
        key = kv.Key;
        //根据复合键设计工作簿的sheet对象，然后按一个店铺的打印图存储到sheet里即可
        tradeIdAndUserID = key.Split(new string[] { "|||" }, StringSplitOptions.None);
        String tradeID = tradeIdAndUserID[0];
        string userID = tradeIdAndUserID[1];
        //根据工作簿和店铺名生成sheet，如果列数太多，应该横向继续排列第二部分
        currentShopInfo = UserService.LoginUsers.Get(tradeID, userID);
        sheet = (HSSFSheet)hssworkbook.CreateSheet(tradeID + "_" + userID + "_" + "发货单");
        // Rows restart at zero on each new sheet.
        currentRow = 0;
        SettingExcelPrint();
        DeliveryDataSet dataset = UIHelper.GetUIDeliveryData(kv.Value, currentShopInfo);
        data.Clear();
        AnalyzeDataset(dataset, currentShopInfo);
        for (int i = 0; i < data.Count; i++)
        {
          //创建title
          if (!string.IsNullOrEmpty(data[i].BillList[0].BillTitle))
          {
            // Passing 5 merges columns 0 to 5, the full six-column width used by the item table
            // below.
            CreateTitle(currentRow, 5, data[i].BillList[0].BillTitle);//合并第一行
            currentRow++;
          }

          //创建头部
          CreateExcelHeader(data[i].BillList);
          //创建中间表
          CreateExcelCenter(data[i].BillList, data[i].ItemList);
          //创建底部表
          CreateExcelFooter(data[i].BillList, data[i].ItemList);
          // Leaves two empty rows between consecutive slips.
          currentRow = currentRow + 2;
        }
        //输出到Excel表格
        using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
        {
          hssworkbook.Write(fs);
        }
      }
    }

    #region Excel工作
    /// <summary>
    /// 创建Excel Title
    /// </summary>
    /// <param name="rowIndex"></param>
    /// <param name="columns"></param>
    /// <param name="title"></param>
    private void CreateTitle(int rowIndex, int columns, string title)
    {
      // The row is created at currentRow while the merge uses rowIndex, so callers pass the same
      // value for both.
      cell = (HSSFCell)sheet.CreateRow(currentRow).CreateCell(0);
      sheet.AddMergedRegion(new CellRangeAddress(rowIndex, rowIndex, 0, columns));
      cell.SetCellValue(title);
      cell.CellStyle = titleStyle;
    }
    /// <summary>
    /// 创建merge单元格
    /// </summary>
    /// <param name="column"></param>
    /// <param name="value"></param>
    private void CreateMergeCell(HSSFRow row, int column, int rowIndex, int firstColumn, int lastCoulumn, string value)
    {
      CreateMergeCell(row, column, rowIndex, firstColumn, lastCoulumn, value, null);
    }

    private void CreateMergeCell(HSSFRow row, int column, int rowIndex, int firstColumn, int lastCoulumn, string value, HSSFCellStyle style)
    {
      // The text goes into the cell at column; callers pass firstColumn here, so the text sits in
      // the top-left cell of the merged range and shows across it.
      cell = (HSSFCell)row.CreateCell(column);
      // 单个单元格不合并（NPOI 2.7 不接受）
      if (lastCoulumn > firstColumn) sheet.AddMergedRegion(new CellRangeAddress(rowIndex, rowIndex, firstColumn, lastCoulumn));
      cell.SetCellValue(value);
      if (style != null)
      {
        cell.CellStyle = style;
      }
    }

    /// <summary>
    /// Writes five rows from the first bill row: print number, buyer ID and today's date; name and
    /// phone; address; memo; then the order number list. Each field spans part or all of the six
    /// columns.
    /// </summary>
    private void CreateExcelHeader(DeliveryDataSet.DeliveryBillDataTable billlist)
    {
      //第一行
      row = (HSSFRow)sheet.CreateRow(currentRow);
      CreateMergeCell(row, 0, currentRow, 0, 1, billlist[0].DeliveryNO);
      CreateMergeCell(row, 2, currentRow, 2, 2, billlist[0].BuyerId);
      CreateMergeCell(row, 3, currentRow, 3, 5, "发货日期：" + System.DateTime.Now.ToShortDateString());
      currentRow++;

      //第二行
      row = (HSSFRow)sheet.CreateRow(currentRow);
      CreateMergeCell(row, 0, currentRow, 0, 1, billlist[0].ShipName);
      CreateMergeCell(row, 2, currentRow, 2, 5, billlist[0].BuyerTel);
      currentRow++;

      //第三行
      row = (HSSFRow)sheet.CreateRow(currentRow);
      CreateMergeCell(row, 0, currentRow, 0, 5, billlist[0].ShipAddr);
      currentRow++;

      //第四行
      row = (HSSFRow)sheet.CreateRow(currentRow);
      CreateMergeCell(row, 0, currentRow, 0, 5, billlist[0].SellerMemo);
      currentRow++;

      //第五行
      row = (HSSFRow)sheet.CreateRow(currentRow);
      CreateMergeCell(row, 0, currentRow, 0, 5, billlist[0].OrderNos);
      currentRow++;
    }

    /// <summary>
    /// 创建中间表
    /// </summary>
    private void CreateExcelCenter(DeliveryDataSet.DeliveryBillDataTable billlist, DeliveryDataSet.DeliveryItemsDataTable itemlist)
    {
      HSSFCellStyle cellStyle = null;
      //列字段
      row = (HSSFRow)sheet.CreateRow(currentRow);
      for (int j = 0; j < 6; j++)
      {
        cell = (HSSFCell)row.CreateCell(j);

        switch (j)
        {
          case 0:
            cell.SetCellValue("No");
            break;
          case 1:
            cell.SetCellValue("货号");
            // Column width is in 1/256ths of a character, so 3840 is 15 characters.
            sheet.SetColumnWidth(j, 3840);
            break;
          case 2:
            cell.SetCellValue("货品名称");
            // The widest column Excel allows (255 characters; 76800 is above it).
            sheet.SetColumnWidth(j, 255 * 256);
            break;
          case 3:
            cell.SetCellValue("数量");
            break;
          case 4:
            cell.SetCellValue("单价");
            break;
          case 5:
            cell.SetCellValue("金额");
            break;
        }
        cell.CellStyle = centerStyle;
      }
      currentRow++;
      //数据行
      string cellStr = string.Empty;
      int Count = 0;
      for (int i = 0; i < itemlist.Rows.Count; i++)
      {
        row = (HSSFRow)sheet.CreateRow(currentRow);

        for (int k = 0; k < 6; k++)
        {
          cellStr = string.Empty;
          cell = (HSSFCell)row.CreateCell(k);

          switch (k)
          {
            case 0:
              cellStr = itemlist.Rows[i]["ItemSN"].ToString();
              cellStyle = centerStyle;
              break;
            case 1:
              cellStr = itemlist.Rows[i]["ProductBn"].ToString();
              cellStyle = style;
              break;
            case 2:
              // Name, properties and buyer memo are joined with no separator into one wrapping
              // cell.
              cellStr = itemlist.Rows[i]["ProductName"].ToString() + itemlist.Rows[i]["ProductProps"].ToString() + itemlist[i]["BuyerMemo"].ToString();
              cellStyle = style;
              break;
            case 3:
              cellStr = itemlist.Rows[i]["BuyNum"].ToString();
              // Quantity is summed here from the item rows themselves, separately from the bill's
              // ItemsCount.
              Count += Convert.ToInt32(itemlist.Rows[i]["BuyNum"].ToString());
              cellStyle = rightStyle;
              break;
            case 4:
              cellStr = itemlist.Rows[i]["ProductPrice"].ToString();
              cellStyle = rightStyle;
              // Prices are reparsed and formatted to two decimals: "12.5" becomes "12.50".
              double dPrice = Convert.ToDouble(cellStr);
              cellStr = dPrice.ToString("F2");
              break;
            case 5:
              cellStr = itemlist.Rows[i]["TotalPrice"].ToString();
              cellStyle = rightStyle;
              double dTotalPrice = Convert.ToDouble(cellStr);
              cellStr = dTotalPrice.ToString("F2");
              break;
          }
          cell.SetCellValue(cellStr);
          cell.CellStyle = cellStyle;
        }
        currentRow++;
      }
      //合计行
      row = (HSSFRow)sheet.CreateRow(currentRow);
      for (int k = 0; k < 6; k++)
      {
        cellStr = string.Empty;
        cell = (HSSFCell)row.CreateCell(k);

        // Columns 1, 2 and 4 have no case, so they get empty text and keep the style set for the
        // previous column. Columns 1 and 2 get centerStyle, and column 4 gets rightStyle.
        switch (k)
        {
          case 0:
            cellStr = "合";
            cellStyle = centerStyle;
            break;
          case 3:
            cellStr = Count.ToString();
            cellStyle = rightStyle;
            break;
          case 5:
            // The total amount comes from the bill's summed TotalPrice, not from the item rows.
            cellStr = billlist[0].TotalPrice.ToString();
            cellStyle = rightStyle;
            cellStr = Convert.ToDouble(cellStr).ToString("F2");
            break;
        }
        cell.SetCellValue(cellStr);
        cell.CellStyle = cellStyle;
      }
      currentRow++;
    }

    /// <summary>
    /// Writes the seller-side block under the item table: a right-aligned summary line, seller
    /// name, ID and contacts, shop and courier, address, then the custom note with the shop URL.
    /// </summary>
    private void CreateExcelFooter(DeliveryDataSet.DeliveryBillDataTable billlist, DeliveryDataSet.DeliveryItemsDataTable itemlist)
    {
      string contentStr = string.Empty;

      //底部第一行
      row = (HSSFRow)sheet.CreateRow(currentRow);
      // Freight, discount and total are shown with a ￥ sign and two decimals, for example
      // "应付邮资：￥8.00".
      contentStr = "合计数量：" + billlist[0].ItemsCount + "     应付邮资：￥" + Convert.ToDouble(billlist[0].TotalFreightFee).ToString("F2") + "     折扣优惠：￥" + Convert.ToDouble(billlist[0].TotalDiscount).ToString("F2") + "     合计金额：￥" + Convert.ToDouble(billlist[0].TotalPrice).ToString("F2");
      CreateMergeCell(row, 0, currentRow, 0, 5, contentStr, rightStyle);
      currentRow++;

      //底部第二行
      row = (HSSFRow)sheet.CreateRow(currentRow);
      CreateMergeCell(row, 0, currentRow, 0, 1, billlist[0].SellerName);
      CreateMergeCell(row, 2, currentRow, 2, 2, billlist[0].SellerId);
      CreateMergeCell(row, 3, currentRow, 3, 5, billlist[0].SellerMobile + "  " + billlist[0].SellerPhone);
      currentRow++;

      //底部第三行
      row = (HSSFRow)sheet.CreateRow(currentRow);
      CreateMergeCell(row, 0, currentRow, 0, 2, billlist[0].ShopName);
      CreateMergeCell(row, 3, currentRow, 3, 5, billlist[0].DlyCompany + "   " + billlist[0].DlyNum);
      currentRow++;

      //底部第四行
      if (!string.IsNullOrEmpty(billlist[0].SellerAdd))
      {
        row = (HSSFRow)sheet.CreateRow(currentRow);
        CreateMergeCell(row, 0, currentRow, 0, 5, billlist[0].SellerAdd);
        currentRow++;
      }

      //底部第五行
      row = (HSSFRow)sheet.CreateRow(currentRow);
      CreateMergeCell(row, 0, currentRow, 0, 2, billlist[0].CustomText1);
      CreateMergeCell(row, 3, currentRow, 3, 5, billlist[0].ShopUrl);
      currentRow++;
    }
    #endregion


    #region Excel样式
    /// <summary>
    /// 创建Excel简介
    /// </summary>
    private void CreateExcelDescription()
    {
      //简介
      documentSI = PropertySetFactory.CreateDocumentSummaryInformation();
      documentSI.Company = "PriteNo";
      //摘要
      si = PropertySetFactory.CreateSummaryInformation();
      si.CreateDateTime = DateTime.Now;
      si.Author = "PriteNo";
      si.Subject = "PriteNo_Taoda发货单";
      hssworkbook.DocumentSummaryInformation = documentSI;
      hssworkbook.SummaryInformation = si;
    }

    /// <summary>
    /// 设置Excel打印样式
    /// </summary>
    private void SettingExcelPrint()
    {
      // Gridlines are printed so the slip shows cell boundaries on paper.
      sheet.IsPrintGridlines = true;
      sheet.PrintSetup.UsePage = true;
      sheet.PrintSetup.PaperSize = 9;//A4格式 
    }
    #endregion


    #region Excel中Cell的样式
    /// <summary>
    /// Excel标题样式
    /// </summary>
    /// <returns></returns>
    private HSSFCellStyle SetTitleCellStyle()
    {
      HSSFCellStyle cellStyle = (HSSFCellStyle)hssworkbook.CreateCellStyle();
      cellStyle.Alignment = HorizontalAlignment.Center;
      HSSFFont titleFont = (HSSFFont)hssworkbook.CreateFont();
      // Font height is in twentieths of a point, so 400 gives a 20-point title.
      titleFont.FontHeight = 20 * 20;
      cellStyle.SetFont(titleFont);
      return cellStyle;
    }

    /// <summary>
    /// Excel中Cell的样式
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private HSSFCellStyle SetCellStyle(string type)
    {
      HSSFCellStyle cellStyle = (HSSFCellStyle)hssworkbook.CreateCellStyle();
      cellStyle.BorderBottom = BorderStyle.Thin;
      cellStyle.BorderLeft = BorderStyle.Thin;
      cellStyle.BorderRight = BorderStyle.Thin;
      cellStyle.BorderTop = BorderStyle.Thin;
      //自动换行
      cellStyle.WrapText = true;
      if (type.Equals("center"))
      {
        cellStyle.Alignment = HorizontalAlignment.Center;
      }
      if (type.Equals("left"))
      {
        cellStyle.Alignment = HorizontalAlignment.Left;
      }
      if (type.Equals("right"))
      {
        cellStyle.Alignment = HorizontalAlignment.Right;
      }
      return cellStyle;
    }

    private HSSFCellStyle SetCellStyle()
    {
      return SetCellStyle("");
    }
    #endregion
  }
}
