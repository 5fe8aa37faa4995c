/*
 * Reads and writes per-shop print settings in the ShippingSetting table of the SQLite database at
 * DbAccess.TPPConnString. Each row maps to a ShippingSettingInfo made mostly of on/off flags, plus
 * two integer sizes and the ShopType/ShopIdent key. GetModel and the keyed ExsistRecord build the
 * same lookup: by ShopType and ShopIdent when ShopIdent is non-empty, otherwise by ShopType alone,
 * and both use only the first row returned. InsertModel and UpdateModel fill a parameter array by
 * position and run their statement inside the main database write lock, while the read methods
 * take no lock. Read methods log and rethrow failures; write methods log them and return -1.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using Garroren.Model;
using Garroren.Utility;
using System.Data.SQLite;

namespace Garroren.DAL
{
    /// <summary>
    /// 各个店铺的打印设置
    /// </summary>
    public class ShippingSetting
    {
        /// <summary>
        /// Logger is named after the declaring class found by reflection and shared by every
        /// instance; each method writes caught exceptions to it as ex.ToString() before rethrowing
        /// or returning -1.
        /// </summary>
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 获取打印设置
        /// </summary>
        public ShippingSettingInfo GetModel(string shopType, string shopIdent)
        {
            // Stays null unless the query yields a row, so a caller gets null rather than an
            // exception when no setting is stored for the shop.
            ShippingSettingInfo modelInfo = null;
            string strSql = string.Empty;
            // Assigned in both branches below, so the SQL text and its parameter set always match:
            // one parameter for the ShopType-only query, two for the keyed one.
            SQLiteParameter[] parameters;
            // An empty or null shopIdent widens the lookup to the whole ShopType; e.g.
            // GetModel("X", "") matches every row with ShopType "X", and only the first one read
            // is used.
            if (!string.IsNullOrEmpty(shopIdent))
            {
                strSql = "Select * from [ShippingSetting] where [ShopType] = @ShopType and [ShopIdent] = @ShopIdent ";
                parameters = new SQLiteParameter[] {
                            new SQLiteParameter("@ShopType", DbType.String),
                            new SQLiteParameter("@ShopIdent", DbType.String)
                           };
                // A null shopType is sent as an empty string, so it matches rows whose ShopType is
                // empty rather than being compared with NULL.
                parameters[0].Value = shopType ?? string.Empty;
                parameters[1].Value = shopIdent;
            }
            else
            {
                strSql = "Select * from [ShippingSetting] where [ShopType] = @ShopType ";
                parameters = new SQLiteParameter[] {
                            new SQLiteParameter("@ShopType", DbType.String)
                           };
                // Same null-to-empty rule as the keyed branch, so both lookups treat a missing
                // shop type the same way.
                parameters[0].Value = shopType ?? string.Empty;
            }

            try
            {
                // Reads are not wrapped in DbAccess's write lock, unlike InsertModel and
                // UpdateModel; the using block disposes the reader even when a column conversion
                // throws.
                using (SQLiteDataReader dr = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, strSql, parameters))
                {
                    // Read is called once, so when several rows match the rest are ignored. This
                    // can happen on the ShopType-only query, which has no ORDER BY, so the row
                    // picked follows the database's return order.
                    if (dr.Read())
                    {
                        modelInfo = new ShippingSettingInfo();
                        // ID is the only column here with an explicit fallback, to 0, when NULL.
                        // The Convert.ToBoolean lines after it have none, so a NULL in any of
                        // those columns makes Convert throw, and that exception is logged and
                        // rethrown below.
                        modelInfo.ID = dr["ID"] == DBNull.Value ? 0 : Convert.ToInt32(dr["ID"]);
                        modelInfo.OrderNum = Convert.ToBoolean(dr["OrderNum"]);
                        modelInfo.SendTime = Convert.ToBoolean(dr["SendTime"]);
                        modelInfo.BuyerName = Convert.ToBoolean(dr["BuyerName"]);
                        modelInfo.BuyerID = Convert.ToBoolean(dr["BuyerID"]);
                        modelInfo.BuyerPhone = Convert.ToBoolean(dr["BuyerPhone"]);
                        modelInfo.BuyerTelephone = Convert.ToBoolean(dr["BuyerTelephone"]);
                        modelInfo.BuyerAdd = Convert.ToBoolean(dr["BuyerAdd"]);
                        modelInfo.BuyerMessage = Convert.ToBoolean(dr["BuyerMessage"]);
                        modelInfo.SellerName = Convert.ToBoolean(dr["SellerName"]);
                        modelInfo.SellerID = Convert.ToBoolean(dr["SellerID"]);
                        modelInfo.SellerPhone = Convert.ToBoolean(dr["SellerPhone"]);
                        modelInfo.SellerTelephone = Convert.ToBoolean(dr["SellerTelephone"]);
                        modelInfo.SellerAdd = Convert.ToBoolean(dr["SellerAdd"]);
                        modelInfo.SellerMessage = Convert.ToBoolean(dr["SellerMessage"]);
                        modelInfo.MerchandiseIndex = Convert.ToBoolean(dr["MerchandiseIndex"]);
                        modelInfo.MerchandiseNum = Convert.ToBoolean(dr["MerchandiseNum"]);
                        modelInfo.MerchandiseCount = Convert.ToBoolean(dr["MerchandiseCount"]);
                        modelInfo.MerchandiseName = Convert.ToBoolean(dr["MerchandiseName"]);
                        modelInfo.MerchandiseAtt = Convert.ToBoolean(dr["MerchandiseAtt"]);
                        modelInfo.MerchandisePrice = Convert.ToBoolean(dr["MerchandisePrice"]);
                        modelInfo.MerchandisePostPrice = Convert.ToBoolean(dr["MerchandisePostPrice"]);
                        modelInfo.MerchandiseAllPrice = Convert.ToBoolean(dr["MerchandiseAllPrice"]);
                        modelInfo.MerchandiseAllCount = Convert.ToBoolean(dr["MerchandiseAllCount"]);
                        modelInfo.MerchandiseAllPostPrice = Convert.ToBoolean(dr["MerchandiseAllPostPrice"]);
                        modelInfo.MerchandiseAllDisCount = Convert.ToBoolean(dr["MerchandiseAllDisCount"]);
                        modelInfo.MerchandiseAllPostAndAllPrice = Convert.ToBoolean(dr["MerchandiseAllPostAndAllPrice"]);
                        modelInfo.MerchandiseDiscount = Convert.ToBoolean(dr["MerchandiseDiscount"]);
                        modelInfo.MerchandisePic = Convert.ToBoolean(dr["MerchandisePic"]);
                        modelInfo.ShopName = Convert.ToBoolean(dr["ShopName"]);
                        modelInfo.ShopURL = Convert.ToBoolean(dr["ShopURL"]);
                        modelInfo.Destination = Convert.ToBoolean(dr["Destination"]);
                        modelInfo.DlyCompany = Convert.ToBoolean(dr["DlyCompany"]);
                        modelInfo.DlyNum = Convert.ToBoolean(dr["DlyNum"]);
                        modelInfo.CodFee = Convert.ToBoolean(dr["CodFee"]);
                        // A NULL TitleSize keeps whatever value the ShippingSettingInfo
                        // constructor left in the property, so the model's default applies rather
                        // than 0.
                        modelInfo.TitleSize = dr["TitleSize"] == DBNull.Value ? modelInfo.TitleSize : Convert.ToInt32(dr["TitleSize"]);
                        // Same rule as TitleSize: a NULL leaves the model's own default
                        // ContentSize in place.
                        modelInfo.ContentSize = dr["ContentSize"] == DBNull.Value ? modelInfo.ContentSize : Convert.ToInt32(dr["ContentSize"]);
                        // InvoiceTitle and QRCode go through SQLiteHelper.GetBoolean with false
                        // passed in, unlike the flags above, which use Convert.ToBoolean directly.
                        modelInfo.InvoiceTitle = SQLiteHelper.GetBoolean(dr,"InvoiceTitle",false);
                        modelInfo.QRCode = SQLiteHelper.GetBoolean(dr, "QRCode", false);
                        // The key columns are copied back from the row, so after a ShopType-only
                        // lookup ShopIdent holds the matched row's value, not the empty argument.
                        modelInfo.ShopType = SQLiteHelper.GetString(dr, "ShopType");
                        modelInfo.ShopIdent = SQLiteHelper.GetString(dr, "ShopIdent");
                    }
                    // Returns from inside the using block; the reader is closed here and disposed
                    // again when the block exits.
                    dr.Close();
                    return modelInfo;
                }
            }
            catch (Exception ex)
            {
                //写日志
                Logger.Error(ex.ToString());
                // The caller gets the same exception after it is logged, so a null result from
                // GetModel means only that no row matched, never that the read failed.
                throw ex;
            }
        }


        /// <summary>
        /// 插入记录
        /// </summary>
        public int InsertModel(ShippingSettingInfo model)
        {
            // Parameter names match the placeholders in the INSERT below. The array order must
            // also match the index-based assignments that follow, so a new column goes at the same
            // position in both lists, or values land in the wrong parameters.
            SQLiteParameter[] parameters = {         
                            new SQLiteParameter("@OrderNum",DbType.Boolean),
                            new SQLiteParameter("@SendTime",DbType.Boolean),
                            new SQLiteParameter("@BuyerName",DbType.Boolean),
                            new SQLiteParameter("@BuyerID",DbType.Boolean),
						    new SQLiteParameter("@BuyerPhone",DbType.Boolean),
						    new SQLiteParameter("@BuyerTelephone",DbType.Boolean),
						    new SQLiteParameter("@BuyerAdd",DbType.Boolean),
						    new SQLiteParameter("@BuyerMessage",DbType.Boolean),
						    new SQLiteParameter("@SellerName",DbType.Boolean),
						    new SQLiteParameter("@SellerID",DbType.Boolean),
						    new SQLiteParameter("@SellerPhone",DbType.Boolean),
						    new SQLiteParameter("@SellerTelephone",DbType.Boolean),
						    new SQLiteParameter("@SellerAdd",DbType.Boolean),
						    new SQLiteParameter("@SellerMessage",DbType.Boolean),
						    new SQLiteParameter("@MerchandiseIndex",DbType.Boolean),
						    new SQLiteParameter("@MerchandiseNum",DbType.Boolean),
						    new SQLiteParameter("@MerchandiseCount",DbType.Boolean),
						    new SQLiteParameter("@MerchandiseName",DbType.Boolean),
						    new SQLiteParameter("@MerchandiseAtt",DbType.Boolean),
						    new SQLiteParameter("@MerchandisePrice",DbType.Boolean),
						    new SQLiteParameter("@MerchandisePostPrice",DbType.Boolean),
						    new SQLiteParameter("@MerchandiseAllPrice",DbType.Boolean),
						    new SQLiteParameter("@MerchandiseAllCount",DbType.Boolean),
						    new SQLiteParameter("@MerchandiseAllPostPrice",DbType.Boolean),
						    new SQLiteParameter("@MerchandiseAllDisCount",DbType.Boolean),
						    new SQLiteParameter("@MerchandiseAllPostAndAllPrice",DbType.Boolean),
						    new SQLiteParameter("@MerchandiseDiscount",DbType.Boolean),
						    new SQLiteParameter("@MerchandisePic",DbType.Boolean),
						    new SQLiteParameter("@ShopName",DbType.Boolean),
						    new SQLiteParameter("@ShopURL",DbType.Boolean),
						    new SQLiteParameter("@Destination",DbType.Boolean),
						    new SQLiteParameter("@TitleSize",DbType.Int64),
						    new SQLiteParameter("@ContentSize",DbType.Int64),
                            new SQLiteParameter("@DlyCompany",DbType.Boolean),
                            new SQLiteParameter("@DlyNum",DbType.Boolean),
                            new SQLiteParameter("@CodFee",DbType.Boolean),
                            new SQLiteParameter("@ShopType", DbType.String),
                            new SQLiteParameter("@ShopIdent", DbType.String),
                            new SQLiteParameter("@InvoiceTitle", DbType.Boolean),
                            new SQLiteParameter("@QRCode", DbType.Boolean)
						   };
            // index walks the array in declaration order; after the last assignment it equals the
            // array length, 40.
            int index = 0;
            parameters[index++].Value = model.OrderNum;
            parameters[index++].Value = model.SendTime;
            parameters[index++].Value = model.BuyerName;
            parameters[index++].Value = model.BuyerID;
            parameters[index++].Value = model.BuyerPhone;
            parameters[index++].Value = model.BuyerTelephone;
            parameters[index++].Value = model.BuyerAdd;
            parameters[index++].Value = model.BuyerMessage;
            parameters[index++].Value = model.SellerName;
            parameters[index++].Value = model.SellerID;
            parameters[index++].Value = model.SellerPhone;
            parameters[index++].Value = model.SellerTelephone;
            parameters[index++].Value = model.SellerAdd;
            parameters[index++].Value = model.SellerMessage;
            parameters[index++].Value = model.MerchandiseIndex;
            parameters[index++].Value = model.MerchandiseNum;
            parameters[index++].Value = model.MerchandiseCount;
            parameters[index++].Value = model.MerchandiseName;
            parameters[index++].Value = model.MerchandiseAtt;
            parameters[index++].Value = model.MerchandisePrice;
            parameters[index++].Value = model.MerchandisePostPrice;
            parameters[index++].Value = model.MerchandiseAllPrice;
            parameters[index++].Value = model.MerchandiseAllCount;
            parameters[index++].Value = model.MerchandiseAllPostPrice;
            parameters[index++].Value = model.MerchandiseAllDisCount;
            parameters[index++].Value = model.MerchandiseAllPostAndAllPrice;
            parameters[index++].Value = model.MerchandiseDiscount;
            parameters[index++].Value = model.MerchandisePic;
            parameters[index++].Value = model.ShopName;
            parameters[index++].Value = model.ShopURL;
            parameters[index++].Value = model.Destination;
            // TitleSize and ContentSize are read as Int32 in GetModel but bound here as Int64
            // parameters.
            parameters[index++].Value = model.TitleSize;
            parameters[index++].Value = model.ContentSize;
            parameters[index++].Value = model.DlyCompany;
            parameters[index++].Value = model.DlyNum;
            parameters[index++].Value = model.CodFee;
            // Unlike GetModel, ShopType and ShopIdent are bound as given, with no null-to-empty
            // substitution.
            parameters[index++].Value = model.ShopType;
            parameters[index++].Value = model.ShopIdent;
            parameters[index++].Value = model.InvoiceTitle;
            parameters[index++].Value = model.QRCode;
            try
            {
                // The column list leaves out ID, so the statement supplies no value for it.
                // Nothing checks for an existing row first: a second InsertModel for the same shop
                // adds another row unless the table rejects it, and GetModel then reads only the
                // first match.
                string strSql = @"INSERT INTO [ShippingSetting] ([OrderNum], [SendTime], 
                [BuyerName], [BuyerID], [BuyerPhone], [BuyerTelephone], [BuyerAdd], [BuyerMessage], 
                [SellerName], [SellerID], [SellerPhone], [SellerTelephone], [SellerAdd], [SellerMessage], 
                [MerchandiseIndex], [MerchandiseNum], [MerchandiseCount], [MerchandiseName], [MerchandiseAtt], [MerchandisePrice], [MerchandisePostPrice], 
                [MerchandiseAllPrice], [MerchandiseAllCount], [MerchandiseAllPostPrice], [MerchandiseAllDisCount], 
                [MerchandiseAllPostAndAllPrice], [MerchandiseDiscount], [MerchandisePic], [ShopName], [ShopURL], [Destination], [TitleSize], [ContentSize], [DlyCompany], [DlyNum],[CodFee],[ShopType],[ShopIdent],[InvoiceTitle],[QRCode]) 
                VALUES (@OrderNum, @SendTime, @BuyerName, @BuyerID, @BuyerPhone, @BuyerTelephone, @BuyerAdd, @BuyerMessage, @SellerName, @SellerID, @SellerPhone, @SellerTelephone, @SellerAdd, @SellerMessage, @MerchandiseIndex, @MerchandiseNum, @MerchandiseCount, @MerchandiseName, @MerchandiseAtt, @MerchandisePrice, @MerchandisePostPrice, @MerchandiseAllPrice, @MerchandiseAllCount, @MerchandiseAllPostPrice, @MerchandiseAllDisCount, @MerchandiseAllPostAndAllPrice, @MerchandiseDiscount, @MerchandisePic, @ShopName, @ShopURL, @Destination, @TitleSize, @ContentSize, @DlyCompany, @DlyNum,@CodFee,@ShopType,@ShopIdent,@InvoiceTitle,@QRCode)";

                // The write lock from DbAccess is held only around the ExecuteNonQuery call and is
                // released by the using block whether the statement succeeds or throws.
                using (SQLiteWriteLock writeLock = DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    // The result is whatever SQLiteHelper.ExecuteNonQuery reports for the
                    // statement, passed straight to the caller.
                    return SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, strSql, parameters);
                }
            }
            catch (Exception ex)
            {
                //写日志
                Logger.Error(ex.ToString());
                // Failures are logged and reported as -1 instead of thrown, so callers must check
                // the return value; GetModel and ExsistRecord rethrow instead.
                return -1;
            }
        }

        /// <summary>
        /// 更新该记录
        /// </summary>
        public int UpdateModel(ShippingSettingInfo model)
        {
            // Every setting column is overwritten from the model, while ShopType and ShopIdent
            // only select the row. The WHERE always needs both keys, even when ShopIdent is empty,
            // whereas GetModel falls back to ShopType alone. A null ShopIdent compares as NULL,
            // which SQL equality never matches, so no row changes.
            string strSql = @"UPDATE [ShippingSetting] SET [OrderNum] = @OrderNum,[SendTime] = @SendTime ,
[BuyerName] = @BuyerName,[BuyerID] = @BuyerID,[BuyerPhone] = @BuyerPhone,[BuyerTelephone] = @BuyerTelephone,[BuyerAdd] = @BuyerAdd,[BuyerMessage] = @BuyerMessage,
[SellerName] = @SellerName,[SellerID] = @SellerID,[SellerPhone] = @SellerPhone,[SellerTelephone] = @SellerTelephone,[SellerAdd] = @SellerAdd,[SellerMessage] = @SellerMessage,
[MerchandiseIndex] = @MerchandiseIndex,[MerchandiseNum] = @MerchandiseNum,[MerchandiseCount] = @MerchandiseCount,[MerchandiseName] = @MerchandiseName,[MerchandiseAtt] = @MerchandiseAtt,[MerchandisePrice] = @MerchandisePrice,[MerchandisePostPrice] = @MerchandisePostPrice,
[MerchandiseAllPrice] = @MerchandiseAllPrice,[MerchandiseAllCount] = @MerchandiseAllCount,[MerchandiseAllPostPrice] = @MerchandiseAllPostPrice,[MerchandiseAllDisCount] = @MerchandiseAllDisCount,
[MerchandiseAllPostAndAllPrice] = @MerchandiseAllPostAndAllPrice,[MerchandiseDiscount] = @MerchandiseDiscount,[MerchandisePic] = @MerchandisePic,[ShopName] = @ShopName,[ShopURL] = @ShopURL,[Destination] = @Destination,[TitleSize] = @TitleSize,[ContentSize] = @ContentSize ,[DlyCompany] = @DlyCompany, [DlyNum] = @DlyNum, [CodFee]=@CodFee, [InvoiceTitle] = @InvoiceTitle , [QRCode] = @QRCode 
WHERE [ShopType] = @ShopType AND [ShopIdent] = @ShopIdent";

            // Same parameters as InsertModel but in a different order: ShopType and ShopIdent come
            // last here, after InvoiceTitle and QRCode, and the assignments below follow this
            // order, not InsertModel's.
            SQLiteParameter[] parameters = {         
                            new SQLiteParameter("@OrderNum",DbType.Boolean),
                            new SQLiteParameter("@SendTime",DbType.Boolean),
                            new SQLiteParameter("@BuyerName",DbType.Boolean),
                            new SQLiteParameter("@BuyerID",DbType.Boolean),
						    new SQLiteParameter("@BuyerPhone",DbType.Boolean),
						    new SQLiteParameter("@BuyerTelephone",DbType.Boolean),
						    new SQLiteParameter("@BuyerAdd",DbType.Boolean),
						    new SQLiteParameter("@BuyerMessage",DbType.Boolean),
						    new SQLiteParameter("@SellerName",DbType.Boolean),
						    new SQLiteParameter("@SellerID",DbType.Boolean),
						    new SQLiteParameter("@SellerPhone",DbType.Boolean),
						    new SQLiteParameter("@SellerTelephone",DbType.Boolean),
						    new SQLiteParameter("@SellerAdd",DbType.Boolean),
						    new SQLiteParameter("@SellerMessage",DbType.Boolean),
						    new SQLiteParameter("@MerchandiseIndex",DbType.Boolean),
						    new SQLiteParameter("@MerchandiseNum",DbType.Boolean),
						    new SQLiteParameter("@MerchandiseCount",DbType.Boolean),
						    new SQLiteParameter("@MerchandiseName",DbType.Boolean),
						    new SQLiteParameter("@MerchandiseAtt",DbType.Boolean),
						    new SQLiteParameter("@MerchandisePrice",DbType.Boolean),
						    new SQLiteParameter("@MerchandisePostPrice",DbType.Boolean),
						    new SQLiteParameter("@MerchandiseAllPrice",DbType.Boolean),
						    new SQLiteParameter("@MerchandiseAllCount",DbType.Boolean),
						    new SQLiteParameter("@MerchandiseAllPostPrice",DbType.Boolean),
						    new SQLiteParameter("@MerchandiseAllDisCount",DbType.Boolean),
						    new SQLiteParameter("@MerchandiseAllPostAndAllPrice",DbType.Boolean),
						    new SQLiteParameter("@MerchandiseDiscount",DbType.Boolean),
						    new SQLiteParameter("@MerchandisePic",DbType.Boolean),
						    new SQLiteParameter("@ShopName",DbType.Boolean),
						    new SQLiteParameter("@ShopURL",DbType.Boolean),
						    new SQLiteParameter("@Destination",DbType.Boolean),
						    new SQLiteParameter("@TitleSize",DbType.Int64),
						    new SQLiteParameter("@ContentSize",DbType.Int64),
                            new SQLiteParameter("@DlyCompany",DbType.Boolean),
                            new SQLiteParameter("@DlyNum",DbType.Boolean),
                            new SQLiteParameter("@CodFee",DbType.Boolean),
                            new SQLiteParameter("@InvoiceTitle", DbType.Boolean),
                            new SQLiteParameter("@QRCode", DbType.Boolean),
                            new SQLiteParameter("@ShopType", DbType.String),
                            new SQLiteParameter("@ShopIdent", DbType.String)
						   };
            // Filled by position again; each assignment must sit at the same position as its
            // parameter above, and index ends at 40.
            int index = 0;
            parameters[index++].Value = model.OrderNum;
            parameters[index++].Value = model.SendTime;
            parameters[index++].Value = model.BuyerName;
            parameters[index++].Value = model.BuyerID;
            parameters[index++].Value = model.BuyerPhone;
            parameters[index++].Value = model.BuyerTelephone;
            parameters[index++].Value = model.BuyerAdd;
            parameters[index++].Value = model.BuyerMessage;
            parameters[index++].Value = model.SellerName;
            parameters[index++].Value = model.SellerID;
            parameters[index++].Value = model.SellerPhone;
            parameters[index++].Value = model.SellerTelephone;
            parameters[index++].Value = model.SellerAdd;
            parameters[index++].Value = model.SellerMessage;
            parameters[index++].Value = model.MerchandiseIndex;
            parameters[index++].Value = model.MerchandiseNum;
            parameters[index++].Value = model.MerchandiseCount;
            parameters[index++].Value = model.MerchandiseName;
            parameters[index++].Value = model.MerchandiseAtt;
            parameters[index++].Value = model.MerchandisePrice;
            parameters[index++].Value = model.MerchandisePostPrice;
            parameters[index++].Value = model.MerchandiseAllPrice;
            parameters[index++].Value = model.MerchandiseAllCount;
            parameters[index++].Value = model.MerchandiseAllPostPrice;
            parameters[index++].Value = model.MerchandiseAllDisCount;
            parameters[index++].Value = model.MerchandiseAllPostAndAllPrice;
            parameters[index++].Value = model.MerchandiseDiscount;
            parameters[index++].Value = model.MerchandisePic;
            parameters[index++].Value = model.ShopName;
            parameters[index++].Value = model.ShopURL;
            parameters[index++].Value = model.Destination;
            parameters[index++].Value = model.TitleSize;
            parameters[index++].Value = model.ContentSize;
            parameters[index++].Value = model.DlyCompany;
            parameters[index++].Value = model.DlyNum;
            parameters[index++].Value = model.CodFee;
            // InvoiceTitle and QRCode come before the key fields here, following the array order
            // above.
            parameters[index++].Value = model.InvoiceTitle;
            parameters[index++].Value = model.QRCode;
            // The key values are bound as given; an empty ShopIdent matches only rows whose
            // ShopIdent is stored as an empty string.
            parameters[index++].Value = model.ShopType;
            parameters[index++].Value = model.ShopIdent;
            try
            {
                // Same write lock as InsertModel, held only for the statement and released by the
                // using block.
                using (SQLiteWriteLock writeLock = DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    return SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, strSql, parameters);
                }
            }
            catch (Exception ex)
            {
                //写日志
                Logger.Error(ex.ToString());
                // As in InsertModel, a failure is logged and turned into -1 rather than thrown.
                return -1;
            }
        }

        /// <summary>
        /// 是否存在记录
        /// </summary>
        public bool ExsistRecord()
        {
            // Unfiltered: the answer is true when the table holds any row at all, whatever the
            // shop.
            string strSql = "Select * From [ShippingSetting]";
            try
            {
                // Opened without parameters and without the write lock, like the read in GetModel.
                using (SQLiteDataReader sdr = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, strSql))
                {
                    // Only the first row is fetched; one row is enough to answer.
                    if (sdr.Read())
                    {
                        // Closed before returning; the using block still disposes the reader on
                        // every path, including the false path.
                        sdr.Close();
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                //写日志
                Logger.Error(ex.ToString());
                // Read errors are logged and rethrown, so false always means the query ran and
                // found no rows.
                throw ex;
            }
            // Reached when the reader had no row; the using block has already disposed it.
            return false;
        }

        /// <summary>
        /// 是否存在记录
        /// </summary>
        public bool ExsistRecord(ShippingSettingInfo model)
        {
            // Builds the same lookup as GetModel from the model's key fields, so this returns true
            // when GetModel with those two values would return a model, barring conversion errors.
            string strSql = string.Empty;
            SQLiteParameter[] parameters;
            // An empty or null ShopIdent falls back to a ShopType-only test; e.g. ShopType "X"
            // with ShopIdent "" is true if any row has ShopType "X", whatever its ShopIdent.
            // UpdateModel always matches on both keys, so this can return true while UpdateModel
            // finds no row to change.
            if (!string.IsNullOrEmpty(model.ShopIdent))
            {
                strSql = "Select * From [ShippingSetting] where [ShopType] = @ShopType and [ShopIdent] = @ShopIdent ";
                parameters = new SQLiteParameter[] {
                            new SQLiteParameter("@ShopType", DbType.String),
                            new SQLiteParameter("@ShopIdent", DbType.String)
                           };
                // A null model.ShopType is sent as an empty string, as in GetModel. A null model
                // makes the ShopIdent check above throw before the try block, so that case is not
                // logged.
                parameters[0].Value = model.ShopType ?? string.Empty;
                parameters[1].Value = model.ShopIdent;
            }
            else
            {
                strSql = "Select * From [ShippingSetting] where [ShopType] = @ShopType";
                parameters = new SQLiteParameter[] {
                            new SQLiteParameter("@ShopType", DbType.String)
                           };
                parameters[0].Value = model.ShopType ?? string.Empty;
            }

            try
            {
                // Parameterized read without the write lock, disposed by the using block on every
                // path.
                using (SQLiteDataReader sdr = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, strSql, parameters))
                {
                    if (sdr.Read())
                    {
                        sdr.Close();
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                //写日志
                Logger.Error(ex.ToString());
                throw ex;
            }
            // False means the filtered query returned no row; a failed query has already been
            // logged and rethrown.
            return false;
        }
    }
}
