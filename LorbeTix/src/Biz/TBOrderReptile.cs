/*
 * Keeps locally stored orders in step with the marketplace by downloading each order's trade
 * detail page, parsing it into a TBOrderWebPageInfo, and writing changed statuses, discounts,
 * picture links and refund marks back through TBOrderList and TBOrderDetail. Two background loops,
 * one for waiting-for-payment and paid orders and one for every other unfinished order, each pick
 * orders from the local list and call CheckOrderStatus for them one at a time with a pause between
 * requests. Items or orders the page shows as closed, refunded or cancelled are deleted locally
 * and each deletion is appended to a text log. SliceNewAddress separately splits a changed
 * shipping address string into receiver fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using log4net;
using System.Text.RegularExpressions;
using System.Data;
using System.IO;
using HtmlAgilityPack;
using LorbeTix.Data;
using LorbeTix.DAL;
using Garroren.Utility;
using LorbeTix.Helper;

namespace LorbeTix.Biz
{
    internal class TBOrderReptile
    {
        static readonly ILog Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Shared by both polling threads and by outside callers of CheckOrderStatus, so the same
        /// data-access instances can be used from more than one thread at once.
        /// </summary>
        private static TBOrderDetail _orderDetail = new TBOrderDetail();
        private static TBOrderList _orderList = new TBOrderList();

        private static PrintMarksHelper _printMarksHelper = new PrintMarksHelper();

        /// <summary>
        /// 订单及商品删除的日志文件
        /// </summary>
        public static string LogFile_DropOrders = Path.Combine(SysConfig.RootPath, "Log\\DropOrders.txt");

        /// <summary>
        /// Busy flags read by the Run methods; each is set at the start of its worker and cleared
        /// in its finally block, so a pass that throws still lets the next Run call start a new
        /// thread.
        /// </summary>
        static bool _isProcessingPaid = false;
        static bool _isProcessingOther = false;

        /// <summary>
        /// Pause after each order page request; paid and waiting orders are polled faster. With 20
        /// matching orders, one paid pass takes at least 20 × 2500 ms = 50 s, an other pass at
        /// least 120 s.
        /// </summary>
        static int _interval_ms_paid = 2500;
        static int _interval_ms_other = 6000;

        public static bool IsProcessingPaid
        {
            get { return _isProcessingPaid; }
        }

        public static bool IsProcessingOther
        {
            get { return _isProcessingOther; }
        }

        /// <summary>
        /// 查等待付款及已付款订单的状态
        /// </summary>
        public static void RunCheckPaidOrders()
        {
            // Returns without starting anything while the previous pass is still marked as
            // running.
            if (_isProcessingPaid) return;

            ThreadStart ts = new ThreadStart(CheckPaidOrders);
            Thread thread = new Thread(ts);
            // Background thread, so a pass still running does not keep the process alive on exit.
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// 查其他未结束订单的状态
        /// </summary>
        public static void RunCheckOtherOrders()
        {
            if (_isProcessingOther) return;

            ThreadStart ts = new ThreadStart(CheckOtherOrders);
            Thread thread = new Thread(ts);
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// 检查等待付款及已付款等待发货的订单，更新这些订单的状态
        /// </summary>
        private static void CheckPaidOrders()
        {
            _isProcessingPaid = true;
            try
            {
                // These two status texts must match exactly what DownTradeDetailInfo stores, which
                // is why that method rewrites any status containing the waiting-for-payment text
                // to the first value here.
                var filter = "[订单状态] = '等待买家付款' OR [订单状态] = '买家已付款，等待卖家发货'";
                List<TBOrderInfo> list = _orderList.GetByWhere(filter);

                if (list.Count > 0)
                {
                    foreach (var info in list)
                    {
                        // The returned page info is ignored here; CheckOrderStatus already saves
                        // any change itself.
                        CheckOrderStatus(info.OrderNo);
                        Thread.Sleep(_interval_ms_paid);
                    }
                }
            }
            catch(Exception ex)
            {
                Logger.Error(ex.ToString());
            }
            finally
            {
                _isProcessingPaid = false;
            }
        }

        /// <summary>
        /// 检查其他尚未成功或关闭的订单，更新这些订单的状态
        /// </summary>
        private static void CheckOtherOrders()
        {
            _isProcessingOther = true;
            try
            {
                // Complement of the paid filter, also excluding finished (success) and closed
                // orders, so each unfinished order falls into exactly one of the two loops.
                var filter = "[订单状态] <> '等待买家付款' AND [订单状态] <> '买家已付款，等待卖家发货' AND [订单状态] <> '交易成功' AND [订单状态] <> '交易关闭'";
                List<TBOrderInfo> list = _orderList.GetByWhere(filter);

                if (list.Count > 0)
                {
                    foreach (var info in list)
                    {
                        CheckOrderStatus(info.OrderNo);
                        Thread.Sleep(_interval_ms_other);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
            }
            finally
            {
                _isProcessingOther = false;
            }
        }

        /// <summary>
        /// 检查订单状态
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public static TBOrderWebPageInfo CheckOrderStatus(string orderNo)
        {
            // Filled either when an item is deleted or after the item loop, so the order row is
            // read from the list at most once in the normal path.
            TBOrderInfo orderInfo = null;

            // On a download or parse failure this still returns an object, possibly with an empty
            // status and no item rows; the steps below then do nothing to the order.
            TBOrderWebPageInfo webInfo = DownTradeDetailInfo(orderNo);
            string orderStatus = webInfo.OrderStatus;

            string refundStatus = "";
            // Item rows are handled before the order-status check, so item deletions and updates
            // happen even when the page gave no order status.
            foreach (DataRow dr in webInfo.OrderItems.Rows)
            {
                string itemStatus = (dr["ItemStatus"] == DBNull.Value ? "" : dr["ItemStatus"].ToString());
                string goodsName = (dr["ItemName"] == DBNull.Value ? "" : dr["ItemName"].ToString());
                string desc = (dr["Description"] == DBNull.Value ? "" : dr["Description"].ToString());

                // Page rows are matched to stored items by order number, item name and description
                // as parsed, where a "-" description has already become an empty string.
                OrderItemInfo itemInfo = _orderDetail.GetBy(orderNo, goodsName, desc);
                if (itemInfo != null)
                {
                    // Refund succeeded, cancelled or closed: the item is removed from the local
                    // detail table instead of being updated.
                    if (itemStatus == "退款成功" || itemStatus == "已取消" || itemStatus == "交易关闭")
                    {
                        // 删除不要的商品
                        orderInfo = _orderList.GetByOrderNo(orderNo);
                        _orderDetail.Delete(itemInfo);

                        // The log line records the current print marks of the order so deleted
                        // items that were already printed can be traced afterwards.
                        string msg = string.Format("订单 {0}，商品 {1} 属性 {2} {3}，打印快递单状态 {4}，打印发货单状态 {5}，本条目已删除。",
                            orderNo, goodsName, desc, itemStatus,
                            _printMarksHelper.GetName(orderInfo.DlyBillStatus),
                            _printMarksHelper.GetName(orderInfo.ShipBillStatus));
                        WriteLog(msg);
                    }
                    else
                    {
                        // Only the refund-in-progress text is kept; any other item status clears
                        // the stored refund mark.
                        if (itemStatus == "退款中") refundStatus = "退款中";
                        else refundStatus = "";

                        string goodsDiscount = (dr["GoodsDiscount"] == DBNull.Value ? "" : dr["GoodsDiscount"].ToString());
                        string goodsPicUrl = (dr["GoodsPicUrl"] == DBNull.Value ? "" : dr["GoodsPicUrl"].ToString());

                        // Writes only when one of the three tracked values differs, avoiding an
                        // update per item on every pass.
                        if (itemInfo.GoodsDiscount != goodsDiscount || itemInfo.GoodsPicUrl != goodsPicUrl || itemInfo.RefundStatus != refundStatus)
                        {
                            itemInfo.GoodsDiscount = goodsDiscount;
                            itemInfo.GoodsPicUrl = goodsPicUrl;
                            itemInfo.RefundStatus = refundStatus;

                            _orderDetail.Update(itemInfo);
                        }
                    }
                }
            }

            // No status parsed means the page could not be read as expected; the order row is left
            // untouched.
            if (string.IsNullOrEmpty(orderStatus)) return webInfo;

            if (orderInfo == null) orderInfo = _orderList.GetByOrderNo(orderNo);
            if (orderInfo != null)
            {
                // A closed order is deleted as a whole and logged, rather than having its status
                // updated.
                if (orderStatus == "交易关闭")
                {
                    _orderList.Delete(orderNo);

                    string msg = string.Format("订单 {0}，订单状态 交易关闭，打印快递单状态 {1}，打印发货单状态 {2}，本订单已删除。",
                        orderNo,
                        _printMarksHelper.GetName(orderInfo.DlyBillStatus),
                        _printMarksHelper.GetName(orderInfo.ShipBillStatus));
                    WriteLog(msg);
                }
                else
                {
                    bool dbChanged = false;

                    // The order-level refund mark is only cleared here, never set: it becomes
                    // empty once no item on the page is still in refund.
                    DataRow[] rows = webInfo.OrderItems.Select("[ItemStatus] = '退款中'");
                    if (rows.Length == 0 && !string.IsNullOrEmpty(orderInfo.RefundStatus))
                    {
                        orderInfo.RefundStatus = "";
                        dbChanged = true;
                    }

                    // Status and refund changes share one flag so the order row is written at most
                    // once per check.
                    if (orderInfo.OrderStatus != orderStatus)
                    {
                        orderInfo.OrderStatus = orderStatus;
                        dbChanged = true;
                    }

                    if (dbChanged)
                    {
                        // Pay time is copied only when a real time was parsed; MinValue or
                        // MaxValue are treated as no time found.
                        if (!webInfo.PayTime.Equals(DateTime.MaxValue) && !webInfo.PayTime.Equals(DateTime.MinValue))
                        {
                            orderInfo.PayTime = webInfo.PayTime;
                        }

                        _orderList.Update(orderInfo);
                    }
                }
            }

            return webInfo;
        }

        /// <summary>
        /// 下载订单，在交易成功之前各种状态下都需要
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public static TBOrderWebPageInfo DownTradeDetailInfo(string orderNo)
        {
            TBOrderWebPageInfo info = new TBOrderWebPageInfo();

            try
            {
                // The order number is put into the query string as given.
                string url = @"http://trade.taobao.com/trade/detail/trade_item_detail.htm?biz_order_id={0}&his=false";
                url = string.Format(url, orderNo);

                info.OrderNo = orderNo;

                // Uses the HTTP client of the currently selected shop; the overload below takes
                // the client from a given LoginInfo instead.
                string html = UserService.CurrentShop.http.Get(url, true, TBShopReptile.TB_ENC);

                // Only present when the buyer changed the address; SliceNewAddress can split the
                // result.
                string newAddress = TextHelper.ParseOne(@"<th>\s*新收货地址：\s*</th>\s*<td>(.+?)</td>", html);
                info.NewAddress = (newAddress ?? "").Trim();

                // 「当前订单状态」等待付款-等待买家付款
                // 「当前订单状态」已经付款-买家已付款，等待卖家发货；程序只会写买家已付款，等待卖家发货
                // 「当前订单状态」交易成功-交易结束，交易成功
                string orderStatus = TextHelper.ParseOne(@"当前订单状态[:：]\s*<span.*?>(.*?)</span>", html) ?? "";
                // Any status text containing the waiting-for-payment wording is stored as the
                // single fixed value that CheckPaidOrders filters on.
                if (orderStatus.IndexOf("等待付款") > -1) orderStatus = "等待买家付款";
                info.OrderStatus = (orderStatus ?? "").Trim();

                // A time that DateTime.Parse rejects is silently skipped, leaving PayTime at its
                // initial value.
                string payTime = TextHelper.ParseOne(@"付款时间[:：]\s*</span>\s*<span.*?>(.*?)</span>", html) ?? "";
                if (!string.IsNullOrEmpty(payTime))
                {
                    try
                    {
                        info.PayTime = DateTime.Parse(payTime.Trim());
                    }
                    catch { }
                }

                HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
                doc.LoadHtml(html);

                HtmlAgilityPack.HtmlNode node = doc.DocumentNode.SelectSingleNode(@"//span[@class='trade-gift']");
                if (node != null) info.PromotionRule = node.InnerText.Trim().Replace("&nbsp;", "").Trim();

                node = doc.DocumentNode.SelectSingleNode(@"//ul[@class='discount-events']");
                if (node != null) info.OrderDiscount = node.InnerText.Trim().Replace("&nbsp;", "").Trim();

                // Each order-item table row becomes one row in info.OrderItems; a missing cell
                // becomes an empty string rather than DBNull.
                HtmlAgilityPack.HtmlNodeCollection nodes = doc.DocumentNode.SelectNodes(@"//tr[@class='order-item']");
                if (nodes != null && nodes.Count > 0)
                {
                    foreach (HtmlAgilityPack.HtmlNode n in nodes)
                    {
                        DataRow r = info.OrderItems.NewRow();

                        node = n.SelectSingleNode(@"td/div[@class='pic-info']//img");
                        if (node != null)
                            r["GoodsPicUrl"] = (node.Attributes["src"] == null ? "" : node.Attributes["src"].Value.Trim());
                        else
                            r["GoodsPicUrl"] = "";

                        node = n.SelectSingleNode(@"td/div[@class='txt-info']//span[@class='name']");
                        if (node != null) r["ItemName"] = node.InnerText.Trim().Replace("&nbsp;", "").Trim();
                        else r["ItemName"] = "";
                        
                        node = n.SelectSingleNode(@"td/div[@class='props']");
                        if (node != null)
                        {
                            string desc = node.InnerText.Trim().Replace("&nbsp;", "").Trim();
                            // The page shows "-" for an empty cell; storing "" keeps it equal to
                            // empty values already saved for the item.
                            if (desc == "-") desc = "";
                            r["Description"] = desc;
                        }
                        else r["Description"] = "";

                        node = n.SelectSingleNode(@"td[@class='discount']");
                        if (node != null)
                        {
                            string discount = node.InnerText.Trim().Replace("&nbsp;", "").Trim();
                            if (discount == "-") discount = "";
                            r["GoodsDiscount"] = discount;
                        }
                        else r["GoodsDiscount"] = "";

                        node = n.SelectSingleNode(@"td[@class='status']");
                        if (node != null)
                        {
                            string itemStatus = node.InnerText.Trim().Replace("&nbsp;", "").Trim();
                            if (itemStatus == "-") itemStatus = "";
                            r["ItemStatus"] = itemStatus;
                        }
                        else
                            r["ItemStatus"] = "";

                        info.OrderItems.Rows.Add(r);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is only logged; the caller gets whatever was filled in before the
                // exception.
                Logger.Error(ex.ToString());
            }

            return info;
        }

        /// <summary>
        /// 下载订单(附带指定httpclient），在交易成功之前各种状态下都需要
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public static TBOrderWebPageInfo DownTradeDetailInfo(LoginInfo loginInfo, string orderNo)
        {
            // Same parsing as the overload above, differing only in where the HTTP client comes
            // from, so changes to the parsing must be made in both.
            TBOrderWebPageInfo info = new TBOrderWebPageInfo();

            try
            {
                string url = @"http://trade.taobao.com/trade/detail/trade_item_detail.htm?biz_order_id={0}&his=false";
                url = string.Format(url, orderNo);

                info.OrderNo = orderNo;

                // The caller chooses which logged-in session fetches the page.
                string html = loginInfo.http.Get(url, true, TBShopReptile.TB_ENC);

                string newAddress = TextHelper.ParseOne(@"<th>\s*新收货地址：\s*</th>\s*<td>(.+?)</td>", html);
                info.NewAddress = (newAddress ?? "").Trim();

                // 「当前订单状态」等待付款-等待买家付款
                // 「当前订单状态」已经付款-买家已付款，等待卖家发货；程序只会写买家已付款，等待卖家发货
                // 「当前订单状态」交易成功-交易结束，交易成功
                string orderStatus = TextHelper.ParseOne(@"当前订单状态[:：]\s*<span.*?>(.*?)</span>", html) ?? "";
                if (orderStatus.IndexOf("等待付款") > -1) orderStatus = "等待买家付款";
                info.OrderStatus = (orderStatus ?? "").Trim();

                string payTime = TextHelper.ParseOne(@"付款时间[:：]\s*</span>\s*<span.*?>(.*?)</span>", html) ?? "";
                if (!string.IsNullOrEmpty(payTime))
                {
                    try
                    {
                        info.PayTime = DateTime.Parse(payTime.Trim());
                    }
                    catch { }
                }

                HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
                doc.LoadHtml(html);

                HtmlAgilityPack.HtmlNode node = doc.DocumentNode.SelectSingleNode(@"//span[@class='trade-gift']");
                if (node != null) info.PromotionRule = node.InnerText.Trim().Replace("&nbsp;", "").Trim();

                node = doc.DocumentNode.SelectSingleNode(@"//ul[@class='discount-events']");
                if (node != null) info.OrderDiscount = node.InnerText.Trim().Replace("&nbsp;", "").Trim();

                HtmlAgilityPack.HtmlNodeCollection nodes = doc.DocumentNode.SelectNodes(@"//tr[@class='order-item']");
                if (nodes != null && nodes.Count > 0)
                {
                    foreach (HtmlAgilityPack.HtmlNode n in nodes)
                    {
                        DataRow r = info.OrderItems.NewRow();

                        node = n.SelectSingleNode(@"td/div[@class='pic-info']//img");
                        if (node != null)
                            r["GoodsPicUrl"] = (node.Attributes["src"] == null ? "" : node.Attributes["src"].Value.Trim());
                        else
                            r["GoodsPicUrl"] = "";

                        node = n.SelectSingleNode(@"td/div[@class='txt-info']//span[@class='name']");
                        if (node != null) r["ItemName"] = node.InnerText.Trim().Replace("&nbsp;", "").Trim();
                        else r["ItemName"] = "";

                        node = n.SelectSingleNode(@"td/div[@class='props']");
                        if (node != null)
                        {
                            string desc = node.InnerText.Trim().Replace("&nbsp;", "").Trim();
                            if (desc == "-") desc = "";
                            r["Description"] = desc;
                        }
                        else r["Description"] = "";

                        node = n.SelectSingleNode(@"td[@class='discount']");
                        if (node != null)
                        {
                            string discount = node.InnerText.Trim().Replace("&nbsp;", "").Trim();
                            if (discount == "-") discount = "";
                            r["GoodsDiscount"] = discount;
                        }
                        else r["GoodsDiscount"] = "";

                        node = n.SelectSingleNode(@"td[@class='status']");
                        if (node != null)
                        {
                            string itemStatus = node.InnerText.Trim().Replace("&nbsp;", "").Trim();
                            if (itemStatus == "-") itemStatus = "";
                            r["ItemStatus"] = itemStatus;
                        }
                        else
                            r["ItemStatus"] = "";

                        info.OrderItems.Rows.Add(r);
                    }
                }
            }
            catch(Exception ex)
            {
                Logger.Error(ex.ToString());
            }

            return info;
        }
        /// <summary>
        /// 拆分 新收货地址
        /// </summary>
        /// <param name="newAddress"></param>
        /// <returns></returns>
        public static TShippingInfo SliceNewAddress(string newAddress)
        {
            // Null or empty input returns null without parsing.
            if (string.IsNullOrEmpty(newAddress)) return null;

            try
            {
                TShippingInfo info = new TShippingInfo();

                // Splits on the full-width comma. Example: "Ann，12345678901，Prov City Dist Road
                // 1，123456" gives four parts: name, mobile, area text, zip.
                string[] sa = newAddress.Split(new char[] { '，' });
                int start = 2;
                int end = sa.Length - 1;

                // The first part is always the receiver name.
                info.receiver_name = sa[0].Trim();

                // A second part that is not a phone number is left out of every field, since the
                // area still starts at index 2.
                if (telMobileReg.IsMatch(sa[1].Trim()))
                {
                    info.receiver_mobile = sa[1].Trim();
                }

                // A second number makes the area start one part later. In the example, part 2
                // contains letters, so start stays 2.
                if (telMobileReg.IsMatch(sa[2].Trim()))
                {
                    info.receiver_phone = sa[2].Trim();
                    start = 3;
                }

                // The last part is tested untrimmed; in the example "123456" matches, so end
                // becomes 2 and only part 2 is area text.
                if (zipReg.IsMatch(sa[sa.Length - 1]))
                {
                    info.receiver_zip = sa[sa.Length - 1];
                    end = sa.Length - 2;
                }

                // Parts between start and end are joined back with the full-width comma, so commas
                // inside the street address survive.
                if (start <= end)
                {
                    string area = "";
                    for (int i = start; i <= end; i++)
                    {
                        if (area.Length == 0) area = sa[i];
                        else area += "，" + sa[i];
                    }

                    // The area is split on single spaces into province, city and district; fewer
                    // than three pieces throw and the catch returns null.
                    string[] sbc = area.Trim().Split(new char[] { ' ' });
                    info.receiver_state = sbc[0].Trim();
                    info.receiver_city = sbc[1].Trim();
                    info.receiver_district = sbc[2].Trim();
                    
                    // 如果还有第 4 段，写入地址
                    string tmp = "";
                    // Remaining pieces are joined without spaces: in the example, "Road" and "1"
                    // become the address "Road1".
                    for (int i = 3; i < sbc.Length; i++)
                    {
                        tmp += sbc[i];
                    }
                    info.receiver_address = tmp;
                }

                return info;
            }
            catch
            {
                // Any index or parsing error yields null instead of a partly filled result.
                return null;
            }
        }
        /// <summary>
        /// 追加日志
        /// </summary>
        private static void WriteLog(string msg)
        {
            // Append mode creates the file if missing but not the Log folder under the root path;
            // FileShare.ReadWrite lets others open the file while a line is written.
            using (Stream stream = File.Open(LogFile_DropOrders, FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
            {
                using (StreamWriter writer = new StreamWriter(stream))
                {
                    // Each entry is one line starting with a local timestamp such as "2020-01-31
                    // 14:05:09 ".
                    writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + msg);
                    writer.Close();
                }
                stream.Close();
            }
        }

        // 座机或手机
        static Regex telMobileReg = new Regex(@"^\+?[ \-\d]+$", RegexOptions.IgnoreCase);

        // 邮编
        static Regex zipReg = new Regex(@"^\d+$", RegexOptions.IgnoreCase);
    }
}
