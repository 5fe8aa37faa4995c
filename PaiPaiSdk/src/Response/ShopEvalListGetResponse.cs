using System.Collections.Generic;
using System.Xml.Serialization;
using PaiPaiSdk.Domain;

namespace PaiPaiSdk.Response
{
    /// <summary>
    /// 获取商家评价列表
    /// </summary>
    public class ShopEvalListGetResponse : TopResponse
    {
        /// <summary>
        /// 评价列表
        /// </summary>
        [XmlArray("evalList")]
        [XmlArrayItem("eval")]
        public List<Evaluation> ShopEvalList { get; set; }
    }
}
