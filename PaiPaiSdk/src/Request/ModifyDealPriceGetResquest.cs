/*
 * Builds the seller price change request for one trade. It adds the endpoint, the seller and trade
 * code, the sub-order code and the two adjustment amounts.
 */
using System.Collections.Generic;

namespace PaiPaiSdk.Request
{
    /// <summary>
    /// 拍拍卖家改价
    /// </summary>
    public class ModifyDealPriceGetResquest : ITopRequest<PaiPaiSdk.Response.ModifyDealPriceGetResponse>
    {
        /// <summary>
        /// 卖家Uin
        /// </summary>
        public string SellerUin { get; set; }

        /// <summary>
        /// 交易单号
        /// </summary>
        public string DealCode { get; set; }

        /// <summary>
        /// 运费
        /// </summary>
        public int AdjustShipFee { get; set; }

        /// <summary>
        /// 交易子单号
        /// 推荐使用：此ID和单号对应不上，交易状态不停改变导致不能修改（价格）
        /// </summary>
        public string DealSubCode { get; set; }

        /// <summary>
        /// 商品改价
        /// </summary>
        public int AdjustPrice { get; set; }

        #region ITopRequest<ModifyDealPriceGetResponse> 成员

        public string GetApiName()
        {
            return "http://api.paipai.com/deal/sellerModifyDealPrice.xhtml?charset=utf-8&format=xml";
        }

        public IDictionary<string, string> GetParameters()
        {
            TopDictionary parameters = new TopDictionary();

            parameters.Add("url", this.GetApiName());
            parameters.Add("sellerUin", this.SellerUin);
            parameters.Add("dealCode", this.DealCode);
            // Both adjustments are plain ints and always sent, so an unset one goes out as 0. No
            // unit conversion is made here.
            parameters.Add("adjustShipFee", this.AdjustShipFee);
            // DealSubCode is added even when null, alongside DealCode. The class does not choose
            // between the two codes.
            parameters.Add("dealSubCode", this.DealSubCode);
            parameters.Add("adjustPrice", this.AdjustPrice);

            return parameters;
        }

        #endregion
    }
}
