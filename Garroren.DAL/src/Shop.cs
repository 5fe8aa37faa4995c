/*
 * Maps rows of the SQLite Shop table to and from ShopInfo objects, covering insert, update,
 * delete, an existence check and several lookups. Every method builds its SQL text, binds
 * parameters, and passes both to SQLiteHelper with the connection string from DbAccess. Add,
 * Update and Delete run their statement inside a write lock obtained from DbAccess and released by
 * a using block. Add also serializes itself on a static lock object. Reads build a fresh ShopInfo
 * per row, so the only state shared between calls is that static lock and the logger.
 */
using Garroren.Model;
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Data.SQLite;
using Garroren.Utility;
using System.Linq;

namespace Garroren.DAL
{
    /// <summary>
    /// The insert, the update and the four select statements each spell out the same 24 data
    /// columns. Adding a column means editing every one of those lists, both parameter arrays with
    /// their assignment blocks, and the three reader or row mappings.
    /// </summary>
    public class Shop
    {
          /// <summary>
          /// Nothing to initialize: each method reads the connection string from DbAccess on every
          /// call.
          /// </summary>
          public Shop()
        { }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int ShopId)
        {
            StringBuilder sb = new StringBuilder();
            // Counts rows carrying the given ShopId; SQLiteHelper.Exists turns that count into the
            // bool result.
            sb.Append("select count(1) from Shop");
            sb.Append(" where ShopId=@ShopId ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@ShopId", DbType.Int64)};
            // The int argument widens into the Int64 parameter without loss.
            parameters[0].Value = ShopId;

            return SQLiteHelper.Exists(DbAccess.TPPConnString, CommandType.Text, sb.ToString(), parameters);
        }


        /// <summary>
        /// The logger is named after the declaring type, found by reflection when the type is
        /// initialized, so entries from this class carry that name.
        /// </summary>
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Static, so Add calls are serialized across every Shop instance in the process, not just
        /// per object.
        /// </summary>
        private static object _objLock = new object();

        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <returns>返回大于0，表示成功</returns>
        public int Add(Garroren.Model.ShopInfo model)
        {
            // Held from building the SQL through reading back the new id, so two Add calls in this
            // process never run their insert and id query at the same time.
            lock (_objLock)
            {
                // 首先插入然后返回永久加入的ID
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into Shop(");
                // Bracketed names are quoted SQLite identifiers and mean the same columns as the
                // bare names. ShopId is left out, so the database supplies it, and the id is read
                // back below.
                strSql.Append("ShopType,ShopIdent,ShopName,ShopUrl,ShopState,ShopCity,ShopDistrict,ShopAddress,SenderName,SenderMobile,SenderPhone,SenderZip,ApiLicence,FilterWords,FilterOrderTaker,OrderTakerPrefix,OrderTakerSuffix,LastDownloadTrade,[LastDownloadGoods],[RefreshTime],[ShopCategory],[CreateTime],[SellerId],[QRCodeUrl])");
                strSql.Append(" values (");
                strSql.Append("@ShopType,@ShopIdent,@ShopName,@ShopUrl,@ShopState,@ShopCity,@ShopDistrict,@ShopAddress,@SenderName,@SenderMobile,@SenderPhone,@SenderZip,@ApiLicence,@FilterWords,@FilterOrderTaker,@OrderTakerPrefix,@OrderTakerSuffix,@LastDownloadTrade,@LastDownloadGoods,@RefreshTime,@ShopCategory,@CreateTime,@SellerId,@QRCodeUrl)");

                // Values are assigned by position below, so this array, the column list and the
                // assignment block must stay in the same order; the sizes given with string
                // parameters are declared lengths handed to the provider.
                SQLiteParameter[] parameters = {
					new SQLiteParameter("@ShopType", System.Data.DbType.String,30),
					new SQLiteParameter("@ShopIdent", System.Data.DbType.String,50),
					new SQLiteParameter("@ShopName", System.Data.DbType.String,255),
					new SQLiteParameter("@ShopUrl", System.Data.DbType.String,255),
					new SQLiteParameter("@ShopState", System.Data.DbType.String,50),
					new SQLiteParameter("@ShopCity", System.Data.DbType.String,50),
					new SQLiteParameter("@ShopDistrict", System.Data.DbType.String,50),
					new SQLiteParameter("@ShopAddress", System.Data.DbType.String,255),
					new SQLiteParameter("@SenderName", System.Data.DbType.String,100),
					new SQLiteParameter("@SenderMobile", System.Data.DbType.String,100),
					new SQLiteParameter("@SenderPhone", System.Data.DbType.String,100),
					new SQLiteParameter("@SenderZip", System.Data.DbType.String,20),
					new SQLiteParameter("@ApiLicence", System.Data.DbType.String),
					new SQLiteParameter("@FilterWords", System.Data.DbType.String),
					new SQLiteParameter("@FilterOrderTaker", System.Data.DbType.Boolean),
					new SQLiteParameter("@OrderTakerPrefix", System.Data.DbType.String),
					new SQLiteParameter("@OrderTakerSuffix", System.Data.DbType.String),
					new SQLiteParameter("@LastDownloadTrade", System.Data.DbType.DateTime),
					new SQLiteParameter("@LastDownloadGoods", System.Data.DbType.DateTime),
					new SQLiteParameter("@RefreshTime", System.Data.DbType.DateTime),
					new SQLiteParameter("@ShopCategory", System.Data.DbType.String),
					new SQLiteParameter("@CreateTime", System.Data.DbType.DateTime),
					new SQLiteParameter("@SellerId", System.Data.DbType.Int64),
					new SQLiteParameter("@QRCodeUrl", DbType.String,255)
                    };

                // i walks the array in step with the declaration order. One missing or extra
                // assignment shifts every later value onto the wrong parameter.
                int i = 0;
                parameters[i++].Value = model.ShopType;
                parameters[i++].Value = model.ShopIdent;
                // Null and empty strings are both stored as "", so for these columns a later read
                // cannot tell which it was. ShopType, ShopIdent, QRCodeUrl and the non-string
                // fields are passed through unchanged.
                parameters[i++].Value = string.IsNullOrEmpty(model.ShopName) ? "" : model.ShopName;
                parameters[i++].Value = string.IsNullOrEmpty(model.ShopUrl) ? "" : model.ShopUrl;
                parameters[i++].Value = string.IsNullOrEmpty(model.ShopState) ? "" : model.ShopState;
                parameters[i++].Value = string.IsNullOrEmpty(model.ShopCity) ? "" : model.ShopCity;
                parameters[i++].Value = string.IsNullOrEmpty(model.ShopDistrict) ? "" : model.ShopDistrict;
                parameters[i++].Value = string.IsNullOrEmpty(model.ShopAddress) ? "" : model.ShopAddress;
                parameters[i++].Value = string.IsNullOrEmpty(model.SenderName) ? "" : model.SenderName;
                parameters[i++].Value = string.IsNullOrEmpty(model.SenderMobile) ? "" : model.SenderMobile;
                parameters[i++].Value = string.IsNullOrEmpty(model.SenderPhone) ? "" : model.SenderPhone;
                parameters[i++].Value = string.IsNullOrEmpty(model.SenderZip) ? "" : model.SenderZip;
                parameters[i++].Value = string.IsNullOrEmpty(model.ApiLicence) ? "" : model.ApiLicence;
                parameters[i++].Value = string.IsNullOrEmpty(model.FilterWords) ? "" : model.FilterWords;
                parameters[i++].Value = model.FilterOrderTaker;
                parameters[i++].Value = string.IsNullOrEmpty(model.OrderTakerPrefix) ? "" : model.OrderTakerPrefix;
                parameters[i++].Value = string.IsNullOrEmpty(model.OrderTakerSuffix) ? "" : model.OrderTakerSuffix;
                parameters[i++].Value = model.LastDownloadTrade;
                parameters[i++].Value = model.LastDownloadGoods;
                parameters[i++].Value = model.RefreshTime;
                parameters[i++].Value = string.IsNullOrEmpty(model.ShopCategory) ? "" : model.ShopCategory;
                parameters[i++].Value = model.CreateTime;
                parameters[i++].Value = model.SellerId;
                parameters[i++].Value = model.QRCodeUrl;

                // Starts at -1 so that the failure path returns a non-positive value.
                int result = -1;
                try
                {
                    // The semicolon ends the insert so that a second statement can follow in the
                    // same command text.
                    strSql.Append(";"); 
                    // last_insert_rowid() reports the rowid of the most recent insert on this
                    // connection. Running in the same command right after the insert, it sees this
                    // row's id. FROM [Shop] limit 1 yields exactly one row, because the table now
                    // holds at least the new row.
                    strSql.Append("SELECT last_insert_rowid() FROM [Shop] limit 1;");
                    // The write lock is held only around the statement; the using block disposes
                    // it even if the statement throws.
                    using (SQLiteWriteLock writeLock = DbAccess.GetSQLiteWriteLock_MainDB())
                    {
                        // The insert produces no rows, so ExecuteScalar returns the first column
                        // of the select's row, which is the new id.
                        object scalarResult = SQLiteHelper.ExecuteScalar(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
                        // The id arrives as a 64-bit integer. For example, id 42 comes back as 42.
                        // An id above int.MaxValue makes Convert.ToInt32 throw OverflowException,
                        // and the catch below turns that into -1.
                        result = Convert.ToInt32(scalarResult);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from executing or converting is logged in full and not
                    // rethrown; the caller only sees the -1.
                    Logger.Error(ex.ToString());
                    result = -1;
                }

                return result;
            }
        }
        
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(Garroren.Model.ShopInfo model)
        {
            // Overwrites every column of the row named by model.ShopId, CreateTime included. The
            // model should therefore be complete, for example one loaded by GetModel and then
            // changed, because fields left at their defaults overwrite the stored values.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Shop set ");
            strSql.Append("ShopType=@ShopType,");
            strSql.Append("ShopIdent=@ShopIdent,");
            strSql.Append("ShopName=@ShopName,");
            strSql.Append("ShopUrl=@ShopUrl,");
            strSql.Append("ShopState=@ShopState,");
            strSql.Append("ShopCity=@ShopCity,");
            strSql.Append("ShopDistrict=@ShopDistrict,");
            strSql.Append("ShopAddress=@ShopAddress,");
            strSql.Append("SenderName=@SenderName,");
            strSql.Append("SenderMobile=@SenderMobile,");
            strSql.Append("SenderPhone=@SenderPhone,");
            strSql.Append("SenderZip=@SenderZip,");
            strSql.Append("ApiLicence=@ApiLicence,");
            strSql.Append("FilterWords=@FilterWords,");
            strSql.Append("FilterOrderTaker=@FilterOrderTaker,");
            strSql.Append("OrderTakerPrefix=@OrderTakerPrefix,");
            strSql.Append("OrderTakerSuffix=@OrderTakerSuffix,");
            strSql.Append("LastDownloadTrade=@LastDownloadTrade,");
            strSql.Append("LastDownloadGoods=@LastDownloadGoods,");
            strSql.Append("RefreshTime=@RefreshTime,");
            strSql.Append("ShopCategory=@ShopCategory,");
            strSql.Append("CreateTime=@CreateTime,");
            strSql.Append("SellerId=@SellerId,");
            strSql.Append("QRCodeUrl=@QRCodeUrl");
            // When no row has this ShopId nothing changes. The affected-row count from
            // ExecuteNonQuery is discarded, so the caller gets no sign of that.
            strSql.Append(" where ShopId=@ShopId ");

            // Same order as the SET list, with @ShopId appended last for the where clause; the
            // positional assignments below rely on that order.
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@ShopType", System.Data.DbType.String,30),
					new SQLiteParameter("@ShopIdent", System.Data.DbType.String,50),
					new SQLiteParameter("@ShopName", System.Data.DbType.String,255),
					new SQLiteParameter("@ShopUrl", System.Data.DbType.String,255),
					new SQLiteParameter("@ShopState", System.Data.DbType.String,50),
					new SQLiteParameter("@ShopCity", System.Data.DbType.String,50),
					new SQLiteParameter("@ShopDistrict", System.Data.DbType.String,50),
					new SQLiteParameter("@ShopAddress", System.Data.DbType.String,255),
					new SQLiteParameter("@SenderName", System.Data.DbType.String,100),
					new SQLiteParameter("@SenderMobile", System.Data.DbType.String,100),
					new SQLiteParameter("@SenderPhone", System.Data.DbType.String,100),
					new SQLiteParameter("@SenderZip", System.Data.DbType.String,20),
					new SQLiteParameter("@ApiLicence", System.Data.DbType.String),
					new SQLiteParameter("@FilterWords", System.Data.DbType.String),
					new SQLiteParameter("@FilterOrderTaker", System.Data.DbType.Boolean),
					new SQLiteParameter("@OrderTakerPrefix", System.Data.DbType.String),
					new SQLiteParameter("@OrderTakerSuffix", System.Data.DbType.String),
					new SQLiteParameter("@LastDownloadTrade", System.Data.DbType.DateTime),
					new SQLiteParameter("@LastDownloadGoods", System.Data.DbType.DateTime),
					new SQLiteParameter("@RefreshTime", System.Data.DbType.DateTime),
					new SQLiteParameter("@ShopCategory", System.Data.DbType.String),
					new SQLiteParameter("@CreateTime", System.Data.DbType.DateTime),
					new SQLiteParameter("@SellerId", System.Data.DbType.Int64),
					new SQLiteParameter("@QRCodeUrl", DbType.String,255),
					new SQLiteParameter("@ShopId", System.Data.DbType.Int64)};
                    // Unlike Add, this method takes no lock on _objLock and catches no exceptions,
                    // so failures propagate to the caller.
                    int i = 0;
                    parameters[i++].Value = model.ShopType;
                    parameters[i++].Value = model.ShopIdent;
                    parameters[i++].Value = string.IsNullOrEmpty(model.ShopName) ? "" : model.ShopName;
                    parameters[i++].Value = string.IsNullOrEmpty(model.ShopUrl) ? "" : model.ShopUrl;
                    parameters[i++].Value = string.IsNullOrEmpty(model.ShopState) ? "" : model.ShopState;
                    parameters[i++].Value = string.IsNullOrEmpty(model.ShopCity) ? "" : model.ShopCity;
                    parameters[i++].Value = string.IsNullOrEmpty(model.ShopDistrict) ? "" : model.ShopDistrict;
                    parameters[i++].Value = string.IsNullOrEmpty(model.ShopAddress) ? "" : model.ShopAddress;
                    parameters[i++].Value = string.IsNullOrEmpty(model.SenderName) ? "" : model.SenderName;
                    parameters[i++].Value = string.IsNullOrEmpty(model.SenderMobile) ? "" : model.SenderMobile;
                    parameters[i++].Value = string.IsNullOrEmpty(model.SenderPhone) ? "" : model.SenderPhone;
                    parameters[i++].Value = string.IsNullOrEmpty(model.SenderZip) ? "" : model.SenderZip;
                    // ApiLicence here and ShopCategory below are passed as given, whereas Add
                    // replaces null or empty values in these two with "".
                    parameters[i++].Value = model.ApiLicence;
                    parameters[i++].Value = string.IsNullOrEmpty(model.FilterWords) ? "" : model.FilterWords;
                    parameters[i++].Value = model.FilterOrderTaker;
                    parameters[i++].Value = string.IsNullOrEmpty(model.OrderTakerPrefix) ? "" : model.OrderTakerPrefix;
                    parameters[i++].Value = string.IsNullOrEmpty(model.OrderTakerSuffix) ? "" : model.OrderTakerSuffix;
                    parameters[i++].Value = model.LastDownloadTrade;
                    parameters[i++].Value = model.LastDownloadGoods;
                    parameters[i++].Value = model.RefreshTime;
                    parameters[i++].Value = model.ShopCategory;
                    parameters[i++].Value = model.CreateTime;
                    parameters[i++].Value = model.SellerId;
                    parameters[i++].Value = model.QRCodeUrl;
                    // The last value feeds the where clause; an id absent from the table updates
                    // nothing.
                    parameters[i++].Value = model.ShopId;

                    // The same DbAccess write lock as Add and Delete, released when the using
                    // block ends.
                    using (SQLiteWriteLock writeLock = DbAccess.GetSQLiteWriteLock_MainDB())
                    {
                        SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
                    }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int ShopId)
        {

            // Deleting an id that does not exist is not an error: zero rows are removed and the
            // call returns normally.
            string strSql = "delete from Shop where ShopId=@ShopId";
            SQLiteParameter[] parameters = { 
                new SQLiteParameter("@ShopId", System.Data.DbType.Int64)};
            parameters[0].Value = ShopId;

            using (SQLiteWriteLock writeLock = DbAccess.GetSQLiteWriteLock_MainDB())
            {
                // The affected-row count is not returned, so callers cannot tell from this call
                // whether a row was actually removed.
                SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, strSql, parameters);
            }
        }


        /// <summary>
        /// Looks up one shop by the pair of type and ident. Returns null when no row matches; if
        /// several rows match, it returns only the first one the reader yields.
        /// </summary>
        public Garroren.Model.ShopInfo GetBy(string shopType, string shopIdent)
        {
            Garroren.Model.ShopInfo model = null;

            SQLiteParameter[] parameters = { 
                new SQLiteParameter("@ShopType", System.Data.DbType.String),
                new SQLiteParameter("@ShopIdent", System.Data.DbType.String)
            };
            parameters[0].Value = shopType;
            parameters[1].Value = shopIdent;

                try
                {
                    // Uses the same column list as the other selects, so every name read below is
                    // present in the result.
                    string sql = "SELECT ShopId,ShopType,ShopIdent,ShopName,ShopUrl,ShopState,ShopCity,ShopDistrict,ShopAddress,SenderName,SenderMobile,SenderPhone,SenderZip,ApiLicence,FilterWords,FilterOrderTaker,OrderTakerPrefix,OrderTakerSuffix,LastDownloadTrade,[LastDownloadGoods],[RefreshTime],[ShopCategory],[CreateTime],[SellerId],[QRCodeUrl] FROM [Shop] WHERE [ShopType] = @ShopType AND [ShopIdent] = @ShopIdent";
                    using (SQLiteDataReader 
                            
                            reader = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, sql, parameters))
                    {
                        // An if rather than a while: at most one row is mapped, and model stays
                        // null when the reader is empty.
                        if (reader.Read())
                        {
                            model = new Garroren.Model.ShopInfo();
                            // Each column is read by name, so its position in the select list does
                            // not matter here, unlike the positional parameters in Add and Update.
                            model.ShopId = SQLiteHelper.GetInt(reader, "ShopId");
                            model.ShopType = SQLiteHelper.GetString(reader, "ShopType");
                            model.ShopIdent = SQLiteHelper.GetString(reader, "ShopIdent");
                            model.ShopName = SQLiteHelper.GetString(reader, "ShopName");
                            model.ShopUrl = SQLiteHelper.GetString(reader, "ShopUrl");
                            model.ShopState = SQLiteHelper.GetString(reader, "ShopState");
                            model.ShopCity = SQLiteHelper.GetString(reader, "ShopCity");
                            model.ShopDistrict = SQLiteHelper.GetString(reader, "ShopDistrict");
                            model.ShopAddress = SQLiteHelper.GetString(reader, "ShopAddress");
                            model.SenderName =  SQLiteHelper.GetString(reader, "SenderName");
                            model.SenderMobile = SQLiteHelper.GetString(reader, "SenderMobile");
                            model.SenderPhone = SQLiteHelper.GetString(reader, "SenderPhone");
                            model.SenderZip = SQLiteHelper.GetString(reader, "SenderZip");
                            model.ApiLicence =SQLiteHelper.GetString(reader, "ApiLicence");
                            model.FilterWords = SQLiteHelper.GetString(reader, "FilterWords");
                            // Read straight from the reader rather than through a helper.
                            // Convert.ToBoolean accepts a stored bool or integer (nonzero is true)
                            // but throws on DBNull; the catch below logs that exception and
                            // rethrows it.
                            model.FilterOrderTaker = Convert.ToBoolean(reader["FilterOrderTaker"]);
                            model.OrderTakerPrefix = SQLiteHelper.GetString(reader, "OrderTakerPrefix");
                            model.OrderTakerSuffix = SQLiteHelper.GetString(reader, "OrderTakerSuffix");
                            // DateTime.MinValue is the default argument handed to the helper for
                            // each of the four date columns.
                            model.LastDownloadTrade = SQLiteHelper.GetDateTime(reader, "LastDownloadTrade", DateTime.MinValue);
                            model.LastDownloadGoods = SQLiteHelper.GetDateTime(reader, "LastDownloadGoods", DateTime.MinValue);
                            model.RefreshTime = SQLiteHelper.GetDateTime(reader, "RefreshTime", DateTime.MinValue);
                            model.ShopCategory = SQLiteHelper.GetString(reader, "ShopCategory");
                            model.CreateTime = SQLiteHelper.GetDateTime(reader, "CreateTime", DateTime.MinValue);
                            model.SellerId = SQLiteHelper.GetInt64(reader, "SellerId");
                            model.QRCodeUrl = SQLiteHelper.GetString(reader, "QRCodeUrl");
                            
                        }
                        // Closes the reader explicitly; disposal at the end of the using block
                        // would also close it.
                        reader.Close();
                    }
                } 
                catch (Exception e)
                {
                    // The full exception is logged and then thrown again, so callers must still
                    // handle it.
                    Logger.Error(e.ToString());
                    throw e;
                }
                // Null means no shop matched the type and ident.
                return model;
        }


        /// <summary>
        /// Returns every shop of the given type, in whatever order SQLite yields, since the query
        /// has no order by clause.
        /// </summary>
        public List<Garroren.Model.ShopInfo> GetBy(string shopType)
        {
            
            // Starts empty, so a type with no shops yields an empty list rather than null.
            List<Garroren.Model.ShopInfo> modellist = new List<Garroren.Model.ShopInfo>();

            Garroren.Model.ShopInfo model = null;

            SQLiteParameter[] parameters = { 
                new SQLiteParameter("@ShopType", System.Data.DbType.String)
            };
            parameters[0].Value = shopType;

                try
                {
                    string sql = "SELECT ShopId,ShopType,ShopIdent,ShopName,ShopUrl,ShopState,ShopCity,ShopDistrict,ShopAddress,SenderName,SenderMobile,SenderPhone,SenderZip,ApiLicence,FilterWords,FilterOrderTaker,OrderTakerPrefix,OrderTakerSuffix,LastDownloadTrade,[LastDownloadGoods],[RefreshTime],[ShopCategory],[CreateTime],[SellerId],[QRCodeUrl] FROM [Shop] WHERE [ShopType] = @ShopType";
                    using (SQLiteDataReader reader = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, sql, parameters))
                    {
                        // A while loop, so every matching row is mapped, unlike the single-row
                        // overload above.
                        while (reader.Read())
                        {
                            // A new ShopInfo is created per row; reusing one object would leave
                            // every list entry pointing at the values of the last row.
                            model = new Garroren.Model.ShopInfo();
                            model.ShopId = SQLiteHelper.GetInt(reader, "ShopId");
                            model.ShopType = SQLiteHelper.GetString(reader, "ShopType");
                            model.ShopIdent = SQLiteHelper.GetString(reader, "ShopIdent");
                            model.ShopName = SQLiteHelper.GetString(reader, "ShopName");
                            model.ShopUrl = SQLiteHelper.GetString(reader, "ShopUrl");
                            model.ShopState = SQLiteHelper.GetString(reader, "ShopState");
                            model.ShopCity = SQLiteHelper.GetString(reader, "ShopCity");
                            model.ShopDistrict = SQLiteHelper.GetString(reader, "ShopDistrict");
                            model.ShopAddress = SQLiteHelper.GetString(reader, "ShopAddress");
                            model.SenderName = SQLiteHelper.GetString(reader, "SenderName");
                            model.SenderMobile = SQLiteHelper.GetString(reader, "SenderMobile");
                            model.SenderPhone = SQLiteHelper.GetString(reader, "SenderPhone");
                            model.SenderZip = SQLiteHelper.GetString(reader, "SenderZip");
                            model.ApiLicence = SQLiteHelper.GetString(reader, "ApiLicence");
                            model.FilterWords = SQLiteHelper.GetString(reader, "FilterWords");
                            model.FilterOrderTaker =Convert.ToBoolean(reader["FilterOrderTaker"]);
                            model.OrderTakerPrefix = SQLiteHelper.GetString(reader, "OrderTakerPrefix");
                            model.OrderTakerSuffix = SQLiteHelper.GetString(reader, "OrderTakerSuffix");
                            model.LastDownloadTrade = SQLiteHelper.GetDateTime(reader, "LastDownloadTrade", DateTime.MinValue);
                            model.LastDownloadGoods = SQLiteHelper.GetDateTime(reader, "LastDownloadGoods", DateTime.MinValue);
                            model.RefreshTime = SQLiteHelper.GetDateTime(reader, "RefreshTime", DateTime.MinValue);
                            model.ShopCategory = SQLiteHelper.GetString(reader, "ShopCategory");
                            model.CreateTime = SQLiteHelper.GetDateTime(reader, "CreateTime", DateTime.MinValue);
                            model.SellerId = SQLiteHelper.GetInt64(reader, "SellerId");
                            model.QRCodeUrl = SQLiteHelper.GetString(reader, "QRCodeUrl");

                            // Added only after all fields are set, so the list never holds a
                            // half-filled entry.
                            modellist.Add(model);
                        }
                        reader.Close();
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e.ToString());
                    // Rethrown after logging, so a partially filled list is never returned.
                    throw e;
                }
                return modellist;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Garroren.Model.ShopInfo GetModel(int ShopId)
        {

            // Reads through a DataSet instead of a reader, so the whole result is loaded before
            // mapping starts.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ShopId,ShopType,ShopIdent,ShopName,ShopUrl,ShopState,ShopCity,ShopDistrict,ShopAddress,SenderName,SenderMobile,SenderPhone,SenderZip,ApiLicence,FilterWords,FilterOrderTaker,OrderTakerPrefix,OrderTakerSuffix,LastDownloadTrade,[LastDownloadGoods],[RefreshTime],[ShopCategory],[CreateTime],[SellerId],[QRCodeUrl] from Shop ");
            strSql.Append(" where ShopId=@ShopId ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@ShopId", System.Data.DbType.Int64)
			};
            parameters[0].Value = ShopId;

            // Created before the query, but returned only when a row exists; otherwise the method
            // returns null.
            Garroren.Model.ShopInfo model = new Garroren.Model.ShopInfo();
            // Exceptions from the query are not caught here and reach the caller directly.
            DataSet ds = SQLiteHelper.ExecuteDataset(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
            // Only row 0 is mapped.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // DBNull.ToString() gives "", so a NULL ShopId leaves model.ShopId at its default
                // instead of reaching int.Parse.
                if (ds.Tables[0].Rows[0]["ShopId"].ToString() != "")
                {
                    model.ShopId = int.Parse(ds.Tables[0].Rows[0]["ShopId"].ToString());
                }
                // These columns use ToString on the cell, which turns NULL into "". FilterWords
                // through SellerId mostly go through SQLiteHelper overloads that take a DataRow,
                // and QRCodeUrl goes back to ToString.
                model.ShopType = ds.Tables[0].Rows[0]["ShopType"].ToString();
                model.ShopIdent = ds.Tables[0].Rows[0]["ShopIdent"].ToString();
                model.ShopName = ds.Tables[0].Rows[0]["ShopName"].ToString();
                model.ShopUrl = ds.Tables[0].Rows[0]["ShopUrl"].ToString();
                model.ShopState = ds.Tables[0].Rows[0]["ShopState"].ToString();
                model.ShopCity = ds.Tables[0].Rows[0]["ShopCity"].ToString();
                model.ShopDistrict = ds.Tables[0].Rows[0]["ShopDistrict"].ToString();
                model.ShopAddress = ds.Tables[0].Rows[0]["ShopAddress"].ToString();
                model.SenderName = ds.Tables[0].Rows[0]["SenderName"].ToString();
                model.SenderMobile = ds.Tables[0].Rows[0]["SenderMobile"].ToString();
                model.SenderPhone = ds.Tables[0].Rows[0]["SenderPhone"].ToString();
                model.SenderZip = ds.Tables[0].Rows[0]["SenderZip"].ToString();
                model.ApiLicence = ds.Tables[0].Rows[0]["ApiLicence"].ToString();
                model.FilterWords = SQLiteHelper.GetString(ds.Tables[0].Rows[0], "FilterWords");
                // Convert.ToBoolean on the raw cell throws if the cell holds DBNull, and this
                // method has no catch.
                model.FilterOrderTaker = Convert.ToBoolean(ds.Tables[0].Rows[0]["FilterOrderTaker"]);
                model.OrderTakerPrefix = SQLiteHelper.GetString(ds.Tables[0].Rows[0], "OrderTakerPrefix");
                model.OrderTakerSuffix = SQLiteHelper.GetString(ds.Tables[0].Rows[0], "OrderTakerSuffix");
                model.LastDownloadTrade = SQLiteHelper.GetDateTime(ds.Tables[0].Rows[0], "LastDownloadTrade", DateTime.MinValue);
                model.LastDownloadGoods = SQLiteHelper.GetDateTime(ds.Tables[0].Rows[0], "LastDownloadGoods", DateTime.MinValue);
                model.RefreshTime = SQLiteHelper.GetDateTime(ds.Tables[0].Rows[0], "RefreshTime", DateTime.MinValue);
                model.ShopCategory = SQLiteHelper.GetString(ds.Tables[0].Rows[0], "ShopCategory");
                model.CreateTime = SQLiteHelper.GetDateTime(ds.Tables[0].Rows[0], "CreateTime", DateTime.MinValue);
                model.SellerId = SQLiteHelper.GetInt64(ds.Tables[0].Rows[0], "SellerId");
                model.QRCodeUrl = ds.Tables[0].Rows[0]["QRCodeUrl"].ToString();
                return model;
            }
            else
            {
                // No row carries this ShopId.
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            // Returns the same 25-column select as the other read methods, as a DataSet rather
            // than ShopInfo objects.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ShopId,ShopType,ShopIdent,ShopName,ShopUrl,ShopState,ShopCity,ShopDistrict,ShopAddress,SenderName,SenderMobile,SenderPhone,SenderZip,ApiLicence,FilterWords,FilterOrderTaker,OrderTakerPrefix,OrderTakerSuffix,LastDownloadTrade,[LastDownloadGoods],[RefreshTime],[ShopCategory],[CreateTime],[SellerId],[QRCodeUrl] ");
            strSql.Append(" FROM Shop ");
            // A null or empty strWhere returns the whole table.
            if (!string.IsNullOrEmpty(strWhere))
            {
                // strWhere is inserted verbatim as SQL text and no parameters accompany it, so the
                // caller supplies the complete condition. For example, "ShopType = 'x'" produces
                // FROM Shop where ShopType = 'x'.
                strSql.Append(" where " + strWhere);
            }
            // The result comes back as an untyped DataSet; callers read columns by the names in
            // the select list.
            return SQLiteHelper.ExecuteDataset(DbAccess.TPPConnString, CommandType.Text, strSql.ToString());
        }
    }
}
