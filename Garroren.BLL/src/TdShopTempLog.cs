/*
 * Gives access to per-shop counters for printing, delivery, orders and downloads through a
 * Garroren.DAL.TdShopTempLog object, and identifies a shop by the pair shopType and shopIdent.
 * Most methods forward to the DAL. GetModelList converts the first table of a DAL DataSet into
 * TdShopTempLogInfo objects through DataTableToList, while GetAll returns typed objects straight
 * from the DAL.
 */
using System.Data;
using System.Collections.Generic;
using Garroren.Model;
namespace Garroren.BLL
{
    /// <summary>
    /// TdShopTempLog
    /// </summary>
    public class TdShopTempLog
    {
        private readonly Garroren.DAL.TdShopTempLog dal = new Garroren.DAL.TdShopTempLog();
        public TdShopTempLog()
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string shopType, string shopIdent)
        {
            // Takes both halves of the shop key, shopType and shopIdent, as does the two-argument
            // GetBy below.
            return dal.Exists(shopType, shopIdent);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(Garroren.Model.TdShopTempLogInfo model)
        {
            dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Garroren.Model.TdShopTempLogInfo model)
        {
            return dal.Update(model);
        }



        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete()
        {
            // Takes no key, so the DAL method alone decides which rows are removed.
            return dal.Delete();
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Garroren.Model.TdShopTempLogInfo GetBy(string shopType, string shopIdent)
        {

            return dal.GetBy(shopType, shopIdent);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public List<Garroren.Model.TdShopTempLogInfo> GetBy(string shopType)
        {

            // Given only shopType it returns a list, while the two-argument GetBy returns a single
            // object.
            return dal.GetBy(shopType);
        }

        /// <summary>
        /// Returns typed models straight from the DAL and bypasses DataTableToList.
        /// </summary>
        public List<TdShopTempLogInfo> GetAll()
        {
            return dal.GetAll();
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<TdShopTempLogInfo> GetModelList(string strWhere)
        {
            DataSet ds = dal.GetList(strWhere);
            // Returns null for a missing DataSet or one with no tables, but an empty list for a
            // table with no rows.
            if (ds == null || ds.Tables.Count == 0)
            {
                return null;
            }
            return DataTableToList(ds.Tables[0]);
        }


        /// <summary>
        /// 将datatable转换成对象
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public List<Garroren.Model.TdShopTempLogInfo> DataTableToList(System.Data.DataTable dt)
        {
            List<Garroren.Model.TdShopTempLogInfo> modelList = new List<Garroren.Model.TdShopTempLogInfo>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Garroren.Model.TdShopTempLogInfo model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new Garroren.Model.TdShopTempLogInfo();
                    // The shop key columns are copied as text, so a null becomes an empty string.
                    model.ShopType = dt.Rows[n]["ShopType"].ToString();
                    model.ShopIdent = dt.Rows[n]["ShopIdent"].ToString();
                    // Every counter below follows the same rule. An empty string, which is also
                    // what DBNull gives through ToString, keeps the model's default; a whole
                    // number such as "3" becomes 3; any other text makes int.Parse throw a
                    // FormatException.
                    if (dt.Rows[n]["PrintDlyTimes"].ToString() != "")
                    {
                        model.PrintDlyTimes = int.Parse(dt.Rows[n]["PrintDlyTimes"].ToString());
                    }
                    if (dt.Rows[n]["PrintShippingTimes"].ToString() != "")
                    {
                        model.PrintShippingTimes = int.Parse(dt.Rows[n]["PrintShippingTimes"].ToString());
                    }
                    if (dt.Rows[n]["PrintPickingTimes"].ToString() != "")
                    {
                        model.PrintPickingTimes = int.Parse(dt.Rows[n]["PrintPickingTimes"].ToString());
                    }
                    if (dt.Rows[n]["DlyTimes"].ToString() != "")
                    {
                        model.DlyTimes = int.Parse(dt.Rows[n]["DlyTimes"].ToString());
                    }
                    if (dt.Rows[n]["OrdersNum"].ToString() != "")
                    {
                        model.OrdersNum = int.Parse(dt.Rows[n]["OrdersNum"].ToString());
                    }
                    if (dt.Rows[n]["SellGoodsNum"].ToString() != "")
                    {
                        model.SellGoodsNum = int.Parse(dt.Rows[n]["SellGoodsNum"].ToString());
                    }
                    if (dt.Rows[n]["DownloadOrderTimes"].ToString() != "")
                    {
                        model.DownloadOrderTimes = int.Parse(dt.Rows[n]["DownloadOrderTimes"].ToString());
                    }
                    // DownloadOrderCount is parsed separately from DownloadOrderTimes, so either
                    // one can be null without affecting the other.
                    if (dt.Rows[n]["DownloadOrderCount"].ToString() != "")
                    {
                        model.DownloadOrderCount = int.Parse(dt.Rows[n]["DownloadOrderCount"].ToString());
                    }
                    // One model per row, added in table order.
                    modelList.Add(model);
                }
            }
            return modelList;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetAllList()
        {
            // Goes through GetList, so the result is the DAL's raw DataSet.
            return GetList("");
        }

        #endregion  BasicMethod
    }
}
