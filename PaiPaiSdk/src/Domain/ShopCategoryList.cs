/*
 * Maps one seller-defined shop category from the XML response. Most values stay the strings that
 * were sent, including ParentId, Sequence and Level, so callers must parse them when they need
 * numbers. Only ItemCount and HasLeaf arrive typed, as an integer and a boolean.
 */
using System;
using System.Xml.Serialization;
using PaiPaiSdk;

namespace PaiPaiSdk.Domain
{
    [Serializable]
    public class ShopCategoryList
    {
        /// <summary>
        /// Kept as a string, the same type as ParentId, so a child's parent can be matched against
        /// it without conversion.
        /// </summary>
        [XmlElement("categoryId")]
        public String CategoryId { get; set; }

        /// <summary>
        /// 分类编码。卖家自定义分类编码。
        /// </summary>
        [XmlElement("categoryCode")]
        public String CategoryCode { get; set; }

        /// <summary>
        /// 父分类ID。0表示顶级分类。
        /// </summary>
        [XmlElement("parentId")]
        public String ParentId { get; set; }

        /// <summary>
        /// 卖家自定义分类排序的权值。
        /// </summary>
        [XmlElement("sequence")]
        public String Sequence { get; set; }

        /// <summary>
        /// 分类图片URL。
        /// </summary>
        [XmlElement("picLink")]
        public String PicLink { get; set; }

        /// <summary>
        /// 分类下的商品总数（只含当前分类，不包括子分类）。
        /// </summary>
        [XmlElement("itemCount")]
        public Int32 ItemCount { get; set; }

        /// <summary>
        /// 分类级次。第一级级次为0 ，第二级级次为1。
        /// </summary>
        [XmlElement("level")]
        public String Level { get; set; }

        /// <summary>
        /// 是否叶子分类。当“是叶子分类”为“是”时，则级次为1，不能再增加子分类。
        /// </summary>
        [XmlElement("hasLeaf")]
        public Boolean HasLeaf { get; set; }

        /// <summary>
        /// 点击分类图片或者文字实现跳转的URL链接。
        /// </summary>
        [XmlElement("categoryLink")]
        public String CategoryLink { get; set; }

        /// <summary>
        /// 分类描述。
        /// </summary>
        [XmlElement("desc")]
        public String Desc { get; set; }
    }
}
