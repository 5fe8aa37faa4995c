using System;
using System.Xml.Serialization;
namespace PaiPaiSdk.Domain
{
    /// <summary>
    /// 商品编辑结果
    /// </summary>
    [Serializable]
    public class EditGoodResult : TopResponse
    {
        /// <summary>
        /// 商品编码
        /// </summary>
        [XmlElement("itemCode")]
        public string ItemCode { get; set; }
        /// <summary>
        /// 商品本地编码
        /// </summary>
        [XmlElement("itemLocalCode")]
        public string ItemLocalCode { get; set; }
        /// <summary>
        /// 结果：0 成功 1 失败
        /// </summary>
        [XmlElement("result")]
        public int Result { get; set; }
        /// <summary>
        /// 商品状态
        /// </summary>
        [XmlElement("itemState")]
        public string ItemState { get; set; }
        /// <summary>
        ///  商品状态标志位描述
        /// </summary>
        [XmlElement("stateDesc")]
        public string StateDesc { get; set; }
        /// <summary>
        ///  上架状态
        /// </summary>
        [XmlElement("status")]
        public string Status { get; set; }
        /// <summary>
        /// 商品大图预览链接
        /// </summary>
        [XmlElement("picLink")]
        public string PicLink { get; set; }
    }
}
