using System;
using System.Xml.Serialization;

namespace PaiPaiSdk.Domain
{
    /// <summary>
    /// 卖家发布过的标准产品(SPU)
    /// </summary>
    [Serializable]
    public class Product
    {
        /// <summary>
        /// 产品ID
        /// </summary>
        [XmlElement("productId")]
        public string ProductId { get; set; }

        /// <summary>
        /// 产品名称
        /// </summary>
        [XmlElement("productName")]
        public string ProductName { get; set; }

        /// <summary>
        /// 类目ID
        /// </summary>
        [XmlElement("classId")]
        public int ClassId { get; set; }

        /// <summary>
        /// 产品状态
        /// </summary>
        [XmlElement("productState")]
        public string ProductState { get; set; }

        /// <summary>
        /// 产品图片
        /// </summary>
        [XmlElement("picLink")]
        public string PicLink { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        [XmlElement("createTime")]
        public string CreateTime { get; set; }
    }
}
