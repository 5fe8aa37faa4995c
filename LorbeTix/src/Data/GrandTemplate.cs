/*
 * Maps each SMS type to the placeholder tokens that a message of that type may contain. The five
 * lists are static and are built once, when the class is first used.
 */
using System.Collections.Generic;
using Garroren.Model;

namespace LorbeTix.Data
{
    public static class GrandTemplate
    {
        /// <summary>
        /// Every list includes the shop-name token twice, once bare and once inside brackets.
        /// </summary>
        private static List<string> shopinglist = new List<string>() { "{收货人}", "{订单编号}", "{物流公司}", "{快递单号}", "{店铺名称}", "【{店铺名称}】" };
        private static List<string> Delvertimelist = new List<string>() { "{收货人}", "{订单编号}", "{物流公司}", "{快递单号}", "{延长天数}", "{店铺名称}", "【{店铺名称}】" };
        private static List<string> WaitTimelist = new List<string>() { "{收货人}", "{订单编号}", "{订单金额}", "{店铺名称}", "【{店铺名称}】" };
        private static List<string> otherlist = new List<string>() { "{收货人}", "{买家账号}", "{订单编号}", "{店铺名称}", "【{店铺名称}】" };
        private static List<string> MarketingList = new List<string>() { "{收货人}", "{买家账号}", "{店铺名称}", "【{店铺名称}】" };

        public static List<string> GetGrandTemplatelist(SMSType smstype)
        {
            // Known types return the shared static list itself, so a caller that adds or removes
            // items changes the result of every later call. Any other type gets a new empty list.
            switch (smstype)
            {
                case SMSType.发货短信:
                    return shopinglist;
                case SMSType.延长收货时间提醒:
                    return Delvertimelist;
                case SMSType.提交订单提醒:
                    return WaitTimelist;
                case SMSType.关怀短信:
                    return otherlist;
                case SMSType.营销短信:
                    return MarketingList;
                default:
                    return new List<string>(); 
            }     
        }

    }
}
