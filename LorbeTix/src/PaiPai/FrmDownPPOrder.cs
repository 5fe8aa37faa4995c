/*
 * Runs a dialog where the user picks a shop, an order status and a creation-time window, and turns
 * these into the StartCreated, EndCreated, StatusList and LoginInfo properties that the caller
 * reads once the dialog returns OK. On load, InitForm fills the shop list, builds the hour lists
 * and restores the last window and status from a per-user ini file; the load handler then limits
 * the date pickers to about three months back. The window comes either from a preset radio group
 * or from custom date-and-hour pickers, and their change handlers keep the two modes exclusive.
 * btnOK_Click checks the input, writes the choices back to the ini file and calls ApiModeDownload_
 * to fill the outputs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using LorbeTix.Biz;

using Garroren.Utility;
using Garroren.Model;
using Garroren.BLL;

using DevExpress.XtraEditors;

namespace LorbeTix.PaiPai
{
    public partial class FrmDownPPOrder : BaseForm
    {
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Per-user settings file; section PP_Download_Order holds Download_Period (either "h" plus
        /// a span in hours, or a preset radio index) and Order_Status (a status code).
        /// </summary>
        private string _configFile = System.IO.Path.Combine(LorbeTix.Biz.UserService.GetUserDataDir(LorbeTix.Biz.UserService.LoginUser), "setting.ini");

        /// <summary>
        /// Code of the status chosen in the last btnOK_Click; it is both saved to the ini file and
        /// passed to ApiModeDownload_.
        /// </summary>
        private string _orderStatus;

        /// <summary>
        /// Platform status strings filled by ApiModeDownload_. Entries are appended, so the list
        /// only holds one run's values if the caller supplies a fresh or empty list.
        /// </summary>
        private List<string> _statusList = new List<string>();
        public List<string> StatusList
        {
            get { return _statusList; }
            set { _statusList = value; }
        }

        public DateTime? StartCreated { get; set; }
        public DateTime? EndCreated { get; set; }
        /// <summary>
        /// Read as input to preselect a shop in InitForm, and replaced in btnOK_Click by the shop
        /// actually chosen.
        /// </summary>
        public LorbeTix.Data.LoginInfo LoginInfo { get; set; }

        public FrmDownPPOrder()
        {
            InitializeComponent();
        }

        private void FrmDownPPOrder_Load(object sender, EventArgs e)
        {
            InitForm();

            DateTime dtNow = TBApi.TaoBaoTime;

            // Both pickers reject dates more than three months before the TBApi.TaoBaoTime value.
            this.dtFromDate.Properties.MinValue = dtNow.AddMonths(-3);
            this.dtFromDate.Properties.MaxValue = dtNow;

            this.dtToDate.Properties.MinValue = dtNow.AddMonths(-3);
            // At 23:xx the end is rounded up to 00:00 of the next day, as InitForm does, so the
            // end maximum must reach that next date.
            if (dtNow.Hour == 23)
                this.dtToDate.Properties.MaxValue = dtNow.Date.AddDays(1);
            else
                this.dtToDate.Properties.MaxValue = dtNow;
        }

        private void InitForm()
        {
            // Only logged-in users with IsPaiPai set are offered as shops.
            List<LorbeTix.Data.LoginInfo> users = UserService.LoginUsers.FindAll(delegate(LorbeTix.Data.LoginInfo o) { return o.IsPaiPai; });
            foreach (LorbeTix.Data.LoginInfo loginInfo in users)
                this.cmbShops.Properties.Items.Add(loginInfo);

            if (LoginInfo != null)
            {
                this.cmbShops.SelectedItem = LoginInfo;
            }
            else
            {
                this.cmbShops.SelectedIndex = 0;
            }

            InitHoursComboBox(this.cmbFromTime);
            InitHoursComboBox(this.cmbToTime);



            DateTime dtNow = DateTime.Now;
            this.dtFromDate.DateTime = dtNow.AddMonths(-3);
            // The hour combos are built so that item i shows hour i, which lets SelectedIndex be
            // used directly as the hour.
            this.cmbFromTime.SelectedIndex = dtNow.Hour;
            // The end time is the next whole hour after now. At 23:xx the index would be 24, which
            // does not exist, so it wraps to 00:00 on the next day.
            if (dtNow.Hour == 23)
            {
                this.dtToDate.DateTime = dtNow.AddDays(1);
                this.cmbToTime.SelectedIndex = 0;
            }
            else
            {
                this.dtToDate.DateTime = dtNow;
                this.cmbToTime.SelectedIndex = dtNow.Hour + 1;
            }


            cmbOrderStatus.Properties.Items.Add(new LorbeTix.Helper.CodeNameListItem("ALL", "全部"));
            cmbOrderStatus.Properties.Items.Add(new LorbeTix.Helper.CodeNameListItem("ALL_PAID", "买家都已付款"));
            cmbOrderStatus.Properties.Items.Add(new LorbeTix.Helper.CodeNameListItem("NOT_PAID", "未付款"));
            cmbOrderStatus.Properties.Items.Add(new LorbeTix.Helper.CodeNameListItem("PAID", "买家已付款"));
            cmbOrderStatus.Properties.Items.Add(new LorbeTix.Helper.CodeNameListItem("NOT_SEND", "待付款和待发货"));
            cmbOrderStatus.Properties.Items.Add(new LorbeTix.Helper.CodeNameListItem("SEND", "已发货"));
            cmbOrderStatus.Properties.Items.Add(new LorbeTix.Helper.CodeNameListItem("DROP", "交易关闭"));
            cmbOrderStatus.Properties.Items.Add(new LorbeTix.Helper.CodeNameListItem("SUCCESS", "交易成功"));

            // Default is ALL_PAID; setting it fires cmbOrderStatus_SelectedIndexChanged, which
            // fills the description label. The saved status further down may replace it.
            this.cmbOrderStatus.SelectedIndex = 1;

            string downloadPeriod = IniAccess.GetString(_configFile, "PP_Download_Order", "Download_Period", "");
            if (downloadPeriod.Length == 0)
            {
                // Checking custom fires rdoCustomDate_CheckedChanged, which clears the preset
                // radio group.
                this.rdoCustomDate.Checked = true;
            }
            else if(downloadPeriod.Length >0)
            {
                // A saved value of "h" plus hours restores the span of the last custom range,
                // counted back from the current end time. Any parse failure leaves the defaults in
                // place.
                if (downloadPeriod[0] == 'h')
                {
                    this.rdoCustomDate.Checked = true;
                    try
                    {
                        string hour = downloadPeriod.Substring(1);
                        int intHoue = Convert.ToInt32(hour);
                        if (intHoue > 0) 
                        {
                            // Splits the span into days and leftover hours. Example: "h50" gives 2
                            // days and 2 hours.
                            int intToTime = intHoue % 24;
                            int intDays = intHoue / 24;


                            // From-hour = to-hour minus leftover hours, wrapping past midnight.
                            // Example: to-hour 15 and 2 hours gives 13.
                            if (intToTime <= this.cmbToTime.SelectedIndex)
                            {
                                this.cmbFromTime.SelectedIndex = this.cmbToTime.SelectedIndex - intToTime;
                            }
                            else
                            {
                                // Example: to-hour 1 and 2 hours gives 24-(2-1)=23, which falls on
                                // the previous day.
                                this.cmbFromTime.SelectedIndex = 24 - (intToTime - this.cmbToTime.SelectedIndex);
                            }
                            // A from-hour later than the to-hour means the start crossed midnight,
                            // so one more day is subtracted. For the 23-to-1 case: 3 days back at
                            // 23:00 to today at 01:00 is 72-23+1 = 50 hours, matching "h50".
                            if (this.cmbFromTime.SelectedIndex > this.cmbToTime.SelectedIndex)
                            {
                                intDays++;
                            }

                            this.dtFromDate.DateTime = this.dtToDate.DateTime.Date.AddDays(intDays * -1);
                        }

                    }
                    catch
                    { }
                }
                else
                {
                    try
                    {
                        // Selecting a preset fires rgDatePeriod_SelectedIndexChanged, which
                        // recomputes both ends from the current time. If the saved value is not a
                        // number, it falls back to custom.
                        this.rgDatePeriod.SelectedIndex = Convert.ToInt32(downloadPeriod);
                    }
                    catch
                    {
                        this.rdoCustomDate.Checked = true;
                    }
                }
            }


            string strOrderStatus = IniAccess.GetString(_configFile, "PP_Download_Order", "Order_Status", "ALL_PAID");


            // Looks up the saved status code among the combo items. If no item matches, the
            // ALL_PAID default chosen above stays.
            for (int i = 0; i < this.cmbOrderStatus.Properties.Items.Count; i++)
            {
                LorbeTix.Helper.CodeNameListItem s = this.cmbOrderStatus.Properties.Items[i] as LorbeTix.Helper.CodeNameListItem;
                if (s.Code == strOrderStatus)
                {
                    this.cmbOrderStatus.SelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// Adds 24 items, "00:00" to "23:00", so index and hour always match.
        /// </summary>
        private void InitHoursComboBox(ComboBoxEdit cmd)
        {
            for (int i = 0; i < 24; i++)
            {
                if (i < 10)
                {
                    cmd.Properties.Items.Add( string.Format("0{0}:00",i));
                }
                else
                {
                    cmd.Properties.Items.Add(string.Format("{0}:00", i));
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Besides checking that a shop is selected, this makes sure the item is a LoginInfo
            // before it is cast.
            if (this.cmbShops.SelectedIndex == -1 || !(this.cmbShops.SelectedItem is LorbeTix.Data.LoginInfo))
            {
                LorbeTix.Helper.UIHelper.ShowMessage("必须选择一个店铺。");
                return;
            }

            LoginInfo = this.cmbShops.SelectedItem as LorbeTix.Data.LoginInfo;

            if (this.cmbOrderStatus.SelectedIndex == -1)
            {
                LorbeTix.Helper.UIHelper.ShowMessage("请选择订单状态。");
                return;
            }

            // The end must be strictly after the start: an earlier date fails, and so does the
            // same date with an end hour at or before the start hour.
            if (this.dtToDate.DateTime.Date < this.dtFromDate.DateTime.Date
            || (this.dtToDate.DateTime.Date.Equals(this.dtFromDate.DateTime.Date) && this.cmbToTime.SelectedIndex <= this.cmbFromTime.SelectedIndex))
            {
                LorbeTix.Helper.UIHelper.ShowMessage("结束时间必须大于开始时间。");
                return;
            }

            try
            {
                // 记录时间
                if (this.rdoCustomDate.Checked)
                {
                    try
                    {
                        int intHours = 0;
                        if (!this.dtToDate.DateTime.Date.Equals(this.dtFromDate.DateTime.Date))
                        {
                            // Whole-day difference in hours. Example: from day D 13:00 to D+2
                            // 15:00 gives 48 here, then 48+15-13 = 50, saved as "h50", which
                            // InitForm turns back into the same span.
                            intHours = (int)this.dtToDate.DateTime.Date.Subtract(this.dtFromDate.DateTime.Date).TotalHours;
                        }
                        intHours = intHours + this.cmbToTime.SelectedIndex - this.cmbFromTime.SelectedIndex;
                        IniAccess.WriteString(_configFile , "PP_Download_Order", "Download_Period", "h" + intHours);
                    }
                    catch
                    { }
                }
                else
                {
                    // Presets are saved by their radio index (0 to 5), which InitForm restores by
                    // number.
                    IniAccess.WriteString(_configFile, "PP_Download_Order", "Download_Period", this.rgDatePeriod.SelectedIndex.ToString());
                }

                // Disables the OK button for the rest of the run.
                SetpTo(1);
                LorbeTix.Helper.CodeNameListItem s = this.cmbOrderStatus.SelectedItem as LorbeTix.Helper.CodeNameListItem;
                _orderStatus = s.Code;

                string orderStatus = s.Code;
                if (orderStatus == "ALL_PAID")
                    orderStatus = "NOT_SEND";

                IniAccess.WriteString(_configFile, "PP_Download_Order", "Order_Status", _orderStatus);
                ApiModeDownload_(_orderStatus);
                // Setting DialogResult closes a modally shown form and tells the caller that the
                // output properties are filled.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Step 0 enables the OK button and step 1 disables it; any other value leaves it as it is.
        /// </summary>
        private void SetpTo(int setp)
        {
            switch (setp)
            {
                case 0:
                    this.btnOK.Enabled = true;
                    break;
                case 1:
                    this.btnOK.Enabled = false;
                    break;
            }
        }

        private void ApiModeDownload_(string orderStatus)
        {
            // Builds each end from the picker's "yyyy-MM-dd" text and the hour item's "HH:00"
            // text, for example "2020-01-05 13:00", parsed with the current culture.
            StartCreated = DateTime.Parse(this.dtFromDate.Text + " " + this.cmbFromTime.Text);
            EndCreated = DateTime.Parse(this.dtToDate.Text + " " + this.cmbToTime.Text);;

            // Maps a status code to platform statuses. ALL_PAID and NOT_SEND both give
            // waiting-for-payment plus waiting-for-delivery. ALL matches no branch and adds
            // nothing.
            if (orderStatus == "ALL_PAID" || orderStatus == "NOT_SEND")
            {
                this.StatusList.Add("DS_WAIT_BUYER_PAY");
                this.StatusList.Add("DS_WAIT_SELLER_DELIVERY");
            }
            else if (orderStatus == "NOT_PAID")
                this.StatusList.Add("DS_WAIT_BUYER_PAY");
            else if (orderStatus == "PAID")
                this.StatusList.Add("DS_WAIT_SELLER_DELIVERY");
            else if (orderStatus == "SEND")
                this.StatusList.Add("DS_WAIT_BUYER_RECEIVE");
            else if (orderStatus == "DROP")
            {
                this.StatusList.Add("DS_DEAL_CANCELLED");
                this.StatusList.Add("DS_CLOSED");
            }
            else if (orderStatus == "SUCCESS")
            {
                this.StatusList.Add("DS_DEAL_END_NORMAL");
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void rgDatePeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index -1 comes from rdoCustomDate_CheckedChanged clearing the group, and is ignored
            // so that the custom dates stay untouched.
            if (this.rgDatePeriod.SelectedIndex == -1)
                return;

            // Unchecking custom fires its handler; because a preset is now selected, it does not
            // check custom again.
            this.rdoCustomDate.Checked = false;

            DateTime dtNow = DateTime.Now;

            if (dtNow.Hour == 23)
            {
                this.dtToDate.DateTime = dtNow.AddDays(1);
                this.cmbToTime.SelectedIndex = 0;
            }
            else
            {
                this.dtToDate.DateTime = dtNow;
                this.cmbToTime.SelectedIndex = dtNow.Hour + 1;
            }

            // Each preset sets only the start date. The start hour stays as it is, and the end is
            // always the next whole hour after now, as computed above.
            switch (rgDatePeriod.SelectedIndex)
            {
                case 0: // 三个月
                    this.dtFromDate.DateTime = dtNow.AddMonths(-3);
                    break;
                case 1: // 两个月
                    this.dtFromDate.DateTime = dtNow.AddMonths(-2);
                    break;
                case 2: // 一个月
                    this.dtFromDate.DateTime = dtNow.AddMonths(-1);
                    break;
                case 3: // 近两周
                    this.dtFromDate.DateTime = dtNow.AddDays(-14);
                    break;
                case 4: // 近一周
                    this.dtFromDate.DateTime = dtNow.AddDays(-7);
                    break;
                case 5: // 近三天
                    this.dtFromDate.DateTime = dtNow.AddDays(-3);
                    break;
            }
        }

        private void rdoCustomDate_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the two modes exclusive. If custom is unchecked while no preset is selected,
            // it is checked again, so one mode is always active.
            if (this.rdoCustomDate.Checked)
                this.rgDatePeriod.SelectedIndex = -1;
            else
            {
                if(rgDatePeriod.SelectedIndex==-1)
                    this.rdoCustomDate.Checked = true;
            }
        }

        private void lnkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FrmStatusNote frmStatusNote = new FrmStatusNote();
            frmStatusNote.StartPosition = FormStartPosition.CenterParent;
            // Places the status-notes dialog at the screen position of the help link.
            frmStatusNote.Location = this.PointToScreen(this.lnkHelp.Location);
            frmStatusNote.ShowDialog();
        }

        private void cmbOrderStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The label explains the selected status; a code with no case here leaves the previous
            // text shown.
            LorbeTix.Helper.CodeNameListItem s = this.cmbOrderStatus.SelectedItem as LorbeTix.Helper.CodeNameListItem;
            if (s != null)
            {
                switch (s.Code)
                {
                    case "ALL":
                        this.lblStatusDesc.Text = string.Format("{0} 是指 {1}", s.Name, "全部状态的订单");
                        break;
                    case "ALL_PAID":
                        this.lblStatusDesc.Text = string.Format("{0} 是指 {1}", s.Name, "同一买家的所有订单已付款（买家没有未付款的订单）");
                        break;
                    case "PAY_COD":
                        this.lblStatusDesc.Text = string.Format("{0} 是指 {1}", s.Name, "买家物流状态为买家已确认，等待发货的订单（货到付款），（没有未确认的订单）");
                        break;
                    case "NOT_PAID":
                        this.lblStatusDesc.Text = string.Format("{0} 是指 {1}", s.Name, "买家没付款的订单（可能买家有部分已付款的订单）");
                        break;
                    case "PAID":
                        this.lblStatusDesc.Text = string.Format("{0} 是指 {1}", s.Name, "同一买家的已付款的订单 （不包含买家未付款订单）");
                        break;
                    case "NOT_SEND":
                        this.lblStatusDesc.Text = string.Format("{0} 是指 {1}", s.Name, "买家没付款或者没发货的订单（没付款和买家已付款的集合）");
                        break;
                    case "SEND":
                        this.lblStatusDesc.Text = string.Format("{0} 是指 {1}", s.Name, "淘打中完成发货或淘宝中交易状态为“发货成功”的订单");
                        break;
                    case "DROP":
                        this.lblStatusDesc.Text = string.Format("{0} 是指 {1}", s.Name, "所有交易状态为“交易关闭”的订单");
                        break;
                    case "SUCCESS":
                        this.lblStatusDesc.Text = string.Format("{0} 是指 {1}", s.Name, "所有交易状态为“交易成功”的订单");
                        break;
                }
            }
        }
    }
}
