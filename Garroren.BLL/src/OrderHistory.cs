/*
 * Reads the stored online order-history lines that belong to one trade, by passing the trade id to
 * the data-access layer.
 */
using System.Collections.Generic;
using Garroren.Model;
namespace Garroren.BLL
{
	/// <summary>
	/// 线上订单历史数据
	/// </summary>
	public class OrderHistory
	{
		/// <summary>
		/// Each OrderHistory instance creates its own data-access object.
		/// </summary>
		private readonly Garroren.DAL.OrderHistory dal=new Garroren.DAL.OrderHistory();
		public OrderHistory()
		{}
        public List<Garroren.Model.OrderHistoryInfo> GetTradeDetailsByTradeId(int tradeId)
        {
            return dal.GetTradeDetailsByTradeId(tradeId);
        }

	}
}
