namespace Garroren.Model
{
    /// <summary>
    /// 短信模板
    /// </summary>
    public class SMSTemplateInfo
    {
        #region Model
        public int SMSTemplateId { get; set; }

        /// <summary>
        /// 模板名称
        /// </summary>
        public string Caption { get; set; }

        /// <summary>
        /// 短信类型，见 SMSType
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// 模板内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 是否默认模板
        /// </summary>
        public bool IsDefault { get; set; }
        #endregion Model

        public override string ToString()
        {
            return Caption;
        }
    }
}
