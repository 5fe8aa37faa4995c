namespace LorbeTix
{
    /// <summary>
    /// 提交给短信网关的一条短信：接收号码与内容，属性名即提交的 JSON 字段名
    /// </summary>
    public class SMSContentInfo
    {
        /// <summary>
        /// 接收手机号码
        /// </summary>
        public string phones { get; set; }

        /// <summary>
        /// 短信内容
        /// </summary>
        public string content { get; set; }
    }
}
