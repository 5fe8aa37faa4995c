/*
 * Changes the carrier and waybill number for a batch of orders. The form collects the options and
 * starts DoDelivery on a background thread. For each order that thread checks the remote trade
 * status, resends the shipping info through the Top.Api client, reads the remote shipment back to
 * confirm it, and saves the order. InitChoice must be called before the OK button so that Trades,
 * LoginInfo and the per-user settings file are set. The worker and the UI share the counters,
 * _isProcessing and _resultList, and the worker sends its label, progress-bar and panel changes
 * through Invoke. After the loop, when the checkbox is ticked, SMS notices for the successful
 * orders are offered on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using LorbeTix.Biz;
using LorbeTix.Helper;
using LorbeTix.Data;
using LorbeTix.PaiPai;

using Garroren.Utility;
using Garroren.Model;
using System.Text.RegularExpressions;
using Top.Api.Request;
using Top.Api.Response;

namespace LorbeTix
{
    public partial class FrmDeliveryResend : BaseForm
   {
        public FrmDeliveryResend()
        {
            InitializeComponent();

            pnlProgress.Visible = false;

            SetOrderStatusText("");
            SetCounterStatusText("");

            //物流公司
            DlyCorpInfo dlyCorpInfoNull = new DlyCorpInfo();
            // This placeholder sits at index 0 with blank codes. btnOK_Click rejects a blank
            // TBCode, so leaving it selected stops the run. It is never put into _dicDlyCorp.
            dlyCorpInfoNull.PPCode = "";
            dlyCorpInfoNull.TBCode = "";
            dlyCorpInfoNull.Name = "--选择物流公司--";
            cmbDlyCorp.Properties.Items.Add(dlyCorpInfoNull);

            Garroren.BLL.DlyCorp bllDly = new Garroren.BLL.DlyCorp();
            _listDlyCorp = bllDly.GetAll();

            foreach (DlyCorpInfo dly in _listDlyCorp)
            {
                cmbDlyCorp.Properties.Items.Add(dly);

                // With duplicate TBCode values the combo lists every entry, but the lookup keeps
                // the first one. For example, if two carriers share code X, both appear in the
                // list and FindCorpByCode(X) returns the first.
                if (!_dicDlyCorp.ContainsKey(dly.TBCode))
                {
                    _dicDlyCorp.Add(dly.TBCode, dly);
                }
            }

            // Index 0 is the placeholder. The combo stays hidden until the second delivery mode is
            // chosen.
            cmbDlyCorp.SelectedIndex = 0;
            cmbDlyCorp.Visible = false;

            StepTo(0);

            //初始化发货结果
            _resultList = new List<DeliveryResultInfo>();
        }

        #region 变量

        //日志文件名
        private string _logFile = Path.Combine(SysConfig.RootPath, "Log\\批量修改运单号记录.txt");
        //配置文件
        private string _configFile = Path.Combine(SysConfig.DataRootPath, "setting.ini");

        /// <summary>
        /// Set from rgLogiType when OK is pressed. It is true for the first option (online order),
        /// which makes DoDelivery require IsOnlineTB on the carrier.
        /// </summary>
        private bool _isOnline;
        /// <summary>
        /// Reset at the start of each run and written only by the worker thread; the UI shows them
        /// through SetCounterStatusText.
        /// </summary>
        private int _dlySuccCount = 0;
        private int _dlyFailCount = 0;
        /// <summary>
        /// True from the start of DoDelivery until just before the SMS step;
        /// FrmDelivery_FormClosing refuses to close while it is set.
        /// </summary>
        private bool _isProcessing = false;
        private List<DlyCorpInfo> _listDlyCorp = new List<DlyCorpInfo>();
        /// <summary>
        /// Keyed by TBCode and filled once in the constructor; FindCorpByCode resolves each trade's
        /// DlyCorpCode through it.
        /// </summary>
        private Dictionary<string, DlyCorpInfo> _dicDlyCorp = new Dictionary<string, DlyCorpInfo>();
        private string _dlyCorpName = "";
        private string _dlyCorpCode = "";
        /// <summary>
        /// Template keeps each trade's own carrier code, while Assign overwrites every trade with
        /// the combo choice.
        /// </summary>
        private DeliveryType _dlyType = DeliveryType.None;
        /// <summary>
        /// The default SMS template, loaded in btnOK_Click when notices are enabled; the SMS step
        /// after the run reads its Content.
        /// </summary>
        private SMSTemplateInfo temp;
        private List<TradeInfo> _trades = null;

        private Garroren.BLL.SMSTemplate smsTemplateBll = new Garroren.BLL.SMSTemplate();
        //业务处理
        private Garroren.BLL.Trade _bllTrade = new Garroren.BLL.Trade();

        //发货结果列表
        private List<DeliveryResultInfo> _resultList = new List<DeliveryResultInfo>();//发货结果

        #endregion

        /// <summary>
        /// 批量发货对象列表
        /// </summary>
        private List<TradeInfo> Trades
        {
            set { _trades = value; }
            get { return _trades; }
        }

        /// <summary>
        /// 初始化可选参数
        /// </summary>
        public void InitChoice(LoginInfo loginInfo, List<TradeInfo> trades)
        {
            this.LoginInfo = loginInfo;
            _trades = trades;

            // Settings move to the user's own data directory, so the restored and saved choices
            // are per user.
            _configFile = Path.Combine(UserService.GetUserDataDir(LoginInfo), "setting.ini");

            // Restores the last choices; missing keys fall back to index 0.
            rgDlyType.SelectedIndex = IniAccess.GetInt(_configFile, "DeliveryResend", "Dly_Type_Index", 0);
            rgLogiType.SelectedIndex = IniAccess.GetInt(_configFile, "DeliveryResend", "Logi_Type_Index", 0);
            cmbDlyCorp.SelectedIndex = IniAccess.GetInt(_configFile, "DeliveryResend", "DlyCorp_Index", 0);

            // Called directly so the carrier combo's visibility matches the restored mode even if
            // setting the index raised no change event.
            rgDlyType_SelectedIndexChanged(rgDlyType, EventArgs.Empty);
        }

        /// <summary>
        /// 正在发货中
        /// </summary>
        public bool IsProcessing
        {
            get { return _isProcessing; }
        }

        /// <summary>
        /// 卖家登录信息
        /// </summary>
        public LoginInfo LoginInfo { get; set; }

        /// <summary>
        /// 确定按钮
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Index 0 ships with the carrier each trade already carries; index 1 needs a carrier
            // chosen in the combo.
            if (rgDlyType.SelectedIndex == 0)
            {
                _dlyType = DeliveryType.Template;
            }
            else if (rgDlyType.SelectedIndex == 1)
            {
                DlyCorpInfo dlyCorpInfo = (DlyCorpInfo)cmbDlyCorp.SelectedItem;

                _dlyCorpName = dlyCorpInfo.Name;
                _dlyCorpCode = dlyCorpInfo.TBCode;

                // A blank code means the placeholder is still selected.
                if (_dlyCorpCode == "")
                {
                    UIHelper.ShowMessage("请选择发货物流公司！", "提示");
                    return;
                }

                // The chosen carrier must support the selected logistics type: online order needs
                // IsOnlineTB, and self-arranged needs IsOfflineTB.
                if (rgLogiType.SelectedIndex == 0 && !dlyCorpInfo.IsOnlineTB)
                {
                    UIHelper.ShowMessage("您所选择的物流公司不支持在线下单！\r\n请选择“自己联系物流”，或者选择其他支持“在线下单”的物流公司。", "提示");
                    return;
                }
                else if (!dlyCorpInfo.IsOfflineTB && rgLogiType.SelectedIndex == 1)
                {
                    UIHelper.ShowMessage("您所选择的物流公司不支持“自己联系物流”！\r\n请选择“在线下单”，或者选择其他支持“自己联系物流”的物流公司。", "提示");
                    return;
                }

                _dlyType = DeliveryType.Assign;
            }
            if (checkSendMessage.Checked)
            {
                // The template is fetched before the run, so a missing default stops the run here
                // rather than after orders have been changed.
                temp = smsTemplateBll.GetDefaultTemplate(1);
                if (temp == null)
                {
                    UIHelper.ShowMessage("需要配置一个默认模板，请先配置默认模板！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    FrmSMSTemplateCenter template = new FrmSMSTemplateCenter();
                    template.ShowDialog();
                    return;
                }
            }
            // Applies in both delivery modes; DoDelivery uses it to decide whether the carrier
            // must support online orders.
            _isOnline = (rgLogiType.SelectedIndex == 0);

            // Checked after the option checks, so option errors are reported first; an offline
            // login stops before any order is touched.
            if (!LoginInfo.IsOnline)
            {
                string msg = "授权可能已过期，请重新获取授权！";

                UIHelper.ShowMessage(msg);
                return;
            }

            // Switches to the progress panel and locks the options. The SMS checkbox stays
            // disabled, so its value cannot change while the worker runs.
            StepTo(1);

            SetOrderStatusText("准备修改物流公司和运单号...");

            if (_dlyType == DeliveryType.Assign)
            {
                // Assign mode stamps the chosen carrier on every trade before the worker starts,
                // so Dly2TB sends that code.
                foreach (TradeInfo trade in Trades)
                {
                    switch (_dlyType)
                    {
                        case DeliveryType.Assign:
                            trade.DlyCorpCode = _dlyCorpCode;
                            trade.DlyCorp = _dlyCorpName;
                            break;
                        default:
                            break;
                    }
                }
            }

            List<TradeInfo> tradesDly = Trades;

            // With no orders the form returns to input mode and no worker is started.
            if (tradesDly.Count == 0)
            {
                StepTo(0);
                UIHelper.ShowMessage("请先选择订单！", "提示");
            }
            else
            {
                // IsBackground means the thread does not keep the process alive. The list is
                // passed as the thread argument.
                ParameterizedThreadStart threadStart = new ParameterizedThreadStart(DoDelivery);
                Thread thread = new Thread(threadStart);
                thread.IsBackground = true;
                thread.Start(tradesDly);
            }

            //保存选项
            IniAccess.WriteInt(_configFile, "DeliveryResend", "Dly_Type_Index", rgDlyType.SelectedIndex);
            // Saved after the order-count check, including when no orders were selected; the
            // earlier validation returns skip saving.
            IniAccess.WriteInt(_configFile, "DeliveryResend", "Logi_Type_Index", rgLogiType.SelectedIndex);
            IniAccess.WriteInt(_configFile, "DeliveryResend", "DlyCorp_Index", cmbDlyCorp.SelectedIndex);
        }

        /// <summary>
        /// 发货方式改变
        /// </summary>
        private void rgDlyType_SelectedIndexChanged(object sender, EventArgs e)
        {
            rgLogiType.Enabled = true;

            // Only the second mode shows the carrier combo; in the first mode btnOK_Click ignores
            // the combo's selection.
            if (rgDlyType.SelectedIndex == 0)
            {
                cmbDlyCorp.Visible = false;
            }
            else if (rgDlyType.SelectedIndex == 1)
            {
                cmbDlyCorp.Visible = true;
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
                // Opens the text log written by WriteLog in Notepad; a failure to start it is
                // shown as an error message.
                System.Diagnostics.Process.Start("notepad.exe", _logFile);
            }
            catch (Exception ex)
            {
                UIHelper.ShowMessage(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void lnkViewLogNew_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Shows the per-order results gathered by AddDeliveryResult in a non-modal form that
            // receives _resultList.
            FrmDeliveryLog frm = new FrmDeliveryLog(_resultList);
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.Show();
        }

        private void FrmDelivery_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is cancelled while the worker runs.
            if (_isProcessing)
            {
                UIHelper.ShowMessage("正在修改物流公司和运单号，请在完成后再关闭。", "提示");
                e.Cancel = true;
            }
        }

        #region 线程方法

        /// <summary>
        /// 批量发货（线程）
        /// </summary>
        private void DoDelivery(object objDlyInfoList)
        {
            // The counters are reset here, on the worker thread, so the totals shown describe only
            // this run.
            _isProcessing = true;
            _dlySuccCount = 0;
            _dlyFailCount = 0;
            List<TradeInfo> dlyInfoList = objDlyInfoList as List<TradeInfo>;

            //删除发货日志
            try
            {
                // Each run starts a fresh text log. If the delete fails the error is ignored, and
                // new lines are appended to the old file.
                if (File.Exists(_logFile))
                {
                    File.Delete(_logFile);
                }
            }
            catch
            {
            }

            WriteLog("开始批量修改物流公司和运单号");

            // One step per order. Every path through the loop below calls PerformStep once, so the
            // bar ends at the order count.
            ResetProBarDly(dlyInfoList.Count);

            //订单回刷列表
            List<TradeInfo> tradesUpdate = new List<TradeInfo>();

            // Each order goes through a status check, carrier lookup, waybill format check,
            // resend, remote verification and save, in that order. The first three checks can end
            // the order early as a failure.
            foreach (TradeInfo trade in dlyInfoList)
            {
                bool isDlySucc = false;

                string tradeStatus = "";

                //判断订单状态
                Top.Api.Domain.Trade fullTrade = TBTradeReptileApi.GetTradeFullInfo(LoginInfo, trade.TradeNo);
                // If the full trade cannot be fetched, the status check is skipped and the order
                // is still processed.
                if (fullTrade != null)
                {
                    // Only these two remote statuses allow a change; any other status fails the
                    // order without calling the resend API.
                    if (fullTrade.Status != "WAIT_BUYER_CONFIRM_GOODS" && fullTrade.Status != "TRADE_BUYER_SIGNED")
                    {
                        tradeStatus = TBApi.StatusApiToCsv(fullTrade);

                        trade.ColorMark = 203;
                        trade.ShipStatus = (int)DeliveryMarks.DeliveryError;

                        SetOrderStatusText("订单 " + trade.TradeNo + " 不能修改物流公司和运单号。");
                        WriteLog("订单 " + trade.TradeNo + " 当前状态：" + tradeStatus + "，订单状态必须是卖家已发货，自己联系在发货后24小时内，在线下单未揽收成功才可修改物流公司和运单号。");

                        AddDeliveryResult(new DeliveryResultInfo() { TradeNo = trade.TradeNo, BuyerIdent = trade.BuyerIdent, IsSucc = false, StatusDesc = tradeStatus, Reason = "订单状态必须是卖家已发货，自己联系在发货后24小时内，在线下单未揽收成功才可修改物流公司和运单号。" }, true);

                        trade.State = fullTrade.Status;
                        trade.StateDesc = tradeStatus;
                        _dlyFailCount += 1;

                        // Counter text example: with 3 orders, one rejected here first gives
                        // success 0, failure 1, total 3.
                        SetCounterStatusText(string.Format("成功 {0} 个，失败 {1} 个，共 {2} 个。", _dlySuccCount, _dlyFailCount, dlyInfoList.Count));

                        // PerformStep must run on the UI thread, so it is sent through Invoke,
                        // which waits until it has run.
                        ThreadStart startProgress = () => { this.proBarDly.PerformStep(); };
                        this.Invoke(startProgress);
                        continue;
                    }
                }

                //获取面单对应的物流信息
                DlyCorpInfo dlyCorpInfo = null;

                // Uses the code already on the trade, which in Assign mode is the combo choice set
                // in btnOK_Click.
                dlyCorpInfo = FindCorpByCode(trade.DlyCorpCode);

                // An unknown or blank code fails the order. This path logs and counts the failure
                // but adds no entry to _resultList, so it appears only in the text log and the
                // counters.
                if (dlyCorpInfo == null)
                {
                    SetOrderStatusText("面单“" + trade.DlyForm + "”与物流公司匹配有问题，请到“系统设置”-->“快递单”-->“我的模板管理”中重新设置。");
                    WriteLog("面单“" + trade.DlyForm + "”与物流公司匹配有问题，请到“系统设置”-->“快递单”-->“我的模板管理”中重新设置。");

                    if (fullTrade != null)
                    {
                        tradeStatus = TBApi.StatusApiToCsv(fullTrade);
                        trade.State = fullTrade.Status;
                        trade.StateDesc = tradeStatus;
                    }

                    _dlyFailCount += 1;

                    SetCounterStatusText(string.Format("成功 {0} 个，失败 {1} 个，共 {2} 个。",
                        _dlySuccCount, _dlyFailCount, dlyInfoList.Count));

                    ThreadStart startProgress = () => { this.proBarDly.PerformStep(); };
                    this.Invoke(startProgress);
                    continue;
                }

                // When the carrier has a RegDlyNo pattern, the waybill number must match it,
                // case-insensitively; carriers without a pattern accept any number.
                if (!string.IsNullOrEmpty(dlyCorpInfo.RegDlyNo) && !Regex.IsMatch(trade.DlyBillNo, dlyCorpInfo.RegDlyNo, RegexOptions.IgnoreCase))
                {

                    SetOrderStatusText("订单“" + trade.TradeNo + "”运单号不符合规则，请修改后重试。");
                    WriteLog("订单“" + trade.TradeNo + "”运单号不符合规则，请修改后重试。");

                    if (fullTrade != null)
                    {
                        tradeStatus = TBApi.StatusApiToCsv(fullTrade);
                        trade.State = fullTrade.Status;
                        trade.StateDesc = tradeStatus;
                    }

                    AddDeliveryResult(new DeliveryResultInfo() { TradeNo = trade.TradeNo, BuyerIdent = trade.BuyerIdent, IsSucc = false, StatusDesc = tradeStatus, Reason = "运单号不符合规则，请修改后重试。" }, true);

                    _dlyFailCount += 1;

                    SetCounterStatusText(string.Format("成功 {0} 个，失败 {1} 个，共 {2} 个。",
                       _dlySuccCount, _dlyFailCount, dlyInfoList.Count));

                    ThreadStart startProgress = () => { this.proBarDly.PerformStep(); };

                    this.Invoke(startProgress);
                    continue;
                }

                SetOrderStatusText(string.Format("订单【{0}】正在修改物流公司和运单号...", trade.TradeNo));

                // In online mode the carrier must also support online orders; offline mode resends
                // without that check.
                if (_isOnline)
                {
                    if (dlyCorpInfo != null && !dlyCorpInfo.IsOnlineTB)
                    {
                        SetOrderStatusText("物流公司“" + trade.DlyCorp + "”不支持在线下单。");
                        WriteLog("物流公司“" + trade.DlyCorp + "”不支持在线下单。");

                        // isDlySucc stays false here, but the verification below can still count
                        // the order as successful.
                        AddDeliveryResult(new DeliveryResultInfo() { TradeNo = trade.TradeNo, BuyerIdent = trade.BuyerIdent, IsSucc = false, StatusDesc = tradeStatus, Reason = "物流公司“" + trade.DlyCorp + "”不支持在线下单。" }, false);
                    }
                    else if (Dly2TB(trade))//在线下单
                    {
                        isDlySucc = true;
                    }
                }
                else
                {
                    isDlySucc = Dly2TB(trade);
                }

                Thread.Sleep(150);

                //校验发货接口是否真的成功
                SetOrderStatusText(string.Format("订单【{0}】正在校验发货状态...", trade.TradeNo));

                //发货后运单号
                string dlyBillNo = "";

                try
                {
                    LogisticsOrdersGetRequest req = new LogisticsOrdersGetRequest();
                    req.Fields = "order_code,out_sid,company_name";
                    // A non-numeric trade number throws here; the catch logs it and dlyBillNo
                    // stays blank.
                    req.Tid = long.Parse(trade.TradeNo);

                    LogisticsOrdersGetResponse rsp = TBApi.TopXmlClient.Execute(req, LoginInfo.SessionKey);

                    // Only the first shipping record is read, and its OrderCode is stored on the
                    // trade as CodId.
                    if (!rsp.IsError && rsp.Shippings != null && rsp.Shippings.Count > 0)
                    {
                        dlyBillNo = rsp.Shippings[0].OutSid ?? "";
                        string dlyCorpCode = rsp.Shippings[0].CompanyName;

                        trade.CodId = rsp.Shippings[0].OrderCode ?? "";
                    }
                }
                catch (Exception ex)
                {
                    WriteLog("订单" + trade.TradeNo + " " + ex.Message + " 校验发货状态失败");
                }

                // If the remote waybill equals the trade's own number, the order counts as
                // successful even when Dly2TB returned false. If they differ, the result of Dly2TB
                // stands.
                if (trade.DlyBillNo == dlyBillNo)
                {
                    isDlySucc = true;
                }

                Thread.Sleep(150);

                //校验结束
                if (isDlySucc)
                {
                    trade.ShipStatus = (int)DeliveryMarks.HasDelivery;

                    _dlySuccCount += 1;
                    // Only successful orders are collected here; this list feeds the SMS step.
                    tradesUpdate.Add(trade);

                    SetOrderStatusText(string.Format("订单【{0}】修改物流公司和运单号成功", trade.TradeNo));
                }
                else
                {
                    trade.ShipStatus = (int)DeliveryMarks.DeliveryError;
                    trade.ColorMark = 203;

                    _dlyFailCount += 1;
                    SetOrderStatusText(string.Format("订单【{0}】修改物流公司和运单号失败", trade.TradeNo));

                    // If Dly2TB already recorded a reason for this order, this report merges into
                    // that entry and appends the generic failure reason.
                    AddDeliveryResult(new DeliveryResultInfo() { TradeNo = trade.TradeNo, BuyerIdent = trade.BuyerIdent, IsSucc = isDlySucc, StatusDesc = tradeStatus, Reason = "发货失败" }, true);
                }

                SetCounterStatusText(string.Format("成功 {0} 个，失败 {1} 个，共 {2} 个。",
                    _dlySuccCount, _dlyFailCount, dlyInfoList.Count));

                ThreadStart start = () =>
                {
                    this.proBarDly.PerformStep();
                };

                this.Invoke(start);

                try
                {
                    // Only orders that reach this point are saved; the early failures above skip
                    // ahead before the save. A save error is only logged, and the loop goes on.
                    _bllTrade.Update(trade);
                }
                catch (Exception ex)
                {
                    WriteLog("订单" + trade.TradeNo + " " + ex.Message);
                }
            }

            //处理结束
            SetOrderStatusText("全部订单修改物流公司和运单号并校验完成");
            WriteLog("结束批量发货");
            // The flag is cleared before the SMS step. Its prompts and dialogs run on the UI
            // thread.
            _isProcessing = false;
            //短信发送
            Invoke(new ThreadStart(delegate {
            // The whole SMS step runs inside Invoke on the UI thread, so its dialogs are modal and
            // the worker waits until they close.
            if (checkSendMessage.Checked)
            {
                // temp is the default template loaded in btnOK_Click. If its content lacks a valid
                // bracketed signature, the template center opens instead of sending.
                if (!SMSHelper.ValidSignature(temp.Content))
                {
                    UIHelper.ShowMessage("短信结尾必须添加签名，且签名内容必须在中括号内，如【示例店铺】，【】不能换成其他符号。\r\n请在“模板中心”编辑此短信模板。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    btnTemplateCenter_Click(null, null);
                    return;
                }
                List<string> blackWords = BlackWordsService.BlackTree.SearchBlackWords(temp.Content);
                // Blocked words only raise a warning; the user can still choose OK and continue.
                if (blackWords.Count > 0 && UIHelper.ShowMessage(string.Format("短信内容包含运营商禁用的非法字符：\r\n【{0}】\r\n可能会导致短信发送失败！\r\n您确定要发送吗？", string.Join("、", blackWords.ToArray())), "警告", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) != DialogResult.OK)
                {
                    return;
                }

                // Without both passport credentials nothing is sent and no message is shown.
                if (!string.IsNullOrEmpty(SMSHelper.PassportID) && !string.IsNullOrEmpty(SMSHelper.PassportPWD))
                {
                    string error;
                    SMSPassportInfo ssi = SMSHelper.GetEnterpriseSMSInfo(SMSHelper.PassportID, SMSHelper.PassportPWD, out error);
                    // A null info object stops the step. An inactive account must be activated in
                    // FrmValidateSMSCode, and cancelling that dialog also stops the step.
                    if (ssi == null)
                    {
                        UIHelper.ShowMessage("获取短信数量失败，请联系技术支持！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    else if (!ssi.IsActive)
                    {
                        UIHelper.ShowMessage("您的短信账号尚未激活，请立即激活！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        FrmValidateSMSCode frm = new FrmValidateSMSCode(GeneralHandler.SMSPassportInfo);
                        frm.StartPosition = FormStartPosition.CenterScreen;
                        if (frm.ShowDialog() == DialogResult.OK)
                            FrmMain.Instance.GetSMSNum();
                        else
                            return;
                    }
                    else if (!string.IsNullOrEmpty(error))
                    {
                        UIHelper.ShowMessage(error, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    // Only successful orders whose mobile number passes ValidateMobileSMS are
                    // offered.
                    List<TradeInfo> collection = tradesUpdate.FindAll(o => { return TextHelper.ValidateMobileSMS(o.ReceiverMobile); });
                    Dictionary<string, List<TradeInfo>> dic = UIHelper.GetSMSCollection(collection);
                    // The monthly balance is compared with the number of groups from
                    // GetSMSCollection. For example, 4 valid orders returned as 3 groups need a
                    // MonthResidual of at least 3.
                    if (ssi.MonthResidual < dic.Count)
                    {
                        UIHelper.ShowMessage("短信余额不足，请先充值！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        SMSHelper.Recharge();
                        return;
                    }
                    FrmSendMessage frms = new FrmSendMessage(dic, temp);
                    frms.ShowDialog();
                }
            }
            }));

        }

        #endregion

        /// <summary>
        /// Switches between input mode (0) and progress mode (any other value), moving to the UI
        /// thread first. The object parameter fits the ParameterizedThreadStart delegate used for
        /// that.
        /// </summary>
        private void StepTo(object index)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ParameterizedThreadStart(StepTo), new object[] { index });
                return;
            }

            int i = (int)index;

            if (i == 0)
            {
                pnlInput.Visible = true;
                pnlProgress.Visible = false;
                btnOK.Enabled = true;
                rgDlyType.Enabled = true;
                rgLogiType.Enabled = true;
                checkSendMessage.Enabled = true;
            }
            else
            {
                pnlInput.Visible = false;
                pnlProgress.Visible = true;

                btnOK.Enabled = false;
                rgDlyType.Enabled = false;
                rgLogiType.Enabled = false;
                checkSendMessage.Enabled = false;
            }
        }

        /// <summary>
        /// 设置数量状态
        /// </summary>
        private void SetCounterStatusText(object text)
        {
            if (this.lblCounterStatus.InvokeRequired)
            {
                // Invoke is synchronous, so the worker blocks until the label is set.
                this.Invoke(new ParameterizedThreadStart(SetCounterStatusText), new object[] { text });
                return;
            }

            this.lblCounterStatus.Text = text.ToString();
        }

        /// <summary>
        /// 设置当前正在处理的订单状态
        /// </summary>
        private void SetOrderStatusText(object text)
        {
            // Uses the same marshalling pattern as SetCounterStatusText, for the per-order message
            // label.
            if (this.lblOrderStatus.InvokeRequired)
            {
                this.Invoke(new ParameterizedThreadStart(SetOrderStatusText), new object[] { text });
                return;
            }

            this.lblOrderStatus.Text = text.ToString();
        }

        /// <summary>
        /// 修改批量等待总数
        /// </summary>
        private void ResetProBarDly(object maximum)
        {
            if (this.proBarDly.InvokeRequired)
            {
                this.Invoke(new ParameterizedThreadStart(ResetProBarDly), new object[] { maximum });
                return;
            }

            this.proBarDly.Visible = true;

            this.proBarDly.Properties.Step = 1;
            this.proBarDly.Properties.ShowTitle = true;
            this.proBarDly.Properties.PercentView = true;
            // Maximum is the order count and the step is 1, so each PerformStep adds one order.
            // For example, with 4 orders and PercentView on, each step shows another 25%.
            this.proBarDly.Properties.Maximum = (int)maximum;
            this.proBarDly.Properties.Minimum = 0;
            this.proBarDly.Position = 0;
        }

        /// <summary>
        /// 输出日志
        /// </summary>
        private void WriteLog(string msg)
        {
            // Opens, appends and closes for each line with ReadWrite sharing, so the log can be
            // open in Notepad while a run is writing to it.
            using (Stream stream = File.Open(_logFile, FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
            {
                using (StreamWriter sw = new StreamWriter(stream))
                {
                    sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + msg);
                    sw.Close();
                }

                stream.Close();
            }
        }

        /// <summary>
        /// 添加失败记录，如果存在，则对失败原因追加，并且根据是否更新状态描述来读取 IsUpdateStatusDesc
        /// </summary>
        private void AddDeliveryResult(DeliveryResultInfo entity, bool isUpdateStatusDesc)
        {
            if (entity == null)
            {
                return;
            }

            // Entries are unique by TradeNo; a second report for the same order is merged into the
            // existing entry rather than added.
            DeliveryResultInfo resultEntity = _resultList.Find(o => { return o.TradeNo == entity.TradeNo; });
            if (resultEntity != null)
            {
                // Reasons accumulate with a space between them. For example, a resend error
                // followed by the generic failure gives both texts in one Reason.
                resultEntity.Reason += " " + entity.Reason;

                // StatusDesc is replaced only when asked and when the new value is non-empty, so
                // callers passing false or a null description keep the earlier status.
                if (isUpdateStatusDesc && !string.IsNullOrEmpty(entity.StatusDesc))
                {
                    resultEntity.StatusDesc = entity.StatusDesc;
                }
                // IsSucc always takes the latest report.
                resultEntity.IsSucc = entity.IsSucc;

                if (!string.IsNullOrEmpty(entity.BuyerIdent))
                {
                    resultEntity.BuyerIdent = entity.BuyerIdent;
                }
            }
            else
            {
                _resultList.Add(entity);
            }
        }

        #region 短信

        private void btnTemplateCenter_Click(object sender, EventArgs e)
        {
            FrmSMSTemplateCenter template = new FrmSMSTemplateCenter();
            // Opens the template editor modally; the SMS step also calls this handler when the
            // signature check fails.
            template.ShowDialog();
        }

        #endregion

        /// <summary>
        /// 查找物流公司信息
        /// </summary>
        private DlyCorpInfo FindCorpByCode(string tbCode)
        {
            // Blank codes never match, so the placeholder entry and trades with no carrier return
            // null.
            if (string.IsNullOrEmpty(tbCode))
            {
                return null;
            }

            DlyCorpInfo dlyCorpInfo;
            return _dicDlyCorp.TryGetValue(tbCode, out dlyCorpInfo) ? dlyCorpInfo : null;
        }

        /// <summary>
        /// 修改物流公司和运单号
        /// </summary>
        private bool Dly2TB(TradeInfo tradeInfo)
        {
            Top.Api.Domain.Shipping shipping = null;
            try
            {
                // The resend call sends the trade number, waybill and carrier code.
                // Convert.ToInt64 throws on a non-numeric trade number, and the catch turns that
                // into a logged failure.
                LogisticsConsignResendRequest req = new LogisticsConsignResendRequest();
                req.Tid = Convert.ToInt64(tradeInfo.TradeNo);
                req.OutSid = tradeInfo.DlyBillNo;
                req.CompanyCode = tradeInfo.DlyCorpCode;

                LogisticsConsignResendResponse rsp = TBApi.TopXmlClient.Execute(req, LoginInfo.SessionKey);
                // On a non-error response the result is Shipping.IsSuccess. ConsignTime is set
                // only on success, from Created, or from the current time when Created is blank.
                if (!rsp.IsError)
                {
                    shipping = rsp.Shipping;
                    if (shipping.IsSuccess)
                    {
                        WriteLog("订单" + tradeInfo.TradeNo + " 修改物流公司和运单号完成");
                        tradeInfo.ConsignTime = string.IsNullOrEmpty(shipping.Created) ? DateTime.Now : DateTime.Parse(shipping.Created);
                    }
                    else
                    {
                        WriteLog("订单" + tradeInfo.TradeNo + " 修改物流公司和运单号失败");
                    }

                    return shipping.IsSuccess;
                }

                // On an error response, the top-level and sub error codes and messages are joined
                // into one reason. It is logged and recorded with a null StatusDesc and no status
                // update.
                string dlyResult = string.Format("订单{0} {1} 修改物流公司和运单号失败", tradeInfo.TradeNo,
                    string.Format("{0} {1} {2} {3}", rsp.ErrCode, rsp.ErrMsg, rsp.SubErrCode, rsp.SubErrMsg));
                WriteLog(dlyResult);

                AddDeliveryResult(new DeliveryResultInfo() { TradeNo = tradeInfo.TradeNo, BuyerIdent = tradeInfo.BuyerIdent, IsSucc = false, StatusDesc = null, Reason = dlyResult }, false);

                return false;
            }
            catch (Exception ex)
            {
                string dlyResult = "订单" + tradeInfo.TradeNo + " " + ex.Message + " 修改物流公司和运单号失败";
                WriteLog(dlyResult);

                AddDeliveryResult(new DeliveryResultInfo() { TradeNo = tradeInfo.TradeNo, BuyerIdent = tradeInfo.BuyerIdent, IsSucc = false, StatusDesc = null, Reason = dlyResult }, false);

                return false;
            }
        }
    }
}
