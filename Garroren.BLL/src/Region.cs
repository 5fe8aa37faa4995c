/*
 * Passes region operations to one shared data-access object, and converts query results into
 * RegionInfo objects. Regions form a tree through ParentId and carry a numeric Type, so callers
 * can fetch all regions, the regions of one type, or the children of one parent. ResetRegions
 * hands a whole list to the data layer at once. GetModelList returns null when there is no data
 * set or table, and otherwise converts the first table.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Garroren.Model;

namespace Garroren.BLL
{
	/// <summary>
	/// Region表 存储省市地区
	/// </summary>
	public class Region
	{
		/// <summary>
		/// Static, created once by the static constructor, and shared by every Region instance.
		/// </summary>
		private static readonly Garroren.DAL.Region dal;

        static Region()
		{
            dal = new Garroren.DAL.Region();			
		}

		#region  Method

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int RegionId)
		{
			return dal.Exists(RegionId);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(Garroren.Model.RegionInfo model)
		{
			dal.Add(model);
		}

        /// <summary>
        /// 重设地区数据
        /// </summary>
        public void ResetRegions(List<RegionInfo> list)
        {
            dal.ResetRegions(list);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(Garroren.Model.RegionInfo model)
		{
			dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int RegionId)
		{
			
			dal.Delete(RegionId);
		}
		

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Garroren.Model.RegionInfo GetModel(int RegionId)
		{
			return dal.GetModel(RegionId);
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
		public List<Garroren.Model.RegionInfo> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);

            // Null means the data layer gave no table; a table with no rows gives an empty list
            // instead.
            if (ds == null || ds.Tables.Count == 0)
                return null;

            return DataTableToList(ds.Tables[0]);
		} 
        public List<RegionInfo> DataTableToList(DataTable dt)
        {
            List<RegionInfo> modelList = new List<RegionInfo>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                RegionInfo model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new RegionInfo();
                    // A DBNull cell gives "" from ToString. Each numeric column is parsed only
                    // when it is non-empty, so a NULL ParentId leaves the default value.
                    if (dt.Rows[n]["RegionId"].ToString() != "")
                    {
                        model.RegionId = int.Parse(dt.Rows[n]["RegionId"].ToString());
                    }
                    if (dt.Rows[n]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
                    }
                    // Name and ZipCode are copied without a check, and DBNull becomes "".
                    model.Name = dt.Rows[n]["Name"].ToString();
                    if (dt.Rows[n]["ParentId"].ToString() != "")
                    {
                        model.ParentId = int.Parse(dt.Rows[n]["ParentId"].ToString());
                    }
                    model.ZipCode = dt.Rows[n]["ZipCode"].ToString();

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
            return GetList("");
        }

        /// <summary>
        /// 获取全部
        /// </summary>
        public List<RegionInfo> GetAll()
        {
            return dal.GetAll();
        }

        /// <summary>
        /// 根据类型获取省市等
        /// </summary>
        public List<RegionInfo> GetByType(int type)
        {
            return dal.GetByType(type);
        }

        /// <summary>
        /// 根据父亲获取该区域包含的其他区域
        /// </summary>
        public List<RegionInfo> GetByParentId(long parentId)
        {
            return dal.GetByParentId(parentId);
        }

		#endregion  Method
	}
}
