using System.Collections.Generic;

namespace Garroren.Model
{
    /// <summary>
    /// 拣货单中的商品
    /// </summary>
    public class Merchandise
    {
        #region Model
        /// <summary>
        /// 商品名称
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// 各销售属性
        /// </summary>
        public List<MerchandiseAttribute> AttributeList { get; set; }
        #endregion Model
    }
}
