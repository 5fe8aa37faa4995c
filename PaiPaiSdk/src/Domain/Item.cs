using System;
using System.Xml.Serialization;

namespace PaiPaiSdk.Domain
{
    /// <summary>
    /// 卖家商品列表中的单个商品
    /// </summary>
    [Serializable]
    public class Item
    {
        /// <summary>
        /// 商品编码
        /// </summary>
        [XmlElement("itemCode")]
        public string ItemCode { get; set; }

        /// <summary>
        /// 商品标题
        /// </summary>
        [XmlElement("itemName")]
        public string ItemName { get; set; }

        /// <summary>
        /// 商品本地编码(商家编码)
        /// </summary>
        [XmlElement("itemLocalCode")]
        public string ItemLocalCode { get; set; }

        /// <summary>
        /// 商品状态：IS_FOR_SALE 在售 IS_IN_STORE 仓库中 等
        /// </summary>
        [XmlElement("itemState")]
        public string ItemState { get; set; }

        /// <summary>
        /// 商品价格
        /// </summary>
        [XmlElement("itemPrice")]
        public string ItemPrice { get; set; }

        /// <summary>
        /// 库存数量
        /// </summary>
        [XmlElement("stockCount")]
        public int StockCount { get; set; }

        /// <summary>
        /// 商品图片
        /// </summary>
        [XmlElement("picLink")]
        public string PicLink { get; set; }

        /// <summary>
        /// 最后修改时间
        /// </summary>
        [XmlElement("lastModifyTime")]
        public string LastModifyTime { get; set; }
    }
}
