/*
 * Lets the user pick a shop in a tree and manage that shop's buyer groups, both the six built-in
 * ones and custom ones built from the filter controls at the top. Saving a custom group turns the
 * date, province, money and order-count inputs into one condition string. GetBuyerListByCondition
 * later parses that string, or hands built-in codes to GetSystemGroupBuyers, and both paths fold
 * the shop's trade history into one BuyerInfo per buyer. Buttons in an extra grid column recount,
 * delete, list members, open logs or start a promotion, and each recount is written back through
 * the BuyerGroup service. One form at a time is kept in a static field that the constructor sets
 * and FormClosed clears.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using LorbeTix.Data;
using LorbeTix.Helper;
using Garroren.BLL;
using LorbeTix.Biz;
using LorbeTix.Dialog;
using Garroren.Model;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using System.Threading;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.Utils;

namespace LorbeTix
{
    /// <summary>
    /// Every group query and change goes through the two service fields below, tradeHistory for
    /// orders and buyerGroup for groups. Both are created once per form and live as long as it.
    /// </summary>
    public class FrmMarketingCenter : BaseForm
    {
        /// <summary>
        /// Opened by clicking the picture in the left panel and by the Yes answer in
        /// InstantMarketing's large-shop prompt.
        /// </summary>
        private const string CRM_URL = "http://fuwu.taobao.com/ser/detail.htm?spm=0.0.0.117.w2wvqs&service_code=service-0-22919&tracelog=garroren";

        /// <summary>
        /// 营销中心实例
        /// </summary>
        private static FrmMarketingCenter _instance;
        /// <summary>
        /// TradeHistory BLL 实例
        /// </summary>
        TradeHistory tradeHistory = new TradeHistory();

        /// <summary>
        /// The form's single group store. It is used for the list, the exists check, add, update
        /// and delete.
        /// </summary>
        BuyerGroup buyerGroup = new BuyerGroup();

        /// <summary>
        /// Stays null until the background lookup in ShowTGCRM returns. The link click handler
        /// opens its link only when its content is non-empty.
        /// </summary>
        AdsInfo _adsInfo = null;

        /// <summary>
        /// Null until AddOperationColum runs. Because the repository item is shared by every row,
        /// changing this button's visibility affects the delete button on all rows at once.
        /// </summary>
        private EditorButton delebtn;

        /// <summary>
        /// Starts true and is set to false once the operation column is built. Nothing sets it
        /// back, so the column exists once per form instance.
        /// </summary>
        private bool isOpen = true;

        /// <summary>
        /// The constructor registers this form as the single instance, and FormClosed clears it
        /// again.
        /// </summary>
        public FrmMarketingCenter()
        {
            InitializeComponent();
            // This is set after InitializeComponent, so the form that Instance returns already has
            // its controls. Load, which fills them, runs only when the form is first shown.
            _instance = this;
        }

        private void FrmMarketingCenter_Load(object sender, EventArgs e)
        {
            // Runs first so the background member count can proceed while the rest of the form is
            // being filled. It hides the link label at once.
            ShowTGCRM();
            // The item IDs are day counts. They are stored in conditions as "P<days>" and
            // interpreted by the switch in GetBuyerListByCondition.
            cmbPeriod.Properties.Items.Add(new IdNameListItem(7, "一周"));
            cmbPeriod.Properties.Items.Add(new IdNameListItem(14, "两周"));
            cmbPeriod.Properties.Items.Add(new IdNameListItem(30, "一个月"));
            cmbPeriod.Properties.Items.Add(new IdNameListItem(45, "45 天"));
            cmbPeriod.Properties.Items.Add(new IdNameListItem(60, "两个月"));
            cmbPeriod.Properties.Items.Add(new IdNameListItem(90, "三个月"));
            cmbPeriod.Properties.Items.Add(new IdNameListItem(180, "六个月"));
            // btnSaveGroup_Click casts SelectedItem to IdNameListItem without a null check, so an
            // item must stay selected while the period option is used.
            cmbPeriod.SelectedIndex = 0;
            // The default explicit range covers the same last seven days as the first period item.
            dtFromDate.DateTime = DateTime.Today.AddDays(-7);
            dtToDate.DateTime = System.DateTime.Today;
            // rdoPeriod and rdoFromTo share RadioGroupIndex 1, so checking one clears the other.
            // btnSaveGroup_Click reads only rdoPeriod to choose between a day count and an
            // explicit range.
            rdoPeriod.Checked = true;
            UIHelper.LoadStates(cmbProvince);
            // The all-provinces entry is inserted after LoadStates fills the list, which puts it
            // at index 0 ahead of the loaded items.
            cmbProvince.Properties.Items.Insert(0, "--全部--");
            cmbProvince.SelectedIndex = 0;

            // The tree is built before the operation column. Focusing the current shop during tree
            // building binds the grid before delebtn exists, which is why BindList checks delebtn
            // for null.
            InitTreeList();
            AddOperationColum();
        }

        #region 营销中心MDI

        /// <summary>
        /// 窗体的实例
        /// </summary>
        public static FrmMarketingCenter Instance
        {
            // A new form is shown when none is open or the last one was closed. Otherwise the
            // existing one gets focus. The constructor sets _instance, so the value returned is
            // the new form.
            get
            {
                // The field is cleared only in FormClosed, so an open form is reused whether it is
                // visible or not.
                if (_instance == null)
                {
                    FrmMarketingCenter instance = new FrmMarketingCenter();
                    instance.StartPosition = FormStartPosition.CenterScreen;
                    // Show is non-modal and returns at once. Load runs during this first Show, so
                    // the returned form is already filled.
                    instance.Show();
                }
                else
                {
                    _instance.Focus();

                }
                return _instance;
            }
        }

        /// <summary>
        /// Each read of Instance goes through the getter again. The first read may create and show
        /// the form, and later reads only focus it, so a new form is never restored or activated
        /// twice.
        /// </summary>
        public static void ShowActive()
        {
            if (Instance.WindowState == FormWindowState.Minimized)
            {
                Instance.WindowState = FormWindowState.Normal;
            }
            Instance.Activate();
        }
        #endregion
        /// <summary>
        /// Rebinds the grid for whatever tree node has focus. It is called after a group is saved,
        /// after the group type changes and after a promotion send returns OK.
        /// </summary>
        internal void BindList()
        {
            // Only shop nodes carry a LoginInfo. The "all" and platform nodes carry strings, so
            // nothing is bound for them.
            if (tvShopList.FocusedNode.Tag is LoginInfo)
            {
                LoginInfo loginInfo = tvShopList.FocusedNode.Tag as LoginInfo;
                BindList(loginInfo);
            }
        }

        /// <summary>
        /// Receives the LoginInfo stored on a shop node. Groups are looked up by shop type, shop
        /// ident and the group-type byte, and the result replaces the grid's data.
        /// </summary>
        private void BindList(ShopInfo shopInfo)
        {

            // Any index other than 0, including -1 when no option is selected, binds the custom
            // groups.
            GroupType groupType = GroupType.Custom;
            // Index 0 of the radio group is the built-in groups and index 1 is custom groups,
            // matching the items set up in the designer.
            if (rgGroupType.SelectedIndex == 0) groupType = GroupType.System;

            List<BuyerGroupInfo> groups = buyerGroup.GetModelListByShop(shopInfo.ShopType, shopInfo.ShopIdent, (byte)groupType);

            // The grid rows are these BuyerGroupInfo objects themselves. Changes that
            // riButtonSearch_ButtonClick makes to a row object appear once that row is refreshed.
            gcBuyerGroup.DataSource = groups;

            if (delebtn != null)
            {
                // Built-in groups cannot be deleted from the grid. delebtn is null until
                // AddOperationColum has run.
                delebtn.Visible = groupType == GroupType.Custom;
            }
        }


        /// <summary>
        /// InitTreeList sets this to the platform type of the app's current shop when that shop is
        /// in the tree. It is left unchanged otherwise.
        /// </summary>
        ShopType CurrentShopType { get; set; }

        /// <summary>
        /// Builds a three-level tree: an "All" root, two platform nodes tagged "AllTaoBao" and
        /// "AllPaiPai", and one node per login under its platform. Only shop nodes get a LoginInfo
        /// tag, and the rest of the form tells node kinds apart by that tag. StateImageIndex picks
        /// icons by position from TreelistimageList.
        /// </summary>
        private void InitTreeList()
        {
            // Clearing first means a repeated call rebuilds the tree instead of appending a second
            // copy of every node.
            tvShopList.Nodes.Clear();
            // A null parent makes this node a root.
            TreeListNode topNode = tvShopList.AppendNode(new object[] { "所有店铺" }, null);
            topNode.Tag = "All";
            topNode.StateImageIndex = 0;

            TreeListNode tbNode = tvShopList.AppendNode(new object[] { "淘宝店铺" }, topNode);
            tbNode.Tag = "AllTaoBao";
            tbNode.StateImageIndex = 6;

            TreeListNode ppNode = tvShopList.AppendNode(new object[] { "拍拍店铺" }, topNode);
            ppNode.Tag = "AllPaiPai";
            ppNode.StateImageIndex = 5;

            TreeListNode ticNode = null;
            // Customized logins are left out, so they never get a shop node and their groups
            // cannot be reached from this tree.
            List<LoginInfo> li = UserService.LoginUsers.FindAll(o => !o.IsCustomize);
            if (li.Count > 0)
            {
                TreeListNode temNode = null;
                // Each login goes under exactly one platform node, chosen by IsPaiPai.
                for (int i = 0; i < li.Count; i++)
                {
                    if (li[i].IsPaiPai)
                    {
                        temNode = tvShopList.AppendNode(new object[] { li[i].ToString() }, ppNode);
                        temNode.StateImageIndex = 8;
                        temNode.Tag = li[i];
                    }
                    else
                    {
                        temNode = tvShopList.AppendNode(new object[] { li[i].ToString() }, tbNode);
                        temNode.StateImageIndex = 7;
                        temNode.Tag = li[i];
                    }
                    // The shop that is active elsewhere in the app is remembered so it can get
                    // focus after the tree is built.
                    if (UserService.CurrentShop != null && UserService.CurrentShop.ShopType.Equals(li[i].ShopType) && UserService.CurrentShop.ShopIdent.Equals(li[i].ShopIdent))
                    {
                        if (li[i].IsPaiPai)
                        {
                            CurrentShopType = ShopType.SinglePaiPai;
                        }
                        else CurrentShopType = ShopType.SingleTaoBao;
                        // If more than one login matches the current shop, the last match in the
                        // list is the one focused.
                        ticNode = temNode;
                    }
                }
            }

            // Focus goes to the top node first and then to the current shop. The move to a shop
            // node fires AfterFocusNode, which loads that shop's groups.
            tvShopList.FocusedNode = topNode;
            // Expanding everything makes every shop node visible at once.
            tvShopList.ExpandAll();
            if (ticNode != null)
            {
                tvShopList.FocusedNode = ticNode;
            }

        }


        /// <summary>
        /// Builds a custom group from the filter controls and saves it for the focused shop. Steps
        /// run in this order: check the shop, ask for a name, build the condition and description,
        /// then persist and rebind. An early return at any step leaves nothing saved.
        /// </summary>
        private void btnSaveGroup_Click(object sender, EventArgs e)
        {
            LoginInfo li = null;
            String groupName = "";

            // A platform or "All" node has a string tag, so a group can only be saved with a
            // single shop focused.
            if (tvShopList.FocusedNode.Tag is LoginInfo)
            {
                li = tvShopList.FocusedNode.Tag as LoginInfo;
            }
            else
            {
                UIHelper.ShowMessage("请先在左边选择店铺。");
                return;
            }
            using (FrmBuyerGroupName frm = new FrmBuyerGroupName())
            {
                frm.StartPosition = FormStartPosition.CenterParent;
                // Cancelling the name dialog leaves nothing saved.
                if (frm.ShowDialog(this) != DialogResult.OK) return;
                groupName = frm.GroupName;
            }
            string condition = "";
            // groupDesc is readable text shown in the grid's condition column. It is display text
            // only and is never parsed back.
            string groupDesc = "";
            List<string> conditions = new List<string>();
            condition = "Date=";
            if (rdoPeriod.Checked)
            {
                // Stored as "P" plus the day count, e.g. "P30".
                condition += "P" + (cmbPeriod.SelectedItem as IdNameListItem).ID;
                // Example: with "一个月" selected, the condition part is "Date=P30" and the
                // description starts with "最近一个月".
                groupDesc += "最近" + (cmbPeriod.SelectedItem as IdNameListItem).Name;
            }
            else
            {
                // The span is counted in calendar months and ignores the day of the month. Jan 31
                // to Jul 1 counts as 6 and is accepted, while Jan 1 to Aug 1 counts as 7 and is
                // rejected.
                if ((dtToDate.DateTime.Year - dtFromDate.DateTime.Year) * 12 + dtToDate.DateTime.Month - dtFromDate.DateTime.Month > 6)
                {
                    UIHelper.ShowMessage("日期跨度不能大于六个月。");
                    return;
                }
                // Stored as "F" followed by two yyyy-MM-dd dates separated by a comma.
                condition += "F" + dtFromDate.DateTime.ToString("yyyy-MM-dd") + "," + dtToDate.DateTime.ToString("yyyy-MM-dd");
                // The to-date is written as a date only. The reader adds 23:59:59, so the whole
                // last day is included.
                groupDesc += "从" + dtFromDate.DateTime.ToString("yyyy-MM-dd") + "至" + dtToDate.DateTime.ToString("yyyy-MM-dd");
            }
            conditions.Add(condition);

            // Only a RegionInfo item adds an Area condition. The "--全部--" entry inserted on load
            // is a plain string, so choosing it leaves the region unfiltered.
            if (cmbProvince.SelectedItem is RegionInfo)
            {
                condition = "Area=";
                RegionInfo ri = (cmbProvince.SelectedItem as RegionInfo);
                condition += ri.Name;
                // The province name is appended straight after the date text with no separator
                // between them.
                groupDesc += ri.Name;
                conditions.Add(condition);
            }
            // A money condition is written only when max > 0 and min < max. Equal min and max
            // therefore means no money filter.
            if (txtMaxMoney.Value > 0 && txtMinMoney.Value < txtMaxMoney.Value)
            {
                condition = "Money=";
                // The spin editors hold whole numbers (IsFloatValue is false), so the Int64
                // conversion keeps the value as it is. Example: min 100 and max 500 give
                // "Money=100,500".
                condition += Convert.ToInt64(txtMinMoney.Value) + "," + Convert.ToInt64(txtMaxMoney.Value);
                groupDesc += "，" + "累计金额：" + Convert.ToInt64(txtMinMoney.Value) + "至" + Convert.ToInt64(txtMaxMoney.Value);
                conditions.Add(condition);
            }
            // The order-count condition uses the same max > 0 and min < max rule as money. Leaving
            // both at 0 writes no OrderTimes entry.
            if (txtMaxOrderTimes.Value > 0 && txtMinOrderTimes.Value < txtMaxOrderTimes.Value)
            {
                condition = "OrderTimes=";
                condition += Convert.ToInt64(txtMinOrderTimes.Value) + "," + Convert.ToInt64(txtMaxOrderTimes.Value);
                groupDesc += "，" + "下单次数：" + Convert.ToInt64(txtMinOrderTimes.Value) + "至" + Convert.ToInt64(txtMaxOrderTimes.Value);
                conditions.Add(condition);
            }
            // The saved format is "Date=...|||Area=...|||Money=min,max|||OrderTimes=min,max".
            // GetBuyerListByCondition splits on "|||" and "=", so any change to the keys or
            // separators must be made in both places. Date is always the first entry.
            condition = string.Join("|||", conditions.ToArray());

            // Example: period "一个月", province "--全部--", money 100 to 500 and order counts left at
            // 0 produce the condition "Date=P30|||Money=100,500".
            BuyerGroupInfo bg = new BuyerGroupInfo();
            bg.GroupName = groupName;
            bg.GroupDesc = groupDesc;
            // UpdateTime of MinValue marks a group that has never been counted.
            bg.BuyerCount = 0;
            bg.UpdateTime = DateTime.MinValue;
            bg.GroupCondition = condition;
            // The group belongs to the shop that was focused when the save started.
            bg.ShopIdent = li.ShopIdent;
            bg.ShopType = li.ShopType;
            bg.GroupType = (byte)GroupType.Custom;

            // The object is written to the store only here. Nothing above touches stored data.
            buyerGroup.Add(bg);
            // Switching to custom groups shows the group just added.
            rgGroupType.SelectedIndex = 1;
            // BindList is called directly, so the grid refreshes even when the index was already 1
            // and no change event fires.
            BindList();
            UIHelper.ShowMessage("保存成功。");
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only shop nodes bind the grid. Focusing a platform or "All" node leaves the previous
        /// shop's groups on screen.
        /// </summary>
        private void tvShopList_AfterFocusNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            if (e.Node.Tag is LoginInfo)
            {
                LoginInfo loginInfo = e.Node.Tag as LoginInfo;
                if (rgGroupType.SelectedIndex == 0)
                {
                    // The built-in groups are created on first view of a shop.
                    AddSystemGroup(loginInfo);
                }
                BindList(loginInfo);
            }
        }

        private void btnStatistics_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returns the current members of a group by applying its stored condition to the shop's
        /// trade history. Custom groups are parsed here and filtered by date in the query.
        /// Province, money and order count are then applied in memory. Each call queries the store
        /// again, so counts reflect the data at call time.
        /// </summary>
        public List<BuyerInfo> GetBuyerListByCondition(BuyerGroupInfo buyerGroupInfo)
        {
            // GroupType 1 is handled by parsing the condition string. Every other value falls
            // through to the built-in group codes.
            if (buyerGroupInfo.GroupType == (byte)GroupType.Custom)
            {
                string condition = buyerGroupInfo.GroupCondition;
                //条件格式：Date=P天数|F开始,结束|||Area=省份|||Money=最小,最大|||OrderTimes=最小,最大
                string[] conditionArray = condition.Split(new string[] { "|||" }, StringSplitOptions.RemoveEmptyEntries); ;

                Dictionary<string, string> dicCondition = new Dictionary<string, string>();
                string[] subCondition;
                foreach (string conditionItem in conditionArray)
                {
                    // A value that contains '=' splits into more than two parts and the entry is
                    // silently dropped. An entry with an empty value is dropped the same way.
                    subCondition = conditionItem.Split('=');
                    if (subCondition.Length == 2 && subCondition[1].Trim().Length > 0)
                    {
                        // A key that appears twice makes Dictionary.Add throw. Conditions built by
                        // btnSaveGroup_Click carry each key at most once.
                        dicCondition.Add(subCondition[0], subCondition[1]);
                    }
                }


                // Throws KeyNotFoundException if a custom group has no Date entry.
                // btnSaveGroup_Click always writes one.
                string conditionDate = dicCondition["Date"];
                // The first character picks the date mode. 'F' means an explicit "from,to" range.
                // Anything else is read as 'P' followed by a number of days.
                char dateType = conditionDate[0];
                // Example: "P30" gives type 'P' and the rest "30". "F" followed by a from and a to
                // date gives type 'F' and the "from,to" pair.
                conditionDate = conditionDate.Substring(1);
                string querycondition = "";
                if (dateType == 'F')
                {
                    string[] dateArray = conditionDate.Split(',');
                    // BETWEEN includes both ends. The first value is midnight of the from-date and
                    // the second is the last second of the to-date.
                    querycondition = string.Format("[CreateTime] BETWEEN '{0}' AND '{1} 23:59:59'", dateArray[0], dateArray[1]);
                }
                else
                {
                    // This is the fallback for a day count that matches no case below: the last 7
                    // days.
                    DateTime fromDate = DateTime.Now.AddDays(-7);
                    // A non-numeric rest throws a FormatException here, because Convert.ToInt32
                    // does not return a fallback.
                    int day = Convert.ToInt32(conditionDate);
                    switch (day)
                    {
                        case 7:
                        case 14:
                            // Example: 14 gives a start exactly 14 days before the current moment.
                            // The query below then cuts it to that day's midnight.
                            fromDate = DateTime.Now.AddDays(-1 * day);
                            break;
                        case 45:
                            // 45 days is computed as one month back and then 15 more days back.
                            // Called on Mar 31, AddMonths gives Feb 28 and the result is Feb 13.
                            fromDate = DateTime.Now.AddMonths(-1).AddDays(-15);
                            break;
                        case 30:
                        case 60:
                        case 90:
                        case 180:
                            // The day count becomes whole months: 30 gives 1, 90 gives 3, 180
                            // gives 6. These are calendar months, not a fixed number of days.
                            fromDate = DateTime.Now.AddMonths(-1 * (day / 30));
                            break;
                    }

                    // Only the date part is written, so the comparison is against midnight of
                    // fromDate.
                    querycondition = string.Format("[CreateTime] > '{0}'", fromDate.ToString("yyyy-MM-dd"));
                }
                // The query is passed to the service as a filter on CreateTime. Each returned row
                // is one order, so a buyer appears once per order.
                List<TradeHistoryInfo> tradeHistroyList = tradeHistory.GetBuyersByShopIdentAndType(buyerGroupInfo.ShopIdent, buyerGroupInfo.ShopType, querycondition);
                long minMoney = 0;
                long maxMoney = 0;
                long minOrderTime = 0;
                // Zero bounds mean a filter is off. The checks at the end only apply a filter
                // whose max is above 0.
                long maxOrderTime = 0;
                // A null province means no area filter is applied.
                string province = null;
                if (dicCondition.ContainsKey("Area"))
                {
                    province = dicCondition["Area"];
                }
                if (dicCondition.ContainsKey("Money"))
                {
                    string temp = dicCondition["Money"];
                    string[] money = temp.Split(',');
                    // The pair is written by btnSaveGroup_Click as two whole numbers joined by a
                    // comma, so "100,500" gives min 100 and max 500.
                    minMoney = Convert.ToInt64(money[0]);
                    maxMoney = Convert.ToInt64(money[1]);
                }
                if (dicCondition.ContainsKey("OrderTimes"))
                {
                    string temp = dicCondition["OrderTimes"];
                    string[] orderTimes = temp.Split(',');
                    minOrderTime = Convert.ToInt64(orderTimes[0]);
                    maxOrderTime = Convert.ToInt64(orderTimes[1]);
                }

                // Keyed by BuyerIdent, so all orders of one buyer fold into a single BuyerInfo.
                Dictionary<string, BuyerInfo> dicBuyer = new Dictionary<string, BuyerInfo>();
                BuyerInfo item = null;
                foreach (TradeHistoryInfo th in tradeHistroyList)
                {
                    // The province filter runs before aggregation. OrderTimes and TotalMoney
                    // therefore count only orders shipped to that province, not the buyer's whole
                    // history.
                    if (province != null && th.ReceiverState != province) continue;
                    item = null;
                    if (dicBuyer.ContainsKey(th.BuyerIdent))
                    {
                        item = dicBuyer[th.BuyerIdent];
                        item.OrderTimes += 1;
                        // TotalMoney is the sum of SellerRecvRefund over the buyer's orders that
                        // passed the filters.
                        item.TotalMoney += th.SellerRecvRefund;
                        // A buyer's contact and address fields always come from their most recent
                        // order in the set.
                        if (item.CreateTime < th.CreateTime)
                        {
                            item.CreateTime = th.CreateTime;
                            item.BuyerEmail = th.BuyerEmail;
                            item.ReceiverAddress = th.ReceiverAddress;
                            item.ReceiverCity = th.ReceiverCity;
                            item.ReceiverDistrict = th.ReceiverDistrict;
                            item.ReceiverMobile = th.ReceiverMobile;
                            item.ReceiverName = th.ReceiverName;
                            item.ReceiverState = th.ReceiverState;
                        }
                    }
                    else
                    {

                        // ShopIdent and ShopType are taken from the buyer's first order in the
                        // list. They do not change with later orders.
                        item = new Data.BuyerInfo()
                        {
                            OrderTimes = 1,
                            TotalMoney = th.SellerRecvRefund,
                            CreateTime = th.CreateTime,
                            BuyerEmail = th.BuyerEmail,
                            ReceiverAddress = th.ReceiverAddress,
                            ReceiverCity = th.ReceiverCity,
                            ReceiverDistrict = th.ReceiverDistrict,
                            ReceiverMobile = th.ReceiverMobile,
                            ReceiverName = th.ReceiverName,
                            ReceiverState = th.ReceiverState,
                            BuyerIdent = th.BuyerIdent,
                            ShopIdent = th.ShopIdent,
                            ShopType = th.ShopType
                        };
                        dicBuyer.Add(th.BuyerIdent, item);
                    }
                }

                List<BuyerInfo> list = new List<BuyerInfo>();
                foreach (BuyerInfo bi in dicBuyer.Values)
                {
                    // A max of 0 turns the money filter off. Otherwise both bounds are inclusive.
                    // This matches the save side, which writes a Money entry only when max > 0 and
                    // min < max.
                    if (maxMoney > 0 && (bi.TotalMoney < minMoney || bi.TotalMoney > maxMoney)) continue;
                    // The order-count filter follows the same rule: a max of 0 turns it off,
                    // otherwise both bounds are inclusive.
                    if (maxOrderTime > 0 && (bi.OrderTimes < minOrderTime || bi.OrderTimes > maxOrderTime)) continue;
                    // Example: with Money=100,500 and OrderTimes=2,5, a buyer with three orders
                    // worth 450 in total is added. A buyer with one order worth 450 is skipped by
                    // the order-count check.
                    list.Add(bi);
                }

                return list;
            }
            else
            {
                // Every group type other than Custom, including System, is handled by code.
                return GetSystemGroupBuyers(buyerGroupInfo);
            }
        }

        /// <summary>
        /// Builds the members of a built-in group from its code. SY is every buyer. Z1X and Z3X are
        /// buyers whose first order falls in the last one or three months. Z3L is buyers who
        /// ordered both inside and before the last three months. XM6 and XM12 are buyers with
        /// orders before the cutoff and none since. An unknown code returns an empty list.
        /// </summary>
        public List<BuyerInfo> GetSystemGroupBuyers(BuyerGroupInfo buyerGroupInfo)
        {
            List<BuyerInfo> list = new List<BuyerInfo>();


            // fromDate is replaced in the time-window branches. The SY branch never reads it.
            DateTime fromDate = DateTime.Now;
            string querycondition = null;
            List<TradeHistoryInfo> tradeHistroyList = new List<TradeHistoryInfo>();
            List<TradeHistoryInfo> otherHistroyList = new List<TradeHistoryInfo>();

            // The code is compared exactly and with case sensitivity against the strings written
            // by AddSystemGroup.
            if (buyerGroupInfo.GroupCondition == "SY")
            {
                // With a null condition the whole trade history of the shop is fetched.
                tradeHistroyList = tradeHistory.GetBuyersByShopIdentAndType(buyerGroupInfo.ShopIdent, buyerGroupInfo.ShopType, querycondition);
                // The buyer folding here is the same as in the custom path: a count, a
                // SellerRecvRefund sum, and contact fields from the latest order.
                Dictionary<string, BuyerInfo> dicBuyer = new Dictionary<string, BuyerInfo>();
                BuyerInfo item = null;
                foreach (TradeHistoryInfo th in tradeHistroyList)
                {
                    if (dicBuyer.ContainsKey(th.BuyerIdent))
                    {
                        item = dicBuyer[th.BuyerIdent];
                        item.OrderTimes += 1;
                        item.TotalMoney += th.SellerRecvRefund;
                        if (item.CreateTime < th.CreateTime)
                        {
                            item.CreateTime = th.CreateTime;
                            item.BuyerEmail = th.BuyerEmail;
                            item.ReceiverAddress = th.ReceiverAddress;
                            item.ReceiverCity = th.ReceiverCity;
                            item.ReceiverDistrict = th.ReceiverDistrict;
                            item.ReceiverMobile = th.ReceiverMobile;
                            item.ReceiverName = th.ReceiverName;
                            item.ReceiverState = th.ReceiverState;
                        }
                    }
                    else
                    {

                        item = new Data.BuyerInfo()
                        {
                            OrderTimes = 1,
                            TotalMoney = th.SellerRecvRefund,
                            CreateTime = th.CreateTime,
                            BuyerEmail = th.BuyerEmail,
                            ReceiverAddress = th.ReceiverAddress,
                            ReceiverCity = th.ReceiverCity,
                            ReceiverDistrict = th.ReceiverDistrict,
                            ReceiverMobile = th.ReceiverMobile,
                            ReceiverName = th.ReceiverName,
                            ReceiverState = th.ReceiverState,
                            BuyerIdent = th.BuyerIdent,
                            ShopIdent = th.ShopIdent,
                            ShopType = th.ShopType
                        };
                        dicBuyer.Add(th.BuyerIdent, item);
                    }
                }

                // SY adds every buyer, with no filter on amount or order count.
                foreach (BuyerInfo bi in dicBuyer.Values)
                {
                    list.Add(bi);
                }
            }
            else if (buyerGroupInfo.GroupCondition == "Z1X" || buyerGroupInfo.GroupCondition == "Z3X" || buyerGroupInfo.GroupCondition == "Z3L")
            {
                if (buyerGroupInfo.GroupCondition == "Z1X")
                {
                    // Today is midnight, so the window start has no time part. Example: Z1X starts
                    // at midnight of the same calendar day one month earlier.
                    fromDate = System.DateTime.Today.AddMonths(-1);
                }
                else if (buyerGroupInfo.GroupCondition == "Z3X" || buyerGroupInfo.GroupCondition == "Z3L")
                {
                    fromDate = System.DateTime.Today.AddMonths(-3);
                }
                // The window starts at midnight of today minus one or three months, and the lower
                // bound is inclusive.
                querycondition = string.Format("[CreateTime] >= '{0}'", fromDate.ToString("yyyy-MM-dd"));
                // Buyers folded from this query have totals that cover only orders inside the
                // window.
                tradeHistroyList = tradeHistory.GetBuyersByShopIdentAndType(buyerGroupInfo.ShopIdent, buyerGroupInfo.ShopType, querycondition);
                Dictionary<string, BuyerInfo> dicBuyer = new Dictionary<string, BuyerInfo>();
                BuyerInfo item = null;
                foreach (TradeHistoryInfo th in tradeHistroyList)
                {
                    if (dicBuyer.ContainsKey(th.BuyerIdent))
                    {
                        item = dicBuyer[th.BuyerIdent];
                        item.OrderTimes += 1;
                        item.TotalMoney += th.SellerRecvRefund;
                        if (item.CreateTime < th.CreateTime)
                        {
                            item.CreateTime = th.CreateTime;
                            item.BuyerEmail = th.BuyerEmail;
                            item.ReceiverAddress = th.ReceiverAddress;
                            item.ReceiverCity = th.ReceiverCity;
                            item.ReceiverDistrict = th.ReceiverDistrict;
                            item.ReceiverMobile = th.ReceiverMobile;
                            item.ReceiverName = th.ReceiverName;
                            item.ReceiverState = th.ReceiverState;
                        }
                    }
                    else
                    {

                        item = new Data.BuyerInfo()
                        {
                            OrderTimes = 1,
                            TotalMoney = th.SellerRecvRefund,
                            CreateTime = th.CreateTime,
                            BuyerEmail = th.BuyerEmail,
                            ReceiverAddress = th.ReceiverAddress,
                            ReceiverCity = th.ReceiverCity,
                            ReceiverDistrict = th.ReceiverDistrict,
                            ReceiverMobile = th.ReceiverMobile,
                            ReceiverName = th.ReceiverName,
                            ReceiverState = th.ReceiverState,
                            BuyerIdent = th.BuyerIdent,
                            ShopIdent = th.ShopIdent,
                            ShopType = th.ShopType
                        };
                        dicBuyer.Add(th.BuyerIdent, item);
                    }
                }


                // The complementary query returns every order before the window. Membership is
                // decided by whether a buyer from the window also appears here.
                querycondition = string.Format("[CreateTime] < '{0}'", fromDate.ToString("yyyy-MM-dd"));
                otherHistroyList = tradeHistory.GetBuyersByShopIdentAndType(buyerGroupInfo.ShopIdent, buyerGroupInfo.ShopType, querycondition);
                // Z3L members carry totals from window orders only. Their earlier orders decide
                // membership but are not added to OrderTimes or TotalMoney.
                if (buyerGroupInfo.GroupCondition == "Z3L")
                {
                    foreach (TradeHistoryInfo th in otherHistroyList)
                    {
                        if (dicBuyer.ContainsKey(th.BuyerIdent))
                        {
                            // The earlier history holds one row per order, so a returning buyer
                            // can match many times. The Exists check keeps each buyer in the list
                            // only once. It scans the whole list each time, so cost grows with
                            // orders × members.
                            if (list.Exists((o) => { return o.BuyerIdent.Equals(th.BuyerIdent); })==false) 
                            list.Add(dicBuyer[th.BuyerIdent]);
                        }
                    }
                }
                else
                {
                    // For the "new" groups, any buyer seen before the window is removed. What
                    // remains ordered only inside the window.
                    foreach (TradeHistoryInfo th in otherHistroyList)
                    {
                        if (dicBuyer.ContainsKey(th.BuyerIdent))
                        {
                            // Removing a key that is already gone is avoided by the ContainsKey
                            // check, so a buyer with many earlier orders is removed once.
                            dicBuyer.Remove(th.BuyerIdent);
                        }
                    }
                    // The remaining buyers ordered only inside the window, so their totals cover
                    // all of their orders.
                    foreach (BuyerInfo bi in dicBuyer.Values)
                    {
                        list.Add(bi);
                    }
                }
            }
            else if (buyerGroupInfo.GroupCondition == "XM6" || buyerGroupInfo.GroupCondition == "XM12")
            {
                if (buyerGroupInfo.GroupCondition == "XM6")
                {
                    fromDate = System.DateTime.Today.AddMonths(-6);
                }
                else
                {
                    fromDate = System.DateTime.Today.AddMonths(-12);
                }
                // Orders on or after the cutoff are used only to find buyers who are still active.
                querycondition = string.Format("[CreateTime] >= '{0}'", fromDate.ToString("yyyy-MM-dd"));
                tradeHistroyList = tradeHistory.GetBuyersByShopIdentAndType(buyerGroupInfo.ShopIdent, buyerGroupInfo.ShopType, querycondition);
                // The strict less-than keeps the two queries disjoint. An order at exactly
                // midnight of the cutoff day counts only as recent.
                querycondition = string.Format("[CreateTime] < '{0}'", fromDate.ToString("yyyy-MM-dd"));
                otherHistroyList = tradeHistory.GetBuyersByShopIdentAndType(buyerGroupInfo.ShopIdent, buyerGroupInfo.ShopType, querycondition);

                // Used as a set of recent buyers. The values are always null.
                Dictionary<string, string> dictBuyer = new Dictionary<string, string>();
                Dictionary<string, BuyerInfo> dictOtherBuyer = new Dictionary<string, BuyerInfo>();
                // This set holds buyers with at least one order since the cutoff. Only the keys
                // are used.
                foreach (TradeHistoryInfo th in tradeHistroyList)
                {
                    if (!dictBuyer.ContainsKey(th.BuyerIdent))
                    {
                        dictBuyer.Add(th.BuyerIdent, null);
                    }
                }


                // Example for XM6: a buyer with orders seven and eight months ago and none since
                // is added with OrderTimes 2. A buyer who also ordered last week is skipped
                // entirely.
                BuyerInfo item = null;
                foreach (TradeHistoryInfo th in otherHistroyList)
                {
                    // Buyers active since the cutoff are skipped, so they never enter the dormant
                    // list.
                    if (dictBuyer.ContainsKey(th.BuyerIdent))
                    {

                    }
                    else
                    {
                        // For dormant buyers, the totals and the latest contact details come only
                        // from orders before the cutoff.
                        if (dictOtherBuyer.ContainsKey(th.BuyerIdent))
                        {
                            item = dictOtherBuyer[th.BuyerIdent];
                            item.OrderTimes += 1;
                            item.TotalMoney += th.SellerRecvRefund;
                            if (item.CreateTime < th.CreateTime)
                            {
                                item.CreateTime = th.CreateTime;
                                item.BuyerEmail = th.BuyerEmail;
                                item.ReceiverAddress = th.ReceiverAddress;
                                item.ReceiverCity = th.ReceiverCity;
                                item.ReceiverDistrict = th.ReceiverDistrict;
                                item.ReceiverMobile = th.ReceiverMobile;
                                item.ReceiverName = th.ReceiverName;
                                item.ReceiverState = th.ReceiverState;
                            }
                        }
                        else
                        {
                            item = new Data.BuyerInfo()
                            {
                                OrderTimes = 1,
                                TotalMoney = th.SellerRecvRefund,
                                CreateTime = th.CreateTime,
                                BuyerEmail = th.BuyerEmail,
                                ReceiverAddress = th.ReceiverAddress,
                                ReceiverCity = th.ReceiverCity,
                                ReceiverDistrict = th.ReceiverDistrict,
                                ReceiverMobile = th.ReceiverMobile,
                                ReceiverName = th.ReceiverName,
                                ReceiverState = th.ReceiverState,
                                BuyerIdent = th.BuyerIdent,
                                ShopIdent = th.ShopIdent,
                                ShopType = th.ShopType
                            };
                            dictOtherBuyer.Add(th.BuyerIdent, item);
                        }
                    }
                }

                // Each dormant buyer is added once, with totals and contact data from before the
                // cutoff only.
                foreach (BuyerInfo bi in dictOtherBuyer.Values)
                {
                    list.Add(bi);
                }

            }
            return list;
        }

        /// <summary>
        /// Adds an unbound "Operation" column with five buttons held in one shared repository
        /// editor. Each button's Tag string is the key riButtonSearch_ButtonClick dispatches on,
        /// and the caption is only what the user sees.
        /// </summary>
        public void AddOperationColum()
        {
            // The isOpen flag makes the operation column and its button editor be created only
            // once. Without it, every call would add another column.
            if (!isOpen) return;
            GridColumn gridColum = gvBuyerGroup.Columns.AddField("Operation");
            // A visible index equal to the column count puts the new column after all the designer
            // columns.
            gridColum.VisibleIndex = gvBuyerGroup.Columns.Count;
            gridColum.UnboundType = DevExpress.Data.UnboundColumnType.String;
            gridColum.Caption = "操作";
            gridColum.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            gridColum.Width = 190;
            // The column width is fixed and cannot be resized by the user.
            gridColum.OptionsColumn.AllowSize = false;
            RepositoryItemButtonEdit itemButtonEdit = new RepositoryItemButtonEdit();
            // Clearing the default button leaves only the five added below.
            itemButtonEdit.Buttons.Clear();
            // delebtn is kept in a field so BindList can hide it for built-in groups.
            delebtn = new EditorButton(ButtonPredefines.Glyph, "删除会员分组及营销日志") { Caption = "删除", Tag = "删除" };
            itemButtonEdit.Buttons.Add(delebtn);
            EditorButton btn = new EditorButton(ButtonPredefines.Glyph, "查看会员列表") { Caption = "会员", Tag = "查看会员" };
            itemButtonEdit.Buttons.Add(btn);
            btn = new EditorButton(ButtonPredefines.Glyph, "查看营销日志") { Caption = "日志", Tag = "查看日志" };
            itemButtonEdit.Buttons.Add(btn);
            btn = new EditorButton(ButtonPredefines.Glyph, "快速营销") { Caption = "营销", Tag = "快速营销" };
            itemButtonEdit.Buttons.Add(btn);
            btn = new EditorButton(ButtonPredefines.Glyph, "重新统计会员数") { Caption = "统计", Tag = "重新统计" };
            itemButtonEdit.Buttons.Add(btn);
            // Hiding the text editor leaves only the buttons in each cell.
            itemButtonEdit.TextEditStyle = TextEditStyles.HideTextEditor;
            // All five buttons share this one handler, which tells them apart by Tag.
            itemButtonEdit.ButtonClick += new ButtonPressedEventHandler(riButtonSearch_ButtonClick);
            // The repository item is registered with the grid control before it is assigned as the
            // column editor.
            this.gcBuyerGroup.RepositoryItems.Add(itemButtonEdit);
            gridColum.ColumnEdit = itemButtonEdit;
            isOpen = false;
        }

        /// <summary>
        /// Acts on the first selected group row according to the clicked button's Tag. The recount,
        /// member and promotion actions all recompute membership and save the new count and time
        /// through buyerGroup.Update.
        /// </summary>
        void riButtonSearch_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The Tag strings compared below must match the ones set in AddOperationColum exactly.
            if (!(e.Button.Tag is string)) return;
            if (gvBuyerGroup.SelectedRowsCount == 0)
            {
                UIHelper.ShowMessage("请选择记录。");
                return;
            }
            BuyerGroupInfo bg = null;
            int[] drs = gvBuyerGroup.GetSelectedRows();
            // Only the first selected row is acted on, even when several rows are selected.
            if (drs.Length > 0 && drs[0] > -1) bg = gvBuyerGroup.GetRow(drs[0]) as BuyerGroupInfo;
            if (bg == null) return;
            if (e.Button.Tag.ToString() == "重新统计")
            {
                // The wait dialog stays up while the work runs on the UI thread. Leaving the using
                // block closes it.
                using (WaitDialogForm waiter = new WaitDialogForm("正在统计数据...", "请稍候"))
                {
                    List<Data.BuyerInfo> list = GetBuyerListByCondition(bg);
                    bg.BuyerCount = list.Count;
                    bg.UpdateTime = DateTime.Now;
                    // RefreshRow redraws the row from the updated object, so the new count and
                    // time show without a rebind.
                    gvBuyerGroup.RefreshRow(drs[0]);

                    // The recount is stored with the group, so the grid's member count and update
                    // time survive a reload.
                    buyerGroup.Update(bg);
                }
            }
            else if (e.Button.Tag.ToString() == "删除")
            {
                // Only OK continues. Cancel or closing the box leaves the group untouched.
                if (UIHelper.ShowMessage("删除分组也会将该分组的历史一起删除，确定要删除选中的分组吗？", "淘打提示", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }


                // The grid row is removed only when the delete succeeds.
                if (buyerGroup.Delete(bg.GroupId))
                {
                    // DeleteRow removes the row from the view only. The stored group was already
                    // deleted by the call above.
                    gvBuyerGroup.DeleteRow(drs[0]);
                }
            }
            else if (e.Button.Tag.ToString() == "查看会员")
            {
                List<Data.BuyerInfo> list = new List<BuyerInfo>();
                using (WaitDialogForm waiter = new WaitDialogForm("正在统计数据...", "请稍候"))
                {
                    // Viewing members also refreshes and saves the count, just like the recount
                    // button.
                    list = GetBuyerListByCondition(bg);
                    bg.BuyerCount = list.Count;
                    bg.UpdateTime = DateTime.Now;
                    gvBuyerGroup.RefreshRow(drs[0]);

                    buyerGroup.Update(bg);
                }

                // The member window is non-modal and owned by this form. It receives the freshly
                // computed list, not a second query.
                FrmBuyerGroupMembers frm = new FrmBuyerGroupMembers();
                frm.BuyerList = list;
                frm.BuyerGroupEntity = bg;
                frm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                frm.Show(this);
            }
            else if (e.Button.Tag.ToString() == "快速营销")
            {
                // The row handle is passed so InstantMarketing can refresh this row after
                // recounting.
                InstantMarketing(bg, drs[0]);
            }
            else if (e.Button.Tag.ToString() == "查看日志")
            {
                // The log window is shown without an owner and only receives the group.
                FrmPromotionLogs frm = new FrmPromotionLogs();
                frm.BuyerGroupEntity = bg;
                frm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                frm.Show();
            }
        }

        /// <summary>
        /// Walks exactly three levels (all shops, platform, shop) to find the group's shop and
        /// focus it. Focusing it fires AfterFocusNode, which reloads the grid. The break leaves
        /// only the innermost loop.
        /// </summary>
        public int SelectRow(BuyerGroupInfo buyerGroupInfo)
        {
            // The loops go three levels deep, so shop nodes must sit exactly two levels below a
            // root, as InitTreeList builds them.
            foreach (TreeListNode tlnRoot in tvShopList.Nodes)
            {
                foreach (TreeListNode tln in tlnRoot.Nodes)
                {
                    foreach (TreeListNode tlnChild in tln.Nodes)
                    {
                        if (tlnChild.Tag is LoginInfo)
                        {
                            LoginInfo li = tlnChild.Tag as LoginInfo;
                            if (li.ShopType == buyerGroupInfo.ShopType && li.ShopIdent == buyerGroupInfo.ShopIdent)
                            {
                                tvShopList.FocusedNode = tlnChild;
                                break;
                            }
                        }
                    }
                }
            }
            // Setting the group type may also rebind through SelectedIndexChanged, so the row
            // search below sees the right list.
            rgGroupType.SelectedIndex = buyerGroupInfo.GroupType == (byte)GroupType.System ? 0 : 1;

            // Rows are searched by index from 0 up to RowCount, and the index is used directly as
            // the row handle.
            int handle = -1;
            int rowCount = gvBuyerGroup.RowCount;
            for (int i = 0; i < rowCount; i++)
            {
                BuyerGroupInfo bg = gvBuyerGroup.GetRow(i) as BuyerGroupInfo;
                if (bg != null && bg.GroupId == buyerGroupInfo.GroupId)
                {
                    gvBuyerGroup.FocusedRowHandle = i;
                    handle = i;
                    break;
                }

            }
            // Returns -1 when the group is not in the current list.
            return handle;
        }

        /// <summary>
        /// Checks the shop's order count, recomputes the group's members, saves the new count and
        /// opens the send dialog modally with that member list. The dialog result decides whether
        /// the grid is rebound.
        /// </summary>
        public void InstantMarketing(BuyerGroupInfo buyerGroupInfo, int rowHandle = -1)
        {
            int tradeCount = 0;
            using (WaitDialogForm waiter = new WaitDialogForm("处理中...", "请稍候"))
            {
                // Only the count is fetched here, so the large-shop prompt can appear before any
                // member computation starts.
                tradeCount = tradeHistory.GetTradeCountByShopIdentAndType(buyerGroupInfo.ShopIdent, buyerGroupInfo.ShopType);
            }
            // Above 50,000 orders the user gets a choice. Yes opens the external page and stops.
            // No continues. Cancel, or closing the box, also stops.
            if (tradeCount > 50000)
            {
                DialogResult dr = UIHelper.ShowMessage("您该店铺的订单数超过五万条，建议您使用专业营销软件“淘喜欢”，是否现在查看订购？\r\n【是】订购“CRMSmart”专业营销软件；\r\n【否】继续操作，可能需要等待较长时间；\r\n【取消】取消操作。", "淘打提示", System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                {
                    WebHelper.OpenUrl(CRM_URL);
                    return;
                }
                else if (dr != DialogResult.No)
                {
                    return;
                }
            }
            // The member list is computed once and passed to the send dialog, so the dialog works
            // on the members as of this moment.
            List<Data.BuyerInfo> list = new List<BuyerInfo>();
            using (WaitDialogForm waiter = new WaitDialogForm("正在统计数据...", "请稍候"))
            {
                list = GetBuyerListByCondition(buyerGroupInfo);
                buyerGroupInfo.BuyerCount = list.Count;
                buyerGroupInfo.UpdateTime = DateTime.Now;
                // A rowHandle of -1 means the caller has no grid row to refresh, for example when
                // called from outside this grid.
                if (rowHandle > -1) gvBuyerGroup.RefreshRow(rowHandle);
                buyerGroup.Update(buyerGroupInfo);
            }
            // ShowDialog blocks until the send dialog closes.
            FrmPromotionSend frm = new FrmPromotionSend();
            frm.BuyerList = list;
            frm.BuyerGroupEntity = buyerGroupInfo;
            frm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            // The list is rebound only when sending finishes with OK, which picks up the updated
            // promotion count.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                BindList();
            }
        }

        /// <summary>
        /// Switching to the built-in view first makes sure the focused shop has its built-in
        /// groups, then rebinds for either view.
        /// </summary>
        private void rgGroupType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (rgGroupType.SelectedIndex == 0)
            {
                // With a platform or "All" node focused, no groups are created and BindList binds
                // nothing.
                if (tvShopList.FocusedNode.Tag is LoginInfo)
                {
                    LoginInfo loginInfo = tvShopList.FocusedNode.Tag as LoginInfo;
                    AddSystemGroup(loginInfo);
                }
            }
            BindList();
            
        }

        /// <summary>
        /// Creates the six built-in groups for a shop, but only when Exists returns false for it.
        /// One BuyerGroupInfo instance has its fields changed between the six Add calls. GroupType,
        /// ShopIdent, ShopType, counts and UpdateTime stay the same for all six.
        /// </summary>
        public void AddSystemGroup(ShopInfo shopInfo)
        {
            // Exists is checked for the shop as a whole, so creation is all or nothing for the six
            // groups.
            bool exists = buyerGroup.Exists(shopInfo.ShopType, shopInfo.ShopIdent);
            if (!exists)
            {
                BuyerGroupInfo bgf = new BuyerGroupInfo();
                bgf.GroupType = (byte)GroupType.System;
                bgf.BuyerCount = 0;
                // These codes are the keys GetSystemGroupBuyers switches on. Renaming one here
                // without renaming it there leaves that group with no members.
                bgf.GroupCondition = "Z1X";
                bgf.GroupDesc = "之前未购买过，最近一个月购买过的客户";
                bgf.GroupName = "最近一个月新客户";
                // New groups start with zero promotions.
                bgf.PromotionTimes = 0;
                bgf.ShopIdent = shopInfo.ShopIdent;
                bgf.ShopType = shopInfo.ShopType;
                bgf.UpdateTime = DateTime.MinValue;
                // Each Add writes the object's current field values. Only the condition,
                // description and name are changed between calls.
                buyerGroup.Add(bgf);
                bgf.GroupCondition = "Z3X";
                bgf.GroupDesc = "之前未购买过，最近三个月购买过的客户";
                bgf.GroupName = "最近三个月新客户";
                buyerGroup.Add(bgf);
                bgf.GroupCondition = "Z3L";
                bgf.GroupDesc = "之前购买过，最近三个月也购买过的客户";
                bgf.GroupName = "最近三个月老客户";
                buyerGroup.Add(bgf);
                bgf.GroupCondition = "XM6";
                bgf.GroupDesc = "之前购买过，最近六个月未购买过的客户";
                bgf.GroupName = "休眠六个月以上客户";
                buyerGroup.Add(bgf);
                bgf.GroupCondition = "XM12";
                bgf.GroupDesc = "之前购买过，最近一年内未购买过的客户";
                bgf.GroupName = "休眠一年以上客户";
                buyerGroup.Add(bgf);
                bgf.GroupCondition = "SY";
                bgf.GroupDesc = "本店铺所有客户";
                bgf.GroupName = "本店铺所有客户";
                // SY is added last, after the five time-based groups.
                buyerGroup.Add(bgf);
            }
        }

        /// <summary>
        /// Opens the same page as the Yes answer in InstantMarketing.
        /// </summary>
        private void picCrmSmart_Click(object sender, EventArgs e)
        {
            WebHelper.OpenUrl(CRM_URL);
        }

        private void FrmMarketingCenter_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the field lets the next Instance read create a new form instead of focusing
            // a closed one.
            _instance = null;
        }

        /// <summary>
        /// Runs for every drawn row and only changes rows that are selected. Group rows such as
        /// negative handles are skipped.
        /// </summary>
        private void gvBuyerGroup_RowStyle(object sender, RowStyleEventArgs e)
        {
            // Focused-row appearance is disabled in the designer, so selected rows are coloured
            // here.
            if (e.RowHandle > -1 && gvBuyerGroup.IsRowSelected(e.RowHandle))
            {
                e.Appearance.BackColor = Color.LightBlue;
            }
        }

        private void lnkTGCRM_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The check is on content, not on link. A lookup that returned no content makes the
            // link do nothing.
            if (_adsInfo != null && !string.IsNullOrEmpty(_adsInfo.content))
            {
                WebHelper.OpenUrl(_adsInfo.link);
            }
        }


        /// <summary>
        /// The member count is fetched on a background thread so the form opens without waiting.
        /// The label is shown only when the count exceeds 10,000.
        /// </summary>
        private void ShowTGCRM()
        {
            // The label stays hidden unless the worker below shows it, so a small shop or a failed
            // lookup never shows it.
            lnkTGCRM.Visible = false;
            ThreadStart ts = () =>
                {
                    Garroren.BLL.SaasStat ss = new Garroren.BLL.SaasStat();
                    // The count is fetched on the worker thread. Nothing in this lambda touches
                    // controls until Invoke below.
                    long count = ss.GetMemberCount();
                    if (count > 10000)
                    {
                        // _adsInfo is written on the worker thread and read later by the link
                        // click handler on the UI thread.
                        _adsInfo = AssociatedAds.GetAdsInfo("http://monitor.crm-notice.example/index.php/openapi/notice/index/s/2/k/APP_KEY_PLACEHOLDER/");
                        ThreadStart ts2 = () =>
                            {
                                if (_adsInfo == null || string.IsNullOrEmpty(_adsInfo.content))
                                {
                                    lnkTGCRM.Visible = false;
                                }
                                else
                                {
                                    // Setting Text resizes the AutoSize label before its Left is
                                    // computed from the new width.
                                    lnkTGCRM.Text = _adsInfo.content;
                                    // The label is right-aligned inside panelControl4 after its
                                    // text changes width.
                                    lnkTGCRM.Left = this.panelControl4.Width - lnkTGCRM.Width;
                                }
                                // The placeholder is replaced whichever text ended up on the
                                // label, the designer default or the ad content.
                                lnkTGCRM.Text = lnkTGCRM.Text.Replace("*MemberCount*", count.ToString());
                                // The label is shown even when there is no ad content. In that
                                // case it keeps its designer text with the count filled in.
                                lnkTGCRM.Visible = true;
                            };
                        // Controls can only be touched on the UI thread, so the label update is
                        // marshalled through Invoke. Invoke blocks the worker until the update
                        // finishes.
                        this.Invoke(ts2);
                    }
                };
            Thread t = new Thread(ts);
            // A background thread does not keep the process running after the last foreground
            // thread ends.
            t.IsBackground = true;
            t.Start();

        }

        /// <summary>
        /// Holds designer components created with a container, such as TreelistimageList, so
        /// Dispose can release them together.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container first, then lets the base form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a splitter holds the shop tree and picture on the left, and the filter
        /// panel and group grid on the right. It also wires every event handler used above,
        /// including Load, FormClosed, AfterFocusNode, RowStyle, LinkClicked and
        /// SelectedIndexChanged. rgGroupType lists the built-in option before the custom one. The
        /// two date radios share RadioGroupIndex 1. Order spin editors are capped at 999999 and
        /// money editors at 99999999. The grid is read-only with focused-row appearance off.
        /// lnkTGCRM's default text contains the *MemberCount* placeholder.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMarketingCenter));
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.tvShopList = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.TreelistimageList = new System.Windows.Forms.ImageList(this.components);
            this.pnlLeftTop = new DevExpress.XtraEditors.PanelControl();
            this.picCrmSmart = new DevExpress.XtraEditors.PictureEdit();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.gcBuyerGroup = new DevExpress.XtraGrid.GridControl();
            this.gvBuyerGroup = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colGroupName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBuyerCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUpdateTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGroupDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPromotionTimes = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colShopType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colShopIdent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.lnkTGCRM = new System.Windows.Forms.LinkLabel();
            this.rgGroupType = new DevExpress.XtraEditors.RadioGroup();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.btnSaveGroup = new DevExpress.XtraEditors.SimpleButton();
            this.txtMaxOrderTimes = new DevExpress.XtraEditors.SpinEdit();
            this.txtMinOrderTimes = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.txtMaxMoney = new DevExpress.XtraEditors.SpinEdit();
            this.txtMinMoney = new DevExpress.XtraEditors.SpinEdit();
            this.cmbProvince = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lblArea = new DevExpress.XtraEditors.LabelControl();
            this.cmbPeriod = new DevExpress.XtraEditors.ComboBoxEdit();
            this.dtToDate = new DevExpress.XtraEditors.DateEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.dtFromDate = new DevExpress.XtraEditors.DateEdit();
            this.rdoFromTo = new DevExpress.XtraEditors.CheckEdit();
            this.rdoPeriod = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tvShopList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlLeftTop)).BeginInit();
            this.pnlLeftTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCrmSmart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcBuyerGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBuyerGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgGroupType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxOrderTimes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinOrderTimes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxMoney.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinMoney.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbProvince.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPeriod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtToDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtToDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFromDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFromDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoFromTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoPeriod.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.tvShopList);
            this.splitContainerControl1.Panel1.Controls.Add(this.pnlLeftTop);
            this.splitContainerControl1.Panel1.MinSize = 158;
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.panelControl3);
            this.splitContainerControl1.Panel2.Controls.Add(this.panelControl2);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(944, 582);
            this.splitContainerControl1.SplitterPosition = 160;
            this.splitContainerControl1.TabIndex = 0;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // tvShopList
            // 
            this.tvShopList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.tvShopList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1});
            this.tvShopList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvShopList.HorzScrollStep = 1;
            this.tvShopList.Location = new System.Drawing.Point(0, 90);
            this.tvShopList.Name = "tvShopList";
            this.tvShopList.OptionsBehavior.Editable = false;
            this.tvShopList.OptionsSelection.InvertSelection = true;
            this.tvShopList.OptionsView.ShowColumns = false;
            this.tvShopList.OptionsView.ShowIndentAsRowStyle = true;
            this.tvShopList.OptionsView.ShowIndicator = false;
            this.tvShopList.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowForFocusedRow;
            this.tvShopList.Size = new System.Drawing.Size(160, 492);
            this.tvShopList.StateImageList = this.TreelistimageList;
            this.tvShopList.TabIndex = 9;
            this.tvShopList.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.Percent50;
            this.tvShopList.AfterFocusNode += new DevExpress.XtraTreeList.NodeEventHandler(this.tvShopList_AfterFocusNode);
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "店铺列表";
            this.treeListColumn1.FieldName = "ShopName";
            this.treeListColumn1.MinWidth = 35;
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            // 
            // TreelistimageList
            // 
            this.TreelistimageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("TreelistimageList.ImageStream")));
            this.TreelistimageList.TransparentColor = System.Drawing.Color.Transparent;
            this.TreelistimageList.Images.SetKeyName(0, "shopingmall.png");
            this.TreelistimageList.Images.SetKeyName(1, "快递单设计.png");
            this.TreelistimageList.Images.SetKeyName(2, "应用风格.png");
            this.TreelistimageList.Images.SetKeyName(3, "lamp.png");
            this.TreelistimageList.Images.SetKeyName(4, "lock_16.png");
            this.TreelistimageList.Images.SetKeyName(5, "paipai.png");
            this.TreelistimageList.Images.SetKeyName(6, "tao_favicon.ico");
            this.TreelistimageList.Images.SetKeyName(7, "旺旺sm.png");
            this.TreelistimageList.Images.SetKeyName(8, "QQsm.png");
            // 
            // pnlLeftTop
            // 
            this.pnlLeftTop.Controls.Add(this.picCrmSmart);
            this.pnlLeftTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLeftTop.Location = new System.Drawing.Point(0, 0);
            this.pnlLeftTop.Name = "pnlLeftTop";
            this.pnlLeftTop.Size = new System.Drawing.Size(160, 90);
            this.pnlLeftTop.TabIndex = 0;
            // 
            // picCrmSmart
            // 
            this.picCrmSmart.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picCrmSmart.Dock = System.Windows.Forms.DockStyle.Left;
            this.picCrmSmart.EditValue = global::LorbeTix.Properties.Resources.CrmSmartAD;
            this.picCrmSmart.Location = new System.Drawing.Point(2, 2);
            this.picCrmSmart.Margin = new System.Windows.Forms.Padding(0);
            this.picCrmSmart.Name = "picCrmSmart";
            this.picCrmSmart.Properties.AllowFocused = false;
            this.picCrmSmart.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.picCrmSmart.Properties.Appearance.Options.UseBackColor = true;
            this.picCrmSmart.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picCrmSmart.Properties.PictureAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.picCrmSmart.Properties.ReadOnly = true;
            this.picCrmSmart.Properties.ShowMenu = false;
            this.picCrmSmart.Size = new System.Drawing.Size(156, 86);
            this.picCrmSmart.TabIndex = 0;
            this.picCrmSmart.Click += new System.EventHandler(this.picCrmSmart_Click);
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.gcBuyerGroup);
            this.panelControl3.Controls.Add(this.panelControl4);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl3.Location = new System.Drawing.Point(0, 88);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(778, 494);
            this.panelControl3.TabIndex = 2;
            // 
            // gcBuyerGroup
            // 
            this.gcBuyerGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcBuyerGroup.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gcBuyerGroup.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gcBuyerGroup.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gcBuyerGroup.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gcBuyerGroup.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gcBuyerGroup.Location = new System.Drawing.Point(0, 31);
            this.gcBuyerGroup.MainView = this.gvBuyerGroup;
            this.gcBuyerGroup.Name = "gcBuyerGroup";
            this.gcBuyerGroup.Size = new System.Drawing.Size(778, 463);
            this.gcBuyerGroup.TabIndex = 1;
            this.gcBuyerGroup.UseEmbeddedNavigator = true;
            this.gcBuyerGroup.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvBuyerGroup});
            // 
            // gvBuyerGroup
            // 
            this.gvBuyerGroup.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gvBuyerGroup.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gvBuyerGroup.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            this.gvBuyerGroup.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gvBuyerGroup.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colGroupName,
            this.colBuyerCount,
            this.colUpdateTime,
            this.colGroupDesc,
            this.colPromotionTimes,
            this.colShopType,
            this.colShopIdent});
            this.gvBuyerGroup.GridControl = this.gcBuyerGroup;
            this.gvBuyerGroup.Name = "gvBuyerGroup";
            this.gvBuyerGroup.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.gvBuyerGroup.OptionsBehavior.ReadOnly = true;
            this.gvBuyerGroup.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvBuyerGroup.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gvBuyerGroup.OptionsView.ShowGroupPanel = false;
            this.gvBuyerGroup.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gvBuyerGroup_RowStyle);
            // 
            // colGroupName
            // 
            this.colGroupName.Caption = "分组名称";
            this.colGroupName.FieldName = "GroupName";
            this.colGroupName.Name = "colGroupName";
            this.colGroupName.Visible = true;
            this.colGroupName.VisibleIndex = 0;
            this.colGroupName.Width = 109;
            // 
            // colBuyerCount
            // 
            this.colBuyerCount.Caption = "会员数";
            this.colBuyerCount.FieldName = "BuyerCount";
            this.colBuyerCount.Name = "colBuyerCount";
            this.colBuyerCount.Visible = true;
            this.colBuyerCount.VisibleIndex = 1;
            this.colBuyerCount.Width = 60;
            // 
            // colUpdateTime
            // 
            this.colUpdateTime.Caption = "最后更新时间";
            this.colUpdateTime.DisplayFormat.FormatString = "yy-MM-dd HH:mm";
            this.colUpdateTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colUpdateTime.FieldName = "UpdateTime";
            this.colUpdateTime.Name = "colUpdateTime";
            this.colUpdateTime.OptionsColumn.AllowEdit = false;
            this.colUpdateTime.Visible = true;
            this.colUpdateTime.VisibleIndex = 3;
            this.colUpdateTime.Width = 111;
            // 
            // colGroupDesc
            // 
            this.colGroupDesc.Caption = "分组条件";
            this.colGroupDesc.FieldName = "GroupDesc";
            this.colGroupDesc.Name = "colGroupDesc";
            this.colGroupDesc.Visible = true;
            this.colGroupDesc.VisibleIndex = 2;
            this.colGroupDesc.Width = 150;
            // 
            // colPromotionTimes
            // 
            this.colPromotionTimes.Caption = "营销次数";
            this.colPromotionTimes.FieldName = "PromotionTimes";
            this.colPromotionTimes.Name = "colPromotionTimes";
            this.colPromotionTimes.Visible = true;
            this.colPromotionTimes.VisibleIndex = 4;
            // 
            // colShopType
            // 
            this.colShopType.Caption = "店铺类型";
            this.colShopType.FieldName = "ShopTypeText";
            this.colShopType.Name = "colShopType";
            this.colShopType.Visible = true;
            this.colShopType.VisibleIndex = 5;
            this.colShopType.Width = 69;
            // 
            // colShopIdent
            // 
            this.colShopIdent.Caption = "卖家账号";
            this.colShopIdent.FieldName = "ShopIdent";
            this.colShopIdent.Name = "colShopIdent";
            this.colShopIdent.Visible = true;
            this.colShopIdent.VisibleIndex = 6;
            this.colShopIdent.Width = 155;
            // 
            // panelControl4
            // 
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.lnkTGCRM);
            this.panelControl4.Controls.Add(this.rgGroupType);
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl4.Location = new System.Drawing.Point(0, 0);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(778, 31);
            this.panelControl4.TabIndex = 14;
            // 
            // lnkTGCRM
            // 
            this.lnkTGCRM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkTGCRM.AutoSize = true;
            this.lnkTGCRM.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lnkTGCRM.ForeColor = System.Drawing.Color.Red;
            this.lnkTGCRM.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkTGCRM.LinkColor = System.Drawing.Color.Red;
            this.lnkTGCRM.Location = new System.Drawing.Point(277, 8);
            this.lnkTGCRM.Name = "lnkTGCRM";
            this.lnkTGCRM.Size = new System.Drawing.Size(496, 14);
            this.lnkTGCRM.TabIndex = 14;
            this.lnkTGCRM.TabStop = true;
            this.lnkTGCRM.Text = "您的店铺会员已达 *MemberCount* 个，“淘管CRM”会员管理，二次营销轻松搞定！";
            this.lnkTGCRM.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTGCRM_LinkClicked);
            // 
            // rgGroupType
            // 
            this.rgGroupType.Location = new System.Drawing.Point(0, 3);
            this.rgGroupType.Name = "rgGroupType";
            this.rgGroupType.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgGroupType.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.rgGroupType.Properties.Appearance.Options.UseBackColor = true;
            this.rgGroupType.Properties.Appearance.Options.UseFont = true;
            this.rgGroupType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "系统默认分组"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "自定义分组")});
            this.rgGroupType.Size = new System.Drawing.Size(251, 26);
            this.rgGroupType.TabIndex = 13;
            this.rgGroupType.SelectedIndexChanged += new System.EventHandler(this.rgGroupType_SelectedIndexChanged);
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.btnSaveGroup);
            this.panelControl2.Controls.Add(this.txtMaxOrderTimes);
            this.panelControl2.Controls.Add(this.txtMinOrderTimes);
            this.panelControl2.Controls.Add(this.labelControl4);
            this.panelControl2.Controls.Add(this.labelControl5);
            this.panelControl2.Controls.Add(this.txtMaxMoney);
            this.panelControl2.Controls.Add(this.txtMinMoney);
            this.panelControl2.Controls.Add(this.cmbProvince);
            this.panelControl2.Controls.Add(this.labelControl3);
            this.panelControl2.Controls.Add(this.labelControl1);
            this.panelControl2.Controls.Add(this.lblArea);
            this.panelControl2.Controls.Add(this.cmbPeriod);
            this.panelControl2.Controls.Add(this.dtToDate);
            this.panelControl2.Controls.Add(this.labelControl2);
            this.panelControl2.Controls.Add(this.dtFromDate);
            this.panelControl2.Controls.Add(this.rdoFromTo);
            this.panelControl2.Controls.Add(this.rdoPeriod);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(778, 88);
            this.panelControl2.TabIndex = 1;
            // 
            // btnSaveGroup
            // 
            this.btnSaveGroup.Location = new System.Drawing.Point(646, 16);
            this.btnSaveGroup.Name = "btnSaveGroup";
            this.btnSaveGroup.Size = new System.Drawing.Size(122, 51);
            this.btnSaveGroup.TabIndex = 44;
            this.btnSaveGroup.Text = "创建会员分组";
            this.btnSaveGroup.Click += new System.EventHandler(this.btnSaveGroup_Click);
            // 
            // txtMaxOrderTimes
            // 
            this.txtMaxOrderTimes.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtMaxOrderTimes.Location = new System.Drawing.Point(168, 50);
            this.txtMaxOrderTimes.Name = "txtMaxOrderTimes";
            this.txtMaxOrderTimes.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.txtMaxOrderTimes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtMaxOrderTimes.Properties.IsFloatValue = false;
            this.txtMaxOrderTimes.Properties.Mask.EditMask = "N00";
            this.txtMaxOrderTimes.Properties.MaxValue = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.txtMaxOrderTimes.Size = new System.Drawing.Size(70, 21);
            this.txtMaxOrderTimes.TabIndex = 42;
            // 
            // txtMinOrderTimes
            // 
            this.txtMinOrderTimes.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtMinOrderTimes.Location = new System.Drawing.Point(74, 50);
            this.txtMinOrderTimes.Name = "txtMinOrderTimes";
            this.txtMinOrderTimes.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.txtMinOrderTimes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtMinOrderTimes.Properties.IsFloatValue = false;
            this.txtMinOrderTimes.Properties.Mask.EditMask = "N00";
            this.txtMinOrderTimes.Properties.MaxValue = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.txtMinOrderTimes.Size = new System.Drawing.Size(70, 21);
            this.txtMinOrderTimes.TabIndex = 43;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(150, 53);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(12, 14);
            this.labelControl4.TabIndex = 40;
            this.labelControl4.Text = "至";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(8, 53);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(60, 14);
            this.labelControl5.TabIndex = 41;
            this.labelControl5.Text = "下单次数：";
            // 
            // txtMaxMoney
            // 
            this.txtMaxMoney.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtMaxMoney.Location = new System.Drawing.Point(415, 50);
            this.txtMaxMoney.Name = "txtMaxMoney";
            this.txtMaxMoney.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.txtMaxMoney.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtMaxMoney.Properties.IsFloatValue = false;
            this.txtMaxMoney.Properties.Mask.EditMask = "N00";
            this.txtMaxMoney.Properties.MaxValue = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.txtMaxMoney.Size = new System.Drawing.Size(70, 21);
            this.txtMaxMoney.TabIndex = 39;
            // 
            // txtMinMoney
            // 
            this.txtMinMoney.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtMinMoney.Location = new System.Drawing.Point(321, 50);
            this.txtMinMoney.Name = "txtMinMoney";
            this.txtMinMoney.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.txtMinMoney.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtMinMoney.Properties.IsFloatValue = false;
            this.txtMinMoney.Properties.Mask.EditMask = "N00";
            this.txtMinMoney.Properties.MaxValue = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.txtMinMoney.Size = new System.Drawing.Size(70, 21);
            this.txtMinMoney.TabIndex = 39;
            // 
            // cmbProvince
            // 
            this.cmbProvince.Location = new System.Drawing.Point(528, 13);
            this.cmbProvince.Name = "cmbProvince";
            this.cmbProvince.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbProvince.Properties.DropDownRows = 10;
            this.cmbProvince.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbProvince.Size = new System.Drawing.Size(96, 21);
            this.cmbProvince.TabIndex = 22;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(397, 53);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(12, 14);
            this.labelControl3.TabIndex = 10;
            this.labelControl3.Text = "至";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(255, 53);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 14);
            this.labelControl1.TabIndex = 10;
            this.labelControl1.Text = "累计金额：";
            // 
            // lblArea
            // 
            this.lblArea.Location = new System.Drawing.Point(465, 16);
            this.lblArea.Name = "lblArea";
            this.lblArea.Size = new System.Drawing.Size(60, 14);
            this.lblArea.TabIndex = 10;
            this.lblArea.Text = "会员区域：";
            // 
            // cmbPeriod
            // 
            this.cmbPeriod.Location = new System.Drawing.Point(63, 13);
            this.cmbPeriod.Name = "cmbPeriod";
            this.cmbPeriod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbPeriod.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbPeriod.Size = new System.Drawing.Size(91, 21);
            this.cmbPeriod.TabIndex = 21;
            // 
            // dtToDate
            // 
            this.dtToDate.EditValue = new System.DateTime(2010, 2, 24, 0, 0, 0, 0);
            this.dtToDate.Location = new System.Drawing.Point(357, 13);
            this.dtToDate.Name = "dtToDate";
            this.dtToDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dtToDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtToDate.Properties.DisplayFormat.FormatString = "yyyy-MM-dd";
            this.dtToDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.dtToDate.Properties.EditFormat.FormatString = "yyyy-MM-dd";
            this.dtToDate.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.dtToDate.Properties.Mask.EditMask = "yyyy-MM-dd";
            this.dtToDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtToDate.Size = new System.Drawing.Size(93, 21);
            this.dtToDate.TabIndex = 20;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(338, 16);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(12, 14);
            this.labelControl2.TabIndex = 19;
            this.labelControl2.Text = "到";
            // 
            // dtFromDate
            // 
            this.dtFromDate.EditValue = new System.DateTime(2010, 2, 24, 0, 0, 0, 0);
            this.dtFromDate.Location = new System.Drawing.Point(238, 13);
            this.dtFromDate.Name = "dtFromDate";
            this.dtFromDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dtFromDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtFromDate.Properties.DisplayFormat.FormatString = "yyyy-MM-dd";
            this.dtFromDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.dtFromDate.Properties.EditFormat.FormatString = "yyyy-MM-dd";
            this.dtFromDate.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.dtFromDate.Properties.Mask.EditMask = "yyyy-MM-dd";
            this.dtFromDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtFromDate.Size = new System.Drawing.Size(93, 21);
            this.dtFromDate.TabIndex = 18;
            // 
            // rdoFromTo
            // 
            this.rdoFromTo.Location = new System.Drawing.Point(169, 13);
            this.rdoFromTo.Name = "rdoFromTo";
            this.rdoFromTo.Properties.Caption = "时间段：";
            this.rdoFromTo.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rdoFromTo.Properties.RadioGroupIndex = 1;
            this.rdoFromTo.Size = new System.Drawing.Size(75, 19);
            this.rdoFromTo.TabIndex = 1;
            this.rdoFromTo.TabStop = false;
            // 
            // rdoPeriod
            // 
            this.rdoPeriod.Location = new System.Drawing.Point(6, 13);
            this.rdoPeriod.Name = "rdoPeriod";
            this.rdoPeriod.Properties.Caption = "最近：";
            this.rdoPeriod.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rdoPeriod.Properties.RadioGroupIndex = 1;
            this.rdoPeriod.Size = new System.Drawing.Size(51, 19);
            this.rdoPeriod.TabIndex = 0;
            this.rdoPeriod.TabStop = false;
            // 
            // FrmMarketingCenter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(944, 582);
            this.Controls.Add(this.splitContainerControl1);
            this.Name = "FrmMarketingCenter";
            this.Text = "营销中心";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMarketingCenter_FormClosed);
            this.Load += new System.EventHandler(this.FrmMarketingCenter_Load);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tvShopList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlLeftTop)).EndInit();
            this.pnlLeftTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picCrmSmart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcBuyerGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBuyerGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.panelControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgGroupType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxOrderTimes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinOrderTimes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxMoney.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinMoney.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbProvince.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPeriod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtToDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtToDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFromDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFromDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoFromTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoPeriod.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraEditors.PanelControl pnlLeftTop;
        /// <summary>
        /// Shop tree whose node tags drive which groups are bound. Its AfterFocusNode handler binds
        /// the focused shop's groups.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList tvShopList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        /// <summary>
        /// Checked means a recent-period condition "P&lt;days&gt;". Unchecked means an explicit
        /// range from the two date editors.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit rdoPeriod;
        private System.Windows.Forms.ImageList TreelistimageList;
        private DevExpress.XtraEditors.CheckEdit rdoFromTo;
        private DevExpress.XtraEditors.DateEdit dtToDate;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.DateEdit dtFromDate;
        /// <summary>
        /// Period choices whose item IDs are the day counts written into saved conditions.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cmbPeriod;
        private DevExpress.XtraEditors.LabelControl lblArea;
        /// <summary>
        /// Provinces as RegionInfo items, plus the plain-string all entry at index 0.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cmbProvince;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        /// <summary>
        /// The maximum of the money range. A value of 0 turns the money filter off.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit txtMaxMoney;
        private DevExpress.XtraEditors.SpinEdit txtMinMoney;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        /// <summary>
        /// The maximum of the order-count range. A value of 0 turns the order-count filter off.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit txtMaxOrderTimes;
        private DevExpress.XtraEditors.SpinEdit txtMinOrderTimes;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.SimpleButton btnSaveGroup;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraGrid.GridControl gcBuyerGroup;
        /// <summary>
        /// Main view of the group grid. Its rows are BuyerGroupInfo objects, plus the unbound
        /// Operation column added at load.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gvBuyerGroup;
        private DevExpress.XtraGrid.Columns.GridColumn colGroupName;
        private DevExpress.XtraGrid.Columns.GridColumn colBuyerCount;
        private DevExpress.XtraGrid.Columns.GridColumn colGroupDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colUpdateTime;
        private DevExpress.XtraGrid.Columns.GridColumn colShopType;
        private DevExpress.XtraGrid.Columns.GridColumn colShopIdent;
        private DevExpress.XtraGrid.Columns.GridColumn colPromotionTimes;
        /// <summary>
        /// Index 0 shows built-in groups and index 1 shows custom groups. BindList, AfterFocusNode
        /// and SelectRow all read or set it.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup rgGroupType;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.PictureEdit picCrmSmart;
        /// <summary>
        /// Ad link filled by ShowTGCRM. It is hidden at load and shown only for shops with more
        /// than 10,000 members.
        /// </summary>
        private System.Windows.Forms.LinkLabel lnkTGCRM;
    }
}
