/*
 * Delivery-bill print settings are read and saved by forwarding each call to the data-access
 * DeliveryBillSetting and returning its integer or model result unchanged. GetModel selects a
 * shop's settings by shop type and ident.
 */
using System.Collections.Generic;
using Garroren.Model;
namespace Garroren.BLL
{
    /// <summary>
    /// 发货单打印设置
    /// </summary>
    public class DeliveryBillSetting
    {
        /// <summary>
        /// This data-access instance is the only state, and each method calls it exactly once.
        /// </summary>
        private readonly Garroren.DAL.DeliveryBillSetting dal = new Garroren.DAL.DeliveryBillSetting();
        public DeliveryBillSetting()
        { }
        #region  Method
        public int Insert(DeliveryBillSettingInfo model)
        {
            return dal.Insert(model);
        }

        public int Update(DeliveryBillSettingInfo model)
        {
            return dal.Update(model);
        }

        public List<DeliveryBillSettingInfo> GetList()
        {
            return dal.GetList();
        }

        /// <summary>
        /// 取得店铺的设置，shopIdent为空时按店铺类型取
        /// </summary>
        public DeliveryBillSettingInfo GetModel(string shopType, string shopIdent)
        {
            return dal.GetModel(shopType, shopIdent);
        }
        #endregion  Method
    }
}
