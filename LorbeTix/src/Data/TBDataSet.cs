/*
 * Typed DataSet holding two tables: the order table, with one column per order field, and a
 * two-column template mapping table. Each table class declares its columns by passing name and
 * type pairs to TypedDataTable. Each row class exposes a column as a property that reads and
 * writes through Get and Set with the same column name string. The constructor builds both tables
 * and registers them in Tables, so code that goes through the DataSet by table name and code that
 * uses the typed properties reach the same objects.
 */
using System;
using System.Data;

namespace LorbeTix.Data
{
    /// <summary>
    /// 淘宝订单数据（Access 库 TBOrderList 表）及模板列对照（TBColTrans）
    /// </summary>
    public class TBDataSet : DataSet
    {
        /// <summary>
        /// Every instance builds fresh, empty tables, so nothing is shared between TBDataSet
        /// instances. The two typed properties are assigned only here, so they are never null after
        /// construction.
        /// </summary>
        public TBDataSet()
        {
            this.DataSetName = "TBDataSet";
            // Each table is created once, then both stored in its property and added to Tables.
            // This keeps ds.TBOrderList and ds.Tables["TBOrderList"] the same object.
            this.TBOrderList = new TBOrderListDataTable();
            this.TBColTrans = new TBColTransDataTable();
            // Adding to Tables ties each table to this DataSet; a table left out would still work
            // through its property but would be invisible to anything that walks Tables. The two
            // table names differ, as DataSet requires for tables in the same collection.
            this.Tables.Add(this.TBOrderList);
            this.Tables.Add(this.TBColTrans);
        }

        /// <summary>
        /// Private setters keep callers from swapping in a table other than the one registered in
        /// Tables.
        /// </summary>
        public TBOrderListDataTable TBOrderList { get; private set; }

        public TBColTransDataTable TBColTrans { get; private set; }

        #region TBOrderList

        /// <summary>
        /// Table class for order rows; the generic argument fixes the row type that the typed
        /// helpers below return.
        /// </summary>
        public class TBOrderListDataTable : TypedDataTable<TBOrderListRow>
        {
            /// <summary>
            /// After the table name, the arguments alternate column name and column type, so every
            /// name must be followed by its type. The 65 columns here match, one for one, the 65
            /// property pairs of TBOrderListRow. Adding a column means adding a pair here and a
            /// property with the identical name string and type. Money uses two types: 买家应付货款, 总金额
            /// and 买家实际支付金额 are double, while 价格, 折扣, 运费, 总运费 and 总价 are decimal, so arithmetic
            /// across them needs an explicit conversion.
            /// </summary>
            public TBOrderListDataTable()
                : base("TBOrderList",
                       "订单编号", typeof(string), "买家会员名", typeof(string), "买家支付宝账号", typeof(string), "买家应付货款", typeof(double),
                       "买家应付邮费", typeof(int), "买家支付积分", typeof(int), "总金额", typeof(double), "返点积分", typeof(int),
                       "买家实际支付金额", typeof(double), "买家实际支付积分", typeof(int), "订单状态", typeof(string), "买家留言", typeof(string),
                       "收货人姓名", typeof(string), "收货地址", typeof(string), "运送方式", typeof(string), "联系电话", typeof(string),
                       "联系手机", typeof(string), "订单创建时间", typeof(DateTime), "订单付款时间", typeof(DateTime), "SendTime", typeof(DateTime),
                       "宝贝标题", typeof(string), "宝贝种类", typeof(int), "物流单号", typeof(string), "物流公司", typeof(string),
                       "订单备注", typeof(string), "宝贝总数量", typeof(int), "店铺Id", typeof(int), "店铺名称", typeof(string),
                       "邮编", typeof(string), "省", typeof(string), "市", typeof(string), "地区", typeof(string),
                       "宝贝属性", typeof(string), "淘宝旗标", typeof(int), "价格", typeof(decimal), "折扣", typeof(decimal),
                       "运费", typeof(decimal), "总运费", typeof(decimal), "总价", typeof(decimal), "面单", typeof(string),
                       "发货物流", typeof(string), "打印编号", typeof(string), "快递单号", typeof(string), "快递单", typeof(int),
                       "发货单", typeof(int), "发货", typeof(int), "操作消息", typeof(string), "邮箱", typeof(string),
                       "接单员", typeof(string), "货号", typeof(string), "付款方式", typeof(string), "selected", typeof(bool),
                       "色标", typeof(int), "SN", typeof(int), "状态", typeof(string), "数量", typeof(int),
                       "DlyCorpCode", typeof(string), "发票抬头", typeof(string), "OrderDiscount", typeof(string), "PromotionRule", typeof(string),
                       "IsNewAddress", typeof(bool), "RefundStatus", typeof(string), "Type", typeof(string), "TBStatus", typeof(string),
                       "OrderID", typeof(int))
            {
            }

            /// <summary>
            /// Typed wrappers over NewTypedRow and AddTypedRow, so callers get a TBOrderListRow
            /// without casting.
            /// </summary>
            public TBOrderListRow NewTBOrderListRow() { return NewTypedRow(); }

            public void AddTBOrderListRow(TBOrderListRow row) { AddTypedRow(row); }

            /// <summary>
            /// Factory for the row class. The row constructor is internal and a DataRowBuilder is
            /// supplied only by the DataTable machinery, so rows of this type come from the table
            /// rather than from a caller's new.
            /// </summary>
            protected override TBOrderListRow CreateRow(DataRowBuilder builder) { return new TBOrderListRow(builder); }
        }

        /// <summary>
        /// Each column gets two members: a property typed like the column, which reads and writes
        /// by column name, and a null test named Is, then the column name, then Null. Property
        /// names are the column names themselves, including the Chinese ones, so the string inside
        /// each accessor must match the table constructor exactly.
        /// </summary>
        public class TBOrderListRow : TypedDataRow
        {
            internal TBOrderListRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// The column name is written twice per property, once in Get and once in Set; a
            /// mistyped name in either points only that direction at the wrong column.
            /// </summary>
            public string 订单编号 { get { return Get<string>("订单编号"); } set { Set("订单编号", value); } }
            public bool Is订单编号Null() { return IsNull("订单编号"); }
            public string 买家会员名 { get { return Get<string>("买家会员名"); } set { Set("买家会员名", value); } }
            public bool Is买家会员名Null() { return IsNull("买家会员名"); }
            public string 买家支付宝账号 { get { return Get<string>("买家支付宝账号"); } set { Set("买家支付宝账号", value); } }
            public bool Is买家支付宝账号Null() { return IsNull("买家支付宝账号"); }
            /// <summary>
            /// The read type must equal the declared column type, here double; this column was not
            /// declared as decimal.
            /// </summary>
            public double 买家应付货款 { get { return Get<double>("买家应付货款"); } set { Set("买家应付货款", value); } }
            public bool Is买家应付货款Null() { return IsNull("买家应付货款"); }
            public int 买家应付邮费 { get { return Get<int>("买家应付邮费"); } set { Set("买家应付邮费", value); } }
            public bool Is买家应付邮费Null() { return IsNull("买家应付邮费"); }
            public int 买家支付积分 { get { return Get<int>("买家支付积分"); } set { Set("买家支付积分", value); } }
            public bool Is买家支付积分Null() { return IsNull("买家支付积分"); }
            public double 总金额 { get { return Get<double>("总金额"); } set { Set("总金额", value); } }
            public bool Is总金额Null() { return IsNull("总金额"); }
            public int 返点积分 { get { return Get<int>("返点积分"); } set { Set("返点积分", value); } }
            public bool Is返点积分Null() { return IsNull("返点积分"); }
            public double 买家实际支付金额 { get { return Get<double>("买家实际支付金额"); } set { Set("买家实际支付金额", value); } }
            public bool Is买家实际支付金额Null() { return IsNull("买家实际支付金额"); }
            public int 买家实际支付积分 { get { return Get<int>("买家实际支付积分"); } set { Set("买家实际支付积分", value); } }
            public bool Is买家实际支付积分Null() { return IsNull("买家实际支付积分"); }
            public string 订单状态 { get { return Get<string>("订单状态"); } set { Set("订单状态", value); } }
            public bool Is订单状态Null() { return IsNull("订单状态"); }
            public string 买家留言 { get { return Get<string>("买家留言"); } set { Set("买家留言", value); } }
            public bool Is买家留言Null() { return IsNull("买家留言"); }
            public string 收货人姓名 { get { return Get<string>("收货人姓名"); } set { Set("收货人姓名", value); } }
            public bool Is收货人姓名Null() { return IsNull("收货人姓名"); }
            public string 收货地址 { get { return Get<string>("收货地址"); } set { Set("收货地址", value); } }
            public bool Is收货地址Null() { return IsNull("收货地址"); }
            public string 运送方式 { get { return Get<string>("运送方式"); } set { Set("运送方式", value); } }
            public bool Is运送方式Null() { return IsNull("运送方式"); }
            public string 联系电话 { get { return Get<string>("联系电话"); } set { Set("联系电话", value); } }
            public bool Is联系电话Null() { return IsNull("联系电话"); }
            public string 联系手机 { get { return Get<string>("联系手机"); } set { Set("联系手机", value); } }
            public bool Is联系手机Null() { return IsNull("联系手机"); }
            /// <summary>
            /// The three timestamp columns (订单创建时间, 订单付款时间 and SendTime) are DateTime; their null
            /// tests tell an unset time from a stored one.
            /// </summary>
            public DateTime 订单创建时间 { get { return Get<DateTime>("订单创建时间"); } set { Set("订单创建时间", value); } }
            public bool Is订单创建时间Null() { return IsNull("订单创建时间"); }
            public DateTime 订单付款时间 { get { return Get<DateTime>("订单付款时间"); } set { Set("订单付款时间", value); } }
            public bool Is订单付款时间Null() { return IsNull("订单付款时间"); }
            public DateTime SendTime { get { return Get<DateTime>("SendTime"); } set { Set("SendTime", value); } }
            public bool IsSendTimeNull() { return IsNull("SendTime"); }
            public string 宝贝标题 { get { return Get<string>("宝贝标题"); } set { Set("宝贝标题", value); } }
            public bool Is宝贝标题Null() { return IsNull("宝贝标题"); }
            public int 宝贝种类 { get { return Get<int>("宝贝种类"); } set { Set("宝贝种类", value); } }
            public bool Is宝贝种类Null() { return IsNull("宝贝种类"); }
            public string 物流单号 { get { return Get<string>("物流单号"); } set { Set("物流单号", value); } }
            public bool Is物流单号Null() { return IsNull("物流单号"); }
            public string 物流公司 { get { return Get<string>("物流公司"); } set { Set("物流公司", value); } }
            public bool Is物流公司Null() { return IsNull("物流公司"); }
            public string 订单备注 { get { return Get<string>("订单备注"); } set { Set("订单备注", value); } }
            public bool Is订单备注Null() { return IsNull("订单备注"); }
            public int 宝贝总数量 { get { return Get<int>("宝贝总数量"); } set { Set("宝贝总数量", value); } }
            public bool Is宝贝总数量Null() { return IsNull("宝贝总数量"); }
            public int 店铺Id { get { return Get<int>("店铺Id"); } set { Set("店铺Id", value); } }
            public bool Is店铺IdNull() { return IsNull("店铺Id"); }
            public string 店铺名称 { get { return Get<string>("店铺名称"); } set { Set("店铺名称", value); } }
            public bool Is店铺名称Null() { return IsNull("店铺名称"); }
            public string 邮编 { get { return Get<string>("邮编"); } set { Set("邮编", value); } }
            public bool Is邮编Null() { return IsNull("邮编"); }
            public string 省 { get { return Get<string>("省"); } set { Set("省", value); } }
            public bool Is省Null() { return IsNull("省"); }
            public string 市 { get { return Get<string>("市"); } set { Set("市", value); } }
            public bool Is市Null() { return IsNull("市"); }
            public string 地区 { get { return Get<string>("地区"); } set { Set("地区", value); } }
            public bool Is地区Null() { return IsNull("地区"); }
            public string 宝贝属性 { get { return Get<string>("宝贝属性"); } set { Set("宝贝属性", value); } }
            public bool Is宝贝属性Null() { return IsNull("宝贝属性"); }
            public int 淘宝旗标 { get { return Get<int>("淘宝旗标"); } set { Set("淘宝旗标", value); } }
            public bool Is淘宝旗标Null() { return IsNull("淘宝旗标"); }
            /// <summary>
            /// From 价格 onward, money values are decimal, unlike the double amounts declared
            /// earlier.
            /// </summary>
            public decimal 价格 { get { return Get<decimal>("价格"); } set { Set("价格", value); } }
            public bool Is价格Null() { return IsNull("价格"); }
            public decimal 折扣 { get { return Get<decimal>("折扣"); } set { Set("折扣", value); } }
            public bool Is折扣Null() { return IsNull("折扣"); }
            public decimal 运费 { get { return Get<decimal>("运费"); } set { Set("运费", value); } }
            public bool Is运费Null() { return IsNull("运费"); }
            public decimal 总运费 { get { return Get<decimal>("总运费"); } set { Set("总运费", value); } }
            public bool Is总运费Null() { return IsNull("总运费"); }
            public decimal 总价 { get { return Get<decimal>("总价"); } set { Set("总价", value); } }
            public bool Is总价Null() { return IsNull("总价"); }
            public string 面单 { get { return Get<string>("面单"); } set { Set("面单", value); } }
            public bool Is面单Null() { return IsNull("面单"); }
            public string 发货物流 { get { return Get<string>("发货物流"); } set { Set("发货物流", value); } }
            public bool Is发货物流Null() { return IsNull("发货物流"); }
            public string 打印编号 { get { return Get<string>("打印编号"); } set { Set("打印编号", value); } }
            public bool Is打印编号Null() { return IsNull("打印编号"); }
            public string 快递单号 { get { return Get<string>("快递单号"); } set { Set("快递单号", value); } }
            public bool Is快递单号Null() { return IsNull("快递单号"); }
            public int 快递单 { get { return Get<int>("快递单"); } set { Set("快递单", value); } }
            public bool Is快递单Null() { return IsNull("快递单"); }
            public int 发货单 { get { return Get<int>("发货单"); } set { Set("发货单", value); } }
            public bool Is发货单Null() { return IsNull("发货单"); }
            public int 发货 { get { return Get<int>("发货"); } set { Set("发货", value); } }
            public bool Is发货Null() { return IsNull("发货"); }
            public string 操作消息 { get { return Get<string>("操作消息"); } set { Set("操作消息", value); } }
            public bool Is操作消息Null() { return IsNull("操作消息"); }
            public string 邮箱 { get { return Get<string>("邮箱"); } set { Set("邮箱", value); } }
            public bool Is邮箱Null() { return IsNull("邮箱"); }
            public string 接单员 { get { return Get<string>("接单员"); } set { Set("接单员", value); } }
            public bool Is接单员Null() { return IsNull("接单员"); }
            public string 货号 { get { return Get<string>("货号"); } set { Set("货号", value); } }
            public bool Is货号Null() { return IsNull("货号"); }
            public string 付款方式 { get { return Get<string>("付款方式"); } set { Set("付款方式", value); } }
            public bool Is付款方式Null() { return IsNull("付款方式"); }
            /// <summary>
            /// A lower-case bool column; the property keeps the column's casing, and its null test
            /// is IsselectedNull.
            /// </summary>
            public bool selected { get { return Get<bool>("selected"); } set { Set("selected", value); } }
            public bool IsselectedNull() { return IsNull("selected"); }
            public int 色标 { get { return Get<int>("色标"); } set { Set("色标", value); } }
            public bool Is色标Null() { return IsNull("色标"); }
            public int SN { get { return Get<int>("SN"); } set { Set("SN", value); } }
            public bool IsSNNull() { return IsNull("SN"); }
            public string 状态 { get { return Get<string>("状态"); } set { Set("状态", value); } }
            public bool Is状态Null() { return IsNull("状态"); }
            public int 数量 { get { return Get<int>("数量"); } set { Set("数量", value); } }
            public bool Is数量Null() { return IsNull("数量"); }
            public string DlyCorpCode { get { return Get<string>("DlyCorpCode"); } set { Set("DlyCorpCode", value); } }
            public bool IsDlyCorpCodeNull() { return IsNull("DlyCorpCode"); }
            public string 发票抬头 { get { return Get<string>("发票抬头"); } set { Set("发票抬头", value); } }
            public bool Is发票抬头Null() { return IsNull("发票抬头"); }
            public string OrderDiscount { get { return Get<string>("OrderDiscount"); } set { Set("OrderDiscount", value); } }
            public bool IsOrderDiscountNull() { return IsNull("OrderDiscount"); }
            public string PromotionRule { get { return Get<string>("PromotionRule"); } set { Set("PromotionRule", value); } }
            public bool IsPromotionRuleNull() { return IsNull("PromotionRule"); }
            /// <summary>
            /// For a column whose name already starts with Is, the naming pattern yields
            /// IsIsNewAddressNull.
            /// </summary>
            public bool IsNewAddress { get { return Get<bool>("IsNewAddress"); } set { Set("IsNewAddress", value); } }
            public bool IsIsNewAddressNull() { return IsNull("IsNewAddress"); }
            public string RefundStatus { get { return Get<string>("RefundStatus"); } set { Set("RefundStatus", value); } }
            public bool IsRefundStatusNull() { return IsNull("RefundStatus"); }
            public string Type { get { return Get<string>("Type"); } set { Set("Type", value); } }
            public bool IsTypeNull() { return IsNull("Type"); }
            public string TBStatus { get { return Get<string>("TBStatus"); } set { Set("TBStatus", value); } }
            public bool IsTBStatusNull() { return IsNull("TBStatus"); }
            /// <summary>
            /// Last of the 65 pairs. The properties follow the constructor's declaration order,
            /// which makes the two lists easy to check against each other.
            /// </summary>
            public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
            public bool IsOrderIDNull() { return IsNull("OrderID"); }
        }

        #endregion

        #region TBColTrans

        /// <summary>
        /// 模板列（tpl_column）与淘宝订单列（tb_column）的对照
        /// </summary>
        public class TBColTransDataTable : TypedDataTable<TBColTransRow>
        {
            /// <summary>
            /// Follows the same name and type convention as TBOrderList, with two string columns.
            /// Unlike that table, no typed New or Add row wrappers are declared here.
            /// </summary>
            public TBColTransDataTable()
                : base("TBColTrans", "tpl_column", typeof(string), "tb_column", typeof(string))
            {
            }

            /// <summary>
            /// Supplies TBColTransRow as this table's row class.
            /// </summary>
            protected override TBColTransRow CreateRow(DataRowBuilder builder) { return new TBColTransRow(builder); }
        }

        /// <summary>
        /// Exposes the two columns as string properties; unlike TBOrderListRow, no null tests are
        /// declared here.
        /// </summary>
        public class TBColTransRow : TypedDataRow
        {
            internal TBColTransRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// These lower-case, underscored names must stay identical to the strings in the table
            /// constructor.
            /// </summary>
            public string tpl_column { get { return Get<string>("tpl_column"); } set { Set("tpl_column", value); } }
            public string tb_column { get { return Get<string>("tb_column"); } set { Set("tb_column", value); } }
        }

        #endregion
    }
}
