/*
 * Forwards shop record operations to a Garroren.DAL.TdShops object and converts the first table of
 * a DAL DataSet into TdShopsInfo objects. DataTableToList copies text columns as they are and
 * parses the three numeric columns to double only when they are non-empty. It reads CreateTime
 * through SQLiteHelper rather than from the column text.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Garroren.Model;
using Garroren.Utility;
namespace Garroren.BLL
{
    /// <summary>
    /// TdShops
    /// </summary>
    public class TdShops
    {
        private readonly Garroren.DAL.TdShops dal = new Garroren.DAL.TdShops();
        public TdShops()
        { }
        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(Garroren.Model.TdShopsInfo model)
        {
            dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Garroren.Model.TdShopsInfo model)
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
        public Garroren.Model.TdShopsInfo GetBy(string shopType, string shopIdent)
        {

            // Finds one shop by the pair shopType and shopIdent.
            return dal.GetBy(shopType, shopIdent);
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
        public List<Garroren.Model.TdShopsInfo> GetModelList(string strWhere)
        {
            DataSet ds = dal.GetList(strWhere);
            // A missing DataSet or one with no tables gives null; a table with no rows gives an
            // empty list.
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
        public List<Garroren.Model.TdShopsInfo> DataTableToList(System.Data.DataTable dt)
        {
            List<Garroren.Model.TdShopsInfo> modelList = new List<Garroren.Model.TdShopsInfo>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                ; Garroren.Model.TdShopsInfo model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new Garroren.Model.TdShopsInfo();
                    // ID is parsed only when the column text is non-empty, so a null ID leaves the
                    // default, and non-integer text throws.
                    if (dt.Rows[n]["ID"].ToString() != "")
                    {
                        model.ID = int.Parse(dt.Rows[n]["ID"].ToString());
                    }
                    // Text columns are copied with ToString, so a null becomes an empty string
                    // rather than null.
                    model.LicId = dt.Rows[n]["LicId"].ToString();
                    model.Token = dt.Rows[n]["Token"].ToString();
                    model.NodeId = dt.Rows[n]["NodeId"].ToString();
                    model.ShopType = dt.Rows[n]["ShopType"].ToString();
                    model.ShopIdent = dt.Rows[n]["ShopIdent"].ToString();
                    model.ChatAccount = dt.Rows[n]["ChatAccount"].ToString();
                    model.ShopName = dt.Rows[n]["ShopName"].ToString();
                    model.ShopUrl = dt.Rows[n]["ShopUrl"].ToString();
                    model.ShopCategoryId = dt.Rows[n]["ShopCategoryId"].ToString();
                    model.ShopCategory = dt.Rows[n]["ShopCategory"].ToString();
                    model.SellerRank = dt.Rows[n]["SellerRank"].ToString();
                    if (dt.Rows[n]["TradeNum"].ToString() != "")
                    {
                        model.TradeNum = Convert.ToDouble(dt.Rows[n]["TradeNum"].ToString());
                    }
                    if (dt.Rows[n]["CreditNum"].ToString() != "")
                    {
                        model.CreditNum = Convert.ToDouble(dt.Rows[n]["CreditNum"].ToString());
                    }
                    model.SellerRate = dt.Rows[n]["SellerRate"].ToString();
                    // Unlike the text columns, CreateTime goes through SQLiteHelper.GetDateTime
                    // with DateTime.MaxValue passed as the third argument; that helper decides
                    // what a null column becomes.
                    model.CreateTime = SQLiteHelper.GetDateTime(dt.Rows[n], "CreateTime", DateTime.MaxValue);
                    model.Area = dt.Rows[n]["Area"].ToString();
                    model.Favorite = dt.Rows[n]["Favorite"].ToString();
                    // IsGlobal, IsMall and IsJoinCA stay as raw strings rather than being parsed
                    // to bool, so callers compare the stored text themselves.
                    model.IsGlobal = dt.Rows[n]["IsGlobal"].ToString();
                    model.IsMall = dt.Rows[n]["IsMall"].ToString();
                    model.IsJoinCA = dt.Rows[n]["IsJoinCA"].ToString();
                    if (dt.Rows[n]["GoodsNum"].ToString() != "")
                    {
                        model.GoodsNum = Convert.ToDouble(dt.Rows[n]["GoodsNum"].ToString());
                    }
                    model.Email = dt.Rows[n]["Email"].ToString();
                    // Each row yields one model, in table order.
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
            // Returns the DAL's DataSet through GetList, not a model list.
            return GetList("");
        }

        #endregion  BasicMethod
    }
}
