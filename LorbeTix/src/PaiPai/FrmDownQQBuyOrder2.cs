/*
 * Collects a shop, an order status and a creation-time range, stores the choices in a per-user
 * setting.ini, and on confirmation fills StartCreated, EndCreated, StatusList and LoginInfo for
 * the caller to read once DialogResult is OK. On load, InitForm fills the combos, sets default
 * dates from DateTime.Now and then restores the saved period and status. After that, the load
 * handler bounds the date editors by TBApi.TaoBaoTime. The preset radio group and the custom check
 * edit keep each other exclusive through their change handlers. btnOK_Click validates the input,
 * writes the INI, maps the status code to API status strings and closes with OK.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using log4net;

using Garroren.Utility;
using LorbeTix.Helper;
using LorbeTix.Data;
using LorbeTix.Biz;
using LorbeTix.Properties;

namespace LorbeTix.PaiPai 
{
    /// <summary>
    /// QQ拍拍不支持按时间顺序下载，所以这里使用了API模式。
    /// </summary>
    public partial class FrmDownQQBuyOrder : BaseForm
    {
        /// <summary>
        /// Used only in btnOK_Click, to log any exception from saving settings or building the
        /// download range.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public FrmDownQQBuyOrder()
        {
            InitializeComponent();
        }

        #region    属性

        /// <summary>
        /// Built when the form is constructed, from the logged-in user's data directory; the
        /// section QQ_Download_Order holds the keys Download_Period and Order_Status.
        /// </summary>
        string _configFile = Path.Combine(UserService.GetUserDataDir(UserService.LoginUser), "setting.ini");

        string _orderStatus = string.Empty;  //订单状态

        List<string> _statusList = new List<string>();

        /// <summary>
        /// ApiModeDownload appends to this list and does not clear it first.
        /// </summary>
        public List<string> StatusList    //当采用API下载时，将获得的订单状态保存到这里
        {
            get { return _statusList; }
            set { _statusList = value; }
        }

        /// <summary>   
        /// 获取或设置订单日期时间范围
        /// 如果时间范围为空表示没有设置
        /// </summary>
        public DateTime? StartCreated { get; set; }


        /// <summary>
        /// Set together with StartCreated in ApiModeDownload, by parsing the date editor text plus
        /// the hour combo text, e.g. "2010-02-24" + " " + "15:00".
        /// </summary>
        public DateTime? EndCreated { get; set; }

        /// <summary>
        /// If set before the form loads, it picks the preselected shop; btnOK_Click overwrites it
        /// with the chosen shop.
        /// </summary>
        public LoginInfo LoginInfo { get; set; }

        #endregion

        #region    事件

        /// <summary>
        /// InitForm runs first, so its defaults from DateTime.Now are then bounded by limits based
        /// on TBApi.TaoBaoTime, a separate clock.
        /// </summary>
        private void FrmDownQQBuyOrder_Load(object sender, EventArgs e)
        {
            //1、初始化界面
            InitForm();

            //2、设置Form的最大和最小Date
            var now = TBApi.TaoBaoTime;
            // The start date can range from three months back up to the current time.
            dtFromDate.Properties.MinValue = now.AddMonths(-3);
            dtFromDate.Properties.MaxValue = now;

            dtToDate.Properties.MinValue = now.AddMonths(-3);
            // During hour 23 the end may be midnight of the next day, which matches InitForm
            // putting the end at next-day 00:00; at 23:30 on the 24th the max is the 25th 00:00.
            if (now.Hour == 23)  //QQ拍拍在23:01～23:59期间不允许有大于23:01～23:59的日期
                dtToDate.Properties.MaxValue = now.Date.AddDays(1);
            else
                dtToDate.Properties.MaxValue = now;
        }

        /// <summary>
        /// The saved period is applied after the default end hour is set, because the custom-hours
        /// calculation counts back from cmbToTime.SelectedIndex.
        /// </summary>
        private void InitForm()
        {
            //1、初始化“所属店铺”
            var shopList = UserService.LoginUsers.FindAll(o => o.IsQQBuy);
            // Only logins with IsQQBuy are offered as shops.
            foreach (LoginInfo loginInfo in shopList)
                cmbShops.Properties.Items.Add(loginInfo);
            if (LoginInfo != null)
                cmbShops.SelectedItem = LoginInfo;
            else
                cmbShops.SelectedIndex = 0;


            //2、设置订单时间范围
            //加载小时刻度到时间组合框
            InitHoursComboBox(cmbFromTime);
            // Each combo holds 24 entries, and the index equals the hour.
            InitHoursComboBox(cmbToTime);


            var now = DateTime.Now;

            dtFromDate.DateTime = now.AddMonths(-3);  //最近三个月开始时间
            // The start hour is the current hour.
            cmbFromTime.SelectedIndex = now.Hour;
            if (now.Hour == 23)  //QQ拍拍在23:01～23:59期间不允许有大于23:01～23:59的日期
            {
                dtToDate.DateTime = now.AddDays(1);
                cmbToTime.SelectedIndex = 0;
            }
            else
            {
                dtToDate.DateTime = now;    //默认时间为当前时间
                // The end is the next whole hour, e.g. 14:35 gives 15:00 today; at hour 23 index
                // 24 does not exist, so the branch above moves the end to next-day 00:00.
                cmbToTime.SelectedIndex = now.Hour + 1;
            }


            //3、初始化订单状态下拉列表
            cmbOrderStatus.Properties.Items.Add(new CodeNameListItem("ALL", "全部"));
            cmbOrderStatus.Properties.Items.Add(new CodeNameListItem("NOT_PAID", "待审核"));
            cmbOrderStatus.Properties.Items.Add(new CodeNameListItem("PAID", "待发货"));
            cmbOrderStatus.Properties.Items.Add(new CodeNameListItem("SEND", "已发货"));
            cmbOrderStatus.Properties.Items.Add(new CodeNameListItem("REFUNDING", "退款中的订单"));
            cmbOrderStatus.Properties.Items.Add(new CodeNameListItem("DROP", "交易关闭"));
            cmbOrderStatus.Properties.Items.Add(new CodeNameListItem("SUCCESS", "交易成功"));
            // NOT_PAID is preselected; the loop at the end replaces it if a saved status code
            // matches an item.
            cmbOrderStatus.SelectedIndex = 1;

            //4、检查是否已保存之前的设置
            string value = IniAccess.GetString(_configFile, "QQ_Download_Order", "Download_Period", "");            //默认上一次时间范围或者是3个月
            if (value.Length == 0)    //如果还没有保存过配置
            {
                // Checking this runs rdoCustomDate_CheckedChanged, which clears the preset
                // selection; the three-month defaults stay in place.
                rdoCustomDate.Checked = true;            //默认为“最近三个月”。
            }
            else
            {
                // Custom ranges are saved as "h" followed by a total hour count; presets are saved
                // as a bare index.
                if (value[0] == 'h') //说明时间范围是自定义
                {
                    rdoCustomDate.Checked = true;

                    //自定义时间范围
                    //格式：h10（从上一次往前推10个小时）
                    try
                    {
                        // A bare "h" or non-numeric text makes Convert.ToInt32 throw; the empty
                        // catch then keeps the defaults, as it does for a count of zero or less.
                        string strHours = value.Substring(1);       //去掉第一个字符h
                        int hours = Convert.ToInt32(strHours);       //时间范围（单位小时）
                        if (hours > 0)  //如果时间大于0表示自定义。
                        {
                            // Example: "h50" with the end hour at index 15 gives hoursLeft 2 and
                            // days 2, a start hour of 13 and no extra day, so the start date is
                            // the end date minus 2 days.
                            int hoursLeft = hours % 24;       //不满一天的部分
                            int days = hours / 24;       //满足一天的部分（天数）
                            if (hoursLeft <= cmbToTime.SelectedIndex)
                            {
                                cmbFromTime.SelectedIndex = cmbToTime.SelectedIndex - hoursLeft;
                            }
                            else {
                                // Wraps past midnight: "h5" with the end at index 0 gives a start
                                // index of 24-(5-0)=19, and the check below adds a day because 19
                                // > 0.
                                cmbFromTime.SelectedIndex = 24 - (hoursLeft - cmbToTime.SelectedIndex);
                            }
                            if (cmbFromTime.SelectedIndex > cmbToTime.SelectedIndex)
                            {
                                days++;
                            }

                            dtFromDate.DateTime = dtToDate.DateTime.Date.AddDays(days * -1);
                        }
                    }
                    catch //如果发生了转换错误
                    {
                    }
                }
                else    //是选择的最近为三个月、两个月、一个月
                {
                    try
                    {
                        // Setting the index runs rgDatePeriod_SelectedIndexChanged, which unchecks
                        // custom and recalculates both dates from now.
                        rgDatePeriod.SelectedIndex = Convert.ToInt32(value);  //获得上一次所选择的日期范围。
                    }
                    catch //如果rdoCustomDate有保存的值，引发不可预料的异常，按照自定义时间范围来处理
                    {
                        rdoCustomDate.Checked = true;
                    }
                }
            }

            //初始化订单状态
            string orderStatus = IniAccess.GetString(_configFile, "QQ_Download_Order", "Order_Status", "ALL_PAID");  //默认上一次订单状态或者是待发货订单
            // The fallback "ALL_PAID" matches no item here, so without a saved status the NOT_PAID
            // selection stays.
            for (int i = 0; i < cmbOrderStatus.Properties.Items.Count; i++)
            {
                CodeNameListItem item = cmbOrderStatus.Properties.Items[i] as CodeNameListItem;
                if (item.Code == orderStatus)
                {
                    cmbOrderStatus.SelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// Adds "00:00" through "23:00"; ApiModeDownload parses this text together with the date
        /// text.
        /// </summary>
        private void InitHoursComboBox(ComboBoxEdit cmd)
        {
            for (int i = 0; i < 24; i++)
            {
                if (i < 10)
                {
                    cmd.Properties.Items.Add(string.Format("0{0}:00", i));
                }
                else
                {
                    cmd.Properties.Items.Add(string.Format("{0}:00", i));
                }
            }
        }


        private void btnOK_Click(object sender, EventArgs e)
        {
            if (cmbShops.SelectedIndex == -1 || !(cmbShops.SelectedItem is LoginInfo))
            {
                UIHelper.ShowMessage("必须选择一个店铺。");
                return;
            }
            LoginInfo = cmbShops.SelectedItem as LoginInfo;

            //1、检查日期的合法性
            if (cmbOrderStatus.SelectedIndex == -1)
            {
                UIHelper.ShowMessage("请选择订单状态。");
                return;
            }
            // On the same date the end hour must be strictly later, so 15:00 to 15:00 is rejected.
            if (dtToDate.DateTime.Date < dtFromDate.DateTime.Date || (dtToDate.DateTime.Date.Equals(dtFromDate.DateTime.Date) && cmbToTime.SelectedIndex <= cmbFromTime.SelectedIndex))
            {
                UIHelper.ShowMessage("结束时间必须大于开始时间。");
                return;
            }

            try
            {
                //2、将下载时间范围记录到 INI
                if (rdoCustomDate.Checked)   //如果选择的是自定义日期范围，则将日期范围记录到配置文件
                {
                    //计算设定的日期范围内有多少小时
                    try
                    {
                        int hours = 0;
                        if (!dtToDate.DateTime.Date.Equals(dtFromDate.DateTime.Date))
                        {
                            // Whole days times 24 plus the hour difference: the 22nd at 13:00 to
                            // the 24th at 15:00 gives 48 + 2 = 50, saved as "h50", which InitForm
                            // reads back as the example shown there.
                            hours = (int)dtToDate.DateTime.Date.Subtract(dtFromDate.DateTime.Date).TotalHours;
                        }

                        //诸如时间范围15:00--18:00，总共4个小时，则有4个小时，包含18:00的数据。
                        hours += cmbToTime.SelectedIndex - cmbFromTime.SelectedIndex;

                        IniAccess.WriteString(_configFile, "QQ_Download_Order", "Download_Period", "h" + hours);
                    }
                    catch {// 如果计算时间范围发生异常，则不记录当前所设置的时间。
                    }
                }
                else
                {
                    // A preset is stored as its bare index; the lack of an "h" prefix tells
                    // InitForm to treat it as a preset.
                    IniAccess.WriteString(_configFile, "QQ_Download_Order", "Download_Period", rgDatePeriod.SelectedIndex.ToString());
                }

                //进度条的效果。
                SetpTo(1);

                var row = cmbOrderStatus.SelectedItem as CodeNameListItem;
                _orderStatus = row.Code;

                //3、下载订单
                IniAccess.WriteString(_configFile, "QQ_Download_Order", "Order_Status", _orderStatus);  //保存窗口所选择的订单状态
                ApiModeDownload(_orderStatus);

                // Only reached when nothing threw; if something throws, the exception is logged,
                // DialogResult is not set and the form stays open.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Step 0 enables btnOK, step 1 disables it, and any other value does nothing.
        /// </summary>
        void SetpTo(int setp)
        {
            switch (setp)
            {
                case 0:  //设置按钮显示为：开始下载
                    btnOK.Enabled = true;
                    break;
                case 1:  //设置按钮为：正在下载
                    btnOK.Enabled = false;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 设置订单时间范围，并根据订单状态获取对应的拍拍订单状态字符串集。
        /// </summary>
        /// <param name="orderStatus">窗口所选择的订单状态</param>
        void ApiModeDownload(string orderStatus)
        {
            // Relies on the editors' yyyy-MM-dd format and the combos' HH:00 text; DateTime.Parse
            // reads the joined string with the current culture.
            StartCreated = DateTime.Parse(dtFromDate.Text + " " + cmbFromTime.Text);
            EndCreated = DateTime.Parse(dtToDate.Text + " " + cmbToTime.Text);

            // Each of the seven codes in cmbOrderStatus has a branch; ALL adds all six API states.
            if (orderStatus == "ALL")  //全部订单
            {
                StatusList.Add("STATE_WAIT_CHECK");
                StatusList.Add("STATE_WAIT_SHIPPING");
                StatusList.Add("STATE_WAIT_CONFIRM");
                StatusList.Add("STATE_DEAL_SUCCESS");
                StatusList.Add("STATE_DEAL_CLOSE");
                StatusList.Add("STATE_DEAL_REFUNDING");
            }
            else if (orderStatus == "NOT_PAID")     //买家没付款的订单（可能买家有部分已付款的订单）
            {
                StatusList.Add("STATE_WAIT_CHECK");
            }
            else if (orderStatus == "PAID")     //买家已付款的订单（可能买家有部分未付款的订单）
            {
                StatusList.Add("STATE_WAIT_SHIPPING");
            }
            else if (orderStatus == "SEND")  //发货中状态
            {
                StatusList.Add("STATE_WAIT_CONFIRM");
            }
            else if (orderStatus == "DROP")  //所有交易状态为“交易关闭”的订单
            {
                StatusList.Add("STATE_DEAL_CLOSE");
            }
            else if (orderStatus == "SUCCESS")  //所有交易状态为“交易成功”的订单
            {
                StatusList.Add("STATE_DEAL_SUCCESS");
            }
            else if (orderStatus == "REFUNDING")  //所有交易状态为“退款中”的订单
            {
                StatusList.Add("STATE_DEAL_REFUNDING");
            }
        }


        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void rgDatePeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index becomes -1 when custom is checked, and this return stops that from
            // resetting the dates.
            if (rgDatePeriod.SelectedIndex == -1)
            {
                return;
            }
            rdoCustomDate.Checked = false;

            DateTime now = DateTime.Now;

            //结束时间
            if (now.Hour == 23)  //QQ拍拍在23:01～23:59期间不允许有大于23:01～23:59的日期
            {
                dtToDate.DateTime = now.AddDays(1);
                cmbToTime.SelectedIndex = 0;
            }
            else
            {
                dtToDate.DateTime = now;    //默认时间为当前时间
                cmbToTime.SelectedIndex = now.Hour + 1;
            }

            //开始时间
            switch (rgDatePeriod.SelectedIndex)
            {
                // The cases follow the item order in the designer: three, two and one months, then
                // 14, 7 and 3 days back from now.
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
            }
        }

        /// <summary>
        /// Keeps exactly one mode active: checking custom clears the preset, and unchecking it with
        /// no preset chosen checks it again.
        /// </summary>
        private void rdoCustomDate_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoCustomDate.Checked)
            {
                rgDatePeriod.SelectedIndex = -1;
            }
            else
            {
                if (rgDatePeriod.SelectedIndex == -1)
                {
                    rdoCustomDate.Checked = true;
                }
            }
        }

        private void lnkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Shows the status help dialog modally next to the link.
            FrmStatusNote frmStatusNote = new FrmStatusNote();
            frmStatusNote.StartPosition = FormStartPosition.CenterParent;
            frmStatusNote.Location = this.PointToScreen(lnkHelp.Location);
            frmStatusNote.ShowDialog();
        }

        private void cmbOrderStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            var row = cmbOrderStatus.SelectedItem as CodeNameListItem;
            if (row == null)
                return;
            // ALL_PAID, PAY_COD and NOT_SEND have text here but are not in the list; REFUNDING has
            // no case, so selecting it leaves the previous description.
            switch (row.Code)
            {
                case "ALL":
                    lblStatusDesc.Text = string.Format("{0} 是指 {1}", row.Name, "全部状态的订单");
                    break;
                case "ALL_PAID":
                    lblStatusDesc.Text = string.Format("{0} 是指 {1}", row.Name, "买家全部付款的订单（没有未付款的订单）");
                    break;
                case "PAY_COD":
                    lblStatusDesc.Text = string.Format("{0} 是指 {1}", row.Name, "买家物流状态为全部已确认，等待发货的订单（货到付款），（没有未确认的订单）");
                    break;
                case "NOT_PAID":
                    lblStatusDesc.Text = string.Format("{0} 是指 {1}", row.Name, "买家没付款的订单（可能买家有部分已付款的订单）");
                    break;
                case "PAID":
                    lblStatusDesc.Text = string.Format("{0} 是指 {1}", row.Name, "买家已付款的订单（可能买家有部分未付款的订单）");
                    break;
                case "NOT_SEND":
                    lblStatusDesc.Text = string.Format("{0} 是指 {1}", row.Name, "买家没付款或者没发货的订单（没付款和买家已付款的集合）");
                    break;
                case "SEND":
                    lblStatusDesc.Text = string.Format("{0} 是指 {1}", row.Name, "淘打中完成发货或淘宝中交易状态为“已发货”的订单");
                    break;
                case "DROP":
                    lblStatusDesc.Text = string.Format("{0} 是指 {1}", row.Name, "所有交易状态为“交易关闭”的订单");
                    break;
                case "SUCCESS":
                    lblStatusDesc.Text = string.Format("{0} 是指 {1}", row.Name, "所有交易状态为“交易成功”的订单");
                    break;
            }
        }
        #endregion
    }
}
