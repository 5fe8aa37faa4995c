using System;
using System.Collections.Generic;
using PaiPaiSdk.Response;

namespace PaiPaiSdk.Request
{
    /// <summary>
    /// Unlike the listing and review requests, this one does no range checks; every property is
    /// sent exactly as set, including defaults of 0, false and null.
    /// </summary>
    public class AddGoodGetRequest : ITopRequest<AddGoodGetResponse>
    {
        #region ITopRequest<AddGoodGetResponse> 成员

        /// <summary>
        /// 卖家qq号
        /// </summary>
        public String SellerUin { get; set; }

        /// <summary>
        /// 商品标题
        /// </summary>
        public String ItemName { get; set; }

        /// <summary>
        /// 形式
        /// sell一口价
        /// spec特价
        /// wholesale批发
        /// auction拍卖
        /// display样品
        /// 二手
        /// second_won 求购
        /// second_sell 二手出售
        /// second_ido 二手置换
        /// second_hot 二手转让
        /// second_rumor 爆料
        /// second_waste 处理
        /// second_un 无二手属性
        /// digtal_sell  拍拍小铺出售
        /// digtal_rent  拍拍小铺出租
        /// digtal_wover  拍拍小铺换
        /// secondexchange  以物易物
        /// </summary>
        public String SellType { get; set; }

        /// <summary>
        /// 所在城市
        /// </summary>
        public Int32 CityId { get; set; }

        /// <summary>
        /// 所在省
        /// </summary>
        public Int32 ProvinceId { get; set; }

        /// <summary>
        /// 所在国家
        /// </summary>
        public Int32 CountryId { get; set; }

        /// <summary>
        /// 属性，键值对形式
        /// </summary>
        public String Attr { get; set; }

        /// <summary>
        /// 类目信息
        /// </summary>
        public Int32 CategoryId { get; set; }

        /// <summary>
        /// 类目信息
        /// </summary>
        public Int32 ClassId { get; set; }

        /// <summary>
        /// 主题信息
        /// </summary>
        public String Theme { get; set; }

        /// <summary>
        /// 有效时间，在随材上架时可填写，止购上架可不填
        /// </summary>
        public Int32 ValidDuration { get; set; }

        /// <summary>
        /// 是否在到期后随材上架
        /// </summary>
        public Boolean AutoReload { get; set; }

        /// <summary>
        /// 是否可见状态
        /// </summary>
        public String ItemState { get; set; }

        /// <summary>
        /// 定时上架，默认供应当前时间
        /// </summary>
        public DateTime? SaleTime { get; set; }

        /// <summary>
        /// 限购数
        /// </summary>
        public Int32 BuyLimit { get; set; }

        /// <summary>
        /// 详细参数
        /// </summary>
        public String DetailInfo { get; set; }

        /// <summary>
        /// 运费类型
        /// </summary>
        public Boolean SellerPayFreight { get; set; }

        /// <summary>
        /// 指定运费
        /// </summary>
        public Int32 FreightId { get; set; }

        /// <summary>
        /// 所支持的物流方式
        /// </summary>
        public Int32 SendType { get; set; }

        /// <summary>
        /// 平邮 邮费
        /// </summary>
        public Double MailPrice { get; set; }

        /// <summary>
        /// 快递 邮费
        /// </summary>
        public Double ExpressPrice { get; set; }

        /// <summary>
        /// EMS邮费
        /// </summary>
        public Double EmsPrice { get; set; }

        /// <summary>
        /// 货号
        /// </summary>
        public String ProductCode { get; set; }

        /// <summary>
        /// 商家自编码
        /// </summary>
        public String ItemLocalCode { get; set; }

        /// <summary>
        /// 是否是二手
        /// </summary>
        public Boolean SecondHandItem { get; set; }

        /// <summary>
        /// 是否保修
        /// </summary>
        public Boolean WarrantyItem { get; set; }

        /// <summary>
        /// 是否有发票
        /// </summary>
        public Boolean InvoiceItem { get; set; }

        /// <summary>
        /// 7天不满意赔偿（新品支持）
        /// </summary>
        public Boolean GuaranteeCompensation { get; set; }

        /// <summary>
        /// 七天退换货（二手支持）
        /// </summary>
        public Boolean Guarantee7Days { get; set; }

        /// <summary>
        /// 14天退换货（新品与二手保持一致，此字段废弃）
        /// </summary>
        public Boolean Guarantee14Days { get; set; }

        /// <summary>
        /// 市场价
        /// </summary>
        public Double MarketPrice { get; set; }

        /// <summary>
        /// 橱窗推荐
        /// </summary>
        public Boolean WindowItem { get; set; }

        /// <summary>
        /// 库存
        /// </summary>
        public String StockInfo { get; set; }

        /// <summary>
        /// 尺码匹配模板
        /// </summary>
        public Int32 SizeTableId { get; set; }

        /// <summary>
        /// 相关宝贝
        /// </summary>
        public String RelatedItems { get; set; }

        /// <summary>
        /// 针对女性
        /// </summary>
        public Boolean WomanItem { get; set; }

        /// <summary>
        /// 是否虚拟物品
        /// </summary>
        public Boolean VirtualItem { get; set; }



        /// <summary>
        /// 添加商品
        /// </summary>
        /// <returns></returns>
        public string GetApiName()
        {
            // The query string fixes UTF-8 and XML for the add-item call.
            return "http://api.paipai.com/item/addItem.xhtml?charset=utf-8&format=xml";
        }


        public IDictionary<string, string> GetParameters()
        {
            // SellerUin is declared on this request but is not added to the parameters, so setting
            // it has no effect on what GetParameters returns.
            TopDictionary topD = new TopDictionary();
            // As with the other requests, the endpoint address is carried as the "url" entry, so
            // any code sending the dictionary must read it from there.
            topD.Add("url", GetApiName());
            topD.Add("itemName", ItemName);
            topD.Add("sellType", SellType);
            // Location ids default to 0 when not set, and 0 is passed through unchanged.
            topD.Add("cityId", CityId);
            topD.Add("provinceId", ProvinceId);
            topD.Add("countryId", CountryId);
            topD.Add("attr", Attr);
            topD.Add("categoryId", CategoryId);
            topD.Add("classId", ClassId);
            topD.Add("theme", Theme);
            topD.Add("validDuration", ValidDuration);
            topD.Add("autoReload", AutoReload);
            topD.Add("itemState", ItemState);
            // SaleTime is nullable; an unset value goes through as null, and the field's
            // documentation says the current time is used by default in that case.
            topD.Add("saleTime", SaleTime);
            topD.Add("buyLimit", BuyLimit);
            topD.Add("detailInfo", DetailInfo);
            // Boolean flags such as this one are always present in the parameters, so an unset
            // flag is still sent as false rather than being omitted.
            topD.Add("sellerPayFreight", SellerPayFreight);
            topD.Add("freightId", FreightId);
            topD.Add("sendType", SendType);
            // The three postage prices are doubles and are sent even when zero, so a caller
            // relying on a freight template via FreightId still transmits mail, express and EMS
            // prices of 0.
            topD.Add("mailPrice", MailPrice);
            topD.Add("expressPrice", ExpressPrice);
            topD.Add("emsPrice", EmsPrice);
            topD.Add("productCode", ProductCode);
            topD.Add("itemLocalCode", ItemLocalCode);
            topD.Add("secondHandItem", SecondHandItem);
            topD.Add("warrantyItem", WarrantyItem);
            topD.Add("invoiceItem", InvoiceItem);
            topD.Add("guaranteeCompensation", GuaranteeCompensation);
            topD.Add("guarantee7Days", Guarantee7Days);
            // Guarantee14Days is still sent although its own documentation calls the field
            // deprecated; keep it in step with Guarantee7Days if behaviour is meant to match.
            topD.Add("guarantee14Days", Guarantee14Days);
            topD.Add("marketPrice", MarketPrice);
            topD.Add("windowItem", WindowItem);
            topD.Add("stockInfo", StockInfo);
            topD.Add("sizeTableId", SizeTableId);
            topD.Add("relatedItems", RelatedItems);
            topD.Add("womanItem", WomanItem);
            topD.Add("virtualItem", VirtualItem);
            return topD;
        }

        #endregion ITopRequest<AddGoodGetResponse> 成员
    }
}
