-- ppdb.mdb: the program's Access database (Data\ppdb.mdb) of Taobao orders, order details, their history,
-- shops, gift templates, goods pictures and usage counters, with the columns LorbeTix's DAL reads and writes.
-- Column types follow the Access ones: TEXT (Text/Memo), INTEGER (Long), DOUBLE, NUMERIC (Currency), BIT (Yes/No), DATETIME.

CREATE TABLE IF NOT EXISTS [TBShop] (
    [LicId] TEXT, [Token] TEXT, [AccountId] TEXT, [WangWangId] TEXT, [ShopId] TEXT, [ShopName] TEXT, [ShopUrl] TEXT,
    [ShopCategoryId] TEXT, [ShopCategory] TEXT, [SellerRank] TEXT, [SellerCredit] TEXT, [SellerRate] TEXT,
    [CreateTime] DATETIME, [Area] TEXT, [Favorite] TEXT, [IsGlobal] TEXT, [IsMall] TEXT, [IsJoinCA] TEXT,
    [SoldOrdersNum] TEXT, [GoodsNum] TEXT, [LoginEmail] TEXT, [NodeId] TEXT
);

CREATE TABLE IF NOT EXISTS [TBOrderList] (
    [OrderID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [订单编号] TEXT, [买家会员名] TEXT, [买家支付宝账号] TEXT, [买家应付货款] DOUBLE DEFAULT 0, [买家应付邮费] DOUBLE DEFAULT 0,
    [买家支付积分] INTEGER DEFAULT 0, [总金额] DOUBLE DEFAULT 0, [返点积分] INTEGER DEFAULT 0, [买家实际支付金额] DOUBLE DEFAULT 0,
    [买家实际支付积分] INTEGER DEFAULT 0, [订单状态] TEXT, [买家留言] TEXT, [收货人姓名] TEXT, [收货地址] TEXT, [运送方式] TEXT,
    [联系电话] TEXT, [联系手机] TEXT, [订单创建时间] DATETIME, [订单付款时间] DATETIME, [SendTime] DATETIME, [宝贝标题] TEXT,
    [宝贝种类] INTEGER DEFAULT 0, [物流单号] TEXT, [物流公司] TEXT, [订单备注] TEXT, [宝贝总数量] INTEGER DEFAULT 0,
    [店铺Id] INTEGER DEFAULT 0, [店铺名称] TEXT, [邮编] TEXT, [省] TEXT, [市] TEXT, [地区] TEXT, [宝贝属性] TEXT,
    [淘宝旗标] INTEGER DEFAULT 0, [价格] NUMERIC DEFAULT 0, [折扣] NUMERIC DEFAULT 0, [运费] NUMERIC DEFAULT 0,
    [总运费] NUMERIC DEFAULT 0, [总价] NUMERIC DEFAULT 0, [面单] TEXT, [发货物流] TEXT, [打印编号] TEXT, [快递单号] TEXT,
    [快递单] INTEGER DEFAULT 0, [发货单] INTEGER DEFAULT 0, [发货] INTEGER DEFAULT 0, [操作消息] TEXT, [邮箱] TEXT,
    [接单员] TEXT, [货号] TEXT, [付款方式] TEXT, [selected] BIT DEFAULT 0, [色标] INTEGER DEFAULT 0, [SN] INTEGER DEFAULT 0,
    [状态] TEXT, [数量] INTEGER DEFAULT 0, [Visible] BIT DEFAULT 0, [DlyCorpCode] TEXT, [发票抬头] TEXT, [OrderDiscount] TEXT,
    [PromotionRule] TEXT, [IsNewAddress] BIT DEFAULT 0, [RefundStatus] TEXT, [Type] TEXT, [TBStatus] TEXT
);

CREATE TABLE IF NOT EXISTS [TBOrderDetail] (
    [OrderItemId] INTEGER PRIMARY KEY AUTOINCREMENT,
    [订单编号] TEXT, [标题] TEXT, [价格] DOUBLE DEFAULT 0, [购买数量] INTEGER DEFAULT 0, [外部系统编号] TEXT, [商品属性] TEXT,
    [套餐信息] TEXT, [备注] TEXT, [订单状态] TEXT, [商家编码] TEXT, [GoodsDiscount] TEXT, [GoodsPicUrl] TEXT,
    [RefundStatus] TEXT, [OriginalTitle] TEXT, [NumIid] TEXT, [Oid] TEXT
);

CREATE TABLE IF NOT EXISTS [TBOrderListHistory] (
    [订单编号] TEXT, [买家会员名] TEXT, [买家支付宝账号] TEXT, [买家应付货款] DOUBLE DEFAULT 0, [买家应付邮费] DOUBLE DEFAULT 0,
    [买家支付积分] INTEGER DEFAULT 0, [总金额] DOUBLE DEFAULT 0, [返点积分] INTEGER DEFAULT 0, [买家实际支付金额] DOUBLE DEFAULT 0,
    [买家实际支付积分] INTEGER DEFAULT 0, [订单状态] TEXT, [买家留言] TEXT, [收货人姓名] TEXT, [收货地址] TEXT, [运送方式] TEXT,
    [联系电话] TEXT, [联系手机] TEXT, [订单创建时间] DATETIME, [订单付款时间] DATETIME, [SendTime] DATETIME, [宝贝标题] TEXT,
    [宝贝种类] INTEGER DEFAULT 0, [物流单号] TEXT, [物流公司] TEXT, [订单备注] TEXT, [宝贝总数量] INTEGER DEFAULT 0,
    [店铺Id] INTEGER DEFAULT 0, [店铺名称] TEXT, [邮编] TEXT, [省] TEXT, [市] TEXT, [地区] TEXT, [接单员] TEXT,
    [快递单] INTEGER DEFAULT 0, [发货单] INTEGER DEFAULT 0, [发货] INTEGER DEFAULT 0, [Visible] BIT DEFAULT 0,
    [淘宝旗标] INTEGER DEFAULT 0, [发货物流] TEXT, [快递单号] TEXT, [发票抬头] TEXT, [OrderDiscount] TEXT, [PromotionRule] TEXT,
    [IsNewAddress] BIT DEFAULT 0, [RefundStatus] TEXT, [Type] TEXT, [TBStatus] TEXT
);

CREATE TABLE IF NOT EXISTS [TBOrderDetailHistory] (
    [OrderItemId] INTEGER PRIMARY KEY AUTOINCREMENT,
    [订单编号] TEXT, [标题] TEXT, [价格] DOUBLE DEFAULT 0, [购买数量] INTEGER DEFAULT 0, [外部系统编号] TEXT, [商品属性] TEXT,
    [套餐信息] TEXT, [备注] TEXT, [订单状态] TEXT, [商家编码] TEXT, [GoodsDiscount] TEXT, [GoodsPicUrl] TEXT,
    [RefundStatus] TEXT, [OriginalTitle] TEXT, [NumIid] TEXT, [Oid] TEXT
);

CREATE TABLE IF NOT EXISTS [GoodsPic] (
    [GoodsPicUrl] TEXT, [Folder] TEXT, [FileName] TEXT
);

CREATE TABLE IF NOT EXISTS [GiftsTemplate] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [TemplateName] TEXT
);

CREATE TABLE IF NOT EXISTS [Gifts] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [货号] TEXT, [标题] TEXT, [商品属性] TEXT, [价格] DOUBLE DEFAULT 0, [购买数量] INTEGER DEFAULT 0, [备注] TEXT,
    [DeleteStatus] INTEGER DEFAULT 0, [TemplateID] INTEGER DEFAULT 0
);

CREATE TABLE IF NOT EXISTS [TempLog] (
    [AccountId] TEXT, [OrdersNum] INTEGER DEFAULT 0, [PrintDlyTimes] INTEGER DEFAULT 0, [PrintShippingTimes] INTEGER DEFAULT 0,
    [PrintPickingTimes] INTEGER DEFAULT 0, [SellGoodsNum] INTEGER DEFAULT 0, [SellMoney] DOUBLE DEFAULT 0,
    [LoginPeriod] DOUBLE DEFAULT 0, [DownloadOrderTimes] INTEGER DEFAULT 0, [DownloadOrderCount] INTEGER DEFAULT 0
);
