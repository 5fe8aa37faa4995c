/*
 * Shows history orders in a read-only grid. While the window is open it publishes itself through a
 * static Instance, so other code can call RefreshList on it. The constructor sets Instance and
 * FormClosed clears it.
 */
using System;
using System.Windows.Forms;
using LorbeTix.DAL;

namespace LorbeTix
{
    /// <summary>
    /// 淘宝历史订单：列出下载到本地的历史订单；打开期间 Instance 指向本窗口，下载历史订单后据此刷新
    /// </summary>
    public class FrmTBOrderHistory : BaseForm
    {
        private static FrmTBOrderHistory _instance;

        private System.ComponentModel.IContainer components = null;
        private DataGridView dgvOrders;

        /// <summary>
        /// 打开着的历史订单窗口，未打开时为 null
        /// </summary>
        public static FrmTBOrderHistory Instance
        {
            get { return _instance; }
        }

        public FrmTBOrderHistory()
        {
            InitializeComponent();
            // A second window replaces the first here, and closing either one sets Instance back
            // to null.
            _instance = this;
        }

        /// <summary>
        /// 重新读入指定日期范围内创建的历史订单
        /// </summary>
        public void RefreshList(DateTime startDate, DateTime endDate)
        {
            // The end bound is midnight of the day after endDate, with its time part dropped, so
            // the whole end day is included. The start keeps only its date part through the
            // format. The #...# marks delimit date literals in the filter expression.
            string condition = string.Format("[订单创建时间] >= #{0:yyyy-MM-dd}# AND [订单创建时间] < #{1:yyyy-MM-dd}#", startDate, endDate.Date.AddDays(1));
            dgvOrders.DataSource = new TBOrderListHistory().GetAllOrders(condition);
        }

        private void FrmTBOrderHistory_FormClosed(object sender, FormClosedEventArgs e)
        {
            _instance = null;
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
            this.dgvOrders = new System.Windows.Forms.DataGridView();
            this.SuspendLayout();
            // 
            // dgvOrders
            // 
            this.dgvOrders.AllowUserToAddRows = false;
            this.dgvOrders.AllowUserToDeleteRows = false;
            this.dgvOrders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvOrders.Name = "dgvOrders";
            this.dgvOrders.ReadOnly = true;
            this.dgvOrders.TabIndex = 0;
            // 
            // FrmTBOrderHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 560);
            this.Controls.Add(this.dgvOrders);
            this.Name = "FrmTBOrderHistory";
            this.Text = "淘宝历史订单";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmTBOrderHistory_FormClosed);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
