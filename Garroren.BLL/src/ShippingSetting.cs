/*
 * Reads and writes the shipping settings for each pair of shop type and shop identifier. It also
 * checks whether any settings row exists, or whether a row like a given model exists. Every call
 * goes straight to one data-access object per instance.
 */
using Garroren.Model;
using Garroren.DAL;
namespace Garroren.BLL
{
    /// <summary>
    /// 发货设置
    /// 每个平台只能有一份设置
    /// </summary>
    public class ShippingSetting
    {
        /// <summary>
        /// Each instance creates its own data-access object.
        /// </summary>
        private readonly Garroren.DAL.ShippingSetting dal = new Garroren.DAL.ShippingSetting();

        public ShippingSetting()
        { }

        /// <summary>
        /// 从数据库中获取指定平台的设置，如果没有则返回null
        /// </summary>
        public ShippingSettingInfo GetModel(string shopType, string shopIdent)
        {
            return dal.GetModel(shopType, shopIdent);
        }

        /// <summary>
        /// Returns the int that the data layer reports for the insert.
        /// </summary>
        public int InsertModel(ShippingSettingInfo model)
        {
            return dal.InsertModel(model);
        }

        /// <summary>
        /// Returns the int that the data layer reports for the update.
        /// </summary>
        public int UpdateModel(ShippingSettingInfo model)
        {
            return dal.UpdateModel(model);
        }

        /// <summary>
        /// 判断是否有记录
        /// </summary>
        /// <returns></returns>
        public bool ExsistRecord()
        {
            return dal.ExsistRecord();
        }

        /// <summary>
        /// 判断是否有记录,打印详情对象值为NULL不存储，所以与一条记录的判断，需要识别是否存储等于NULL的打印详情
        /// </summary>
        public bool ExsistRecord(ShippingSettingInfo model)
        {
            return dal.ExsistRecord(model);
        }

    }
}
