-- 主数据库（Data\data）的表结构与初始数据。
-- DbUpdater.UpdateAcccessDb 依此建库；已有的库缺表时补表（连同本文件为该表写入的初始数据），缺列时补列。

CREATE TABLE [AppConfig] (
  [ConfigId] INTEGER PRIMARY KEY AUTOINCREMENT,
  [CKey] NVARCHAR(255) DEFAULT '',
  [CValue] TEXT DEFAULT '',
  [ShopType] NVARCHAR(30) DEFAULT '',
  [ShopIdent] NVARCHAR(255) DEFAULT ''
);

CREATE TABLE [BlackWords] (
  [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
  [BlackWord] NVARCHAR(255) DEFAULT ''
);

CREATE TABLE [BuyerGroup] (
  [GroupId] INTEGER PRIMARY KEY AUTOINCREMENT,
  [GroupName] NVARCHAR(255) DEFAULT '',
  [GroupCondition] TEXT DEFAULT '',
  [GroupDesc] TEXT DEFAULT '',
  [BuyerCount] INTEGER DEFAULT 0,
  [UpdateTime] DATETIME,
  [ShopType] NVARCHAR(30) DEFAULT '',
  [ShopIdent] NVARCHAR(255) DEFAULT '',
  [GroupType] INTEGER DEFAULT 0
);

CREATE TABLE [CheckLog] (
  [LogId] INTEGER PRIMARY KEY AUTOINCREMENT,
  [ShopType] NVARCHAR(30) DEFAULT '',
  [ShopIdent] NVARCHAR(255) DEFAULT '',
  [TradeNo] NVARCHAR(100) DEFAULT '',
  [OrderNo] NVARCHAR(100) DEFAULT '',
  [DlyBillStatus] INTEGER DEFAULT 0,
  [ShipBillStatus] INTEGER DEFAULT 0,
  [CheckDesc] NVARCHAR(255) DEFAULT '',
  [CheckType] INTEGER DEFAULT 0,
  [CheckTime] DATETIME,
  [IsRead] BOOLEAN DEFAULT 0
);

CREATE TABLE [DeliveryBillSetting] (
  [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
  [PrintMode] NVARCHAR(50) DEFAULT 'Advance',
  [PrintPageNo] NVARCHAR(10) DEFAULT 'Y',
  [PrintBarcode] NVARCHAR(10) DEFAULT 'N',
  [DecimalPosition] NVARCHAR(10) DEFAULT '2',
  [MarginLeft] NVARCHAR(10) DEFAULT '1',
  [MarginTop] NVARCHAR(10) DEFAULT '1',
  [PaperType] NVARCHAR(10) DEFAULT '1',
  [PrintStub] NVARCHAR(10) DEFAULT 'N',
  [PageWidth] NVARCHAR(10) DEFAULT '21',
  [PageHeight] NVARCHAR(10) DEFAULT '29.7',
  [BillCountPerPage] NVARCHAR(10) DEFAULT 'Many',
  [Orientation] NVARCHAR(10) DEFAULT 'Z',
  [ShopType] NVARCHAR(30) DEFAULT '',
  [ShopIdent] NVARCHAR(255) DEFAULT ''
);

CREATE TABLE [DlyCorp] (
  [CorpId] INTEGER PRIMARY KEY AUTOINCREMENT,
  [Name] NVARCHAR(100) DEFAULT '',
  [Website] NVARCHAR(255) DEFAULT '',
  [CheckUrl] NVARCHAR(255) DEFAULT '',
  [IsReadOnly] BOOLEAN DEFAULT 0,
  [TBCode] NVARCHAR(50) DEFAULT '',
  [PPCode] NVARCHAR(50) DEFAULT '',
  [IsRecommendedTB] BOOLEAN DEFAULT 0,
  [IsOnlineTB] BOOLEAN DEFAULT 0,
  [IsOfflineTB] BOOLEAN DEFAULT 0,
  [RegDlyNo] NVARCHAR(255) DEFAULT ''
);

CREATE TABLE [Goods] (
  [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
  [ShopType] NVARCHAR(30) DEFAULT '',
  [ShopIdent] NVARCHAR(255) DEFAULT '',
  [ItemCode] NVARCHAR(50) DEFAULT '',
  [SellCode] NVARCHAR(50) DEFAULT '',
  [StockCode] NVARCHAR(50) DEFAULT '',
  [OriginalName] TEXT DEFAULT '',
  [ShortName] NVARCHAR(255) DEFAULT '',
  [PicUrl] NVARCHAR(255) DEFAULT '',
  [State] INTEGER DEFAULT 0
);

CREATE TABLE [ListFilter] (
  [FilterId] INTEGER PRIMARY KEY AUTOINCREMENT,
  [ListIdent] INTEGER DEFAULT 0,
  [Caption] NVARCHAR(255) DEFAULT '',
  [FilterString] TEXT DEFAULT ''
);

CREATE TABLE [Order] (
  [OrderId] INTEGER PRIMARY KEY AUTOINCREMENT,
  [TradeId] INTEGER DEFAULT 0,
  [OrderNo] NVARCHAR(100) DEFAULT '',
  [ItemCode] NVARCHAR(50) DEFAULT '',
  [SellCode] NVARCHAR(50) DEFAULT '',
  [StockCode] NVARCHAR(50) DEFAULT '',
  [StockAttr] TEXT DEFAULT '',
  [ItemName] TEXT DEFAULT '',
  [GoodsPicUrl] NVARCHAR(255) DEFAULT '',
  [DealPrice] DOUBLE DEFAULT 0,
  [AdjustPrice] DOUBLE DEFAULT 0,
  [DiscountFee] DOUBLE DEFAULT 0,
  [DealCount] INTEGER DEFAULT 0,
  [RefundState] NVARCHAR(50) DEFAULT '',
  [RefundStateDesc] NVARCHAR(100) DEFAULT '',
  [OriginalName] TEXT DEFAULT '',
  [ItemMeal] TEXT DEFAULT '',
  [Status] NVARCHAR(50) DEFAULT ''
);

CREATE TABLE [OrderHistory] (
  [OrderId] INTEGER PRIMARY KEY,
  [TradeId] INTEGER DEFAULT 0,
  [OrderNo] NVARCHAR(100) DEFAULT '',
  [ItemCode] NVARCHAR(50) DEFAULT '',
  [SellCode] NVARCHAR(50) DEFAULT '',
  [StockCode] NVARCHAR(50) DEFAULT '',
  [StockAttr] TEXT DEFAULT '',
  [ItemName] TEXT DEFAULT '',
  [GoodsPicUrl] NVARCHAR(255) DEFAULT '',
  [DealPrice] DOUBLE DEFAULT 0,
  [AdjustPrice] DOUBLE DEFAULT 0,
  [DiscountFee] DOUBLE DEFAULT 0,
  [DealCount] INTEGER DEFAULT 0,
  [RefundState] NVARCHAR(50) DEFAULT '',
  [RefundStateDesc] NVARCHAR(100) DEFAULT '',
  [OriginalName] TEXT DEFAULT '',
  [ItemMeal] TEXT DEFAULT '',
  [Status] NVARCHAR(50) DEFAULT ''
);

CREATE TABLE [PrintItemTrans] (
  [ItemId] INTEGER PRIMARY KEY,
  [DataField] NVARCHAR(50) DEFAULT '',
  [TplItem] NVARCHAR(255) DEFAULT '',
  [ShopType] NVARCHAR(30) DEFAULT ''
);

CREATE TABLE [ProductPos] (
  [pos_id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [bn] NVARCHAR(50) DEFAULT '',
  [pos] NVARCHAR(50) DEFAULT ''
);

CREATE TABLE [PromotionLogs] (
  [LogId] INTEGER PRIMARY KEY AUTOINCREMENT,
  [GroupId] INTEGER DEFAULT 0,
  [PromotionTime] DATETIME,
  [SMSContent] TEXT DEFAULT '',
  [SMSTemplateId] INTEGER DEFAULT 0,
  [BuyerCount] INTEGER DEFAULT 0
);

CREATE TABLE [Rules] (
  [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
  [ProvinceName] NVARCHAR(50) DEFAULT '',
  [CityName] NVARCHAR(50) DEFAULT '',
  [AreaName] NVARCHAR(50) DEFAULT '',
  [SurfaceName] NVARCHAR(255) DEFAULT '',
  [Priority] INTEGER DEFAULT 0,
  [NoSendAdd] TEXT DEFAULT '',
  [DeleteStatus] INTEGER DEFAULT 0
);

CREATE TABLE [SaasStat] (
  [SaasStatId] INTEGER PRIMARY KEY AUTOINCREMENT,
  [Date] NVARCHAR(10) DEFAULT '',
  [BindingShopNum] INTEGER DEFAULT 0,
  [ShopexID] NVARCHAR(100) DEFAULT '',
  [Mobile] NVARCHAR(50) DEFAULT ''
);

CREATE TABLE [SaasStatShop] (
  [SaasStatShopId] INTEGER PRIMARY KEY AUTOINCREMENT,
  [SaasStatId] INTEGER DEFAULT 0,
  [ShopType] NVARCHAR(30) DEFAULT '',
  [ShopIdent] NVARCHAR(255) DEFAULT '',
  [LoginTimes] INTEGER DEFAULT 0,
  [NumberCountSMSSend] INTEGER DEFAULT 0,
  [ShopCategory] NVARCHAR(100) DEFAULT '',
  [ShopName] NVARCHAR(255) DEFAULT '',
  [PrintDlyTimes] INTEGER DEFAULT 0,
  [DownloadOrderCount] INTEGER DEFAULT 0
);

CREATE TABLE [SaasStatRule] (
  [SaasStatShopId] INTEGER DEFAULT 0,
  [rule_id] INTEGER DEFAULT 0,
  [rule_name] NVARCHAR(255) DEFAULT '',
  [sendmembercount] INTEGER DEFAULT 0,
  [sendtime] DATETIME,
  [sendcontent] TEXT DEFAULT ''
);

CREATE TABLE [ShippingSetting] (
  [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
  [OrderNum] BOOLEAN DEFAULT 1,
  [SendTime] BOOLEAN DEFAULT 1,
  [BuyerName] BOOLEAN DEFAULT 1,
  [BuyerID] BOOLEAN DEFAULT 1,
  [BuyerPhone] BOOLEAN DEFAULT 1,
  [BuyerTelephone] BOOLEAN DEFAULT 1,
  [BuyerAdd] BOOLEAN DEFAULT 1,
  [BuyerMessage] BOOLEAN DEFAULT 1,
  [SellerName] BOOLEAN DEFAULT 1,
  [SellerID] BOOLEAN DEFAULT 1,
  [SellerPhone] BOOLEAN DEFAULT 1,
  [SellerTelephone] BOOLEAN DEFAULT 1,
  [SellerAdd] BOOLEAN DEFAULT 1,
  [SellerMessage] BOOLEAN DEFAULT 1,
  [MerchandiseIndex] BOOLEAN DEFAULT 1,
  [MerchandiseNum] BOOLEAN DEFAULT 1,
  [MerchandiseCount] BOOLEAN DEFAULT 1,
  [MerchandiseName] BOOLEAN DEFAULT 1,
  [MerchandiseAtt] BOOLEAN DEFAULT 1,
  [MerchandisePrice] BOOLEAN DEFAULT 1,
  [MerchandisePostPrice] BOOLEAN DEFAULT 1,
  [MerchandiseAllPrice] BOOLEAN DEFAULT 1,
  [MerchandiseAllCount] BOOLEAN DEFAULT 1,
  [MerchandiseAllPostPrice] BOOLEAN DEFAULT 1,
  [MerchandiseAllDisCount] BOOLEAN DEFAULT 1,
  [MerchandiseAllPostAndAllPrice] BOOLEAN DEFAULT 1,
  [MerchandiseDiscount] BOOLEAN DEFAULT 1,
  [MerchandisePic] BOOLEAN DEFAULT 0,
  [ShopName] BOOLEAN DEFAULT 1,
  [ShopURL] BOOLEAN DEFAULT 1,
  [Destination] BOOLEAN DEFAULT 1,
  [TitleSize] INTEGER,
  [ContentSize] INTEGER,
  [DlyCompany] BOOLEAN DEFAULT 1,
  [DlyNum] BOOLEAN DEFAULT 1,
  [CodFee] BOOLEAN DEFAULT 0,
  [ShopType] NVARCHAR(30) DEFAULT '',
  [ShopIdent] NVARCHAR(255) DEFAULT '',
  [InvoiceTitle] BOOLEAN DEFAULT 0,
  [QRCode] BOOLEAN DEFAULT 0
);

CREATE TABLE [Shop] (
  [ShopId] INTEGER PRIMARY KEY AUTOINCREMENT,
  [ShopType] NVARCHAR(30) DEFAULT '',
  [ShopIdent] NVARCHAR(255) DEFAULT '',
  [ShopName] NVARCHAR(255) DEFAULT '',
  [ShopUrl] NVARCHAR(255) DEFAULT '',
  [ShopState] NVARCHAR(50) DEFAULT '',
  [ShopCity] NVARCHAR(50) DEFAULT '',
  [ShopDistrict] NVARCHAR(50) DEFAULT '',
  [ShopAddress] NVARCHAR(255) DEFAULT '',
  [SenderName] NVARCHAR(100) DEFAULT '',
  [SenderMobile] NVARCHAR(100) DEFAULT '',
  [SenderPhone] NVARCHAR(100) DEFAULT '',
  [SenderZip] NVARCHAR(20) DEFAULT '',
  [ApiLicence] TEXT DEFAULT '',
  [FilterWords] TEXT DEFAULT '',
  [FilterOrderTaker] BOOLEAN DEFAULT 0,
  [OrderTakerPrefix] NVARCHAR(50) DEFAULT '',
  [OrderTakerSuffix] NVARCHAR(50) DEFAULT '',
  [LastDownloadTrade] DATETIME,
  [LastDownloadGoods] DATETIME,
  [RefreshTime] DATETIME,
  [ShopCategory] NVARCHAR(100) DEFAULT '',
  [CreateTime] DATETIME,
  [SellerId] INTEGER DEFAULT 0,
  [QRCodeUrl] NVARCHAR(255) DEFAULT ''
);

CREATE TABLE [SMSent] (
  [SendId] INTEGER PRIMARY KEY AUTOINCREMENT,
  [Type] INTEGER DEFAULT 0,
  [RecName] NVARCHAR(100) DEFAULT '',
  [RecMobile] NVARCHAR(50) DEFAULT '',
  [Content] TEXT DEFAULT '',
  [SMSTemplateId] INTEGER DEFAULT 0,
  [SendTime] DATETIME,
  [GroupLogId] INTEGER DEFAULT 0
);

CREATE TABLE [SMSentTrade] (
  [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
  [SendId] INTEGER DEFAULT 0,
  [ShopType] NVARCHAR(30) DEFAULT '',
  [ShopIdent] NVARCHAR(255) DEFAULT '',
  [TradeNo] NVARCHAR(100) DEFAULT ''
);

CREATE TABLE [SMSPassport] (
  [KeyId] INTEGER PRIMARY KEY AUTOINCREMENT,
  [Owner] NVARCHAR(100) DEFAULT '',
  [Email] NVARCHAR(100) DEFAULT '',
  [Phone] NVARCHAR(50) DEFAULT '',
  [Mobile] NVARCHAR(50) DEFAULT '',
  [State] NVARCHAR(50) DEFAULT '',
  [City] NVARCHAR(50) DEFAULT '',
  [Address] NVARCHAR(255) DEFAULT '',
  [ZipCode] NVARCHAR(20) DEFAULT '',
  [PassportId] NVARCHAR(100) DEFAULT '',
  [Password] NVARCHAR(100) DEFAULT '',
  [WW] NVARCHAR(100) DEFAULT '',
  [QQ] NVARCHAR(50) DEFAULT ''
);

CREATE TABLE [SMSTemplate] (
  [SMSTemplateId] INTEGER PRIMARY KEY AUTOINCREMENT,
  [Caption] NVARCHAR(100) DEFAULT '',
  [Type] INTEGER DEFAULT 0,
  [Content] TEXT DEFAULT '',
  [IsDefault] BOOLEAN DEFAULT 0
);

CREATE TABLE [TdAuth] (
  [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
  [LicId] NVARCHAR(100) DEFAULT '',
  [Token] NVARCHAR(255) DEFAULT '',
  [NodeId] NVARCHAR(100) DEFAULT '',
  [Mac] NVARCHAR(100) DEFAULT '',
  [TaoPaiNum] INTEGER DEFAULT 0,
  [DuoPaiNum] INTEGER DEFAULT 0,
  [DuoTaoNum] INTEGER DEFAULT 0,
  [OnlineTime] DOUBLE DEFAULT 0,
  [Serial] DOUBLE DEFAULT 0
);

CREATE TABLE [TdShops] (
  [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
  [LicId] NVARCHAR(100) DEFAULT '',
  [Token] NVARCHAR(255) DEFAULT '',
  [NodeId] NVARCHAR(100) DEFAULT '',
  [ShopType] NVARCHAR(30) DEFAULT '',
  [ShopIdent] NVARCHAR(255) DEFAULT '',
  [ChatAccount] NVARCHAR(100) DEFAULT '',
  [ShopName] NVARCHAR(255) DEFAULT '',
  [ShopUrl] NVARCHAR(255) DEFAULT '',
  [ShopCategoryId] NVARCHAR(50) DEFAULT '',
  [ShopCategory] NVARCHAR(100) DEFAULT '',
  [SellerRank] NVARCHAR(50) DEFAULT '',
  [TradeNum] DOUBLE DEFAULT 0,
  [CreditNum] DOUBLE DEFAULT 0,
  [SellerRate] NVARCHAR(50) DEFAULT '',
  [CreateTime] DATETIME,
  [Area] NVARCHAR(100) DEFAULT '',
  [Favorite] NVARCHAR(50) DEFAULT '',
  [IsGlobal] NVARCHAR(10) DEFAULT '',
  [IsMall] NVARCHAR(10) DEFAULT '',
  [IsJoinCA] NVARCHAR(10) DEFAULT '',
  [GoodsNum] DOUBLE DEFAULT 0,
  [Email] NVARCHAR(100) DEFAULT ''
);

CREATE TABLE [TdShopTempLog] (
  [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
  [ShopType] NVARCHAR(30) DEFAULT '',
  [ShopIdent] NVARCHAR(255) DEFAULT '',
  [PrintDlyTimes] INTEGER DEFAULT 0,
  [PrintShippingTimes] INTEGER DEFAULT 0,
  [PrintPickingTimes] INTEGER DEFAULT 0,
  [DlyTimes] INTEGER DEFAULT 0,
  [OrdersNum] INTEGER DEFAULT 0,
  [SellGoodsNum] INTEGER DEFAULT 0,
  [SellMoney] DOUBLE DEFAULT 0,
  [DownloadOrderTimes] INTEGER DEFAULT 0,
  [DownloadOrderCount] INTEGER DEFAULT 0,
  [Serial] DOUBLE DEFAULT 0
);

CREATE TABLE [Trade] (
  [TradeId] INTEGER PRIMARY KEY AUTOINCREMENT,
  [TradeNo] NVARCHAR(100) DEFAULT '',
  [ShopType] NVARCHAR(30) DEFAULT '',
  [ShopIdent] NVARCHAR(255) DEFAULT '',
  [BuyerIdent] NVARCHAR(255) DEFAULT '',
  [BuyerName] NVARCHAR(255) DEFAULT '',
  [BuyerRemark] TEXT DEFAULT '',
  [ReceiverState] NVARCHAR(50) DEFAULT '',
  [ReceiverCity] NVARCHAR(50) DEFAULT '',
  [ReceiverDistrict] NVARCHAR(50) DEFAULT '',
  [ReceiverAddress] TEXT DEFAULT '',
  [ReceiverMobile] NVARCHAR(100) DEFAULT '',
  [ReceiverName] NVARCHAR(100) DEFAULT '',
  [ReceiverPhone] NVARCHAR(100) DEFAULT '',
  [ReceiverZip] NVARCHAR(20) DEFAULT '',
  [ComboInfo] TEXT DEFAULT '',
  [SellerFlag] INTEGER DEFAULT 0,
  [SellerRemark] TEXT DEFAULT '',
  [TradeRemark] TEXT DEFAULT '',
  [State] NVARCHAR(50) DEFAULT '',
  [StateDesc] NVARCHAR(100) DEFAULT '',
  [Type] NVARCHAR(50) DEFAULT '',
  [TypeDesc] NVARCHAR(100) DEFAULT '',
  [CreateTime] DATETIME,
  [LastUpdateTime] DATETIME,
  [EndTime] DATETIME,
  [PayTime] DATETIME,
  [ConsignTime] DATETIME,
  [InvoiceTitle] NVARCHAR(255) DEFAULT '',
  [InvoiceContent] TEXT DEFAULT '',
  [TransportType] NVARCHAR(50) DEFAULT '',
  [WuliuId] NVARCHAR(100) DEFAULT '',
  [DiscountFee] DOUBLE DEFAULT 0,
  [PayFeePoint] DOUBLE DEFAULT 0,
  [PayFeeTicket] DOUBLE DEFAULT 0,
  [PayFeeTotal] DOUBLE DEFAULT 0,
  [PostFee] DOUBLE DEFAULT 0,
  [TotalCash] DOUBLE DEFAULT 0,
  [SellerRecvRefund] DOUBLE DEFAULT 0,
  [BuyerRecvRefund] DOUBLE DEFAULT 0,
  [GoodsAmount] INTEGER DEFAULT 0,
  [PrintNo] NVARCHAR(50) DEFAULT '',
  [DlyBillStatus] INTEGER DEFAULT 0,
  [ShipBillStatus] INTEGER DEFAULT 0,
  [ShipStatus] INTEGER DEFAULT 0,
  [DlyCorpCode] NVARCHAR(50) DEFAULT '',
  [DlyCorp] NVARCHAR(100) DEFAULT '',
  [DlyBillNo] NVARCHAR(100) DEFAULT '',
  [DlyForm] NVARCHAR(255) DEFAULT '',
  [ColorMark] INTEGER DEFAULT 0,
  [GoodsTitle] TEXT DEFAULT '',
  [OrderTaker] NVARCHAR(100) DEFAULT '',
  [Visible] BOOLEAN DEFAULT 1,
  [BuyerEmail] NVARCHAR(255) DEFAULT '',
  [GoodsMoney] DOUBLE DEFAULT 0,
  [RefundStatus] INTEGER DEFAULT 0,
  [CodFee] DOUBLE DEFAULT 0,
  [Memo1] TEXT DEFAULT '',
  [Memo2] TEXT DEFAULT '',
  [Source] INTEGER DEFAULT 0,
  [CodStatus] NVARCHAR(50) DEFAULT '',
  [CodId] NVARCHAR(100) DEFAULT '',
  [RegionId] INTEGER DEFAULT 0
);

CREATE TABLE [TradeHistory] (
  [TradeId] INTEGER PRIMARY KEY,
  [TradeNo] NVARCHAR(100) DEFAULT '',
  [ShopType] NVARCHAR(30) DEFAULT '',
  [ShopIdent] NVARCHAR(255) DEFAULT '',
  [BuyerIdent] NVARCHAR(255) DEFAULT '',
  [BuyerName] NVARCHAR(255) DEFAULT '',
  [BuyerRemark] TEXT DEFAULT '',
  [BuyerEmail] NVARCHAR(255) DEFAULT '',
  [ReceiverState] NVARCHAR(50) DEFAULT '',
  [ReceiverCity] NVARCHAR(50) DEFAULT '',
  [ReceiverDistrict] NVARCHAR(50) DEFAULT '',
  [ReceiverAddress] TEXT DEFAULT '',
  [ReceiverMobile] NVARCHAR(100) DEFAULT '',
  [ReceiverName] NVARCHAR(100) DEFAULT '',
  [ReceiverPhone] NVARCHAR(100) DEFAULT '',
  [ReceiverZip] NVARCHAR(20) DEFAULT '',
  [ComboInfo] TEXT DEFAULT '',
  [SellerFlag] INTEGER DEFAULT 0,
  [SellerRemark] TEXT DEFAULT '',
  [TradeRemark] TEXT DEFAULT '',
  [State] NVARCHAR(50) DEFAULT '',
  [StateDesc] NVARCHAR(100) DEFAULT '',
  [Type] NVARCHAR(50) DEFAULT '',
  [TypeDesc] NVARCHAR(100) DEFAULT '',
  [CreateTime] DATETIME,
  [LastUpdateTime] DATETIME,
  [EndTime] DATETIME,
  [PayTime] DATETIME,
  [ConsignTime] DATETIME,
  [InvoiceTitle] NVARCHAR(255) DEFAULT '',
  [InvoiceContent] TEXT DEFAULT '',
  [TransportType] NVARCHAR(50) DEFAULT '',
  [WuliuId] NVARCHAR(100) DEFAULT '',
  [DiscountFee] DOUBLE DEFAULT 0,
  [PayFeePoint] DOUBLE DEFAULT 0,
  [PayFeeTicket] DOUBLE DEFAULT 0,
  [PayFeeTotal] DOUBLE DEFAULT 0,
  [PostFee] DOUBLE DEFAULT 0,
  [TotalCash] DOUBLE DEFAULT 0,
  [SellerRecvRefund] DOUBLE DEFAULT 0,
  [BuyerRecvRefund] DOUBLE DEFAULT 0,
  [GoodsAmount] INTEGER DEFAULT 0,
  [GoodsMoney] DOUBLE DEFAULT 0,
  [PrintNo] NVARCHAR(50) DEFAULT '',
  [DlyBillStatus] INTEGER DEFAULT 0,
  [ShipBillStatus] INTEGER DEFAULT 0,
  [ShipStatus] INTEGER DEFAULT 0,
  [DlyCorpCode] NVARCHAR(50) DEFAULT '',
  [DlyCorp] NVARCHAR(100) DEFAULT '',
  [DlyBillNo] NVARCHAR(100) DEFAULT '',
  [DlyForm] NVARCHAR(255) DEFAULT '',
  [ColorMark] INTEGER DEFAULT 0,
  [GoodsTitle] TEXT DEFAULT '',
  [OrderTaker] NVARCHAR(100) DEFAULT '',
  [Visible] BOOLEAN DEFAULT 1,
  [RefundStatus] INTEGER DEFAULT 0,
  [CodFee] DOUBLE DEFAULT 0,
  [Memo1] TEXT DEFAULT '',
  [Memo2] TEXT DEFAULT ''
);

CREATE TABLE [UserKDForms] (
  [UserFormId] INTEGER PRIMARY KEY AUTOINCREMENT,
  [FormName] NVARCHAR(255) DEFAULT '' UNIQUE ON CONFLICT REPLACE,
  [PrinterName] NVARCHAR(255) DEFAULT '',
  [DeleteStatus] INTEGER DEFAULT 0,
  [DlyCorpId] INTEGER DEFAULT 0,
  [MatchKeyword] NVARCHAR(255) DEFAULT ''
);

-- 初始数据
INSERT INTO [UserKDForms] ([FormName], [PrinterName], [DeleteStatus], [DlyCorpId], [MatchKeyword]) VALUES ('Default', '', 0, 0, '');

INSERT INTO [AppConfig] ([CKey], [CValue], [ShopType], [ShopIdent]) VALUES ('__KDS.LRMargin__', '0', '', '');
INSERT INTO [AppConfig] ([CKey], [CValue], [ShopType], [ShopIdent]) VALUES ('__KDS.UDMargin__', '0', '', '');
INSERT INTO [AppConfig] ([CKey], [CValue], [ShopType], [ShopIdent]) VALUES ('__KDS.AutoNewline__', 'N', '', '');

INSERT INTO [DlyCorp] ([Name], [Website], [CheckUrl], [IsReadOnly], [TBCode], [PPCode], [IsRecommendedTB], [IsOnlineTB], [IsOfflineTB], [RegDlyNo]) VALUES ('EMS', 'http://www.ems.com.cn', '', 1, 'EMS', 'EMS', 1, 1, 1, '^[A-Z]{2}[0-9]{9}[A-Z]{2}$');
INSERT INTO [DlyCorp] ([Name], [Website], [CheckUrl], [IsReadOnly], [TBCode], [PPCode], [IsRecommendedTB], [IsOnlineTB], [IsOfflineTB], [RegDlyNo]) VALUES ('顺丰速运', 'http://www.sf-express.com', '', 1, 'SF', 'SF', 1, 1, 1, '^[0-9]{12}$');
INSERT INTO [DlyCorp] ([Name], [Website], [CheckUrl], [IsReadOnly], [TBCode], [PPCode], [IsRecommendedTB], [IsOnlineTB], [IsOfflineTB], [RegDlyNo]) VALUES ('申通快递', 'http://www.sto.cn', '', 1, 'STO', 'STO', 1, 1, 1, '^[0-9]{12}$');
INSERT INTO [DlyCorp] ([Name], [Website], [CheckUrl], [IsReadOnly], [TBCode], [PPCode], [IsRecommendedTB], [IsOnlineTB], [IsOfflineTB], [RegDlyNo]) VALUES ('圆通速递', 'http://www.yto.net.cn', '', 1, 'YTO', 'YTO', 1, 1, 1, '^[A-Za-z0-9]{10}$');
INSERT INTO [DlyCorp] ([Name], [Website], [CheckUrl], [IsReadOnly], [TBCode], [PPCode], [IsRecommendedTB], [IsOnlineTB], [IsOfflineTB], [RegDlyNo]) VALUES ('中通快递', 'http://www.zto.cn', '', 1, 'ZTO', 'ZTO', 1, 1, 1, '^[0-9]{12}$');
INSERT INTO [DlyCorp] ([Name], [Website], [CheckUrl], [IsReadOnly], [TBCode], [PPCode], [IsRecommendedTB], [IsOnlineTB], [IsOfflineTB], [RegDlyNo]) VALUES ('韵达快递', 'http://www.yundaex.com', '', 1, 'YUNDA', 'YUNDA', 1, 1, 1, '^[0-9]{13}$');
