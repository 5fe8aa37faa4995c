/*
 * Stores and reads connection records between a source region and a target region, and removes
 * entries older than a given number of days. All calls go to one static data-access object that is
 * created once.
 */
using Garroren.DAL;
using System.Collections.Generic;
using Garroren.Model;
namespace Garroren.BLL
{
    /// <summary>
    /// 四级区域中，起点和终点之间是否有相连。
    /// 只在物流匹配规则界面中使用，并且可以每次更新时从服务器下载最新的数据
    /// </summary>
    public class Reachable
    {
        /// <summary>
        /// Shared by all instances and set only in the static constructor.
        /// </summary>
        private static Garroren.DAL.Reachable dal;

        static Reachable()
        {
            dal = new Garroren.DAL.Reachable();
        }

        /// <summary>
        /// 写入更新
        /// </summary>
        public long Add(ReachableInfo model)
        {
            // Returns the long value that the data layer produces for the insert.
            return dal.Add(model);
        }

        /// <summary>
        /// 批量插入列表，状态为 0
        /// </summary>
        public void Add(List<ReachableInfo> list)
        {
            dal.Add(list);
        }

        /// <summary>
        /// 删除过期信息
        /// </summary>
        public void Delete(int days)
        {
            dal.Delete(days);
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        public List<ReachableInfo> GetBy(long sourceId, long targetId)
        {
            return dal.GetBy(sourceId, targetId);
        }
    }
}
