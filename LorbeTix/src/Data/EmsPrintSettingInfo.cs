/*
 * Plain holder for EMS print settings. PrintItemDescription keeps its value as text and is "true"
 * until set.
 */
namespace LorbeTix.Data
{
    class EmsPrintSettingInfo
    {
        public string SysAccount { get; set; }
        public string Password { get; set; }

        public int PrintKind { get; set; }

        public string DeliveryClaim { get; set; }

        private string printItemDescription = "true";
        /// <summary>
        /// 是否打印物品品名
        /// </summary>
        public string PrintItemDescription { get { return printItemDescription; } set { printItemDescription = value; } }
    }
}
