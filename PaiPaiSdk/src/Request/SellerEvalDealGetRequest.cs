/*
 * Carries one seller rating of a deal: GetParameters turns the seller, deal code, level and text
 * into string pairs, with the endpoint under "url".
 */
using System.Collections.Generic;
using PaiPaiSdk.Response;

namespace PaiPaiSdk.Request
{
    /// <summary>
    /// 卖家评价一笔订单（评价等级与评价内容）
    /// </summary>
    public class SellerEvalDealGetRequest : ITopRequest<SellerEvalDealGetResponse>
    {
        public string SellerUin { get; set; }
        public string DealCode { get; set; }
        /// <summary>
        /// 评价等级：1差评，2中评，3好评
        /// </summary>
        public int Level { get; set; }
        public string Content { get; set; }

        public string GetApiName()
        {
            return "http://api.paipai.com/evaluation/sellerEvalDeal.xhtml?charset=utf-8&format=xml";
        }

        public IDictionary<string, string> GetParameters()
        {
            TopDictionary parameters = new TopDictionary();

            parameters.Add("url", GetApiName());
            parameters.Add("sellerUin", this.SellerUin);
            parameters.Add("dealCode", this.DealCode);
            // Level is an int, so it is always sent, as "0" if never set; a null or empty Content
            // is left out by TopDictionary.
            parameters.Add("level", this.Level);
            parameters.Add("content", this.Content);

            return parameters;
        }
    }
}
