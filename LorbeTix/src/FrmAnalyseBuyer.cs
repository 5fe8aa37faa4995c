/*
 * Sums one shop's trade history into one row per buyer and shows the rows in a grid. The
 * constructor stores the shop identity and type, registers replacement captions for grid menu
 * items and hooks row numbering. On load a default date range may be set, then Search runs. The
 * date links set a range and go through btnSearch_Click, which checks the range before calling
 * Search. Search queries TradeHistory with a CreateTime filter, folds the rows into BuyerInfo
 * objects keyed by buyer, binds them and sorts by order count, highest first.
 */
using DevExpress.XtraGrid.Views.Grid;
using LorbeTix.Helper;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Windows.Forms;
using Garroren.BLL;

namespace LorbeTix
{
    public partial class FrmAnalyseBuyer : BaseForm
    {
        /// <summary>
        /// Maps grid menu item tags to replacement captions; gvAnalyse_ShowGridMenu looks up each
        /// menu item's Tag here.
        /// </summary>
        ListDictionary _ld = new ListDictionary();
        string _shopIdent = string.Empty;
        string _shopType = string.Empty;

        public FrmAnalyseBuyer(string shopIdent,string shopType)
        {
            InitializeComponent();
            // Keys are GridStringId values, so they match the Tag of the matching built-in menu
            // items.
            _ld.Add(DevExpress.XtraGrid.Localization.GridStringId.MenuColumnShowHideColumns, "显示/隐藏列");
            _ld.Add(DevExpress.XtraGrid.Localization.GridStringId.MenuColumnShowHideGroupByBox, "显示/隐藏分组栏");
            gvAnalyse.OptionsView.ShowAutoFilterRow = true;
            gvAnalyse.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(gvAnalyse_CustomDrawRowIndicator);
            _shopIdent = shopIdent;
            _shopType = shopType;
        }

        /// <summary>
        /// Callers can set the range through these properties before the form loads; Load keeps a
        /// preset range as long as the start is earlier than the end.
        /// </summary>
        public DateTime StartDateTime
        {
            get
            {
                return dtFromDate.DateTime;
            }
            set
            {
                dtFromDate.DateTime = value;
            }
        }
        public DateTime EndDateTime
        {
            get
            {
                return dtToDate.DateTime;
            }
            set
            {
                dtToDate.DateTime = value;
            }
        }


        #region Event Handlers
        private void FrmAnalyseBuyer_Load(object sender, EventArgs e)
        {
            //初始化页面默认查询时间
            if (StartDateTime.CompareTo(EndDateTime) >= 0)
            {
                dtFromDate.DateTime = DateTime.Today.AddMonths(-1);
                dtToDate.DateTime = DateTime.Today;
            }
            Search();
            // Adds a per-group count of Account for when the user groups the grid; this runs once,
            // after the first Search.
            DevExpress.XtraGrid.GridGroupSummaryItem countColumn = new DevExpress.XtraGrid.GridGroupSummaryItem();
            countColumn.FieldName = "Account";
            countColumn.SummaryType = DevExpress.Data.SummaryItemType.Count;
            gvAnalyse.GroupSummary.Add(countColumn);

        }
        /// <summary>
        /// 显示右键菜单
        /// </summary>
        private void gvAnalyse_ShowGridMenu(object sender, GridMenuEventArgs e)
        {
            if (e.Menu != null)
            {
                foreach (DevExpress.Utils.Menu.DXMenuItem item in e.Menu.Items)
                {
                    if (item.Tag != null)
                    {
                        // Tags with no entry give null, so those items keep their default caption.
                        object itemCaption = _ld[item.Tag];
                        if (itemCaption != null)
                        {
                            item.Caption = itemCaption.ToString();
                        }
                    }

                }
            }
        }
        /// <summary>
        /// 查询
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            DateTime startTime, endTime;
            startTime = dtFromDate.DateTime.Date;
            // The end becomes midnight of the following day so the whole chosen day is included; a
            // to-date of day D gives D+1 at 00:00, and the check runs against this shifted value.
            endTime = dtToDate.DateTime.AddDays(1).Date;
            if (startTime.CompareTo(endTime) > 0)
            {
                UIHelper.ShowMessage("开始时间不能大于结束时间。");
                return;
            }
            Search();
        }
        private void lnkWeek_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            dtFromDate.DateTime = DateTime.Today.AddDays(-7);
            dtToDate.DateTime = DateTime.Today;
            // The handler is called directly so link presets pass through the same range check as
            // the button.
            this.btnSearch_Click(this.btnSearch, EventArgs.Empty);
        }

        private void lnkMonth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            dtFromDate.DateTime = DateTime.Today.AddMonths(-1);
            dtToDate.DateTime = DateTime.Today;
            this.btnSearch_Click(this.btnSearch, EventArgs.Empty);
        }

        private void lnkThisMonth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // First day of the current month, through today.
            dtFromDate.DateTime = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            dtToDate.DateTime = DateTime.Today;
            this.btnSearch_Click(this.btnSearch, EventArgs.Empty);
        }

        private void lnkLastMonth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DateTime start = DateTime.Today.AddMonths(-1);
            dtFromDate.DateTime = new DateTime(start.Year, start.Month, 1);
            // The first day of the current month minus one day is the last day of the previous
            // month; the start is the first day of the month before.
            dtToDate.DateTime = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddDays(-1);
            this.btnSearch_Click(this.btnSearch, EventArgs.Empty);
        }


        #endregion
        #region Method
        private void gvAnalyse_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (e.Info.IsRowIndicator && e.RowHandle >= 0)
            {
                // RowHandle is zero-based, so the first data row shows 1; negative handles are not
                // data rows and are left alone.
                e.Info.DisplayText = Convert.ToString(e.RowHandle + 1);
            }
        }

        private void Search()
        {
            // Builds the same range as btnSearch_Click, from the start date at midnight up to
            // midnight after the end date, written as text in yyyy-MM-dd HH:mm:ss.
            string filterStr = string.Format("[CreateTime] BETWEEN '{0}' AND '{1}'", 
                dtFromDate.DateTime.Date.ToString("yyyy-MM-dd HH:mm:ss") , dtToDate.DateTime.AddDays(1).Date.ToString("yyyy-MM-dd HH:mm:ss") );
            TradeHistory th=new TradeHistory ();
            DataTable dt = th.GetTradeHistroyDataTable(_shopIdent,_shopType, filterStr);
            Dictionary<string, BuyerInfo> dict = new Dictionary<string, BuyerInfo>();
            string buyer;
            BuyerInfo bi;
            DateTime buyTime;
            foreach (DataRow row in dt.Rows)
            {
                // A null BuyerIdent is stored as an empty string, so all such rows are merged into
                // a single buyer.
                buyer = row["BuyerIdent"] == DBNull.Value ? "" : row["BuyerIdent"].ToString();
                if (dict.ContainsKey(buyer))
                {
                    bi = dict[buyer];
                }
                else
                {
                    bi = new BuyerInfo();
                    bi.Account = buyer;
                    dict.Add(buyer,bi);
                }
                bi.TradeOrders += 1;
                // A null cash or amount adds 0, but the row still counts as one order.
                bi.TradeMoney += row["TotalCash"] == DBNull.Value ? 0 : Convert.ToDouble(row["TotalCash"]);
                bi.TradeCount += row["GoodsAmount"] == DBNull.Value ? 0 : Convert.ToInt32(row["GoodsAmount"]);
                // MinValue is also the "not yet set" marker, so a row with a null time is replaced
                // by the next row's time in both first and last.
                buyTime = row["CreateTime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["CreateTime"]);
                // Example: a buyer's rows at 10:00 and then 09:00 give FirstBuyTime 09:00 and
                // LastBuyTime 10:00, whatever the row order.
                if (bi.FirstBuyTime == DateTime.MinValue || bi.FirstBuyTime.CompareTo(buyTime) > 0)
                {
                    bi.FirstBuyTime = buyTime;
                }
                if (bi.LastBuyTime == DateTime.MinValue || bi.LastBuyTime.CompareTo(buyTime)<0)
                {
                    bi.LastBuyTime = buyTime;
                }
                
            }

            // The dictionary values are copied into a list, and that list becomes the grid's data
            // source.
            List<BuyerInfo> ci = new List<BuyerInfo>();
            foreach (BuyerInfo item in dict.Values)
            {
                ci.Add(item);
            }
            //在grd上展示
            gcAnalyse.DataSource = ci;
            // Widens the row indicator as the row count gains digits; 250 rows have 3 digits,
            // giving 18 + 30 = 48.
            gvAnalyse.IndicatorWidth = 18 + ci.Count.ToString().Length * 10;
            //设置排序方式
            this.gvAnalyse.SortInfo.Clear();
            // The grid sorts by order count, highest first, so the most frequent buyers come
            // first.
            DevExpress.XtraGrid.Columns.GridColumnSortInfo sortColumn = new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colTradeOrders, DevExpress.Data.ColumnSortOrder.Descending);
            this.gvAnalyse.SortInfo.Add(sortColumn);
        }
        #endregion
        /// <summary>
        /// 买家
        /// </summary>
        class BuyerInfo
        {
            string account = "";       //账户

            /// <summary>
            /// Stored as double, although Search only ever adds Int32 values to it.
            /// </summary>
            double tradeCount = 0;     //购买数量

            double tradeMoney = 0;     //总金额

            int tradeOrders = 0;       //购买笔数

            /// <summary>
            /// MinValue means no purchase has been seen yet; Search tests for it before comparing
            /// times.
            /// </summary>
            DateTime firstBuyTime = DateTime.MinValue; //第一次购买时间

            DateTime lastBuyTime = DateTime.MinValue;//最近一次购买时间

            /// <summary>
            ///账户
            /// </summary>
            public string Account
            {
                get { return account; }
                set { account = value; }
            }

            /// <summary>
            ///购买数量
            /// </summary>
            public double TradeCount
            {
                get { return tradeCount; }
                set { tradeCount = value; }
            }

            /// <summary>
            ///总金额
            /// </summary>
            public double TradeMoney
            {
                get { return tradeMoney; }
                set { tradeMoney = value; }
            }

            /// <summary>
            ///购买笔数
            /// </summary>
            public int TradeOrders
            {
                get { return tradeOrders; }
                set { tradeOrders = value; }
            }
            /// <summary>
            /// 第一次购买时间
            /// </summary>
            public DateTime FirstBuyTime
            {
                get { return firstBuyTime; }
                set { firstBuyTime = value; }
            }
            /// <summary>
            /// 最近一次购买时间
            /// </summary>
            public DateTime LastBuyTime
            {
                get { return lastBuyTime; }
                set { lastBuyTime = value; }
            }
        }
    }
}
