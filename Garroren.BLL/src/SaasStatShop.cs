/*
 * Per-shop daily statistics rows are handled by forwarding each call to the data-access
 * SaasStatShop. Rows are identified either by their own ID or by the combination of statistics run
 * ID, shop type and shop ident. Update returns nothing, so success cannot be checked from here.
 */
using System.Data;
using Garroren.Model;
namespace Garroren.BLL
{
    /// <summary>
    /// 每日店铺统计
    /// </summary>
    public class SaasStatShop
    {
        private readonly Garroren.DAL.SaasStatShop dal = new Garroren.DAL.SaasStatShop();
        public SaasStatShop()
        { }
        #region  Method
        /// <summary>
        /// A row is identified by the statistics run plus the shop. That triple is the alternative
        /// key used by the GetModel overload below.
        /// </summary>
        public bool Exists(long saasStatId, string shopType, string shopIdent)
        {
            return dal.Exists(saasStatId, shopType, shopIdent);
        }

        /// <summary>
        /// The long returned is taken from the data layer as is.
        /// </summary>
        public long Add(SaasStatShopInfo model)
        {
            return dal.Add(model);
        }

        public void Update(SaasStatShopInfo model)
        {
            dal.Update(model);
        }

        public bool Delete(long saasStatShopId)
        {
            return dal.Delete(saasStatShopId);
        }

        public SaasStatShopInfo GetModel(long saasStatId, string shopType, string shopIdent)
        {
            return dal.GetModel(saasStatId, shopType, shopIdent);
        }

        public SaasStatShopInfo GetModel(long saasStatShopId)
        {
            return dal.GetModel(saasStatShopId);
        }

        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        public int GetRecordCount(string strWhere)
        {
            return dal.GetRecordCount(strWhere);
        }
        #endregion  Method
    }
}
