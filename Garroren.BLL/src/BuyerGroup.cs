/*
 * Buyer groups belonging to a shop are handled here, mostly by passing each call to the
 * data-access BuyerGroup. On top of that, GetModelListByShop builds a quoted filter for one shop
 * and group type, and GetModelList turns each row of the returned DataSet into a model through the
 * data layer's own row mapper.
 */
using System.Data;
using System.Collections.Generic;
using Garroren.Model;
namespace Garroren.BLL
{
    /// <summary>
    /// 买家分组
    /// </summary>
    public class BuyerGroup
    {
        private readonly Garroren.DAL.BuyerGroup dal = new Garroren.DAL.BuyerGroup();
        public BuyerGroup()
        { }
        #region  Method
        public bool Exists(long groupId)
        {
            return dal.Exists(groupId);
        }

        /// <summary>
        /// 店铺是否已有系统分组
        /// </summary>
        public bool Exists(string shopType, string shopIdent)
        {
            return dal.Exists(shopType, shopIdent);
        }

        public long Add(BuyerGroupInfo model)
        {
            return dal.Add(model);
        }

        public bool Update(BuyerGroupInfo model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除分组及其营销记录、营销短信
        /// </summary>
        public bool Delete(long groupId)
        {
            return dal.Delete(groupId);
        }

        public bool DeleteList(string groupIdlist)
        {
            return dal.DeleteList(groupIdlist);
        }

        public BuyerGroupInfo GetModel(long groupId)
        {
            return dal.GetModel(groupId);
        }

        public BuyerGroupInfo GetModel(string shopType, string shopIdent, string groupCondition)
        {
            return dal.GetModel(shopType, shopIdent, groupCondition);
        }

        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// <summary>
        /// 取得店铺某类型的全部分组
        /// </summary>
        public List<BuyerGroupInfo> GetModelListByShop(string shopType, string shopIdent, byte groupType)
        {
            // Single quotes are doubled so each value stays inside its SQL string literal, and
            // null becomes an empty string. For example, ident a'b becomes 'a''b'. groupType is a
            // byte, so it is always written as a bare number from 0 to 255. The columns are
            // qualified with A, so the condition only works in a query that gives the group table
            // that alias.
            string strWhere = string.Format("A.[ShopType] = '{0}' AND A.[ShopIdent] = '{1}' AND A.[GroupType] = {2}",
                (shopType ?? "").Replace("'", "''"), (shopIdent ?? "").Replace("'", "''"), groupType);
            return GetModelList(strWhere);
        }

        public List<BuyerGroupInfo> GetModelList(string strWhere)
        {
            List<BuyerGroupInfo> modelList = new List<BuyerGroupInfo>();
            DataSet ds = dal.GetList(strWhere);
            // Rows are mapped by dal.DataRowToModel, so column mapping lives in one place. Only
            // the first table is read, and an empty result gives an empty list.
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                modelList.Add(dal.DataRowToModel(row));
            }
            return modelList;
        }

        public int GetRecordCount(string strWhere)
        {
            return dal.GetRecordCount(strWhere);
        }
        #endregion  Method
    }
}
