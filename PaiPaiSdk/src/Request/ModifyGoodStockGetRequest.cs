using System.Collections.Generic;
using PaiPaiSdk.Response;

namespace PaiPaiSdk.Request
{
   /// <summary>
    /// 商品修改库存请求
   /// </summary>
    public class ModifyGoodStockGetRequest
    {
        /// <summary>
        /// 卖方Uin 可选
        /// </summary>
        public string SellerUin { get; set; }

        /// <summary>
        /// 商品唯一编号 必选
        /// </summary>
        public string ItemCode { get; set; }

        /// <summary>
        /// 卖家商品自己编码 三取一
        /// </summary>
        public string ItemLocalCode { get; set; }

        /// <summary>
        /// 商品库存编号 三取一
        /// </summary>
        public string StockId { get; set; }

        /// <summary>
        /// 卖家商品库存自己编码 三取一
        /// </summary>
        public string StockLocalCode { get; set; }

        /// <summary>
        /// 库存属性 必选
        /// </summary>
        public string StockAttr { get; set; }

         /// <summary>
        /// 商品的价格 可选 保留两位小数点，单位为元
        /// </summary>
        public double? StockPrice { get; set; }

        /// <summary>
        /// 库存 可选
        /// </summary>
        public int? StockCount { get; set; }

        /// <summary>
        /// 库存备注 可选
        /// </summary>
        public string StockRemark { get; set; }
        
        #region ITopRequest<ModifyGoodStockGetResponse> 成员

        /// <summary>
        /// This class does not declare ITopRequest, so it cannot be passed where that interface is
        /// expected, though it has the same two methods.
        /// </summary>
        public string GetApiName()
        {
            return "http://api.paipai.com/item/modifyItemStock.xhtml?charset=utf-8&format=xml";
        }

        /// <summary>
        /// Every field is added, including the three either-or codes, so ones that were not set go
        /// out as null.
        /// </summary>
        public IDictionary<string, string> GetParameters()
        {
            TopDictionary parameters = new TopDictionary();

            parameters.Add("url", this.GetApiName());
            parameters.Add("sellerUin", this.SellerUin);
            parameters.Add("itemCode", this.ItemCode);
            parameters.Add("itemLocalCode", this.ItemLocalCode);
            parameters.Add("stockId", this.StockId);
            parameters.Add("stockLocalCode", this.StockLocalCode);
            parameters.Add("stockAttr", this.StockAttr);
            // StockPrice is a double in yuan; the text the dictionary makes from it decides the
            // two decimal places.
            parameters.Add("stockPrice", this.StockPrice);
            // An unset price or count is left out, so the item keeps its own.
            parameters.Add("stockCount", this.StockCount);
            parameters.Add("stockRemark", this.StockRemark);


            return parameters;
        }
        #endregion
    }
}
