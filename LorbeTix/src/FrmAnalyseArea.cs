/*
 * Shows one shop's trade totals grouped by the buyer's receiving province over a chosen date
 * range. Search turns the two date editors into a CreateTime filter and fetches rows through
 * Garroren.BLL.TradeHistory. It folds those rows into one AreaInfo per province and binds that
 * list to the grid, sorted by order count descending. The date links and the search button set the
 * editors and then go through btnSearch_Click before Search runs. The constructor stores the shop
 * identity used by every query and wires row numbering and menu caption replacement.
 */
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using LorbeTix.Helper;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Windows.Forms;
using Garroren.Utility;

namespace LorbeTix
{
    public partial class FrmAnalyseArea : BaseForm
    {
        /// <summary>
        /// Maps grid menu string ids to replacement captions; gvAnalyse_ShowGridMenu looks them up
        /// by each menu item's Tag.
        /// </summary>
        private ListDictionary _ld = new ListDictionary();

        /// <summary>
        /// Both shop values are passed unchanged to every GetTradeHistroyDataTable call made by
        /// Search.
        /// </summary>
        private string _shopIdent = string.Empty;
        private string _shopType = string.Empty;

        public FrmAnalyseArea(string shopIdent, string shopType)
        {
            InitializeComponent();

            _ld.Add(DevExpress.XtraGrid.Localization.GridStringId.MenuColumnGroupBox, "显示/隐藏分组栏");
            _ld.Add(DevExpress.XtraGrid.Localization.GridStringId.MenuColumnColumnCustomization, "显示/隐藏列");

            gvAnalyse.OptionsView.ShowAutoFilterRow = true;
            gvAnalyse.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.gridView_CustomDrawRowIndicator);
            _shopIdent = shopIdent;
            _shopType = shopType;
        }

        #region 开始时间、结束时间

        public DateTime StartDateTime
        {
            get { return this.dtFromDate.DateTime; }
            set { this.dtFromDate.DateTime = value; }
        }

        public DateTime EndDateTime
        {
            get { return this.dtToDate.DateTime; }
            set { this.dtToDate.DateTime = value; }
        }

        #endregion

        private void FrmAnalyseArea_Load(object sender, EventArgs e)
        {
            //如果开始时间大于结束时间，则重置查询日期为默认（30天前,当天）
            if (this.StartDateTime.CompareTo(this.EndDateTime) >= 0)
            {
                // The designer gives both editors the same date, and equality also triggers this
                // reset, so the range is reset unless a caller sets a strictly earlier
                // StartDateTime before the form loads.
                this.dtFromDate.DateTime = DateTime.Today.AddMonths(-1);
                this.dtToDate.DateTime = DateTime.Today;
            }

            this.Search();

            //分组
            DevExpress.XtraGrid.GridGroupSummaryItem item = new DevExpress.XtraGrid.GridGroupSummaryItem();
            item.FieldName = "State";
            item.SummaryType = DevExpress.Data.SummaryItemType.Count;
            this.gvAnalyse.GroupSummary.Add(item);
        }

        private void Search()
        {
            // The start is cut to midnight and the end is written as the last second of its day
            // ("yyyy-MM-dd 23:59:59") for the filter text.
            String sql = string.Format("[CreateTime] BETWEEN '{0}' AND '{1}'",
              this.dtFromDate.DateTime.Date.ToString("yyyy-MM-dd HH:mm:ss"),
                this.dtToDate.DateTime.Date.ToString("yyyy-MM-dd 23:59:59"));

            // The filter string built above goes to the data layer along with the shop ident and
            // type.
            Garroren.BLL.TradeHistory BLL = new Garroren.BLL.TradeHistory();
            DataTable dt = BLL.GetTradeHistroyDataTable(_shopIdent, _shopType, sql);
            Dictionary<string, AreaInfo> areaInfo = new Dictionary<string, AreaInfo>();

            string state = "";
            // Each row adds one order and its TotalCash (0 when null) to its province; rows with a
            // null ReceiverState are grouped together under "".
            foreach (DataRow dr in dt.Rows)
            {
                state = dr["ReceiverState"] == DBNull.Value ? "" : dr["ReceiverState"].ToString();
                AreaInfo info;
                if (areaInfo.ContainsKey(state))
                {
                    info = areaInfo[state];
                }
                else
                {
                    info = new AreaInfo();
                    info.State = state;
                    areaInfo.Add(state, info);
                }

                info.TradeOrders += 1;
                info.TradeMoney += dr["TotalCash"] == DBNull.Value ? 0 : Convert.ToDouble(dr["TotalCash"]);


                // Missing buyer ids all become "", which counts as one buyer per province.
                string buyerName = dr["BuyerIdent"] == DBNull.Value ? "" : dr["BuyerIdent"].ToString();
                // Buyers are kept unique per province, so three orders from two distinct buyers
                // give TradeOrders 3 and TradeUsers 2.
                if (!info.TradeUserList.Contains(buyerName))
                {
                    info.TradeUserList.Add(buyerName);
                }
            }

            // Dictionary values are copied into a List so the grid binds to a plain list of
            // AreaInfo objects.
            List<AreaInfo> dataList = new List<AreaInfo>();
            foreach (AreaInfo item in areaInfo.Values)
            {
                dataList.Add(item);
            }

            this.gcAnalyse.DataSource = dataList;
            // Widens the indicator column for the digits of the largest row number; 150 rows give
            // "150", length 3, so 18 + 30 = 48 pixels.
            gvAnalyse.IndicatorWidth = 18 + dataList.Count.ToString().Length * 10;

            // Clearing first keeps repeated searches from stacking extra sort columns ahead of or
            // behind the order-count sort.
            gvAnalyse.SortInfo.Clear();
            this.gvAnalyse.SortInfo.Add(new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colTradeOrders, DevExpress.Data.ColumnSortOrder.Descending));

        }

        private void gridView_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            // Only real data rows have non-negative handles; they get a 1-based number, while
            // group and special rows keep their default text.
            if (e.Info.IsRowIndicator && e.RowHandle >= 0)
            {
                e.Info.DisplayText = Convert.ToString(e.RowHandle + 1);
            }
        }

        private void gvAnalyse_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e)
        {
            if (e.Menu != null)
            {
                foreach (DevExpress.Utils.Menu.DXMenuItem item in e.Menu.Items)
                {
                    if (item.Tag != null)
                    {
                        // The ListDictionary indexer yields null for an unmapped tag, so only the
                        // two items added in the constructor are renamed.
                        object cap = _ld[item.Tag];
                        if (cap != null)
                        {
                            item.Caption = cap.ToString();
                        }
                    }
                }
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            //检查查询日期
            DateTime sysFromd = this.dtFromDate.DateTime.Date;
            DateTime sysTod = this.dtToDate.DateTime.AddDays(1).Date;
            if (sysFromd.CompareTo(sysTod) > 0)
            {
                UIHelper.ShowMessage("开始时间不能大于结束时间。");
                return;
            }
            this.Search();
        }

        private void lnkWeek_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.dtFromDate.DateTime = DateTime.Today.AddDays(-7);
            this.dtToDate.DateTime = DateTime.Today;
            // Calling the click handler directly sends the preset range through the same date
            // check before Search.
            this.btnSearch_Click(this.btnSearch, EventArgs.Empty);
        }

        private void lnkMonth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.dtFromDate.DateTime = DateTime.Today.AddMonths(-1);
            this.dtToDate.DateTime = DateTime.Today;
            this.btnSearch_Click(this.btnSearch, EventArgs.Empty);
        }

        private void lnkThisMonth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The range runs from the first day of the current month through today.
            this.dtFromDate.DateTime = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            this.dtToDate.DateTime = DateTime.Today;
            this.btnSearch_Click(this.btnSearch, EventArgs.Empty);
        }

        private void lnkLastMonth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DateTime tmp = DateTime.Today.AddMonths(-1);
            this.dtFromDate.DateTime = new DateTime(tmp.Year, tmp.Month, 1);
            // The first day of this month minus one day is the last day of last month; in March
            // this gives February 1 to February 28 or 29.
            this.dtToDate.DateTime = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddDays(-1);
            this.btnSearch_Click(this.btnSearch, EventArgs.Empty);
        }

        /// <summary>
        /// Per-province accumulator bound to the grid; its property names match the column
        /// FieldNames State, TradeUsers, TradeOrders and TradeMoney.
        /// </summary>
        private class AreaInfo
        {
            private string state = "";
            public string State
            {
                get { return state; }
                set { state = value; }
            }

            /// <summary>
            /// Holds the distinct buyer ids seen for this province; TradeUsers is derived from its
            /// count.
            /// </summary>
            public List<string> TradeUserList = new List<string>();

            private double tradeMoney = 0;
            public double TradeMoney
            {
                get { return tradeMoney; }
                set { tradeMoney = value; }
            }

            private int tradeOrders = 0;
            public int TradeOrders
            {
                get { return tradeOrders; }
                set { tradeOrders = value; }
            }

            public int TradeUsers
            {
                get { return TradeUserList.Count; }
            }

        }
    }
}
