/*
 * A one-row control announcing new orders for one shop. It shows an icon chosen by shop type, the
 * shop name as a link and a "新订单(n)" count. All values are fixed in the constructor. Clicking the
 * name raises TradeLinkClick with the count, id and name. Hovering over the control or either
 * label tints the background, and leaving restores transparency.
 */
using System;
using System.Windows.Forms;
using Garroren.Utility;

namespace LorbeTix.Controls
{
    /// <summary>
    /// 交易列表的新交易提示栏
    /// </summary>
    public partial class NewTradeControl : UserControl
    {
        #region 字段

        /// <summary>
        /// Type 0 selects the 旺旺 icon; any other value selects the QQ icon.
        /// </summary>
        private int _shopType=0;
        private int _tradeCount=0;

        #endregion
        private string _shopName = string.Empty;
        private string _shopID = string.Empty;

        #region 事件/委托
        /// <summary>
        /// Raised only by the name link click; with no subscribers, the click does nothing.
        /// </summary>
        public event TradeLinkEventHandler TradeLinkClick;
        #endregion

        #region 构造函数
        public NewTradeControl(int shopetype,string shopname, string shopid, int tradecount)
        {            
            // Must run first, because InitImage and ininInfor write into the controls it creates.
            InitializeComponent();
            _shopType = shopetype;
            _shopName = shopname;
            _shopID = shopid;
            _tradeCount = tradecount;
            InitImage(_shopType);
            ininInfor();
        }
        #endregion

        #region 初始化/释放

        private void InitImage(int shoptype)
        {
            // Reads the field rather than the parameter; both hold the same value when called from
            // the constructor.
            if (_shopType==0)
            {
                pictureBox1.Image = Properties.Resources.旺旺;
            }
            else
            {
                pictureBox1.Image = Properties.Resources.QQ;
            }
        }

        private void ininInfor()
        {
            labshopname.Text = _shopName;
            // Replaces the designer's placeholder text, e.g. a count of 3 gives "新订单(3)".
            labshopcount.Text = "新订单(" + _tradeCount + ")";
        }

        #endregion

        #region method——UI事件

        private void NewTradeInfo_MouseHover(object sender, EventArgs e)
        {
            // The labels repeat this handler's effect because the control's own hover events do
            // not fire while the pointer is over a child control.
            this.BackColor = System.Drawing.SystemColors.InactiveCaption;
        }

        private void NewTradeInfo_MouseLeave(object sender, EventArgs e)
        {
            this.BackColor = System.Drawing.Color.Transparent;
        }

        private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            if (TradeLinkClick != null)
            {
                // Arguments in order: count, id, name.
                TradeLinkClick(_tradeCount,_shopID, _shopName);
            }
        }

        private void labshopname_MouseHover(object sender, EventArgs e)
        {
            this.BackColor = System.Drawing.SystemColors.InactiveCaption;
        }

        private void labshopname_MouseLeave(object sender, EventArgs e)
        {
            this.BackColor = System.Drawing.Color.Transparent;
        }

        private void labshopcount_MouseHover(object sender, EventArgs e)
        {
            this.BackColor = System.Drawing.SystemColors.InactiveCaption;
        }

        private void labshopcount_MouseLeave(object sender, EventArgs e)
        {
            this.BackColor = System.Drawing.Color.Transparent;
        }      
        #endregion

    }
}
