/*
 * Collects the settings for one order download as a dialog: order status, a time window, a price
 * option and a dealer flag. It returns them through public properties and does not download
 * anything itself. On load it sets date bounds, fills the combos and restores the last choices
 * from a per-user INI file. The preset period group and the custom-date check box drive each other
 * through their change handlers. Clicking OK checks the window, writes the choices back and sets
 * DialogResult to OK so the caller can read the properties.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LorbeTix.Biz;
using LorbeTix.Data;
using LorbeTix.Helper;
using log4net;
using Garroren.Utility;

namespace LorbeTix.PaiPai
{
    public partial class FrmDownFXOrder : BaseForm
    {

        /// <summary>
        /// Per-user INI file; every setting below is kept under the FX_Download_Order section.
        /// </summary>
        string _configFile = Path.Combine(UserService.GetUserDataDir(UserService.LoginUser), "setting.ini");
        public FrmDownFXOrder()
        {
            InitializeComponent();
            // The lists are created here so callers never get null; ApiModeDownload appends to
            // them.
            this.StatusList = new List<string>();
            this.StatusIntList = new List<long>();
        }


        /// <summary>
        /// 选择的状态列表
        /// </summary>
        public List<string> StatusList { get; set; }

        /// <summary>
        /// Filled instead of StatusList when the dealer box is checked; it gets 0 for the ALL
        /// choice and 7 for WAIT_SELLER_SEND_GOODS.
        /// </summary>
        public List<long> StatusIntList { get; set; }

        /// <summary>
        /// Both times are built from the date editor text and the hour combo when OK is clicked;
        /// they stay null if the dialog is closed another way.
        /// </summary>
        public DateTime? StartCreated { get; set; }

        public DateTime? EndCreated { get; set; }

        public LoginInfo LoginInfo { private get; set; }


        /// <summary>
        /// 订单价格使用类型
        /// </summary>
        public int PriceUse { get; set; }

        /// <summary>
        /// Read live from the check box, so it gives the box state at the moment the caller asks.
        /// </summary>
        public bool IsDealer
        {
            get { return chkIsDealer.Checked; }
        }

        private void FrmDownFXOrder_Load(object sender, EventArgs e)
        {
            // InitForm runs first so the editors already have values before the bounds from
            // TBApi.TaoBaoTime are applied.
            InitForm();

            //初始化只能选择90天内订单范围
            DateTime now = TBApi.TaoBaoTime;

            dtFromDate.Properties.MinValue = now.AddMonths(-3);
            dtFromDate.Properties.MaxValue = now;

            dtToDate.Properties.MinValue = now.AddMonths(-3);

            // At 23:xx the end hour would be 24:00, which the hour list cannot hold, so the end
            // date may reach midnight of the next day; InitForm makes the same shift.
            if (now.Hour == 23)
            {
                //如果是23点钟，那么max值是明天0点
                dtToDate.Properties.MaxValue = now.Date.AddDays(1);
            }
            else
            {
                dtToDate.Properties.MaxValue = now;
            }

            // Link text and target come from this notice; with no content the link is hidden and
            // the click handler does nothing.
            _adsInfo = AssociatedAds.GetAdsInfo("http://notice.example/index.php/openapi/notice/index/s/2/k/YOUR_NOTICE_KEY/");
            if (_adsInfo == null || string.IsNullOrEmpty(_adsInfo.content))
            {
                lnkFenXiao.Visible = false;
                return;
            }

            this.lnkFenXiao.Text = _adsInfo.content;
        }


        /// <summary>
        /// 初始化表单
        /// </summary>
        void InitForm()
        {
            // Each hour combo holds 24 entries, so SelectedIndex equals the hour of day.
            InitHoursComboBox(cmbFromTime);
            InitHoursComboBox(cmbToTime);

            DateTime now = DateTime.Now;


            // Default window runs three months back to the next whole hour; e.g. at 14:30 the end
            // is 15:00 today and the start hour is 14.
            dtFromDate.DateTime = now.AddMonths(-3);
            cmbFromTime.SelectedIndex = now.Hour;

            // At 23:15 the end is 00:00 on the next day, because there is no index 24.
            if (now.Hour == 23)
            {
                dtToDate.DateTime = now.AddDays(1);
                cmbToTime.SelectedIndex = 0;
            }
            else
            {
                dtToDate.DateTime = now;
                cmbToTime.SelectedIndex = now.Hour + 1;
            }


            cmbOrderStatus.Properties.Items.Add(new CodeNameListItem("ALL", "全部"));
            cmbOrderStatus.Properties.Items.Add(new CodeNameListItem("WAIT_SELLER_SEND_GOODS", "等待发货"));
            // Selecting index 1 fires cmbOrderStatus_SelectedIndexChanged, which fills the
            // description; it stays selected if the saved code matches no item.
            cmbOrderStatus.SelectedIndex = 1;

            string savedStatus = IniAccess.GetString(_configFile, "FX_Download_Order", "Order_Status", "WAIT_SELLER_SEND_GOODS");
            for (int i = 0; i < cmbOrderStatus.Properties.Items.Count; i++)
            {
                CodeNameListItem item = cmbOrderStatus.Properties.Items[i] as CodeNameListItem;
                if (item.Code == savedStatus)
                {
                    cmbOrderStatus.SelectedIndex = i;
                    break;
                }
            }

            // Price_Use defaults to 1 and Is_Dealer to 0; checking the dealer box here also fires
            // its handler and disables the price choice.
            rgPriceUse.SelectedIndex = IniAccess.GetInt(_configFile, "FX_Download_Order", "Price_Use", 1);
            chkIsDealer.Checked = IniAccess.GetInt(_configFile, "FX_Download_Order", "Is_Dealer", 0)==1;

            // Stored as 'h' plus an hour count for a custom window, or as the index of a preset;
            // empty means custom with the defaults above.
            string period = IniAccess.GetString(_configFile, "FX_Download_Order", "Download_Period", "");
            if (period.Length == 0)
            {
                rdoCustomDate.Checked = true;
                return;
            }

            if (period.Length > 0)
            {
                if (period[0] == 'h')
                {
                    // Checking custom fires rdoCustomDate_CheckedChanged, which clears the preset
                    // group.
                    rdoCustomDate.Checked = true;
                    //尝试以小时为单位取值
                    try
                    {
                        string hours = period.Substring(1);
                        int hourspan = Convert.ToInt32(hours);

                        // Rebuilds the window backwards from the current end date and hour,
                        // keeping its length. E.g. 20 hours ending 05:00: 20 is over 5, so the
                        // start hour is 24-(20-5)=9, and as 9 is later than 5 the start moves one
                        // more day back.
                        if (hourspan > 0)
                        {
                            //计算相应天数与小时数
                            int hoursleft = hourspan % 24;
                            int dayleft = hourspan / 24;

                            // If the leftover hours fit before the end hour the start stays on
                            // that day, e.g. 50 hours ending 15:00 gives 13:00 two days earlier.
                            if (hoursleft <= cmbToTime.SelectedIndex)
                            {
                                cmbFromTime.SelectedIndex = cmbToTime.SelectedIndex - hoursleft;
                            }
                            else
                            {
                                cmbFromTime.SelectedIndex = 24-(hoursleft-cmbToTime.SelectedIndex);
                            }
                            if (cmbFromTime.SelectedIndex > cmbToTime.SelectedIndex)
                            {
                                dayleft++;
                            }
                            dtFromDate.DateTime = dtToDate.DateTime.Date.AddDays(-dayleft);
                        }


                    }
                    catch { } //不成功则忽略
                }
                else
                {
                    //选择相应时间段
                    try
                    {
                        // Selecting a preset fires rgDatePeriod_SelectedIndexChanged, which
                        // recomputes the dates from the current time; a value that fails to parse
                        // falls back to custom.
                        rgDatePeriod.SelectedIndex = Convert.ToInt32(period);
                    }
                    catch
                    {
                        rdoCustomDate.Checked = true;
                    }
                }
            }

        }

        void InitHoursComboBox(ComboBoxEdit cmd)
        {
            for (int i = 0; i < 24; i++)
            {
                if (i < 10)
                {
                    // Pads single-digit hours so entries read 00:00 to 23:00 and can be joined
                    // with the date text in ApiModeDownload.
                    cmd.Properties.Items.Add(string.Format("0{0}:00", i));
                }
                else
                {
                    cmd.Properties.Items.Add(string.Format("{0}:00", i));
                }
            }
        }

        void btnOK_Click(object sender, EventArgs e)
        {


            if (cmbOrderStatus.SelectedIndex == -1)
            {
                UIHelper.ShowMessage("请选择订单状态。");
                return;
            }

            // The end must be strictly later: a later date, or the same date with a later hour.
            if (!(dtToDate.DateTime.Date > dtFromDate.DateTime.Date ||
                (dtToDate.DateTime.Date.Equals(dtFromDate.DateTime.Date) && cmbToTime.SelectedIndex > cmbFromTime.SelectedIndex)))
            {
                UIHelper.ShowMessage("结束时间必须大于开始时间。");
                return;
            }

            try
            {
                if (rdoCustomDate.Checked)
                {
                    //记录自定义时间段(以小时为单位)
                    try
                    {
                        // Saves the window length in hours for InitForm to rebuild. E.g. day D
                        // 09:00 to day D+1 05:00: 24 hours of date difference plus 5 minus 9 gives
                        // 20, written as h20.
                        int hourspan = 0;
                        if (dtToDate.DateTime.Date != dtFromDate.DateTime.Date)
                        {
                            hourspan = (int)((dtToDate.DateTime.Date - dtFromDate.DateTime.Date).TotalHours);
                        }
                        hourspan = hourspan + cmbToTime.SelectedIndex - cmbFromTime.SelectedIndex;
                        IniAccess.WriteString(_configFile, "FX_Download_Order", "Download_Period", 'h' + hourspan.ToString());
                    }
                    catch { }
                }
                else
                {
                    IniAccess.WriteString(_configFile, "FX_Download_Order", "Download_Period", rgDatePeriod.SelectedIndex.ToString());
                }
                
                // Disables OK before the work below; nothing here enables it again, even when an
                // exception is logged.
                SetpTo(1);

                IniAccess.WriteInt(_configFile, "FX_Download_Order", "Price_Use", rgPriceUse.SelectedIndex);
                IniAccess.WriteInt(_configFile, "FX_Download_Order", "Is_Dealer", chkIsDealer.Checked?1:0);
                //根据状态选择，给起列表赋值

                CodeNameListItem orderStatus = cmbOrderStatus.SelectedItem as CodeNameListItem;
                string value = orderStatus.Code;

                IniAccess.WriteString(_configFile, "FX_Download_Order", "Order_Status", value);

                // ALL is saved as is but passed on as null, meaning no status filter.
                if (value == "ALL")
                {
                    value = null;
                }

                // DialogResult is set only after ApiModeDownload succeeds; any exception is logged
                // and the dialog stays open.
                ApiModeDownload(value);

                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Step 0 enables OK, step 1 disables it; other values change nothing.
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
                default:
                    break;
            }
        }

        /// <summary>
        /// 用Api模式分析
        /// </summary>
        private void ApiModeDownload(string orderStatus)
        {

            // Date text in yyyy-MM-dd joined with HH:00 from the hour combo gives a full date and
            // hour.
            this.StartCreated = DateTime.Parse(this.dtFromDate.Text + " " + this.cmbFromTime.Text);
            this.EndCreated = DateTime.Parse(this.dtToDate.Text + " " + this.cmbToTime.Text);

            // Dealer mode fills only the numeric list; a code matching neither dealer case adds
            // nothing. Otherwise the code string is added, which is null for ALL.
            if (chkIsDealer.Checked)
            {
                if (orderStatus == null || orderStatus=="ALL")
                {
                    this.StatusIntList.Add(0);
                }
                else if (orderStatus == "WAIT_SELLER_SEND_GOODS")
                {
                    this.StatusIntList.Add(7);
                }
            }
            else
            {
                this.StatusList.Add(orderStatus);
            }

            // Read even while the dealer box has disabled the group, so the last selected index is
            // returned.
            this.PriceUse = rgPriceUse.SelectedIndex;

            
        }


        void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void rgDatePeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index -1 comes from rdoCustomDate_CheckedChanged clearing the group; returning keeps
            // the custom dates.
            if (rgDatePeriod.SelectedIndex == -1)
            {
                return;
            }
            // Unchecking custom fires its handler, which sees a preset selected and leaves it
            // alone.
            rdoCustomDate.Checked = false;
            DateTime now = DateTime.Now;
            if (now.Hour == 23)
            {
                dtToDate.DateTime = now.AddDays(1);
                cmbToTime.SelectedIndex = 0;
            }
            else
            {
                dtToDate.DateTime = now;
                cmbToTime.SelectedIndex = now.Hour + 1;
            }

            // Cases follow the order of the radio items; each start counts back from now, while
            // the end uses the same next-hour rule as InitForm.
            switch (rgDatePeriod.SelectedIndex)
            {
                case 0:
                    dtFromDate.DateTime = now.AddMonths(-3);
                    break;
                case 1:
                    dtFromDate.DateTime = now.AddMonths(-2);
                    break;
                case 2:
                    dtFromDate.DateTime = now.AddMonths(-1);
                    break;
                case 3:
                    dtFromDate.DateTime = now.AddDays(-14);
                    break;
                case 4:
                    dtFromDate.DateTime = now.AddDays(-7);
                    break;
                case 5:
                    dtFromDate.DateTime = now.AddDays(-3);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Keeps the two exclusive: checking custom clears the preset, and unchecking it with no
        /// preset chosen checks it again.
        /// </summary>
        private void rdoCustomDate_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoCustomDate.Checked)
            {
                this.rgDatePeriod.SelectedIndex = -1;
                return;
            }
            if (rgDatePeriod.SelectedIndex == -1)
            {
                rdoCustomDate.Checked = true;
            }
        }

        /// <summary>
        /// 根据状态项目，加设状态说明。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbOrderStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the two codes added in InitForm have descriptions; any other code leaves the
            // label unchanged.
            CodeNameListItem item = cmbOrderStatus.SelectedItem as CodeNameListItem;
            if (item != null)
            {
                switch (item.Code)
                {
                    case "ALL":
                        this.lblStatusDesc.Text = string.Format("{0} 是指 {1}", item.Name, "全部状态的订单");
                        break;
                    case "WAIT_SELLER_SEND_GOODS":
                        this.lblStatusDesc.Text = string.Format("{0} 是指 {1}", item.Name, "已付款，待发货的订单");
                        break;
                }
            }

        }

        private void lnkFenXiao_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (_adsInfo != null && !string.IsNullOrEmpty(_adsInfo.content))
            {
                // Opens the link from the notice loaded in FrmDownFXOrder_Load, only when that
                // notice had content.
                WebHelper.OpenUrl(_adsInfo.link);
            }
        }

        AdsInfo _adsInfo;

        private void chkIsDealer_CheckedChanged(object sender, EventArgs e)
        {
            // The price choice is locked while the dealer box is checked.
            rgPriceUse.Enabled = !chkIsDealer.Checked;
        }

        /// <summary>
        /// Logger for this form type, used by btnOK_Click to record exceptions.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
