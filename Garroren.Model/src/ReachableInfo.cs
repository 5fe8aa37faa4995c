/*
 * Records whether a logistics company reaches a target region from a source region. It also keeps
 * coverage remarks, the company code, id and name, and account and waybill-number pattern fields.
 * FormName sits outside the Model region and is marked as UI-only.
 */
using System;

namespace Garroren.Model
{
    /// <summary>
    /// 物流可达记录
    /// </summary>
    public class ReachableInfo
    {
        #region Model
        public long ReachableId { get; set; }

        /// <summary>
        /// 发货地区
        /// </summary>
        public long SourceId { get; set; }

        /// <summary>
        /// 收货地区
        /// </summary>
        public long TargetId { get; set; }

        /// <summary>
        /// Non-nullable, so an unset time reads as DateTime.MinValue.
        /// </summary>
        public DateTime UpdateTime { get; set; }

        public string CoverRemark { get; set; }

        public string UncoverRemark { get; set; }

        public string AccountNo { get; set; }

        public string CompanyCode { get; set; }

        public long CompanyId { get; set; }

        public string CompanyName { get; set; }

        public string FullName { get; set; }

        public string RegMailNo { get; set; }

        public string WangwangId { get; set; }
        #endregion Model

        /// <summary>
        /// 对应的快递单模板名称（界面选择用，不保存）
        /// </summary>
        public string FormName { get; set; }
    }
}
