/*
 * Rows linking a sent SMS to the trades it concerns are stored and read by forwarding to the
 * data-access SMSentTrade. The list overload writes all rows in one transaction.
 */
using System.Collections.Generic;
using Garroren.Model;
namespace Garroren.BLL
{
    /// <summary>
    /// 已发短信对应的交易
    /// </summary>
    public class SMSentTrade
    {
        private readonly Garroren.DAL.SMSentTrade dal = new Garroren.DAL.SMSentTrade();
        public SMSentTrade()
        { }
        #region  Method
        public bool Add(SMSentTradeInfo model)
        {
            return dal.Add(model);
        }

        public bool Add(List<SMSentTradeInfo> list)
        {
            return dal.Add(list);
        }

        public List<SMSentTradeInfo> GetBy(long sendId)
        {
            return dal.GetBy(sendId);
        }
        #endregion  Method
    }
}
