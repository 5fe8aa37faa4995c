using System;

namespace Garroren.Model
{
    /// <summary>
    /// 营销记录（买家分组的一次短信营销）
    /// </summary>
    public class PromotionLogsInfo
    {
        #region Model
        public long LogId { get; set; }

        /// <summary>
        /// 买家分组编号
        /// </summary>
        public long GroupId { get; set; }

        /// <summary>
        /// 营销时间
        /// </summary>
        public DateTime PromotionTime { get; set; }

        /// <summary>
        /// 短信内容
        /// </summary>
        public string SMSContent { get; set; }

        public int SMSTemplateId { get; set; }

        /// <summary>
        /// 发送买家数
        /// </summary>
        public int BuyerCount { get; set; }

        public string GroupName { get; set; }

        public string GroupDesc { get; set; }
        #endregion Model
    }
}
