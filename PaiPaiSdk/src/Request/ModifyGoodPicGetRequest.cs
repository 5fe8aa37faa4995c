/*
 * Builds the request that replaces one picture of an item. It passes the item codes, the picture
 * slot and the picture content along with the endpoint.
 */
using System.Collections.Generic;
using PaiPaiSdk.Response;

namespace PaiPaiSdk.Request
{

    /// <summary>
    /// 商品修改图片请求
    /// </summary>
    public class ModifyGoodPicGetRequest : ITopRequest<PaiPaiSdk.Response.ModifyGoodPicGetResponse>
    {
        /// <summary>
        /// 商品唯一编号 必选
        /// </summary>
        public string ItemCode { get; set; }

        /// <summary>
        /// 卖方Uin 可选
        /// </summary>
        public string SellerUin { get; set; }

        /// <summary>
        /// 商品卖家自己的编号 三取一
        /// </summary>
        public string ItemLocalCode { get; set; }

        /// <summary>
        /// 图片序列，0需要替换商品的主图，不在item_picInfo里面的序列不会发布 必选
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// 图片内容 必选
        /// </summary>
        public string Pic { get; set; }
        
        #region ITopRequest<ModifyGoodPicGetResponse> 成员

        public string GetApiName()
        {
            return "http://api.paipai.com/item/modifyItemPic.xhtml?charset=utf-8&format=xml";
        }

        public IDictionary<string, string> GetParameters()
        {
            TopDictionary parameters = new TopDictionary();
         
            parameters.Add("url",this.GetApiName());
            // ItemCode, SellerUin and ItemLocalCode are all added whether set or not. This class
            // does not check which one identifies the item.
            parameters.Add("itemCode", this.ItemCode);
            parameters.Add("sellerUin", this.SellerUin);
            parameters.Add("itemLocalCode", this.ItemLocalCode);
            // Index defaults to 0, and by the property notes 0 targets the main picture, so
            // leaving it unset replaces the main image.
            parameters.Add("index", this.Index);
            // Pic is passed as given, with no encoding or size check in this class.
            parameters.Add("pic", this.Pic);
            
            return parameters;
        }
        #endregion
    }
}
