/*
 * Passes template-item mapping operations to the data-access layer, and converts query results
 * into PrintItemTransInfo objects. Each mapping row links a data field to a template item for a
 * shop type. GetModelList returns null when there is no data set or table, and otherwise converts
 * the first table.
 */
using System.Data;
using System.Collections.Generic;
using Garroren.Model;
namespace Garroren.BLL
{
	/// <summary>
	/// 式样转化
	/// </summary>
	public class PrintItemTrans
	{
		/// <summary>
		/// Each instance creates its own data-access object.
		/// </summary>
		private readonly Garroren.DAL.PrintItemTrans dal=new Garroren.DAL.PrintItemTrans();
		public PrintItemTrans()
		{}
		#region  Method

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int ItemId)
		{
			return dal.Exists(ItemId);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
        public void Add(Garroren.Model.PrintItemTransInfo model)
		{
			dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(Garroren.Model.PrintItemTransInfo model)
		{
			dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int ItemId)
		{
			
			dal.Delete(ItemId);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public Garroren.Model.PrintItemTransInfo GetModel(int ItemId)
		{
			
			return dal.GetModel(ItemId);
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
        public List<PrintItemTransInfo> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);

			// Returns null, not an empty list, when the data layer gives no data set or no table.
			// An empty table gives an empty list.
			if (ds == null || ds.Tables.Count == 0)
			    return null;

            return DataTableToList(ds.Tables[0]);
		}
        public List<PrintItemTransInfo> DataTableToList(DataTable dt)
        {
            List<PrintItemTransInfo> modelList = new List<PrintItemTransInfo>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                PrintItemTransInfo model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new PrintItemTransInfo();
                    // A DBNull ItemId becomes "" and is skipped, which leaves the default value.
                    if (dt.Rows[n]["ItemId"].ToString() != "")
                    {
                        model.ItemId = int.Parse(dt.Rows[n]["ItemId"].ToString());
                    }
                    // The three text columns are copied as-is, and DBNull becomes "".
                    model.DataField = dt.Rows[n]["DataField"].ToString();
                    model.TplItem = dt.Rows[n]["TplItem"].ToString();
                    model.ShopType = dt.Rows[n]["ShopType"].ToString();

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
			// Calls GetList with an empty condition string; the data layer decides what that
			// selects.
			return GetList("");
		}
      
		#endregion  Method
	}
}
