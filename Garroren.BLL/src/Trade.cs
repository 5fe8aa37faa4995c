/*
 * Reads and writes trades through one static Garroren.DAL.Trade object. It offers plain overloads
 * and SQLiteTransaction overloads so callers can group writes in a transaction they own.
 * GetModelList fetches a DataSet holding a Trade table and an Order table. DataTableToList maps
 * each trade row column by column, then joins the sell codes and stock attributes of that trade's
 * order rows into two strings. CleanWorkingTrades holds the only decision logic: a call with
 * isClear false goes ahead only when the DAL's ExistsFinished check returns true.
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
    /// Trade
    /// </summary>
    public class Trade
    {
        /// <summary>
        /// Static, so every Trade instance shares one DAL object, unlike the per-instance dal
        /// fields of the other BLL classes shown.
        /// </summary>
        private static readonly DAL.Trade dal = new DAL.Trade();
        public Trade()
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int TradeId)
        {
            return dal.Exists(TradeId);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Garroren.Model.TradeInfo model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// Inserts inside the caller's transaction; committing or rolling back trans stays with the
        /// caller.
        /// </summary>
        public int Add(Garroren.Model.TradeInfo model, SQLiteTransaction trans)
        {
            return dal.Add(model, trans);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(List<Garroren.Model.TradeInfo> list)
        {
            // Takes a whole list in one call; the DAL decides how the rows are written.
            dal.Update(list);
        }

        public void Update(Garroren.Model.TradeInfo model)
        {
            dal.Update(model);
        }

        public void Update(Garroren.Model.TradeInfo model, SQLiteTransaction trans)
        {
            dal.Update(model, trans);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Garroren.Model.TradeInfo GetByTradeNo(string shopType, string shopIdent, string tradeNo)
        {
            return dal.GetByTradeNo(shopType, shopIdent, tradeNo);
        }

        public Garroren.Model.TradeInfo GetByTradeNo(string shopType, string shopIdent, string tradeNo, SQLiteTransaction trans)
        {
            return dal.GetByTradeNo(shopType, shopIdent, tradeNo, trans);
        }

        /// <summary>
        /// Looks a trade up by shopType and tradeNo alone, without shopIdent.
        /// </summary>
        public Garroren.Model.TradeInfo GetByTradeNo(string shopType, string tradeNo)
        {
            return dal.GetByTradeNo(shopType, tradeNo);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(int tradeId, SQLiteTransaction trans)
        {
            return dal.Delete(tradeId, trans);
        }

        public int Delete(int tradeId)
        {
            return dal.Delete(tradeId);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool Delete(int[] tradeIds)
        {
            // Takes an array of ids and returns a bool, while the single-id overloads return an
            // int.
            return dal.Delete(tradeIds);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Garroren.Model.TradeInfo GetModel(int TradeId)
        {

            return dal.GetModel(TradeId);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Garroren.Model.TradeInfo> GetModelList(string strWhere)
        {
            List<Garroren.Model.TradeInfo> tradeList = new List<Garroren.Model.TradeInfo>();
            // The second argument, true, is forwarded to the DAL. The result is an empty list,
            // never null, when the DataSet is missing or has no tables.
            DataSet ds = dal.GetList(strWhere, true);
            if (ds != null && ds.Tables.Count > 0)
            {
                tradeList = DataTableToList(ds);
            }
            return tradeList;
        }


        /// <summary>
        /// 将datatable转换成对象
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public List<Garroren.Model.TradeInfo> DataTableToList(DataSet ds)
        {
            // Both tables are found by name, so the DataSet must contain Trade and Order; a
            // missing one leaves a null reference that fails when used.
            DataTable dt = ds.Tables["Trade"];
            DataTable dtItems = ds.Tables["Order"];

            List<TradeInfo> items = new List<TradeInfo>();
            int count = dt.Rows.Count;
            if (count > 0)
            {
                TradeInfo model;
                for (int n = 0; n < count; n++)
                {
                    model = new Garroren.Model.TradeInfo();
                    // Integer columns in this loop are parsed only when their text is non-empty,
                    // so a null keeps the model default, and non-integer text makes int.Parse
                    // throw.
                    if (dt.Rows[n]["TradeId"].ToString() != "")
                    {
                        model.TradeId = int.Parse(dt.Rows[n]["TradeId"].ToString());
                    }
                    model.TradeNo = dt.Rows[n]["TradeNo"].ToString();
                    model.ShopType = dt.Rows[n]["ShopType"].ToString();
                    model.ShopIdent = dt.Rows[n]["ShopIdent"].ToString();
                    model.BuyerIdent = dt.Rows[n]["BuyerIdent"].ToString();
                    model.BuyerName = dt.Rows[n]["BuyerName"].ToString();
                    model.BuyerRemark = dt.Rows[n]["BuyerRemark"].ToString();

                    model.ReceiverState = dt.Rows[n]["ReceiverState"].ToString();
                    model.ReceiverCity = dt.Rows[n]["ReceiverCity"].ToString();
                    model.ReceiverDistrict = dt.Rows[n]["ReceiverDistrict"].ToString();
                    model.ReceiverAddress = dt.Rows[n]["ReceiverAddress"].ToString();
                    model.ReceiverMobile = dt.Rows[n]["ReceiverMobile"].ToString();
                    model.ReceiverName = dt.Rows[n]["ReceiverName"].ToString();
                    model.ReceiverPhone = dt.Rows[n]["ReceiverPhone"].ToString();
                    model.ReceiverZip = dt.Rows[n]["ReceiverZip"].ToString();

                    model.ComboInfo = dt.Rows[n]["ComboInfo"].ToString();

                    if (dt.Rows[n]["SellerFlag"].ToString() != "")
                    {
                        model.SellerFlag = int.Parse(dt.Rows[n]["SellerFlag"].ToString());
                    }

                    model.SellerRemark = dt.Rows[n]["SellerRemark"].ToString();
                    model.TradeRemark = dt.Rows[n]["TradeRemark"].ToString();
                    model.State = dt.Rows[n]["State"].ToString();
                    model.StateDesc = dt.Rows[n]["StateDesc"].ToString();

                    model.Type = dt.Rows[n]["Type"].ToString();
                    model.TypeDesc = dt.Rows[n]["TypeDesc"].ToString();

                    // The five time columns go through SQLiteHelper.GetDateTime with
                    // DateTime.MaxValue passed in, instead of being parsed from ToString.
                    model.CreateTime = SQLiteHelper.GetDateTime(dt.Rows[n], "CreateTime", DateTime.MaxValue); ;
                    model.LastUpdateTime = SQLiteHelper.GetDateTime(dt.Rows[n], "LastUpdateTime", DateTime.MaxValue);
                    model.EndTime = SQLiteHelper.GetDateTime(dt.Rows[n], "EndTime", DateTime.MaxValue);
                    model.PayTime = SQLiteHelper.GetDateTime(dt.Rows[n], "PayTime", DateTime.MaxValue);
                    model.ConsignTime = SQLiteHelper.GetDateTime(dt.Rows[n], "ConsignTime", DateTime.MaxValue);

                    model.InvoiceTitle = dt.Rows[n]["InvoiceTitle"].ToString();
                    model.InvoiceContent = dt.Rows[n]["InvoiceContent"].ToString();

                    model.TransportType = dt.Rows[n]["TransportType"].ToString();

                    model.WuliuId = dt.Rows[n]["WuliuId"].ToString();
                    // These seven money columns are converted with no empty check, so each row
                    // must hold a number in all of them. BuyerRecvRefund below is the only fee
                    // here that tolerates an empty value.
                    model.DiscountFee = System.Convert.ToDouble(dt.Rows[n]["DiscountFee"].ToString());
                    model.PayFeePoint = System.Convert.ToDouble(dt.Rows[n]["PayFeePoint"].ToString());
                    model.PayFeeTicket = System.Convert.ToDouble(dt.Rows[n]["PayFeeTicket"].ToString());
                    model.PayFeeTotal = System.Convert.ToDouble(dt.Rows[n]["PayFeeTotal"].ToString());
                    model.PostFee = System.Convert.ToDouble(dt.Rows[n]["PostFee"].ToString());
                    model.TotalCash = System.Convert.ToDouble(dt.Rows[n]["TotalCash"].ToString());
                    model.SellerRecvRefund = System.Convert.ToDouble(dt.Rows[n]["SellerRecvRefund"].ToString());
                    if (dt.Rows[n]["BuyerRecvRefund"].ToString() != "")
                    {
                        model.BuyerRecvRefund = double.Parse(dt.Rows[n]["BuyerRecvRefund"].ToString());
                    }
                    if (dt.Rows[n]["GoodsAmount"].ToString() != "")
                    {
                        model.GoodsAmount = int.Parse(dt.Rows[n]["GoodsAmount"].ToString());
                    }

                    model.PrintNo = dt.Rows[n]["PrintNo"].ToString();

                    if (dt.Rows[n]["DlyBillStatus"].ToString() != "")
                    {
                        model.DlyBillStatus = int.Parse(dt.Rows[n]["DlyBillStatus"].ToString());
                    }
                    if (dt.Rows[n]["ShipBillStatus"].ToString() != "")
                    {
                        model.ShipBillStatus = int.Parse(dt.Rows[n]["ShipBillStatus"].ToString());
                    }
                    if (dt.Rows[n]["ShipStatus"].ToString() != "")
                    {
                        model.ShipStatus = int.Parse(dt.Rows[n]["ShipStatus"].ToString());
                    }

                    model.DlyCorpCode = dt.Rows[n]["DlyCorpCode"].ToString();
                    model.DlyCorp = dt.Rows[n]["DlyCorp"].ToString();
                    model.DlyBillNo = dt.Rows[n]["DlyBillNo"].ToString();
                    model.DlyForm = dt.Rows[n]["DlyForm"].ToString();

                    if (dt.Rows[n]["ColorMark"].ToString() != "")
                    {
                        model.ColorMark = int.Parse(dt.Rows[n]["ColorMark"].ToString());
                    }
                    model.GoodsTitle = dt.Rows[n]["GoodsTitle"].ToString();

                    // OrderTaker is assigned only when non-empty, so an empty column leaves
                    // whatever the model already held rather than setting an empty string.
                    if (dt.Rows[n]["OrderTaker"].ToString() != "")
                    {
                        model.OrderTaker = dt.Rows[n]["OrderTaker"].ToString();
                    }
                    // Convert.ToBoolean runs on the raw column object, so the column must hold a
                    // value that converts to bool, such as an integer, a bool or the text "True".
                    // DBNull would throw.
                    model.Visible = Convert.ToBoolean(dt.Rows[n]["Visible"]);

                    // From here on most columns go through SQLiteHelper getters rather than
                    // ToString and Parse.
                    model.BuyerEmail = SQLiteHelper.GetString(dt.Rows[n], "BuyerEmail");
                    model.GoodsMoney = SQLiteHelper.GetDouble(dt.Rows[n], "GoodsMoney");
                    model.RefundStatus = SQLiteHelper.GetInt(dt.Rows[n], "RefundStatus");
                    // SendSMSTimes is tested against DBNull directly, so a null count leaves the
                    // model default.
                    if (dt.Rows[n]["SendSMSTimes"] != DBNull.Value)
                    {
                        model.SendSMSTimes = Convert.ToInt32(dt.Rows[n]["SendSMSTimes"]);
                    }

                    model.CodFee = SQLiteHelper.GetDouble(dt.Rows[n], "CodFee");
                    model.Memo1 = SQLiteHelper.GetString(dt.Rows[n], "Memo1");
                    model.Memo2 = SQLiteHelper.GetString(dt.Rows[n], "Memo2");

                    model.Source = SQLiteHelper.GetInt16(dt.Rows[n], "Source");
                    model.CodStatus = SQLiteHelper.GetString(dt.Rows[n], "CodStatus");
                    model.CodId = SQLiteHelper.GetString(dt.Rows[n], "CodId");
                    model.RegionId = SQLiteHelper.GetInt64(dt.Rows[n], "RegionId");

                    items.Add(model);
                    // When the Order table has no rows at all, GoodsSellCode and GoodsAttr are not
                    // assigned here and keep the model's own values.
                    if (dtItems.Rows.Count > 0)
                    {
                        // For TradeId 42 the filter is "TradeId=42", which picks only that trade's
                        // order rows.
                        DataRow[] nRows = dtItems.Select(string.Format("TradeId={0}", model.TradeId));
                        model.GoodsSellCode = "";
                        model.GoodsAttr = "";
                        // Each value is prefixed with a full-width semicolon. Sell codes A1 and B2
                        // build "；A1；B2", and Substring(1) below drops the leading separator to
                        // give "A1；B2". An empty code still adds its separator, so codes "" and B2
                        // yield "；B2".
                        foreach (DataRow nRow in nRows)
                        {
                            model.GoodsSellCode += "；" + SQLiteHelper.GetString(nRow, "SellCode");
                            model.GoodsAttr += "；" + SQLiteHelper.GetString(nRow, "StockAttr");
                        }
                        // With no matching order rows both strings stay empty, and the length
                        // checks skip Substring(1), which would throw on an empty string.
                        if (model.GoodsSellCode.Length > 0)
                        {
                            model.GoodsSellCode = model.GoodsSellCode.Substring(1);
                        }
                        if (model.GoodsAttr.Length > 0)
                        {
                            model.GoodsAttr = model.GoodsAttr.Substring(1);
                        }
                    }
                }
            }
            return items;
        }

        #endregion  BasicMethod

        /// <summary>
        /// The count comes straight from the DAL; no filter argument is passed.
        /// </summary>
        public int GetTradeCount()
        {
            return dal.GetTradeCount();
        }

        public void CleanWorkingTrades(bool isClear)
        {
            // With isClear false, the DAL clean-up runs only if dal.ExistsFinished() returns true;
            // with isClear true it always runs. So CleanWorkingTrades(false) does nothing when
            // ExistsFinished returns false, and isClear is passed on unchanged.
            if (!isClear)
                if (!dal.ExistsFinished())
                    return;
            dal.CleanWorkingTrades(isClear);
        }

    }
}
