using System;
using System.Xml.Serialization;
using PaiPaiSdk;
using PaiPaiSdk.Response;

namespace PaiPaiSdk.Domain
{
    /// <summary>
    /// Full item record; it derives from TopResponse so the item reply maps straight onto it.
    /// </summary>
    [Serializable]
    public class GoodDetail : TopResponse
    {
        /// <summary>
        /// 商品唯一编码
        /// </summary>
        [XmlElement("itemCode")]
        public string ItemCode { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        [XmlElement("itemName")]
        public string ItemName { get; set; }

        /// <summary>
        /// 商品本地编码
        /// </summary>
        [XmlElement("itemLocalCode")]
        public string ItemLocalCode { get; set; }

        /// <summary>
        /// 商品状态(1:有效商品; 2:已下架; 3:未激活操作码; 4:商品已删除; 5:商品正在审核中; 6:已替代; 18:商品已屏蔽:该状态下，买家和卖家都能查询到商品，但是关闭商品链接 19:商品被删除或已经下架的商品24小时进行最终删除;)
        /// </summary>
        [XmlElement("itemState")]
        public string ItemState { get; set; }

        /// <summary>
        /// 表示商品当前所携带的状态码.商品状态码与标签机制密切相关 403=3年以上开店;421=直销商品;422=QQ会员商品;412=等价物商品;404=品牌商品;402=保证金商品;417=7天有理由退货;418=14天无条件退货商品;405=三包服务商品;414=ISO质量体系认证;401=交易必赔付;413=赚点系统购时间段商品;420=红包支付商品;406=交易必发票;415=有偿上门服务;407=异地购买商品;410=商品定时发布;408=商品生命周期;419=橱窗商品;411=要约商品;403=3年以上开店商品
        /// </summary>
        [XmlElement("stateCode")]
        public string StateCode { get; set; }

        /// <summary>
        /// 商品状态描述
        /// </summary>
        [XmlElement("stateDesc")]
        public string StateDesc { get; set; }

        /// <summary>
        /// 相关搭配商品ID列表
        /// </summary>
        [XmlElement("relatedItems")]
        public string RelatedItems { get; set; }

        /// <summary>
        /// 商品属性
        /// </summary>
        [XmlElement("itemProperty")]
        public string ItemProperty { get; set; }

        /// <summary>
        /// 属性名，属性值对集合
        /// </summary>
        [XmlElement("properties")]
        public string Properties { get; set; }

        /// <summary>
        /// 市场价格
        /// </summary>
        [XmlElement("marketPrice")]
        public double MarketPrice { get; set; }

        /// <summary>
        /// 商品价格，单位为人民币分
        /// </summary>
        [XmlElement("itemPrice")]
        public double ItemPrice { get; set; }

        /// <summary>
        /// 邮费
        /// </summary>
        [XmlElement("mailPrice")]
        public double MailPrice { get; set; }

        /// <summary>
        /// 快递费用(单个价格整数，单位为人民币分)
        /// </summary>
        [XmlElement("expressPrice")]
        public double ExpressPrice { get; set; }

        /// <summary>
        /// EMS费用(单个价格整数，单位为人民币分)
        /// </summary>
        [XmlElement("emsPrice")]
        public double EmsPrice { get; set; }

        /// <summary>
        /// Stock count; ReloadCount also holds remaining pieces, under a different element.
        /// </summary>
        [XmlElement("stockCount")]
        public int StockCount { get; set; }

        /// <summary>
        /// 商品所属官方分类ID
        /// </summary>
        [XmlElement("categoryId")]
        public string CategoryId { get; set; }

        /// <summary>
        /// 商品所属自定义分类ID
        /// </summary>
        [XmlElement("classId")]
        public string ClassId { get; set; }

        /// <summary>
        /// 对应拍拍通用产品库spu ID
        /// </summary>
        [XmlElement("productId")]
        public string ProductId { get; set; }

        /// <summary>
        /// Freight template ID, kept as text.
        /// </summary>
        [XmlElement("freightId")]
        public string FreightId { get; set; }

        /// <summary>
        /// 发货地国家ID（离线数据库查询表explain-country-code.xls查询国家编码）
        /// </summary>
        [XmlElement("countryId")]
        public int CountryId { get; set; }

        /// <summary>
        /// 发货地省份ID（离线数据库查询表explain-act-code.xls查询国家和省份编码）
        /// </summary>
        [XmlElement("provinceId")]
        public int ProvinceId { get; set; }

        /// <summary>
        /// 发货地市级ID（离线数据库查询表explain-city-code.xls查询省份和城市编码）
        /// </summary>
        [XmlElement("cityId")]
        public int CityId { get; set; }

        /// <summary>
        /// 商品限额
        /// </summary>
        [XmlElement("buyLimit")]
        public int BuyLimit { get; set; }

        /// <summary>
        /// 商品属性(如果需要获取属性信息，请参考“取回商品传入参数说明”)
        /// </summary>
        [XmlElement("attr")]
        public string Attr { get; set; }

        /// <summary>
        /// 卖家属性(如果需要获取卖家属性信息，请参考“取回商品传入参数说明”)
        /// </summary>
        [XmlElement("customAttr")]
        public string CustomAttr { get; set; }

        /// <summary>
        /// 交易必收赔:false：普通商品，true:交易必赔
        /// </summary>
        [XmlElement("guaranteeCompensation")]
        public bool? GuaranteeCompensation { get; set; }

        /// <summary>
        /// 14内退货,商品标签:false：普通商品，14天内退货商品
        /// </summary>
        [XmlElement("guarantee14Days")]
        public bool? Guarantee14Days { get; set; }

        /// <summary>
        /// 7内退货,商品标签:false：普通商品，7天内退货商品
        /// </summary>
        [XmlElement("guarantee7Days")]
        public bool? Guarantee7Days { get; set; }

        /// <summary>
        /// 三包,商品标签:false：普通商品，三包商品
        /// </summary>
        [XmlElement("guaranteeRepair")]
        public bool? GuaranteeRepair { get; set; }

        /// <summary>
        /// 交易必发票:false：普通商品，必须发票商品
        /// </summary>
        [XmlElement("invoiceItem")]
        public bool? InvoiceItem { get; set; }

        /// <summary>
        /// 创建时间，格式为yyyyMMdd HH:mm:ss
        /// </summary>
        [XmlElement("createTime")]
        public string CreateTime { get; set; }

        /// <summary>
        /// 商品最近一次被修改时间，如果没有被修改过，则是createTime，格式为yyyyMMdd HH:mm:ss
        /// </summary>
        [XmlElement("lastModifyTime")]
        public string LastModifyTime { get; set; }

        /// <summary>
        /// 最近一次上架时间，格式为yyyyMMdd HH:mm:ss
        /// </summary>
        [XmlElement("lastToSaleTime")]
        public string LastToSaleTime { get; set; }

        /// <summary>
        /// 最近一次下架时间，格式为yyyyMMdd HH:mm:ss
        /// </summary>
        [XmlElement("lastToStoreTime")]
        public string LastToStoreTime { get; set; }

        /// <summary>
        /// 付费方式(2-》线上付款，4-》线下付款)
        /// </summary>
        [XmlElement("payType")]
        public string PayType { get; set; }

        /// <summary>
        /// 商品原始图片链接（300*300）
        /// </summary>
        [XmlElement("picLink")]
        public string PicLink { get; set; }

        /// <summary>
        /// QQ会员专属:false：所有买家均可购买，true：QQ会员方可购买
        /// </summary>
        [XmlElement("qqvipItem")]
        public bool? QqvipItem { get; set; }

        /// <summary>
        /// QQ会员价是在当前商品价格（即itemPrice）上的折扣比例，数字为0-1，比如50%折扣就应该为0.5折扣计算公式如下： qqVipPrice = itemPrice * qqvipDiscount
        /// </summary>
        [XmlElement("qqvipDiscount")]
        public double QqvipDiscount { get; set; }

        /// <summary>
        /// 商品标签:false：普通商品，true：推荐商品
        /// </summary>
        [XmlElement("recommendItem")]
        public bool? RecommendItem { get; set; }

        /// <summary>
        /// 卖家所在地
        /// </summary>
        [XmlElement("regionInfo")]
        public string RegionInfo { get; set; }

        /// <summary>
        /// 库存，商品剩余件数
        /// </summary>
        [XmlElement("reloadCount")]
        public int ReloadCount { get; set; }

        /// <summary>
        /// 是否二手货: 0表示全新货 1表示二手货 2、3表示二手转售品
        /// </summary>
        [XmlElement("secondHandItem")]
        public string SecondHandItem { get; set; }

        /// <summary>
        /// 运费由谁承担 0表示买家承担 1表示卖家承担
        /// </summary>
        [XmlElement("sellerPayFreight")]
        public string SellerPayFreight { get; set; }

        /// <summary>
        /// 卖家QQ UIN
        /// </summary>
        [XmlElement("sellerUin")]
        public string SellerUin { get; set; }

        /// <summary>
        /// 卖家拍拍号
        /// </summary>
        [XmlElement("sellerName")]
        public string SellerName { get; set; }

        /// <summary>
        /// 商品小标题
        /// </summary>
        [XmlElement("theme")]
        public string Theme { get; set; }

        /// <summary>
        /// 商品有效期
        /// </summary>
        [XmlElement("validDuration")]
        public double ValidDuration { get; set; }

        /// <summary>
        /// 商品被精确浏览的次数（按买家IP帐号来统计）
        /// </summary>
        [XmlElement("visitCount")]
        public int VisitCount { get; set; }

        /// <summary>
        /// 指定商品被买的总件数（指明只是某商品，不加上同一次交易中的其它商品）
        /// </summary>
        [XmlElement("soldTotalCount")]
        public int SoldTotalCount { get; set; }

        /// <summary>
        /// 指定商品近一周被买的总件数（指明只是某商品，不加上同一次交易中的其它商品）
        /// </summary>
        [XmlElement("soldCount")]
        public int SoldCount { get; set; }

        /// <summary>
        /// 商品被下单购买的累计次数
        /// </summary>
        [XmlElement("soldTimes")]
        public int SoldTimes { get; set; }

        /// <summary>
        /// 商品被下单购买的累计次数
        /// </summary>
        [XmlElement("soldTotalTimes")]
        public int SoldTotalTimes { get; set; }

        /// <summary>
        /// 商品下单购买的商品总件数
        /// </summary>
        [XmlElement("buyNum")]
        public int BuyNum { get; set; }

        /// <summary>
        /// 商品被下单购买的商品累计总件数
        /// </summary>
        [XmlElement("buyTotalNum")]
        public int BuyTotalNum { get; set; }

        /// <summary>
        /// 商品下单购买的累计总次数
        /// </summary>
        [XmlElement("buyCount")]
        public int BuyCount { get; set; }

        /// <summary>
        /// 商品下单购买的累计总次数
        /// </summary>
        [XmlElement("totalBuyCount")]
        public int TotalBuyCount { get; set; }

        /// <summary>
        /// 商品重量
        /// </summary>
        [XmlElement("weight")]
        public double Weight { get; set; }

        /// <summary>
        /// 橱窗衫:false：普通商品，true：橱窗衫商品
        /// </summary>
        [XmlElement("windowItem")]
        public bool? WindowItem { get; set; }

        /// <summary>
        /// size列表id
        /// </summary>
        [XmlElement("sizeTableId")]
        public string SizeTableId { get; set; }
    }
}
