/*
 * Marks a batch of PaiPai trades as shipped from a WinForms dialog. The constructor fills the
 * carrier list and shows the input panel, and Load restores the last choices from a per-user ini
 * file. OK turns the choices into a delivery mode, stamps carrier data on the trades, switches to
 * the progress panel, starts DoDelivery on a background thread and saves the choices. DoDelivery
 * calls Dly2TB for each trade, re-reads the deal state to decide success, then updates counters,
 * progress bar, log file, result list and the stored trade. It then adds to the shop statistics
 * and runs the optional SMS step on the UI thread; the Set*, StepTo and ResetProBarDly helpers
 * re-invoke themselves on the UI thread so the worker can call them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LorbeTix.Biz;
using LorbeTix.Data;
using LorbeTix.Helper;
using LorbeTix.PaiPai;
using PaiPaiSdk;
using PaiPaiSdk.Domain;
using PaiPaiSdk.Request;
using PaiPaiSdk.Response;
using Garroren.BLL;
using Garroren.Model;
using Garroren.Utility;

namespace LorbeTix
{
    public partial class FrmDeliveryPP : BaseForm
    {
        #region 私有变量

        /// <summary>
        /// DoDelivery deletes this file at the start of each run and WriteLog appends to it, so it
        /// holds only the latest batch; the old-style log link opens it in Notepad.
        /// </summary>
        string _logFile = Path.Combine(SysConfig.RootPath, @"Log\批量发货记录.txt");
        /// <summary>
        /// FrmDelivery_Load replaces this with the per-user data directory, so the settings read in
        /// Load and written in btnOK_Click go to that per-user file.
        /// </summary>
        string _configFile = Path.Combine(SysConfig.DataRootPath, "setting.ini");
        /// <summary>
        /// Set at OK time when the first logistics option is chosen; together with
        /// _isRetryCustomDly it decides whether a failed Dly2TB call gets a second attempt.
        /// </summary>
        bool _isOnline = false;
        // 下单失败后，是否重试 自己联系物流方式
        bool _isRetryCustomDly = false;

        /// <summary>
        /// Filled at OK time: from the combo for Assign, with fixed values for NoDelivery, and left
        /// unchanged for Template. DoDelivery copies the name into any trade whose DlyCorp is
        /// empty.
        /// </summary>
        private string _dlyCorpName = "";
        private string _dlyCorpCode = "";
        /// <summary>
        /// Reset at the start of every DoDelivery run and written only by the worker; they feed the
        /// counter label, and the success count is also added to the shop statistics.
        /// </summary>
        int _dlySuccCount = 0;
        int _dlyFailCount = 0;
        /// <summary>
        /// Chosen from rgDlyType in btnOK_Click; it decides whether the trades' carrier fields are
        /// overwritten before the run.
        /// </summary>
        private DeliveryType _dlyType = DeliveryType.Template;
        /// <summary>
        /// True from the start of DoDelivery until just before the SMS step;
        /// FrmDelivery_FormClosing cancels closing while it is set.
        /// </summary>
        private bool _isProcessing = false;

        /// <summary>
        /// SMS 模版管理
        /// </summary>
        SMSTemplate smsTemplateBll = new SMSTemplate();

        /// <summary>
        /// 当前使用的短信模版
        /// </summary>
        Garroren.Model.SMSTemplateInfo temp;

        /// <summary>
        /// Used by DoDelivery to store each trade's new state and ship status after its attempt,
        /// whether it succeeded or not.
        /// </summary>
        Garroren.BLL.Trade _bllTrade = new Trade();
        /// <summary>
        /// Entries are merged per trade number by AddDeliveryResult, and the new-style log window
        /// is opened over this list.
        /// </summary>
        List<DeliveryResultInfo> _resultList = new List<DeliveryResultInfo>();

        #endregion

        /// <summary>
        /// 带订单参数的构造函数
        /// </summary>
        /// <param name="trades"></param>
        public FrmDeliveryPP(List<TradeInfo> trades)
        {
            // Must run before anything below, since the following lines use the designer-created
            // controls.
            InitializeComponent();

            Trades = trades;

            // 隐藏进度条面板
            pnlProgress.Visible = false;
            // Clears the designer placeholder texts so the progress labels start empty.
            SetOrderStatusText("");
            SetCounterStatusText("");

            // 填充物流公司菜单
            Garroren.Model.DlyCorpInfo noCorp = new Garroren.Model.DlyCorpInfo()
            {
                PPCode = ""
                ,
                TBCode = ""
                ,
                Name = "--选择物流公司--"
            };
            // The placeholder is index 0 and has an empty PPCode; btnOK_Click treats an empty
            // PPCode as meaning no carrier was picked.
            cmbDlyCorp.Properties.Items.Add(noCorp);

            DlyCorp bllDlyCorp = new DlyCorp();
            // The index saved as DlyCorp_Index is a position in this list, so it maps back to the
            // same carrier only while GetAll returns the carriers in the same order.
            List<Garroren.Model.DlyCorpInfo> list = bllDlyCorp.GetAll();
            foreach (Garroren.Model.DlyCorpInfo item in list)
            {
                cmbDlyCorp.Properties.Items.Add(item);
            }
            // Starts on the placeholder; FrmDelivery_Load may move it to the saved index.
            cmbDlyCorp.SelectedIndex = 0;

            //隐藏菜单下拉菜单
            this.cmbDlyCorp.Visible = false;

            // Shows the input panel and enables the OK button and the input controls.
            StepTo(0);
        }

        #region 属性

        /// <summary>
        /// Holds the trades handed to the constructor; btnOK_Click passes this list to the worker
        /// thread.
        /// </summary>
        List<TradeInfo> _trades;

        /// <summary>
        /// 订单列表
        /// 已经被验证过，不存在非法状态的订单
        /// 对发货， 必须为[买家已付款等待卖家发货]或[卖家部分发货] 的订单
        /// </summary>
        public List<TradeInfo> Trades
        {
            get { return _trades; }
            set { _trades = value; }
        }

        /// <summary>
        /// 获取是否正在处理
        /// </summary>
        public bool IsProcessing
        {
            get { return _isProcessing; }
        }

        /// <summary>
        /// Must be set before the form loads: Load builds the settings path from it, and the worker
        /// uses it for the licence, for the deal lookups and for the statistics.
        /// </summary>
        public LoginInfo LoginInfo { get; set; }
        #endregion

        #region 方法

        #region 窗体事件处理函数
        /// <summary>
        /// 加载后事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmDelivery_Load(object sender, EventArgs e)
        {
			// Settings are kept per user, so every value read below comes from that user's file.
			_configFile = Path.Combine(UserService.GetUserDataDir(LoginInfo), "setting.ini");
			// Defaults when a key is missing: mode 0 (printed waybill), logistics 1
			// (self-arranged), carrier 0 (placeholder), retry unchecked.
			rgDlyType.SelectedIndex = IniAccess.GetInt(_configFile, "PP_Delivery", "Dly_Type_Index", 0);
			rgLogiType.SelectedIndex = IniAccess.GetInt(_configFile, "PP_Delivery", "Logi_Type_Index", 1);
			cmbDlyCorp.SelectedIndex = IniAccess.GetInt(_configFile, "PP_Delivery", "DlyCorp_Index", 0);
			chkRetry.Checked = IniAccess.GetString(_configFile, "PP_Delivery", "Retry_Checked", "0") == "1";
            // Called directly so combo visibility and the enabled states match the restored
            // indices even when restoring a value raises no change event.
            rgDlyType_SelectedIndexChanged(rgDlyType, EventArgs.Empty);
        }

        /// <summary>
        /// 按了【确定】按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Radio index maps to the mode: 0 is Template, 1 is Assign, 2 is NoDelivery.
            if (rgDlyType.SelectedIndex == 0)
            {
                _dlyType = DeliveryType.Template;
            }
            else if (rgDlyType.SelectedIndex == 1)
            {
                // Every item added in the constructor is a DlyCorpInfo; picking the placeholder
                // leaves an empty PPCode and triggers the prompt below.
                DlyCorpInfo selectedCorp = (DlyCorpInfo)cmbDlyCorp.SelectedItem;
                this._dlyCorpName = selectedCorp.Name;
                this._dlyCorpCode = selectedCorp.PPCode;

                if (this._dlyCorpCode == "")
                {
                    UIHelper.ShowMessage("请选择发货物流公司！", "提示");
                    return;
                }
                _dlyType = DeliveryType.Assign;
            }
            else if (rgDlyType.SelectedIndex == 2)
            {
                // If the user does not confirm, the handler returns before any state is changed or
                // saved.
                if (UIHelper.ShowMessage("您现在选择的发货方式是【无需物流】，\r\n回写到拍拍发货方式将是【无需物流】，\r\n您确定要继续操作吗？", "警告！！！"
                                      , MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                {
                    return;
                }
                // Because DlyCorpCode is then non-empty, Dly2TB sends this code as the logistics
                // name.
                this._dlyCorpCode = "NODELIVERY";
                this._dlyCorpName = "无需物流";
                _dlyType = DeliveryType.NoDelivery;
            }

            //开始发货
            //检查发货附言
            if (checkSendMessage.Checked)
            {
                // The default template of type 1 is fetched before starting so the SMS step after
                // the run has one; with none, the template center opens and neither the run nor
                // the settings save happens.
                temp = smsTemplateBll.GetDefaultTemplate(1);
                if (temp == null)
                {
                        var frm = new FrmSMSTemplateCenter();
                        frm.ShowDialog();
                        return;
                    }
                }
            // The worker reads these fields instead of the radio and check controls, which
            // StepTo(1) disables next.
            this._isOnline = (this.rgLogiType.SelectedIndex == 0);
            _isRetryCustomDly = this.chkRetry.Checked;
            // Switches to the progress panel before the thread starts, so the input controls
            // cannot change during the run.
            this.StepTo(1);
            this.SetOrderStatusText("准备发货...");

            //赋发货物流信息
            if (_dlyType == DeliveryType.Assign || _dlyType == DeliveryType.NoDelivery)
            {
                // Assign and NoDelivery overwrite each trade's carrier; Template keeps whatever
                // carrier data the trades already carry.
                foreach (TradeInfo item in this.Trades)
                {
                    switch (_dlyType)
                    {
                        case DeliveryType.Assign:
                            item.DlyCorpCode = this._dlyCorpCode;
                            item.DlyCorp = this._dlyCorpName; break;
                        case DeliveryType.NoDelivery:
                            item.DlyCorpCode = this._dlyCorpCode;
                            item.DlyCorp = this._dlyCorpName; break;
                    }
                }
            }

            // With no trades, the form returns to the input panel; the settings below are still
            // saved.
            if (this.Trades.Count == 0)
            {
                this.StepTo(0);
                UIHelper.ShowMessage("请先选择订单！", "提示");
            }
            else
            {
                //开始发货
                ParameterizedThreadStart pts = new ParameterizedThreadStart(this.DoDelivery);
                // A background thread does not keep the process alive; the list is passed as an
                // object and cast back in DoDelivery.
                Thread thread = new Thread(pts);
                thread.IsBackground = true;
                thread.Start(this.Trades);
            }

            // These are the keys FrmDelivery_Load reads back next time the form opens.
            IniAccess.WriteInt(_configFile, "PP_Delivery", "Dly_Type_Index", rgDlyType.SelectedIndex);
            IniAccess.WriteInt(_configFile, "PP_Delivery", "Logi_Type_Index", rgLogiType.SelectedIndex);
            IniAccess.WriteInt(_configFile, "PP_Delivery", "DlyCorp_Index", cmbDlyCorp.SelectedIndex);
            IniAccess.WriteString(_configFile, "PP_Delivery", "Retry_Checked", chkRetry.Checked ? "1" : "0");
        }

    /// <summary>
    /// 改变选择发货方式
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
        private void rgDlyType_SelectedIndexChanged(object sender, EventArgs e)
        {
            //下单是否有效
            this.rgLogiType.Enabled = true;

            // Only the Assign mode shows the carrier combo; NoDelivery also disables the logistics
            // choice because no carrier is used.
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

            // Chained so that chkRetry follows the current logistics option whenever the delivery
            // mode changes.
            this.rgLogiType_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// 选择在线下单还是自己联系物流
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rgLogiType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Retry applies only to ordering online; any other index leaves chkRetry as it is.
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

        /// <summary>
        /// 取消按钮域事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing goes through FrmDelivery_FormClosing, which may cancel it while a run is
            // active.
            this.Close();
        }

        /// <summary>
        /// 显示日志(旧)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lnkViewLog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Opens the plain-text log; if Notepad cannot start, the exception message is
                // shown instead.
                System.Diagnostics.Process.Start("notepad.exe", this._logFile);
            }
            catch (Exception ex)
            {
                UIHelper.ShowMessage(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// 显示日志（新）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lnkViewLogNew_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens a modeless window over the collected results, so it can stay open beside this
            // form.
            FrmDeliveryLog f = new FrmDeliveryLog(this._resultList);
            f.StartPosition = FormStartPosition.CenterScreen;
            f.Show();
        }
        #endregion 事件处理函数

        /// <summary>
        /// 在层被关闭前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmDelivery_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Keeps the form, whose controls the worker updates through Invoke, open until the run
            // ends.
            if (this._isProcessing)
            {
                UIHelper.ShowMessage("正在发货，请在发货完成后再关闭。", "提示");
                e.Cancel = true;
            }
        }

        #region 核心处理函数

        /// <summary>
        /// 批量发货
        /// </summary>
        /// <param name="objDlyInfoList">TradeInfo列表</param>
        private void DoDelivery(object objDlyInfoList)
        {
            // Set on the worker thread itself, so it becomes true only once the thread is running.
            this._isProcessing = true;
            _dlySuccCount = 0;
            _dlyFailCount = 0;

            //订单数、件数、金额
            int sellGoodsNum = 0;//件数
            double sellMoney = 0;//金额
            // btnOK_Click always passes Trades, which is a List<TradeInfo>.
            List<TradeInfo> arr = objDlyInfoList as List<TradeInfo>;
            try
            {
                // Removes the previous run's log; any failure is ignored and new lines are then
                // appended to the old file.
                if (File.Exists(this._logFile))
                {
                    File.Delete(this._logFile);
                }
            }
            catch { }
            this.WriteLog("开始批量发货");
            // Maximum equals the trade count with step 1, so each PerformStep below stands for one
            // finished trade; for 8 trades the bar shows 12.5% per trade.
            this.ResetProBarDly(arr.Count);
            //发货成功的订单
            List<TradeInfo> dlySuccOrder = new List<TradeInfo>();
            //是否发货成功
            bool isSucc = false;
            foreach (TradeInfo tradeInfo in arr)
            {
                // Trades without a carrier name take the batch name chosen at OK time.
                tradeInfo.DlyCorp = string.IsNullOrEmpty(tradeInfo.DlyCorp) ? this._dlyCorpName : tradeInfo.DlyCorp;

                //通知拍拍发货
                this.SetOrderStatusText(string.Format("订单【{0}】正在通知拍拍发货...", tradeInfo.TradeNo));
                // On failure, a second Dly2TB call for the same trade is made only when retry was
                // checked and online ordering was chosen; otherwise the trade counts as failed for
                // now.
                if (Dly2TB(tradeInfo))
                {
                    isSucc = true;
                }
                else
                {
                    if (this._isRetryCustomDly && this._isOnline)
                    {
                        //不可以在线下单，重新使用自己联系物流发货
                        this.SetOrderStatusText(string.Format("订单【{0}】正在重试自己联系物流发货...", tradeInfo.TradeNo));
                        isSucc = Dly2TB(tradeInfo);
                    }
                    else
                    {
                        isSucc = false;
                    }
                }

                // Short pause between the consign call and the state check below.
                System.Threading.Thread.Sleep(100);

                #region 监测当前订单状态
                this.SetOrderStatusText(string.Format("订单【{0}】正在校验发货状态...", tradeInfo.TradeNo));
                string statusDesc = "";
                Deal dealTmp = null;
                try
                {
                    // When the state can be fetched, it overrides the Dly2TB result: a trade
                    // already in DS_WAIT_BUYER_RECEIVE, for example shipped earlier, counts as a
                    // success even if Dly2TB returned false. When the fetch fails, the Dly2TB
                    // result stands.
                    dealTmp = PPTradeReptileApi.GetTradeFullInfo(LoginInfo, tradeInfo.TradeNo, false);
                }
                catch (Exception ex)
                {
                    this.WriteLog("订单 " + tradeInfo.TradeNo + " " + ex.Message);
                }
                if (dealTmp != null)
                {
                    isSucc = (dealTmp.DealState == "DS_WAIT_BUYER_RECEIVE"
                           || dealTmp.DealState == "DS_DEAL_END_NORMAL");
                    this.WriteLog("订单 " + tradeInfo.TradeNo + " 当前状态：" + dealTmp.DealStateDesc);
                    tradeInfo.State = dealTmp.DealState;
                    tradeInfo.StateDesc = dealTmp.DealStateDesc;
                    statusDesc = dealTmp.DealStateDesc;
                }
                #endregion

                System.Threading.Thread.Sleep(100);

                // Successful trades add to the goods and money totals, are marked as delivered and
                // are kept in dlySuccOrder for the SMS step.
                if (isSucc)
                {
                    this._dlySuccCount++;
                    //发货件数
                    sellGoodsNum += tradeInfo.GoodsAmount;
                    //计算金额
                    sellMoney += tradeInfo.PayFeeTotal;

                    tradeInfo.ShipStatus = (int)DeliveryMarks.HasDelivery;
                    dlySuccOrder.Add(tradeInfo);
                    this.SetOrderStatusText(string.Format("订单【{0}】发货成功", tradeInfo.TradeNo));
                }
                else
                {
                    // The failure entry is merged with any entry Dly2TB already added for this
                    // trade, and its status text replaces the stored one when non-empty.
                    this._dlyFailCount++;
                    tradeInfo.ShipStatus = (int)DeliveryMarks.DeliveryError;
                    this.SetOrderStatusText(string.Format("订单【{0}】发货失败", tradeInfo.TradeNo));
                    AddDeliveryResult(new DeliveryResultInfo() { TradeNo = tradeInfo.TradeNo ,BuyerIdent = tradeInfo.BuyerIdent, IsSucc = false, StatusDesc = statusDesc, Reason = "发货失败" }, true);
                }

                this.SetCounterStatusText(string.Format("成功 {0} 个，失败 {1} 个，共 {2} 个。", this._dlySuccCount, _dlyFailCount, arr.Count));

                // The progress bar belongs to the UI thread, so the step is marshalled with
                // Invoke.
                ThreadStart singleThreadHandler =delegate(){this.proBarDly.PerformStep();};
                base.Invoke(singleThreadHandler);

                //更新订单状态为已发货
                try
                {
                    // Stores the new state and ship status whatever the outcome; an exception is
                    // logged and the loop goes on.
                    _bllTrade.Update(tradeInfo);
                }
                catch (Exception ex)
                {
                    this.WriteLog("订单 " + tradeInfo.TradeNo + " " + ex.Message);
                }
            }

            this.SetOrderStatusText("全部订单发货并校验完成");
            this.WriteLog("结束批量发货");

            #region 进行统计操作
            // Only successful trades add to order count, goods and money, while DlyTimes grows by
            // one per batch.
            var log = TdStatService.GetShopTempLog(LoginInfo.ShopType,LoginInfo.ShopIdent);
            log.SellGoodsNum += sellGoodsNum;
            log.SellMoney += sellMoney;
            log.OrdersNum += _dlySuccCount;
            log.DlyTimes += 1;
            TdStatService.SetShopTempLog(log);
            #endregion

            // 发货即将完成，重置发货订单状态，停止监测发货状态
            this._isProcessing = false;

            #region 短信发送
            // Dialogs and message boxes run on the UI thread.
            ThreadStart smsHandler = delegate()
            {
            if (checkSendMessage.Checked)
            {
                // checkSendMessage was disabled by StepTo(1), so it still holds the value
                // btnOK_Click saw, and the run only starts with temp set when it is checked.
                // Content without a bracketed signature opens the template center and skips
                // sending.
                if (!SMSHelper.ValidSignature(temp.Content))
                {
                    UIHelper.ShowMessage("短信结尾必须添加签名，且签名内容必须在中括号内，如【示例小店】，【】不能换成其他符号。\r\n请在“模板中心”编辑此短信模板。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        btnTemplateCenter_Click(null, null);
                    return;
                }

                // Words from the black-word tree only warn; the user may still go on.
                var searchBlackWords = BlackWordsService.BlackTree.SearchBlackWords(temp.Content);
                if (searchBlackWords.Count > 0)
                {
                    if (
                        UIHelper.ShowMessage(
                            string.Format(
                                "短信内容包含运营商禁用的非法字符：\r\n【{0}】\r\n可能会导致短信发送失败！\r\n您确定要发送吗？",
                                            string.Join("、", searchBlackWords.ToArray())), "警告",
                            MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                    {
                        return;
                    }
                }

                // Without a stored passport ID and password, the rest of the SMS step is skipped
                // silently.
                if (!string.IsNullOrEmpty(SMSHelper.PassportID) && !string.IsNullOrEmpty(SMSHelper.PassportPWD))
                {
                    string error;
                    var smsPassport = SMSHelper.GetEnterpriseSMSInfo(SMSHelper.PassportID,
                                                                             SMSHelper.PassportPWD, out error);

                    // A null result means the account info could not be read, so nothing is sent.
                    if (smsPassport == null)
                    {
                        UIHelper.ShowMessage("获取短信数量失败，请联系技术支持！", "信息提示", MessageBoxButtons.OK,
                                     MessageBoxIcon.Information);
                        return;
                    }

                    // After an activation that succeeds, processing goes on to the balance check;
                    // otherwise it returns.
                    if (!smsPassport.IsActive)
                    {
                        UIHelper.ShowMessage("您的短信账号尚未激活，请立即激活！", "提示", MessageBoxButtons.OK,
                                     MessageBoxIcon.Information);
                        // Successful activation refreshes the SMS count in the main form and goes
                        // on to the balance check; cancelling ends the SMS step.
                        var frm = new FrmValidateSMSCode(GeneralHandler.SMSPassportInfo)
                                      {
                                          StartPosition = FormStartPosition.CenterScreen
                                      };
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            FrmMain.Instance.GetSMSNum();
                        }
                        else
                        {
                            return;
                        }
                    }
                    else if (!string.IsNullOrEmpty(error))
                    {
                        UIHelper.ShowMessage(error, "提示", MessageBoxButtons.OK,
                                     MessageBoxIcon.Information);
                        return;
                    }

                    // Only delivered trades whose receiver mobile passes ValidateMobileSMS get
                    // messages. If dict has 5 entries and MonthResidual is 3, the recharge prompt
                    // opens and nothing is sent.
                    var list = dlySuccOrder.FindAll(o => o.ReceiverMobile.ValidateMobileSMS());
                    var dict = UIHelper.GetSMSCollection(list);

                    if (smsPassport.MonthResidual < dict.Count)
                    {
                        UIHelper.ShowMessage("短信余额不足，请先充值！", "信息提示", MessageBoxButtons.OK,
                                     MessageBoxIcon.Information);
                        SMSHelper.Recharge();
                        return;
                    }

                    // The modal dialog does the sending with the chosen template.
                    var dlg = new FrmSendMessage(dict, temp);
                    dlg.ShowDialog();
                }
                #endregion
            }
            };
            // Invoke blocks the worker until the whole SMS step, including its dialogs, is
            // finished.
            base.Invoke(smsHandler);
        }

        #endregion 核心处理函数

        #region 扩展方法（线程安全）
    /// <summary>
    /// 切换到控制面板
    /// </summary>
    /// <param name="index">
    /// 0为数据设置
    /// 1为进度
    /// </param>
        private void StepTo(object index)
        {
            // The index is an object so the method fits ParameterizedThreadStart and can be
            // re-invoked on the UI thread.
            if (this.InvokeRequired)
            {
                base.Invoke(new ParameterizedThreadStart(this.StepTo), new object[] { index });
            }
            else
            {
                // 0 shows the input panel; any other value shows the progress panel and locks the
                // inputs.
                int panelIndex = (int)index;
                switch (panelIndex)
                {
                    case 0:
                        //输入面板
                        this.pnlInput.Visible = true;
                        //工作进度面板VI
                        this.pnlProgress.Visible = false;
                        //启用确定按钮
                        this.btnOK.Enabled = true;
                        //可输入控件
                        this.rgDlyType.Enabled = true;
                        this.rgLogiType.Enabled = true;
                        this.checkSendMessage.Enabled = true;
                        break;
                    default:
                        //输入面板VI
                        this.pnlInput.Visible = false;
                        //工作进度面板可
                        this.pnlProgress.Visible = true;
                        //禁用确定按钮
                        this.btnOK.Enabled = false;
                        //可输入控件
                        this.rgDlyType.Enabled = false;
                        this.rgLogiType.Enabled = false;
                        this.checkSendMessage.Enabled = false;
                        break;
                }
            }
        }

        /// <summary>
        /// 设置计数状态文本
        /// </summary>
        /// <param name="text"></param>
        private void SetCounterStatusText(object text)
        {
            // Same marshalling pattern as StepTo, so the worker can update the label directly.
            if (this.lblCounterStatus.InvokeRequired)
            {
                base.Invoke(new ParameterizedThreadStart(this.SetCounterStatusText), new object[] { text });
            }
            else
            {
                this.lblCounterStatus.Text = text.ToString();
            }
        }

        /// <summary>
        /// 设置订单状态文本
        /// </summary>
        /// <param name="text"></param>
        private void SetOrderStatusText(object text)
        {
            // Called from both threads; off the UI thread the call is re-sent through Invoke.
            if (this.lblOrderStatus.InvokeRequired)
            {
                base.Invoke(new ParameterizedThreadStart(this.SetOrderStatusText), new object[] { text });
            }
            else
            {
                this.lblOrderStatus.Text = text.ToString();
            }
        }

        /// <summary>
        /// 重置发货进度条
        /// </summary>
        /// <param name="maximum"></param>
        private void ResetProBarDly(object maximum)
        {
            // Called from the worker at the start of a run, so it is marshalled to the UI thread
            // like the label setters.
            if (this.proBarDly.InvokeRequired)
            {
                base.Invoke(new ParameterizedThreadStart(this.ResetProBarDly), new object[] { maximum });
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
        /// 写日志
        /// </summary>
        /// <param name="msg">内容</param>
        ///
        private void WriteLog(string msg)
        {
            // Opens and closes the file on every call; ReadWrite sharing lets Notepad keep it open
            // while lines are appended, each with a timestamp in front.
            using (Stream s = File.Open(_logFile, FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
            {
                using (StreamWriter w = new StreamWriter(s))
                {
                    w.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + msg);
                    w.Close();
                }
                s.Close();
            }
        }

        /// <summary>
        /// 增加发货处理结果
        /// </summary>
        /// <param name="entity">发货结果</param>
        /// <param name="isUpdateStatusDesc">是否更新状态描述</param>
        private void AddDeliveryResult(DeliveryResultInfo entity,bool isUpdateStatusDesc)
        {
            // A null entry is ignored.
            if (entity == null)
            {
                return;
            }
            // Merges by trade number: Dly2TB adding reason X with empty status, then DoDelivery
            // adding 发货失败 with a status text, gives one entry with reason X 发货失败 and that status.
            var item = _resultList.Find(o => o.TradeNo == entity.TradeNo);
            if (item != null )
            {
                item.Reason += " " + entity.Reason;
                if (isUpdateStatusDesc && !string.IsNullOrEmpty(entity.StatusDesc))
                {
                    item.StatusDesc = entity.StatusDesc;
                }
                item.IsSucc = entity.IsSucc;
                if (!string.IsNullOrEmpty(entity.BuyerIdent))
                {
                    item.BuyerIdent = entity.BuyerIdent;
                }
            }
            else
            {
                this._resultList.Add(entity);
            }
        }

        #endregion 扩展方法

        /// <summary>
        /// 执行发货
        /// </summary>
        /// <param name="tradeInfo"></param>
        /// <returns></returns>
        private bool Dly2TB(TradeInfo tradeInfo)
        {
            try
            {
                // 获取订单当前状态并判断发货是否有效
                Deal deal = PPTradeReptileApi.GetTradeFullInfo(LoginInfo, tradeInfo.TradeNo, false);
                // The state is checked before any consign call; a null deal is recorded as a
                // failure.
                if (deal == null)
                {
                    this.WriteLog("订单" + tradeInfo.TradeNo + " 发货失败，获取订单当前状态失败。");
                    AddDeliveryResult(new DeliveryResultInfo() { TradeNo = tradeInfo.TradeNo, BuyerIdent = tradeInfo.BuyerIdent, IsSucc = false, StatusDesc = "", Reason = "发货失败，获取订单当前状态失败。" }, false);
                    return false;
                }
                else if (!deal.DealState.Equals("DS_WAIT_SELLER_DELIVERY", StringComparison.OrdinalIgnoreCase)
                        && !deal.DealState.Equals("STATE_COD_WAIT_SHIP", StringComparison.OrdinalIgnoreCase))
                {// 状态处于[买家已付款等待卖家发货]或[货到付款等待发货]的订单才能标记发货
                    // Only waiting-for-seller-delivery or cash-on-delivery-waiting trades pass,
                    // compared case-insensitively; for any other state the trade's state fields
                    // are updated and a failure entry is added.
                    this.WriteLog("订单" + tradeInfo.TradeNo + " 当前状态操作非法 状态处于[买家已付款等待卖家发货]或[货到付款等待发货]的订单才能标记发货");
                    tradeInfo.State = deal.DealState;
                    tradeInfo.StateDesc = deal.DealStateDesc;
                    AddDeliveryResult(new DeliveryResultInfo() { TradeNo = tradeInfo.TradeNo, BuyerIdent = tradeInfo.BuyerIdent, IsSucc = false, StatusDesc = deal.DealStateDesc, Reason = "当前状态操作非法 状态处于[买家已付款等待卖家发货]或[货到付款等待发货]的订单才能标记发货" }, true);
                    return false;
                }

                // The licence UIN and token sign the client, and the UIN is also sent as
                // SellerUin.
                PaiPaiLicence license = LoginInfo.PaiPaiLicence;

                ITopClient client = new PaiPaiClient("YOUR_APP_KEY", "YOUR_APP_SECRET", license.UIN, license.TOKEN);

                // The request takes the trade number, the arrival days, the carrier code or else
                // its name, the waybill number and the trimmed note.
                ConsignDealItemGetRequest req = new ConsignDealItemGetRequest();
                req.DealCode = tradeInfo.TradeNo;
                // 送货总日期
                req.ArriveDays = Convert.ToInt32(cmbArriveDays.Text);
                // 物流公司的名称，优先使用PP公共物流公司代码，如果为空，然后使用自定义编码
                req.LogisticsName = string.IsNullOrEmpty(tradeInfo.DlyCorpCode) ? tradeInfo.DlyCorp : tradeInfo.DlyCorpCode;
                // 物流单号
                req.LogisticsCode = tradeInfo.DlyBillNo;
                // The text box allows up to 100 characters, as set in the designer.
                req.LogisticsDesc = txtLogisticsDesc.Text.Trim();
                req.SellerUin = license.UIN;

                // Only a response without IsError counts as shipped; ConsignTime is then stamped
                // locally.
                ConsignDealItemGetResponse response = client.Execute(req);
                if (!response.IsError)
                {
                    tradeInfo.ConsignTime = DateTime.Now;
                    this.WriteLog("订单" + tradeInfo.TradeNo + " 发货完成");
                    return true;
                }
                else
                {
                    // PaiPai's error message becomes the failure reason in the result list.
                    this.WriteLog("订单" + tradeInfo.TradeNo + " " + response.ErrorMessage + " 发货失败");
                    AddDeliveryResult(new DeliveryResultInfo() { TradeNo = tradeInfo.TradeNo, BuyerIdent = tradeInfo.BuyerIdent, IsSucc = false, StatusDesc = deal.DealStateDesc, Reason = response.ErrorMessage }, false);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions such as network errors are only logged here, so the failure entry for
                // them comes from DoDelivery.
                this.WriteLog("订单" + tradeInfo.TradeNo + " " + ex.Message + " 发货失败");
                return false;
            }
        }

        #endregion 方法

        /// <summary>
        /// 发货类型
        /// </summary>
        private enum DeliveryType : byte
        {
            /// <summary>
            /// 按打印面单默认物流发货确认
            /// </summary>
            Template,
            /// <summary>
            /// 指定物流公司批量发货
            /// </summary>
            Assign,
            /// <summary>
            /// 无需物流发货
            /// </summary>
            NoDelivery
        }

        /// <summary>
        /// Opens the template center modally; the SMS step also calls it with null arguments when
        /// the signature is missing.
        /// </summary>
        private void btnTemplateCenter_Click(object sender, EventArgs e)
        {
            var frm = new FrmSMSTemplateCenter();
            frm.ShowDialog();
        }
    }
}
