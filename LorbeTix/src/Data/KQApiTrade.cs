using System;

namespace LorbeTix.Data
{
    /// <summary>
    /// 卡券接口 api/trades 返回的一条订单（JSON 反序列化用）。
    /// Status：0 待审核，1 审核通过，2 审核不通过，3 已发货；Type：1 特殊订单，其它为一般订单。
    /// </summary>
    public class KQApiTrade
    {
        /// <summary>
        /// 订单ID
        /// </summary>
        public long TradeId { get; set; }

        /// <summary>
        /// 卡号，作为本地订单号
        /// </summary>
        public string CardNO { get; set; }

        /// <summary>
        /// 卡名称
        /// </summary>
        public string CardName { get; set; }

        /// <summary>
        /// 面值
        /// </summary>
        public decimal Denomination { get; set; }

        /// <summary>
        /// 商品
        /// </summary>
        public string Goods { get; set; }

        /// <summary>
        /// 订单状态
        /// </summary>
        public byte Status { get; set; }

        /// <summary>
        /// 订单类型
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// 审核说明
        /// </summary>
        public string CheckDesc { get; set; }

        /// <summary>
        /// 订单备注
        /// </summary>
        public string TradeMemo { get; set; }

        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 发货时间，未发货时为空
        /// </summary>
        public DateTime? ConsignTime { get; set; }

        /// <summary>
        /// 期望收货日期
        /// </summary>
        public DateTime ExpectRecDate { get; set; }

        /// <summary>
        /// 物流公司
        /// </summary>
        public string DlyCorp { get; set; }

        /// <summary>
        /// 物流单号
        /// </summary>
        public string DlyNO { get; set; }

        #region 收货人

        public string RecName { get; set; }
        public string RecPhone { get; set; }
        public string RecMobile { get; set; }
        public string RecZipCode { get; set; }
        public string RecState { get; set; }
        public string RecCity { get; set; }
        public string RecDistrict { get; set; }
        public string RecAddress { get; set; }
        public string RecMemo { get; set; }

        #endregion
    }
}
