/*
 * Shows one shop's trade history as a daily bar chart with a 15-day sliding window. On load,
 * InitData fetches the month ending tomorrow. RetrieveData groups the rows into per-day DayInfo
 * totals, which are turned into five parallel point lists in _chartData. InitGraph builds one
 * empty bar item. The radio-group handler then points that bar at the selected list and rebuilds
 * the labels through BarItemHandler. The arrow buttons and arrow keys first call MoveData, which
 * may fetch more days, and then move both x-axis bounds by the same amount.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Garroren.BLL;
using ZedGraph;

namespace LorbeTix
{
    public partial class FrmAnalyseByDay : BaseForm
    {
        /// <summary>
        /// Days added to or taken from both window bounds per shift. MoveData fetches twice this
        /// many days when it extends the data to the left.
        /// </summary>
        private const int ONCE_MOVE_DAYS = 15;

        /// <summary>
        /// Evaluated once when the type is first used, so every form instance shares it. The right
        /// shift is disabled once the window's max reaches or passes it.
        /// </summary>
        private static DateTime MAX_ENABLE_DATE = DateTime.Today.AddDays(1);
        /// <summary>
        /// The left shift is disabled once the window's min is at or before this date.
        /// </summary>
        private static DateTime MIN_ENABLE_DATE = new DateTime(2010, 1, 1);

        /// <summary>
        /// Visible x-axis bounds. They always move together, so the window keeps the width InitData
        /// gave it.
        /// </summary>
        private DateTime _xAxisMinDate;
        private DateTime _xAxisMaxDate;

        /// <summary>
        /// Span of dates already fetched into _chartData. MoveData compares the window against it
        /// to decide whether to query again.
        /// </summary>
        private DateTime _dataMinDate;
        private DateTime _dataMaxDate;

        /// <summary>
        /// Five series sharing the same x values (XDate of each day), one per radio item, in the
        /// radio group's order.
        /// </summary>
        private class DataList
        {
            public PointPairList TradeMoney { get => tradeMoney; set => tradeMoney = value; }
            public PointPairList TradeOrders { get => tradeOrders; set => tradeOrders = value; }
            public PointPairList TradeUsers { get => tradeUsers; set => tradeUsers = value; }
            public PointPairList TradeCount { get => tradeCount; set => tradeCount = value; }
            public PointPairList UserPrice { get => userPrice; set => userPrice = value; }

            private PointPairList tradeMoney = new PointPairList();
            private PointPairList tradeOrders = new PointPairList();
            private PointPairList tradeUsers = new PointPairList();
            private PointPairList tradeCount = new PointPairList();
            private PointPairList userPrice = new PointPairList();
        }

        /// <summary>
        /// Totals for one calendar day, filled row by row in RetrieveData.
        /// </summary>
        private class DayInfo
        {
            private DateTime createTime;
            private double tradeMoney;
            private int tradeOrders;
            /// <summary>
            /// Stored as double, although RetrieveData only adds Int32 values to it.
            /// </summary>
            private double tradeCount;

            public DateTime CreateTime { get => createTime; set => createTime = value; }
            public double TradeMoney { get => tradeMoney; set => tradeMoney = value; }
            public int TradeOrders { get => tradeOrders; set => tradeOrders = value; }
            /// <summary>
            /// Derived from the distinct buyer list rather than stored, so it always agrees with
            /// that list.
            /// </summary>
            public int TradeUsers
            {
                get { return this.TradeUserList.Count; }
            }
            public double TradeCount { get => tradeCount; set => tradeCount = value; }
            /// <summary>
            /// Money per distinct buyer, for example 300 over 3 buyers gives 100. It falls back to
            /// 0 instead of dividing by zero.
            /// </summary>
            public double UserPrice
            {
                get
                {
                    if (this.TradeUsers != 0)
                    {
                        return tradeMoney / TradeUsers;
                    }
                    return 0;
                }
            }

            /// <summary>
            /// Distinct buyer identifiers for the day. Contains is a linear scan, so each row costs
            /// time proportional to that day's buyer count.
            /// </summary>
            public List<string> TradeUserList = new List<string>();
        }

        /// <summary>
        /// Grows in MoveData by prepending or appending days. The bar's Points are set to one of
        /// these lists in rgChartContent_SelectedIndexChanged.
        /// </summary>
        private DataList _chartData = new DataList();

        /// <summary>
        /// Places value labels on every BarItem in a pane. For bars whose base is the X axis, it
        /// remembers each label by its x value so the labels can be removed later.
        /// </summary>
        public class BarItemHandler
        {
            /// <summary>
            /// Key is the bar's x value (here an XDate day). Only labels made in the isHorz branch
            /// are tracked, so RemoveAllBarLabels removes only those.
            /// </summary>
            private Dictionary<double, TextObj> _dictX = new Dictionary<double, TextObj>();

            /// <summary>
            /// 用定制方式创建柱子上的数值标签    
            /// </summary>
            /// <param name="pane">当前要加标签的图表</param>
            /// <param name="isBarCenter">true -- 标签显示在柱子中心    false -- 标签显示在柱子外侧上方</param>
            /// <param name="valueFormat">数值的格式</param>        
            public void MyCreateBarLabels(GraphPane pane, bool isBarCenter, string valueFormat)
            {
                // Uses the font settings from TextObj.Default.
                MyCreateBarLabels(pane, isBarCenter, valueFormat,
                    TextObj.Default.FontFamily, TextObj.Default.FontSize, TextObj.Default.FontColor,
                    TextObj.Default.FontBold, TextObj.Default.FontItalic, TextObj.Default.FontUnderline);
            }

            /// <summary>
            /// 用定制方式创建柱子上的数值标签
            /// </summary>
            /// <param name="pane">当前要加标签的图表</param>
            /// <param name="isBarCenter">true -- 标签显示在柱子中心    false -- 标签显示在柱子外侧上方</param>
            /// <param name="valueFormat">数值的格式</param>
            /// <param name="fontFamily">字体的名称</param>
            /// <param name="fontSize">字体的大小</param>
            /// <param name="fontColor">字体的颜色</param>
            /// <param name="isBold">字体是否是粗体</param>
            /// <param name="isItalic">字体是否是斜体</param>
            /// <param name="isUnderline">字体是否有下划线</param>
            public void MyCreateBarLabels(GraphPane pane, bool isBarCenter, string valueFormat,
                string fontFamily, float fontSize, Color fontColor, bool isBold, bool isItalic, bool isUnderline)
            {
                // True when the bars are based on the X axis. This picks the cached branch, the
                // 90° text and the XY2 frame check below.
                bool isHorz = pane.BarSettings.Base == BarBase.X;

                // Position of the current BarItem among the bar items only. It is passed to
                // BarCenterValue so clustered bars get their own centre, and it grows only after a
                // BarItem.
                int nShiftPos = 0;
                ValueHandler valueHandler = new ValueHandler(pane, true);
                foreach (CurveItem curve in pane.CurveList)
                {
                    BarItem bar = curve as BarItem;
                    if (bar != null)
                    {
                        IPointList pts = curve.Points;
                        Scale scale = curve.ValueAxis(pane).Scale;
                        // Nudge of 1.5% of the value axis span. For a scale of 0 to 1000 it is 15
                        // units, which keeps outside labels off the bar.
                        float del = (float)(scale.Max - scale.Min) * 0.015f;

                        // Get the value handler for this bar item, so we can
                        // get the precise value of each bar value, depending on the
                        // stacking.
                        for (int i = 0; i < pts.Count; i++)
                        {
                            // Get the ValueHandler value info for this bar
                            // base is the cumulative of the stacking values so far
                            double value, basis, low;
                            valueHandler.GetValues(curve, i, out value, out basis, out low);

                            // The x coordinate for the labels is just the
                            // bar center
                            float x = (float)valueHandler.BarCenterValue(bar, bar.GetBarWidth(pane), i, value, nShiftPos);

                            // Format it according to the passed string format
                            string lab = ((isHorz) ? pts[i].Y : pts[i].X).ToString(valueFormat);
                            
                            // The base-axis coordinate, used as the cache key and for the
                            // visibility test.
                            double val = isHorz ? pts[i].X : pts[i].Y;
                            // The y coordinate is half way to the basis
                            float y;
                            if (isBarCenter)
                            {
                                // Centred labels sit midway between low and basis.
                                y = (float)(low + basis) / 2.0f;
                            }
                            else
                            {
                                // nudge the y value just a bit
                                if (low >= 0)
                                    y = (float)low + del;
                                else
                                    y = (float)low - del;
                            }

                            // A value already cached in this pass reuses its first TextObj. That
                            // object keeps the text and position it was created with; only its
                            // visibility and font are reset.
                            TextObj text;
                            if (isHorz)
                            {
                                if (this._dictX.ContainsKey(val))
                                {
                                    text = this._dictX[val];
                                    
                                }
                                else
                                {
                                    text = new TextObj(lab, x, y); ;
                                    this._dictX.Add(val, text);                                    
                                }
                                // Hides labels whose bar lies outside the current x range. This is
                                // why the shift handlers rebuild labels after moving the scale.
                                Scale scaleX = curve.BaseAxis(pane).Scale;
                                text.IsVisible = val >= scaleX.Min && val <= scaleX.Max;
                            }
                            else
                            {
                                // For the other bar base the coordinates are swapped, and the
                                // label is not cached.
                                text = new TextObj(lab, y, x);
                            }

                            text.FontSpec.Family = fontFamily;
                            // Bars drawn against Y2 need their labels in Y2 coordinates, otherwise
                            // they land at the wrong height.
                            text.Location.CoordinateFrame = isHorz && curve.IsY2Axis ? CoordType.AxisXY2Scale : CoordType.AxisXYScale;
                            text.FontSpec.Size = fontSize;
                            text.FontSpec.FontColor = fontColor;
                            text.FontSpec.IsItalic = isItalic;
                            text.FontSpec.IsBold = isBold;
                            text.FontSpec.IsUnderline = isUnderline;
                            // Labels on bars standing on the X axis are turned 90° so long values
                            // fit a narrow bar.
                            text.FontSpec.Angle = (float)(isHorz ? 90 : 0);
                            // Outside labels align to the side facing away from zero, matching the
                            // direction of the del nudge.
                            text.Location.AlignH = isBarCenter ? AlignH.Center : (low >= 0 ? AlignH.Left : AlignH.Right);
                            text.Location.AlignV = AlignV.Center;
                            text.FontSpec.Border.IsVisible = false;
                            text.FontSpec.Fill.IsVisible = false;

                            pane.GraphObjList.Add(text);
                        }
                        // Only BarItems advance the position; other curve types are skipped.
                        nShiftPos++;
                    }
                }
            }

            /// <summary>
            /// 移除所有横柱图的显示值
            /// </summary>
            /// <param name="pane"></param>
            public void RemoveAllBarLabels(GraphPane pane)
            {
                // Clears the cache after removing, so the next MyCreateBarLabels pass creates
                // fresh labels with current values.
                foreach (TextObj text in this._dictX.Values)
                {
                    pane.GraphObjList.Remove(text);
                }
                this._dictX.Clear();
            }
        }

        private BarItemHandler _barItemHandler = new BarItemHandler();
        private string _shopIdent = string.Empty;
        private string _shopType = string.Empty;

        /// <summary>
        /// The shop identifier and type are kept for every later RetrieveData query.
        /// </summary>
        public FrmAnalyseByDay(string shopIdent,string shopType)
        {
            this.InitializeComponent();
            this._shopIdent = shopIdent;
            this._shopType = shopType;
        }

        public DateTime DataMinDate { get => _dataMinDate; set => _dataMinDate = value; }
        public DateTime DataMaxDate { get => _dataMaxDate; set => _dataMaxDate = value; }

        /// <summary>
        /// Order matters. The window already ends at tomorrow, so the right shift starts disabled.
        /// InitData sets the window that InitGraph reads. InitGraph creates the bar that the
        /// selection handler needs in CurveList[0].
        /// </summary>
        private void FrmAnalyseByDay_Load(object sender, EventArgs e)
        {
            this.btnDragRight.Enabled = false;
            this.InitData();
            this.InitGraph();
            this.rgChartContent_SelectedIndexChanged(null, EventArgs.Empty);
        }

        /// <summary>
        /// MoveData runs before the window moves because it reads the old _xAxisMinDate. Labels are
        /// rebuilt after AxisChange so that their visibility uses the new scale.
        /// </summary>
        private void btnDragLeft_Click(object sender, EventArgs e)
        {
            if (!this.btnDragRight.Enabled) this.btnDragRight.Enabled = true;

            MoveData(true);

            GraphPane pane = this.zedGraph1.GraphPane;
            this._xAxisMinDate = this._xAxisMinDate.AddDays(-ONCE_MOVE_DAYS);
            this._xAxisMaxDate = this._xAxisMaxDate.AddDays(-ONCE_MOVE_DAYS);

            pane.XAxis.Scale.Min = new XDate(_xAxisMinDate);
            pane.XAxis.Scale.Max = new XDate(_xAxisMaxDate);
            this.zedGraph1.AxisChange();
            this.zedGraph1.Invalidate();
            this.DoCreateBarLabels();

            // Stops further left shifts at or before the earliest allowed date.
            if (this._xAxisMinDate.CompareTo(MIN_ENABLE_DATE) <= 0) this.btnDragLeft.Enabled = false;
        }

        /// <summary>
        /// Mirror of the left shift, with the same order of steps and a stop at MAX_ENABLE_DATE.
        /// </summary>
        private void btnDragRight_Click(object sender, EventArgs e)
        {
            if (!this.btnDragLeft.Enabled) this.btnDragLeft.Enabled = true;

            MoveData(false);

            GraphPane pane = this.zedGraph1.GraphPane;
            this._xAxisMinDate = this._xAxisMinDate.AddDays(ONCE_MOVE_DAYS);
            this._xAxisMaxDate = this._xAxisMaxDate.AddDays(ONCE_MOVE_DAYS);

            pane.XAxis.Scale.Min = new XDate(_xAxisMinDate);
            pane.XAxis.Scale.Max = new XDate(_xAxisMaxDate);

            this.zedGraph1.AxisChange();
            this.zedGraph1.Invalidate();
            this.DoCreateBarLabels();
            if (this._xAxisMaxDate.CompareTo(MAX_ENABLE_DATE) >= 0) this.btnDragRight.Enabled = false;
        }

        /// <summary>
        /// Arrow keys are handled here, before the focused control sees them. They return true even
        /// when the button is disabled, so they never reach controls such as the radio group.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Right:
                    if (this.btnDragRight.Enabled) this.btnDragRight_Click(this.btnDragRight, EventArgs.Empty);
                    return true;
                case Keys.Left:
                    if (this.btnDragLeft.Enabled) this.btnDragLeft_Click(this.btnDragLeft, EventArgs.Empty);
                    return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Clears the old cached labels before labelling, otherwise the labels for one day would
        /// pile up. Money and per-buyer price allow two decimals; counts show as integers. Any
        /// other index draws no labels.
        /// </summary>
        private void DoCreateBarLabels()
        {
            GraphPane pane = this.zedGraph1.GraphPane;
            this._barItemHandler.RemoveAllBarLabels(pane);
            switch (this.rgChartContent.SelectedIndex)
            {
                case 0:
                    this._barItemHandler.MyCreateBarLabels(pane, false, "0.##");
                    break;
                case 1:
                    this._barItemHandler.MyCreateBarLabels(pane, false, "F0");

                    break;
                case 2:
                    this._barItemHandler.MyCreateBarLabels(pane, false, "F0");
                    break;
                case 3:
                    this._barItemHandler.MyCreateBarLabels(pane, false, "F0");
                    break;
                case 4:
                    this._barItemHandler.MyCreateBarLabels(pane, false, "0.##");
                    break;
            }                
        }

        /// <summary>
        /// Also called from Load with a null sender. It does nothing unless the first curve is a
        /// BarItem, which InitGraph adds.
        /// </summary>
        private void rgChartContent_SelectedIndexChanged(object sender, EventArgs e)
        {
            GraphPane pane = this.zedGraph1.GraphPane;
            BarItem item = pane.CurveList[0] as BarItem;
            if (item == null) return;

            // The title is the radio item's description followed by a per-day unit suffix chosen
            // in the switch.
            string caption = this.rgChartContent.Properties.Items[this.rgChartContent.SelectedIndex].Description;
            switch (this.rgChartContent.SelectedIndex)
            {
                case 0:
                    item.Points = this._chartData.TradeMoney;
                    caption += "(元/天)";
                    break;
                case 1:
                    item.Points = this._chartData.TradeOrders;                    
                    caption += "(笔/天)";
                    break;
                case 2:
                    item.Points = this._chartData.TradeUsers;
                    caption += "(人/天)";
                    break;
                case 3:
                    item.Points = this._chartData.TradeCount;
                    caption += "(个/天)";
                    break;
                case 4:
                    item.Points = this._chartData.UserPrice;
                    caption += "(<元/人>/天)";
                    break;
            }

            pane.Title.Text = caption;

            // AxisChange recomputes the value scale for the newly attached series before the
            // repaint and the label rebuild.
            this.zedGraph1.AxisChange();
            this.zedGraph1.Invalidate();
            this.DoCreateBarLabels();
        }

        /// <summary>
        /// Returns per-day totals for an inclusive CreateTime range, keyed by the date with its
        /// time part removed.
        /// </summary>
        private Dictionary<DateTime, DayInfo> RetrieveData(DateTime dtStart, DateTime dtEnd)
        {
            // BETWEEN includes both ends, so a row stamped exactly at dtEnd, such as midnight of
            // tomorrow, is counted.
            string filter = string.Format("[CreateTime] BETWEEN '{0}' AND '{1}'",
                        dtStart.ToString("yyyy-MM-dd HH:mm:ss"), dtEnd.ToString("yyyy-MM-dd HH:mm:ss"));

            TradeHistory bllTH = new TradeHistory();
            DataTable dtTH = bllTH.GetTradeHistroyDataTable(this._shopIdent,this._shopType, filter);
            // Sorting the view ascending means days are first met, and added to the result, in
            // date order.
            dtTH.DefaultView.Sort = "[CreateTime] ASC";

            Dictionary<DateTime, DayInfo> result = new Dictionary<DateTime, DayInfo>();
            foreach (DataRowView row in dtTH.DefaultView)
            {
                // Rows without a CreateTime become MinValue and are skipped on the next line.
                DateTime createDate = row["CreateTime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["CreateTime"]).Date;
                if (createDate == DateTime.MinValue) continue;

                DayInfo info;
                if (result.ContainsKey(createDate))
                {
                    info = result[createDate];
                }
                else
                {
                    info = new DayInfo();
                    info.CreateTime = createDate;
                    result.Add(createDate, info);
                }

                // Each row counts as one order. For example, two rows on one day with cash 10 and
                // 20, the same buyer, and goods 1 and 2 give 2 orders, money 30, 1 buyer, 3 goods
                // and a per-buyer price of 30.
                info.TradeOrders += 1;
                // A null TotalCash counts as 0.
                info.TradeMoney += row["TotalCash"] == DBNull.Value ? 0d : Convert.ToDouble(row["TotalCash"]);
                string iidentity = row["BuyerIdent"] == DBNull.Value ? "" : row["BuyerIdent"].ToString();
                // A buyer counts once per day however many orders they place. Rows with a null
                // BuyerIdent all count as one buyer under "".
                if (!info.TradeUserList.Contains(iidentity)) info.TradeUserList.Add(iidentity);
                // A null GoodsAmount counts as 0.
                info.TradeCount += row["GoodsAmount"] == DBNull.Value ? 0 : Convert.ToInt32(row["GoodsAmount"]);
            }

            return result;
        }

        /// <summary>
        /// Before the window moves, checks whether the next shift would pass the fetched span and,
        /// if so, queries more days into _chartData.
        /// </summary>
        private void MoveData(bool isToLeft)
        {
            bool isNewData = false;
            DateTime dtStart = DateTime.MinValue;
            DateTime dtEnd = DateTime.MinValue;

            if (isToLeft)
            {
                // Example: with the window starting Feb 16 and DataMinDate Feb 16, the new min
                // would be Feb 1, which is ≤ Feb 16. Days Jan 17 to Feb 16 are then fetched, and
                // DataMinDate becomes Jan 17.
                DateTime newMinDate = this._xAxisMinDate.AddDays(-ONCE_MOVE_DAYS);
                if (newMinDate.CompareTo(this.DataMinDate) <= 0)
                {
                    isNewData = true;
                    dtStart = this._xAxisMinDate.AddDays(-(ONCE_MOVE_DAYS * 2));
                    dtEnd = this.DataMinDate;
                    this.DataMinDate = dtStart;
                }
            }
            else
            {
                if (this._xAxisMinDate.AddDays(ONCE_MOVE_DAYS).CompareTo(this.DataMaxDate) >= 0)
                {
                    isNewData = true;
                    dtStart = this._xAxisMaxDate.AddDays(ONCE_MOVE_DAYS * 2);
                    dtEnd = this.DataMaxDate;
                    this.DataMaxDate = dtEnd;
                }
            }


            if (isNewData)
            {
                var data = RetrieveData(dtStart, dtEnd);
                // The date bounds were already updated above, so an empty span is not queried
                // again on the next shift.
                if (data.Count == 0) return;
                if (isToLeft)
                {
                    // New days are collected first and inserted as one block at index 0, so the
                    // earlier days come before the ones already loaded.
                    DataList dlist = new DataList();
                    foreach (var info in data.Values)
                    {
                        double x = new XDate(info.CreateTime);
                        dlist.TradeCount.Add(new PointPair(x, info.TradeCount));
                        dlist.TradeMoney.Add(new PointPair(x, info.TradeMoney));
                        dlist.TradeOrders.Add(new PointPair(x, info.TradeOrders));
                        dlist.TradeUsers.Add(new PointPair(x, info.TradeUsers));
                        dlist.UserPrice.Add(new PointPair(x, info.UserPrice));
                    }

                    this._chartData.TradeCount.InsertRange(0, dlist.TradeCount);
                    this._chartData.TradeMoney.InsertRange(0, dlist.TradeMoney);
                    this._chartData.TradeOrders.InsertRange(0, dlist.TradeOrders);
                    this._chartData.TradeUsers.InsertRange(0, dlist.TradeUsers);
                    this._chartData.UserPrice.InsertRange(0, dlist.UserPrice);
                }
                else
                {
                    DataList dlist = new DataList();
                    foreach (var info in data.Values)
                    {
                        double x = new XDate(info.CreateTime);
                        dlist.TradeCount.Add(new PointPair(x, info.TradeCount));
                        dlist.TradeMoney.Add(new PointPair(x, info.TradeMoney));
                        dlist.TradeOrders.Add(new PointPair(x, info.TradeOrders));
                        dlist.TradeUsers.Add(new PointPair(x, info.TradeUsers));
                        dlist.UserPrice.Add(new PointPair(x, info.UserPrice));

                    }

                    // New days are appended after the ones already loaded.
                    this._chartData.TradeCount.AddRange(dlist.TradeCount);
                    this._chartData.TradeMoney.AddRange(dlist.TradeMoney);
                    this._chartData.TradeOrders.AddRange(dlist.TradeOrders);
                    this._chartData.TradeUsers.AddRange(dlist.TradeUsers);
                    this._chartData.UserPrice.AddRange(dlist.UserPrice);
                }
            }
        }

        /// <summary>
        /// Sets the data span and the window to the same month. For example, if today is March 15,
        /// the span runs from Feb 16 to March 16, so today's trades are included.
        /// </summary>
        private void InitData()
        {
            DateTime maxDate = DateTime.Today.AddDays(1);
            DateTime minDate = maxDate.AddMonths(-1);
            this.DataMinDate = minDate;
            this.DataMaxDate = maxDate;
            this._xAxisMinDate = this.DataMinDate;
            this._xAxisMaxDate = this.DataMaxDate;            

            Dictionary<DateTime, DayInfo> data = RetrieveData(minDate, maxDate);
            
            foreach (var info in data.Values)
            {
                double x = new XDate(info.CreateTime);
                this._chartData.TradeCount.Add(new PointPair(x, info.TradeCount));
                this._chartData.TradeMoney.Add(new PointPair(x, info.TradeMoney));
                this._chartData.TradeOrders.Add(new PointPair(x, info.TradeOrders));
                this._chartData.TradeUsers.Add(new PointPair(x, info.TradeUsers));
                this._chartData.UserPrice.Add(new PointPair(x, info.UserPrice));
            }
        }

        /// <summary>
        /// Builds one bar item with no points, later filled by the selection handler. It sets a
        /// day-based date axis and turns off zoom and pan, so the window moves only through the
        /// shift handlers, which keep _xAxisMinDate and _xAxisMaxDate matching the scale.
        /// </summary>
        private void InitGraph()
        {
            ZedGraphControl zgc = this.zedGraph1;
            GraphPane pane = zgc.GraphPane;

            pane.XAxis.Title.Text = "日期";
            pane.YAxis.Title.Text = "值";
            pane.XAxis.Title.IsVisible = false;
            pane.YAxis.Title.IsVisible = false;
            //Generate a red bar with "Curve 1" in the legend
            BarItem myBar = pane.AddBar("Curve 1", null, null, Color.IndianRed);
            myBar.Bar.Border.IsVisible = true;

            // Major ticks sit between labels, so each date label falls under its bar rather than
            // on a tick.
            pane.XAxis.MajorTic.IsBetweenLabels = true;

            // Set the XAxis to date type
            pane.XAxis.Type = AxisType.Date;

            pane.XAxis.Scale.Min = new XDate(this._xAxisMinDate);
            pane.XAxis.Scale.Max = new XDate(this._xAxisMaxDate);
            // A minor tick every day and a major tick with a label every 2 days, shown as
            // month-day.
            pane.XAxis.Scale.MinorStep = 1;
            pane.XAxis.Scale.MinorUnit = DateUnit.Day;
            pane.XAxis.Scale.MajorStep = 2;
            pane.XAxis.Scale.MajorUnit = DateUnit.Day;
            pane.XAxis.Scale.Format="MM-dd";

            // Fill the axis area with a gradient
            pane.Chart.Fill = new Fill(Color.Transparent, Color.LightSkyBlue, 45.0f);

            // Fill the axis area with a gradient
            pane.Fill = new Fill(Color.White, Color.FromArgb(220, 220, 255), 45.0f);

            pane.Legend.IsVisible = false;
            pane.Margin.All = 3.0f;
            // 标题往上提一点，目的是将0元的线显示在中间（在XPTable中此时的滚动条不显示）
            pane.Margin.Top = 10.0f;

            // Fonts scale with the pane's size when the form is resized.
            pane.IsFontsScaled = true;
            pane.XAxis.MajorTic.IsOutside = false;
            pane.XAxis.MinorTic.IsOutside = false;
            pane.YAxis.MajorTic.IsOutside = false;
            pane.YAxis.MinorTic.IsOutside = false;
            
            zgc.IsShowCursorValues = false;//如果是 true ,则显示鼠标所在点的坐标
            zgc.IsShowPointValues = true;//显示点的坐标值
            zgc.IsEnableZoom = false;     // 垂直都可以缩放;
            zgc.IsEnableHZoom = false;// 左右可以缩放;
            zgc.IsEnableVZoom = false;//上下可以缩放;
            zgc.IsEnableSelection = false; //是否启用拉框放大设置   
            zgc.IsEnableHPan = false; //拖动
            zgc.IsEnableVPan = false;//拖动
        }
    }
}
