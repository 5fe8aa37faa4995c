/*
 * Wraps the SMS platform's form-POST JSON API for accounts, sending, recharge and gifts. Each
 * public call goes through Call. The credential overload adds passport and password to the
 * parameters and prefixes the configured base URL. The core overload URL-encodes the form, posts
 * it, and returns the info element on "succ", or null plus an error message otherwise. SMS_API and
 * the system account values are read once, when the class is first used. PassportID and
 * PassportPWD are shared static state; GetSMSGateWay and SendSMS read PassportPWD, so it must be
 * set before they are called.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Windows.Forms;
using Garroren.Model;
using Garroren.Utility;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LorbeTix.Biz
{
    /// <summary>
    /// 企业短信平台：帐户、余额、激活、发送、充值与赠送。
    /// 接口地址为 service.ini [service] SMS_API，按 "&lt;SMS_API&gt;&lt;接口名&gt;" 以表单 POST 提交，
    /// 返回 {"res":"succ","info":{...}} 或 {"res":"fail","msg":"..."}
    /// </summary>
    partial class SMSHelper
    {
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 短信平台接口地址
        /// </summary>
        public static readonly string SMS_API = IniAccess.GetString(Garroren.Utility.SysConfig.ServiceConfigFile, "service", "SMS_API", "http://127.0.0.1:8090/sms/");

        /// <summary>
        /// 系统短信帐号（发送激活码、按手机号查询企业帐户）
        /// </summary>
        public static readonly string BIZ_ID_1 = IniAccess.GetString(Garroren.Utility.SysConfig.ServiceConfigFile, "service", "SMS_BIZ_ID", "sms_biz");

        /// <summary>
        /// 系统短信帐号的密钥，密码为 MD5(BIZ_ID_P + "ShopEXUser")
        /// </summary>
        public static readonly string BIZ_ID_P = IniAccess.GetString(Garroren.Utility.SysConfig.ServiceConfigFile, "service", "SMS_BIZ_KEY", "sms_biz");

        /// <summary>
        /// 当前企业短信帐号（由 FrmMain.LoadSMSPassportInfo 从本地保存的帐户设置）
        /// </summary>
        public static string PassportID { get; set; }

        /// <summary>
        /// 当前企业短信帐号的密码
        /// </summary>
        public static string PassportPWD { get; set; }

        /// <summary>
        /// 短信类型
        /// </summary>
        public enum SendType
        {
            /// <summary>
            /// 通知短信
            /// </summary>
            Notice,
            /// <summary>
            /// 群发（营销）短信
            /// </summary>
            FanOut
        }

        #region 接口调用
        /// <summary>
        /// 调用短信平台接口，成功返回 info，失败返回 null 并给出错误信息
        /// </summary>
        private static JToken Call(string url, Dictionary<string, string> param, out string error)
        {
            // Starts empty so a success leaves "" rather than a stale value.
            error = "";
            try
            {
                StringBuilder sb = new StringBuilder();
                foreach (KeyValuePair<string, string> p in param)
                {
                    // Builds a URL-encoded form: pairs joined by "&", values UTF-8 encoded with
                    // null sent as empty, keys left as they are. For passport "a b" and password
                    // "x", the body holds passport=a+b and password=x joined by "&".
                    sb.AppendFormat("{0}{1}={2}", sb.Length > 0 ? "&" : "", p.Key, HttpUtility.UrlEncode(p.Value ?? "", Encoding.UTF8));
                }
                string text = new Garroren.Utility.HttpSimulation().Post(url, sb.ToString(), true, Encoding.UTF8);
                // A reply that is not JSON throws here and is reported through the catch as a
                // failed call.
                JObject result = JObject.Parse(text);
                if ((string)result["res"] == "succ")
                {
                    // A success without info still returns a JSON null token, not null, so callers
                    // can treat null alone as failure.
                    return result["info"] ?? JValue.CreateNull();
                }
                // On "fail", or any other res value, the platform message becomes the error; a
                // missing msg gives "".
                error = (string)result["msg"] ?? "";
            }
            catch (Exception ex)
            {
                // Any exception ends here and is logged with the URL, so callers see only null and
                // the message.
                error = ex.Message;
                Logger.Error("短信平台接口 " + url + " 调用失败", ex);
            }
            return null;
        }

        /// <summary>
        /// Adds credentials under the keys passport and password, replacing any caller entries with
        /// those names. The URL is SMS_API plus the API name, e.g. "account" posts to SMS_API +
        /// "account".
        /// </summary>
        private static JToken Call(string api, string passportId, string password, Dictionary<string, string> param, out string error)
        {
            param = param ?? new Dictionary<string, string>();
            param["passport"] = passportId;
            param["password"] = password;
            return Call(SMS_API + api, param, out error);
        }

        /// <summary>
        /// 平台返回的帐户信息转成本地的帐户
        /// </summary>
        private static SMSPassportInfo ToPassport(JToken info, string password)
        {
            // A missing balance counts as 0 and fills both the monthly and the total remaining
            // counts. Password prefers the platform's value and falls back to the caller's. Active
            // defaults to true when absent.
            int balance = (int?)info["balance"] ?? 0;
            return new SMSPassportInfo
            {
                PassportId = (string)info["passport_id"],
                Password = (string)info["password"] ?? password,
                Mobile = (string)info["mobile"],
                Email = (string)info["email"],
                Owner = (string)info["owner"],
                WW = (string)info["ww"],
                QQ = (string)info["qq"],
                IsActive = (bool?)info["active"] ?? true,
                MonthResidual = balance,
                AllResidual = balance
            };
        }
        #endregion

        #region 帐户
        /// <summary>
        /// 取企业短信帐户信息与余额，失败返回 null；平台给出的提示（如帐户被禁用）放在 msg 里
        /// </summary>
        public static SMSPassportInfo GetEnterpriseSMSInfo(string passportId, string password, out string msg)
        {
            JToken info = Call("account", passportId, password, null, out msg);
            if (info == null)
            {
                return null;
            }
            // On success msg is replaced by the msg inside info, such as an account notice, or ""
            // when there is none.
            msg = (string)info["msg"] ?? "";
            return ToPassport(info, password);
        }

        /// <summary>
        /// 以邮箱（或帐号）和密码取企业帐户。帐号不存在时 error 为 "EntidError"，密码错误时为 "PasswordError"
        /// </summary>
        public static SMSPassportInfo GetEnterpriseAccountInfo(string email, string password, out string error)
        {
            JToken info = Call("account", email, password, null, out error);
            if (info == null)
            {
                // Only these two exact platform messages are mapped to codes; any other failure
                // text passes through unchanged.
                if (error == "帐号不存在") error = "EntidError";
                else if (error == "密码错误") error = "PasswordError";
                return null;
            }
            SMSPassportInfo model = ToPassport(info, password);
            // An inactive account is still returned, with a non-empty error, so callers must check
            // both the model and the error.
            error = model.IsActive ? "" : "短信账号尚未激活";
            return model;
        }

        /// <summary>
        /// 按手机号查企业帐户：查询成功返回 true，没有该手机号的帐户时 passportInfo 为 null
        /// </summary>
        public static bool GetEnterpriseByMobile(string mobile, out SMSPassportInfo passportInfo)
        {
            passportInfo = null;
            string error;
            // Queries with the system account, whose password is the MD5 of its key followed by a
            // fixed suffix.
            JToken info = Call("find", BIZ_ID_1, GeneralHandler.GetMD5(BIZ_ID_P + "ShopEXUser"),
                new Dictionary<string, string> { { "mobile", mobile } }, out error);
            if (info == null)
            {
                // False means the call itself failed, which is distinct from a successful lookup
                // that found nothing.
                return false;
            }
            // Only an object counts as a found account. A JSON null or any other token leaves
            // passportInfo null while still returning true.
            if (info.Type == JTokenType.Object)
            {
                // No password is known here, so Password is only what the platform returns.
                passportInfo = ToPassport(info, null);
            }
            return true;
        }

        /// <summary>
        /// 以验证过的手机号开通企业帐户，成功后帐号、密码写回 model
        /// </summary>
        public static ExecResult RegisterEnterpriseByMobile(SMSPassportInfo model, string validCode)
        {
            // The new password is the first 10 hex characters of a fresh GUID, made locally and
            // sent with the registration.
            string password = Guid.NewGuid().ToString("N").Substring(0, 10);
            string error;
            // Uses the core Call with a full URL, so no credential pair is added; the generated
            // password goes in the password field.
            JToken info = Call(SMS_API + "register", new Dictionary<string, string> {
                { "mobile", model.Mobile }, { "password", password }, { "email", model.Email }, { "code", validCode } }, out error);
            if (info == null)
            {
                return new ExecResult { IsSucc = false, Msg = error };
            }
            // Model is changed only after success; on failure it keeps its previous values.
            model.PassportId = (string)info["passport_id"];
            model.Password = password;
            model.IsActive = (bool?)info["active"] ?? true;
            // A missing balance gives 0 for both remaining counts, as in ToPassport.
            model.MonthResidual = model.AllResidual = (int?)info["balance"] ?? 0;
            return new ExecResult { IsSucc = true, Msg = "" };
        }

        /// <summary>
        /// 激活企业短信帐户
        /// </summary>
        public static bool ActiveSMSShopexID(string passportId, string password, out string error)
        {
            // Success is judged only by a non-null info.
            return Call("active", passportId, password, null, out error) != null;
        }
        #endregion

        #region 发送
        /// <summary>
        /// 以企业帐户发送短信（一次提交一批）。isSystem 为 true 时是系统短信（激活码），以系统帐号发送
        /// </summary>
        public static bool SendSMSByEnterprise(string passportId, string password, string licId, List<SMSContentInfo> contents, SendType type, bool isSystem)
        {
            // An empty or null batch is rejected before any request is made.
            if (contents == null || contents.Count == 0)
            {
                return false;
            }
            string error;
            // The whole batch is serialized into one JSON string field. Notice maps to "notice"
            // and FanOut to "fanout"; isSystem becomes "1" or "0".
            JToken info = Call("send", passportId, password, new Dictionary<string, string> {
                { "messages", JsonConvert.SerializeObject(contents) }, { "type", type == SendType.Notice ? "notice" : "fanout" },
                { "lic_id", licId }, { "system", isSystem ? "1" : "0" } }, out error);
            if (info == null)
            {
                Logger.Error("发送短信失败：" + error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 取帐户的短信发送地址，取不到返回空
        /// </summary>
        public static string GetSMSGateWay(string passportId)
        {
            string error;
            // Uses the shared PassportPWD, not a password argument, so it must belong to
            // passportId.
            JToken info = Call("gateway", passportId, PassportPWD, null, out error);
            // A failed call and a reply with no url both give "".
            return info == null ? "" : (string)info["url"] ?? "";
        }

        /// <summary>
        /// 通过发送地址发送短信，list 每项为 手机号、内容、发送时间（"Now"）
        /// </summary>
        public static bool SendSMS(string passportId, string licId, List<List<string>> list, string gateWayUrl)
        {
            // Without a gateway URL nothing is sent, and the caller gets false, as for an empty
            // list.
            if (list == null || list.Count == 0 || string.IsNullOrEmpty(gateWayUrl))
            {
                return false;
            }
            JArray messages = new JArray();
            foreach (List<string> item in list)
            {
                // Only the first two entries of each item, mobile and content, are sent. Each item
                // needs at least two entries, and a third send-time entry is ignored.
                messages.Add(new JObject { { "mobile", item[0] }, { "content", item[1] } });
            }
            string error;
            // Posts to the gateway URL itself, with the credentials added here instead of through
            // the SMS_API overload.
            JToken info = Call(gateWayUrl, new Dictionary<string, string> {
                { "passport", passportId }, { "password", PassportPWD }, { "messages", messages.ToString(Formatting.None) }, { "lic_id", licId } }, out error);
            if (info == null)
            {
                Logger.Error("发送短信失败：" + error);
            }
            return info != null;
        }

        /// <summary>
        /// 短信结尾必须有签名，签名在【】内，如【示例网店】
        /// </summary>
        public static bool ValidSignature(string content)
        {
            // The trimmed text must end with a non-empty signature in 【】 that contains no further
            // brackets. For example "Hi【Shop】" passes, while "【Shop】Hi" and "Hi【】" fail.
            return System.Text.RegularExpressions.Regex.IsMatch((content ?? "").Trim(), @"【[^【】]+】$");
        }
        #endregion

        #region 充值与赠送
        /// <summary>
        /// 打开短信充值
        /// </summary>
        public static void Recharge()
        {
            // Shows the recharge form modally and disposes it when it closes; the call blocks
            // until then.
            using (FrmSMSRecharge frm = new FrmSMSRecharge())
            {
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// 取充值套餐，失败返回 null
        /// </summary>
        public static JArray GetRechargePackages(string passportId, string password, out string error)
        {
            JToken info = Call("packages", passportId, password, null, out error);
            // Null both when the call fails and when info has no packages array.
            return info == null ? null : info["packages"] as JArray;
        }

        /// <summary>
        /// 按套餐充值，成功返回充值后的帐户
        /// </summary>
        public static SMSPassportInfo RechargeSMS(string passportId, string password, string package, out string error)
        {
            JToken info = Call("recharge", passportId, password, new Dictionary<string, string> { { "package", package } }, out error);
            // The reply's info is read as the updated account, with the caller's password as the
            // fallback.
            return info == null ? null : ToPassport(info, password);
        }

        /// <summary>
        /// 取一段日期内每天的充值金额：类型 → (yyyy-MM-dd → 金额)，失败返回 null
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> GetReChargeInfo(string passportId, string password, DateTime beginDate, DateTime endDate, string type)
        {
            string error;
            // Widens the range to whole days: from beginDate's date at 00:00:00 through endDate's
            // date at 23:59:59.
            JToken info = Call("recharges", passportId, password, new Dictionary<string, string> {
                { "type", type }, { "begin", beginDate.ToString("yyyy-MM-dd 00:00:00") }, { "end", endDate.ToString("yyyy-MM-dd 23:59:59") } }, out error);
            // Anything but an object, such as a JSON null on success, gives null just like a
            // failed call.
            if (info == null || info.Type != JTokenType.Object)
            {
                return null;
            }
            Dictionary<string, Dictionary<string, string>> result = new Dictionary<string, Dictionary<string, string>>();
            foreach (JProperty t in ((JObject)info).Properties())
            {
                Dictionary<string, string> days = new Dictionary<string, string>();
                // Each top-level property is a type whose value must be an object of day-to-amount
                // pairs; any other token makes this cast throw.
                foreach (JProperty d in ((JObject)t.Value).Properties())
                {
                    // Amounts are kept as the platform's strings, not parsed.
                    days[d.Name] = (string)d.Value;
                }
                result[t.Name] = days;
            }
            return result;
        }

        /// <summary>
        /// 订购赠送短信：key 为订购记录的标识（同一订购只送一次），pieceCode 为赠送包
        /// </summary>
        public static bool PresentSMS(string passportId, string password, string licId, string key, DateTime presentTime, string pieceCode, out string result)
        {
            // The error goes straight into result, so on failure it carries the platform or
            // exception message.
            JToken info = Call("present", passportId, password, new Dictionary<string, string> {
                { "key", key }, { "package", pieceCode }, { "lic_id", licId }, { "time", presentTime.ToString("yyyy-MM-dd HH:mm:ss") } }, out result);
            if (info == null)
            {
                Logger.Error("赠送短信失败：" + result);
                return false;
            }
            result = "";
            return true;
        }
        #endregion
    }
}
