/*
 * Defines the data behind a delivery bill print: one bill table, one item table and one receiver
 * table. Each is a TypedDataTable with string, int, double or decimal columns and a matching row
 * class. The constructor creates the three tables once and registers them in Tables, and the
 * properties keep typed references to those same instances. Rows come from each table's New...
 * method, have their fields set through typed properties, and appear in the table only after the
 * Add... call.
 */
using System;
using System.Data;
using LorbeTix.Data;

namespace LorbeTix
{
    /// <summary>
    /// 发货单数据：发货单（DeliveryBill）、发货明细（DeliveryItems）、收货人（DeliveryBuyers）
    /// </summary>
    public class DeliveryDataSet : DataSet
    {
        /// <summary>
        /// DataSetName and the table names become element names when the set is written or read as
        /// XML, so renaming them changes that format.
        /// </summary>
        public DeliveryDataSet()
        {
            this.DataSetName = "DeliveryDataSet";
            this.DeliveryBill = new DeliveryBillDataTable();
            this.DeliveryItems = new DeliveryItemsDataTable();
            this.DeliveryBuyers = new DeliveryBuyersDataTable();
            this.Tables.Add(this.DeliveryBill);
            this.Tables.Add(this.DeliveryItems);
            this.Tables.Add(this.DeliveryBuyers);
        }

        /// <summary>
        /// The setters are private, so only the constructor assigns these and each always points at
        /// the table registered in Tables.
        /// </summary>
        public DeliveryBillDataTable DeliveryBill { get; private set; }

        public DeliveryItemsDataTable DeliveryItems { get; private set; }

        public DeliveryBuyersDataTable DeliveryBuyers { get; private set; }

        #region DeliveryBill

        /// <summary>
        /// Columns carry no default values, so a fresh row reads null for strings and 0 for
        /// ItemsCount, CodFee and the totals until they are set.
        /// </summary>
        public class DeliveryBillDataTable : TypedDataTable<DeliveryBillRow>
        {
            /// <summary>
            /// Argument order fixes column order: DeliveryNO is column 0 and TotalPrice is the last
            /// of the 31. The constructor sets no primary key, so duplicate DeliveryNO values are
            /// accepted.
            /// </summary>
            public DeliveryBillDataTable()
                : base("DeliveryBill",
                       "DeliveryNO", typeof(string), "PrintCode", typeof(string), "OrderNo", typeof(string), "OrderNos", typeof(string),
                       "BuyerId", typeof(string), "ShipName", typeof(string), "ShipAddr", typeof(string), "BuyerTel", typeof(string),
                       "BuyerPost", typeof(string), "Destination", typeof(string), "BuyerMemo", typeof(string), "SellerMemo", typeof(string),
                       "InvoiceTitle", typeof(string), "SellerId", typeof(string), "SellerName", typeof(string), "SellerMobile", typeof(string),
                       "SellerPhone", typeof(string), "SellerPost", typeof(string), "SellerAdd", typeof(string), "ShopName", typeof(string),
                       "ShopUrl", typeof(string), "DlyCompany", typeof(string), "DlyNum", typeof(string), "BillTitle", typeof(string),
                       "StubName", typeof(string), "CustomText1", typeof(string), "ItemsCount", typeof(int), "CodFee", typeof(double),
                       "TotalFreightFee", typeof(decimal), "TotalDiscount", typeof(decimal), "TotalPrice", typeof(decimal))
            {
            }

            /// <summary>
            /// The returned row is detached: its values can be set, but it is not in Rows until
            /// AddDeliveryBillRow is called.
            /// </summary>
            public DeliveryBillRow NewDeliveryBillRow() { return NewTypedRow(); }

            /// <summary>
            /// Adding the same row object twice throws, because DataRowCollection.Add rejects a row
            /// that already belongs to a table.
            /// </summary>
            public void AddDeliveryBillRow(DeliveryBillRow row) { AddTypedRow(row); }

            /// <summary>
            /// This override is what makes NewRow return a DeliveryBillRow, so the cast in
            /// NewTypedRow succeeds.
            /// </summary>
            protected override DeliveryBillRow CreateRow(DataRowBuilder builder) { return new DeliveryBillRow(builder); }
        }

        public class DeliveryBillRow : TypedDataRow
        {
            /// <summary>
            /// The constructor is internal, so rows are made only through the table's builder path
            /// and never with new outside this assembly.
            /// </summary>
            internal DeliveryBillRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// Each property goes through Get/Set by column name, so a property and its column must
            /// be renamed together, or reads throw ArgumentException.
            /// </summary>
            public string DeliveryNO { get { return Get<string>("DeliveryNO"); } set { Set("DeliveryNO", value); } }
            public string PrintCode { get { return Get<string>("PrintCode"); } set { Set("PrintCode", value); } }
            public string OrderNo { get { return Get<string>("OrderNo"); } set { Set("OrderNo", value); } }
            public string OrderNos { get { return Get<string>("OrderNos"); } set { Set("OrderNos", value); } }
            public string BuyerId { get { return Get<string>("BuyerId"); } set { Set("BuyerId", value); } }
            public string ShipName { get { return Get<string>("ShipName"); } set { Set("ShipName", value); } }
            public string ShipAddr { get { return Get<string>("ShipAddr"); } set { Set("ShipAddr", value); } }
            public string BuyerTel { get { return Get<string>("BuyerTel"); } set { Set("BuyerTel", value); } }
            public string BuyerPost { get { return Get<string>("BuyerPost"); } set { Set("BuyerPost", value); } }
            public string Destination { get { return Get<string>("Destination"); } set { Set("Destination", value); } }
            public string BuyerMemo { get { return Get<string>("BuyerMemo"); } set { Set("BuyerMemo", value); } }
            public string SellerMemo { get { return Get<string>("SellerMemo"); } set { Set("SellerMemo", value); } }
            public string InvoiceTitle { get { return Get<string>("InvoiceTitle"); } set { Set("InvoiceTitle", value); } }
            public string SellerId { get { return Get<string>("SellerId"); } set { Set("SellerId", value); } }
            public string SellerName { get { return Get<string>("SellerName"); } set { Set("SellerName", value); } }
            public string SellerMobile { get { return Get<string>("SellerMobile"); } set { Set("SellerMobile", value); } }
            public string SellerPhone { get { return Get<string>("SellerPhone"); } set { Set("SellerPhone", value); } }
            public string SellerPost { get { return Get<string>("SellerPost"); } set { Set("SellerPost", value); } }
            public string SellerAdd { get { return Get<string>("SellerAdd"); } set { Set("SellerAdd", value); } }
            public string ShopName { get { return Get<string>("ShopName"); } set { Set("ShopName", value); } }
            public string ShopUrl { get { return Get<string>("ShopUrl"); } set { Set("ShopUrl", value); } }
            public string DlyCompany { get { return Get<string>("DlyCompany"); } set { Set("DlyCompany", value); } }
            public string DlyNum { get { return Get<string>("DlyNum"); } set { Set("DlyNum", value); } }
            public string BillTitle { get { return Get<string>("BillTitle"); } set { Set("BillTitle", value); } }
            public string StubName { get { return Get<string>("StubName"); } set { Set("StubName", value); } }
            public string CustomText1 { get { return Get<string>("CustomText1"); } set { Set("CustomText1", value); } }
            /// <summary>
            /// An unset ItemsCount reads as 0, which this property cannot tell apart from an
            /// explicit 0; IsNull("ItemsCount") distinguishes them.
            /// </summary>
            public int ItemsCount { get { return Get<int>("ItemsCount"); } set { Set("ItemsCount", value); } }
            /// <summary>
            /// CodFee is stored as double, unlike the decimal totals, so the column type and
            /// Get&lt;double&gt; must change together.
            /// </summary>
            public double CodFee { get { return Get<double>("CodFee"); } set { Set("CodFee", value); } }
            public decimal TotalFreightFee { get { return Get<decimal>("TotalFreightFee"); } set { Set("TotalFreightFee", value); } }
            public decimal TotalDiscount { get { return Get<decimal>("TotalDiscount"); } set { Set("TotalDiscount", value); } }
            /// <summary>
            /// TotalPrice is a stored value, not an expression column, so it does not follow
            /// changes in DeliveryItems.
            /// </summary>
            public decimal TotalPrice { get { return Get<decimal>("TotalPrice"); } set { Set("TotalPrice", value); } }
        }

        #endregion

        #region DeliveryItems

        /// <summary>
        /// Holds one row per line item. DeliveryNO and OrderNo are plain columns that tie rows to a
        /// bill; this set's constructor defines no DataRelation.
        /// </summary>
        public class DeliveryItemsDataTable : TypedDataTable<DeliveryItemsRow>
        {
            /// <summary>
            /// The table has 15 columns with ItemSN first. No primary key is set, so ItemSN values
            /// may repeat.
            /// </summary>
            public DeliveryItemsDataTable()
                : base("DeliveryItems",
                       "ItemSN", typeof(int), "OrderNo", typeof(string), "DeliveryNO", typeof(string), "ProductBn", typeof(string),
                       "ProductName", typeof(string), "ProductProps", typeof(string), "BuyerMemo", typeof(string), "SellerMemo", typeof(string),
                       "BuyNum", typeof(int), "ProductPrice", typeof(decimal), "FreightFee", typeof(decimal), "Discount", typeof(decimal),
                       "TotalPrice", typeof(decimal), "TotalFreightFee", typeof(decimal), "TotalDiscount", typeof(decimal))
            {
            }

            /// <summary>
            /// The row is detached until AddDeliveryItemsRow is called, and unset columns stay
            /// DBNull.
            /// </summary>
            public DeliveryItemsRow NewDeliveryItemsRow() { return NewTypedRow(); }

            public void AddDeliveryItemsRow(DeliveryItemsRow row) { AddTypedRow(row); }

            /// <summary>
            /// Routes NewRow to DeliveryItemsRow so the typed cast in NewTypedRow holds.
            /// </summary>
            protected override DeliveryItemsRow CreateRow(DataRowBuilder builder) { return new DeliveryItemsRow(builder); }
        }

        public class DeliveryItemsRow : TypedDataRow
        {
            /// <summary>
            /// The constructor is internal, so these rows too come only from the table's NewRow
            /// path.
            /// </summary>
            internal DeliveryItemsRow(DataRowBuilder builder) : base(builder) { }

            public int ItemSN { get { return Get<int>("ItemSN"); } set { Set("ItemSN", value); } }
            public string OrderNo { get { return Get<string>("OrderNo"); } set { Set("OrderNo", value); } }
            public string DeliveryNO { get { return Get<string>("DeliveryNO"); } set { Set("DeliveryNO", value); } }
            public string ProductBn { get { return Get<string>("ProductBn"); } set { Set("ProductBn", value); } }
            public string ProductName { get { return Get<string>("ProductName"); } set { Set("ProductName", value); } }
            public string ProductProps { get { return Get<string>("ProductProps"); } set { Set("ProductProps", value); } }
            public string BuyerMemo { get { return Get<string>("BuyerMemo"); } set { Set("BuyerMemo", value); } }
            public string SellerMemo { get { return Get<string>("SellerMemo"); } set { Set("SellerMemo", value); } }
            /// <summary>
            /// BuyNum, ProductPrice and TotalPrice are independent stored values. For example,
            /// BuyNum 2 and ProductPrice 10 leave TotalPrice at 0 until a caller sets it to 20.
            /// </summary>
            public int BuyNum { get { return Get<int>("BuyNum"); } set { Set("BuyNum", value); } }
            public decimal ProductPrice { get { return Get<decimal>("ProductPrice"); } set { Set("ProductPrice", value); } }
            public decimal FreightFee { get { return Get<decimal>("FreightFee"); } set { Set("FreightFee", value); } }
            public decimal Discount { get { return Get<decimal>("Discount"); } set { Set("Discount", value); } }
            public decimal TotalPrice { get { return Get<decimal>("TotalPrice"); } set { Set("TotalPrice", value); } }
            public decimal TotalFreightFee { get { return Get<decimal>("TotalFreightFee"); } set { Set("TotalFreightFee", value); } }
            public decimal TotalDiscount { get { return Get<decimal>("TotalDiscount"); } set { Set("TotalDiscount", value); } }
        }

        #endregion

        #region DeliveryBuyers

        /// <summary>
        /// The constructor sets no primary key, so adding the same BuyerId twice gives two rows.
        /// </summary>
        public class DeliveryBuyersDataTable : TypedDataTable<DeliveryBuyersRow>
        {
            /// <summary>
            /// Column order matches the AddDeliveryBuyersRow parameter order.
            /// </summary>
            public DeliveryBuyersDataTable()
                : base("DeliveryBuyers", "BuyerId", typeof(string), "ShipAddr", typeof(string), "ShipName", typeof(string))
            {
            }

            public DeliveryBuyersRow NewDeliveryBuyersRow() { return NewTypedRow(); }

            /// <summary>
            /// Unlike the other tables, this creates, fills and adds the row in one call and
            /// returns it already attached. A null argument is stored as DBNull and reads back as
            /// null.
            /// </summary>
            public DeliveryBuyersRow AddDeliveryBuyersRow(string buyerId, string shipAddr, string shipName)
            {
                DeliveryBuyersRow row = NewTypedRow();
                row.BuyerId = buyerId;
                row.ShipAddr = shipAddr;
                row.ShipName = shipName;
                // Values are set before the add, so the row enters the table complete and
                // RowChanged handlers see the final values.
                AddTypedRow(row);
                return row;
            }

            protected override DeliveryBuyersRow CreateRow(DataRowBuilder builder) { return new DeliveryBuyersRow(builder); }
        }

        public class DeliveryBuyersRow : TypedDataRow
        {
            internal DeliveryBuyersRow(DataRowBuilder builder) : base(builder) { }

            public string BuyerId { get { return Get<string>("BuyerId"); } set { Set("BuyerId", value); } }
            public string ShipAddr { get { return Get<string>("ShipAddr"); } set { Set("ShipAddr", value); } }
            public string ShipName { get { return Get<string>("ShipName"); } set { Set("ShipName", value); } }
        }

        #endregion
    }
}
