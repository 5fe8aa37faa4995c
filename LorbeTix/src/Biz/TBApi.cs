/*
 * Gives static access to the open platform: two XML clients built on first use from settings.ini,
 * a flag that chooses RDS order download, subscription flags set elsewhere, and the reference
 * times for downloads and subscription checks. Both clients share one key and secret and differ
 * only in the endpoint they read. All of it is process-wide static state, so every caller sees the
 * same instances and values.
 */
using System;
using Garroren.Utility;
using Top.Api;
using Top.Api.Domain;

namespace LorbeTix.Biz
{
    /// <summary>
    /// 淘宝开放平台的公共入口：接口客户端、订购状态和时间
    /// </summary>
    class TBApi
    {
        private const string APP_KEY = "YOUR_APP_KEY";
        private const string APP_SECRET = "YOUR_APP_SECRET";

        /// <summary>
        /// Null until TopXmlClient is first read, then reused for the life of the process, so a
        /// changed [TOP] url in settings.ini takes effect only after a restart.
        /// </summary>
        private static ITopClient _topXmlClient;
        /// <summary>
        /// Cached the same way by RDSXmlClient, from [TOP] rds_url.
        /// </summary>
        private static ITopClient _rdsXmlClient;

        /// <summary>
        /// 开放平台接口客户端，地址取自 settings.ini 的 [TOP] url
        /// </summary>
        public static ITopClient TopXmlClient
        {
            get
            {
                if (_topXmlClient == null)
                {
                    string url = IniAccess.GetString(SysConfig.UpdaterSettingFile, "TOP", "url", "http://127.0.0.1:8090/router/rest");
                    _topXmlClient = new DefaultTopClient(url, APP_KEY, APP_SECRET, "xml");
                }
                return _topXmlClient;
            }
        }

        /// <summary>
        /// 订单推送库（RDS）接口客户端，地址取自 settings.ini 的 [TOP] rds_url
        /// </summary>
        public static ITopClient RDSXmlClient
        {
            get
            {
                if (_rdsXmlClient == null)
                {
                    string url = IniAccess.GetString(SysConfig.UpdaterSettingFile, "TOP", "rds_url", "http://127.0.0.1:8090/router/rest");
                    _rdsXmlClient = new DefaultTopClient(url, APP_KEY, APP_SECRET, "xml");
                }
                return _rdsXmlClient;
            }
        }

        /// <summary>
        /// 是否通过 RDS 下载订单，settings.ini 的 [TOP] use_rds=1 时为是
        /// </summary>
        public static bool IsUseRDS
        {
            // Read from the file on every access, not cached; a missing key or any value other
            // than 1 means false.
            get { return IniAccess.GetInt(SysConfig.UpdaterSettingFile, "TOP", "use_rds", 0) == 1; }
        }

        /// <summary>
        /// 是否已订购（由订购检查设置）
        /// </summary>
        public static bool IsSubscribed { get; set; }

        /// <summary>
        /// 是否已订购去水印（由订购检查设置）
        /// </summary>
        public static bool IsEraserWatermark { get; set; }

        /// <summary>
        /// 当前时间，用作下载订单和订购检查的基准
        /// </summary>
        public static DateTime TaoBaoTime
        {
            get { return DateTime.Now; }
        }

        /// <summary>
        /// 赠送短信活动的开始时间，此前的订购不赠送；取自 settings.ini 的 [TOP] present_start
        /// </summary>
        public static DateTime PresentStartTime
        {
            get
            {
                DateTime time;
                string value = IniAccess.GetString(SysConfig.UpdaterSettingFile, "TOP", "present_start", "2013-01-01 00:00:00");
                // A value that does not parse yields DateTime.MaxValue, so every subscription
                // counts as before the start and nothing is gifted.
                return DateTime.TryParse(value, out time) ? time : DateTime.MaxValue;
            }
        }

        /// <summary>
        /// 淘宝接口的交易状态转为订单报表（CSV）中的状态文字
        /// </summary>
        public static string StatusApiToCsv(Trade trade, Order order = null)
        {
            // Only forwards both arguments, with order left null when the caller has none.
            return FrmTBDownOrderApi.StatusApiToCsv(trade, order);
        }
    }
}
