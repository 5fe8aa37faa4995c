/*
 * Keeps a user's recent query and filter entries for a list window, which are identified by a list
 * number and a caption. Each call is handed to one data-access object that all instances share.
 */
using System.Collections.Generic;
using Garroren.DAL;
using Garroren.Model;

namespace Garroren.BLL
{
    /// <summary>
    /// 筛选器，用来记录用户最近输入的查询和筛选条件
    /// </summary>
    public class ListFilter
    {
        /// <summary>
        /// Static, so every ListFilter instance uses this same data-access object.
        /// </summary>
        private static readonly Garroren.DAL.ListFilter dal;

        /// <summary>
        /// Runs once per type, before first use, so dal is set before any method can reach it.
        /// </summary>
        static ListFilter()
        {
            dal = new Garroren.DAL.ListFilter();
        }

        /// <summary>
        /// 检查指定筛选器是否已经存在
        /// </summary>
        public bool Exists(int listIdent, string caption)
        {
            return dal.Exists(listIdent, caption);
        }

        /// <summary>
        /// 新增筛选器
        /// </summary>
        public bool Add(ListFilterInfo model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新指定的筛选器
        /// </summary>
        public bool Update(ListFilterInfo model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除指定的筛选器
        /// </summary>
        public bool Delete(int listIdent, string caption)
        {
            return dal.Delete(listIdent, caption);
        }

        /// <summary>
        /// 获取指定窗体的筛选器
        /// </summary>
        public List<ListFilterInfo> GetListBy(int listIdent)
        {
            return dal.GetListBy(listIdent);
        }
    }
}
