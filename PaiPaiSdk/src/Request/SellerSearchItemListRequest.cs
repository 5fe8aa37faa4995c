/*
 * Builds the query for a seller's own item search. GetParameters first clamps the paging values in
 * place, then always adds url, sellerUin, pageIndex and pageSize. Every other filter is added only
 * when set: strings when non-empty, nullables when they hold a value, and dates when they are
 * neither DateTime.MinValue nor DateTime.MaxValue. Dates are written as text, and the price range
 * is sent only as a complete pair.
 */
using System;
using System.Collections.Generic;

namespace PaiPaiSdk.Request
{
    /// <summary>
    /// 卖家自己搜索商品列表
    /// </summary>
    public class SellerSearchItemListRequest : ITopRequest<Response.SellerSearchItemListResponse>
    {
        public string GetApiName()
        {
            return "http://api.paipai.com/item/sellerSearchItemList.xhtml?charset=utf-8&format=xml";
        }
        /// <summary>
        /// 卖家财付通帐号(必选)
        /// </summary>
        public string SellerUin { get; set; }
        /// <summary>
        /// 商品名称(可选.直接传入纯汉字或者字节数.比如'腾讯'.如果传入的不是汉字,系统会转化成url的编码格式.比如'%2fd%1jkd44'.)
        /// </summary>
        public string ItemName { get; set; }
        /// <summary>
        /// 商品标签可选,用半角分号分隔
        /// </summary>
        public string ItemTags { get; set; }
        /// <summary>
        /// 类目ID可选
        /// </summary>
        public string CategoryId { get; set; }
        /// <summary>
        /// 商品状态可选基本属性: 1 整架商品属性: 2 自提2 禁售属性: 4 下架属性: 8 无货属性: 16 发布状态属性: 32
        /// </summary>
        public int? ItemState { get; set; }
        /// <summary>
        /// 发布时间起始可选
        /// </summary>
        public DateTime CreateTimeBegin { get; set; }
        /// <summary>
        /// 发布时间截至可选
        /// </summary>
        public DateTime CreateTimeEnd { get; set; }
        /// <summary>
        /// 修改时间起始可选
        /// </summary>
        public DateTime ModifyTimeBegin { get; set; }
        /// <summary>
        /// 修改时间截至可选
        /// </summary>
        public DateTime ModifyTimeEnd { get; set; }
        /// <summary>
        /// 开始售卖时间起始时间不为空则为查在售的，开始时间可选
        /// </summary>
        public DateTime ToSaleTimeBegin { get; set; }
        /// <summary>
        /// 开始售卖时间截至时间可选
        /// </summary>
        public DateTime ToSaleTimeEnd { get; set; }
        /// <summary>
        /// 价格两变量都不为空则搜索价格范围可选
        /// </summary>
        public double? PriceMorethan { get; set; }
        /// <summary>
        /// 价格两变量都不为空则搜索价格范围可选
        /// </summary>
        public double? PriceLessthan { get; set; }
        /// <summary>
        /// 扩展信息可选
        /// </summary>
        public double? ExtendInfo { get; set; }
        /// <summary>
        /// 排序类型可选空：库存更新时间倒排1：价格升序2：价格降序3：库存更新时间升
        /// </summary>
        public int? OrderType { get; set; }
        /// <summary>
        /// 页码可选缺省为1
        /// </summary>
        public int? PageIndex { get; set; }
        /// <summary>
        /// 每页商品数可选缺省20   最多20
        /// </summary>
        public int? PageSize { get; set; }

        /// <summary>
        /// Calling this changes PageIndex and PageSize on the request object itself, so the caller
        /// sees the clamped values afterwards. A second call produces the same parameters.
        /// </summary>
        public IDictionary<string, string> GetParameters()
        {
            // Lifted comparisons against null are false, so a null PageIndex or PageSize passes
            // these checks untouched and is added as null. Examples: PageIndex 0 becomes 1,
            // PageSize 0 or -3 becomes 1, PageSize 50 becomes 20, and PageSize 15 stays 15.
            if (this.PageIndex < 1) this.PageIndex = 1;
            if (this.PageSize < 1) this.PageSize = 1;
            if (this.PageSize > 20) this.PageSize = 20;

            TopDictionary parameters = new TopDictionary();
            parameters.Add("url", this.GetApiName());

            // Unlike the optional filters below, SellerUin is added without any check, even when
            // null or empty.
            parameters.Add("sellerUin", this.SellerUin);
            if (!String.IsNullOrEmpty(this.ItemName))
                parameters.Add("itemName", this.ItemName);
            if (!String.IsNullOrEmpty(this.ItemTags))
                parameters.Add("itemTags", this.ItemTags);
            parameters.Add("pageIndex", this.PageIndex);
            parameters.Add("pageSize", this.PageSize);
            if (!String.IsNullOrEmpty(this.CategoryId))
                parameters.Add("categoryId", this.CategoryId);
            // The null test here and the HasValue tests below mean the same thing for nullable
            // types: the key is omitted when no value was assigned.
            if (this.ItemState != null)
                parameters.Add("itemState", this.ItemState);
            // An unassigned DateTime property defaults to MinValue, so untouched date filters are
            // skipped, and MaxValue is skipped as well. A set value is written as a four-digit
            // year, two-digit month and day, then 24-hour time with seconds.
            if (this.CreateTimeBegin != DateTime.MaxValue && this.CreateTimeBegin != DateTime.MinValue)
                parameters.Add("createTimeBegin", this.CreateTimeBegin.ToString("yyyy-MM-dd HH:mm:ss"));
            if (this.CreateTimeEnd != DateTime.MaxValue && this.CreateTimeEnd != DateTime.MinValue)
                parameters.Add("createTimeEnd", this.CreateTimeEnd.ToString("yyyy-MM-dd HH:mm:ss"));
            if (this.ModifyTimeBegin != DateTime.MaxValue && this.ModifyTimeBegin != DateTime.MinValue)
                parameters.Add("modifyTimeBegin", this.ModifyTimeBegin.ToString("yyyy-MM-dd HH:mm:ss"));
            if (this.ModifyTimeEnd != DateTime.MaxValue && this.ModifyTimeEnd != DateTime.MinValue)
                parameters.Add("modifyTimeEnd", this.ModifyTimeEnd.ToString("yyyy-MM-dd HH:mm:ss"));
            if (this.ToSaleTimeBegin != DateTime.MaxValue && this.ToSaleTimeBegin != DateTime.MinValue)
                parameters.Add("toSaleTimeBegin", this.ToSaleTimeBegin.ToString("yyyy-MM-dd HH:mm:ss"));
            if (this.ToSaleTimeEnd != DateTime.MaxValue && this.ToSaleTimeEnd != DateTime.MinValue)
                parameters.Add("toSaleTimeEnd", this.ToSaleTimeEnd.ToString("yyyy-MM-dd HH:mm:ss"));
            // If only one bound is set, neither is sent, so a half-filled range turns into no
            // price filter at all.
            if (this.PriceMorethan.HasValue && this.PriceLessthan.HasValue)
            {
                parameters.Add("priceMorethand", this.PriceMorethan);
                parameters.Add("priceLessthan", this.PriceLessthan);
            }
            if (this.ExtendInfo.HasValue)
                parameters.Add("extendInfo", this.ExtendInfo);
            if (this.OrderType.HasValue)
                parameters.Add("orderType", this.OrderType);

            return parameters;
        }
    }
}
