// Stand-in for the online services of the shop platforms and of the vendor, which can't be had here:
// the Taobao open platform (TOP), the PaiPai and QQBuy open APIs, the KQ card API, the SMS gateway,
// the EMS print web service, the update / courier-list server and the licence and statistics server.
// It answers on 127.0.0.1 from the shops, trades, accounts and update files of its data file (data.json)
// and changes them as the program ships trades, sets memos and sends SMS.
// The licence and statistics server always refuses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ShopServer
{
    /// <summary>
    /// 本机模拟的在线服务：一个端口答 TOP、QQ网购、卡券、短信、EMS、升级和授权，另一个端口答拍拍开放平台。
    /// </summary>
    public static class Server
    {
        private static HttpListener listener;
        private static int paipaiPort;

        /// <summary>
        /// 服务持有的数据（店铺、交易、短信帐户……），随请求改变。读写时先锁住它。
        /// </summary>
        public static JObject Data { get; private set; }

        /// <summary>
        /// 程序目录下的 data.json
        /// </summary>
        public static string DefaultDataFile
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(Server).Assembly.Location), "data.json"); }
        }

        /// <summary>
        /// ShopServer.exe [数据文件 [端口 [拍拍端口]]]
        /// </summary>
        public static void Main(string[] args)
        {
            string dataFile = args.Length > 0 ? args[0] : DefaultDataFile;
            int port = args.Length > 1 ? int.Parse(args[1]) : 8090;
            int ppPort = args.Length > 2 ? int.Parse(args[2]) : 8091;
            Start(dataFile, port, ppPort);
            Console.WriteLine("ShopServer: http://127.0.0.1:{0}/ , PaiPai http://127.0.0.1:{1}/ , data {2}", port, ppPort, dataFile);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// 读入数据文件（"now-2d3h" 这样的时间换成当前时间往前推）并开始监听
        /// </summary>
        public static void Start(string dataFile = null, int port = 8090, int ppPort = 8091)
        {
            dataFile = Path.GetFullPath(dataFile ?? DefaultDataFile);
            using (JsonTextReader reader = new JsonTextReader(File.OpenText(dataFile)) { DateParseHandling = DateParseHandling.None })
            {
                Data = JObject.Load(reader);
            }
            foreach (JValue v in Data.Descendants().OfType<JValue>().Where(v => v.Type == JTokenType.String).ToList())
            {
                Match m = Regex.Match((string)v, @"^now((?:[+-]\d+[dhm])*)$");
                if (!m.Success) continue;
                DateTime t = DateTime.Now;
                foreach (Match p in Regex.Matches(m.Groups[1].Value, @"([+-]\d+)([dhm])"))
                {
                    int n = int.Parse(p.Groups[1].Value);
                    t = p.Groups[2].Value == "d" ? t.AddDays(n) : p.Groups[2].Value == "h" ? t.AddHours(n) : t.AddMinutes(n);
                }
                v.Value = t.ToString("yyyy-MM-dd HH:mm:ss");
            }
            paipaiPort = ppPort;
            listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", ppPort));
            listener.Start();
            HttpListener l = listener;
            new Thread(() => Listen(l)) { IsBackground = true, Name = "ShopServer" }.Start();
        }

        /// <summary>
        /// 停止监听
        /// </summary>
        public static void Stop()
        {
            if (listener != null)
            {
                listener.Close();
                listener = null;
            }
        }

        private static void Listen(HttpListener l)
        {
            while (l.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = l.GetContext(); }
                catch { break; }
                ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
            }
        }

        #region 请求分派
        private static void Handle(HttpListenerContext ctx)
        {
            HttpListenerRequest req = ctx.Request;
            string contentType = "application/json;charset=utf-8", body;
            int status = 200;
            try
            {
                string text = new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd();
                Dictionary<string, string> f = ParseQuery(req.Url.Query.TrimStart('?'));
                if ((req.ContentType ?? "").StartsWith("application/x-www-form-urlencoded"))
                {
                    foreach (KeyValuePair<string, string> p in ParseQuery(text)) f[p.Key] = p.Value;
                }
                string path = req.Url.AbsolutePath;
                lock (Data)
                {
                    if (req.Url.Port == paipaiPort) { contentType = "text/xml;charset=utf-8"; body = PaiPai(path, f); }
                    else if (path == "/router/rest") body = Top(f).ToString();
                    else if (path == "/container/refresh") body = TopRefresh(f).ToString();
                    else if (path == "/qqbuy") body = QQBuy(f).ToString();
                    else if (path.StartsWith("/kq/")) body = Kq(req, path.Substring(4), f, text, out status);
                    else if (path.StartsWith("/sms/")) body = Sms(req, path.Substring(5), f);
                    else if (path.StartsWith("/ems/")) { contentType = "text/xml;charset=utf-8"; body = Ems(text); }
                    else if (path.StartsWith("/lic/") || path.StartsWith("/stat/")) body = "{\"res\":\"fail\",\"msg\":\"授权服务拒绝了请求\"}";
                    else if (path == "/suggest")
                    {
                        // 意见反馈：记下提交的内容
                        if (Data["suggestions"] == null) Data["suggestions"] = new JArray();
                        ((JArray)Data["suggestions"]).Add(JObject.FromObject(f));
                        body = "ok";
                    }
                    else if (path == "/data") body = Data.ToString();
                    else if (path.StartsWith("/update/") && Data["update"][path.Substring(8)] != null)
                    {
                        contentType = "text/plain;charset=utf-8";
                        body = string.Join("\r\n", Data["update"][path.Substring(8)].Values<string>());
                    }
                    else { status = 404; body = "not found"; }
                }
            }
            catch (Exception ex)
            {
                status = 500;
                body = ex.Message;
            }
            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = contentType;
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
            catch
            {
            }
        }

        private static Dictionary<string, string> ParseQuery(string query)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            foreach (string pair in query.Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] kv = pair.Split(new char[] { '=' }, 2);
                result[Decode(kv[0])] = kv.Length > 1 ? Decode(kv[1]) : "";
            }
            return result;
        }

        private static string Decode(string s)
        {
            return Uri.UnescapeDataString(s.Replace('+', ' '));
        }

        private static string Get(Dictionary<string, string> f, string key)
        {
            string value;
            return f.TryGetValue(key, out value) ? value : "";
        }

        private static int Int(Dictionary<string, string> f, string key, int defaultValue)
        {
            int value;
            return int.TryParse(Get(f, key), out value) && value > 0 ? value : defaultValue;
        }

        private static string Now()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// 条件为空时都算符合；时间都是 yyyy-MM-dd HH:mm:ss，可按文本比较
        /// </summary>
        private static bool Is(JToken o, string key, string value)
        {
            return string.IsNullOrEmpty(value) || value.Split(',').Select(v => v.Trim()).Contains((string)o[key]);
        }

        private static bool InRange(JToken o, string key, string begin, string end)
        {
            string v = (string)o[key] ?? "";
            return (begin == "" || string.CompareOrdinal(v, begin) >= 0) && (end == "" || string.CompareOrdinal(v, end) <= 0);
        }

        private static IEnumerable<JObject> Where(JToken list, string key, string value)
        {
            return (list ?? new JArray()).Children<JObject>().Where(o => (string)o[key] == value);
        }

        private static JArray Page(IEnumerable<JObject> list, int pageNo, int pageSize)
        {
            return new JArray(list.Skip((pageNo - 1) * pageSize).Take(pageSize));
        }

        /// <summary>
        /// 交易及其子订单一起改状态
        /// </summary>
        private static void SetStatus(JObject trade, string key, string status, params string[] children)
        {
            trade[key] = status;
            foreach (string child in children)
            {
                foreach (JObject o in (trade[child] ?? new JArray()).Children<JObject>()) o[key] = status;
            }
        }
        #endregion

        #region 淘宝开放平台 TOP
        private static readonly string[] topPublicMethods = { "taobao.logistics.companies.get", "taobao.logistics.partners.get",
            "taobao.shop.get", "taobao.shopcats.list.get", "taobao.user.get", "taobao.vas.subscribe.get", "taobao.item.get" };

        /// <summary>
        /// 表单 method=接口名，session 对应卖家；答 {"xxx_response":{...}} 或 {"error_response":{...}}
        /// </summary>
        private static JObject Top(Dictionary<string, string> f)
        {
            // Neither app_key nor sign is checked here, whereas the Taobao open platform rejects a
            // call without a valid signature; the session alone picks the seller.
            JObject tb = (JObject)Data["taobao"];
            string method = Get(f, "method");
            JObject seller = Where(tb["sellers"], "session", Get(f, "session")).FirstOrDefault(s => Get(f, "session") != "")
                ?? (topPublicMethods.Contains(method) ? Where(tb["sellers"], "nick", Get(f, "nick")).FirstOrDefault() : null);
            if (seller == null && !topPublicMethods.Contains(method))
            {
                return TopError("27", "Invalid session", "invalid-sessionkey", "会话无效");
            }
            string nick = seller == null ? "" : (string)seller["nick"];
            int pageNo = Int(f, "page_no", 1), pageSize = Int(f, "page_size", 40);
            JObject trade = Where(tb["trades"], "seller_nick", nick).FirstOrDefault(t => (string)t["tid"] == Get(f, "tid"))
                ?? Where(tb["purchase_orders"], "seller_nick", nick).FirstOrDefault(t => (string)t["id"] == Get(f, "tid") || (string)t["fenxiao_id"] == Get(f, "tid"));
            JObject r = new JObject();
            switch (method)
            {
                case "taobao.trades.sold.get":
                case "taobao.trades.sold.increment.get":
                    string time = method.Contains("increment") ? "modified" : "created";
                    // The fields parameter is ignored here and in the other calls, so whole stored
                    // objects are returned, while TOP returns only the requested fields.
                    List<JObject> trades = Where(tb["trades"], "seller_nick", nick)
                        .Where(t => Is(t, "status", Get(f, "status")) && Is(t, "type", Get(f, "type"))
                            && InRange(t, time, Get(f, "start_" + time), Get(f, "end_" + time)))
                        .OrderByDescending(t => (string)t[time]).ToList();
                    r["total_results"] = trades.Count;
                    r["has_next"] = pageNo * pageSize < trades.Count;
                    r["trades"] = Page(trades, pageNo, pageSize);
                    break;
                case "taobao.trade.fullinfo.get":
                    if (trade == null) return TopError("15", "Remote service error", "isv.trade-not-exist", "交易不存在");
                    r["trade"] = trade;
                    break;
                case "taobao.logistics.offline.send":
                case "taobao.logistics.online.send":
                case "taobao.logistics.dummy.send":
                case "taobao.logistics.consign.resend":
                    bool resend = method.EndsWith("resend");
                    JObject corp = Where(tb["logistics_companies"], "code", Get(f, "company_code")).FirstOrDefault();
                    if (trade == null) return TopError("15", "Remote service error", "isv.logistics-offline-service-error:B01", "交易不存在");
                    if ((string)trade["status"] != (resend ? "WAIT_BUYER_CONFIRM_GOODS" : "WAIT_SELLER_SEND_GOODS"))
                        return TopError("15", "Remote service error", "isv.logistics-offline-service-error:B04", "交易当前状态不能发货");
                    if (!method.Contains("dummy") && (corp == null || Get(f, "out_sid") == ""))
                        return TopError("15", "Remote service error", "isv.logistics-offline-service-error:P38", "物流公司或运单号不正确");
                    SetStatus(trade, "status", "WAIT_BUYER_CONFIRM_GOODS", "orders", "sub_purchase_orders");
                    if (!resend) trade["consign_time"] = Now();
                    trade["modified"] = Now();
                    trade["shipping"] = new JObject { { "tid", Get(f, "tid") }, { "out_sid", Get(f, "out_sid") }, { "company_name", corp == null ? "" : (string)corp["name"] },
                        { "order_code", "LP" + Get(f, "tid") }, { "created", Now() } };
                    r["shipping"] = new JObject { { "is_success", true } };
                    break;
                case "taobao.logistics.orders.get":
                    r["shippings"] = trade == null || trade["shipping"] == null ? new JArray() : new JArray(trade["shipping"]);
                    r["total_results"] = ((JArray)r["shippings"]).Count;
                    break;
                case "taobao.logistics.companies.get":
                    r["logistics_companies"] = tb["logistics_companies"];
                    break;
                case "taobao.logistics.partners.get":
                    r["logistics_partners"] = new JArray(tb["logistics_companies"].Select(c => new JObject { { "partner", new JObject {
                        { "company_id", c["id"] }, { "company_code", c["code"] }, { "company_name", c["name"] }, { "full_name", c["name"] } } } }));
                    break;
                case "taobao.traderate.add":
                    if (trade == null) return TopError("15", "Remote service error", "isv.trade-not-exist", "交易不存在");
                    if ((string)trade["status"] != "TRADE_FINISHED" && (string)trade["status"] != "WAIT_BUYER_CONFIRM_GOODS")
                        return TopError("15", "Remote service error", "isv.traderate-add-error", "交易当前状态不能评价");
                    if (trade["seller_rate"] != null) return TopError("15", "Remote service error", "isv.traderate-add-error", "卖家已评价");
                    trade["seller_rate"] = new JObject { { "result", Get(f, "result") }, { "content", Get(f, "content") }, { "created", Now() } };
                    r["trade_rate"] = new JObject { { "tid", trade["tid"] }, { "created", trade["seller_rate"]["created"] } };
                    break;
                case "taobao.trade.memo.update":
                    if (trade == null) return TopError("15", "Remote service error", "isv.trade-not-exist", "交易不存在");
                    if (Get(f, "reset") == "true") trade["seller_memo"] = "";
                    else if (Get(f, "memo") != "") trade["seller_memo"] = Get(f, "memo");
                    if (Get(f, "flag") != "") trade["seller_flag"] = Int(f, "flag", 0);
                    trade["modified"] = Now();
                    r["trade"] = new JObject { { "tid", trade["tid"] }, { "modified", trade["modified"] } };
                    break;
                case "taobao.trade.receivetime.delay":
                case "taobao.trade.shippingaddress.update":
                    if (trade == null) return TopError("15", "Remote service error", "isv.trade-not-exist", "交易不存在");
                    foreach (KeyValuePair<string, string> p in f.Where(p => p.Key.StartsWith("receiver_"))) trade[p.Key] = p.Value;
                    trade["modified"] = Now();
                    r["trade"] = new JObject { { "tid", trade["tid"] }, { "modified", trade["modified"] } };
                    break;
                case "taobao.refunds.receive.get":
                    // The refunds are built from the orders and carry no refund_id, unlike TOP's
                    // refund records.
                    List<JObject> refunds = Where(tb["trades"], "seller_nick", nick).SelectMany(t => t["orders"].Children<JObject>()
                        .Where(o => (string)o["refund_status"] != null && (string)o["refund_status"] != "NO_REFUND")
                        .Select(o => new JObject { { "tid", t["tid"] }, { "oid", o["oid"] }, { "status", o["refund_status"] }, { "order_status", o["status"] } }))
                        .Where(o => Is(o, "status", Get(f, "status"))).ToList();
                    r["total_results"] = refunds.Count;
                    r["refunds"] = Page(refunds, pageNo, pageSize);
                    break;
                case "taobao.fenxiao.orders.get":
                    List<JObject> orders = Where(tb["purchase_orders"], "seller_nick", nick)
                        .Where(t => Is(t, "status", Get(f, "status")) && InRange(t, "created", Get(f, "start_created"), Get(f, "end_created"))).ToList();
                    r["total_results"] = orders.Count;
                    r["purchase_orders"] = Page(orders, pageNo, pageSize);
                    break;
                case "taobao.fenxiao.dealer.requisitionorder.get":
                    List<JObject> dealerOrders = Where(tb["dealer_orders"], "seller_nick", nick)
                        .Where(t => Is(t, "order_status_code", Get(f, "order_status")) && InRange(t, "applied_time", Get(f, "start_date"), Get(f, "end_date"))).ToList();
                    r["total_results"] = dealerOrders.Count;
                    r["dealer_orders"] = Page(dealerOrders, pageNo, pageSize);
                    break;
                case "taobao.item.get":
                    JObject item = Where(tb["items"], "num_iid", Get(f, "num_iid")).FirstOrDefault();
                    if (item == null) return TopError("15", "Remote service error", "isv.item-not-exist", "商品不存在");
                    r["item"] = item;
                    break;
                case "taobao.items.onsale.get":
                case "taobao.items.inventory.get":
                    List<JObject> items = Where(tb["items"], "seller_nick", nick).Where(i => Is(i, "approve_status", method.Contains("onsale") ? "onsale" : "instock")).ToList();
                    r["total_results"] = items.Count;
                    r["items"] = Page(items, pageNo, pageSize);
                    break;
                case "taobao.shop.get":
                    if (seller == null) return TopError("15", "Remote service error", "isv.shop-not-exist", "店铺不存在");
                    r["shop"] = seller["shop"];
                    break;
                case "taobao.shopcats.list.get":
                    r["shop_cats"] = tb["shopcats"];
                    break;
                case "taobao.user.get":
                case "taobao.user.seller.get":
                    if (seller == null) return TopError("15", "Remote service error", "isv.user-not-exist", "用户不存在");
                    r["user"] = seller["user"];
                    break;
                case "taobao.vas.subscribe.get":
                    r["article_user_subscribes"] = new JArray(Where(tb["subscriptions"], "nick", Get(f, "nick")).Where(s => Is(s, "article_code", Get(f, "article_code"))));
                    break;
                default:
                    return TopError("22", "Invalid method", null, null);
            }
            return new JObject { { method.Substring("taobao.".Length).Replace('.', '_') + "_response", r } };
        }

        /// <summary>
        /// 刷新授权：refresh_token 与 sessionkey 须对应一个卖家，答其会话
        /// </summary>
        private static JObject TopRefresh(Dictionary<string, string> f)
        {
            JObject seller = Where(Data["taobao"]["sellers"], "session", Get(f, "sessionkey")).FirstOrDefault(s => (string)s["refresh_token"] == Get(f, "refresh_token"));
            if (seller == null) return new JObject { { "error", "414" }, { "error_description", "refresh_token 无效" } };
            return new JObject { { "top_session", seller["session"] }, { "refresh_token", seller["refresh_token"] }, { "expires_in", "86400" },
                { "re_expires_in", "2592000" }, { "r1_expires_in", "86400" }, { "r2_expires_in", "86400" }, { "w1_expires_in", "86400" }, { "w2_expires_in", "86400" } };
        }

        private static JObject TopError(string code, string msg, string subCode, string subMsg)
        {
            return new JObject { { "error_response", new JObject { { "code", code }, { "msg", msg }, { "sub_code", subCode }, { "sub_msg", subMsg } } } };
        }
        #endregion

        #region 拍拍开放平台
        /// <summary>
        /// 数组元素的标签：列表名，或 接口名/列表名
        /// </summary>
        private static readonly Dictionary<string, string> ppItemTags = new Dictionary<string, string> {
            { "dealList", "dealInfo" }, { "itemList", "itemInfo" }, { "itemListNew", "itemInfo" }, { "refundInfoList", "refundInfo" },
            { "sellerSearchItemList/itemList", "item" } };

        /// <summary>
        /// 交易列表按评价状态查询的代码：101 卖家未评价
        /// </summary>
        private static readonly Dictionary<string, string> ppRateStates = new Dictionary<string, string> {
            { "101", "DEAL_RATE_BUYER_NO_SELLER_NO,DEAL_RATE_BUYER_DONE_SELLER_NO" } };

        /// <summary>
        /// 商品列表查询的商品状态：1 在架，2 仓库中
        /// </summary>
        private static readonly Dictionary<string, string> ppItemStates = new Dictionary<string, string> { { "1", "IS_FOR_SALE" }, { "2", "IS_IN_STORE" } };

        /// <summary>
        /// 路径为 /类别/接口名.xhtml，uin 与 accessToken 须对应一个卖家；答以接口名为根的 XML
        /// </summary>
        private static string PaiPai(string path, Dictionary<string, string> f)
        {
            JObject pp = (JObject)Data["paipai"];
            string api = Path.GetFileNameWithoutExtension(path);
            JObject seller = Where(pp["sellers"], "uin", Get(f, "uin")).FirstOrDefault(s => (string)s["token"] == Get(f, "accessToken"));
            if (seller == null) return PaiPaiXml(api, PaiPaiError("1001", "accessToken 无效或已过期"));
            List<JObject> deals = Where(pp["deals"], "sellerUin", (string)seller["uin"]).ToList();
            foreach (JObject d in deals) d["dealRateState"] = RateState(d);
            JObject deal = deals.FirstOrDefault(d => (string)d["dealCode"] == Get(f, "dealCode"));
            int pageIndex = Int(f, "pageIndex", 1), pageSize = Int(f, "pageSize", 20);
            JObject r = new JObject();
            switch (api)
            {
                case "sellerSearchDealList":
                case "getDealRefundInfoList":
                    string time = Get(f, "timeType") == "UPDATE" ? "lastUpdateTime" : "createTime", rate;
                    if (!ppRateStates.TryGetValue(Get(f, "dealRateState"), out rate)) rate = Get(f, "dealRateState");
                    List<JObject> list = deals.Where(d => api == "getDealRefundInfoList"
                            ? d["itemList"].Any(i => i["refundState"] != null)
                            : Is(d, "dealState", Get(f, "dealState")) && Is(d, "dealRateState", rate) && InRange(d, time, Get(f, "timeBegin"), Get(f, "timeEnd")))
                        .OrderByDescending(d => (string)d["createTime"]).ToList();
                    r["pageIndex"] = pageIndex;
                    r["pageTotal"] = (list.Count + pageSize - 1) / pageSize;
                    r["countTotal"] = list.Count;
                    r["dealList"] = Page(list, pageIndex, pageSize);
                    if (Get(f, "listItem") == "1") foreach (JObject d in r["dealList"]) d["itemListNew"] = d["itemList"].DeepClone();
                    break;
                case "getDealDetail":
                    if (deal == null) return PaiPaiXml(api, PaiPaiError("2001", "交易不存在"));
                    r = (JObject)deal.DeepClone();
                    break;
                case "sellerConsignDealItem":
                    if (deal == null) return PaiPaiXml(api, PaiPaiError("2001", "交易不存在"));
                    if ((string)deal["dealState"] != "DS_WAIT_SELLER_DELIVERY") return PaiPaiXml(api, PaiPaiError("2002", "交易当前状态不能发货"));
                    if (Get(f, "logisticsName") == "" || Get(f, "logisticsCode") == "") return PaiPaiXml(api, PaiPaiError("2003", "物流公司和物流单号不能为空"));
                    SetStatus(deal, "dealState", "DS_WAIT_BUYER_RECEIVE", "itemList");
                    deal["dealStateDesc"] = "卖家已发货";
                    deal["wuliuId"] = Get(f, "logisticsName") + "|" + Get(f, "logisticsCode");
                    deal["sellerConsignmentTime"] = deal["lastUpdateTime"] = Now();
                    break;
                case "modifySellerNote":
                    if (deal == null) return PaiPaiXml(api, PaiPaiError("2001", "交易不存在"));
                    deal["dealNote"] = Get(f, "dealNote");
                    deal["dealNoteType"] = Get(f, "dealNoteType");
                    deal["lastUpdateTime"] = Now();
                    break;
                case "sellerDelayConsignmentTime":
                    if (deal == null || (string)deal["dealState"] != "DS_WAIT_BUYER_RECEIVE") return PaiPaiXml(api, PaiPaiError("2002", "交易当前状态不能延长收货时间"));
                    deal["lastUpdateTime"] = Now();
                    break;
                case "sellerEvalDeal":
                    if (deal == null) return PaiPaiXml(api, PaiPaiError("2001", "交易不存在"));
                    if ((string)deal["dealState"] != "DS_DEAL_END_NORMAL" && (string)deal["dealState"] != "DS_WAIT_BUYER_RECEIVE")
                        return PaiPaiXml(api, PaiPaiError("2002", "交易当前状态不能评价"));
                    if (deal["sellerEval"] != null) return PaiPaiXml(api, PaiPaiError("2004", "卖家已评价"));
                    deal["sellerEval"] = new JObject { { "level", Get(f, "level") }, { "content", Get(f, "content") }, { "time", Now() } };
                    break;
                case "getShopInfo":
                    r = (JObject)seller["shopInfo"].DeepClone();
                    break;
                case "getUserDetailInfo":
                    r = (JObject)seller["userInfo"].DeepClone();
                    break;
                case "sellerSearchItemList":
                    string itemState;
                    ppItemStates.TryGetValue(Get(f, "itemState"), out itemState);
                    List<JObject> items = (seller["items"] ?? new JArray()).Children<JObject>().Where(i => Is(i, "itemState", itemState)).ToList();
                    r["pageIndex"] = pageIndex;
                    r["countTotal"] = items.Count;
                    r["itemList"] = Page(items, pageIndex, pageSize);
                    break;
                default:
                    return PaiPaiXml(api, PaiPaiError("1002", "接口未开放或应用未订购"));
            }
            r["errorCode"] = "0";
            r["errorMessage"] = "";
            return PaiPaiXml(api, r);
        }

        /// <summary>
        /// 交易的评价状态：交易成功或卖家已评价的交易按买家的评价（数据中的 buyerEval）和卖家的评价（sellerEvalDeal 记下的 sellerEval）而定，其余不能评价
        /// </summary>
        private static string RateState(JObject deal)
        {
            if ((string)deal["dealState"] != "DS_DEAL_END_NORMAL" && deal["sellerEval"] == null) return "DEAL_RATE_NO_EVAL";
            return "DEAL_RATE_BUYER_" + (deal["buyerEval"] != null ? "DONE" : "NO") + "_SELLER_" + (deal["sellerEval"] != null ? "DONE" : "NO");
        }

        private static JObject PaiPaiError(string code, string message)
        {
            return new JObject { { "errorCode", code }, { "errorMessage", message } };
        }

        private static string PaiPaiXml(string api, JObject r)
        {
            return new XDeclaration("1.0", "utf-8", null) + Environment.NewLine + ToXml(api, api, r);
        }

        private static XElement ToXml(string api, string name, JToken token)
        {
            if (token is JObject)
            {
                return new XElement(name, ((JObject)token).Properties().Select(p => ToXml(api, p.Name, p.Value)));
            }
            if (token is JArray)
            {
                string tag;
                if (!ppItemTags.TryGetValue(api + "/" + name, out tag) && !ppItemTags.TryGetValue(name, out tag)) tag = "item";
                return new XElement(name, token.Select(i => ToXml(api, tag, i)));
            }
            return new XElement(name, token.Type == JTokenType.String ? (string)token : token.ToString(Formatting.None));
        }
        #endregion

        #region QQ网购开放接口
        /// <summary>
        /// 表单 method=接口名（deal.list.v2 等），cooperatorId 与 token 须对应一个合作伙伴；答 JSON
        /// </summary>
        private static JObject QQBuy(Dictionary<string, string> f)
        {
            JObject qq = (JObject)Data["qqbuy"];
            JObject coop = Where(qq["cooperators"], "cooperatorId", Get(f, "cooperatorId")).FirstOrDefault(c => (string)c["token"] == Get(f, "token"));
            if (coop == null) return new JObject { { "errorCode", "40001" }, { "errorMessage", "token 无效或已过期" } };
            List<JObject> deals = Where(qq["deals"], "cooperatorId", Get(f, "cooperatorId")).ToList();
            JObject deal = deals.FirstOrDefault(d => (string)d["dealId"] == Get(f, "dealId"));
            JObject r = new JObject();
            switch (Get(f, "method"))
            {
                case "deal.list":
                case "deal.list.v2":
                    string time = Get(f, "timeType") == "UPDATE" ? "lastUpdateTime" : "dealGenTime";
                    List<JObject> list = deals.Where(d => Is(d, "dealState", Get(f, "dealState")) && InRange(d, time, Get(f, "timeBegin"), Get(f, "timeEnd")))
                        .OrderByDescending(d => (string)d["dealGenTime"]).ToList();
                    r["countTotal"] = list.Count;
                    r["dealList"] = Page(list, Int(f, "pageIndex", 1), Int(f, "pageSize", 20));
                    break;
                case "deal.detail":
                case "deal.detail.v2":
                    if (deal == null) return new JObject { { "errorCode", "40002" }, { "errorMessage", "订单不存在" } };
                    r[Get(f, "method") == "deal.detail" ? "dealInfo" : "deal"] = deal;
                    break;
                case "cooperator.base.info.get":
                    r["baseInfo"] = coop["baseInfo"];
                    break;
                default:
                    return new JObject { { "errorCode", "40003" }, { "errorMessage", "接口不存在" } };
            }
            r["errorCode"] = "0";
            r["errorMessage"] = "";
            return r;
        }
        #endregion

        #region 卡券接口
        /// <summary>
        /// Basic 认证 apiclient:密码。GET api/trades：带 id 答一条，带 pageNo 答一页，否则答总数；
        /// POST api/trades（TradeId、DlyCorp、DlyNO）把审核通过的订单标为已发货
        /// </summary>
        private static string Kq(HttpListenerRequest req, string path, Dictionary<string, string> f, string text, out int status)
        {
            JObject kq = (JObject)Data["kq"];
            status = 200;
            string auth = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("apiclient:" + (string)kq["password"]));
            if (req.Headers["Authorization"] != auth || path != "api/trades")
            {
                status = 401;
                return "{\"Message\":\"Authorization has been denied for this request.\"}";
            }
            if (req.HttpMethod == "POST")
            {
                JObject send = JObject.Parse(text);
                JObject trade = Where(kq["trades"], "TradeId", (string)send["TradeId"]).FirstOrDefault();
                if (trade == null || (int)trade["Status"] != 1)
                {
                    return new JObject { { "IsError", true }, { "ErrMsg", trade == null ? "订单不存在" : "订单未审核通过或已发货" } }.ToString();
                }
                trade["Status"] = 3;
                trade["DlyCorp"] = send["DlyCorp"];
                trade["DlyNO"] = send["DlyNO"];
                trade["ConsignTime"] = Now();
                return new JObject { { "IsError", false }, { "ErrMsg", "" } }.ToString();
            }
            if (Get(f, "id") != "")
            {
                JObject one = Where(kq["trades"], "TradeId", Get(f, "id")).FirstOrDefault();
                return one == null ? "null" : one.ToString();
            }
            List<JObject> list = kq["trades"].Children<JObject>()
                .Where(t => Is(t, "Status", Get(f, "status")) && InRange(t, "CreateTime", Get(f, "beginTime"), Get(f, "endTime"))).ToList();
            return Get(f, "pageNo") == "" ? list.Count.ToString() : Page(list, Int(f, "pageNo", 1), Int(f, "pageSize", 20)).ToString();
        }
        #endregion

        #region 短信网关
        /// <summary>
        /// time：中心时间；account：帐户信息与余额；send：发送，每条按 67 字一计费（与程序的计数相同），余额不足则整批不发；
        /// gateway：发送地址；register：按手机号开户；active：激活；find：按手机号查帐户；packages/recharge：充值套餐与充值；
        /// present：赠送；recharges：充值记录。帐户接口都带 passport（帐号或邮箱）、password
        /// </summary>
        private static string Sms(HttpListenerRequest req, string api, Dictionary<string, string> f)
        {
            JObject sms = (JObject)Data["sms"];
            if (api == "time") return Now();
            if (api == "register")
            {
                if (Get(f, "mobile") == "" || Where(sms["accounts"], "mobile", Get(f, "mobile")).Any()) return SmsFail("手机号为空或已注册");
                JObject account = new JObject { { "passport_id", "sms" + Get(f, "mobile") }, { "password", Get(f, "password") }, { "mobile", Get(f, "mobile") },
                    { "email", Get(f, "email") }, { "balance", 0 } };
                ((JArray)sms["accounts"]).Add(account);
                return SmsSucc(account);
            }
            List<JObject> named = sms["accounts"].Children<JObject>().Where(a => Get(f, "passport") != "" && ((string)a["passport_id"] == Get(f, "passport") || (string)a["email"] == Get(f, "passport"))).ToList();
            if (named.Count == 0) return SmsFail("帐号不存在");
            JObject passport = named.FirstOrDefault(a => (string)a["password"] == Get(f, "password"));
            if (passport == null) return SmsFail("密码错误");
            switch (api)
            {
                case "account":
                    return SmsSucc(passport);
                case "active":
                    passport["active"] = true;
                    return SmsSucc(passport);
                case "find":
                    // 按手机号查企业帐户（连同密码），只有管理帐户可以查
                    if (!(bool)(passport["admin"] ?? false)) return SmsFail("没有权限");
                    JObject found = Where(sms["accounts"], "mobile", Get(f, "mobile")).FirstOrDefault();
                    return new JObject { { "res", "succ" }, { "info", found == null ? null : found.DeepClone() } }.ToString();
                case "packages":
                    return SmsSucc(new JObject { { "packages", sms["packages"] } });
                case "recharge":
                case "present":
                    // recharge：按套餐充值并记入充值记录；present：按赠送包赠送，同一 key 只送一次
                    JObject pkg = Where(sms[api == "recharge" ? "packages" : "pieces"], "id", Get(f, "package")).FirstOrDefault();
                    if (pkg == null) return SmsFail("套餐不存在");
                    if (api == "present" && Where(sms["presents"], "key", Get(f, "key")).Any()) return SmsFail("已经赠送过");
                    passport["balance"] = (int)passport["balance"] + (int)pkg["count"];
                    ((JArray)sms[api == "recharge" ? "recharges" : "presents"]).Add(new JObject { { "passport_id", passport["passport_id"] }, { "key", Get(f, "key") },
                        { "type", "sms" }, { "package", pkg["id"] }, { "count", pkg["count"] }, { "money", pkg["money"] ?? 0 }, { "time", Now() } });
                    return SmsSucc(passport);
                case "recharges":
                    // 按天合计充值金额：{"sms":{"yyyy-MM-dd":"金额"}}
                    JObject days = new JObject();
                    foreach (JObject r in Where(sms["recharges"], "passport_id", (string)passport["passport_id"]).Where(r => Is(r, "type", Get(f, "type")) && InRange(r, "time", Get(f, "begin"), Get(f, "end"))))
                    {
                        string day = ((string)r["time"]).Substring(0, 10);
                        days[day] = ((decimal?)days[day] ?? 0) + (decimal)r["money"];
                    }
                    return SmsSucc(new JObject { { Get(f, "type") == "" ? "sms" : Get(f, "type"), days } });
                case "gateway":
                    return SmsSucc(new JObject { { "url", string.Format("http://{0}/sms/send", req.Url.Authority) } });
                case "send":
                    JArray messages = Get(f, "messages") != "" ? JArray.Parse(Get(f, "messages"))
                        : new JArray(new JObject { { "mobile", Get(f, "mobile") }, { "content", Get(f, "content") } });
                    List<JObject> sent = messages.Children<JObject>().SelectMany(m => ((string)m["mobile"] ?? (string)m["phones"] ?? "").Split(',').Where(n => n.Trim() != "")
                        .Select(n => new JObject { { "passport_id", passport["passport_id"] }, { "mobile", n.Trim() }, { "content", m["content"] }, { "time", Now() } })).ToList();
                    int cost = sent.Sum(m => (((string)m["content"]).Length + 66) / 67);
                    if (sent.Count == 0) return SmsFail("没有要发送的短信");
                    if (cost > (int)passport["balance"]) return SmsFail("短信余额不足");
                    passport["balance"] = (int)passport["balance"] - cost;
                    foreach (JObject m in sent) ((JArray)sms["sent"]).Add(m);
                    return SmsSucc(new JObject { { "sent", sent.Count }, { "cost", cost }, { "balance", passport["balance"] } });
                default:
                    return SmsFail("接口不存在");
            }
        }

        private static string SmsSucc(JObject info)
        {
            info = (JObject)info.DeepClone();
            info.Remove("password");
            return new JObject { { "res", "succ" }, { "info", info } }.ToString();
        }

        private static string SmsFail(string msg)
        {
            return new JObject { { "res", "fail" }, { "msg", msg } }.ToString();
        }
        #endregion

        #region EMS 打印数据 Web 服务
        /// <summary>
        /// SOAP：printEMSDatas 收下 Base64 的打印数据（帐号、MD5 密码），按 bigAccountDataId 分配运单号；
        /// qryEMSDataById 按 bigAccountDataId 答运单号。两者都答 Base64 的 &lt;response&gt;
        /// </summary>
        private static string Ems(string text)
        {
            JObject ems = (JObject)Data["ems"];
            XElement op = XDocument.Parse(text).Root.Elements().First(e => e.Name.LocalName == "Body").Elements().First();
            XElement info = XElement.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(op.Elements().First().Value.Trim())));
            Func<string, string> value = n => (string)info.Element(n) ?? "";
            JObject account = Where(ems["accounts"], "sysAccount", value("sysAccount")).FirstOrDefault();
            XElement rsp = new XElement("response");
            if (op.Name.LocalName == "printEMSDatas")
            {
                string md5 = account == null ? null : string.Concat(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes((string)account["password"])).Select(b => b.ToString("x2")));
                if (md5 == null || md5 != value("passWord"))
                {
                    rsp.Add(new XElement("result", "0"), new XElement("errorDesc", "帐号或密码错误"));
                }
                else
                {
                    foreach (XElement data in info.Descendants("printData"))
                    {
                        long next = (long)ems["next_bill"];
                        ems["next_bill"] = next + 1;
                        ems["prints"][(string)data.Element("bigAccountDataId") ?? ""] = new JObject { { "billno", string.Format("EA{0:D9}CN", next) },
                            { "tcontactor", (string)data.Element("tcontactor") }, { "tcustAddr", (string)data.Element("tcustAddr") } };
                    }
                    rsp.Add(new XElement("result", "1"));
                }
            }
            else
            {
                JToken print = account == null ? null : ems["prints"][value("bigAccountDataId")];
                if (print == null) rsp.Add(new XElement("result", "0"), new XElement("errorDesc", "没有该打印编号的数据"));
                else rsp.Add(new XElement("result", "1"), new XElement("qryData", new XElement("billno", (string)print["billno"])));
            }
            XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
            XNamespace ns = op.Name.Namespace;
            return new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soapenv", soap), new XElement(soap + "Body",
                new XElement(ns + (op.Name.LocalName + "Response"), new XElement(ns + "return",
                    Convert.ToBase64String(Encoding.UTF8.GetBytes(rsp.ToString(SaveOptions.DisableFormatting))))))).ToString(SaveOptions.DisableFormatting);
        }
        #endregion
    }
}
