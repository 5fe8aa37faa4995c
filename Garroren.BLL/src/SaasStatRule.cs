/*
 * Passes statistics-rule operations to the data-access layer, and converts query results into
 * SaasStatRuleInfo objects. Single rules are looked up by a pair of shop id and rule id. Row
 * conversion is delegated to the data layer's DataRowToModel, and only non-null results are kept.
 */
using System.Data;
using System.Collections.Generic;
using Garroren.Model;
namespace Garroren.BLL
{
	/// <summary>
	/// 统计规则定义
	/// </summary>
	public class SaasStatRule
	{
		/// <summary>
		/// Each instance creates its own data-access object.
		/// </summary>
		private readonly Garroren.DAL.SaasStatRule dal=new Garroren.DAL.SaasStatRule();
		public SaasStatRule()
		{}
		#region  Method

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(Garroren.Model.SaasStatRuleInfo model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(Garroren.Model.SaasStatRuleInfo model)
        {
            dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete()
        {
            return dal.Delete();
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Garroren.Model.SaasStatRuleInfo GetModel(long saasStatShopId, int ruleId)
        {
            return dal.GetModel(saasStatShopId, ruleId);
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
        public List<Garroren.Model.SaasStatRuleInfo> GetModelList(string strWhere)
        {
            DataSet ds = dal.GetList(strWhere);
            // Only the first table of the returned set is converted.
            return DataTableToList(ds.Tables[0]);

        }


        public List<Garroren.Model.SaasStatRuleInfo> DataTableToList(DataTable dt)
        {
            List<Garroren.Model.SaasStatRuleInfo> modelList = new List<Garroren.Model.SaasStatRuleInfo>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Garroren.Model.SaasStatRuleInfo model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // Row mapping is left to the data layer, so column handling lives there rather
                    // than in this class.
                    model = dal.DataRowToModel(dt.Rows[n]);
                    // Rows for which DataRowToModel returns null are dropped, so the list can be
                    // shorter than the table.
                    if (model != null)
                    {
                        modelList.Add(model);
                    }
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
        /// The count is worked out by the data layer, using the same kind of condition string as
        /// GetList.
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            return dal.GetRecordCount(strWhere);
        }
		#endregion  Method
	}
}
