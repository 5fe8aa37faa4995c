/*
 * Carries the values read from one order detail web page: status, changed address, pay time,
 * promotion and discount text, and one all-string row per item in OrderItems. The constructor sets
 * the "not read" defaults and builds the item table, so an instance is ready to fill as soon as it
 * is constructed.
 */
using System;
using System.Data;

namespace LorbeTix.Data
{
    /// <summary>
    /// 淘宝订单详情网页上读出的信息：订单状态、新收货地址、付款时间、优惠，以及各商品行。
    /// </summary>
    public class TBOrderWebPageInfo
    {
        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 订单状态，网页未读出时为空
        /// </summary>
        public string OrderStatus { get; set; }

        /// <summary>
        /// 买家修改后的新收货地址
        /// </summary>
        public string NewAddress { get; set; }

        /// <summary>
        /// 付款时间，网页未读出时为 DateTime.MinValue
        /// </summary>
        public DateTime PayTime { get; set; }

        /// <summary>
        /// 促销规则
        /// </summary>
        public string PromotionRule { get; set; }

        /// <summary>
        /// 订单优惠
        /// </summary>
        public string OrderDiscount { get; set; }

        /// <summary>
        /// Only the constructor assigns this private field, so OrderItems always returns the same
        /// table; callers add rows to it rather than replacing it.
        /// </summary>
        private DataTable _orderItems;
        /// <summary>
        /// 商品行：GoodsPicUrl、ItemName、Description、GoodsDiscount、ItemStatus
        /// </summary>
        public DataTable OrderItems
        {
            get { return _orderItems; }
        }

        public TBOrderWebPageInfo()
        {
            // Empty strings rather than null mark "not read". OrderNo, PromotionRule and
            // OrderDiscount are not set here and start as null.
            OrderStatus = "";
            NewAddress = "";
            PayTime = DateTime.MinValue;

            _orderItems = new DataTable("OrderItems");
            // Column order matters to positional Rows.Add calls: GoodsPicUrl is index 0 and
            // ItemStatus is index 4.
            foreach (string col in new string[] { "GoodsPicUrl", "ItemName", "Description", "GoodsDiscount", "ItemStatus" })
            {
                _orderItems.Columns.Add(col, typeof(string));
            }
        }
    }
}
