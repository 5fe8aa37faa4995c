/*
 * Holds the values of one order item as a plain mutable object. Each property reads and writes its
 * own storage with no validation, computation or links between values, so callers may set them in
 * any order.
 */
namespace LorbeTix.Data
{
    public class OrderItemInfo
    {
        private int orderItemId;
        private string _orderNo;
        private string itemName;
        private double price;
        private int num;
        private string outerSysNo;
        private string description;
        private string combo;
        private string remark;
        private string status;
        private string sellNo;
        /// <summary>
        /// These three fields start as empty strings, while the other string fields start as null,
        /// so an unset GoodsDiscount reads as "" but an unset OrderNo or Status reads as null.
        /// </summary>
        private string goodsDiscount="";
        private string goodsPicUrl="";
        private string refundStatus="";


        /// <summary>
        /// Gives the three auto-properties the same empty-string start as the three initialized
        /// fields; all other string properties stay null until assigned.
        /// </summary>
        public OrderItemInfo()
        {
            this.OriginalTitle = "";
            this.NumIid = "";
            this.Oid = "";
        }

        public int OrderItemId
        {
            get { return orderItemId; }
            set { orderItemId = value; }
        }
        public string OrderNo
        {
            get { return _orderNo; }
            set { _orderNo = value; }
        }

        public string ItemName
        {
            get { return itemName; }
            set { itemName = value; }
        }

        /// <summary>
        /// Stored exactly as given, with no rounding or range check.
        /// </summary>
        public double Price
        {
            get { return price; }
            set { price = value; }
        }

        /// <summary>
        /// Num has no lower bound here and is never combined with Price in this class.
        /// </summary>
        public int Num
        {
            get { return num; }
            set { num = value; }
        }

        public string OuterSysNo
        {
            get { return outerSysNo; }
            set { outerSysNo = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public string Combo
        {
            get { return combo; }
            set { combo = value; }
        }

        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }

        public string Status
        {
            get { return status; }
            set { status = value; }
        }

        public string SellNo
        {
            get { return sellNo; }
            set { sellNo = value; }
        }

        public string GoodsDiscount
        {
            get { return goodsDiscount; }
            set { goodsDiscount = value; }
        }

        public string GoodsPicUrl
        {
            get { return goodsPicUrl; }
            set { goodsPicUrl = value; }
        }

        public string RefundStatus
        {
            get { return refundStatus; }
            set { refundStatus = value; }
        }

       
        /// <summary>
        /// These auto-properties get their empty-string start from the constructor, not from an
        /// initializer.
        /// </summary>
        public string OriginalTitle { get; set; }


        public string NumIid { get; set; }


        public string Oid { get; set; }
    }
}
