/*
 * Deserializes categoryList into CategoryList, each category child element becoming one
 * ShopCategoryList entry, besides TopResponse fields.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using PaiPaiSdk.Domain;

namespace PaiPaiSdk.Response
{
    /// <summary>
    /// 店铺自定义分类列表返回
    /// </summary>
    public class ShopCategoryListGetResponse : TopResponse
    {
        [XmlArray("categoryList")]
        [XmlArrayItem("category")]
        public List<ShopCategoryList> CategoryList { get; set; }
    }
}
