/*
 * Passes check-log operations straight through to the data-access layer, and converts query
 * results into check-log objects. Reads call GetList with a filter string, and GetModelList turns
 * the first table of that result into a list through DataTableToList. Each CheckLog instance
 * creates and keeps its own data-access object.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Garroren.Model;
using Garroren.Utility;
namespace Garroren.BLL
{
	/// <summary>
	/// 检查记录
	/// </summary>
	public class CheckLog
	{
		/// <summary>
		/// Created with each CheckLog instance and used by every method below, so instances share
		/// no data-access state.
		/// </summary>
		private readonly Garroren.DAL.CheckLog dal=new Garroren.DAL.CheckLog();
		public CheckLog()
		{}
		#region  Method

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int LogId)
		{
			return dal.Exists(LogId);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(Garroren.Model.CheckLogInfo model)
		{
			dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Garroren.Model.CheckLogInfo model)
		{
			return dal.Update(model);
		}

        /// <summary>
        /// 批量更新检查记录
        /// </summary>
        public bool Update(List<Garroren.Model.CheckLogInfo> list)
        {
            return dal.Update(list);
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int LogId)
		{
			
			return dal.Delete(LogId);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string LogIdlist )
		{
			return dal.DeleteList(LogIdlist );
		}

        /// <summary>
        /// Which rows count as expired is decided inside the data-access layer; this method only
        /// returns its result.
        /// </summary>
        public bool DeleteExpireLog()
        {
            return dal.DeleteExpireLog();
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Garroren.Model.CheckLogInfo GetModel(int LogId)
		{
			
			return dal.GetModel(LogId);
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
		public List<Garroren.Model.CheckLogInfo> GetModelList(string strWhere)
		{
			// Only the first table of the returned set is converted.
			DataSet ds = dal.GetList(strWhere);
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 将结果集转换为对象列表
		/// </summary>
		/// <param name="dt">结果集</param>
		/// <returns></returns>
		public List<Garroren.Model.CheckLogInfo> DataTableToList(DataTable dt)
		{
			List<Garroren.Model.CheckLogInfo> modelList = new List<Garroren.Model.CheckLogInfo>();
			int rowsCount = dt.Rows.Count; 
			if (rowsCount > 0)
			{
				Garroren.Model.CheckLogInfo model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new Garroren.Model.CheckLogInfo();
					// A DBNull cell gives "" from ToString, so an empty LogId leaves the model's
					// default value instead of making int.Parse throw.
					if(dt.Rows[n]["LogId"].ToString() !="")
					{
						model.LogId = int.Parse(dt.Rows[n]["LogId"].ToString());
					}
					// Text columns are copied without a check, so a DBNull cell becomes "" rather
					// than null.
					model.ShopType=dt.Rows[n]["ShopType"].ToString();
					model.ShopIdent=dt.Rows[n]["ShopIdent"].ToString();
					model.TradeNo=dt.Rows[n]["TradeNo"].ToString();
					model.OrderNo=dt.Rows[n]["OrderNo"].ToString();
					if(dt.Rows[n]["DlyBillStatus"].ToString()!="")
					{
						model.DlyBillStatus=int.Parse(dt.Rows[n]["DlyBillStatus"].ToString());
					}
					if(dt.Rows[n]["ShipBillStatus"].ToString()!="")
					{
						model.ShipBillStatus=int.Parse(dt.Rows[n]["ShipBillStatus"].ToString());
					}
					model.CheckDesc=dt.Rows[n]["CheckDesc"].ToString();
					if(dt.Rows[n]["CheckType"].ToString()!="")
					{
						model.CheckType=int.Parse(dt.Rows[n]["CheckType"].ToString());
					}
					
					// CheckTime is read through SQLiteHelper.GetDateTime, with DateTime.MaxValue
					// passed as the fallback argument.
					model.CheckTime= SQLiteHelper.GetDateTime(dt.Rows[n], "CheckTime", DateTime.MaxValue);
					// IsRead has no empty check, so the column must hold a value that
					// Convert.ToBoolean accepts, such as a boolean, a number, or "True" or "False"
					// text.
					model.IsRead=Convert.ToBoolean(dt.Rows[n]["IsRead"]);
					modelList.Add(model);
				}
			}
			return modelList;
		}

		/// <summary>
		/// 获得数据列表 For WebApi
		/// </summary>
		public DataSet GetAllList()
		{
			// Calls GetList with an empty condition string; which rows that selects is left to the
			// data layer.
			return GetList("");
		}

		#endregion  Method
	}
}
