/*
 * Forwards TdAuth record operations to a Garroren.DAL.TdAuth object. Through GetModelList and
 * DataTableToList it also converts the first table of a DAL DataSet into TdAuthInfo objects,
 * parsing each column by hand.
 */
using System.Data;
using System.Collections.Generic;
using Garroren.Model;
namespace Garroren.BLL
{
    /// <summary>
    /// TdAuth
    /// </summary>
    public class TdAuth
    {
        private readonly Garroren.DAL.TdAuth dal = new Garroren.DAL.TdAuth();
        public TdAuth()
        { }
        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(Garroren.Model.TdAuthInfo model)
        {
            dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Garroren.Model.TdAuthInfo model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int ID)
        {

            return dal.Delete(ID);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string IDlist)
        {
            return dal.DeleteList(IDlist);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Garroren.Model.TdAuthInfo GetBy(string mac)
        {

            // Looks one record up by mac; Get below takes no key, so the DAL decides which record
            // it returns.
            return dal.GetBy(mac);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Garroren.Model.TdAuthInfo Get()
        {

            return dal.Get();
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
        public List<Garroren.Model.TdAuthInfo> GetModelList(string strWhere)
        {
            DataSet ds = dal.GetList(strWhere);
            // Yields null for a missing DataSet or one with no tables, but an empty list for a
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
        public List<Garroren.Model.TdAuthInfo> DataTableToList(System.Data.DataTable dt)
        {
            List<Garroren.Model.TdAuthInfo> modelList = new List<Garroren.Model.TdAuthInfo>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                ; Garroren.Model.TdAuthInfo model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new Garroren.Model.TdAuthInfo();
                    // ID is set only when the column is non-empty. DBNull turns into an empty
                    // string through ToString, so a null ID leaves the model default, and
                    // non-numeric text makes int.Parse throw.
                    if (dt.Rows[n]["ID"].ToString() != "")
                    {
                        model.ID = int.Parse(dt.Rows[n]["ID"].ToString());
                    }
                    // LicId, Token, NodeId and Mac are copied as text with no check, so nulls
                    // become empty strings.
                    model.LicId = dt.Rows[n]["LicId"].ToString();
                    model.Token = dt.Rows[n]["Token"].ToString();
                    model.NodeId = dt.Rows[n]["NodeId"].ToString();
                    model.Mac = dt.Rows[n]["Mac"].ToString();
                    // TaoPaiNum, DuoPaiNum and DuoTaoNum are each parsed on their own. For example
                    // "5" gives 5, an empty value keeps the default, and "5.0" makes int.Parse
                    // throw.
                    if (dt.Rows[n]["TaoPaiNum"].ToString() != "")
                    {
                        model.TaoPaiNum = int.Parse(dt.Rows[n]["TaoPaiNum"].ToString());
                    }
                    if (dt.Rows[n]["DuoPaiNum"].ToString() != "")
                    {
                        model.DuoPaiNum = int.Parse(dt.Rows[n]["DuoPaiNum"].ToString());
                    }
                    if (dt.Rows[n]["DuoTaoNum"].ToString() != "")
                    {
                        model.DuoTaoNum = int.Parse(dt.Rows[n]["DuoTaoNum"].ToString());
                    }
                    // Each row yields exactly one model, in row order.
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
            // Routes through this class's GetList, so it returns the DAL's DataSet, not models.
            return GetList("");
        }

        #endregion  BasicMethod
    }
}
