/*
 * Holds one batch of usage counters for a software account as plain get/set properties over
 * private fields, with no validation: order counts, print counts, sales figures, session length
 * and download statistics. ToString is the only logic. It turns every counter into a multi-line
 * labelled report and adds a derived total of the three print counters.
 */
namespace LorbeTix.Data
{
    /// <summary>
    /// 批量表示用户登录软件的操作信息类
    /// </summary>
    public class TempLogInfo
    {
        /// <summary>
        /// 用户登录的账户ID，及软件用户的编号
        /// </summary>
        private string accountId;

        /// <summary>
        /// Starts out null, unlike Serial. string.Format renders a null argument as empty text, so
        /// ToString still works before this is set.
        /// </summary>
        public string AccountId
        {
            get { return accountId; }
            set { accountId = value; }
        }

        /// <summary>
        /// 淘宝的订单数
        /// </summary>
        private int ordersNum;

        public int OrdersNum
        {
            get { return ordersNum; }
            set { ordersNum = value; }
        }

        /// <summary>
        /// 打印的快递单次数
        /// </summary>
        private int printDlyTimes;

        public int PrintDlyTimes
        {
            get { return printDlyTimes; }
            set { printDlyTimes = value; }
        }

        /// <summary>
        /// 打印的发货单次数
        /// </summary>
        private int printShippingTimes;

        public int PrintShippingTimes
        {
            get { return printShippingTimes; }
            set { printShippingTimes = value; }
        }

        /// <summary>
        /// 打印的配货单次数
        /// </summary>
        private int printPickingTimes;

        public int PrintPickingTimes
        {
            get { return printPickingTimes; }
            set { printPickingTimes = value; }
        }

        /// <summary>
        /// 淘宝货品销量数
        /// </summary>
        private int sellGoodsNum;

        public int SellGoodsNum
        {
            get { return sellGoodsNum; }
            set { sellGoodsNum = value; }
        }

        /// <summary>
        /// 销售总金额
        /// </summary>
        private double sellMoney;

        /// <summary>
        /// Being a double, ToString prints it in the current culture's default number format rather
        /// than as a fixed two-decimal amount.
        /// </summary>
        public double SellMoney
        {
            get { return sellMoney; }
            set { sellMoney = value; }
        }

        /// <summary>
        /// 用户使用软件的时间（目前以“秒”为单位）
        /// </summary>
        private double loginPeriod;

        /// <summary>
        /// Measured in seconds, which matches the label ToString gives it.
        /// </summary>
        public double LoginPeriod
        {
            get { return loginPeriod; }
            set { loginPeriod = value; }
        }

        /// <summary>
        /// 下载淘宝交易信息的总次数
        /// </summary>
        private int downloadOrderTimes;

        public int DownloadOrderTimes
        {
            get { return downloadOrderTimes; }
            set { downloadOrderTimes = value; }
        }

        /// <summary>
        /// 下载淘宝交易信息的总数量
        /// </summary>
        private int downloadOrderCount;

        public int DownloadOrderCount
        {
            get { return downloadOrderCount; }
            set { downloadOrderCount = value; }
        }


        /// <summary>
        /// Initialized to empty so the serial entry of the report is blank text from the start.
        /// </summary>
        private string serial= string.Empty;

        public string Serial
        {
            get { return serial; }
            set { serial = value; }
        }

        /// <summary>
        /// Every entry ends with CRLF, so the text splits into twelve lines. The last line, the
        /// total print count, is computed here and not stored: 3 express slips, 2 shipping notes
        /// and 1 picking list give 6.
        /// </summary>
        public override string ToString()
        {
            return string.Format("淘宝账号ID:{0},\r\n订单笔数:{1},\r\n打印快递单次数:{2},\r\n打印发货单次数:{3},\r\n打印配货单次数:{4},\r\n货品销量:{5},\r\n货品金额:{6},\r\n使用时间(秒):{7},\r\n下载订单次数:{8},\r\n下载订单数量:{9},\r\n序号:{10},\r\n总打印量:{11}\r\n",
                AccountId, OrdersNum, PrintDlyTimes, PrintShippingTimes, PrintPickingTimes, SellGoodsNum, SellMoney, LoginPeriod, DownloadOrderTimes, DownloadOrderCount,Serial, PrintDlyTimes + PrintPickingTimes + PrintShippingTimes);
        }
    }
}
