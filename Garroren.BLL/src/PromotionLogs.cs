/*
 * Promotion log records are added, updated and queried by forwarding to the data-access
 * PromotionLogs. Filters passed to GetModelList use alias A for the log table and B for the joined
 * buyer-group table.
 */
using System.Collections.Generic;
using Garroren.Model;
namespace Garroren.BLL
{
    /// <summary>
    /// 营销记录
    /// </summary>
    public class PromotionLogs
    {
        private readonly Garroren.DAL.PromotionLogs dal = new Garroren.DAL.PromotionLogs();
        public PromotionLogs()
        { }
        #region  Method
        /// <summary>
        /// 增加一条数据，返回新记录编号，失败时返回-1
        /// </summary>
        public long Add(PromotionLogsInfo model)
        {
            // Callers should check for -1, because the data layer catches and logs the exception
            // instead of throwing.
            return dal.Add(model);
        }

        public bool Update(PromotionLogsInfo model)
        {
            return dal.Update(model);
        }

        public PromotionLogsInfo GetModel(long logId)
        {
            return dal.GetModel(logId);
        }

        /// <summary>
        /// 条件中营销记录表别名为A，买家分组表别名为B
        /// </summary>
        public List<PromotionLogsInfo> GetModelList(string strWhere)
        {
            return dal.GetModelList(strWhere);
        }
        #endregion  Method
    }
}
