using System;

namespace Garroren.Model
{
    /// <summary>
    /// 交易（订单主表）。Visible 默认为 true，Memo1、Memo2 默认为空串。
    /// </summary>
    public class TradeInfo
    {
        #region Model
        public TradeInfo()
        {
            Visible = true;
            Memo1 = "";
            Memo2 = "";
        }

        /// <summary>
        /// 交易编号（自增）
        /// </summary>
        public int TradeId { get; set; }

        /// <summary>
        /// 交易编号
        /// </summary>
        public string TradeNo { get; set; }

        /// <summary>
        /// 店铺类型
        /// </summary>
        public string ShopType { get; set; }

        /// <summary>
        /// 店铺标识
        /// </summary>
        public string ShopIdent { get; set; }

        /// <summary>
        /// 买家标识
        /// </summary>
        public string BuyerIdent { get; set; }

        /// <summary>
        /// 买家昵称
        /// </summary>
        public string BuyerName { get; set; }

        /// <summary>
        /// 买家留言
        /// </summary>
        public string BuyerRemark { get; set; }

        public string BuyerEmail { get; set; }

        /// <summary>
        /// 收货省份
        /// </summary>
        public string ReceiverState { get; set; }

        /// <summary>
        /// 收货城市
        /// </summary>
        public string ReceiverCity { get; set; }

        /// <summary>
        /// 收货区县
        /// </summary>
        public string ReceiverDistrict { get; set; }

        /// <summary>
        /// 收货地址
        /// </summary>
        public string ReceiverAddress { get; set; }

        /// <summary>
        /// 收货人手机
        /// </summary>
        public string ReceiverMobile { get; set; }

        /// <summary>
        /// 收货人
        /// </summary>
        public string ReceiverName { get; set; }

        /// <summary>
        /// 收货人电话
        /// </summary>
        public string ReceiverPhone { get; set; }

        /// <summary>
        /// 邮编
        /// </summary>
        public string ReceiverZip { get; set; }

        public string ComboInfo { get; set; }

        /// <summary>
        /// 卖家旗帜
        /// </summary>
        public int SellerFlag { get; set; }

        /// <summary>
        /// 卖家备注
        /// </summary>
        public string SellerRemark { get; set; }

        public string TradeRemark { get; set; }

        /// <summary>
        /// 交易状态
        /// </summary>
        public string State { get; set; }

        public string StateDesc { get; set; }

        public string Type { get; set; }

        public string TypeDesc { get; set; }

        /// <summary>
        /// 下单时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        public DateTime LastUpdateTime { get; set; }

        public DateTime EndTime { get; set; }

        /// <summary>
        /// 付款时间
        /// </summary>
        public DateTime PayTime { get; set; }

        /// <summary>
        /// 发货时间
        /// </summary>
        public DateTime ConsignTime { get; set; }

        /// <summary>
        /// 发票抬头
        /// </summary>
        public string InvoiceTitle { get; set; }

        public string InvoiceContent { get; set; }

        public string TransportType { get; set; }

        public string WuliuId { get; set; }

        public double DiscountFee { get; set; }

        public double PayFeePoint { get; set; }

        public double PayFeeTicket { get; set; }

        public double PayFeeTotal { get; set; }

        /// <summary>
        /// 运费
        /// </summary>
        public double PostFee { get; set; }

        public double TotalCash { get; set; }

        public double SellerRecvRefund { get; set; }

        public double BuyerRecvRefund { get; set; }

        /// <summary>
        /// 商品数量
        /// </summary>
        public int GoodsAmount { get; set; }

        /// <summary>
        /// 商品金额
        /// </summary>
        public double GoodsMoney { get; set; }

        /// <summary>
        /// 打印批次号
        /// </summary>
        public string PrintNo { get; set; }

        /// <summary>
        /// 快递单打印状态
        /// </summary>
        public int DlyBillStatus { get; set; }

        /// <summary>
        /// 发货单打印状态
        /// </summary>
        public int ShipBillStatus { get; set; }

        /// <summary>
        /// 发货状态
        /// </summary>
        public int ShipStatus { get; set; }

        public string DlyCorpCode { get; set; }

        /// <summary>
        /// 物流公司
        /// </summary>
        public string DlyCorp { get; set; }

        /// <summary>
        /// 运单号
        /// </summary>
        public string DlyBillNo { get; set; }

        /// <summary>
        /// 快递单模板
        /// </summary>
        public string DlyForm { get; set; }

        public int ColorMark { get; set; }

        public string GoodsTitle { get; set; }

        public string OrderTaker { get; set; }

        public bool Visible { get; set; }

        public int RefundStatus { get; set; }

        /// <summary>
        /// 货到付款服务费
        /// </summary>
        public double CodFee { get; set; }

        /// <summary>
        /// 备注1
        /// </summary>
        public string Memo1 { get; set; }

        /// <summary>
        /// 备注2
        /// </summary>
        public string Memo2 { get; set; }

        /// <summary>
        /// 订单来源，见 TradeSource
        /// </summary>
        public short Source { get; set; }

        /// <summary>
        /// 货到付款状态
        /// </summary>
        public string CodStatus { get; set; }

        public string CodId { get; set; }

        /// <summary>
        /// 收货地区编号
        /// </summary>
        public long RegionId { get; set; }

        /// <summary>
        /// 已发短信次数
        /// </summary>
        public int SendSMSTimes { get; set; }

        /// <summary>
        /// 子订单商家编码，以“；”分隔
        /// </summary>
        public string GoodsSellCode { get; set; }

        /// <summary>
        /// 子订单属性，以“；”分隔
        /// </summary>
        public string GoodsAttr { get; set; }

        /// <summary>
        /// 打印用的商品描述
        /// </summary>
        public string OrderGoodsDesc { get; set; }

        /// <summary>
        /// 列表中是否选中
        /// </summary>
        public bool IsSelected { get; set; }

        /// <summary>
        /// 可达状态：0 未检测，1 可达，2 部分可达，3 未知
        /// </summary>
        public int Reachable { get; set; }

        /// <summary>
        /// 合并后的总运费
        /// </summary>
        public double TotalPostFee { get; set; }

        /// <summary>
        /// 合并状态，2 表示不参与合并
        /// </summary>
        public int MergeStatus { get; set; }

        /// <summary>
        /// 买家是否在黑名单中
        /// </summary>
        public bool IsBlack { get; set; }

        /// <summary>
        /// 旺旺图标：1 淘宝，0 拍拍，255 无
        /// </summary>
        public int IMImage { get; set; }

        public string BuyerAddress { get; set; }
        #endregion Model

        /// <summary>
        /// 父订单编号（拆分出的订单指向原订单，不保存）
        /// </summary>
        public string ParentTradeNo { get; set; }

        #region 列表显示
        /// <summary>
        /// 下单时间，未设置时为空（列格式 yy-MM-dd HH:mm）
        /// </summary>
        public DateTime? CreateTimeText
        {
            get { return CreateTime == DateTime.MinValue || CreateTime == DateTime.MaxValue ? (DateTime?)null : CreateTime; }
        }

        public string PayTimeText { get { return TimeText(PayTime); } }

        public string ConsignTimeText { get { return TimeText(ConsignTime); } }

        public string EndTimeText { get { return TimeText(EndTime); } }

        public string LastUpdateTimeText { get { return TimeText(LastUpdateTime); } }

        /// <summary>
        /// 付款时长：付款至今，未付款时为空
        /// </summary>
        public string PayTimes
        {
            get
            {
                if (TimeText(PayTime) == "") return "";
                TimeSpan span = DateTime.Now - PayTime;
                return span.Days > 0 ? string.Format("{0}天{1}小时", span.Days, span.Hours) : string.Format("{0}小时{1}分", span.Hours, span.Minutes);
            }
        }

        /// <summary>
        /// 运送类型：淘宝 free/post/express/ems，拍拍 0 快递 1 平邮 2 EMS 3 货运 4 其他
        /// </summary>
        public string TransportTypeText
        {
            get
            {
                switch ((TransportType ?? "").ToLower())
                {
                    case "free": return "卖家承担运费";
                    case "express": case "0": return "快递";
                    case "post": case "1": return "平邮";
                    case "ems": case "2": return "EMS";
                    case "3": return "货运";
                    case "4": return "其他";
                    default: return TransportType;
                }
            }
        }

        /// <summary>
        /// 店铺类型的中文名
        /// </summary>
        public string ShopTypeText
        {
            get { return GetShopTypeText(ShopType); }
        }

        /// <summary>
        /// 店铺类型的中文名（交易、短信、检查日志、买家分组的列表与 ShopTypeInfo.ShopType2Cn 共用）
        /// </summary>
        public static string GetShopTypeText(string shopType)
        {
            switch ((shopType ?? "").ToUpper())
            {
                case "TAOBAO": return "淘宝";
                case "PAIPAI": return "拍拍";
                case "QQBUY": return "QQ网购";
                case "TBFX": return "淘宝分销";
                case "KQ": return "跨启";
                case "LASHOU": return "拉手";
                case "MANZUO": return "满座";
                case "24QUAN": return "24券";
                default: return shopType;
            }
        }

        public string IsBlackText { get { return IsBlack ? "是" : ""; } }

        /// <summary>
        /// 发货通知：0 未发送，1 已发送
        /// </summary>
        public int SendSMSFlag { get { return SendSMSTimes > 0 ? 1 : 0; } }

        /// <summary>
        /// 物流检测结果，见 Reachable
        /// </summary>
        public string ReachableDesc
        {
            get
            {
                switch (Reachable)
                {
                    case 1: return "可达";
                    case 2: return "部分可达";
                    case 3: return "未知";
                    default: return "";
                }
            }
        }

        /// <summary>
        /// 时间文本，未设置（最小、最大值）时为空
        /// </summary>
        private static string TimeText(DateTime time)
        {
            return time == DateTime.MinValue || time == DateTime.MaxValue ? "" : time.ToString("yyyy-MM-dd HH:mm:ss");
        }
        #endregion 列表显示
    }
}
