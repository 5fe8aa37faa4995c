/*
 * Holds one form template record as settable properties: an id, name, printer, deletion status,
 * the DlyCorp fields, a match keyword and a list selection flag, with no logic, so what each value
 * means is set by the code that fills and reads it.
 */
namespace Garroren.Model
{
    /// <summary>
    /// 用户快递单模板
    /// </summary>
    public class UserKDFormsInfo
    {
        #region Model
        public int UserFormId { get; set; }

        /// <summary>
        /// 模板名称
        /// </summary>
        public string FormName { get; set; }

        /// <summary>
        /// 打印机
        /// </summary>
        public string PrinterName { get; set; }

        public int DeleteStatus { get; set; }

        public int DlyCorpId { get; set; }

        public string DlyCorpName { get; set; }

        public string DlyCorpTBCode { get; set; }

        public string DlyCorpPPCode { get; set; }

        /// <summary>
        /// 匹配关键字
        /// </summary>
        public string MatchKeyword { get; set; }

        /// <summary>
        /// 列表中是否选中
        /// </summary>
        public bool IsSelected { get; set; }
        #endregion Model
    }
}
