/*
 * Plain data shapes for the open data interface. GenData pairs a GenRequireData key with
 * GenContentInfo content for a submit, GenDataKey carries the same key alone for a lookup, and
 * Customerinfo holds contact details.
 */
namespace LorbeTix.Data
{
    /// <summary>
    /// 开放数据接口的客户资料（customerinfo），属性名即 JSON 字段名，空值不提交。
    /// </summary>
    public class Customerinfo
    {
        /// <summary>
        /// 联系电话，作为客户标识
        /// </summary>
        public string contact_phone { get; set; }

        /// <summary>
        /// 联系旺旺
        /// </summary>
        public string contact_wangwang { get; set; }
    }

    /// <summary>
    /// 按客户提交的一日资料（dcinput/data/insert 的 data）
    /// </summary>
    public class GenContentInfo
    {
        /// <summary>
        /// Most content fields are strings and start as null, so unset values stay null; only
        /// orderamount and printvolume are int and default to 0 instead.
        /// </summary>
        public string shopexid { get; set; }
        public string customername { get; set; }
        public string mobile { get; set; }
        public string email { get; set; }
        public string wangwang { get; set; }
        /// <summary>
        /// 绑定店铺数
        /// </summary>
        public string bingingshopnumber { get; set; }
        /// <summary>
        /// 日期（秒）
        /// </summary>
        public string createtime { get; set; }
        /// <summary>
        /// 下载订单数
        /// </summary>
        public int orderamount { get; set; }
        /// <summary>
        /// 打印快递单数
        /// </summary>
        public int printvolume { get; set; }
        public string smsrechargeamount { get; set; }
        public string smssendtimes { get; set; }
        public string edmrechargeamount { get; set; }
        public string edmsendtimes { get; set; }
        public string privatemsgrechargeamount { get; set; }
        public string privatemsgsendtimes { get; set; }
        public string returncommission { get; set; }
    }

    /// <summary>
    /// 资料的键：客户ID、日期（秒）、产品ID
    /// </summary>
    public class GenRequireData
    {
        /// <summary>
        /// All three key parts are strings, so the date in seconds is carried as text rather than
        /// as a number.
        /// </summary>
        public string requiredcustomerid { get; set; }
        public string requireddate { get; set; }
        public string requiredproductid { get; set; }
    }

    /// <summary>
    /// 提交的资料：键与内容
    /// </summary>
    public class GenData
    {
        /// <summary>
        /// Both parts start null, and nothing in this class fills them.
        /// </summary>
        public GenRequireData key { get; set; }
        public GenContentInfo data { get; set; }
    }

    /// <summary>
    /// 查询资料用的键
    /// </summary>
    public class GenDataKey
    {
        /// <summary>
        /// Uses the same GenRequireData type as GenData.key, so one key object can serve both
        /// shapes.
        /// </summary>
        public GenRequireData key { get; set; }
    }
}
