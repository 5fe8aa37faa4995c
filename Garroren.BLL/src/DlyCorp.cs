/*
 * Passes carrier reads and writes straight through to one data-access object per instance and adds
 * no logic of its own, so results, failure values such as -1 from Add, and thrown errors are
 * exactly those of Garroren.DAL.DlyCorp.
 */
using System.Collections.Generic;
using Garroren.Model;
namespace Garroren.BLL
{
    /// <summary>
    /// 物流公司
    /// </summary>
    public class DlyCorp
    {
        private readonly Garroren.DAL.DlyCorp dal = new Garroren.DAL.DlyCorp();
        public DlyCorp()
        { }
        #region  Method
        public int Add(DlyCorpInfo model)
        {
            return dal.Add(model);
        }

        public bool Update(DlyCorpInfo model)
        {
            return dal.Update(model);
        }

        public bool Delete(int corpId)
        {
            return dal.Delete(corpId);
        }

        public DlyCorpInfo GetBy(int corpId)
        {
            return dal.GetBy(corpId);
        }

        /// <summary>
        /// 全部物流公司，按名称排序
        /// </summary>
        public List<DlyCorpInfo> GetAll()
        {
            // The ordering by name is applied in the data layer, in memory, after all rows are
            // loaded.
            return dal.GetAll();
        }
        #endregion  Method
    }
}
