/*
 * Loads orders into the main order grid and handles the main form's load, close, print-preview,
 * courier-choice and menu events. LoadTradeList turns a status key and an optional search filter
 * into a DataTable-style filter expression and fetches trades through tradeBll. It then runs
 * AutoMatchDlyTemplate, which tries keyword matching before region matching through
 * MatchDlyTemplate, followed by CalcTotalPostFee and CalcColorMarks, and hands the list to
 * ucPaiPaiDataList1. Form load restores the panel layout and the courier index from FXConfigFile,
 * and closing writes them back under the same keys.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Data;
using System.Threading;

using GarrorenData = Garroren.Model;
using GarrorenBll = Garroren.BLL;
using GarrorenUtil = Garroren.Utility;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars;
using LorbeTix.Helper;
using LorbeTix.Data;
using LorbeTix.Biz;
using LorbeTix.PaiPai;
using Garroren.Model;
using Garroren.BLL;

namespace LorbeTix
{
    public partial class FrmMain : BaseForm
    {
        #region 加载订单

        /// <summary>
        /// status picks which status conditions build strWhere, and "ALLSearch" suppresses them.
        /// For single-shop types strFilter is applied only with "ALLSearch". For the other shop
        /// types strFilter is always the base of the filter.
        /// </summary>
        private void LoadTradeList(string status,string strFilter)
        {
            // These stay empty when no current shop is set, which sends the single-shop types down
            // the branch that adds no shop condition.
            string shopType = string.Empty;
            string shopIdent = string.Empty;

            //单店购物，默认加载该店省的店铺信息
            if (UserService.CurrentShop!=null)
            {
                shopType = UserService.CurrentShop.ShopType;
                shopIdent = UserService.CurrentShop.ShopIdent;
            }

            string strWhere = string.Empty;
            // With "ALLSearch" strWhere stays empty, so only strFilter and the shop conditions
            // narrow the result.
            if (!status.Equals("ALLSearch"))
            {
                // For SingleCustomize, only KQ shop types get status conditions; any other
                // customized shop type leaves strWhere empty.
                if(CurrentShopType.Equals(ShopType.SingleCustomize))
                {
                    if (ShopTypeInfo.IsKQ(shopType))
                    {
                        // Paid statuses test State and shipped statuses test State or ShipStatus;
                        // statuses that match neither branch start from an empty strWhere.
                        if (status.Equals("ALL_PAID") || status.Equals("PAID"))
                        {
                            strWhere = "[State] = '1'";
                        }
                        else if (status.Equals("SEND") || status.Equals("SUCCESS"))
                        {
                            strWhere = "([State] = '3' OR [ShipStatus] = 1)";
                        }

                        // Unshipped-type statuses also exclude locally shipped trades, e.g. "PAID"
                        // gives "[State] = '1' AND [ShipStatus] <> 1" and "NOT_PAID" gives just
                        // "[ShipStatus] <> 1".
                        if (status.Equals("ALL_PAID") || status.Equals("PAY_COD") || status.Equals("NOT_PAID") || status.Equals("PAID") || status.Equals("NOT_SEND"))
                        {
                            if (strWhere.Length > 0)
                            {
                                strWhere += " AND ";
                            }
                            strWhere += "[ShipStatus] <> 1";
                        }
                    }
                }

                else if (!CurrentShopType.Equals(ShopType.MultiCustomize))
                {
                    // MultiCustomize gets no status condition at all; for the remaining platforms
                    // the two cash-on-delivery keys are handled first because they replace the
                    // non-COD rule below.
                    if (status.Equals("COD"))
                    {
                        //添加拍拍网货到付款处理
                        if (CurrentShopType == ShopType.SinglePaiPai || CurrentShopType == ShopType.MultiPaiPai)
                        {
                            // PaiPai marks cash on delivery through a State prefix, and LIKE with
                            // % matches every State starting with it; other platforms use the TYPE
                            // column.
                            strWhere = "[State] LIKE 'STATE_COD%'";
                        }
                        else
                        {
                            strWhere = "[TYPE] = 'cod'";
                        }
                    }
                    else if (status.Equals("PAY_COD"))
                    {
                        //添加拍拍网货到付款处理
                        if (CurrentShopType == ShopType.SinglePaiPai || CurrentShopType == ShopType.MultiPaiPai)
                        {
                            strWhere = " [State] = 'STATE_COD_WAIT_SHIP'";
                        }
                        else
                        {
                            strWhere = " [TYPE] = 'cod' AND [State] = 'WAIT_SELLER_SEND_GOODS'";
                        }
                    }
                    else
                    {
                        // ALL_PAID, NOT_SEND and ALL all reuse the NOT_SEND status set;
                        // GetApiStatusSql gets the status key, the joining operator and the
                        // comparison operator.
                        if (status.Equals("ALL_PAID") || status.Equals("NOT_SEND") || status.Equals("ALL"))
                        {
                            strWhere = GetApiStatusSql("NOT_SEND", "OR", "=");
                        }
                        else if (status.Equals("SEND"))
                        {
                            // SEND combines the platform's shipped states with trades shipped
                            // locally (ShipStatus 1) that are not yet in a SUCCESS state; the OR
                            // is added only when the first part is non-empty.
                            string temp = GetApiStatusSql("SEND", "OR", "=");
                            if (temp.Length > 0)
                            {
                                temp += " OR ";
                            }
                            temp += string.Format("([ShipStatus] = 1 AND {0})", GetApiStatusSql("SUCCESS", "AND", "<>"));
                            strWhere = temp;
                        }
                        else if (status.Equals("REFUNDING"))
                        {
                            // Refunding is tested by the numeric RefundStatus column rather than
                            // by platform state.
                            strWhere = "[RefundStatus] = " + (int)RefundStatus.REFUNDING;
                        }
                        else
                        {
                            strWhere = GetApiStatusSql(status, "OR", "=");
                        }
                        // Parenthesising first keeps an OR list from binding to the COD exclusion:
                        // "A OR B" becomes "(A OR B) AND [TYPE] <> 'cod'".
                        strWhere = string.Format("({0}) AND [TYPE] <> 'cod'",strWhere);

                        // Same unshipped rule as the customized branch, so locally shipped trades
                        // drop out of the paid and unsent views.
                        if (status.Equals("ALL_PAID") || status.Equals("PAY_COD") || status.Equals("NOT_PAID") || status.Equals("PAID") || status.Equals("NOT_SEND"))
                        {
                            strWhere += " AND [ShipStatus] <> 1";
                        }
                    }
                }
            }

            //订单状态索引处理结束，加入括号
            if (strWhere.Length > 0)
            {
                // The outer parentheses let strWhere be appended after "and" below without its ORs
                // escaping.
                strWhere = string.Format("({0})", strWhere);
            }

            // The wait dialog covers fetching and post-processing and is closed before color marks
            // are computed.
            DevExpress.Utils.WaitDialogForm loadDialog = new DevExpress.Utils.WaitDialogForm("正在加载数据...", "请稍候");

            List<TradeInfo> tradeList = null;
            string filter = string.Empty;
           
            // Single-shop types restrict to the current shop's ShopType and ShopIdent, quoted
            // through EscapeFilterValue.
            if (CurrentShopType.Equals(ShopType.SinglePaiPai) || CurrentShopType.Equals(ShopType.SingleTaoBao)
                 || CurrentShopType.Equals(ShopType.SingleQQBuy) || CurrentShopType.Equals(ShopType.SingleCustomize))
            {
                if (!string.IsNullOrEmpty(shopType))
                {
                    filter = string.IsNullOrEmpty(strWhere) ? string.Format("[ShopType] = '{0}' and [ShopIdent] = '{1}' ", EscapeFilterValue(shopType), EscapeFilterValue(shopIdent))
                                : string.Format("[ShopType] = '{0}' and [ShopIdent] = '{1}' and {2} ", EscapeFilterValue(shopType), EscapeFilterValue(shopIdent), strWhere);

                    // Only a full search adds the user's filter here; status tabs ignore strFilter
                    // for single shops.
                    if (status.Equals("ALLSearch") && !string.IsNullOrEmpty(strFilter))
                    {
                        filter = string.Format("{0} And {1}", filter, strFilter);
                    }

                    tradeList = tradeBll.GetModelList(filter);
                }
                else
                {
                    // Without a current shop there is no shop condition; filter stays null when
                    // there is neither a status condition nor a search filter.
                    filter = string.IsNullOrEmpty(strWhere) ? null : string.Format("1 = 1 and {0}", strWhere);
                    if (status.Equals("ALLSearch") && !string.IsNullOrEmpty(strFilter))
                    {
                        filter = string.IsNullOrEmpty(filter) ? strFilter : string.Format("{0} And {1}", filter, strFilter);
                    }
                    tradeList = tradeBll.GetModelList(filter);
                }
            }
            else 
            {
                // "1 = 1" gives the multi-shop branch a base expression so the "And ..." clauses
                // below always have a left side.
                if (string.IsNullOrEmpty(strFilter))
                {
                    strFilter = "1 = 1";
                }

                if (CurrentShopType.Equals(ShopType.All))
                {
                    filter = strFilter;
                }
                else if (CurrentShopType.Equals(ShopType.MultiTaoBao))
                {
                    // Multi-shop types narrow by platform name, and All adds nothing beyond
                    // strFilter.
                    filter = string.Format("{0} And [ShopType] = '{1}'", strFilter, "TaoBao");
                }
                else if (CurrentShopType.Equals(ShopType.MultiPaiPai))
                {
                    filter = string.Format("{0} And [ShopType] = '{1}'", strFilter, "PaiPai");
                }
                else if (CurrentShopType.Equals(ShopType.MultiQQBuy))
                {
                    filter = string.Format("{0} And [ShopType] = '{1}'", strFilter, "QQBuy");
                }
                else if (CurrentShopType.Equals(ShopType.MultiCustomize))
                {
                    // MultiCustomize selects trades with an empty ShopIdent and Source 1.
                    filter = string.Format("{0} And [ShopIdent] = '' AND [Source] = {1}", strFilter, 1);
                }

                if (!status.Equals("ALLSearch"))
                {
                    // strWhere is appended only for status tabs and only when it is non-empty.
                    filter = string.IsNullOrEmpty(strWhere) ? filter : string.Format("{0} and {1}", filter, strWhere);
                }

                tradeList = tradeBll.GetModelList(filter);
            }

            if (!status.Equals("ALLSearch"))
            {
                // For ALL_PAID and ALL the fetched list is replaced by what GetAllPayTrade
                // returns.
                if (status.Equals("ALL_PAID") || status.Equals("ALL"))
                {
                    tradeList = GetAllPayTrade(tradeList);
                }
            }

            // Template matching and merged postage run only on a non-empty list.
            if (tradeList != null && tradeList.Count > 0)
            {
                tradeList = AutoMatchDlyTemplate(tradeList);
                CalcTotalPostFee(tradeList);
            }
            loadDialog.Close();
            loadDialog.Dispose();

            if (tradeList != null)
            {
                // Marks are computed for any non-null list, including an empty one.
                CalcColorMarks(tradeList);
            }
            // InitUI runs before ThinkNo and TradeList are assigned; barCmbThinkNo.EditValue must
            // be non-null here or ToString throws.
            ucPaiPaiDataList1.InitUI();
            ucPaiPaiDataList1.ThinkNo = barCmbThinkNo.EditValue.ToString();
            ucPaiPaiDataList1.TradeList = tradeList;
            if (_changeStatus)
            {
                // The flag is cleared after each load so the next call starts with it false.
                _changeStatus = false;
            }
        }

        /// <summary>
        /// 转义过滤条件中的单引号
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            // Doubles single quotes so a value stays inside its '...' literal, e.g. a'b becomes
            // a''b; null is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Assigns ColorMark in two passes and returns the same list mutated in place. Incomplete
        /// address gives Yellow and ShipStatus Received gives NearlyDone. Afterwards every trade of
        /// a buyer with conflicting addresses becomes Orange unless it is NearlyDone.
        /// </summary>
        private List<TradeInfo> CalcColorMarks(List<TradeInfo> tradeList)
        {
            // dic keeps the first trade seen per BuyerIdent, and each later trade of that buyer is
            // compared only with that first one.
            Dictionary<string, TradeInfo> dic = new Dictionary<string, TradeInfo>();
            List<string> problemBuyers = new List<string>();

            foreach (TradeInfo trade in tradeList)
            {
                // Resetting first keeps marks from an earlier load, including the Yellow from
                // CalcTotalPostFee, from carrying over.
                trade.ColorMark = ColorMarkType.None;
                //如果地址丢失，设置为黄色
                //标红规则：收货省、市、区、详情、姓名缺少任一，或移动电话与固话都缺少
                if (string.IsNullOrEmpty(trade.ReceiverState) || string.IsNullOrEmpty(trade.ReceiverCity)
                    || string.IsNullOrEmpty(trade.ReceiverDistrict) || string.IsNullOrEmpty(trade.ReceiverAddress)
                    || string.IsNullOrEmpty(trade.ReceiverName)
                    || (string.IsNullOrEmpty(trade.ReceiverPhone) && string.IsNullOrEmpty(trade.ReceiverMobile)))
                {
                    trade.ColorMark = ColorMarkType.Yellow;
                }

                // Trades with an empty BuyerIdent are never compared with others.
                if (!string.IsNullOrEmpty(trade.BuyerIdent))
                {
                    if (dic.ContainsKey(trade.BuyerIdent))
                    {
                        //相同的买家，但是地址不一致的话，认为有问题。注意：其中一个没有地址，认为是没问题的======》收件地址至少有一个非空，否则主观判断
                        TradeInfo p = dic[trade.BuyerIdent];
                        // State and City count as different only when both sides are non-empty;
                        // District, Address and Name are compared case-insensitively even when one
                        // side is empty, so "X" against an empty district counts as a conflict.
                        if (((!string.IsNullOrEmpty(trade.ReceiverState) && !string.IsNullOrEmpty(p.ReceiverState) && trade.ReceiverState != p.ReceiverState)
                                || (!string.IsNullOrEmpty(trade.ReceiverCity) && !string.IsNullOrEmpty(p.ReceiverCity) && trade.ReceiverCity != p.ReceiverCity)
                                || string.Compare(trade.ReceiverDistrict, p.ReceiverDistrict, StringComparison.OrdinalIgnoreCase) != 0
                                || string.Compare(trade.ReceiverAddress, p.ReceiverAddress, StringComparison.OrdinalIgnoreCase) != 0
                                || string.Compare(trade.ReceiverName, p.ReceiverName, StringComparison.OrdinalIgnoreCase) != 0) && !problemBuyers.Contains(trade.BuyerIdent))
                        {
                            // The Contains check keeps each buyer once in problemBuyers, whatever
                            // number of conflicts are found.
                            problemBuyers.Add(trade.BuyerIdent);
                        }
                    }
                    else
                    {
                        dic.Add(trade.BuyerIdent, trade);
                    }
                }

                //当订单为收货中（正在派件）时需要修改颜色为绿色（完结后，需要讲订单移动到完结订单中）
                if (trade.ShipStatus == (int)ShipStatus.Received)
                {
                    // Received overrides Yellow, since it is assigned after the address check in
                    // the same iteration.
                    trade.ColorMark = ColorMarkType.NearlyDone;
                }
            }

            // A second pass is needed because a buyer's earlier trades were already passed before
            // the conflict showed up on a later one.
            if (problemBuyers.Count > 0)
            {
                //问题买家的订单修成为橘色
                foreach (string buyer in problemBuyers)
                {
                    // Collects all trades of this buyer, including the first one kept in dic.
                    List<TradeInfo> ts = tradeList.FindAll(delegate(TradeInfo o)
                    {
                        return o.BuyerIdent == buyer;
                    });
                    foreach (TradeInfo t in ts)
                    {
                        // Trades already NearlyDone keep that mark; Orange overrides Yellow and
                        // None.
                        if (t.ColorMark != ColorMarkType.NearlyDone)
                        {
                            t.ColorMark = ColorMarkType.Orange;
                        }
                    }
                }
            }
            // The returned list is the same instance that was passed in.
            return tradeList;
        }

        /// <summary>
        /// 计算合并订单的合并邮费
        /// </summary>
        /// <param name="tradeList">订单列表</param>
        private void CalcTotalPostFee(List<TradeInfo> tradeList)
        {
            //根据买家ID + 收件人 + 收件人地址三者组合作为分组条件
            Dictionary<string, List<TradeInfo>> dic = new Dictionary<string, List<TradeInfo>>();
            // tempList points at the group list for the current key and is reused across
            // iterations.
            List<TradeInfo> tempList = null;
            string key = string.Empty;
            foreach (TradeInfo trade in tradeList)
            {
                // Trades whose MakeMergeOrderKey values are equal form one merge group and share
                // one total.
                key = TBOrderService.MakeMergeOrderKey(trade);

                if (dic.ContainsKey(key))
                {
                    tempList = dic[key];
                }
                else
                {
                    tempList = new List<TradeInfo>();
                    // The new list is stored before the trade is added, so the first trade of a
                    // key lands in it too.
                    dic.Add(key, tempList);
                }
                tempList.Add(trade);
            }

            double totalPostFee = 0;
            foreach (List<TradeInfo> templist in dic.Values)
            {
                // The total restarts for each group, e.g. fees 5, 0 and 3 in one group give each
                // of the three trades a TotalPostFee of 8.
                totalPostFee = 0;
                foreach (TradeInfo trade in templist)
                {
                    totalPostFee += trade.PostFee;
                }
                foreach (TradeInfo trade in templist)
                {
                    trade.TotalPostFee = totalPostFee;
                    //合并邮费为0时标记为黄色
                    if (totalPostFee == 0) { trade.ColorMark = ColorMarkType.Yellow; }
                }
            }
        }

        /// <summary>
        /// 加载快递模板到trade
        /// </summary>
        /// <param name="tradeList"></param>
        /// <returns></returns>
        private List<TradeInfo> AutoMatchDlyTemplate(List<TradeInfo> tradeList)
        {
            // dt holds region rules with ProvinceName, CityName, AreaName, Priority, NoSendAdd and
            // SurfaceName columns, as used by the selects here and MatchDlyTemplate.
            DataTable dt = this.rulesBll.GetDataTable();
            //关键字列表
            List<UserKDFormsInfo> ukfLst = this.bllUserKDForm.GetList();
            // Only courier forms with a non-empty MatchKeyword take part in keyword matching.
            List<UserKDFormsInfo> ukfLstMatchKword = ukfLst.FindAll(o => !string.IsNullOrEmpty(o.MatchKeyword));
            
            bool dlyFromPpRegion = ((null != dt) && (dt.Rows.Count > 0));
            bool dlyFromMatchKword = (ukfLstMatchKword.Count > 0);

            // With neither region rules nor keywords, the list comes back unchanged.
            if (!(dlyFromPpRegion || dlyFromMatchKword)) return tradeList;
            Logger.Debug("-----------start--------");

            bool matchedTpl;
            foreach (TradeInfo trade in tradeList)
            {
                // Trades that already carry a DlyForm are never overwritten.
                if (!string.IsNullOrEmpty(trade.DlyForm)) continue;
                matchedTpl = false;

                //先按关键字进行匹配
                if (dlyFromMatchKword && !string.IsNullOrEmpty(trade.SellerRemark))
                {
                    // Forms are tried in list order and the first keyword found in SellerRemark
                    // wins; Contains here is case-sensitive.
                    foreach(UserKDFormsInfo uKFLstTmp in ukfLstMatchKword)
                    {
                        if (trade.SellerRemark.Contains(uKFLstTmp.MatchKeyword))
                        {
                            trade.DlyForm = uKFLstTmp.FormName;
                            matchedTpl = true;
                            break;
                        }
                    }
                }
                
                // A keyword match skips region matching entirely, so keywords take precedence over
                // regions.
                if (matchedTpl) continue;

                //再按地区进行匹配
                if (dlyFromPpRegion && !string.IsNullOrEmpty(trade.ReceiverState))
                {
                    // The province is converted with UIHelper.ConvertPPStateToTaoBao before
                    // lookup; null city or district becomes an empty string, and every part is
                    // quote-escaped.
                    string provinceName = EscapeFilterValue(UIHelper.ConvertPPStateToTaoBao(trade.ReceiverState));
                    string cityName = EscapeFilterValue(trade.ReceiverCity ?? "");
                    string areaName = EscapeFilterValue(trade.ReceiverDistrict ?? "");

                    // Rules are tried from most to least specific: exact district, then city-wide
                    // rows with an empty AreaName, then province-wide rows with empty CityName and
                    // AreaName. Each set is sorted by Priority ascending. A NULL column does not
                    // equal '' in a DataTable filter, so those rows only match through the
                    // exact-value select.
                    var sendRows = dt.Select(string.Format("ProvinceName='{0}' AND CityName='{1}' AND AreaName='{2}'",
                        provinceName, cityName, areaName), "Priority ASC");
                    matchedTpl = MatchDlyTemplate(trade, sendRows);
                    if (!matchedTpl)
                    {
                        // Reached when no district row matched or every district row excluded this
                        // address.
                        sendRows = dt.Select(string.Format("ProvinceName='{0}' AND CityName='{1}' AND AreaName = ''",
                            provinceName, cityName), "Priority ASC");
                        matchedTpl = MatchDlyTemplate(trade, sendRows);
                    }
                    if (!matchedTpl)
                    {
                        // Province-wide fallback; if this also fails, DlyForm stays empty.
                        sendRows = dt.Select(string.Format("ProvinceName='{0}' AND CityName='' AND AreaName = ''",
                             provinceName), "Priority ASC");
                        matchedTpl = MatchDlyTemplate(trade, sendRows);
                    }
                }
            }
            Logger.Debug("------------end---------");

            return tradeList;
        }
       
        /// <summary>
        /// 快递智能匹配
        /// </summary>
        /// <param name="trade"></param>
        /// <param name="sendRows">已经优先级排序过的数据行集合</param>
        /// <returns>true:匹配到 false：未匹配到</returns>
        private bool MatchDlyTemplate(TradeInfo trade, DataRow[] sendRows)
        {
            // Rows must arrive sorted by priority, because the first usable row wins.
            if (sendRows == null || sendRows.Length == 0) return false;
            // A null address is treated as empty, so it contains no exclusion fragment and the
            // first row applies.
            string inputAddress = trade.ReceiverAddress ?? "";
            bool breakInner = false;
            bool matched = false;

            DataRow sendRow = null;
            if (sendRows.Length > 0)
            {
                foreach (DataRow row in sendRows)
                {

                    sendRow = row;
                    breakInner = false;
                    // NoSendAdd lists address fragments this rule must not serve, separated by
                    // full-width or ASCII semicolons.
                    string noSendAdd = (row["NoSendAdd"] == DBNull.Value ? "" : row["NoSendAdd"].ToString());
                    if (!string.IsNullOrEmpty(noSendAdd))
                    {
                        // RemoveEmptyEntries drops the empty pieces from doubled separators; an
                        // empty fragment would be contained in every address.
                        string[] noSendAdds = noSendAdd.Split(new string[] { "；", ";" }, StringSplitOptions.RemoveEmptyEntries);
                        // A NoSendAdd made only of separators yields no fragments, and the row is
                        // skipped without matching.
                        if (noSendAdds == null || noSendAdds.Length <= 0) continue;

                        foreach (string nsa in noSendAdds)
                        {
                            // Both sides are trimmed, and any fragment found in the address rules
                            // out this row, e.g. fragment "B Street" with address "12 B Street"
                            // moves on to the next row.
                            if (inputAddress.Trim().Contains(nsa.Trim()))
                            {
                                breakInner = true;
                                break;
                            }
                        }

                        if (breakInner) continue;

                        //匹配成功
                        trade.DlyForm = sendRow["SurfaceName"] == DBNull.Value ? "" : sendRow["SurfaceName"].ToString();
                        // The first row not ruled out wins; a DBNull SurfaceName sets DlyForm to
                        // "" but still reports a match, which stops the caller's broader
                        // fallbacks.
                        matched = true;
                        break;
                    }
                    else
                    {
                        //匹配成功
                        trade.DlyForm = sendRow["SurfaceName"] == DBNull.Value ? "" : sendRow["SurfaceName"].ToString();
                        matched = true;
                        break;
                    }
                }
            }
            return matched;
        }
        #endregion

        #region 底层窗体事情
        private void FrmMainPP_Load(object sender, EventArgs e)
        {
            // Startup runs in this order: blacklist, skin, data, tree list and tips, then the EMS
            // buttons, security checks, ribbon page, courier choice, layout and subscription
            // checks.
            InitBalckBuyerList();

            LoadSkin();

            InitData();

            InitTreeList(ActionType.None);


            InitOpTips();

            //隐藏菜单
            miEmsExpressNoImport.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            //初始化电子面单同步按钮
            //如果有绑定，则显示上传电子面单
            if (GeneralHandler.EmsPrintSettingInfo != null && !string.IsNullOrEmpty(GeneralHandler.EmsPrintSettingInfo.SysAccount))
            {             
                // The sync button needs a bound EMS system account, and the manual import menu
                // additionally needs ImportBillNoByManual equal to 1.
                barbtnSynchEmsNo.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                if (EMSHelper.ImportBillNoByManual.Equals(1))
                {
                    miEmsExpressNoImport.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                }
            }
            else
            {
                barbtnSynchEmsNo.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }
            

            //检查二次登陆问题
            try
            {
                // Errors here are only logged, so form loading continues after a failed check.
                TBSecureHelper.CheckFirstUseRDS();
                TBSecureHelper.SaveTBSecureRecords();
            }
            catch (Exception ex) { Logger.Error(ex.ToString()); }

            //默认选中常用工具页
            this.ribbonControl1.SelectedPage = this.rPageNormalTool;
            
            // The saved courier index defaults to 0; an index beyond the item count leaves the
            // combo unchanged.
            int idx = GarrorenUtil.IniAccess.GetInt(GarrorenUtil.SysConfig.FXConfigFile, "default", "think_dly_no_index", 0);
            // Any exception from the selection or from GetUserLocation is swallowed.
            try
            {
                for (int i = 0; i < this.barEditorThinkNo.Items.Count; i++)
                {
                    if (i == idx)
                    {
                        this.barCmbThinkNo.EditValue = this.barEditorThinkNo.Items[i];
                        break;
                    }
                }

                //获取用户上次退出的位置
                GetUserLocation();
            }
            catch { }

            // The ad page is shown only when TBApi reports no subscription.
            if(!TBApi.IsSubscribed)
            {
                //未订阅淘宝服务,显示广告页
                ShowAd(true);
            }

            LoginInfoCollection loginUsers = UserService.LoginUsers;
            //验证拍拍店铺淘宝的是否通过授权
            foreach (LoginInfo info in loginUsers)
            {
                // Only online logins are validated, asynchronously; a login flagged as TaoBao
                // takes the first branch and is not also checked as PaiPai.
                if (info.IsTaoBao && info.IsOnline)
                {
                    TBShopReptile.ValidateSubscribeAsync(info);
                }
                else if (info.IsPaiPai && info.IsOnline)
                {
                    PPShopReptile.ValidateSubscribeAsync(info);
                }
            }
            GeneralHandler.SetupReportViewer();
        }

        private void FrmMainPP_FormClosing(object sender, FormClosingEventArgs e)
        {
            //保存当前的DataGrid的列信息
            this.ucPaiPaiDataList1.SaveColumnsConfig();
            // Column configuration is saved even when the user then cancels; _exit_confirm false
            // skips the dialog, the layout save and the cleanup below.
            if (_exit_confirm)
            {
                FrmExitApp fea = new FrmExitApp();
                fea.ShowDialog();

                if (fea.ExitType == ExitType.Cancel)
                {
                    // Cancel keeps the form open by cancelling the close event.
                    e.Cancel = true;
                    return;
                }
                else if (fea.ExitType == ExitType.Exit)
                {
                    // Exit and SaveAndExit differ only in the argument to CleanWorkingTrades (true
                    // versus false); any other ExitType closes without either step.
                    SaveUserLocation();
                    this.Hide();
                    tradeBll.CleanWorkingTrades(true);
                }
                else if (fea.ExitType == ExitType.SaveAndExit)
                {
                    SaveUserLocation();
                    this.Hide();
                    tradeBll.CleanWorkingTrades(false);
                }
            }
        }

        private void SaveUserLocation()
        {
            // These keys must match those read back in GetUserLocation.
            GarrorenUtil.IniAccess.WriteInt(GarrorenUtil.SysConfig.FXConfigFile, "default", "DockPanl.FloatSize.Width", this.dockPanel1.FloatSize.Width);
            GarrorenUtil.IniAccess.WriteInt(GarrorenUtil.SysConfig.FXConfigFile, "default", "DockPanl.FloatSize.Height", this.dockPanel1.FloatSize.Height);
            GarrorenUtil.IniAccess.WriteInt(GarrorenUtil.SysConfig.FXConfigFile, "default", "DockPanl.Size.Width", this.dockPanel1.Size.Width);
            GarrorenUtil.IniAccess.WriteInt(GarrorenUtil.SysConfig.FXConfigFile, "default", "DockPanl.Size.Height", this.dockPanel1.Size.Height);
            GarrorenUtil.IniAccess.WriteInt(GarrorenUtil.SysConfig.FXConfigFile, "default", "DockPanl.Location.Y", this.dockPanel1.Location.Y);
            GarrorenUtil.IniAccess.WriteInt(GarrorenUtil.SysConfig.FXConfigFile, "default", "PaiPaiDataList.OrderDetail.Height", this.ucPaiPaiDataList1.GcOrderDetailHeight);
            GarrorenUtil.IniAccess.WriteInt(GarrorenUtil.SysConfig.FXConfigFile, "default", "PaiPaiDataList.SplitPosition", this.ucPaiPaiDataList1.SplitPosition);
        }

        private void GetUserLocation()
        {
            int floatwidth = GarrorenUtil.IniAccess.GetInt(GarrorenUtil.SysConfig.FXConfigFile, "default", "DockPanl.FloatSize.Width", 0);
            int floatheight = GarrorenUtil.IniAccess.GetInt(GarrorenUtil.SysConfig.FXConfigFile, "default", "DockPanl.FloatSize.Height", 0);
            int width = GarrorenUtil.IniAccess.GetInt(GarrorenUtil.SysConfig.FXConfigFile, "default", "DockPanl.Size.Width", 0);
            int height = GarrorenUtil.IniAccess.GetInt(GarrorenUtil.SysConfig.FXConfigFile, "default", "DockPanl.Size.Height", 0);
            int y = GarrorenUtil.IniAccess.GetInt(GarrorenUtil.SysConfig.FXConfigFile, "default", "DockPanl.Location.Y", 0);
            int odetail_height = GarrorenUtil.IniAccess.GetInt(GarrorenUtil.SysConfig.FXConfigFile, "default", "PaiPaiDataList.OrderDetail.Height", 0);
            int odetail_split = GarrorenUtil.IniAccess.GetInt(GarrorenUtil.SysConfig.FXConfigFile, "default", "PaiPaiDataList.SplitPosition", 0);
            //如果从来没保存过
            if (width == 0) width = 233;
            // Zero stands for a value never saved, so width 233, float width 200 and Y 146 are
            // used; the float height is always 200 and the panel keeps its current height.
            if (floatwidth == 0) floatwidth = 200;
            if (y == 0) y = 146;

            this.dockPanel1.FloatSize = new Size(floatwidth, 200);
            this.dockPanel1.Size = new Size(width, this.dockPanel1.Size.Height);
            // Only Y is restored; X stays where the designer placed it.
            this.dockPanel1.Location = new Point(this.dockPanel1.Location.X, y);

            // The grid's detail height and split position are applied as read, 0 included.
            this.ucPaiPaiDataList1.GcOrderDetailHeight = odetail_height;
            this.ucPaiPaiDataList1.SplitPosition = odetail_split;
        }

        private void FrmMainPP_FormClosed(object sender, FormClosedEventArgs e)
        {
            // SubmitStat(false) runs before _instance is cleared and the tray menu is disposed.
            SubmitStat(false);

            _instance = null;
            if (NotifyMenu != null)
            {
                NotifyMenu.Dispose();
            }
        }

        #endregion

        #region 打印相关

        private void ddbPreviewFH_Click(object sender, EventArgs e)
        {
            // Preview stops when PrinterHasLocked returns false.
            if (!PrinterHasLocked())
            {
                return;
            }

            List<TradeInfo> highLights = ucPaiPaiDataList1.GetSelectedTrades();
            // Trades are grouped by a key that splits on "|||"; its first two parts identify the
            // shop for LoginUsers.Get and DeliveryBillSetting.GetModel.
            Dictionary<string, List<TradeInfo>> tradeDic = UIHelper.AnalyzeFHTradeInfo(highLights);
            string key = string.Empty;
            string[] data = null;
            List<TradeInfo> tmp = null;
            ShopInfo shopInfo = null;

            if (tradeDic != null && tradeDic.Count > 0)
            {
                // Configuration is reloaded into the appconfigList field on every click and shared
                // by all preview forms.
                appconfigList = appConfigBll.GetModelList(null);

                foreach (var templist in tradeDic)
                {
                    // Invoke runs each delegate synchronously on the UI thread, so the shared
                    // variables it writes are not reused before the current group's form is shown.
                    ThreadStart thread = () =>
                     {
                         key = templist.Key;
                         data = key.Split(new string[] { "|||" }, StringSplitOptions.None);
                         tmp = templist.Value;

                         shopInfo = UserService.LoginUsers.Get(data[0], data[1]);

                         BillReportViewForm billReportViewForm = new BillReportViewForm(true, appconfigList, shopInfo);
                         var deliveryData = UIHelper.GetUIDeliveryData(tmp, shopInfo);
                         var deliveryBillSetting = new Garroren.BLL.DeliveryBillSetting().GetModel(data[0], data[1]);
                         // Without a stored setting a fresh default instance is used; the stub is
                         // printed only when PrintStub equals "Y".
                         if (deliveryBillSetting == null)
                             deliveryBillSetting = new Garroren.Model.DeliveryBillSettingInfo();
                         billReportViewForm.SetUIData(deliveryData, false, deliveryBillSetting.PrintStub == "Y");
                         billReportViewForm.Show();
                     };

                    this.Invoke(thread);
                }
            }
            else
            {
                UIHelper.ShowMessage("请先选择要打印的订单！");
            }
        }
        #endregion

        #region 思考快递发货切换
        private void barCmbThinkNo_EditValueChanged(object sender, EventArgs e)
        {
            // The chosen courier goes to the grid and its position is saved under
            // think_dly_no_index, which the form reads back on load.
            object newEditValue = this.barCmbThinkNo.EditValue;
            ucPaiPaiDataList1.ThinkNo = newEditValue.ToString();
            for (int i = 0; i < this.barEditorThinkNo.Items.Count; i++)
            {
                // Items are compared by reference with the new EditValue, so an equal but distinct
                // object is not found and no index is written.
                if (this.barEditorThinkNo.Items[i] == newEditValue)
                {
                    Garroren.Utility.IniAccess.WriteInt(Garroren.Utility.SysConfig.FXConfigFile, "default", "think_dly_no_index", i);
                    break;
                }
            }
        }

        /// <summary>
        /// 选中快递
        /// </summary>
        /// <param name="dlyWay">快递方式，如果不需要则为“不需要物流”</param>
        private void UpdateThinkNo(string dlyWay)
        {
            // The combo changes only when dlyWay equals one of its items; otherwise the current
            // courier stays selected.
            for (int i = 0; i < barEditorThinkNo.Items.Count; i++)
            {
                if (barEditorThinkNo.Items[i].Equals(dlyWay))
                {
                    barCmbThinkNo.EditValue = dlyWay;
                    break;
                }
            }
        }
        #endregion

        private void btnQQ_Click(object sender, EventArgs e)
        {
            // Starts iexplore.exe hidden with a formatted tencent protocol argument; a failure to
            // start is shown in a message box rather than thrown.
            ProcessStartInfo sinfo = new ProcessStartInfo();//创建Process.Start方法的参数对象
            sinfo.FileName = "iexplore.exe";//设置应用程序名称，此处为IE（即“iexplore.exe”）;
            sinfo.Arguments = string.Format("tencent://message/?uin={0}&fromuserid=no&touserid=no&unionid=YOUR_UNION_ID&WebSiteName=拍拍网&Service=19&sigT=YOUR_SIG_T&sigU=YOUR_SIG_U", "123456789");//要传给应用程序的参数
            sinfo.WindowStyle = ProcessWindowStyle.Hidden;//设置启动窗口为隐藏窗口
            try
            {
                Process.Start(sinfo);//根据参数对象启动应用程序“IE”
            }
            catch (Exception ec)
            {
                //如果启动过程中出现系统错误，则用消息框显示
                UIHelper.ShowMessage(ec.Message, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        private void miDownLoad_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Reuses the download button handler with null sender and event arguments.
            btnDownOrder_Click(null, null);
        }

        #region 菜单功能

        private void miLogout_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Clearing _exit_confirm makes the close skip the exit dialog, the layout save and
            // CleanWorkingTrades; a new instance of the executable is then started.
            _exit_confirm = false;
            this.Close();
            //重新启动应用
            Process.Start(Application.ExecutablePath);
        }

        private void miExit_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Close();
        }

        private void miEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Editing uses the highlighted rows, unlike miDeleteChecked, which uses the checked
            // ones; the grid's current order list is passed along.
            List<TradeInfo> highLights = ucPaiPaiDataList1.GetHighLightTrades();
            List<OrderInfo> olds = ucPaiPaiDataList1.GetOrderList();

            if (highLights != null && highLights.Count > 0)
            {
                FrmOrderEdit frm = new FrmOrderEdit(highLights, olds);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // Both views refresh only when the edit dialog returns OK.
                    ucPaiPaiDataList1.RefreshTradeView();
                    ucPaiPaiDataList1.RefreshOrderView();
                }
            }
            else
            {
                UIHelper.ShowMessage("请先选择要打印的订单！");
            }
        }

        public List<OrderInfo> GetOrderList()
        {
            return ucPaiPaiDataList1.GetOrderList();
        }
        private void miDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Works on the highlighted trades and asks for confirmation with their count.
            List<TradeInfo> highLights = ucPaiPaiDataList1.GetHighLightTrades();

            bool removed = false;
            if (highLights != null && highLights.Count > 0)
            {
                if (UIHelper.ShowMessage(string.Format("是否删除当前所选择的{0}个订单（同时删除订单明细）？", highLights.Count), "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    int[] tradeIds = new int[highLights.Count];
                    for (int i = 0; i < highLights.Count; i++)
                    {
                        tradeIds[i] = highLights[i].TradeId;
                    }
                    // Trades leave the in-memory list only after the database delete succeeds, so
                    // a failed delete leaves the grid unchanged.
                    if (tradeBll.Delete(tradeIds))
                    {
                        foreach (TradeInfo t in highLights)
                        {
                            ucPaiPaiDataList1.TradeList.Remove(t);
                        }
                        removed = true;
                    }
                }

                // The trade view refreshes even when the user cancelled, while the detail grid and
                // success message follow only a removal.
                ucPaiPaiDataList1.RefreshTradeView();
                if (removed)
                {
                    ucPaiPaiDataList1.RefreshDetailGridView();
                    UIHelper.ShowMessage("删除成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                UIHelper.ShowMessage("请先选择要删除的订单！");
            }
        }

        private void miDeleteChecked_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Same flow as miDelete_ItemClick, but on the trades returned by GetSelectedTrades
            // instead of the highlighted ones.
            List<TradeInfo> highLights = ucPaiPaiDataList1.GetSelectedTrades();

            bool removed = false;
            if (highLights != null && highLights.Count > 0)
            {
                if (UIHelper.ShowMessage(string.Format("是否删除当前所选择的{0}个订单（同时删除订单明细）？", highLights.Count), "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    int[] tradeIds = new int[highLights.Count];
                    for (int i = 0; i < highLights.Count; i++)
                    {
                        tradeIds[i] = highLights[i].TradeId;
                    }
                    if (tradeBll.Delete(tradeIds))
                    {
                        foreach (TradeInfo t in highLights)
                        {
                            ucPaiPaiDataList1.TradeList.Remove(t);
                        }
                        removed = true;
                    }
                }

                ucPaiPaiDataList1.RefreshTradeView();
                if (removed)
                {
                    ucPaiPaiDataList1.RefreshDetailGridView();
                    UIHelper.ShowMessage("删除成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                UIHelper.ShowMessage("请先选择要删除的订单！");
            }
        }

        private void miAllSelected_ItemClick(object sender, ItemClickEventArgs e)
        {
            // These selection handlers forward straight to the grid control, which owns the
            // selection state.
            ucPaiPaiDataList1.SelectedAllData();
        }

        private void miCancelSelected_ItemClick(object sender, ItemClickEventArgs e)
        {
            ucPaiPaiDataList1.UnSelectedAllData();
        }

        private void miSelRows_ItemClick(object sender, ItemClickEventArgs e)
        {
            ucPaiPaiDataList1.SelectedRowData();
        }

        private void miUnSelRows_ItemClick(object sender, ItemClickEventArgs e)
        {
            ucPaiPaiDataList1.UnSelectedRowData();
        }

        private void miRoverSelRows_ItemClick(object sender, ItemClickEventArgs e)
        {
            ucPaiPaiDataList1.ReoverSelectedRowData();
        }

        #endregion
    }
}
