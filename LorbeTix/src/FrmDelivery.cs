/*
 * Runs a batch shipping dialog. The user picks a delivery mode (each trade's own printed-form
 * carrier, one carrier for all, or no logistics) and a logistics mode (online order or
 * self-arranged), and btnOK_Click validates these choices, stamps carrier fields onto the trades,
 * saves the choices to a per-user ini file and starts DoDelivery on a background thread. For each
 * trade, DoDelivery checks the remote status, validates the carrier and waybill number, and sends
 * the shipment through DlyTB. It then updates the counters, progress bar, text log and resultList
 * and saves the trade. The worker reaches controls only through the InvokeRequired helpers, and
 * _isProcessing blocks closing while it runs. After the loop it updates shop statistics and runs
 * an optional SMS stage on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using Garroren.Utility;
using LorbeTix.Biz;
using LorbeTix.Helper;
using Garroren.Model;
using Garroren.BLL;
using System.Text.RegularExpressions;
using LorbeTix.Data;
using LorbeTix.PaiPai;
using DevExpress.XtraEditors;

namespace LorbeTix
{
    /// <summary>
    /// 发货窗口
    /// </summary>
    public partial class FrmDelivery : BaseForm
    {
        #region 参数

        /// <summary>
        /// 是否已经在线同步发货
        /// </summary>
        private bool _isOnline;

        /// <summary>
        /// 是否重发自定义物流
        /// </summary>
        private bool _isRetryCustomDly;

        /// <summary>
        /// Number of trades shipped in the current run. DoDelivery resets it to zero at the start
        /// and shows it in the counter label.
        /// </summary>
        private int _dlySuccCount = 0;

        /// <summary>
        /// Number of trades that failed or were skipped in the current run. Together with
        /// _dlySuccCount it always adds up to the number of trades handled so far, because every
        /// loop path increments exactly one of them.
        /// </summary>
        private int _dlyFailCount = 0;

        /// <summary>
        /// Set true when DoDelivery starts and false just before its SMS stage.
        /// FrmDelivery_FormClosing cancels closing while it is true, and IsProcessing exposes it to
        /// callers.
        /// </summary>
        private bool _isProcessing;

        /// <summary>
        /// When true, DoDelivery fetches each trade again after posting it and lets the fetched
        /// remote status, not the DlyTB result, decide success.
        /// </summary>
        private bool _isCheckStatus;

        /// <summary>
        /// The trades to ship, set by InitChoice. btnOK_Click writes carrier fields into these same
        /// objects and passes this list itself to the worker, so the caller's trade objects carry
        /// the updated state.
        /// </summary>
        private List<TradeInfo> _trades;
        
        /// <summary>
        /// Default SMS template loaded in btnOK_Click when notification is checked. The SMS stage
        /// at the end of DoDelivery reads its Content, so that stage relies on this having been
        /// filled.
        /// </summary>
        private SMSTemplateInfo temp;

        /// <summary>
        /// Text log for one run. DoDelivery deletes it before starting, WriteLog appends to it, and
        /// lnkViewLog opens it in Notepad.
        /// </summary>
        private string _logFile = Path.Combine(SysConfig.RootPath, "Log\\批量发货记录.txt");

        /// <summary>
        /// Starts under the shared data root. InitChoice points it at the logged-in user's data
        /// directory, so saved choices are kept per user.
        /// </summary>
        private string _configFile = Path.Combine(SysConfig.DataRootPath, "setting.ini");

        /// <summary>
        /// All carriers from DlyCorp.GetAll, added to the combo after the placeholder entry in the
        /// same order.
        /// </summary>
        private List<DlyCorpInfo> _listDlyCorp = new List<DlyCorpInfo>();

        /// <summary>
        /// Carriers keyed by TBCode for FindCorpByCode. If two carriers share a code, only the
        /// first one loaded is kept.
        /// </summary>
        private Dictionary<string, DlyCorpInfo> _dicDlyCorp = new Dictionary<string, DlyCorpInfo>();

        /// <summary>
        /// Carrier name written to every trade in Assign or NoDelivery mode. It comes from the
        /// combo item or is fixed to the no-logistics label.
        /// </summary>
        private string _dlyCorpName = "";

        /// <summary>
        /// Carrier code written to every trade. An empty code from the placeholder is rejected, and
        /// NoDelivery uses "NODELIVERY".
        /// </summary>
        private string _dlyCorpCode = "";

        /// <summary>
        /// Shipping mode. InitChoice sets it from the caller, and btnOK_Click replaces it from the
        /// radio index before the worker starts.
        /// </summary>
        private DeliveryType _dlyType = DeliveryType.None;

        /// <summary>
        /// Used only to fetch the default SMS template in btnOK_Click.
        /// </summary>
        SMSTemplate smsTemplateBll = new SMSTemplate();

        #endregion


        #region 构造方法

        public FrmDelivery()
        {
            InitializeComponent();
            // Hides the progress panel and clears the labels so the form opens in input state.
            // StepTo(0) below sets the same state again.
            pnlProgress.Visible = false;
            SetOrderStatusText("");
            SetCounterStatusText("");
            // Placeholder at combo index 0 with an empty TBCode. btnOK_Click treats an empty code
            // as "no carrier chosen".
            DlyCorpInfo dfltInfo = new DlyCorpInfo()
            {
                PPCode = "",
                TBCode = "",
                Name = "--选择物流公司--"
            };
            cmbDlyCorp.Properties.Items.Add(dfltInfo);

            DlyCorp bll = new DlyCorp();
            // Loads the carrier list once per form. Any later change to the carrier data is not
            // seen until a new form is created.
            _listDlyCorp = bll.GetAll();
            foreach (DlyCorpInfo tmpinfo in _listDlyCorp)
            {
                cmbDlyCorp.Properties.Items.Add(tmpinfo);
                // The guard skips duplicate codes, because Dictionary.Add would throw on them.
                if (!_dicDlyCorp.ContainsKey(tmpinfo.TBCode))
                {
                    _dicDlyCorp.Add(tmpinfo.TBCode, tmpinfo);
                }
            }
            this.cmbDlyCorp.SelectedIndex = 0;
            // The combo stays hidden until delivery mode 1 is chosen;
            // rgDlyType_SelectedIndexChanged controls its visibility from then on.
            this.cmbDlyCorp.Visible = false;
            StepTo(0);

            // Starts an empty result list for this form. FrmDeliveryLog receives this same list
            // instance.
            resultList = new List<DeliveryResultInfo>();
        }
        #endregion

        #region 属性
        private List<TradeInfo> Trades
        {
            get { return _trades; }
            set { _trades = value; }
        }

        /// <summary>
        /// Business object used to save each trade after its shipping attempt in DoDelivery.
        /// </summary>
        private Garroren.BLL.Trade _bllTrade = new Garroren.BLL.Trade();
        #endregion
        #region 公开方法

        /// <summary>
        /// Must be called before the form is used: it sets LoginInfo, which the worker needs for
        /// every remote call and for statistics. Saved choices are restored with defaults: delivery
        /// index 0, logistics index 0, carrier index 0, retry checked.
        /// </summary>
        public void InitChoice(LoginInfo loginInfo, List<TradeInfo> trades, DeliveryType dlyType)
        {
            LoginInfo = loginInfo;
            _dlyType = dlyType;
            _trades = trades;
            // Switches the config path to the user's directory before any ini reads, so the reads
            // and later writes use the same file.
            _configFile = Path.Combine(UserService.GetUserDataDir(LoginInfo), "setting.ini");
            // For the no-logistics mode, the two carrier-based options are disabled and index 2 is
            // forced, so the saved delivery index is ignored.
            if (_dlyType == DeliveryType.NoDelivery)               //传入的是：虚拟产品发货
            {
                rgDlyType.Properties.Items[0].Enabled = false;
                rgDlyType.Properties.Items[1].Enabled = false;
                rgDlyType.SelectedIndex = 2;
            }
            else
            {
                rgDlyType.SelectedIndex = IniAccess.GetInt(_configFile, "Delivery", "Dly_Type_Index", 0);
            }
            rgLogiType.SelectedIndex = IniAccess.GetInt(_configFile, "Delivery", "Logi_Type_Index", 0);
            // The carrier is restored by its position in the combo, not by code. A saved index of
            // 3 selects whatever carrier GetAll lists third after the placeholder.
            cmbDlyCorp.SelectedIndex = IniAccess.GetInt(_configFile, "Delivery", "DlyCorp_Index", 0);
            chkRetry.Checked = IniAccess.GetString(_configFile, "Delivery", "Retry_Checked", "1") == "1";

            // Runs the handler directly so combo visibility and the enabled state of the retry box
            // match the restored values, whether or not setting SelectedIndex raised the event.
            rgDlyType_SelectedIndexChanged(rgDlyType, EventArgs.Empty);
        }

        public bool IsProcessing
        {
            get { return _isProcessing; }
        }

        public LoginInfo LoginInfo
        {
            get;
            set;
        }
        #endregion


        #region 控件事件
        /// <summary>
        /// Validates in this order: delivery mode and carrier, SMS template, authorization. It then
        /// switches to the progress view, stamps the trades, starts the worker and saves the
        /// choices. Every validation failure returns before the worker starts.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.rgDlyType.SelectedIndex == 0)
            {
                _dlyType = DeliveryType.Template;
            }
            else if (this.rgDlyType.SelectedIndex == 1)
            {
                // Selecting the placeholder gives an empty TBCode, which the check below rejects.
                DlyCorpInfo corp = (DlyCorpInfo)cmbDlyCorp.SelectedItem;
                _dlyCorpName = corp.Name;
                _dlyCorpCode = corp.TBCode;
                if (_dlyCorpCode == "")
                {
                    UIHelper.ShowMessage("请选择发货物流公司！", "提示");
                    return;
                }

                if (this.rgLogiType.SelectedIndex == 0)          //物流方式：在线下单
                {
                    // Online ordering needs a carrier flagged IsOnlineTB.
                    if (!corp.IsOnlineTB)
                    {
                        UIHelper.ShowMessage("您所选择的物流公司不支持在线下单！\r\n请选择“自己联系物流”，或者选择其他支持“在线下单”的物流公司。", "提示");
                        return;
                    }

                    // The retry sends an offline (self-arranged) request, so it is switched off
                    // when the carrier lacks offline support.
                    if (this.chkRetry.Checked && !corp.IsOfflineTB)
                    {
                        this.chkRetry.Checked = false;
                    }
                }
                // Self-arranged logistics needs a carrier flagged IsOfflineTB.
                if (!corp.IsOfflineTB && this.rgLogiType.SelectedIndex == 1)         //物流方式：自己联系物流
                {
                    UIHelper.ShowMessage("您所选择的物流公司不支持“自己联系物流”！\r\n请选择“在线下单”，或者选择其他支持“自己联系物流”的物流公司。", "提示");
                    return;
                }
                _dlyType = DeliveryType.Assign;
            }
            else if (this.rgDlyType.SelectedIndex == 2)
            {
                // Only OK continues; Cancel leaves the form in input state with nothing changed.
                if (UIHelper.ShowMessage("您现在选择的发货方式是【无需物流】，\r\n回写到淘宝发货方式将是【无需物流】，\r\n您确定要继续操作吗？",
                    "警告！！！", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                {
                    return;
                }
                _dlyCorpCode = "NODELIVERY";
                _dlyCorpName = "无需物流";
                _dlyType = DeliveryType.NoDelivery;
            }

            #region 短信模板限制
            if (this.checkSendMessage.Checked)
            {
                // Without a default template the template center opens and the click ends. The
                // user must press OK again after setting one up.
                temp = smsTemplateBll.GetDefaultTemplate(1);
                if (temp == null)
                {
                    UIHelper.ShowMessage("需要配置一个默认模板，请先配置默认模板！", "信息提示",
                                                                                       MessageBoxButtons.OK,
                                                                                       MessageBoxIcon.Asterisk);
                    FrmSMSTemplateCenter center = new FrmSMSTemplateCenter();
                    center.ShowDialog();
                    return;
                }
            }
            #endregion


            // The worker reads these fields rather than the controls, so the choices are fixed
            // when the run starts.
            _isOnline = this.rgLogiType.SelectedIndex == 0;
            _isRetryCustomDly = this.chkRetry.Checked;

            // An offline login stops here, before any UI switch or trade change.
            if (!LoginInfo.IsOnline)
            {
                string msg = "授权可能已过期，请重新获取授权！";
                UIHelper.ShowMessage(msg);
                return;
            }


            // Switches to the progress panel and disables the inputs before the worker starts.
            StepTo(1);
            SetOrderStatusText("准备发货...");

            //批量设置自定义物流
            if (_dlyType == DeliveryType.Assign || _dlyType == DeliveryType.NoDelivery)
            {
                // Template mode skips this loop, so each trade keeps the DlyCorpCode from its own
                // printed form. The other two modes give every trade the same carrier.
                foreach (TradeInfo tInfo in Trades)
                {
                    switch (_dlyType)
                    {
                        case DeliveryType.Assign:
                            tInfo.DlyCorpCode = _dlyCorpCode;
                            tInfo.DlyCorp = _dlyCorpName;
                            break;
                        case DeliveryType.NoDelivery:
                            tInfo.DlyCorpCode = _dlyCorpCode;
                            tInfo.DlyCorp = _dlyCorpName;
                            break;
                    }
                }
            }
            List<TradeInfo> dlyInfoList = Trades;
            // With no trades, the form returns to input state and no thread starts.
            if (dlyInfoList.Count == 0)
            {
                StepTo(0);
                UIHelper.ShowMessage("请先选择订单！", "提示");
            }
            else
            {
                ParameterizedThreadStart threadStart = new ParameterizedThreadStart(DoDelivery);
                Thread dlyThread = new Thread(threadStart);
                // A background thread does not keep the process alive after the main window
                // closes.
                dlyThread.IsBackground = true;
                dlyThread.Start(dlyInfoList);
            }

            // The choices are saved even when the trade list was empty and no run started.
            IniAccess.WriteInt(_configFile, "Delivery", "Dly_Type_Index", rgDlyType.SelectedIndex);
            IniAccess.WriteInt(_configFile, "Delivery", "Logi_Type_Index", rgLogiType.SelectedIndex);
            IniAccess.WriteInt(_configFile, "Delivery", "DlyCorp_Index", cmbDlyCorp.SelectedIndex);
            IniAccess.WriteString(_configFile, "Delivery", "Retry_Checked", chkRetry.Checked ? "1" : "0");
        }

        /// <summary>
        /// Mode 1 shows the carrier combo. Mode 2 hides it and disables the logistics choice, since
        /// no-logistics sends no carrier.
        /// </summary>
        private void rgDlyType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.rgLogiType.Enabled = true;

            if (this.rgDlyType.SelectedIndex == 0)
            {
                this.cmbDlyCorp.Visible = false;
            }
            else if (this.rgDlyType.SelectedIndex == 1)
            {
                this.cmbDlyCorp.Visible = true;
            }
            else if (this.rgDlyType.SelectedIndex == 2)
            {
                this.cmbDlyCorp.Visible = false;
                this.rgLogiType.Enabled = false;
            }

            // Chains to the logistics handler so the retry box's enabled state follows the new
            // mode too.
            this.rgLogiType_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Retry applies only after an online failure, so it is disabled for self-arranged
        /// logistics. Any other index, such as -1, leaves the box unchanged.
        /// </summary>
        private void rgLogiType_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (this.rgLogiType.SelectedIndex)
            {
                case 0:
                    this.chkRetry.Enabled = true;
                    break;
                case 1:
                    this.chkRetry.Enabled = false;
                    break;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void lnkViewLog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Any error starting Notepad is shown in a message instead of being thrown.
                System.Diagnostics.Process.Start(@"notepad.exe", _logFile);
            }
            catch (Exception ex)
            {
                UIHelper.ShowMessage(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        private void lnkViewLogNew_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Shows the live resultList, including entries added during a run that is still going.
            FrmDeliveryLog frm = new FrmDeliveryLog(resultList)
            {
                StartPosition = FormStartPosition.CenterScreen
            };
            frm.Show();
        }

        private void FrmDelivery_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is blocked only while the worker loop runs; the SMS stage happens after the
            // flag is cleared.
            if (_isProcessing)
            {
                UIHelper.ShowMessage("正在发货，请在发货完成后再关闭。", "提示");
                e.Cancel = true;
            }
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// Background worker. For each trade, in order: fetch the remote status and skip trades
        /// already shipped or closed; resolve and check the carrier; send through DlyTB with an
        /// optional retry; optionally re-check the status; record the outcome; save the trade.
        /// Every skip path counts a failure and advances the progress bar before continue.
        /// </summary>
        private void DoDelivery(object objDlyInfoList)
        {
            //发货成功订单总数
            int num = 0;
            //发货成功订单的总金额
            double profit = 0;
            // Counters are reset here rather than in btnOK_Click, so each run starts from zero.
            _isProcessing = true;
            _dlySuccCount = 0;
            _dlyFailCount = 0;

            List<TradeInfo> dlyInfoList = objDlyInfoList as List<TradeInfo>;
            try
            {
                // Errors while deleting the old log are ignored so shipping still goes ahead;
                // WriteLog then recreates the file.
                if (File.Exists(_logFile))
                {
                    File.Delete(_logFile);
                }
            }
            catch
            {

            }
            WriteLog("开始批量发货");
            // The progress maximum equals the trade count, so one StepProBarDly per trade ends at
            // 100%.
            ResetProBarDly(dlyInfoList.Count);

            List<TradeInfo> succTrades = new List<TradeInfo>();

            foreach (var dlyInfo in dlyInfoList)
            {
                bool isSucc = false;
                string remoteStatus = "";
                // A null result skips the status checks, and the trade goes on to be shipped.
                var remoteTrade = TBTradeReptileApi.GetTradeFullInfo(LoginInfo, dlyInfo.TradeNo);
                if (remoteTrade != null)
                {
                    var skip = false;
                    // These statuses mean the trade is already shipped or beyond that. The trade
                    // is marked MaybeError and counted as a failure, without sending anything.
                    if (remoteTrade.Status == "WAIT_BUYER_CONFIRM_GOODS" || remoteTrade.Status == "TRADE_BUYER_SIGNED" || remoteTrade.Status == "TRADE_FINISHED")
                    {
                        skip = true;
                        remoteStatus = TBApi.StatusApiToCsv(remoteTrade);
                        dlyInfo.ShipStatus = (int)DeliveryMarks.MaybeError;
                        SetOrderStatusText("订单 " + dlyInfo.TradeNo + " 可能是已经通过其他途径标记发货，请检查您是否重复发货。");
                        WriteLog("订单 " + dlyInfo.TradeNo + " 当前状态：" + remoteStatus + "，可能是已经通过其他途径标记发货，发货状态已标记为重复发货，请检查您是否重复发货。");
                        AddDeliveryResult(new DeliveryResultInfo()
                        {
                            TradeNo = dlyInfo.TradeNo,
                            BuyerIdent = dlyInfo.BuyerIdent,
                            IsSucc = false,
                            StatusDesc = remoteStatus,
                            Reason = "可能是已经通过其他途径标记发货，发货状态已标记为重复发货，请检查您是否重复发货。"
                        }, true);
                    }
                    else if (remoteTrade.Status == "TRADE_CLOSED" || remoteTrade.Status == "TRADE_CLOSED_BY_TAOBAO")
                    {
                        // Closed trades are colour-marked, flagged DeliveryError and counted as
                        // failures without sending.
                        skip = true;
                        remoteStatus = TBApi.StatusApiToCsv(remoteTrade);
                        dlyInfo.ColorMark = 203;
                        dlyInfo.ShipStatus = (int)DeliveryMarks.DeliveryError;
                        SetOrderStatusText("订单 " + dlyInfo.TradeNo + " 交易已经关闭，请检查您是否发过货。");
                        WriteLog("订单 " + dlyInfo.TradeNo + " 当前状态：" + remoteStatus + "，交易已经关闭，发货状态已标记为发货出错，请检查您是否发过货。");
                        AddDeliveryResult(new DeliveryResultInfo()
                        {
                            TradeNo = dlyInfo.TradeNo,
                            BuyerIdent = dlyInfo.BuyerIdent,
                            IsSucc = false,
                            StatusDesc = remoteStatus,
                            Reason = "交易已经关闭，发货状态已标记为发货出错，请检查您是否发过货。"
                        }, true);
                    }
                    // The continue also skips _bllTrade.Update at the end of the loop, so these
                    // status changes stay on the in-memory trade object.
                    if (skip)
                    {
                        //更新本地订单状态
                        dlyInfo.State = remoteTrade.Status;
                        dlyInfo.StateDesc = remoteStatus;

                        _dlyFailCount++;
                        SetCounterStatusText(string.Format("成功 {0} 个，失败 {1} 个，共 {2} 个。", _dlySuccCount, _dlyFailCount, dlyInfoList.Count));
                        StepProBarDly();
                        continue;
                    }
                }
                // corp stays null in no-logistics mode. The carrier checks below are then skipped,
                // and the online-support check treats null as allowed.
                DlyCorpInfo corp = null;
                if (_dlyType != DeliveryType.NoDelivery)
                {
                    // In template mode the code comes from the trade's printed form; in Assign
                    // mode it is the code stamped in btnOK_Click. An unknown or empty code gives
                    // null.
                    corp = FindCorpByCode(dlyInfo.DlyCorpCode);

                    if (corp == null)
                    {
                        string msg = "面单“" + dlyInfo.DlyForm + "”与物流公司匹配有问题，请到“系统设置”-->“快递单”-->“我的模板管理”中重新设置。";
                        SetOrderStatusText(msg);
                        WriteLog(msg);
                        AddDeliveryResult(new DeliveryResultInfo()
                        {
                            TradeNo = dlyInfo.TradeNo,
                            BuyerIdent = dlyInfo.BuyerIdent,
                            IsSucc = false,
                            StatusDesc = remoteStatus,
                            Reason = msg
                        }, false);
                        //更新本地订单状态
                        if (remoteTrade != null)
                        {
                            remoteStatus = TBApi.StatusApiToCsv(remoteTrade);
                            dlyInfo.State = remoteTrade.Status;
                            dlyInfo.StateDesc = remoteStatus;
                        }

                        _dlyFailCount++;
                        SetCounterStatusText(string.Format("成功 {0} 个，失败 {1} 个，共 {2} 个。", _dlySuccCount, _dlyFailCount, dlyInfoList.Count));
                        StepProBarDly();
                        continue;
                    }

                    // This check runs only when the carrier defines a pattern, and the match
                    // ignores case. For example, with the pattern ^\d{12}$, the bill number 12345
                    // fails and the trade is counted as a failure without sending.
                    if (!string.IsNullOrEmpty(corp.RegDlyNo) &&
                    !Regex.IsMatch(dlyInfo.DlyBillNo, corp.RegDlyNo, RegexOptions.IgnoreCase))
                    {
                        SetOrderStatusText("订单“" + dlyInfo.TradeNo + "”运单号不符合规则，请修改后重试。");
                        WriteLog("订单“" + dlyInfo.TradeNo + "”运单号不符合规则，请修改后重试。");

                        //更新本地订单状态
                        if (remoteTrade != null)
                        {
                            remoteStatus = TBApi.StatusApiToCsv(remoteTrade);
                            dlyInfo.State = remoteTrade.Status;
                            dlyInfo.StateDesc = remoteStatus;
                        }
                        AddDeliveryResult(new DeliveryResultInfo()
                        {
                            TradeNo = dlyInfo.TradeNo,
                            BuyerIdent = dlyInfo.BuyerIdent,
                            IsSucc = false,
                            StatusDesc = remoteStatus,
                            Reason = "运单号不符合规则，请修改后重试。"
                        }, true);

                        _dlyFailCount++;
                        SetCounterStatusText(string.Format("成功 {0} 个，失败 {1} 个，共 {2} 个。", _dlySuccCount, _dlyFailCount, dlyInfoList.Count));
                        StepProBarDly();
                        continue;
                    }
                }
                SetOrderStatusText(string.Format("订单【{0}】正在通知淘宝发货...", dlyInfo.TradeNo));
                // Online path: an unsupported carrier records a result and leaves isSucc false.
                // Otherwise DlyTB sends an online request. If retry is on, any failure then tries
                // a self-arranged send for the same trade.
                if (_isOnline)
                {
                    if (corp != null && !corp.IsOnlineTB)
                    {
                        SetOrderStatusText("物流公司“" + dlyInfo.DlyCorp + "”不支持在线下单。");
                        WriteLog("物流公司“" + dlyInfo.DlyCorp + "”不支持在线下单。");
                        AddDeliveryResult(new DeliveryResultInfo()
                        {
                            TradeNo = dlyInfo.TradeNo,
                            BuyerIdent = dlyInfo.BuyerIdent,
                            IsSucc = false,
                            StatusDesc = remoteStatus,
                            Reason = "物流公司“" + dlyInfo.DlyCorp + "”不支持在线下单。"
                        }, false);
                    }
                    else if (DlyTB(dlyInfo, true))//物流在线下单发货
                    {
                        isSucc = true;
                    }
                    if (!isSucc && _isRetryCustomDly)
                    {
                        SetOrderStatusText(string.Format("订单【{0}】正在重试自己联系物流发货...", dlyInfo.TradeNo));
                        isSucc = DlyTB(dlyInfo, false);
                    }
                }
                else
                {
                    // Self-arranged path: a single offline attempt with no retry.
                    isSucc = DlyTB(dlyInfo, false);
                }
                // Waits 300 ms after sending before the optional status re-check and the next
                // trade.
                Thread.Sleep(300);
                if (_isCheckStatus)
                {
                    SetOrderStatusText(string.Format("订单【{0}】正在校验发货状态...", dlyInfo.TradeNo));
                    var postedTrade = TBTradeReptileApi.GetTradeFullInfo(LoginInfo, dlyInfo.TradeNo);
                    if (postedTrade != null)
                    {
                        // The fetched status replaces the DlyTB result. A trade the API rejected
                        // still counts as shipped if the remote status shows it as sent.
                        isSucc = postedTrade.Status == "WAIT_BUYER_CONFIRM_GOODS" || postedTrade.Status == "TRADE_FINISHED" || postedTrade.Status == "TRADE_BUYER_SIGNED";
                        remoteStatus = TBApi.StatusApiToCsv(postedTrade);
                        WriteLog("订单 " + dlyInfo.TradeNo + " 当前状态：" + remoteStatus);

                        dlyInfo.State = postedTrade.Status;
                        dlyInfo.StateDesc = remoteStatus;
                    }

                }
                // num adds the goods amount. profit uses SellerRecvRefund when it is nonzero,
                // otherwise TotalCash: TotalCash 100 with SellerRecvRefund 0 adds 100, and
                // SellerRecvRefund 95 adds 95.
                if (isSucc)
                {
                    dlyInfo.ShipStatus = (int)DeliveryMarks.HasDelivery;
                    num += dlyInfo.GoodsAmount;
                    profit += dlyInfo.SellerRecvRefund == 0 ? dlyInfo.TotalCash : dlyInfo.SellerRecvRefund;
                    _dlySuccCount++;
                    // Only trades in succTrades are considered for the SMS stage.
                    succTrades.Add(dlyInfo);
                    SetOrderStatusText(string.Format("订单【{0}】发货成功", dlyInfo.TradeNo));
                }
                else
                {
                    dlyInfo.ShipStatus = (int)DeliveryMarks.DeliveryError;
                    dlyInfo.ColorMark = 203;
                    _dlyFailCount++;
                    SetOrderStatusText(string.Format("订单【{0}】发货失败", dlyInfo.TradeNo));
                    // If DlyTB already recorded an API error for this trade, AddDeliveryResult
                    // adds this reason to that entry and sets its status.
                    AddDeliveryResult(new DeliveryResultInfo()
                    {
                        TradeNo = dlyInfo.TradeNo,
                        BuyerIdent = dlyInfo.BuyerIdent,
                        IsSucc = isSucc,
                        StatusDesc = remoteStatus,
                        Reason = "发货失败"
                    }, true);
                }
                SetCounterStatusText(string.Format("成功 {0} 个，失败 {1} 个，共 {2} 个。", _dlySuccCount, _dlyFailCount, dlyInfoList.Count));
                StepProBarDly();
                try
                {
                    // A failed save is logged and the loop goes on to the next trade.
                    _bllTrade.Update(dlyInfo);
                }
                catch (Exception ex)
                {
                    WriteLog("订单 " + dlyInfo.TradeNo + " " + ex.Message);
                }
            }
            if (_isCheckStatus)
            {
                SetOrderStatusText("全部订单发货并校验完成");
            }
            else
            {
                SetOrderStatusText("全部订单发货完成");
            }
            WriteLog("结束批量发货");

            //统计实时统计发货数量
            TdShopTempLogInfo tool = TdStatService.GetShopTempLog(LoginInfo.ShopType, LoginInfo.ShopIdent);
            // Adds this run's totals to the shop statistics. DlyTimes goes up by one per run,
            // however many trades shipped.
            tool.SellGoodsNum += num;
            tool.SellMoney += profit;
            tool.OrdersNum += _dlySuccCount;
            tool.DlyTimes += 1;
            TdStatService.SetShopTempLog(tool);

            // The flag is cleared before the SMS stage, whose prompts and dialogs run on the UI
            // thread.
            _isProcessing = false;

            #region 设置发货短信提示
            // Invoke blocks the worker until the whole SMS stage, including its dialogs, has
            // finished on the UI thread.
            Invoke(new ThreadStart(delegate {
            if (this.checkSendMessage.Checked)          //选择发货短信通知买家   
            {
                #region 过滤短信
                // An invalid signature opens the template center and ends the stage without
                // sending.
                if (!SMSHelper.ValidSignature(temp.Content))
                {
                    UIHelper.ShowMessage("短信结尾必须添加签名，且签名内容必须在中括号内，如【示例小店】，【】不能换成其他符号。\r\n请在“模板中心”编辑此短信模板。", "提示",
                                                                                        MessageBoxButtons.OK,
                                                                                        MessageBoxIcon.Asterisk);
                    this.btnTemplateCenter_Click(null, null);
                    return;

                }
                // Banned words only trigger a warning; OK continues with sending.
                List<string> blackWords = BlackWordsService.BlackTree.SearchBlackWords(temp.Content);
                if (blackWords.Count > 0)
                {
                    if (UIHelper.ShowMessage(string.Format("短信内容包含运营商禁用的非法字符：\r\n【{0}】\r\n可能会导致短信发送失败！\r\n您确定要发送吗？", string.Join("、", blackWords.ToArray())), "警告",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                    {
                        return;
                    }
                }
                #endregion
                // This stage runs only when platform credentials are set. Without them nothing is
                // sent and no message is shown.
                if (!string.IsNullOrEmpty(SMSHelper.PassportID) && !string.IsNullOrEmpty(SMSHelper.PassportPWD))     //有登录企业短信平台账户
                {


                    string emgs;
                    // emgs is an out message from the account lookup, checked further below.
                    SMSPassportInfo enterPwr = SMSHelper.GetEnterpriseSMSInfo(SMSHelper.PassportID, SMSHelper.PassportPWD, out emgs);
                    // If the lookup fails, the stage ends with a message and nothing is sent.
                    if (enterPwr == null)
                    {
                        UIHelper.ShowMessage("获取短信数量失败，请联系技术支持！", "信息提示",
                                                                                                  MessageBoxButtons.OK,
                                                                                                  MessageBoxIcon.Asterisk);
                        return;
                    }
                    // An inactive account opens the activation dialog. Only an OK result refreshes
                    // the SMS count and goes on to sending; any other result ends the stage.
                    if (!enterPwr.IsActive)
                    {
                        UIHelper.ShowMessage("您的短信账号尚未激活，请立即激活！", "提示",
                                                                                        MessageBoxButtons.OK,
                                                                                        MessageBoxIcon.Asterisk);
                        FrmValidateSMSCode frmValidateSMSCode =
                                new FrmValidateSMSCode(GeneralHandler.SMSPassportInfo)
                                {
                                    StartPosition = FormStartPosition.CenterScreen
                                };
                        if (frmValidateSMSCode.ShowDialog() == DialogResult.OK)
                        {
                            FrmMain.Instance.GetSMSNum();
                        }
                        else
                        {
                            return;
                        }
                    }
                    else if (!string.IsNullOrEmpty(emgs))
                    {
                        // For an active account, any message returned by the lookup ends the
                        // stage.
                        UIHelper.ShowMessage(emgs, "提示",
                                                                   MessageBoxButtons.OK,
                                                                   MessageBoxIcon.Asterisk);
                        return;
                    }

                    //1.将succTrades中的手机去重，合并白名单
                    List<TradeInfo> tradeValid =
                        succTrades.FindAll(
                            o => TextHelper.ValidateMobileSMS(o.ReceiverMobile));
                    //序列化后缓存型数据集合
                    Dictionary<string, List<TradeInfo>> rganizeData = UIHelper.GetSMSCollection(tradeValid);

                    // The balance is compared with the number of entries GetSMSCollection returns,
                    // not with the number of trades.
                    if (enterPwr.MonthResidual < rganizeData.Count)
                    {
                        UIHelper.ShowMessage("短信余额不足，请先充值！", "信息提示",
                                                                                                  MessageBoxButtons.OK,
                                                                                                  MessageBoxIcon.Asterisk);

                        SMSHelper.Recharge();
                        return;
                    }

                    // The send dialog receives the grouped data and the template loaded in
                    // btnOK_Click.
                    FrmSendMessage frmSMS = new FrmSendMessage(rganizeData, temp);
                    frmSMS.ShowDialog();
                }
            }
            }));
            #endregion
        }
        /// <summary>
        /// 步进 物流 进度条
        /// </summary>
        private void StepProBarDly()
        {
            // Re-invokes itself on the UI thread when called from the worker.
            if (this.InvokeRequired)
            {
                ThreadStart threadStart = new ThreadStart(StepProBarDly);
                this.Invoke(threadStart);
            }
            else
            {
                this.proBarDly.PerformStep();
            }
        }

        /// <summary>
        /// Takes object so it can be re-invoked as a ParameterizedThreadStart, and the value must
        /// be a boxed int. 0 shows the input view; any other value shows progress and disables the
        /// inputs.
        /// </summary>
        private void StepTo(object index)
        {
            if (this.InvokeRequired)
            {
                ParameterizedThreadStart threadStart = new ParameterizedThreadStart(StepTo);
                this.Invoke(threadStart, new object[] { index });
            }
            else
            {
                switch ((int)index)
                {
                    case 0:
                        this.pnlInput.Visible = true;
                        this.pnlProgress.Visible = false;
                        this.btnOK.Enabled = true;
                        this.rgDlyType.Enabled = true;
                        this.rgLogiType.Enabled = true;
                        this.checkSendMessage.Enabled = true;
                        break;
                    default:
                        this.pnlInput.Visible = false;
                        this.pnlProgress.Visible = true;
                        this.btnOK.Enabled = false;
                        this.rgDlyType.Enabled = false;
                        this.rgLogiType.Enabled = false;
                        this.checkSendMessage.Enabled = false;
                        break;
                }
            }
        }

        private void SetCounterStatusText(object text)
        {
            // The parameter is object so the same method can be re-invoked through Invoke; the
            // text is applied with ToString on the UI thread.
            if (this.lblCounterStatus.InvokeRequired)
            {
                ParameterizedThreadStart threadStart = new ParameterizedThreadStart(SetCounterStatusText);
                this.Invoke(threadStart, text);
            }
            else
            {
                this.lblCounterStatus.Text = text.ToString();
            }
        }

        private void SetOrderStatusText(object text)
        {
            // Same pattern as SetCounterStatusText, for the per-order status label.
            if (this.lblOrderStatus.InvokeRequired)
            {
                ParameterizedThreadStart threadStart = new ParameterizedThreadStart(SetOrderStatusText);
                this.Invoke(threadStart, text);
            }
            else
            {
                this.lblOrderStatus.Text = text.ToString();
            }
        }

        private void ResetProBarDly(object maximum)
        {
            // Must run before any StepProBarDly in a run. With a maximum of 4 and a step of 1,
            // each trade moves the bar 25%.
            if (this.proBarDly.InvokeRequired)
            {
                ParameterizedThreadStart threadStart = new ParameterizedThreadStart(ResetProBarDly);
                this.Invoke(threadStart, maximum);
            }
            else
            {
                this.proBarDly.Visible = true;
                this.proBarDly.Properties.Step = 1;
                this.proBarDly.Properties.ShowTitle = true;
                this.proBarDly.Properties.PercentView = true;
                this.proBarDly.Properties.Maximum = (int)maximum;
                this.proBarDly.Properties.Minimum = 0;
                this.proBarDly.Position = 0;
            }
        }


        /// <summary>
        /// Opens the file once per call in append mode with FileShare.ReadWrite, so other processes
        /// can still open it while it is written. Each line is prefixed with a timestamp.
        /// </summary>
        private void WriteLog(string msg)
        {
            using (Stream tmpStream =
                File.Open(_logFile, FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
            {
                using (StreamWriter w = new StreamWriter(tmpStream))
                {
                    w.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + msg);
                    w.Close();
                }
                tmpStream.Close();
            }
        }

        /// <summary>
        /// One entry per trade number, shown by FrmDeliveryLog and filled from both DoDelivery and
        /// DlyTB.
        /// </summary>
        private List<DeliveryResultInfo> resultList = new List<DeliveryResultInfo>();
        /// <summary>
        /// Merges by TradeNo, and a null entity is ignored. For an existing entry: the new reason
        /// is appended after a space; IsSucc takes the latest value; a non-empty BuyerIdent
        /// replaces the old one; StatusDesc is replaced only when isUpdateStatusDesc is true and
        /// the new value is non-empty.
        /// </summary>
        private void AddDeliveryResult( DeliveryResultInfo entity , bool isUpdateStatusDesc) {
            if ( entity == null)
            {
                return;
            }
            DeliveryResultInfo tmpInfo = resultList.Find(o => o.TradeNo == entity.TradeNo);
            if ( tmpInfo != null)
            {   //更新先前已有的信息
                tmpInfo.Reason += " "+ entity.Reason;
                if ( isUpdateStatusDesc)
                {
                    if ( !string.IsNullOrEmpty( entity.StatusDesc))
                    {
                        tmpInfo.StatusDesc = entity.StatusDesc;
                    }
                }
                tmpInfo.IsSucc = entity.IsSucc;
                if ( !string.IsNullOrEmpty(entity.BuyerIdent))
                {
                    tmpInfo.BuyerIdent = entity.BuyerIdent;
                }
            }
            else
            {
                //增加有新信息
                resultList.Add(entity);
            }
        }

        private void btnTemplateCenter_Click(object sender, EventArgs e)
        {
            // Opens the template center modally. The SMS stage also calls this with null
            // arguments.
            FrmSMSTemplateCenter frmSMSTemplateCenter = new FrmSMSTemplateCenter();
            frmSMSTemplateCenter.ShowDialog();
        }
        #endregion

        #region 其它方法
        /// <summary>
        /// 根据淘宝物流公司代码找到物流公司
        /// </summary>
        private DlyCorpInfo FindCorpByCode(string tbCode)
        {
            // Null or empty codes give null, which DoDelivery reports as a form/carrier mismatch.
            if (string.IsNullOrEmpty(tbCode))
            {
                return null;
            }
            DlyCorpInfo corp;
            return _dicDlyCorp.TryGetValue(tbCode, out corp) ? corp : null;
        }

        private bool DlyTB(TradeInfo tradeInfo, bool isOnline)
        {
            // Chooses the request type from the rgDlyType control's current index. Index 2 sends a
            // no-logistics request. Otherwise an online request is sent when isOnline is true or
            // the trade type is "cod", and an offline request in all other cases. Returns true
            // only when the call has no error and Shipping.IsSuccess is true.
            Top.Api.Domain.Shipping resultShipping = null;
            try
            {
                bool tmpflag = rgDlyType.SelectedIndex == 2;
                if (tmpflag)        //输出 清单， 用于提交 虚拟产品
                {
                    var req = new Top.Api.Request.LogisticsDummySendRequest();
                    // A trade number that is not numeric throws here, and the catch below turns
                    // that into a false result with a logged message.
                    req.Tid = Convert.ToInt64(tradeInfo.TradeNo);
                    var rsp = TBApi.TopXmlClient.Execute(req, LoginInfo.SessionKey);
                    if (!rsp.IsError)
                    {
                        resultShipping = rsp.Shipping;
                        if (resultShipping.IsSuccess)
                        {
                            WriteLog("订单" + tradeInfo.TradeNo + " 发货完成 [无需物流]");
                            // The consign time comes from the response's Created field, or the
                            // local time when that is empty.
                            tradeInfo.ConsignTime = string.IsNullOrEmpty(resultShipping.Created) ? DateTime.Now : DateTime.Parse(resultShipping.Created);
                            TBSecureHelper.AddModel(tradeInfo, "无需物流");
                        }
                        else
                        {
                            WriteLog("订单" + tradeInfo.TradeNo + " 发货失败 [无需物流]");
                        }
                        return resultShipping.IsSuccess;
                    }
                    else
                    {
                        string msg = string.Format("订单{0} {1} 发货失败 [无需物流]", tradeInfo.TradeNo, string.Format("{0} {1} {2} {3}", rsp.ErrCode, rsp.ErrMsg, rsp.SubErrCode, rsp.SubErrMsg));
                        WriteLog(msg);
                        // API errors are recorded with a null StatusDesc and without status
                        // update, so DoDelivery's later failure entry supplies the status.
                        AddDeliveryResult(new DeliveryResultInfo()
                        {
                            TradeNo = tradeInfo.TradeNo,
                            BuyerIdent = tradeInfo.BuyerIdent,
                            IsSucc = false,
                            StatusDesc = null,
                            Reason = msg
                        }, false);
                        return false;
                    }
                }
                else if (isOnline || tradeInfo.Type == "cod")
                {
                    // A "cod" trade always uses the online request, even for the retry call made
                    // with isOnline false.
                    var req = new Top.Api.Request.LogisticsOnlineSendRequest();
                    req.Tid = Convert.ToInt64(tradeInfo.TradeNo);
                    req.OutSid = tradeInfo.DlyBillNo;
                    req.CompanyCode = tradeInfo.DlyCorpCode;
                    var rsp = TBApi.TopXmlClient.Execute(req, LoginInfo.SessionKey);
                    if (!rsp.IsError)
                    {
                        resultShipping = rsp.Shipping;
                        if (resultShipping.IsSuccess)
                        {
                            WriteLog("订单" + tradeInfo.TradeNo + " 发货完成 [在线下单]");
                            // Same consign-time rule as the no-logistics branch.
                            tradeInfo.ConsignTime = string.IsNullOrEmpty(resultShipping.Created) ? DateTime.Now : DateTime.Parse(resultShipping.Created);
                            TBSecureHelper.AddModel(tradeInfo, "在线下单");
                        }
                        else
                        {
                            WriteLog("订单" + tradeInfo.TradeNo + " 发货失败 [在线下单]");
                        }
                        return resultShipping.IsSuccess;
                    }
                    else
                    {
                        string msg = string.Format("订单{0} {1} 发货失败 [在线下单]", tradeInfo.TradeNo, string.Format("{0} {1} {2} {3}", rsp.ErrCode, rsp.ErrMsg, rsp.SubErrCode, rsp.SubErrMsg));
                        WriteLog(msg);
                        AddDeliveryResult(new DeliveryResultInfo()
                        {
                            TradeNo = tradeInfo.TradeNo,
                            BuyerIdent = tradeInfo.BuyerIdent,
                            IsSucc = false,
                            StatusDesc = null,
                            Reason = msg
                        }, false);
                        return false;
                    }
                }
                else
                {
                    // Offline send for self-arranged logistics. It carries the waybill number and
                    // carrier code already on the trade.
                    var req = new Top.Api.Request.LogisticsOfflineSendRequest();
                    req.Tid = Convert.ToInt64(tradeInfo.TradeNo);
                    req.OutSid = tradeInfo.DlyBillNo;
                    req.CompanyCode = tradeInfo.DlyCorpCode;
                    var rsp = TBApi.TopXmlClient.Execute(req, LoginInfo.SessionKey);
                    if (!rsp.IsError)
                    {
                        resultShipping = rsp.Shipping;
                        if (resultShipping.IsSuccess)
                        {
                            WriteLog("订单" + tradeInfo.TradeNo + " 发货完成 [自己联系物流]");
                            tradeInfo.ConsignTime = string.IsNullOrEmpty(resultShipping.Created) ? DateTime.Now : DateTime.Parse(resultShipping.Created);
                            TBSecureHelper.AddModel(tradeInfo, "自己联系物流");
                        }
                        else
                        {
                            WriteLog("订单" + tradeInfo.TradeNo + " 发货失败 [自己联系物流]");
                        }
                        return resultShipping.IsSuccess;
                    }
                    else
                    {
                        string msg = string.Format("订单{0} {1} 发货失败 [自己联系物流]", tradeInfo.TradeNo, string.Format("{0} {1} {2} {3}", rsp.ErrCode, rsp.ErrMsg, rsp.SubErrCode, rsp.SubErrMsg));
                        WriteLog(msg);
                        AddDeliveryResult(new DeliveryResultInfo()
                        {
                            TradeNo = tradeInfo.TradeNo,
                            BuyerIdent= tradeInfo.BuyerIdent,
                            IsSucc = false,
                            StatusDesc = null,
                            Reason = msg
                        }, false);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from building, sending or reading a request ends here as a logged
                // failure, with a false result rather than an error thrown to the worker.
                string msg = "订单" + tradeInfo.TradeNo + " " + ex.Message + " 发货失败";
                WriteLog(msg);
                AddDeliveryResult(new DeliveryResultInfo()
                {
                    TradeNo = tradeInfo.TradeNo,
                    BuyerIdent = tradeInfo.BuyerIdent,
                    IsSucc = false,
                    StatusDesc = null,
                    Reason = msg
                }, false);
                return false;
            }
        }
        #endregion
    }
}
