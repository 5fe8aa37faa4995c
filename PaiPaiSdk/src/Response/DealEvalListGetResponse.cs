/*
 * Evaluation list reply: each eval child of the evalList element becomes one EvaluationList entry.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using PaiPaiSdk.Domain;

namespace PaiPaiSdk.Response
{
    public class DealEvalListGetResponse : TopResponse
    {
        [XmlArray("evalList")]
        [XmlArrayItem("eval")]
        public List<Evaluation> EvaluationList { get; set; }
    }
}
