/*
 * Extends the buyer receipt-confirmation time for a batch of trades, then optionally sends one SMS
 * per merged-order group to tell buyers. Load clears the log file and starts a background thread
 * that calls the Taobao or PaiPai API per trade, keeps only the trades that succeeded, and then
 * marshals SendMessage onto the UI thread. SendMessage gets an SMS gateway and, if one is
 * returned, SendSMS starts a second background thread that sends in batches of up to 30 and saves
 * a history record for each message. Every control update goes through Invoke. The closing handler
 * and manualResetEvent keep the dialog open while work is running.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using log4net;

using System.Linq;
using PaiPaiSdk;
using LorbeTix;
using Garroren.Model;
using Garroren.Utility;
using Garroren.BLL;
using LorbeTix.Helper;
using LorbeTix.Biz;
using Top.Api.Request;
using PaiPaiSdk.Request;

namespace LorbeTix.PaiPai
{
    /// <summary>
    /// 批量延长收货时间
    /// </summary>
    public partial class FormDeleyerTimeSendSms : BaseForm
    {
        private static readonly ILog Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Starts signaled so the sender thread's WaitOne passes. The closing handler resets it
        /// while it decides whether the form may close, which holds the sender before its next
        /// gateway call.
        /// </summary>
        private ManualResetEvent manualResetEvent = new ManualResetEvent(true);
        private SMSent smsentBll = new SMSent();
        private SMSentTrade smsenttradeInfoBll = new SMSentTrade();
        /// <summary>
        /// Deleted on each Load, so it only ever holds the current run. WriteLog appends to it and
        /// the link label opens it in Notepad.
        /// </summary>
        private string _logFile = Path.Combine(SysConfig.RootPath, "Log\\批量延长收货时间.txt");//log文件
        /// <summary>
        /// Batch size for SendSMS: each gateway call carries at most this many messages, one per
        /// merged-order group.
        /// </summary>
        private int _sendMaxSMS = 30; //一次发送短信的条数
        private string smsGateWayUrl = string.Empty;

        /// <summary>
        /// Checked by FormClosing: while false, closing is cancelled. Set and cleared across both
        /// phases, and set true by SendFinish just before it closes the dialog.
        /// </summary>
        bool isFinished = false; 
        private bool isGateWay = false; //是否申请到短信网关
        /// <summary>
        /// Static, so it is shared by every instance of this form; initSms reads the license info
        /// used on each gateway call from it.
        /// </summary>
        private static TdAuth tdAuth = new TdAuth();
        private TdAuthInfo tmpAuthInfo = null;
        private List<TradeInfo> _tradeList = null;
        private SMSTemplateInfo _smstemplateInfo = null;
        private int _days = 0;
        private bool _isSms = false;
        //当前游标,从0开始记录已经延长了物流时间的会员订单
        private int _currentIndex = 0;
        /// <summary>
        /// Number of merged-order groups, meaning messages to send. SendFinish uses it as the total
        /// when it reports success and failure counts.
        /// </summary>
        private int _smsCount = 0;

        /// <summary>
        /// Parameterless delegate used to wrap the lambdas passed to Invoke, so control updates run
        /// on the UI thread.
        /// </summary>
        private delegate void Senddelegage();

        /// <summary>
        /// tradelist must not be null, because its count sets the progress maximum. When issms is
        /// true, smstemplateInfo must also be set, because SendSMS reads its Content, SMSTemplateId
        /// and Type.
        /// </summary>
        public FormDeleyerTimeSendSms(List<TradeInfo> tradelist, SMSTemplateInfo smstemplateInfo, int days, bool issms)
        {
            InitializeComponent();
            _tradeList = tradelist;
            _smstemplateInfo = smstemplateInfo;
            this.progressBarControl1.Properties.Maximum = tradelist.Count();
            this.progressBarControl1.Properties.Step = 1;
            _days = days;
            _isSms = issms;
        }
        /// <summary>
        /// 根据发货时间
        /// </summary>
        SMSTemplateInfo SmstemplateInfo
        {
            get
            {
                // Returns null when SMS is off; otherwise it loads the default DelayTime template
                // from a new SMSTemplate instance on every read.
                if (!_isSms)
                {
                    return null;
                }
                SMSTemplate smsinfoBll = new SMSTemplate();
                return smsinfoBll.GetDefaultTemplate((int)SMSType.DelayTime);
            }
        }

        /// <summary>
        /// 延长淘宝收货时间
        /// </summary>
        /// <param name="orderid"></param>
        /// <param name="days"></param>
        private bool UpdateTaoTradeReceivetime(string orderid, int days)
        {
            // The order id must parse as a long. The parse runs before the try, so a non-numeric
            // id throws to the caller instead of being logged as a failure.
            Top.Api.Request.TradeReceivetimeDelayRequest req = new Top.Api.Request.TradeReceivetimeDelayRequest();
            req.Tid = long.Parse(orderid);
            req.Days = days;
            try
            {
                // Called with the logged-in session key. An error response and a thrown exception
                // both write a log line and return false, so the caller only needs the bool.
                var rsp = TBApi.TopXmlClient.Execute(req, LoginInfo.SessionKey);
                if (rsp.IsError)
                {
                    WriteLog(string.Format("交易编号 {0} 延长淘宝收货时间失败：{1}", orderid, rsp.ErrMsg));
                    return false;
                }
                var trade = rsp.Trade;
            }
            catch (Exception ex)
            {
                WriteLog(string.Format("交易编号 {0} 延长淘宝收货时间失败：{1}", orderid, ex.Message));
                return false;
            }
            WriteLog(string.Format("交易编号 {0} 延长淘宝收货时间完成,延长天数{1}", orderid,_days));
            return true;
        }
        /// <summary>
        /// 延长拍拍收货时间
        /// </summary>
        /// <param name="sellerid"></param>
        /// <param name="days"></param>
        /// <param name="dealCode"></param>
        private bool UpdatePaiPaiTradeReceivetime(string sellerid, int days, string dealCode)
        {
            PaiPaiLicence paipaiLicence = LoginInfo.PaiPaiLicence;
            // A new PaiPai client is built per call from the logged-in PaiPai licence's UIN and
            // token. The seller's shop identifier goes in SellerUin and the trade number goes in
            // DealCode.
            ITopClient client = new PaiPaiClient("YOUR_PAIPAI_APP_ID", "YOUR_PAIPAI_APP_KEY", paipaiLicence.UIN, paipaiLicence.TOKEN);

            PaiPaiSdk.Request.TradeReceivetimeDelayRequest req = new PaiPaiSdk.Request.TradeReceivetimeDelayRequest();
            req.SellerUin = sellerid;
            req.Days = days;
            req.DealCode = dealCode;
            try
            {
                var rsp = client.Execute(req);
                if (rsp.IsError)
                {
                    WriteLog(string.Format("交易编号 {0} 延长拍拍收货时间失败：{1}", dealCode, rsp.ErrorMessage));
                    return false;
                }
            }
            catch (Exception ex)
            {
                WriteLog(string.Format("交易编号 {0} 延长拍拍收货时间失败：{1}", dealCode, ex.Message));
                return false;
            }
            WriteLog(string.Format("交易编号 {0} 延长拍拍收货时间完成,延长天数{1}",dealCode, _days));
            return true;

        }

        public LorbeTix.Data.LoginInfo LoginInfo { get; set; }

        private void FormDeleyerTimeSendSms_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Resetting first holds the sender thread at WaitOne while the check runs. If the work
            // is unfinished, the close is cancelled and the event is set again so sending resumes.
            // Otherwise the event is closed.
            manualResetEvent.Reset();
            if (!isFinished)
            {
                UIHelper.ShowMessage("正在延长收货时间批量发送短信，不能关闭窗口！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Question);
                e.Cancel = true;
                manualResetEvent.Set();
                return;
            }
            manualResetEvent.Close();
        }

        #region 进度条

        /// <summary>
        /// Runs on the background thread started by sendalueByDelveryTime. It calls one extension
        /// API per trade, replaces _tradeList with the trades that succeeded, then hands off to
        /// SendMessage on the UI thread.
        /// </summary>
        private void SetBarControlValueByDelveryTime()
        {
            isFinished = false;

            // Invoke blocks this worker until the UI thread has applied the new maximum and
            // summary label, so the bar is ready before the first PerformStep.
            Senddelegage method = new Senddelegage(() =>
            {
                this.progressBarControl1.Properties.Maximum = _tradeList.Count;
                progressBarControl1.Properties.Step = 1;
                labelControl2.Visible = true;
                labelControl2.Text = "本次延长收货时间的交易为" + _tradeList.Count + "个，延长天数为" + _days +"天。";
            });
            Invoke(method);

            WriteLog("延长收货时间开始");
            List<TradeInfo> extended = new List<TradeInfo>();
            //延长交易收货时间
            for (int i = 0; i < _tradeList.Count; i++)
            {
                TradeInfo trade = _tradeList[i];
                string buyername = trade.BuyerName;

                // Any shop type other than "TaoBao" goes to PaiPai. Only trades whose call
                // succeeds are kept for the SMS phase; details are in the log file.
                bool ok;
                // The comparison is case-sensitive. A null ShopType would throw here.
                if (trade.ShopType.Equals("TaoBao"))
                {
                    ok = UpdateTaoTradeReceivetime(trade.TradeNo,_days);
                }
                else
                {
                    ok = UpdatePaiPaiTradeReceivetime(trade.ShopIdent, _days, trade.TradeNo);
                }
                if (ok)
                {
                    extended.Add(trade);
                }
                // buyername is captured per iteration, so each Invoke shows the trade just
                // processed. Invoke is synchronous, so _currentIndex still holds the count from
                // before this trade when the label reads it.
                method = new Senddelegage(() =>
                {
                    this.progressBarControl1.PerformStep();
                    this.labelControl1.Text = string.Format("正在延长买家{0}收货时间{1} 天，总进度{2} /{3}。"
                        , buyername, _days, _currentIndex, _tradeList.Count);
                });
                Invoke(method);
                // Counts trades processed in this phase, whether they succeeded or failed. SendSMS
                // resets it to 0 for the SMS phase.
                _currentIndex++;
                
            }
            // Only trades whose receipt time was extended get an SMS.
            _tradeList = extended;
            WriteLog("延长收货时间结束");
            // Position and Maximum go back to 0 because SendSMS sets a new maximum once it knows
            // how many merged groups there are.
            method = new Senddelegage(() =>
            {
                this.labelControl1.Text = string.Format("延长收货时间成功！");
                progressBarControl1.Position = 0;
                progressBarControl1.Properties.Maximum = 0;
            });
            Invoke(method);
            //批量发短信
            method = new Senddelegage(() =>
            {
                // The dialog becomes closable here, on the UI thread, before SMS setup.
                isFinished = true;
                // Runs inside Invoke, so initSms and SendSMS's setup run on the UI thread. The
                // extension thread ends once this returns. If _isSms is false, nothing more is
                // sent and the dialog stays open with isFinished true.
                SendMessage();
            });
            Invoke(method);
        }
        /// <summary>
        /// by收货时间延长
        /// </summary>
        private void sendalueByDelveryTime()
        {
            System.Threading.ThreadStart start = delegate
            {
              this.SetBarControlValueByDelveryTime();
            };
            // A background thread, so it does not keep the process alive if the application exits.
            new System.Threading.Thread(start) {IsBackground = true}.Start();
        }

        #endregion


        private void WriteLog(string msg)
        {
            // Each call opens the file in append mode and closes it again. FileShare.ReadWrite
            // lets another handle have it open at the same time. Each line starts with a local
            // timestamp in yyyy-MM-dd HH:mm:ss format.
            using (Stream logStream = File.Open(_logFile, FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
            {
                using (StreamWriter writer = new StreamWriter(logStream))
                {
                    writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + msg);
                    writer.Close();
                }
                logStream.Close();
            }
        }
        /// <summary>
        /// 发送短信
        /// </summary>
        public void SendMessage()
        {
            
            // The whole SMS phase is skipped when the caller did not ask for SMS. SendSMS runs
            // only if initSms found a gateway URL.
            if (!_isSms)
            {
                return;
            }
            initSms();  //短信初始化    
            if (isGateWay)
            {
                SendSMS();
            }
        }


        private void FormDeleyerTimeSendSms_Load(object sender, EventArgs e)
        {
            // The log is cleared before the worker starts, so the first WriteLog creates a fresh
            // file.
            if (File.Exists(_logFile))
                File.Delete(_logFile);
            sendalueByDelveryTime();
        }
        /// <summary>
        /// 短信初始化
        /// </summary>
        private void initSms()
        {
            // initSms runs on the UI thread when called from SendMessage, so these Invoke calls
            // run synchronously in place.
            Senddelegage method = new Senddelegage(() =>
            {
                labelControl2.Visible = true;
                labelControl2.Text = "正在发送短信....";
            });
            Invoke(method);

            // An empty or null URL counts as failure. Then isGateWay stays false and only the
            // error text is shown.
            smsGateWayUrl = SMSHelper.GetSMSGateWay(SMSHelper.PassportID);
            if (!string.IsNullOrEmpty(smsGateWayUrl))
            {
                isGateWay = true;
                method = new Senddelegage(() =>
                    {
                        labelControl2.Text = string.Format("本次短信发送的会员数为({0})个", _tradeList.Count);                        

                    });
                Invoke(method);
                isFinished = true;
            }
            else
            {
                method = new Senddelegage(() =>
                {
                    labelControl2.Text = "申请短信网关失败，请联系技术支持！";
                });
                Invoke(method);
                labelControl2.Invalidate();
                isFinished = true;

            }
            // License info is fetched after the gateway check, whatever its outcome. SendSMS
            // passes its LicId on every batch.
            tmpAuthInfo = tdAuth.Get();
        }

        #region 短信发送

        /// <summary>
        /// 发送短信
        /// </summary>
        private void SendSMS()
        {

            // Resets the bar and _currentIndex for the SMS phase and clears isFinished, so closing
            // is blocked again while messages go out.
            System.Threading.ThreadStart method = new System.Threading.ThreadStart(() =>
            {

                progressBarControl1.Properties.Step = 1;
                progressBarControl1.Position = 0;
                progressBarControl1.Properties.Maximum = 0;
                isFinished = false;
                _currentIndex = 0;


            });
            Invoke(method);

            List<string> tmplist = null;
            List<List<string>> list = new List<List<string>>();
            Dictionary<SMSentInfo, List<SMSentTradeInfo>> smsendlist = new Dictionary<SMSentInfo, List<SMSentTradeInfo>>();
            List<SMSentTradeInfo> tempsmssendlist = null;
            SMSentTradeInfo smsendmodel = null;
            SMSentInfo smsendInfomodel = null;
            sendCount = 0;

            // Trades that give the same merge key are grouped, and each group gets one SMS. For
            // example, three trades where two share a key give two groups and two messages.
            Dictionary<string, List<TradeInfo>> trades = new Dictionary<string, List<TradeInfo>>();
            foreach (TradeInfo trade in _tradeList)
            {
                string key = TBOrderService.MakeMergeOrderKey(trade);
                if (trades.ContainsKey(key))
                {
                    trades[key].Add(trade);
                }
                else
                {
                    List<TradeInfo> tlist = new List<TradeInfo>();
                    tlist.Add(trade);
                    trades.Add(key, tlist);
                }
            }
            // The group count, not the trade count, becomes the progress maximum and the total in
            // the final summary.
            _smsCount = trades.Count;
            method = new System.Threading.ThreadStart(() =>
            {

                progressBarControl1.Properties.Maximum = _smsCount;
            });
            Invoke(method);

            // The groups are copied into an array, so the sender thread can index them by
            // _currentIndex in batches.
            List<TradeInfo>[] arrList = new List<TradeInfo>[trades.Count];
            trades.Values.CopyTo(arrList,0);
            method = new System.Threading.ThreadStart(() =>
                {
                    // _currentIndex only advances after a batch is sent successfully. When a send
                    // fails and the user chooses OK, the same batch is rebuilt and sent again.
                    while (_currentIndex < arrList.Length)
                    {
                        int count = _sendMaxSMS;
                        int tcount = _currentIndex + _sendMaxSMS;
                        // With 65 groups and a batch size of 30, the batches run 0–29, then 30–59,
                        // then tcount 90 is clamped to 65 with count = 5.
                        if (tcount > arrList.Length)
                        {
                            tcount = arrList.Length;
                            count = arrList.Length - _currentIndex;
                        }
                        list.Clear();
                        smsendlist.Clear();
                        //每次发送_sendMaxSMS条短信
                        for (int i = _currentIndex; i < tcount; i++)
                        {
                            // Only the first trade in a group supplies the mobile number and
                            // template values. Every trade in the group is still recorded against
                            // the message below.
                            TradeInfo trade = arrList[i][0];
                            ShopInfo shopInfo = UserService.LoginUsers.Get(trade.ShopType, trade.ShopIdent);
                            tmplist = new List<string>();
                            tmplist.Add(trade.ReceiverMobile);
                            // Each placeholder is replaced from the first trade. An empty receiver
                            // name or trade number becomes "", a missing shop becomes "", and an
                            // empty carrier or waybill number becomes "*".
                            string content = this._smstemplateInfo.Content.Replace("{收货人}", string.IsNullOrEmpty(trade.ReceiverName) ? "" : trade.ReceiverName )
                                .Replace("{店铺名称}", shopInfo == null ? "":shopInfo.ShopName)
                                .Replace("{订单编号}", string.IsNullOrEmpty(trade.TradeNo) ? "" : trade.TradeNo)
                                .Replace("{物流公司}", string.IsNullOrEmpty(trade.DlyCorp) ? "*" : trade.DlyCorp)
                                .Replace("{快递单号}", string.IsNullOrEmpty(trade.DlyBillNo) ? "*" : trade.DlyBillNo)
                                .Replace("{延长天数}", _days.ToString());
                                ;

                            tmplist.Add(content);
                            tmplist.Add("Now");
                            list.Add(tmplist);
                            //保存短信发送历史记录
                            //发送短信后，向SMSSendInfo表插入记录
                            smsendInfomodel = new SMSentInfo();
                            smsendInfomodel.Content = tmplist[1];
                            smsendInfomodel.RecMobile = tmplist[0];
                            
                            smsendInfomodel.RecName = trade.ReceiverName;
                            smsendInfomodel.SendTime = DateTime.Now;
                            smsendInfomodel.SMSTemplateId = _smstemplateInfo.SMSTemplateId;
                            smsendInfomodel.Type = _smstemplateInfo.Type;
                            tempsmssendlist = new List<SMSentTradeInfo>();
                            foreach (TradeInfo tinfomodel in arrList[i])
                            {
                                smsendmodel = new SMSentTradeInfo();
                                smsendmodel.ShopIdent = tinfomodel.ShopIdent;
                                smsendmodel.ShopType = tinfomodel.ShopType;
                                smsendmodel.TradeNo = tinfomodel.TradeNo;
                                tempsmssendlist.Add(smsendmodel);
                            }
                            // The SMSentInfo object itself is the dictionary key, so each message
                            // in a batch gets its own entry along with its group's trade records.
                            smsendlist.Add(smsendInfomodel, tempsmssendlist);
                        }
                        // Checked after building each batch. If the form has been disposed, the
                        // thread returns without sending or calling SendFinish.
                        if (this.IsDisposed)
                        {
                            //调用这个方法的时候可能已经停用
                            return;
                        }
                        // Blocks while FormClosing holds the event reset, and passes straight
                        // through otherwise.
                        manualResetEvent.WaitOne();

                        // One gateway call per batch. History is saved and progress advances only
                        // when the call returns true.
                        if (LorbeTix.Biz.SMSHelper.SendSMS(LorbeTix.Biz.SMSHelper.PassportID, tmpAuthInfo.LicId, list, smsGateWayUrl))
                        {
                            //发送成功，保存短信发送历史记录
                            SaveSMSInfo(smsendlist);

                            if (list != null && list.Count > 0)
                            {
                                //不足70个字也算一个
                                foreach (List<string> mlist in list)
                                {
                                    // Counts billed segments at 70 characters each, with a partial
                                    // segment counting as one. For example, 140 characters gives 2
                                    // and 150 characters gives 3.
                                    if (mlist[1].Length % 70 == 0)
                                    {
                                        sendCount = sendCount + (mlist[1].Length / 70);
                                    }
                                    else
                                    {
                                        sendCount = sendCount + (mlist[1].Length / 70) + 1;
                                    }

                                }

                            }

                            // Moves the bar and _currentIndex forward by the batch size, so after
                            // success _currentIndex is the number of groups sent.
                            SetBarControlValue(count);
                            
                        }
                        else
                        {
                            //发送短信失败，是否继续？

                            DialogResult result = DialogResult.Cancel;
                            // The prompt runs on the UI thread through Invoke. result starts as
                            // Cancel, so anything but OK ends the run.
                            Senddelegage tempIvokeMethod = new Senddelegage(() =>
                            {
                                result = UIHelper.ShowMessage("发送短信失败，是否重新发送？", "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);

                            });
                            this.Invoke(tempIvokeMethod);
                            if (result != DialogResult.OK)
                            {
                                SendFinish();
                                return;
                            }
                        }
                    }
                    SendFinish();
                });
            new System.Threading.Thread(method){IsBackground=true}.Start();
        }

        /// <summary>
        /// Called from the sender thread after a successful batch. The label shows the new total
        /// before _currentIndex itself advances, which the next batch then starts from.
        /// </summary>
        private void SetBarControlValue(int count)
        {
            Senddelegage method = new Senddelegage(() =>
            {
                progressBarControl1.Position = _currentIndex + count;
                labelControl1.Text = string.Format(@"正在发送第 {0}/{1} 条短信", _currentIndex + count, _smsCount);
            });
            Invoke(method);
            _currentIndex = _currentIndex + count;
        }

        private void SendFinish()
        {
            // Called from the sender thread. It re-enters itself through Invoke so the message box
            // and DialogResult are set on the UI thread.
            if (this.InvokeRequired)
            {
                Senddelegage method = new Senddelegage(SendFinish);
                this.Invoke(method);
                return;
            }
            // Groups not reached count as failed. For example, with 65 groups and a cancel after
            // the first batch succeeded and the second failed, this reports 30 succeeded and 35
            // failed. The last number is the 70-character segment count.
            string showText = string.Format("本次发送短信共 {0} 条，成功 {1} 条，失败 {2} 条，实际发送{3}条", _smsCount, _currentIndex, _smsCount - _currentIndex,sendCount);
            UIHelper.ShowMessage(showText, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            isFinished = true;

            Senddelegage refreshMethod = new Senddelegage(() =>
            {
                FrmMain.Instance.GetSMSNum();
            });
            this.Invoke(refreshMethod);
            // isFinished is set to true above before this line, so the close that this assignment
            // triggers passes the FormClosing check.
            this.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// 保存短信发送记录
        /// </summary>
        /// <param name="sendlist"></param>
        private void SaveSMSInfo(Dictionary<SMSentInfo,List<SMSentTradeInfo>> sendlist)
        {
            // For each message, SMSent.Add supplies the new record id through out. The trade links
            // are stamped with that id and saved only when it is not -1.
            int sendid = -1;
            try
            {
                foreach (KeyValuePair<SMSentInfo, List<SMSentTradeInfo>> info in sendlist)
                {

                    smsentBll.Add(info.Key, out sendid);
                    if (sendid != -1)
                    {
                        List<SMSentTradeInfo> tlist = sendlist[info.Key];
                        foreach (SMSentTradeInfo model in tlist)
                        {
                            model.SendId = sendid;
                        }
                        smsenttradeInfoBll.Add(tlist);
                    }


                }
            }
            catch (Exception ex)
            {

                // Any exception stops the remaining saves and is only logged at debug level.
                // Records saved before it remain, and sending carries on.
                Logger.Debug(ex.Message);
            }
        }
        /// <summary>
        /// Total 70-character segments sent in this run, reset to 0 at the start of SendSMS.
        /// </summary>
        int sendCount = 0;//发送短信的总条数
        #endregion

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Opens the current run's log in Notepad. If the process fails to start, the
                // exception text is shown in an error box.
                System.Diagnostics.Process.Start("notepad.exe", _logFile);
            }
            catch (Exception ex)
            {
                UIHelper.ShowMessage(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

    }
}
