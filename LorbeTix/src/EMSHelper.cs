/*
 * Exchanges shipment data with an EMS print web service and imports courier bill numbers from
 * spreadsheets. Trades are grouped by print number, and each group becomes one printData record
 * inside an XMLInfo envelope. GetSerializeData turns that envelope into Base64 UTF-8 XML before it
 * is posted through getPrintDatas, and replies come back Base64-encoded and are parsed for
 * response/result. Groups the service accepts have their trades marked as printed, and
 * WritebackBillNo later queries each print number one by one to copy the assigned bill number onto
 * the trade. The two spreadsheet loaders offer another route, mapping print numbers to bill
 * numbers read from a sheet whose columns are found by header title.
 */
using LorbeTix.cn.com.ems.os;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Web.Security;
using System.Xml;
using System.Xml.Serialization;
using Garroren.BLL;
using Garroren.Model;
using Garroren.Utility;
using LorbeTix.Helper;
using System.Reflection;
using LorbeTix.Data;
using LorbeTix.Biz;
using System.Data.OleDb;
using System.Data.SQLite;
using System.Linq;

namespace LorbeTix
{
    /// <summary>
    /// Holds no instance state; every member is static, and settings come from the INI file or from
    /// GeneralHandler.EmsPrintSettingInfo at the moment of each call.
    /// </summary>
    public class EMSHelper
    {
        /// <summary>
        /// Service rejections and exceptions are logged rather than thrown, so this log is the only
        /// record of why a group or trade was not accepted.
        /// </summary>
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Delivery-form name compared against TradeInfo.DlyForm; a group whose first trade has
        /// this form is sent with business type 4.
        /// </summary>
        public static string EMSTemperatureSensitiveNameE = "EMS热敏经济";

        /// <summary>
        /// The second delivery form accepted by the single-list overload; a group whose first trade
        /// has this form is sent with business type 1.
        /// </summary>
        public static string EMSTemperatureSensitiveNameS = "EMS热敏标准";

        /// <summary>
        /// Evaluated once when the type is first used, from the EMSManualImport key of the default
        /// section, with 0 when the key is absent; later edits to the file are not seen by this
        /// field.
        /// </summary>
        public static int ImportBillNoByManual = IniAccess.GetInt(SysConfig.FXConfigFile, "default", "EMSManualImport", 0);

        /// <summary>
        /// EMS已打印的快递单，传送快递详情到EMS服务器
        /// </summary>
        public static bool SendToSelfServiceEMSClient(List<TradeInfo> elist, List<TradeInfo> slist, bool isRegeneratePrintNo = true)
        {
            string emsWeight = IniAccess.GetString(SysConfig.FXConfigFile, "default", "EMSWeight", "0");

            // Maps each print number to the trades sharing it; every key becomes one request to
            // the service, so several trades on one slip travel as a single record.
            Dictionary<string, List<TradeInfo>> dic = new Dictionary<string, List<TradeInfo>>();

            // Shop cache keyed by the hash of ShopType concatenated with ShopIdent, so the
            // logged-in user list is searched once per shop rather than once per trade.
            Dictionary<int, ShopInfo> shopDic = new Dictionary<int, ShopInfo>();
            if (elist != null && elist.Count > 0)
            {
                // Print numbers must exist before grouping because PrintNo is the dictionary key;
                // isRegeneratePrintNo is passed through unchanged.
                UIHelper.GeneratePrintNo(elist, isRegeneratePrintNo);
                foreach (TradeInfo trade in elist)
                {
                    int findKey = (trade.ShopType + trade.ShopIdent).GetHashCode();
                    if (!shopDic.ContainsKey(findKey))
                    {
                        // If the lookup yields null, that null is cached too, and the record later
                        // goes out with empty sender fields.
                        shopDic.Add(findKey, (ShopInfo)UserService.LoginUsers.Find(o => o.ShopType.Equals(trade.ShopType) && o.ShopIdent.Equals(trade.ShopIdent)));
                    }
                    if (dic.ContainsKey(trade.PrintNo))
                    {
                        dic[trade.PrintNo].Add(trade);
                    }
                    else
                    {
                        List<TradeInfo> list = new List<TradeInfo>();
                        list.Add(trade);
                        dic.Add(trade.PrintNo, list);
                    }
                }
            }

            // The second list is grouped into the same dictionary, so a trade here whose print
            // number matches one from elist joins that group.
            if (slist != null && slist.Count > 0)
            {
                UIHelper.GeneratePrintNo(slist, isRegeneratePrintNo);
                foreach (TradeInfo trade in slist)
                {
                    int findKey = (trade.ShopType + trade.ShopIdent).GetHashCode();
                    if (!shopDic.ContainsKey(findKey))
                    {
                        shopDic.Add(findKey, (ShopInfo)UserService.LoginUsers.Find(o => o.ShopType.Equals(trade.ShopType) && o.ShopIdent.Equals(trade.ShopIdent)));
                    }
                    if (dic.ContainsKey(trade.PrintNo))
                    {
                        dic[trade.PrintNo].Add(trade);
                    }
                    else
                    {
                        List<TradeInfo> list = new List<TradeInfo>();
                        list.Add(trade);
                        dic.Add(trade.PrintNo, list);
                    }
                }
            }

            if (dic != null && dic.Count > 0)
            {
                // One envelope is reused for every group; only its printDatas list changes between
                // requests.
                XMLInfo xml = new XMLInfo();
                xml.sysAccount = GeneralHandler.EmsPrintSettingInfo.SysAccount;
                // The service receives the MD5 digest of the configured password as lowercase hex,
                // not the password itself.
                xml.passWord = FormsAuthentication.HashPasswordForStoringInConfigFile(GeneralHandler.EmsPrintSettingInfo.Password, "md5").ToLower();
                xml.printKind = 2;

                // Used as a set of print numbers the service accepted; each value simply repeats
                // its key.
                Dictionary<string, string> rs = new Dictionary<string, string>();
                printData dataXml = null;
                foreach (var item in dic)
                {
                    // Cleared so that each request carries exactly one printData, the one for the
                    // current group.
                    xml.printDatas.Clear();
                    ShopInfo shop = null;
                    // The sender shop is taken from the group's first trade; the other trades in
                    // the group do not affect the sender fields.
                    int findKey = (item.Value[0].ShopType + item.Value[0].ShopIdent).GetHashCode();
                    if (shopDic.ContainsKey(findKey))
                    {
                        shop = shopDic[findKey];
                    }
                    // Seller remarks of every trade in the group are joined with ### and sent in
                    // blank1. For example, "fragile" and "gift" give "fragile###gift", while ""
                    // followed by "gift" gives just "gift", because the separator is added only
                    // after a non-empty result.
                    string bak = string.Empty;
                    int by = -1;
                    foreach (var tradeInfo in item.Value)
                    {
                        if (!string.IsNullOrEmpty(bak))
                        {
                            bak += "###";
                        }
                        bak += tradeInfo.SellerRemark;

                        // Only the first trade fixes the business type. It is 4 when that trade's
                        // DlyForm equals EMSTemperatureSensitiveNameE and 1 otherwise, so a mixed
                        // group follows whichever trade came first.
                        if (by < 0)
                        {
                            by = tradeInfo.DlyForm.Equals(EMSTemperatureSensitiveNameE) ? 4 : 1;
                        }
                    }

                    //EMS货物描述
                    string cargoDesc = string.Empty;
                    // The description is built only when the setting is exactly the lowercase
                    // string "true"; any other value, or null, sends an empty cargoDesc.
                    if (GeneralHandler.EmsPrintSettingInfo.PrintItemDescription != null && GeneralHandler.EmsPrintSettingInfo.PrintItemDescription.Equals("true"))
                    {
                        cargoDesc = GetGoodsDescription(item.Value);
                    }
                    // Sender fields come from the cached shop and receiver fields from the group's
                    // first trade. Addresses are joined state, city, district and street with no
                    // separators. A 1000-character description is sent as its first 800
                    // characters.
                    dataXml = new printData()
                    {
                        bigAccountDataId = item.Key,
                        businessType = by < 0 ? 4 : by,//1：标准快递， 4：经济快递
                        dateType = 2,
                        procdate = string.Empty,
                        scustTelplus = shop == null ? "" : shop.SenderPhone ?? "",
                        length = 0,
                        insure = "",
                        feeUppercase = "",
                        fee = "",
                        scustPost = shop == null ? "" : shop.SenderZip ?? "",
                        deliveryclaim = GeneralHandler.EmsPrintSettingInfo.DeliveryClaim,
                        customerDn = "",
                        scustMobile = shop == null ? "" : shop.SenderMobile ?? "",
                        scustComp = shop == null ? "" : shop.ShopName ?? "",
                        scustAddr = shop == null ? "" : string.Format("{0}{1}{2}{3}", shop.ShopState ?? "", shop.ShopCity ?? "", shop.ShopDistrict ?? "", shop.ShopAddress ?? ""),
                        scontactor = shop == null ? "" : shop.SenderName ?? "",
                        cargoDesc = string.IsNullOrEmpty(cargoDesc) ? "" : cargoDesc.Length > 800 ? cargoDesc.Substring(0, 800) : cargoDesc,
                        tcustProvince = item.Value[0].ReceiverState ?? "",
                        tcustCity = item.Value[0].ReceiverCity ?? "",
                        tcustCounty = item.Value[0].ReceiverDistrict ?? "",
                        tcontactor = item.Value[0].ReceiverName ?? "",
                        tcustAddr = string.Format("{0}{1}{2}{3}", item.Value[0].ReceiverState ?? "", item.Value[0].ReceiverCity ?? "", item.Value[0].ReceiverDistrict ?? "", item.Value[0].ReceiverAddress ?? ""),
                        tcustMobile = item.Value[0].ReceiverMobile ?? "",
                        tcustPost = item.Value[0].ReceiverZip ?? "",
                        tcustTelplus = item.Value[0].ReceiverPhone ?? "",
                        tcustComp = "",
                        cargoDesc1 = "",
                        cargoDesc2 = "",
                        cargoDesc3 = "",
                        cargoDesc4 = "",
                        cargoType = "",
                        subBillCount = "",
                        mainBillNo = "",
                        mainBillFlag = "",
                        mainSubPayMode = "",
                        payMode = "",
                        insureType = "",
                        remark = "",
                        blank1 = bak,
                        blank2 = "",
                        blank3 = "",
                        blank4 = "",
                        blank5 = "",
                        weight = Convert.ToDouble(emsWeight)
                    };
                    xml.printDatas.Add(dataXml);

                    // Failures are contained per group: an exception or a non-1 result only keeps
                    // this print number out of rs, and the loop goes on with the next group.
                    try
                    {
                        getPrintDatas print = new getPrintDatas();
                        string str = GetSerializeData(xml);
                        // The request is the Base64 XML from GetSerializeData, and the reply is
                        // itself Base64 that decodes to UTF-8 XML.
                        string rtn = print.printEMSDatas(str);

                        Base64Decoder b64 = new Base64Decoder();
                        string demeString = new UTF8Encoding().GetString(b64.GetDecoded(rtn));

                        XmlDocument doc = new XmlDocument();
                        doc.LoadXml(demeString);

                        // Success means the exact text 1 in response/result; a missing node counts
                        // as failure, and the raw Base64 reply is logged.
                        XmlNode node = doc.SelectSingleNode("response/result");
                        if (node != null && node.InnerText.Equals("1"))
                        {
                            if (!rs.ContainsKey(item.Key))
                            {
                                rs.Add(item.Key, item.Key);
                            }
                        }
                        else
                        {
                            Logger.Error(string.Format("打印编号{0}报错：{1}", item.Key, rtn));
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex.ToString());
                    }
                }

                // A trade is marked HasPrint only when its print number was accepted; trades of
                // rejected groups keep their previous DlyBillStatus.
                foreach (TradeInfo trade in elist)
                {
                    if (rs.ContainsKey(trade.PrintNo))
                    {
                        trade.DlyBillStatus = (int)PrintMarks.HasPrint;
                    }
                }

                foreach (TradeInfo trade in slist)
                {
                    if (rs.ContainsKey(trade.PrintNo))
                    {
                        trade.DlyBillStatus = (int)PrintMarks.HasPrint;
                    }
                }
                // Returns true once at least one group was accepted, so a partial success still
                // returns true and callers must check DlyBillStatus per trade.
                if (rs.Count.Equals(0))
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// EMS热敏面单，传送快递详情到EMS服务器
        /// </summary>
        public static bool SendToSelfServiceEMSClient(List<TradeInfo> list)
        {
            string emsWeight = IniAccess.GetString(SysConfig.FXConfigFile, "default", "EMSWeight", "0");

            Dictionary<string, List<TradeInfo>> dic = new Dictionary<string, List<TradeInfo>>();

            Dictionary<int, ShopInfo> shopDic = new Dictionary<int, ShopInfo>();
            if (list != null && list.Count > 0)
            {
                // Print numbers are always regenerated here, for the whole list, including trades
                // that the filter below then skips.
                UIHelper.GeneratePrintNo(list, true);
                foreach (TradeInfo trade in list)
                {
                    // Only the two delivery forms named by the static fields are sent; other
                    // trades are never grouped, so the marking loop below cannot mark them.
                    if (!trade.DlyForm.Equals(EMSTemperatureSensitiveNameE) && !trade.DlyForm.Equals(EMSTemperatureSensitiveNameS))
                    {
                        continue;
                    }
                    int findKey = (trade.ShopType + trade.ShopIdent).GetHashCode();
                    if (!shopDic.ContainsKey(findKey))
                    {
                        shopDic.Add(findKey, (ShopInfo)UserService.LoginUsers.Find(o => o.ShopType.Equals(trade.ShopType) && o.ShopIdent.Equals(trade.ShopIdent)));
                    }
                    if (dic.ContainsKey(trade.PrintNo))
                    {
                        dic[trade.PrintNo].Add(trade);
                    }
                    else
                    {
                        List<TradeInfo> x = new List<TradeInfo>();
                        x.Add(trade);
                        dic.Add(trade.PrintNo, x);
                    }
                }
            }

            if (dic != null && dic.Count > 0)
            {
                XMLInfo xml = new XMLInfo();
                xml.sysAccount = GeneralHandler.EmsPrintSettingInfo.SysAccount;
                // Same lowercase MD5 digest of the configured password as in the two-list
                // overload.
                xml.passWord = FormsAuthentication.HashPasswordForStoringInConfigFile(GeneralHandler.EmsPrintSettingInfo.Password, "md5").ToLower(); ;
                xml.printKind = 2;

                Dictionary<string, string> rs = new Dictionary<string, string>();
                printData dataXml = null;
                // The debug lines bracket the send loop, with one entry per group giving the first
                // trade's form, print number, trade number and buyer.
                Logger.Debug("------------------记录按照商品编码排序发送到EMS客户端的数据-------------------------");
                foreach (var item in dic)
                {
                    Logger.Debug(string.Format("面单：{0}     打印编号：{1}       订单编号：{2}        买家会员名：{3}", item.Value[0].DlyForm, item.Value[0].PrintNo, item.Value[0].TradeNo, item.Value[0].BuyerIdent));
                    xml.printDatas.Clear();
                    ShopInfo shop = null;
                    int findKey = (item.Value[0].ShopType + item.Value[0].ShopIdent).GetHashCode();
                    if (shopDic.ContainsKey(findKey))
                    {
                        shop = shopDic[findKey];
                    }
                    string bak = string.Empty;
                    // Because the filter admits only the two named forms, a group whose first
                    // trade has EMSTemperatureSensitiveNameS gets type 1 and one with
                    // EMSTemperatureSensitiveNameE gets type 4.
                    int by = -1;
                    foreach (var tradeInfo in item.Value)
                    {
                        if (!string.IsNullOrEmpty(bak))
                        {
                            bak += "###";
                        }
                        bak += tradeInfo.SellerRemark;
                        if (by < 0)
                        {
                            by = tradeInfo.DlyForm.Equals(EMSTemperatureSensitiveNameE) ? 4 : 1;
                        }
                    }
                    //EMS货物描述
                    string cargoDesc = string.Empty;
                    if (GeneralHandler.EmsPrintSettingInfo.PrintItemDescription != null && GeneralHandler.EmsPrintSettingInfo.PrintItemDescription.Equals("true"))
                    {
                        cargoDesc = GetGoodsDescription(item.Value);
                    }
                    // The field mapping matches the two-list overload one for one, including the
                    // 800-character cut on cargoDesc.
                    dataXml = new printData()
                    {
                        bigAccountDataId = item.Key,
                        businessType = by < 0 ? 4 : by,//1：标准快递， 4：经济快递
                        dateType = 2,
                        procdate = string.Empty,
                        scustTelplus = shop == null ? "" : shop.SenderPhone ?? "",
                        length = 0,
                        insure = "",
                        feeUppercase = "",
                        fee = "",
                        scustPost = shop == null ? "" : shop.SenderZip ?? "",
                        deliveryclaim = GeneralHandler.EmsPrintSettingInfo.DeliveryClaim,
                        customerDn = "",
                        scustMobile = shop == null ? "" : shop.SenderMobile ?? "",
                        scustComp = shop == null ? "" : shop.ShopName ?? "",
                        scustAddr = shop == null ? "" : string.Format("{0}{1}{2}{3}", shop.ShopState ?? "", shop.ShopCity ?? "", shop.ShopDistrict ?? "", shop.ShopAddress ?? ""),
                        scontactor = shop == null ? "" : shop.SenderName ?? "",
                        cargoDesc = string.IsNullOrEmpty(cargoDesc) ? "" : cargoDesc.Length > 800 ? cargoDesc.Substring(0, 800) : cargoDesc,
                        tcustProvince = item.Value[0].ReceiverState ?? "",
                        tcustCity = item.Value[0].ReceiverCity ?? "",
                        tcustCounty = item.Value[0].ReceiverDistrict ?? "",
                        tcontactor = item.Value[0].ReceiverName ?? "",
                        tcustAddr = string.Format("{0}{1}{2}{3}", item.Value[0].ReceiverState ?? "", item.Value[0].ReceiverCity ?? "", item.Value[0].ReceiverDistrict ?? "", item.Value[0].ReceiverAddress ?? ""),
                        tcustMobile = item.Value[0].ReceiverMobile ?? "",
                        tcustPost = item.Value[0].ReceiverZip ?? "",
                        tcustTelplus = item.Value[0].ReceiverPhone ?? "",
                        tcustComp = "",
                        cargoDesc1 = "",
                        cargoDesc2 = "",
                        cargoDesc3 = "",
                        cargoDesc4 = "",
                        cargoType = "",
                        subBillCount = "",
                        mainBillNo = "",
                        mainBillFlag = "",
                        mainSubPayMode = "",
                        payMode = "",
                        insureType = "",
                        remark = "",
                        blank1 = bak,
                        blank2 = "",
                        blank3 = "",
                        blank4 = "",
                        blank5 = "",
                        weight = Convert.ToDouble(emsWeight)
                    };
                    xml.printDatas.Add(dataXml);

                    // As in the other overload, an exception or a non-1 result is logged, and only
                    // this group is left unmarked.
                    try
                    {
                        getPrintDatas print = new getPrintDatas();
                        string str = GetSerializeData(xml);
                        string rtn = print.printEMSDatas(str);

                        Base64Decoder b64 = new Base64Decoder();
                        string demeString = new UTF8Encoding().GetString(b64.GetDecoded(rtn));

                        XmlDocument doc = new XmlDocument();
                        doc.LoadXml(demeString);

                        XmlNode node = doc.SelectSingleNode("response/result");
                        if (node != null && node.InnerText.Equals("1"))
                        {
                            if (!rs.ContainsKey(item.Key))
                            {
                                rs.Add(item.Key, item.Key);
                            }
                        }
                        else
                        {
                            Logger.Error(string.Format("打印编号{0}报错：{1}", item.Key, rtn));
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex.ToString());
                    }
                }

                Logger.Debug("------------------发送数据结束-------------------------");
                // The whole list is scanned, but only trades whose print number was accepted are
                // marked.
                foreach (TradeInfo trade in list)
                {
                    if (rs.ContainsKey(trade.PrintNo))
                    {
                        trade.DlyBillStatus = (int)PrintMarks.HasPrint;
                    }
                }
                if (rs.Count.Equals(0))
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取并拼接商品描述
        /// </summary>
        private static string GetGoodsDescription(List<TradeInfo> list)
        {
            // Text accumulates across every trade of the group, so a multi-trade slip lists each
            // trade's orders in sequence; a null or empty list returns an empty string.
            string rtn = string.Empty;
            if (list != null && list.Count > 0)
            {
                // All app config rows are loaded once and then filtered per shop by the preference
                // helpers in the loop.
                List<AppConfigInfo> cfglist = new AppConfig().GetModelList(null);

                Garroren.BLL.Order o_bll = new Garroren.BLL.Order();

                bool isgpbn = false;
                bool isGpName = false;
                bool isGpProps = false;
                bool isGpNums = false;
                bool isMemo = false;
                string[] filterArray = null;

                // Global switch: when the config value is exactly Y, a CRLF goes before every
                // bracketed block except the very first one in the result.
                bool autoNewline = UIHelper.GetConfigByKey("KDS.AutoNewline") == "Y";

                foreach (var trade in list)
                {
                    // The preferences are read again for each trade because they are per shop, so
                    // trades from different shops in one group can be formatted differently.
                    isgpbn = UIHelper.GetKDPreferences(cfglist, "KDS.GPBn", trade.ShopType, trade.ShopIdent);
                    isGpName = UIHelper.GetKDPreferences(cfglist, "KDS.GPName", trade.ShopType, trade.ShopIdent);
                    isGpProps = UIHelper.GetKDPreferences(cfglist, "KDS.GPProps", trade.ShopType, trade.ShopIdent);
                    isGpNums = UIHelper.GetKDPreferences(cfglist, "KDS.GPNums", trade.ShopType, trade.ShopIdent);
                    isMemo = UIHelper.GetKDPreferences(cfglist, "KDS.GPMemo", trade.ShopType, trade.ShopIdent);

                    filterArray = UIHelper.GetFilterPreferences(cfglist, "KDS.Filter", trade.ShopType, trade.ShopIdent);
                    // With all five switches off, the trade adds nothing and its order lines are
                    // not queried.
                    if (isgpbn || isGpName || isGpProps || isGpNums || isMemo)
                    {
                        // Order lines are fetched by TradeId; a trade with no order lines adds
                        // nothing, not even its buyer remark.
                        List<OrderInfo> olist = o_bll.GetModelList(string.Format("TradeId = {0}", trade.TradeId));
                        if (olist != null && olist.Count > 0)
                        {
                            foreach (var o in olist)
                            {
                                if (autoNewline)
                                {
                                    if (rtn.Length > 0)
                                    {
                                        rtn += "\r\n";
                                    }
                                }
                                // Each order line becomes one block between 〖 and 〗. With SellCode
                                // A1, ItemName Tee, StockAttr Red;L and DealCount 2 and all parts
                                // enabled, the block is 〖A1-Tee-Red;L-2件〗 followed by three
                                // spaces.
                                rtn += "〖";
                                if (isgpbn)
                                {
                                    // An empty SellCode is left out entirely, dash included.
                                    rtn += string.IsNullOrEmpty(o.SellCode) ? "" : o.SellCode + "-";
                                }

                                if (isGpName)
                                {
                                    rtn += o.ItemName + "-";
                                }
                                if (isGpProps)
                                {
                                    string value = o.StockAttr;
                                    if (string.IsNullOrEmpty(o.StockAttr))
                                    {
                                        value = "";
                                    }
                                    else
                                    {
                                        // Each non-empty filter string is removed from the
                                        // attribute text wherever it occurs; for example, the
                                        // filter Color: turns Color:Red into Red.
                                        if (filterArray.Length > 0)
                                        {
                                            foreach (string s in filterArray)
                                            {
                                                if (!string.IsNullOrEmpty(s))
                                                {
                                                    value = value.Replace(s, "");
                                                }
                                            }
                                        }
                                    }

                                    // If filtering empties the attribute text, no dash is added
                                    // for it.
                                    rtn += string.IsNullOrEmpty(value) ? "" : value + "-";
                                }
                                if (isGpNums)
                                {
                                    rtn += o.DealCount + "件";
                                }
                                // TrimEnd removes the dash left by the last enabled part; without
                                // quantity, A1-Tee- becomes A1-Tee before the bracket closes.
                                rtn = rtn.TrimEnd('-') + "〗";
                                rtn += "   ";
                            }

                            // The buyer remark is appended once per trade, after all of that
                            // trade's blocks, not once per order line.
                            if (isMemo)
                            {
                                rtn += trade.BuyerRemark ?? "";
                            }
                        }
                    }
                }
            }
            return rtn;
        }


        /// <summary>
        /// 主动请求已经发送到EMS中的详情单，并回填快递单号到系统中
        /// </summary>
        public static int WritebackBillNo(List<TradeInfo> list)
        {
            // Counts the trades whose bill number was filled in; trades without a print number are
            // skipped and not counted, so the result can be lower than list.Count.
            int rtn = 0;
            foreach (TradeInfo trade in list)
            {
                if (!string.IsNullOrEmpty(trade.PrintNo))
                {
                    // One service query per trade; each failure is logged inside GetPrintDetails
                    // and only lowers the count.
                    bool result = GetPrintDetails(trade);
                    rtn += result ? 1 : 0;
                }
            }
            return rtn;
        }

        /// <summary>
        /// 根据打印编号从EMS服务器查询对应的快递单号
        /// </summary>
        private static bool GetPrintDetails(TradeInfo trade)
        {
            // Only the account and print number are set; passWord stays the constructor's empty
            // string, and printDatas goes out empty.
            XMLInfo xml = new XMLInfo();
            xml.sysAccount = GeneralHandler.EmsPrintSettingInfo.SysAccount;
            xml.bigAccountDataId = trade.PrintNo;
            try
            {
                getPrintDatas print = new getPrintDatas();
                string str = GetSerializeData(xml);
                // The query reply is Base64 like the send reply and is decoded the same way before
                // parsing.
                string rtn = print.qryEMSDataById(str);

                Base64Decoder b64 = new Base64Decoder();
                string demeString = new UTF8Encoding().GetString(b64.GetDecoded(rtn));

                XmlDocument doc = new XmlDocument();
                doc.LoadXml(demeString);

                XmlNode node = doc.SelectSingleNode("response/result");
                // Each failure path logs its own reason with the trade number: a missing result
                // node, a result other than 1 (quoting errorDesc when present), a missing billno
                // node, or an empty bill number.
                if (node != null)
                {
                    if (node.InnerText.Equals("1"))
                    {
                        XmlNode bill = doc.SelectSingleNode("response/qryData/billno");
                        if (bill != null)
                        {
                            if (!string.IsNullOrEmpty(bill.InnerText))
                            {
                                // The only path that changes the trade and returns true; the bill
                                // number overwrites any earlier DlyBillNo.
                                trade.DlyBillNo = bill.InnerText;
                                return true;
                            }
                            else
                            {
                                Logger.Error(string.Format("订单编号：{0}同步快递单号失败，原因：快递单号节点无数据", trade.TradeNo));
                            }
                        }
                        else
                        {
                            Logger.Error(string.Format("订单编号：{0}同步快递单号失败，原因：快递单号节点为空，未能正确分析返回的数据", trade.TradeNo));
                        }
                    }
                    else
                    {
                        XmlNode errorDesc = doc.SelectSingleNode("response/errorDesc");
                        if (errorDesc != null)
                        {
                            Logger.Error(string.Format("订单编号：{0}同步快递单号失败，原因：{1}", trade.TradeNo, errorDesc.InnerText));
                        }
                        else
                        {
                            Logger.Error(string.Format("订单编号：{0}同步快递单号失败，原因：错误信息节点为空，未能正确分析返回的数据", trade.TradeNo));
                        }
                    }
                }
                else
                {
                    Logger.Error(string.Format("订单编号：{0}同步快递单号失败，原因：节点为空，未能正确分析返回的数据", trade.TradeNo));
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
            }
            // Reached after any logged failure or caught exception, so callers see false either
            // way.
            return false;
        }

        private static string GetSerializeData(XMLInfo emsdata)
        {
            // Builds the request string by UTF-8 encoding the XML from GetXmlInfo and
            // Base64-encoding the bytes.
            byte[] b = new UTF8Encoding().GetBytes(GetXmlInfo(emsdata));
            string rtn = Convert.ToBase64String(b);
            // The XML text begins with a byte-order mark carried over from GetXmlInfo, which
            // encodes to 77u/ at the start of the Base64; removing that text drops the mark from
            // the request.
            return rtn.Replace("77u/", "");
        }

        private static string GetXmlInfo(object obj)
        {
            // Serializes through an XmlTextWriter on Encoding.UTF8, which writes the UTF-8
            // preamble into the stream; decoding the buffer keeps it as a leading U+FEFF
            // character.
            XmlSerializer serializer = new XmlSerializer(obj.GetType());
            MemoryStream MsStream = new MemoryStream();
            XmlTextWriter XmlWriter = new XmlTextWriter(MsStream, Encoding.UTF8);
            serializer.Serialize(XmlWriter, obj);
            // Closing the writer flushes its buffered output into MsStream, so ToArray must come
            // after it.
            XmlWriter.Close();
            return Encoding.UTF8.GetString(MsStream.ToArray());
        }

        /// <summary>
        /// 从Excel（2003版本）中读取物流详情单编号及打印编号
        /// </summary>
        public static Dictionary<string, string> LoadFromXLS(string filePath)
        {
            // Returns print number to bill number. The result is an empty dictionary when reading
            // fails, and null when a data row appears but the header lacked one of the two titles.
            var rtn = new Dictionary<string, string>();
            try
            {

                using (FileStream file = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    // NPOI's HSSF workbook reads the binary .xls format, and only the first sheet
                    // is used.
                    var workbook = new NPOI.HSSF.UserModel.HSSFWorkbook(file);
                    var sheet = workbook.GetSheetAt(0);
                    var rows = sheet.GetRowEnumerator();
                    int i = 0;
                    int idxPrintOn = -1;
                    int idxBillNo = -1;
                    bool isError = false;
                    while (rows.MoveNext())
                    {
                        // The counter is post-incremented, so the first iteration compares 0 and
                        // takes the header branch.
                        if (i++ > 0)//从第二行数据开始处理
                        {
                            // The header check runs only on the first data row, so a file with a
                            // header row and no data returns an empty dictionary even when the
                            // titles are missing.
                            if (idxPrintOn == -1 || idxBillNo == -1)
                            {
                                isError = true;
                                break;
                            }
                            var row = (NPOI.HSSF.UserModel.HSSFRow)rows.Current;
                            var cell = row.GetCell(idxBillNo);
                            var cell2 = row.GetCell(idxPrintOn);
                            // Rows where either cell is absent are skipped silently.
                            if (cell != null && cell2 != null)
                            {
                                string key = cell2.ToString();
                                // Duplicate print numbers keep the first row's bill number, and
                                // blank keys are ignored.
                                if (!string.IsNullOrEmpty(key) && !rtn.ContainsKey(key))
                                {
                                    rtn.Add(key, cell.ToString());
                                }
                            }
                        }
                        else
                        {
                            var row = (NPOI.HSSF.UserModel.HSSFRow)rows.Current;
                            string title = string.Empty;
                            // Scans every header cell; if a title appears twice, the rightmost
                            // matching column wins.
                            for (int j = row.FirstCellNum; j < row.LastCellNum; j++)
                            {
                                var cell = row.GetCell(j);
                                if (cell != null)
                                {
                                    title = cell.ToString();
                                    if (title.Equals("详情单号"))
                                    {
                                        idxBillNo = j;
                                    }
                                    else if (title.Equals("配货单号"))
                                    {
                                        idxPrintOn = j;
                                    }
                                }
                            }
                        }
                    }

                    if (isError)
                    {
                        rtn = null;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception replaces partial results with an empty dictionary, so a read
                // failure looks like an empty file rather than null.
                rtn = new Dictionary<string, string>();
                Logger.Error(ex.ToString());
            }
            return rtn;
        }

        /// <summary>
        /// 从Excel（2007版本）中读取物流详情单编号及打印编号
        /// </summary>
        public static Dictionary<string, string> LoadFromXLSX(string filePath)
        {
            // Same contract as LoadFromXLS, for the Open XML .xlsx format read through
            // ExcelDataReader.
            var rtn = new Dictionary<string, string>();
            try
            {
                FileStream stream = File.Open(filePath, FileMode.Open, FileAccess.Read);
                ExcelDataReader.IExcelDataReader excelReader = ExcelDataReader.ExcelReaderFactory.CreateOpenXmlReader(stream);


                int i = 0;
                int idxPrintOn = -1;
                int idxBillNo = -1;
                bool isError = false;
                // Each Read advances one row; the first row read is treated as the header.
                while (excelReader.Read())
                {
                    if (i++ > 0)//从第二行数据开始处理
                    {
                        if (idxPrintOn == -1 || idxBillNo == -1)
                        {
                            isError = true;
                            break;
                        }
                        string value = excelReader.GetValue(idxBillNo)?.ToString();
                        string cell2 = excelReader.GetValue(idxPrintOn)?.ToString();
                        // Unlike the .xls loader, keys and header titles are trimmed, so
                        // surrounding spaces do not prevent a match or create separate keys.
                        string key = cell2.ToString().Trim();
                        if (!string.IsNullOrEmpty(key) && !rtn.ContainsKey(key))
                        {
                            rtn.Add(key, value.ToString());
                        }
                    }
                    else
                    {
                        string title = string.Empty;
                        // Header columns are indexed from 0 up to the reader's FieldCount, and as
                        // in the .xls loader a repeated title resolves to the rightmost column.
                        for (int j = 0; j < excelReader.FieldCount; j++)
                        {
                            title = excelReader.GetValue(j)?.ToString().Trim();
                            if (title.Equals("详情单号"))
                            {
                                idxBillNo = j;
                            }
                            else if (title.Equals("配货单号"))
                            {
                                idxPrintOn = j;
                            }
                        }
                    }
                }
                excelReader.Close();

                if (isError)
                {
                    rtn = null;
                }
            }
            catch (Exception ex)
            {
                // As in the .xls loader, an exception discards partial results and returns an
                // empty dictionary.
                rtn = new Dictionary<string, string>();
                Logger.Error(ex.ToString());
            }
            return rtn;
        }
    }

    /// <summary>
    /// Request envelope serialized by GetXmlInfo. XmlSerializer writes each public property as an
    /// element named after it, and printDatas as a wrapper element with one printData element per
    /// item.
    /// </summary>
    public class XMLInfo
    {
        /// <summary>
        /// Defaults give an empty account and password, full printing and an empty list, so the
        /// send methods can add to printDatas without creating it.
        /// </summary>
        public XMLInfo()
        {
            this.sysAccount = string.Empty;
            this.passWord = string.Empty;
            this.printKind = 2;
            this.printDatas = new List<printData>();
        }

        [XmlElement]
        public string sysAccount { get; set; }

        [XmlElement]
        public string passWord { get; set; }

        //2：全称打印，即打印收件人信息和寄件人信息； 1：只打印收件人信息
        [XmlElement]
        public int printKind { get; set; }

        /// <summary>
        /// Holds exactly one record per send request and stays empty for the bill-number query.
        /// </summary>
        public List<printData> printDatas { get; set; }
    
        /// <summary>
        /// Set only for the bill-number query; when null it is left out of the serialized XML, so
        /// send requests omit it.
        /// </summary>
        public string bigAccountDataId { get; set; }
    }

}
