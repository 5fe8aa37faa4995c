/*
 * Product storage positions are listed, or replaced as a whole table with Reset, by forwarding to
 * the data-access ProductPos.
 */
using System.Collections.Generic;
using Garroren.Model;
namespace Garroren.BLL
{
    /// <summary>
    /// 商品货位
    /// </summary>
    public class ProductPos
    {
        private readonly Garroren.DAL.ProductPos dal = new Garroren.DAL.ProductPos();
        public ProductPos()
        { }
        #region  Method
        public List<ProductPosInfo> GetList()
        {
            return dal.GetList();
        }

        /// <summary>
        /// 以新的货位表替换全部货位
        /// </summary>
        public bool Reset(List<ProductPosInfo> list)
        {
            return dal.Reset(list);
        }
        #endregion  Method
    }
}
