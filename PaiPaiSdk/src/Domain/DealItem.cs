using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PaiPaiSdk.Domain
{
    /// <summary>
    /// One product line within an order, filled from XML. Prices are doubles in yuan.
    /// </summary>
    [Serializable]
    public class DealItem
    {
        /// <summary>
        /// 订单中子订单的交易号
        /// </summary>
        [XmlElement("dealSubCode")]
        public string DealSubCode { get; set; }
        /// <summary>
        /// 商品名
        /// </summary>
        [XmlElement("itemName")]
        public string ItemName { get; set; }
        /// <summary>
        /// 商品编码
        /// </summary>
        [XmlElement("itemCode")]
        public string ItemCode { get; set; }
        /// <summary>
        /// 商品的历史编码（编辑商品前的编码）
        /// </summary>
        [XmlElement("itemCodeHistory")]
        public string ItemCodeHistory { get; set; }
        /// <summary>
        /// 商品的本地编码（商品在卖家库存系统中的编码）
        /// </summary>
        [XmlElement("itemLocalCode")]
        public string ItemLocalCode { get; set; }
        /// <summary>
        /// 商品sku的本地编码
        /// </summary>
        [XmlElement("stockLocalCode")]
        public string StockLocalCode { get; set; }
        /// <summary>
        /// 商品sku属性
        /// </summary>
        [XmlElement("stockAttr")]
        public string StockAttr { get; set; }
        /// <summary>
        /// 商品详细信息连接
        /// </summary>
        [XmlElement("itemDetailLink")]
        public string ItemDetailLink { get; set; }
        /// <summary>
        /// 商品图片连接
        /// </summary>
        [XmlElement("itemPic80")]
        public string ItemPic80 { get; set; }
        /// <summary>
        /// 商品零售价
        /// </summary>
        [XmlElement("itemRetailPrice")]
        public double ItemRetailPrice { get; set; }
        /// <summary>
        /// 商品成交价
        /// </summary>
        [XmlElement("itemDealPrice")]
        public double ItemDealPrice { get; set; }
        /// <summary>
        /// 商品实际成交价(会快快乐购是改成原成交价 ＝ 现成交价 + 会快购中最提供金额)
        /// </summary>
        [XmlElement("itemAdjustPrice")]
        public double ItemAdjustPrice { get; set; }
        /// <summary>
        /// 成交数量
        /// </summary>
        [XmlElement("itemDealCount")]
        public int ItemDealCount { get; set; }
        /// <summary>
        /// 商品交易的帐号(跳蚤街交易流水)
        /// </summary>
        [XmlElement("account")]
        public string Account { get; set; }
        /// <summary>
        /// 商品标志位
        /// </summary>
        [XmlElement("itemFlag")]
        public string ItemFlag { get; set; }
        /// <summary>
        /// 订单商品的交易状态
        /// </summary>
        [XmlElement("itemDealState")]
        public string ItemDealState { get; set; }
        /// <summary>
        ///  订单商品交易状态的描述
        /// </summary>
        [XmlElement("itemDealStateDesc")]
        public string ItemDealStateDesc { get; set; }
        /// <summary>
        /// 商品减免折扣（商品使用优惠券和红包折扣、或使用会快购最大折扣金额）
        /// </summary>
        [XmlElement("itemDiscountFee")]
        public double ItemDiscountFee { get; set; }
        /// <summary>
        /// 最近一笔退款的退款单状态，订单商品没有退款的不返回该字段
        /// </summary>
        [XmlElement("refundState")]
        public string RefundState { get; set; }
        /// <summary>
        /// 最近一笔退款的退款单状态的描述
        /// </summary>
        [XmlElement("refundStateDesc")]
        public string RefundStateDesc { get; set; }
        /// <summary>
        /// 可执行的操作
        /// </summary>
        [XmlElement("availableAction")]
        public string AvailableAction { get; set; }
        /// <summary>
        /// Past refunds for this line; the list is null when the reply has no refundInfoList
        /// element.
        /// </summary>
        [XmlArray("refundInfoList")]
        [XmlArrayItem("refundInfo")]
        public List<RefundInfo> RefundInfoList { get; set; }

    }
}
