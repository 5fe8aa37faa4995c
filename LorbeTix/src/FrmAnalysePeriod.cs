/*
 * Hourly order analysis. Search loads the shop's trade history for the chosen dates and folds it
 * into a fixed 24-row table, one row per hour of CreateTime, holding order count, summed TotalCash
 * and distinct BuyerIdent count. It runs on load and on each search click. The constructor sets
 * the default range before load.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace LorbeTix
{
    /// <summary>
    /// 时段分析：按下单时间的小时（0-23点）统计所选日期内的订单数、成交金额和买家数
    /// </summary>
    public class FrmAnalysePeriod : BaseForm
    {
        private string _shopIdent = string.Empty;
        private string _shopType = string.Empty;

        private System.ComponentModel.IContainer components = null;
        private DateTimePicker dtFromDate;
        private DateTimePicker dtToDate;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private DataGridView dgvAnalyse;

        public FrmAnalysePeriod(string shopIdent, string shopType)
        {
            InitializeComponent();
            _shopIdent = shopIdent;
            _shopType = shopType;
            // Default range covers the last month through today.
            dtFromDate.Value = DateTime.Today.AddMonths(-1);
            dtToDate.Value = DateTime.Today;
        }

        private void FrmAnalysePeriod_Load(object sender, EventArgs e)
        {
            Search();
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            Search();
        }

        private void Search()
        {
            // The range is from midnight of the start date to midnight after the end date, so the
            // whole end day is included. With BETWEEN, an order stamped exactly at that next
            // midnight also counts.
            String sql = string.Format("[CreateTime] BETWEEN '{0}' AND '{1}'",
                dtFromDate.Value.Date.ToString("yyyy-MM-dd HH:mm:ss"),
                dtToDate.Value.Date.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss"));
            DataTable dt = new Garroren.BLL.TradeHistory().GetTradeHistroyDataTable(_shopIdent, _shopType, sql);

            DataTable result = new DataTable();
            result.Columns.Add("时段", typeof(string));
            result.Columns.Add("订单数", typeof(int));
            result.Columns.Add("成交金额", typeof(double));
            result.Columns.Add("买家数", typeof(int));
            List<string>[] buyers = new List<string>[24];
            for (int h = 0; h < 24; h++)
            {
                // The row index equals the hour, which lets Rows[hour] find the bucket; h = 7
                // gives the label "07:00-07:59".
                result.Rows.Add(string.Format("{0:00}:00-{0:00}:59", h), 0, 0d, 0);
                buyers[h] = new List<string>();
            }
            foreach (DataRow dr in dt.Rows)
            {
                // Orders without CreateTime are skipped entirely and count nowhere.
                if (dr["CreateTime"] == DBNull.Value) continue;
                int hour = Convert.ToDateTime(dr["CreateTime"]).Hour;
                DataRow row = result.Rows[hour];
                row["订单数"] = (int)row["订单数"] + 1;
                // A missing TotalCash adds 0 while the order is still counted.
                row["成交金额"] = (double)row["成交金额"] + (dr["TotalCash"] == DBNull.Value ? 0 : Convert.ToDouble(dr["TotalCash"]));
                // A missing buyer becomes "", so all such orders in one hour count as a single
                // buyer. A buyer seen in two hours counts once in each.
                string buyerName = dr["BuyerIdent"] == DBNull.Value ? "" : dr["BuyerIdent"].ToString();
                if (!buyers[hour].Contains(buyerName))
                {
                    buyers[hour].Add(buyerName);
                    row["买家数"] = buyers[hour].Count;
                }
            }
            dgvAnalyse.DataSource = result;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.dtFromDate = new System.Windows.Forms.DateTimePicker();
            this.dtToDate = new System.Windows.Forms.DateTimePicker();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.dgvAnalyse = new System.Windows.Forms.DataGridView();
            this.SuspendLayout();
            // 
            // dtFromDate / dtToDate
            // 
            this.dtFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtFromDate.Location = new System.Drawing.Point(12, 12);
            this.dtFromDate.Name = "dtFromDate";
            this.dtFromDate.Size = new System.Drawing.Size(120, 21);
            this.dtToDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtToDate.Location = new System.Drawing.Point(140, 12);
            this.dtToDate.Name = "dtToDate";
            this.dtToDate.Size = new System.Drawing.Size(120, 21);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(270, 11);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.Text = "查询";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // dgvAnalyse
            // 
            this.dgvAnalyse.AllowUserToAddRows = false;
            this.dgvAnalyse.AllowUserToDeleteRows = false;
            this.dgvAnalyse.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvAnalyse.Location = new System.Drawing.Point(12, 44);
            this.dgvAnalyse.Name = "dgvAnalyse";
            this.dgvAnalyse.ReadOnly = true;
            this.dgvAnalyse.Size = new System.Drawing.Size(560, 500);
            // 
            // FrmAnalysePeriod
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 556);
            this.Controls.Add(this.dtFromDate);
            this.Controls.Add(this.dtToDate);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.dgvAnalyse);
            this.Name = "FrmAnalysePeriod";
            this.Text = "时段分析";
            this.Load += new System.EventHandler(this.FrmAnalysePeriod_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
