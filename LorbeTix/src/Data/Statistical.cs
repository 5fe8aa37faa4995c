using System.Collections.Generic;

namespace LorbeTix.Data
{
    /// <summary>
    /// 提交到统计服务的数据（application.storedata 的 appdata，按 JSON 提交），属性名即 JSON 字段名。
    /// </summary>
    public class Statistical
    {
        /// <summary>
        /// 提交日期 yyyy-MM-dd
        /// </summary>
        public string date { get; set; }

        /// <summary>
        /// 第一个登录店铺|服务编号
        /// </summary>
        public string servername { get; set; }

        /// <summary>
        /// 各日统计
        /// </summary>
        public List<StatisticalInfo> data { get; set; }
    }

    /// <summary>
    /// 一日的统计
    /// </summary>
    public class StatisticalInfo
    {
        public string date { get; set; }

        public StatisticalCompanyInfo companyinfo { get; set; }
    }

    /// <summary>
    /// 一日的客户（短信账号）统计
    /// </summary>
    public class StatisticalCompanyInfo
    {
        public string Mobile { get; set; }

        public string BeldevanID { get; set; }

        /// <summary>
        /// 当日短信充值金额
        /// </summary>
        public string SMSMoney { get; set; }

        /// <summary>
        /// 绑定店铺数
        /// </summary>
        public string BindingShopNum { get; set; }

        /// <summary>
        /// 当日是否登录：1 是，0 否
        /// </summary>
        public string LoginSatus { get; set; }

        public List<StatisticalCShop> shoplist { get; set; }
    }

    /// <summary>
    /// 一日的店铺统计
    /// </summary>
    public class StatisticalCShop
    {
        public StatisticalCShop()
        {
            Rules = new List<StatisticalRule>();
        }

        public string ShopIdent { get; set; }

        public string ShopName { get; set; }

        public string Shoptype { get; set; }

        /// <summary>
        /// 店铺行业
        /// </summary>
        public string Shopindustry { get; set; }

        public string LoginTimes { get; set; }

        public string NumberCountSMSSend { get; set; }

        /// <summary>
        /// 店铺会员数
        /// </summary>
        public string Shopmembercount { get; set; }

        public List<StatisticalRule> Rules { get; set; }
    }

    /// <summary>
    /// 店铺当日执行的营销规则
    /// </summary>
    public class StatisticalRule
    {
        public string rule_id { get; set; }

        public string rule_name { get; set; }

        public string sendcontent { get; set; }

        public string sendmembercount { get; set; }

        public string sendtime { get; set; }
    }
}
