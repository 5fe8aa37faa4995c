/*
 * Shows stored trade history for the shops in a left-hand tree, filtered by a creation-time window
 * and an optional buyer-account or trade-number fragment. Focusing a tree node or pressing search
 * turns the node into a shop ident and shop type pair, builds a WHERE fragment from the editors
 * and binds the returned trades to the upper grid. Selecting a trade row fills the lower grid with
 * that trade's order lines. The analysis buttons open separate forms for the same ident and type
 * pair. Column layouts of both grids are fitted from configuration on load and saved on closing.
 */
using System;
using System.Windows.Forms;
using LorbeTix.Helper;
using System.Text;
using System.Collections.Generic;
using Garroren.Model;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using System.Web;
using Garroren.Utility;
using Garroren.BLL;
using PaiPaiSdk;
using DevExpress.XtraTreeList.Nodes;
using log4net;
using DevExpress.XtraGrid.Columns;
using System.Drawing.Imaging;
using LorbeTix.Biz;
using LorbeTix.Data;

namespace LorbeTix.PaiPai
{
    public partial class FrmTradeHistory : BaseForm
    {
        /// <summary>
        /// 订单历史记录
        /// </summary>
        private OrderHistory orderHistoryBll = new OrderHistory();

        /// <summary>
        /// 交易历史记录
        /// </summary>
        private TradeHistory tradeHistroryBll = new TradeHistory();

        public FrmTradeHistory()
        {
            InitializeComponent();

            EscExit = true;

            // Fills the flag, print-mark and delivery-mark image combo editors from their enum
            // values; the print and delivery editors share the imgsPrint image list.
            UIHelper.FillImageComboItems(riicbFlag, imgsFlags, Enum.GetValues(typeof(PaiPaiFlags)), new PaiPaiFlagsHelper(), true);
            UIHelper.FillImageComboItems(riicbPrint, imgsPrint, Enum.GetValues(typeof(PrintMarks)), new PrintMarksHelper(), true);
            UIHelper.FillImageComboItems(rcmbFaHuo, imgsPrint, Enum.GetValues(typeof(DeliveryMarks)), new DeliveryMarksHelper(), true);

            // Setting every trade column's auto-filter to Contains lets a typed fragment match
            // anywhere in the cell, not only at its start.
            foreach (GridColumn column in gvTrade.Columns)
            {
                column.OptionsFilter.AutoFilterCondition = AutoFilterCondition.Contains;
            }
            // Each ListColumns keeps one grid's column layout under the given key. This field
            // wraps the order grid and the next one wraps the trade grid, and both are fitted and
            // saved together.
            _listTradeColumns = new ListColumns(gvOrder, "gvOrderHistory");
            _listOrderColumns = new ListColumns(gvTrade, "gvTradeHistory");

            // When trades are grouped, each group row shows its row count, e.g. "(数量：12)" for
            // twelve trades.
            GridGroupSummaryItem item1 = new GridGroupSummaryItem();
            item1.SummaryType = DevExpress.Data.SummaryItemType.Count;
            item1.DisplayFormat = "(数量：{0})";
            gvTrade.GroupSummary.Add(item1);
        }


        private ListColumns _listTradeColumns;

        private ListColumns _listOrderColumns;

        /// <summary>
        /// Set only in InitTreeList, when a logged-in shop matches UserService.CurrentShop.
        /// </summary>
        private LorbeTix.ShopType CurrentShopType { get; set; }

        #region 树状列表
        /// <summary>
        /// 初始化店铺
        /// </summary>
        private void InitTreeList()
        {
            // Builds a root node, the TaoBao and PaiPai type nodes, and one child per logged-in
            // shop. The string tags "All", "AllTaoBao" and "AllPaiPai" are what
            // GetTreeNodeShopInfo tests for. StateImageIndex values pick entries from
            // TreelistimageList.
            tvShopList.Nodes.Clear();

            TreeListNode rootNode = tvShopList.AppendNode(new object[] { "所有店铺" }, null);
            rootNode.Tag = "All";
            rootNode.StateImageIndex = 0;

            TreeListNode taobaoNode = tvShopList.AppendNode(new object[] { "淘宝店铺" }, rootNode);
            taobaoNode.Tag = "AllTaoBao";
            taobaoNode.StateImageIndex = 6;

            TreeListNode paipaiNode = tvShopList.AppendNode(new object[] { "拍拍店铺" }, rootNode);
            paipaiNode.Tag = "AllPaiPai";
            paipaiNode.StateImageIndex = 5;

            TreeListNode focusedNode = null;
            // Customized logins are left out of the tree.
            List<LoginInfo> loginShops = UserService.LoginUsers.FindAll(o => !o.IsCustomize);
            if (loginShops.Count > 0)
            {
                for (int i = 0; i < loginShops.Count; i++)
                {
                    TreeListNode childNode;
                    if (loginShops[i].IsPaiPai)
                    {
                        childNode = tvShopList.AppendNode(new object[] { loginShops[i].ToString() }, paipaiNode);
                        childNode.StateImageIndex = 8;
                        childNode.Tag = loginShops[i];
                    }
                    else
                    {
                        childNode = tvShopList.AppendNode(new object[] { loginShops[i].ToString() }, taobaoNode);
                        childNode.StateImageIndex = 7;
                        childNode.Tag = loginShops[i];
                    }
                    //判断是否选中项
                    if (UserService.CurrentShop != null && UserService.CurrentShop.ShopType.Equals(loginShops[i].ShopType) && UserService.CurrentShop.ShopIdent.Equals(loginShops[i].ShopIdent))
                    {
                        // A login is the current shop only when both ShopType and ShopIdent equal
                        // those of UserService.CurrentShop. Its node is focused after the tree is
                        // built.
                        if (loginShops[i].IsPaiPai)
                            CurrentShopType = LorbeTix.ShopType.SinglePaiPai;
                        else
                            CurrentShopType = LorbeTix.ShopType.SingleTaoBao;
                        focusedNode = childNode;
                    }
                }
            }

            // Every focus change raises AfterFocusNode, which reloads the trade grid. With a
            // matching shop, the root is loaded first and then that shop; otherwise the all-shops
            // view stays.
            tvShopList.FocusedNode = rootNode;
            tvShopList.ExpandAll();
            if (focusedNode != null)
                tvShopList.FocusedNode = focusedNode;
        }
        #endregion

        private void FrmTradeHistory_Load(object sender, EventArgs e)
        {
            DateTime now = DateTime.Now;
            // By default the window runs from one month ago to now.
            DateTime last = now.AddMonths(-1);

            dtFromDate.DateTime = last;
            dtToDate.DateTime = now;

            // E.g. opened on 2024-03-15, the range becomes 2024-02-15 00:00:00 to 2024-03-15
            // 23:59:59. LoadData drops the seconds, so the effective end is 23:59:00.
            timeFrom.Time = new DateTime(last.Year, last.Month, last.Day, 0, 0, 0);
            timeTo.Time = new DateTime(now.Year, now.Month, now.Day, 23, 59, 59);

            // Must follow the date setup, because focusing nodes here triggers LoadData, which
            // reads those editors.
            InitTreeList();

            _listTradeColumns.FitColumnsByConfig();
            _listOrderColumns.FitColumnsByConfig();
        }

        private void tvShoplist_AfterSelect(object sender, TreeViewEventArgs e)
        {

        }

        private void tvShoplist_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {

        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            LoadShopData(tvShopList.FocusedNode);
        }

        private void gvTrade_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            List<TradeHistoryInfo> data = gvTrade.DataSource as List<TradeHistoryInfo>;
            // Only the first selected row drives the order grid. Its row handle is mapped to a
            // data-source index, so sorting or filtering still picks the right TradeHistoryInfo.
            int[] rowHandles = gvTrade.GetSelectedRows();
            if (rowHandles == null || rowHandles.Length == 0) return;

            if (rowHandles.Length > 0)
            {
                if (rowHandles[0] > -1 && rowHandles[0] < data.Count)
                {
                    TradeHistoryInfo tradedata = data[gvTrade.GetDataSourceRowIndex(rowHandles[0])];
                    gcOrder.DataSource = orderHistoryBll.GetTradeDetailsByTradeId(Convert.ToInt32(tradedata.TradeId));
                }
            }
        }

        private void FrmTradeHistory_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Persists both grids' column layouts so the next FitColumnsByConfig restores them.
            _listOrderColumns.Save();
            _listTradeColumns.Save();
        }

        private void btnAnalysePeriod_Click(object sender, EventArgs e)
        {
            List<string> info = GetTreeNodeShopInfo(tvShopList.FocusedNode);
            // info[0] is the shop ident and info[1] the shop type; either may be null for the
            // aggregate nodes.
            new FrmAnalysePeriod(info[0], info[1]) { StartPosition = FormStartPosition.CenterScreen }.Show(this);
        }

        private void btnAnalyseByDay_Click(object sender, EventArgs e)
        {
            List<string> info = GetTreeNodeShopInfo(tvShopList.FocusedNode);
            new FrmAnalyseByDay(info[0], info[1]) { StartPosition = FormStartPosition.CenterScreen }.Show(this);
        }

        private void btnUserAnalyse_Click(object sender, EventArgs e)
        {
            List<string> info = GetTreeNodeShopInfo(tvShopList.FocusedNode);
            new FrmAnalyseBuyer(info[0], info[1])
            {
                // Only the date editors are passed; the time-of-day editors are not combined in
                // here as they are in LoadData.
                StartDateTime = dtFromDate.DateTime,
                EndDateTime = dtToDate.DateTime,
                StartPosition = FormStartPosition.CenterScreen
            }.Show(this);
        }

        private void btnAreaAnalyse_Click(object sender, EventArgs e)
        {
            List<string> info = GetTreeNodeShopInfo(tvShopList.FocusedNode);
            new FrmAnalyseArea(info[0], info[1])
            {
                StartDateTime = dtFromDate.DateTime,
                EndDateTime = dtToDate.DateTime,
                StartPosition = FormStartPosition.CenterScreen
            }.Show(this);
        }
        private TreeListNode  currentNode;
        private void tvShopList_AfterFocusNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            LoadShopData(e.Node);
            currentNode = e.Node;
        }

        private void LoadShopData(TreeListNode node)
        {
            // The wait dialog covers the query, which runs synchronously on the UI thread.
            DevExpress.Utils.WaitDialogForm wForm = new DevExpress.Utils.WaitDialogForm("正在加载数据...", "请稍候");
            List<string> info = GetTreeNodeShopInfo(node);
            gcTrade.DataSource = LoadData(info[0], info[1]);
            wForm.Close();
            wForm.Dispose();
        }

        private List<TradeHistoryInfo> LoadData(string shopIdent, string shopType)
        {
            StringBuilder strWhere = new StringBuilder();
            DateTime startDateTime, endDateTime;
            // Date comes from the date editor and hour and minute from the time editor, with
            // seconds fixed at 0. E.g. 2024-02-15 with 08:30 gives 2024-02-15 08:30:00.
            startDateTime = new DateTime(dtFromDate.DateTime.Year, dtFromDate.DateTime.Month, dtFromDate.DateTime.Day, timeFrom.Time.Hour, timeFrom.Time.Minute, 0);
            endDateTime = new DateTime(dtToDate.DateTime.Year, dtToDate.DateTime.Month, dtToDate.DateTime.Day, timeTo.Time.Hour, timeTo.Time.Minute, 0);
            // BETWEEN includes both ends. Times are written as yyyy-MM-dd HH:mm:ss string
            // literals.
            strWhere.Append(string.Format("[CreateTime] BETWEEN '{0}' AND '{1}'", startDateTime.ToString("yyyy-MM-dd HH:mm:ss"), endDateTime.ToString("yyyy-MM-dd HH:mm:ss")));
            if (!string.IsNullOrEmpty(txtCondition.Text.Trim()))
            {
                // Index 0 is "买家会员名" and matches BuyerIdent; any other choice matches TradeNo.
                if (cmbCondition.SelectedIndex.Equals(0))
                {
                    // Single quotes are doubled inside the literal. E.g. ab'c becomes [BuyerIdent]
                    // like '%ab''c%'.
                    strWhere.Append(string.Format(" AND [BuyerIdent] like '%{0}%'", txtCondition.Text.Trim().Replace("'", "''")));
                }
                else
                {
                    strWhere.Append(string.Format(" AND [TradeNo] like '%{0}%'", txtCondition.Text.Trim().Replace("'", "''")));
                }
            }

            // A null ident or type is passed through as-is for the all-shops and per-platform
            // nodes.
            return tradeHistroryBll.GetListByShopIdentAndType(shopIdent, shopType, strWhere.ToString());
        }

        /// <summary>
        /// Returns exactly two items, ident then type. E.g. "AllPaiPai" gives [null, "PaiPai"] and
        /// "All" gives [null, null].
        /// </summary>
        private List<string> GetTreeNodeShopInfo(TreeListNode node)
        {
            List<string> result = new List<string>();
            if (node.Tag.Equals("AllPaiPai"))
            {
                result.Add(null);
                result.Add("PaiPai");
            }
            else if (node.Tag.Equals("AllTaoBao"))
            {
                result.Add(null);
                result.Add("TaoBao");
            }
            else if (node.Tag.Equals("All"))
            {
                result.Add(null);
                result.Add(null);
            }
            else
            {
                // Any other node is a shop node, whose Tag is read as ShopInfo.
                ShopInfo shopNode = node.Tag as ShopInfo;
                result.Add(shopNode.ShopIdent);
                result.Add(shopNode.ShopType);
            }
            return result;
        }
    }
}
