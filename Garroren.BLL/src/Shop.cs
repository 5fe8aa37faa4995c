/*
 * Passes shop operations to the data-access layer, and converts query results into ShopInfo
 * objects. Shops can be looked up by ShopId, by shop type, or by shop type together with shop
 * identifier. GetModelList returns null when there is no data set or table, and otherwise converts
 * the first table row by row.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Garroren.Model;
using Garroren.Utility;
namespace Garroren.BLL
{
	/// <summary>
	/// 店铺信息
	/// </summary>
	public class Shop
	{
		/// <summary>
		/// Each instance creates its own data-access object.
		/// </summary>
		private readonly Garroren.DAL.Shop dal=new Garroren.DAL.Shop();
		public Shop()
		{}
		#region  Method

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int ShopId)
		{
			return dal.Exists(ShopId);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Garroren.Model.ShopInfo model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(Garroren.Model.ShopInfo model)
		{
			dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int ShopId)
		{
			
			dal.Delete(ShopId);
		}

        /// <summary>
        /// 获取指定的一条数据
        /// </summary>
        public ShopInfo GetBy(string shopType, string shopIdent)
        {
            return dal.GetBy(shopType, shopIdent);
        }

        /// <summary>
        /// 获取制定类型的记录
        /// </summary>
        public List<ShopInfo> GetBy(string shopType)
        {
            // Returns every shop of the given type.
            return dal.GetBy(shopType);
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Garroren.Model.ShopInfo GetModel(int ShopId)
		{
			
			return dal.GetModel(ShopId);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}
		
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public List<ShopInfo> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);

			// Null means no table, while an empty table gives an empty list.
			if (ds == null || ds.Tables.Count == 0)
			    return null;

			return DataTableToList(ds.Tables[0]);
		}

        public List<ShopInfo> DataTableToList(DataTable dt)
        {
            List<ShopInfo> sList=new List<ShopInfo>();

            ShopInfo model;
            // Goes through the rows with foreach instead of an index; an empty table skips the
            // loop and returns an empty list.
            foreach (DataRow dr in dt.Rows)
            {
                model = new ShopInfo();

                // A DBNull ShopId gives "" and is skipped, which leaves the default value.
                if (dr["ShopId"].ToString() != "")
                {
                    model.ShopId = int.Parse(dr["ShopId"].ToString());
                }
                // These text columns are copied without a check, and DBNull becomes "".
                model.ShopType = dr["ShopType"].ToString();
                model.ShopIdent = dr["ShopIdent"].ToString();
                model.ShopName = dr["ShopName"].ToString();
                model.ShopUrl = dr["ShopUrl"].ToString();
                model.ShopState = dr["ShopState"].ToString();
                model.ShopCity = dr["ShopCity"].ToString();
                model.ShopDistrict = dr["ShopDistrict"].ToString();
                model.ShopAddress = dr["ShopAddress"].ToString();
                model.SenderName = dr["SenderName"].ToString();
                model.SenderMobile = dr["SenderMobile"].ToString();
                model.SenderPhone = dr["SenderPhone"].ToString();
                model.SenderZip = dr["SenderZip"].ToString();
                model.ApiLicence = dr["ApiLicence"].ToString();
                // Each optional column is assigned only when it is not DBNull, so a NULL cell
                // keeps the ShopInfo default instead of getting "" or a conversion error.
                if (dr["FilterWords"] != DBNull.Value) model.FilterWords = dr["FilterWords"].ToString();
                if (dr["FilterOrderTaker"] != DBNull.Value) model.FilterOrderTaker = Convert.ToBoolean(dr["FilterOrderTaker"]);
                if (dr["OrderTakerPrefix"] != DBNull.Value) model.OrderTakerPrefix = dr["OrderTakerPrefix"].ToString();
                if (dr["OrderTakerSuffix"] != DBNull.Value) model.OrderTakerSuffix = dr["OrderTakerSuffix"].ToString();
                // The three timestamps are read through SQLiteHelper.GetDateTime, with
                // DateTime.MinValue passed as the fallback argument.
                model.LastDownloadTrade = SQLiteHelper.GetDateTime(dr, "LastDownloadTrade", DateTime.MinValue);
                model.LastDownloadGoods = SQLiteHelper.GetDateTime(dr, "LastDownloadGoods", DateTime.MinValue);

                model.RefreshTime = SQLiteHelper.GetDateTime(dr, "RefreshTime", DateTime.MinValue);

                sList.Add(model);
            }

            return sList;
        }

		/// <summary>
		/// 获得数据列表 For WebApi
		/// </summary>
		public DataSet GetAllList()
		{
			// Calls GetList with an empty condition string; the data layer decides what that
			// selects.
			return GetList("");
		}

		#endregion  Method
	}
}
