/*
 * Sends one templated SMS to each buyer in a list from a small progress window, then records the
 * results. On load it fetches an auth record and starts a background thread that works through the
 * buyers in batches of up to _sendMaxSMS, sending each batch in one call and saving the sent
 * records. Progress-bar and label updates and any prompts go back to the UI thread through Invoke.
 * The worker and the form share _currentIndex, which counts the buyers whose batch was sent;
 * SendFinish uses it to update the promotion log and daily stats and to report successes and
 * failures. A ManualResetEvent and isFinished together keep the form from closing while sending.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LorbeTix.Biz;
using LorbeTix.Data;
using LorbeTix.Helper;
using Garroren.BLL;
using Garroren.Model;
using Garroren.Utility;

namespace LorbeTix
{
    /// <summary>
    /// 发送短信窗体
    /// </summary>
    public partial class FrmSendSM : BaseForm
    {
        private SMSent smsentBll = new SMSent();
        /// <summary>
        /// Starts signalled, so the worker passes WaitOne; FormClosing resets it, which pauses the
        /// worker before its next send while the close is handled.
        /// </summary>
        private ManualResetEvent manualResetEvent = new ManualResetEvent(true);
        /// <summary>
        /// Index of the next buyer to send; it only advances after a batch succeeds, so it also
        /// equals the count of buyers sent so far.
        /// </summary>
        private int _currentIndex ;
        private SMSTemplateInfo _smstemplateInfo;
        private List<BuyerInfo> _buyerList;
        TdAuthInfo tmpAuthInfo;
        private bool isFinished;
        /// <summary>
        /// Counts 67-character message segments sent, not messages.
        /// </summary>
        private int sendCount;
        /// <summary>
        /// Batch size: at most this many buyers go into one send call.
        /// </summary>
        private int _sendMaxSMS =30;
        private long _groupLogId = -1;
        public FrmSendSM(List<BuyerInfo> buyerList, SMSTemplateInfo smstemplateInfo, long groupLogId)
        {
            InitializeComponent();
            _buyerList = buyerList;
            _smstemplateInfo = smstemplateInfo; 
            this._groupLogId = groupLogId;
            // One progress step per buyer, so the bar is full once every batch has succeeded.
            this.progressBarControl1.Properties.Maximum = buyerList.Count;
            this.progressBarControl1.Properties.Step = 1;
        }

        private void FrmSendMessage_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Pauses the worker so it cannot start another send while the close is being decided.
            this.manualResetEvent.Reset();
            if (!isFinished)
            {
                UIHelper.ShowMessage("正在发送短信，不能关闭窗体", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Question);
                e.Cancel = true ;
                // Releases the worker again so sending continues after the refused close.
                this.manualResetEvent.Set();
            }
            else
            {
                this.manualResetEvent.Close();
            }
        }

        private void FrmSendMessage_Load(object sender, EventArgs e)
        {
            ControlVisible(1);
            labelControl2.Text = string.Format("本次短信发送的会员数为({0})个", _buyerList.Count);
            // Stays true only until SendMessage below sets it back to false.
            isFinished = true;

            TdAuth tdAuth = new TdAuth();
            // LicId from this record is passed on every batch send, so it is read once before the
            // worker starts.
            tmpAuthInfo  = tdAuth.Get();

            SendMessage();
        }

        //发送短信
        public void SendMessage()
        {
            // From here until SendFinish runs, FormClosing refuses to close the form.
            isFinished = false;

            ControlVisible(0);

            _currentIndex = 0;
            
            SendSMS();
        }

       /// <summary>
        /// 0   正在发送短信  1 短信发送成功
        /// </summary>
        /// <param name="tag"></param>
        private void ControlVisible(int tag)
        {
            this.labelControl1.Visible = false ;
            this.labelControl2.Visible = false;
            this.progressBarControl1.Visible = false;
            switch (tag)
            { 
                case 0:
                    this.labelControl1.Visible = true ;
                    this.progressBarControl1.Visible = true ;
                    break;
                case 1:
                    this.labelControl2.Visible = true;
                    this.labelControl2.Location = new System.Drawing.Point(151, 20);
                    break ;
            }
        }

        private static readonly log4net.ILog Logger
             = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Runs the send loop on a background thread so the UI stays responsive. Example with 70
        /// buyers: batches cover 0-30, 30-60 and 60-70, the last with count 10.
        /// </summary>
        private void SendSMS()
        {
            SMSentInfo smsendInfomodel = null;
            int count = 0;
            sendCount = 0;
            ShopInfo shopInfomodel = null;
            ThreadStart start = new ThreadStart(() =>
            {
                while (_currentIndex < _buyerList.Count)
                {
                    Thread.Sleep(300);

                    count = this._sendMaxSMS;
                    // Clamps the batch end to the list size; count becomes the number of buyers in
                    // this batch.
                    int end = _currentIndex + this._sendMaxSMS;
                    if (end > _buyerList.Count)
                    {
                        end = _buyerList.Count;
                        count = _buyerList.Count - _currentIndex;
                    }

                    List<SMSContentInfo> contents = new List<SMSContentInfo>();
                    List<SMSentInfo> listSave = new List<SMSentInfo>();
                    SMSContentInfo model = null;

                    for (int i = _currentIndex; i < end; i++)
                    {
                        var buyer = _buyerList[i];
                        shopInfomodel = LorbeTix.Biz.UserService.LoginUsers.Get(buyer.ShopType, buyer.ShopIdent);
                        model = new SMSContentInfo();
                        model.phones = buyer.ReceiverMobile;
                        model.content = buyer.SMSContent;
                        contents.Add(model);

                        smsendInfomodel = new SMSentInfo();
                        smsendInfomodel.Content = model.content;
                        smsendInfomodel.RecMobile = model.phones;
                        smsendInfomodel.RecName = buyer.ReceiverName;
                        smsendInfomodel.SendTime = DateTime.Now;
                        smsendInfomodel.SMSTemplateId = _smstemplateInfo.SMSTemplateId;
                        smsendInfomodel.Type = _smstemplateInfo.Type;
                        smsendInfomodel.GroupLogId = this._groupLogId;
                        listSave.Add(smsendInfomodel);
                    }
                    // Stops the worker without finishing once the form has been disposed.
                    if (this.IsDisposed)
                        return;
                    this.manualResetEvent.WaitOne();
                    if (SMSHelper.SendSMSByEnterprise(SMSHelper.PassportID, SMSHelper.PassportPWD,
                        tmpAuthInfo.LicId, contents, SMSHelper.SendType.FanOut, false))
                    {
                        // Records are saved only after a successful send; a save failure is logged
                        // inside SaveSMSInfo and does not stop sending.
                        SaveSMSInfo(listSave);
                        if (contents != null && contents.Count > 0)
                        {
                        	foreach (var item in contents)
                        	{
                                // Each message counts as ceil(length / 67) segments. For example,
                                // 134 characters counts as 2 and 140 counts as 3.
                                if (item.content.Length % 67 == 0)
                                {
                                    sendCount += item.content.Length / 67;
                                }
                                else
                                {
                                    sendCount += item.content.Length / 67 + 1;
                                }
                        	}
                        }

                        // Also advances _currentIndex past this batch, so the next loop pass
                        // starts on the next batch.
                        SetBarControlValue(count);
                    }
                    else
                    {
                        var result = System.Windows.Forms.DialogResult.Cancel;
                        var action = new ThreadStart(() =>
                        {
                            result = UIHelper.ShowMessage("发送短信失败，是否重新发送？", "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                        });

                        // Invoke blocks until the user answers, so result is set before it is
                        // checked below.
                        this.Invoke(action);

                        // On OK, _currentIndex has not moved, so the loop retries the same batch;
                        // any other answer ends sending early.
                        if (result != System.Windows.Forms.DialogResult.OK)
                        {
                            SendFinish();                            
                            return;
                        }
                    }
                }
                SendFinish();                
            });

            var thread = new Thread(start) { IsBackground = true };
            thread.Start();
        }

        /// <summary>
        /// 发送结束
        /// </summary>
        private void SendFinish()
        {
            // The worker calls this, so the body is re-run on the UI thread, where the form and
            // its dialogs can be used.
            if (this.InvokeRequired)
            {
                System.Threading.ThreadStart action = new System.Threading.ThreadStart(SendFinish);
                this.Invoke(action);
            }
            else
            {
                PromotionLogs logsBll = new PromotionLogs();
                PromotionLogsInfo logInfoModel = logsBll.GetModel(_groupLogId);
                // Only buyers in successful batches count as sent.
                logInfoModel.BuyerCount = _currentIndex;
                logsBll.Update(logInfoModel);
 
                // Shop and rule statistics are only touched if at least one batch went out.
                if (_currentIndex > 0)
                {
                    BuyerGroup blldg = new BuyerGroup();
                    BuyerGroupInfo modeldg = blldg.GetModel(logInfoModel.GroupId);
                    SaasStatShopInfo shopStat = SaasStatHelper.GetShopToday(modeldg.ShopType, modeldg.ShopIdent);
                    shopStat.NumberCountSMSSend = shopStat.NumberCountSMSSend + logInfoModel.BuyerCount;
                    SaasStatHelper.SetShop(shopStat);

                    //短信发送效果统计
                    SaasStatRuleInfo ruleStat = SaasStatHelper.GetRuleToday(modeldg.ShopType, modeldg.ShopIdent, Convert.ToInt32(modeldg.GroupId));
                    ruleStat.rule_name = modeldg.GroupName;
                    ruleStat.sendcontent = _smstemplateInfo.Content;
                    ruleStat.sendmembercount = ruleStat.sendmembercount + logInfoModel.BuyerCount;
                    ruleStat.sendtime = DateTime.Now;
                    SaasStatHelper.SetRule(ruleStat);
                }

                // Success is _currentIndex and failure is the rest of the list. For example, 70
                // buyers with the last batch abandoned gives 60 and 10.
                string messagee = string.Format("本次发送短信共 {0} 条，成功 {1} 条，失败 {2} 条，实际发送{3}条", _buyerList.Count, _currentIndex, (_buyerList.Count - _currentIndex),sendCount);

                UIHelper.ShowMessage(messagee , "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                // Must be set before DialogResult: setting it closes a modally shown form, which
                // raises FormClosing, and that handler cancels while isFinished is false.
                this.isFinished = true;

                FrmMain.Instance.GetSMSNum();
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// 保存短信发送记录
        /// </summary>
        /// <param name="sendlist"></param>
        private void SaveSMSInfo(List<SMSentInfo> sendlist)
        {
            try
            {
                // Saves all records in the batch in one call; any exception is logged at Debug and
                // swallowed.
                smsentBll.Add(sendlist);
            }
            catch (Exception ex)
            {
                Logger.Debug(ex.Message );
            }
        }

        /// <summary>
        /// 设置控件的值
        /// </summary>
        /// <param name="count"></param>
        private void SetBarControlValue(int count)
        {
            // Invoke runs each step synchronously on the UI thread, so the lambda sees this loop's
            // current i.
            for (int i = 0; i < count; i++)
            {
                System.Threading.ThreadStart action = new System.Threading.ThreadStart(() =>
                {
                    
                    this.progressBarControl1.PerformStep();
                    // _currentIndex still points at the batch start here. For example, start 30
                    // and count 30 label items 31 to 60.
                    this.labelControl1.Text = string.Format("正在发送第 {0}/{1} 条短信", _currentIndex + i + 1, _buyerList.Count);
                });
                this.Invoke(action);
            }

            // Advanced only after every step has been shown, so the labels above number from the
            // batch start.
            _currentIndex += count;
        }
    }
}
