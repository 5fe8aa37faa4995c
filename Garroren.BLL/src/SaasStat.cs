/*
 * Reads and writes SaaS statistics records through Garroren.DAL.SaasStat and rebuilds them as a
 * three-level object graph. GetModelList takes a DataSet holding the SaasStat, SaasStatShop and
 * SaasStatRule tables. DataTableToList maps each stat row, DataTableToShopList attaches the shop
 * rows whose SaasStatId matches, and DataTableToRuleList attaches the rule rows whose
 * SaasStatShopId matches each shop. Mapping a row to an object is left to the DataRowToModel
 * methods of the DAL classes.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Garroren.Model;
namespace Garroren.BLL
{
    /// <summary>
    /// SaasStat
    /// </summary>
    public class SaasStat
    {
        private readonly Garroren.DAL.SaasStat dal = new Garroren.DAL.SaasStat();
        public SaasStat()
        { }
        #region  BasicMethod
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int SaasStatId)
        {
            return dal.Exists(SaasStatId);
        }

        public bool Exists(string dataDay)
        {
            return dal.Exists(dataDay);
        }
        /// <summary>
        /// Takes the day as a DateTime, while the overload above takes it as a string; both go
        /// straight to the DAL.
        /// </summary>
        public bool Exists(DateTime dataDay)
        {
            return dal.Exists(dataDay);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public Int64 Add(Garroren.Model.SaasStatInfo model)
        {
            // Returns the DAL's Int64 result as it is.
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(Garroren.Model.SaasStatInfo model)
        {
            dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int SaasStatId)
        {

            return dal.Delete(SaasStatId);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string SaasStatIdlist)
        {
            return dal.DeleteList(SaasStatIdlist);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Garroren.Model.SaasStatInfo GetModel(string strDate)
        {

            return dal.GetModel(strDate);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Garroren.Model.SaasStatInfo GetModel(int SaasStatId)
        {

            return dal.GetModel(SaasStatId);
        }

        public void DeleteAfterSubmited()
        {
            dal.DeleteAfterSubmited();
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        public List<Garroren.Model.SaasStatInfo> GetModelList(string strWhere)
        {
            DataSet ds = dal.GetList(strWhere);
            // Unlike the other BLL classes here, a missing DataSet yields an empty list, not null.
            if (ds == null)
            {
                return new List<SaasStatInfo>();
            }
            return DataTableToList(ds);
        }


        /// <summary>
        /// 将datatable转换成对象
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public List<Garroren.Model.SaasStatInfo> DataTableToList(DataSet ds)
        {
            // Tables are found by name, so the DataSet must hold tables named SaasStat,
            // SaasStatShop and SaasStatRule; a missing one leaves a null reference that throws
            // once it is used.
            DataTable dt = ds.Tables["SaasStat"];

            List<Garroren.Model.SaasStatInfo> modelList = new List<Garroren.Model.SaasStatInfo>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Garroren.Model.SaasStatInfo model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = dal.DataRowToModel(dt.Rows[n]);
                    // DataRowToModel can return null, as this check allows for; such rows are
                    // skipped and get no shops.
                    if (model != null)
                    {
                        // For a stat with SaasStatId 7 the filter is "SaasStatId = 7", which picks
                        // that stat's shop rows from the SaasStatShop table. The whole DataSet is
                        // passed on so the rule table can be reached.
                        model.StatShops = DataTableToShopList(ds, ds.Tables["SaasStatShop"].Select(string.Format("SaasStatId = {0}", model.SaasStatId)));
                        modelList.Add(model);
                    }
                }
            }
            return modelList;
        }



        public List<Garroren.Model.SaasStatShopInfo> DataTableToShopList(DataSet ds, DataRow[] rows)
        {
            // A new DAL object is made on every call and is used only to map rows, not to run
            // queries.
            Garroren.DAL.SaasStatShop shopDal = new Garroren.DAL.SaasStatShop();
            List<Garroren.Model.SaasStatShopInfo> shopList = new List<Garroren.Model.SaasStatShopInfo>();
            int rowsCount = rows.Length;
            if (rowsCount > 0)
            {
                Garroren.Model.SaasStatShopInfo model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = shopDal.DataRowToModel(rows[n]);
                    if (model != null)
                    {
                        // Same pattern one level down: SaasStatShopId 12 gives "SaasStatShopId =
                        // 12" and selects that shop's rule rows.
                        model.StatRules = DataTableToRuleList(ds.Tables["SaasStatRule"].Select(string.Format("SaasStatShopId = {0}", model.SaasStatShopId)));
                        shopList.Add(model);
                    }
                }
            }
            return shopList;
        }

        /// <summary>
        /// Maps rule rows that were already selected; an empty array gives an empty list, never
        /// null.
        /// </summary>
        public List<Garroren.Model.SaasStatRuleInfo> DataTableToRuleList(DataRow[] rows)
        {
            Garroren.DAL.SaasStatRule ruleDal = new Garroren.DAL.SaasStatRule();
            List<Garroren.Model.SaasStatRuleInfo> ruleList = new List<Garroren.Model.SaasStatRuleInfo>();
            int rowsCount = rows.Length;
            if (rowsCount > 0)
            {
                Garroren.Model.SaasStatRuleInfo model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = ruleDal.DataRowToModel(rows[n]);
                    if (model != null)
                    {
                        ruleList.Add(model);
                    }
                }
            }
            return ruleList;
        }


        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetAllList()
        {
            return GetList("");
        }


        /// <summary>
        /// 获得记录总数
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            return dal.GetRecordCount(strWhere);
        }

        /// <summary>
        /// 获得会员数量
        /// </summary>
        public Int64 GetMemberCount(string shopType, string shopIdent)
        {
            // Counts members for one shop, given by its type and ident, while the overload below
            // takes no filter.
            return dal.GetMemberCount(shopType, shopIdent);
        }

        /// <summary>
        /// 获得会员数量
        /// </summary>
        public Int64 GetMemberCount()
        {
            return dal.GetMemberCount();
        }

        public Int64 GetNoSendTradesCount()
        {
            return dal.GetNoSendTradesCount();
        }
        #endregion  BasicMethod
    }
}
