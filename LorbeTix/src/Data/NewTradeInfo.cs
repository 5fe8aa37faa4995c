/*
 * Holds one shop's new-trade notice: shop type, name, id and count of new trades. The constructor
 * sets them and public setters can change them later. These are the same four values a
 * NewTradeControl takes in its constructor.
 */
using System.Windows.Forms;

using Garroren.Utility;

namespace LorbeTix.Data
{
    public class NewTradeInfo
    {
        public NewTradeInfo(int shoptype ,string shopname, string shopid, int tradecount)
        {
            this.ShopType = shoptype;
            this.ShopName = shopname;
            this.ShopID = shopid;
            this.TradeCount = tradecount;
            
        }

        /// <summary>
        /// 交易数
        /// </summary>
        public int TradeCount { get; set; }

        /// <summary>
        /// 店铺名
        /// </summary>
        public string ShopName { get; set; }

        /// <summary>
        /// 店铺ID
        /// </summary>
        public string ShopID { get; set; }

        /// <summary>
        /// 店铺类型
        /// </summary>
        public int ShopType { get; set; }
    }
}
