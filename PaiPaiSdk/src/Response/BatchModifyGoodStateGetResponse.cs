/*
 * Deserializes one EditGoodResult per modifyResult element inside modifyResults, alongside the
 * inherited error and paging fields.
 */
using System.Collections.Generic;
using System.Web;
using System.Xml.Serialization;

namespace PaiPaiSdk.Response
{
    /// <summary>
    /// 批量商品下架上架 响应报文
    /// </summary>
    public class BatchModifyGoodStateGetResponse : TopResponse
    {
        [XmlArray("modifyResults")]
        [XmlArrayItem("modifyResult")]
        public List<PaiPaiSdk.Domain.EditGoodResult> result { get; set; }
    }
}
