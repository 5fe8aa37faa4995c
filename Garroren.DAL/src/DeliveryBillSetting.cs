/*
 * Stores print-layout settings for delivery bills in the DeliveryBillSetting table, where lookups
 * and updates are keyed by ShopType and ShopIdent. Insert and Update fill the same fourteen
 * parameters in the same order and bind them to ? placeholders while holding the main database
 * write lock; the reads take no lock. Both reads build DeliveryBillSettingInfo objects field by
 * field from a data reader. Exceptions raised inside each method's try block are logged: the
 * writes then return -1, GetList returns what it had already read, and GetModel returns null.
 */
namespace Garroren.DAL
{
    using log4net;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SQLite;
    using System.Reflection;
    using Garroren.Model;
    using Garroren.Utility;

    public class DeliveryBillSetting
    {
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public DeliveryBillSetting()
        {
        }

        /// <summary>
        /// Adds one settings row and returns the affected-row count reported by
        /// SQLiteHelper.ExecuteNonQuery, or -1 after logging an exception. Every setting, including
        /// margins and page sizes, is declared and stored as a string. The parameters are filled
        /// before the try, so a null model throws to the caller instead of being logged.
        /// </summary>
        public int Insert(DeliveryBillSettingInfo model)
        {
            SQLiteParameter[] commandParameters = new SQLiteParameter[] { 
                new SQLiteParameter("@PrintMode", DbType.String), new SQLiteParameter("@PrintPageNo", DbType.String), new SQLiteParameter("@PrintBarcode", DbType.String), new SQLiteParameter("@DecimalPosition", DbType.String), new SQLiteParameter("@MarginLeft", DbType.String), new SQLiteParameter("@MarginTop", DbType.String), new SQLiteParameter("@PaperType", DbType.String), new SQLiteParameter("@PrintStub", DbType.String), new SQLiteParameter("@PageWidth", DbType.String), new SQLiteParameter("@PageHeight", DbType.String), 
                new SQLiteParameter("@BillCountPerPage", DbType.String), new SQLiteParameter("@Orientation", DbType.String), new SQLiteParameter("@ShopType", DbType.String), new SQLiteParameter("@ShopIdent", DbType.String)
             };
            // num steps through the array, so each assignment fills the next slot. The order of
            // the assignments must match the order of the parameter declarations above, or values
            // land under the wrong setting.
            int num = 0;
            commandParameters[num++].Value = model.PrintMode;
            commandParameters[num++].Value = model.PrintPageNo;
            commandParameters[num++].Value = model.PrintBarcode;
            commandParameters[num++].Value = model.DecimalPosition;
            commandParameters[num++].Value = model.MarginLeft;
            commandParameters[num++].Value = model.MarginTop;
            commandParameters[num++].Value = model.PaperType;
            commandParameters[num++].Value = model.PrintStub;
            commandParameters[num++].Value = model.PageWidth;
            commandParameters[num++].Value = model.PageHeight;
            commandParameters[num++].Value = model.BillCountPerPage;
            commandParameters[num++].Value = model.Orientation;
            commandParameters[num++].Value = model.ShopType;
            commandParameters[num++].Value = model.ShopIdent;
            try
            {
                // The fourteen ? placeholders list the columns in the same order as the parameter
                // array. A column added here needs its parameter declared and assigned at the
                // matching position.
                string cmdText = "INSERT INTO [DeliveryBillSetting] ([PrintMode], [PrintPageNo], [PrintBarcode], [DecimalPosition], [MarginLeft], [MarginTop], [PaperType], [PrintStub], [PageWidth], [PageHeight], [BillCountPerPage], [Orientation], [ShopType], [ShopIdent]) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
                using (SQLiteWriteLock writeLock = DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    return SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, cmdText, commandParameters);
                }
            }
            catch (Exception exception)
            {
                Logger.Error(exception.ToString());
                return -1;
            }
        }

        /// <summary>
        /// Reads every settings row into a list, in the order the reader returns them. On an
        /// exception the error is logged and the rows read before it are still returned. An empty
        /// list can therefore mean either no rows or a failure before the first row.
        /// </summary>
        public List<DeliveryBillSettingInfo> GetList()
        {
            List<DeliveryBillSettingInfo> list = new List<DeliveryBillSettingInfo>();
            DeliveryBillSettingInfo item = null;
            try
            {
                string cmdText = "SELECT * From [DeliveryBillSetting] ";
                using (SQLiteDataReader reader = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, cmdText))
                {
                    while (reader.Read())
                    {
                        // A fresh object is created for each row; reusing one object would make
                        // every list entry the same instance holding the last row's values.
                        item = new DeliveryBillSettingInfo();
                        item.ID = SQLiteHelper.GetInt(reader, "ID");
                        item.PrintMode = SQLiteHelper.GetString(reader, "PrintMode");
                        item.PrintPageNo = SQLiteHelper.GetString(reader, "PrintPageNo");
                        item.PrintBarcode = SQLiteHelper.GetString(reader, "PrintBarcode");
                        item.DecimalPosition = SQLiteHelper.GetString(reader, "DecimalPosition");
                        item.MarginLeft = SQLiteHelper.GetString(reader, "MarginLeft");
                        item.MarginTop = SQLiteHelper.GetString(reader, "MarginTop");
                        item.PaperType = SQLiteHelper.GetString(reader, "PaperType");
                        item.PrintStub = SQLiteHelper.GetString(reader, "PrintStub");
                        item.PageWidth = SQLiteHelper.GetString(reader, "PageWidth");
                        item.PageHeight = SQLiteHelper.GetString(reader, "PageHeight");
                        item.BillCountPerPage = SQLiteHelper.GetString(reader, "BillCountPerPage");
                        item.Orientation = SQLiteHelper.GetString(reader, "Orientation");
                        item.ShopType = SQLiteHelper.GetString(reader, "ShopType");
                        item.ShopIdent = SQLiteHelper.GetString(reader, "ShopIdent");
                        list.Add(item);
                    }
                    reader.Close();
                }
            }
            catch (Exception exception)
            {
                Logger.Error(exception.ToString());
            }
            return list;
        }

        /// <summary>
        /// Returns the first settings row the reader yields for a shop. It returns null when none
        /// matches or when an exception is logged. With a non-empty shopIdent, both keys must
        /// match. With a null or empty shopIdent, only ShopType is compared, so any row of that
        /// shop type can be the one returned.
        /// </summary>
        public DeliveryBillSettingInfo GetModel(string shopeType, string shopIdent)
        {
            DeliveryBillSettingInfo info = null;
            try
            {
                string cmdText = string.Empty;
                SQLiteParameter[] commandParameters;
                if (!string.IsNullOrEmpty(shopIdent))
                {
                    cmdText = "SELECT * From [DeliveryBillSetting] where [ShopType] = @ShopType and [ShopIdent] = @ShopIdent ";
                    commandParameters = new SQLiteParameter[] { new SQLiteParameter("@ShopType", DbType.String), new SQLiteParameter("@ShopIdent", DbType.String) };
                    // Slot 1 exists only in this branch's two-entry array, so it is set here. Slot
                    // 0 is shared by both branches and is set after the if.
                    commandParameters[1].Value = shopIdent;
                }
                else
                {
                    cmdText = "SELECT * From [DeliveryBillSetting] where [ShopType] = @ShopType ";
                    commandParameters = new SQLiteParameter[] { new SQLiteParameter("@ShopType", DbType.String) };
                }
                // A null shop type is bound as an empty string, so it matches rows whose ShopType
                // is "".
                commandParameters[0].Value = shopeType ?? string.Empty;
                using (SQLiteDataReader reader = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, cmdText, commandParameters))
                {
                    // Only the first row is read, and any further matches are ignored.
                    if (reader.Read())
                    {
                        info = new DeliveryBillSettingInfo();
                        info.ID = SQLiteHelper.GetInt(reader, "ID");
                        info.PrintMode = SQLiteHelper.GetString(reader, "PrintMode");
                        info.PrintPageNo = SQLiteHelper.GetString(reader, "PrintPageNo");
                        info.PrintBarcode = SQLiteHelper.GetString(reader, "PrintBarcode");
                        info.DecimalPosition = SQLiteHelper.GetString(reader, "DecimalPosition");
                        info.MarginLeft = SQLiteHelper.GetString(reader, "MarginLeft");
                        info.MarginTop = SQLiteHelper.GetString(reader, "MarginTop");
                        info.PaperType = SQLiteHelper.GetString(reader, "PaperType");
                        info.PrintStub = SQLiteHelper.GetString(reader, "PrintStub");
                        info.PageWidth = SQLiteHelper.GetString(reader, "PageWidth");
                        info.PageHeight = SQLiteHelper.GetString(reader, "PageHeight");
                        info.BillCountPerPage = SQLiteHelper.GetString(reader, "BillCountPerPage");
                        info.Orientation = SQLiteHelper.GetString(reader, "Orientation");
                        info.ShopType = SQLiteHelper.GetString(reader, "ShopType");
                        info.ShopIdent = SQLiteHelper.GetString(reader, "ShopIdent");
                    }
                    reader.Close();
                }
            }
            catch (Exception exception)
            {
                Logger.Error(exception.ToString());
            }
            return info;
        }

        /// <summary>
        /// Rewrites the twelve layout settings of the row matching both ShopType and ShopIdent. It
        /// returns the affected-row count, which is 0 when no such row exists, or -1 after a logged
        /// exception. The two shop keys sit last in the array because they fill the WHERE clause
        /// rather than the SET list, so this method never changes them.
        /// </summary>
        public int Update(DeliveryBillSettingInfo model)
        {
            SQLiteParameter[] commandParameters = new SQLiteParameter[] { 
                new SQLiteParameter("@PrintMode", DbType.String), new SQLiteParameter("@PrintPageNo", DbType.String), new SQLiteParameter("@PrintBarcode", DbType.String), new SQLiteParameter("@DecimalPosition", DbType.String), new SQLiteParameter("@MarginLeft", DbType.String), new SQLiteParameter("@MarginTop", DbType.String), new SQLiteParameter("@PaperType", DbType.String), new SQLiteParameter("@PrintStub", DbType.String), new SQLiteParameter("@PageWidth", DbType.String), new SQLiteParameter("@PageHeight", DbType.String), 
                new SQLiteParameter("@BillCountPerPage", DbType.String), new SQLiteParameter("@Orientation", DbType.String), new SQLiteParameter("@ShopType", DbType.String), new SQLiteParameter("@ShopIdent", DbType.String)
             };
            int num = 0;
            commandParameters[num++].Value = model.PrintMode;
            commandParameters[num++].Value = model.PrintPageNo;
            commandParameters[num++].Value = model.PrintBarcode;
            commandParameters[num++].Value = model.DecimalPosition;
            commandParameters[num++].Value = model.MarginLeft;
            commandParameters[num++].Value = model.MarginTop;
            commandParameters[num++].Value = model.PaperType;
            commandParameters[num++].Value = model.PrintStub;
            commandParameters[num++].Value = model.PageWidth;
            commandParameters[num++].Value = model.PageHeight;
            commandParameters[num++].Value = model.BillCountPerPage;
            commandParameters[num++].Value = model.Orientation;
            commandParameters[num++].Value = model.ShopType;
            commandParameters[num++].Value = model.ShopIdent;
            try
            {
                // The placeholders follow the array order: twelve SET values first, then ShopType
                // and ShopIdent for the WHERE clause. Unlike GetModel, an empty ShopIdent stays in
                // the filter and is compared as a value.
                string cmdText = "UPDATE [DeliveryBillSetting] SET [PrintMode] = ?, [PrintPageNo] = ?, [PrintBarcode] = ?, [DecimalPosition] = ?, [MarginLeft] = ?, [MarginTop] = ?, [PaperType] = ?, [PrintStub] = ?, [PageWidth] = ?, [PageHeight] = ?, [BillCountPerPage] = ?, [Orientation] = ? WHERE [ShopType] = ? AND [ShopIdent] = ?";
                using (SQLiteWriteLock writeLock = DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    return SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, cmdText, commandParameters);
                }
            }
            catch (Exception exception)
            {
                Logger.Error(exception.ToString());
                return -1;
            }
        }
    }
}
