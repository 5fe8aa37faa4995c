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
        /// 可达状态：1 可达，2 不可达，3 未知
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
    }
}
