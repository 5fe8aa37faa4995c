/*
 * Builds the string keys that group orders for merged printing and merged SMS, joins the receiver
 * address, and saves edited order rows through the TBOrderList DAL. The print key reuses
 * JoinAddress, so orders merge only when their trimmed buyer, receiver and phone fields and their
 * joined address all match.
 */
using System.Collections.Generic;
using Garroren.Model;
using LorbeTix.DAL;
using LorbeTix.Data;

namespace LorbeTix.Biz
{
    /// <summary>
    /// 订单业务：合并订单的判断键、收货地址拼接、订单行保存
    /// </summary>
    public class TBOrderService
    {
        /// <summary>
        /// 合并订单键：同一店铺、同一买家、同一收货人、电话和地址的订单可合并打印发货
        /// </summary>
        public static string MakeMergeOrderKey(TradeInfo trade)
        {
            // ShopType and ShopIdent go in untrimmed; text fields are trimmed with null read as
            // "", and address parts are joined without a separator, e.g. " X省" and "Y市 " give
            // "X省Y市", so spaces around a part do not split a merge.
            return string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}",
                trade.ShopType, trade.ShopIdent, Trim(trade.BuyerIdent), Trim(trade.ReceiverName),
                Trim(trade.ReceiverMobile), Trim(trade.ReceiverPhone), JoinAddress(trade, ""));
        }

        /// <summary>
        /// 短信合并键：同一店铺发往同一手机号的订单合发一条短信
        /// </summary>
        public static string MakeMergeTradeKeyForSMS(TradeInfo trade)
        {
            return string.Format("{0}|{1}|{2}", trade.ShopType, trade.ShopIdent, Trim(trade.ReceiverMobile));
        }

        /// <summary>
        /// 省、市、区、街道地址按分隔符拼接，空的部分略去
        /// </summary>
        public static string JoinAddress(TradeInfo trade, string separator)
        {
            List<string> parts = new List<string>();
            foreach (string part in new string[] { trade.ReceiverState, trade.ReceiverCity, trade.ReceiverDistrict, trade.ReceiverAddress })
            {
                // The null-safe Trim drops null, empty and whitespace-only parts, so part.Trim()
                // is reached only with a non-null value.
                if (!string.IsNullOrEmpty(Trim(part))) parts.Add(part.Trim());
            }
            return string.Join(separator, parts.ToArray());
        }

        /// <summary>
        /// 保存修改过的订单行
        /// </summary>
        public static void UpdateTBOrderRow(TBDataSet.TBOrderListRow[] rows)
        {
            // A new DAL per call; rows are written one by one in array order, and an empty array
            // writes nothing.
            TBOrderList dal = new TBOrderList();
            foreach (TBDataSet.TBOrderListRow row in rows)
            {
                dal.Update(row);
            }
        }

        private static string Trim(string text)
        {
            return text == null ? "" : text.Trim();
        }
    }
}
