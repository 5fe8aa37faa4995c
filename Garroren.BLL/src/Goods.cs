/*
 * Product short names, keyed by shop type, shop ident and item code, are handled here. Most
 * methods forward to the data-access Goods. Add and Update have overloads that take a caller's
 * SQLiteTransaction, so several writes can share one transaction. GetModelList maps DataSet rows
 * to GoodsInfo itself, and UpdateShortNameInTrade copies short names into the matching trade data.
 */
using System.Data;
using System.Data.SQLite;
using System.Collections.Generic;
using Garroren.Model;
using Garroren.Utility;
namespace Garroren.BLL
{
    /// <summary>
    /// 商品简称
    /// </summary>
    public class Goods
    {
        private readonly Garroren.DAL.Goods dal = new Garroren.DAL.Goods();
        public Goods()
        { }
        #region  Method
        public bool Exists(int ID)
        {
            return dal.Exists(ID);
        }

        /// <summary>
        /// This is a lookup by the natural key of shop type, shop ident and item code, as opposed
        /// to the numeric ID overload above.
        /// </summary>
        public bool Exists(string shopType, string shopIdent, string itemCode)
        {
            return dal.Exists(shopType, shopIdent, itemCode);
        }

        public void Add(GoodsInfo model)
        {
            dal.Add(model);
        }

        /// <summary>
        /// The caller owns the transaction and must commit or roll it back, for example one
        /// obtained from DbAccess.GetOleDbTransaction.
        /// </summary>
        public void Add(GoodsInfo model, SQLiteTransaction trans)
        {
            dal.Add(model, trans);
        }

        public bool Update(GoodsInfo model)
        {
            return dal.Update(model);
        }

        public bool Update(GoodsInfo model, SQLiteTransaction trans)
        {
            return dal.Update(model, trans);
        }

        public bool Delete(int ID)
        {
            return dal.Delete(ID);
        }

        /// <summary>
        /// This removes a whole list of goods in one call, whereas DeleteList takes IDs as a single
        /// string.
        /// </summary>
        public bool Delete(List<GoodsInfo> goods)
        {
            return dal.Delete(goods);
        }

        public bool DeleteList(string IDlist)
        {
            return dal.DeleteList(IDlist);
        }

        public GoodsInfo GetModel(int ID)
        {
            return dal.GetModel(ID);
        }

        public GoodsInfo GetModel(string shopType, string shopIdent, string itemCode)
        {
            return dal.GetModel(shopType, shopIdent, itemCode);
        }

        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        public List<GoodsInfo> GetModelList(string strWhere)
        {
            List<GoodsInfo> modelList = new List<GoodsInfo>();
            // A null condition is turned into an empty string before it reaches the data layer. An
            // empty string means no filter.
            DataSet ds = dal.GetList(strWhere ?? "");
            // Only the first table of the DataSet is read. The ten columns are mapped by name, and
            // ID and State are read as integers.
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                GoodsInfo model = new GoodsInfo();
                model.ID = SQLiteHelper.GetInt(row, "ID");
                model.ShopType = SQLiteHelper.GetString(row, "ShopType");
                model.ShopIdent = SQLiteHelper.GetString(row, "ShopIdent");
                model.ItemCode = SQLiteHelper.GetString(row, "ItemCode");
                model.SellCode = SQLiteHelper.GetString(row, "SellCode");
                model.StockCode = SQLiteHelper.GetString(row, "StockCode");
                model.OriginalName = SQLiteHelper.GetString(row, "OriginalName");
                model.ShortName = SQLiteHelper.GetString(row, "ShortName");
                model.PicUrl = SQLiteHelper.GetString(row, "PicUrl");
                model.State = SQLiteHelper.GetInt(row, "State");
                modelList.Add(model);
            }
            return modelList;
        }

        /// <summary>
        /// 以商品简称更新交易中对应子订单的商品名称
        /// </summary>
        public bool UpdateShortNameInTrade(GoodsInfo goodsInfo)
        {
            return dal.UpdateShortNameInTrade(goodsInfo);
        }

        /// <summary>
        /// The batch form of the method above takes several goods in one call.
        /// </summary>
        public bool UpdateShortNameInTrade(List<GoodsInfo> goodsList)
        {
            return dal.UpdateShortNameInTrade(goodsList);
        }
        #endregion  Method
    }
}
