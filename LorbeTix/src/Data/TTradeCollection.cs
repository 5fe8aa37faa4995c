/*
 * Wraps a list of TTradeInfo that starts empty; the setter replaces the whole list, null included.
 */
using System.Collections.Generic;

namespace LorbeTix.Data
{
    /// <summary>
    /// 交易实体
    /// </summary>
    public class TTradeCollection
    {
        List<TTradeInfo> _trade = new List<TTradeInfo>();

        public List<TTradeInfo> trade
        {
            get { return _trade; }
            set { _trade = value; }
        }
    }
}
