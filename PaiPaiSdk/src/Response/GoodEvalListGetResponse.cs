/*
 * Extends the goods rating stats with the evalList array, each eval element read into one
 * Evaluation.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using PaiPaiSdk.Domain;

namespace PaiPaiSdk.Response
{
    /// <summary>
    /// 商品评价列表返回，带商品评分
    /// </summary>
    public class GoodEvalListGetResponse : GoodEvalStats
    {
        [XmlArray("evalList")]
        [XmlArrayItem("eval")]
        public List<Evaluation> EvaluationList { get; set; }
    }
}
