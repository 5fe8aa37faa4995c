/*
 * Builds the seller item search query. GetParameters first pulls PageIndex and PageSize into the
 * ranges the service accepts, writing the corrected values back onto the request. It then adds the
 * endpoint under "url" and every filter, whether set or not. Number filters the caller left alone
 * go out as 0, and unset date filters are passed as null.
 */
using System;
using System.Collections.Generic;
using PaiPaiSdk;

namespace PaiPaiSdk.Request
{
    /// <summary>
    /// 拍拍商品列表查询请求
    /// </summary>
    public class GoodListGetRequest : ITopRequest<PaiPaiSdk.Response.GoodListGetResponse>
    {
        /// <summary>
        /// 卖方帐号
        /// </summary>
        public string SellerUin { get; set; }

        /// <summary>
        /// 商品分页必须:指定显示那一页,从1开始
        /// </summary>
        public int PageIndex { get; set; }

        /// <summary>
        /// 每页显示的商品个数，最大20个，最小1.21到100个时尽量重新排序以保证销售情况不同尽量不重复
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// 可选
        /// 根据传入参数设置商品名称为关键词来匹配拍拍商品
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 可选
        /// 类目ID
        /// </summary>
        public string CategoryId { get; set; }

        /// <summary>
        /// 可选
        /// 商品状态：-1 全部，0 所有已经下架的商品（仓库中和待上架的），1 已经发布的商品，2 待发布的商品，3 在仓库中的商品，4 已售出
        /// </summary>
        public string ItemState { get; set; }

        /// <summary>
        /// 排序方式：1=最高价，最高价在前；2=最低价，最低价在前；3=最新发布，最新发布在前；4=新发布旧，新发布在前; 
        /// </summary>
        public int OrderType { get; set; }

        /// <summary>
        /// 发布时间起
        /// </summary>
        public DateTime? CreateTimeBegion { get; set; }

        /// <summary>
        /// 发布时间止
        /// </summary>
        public DateTime? CreateTimeEnd { get; set; }

        /// <summary>
        /// 修改时间起
        /// </summary>
        public DateTime? ModifyTimeBegin { get; set; }

        /// <summary>
        /// 修改时间止
        /// </summary>
        public DateTime? ModifyTimeEnd { get; set; }

        /// <summary>
        /// 发布（上架）时间起
        /// </summary>
        public DateTime? ToSaleTimeBegin { get; set; }

        /// <summary>
        /// 发布（上架）时间止
        /// </summary>
        public DateTime? ToSaleTimeEnd { get; set; }

        /// <summary>
        /// 价格不低于
        /// </summary>
        public double PriceMoreThan { get; set; }

        /// <summary>
        /// 价格不高于
        /// </summary>
        public double PriceLessThan { get; set; }

        /// <summary>
        /// 是否返回更详细商品结构，1返回，其他不返回。
        /// </summary>
        public int ExtentInfo { get; set; }

        #region ITopRequest<GoodListGetResponse> 成员

        /// <summary>
        /// 获取拍拍商品列表接口名
        /// </summary>
        /// <returns></returns>
        public string GetApiName()
        {
            return "http://api.paipai.com/item/sellerSearchItemList.xhtml?charset=utf-8&format=xml";
        }

        /// <summary>
        /// 获取拍拍商品列表请求参数
        /// </summary>
        /// <returns></returns>
        public IDictionary<string, string> GetParameters()
        {
            // Pages count from 1, so a PageIndex of 0 or below becomes the first page.
            if (this.PageIndex < 1)
            {
                this.PageIndex = 1;
            }
            
            // PageSize is held to 1..20: for example, 0 becomes 1 and 50 becomes 20. These
            // assignments change the properties themselves, so a later read of PageSize sees the
            // clamped value, and calling GetParameters again gives the same result.
            if (this.PageSize < 1)
            {
                this.PageSize = 1;
            }
            else if (this.PageSize > 20)
            {
                this.PageSize = 20;
            }

            TopDictionary parameters = new TopDictionary();

          
            parameters.Add("url", this.GetApiName());
            parameters.Add("sellerUin", this.SellerUin);
            parameters.Add("pageIndex", this.PageIndex);
            parameters.Add("pageSize", this.PageSize);
            parameters.Add("itemState", this.ItemState);
            // OrderType defaults to 0, which is not among the sort codes 1 to 4 listed above, and
            // is sent as it is.
            parameters.Add("orderType", this.OrderType);
            parameters.Add("itemName", this.ItemName);
            parameters.Add("categoryId", this.CategoryId);
            parameters.Add("createTimeBegion", this.CreateTimeBegion);
            parameters.Add("createTimeEnd", this.CreateTimeEnd);
            parameters.Add("modifyTimeBegin", this.ModifyTimeBegin);
            parameters.Add("modifyTimeEnd", this.ModifyTimeEnd);
            parameters.Add("toSaleTimeBegin", this.ToSaleTimeBegin);
            parameters.Add("toSaleTimeEnd", this.ToSaleTimeEnd);
            // Both price bounds default to 0 and are always sent, so an unset PriceLessThan goes
            // out as 0.
            parameters.Add("priceMoreThan", this.PriceMoreThan);
            parameters.Add("priceLessThan", this.PriceLessThan);
            // Only 1 asks for the fuller item structure, and the default 0 does not.
            parameters.Add("extentInfo", this.ExtentInfo);
            return parameters;
        }
        #endregion
    }
}
