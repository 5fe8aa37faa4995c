/*
 * Response holding an order list read from orderList elements of AppOrder items, with the total
 * count mapped to totalNum instead of the base countTotal element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PaiPaiSdk.Domain
{
    /// <summary>
    /// 买家待发货订单查询结果
    /// </summary>
    [Serializable]
    public class AppOrderList : TopResponse
    {
        [XmlElement("totalNum")]
        public override int CountTotal { get; set; }
        [XmlArray("orderList")]
        [XmlArrayItem("AppOrder")]
        public List<AppOrderItem> OrderList { get; set; }
    }
}
