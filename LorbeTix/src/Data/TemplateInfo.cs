namespace LorbeTix.Data
{
    /// <summary>
    /// 云端快递单模板列表中的一项（api/Template 返回的 JSON）
    /// </summary>
    public class TemplateInfo
    {
        /// <summary>
        /// 模板编号，下载、付费、删除都以它为准
        /// </summary>
        public long TemplateId { get; set; }

        /// <summary>
        /// 模板所属用户编号
        /// </summary>
        public long UserId { get; set; }

        /// <summary>
        /// 模板名称
        /// </summary>
        public string TemplateName { get; set; }
    }
}
