/*
 * Stores and reads shop records in the TdShops table of the SQLite database at
 * DbAccess.TPPConnString, converting between rows and TdShopsInfo objects. Add, Update, Delete and
 * DeleteList hold the object from DbAccess.GetSQLiteWriteLock_MainDB while their statement runs;
 * GetBy and GetList read without it. Update and Delete find rows by the ID column, while GetBy
 * looks a shop up by the pair ShopType and ShopIdent. Only GetBy has an exception handler, and it
 * logs the full exception and throws it again, so database errors from every method reach the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SQLite;
using Garroren.Utility;
using Garroren.Model;
using System.Reflection;
using log4net;

namespace Garroren.DAL
{
    /// <summary>
    /// Data access for the TdShops table. Instances hold no fields of their own apart from the
    /// shared static logger, so a new instance can be created for each call.
    /// </summary>
    public class TdShops
    {
        /// <summary>
        /// One log4net logger shared by all instances, named after this class through reflection.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public TdShops()
        {
        }

        #region  增加一条数据

        /// <summary>
        /// Inserts one shop row; ID is not in the column list, so the statement supplies no value
        /// for it. Nothing is returned, and a failing insert throws straight to the caller.
        /// </summary>
        public void Add(Garroren.Model.TdShopsInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TdShops (");
            strSql.Append("[LicId],[Token],[NodeId],[ShopType],[ShopIdent],[ChatAccount],[ShopName],[ShopUrl],[ShopCategoryId],[ShopCategory],[SellerRank],[TradeNum],[CreditNum],[SellerRate],[CreateTime],[Area],[Favorite],[IsGlobal],[IsMall],[IsJoinCA],[GoodsNum],[Email])");
            strSql.Append(" values (");
            strSql.Append("@LicId,@Token,@NodeId,@ShopType,@ShopIdent,@ChatAccount,@ShopName,@ShopUrl,@ShopCategoryId,@ShopCategory,@SellerRank,@TradeNum,@CreditNum,@SellerRate,@CreateTime,@Area,@Favorite,@IsGlobal,@IsMall,@IsJoinCA,@GoodsNum,@Email)");
            // TradeNum, CreditNum and GoodsNum are bound as Double and CreateTime as DateTime;
            // every other field, including the IsGlobal, IsMall and IsJoinCA flags, is bound as
            // text.
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@LicId", DbType.String,100),
					new SQLiteParameter("@Token", DbType.String,100),
					new SQLiteParameter("@NodeId", DbType.String,100),
					new SQLiteParameter("@ShopType", DbType.String,20),
					new SQLiteParameter("@ShopIdent", DbType.String,50),
					new SQLiteParameter("@ChatAccount", DbType.String,50),
					new SQLiteParameter("@ShopName", DbType.String,200),
					new SQLiteParameter("@ShopUrl", DbType.String,255),
					new SQLiteParameter("@ShopCategoryId", DbType.String,20),
					new SQLiteParameter("@ShopCategory", DbType.String,100),
					new SQLiteParameter("@SellerRank", DbType.String,20),
					new SQLiteParameter("@TradeNum", DbType.Double),
					new SQLiteParameter("@CreditNum", DbType.Double),
					new SQLiteParameter("@SellerRate", DbType.String,20),
					new SQLiteParameter("@CreateTime", DbType.DateTime),
					new SQLiteParameter("@Area", DbType.String,50),
					new SQLiteParameter("@Favorite", DbType.String,20),
					new SQLiteParameter("@IsGlobal", DbType.String,10),
					new SQLiteParameter("@IsMall", DbType.String,10),
					new SQLiteParameter("@IsJoinCA", DbType.String,10),
					new SQLiteParameter("@GoodsNum", DbType.Double),
					new SQLiteParameter("@Email", DbType.String,100)};
            // Values are matched to parameters by position through ii, so this sequence must
            // follow the array above one for one: 22 parameters and 22 assignments. Inserting a
            // field in only one of the two lists shifts every later value into the wrong column.
            int ii = 0;
            parameters[ii++].Value = model.LicId;
            parameters[ii++].Value = model.Token;
            parameters[ii++].Value = model.NodeId;
            parameters[ii++].Value = model.ShopType;
            parameters[ii++].Value = model.ShopIdent;
            parameters[ii++].Value = model.ChatAccount;
            parameters[ii++].Value = model.ShopName;
            parameters[ii++].Value = model.ShopUrl;
            parameters[ii++].Value = model.ShopCategoryId;
            parameters[ii++].Value = model.ShopCategory;
            parameters[ii++].Value = model.SellerRank;
            parameters[ii++].Value = model.TradeNum;
            parameters[ii++].Value = model.CreditNum;
            parameters[ii++].Value = model.SellerRate;
            parameters[ii++].Value = model.CreateTime;
            parameters[ii++].Value = model.Area;
            parameters[ii++].Value = model.Favorite;
            parameters[ii++].Value = model.IsGlobal;
            parameters[ii++].Value = model.IsMall;
            parameters[ii++].Value = model.IsJoinCA;
            parameters[ii++].Value = model.GoodsNum;
            // A null Email is stored as an empty string; every other value is passed as the model
            // holds it.
            parameters[ii++].Value = model.Email ?? "";

            using (DbAccess.GetSQLiteWriteLock_MainDB())
                SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, System.Data.CommandType.Text, strSql.ToString(), parameters);
        }
        #endregion

        #region  更新一条数据

        /// <summary>
        /// Overwrites all 22 data columns of the row whose ID equals model.ID and returns true when
        /// at least one row was changed. ID is used only in the where clause and is never
        /// rewritten.
        /// </summary>
        public bool Update(Garroren.Model.TdShopsInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TdShops set ");
            strSql.Append("LicId=@LicId,");
            strSql.Append("Token=@Token,");
            strSql.Append("NodeId=@NodeId,");
            strSql.Append("ShopType=@ShopType,");
            strSql.Append("ShopIdent=@ShopIdent,");
            strSql.Append("ChatAccount=@ChatAccount,");
            strSql.Append("ShopName=@ShopName,");
            strSql.Append("ShopUrl=@ShopUrl,");
            strSql.Append("ShopCategoryId=@ShopCategoryId,");
            strSql.Append("ShopCategory=@ShopCategory,");
            strSql.Append("SellerRank=@SellerRank,");
            strSql.Append("TradeNum=@TradeNum,");
            strSql.Append("CreditNum=@CreditNum,");
            strSql.Append("SellerRate=@SellerRate,");
            strSql.Append("CreateTime=@CreateTime,");
            strSql.Append("Area=@Area,");
            strSql.Append("Favorite=@Favorite,");
            strSql.Append("IsGlobal=@IsGlobal,");
            strSql.Append("IsMall=@IsMall,");
            strSql.Append("IsJoinCA=@IsJoinCA,");
            strSql.Append("GoodsNum=@GoodsNum,");
            strSql.Append("Email=@Email");
            strSql.Append(" where ID=@ID ");
            // @ID is the 23rd and last parameter, matching model.ID as the final positional
            // assignment below.
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@LicId", DbType.String,100),
					new SQLiteParameter("@Token", DbType.String,100),
					new SQLiteParameter("@NodeId", DbType.String,100),
					new SQLiteParameter("@ShopType", DbType.String,20),
					new SQLiteParameter("@ShopIdent", DbType.String,50),
					new SQLiteParameter("@ChatAccount", DbType.String,50),
					new SQLiteParameter("@ShopName", DbType.String,200),
					new SQLiteParameter("@ShopUrl", DbType.String,255),
					new SQLiteParameter("@ShopCategoryId", DbType.String,20),
					new SQLiteParameter("@ShopCategory", DbType.String,100),
					new SQLiteParameter("@SellerRank", DbType.String,20),
					new SQLiteParameter("@TradeNum", DbType.Double),
					new SQLiteParameter("@CreditNum", DbType.Double),
					new SQLiteParameter("@SellerRate", DbType.String,20),
					new SQLiteParameter("@CreateTime", DbType.DateTime),
					new SQLiteParameter("@Area", DbType.String,50),
					new SQLiteParameter("@Favorite", DbType.String,20),
					new SQLiteParameter("@IsGlobal", DbType.String,10),
					new SQLiteParameter("@IsMall", DbType.String,10),
					new SQLiteParameter("@IsJoinCA", DbType.String,10),
					new SQLiteParameter("@GoodsNum", DbType.Double),
					new SQLiteParameter("@Email", DbType.String,100),
					new SQLiteParameter("@ID", DbType.Int64)};
            int ii = 0;
            parameters[ii++].Value = model.LicId;
            parameters[ii++].Value = model.Token;
            parameters[ii++].Value = model.NodeId;
            parameters[ii++].Value = model.ShopType;
            parameters[ii++].Value = model.ShopIdent;
            parameters[ii++].Value = model.ChatAccount;
            parameters[ii++].Value = model.ShopName;
            parameters[ii++].Value = model.ShopUrl;
            parameters[ii++].Value = model.ShopCategoryId;
            parameters[ii++].Value = model.ShopCategory;
            parameters[ii++].Value = model.SellerRank;
            parameters[ii++].Value = model.TradeNum;
            parameters[ii++].Value = model.CreditNum;
            parameters[ii++].Value = model.SellerRate;
            parameters[ii++].Value = model.CreateTime;
            parameters[ii++].Value = model.Area;
            parameters[ii++].Value = model.Favorite;
            parameters[ii++].Value = model.IsGlobal;
            parameters[ii++].Value = model.IsMall;
            parameters[ii++].Value = model.IsJoinCA;
            parameters[ii++].Value = model.GoodsNum;
            // Unlike Add, Email is passed unchanged here, so a null stays null.
            parameters[ii++].Value = model.Email;
            parameters[ii++].Value = model.ID;

            // The write lock is held for the update only. A zero row count means no row had that
            // ID and gives false, while exceptions are not caught.
            using (DbAccess.GetSQLiteWriteLock_MainDB())
            {
                int rows = SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, System.Data.CommandType.Text, strSql.ToString(), parameters);
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion

        #region  删除一条数据

        /// <summary>
        /// Deletes the row with this ID and returns false when no row matched; exceptions from the
        /// database reach the caller.
        /// </summary>
        public bool Delete(int ID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TdShops ");
            strSql.Append(" where ID=@ID ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@ID", DbType.Int64)			};
            parameters[0].Value = ID;

            using (DbAccess.GetSQLiteWriteLock_MainDB())
            {
                int rows = SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, System.Data.CommandType.Text, strSql.ToString(), parameters);
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string IDlist)
        {
            // Rebuilds the id list from parsed numbers, so only their decimal text goes into the
            // statement. Entries are trimmed of spaces and single quotes, and entries that do not
            // parse as a long are dropped. For example, "1, '2',,abc" yields 1 and 2, giving ID in
            // (1,2). A null list is treated as empty.
            List<string> ids = new List<string>();
            foreach (string id in (IDlist ?? "").Split(','))
            {
                long value;
                if (long.TryParse(id.Trim().Trim('\''), out value))
                    ids.Add(value.ToString());
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TdShops ");
            // When nothing parses, the IN list is empty; the statement then either removes no
            // rows, giving false, or throws to the caller, since this method has no handler.
            strSql.Append(" where ID in (" + string.Join(",", ids) + ")  ");
            using (DbAccess.GetSQLiteWriteLock_MainDB())
            {
                int rows = SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, System.Data.CommandType.Text, strSql.ToString());
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }


        #endregion

        #region  获得数据实体

        /// <summary>
        /// Looks a shop up by the combination of ShopType and ShopIdent and returns it as a new
        /// TdShopsInfo, or null when nothing matches.
        /// </summary>
        public Garroren.Model.TdShopsInfo GetBy(string shopType, string shopIdent)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,LicId,Token,NodeId,ShopType,ShopIdent,ChatAccount,ShopName,ShopUrl,ShopCategoryId,ShopCategory,SellerRank,TradeNum,CreditNum,SellerRate,CreateTime,Area,Favorite,IsGlobal,IsMall,IsJoinCA,GoodsNum,Email from TdShops ");
            strSql.Append(" where ShopType=@ShopType AND ShopIdent=@ShopIdent ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@ShopType", DbType.String, 0),
					new SQLiteParameter("@ShopIdent", DbType.String, 0)
					};
            parameters[0].Value = shopType;
            parameters[1].Value = shopIdent;

            // model stays null unless the reader returns a row, and that null is what the method
            // returns for no match.
            Garroren.Model.TdShopsInfo model = null;
            try
            {
                using (SQLiteDataReader dr = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, System.Data.CommandType.Text, strSql.ToString(), parameters))
                {
                    // Only the first row is read. Any further rows with the same ShopType and
                    // ShopIdent are ignored, so if the table holds duplicates, which one is
                    // returned depends on the order SQLite returns rows in.
                    if (dr.Read())
                    {
                        model = new Garroren.Model.TdShopsInfo();
                        // Numeric columns go through GetInt and GetDouble and CreateTime through
                        // GetDateTime; every other column is read as a string, mirroring the
                        // parameter types used by Add and Update.
                        model.ID = SQLiteHelper.GetInt(dr, "ID");
                        model.LicId = SQLiteHelper.GetString(dr, "LicId");
                        model.Token = SQLiteHelper.GetString(dr, "Token");
                        model.NodeId = SQLiteHelper.GetString(dr, "NodeId");
                        model.ShopType = SQLiteHelper.GetString(dr, "ShopType");
                        model.ShopIdent = SQLiteHelper.GetString(dr, "ShopIdent");
                        model.ChatAccount = SQLiteHelper.GetString(dr, "ChatAccount");
                        model.ShopName = SQLiteHelper.GetString(dr, "ShopName");
                        model.ShopUrl = SQLiteHelper.GetString(dr, "ShopUrl");
                        model.ShopCategoryId = SQLiteHelper.GetString(dr, "ShopCategoryId");
                        model.ShopCategory = SQLiteHelper.GetString(dr, "ShopCategory");
                        model.SellerRank = SQLiteHelper.GetString(dr, "SellerRank");
                        model.TradeNum = SQLiteHelper.GetDouble(dr, "TradeNum");
                        model.CreditNum = SQLiteHelper.GetDouble(dr, "CreditNum");
                        model.SellerRate = SQLiteHelper.GetString(dr, "SellerRate");
                        model.CreateTime = SQLiteHelper.GetDateTime(dr, "CreateTime", DateTime.MinValue);
                        model.Area = SQLiteHelper.GetString(dr, "Area");
                        model.Favorite = SQLiteHelper.GetString(dr, "Favorite");
                        model.IsGlobal = SQLiteHelper.GetString(dr, "IsGlobal");
                        model.IsMall = SQLiteHelper.GetString(dr, "IsMall");
                        model.IsJoinCA = SQLiteHelper.GetString(dr, "IsJoinCA");
                        model.GoodsNum = SQLiteHelper.GetDouble(dr, "GoodsNum");
                        model.Email = SQLiteHelper.GetString(dr, "Email");
                    }
                    dr.Close();
                }
            }
            catch (Exception ex)
            {
                // ex.ToString() records the exception type, message and stack trace before the
                // exception is passed on to the caller.
                Logger.Error(ex.ToString());
                throw ex;
            }
            return model;
        }


        #endregion

        #region  获得数据列表

        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,LicId,Token,NodeId,ShopType,ShopIdent,ChatAccount,ShopName,ShopUrl,ShopCategoryId,ShopCategory,SellerRank,TradeNum,CreditNum,SellerRate,CreateTime,Area,Favorite,IsGlobal,IsMall,IsJoinCA,GoodsNum,Email ");
            strSql.Append(" FROM TdShops ");
            // strWhere is trimmed only to test whether it is blank. Blank text returns every row;
            // otherwise the untrimmed text is appended after where as a complete SQLite condition.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // The DataSet from SQLiteHelper is returned directly, with no handler, so query errors
            // reach the caller.
            return SQLiteHelper.ExecuteDataset(DbAccess.TPPConnString, System.Data.CommandType.Text, strSql.ToString());
        }
        #endregion
    }
}
