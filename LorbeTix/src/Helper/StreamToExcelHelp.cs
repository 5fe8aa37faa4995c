using System.IO;
using System.Text;
using System.Collections.Generic;
using Garroren.Model;

namespace LorbeTix.Helper
{
  /// <summary>
  /// Writes rules as CSV, quoting any field that contains a comma, quote or line break so values
  /// stay in their own columns.
  /// </summary>
  public static class StreamToExcelHelp
  {
    /// <summary>
    /// csv 格式支持excel
    /// 导出数据
    /// </summary>
    /// <param name="list"></param>
    /// <param name="tmpPath"></param>
    public static void CreateExcel(List<RulesInfo> list, string tmpPath)
    {
      Stream str = File.Create(tmpPath);
      // Encoding 0 is the system's default ANSI code page, so Excel on the same locale reads
      // Chinese text correctly.
      StreamWriter stw = new StreamWriter(str, Encoding.GetEncoding(0));
      string strCsvHeader = "";//表头
      string strCsvData = "";//数据
      string SignStr = ",";
      // Any write error is passed on to the caller after the streams are closed.
      try
      {
        //写表头
        strCsvHeader += "ProvinceName" + SignStr + "CityName" + SignStr + "AreaName" + SignStr + "SurfaceName" + SignStr + "Priority" + SignStr + "NoSendAdd" + SignStr + "DeleteStatus";
        stw.WriteLine(strCsvHeader);
        strCsvData = "";
        //写数据
        for (int i = 0; i < list.Count; i++)
        {
          strCsvData = CsvField(list[i].ProvinceName) + SignStr + CsvField(list[i].CityName) + SignStr + CsvField(list[i].AreaName) + SignStr
            + CsvField(list[i].SurfaceName) + SignStr + CsvField(list[i].Priority) + SignStr + CsvField(list[i].NoSendAdd) + SignStr + CsvField(list[i].DeleteStatus);
          stw.WriteLine(strCsvData);
        }
        stw.Close();
        str.Close();
      }
      catch
      {
        throw;
      }
      finally
      {
        // Closing twice is allowed for these stream types, so the finally block is harmless after
        // the normal close.
        stw.Close();
        str.Close();
      }
    }

    private static string CsvField(object value)
    {
      string s = value == null ? "" : value.ToString();
      if (s.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0)
      {
        return "\"" + s.Replace("\"", "\"\"") + "\"";
      }
      return s;
    }
  }
}
