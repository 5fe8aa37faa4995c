using System;

namespace LorbeTix.Data
{
    /// <summary>
    /// 买家信息
    /// </summary>
    public class BuyerInfo
    {
        /// <summary>
        /// CreateTime stays DateTime.MinValue and numbers stay 0 until set.
        /// </summary>
        public BuyerInfo()
        {
            // SMSContent starts empty rather than null, unlike the other string properties, so
            // text can be appended without a null check.
            this.SMSContent = "";
        }
        /// <summary>
        /// 店铺(平台)类型
        /// </summary>
        public string ShopType { get; set; }

        /// <summary>
        /// 店铺(平台)唯一标识
        /// </summary>
        public string ShopIdent { get; set; }

        /// <summary>
        /// 买家唯一标识
        /// </summary>
        public string BuyerIdent { get; set; }

        /// <summary>
        /// 收件人姓名
        /// </summary>
        public string ReceiverName { get; set; }

        /// <summary>
        /// 收件人手机
        /// </summary>
        public string ReceiverMobile { get; set; }

        /// <summary>
        /// 买家邮箱
        /// </summary>
        public string BuyerEmail { get; set; }

        /// <summary>
        /// 省份
        /// </summary>
        public string ReceiverState { get; set; }

        /// <summary>
        /// 城市
        /// </summary>
        public string ReceiverCity { get; set; }

        /// <summary>
        /// 区
        /// </summary>
        public string ReceiverDistrict { get; set; }

        /// <summary>
        /// 街道地址
        /// </summary>
        public string ReceiverAddress { get; set; }

        /// <summary>
        /// 收件人完相地址
        /// </summary>
        public string FullReceiverAddress
        {
            // Parts are joined with no separator and null parts count as empty, e.g. "Zhejiang",
            // "Hangzhou", null, "Road 1" gives "ZhejiangHangzhouRoad 1".
            get { return ReceiverState + ReceiverCity + ReceiverDistrict + ReceiverAddress; } 
        }

        /// <summary>
        /// 订单次数
        /// </summary>
        public int OrderTimes { get; set; }

        /// <summary>
        /// 消费金额
        /// </summary>
        public double TotalMoney { get; set; }

        /// <summary>
        /// 买家首次下单时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        public string SMSContent { get; set; }
    }
}
