/*
 * Links one sent message, by SendId, to a trade in a given shop; each row holds one TradeNo, so a
 * message tied to several trades needs several rows.
 */
namespace Garroren.Model
{
    /// <summary>
    /// 已发短信对应的交易
    /// </summary>
    public class SMSentTradeInfo
    {
        #region Model
        public long SendId { get; set; }

        public string ShopType { get; set; }

        public string ShopIdent { get; set; }

        public string TradeNo { get; set; }
        #endregion Model
    }
}
