/*
 * Pre-print confirmation dialog. The caller fills the two text boxes through the AddTipMessage
 * overloads and sets PrintedCount, then shows the form. The labels and the visibility of the
 * unchecked-orders area are set only on Load, so lines added after showing are not counted.
 */
using System;
using System.Windows.Forms;
using Garroren.Model;

namespace LorbeTix
{
    /// <summary>
    /// 打印确认的单据类型
    /// </summary>
    public enum ConfirmMessageType
    {
        /// <summary>
        /// 快递单
        /// </summary>
        KD = 0,
        /// <summary>
        /// 发货单
        /// </summary>
        Ship = 1
    }

    /// <summary>
    /// 打印前确认：列出已打印过的订单和同一买家未勾选的订单。
    /// 确定=继续打印勾选的订单；否=把未勾选的订单一起打印；取消=不打印。
    /// </summary>
    public partial class ConfirmMessageForm : BaseForm
    {
        private int _printCount;
        /// <summary>
        /// Counted only by the TradeInfo overload of AddTipMessage; while it stays 0 the unchecked
        /// list and the button that prints those orders as well are hidden.
        /// </summary>
        private int _lostCount;
        private string _billName;

        /// <summary>
        /// 已打印过的订单数
        /// </summary>
        public int PrintedCount { get; set; }

        public ConfirmMessageForm(int printCount)
            : this(printCount, ConfirmMessageType.KD)
        {
        }

        public ConfirmMessageForm(int printCount, ConfirmMessageType type)
        {
            InitializeComponent();
            _printCount = printCount;
            _billName = type == ConfirmMessageType.Ship ? "发货单" : "快递单";
            this.Text = "打印" + _billName + "确认";
        }

        /// <summary>
        /// 添加已打印订单的提示行
        /// </summary>
        public void AddTipMessage(string msg, int index)
        {
            // An index of 0 or less drops the number prefix; index 3 puts "3  " before the
            // message.
            txtPrinted.AppendText((index > 0 ? index + "  " : "") + msg + Environment.NewLine);
        }

        /// <summary>
        /// 添加同一买家未勾选订单的提示行
        /// </summary>
        public void AddTipMessage(TradeInfo trade, int index)
        {
            _lostCount++;
            // {0,4} right-aligns the index in four characters so the rows line up, e.g. 7 becomes
            // "   7".
            txtLost.AppendText(string.Format("{0,4}  {1}  {2}  {3}", index, trade.BuyerIdent, trade.TradeNo, trade.GoodsTitle) + Environment.NewLine);
        }

        private void ConfirmMessageForm_Load(object sender, EventArgs e)
        {
            lblPrinted.Text = string.Format("本次将打印{0} {1} 张，其中 {2} 个订单已打印过{0}：", _billName, _printCount, PrintedCount);
            lblLost.Text = string.Format("以下 {0} 个订单与勾选订单是同一买家同一地址，但未勾选：", _lostCount);
            lblLost.Visible = txtLost.Visible = btnWithLost.Visible = _lostCount > 0;
        }
    }
}
