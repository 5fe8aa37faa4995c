/*
 * Extends the buyer's receipt deadline on a list of trades by a set number of days, then can text
 * the buyers whose extension succeeded. Load clears the log and starts a background thread that
 * calls the Taobao or PaiPai API for each trade and pushes progress to the UI through Invoke. When
 * that loop ends, SendMessage runs on the UI thread. It checks the SMS account in initSms and then
 * starts a second background thread that sends messages in batches. The two phases share
 * _currentIndex, isFinished and manualResetEvent. SendFinish adds per-shop counts to the daily
 * statistics and closes the form with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using Garroren.BLL;
using Garroren.Model;
using Garroren.Utility;
using System.IO;
using System.Reflection;
using LorbeTix.Helper;

namespace LorbeTix.PaiPai
{
    public partial class FrmDelayRecTimeSendSms : BaseForm
    {
        /// <summary>
        /// Used only by SaveSMSInfo, to record exceptions raised while saving sent-message records.
        /// </summary>
        static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Static, so every instance of the form shares it; initSms reads it to fill tmpAuthInfo.
        /// </summary>
        static TdAuth tdAuth = new TdAuth();
        delegate void Senddelegage();
        /// <summary>
        /// 线程停止信号
        /// </summary>
        ManualResetEvent manualResetEvent = new ManualResetEvent(true);

        SMSent smsentBll=new SMSent();
        
        SMSentTrade smsenttradeInfoBll = new SMSentTrade();
        /// <summary>
        /// Cleared on Load, appended to by WriteLog, and opened in Notepad by the link label.
        /// </summary>
        private string _logFile = Path.Combine(SysConfig.RootPath, @"Log\批量延长收货时间.txt");
        /// <summary>
        /// 是否发送结束
        /// </summary>
        private bool isFinished = false;
        /// <summary>
        /// Assigned at the end of initSms; SendSMS reads its LicId for every batch, so initSms must
        /// succeed before SendSMS runs.
        /// </summary>
        private TdAuthInfo tmpAuthInfo;
        /// <summary>
        /// Starts as every trade passed in; after the delay loop it holds only the trades whose
        /// deadline was extended, and the balance check and SMS grouping use that list.
        /// </summary>
        List<TradeInfo> _tradeList;
        SMSTemplateInfo _smstemplateInfo;
        private int _days;
        /// <summary>
        /// 是否发送短信
        /// </summary>
        private bool _isSms;
        /// <summary>
        /// 批量发送短信最大值
        /// </summary>
        private int _sendMaxSMS = 30;

        /// <summary>
        /// 当前数量
        /// </summary>
        private int _currentIndex, 
        /// <summary>
        /// 总数量
        /// </summary>
        _smsCount = 0,
        /// <summary>
        /// 实际发送条数
        /// </summary>
        sendCount = 0;
        /// <summary>
        /// 店铺，成功发送数量
        /// </summary>
        Dictionary<int, int> shopSMSCount = new Dictionary<int, int>();

        /// <summary>
        /// The template given here is the one SendSMS fills and that SendFinish records in the
        /// statistics; the bar maximum is set again when the delay loop starts.
        /// </summary>
        public FrmDelayRecTimeSendSms(List<TradeInfo> tradelist, SMSTemplateInfo smstemplateInfo, int days, bool issms)
        {
            InitializeComponent();
            this._tradeList = tradelist;
            _smstemplateInfo = smstemplateInfo;

            progressBarControl1.Properties.Maximum = tradelist.Count;
            progressBarControl1.Properties.Step = 1;
            _days = days;
            _isSms = issms;
        }
        /// <summary>
        /// 短信模板
        /// </summary>
        SMSTemplateInfo SmstemplateInfo
        {
            // Builds a new SMSTemplate on every read and returns the default DelayTime template
            // when SMS is enabled, otherwise null.
            get
            {
                if(_isSms){
                    SMSTemplate smst = new SMSTemplate();
                    return smst.GetDefaultTemplate((int)SMSType.DelayTime);
                }
                else{
                    return null;
                }
            }
        }


        /// <summary>
        /// 淘宝
        /// </summary>
        bool UpdateTaoTradeReceivetime(string orderid, int days)
        {
            // Only the API call is inside the try, so the parse of the trade number runs outside
            // it.
            Top.Api.Request.TradeReceivetimeDelayRequest req = new Top.Api.Request.TradeReceivetimeDelayRequest();
            req.Tid = long.Parse(orderid);
            req.Days = days;
            try
            {
                // Uses the session key of LoginInfo; an error response and a thrown exception are
                // both logged and give false, and the caller then leaves the trade out of the SMS
                // phase.
                Top.Api.Response.TradeReceivetimeDelayResponse res = LorbeTix.Biz.TBApi.TopXmlClient.Execute(req, LoginInfo.SessionKey);
                if (res.IsError)
                {
                    WriteLog(string.Format("交易编号 {0} 延长淘宝收货时间失败：{1}", orderid, res.ErrMsg));
                    return false;
                }
                else
                {
                    var trade = res.Trade;
                }
            }
            catch (Exception ex)
            {
                WriteLog(string.Format("交易编号 {0} 延长淘宝收货时间失败：{1}", orderid, ex.Message));
                return false;
            }

            // Logs the _days field, which the only caller also passes as days.
            WriteLog(string.Format("交易编号 {0} 延长淘宝收货时间完成,延长天数{1}", orderid, _days));
            return true;
        }

        /// <summary>
        /// 拍拍
        /// </summary>
        bool UpdatePaiPaiTradeReceivetime(string sellerid, int days, string dealCode)
        {
            // The seller UIN and token come from the licence of LoginInfo, so LoginInfo must be
            // set before Load starts the delay thread.
            PaiPaiLicence licInfo = LoginInfo.PaiPaiLicence;
            PaiPaiSdk.ITopClient client = new PaiPaiSdk.PaiPaiClient("YOUR_PAIPAI_APP_ID", "YOUR_PAIPAI_APP_KEY", licInfo.UIN, licInfo.TOKEN);
            PaiPaiSdk.Request.TradeReceivetimeDelayRequest req = new PaiPaiSdk.Request.TradeReceivetimeDelayRequest();
            // PaiPai identifies the seller by the trade's ShopIdent and the trade by DealCode,
            // which the caller fills with TradeNo.
            req.SellerUin = sellerid;
            req.Days = days;
            req.DealCode = dealCode;
            try
            {
                PaiPaiSdk.Response.TradeReceivetimeDelayResponse response = client.Execute(req);
                if (response.IsError)
                {
                    WriteLog(string.Format("交易编号 {0} 延长拍拍收货时间失败：{1}", dealCode, response.ErrorMessage));
                    return false;
                }
            }
            catch (Exception ex)
            {
                WriteLog(string.Format("交易编号 {0} 延长拍拍收货时间失败：{1}", dealCode, ex.Message));
                return false;
            }

            WriteLog(string.Format("交易编号 {0} 延长拍拍收货时间完成,延长天数{1}", dealCode, _days));
            return true;
        }

        /// <summary>
        /// Read by both update methods on the worker thread; the Taobao path uses SessionKey and
        /// the PaiPai path uses PaiPaiLicence.
        /// </summary>
        public Data.LoginInfo LoginInfo { get; set; }

        /// <summary>
        /// 关闭窗体
        /// </summary>
        private void FormDeleyerTimeSendSms_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Reset first so the sending thread blocks at WaitOne before its next batch while this
            // handler decides. Set lets it go on when the close is cancelled. Close frees the
            // handle once the work is finished.
            manualResetEvent.Reset();
            if (!isFinished)
            {
                Helper.UIHelper.ShowMessage("正在延长收货时间批量发送短信，不能关闭窗口！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Question);
                e.Cancel = true;
                manualResetEvent.Set();
                return;
            }
            manualResetEvent.Close();
        }


        /// <summary>
        /// Runs on the background thread started by sendalueByDelveryTime, so each control change
        /// goes through Invoke, which blocks this thread until the UI thread has run it.
        /// </summary>
        private void SetBarControlValueByDelveryTime()
        {
            isFinished = false;

          
            ThreadStart cunrrentMethod = delegate
            {
                progressBarControl1.Properties.Maximum = _tradeList.Count;
                progressBarControl1.Properties.Step = 1;
                labelControl2.Visible = true;
                labelControl2.Text = "本次延长收货时间的交易为" + _tradeList.Count + "个，延长天数为"+_days+"天。";
            };
            this.Invoke(cunrrentMethod);
            WriteLog("延长收货时间开始");
            List<TradeInfo> delayedList = new List<TradeInfo>();
            // Trades are handled one at a time, in list order, with one API call each.
            for (int i = 0; i < _tradeList.Count; i++)
            {
                TradeInfo _trade = _tradeList[i];
                string receivername = _trade.BuyerName;
                // Any shop type other than "TaoBao" takes the PaiPai path. A failed trade is only
                // logged and progress still advances, but it is left out of the SMS phase.
                bool delayed;
                if (_trade.ShopType.Equals("TaoBao"))
                {
                    delayed = UpdateTaoTradeReceivetime(_trade.TradeNo, _days);
                }
                else
                {
                    delayed = UpdatePaiPaiTradeReceivetime(_trade.ShopIdent, _days, _trade.TradeNo);
                }
                if (delayed)
                {
                    delayedList.Add(_trade);
                }
                cunrrentMethod = delegate
                {
                    progressBarControl1.PerformStep();
                    // The label reads _currentIndex before the increment below, so with 3 trades
                    // it shows 0/3, 1/3 and 2/3 while the bar steps up to 3.
                    labelControl1.Text = string.Format("正在延长买家{0}收货时间{1} 天，总进度{2} /{3}。", receivername, _days, _currentIndex, _tradeList.Count);
                };
                this.Invoke(cunrrentMethod);
                // The counter is shared with the SMS phase; SendSMS resets it to 0 before reusing
                // it.
                _currentIndex++;
            }
            // Only trades whose receipt time was extended get an SMS.
            _tradeList = delayedList;
            WriteLog("延长收货时间结束");
            cunrrentMethod = delegate
            {
                labelControl1.Text = string.Format("延长收货时间成功！");
                // A maximum of 0 empties the bar until SendSMS sets it to the number of message
                // groups.
                progressBarControl1.Position = 0; progressBarControl1.Properties.Maximum = 0;
            };
            this.Invoke(cunrrentMethod);
            cunrrentMethod = delegate
            {
                // The delay phase is complete here, so the form may close if no messages are to be
                // sent. This is set on the UI thread, so no close can come before the Invoke calls
                // above have run.
                isFinished = true;
                // SendMessage runs inside this Invoke on the UI thread, so the dialogs in initSms
                // are modal to the form and its own Invoke calls run inline.
                SendMessage();
            };
            this.Invoke(cunrrentMethod);
        }
        /// <summary>
        /// 在后台线程中延长收货时间
        /// </summary>
        private void sendalueByDelveryTime()
        {
            ThreadStart sendMsg = delegate
            {
                SetBarControlValueByDelveryTime();
            };
            // Background, so an unfinished loop does not keep the process alive after the main
            // form exits.
            new Thread(sendMsg) { IsBackground = true }.Start();
        }
       
        /// <summary>
        /// 写日志
        /// </summary>
        /// <param name="msg"></param>
        private void WriteLog(string msg)
        {
            // FileShare.ReadWrite lets the log stay open in Notepad while lines are appended; each
            // call opens and closes the file, and each line gets a second-precision timestamp.
            using (Stream s = File.Open(_logFile, FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
            using (StreamWriter sw = new StreamWriter(s))
            {
                sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + msg);
                sw.Close();
                s.Close();
            }
        }
        /// <summary>
        /// 发送短信
        /// </summary>
        public void SendMessage()
        {
            // When SMS is off or initSms fails, nothing is sent. isFinished was already set true
            // at the end of the delay phase, so the window can then be closed.
            if (!_isSms)
            {
                return;
            }
            if (!initSms())
            {
                return;
            }
            SendSMS();
        }

        /// <summary>
        /// 页面加载事件
        /// </summary>
        private void FormDeleyerTimeSendSms_Load(object sender, EventArgs e)
        {
            //清理上次操作的日志
            if (File.Exists(_logFile))
            {
                File.Delete(_logFile);
            }

            // Starts the delay phase; the SMS phase follows from its last Invoke.
            sendalueByDelveryTime();

        }
        /// <summary>
        /// 初始化短信信息
        /// </summary>
        bool initSms()
        {
            // Called on the UI thread from SendMessage, so this Invoke runs inline.
            ThreadStart initsms = delegate
            {
                labelControl2.Visible = true;
                labelControl2.Text = "正在发送短信....";
            };
            this.Invoke(initsms);
             // The account is checked only when both the passport ID and the password are set;
             // otherwise sending goes ahead with no balance check.
             if (!string.IsNullOrEmpty(Biz.SMSHelper.PassportID) && !string.IsNullOrEmpty(Biz.SMSHelper.PassportPWD))
            {
                string msg;
                // A null result ends sending. An inactive account opens the activation dialog. A
                // message returned for an active account is shown and also ends sending.
                SMSPassportInfo info = Biz.SMSHelper.GetEnterpriseSMSInfo(Biz.SMSHelper.PassportID, Biz.SMSHelper.PassportPWD, out msg);

                if (info == null)
                {
                    UIHelper.ShowMessage("获取短信数量失败，请联系技术支持！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                else if (!info.IsActive)
                {
                    UIHelper.ShowMessage("您的短信账号尚未激活，请立即激活！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // An inactive account gets the activation dialog. Only an activation that
                    // succeeds goes on to the balance check; otherwise nothing is sent.
                    if (new FrmValidateSMSCode(Biz.GeneralHandler.SMSPassportInfo) { StartPosition = FormStartPosition.CenterScreen }.ShowDialog() == DialogResult.OK)
                    {
                        FrmMain.Instance.GetSMSNum();
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (!string.IsNullOrEmpty(msg))
                {
                    UIHelper.ShowMessage(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                // Sending is refused only when both balances are short. With 50 trades, a monthly
                // residual of 20 and a total residual of 60 pass. The check counts trades, not
                // message groups or segments.
                if (info.MonthResidual < _tradeList.Count && info.AllResidual < _tradeList.Count)
                {
                    UIHelper.ShowMessage("短信余额不足，请先充值！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Biz.SMSHelper.Recharge();
                    return false;
                }
            }

            ThreadStart settextmsg = delegate //显示信息
            {
                labelControl2.Text = string.Format("本次短信发送的会员数为({0})个", _tradeList.Count);
            };
            this.Invoke(settextmsg);
            isFinished = true;
            // Loaded last, after every check has passed, so a refused send never reads the auth
            // info.
            tmpAuthInfo = tdAuth.Get();
            return true;
        }


        /// <summary>
        /// Works out the message groups on the calling (UI) thread, then sends them on a new
        /// background thread. The reset of counters and progress bar goes through Invoke.
        /// </summary>
        private void SendSMS()
        {

            ThreadStart cunrrentMethod = delegate
            {
                progressBarControl1.Properties.Step = 1;
                progressBarControl1.Position = 0;
                progressBarControl1.Properties.Maximum = 0;
                isFinished = false;
                _currentIndex = 0;
            };
            this.Invoke(cunrrentMethod);

            List<SMSentTradeInfo> tempsmssendlist = null;
            SMSentTradeInfo smsendmodel = null;
            SMSentInfo smsendInfomodel = null;
            sendCount = 0;
            // Each entry is one outgoing message. Its first trade supplies the recipient and the
            // fields, and all its trades are linked to the saved record.
            Dictionary<string, List<TradeInfo>> tmpHash = LorbeTix.Helper.UIHelper.GetSMSCollection(_tradeList);
            // The progress maximum and the final summary count groups, not trades.
            _smsCount = tmpHash.Count;
            cunrrentMethod = delegate
            {

                progressBarControl1.Properties.Maximum = _smsCount;

            };
            this.Invoke(cunrrentMethod);

            // Copied into an array so batches can be taken by index range.
            List<TradeInfo>[] keys = new List<TradeInfo>[tmpHash.Count];
            tmpHash.Values.CopyTo(keys, 0);
            bool isRetry = false;
            cunrrentMethod = delegate//线程执行的语句
            {
                // _currentIndex moves only on a successful send, through SetBarControlValue. After
                // a failure and a retry, the same range is rebuilt and sent again.
                while (_currentIndex < keys.Length)
                {
                    // Batches hold at most _sendMaxSMS groups. With 70 groups they cover 0–29,
                    // 30–59 and 60–69, and sendSms is 10 for the last.
                    int sendSms = _sendMaxSMS;
                    int max = _currentIndex + _sendMaxSMS;
                    if (max > keys.Length)
                    {
                        max = keys.Length;
                        sendSms = keys.Length - _currentIndex;
                    }
                    Dictionary<SMSentInfo, List<SMSentTradeInfo>> hashSms = new Dictionary<SMSentInfo, List<SMSentTradeInfo>>();
                    List<SMSContentInfo> smscontent = new List<SMSContentInfo>();
                    for (int i = _currentIndex; i < max; i++)
                    {
                        TradeInfo _trade = keys[i][0];
                        // A group whose mobile fails validation gets no message or record, but it
                        // is still inside the batch range, so progress moves past it once the
                        // batch is sent.
                        if (LorbeTix.Helper.TextHelper.ValidateMobileSMS(_trade.ReceiverMobile))
                        {
                            // A shop not found leaves the shop name blank in the text and adds
                            // nothing to shopSMSCount.
                            var shopInfo= LorbeTix.Biz.UserService.LoginUsers.Get(_trade.ShopType,_trade.ShopIdent);
                            shopInfo = LorbeTix.Biz.UserService.LoginUsers.Get(_trade.ShopType, _trade.ShopIdent);
                            SMSContentInfo infomodel = new SMSContentInfo();
                            infomodel.phones = _trade.ReceiverMobile;
                            // Each placeholder is replaced with the trade's value; a missing
                            // carrier or waybill number becomes "*", and the day count comes from
                            // _days.
                            infomodel.content = _smstemplateInfo.Content.Replace("{收货人}", (_trade.ReceiverName ?? ""))
                                .Replace("{店铺名称}", shopInfo == null ? "" : shopInfo.ShopName)
                                .Replace("{订单编号}", (_trade.TradeNo ?? ""))
                                .Replace("{物流公司}", (_trade.DlyCorp ?? "*"))
                                .Replace("{快递单号}", (_trade.DlyBillNo ?? "*"))
                                .Replace("{延长天数}", _days.ToString());
                            
                            smscontent.Add(infomodel);

                            smsendInfomodel = new SMSentInfo();
                            smsendInfomodel.Content = infomodel.content;
                            smsendInfomodel.RecMobile = infomodel.phones;
                            smsendInfomodel.RecName = _trade.ReceiverName;
                            smsendInfomodel.SendTime = DateTime.Now;
                            smsendInfomodel.SMSTemplateId = _smstemplateInfo.SMSTemplateId;
                            smsendInfomodel.Type = _smstemplateInfo.Type;

                            tempsmssendlist = new List<SMSentTradeInfo>();
                            foreach (TradeInfo item in keys[i])
                            {
                                smsendmodel = new SMSentTradeInfo();
                                smsendmodel.ShopIdent = item.ShopIdent;
                                smsendmodel.ShopType = item.ShopType;
                                smsendmodel.TradeNo = item.TradeNo;
                                tempsmssendlist.Add(smsendmodel);
                            }
                            // Every key is a new SMSentInfo, so Add never meets a duplicate key.
                            hashSms.Add(smsendInfomodel, tempsmssendlist);

                            // After a retry, the first valid group of the rebuilt batch is not
                            // added to shopSMSCount; the flag then clears and the later groups are
                            // counted.
                            if (isRetry)
                            {
                                isRetry = false;
                            }
                            else if (shopInfo != null)
                            {
                                if (shopSMSCount.ContainsKey(shopInfo.ShopId))
                                {
                                    shopSMSCount[shopInfo.ShopId] = shopSMSCount[shopInfo.ShopId] + 1;
                                }
                                else
                                {
                                    shopSMSCount.Add(shopInfo.ShopId, 1);
                                }
                            }
                        }
                    }
                    // If the form has already been disposed, the thread ends without SendFinish.
                    if (this.IsDisposed)
                    {
                        return;
                    }

                    // Blocks here while FormClosing has the event reset, that is while its message
                    // is shown.
                    manualResetEvent.WaitOne();

                    // The whole batch goes in one call. Only on success are records saved,
                    // segments counted and progress advanced.
                    if (LorbeTix.Biz.SMSHelper.SendSMSByEnterprise(LorbeTix.Biz.SMSHelper.PassportID, LorbeTix.Biz.SMSHelper.PassportPWD,
                        tmpAuthInfo.LicId, smscontent, LorbeTix.Biz.SMSHelper.SendType.Notice, false))
                    {
                        SaveSMSInfo(hashSms);
                        if (smscontent != null)
                        {
                            foreach (var item in smscontent)
                            {
                                // Each message is counted as 67-character segments, rounded up:
                                // 134 characters count 2, 135 count 3 and 67 count 1.
                                if (item.content.Length % 67 == 0)
                                {
                                    sendCount += item.content.Length / 67;
                                }
                                else
                                {
                                    sendCount += (item.content.Length / 67) + 1;
                                }
                            }
                        }
                        SetBarControlValue(sendSms);
                    }
                    else
                    {
                        // The question is asked on the UI thread, and the worker waits for the
                        // answer. OK repeats the loop with the same _currentIndex. Cancel ends
                        // sending through SendFinish.
                        DialogResult r = DialogResult.Cancel;
                        ThreadStart dialog = delegate
                        {
                            r = UIHelper.ShowMessage("发送短信失败，是否重新发送？", "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                        };
                        this.Invoke(dialog);
                        if (r == DialogResult.OK)
                        {
                            isRetry = true;
                        }
                        else
                        {
                            SendFinish();
                            return;
                        }
                    }
                }
                // Reached when every batch has been sent.
                SendFinish();
            };
            new Thread(cunrrentMethod) { IsBackground = true }.Start();
        }
        /// <summary>
        /// The bar and label show the count after this batch before the field catches up. With
        /// _currentIndex 30 and count 30 of 70, they show 60/70.
        /// </summary>
        private void SetBarControlValue(int count)
        {
            ThreadStart cunrrentMethod = delegate
            {
                progressBarControl1.Position = _currentIndex + count;
                labelControl1.Text = string.Format("正在发送第 {0}/{1} 条短信", _currentIndex + count, _smsCount);
            };
            this.Invoke(cunrrentMethod);
            _currentIndex += count;
        }
        /// <summary>
        /// 短信发送结束，更新本地数据，退出
        /// </summary>
        private void SendFinish()
        {
            // Called from the sending thread. It re-invokes itself on the UI thread, and Invoke
            // blocks the worker until the summary and statistics are done.
            if (this.InvokeRequired)
            {
                Senddelegage sendFinishdelegate = new Senddelegage(SendFinish);
                this.Invoke(sendFinishdelegate);
            }
            else
            {
                // Each shop's count is added to today's shop total and to today's rule entry. The
                // rule entry is keyed by the negated template type, and its name and content come
                // from the template.
                foreach (var item in shopSMSCount)
                {
                    Data.LoginInfo login = LorbeTix.Biz.UserService.LoginUsers.Find(o => o.ShopId == item.Key);
                    if (login != null)
                    {
                        //设置发送短信数量
                        SaasStatShopInfo shop = LorbeTix.Biz.SaasStatHelper.GetShopToday(login.ShopType, login.ShopIdent);
                        shop.NumberCountSMSSend += item.Value;
                        LorbeTix.Biz.SaasStatHelper.SetShop(shop);

                        //按规则统计
                        var rule = LorbeTix.Biz.SaasStatHelper.GetRuleToday(login.ShopType, login.ShopIdent, _smstemplateInfo.Type * -1);
                        rule.rule_name = EnumsHelper.GetSMSTypeName(_smstemplateInfo.Type);
                        rule.sendcontent = _smstemplateInfo.Content;
                        rule.sendmembercount += item.Value;
                        rule.sendtime = DateTime.Now;
                        LorbeTix.Biz.SaasStatHelper.SetRule(rule);
                    }
                }
                // "Succeeded" is the groups passed by _currentIndex and "failed" the rest. If
                // sending stops after the first of three batches of 70 groups, that gives 70, 30
                // and 40. The actual count is the segment total.
                string msg = string.Format("本次发送短信共 {0} 条，成功 {1} 条，失败 {2} 条，实际发送{3}条", _smsCount,
                    _currentIndex, _smsCount - _currentIndex, sendCount);
                Helper.UIHelper.ShowMessage(msg, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // From here FormClosing lets the window close, and setting DialogResult closes a
                // modal form.
                isFinished = true;

                Senddelegage d = delegate
                {
                    FrmMain.Instance.GetSMSNum();
                };
                // Already on the UI thread here, so this Invoke runs inline.
                this.Invoke(d);
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// 更新短信发送记录
        /// </summary>
        void SaveSMSInfo(Dictionary<SMSentInfo, List<SMSentTradeInfo>> sendlist)
        {
            // Add returns the new record id through sendid. Only when it is not -1 do the linked
            // trade rows get that id before they are saved.
            int sendid = -1;
            try
            {
                foreach (var key in sendlist)
                {
                    smsentBll.Add(key.Key, out sendid);
                    if (sendid != -1)
                    {
                        List<SMSentTradeInfo> smssendlist = sendlist[key.Key];
                        foreach (SMSentTradeInfo item in smssendlist)
                        {
                            item.SendId = sendid;
                        }
                        smsenttradeInfoBll.Add(smssendlist);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops saving the rest of the batch, and it is only logged at Debug
                // level.
                FrmDelayRecTimeSendSms.Logger.Debug(ex.Message);
            }
        }


        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Opens the current log in Notepad; an error starting the process is shown in a
                // message box.
                System.Diagnostics.Process.Start("notepad.exe", _logFile);
            }
            catch (Exception ex)
            {
                Helper.UIHelper.ShowMessage(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
