/*
 * Reads and writes rows of the TBShop table through OleDb with positional "?" parameters, one row
 * per AccountId. Insert and Update each build a fixed parameter array and fill it in the same
 * column order as their SQL text. They then pass it to OleDbHelper with the connection string from
 * DataProvider.Ins. GetByAccountId maps the first matching row back to a TBShopInfo. Every method
 * logs any exception with log4net and rethrows it, so callers still see the failure.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Garroren.Utility;
using LorbeTix.Provider;
using LorbeTix.Data;
using System.Reflection;
using log4net;

namespace LorbeTix.DAL
{
	/// <summary>
    /// 数据访问类TBShop 的摘要说明。
	/// </summary>
	public class TBShop
	{
		/// <summary>
		/// Shared provider instance; its ConnectionString is read again on every call.
		/// </summary>
		private DataProvider provider=DataProvider.Ins;
		/// <summary>
		/// Logger named after the declaring type, TBShop, resolved through reflection when the type
		/// is initialized.
		/// </summary>
		private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);


		/// <summary>
        /// 授权登录信息表: 添加授权记录
		/// </summary>
		/// <param name="shopInfo">授权记录数据实体</param>
        public void Insert(TBShopInfo shopInfo)
		{
			// OleDb text commands bind parameters by position, not by name, so this array's order
			// must match the column list in the INSERT below: 22 entries, LicId first and NodeId
			// last. Adding a column means putting it in the same slot in the array, in the value
			// assignments and in both SQL lists.
			OleDbParameter[] prams = {
				new OleDbParameter("LicId",OleDbType.VarWChar),
				new OleDbParameter("Token", OleDbType.VarWChar),
				new OleDbParameter("AccountId", OleDbType.VarWChar),
				new OleDbParameter("WangWangId", OleDbType.VarWChar),
				new OleDbParameter("ShopId", OleDbType.VarWChar),
				new OleDbParameter("ShopName", OleDbType.VarWChar),
				new OleDbParameter("ShopUrl", OleDbType.VarWChar),
				new OleDbParameter("ShopCategoryId", OleDbType.VarWChar),
				new OleDbParameter("ShopCategory", OleDbType.VarWChar),
				new OleDbParameter("SellerRank", OleDbType.VarWChar),
				new OleDbParameter("SellerCredit", OleDbType.VarWChar),
				new OleDbParameter("SellerRate", OleDbType.VarWChar),
				new OleDbParameter("CreateTime", OleDbType.Date),
				new OleDbParameter("Area", OleDbType.VarWChar),
				new OleDbParameter("Favorite", OleDbType.VarWChar),
				new OleDbParameter("IsGlobal", OleDbType.VarWChar),
				new OleDbParameter("IsMall", OleDbType.VarWChar),
				new OleDbParameter("IsJoinCA", OleDbType.VarWChar),
				new OleDbParameter("SoldOrdersNum", OleDbType.VarWChar),
				new OleDbParameter("GoodsNum", OleDbType.VarWChar),
				new OleDbParameter("LoginEmail", OleDbType.VarWChar),
				new OleDbParameter("NodeId", OleDbType.VarWChar)
			};

			// The running index ties each value to the parameter at the same position; reordering
			// any assignment shifts every later value into the wrong column.
			int i=0;
			prams[i++].Value = shopInfo.LicId;
			prams[i++].Value = shopInfo.Token;
			prams[i++].Value = shopInfo.AccountId;
			prams[i++].Value = shopInfo.WangWangId;
			prams[i++].Value = shopInfo.ShopId;
			prams[i++].Value = shopInfo.ShopName;
			prams[i++].Value = shopInfo.ShopUrl;
			prams[i++].Value = shopInfo.ShopCategoryId;
			prams[i++].Value = shopInfo.ShopCategory;
			prams[i++].Value = shopInfo.SellerRank;
			prams[i++].Value = shopInfo.SellerCredit;
			prams[i++].Value = shopInfo.SellerRate;
			// A null or empty CreateTime is written as database NULL instead of being passed to
			// the Date-typed parameter.
			prams[i++].Value = string.IsNullOrEmpty(shopInfo.CreateTime)?DBNull.Value:(object)shopInfo.CreateTime;
			// Null Area, Favorite, IsGlobal and GoodsNum are replaced by the defaults "", "0",
			// "false" and "0"; the other fields are passed as they are, including null.
			prams[i++].Value = shopInfo.Area ?? "";
			prams[i++].Value = shopInfo.Favorite ?? "0";
			prams[i++].Value = shopInfo.IsGlobal ?? "false";
			prams[i++].Value = shopInfo.IsMall;
			prams[i++].Value = shopInfo.IsJoinCA;
			prams[i++].Value = shopInfo.SoldOrdersNum;
			prams[i++].Value = shopInfo.GoodsNum ?? "0";
			prams[i++].Value = shopInfo.LoginEmail;
			prams[i++].Value = shopInfo.NodeId;

			try
			{
				// 22 placeholders, one per parameter above, in the same order.
				string strSql="INSERT INTO [TBShop] ([LicId], [Token], [AccountId], [WangWangId], [ShopId], [ShopName], [ShopUrl], [ShopCategoryId], [ShopCategory], [SellerRank], [SellerCredit], [SellerRate], [CreateTime], [Area], [Favorite], [IsGlobal], [IsMall], [IsJoinCA], [SoldOrdersNum], [GoodsNum], [LoginEmail], [NodeId]) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";

				// The result is not checked; the method reports failure only by throwing.
				OleDbHelper.ExecuteNonQuery(provider.ConnectionString, CommandType.Text, strSql, prams);
			}
			catch(Exception e)
			{
				// The full exception text goes to the log before the exception is rethrown to the
				// caller.
				Logger.Error(e.ToString());//写错误日志
				throw e;
			}
		}

		/// <summary>
        /// 授权登录信息表: 更新授权记录
		/// </summary>
        /// <param name="shopInfo">授权记录数据实体</param>
        public void Update(TBShopInfo shopInfo)
		{
			// The same 22 column parameters as Insert plus a 23rd AccountId for the WHERE clause;
			// the order must match the SET list followed by the WHERE placeholder.
			OleDbParameter[] prams = {
				new OleDbParameter("LicId",OleDbType.VarWChar),
				new OleDbParameter("Token", OleDbType.VarWChar),
				new OleDbParameter("AccountId", OleDbType.VarWChar),
				new OleDbParameter("WangWangId", OleDbType.VarWChar),
				new OleDbParameter("ShopId", OleDbType.VarWChar),
				new OleDbParameter("ShopName", OleDbType.VarWChar),
				new OleDbParameter("ShopUrl", OleDbType.VarWChar),
				new OleDbParameter("ShopCategoryId", OleDbType.VarWChar),
				new OleDbParameter("ShopCategory", OleDbType.VarWChar),
				new OleDbParameter("SellerRank", OleDbType.VarWChar),
				new OleDbParameter("SellerCredit", OleDbType.VarWChar),
				new OleDbParameter("SellerRate", OleDbType.VarWChar),
				new OleDbParameter("CreateTime", OleDbType.Date),
				new OleDbParameter("Area", OleDbType.VarWChar),
				new OleDbParameter("Favorite", OleDbType.VarWChar),
				new OleDbParameter("IsGlobal", OleDbType.VarWChar),
				new OleDbParameter("IsMall", OleDbType.VarWChar),
				new OleDbParameter("IsJoinCA", OleDbType.VarWChar),
				new OleDbParameter("SoldOrdersNum", OleDbType.VarWChar),
				new OleDbParameter("GoodsNum", OleDbType.VarWChar),
				new OleDbParameter("LoginEmail", OleDbType.VarWChar),
				new OleDbParameter("NodeId", OleDbType.VarWChar),
				new OleDbParameter("AccountId", OleDbType.VarWChar)
			};
			int i=0;
			prams[i++].Value = shopInfo.LicId;
			prams[i++].Value = shopInfo.Token;
			prams[i++].Value = shopInfo.AccountId;
			prams[i++].Value = shopInfo.WangWangId;
			prams[i++].Value = shopInfo.ShopId;
			prams[i++].Value = shopInfo.ShopName;
			prams[i++].Value = shopInfo.ShopUrl;
			prams[i++].Value = shopInfo.ShopCategoryId;
			prams[i++].Value = shopInfo.ShopCategory;
			prams[i++].Value = shopInfo.SellerRank;
			prams[i++].Value = shopInfo.SellerCredit;
			prams[i++].Value = shopInfo.SellerRate;
			prams[i++].Value = string.IsNullOrEmpty(shopInfo.CreateTime)?DBNull.Value:(object)shopInfo.CreateTime;
			prams[i++].Value = shopInfo.Area ?? "";
			prams[i++].Value = shopInfo.Favorite ?? "0";
			prams[i++].Value = shopInfo.IsGlobal ?? "false";
			prams[i++].Value = shopInfo.IsMall;
			prams[i++].Value = shopInfo.IsJoinCA;
			prams[i++].Value = shopInfo.SoldOrdersNum;
			prams[i++].Value = shopInfo.GoodsNum ?? "0";
			prams[i++].Value = shopInfo.LoginEmail;
			prams[i++].Value = shopInfo.NodeId;
			// The 23rd value fills the WHERE placeholder. Because the SET AccountId comes from the
			// same property, the key column is rewritten with the value it was matched on, so this
			// method cannot move a record to another account.
			prams[i++].Value = shopInfo.AccountId;

			try
			{
				// Every column is overwritten, so a shopInfo with a null Area stores "" rather
				// than keeping the old Area.
				string strSql="UPDATE [TBShop] SET [LicId] = ?, [Token] = ?, [AccountId] = ?, [WangWangId] = ?, [ShopId] = ?, [ShopName] = ?, [ShopUrl] = ?, [ShopCategoryId] = ?, [ShopCategory] = ?, [SellerRank] = ?, [SellerCredit] = ?, [SellerRate] = ?, [CreateTime] = ?, [Area] = ?, [Favorite] = ?, [IsGlobal] = ?, [IsMall] = ?, [IsJoinCA] = ?, [SoldOrdersNum] = ?, [GoodsNum] = ?, [LoginEmail] = ?, [NodeId] = ? WHERE [AccountId] = ?";


				// The affected-row count is ignored, so an unknown AccountId is not reported here.
				OleDbHelper.ExecuteNonQuery(provider.ConnectionString, CommandType.Text, strSql, prams);
			}
			catch(Exception e)
			{
				Logger.Error(e.ToString());//写错误日志
				throw e;
			}
		}
		/// <summary>
        /// 授权登录信息表: 获取授权记录
		/// </summary>
        /// <param name="accountId">账号ID</param>
		/// <returns>授权记录实体</returns>
        public TBShopInfo GetByAccountId(string accountId)
		{
			// Stays null when no row matches, which TBShopService.IsHadLic treats as having no
			// record.
			TBShopInfo _shopInfo=null;
			OleDbParameter[] prams = { new OleDbParameter("AccountId",OleDbType.VarWChar) };
			prams[0].Value = accountId;

			try
			{
				string strSql = "SELECT [LicId], [Token], [AccountId], [WangWangId], [ShopId], [ShopName], [ShopUrl], [ShopCategoryId], [ShopCategory], [SellerRank], [SellerCredit], [SellerRate], [CreateTime], [Area], [Favorite], [IsGlobal], [IsMall], [IsJoinCA], [SoldOrdersNum], [GoodsNum], [LoginEmail], [NodeId] FROM [TBShop] WHERE [AccountId] = ?";
				// The using block closes the reader even when mapping a field throws.
				using(OleDbDataReader reader=OleDbHelper.ExecuteReader(provider.ConnectionString, CommandType.Text, strSql,prams))
				{
					// Only the first matching row is read; any further rows with the same
					// AccountId are ignored.
					if(reader.Read())
					{
                        _shopInfo=new TBShopInfo();
						_shopInfo.LicId = OleDbHelper.GetString(reader, "LicId");
						_shopInfo.Token = OleDbHelper.GetString(reader, "Token");
						_shopInfo.AccountId = OleDbHelper.GetString(reader, "AccountId");
						_shopInfo.WangWangId = OleDbHelper.GetString(reader, "WangWangId");
						_shopInfo.ShopId = OleDbHelper.GetString(reader, "ShopId");
						_shopInfo.ShopName = OleDbHelper.GetString(reader, "ShopName");
						_shopInfo.ShopUrl = OleDbHelper.GetString(reader, "ShopUrl");
						_shopInfo.ShopCategoryId = OleDbHelper.GetString(reader, "ShopCategoryId");
						_shopInfo.ShopCategory = OleDbHelper.GetString(reader, "ShopCategory");
						_shopInfo.SellerRank = OleDbHelper.GetString(reader, "SellerRank");
						_shopInfo.SellerCredit = OleDbHelper.GetString(reader, "SellerCredit");
						_shopInfo.SellerRate = OleDbHelper.GetString(reader, "SellerRate");
						// CreateTime comes back as a string, the same type Insert and Update take
						// from the entity.
						_shopInfo.CreateTime = OleDbHelper.GetString(reader, "CreateTime");
						_shopInfo.Area = OleDbHelper.GetString(reader, "Area");
						_shopInfo.Favorite = OleDbHelper.GetString(reader, "Favorite");
						_shopInfo.IsGlobal = OleDbHelper.GetString(reader, "IsGlobal");
						_shopInfo.IsMall = OleDbHelper.GetString(reader, "IsMall");
						_shopInfo.IsJoinCA = OleDbHelper.GetString(reader, "IsJoinCA");
						_shopInfo.SoldOrdersNum = OleDbHelper.GetString(reader, "SoldOrdersNum");
						_shopInfo.GoodsNum = OleDbHelper.GetString(reader, "GoodsNum");
						_shopInfo.LoginEmail = OleDbHelper.GetString(reader, "LoginEmail");
						_shopInfo.NodeId = OleDbHelper.GetString(reader, "NodeId");
                    }
                    reader.Close();
                }
            }
            catch(Exception e)
            {
                Logger.Error(e.ToString());//写错误日志
                throw e;
			}

			return _shopInfo;
        }
	}
}
