/*
 * Passes order-line operations to a single shared data-access object and converts query results
 * into order objects. Several writes and reads have overloads that take a SQLiteTransaction, so a
 * caller can group them with other work in one transaction it owns. GetModelList returns null when
 * the data layer gives no data set or no table, and otherwise returns the converted first table,
 * which is an empty list when there are no rows. DataTableToList maps each row's columns to an
 * OrderInfo.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Garroren.Model;
using Garroren.Utility;
using System.Data.SQLite;

namespace Garroren.BLL
{
    /// <summary>
    /// 订单信息
    /// </summary>
    public class Order
    {
        /// <summary>
        /// Static and set once by the static constructor, so all Order instances share one
        /// data-access object.
        /// </summary>
        private static readonly Garroren.DAL.Order dal;

        static Order()
        {
            dal = new Garroren.DAL.Order();
        }

        #region  Method

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int OrderId)
        {
            return dal.Exists(OrderId);
        }

        /// <summary>
        /// Looks up by order number, as a string, instead of by the numeric OrderId.
        /// </summary>
        public bool Exists(string orderno)
        {
            return dal.Exists(orderno);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Garroren.Model.OrderInfo model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(Garroren.Model.OrderInfo model)
        {
            dal.Update(model);
        }

        /// <summary>
        /// The caller owns the transaction and must commit or roll it back; this only passes it on.
        /// </summary>
        public void Add(Garroren.Model.OrderInfo model, SQLiteTransaction trans)
        {
            dal.Add(model, trans);
        }

        public void Update(Garroren.Model.OrderInfo model, SQLiteTransaction trans)
        {
            dal.Update(model, trans);
        }

        /// <summary>
        /// Updates one order at a time through the non-transactional Update, so an exception
        /// partway through leaves the earlier orders already written.
        /// </summary>
        public void Update(List<OrderInfo> orderlist)
        {
            foreach (OrderInfo order in orderlist)
            {
                this.Update(order);
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void DeleteByTradeId(int tradeId)
        {
            dal.DeleteByTradeId(tradeId);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int OrderId)
        {
            dal.Delete(OrderId);
        }

        /// <summary>
        /// Removes the order line that matches both the trade and the order number.
        /// </summary>
        public void DeleteBy(int tradeId, string orderNo)
        {
            dal.DeleteBy(tradeId, orderNo);
        }

        public void DeleteBy(int tradeId, string orderNo, SQLiteTransaction trans)
        {
            dal.DeleteBy(tradeId, orderNo, trans);
        }

        /// <summary>
        /// Takes a long trade id and a caller's transaction, unlike the int overload below.
        /// </summary>
        public Garroren.Model.OrderInfo GetBy(long tradeId, string orderNo, SQLiteTransaction trans)
        {
            return dal.GetBy(tradeId, orderNo, trans);
        }

        /// <summary>
        /// 获取指定的子订单
        /// </summary>
        public OrderInfo GetBy(int tradeId, string orderNo)
        {
            return dal.GetBy(tradeId, orderNo);
        }

        /// <summary>
        /// 获取指定的子订单
        /// </summary>
        public OrderInfo GetBy(int tradeId, string originalName, string stockAttr)
        {
            return dal.GetBy(tradeId, originalName, stockAttr);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Garroren.Model.OrderInfo GetModel(int OrderId)
        {

            return dal.GetModel(OrderId);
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
        public List<Garroren.Model.OrderInfo> GetModelList(string strWhere)
        {
            DataSet ds = dal.GetList(strWhere);

            // Null and empty results are kept apart: null means there was no table, and an empty
            // list means there were no rows.
            if (ds == null || ds.Tables.Count == 0)
                return null;

            return DataTableToList(ds.Tables[0]);
        }
        public List<Garroren.Model.OrderInfo> DataTableToList(DataTable dt)
        {
            List<Garroren.Model.OrderInfo> modelList = new List<Garroren.Model.OrderInfo>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Garroren.Model.OrderInfo model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new Garroren.Model.OrderInfo();
                    // A DBNull cell gives "", so an empty OrderId leaves the default value.
                    if (dt.Rows[n]["OrderId"].ToString() != "")
                    {
                        model.OrderId = int.Parse(dt.Rows[n]["OrderId"].ToString());
                    }
                    // TradeId has no empty check; a DBNull or non-numeric cell makes int.Parse
                    // throw.
                    model.TradeId = int.Parse(dt.Rows[n]["TradeId"].ToString());
                    model.OrderNo = dt.Rows[n]["OrderNo"].ToString();
                    model.ItemCode = dt.Rows[n]["ItemCode"].ToString();
                    model.SellCode = dt.Rows[n]["SellCode"].ToString();
                    model.StockCode = dt.Rows[n]["StockCode"].ToString();
                    model.StockAttr = dt.Rows[n]["StockAttr"].ToString();
                    model.ItemName = dt.Rows[n]["ItemName"].ToString();
                    model.GoodsPicUrl = dt.Rows[n]["GoodsPicUrl"].ToString();
                    model.DealPrice = Convert.ToDouble(dt.Rows[n]["DealPrice"].ToString());
                    model.AdjustPrice = Convert.ToDouble(dt.Rows[n]["AdjustPrice"].ToString());
                    model.DiscountFee = Convert.ToDouble(dt.Rows[n]["DiscountFee"].ToString());
                    if (dt.Rows[n]["DealCount"].ToString() != "")
                    {
                        model.DealCount = int.Parse(dt.Rows[n]["DealCount"].ToString());
                    }
                    model.RefundState = dt.Rows[n]["RefundState"].ToString();
                    model.RefundStateDesc = dt.Rows[n]["RefundStateDesc"].ToString();

                    // These three columns are read through SQLiteHelper.GetString instead of
                    // ToString.
                    model.OriginalName = SQLiteHelper.GetString(dt.Rows[n], "OriginalName");
                    model.ItemMeal = SQLiteHelper.GetString(dt.Rows[n], "ItemMeal");
                    model.Status = SQLiteHelper.GetString(dt.Rows[n], "Status");

                    modelList.Add(model);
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
        /// 清空数据库中的所有订单数据
        /// </summary>
        /// <returns></returns>
        public int ClearOrder()
        {
            return dal.ClearOrder();
        }
        /// <summary>
        /// 获取订单中的出现最多的 N 项
        /// </summary>
        public string[] GetGoodsTitles(int count)
        {
            return dal.GetGoodsTitles(count);
        }
        #endregion  Method
    }
}
