/*
 * A modal dialog that sends one SMS per entry of a dictionary of grouped trades, in batches of up
 * to 30, on a background thread, and shows progress while it runs. Load fetches auth info, and
 * SendMessage then starts SendSMS. Each batch builds message texts from the template, waits on the
 * shared event, and makes one enterprise SMS call. A successful batch is saved to the database,
 * counted and moved through SetBarControlValue. A failed batch asks the user whether to retry it.
 * SendFinish runs on the UI thread, writes per-shop statistics, shows a summary and closes the
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Garroren.Model;
using Garroren.Utility;
using Garroren.BLL;
using LorbeTix.Helper;
using System.Threading;
using LorbeTix.Data;
using LorbeTix.Biz;
using log4net;
namespace LorbeTix.PaiPai
{
    public class FrmSendMessage : BaseForm
    {
        SMSent smsentBll = new SMSent();
        SMSentTrade smsenttradeInfoBll = new SMSentTrade();
        /// <summary>
        /// Position in arrList of the next group to send. Only SetBarControlValue advances it,
        /// after a successful batch, so when sending ends it equals the number of groups reported
        /// as successful.
        /// </summary>
        private int _currentIndex;
        private Garroren.Model.SMSTemplateInfo _smstemplateInfo;
        /// <summary>
        /// Each entry becomes one message: the key is not used for sending, and the first trade in
        /// the list supplies the recipient and placeholder values.
        /// </summary>
        private Dictionary<string, List<Garroren.Model.TradeInfo>> _tradeList;
        /// <summary>
        /// The worker waits on this before each send. FormClosing resets it while deciding, so no
        /// batch goes out during that check.
        /// </summary>
        ManualResetEvent manualResetEvent = new ManualResetEvent(true);//初始为有信号。
        private int _sendMaxSMS = 30;
        private TdAuthInfo tmpAuthInfo;
        private bool isFinished = false;
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Number of billed SMS segments, counting 67 characters per segment.
        /// </summary>
        private int sendCount = 0;
        /// <summary>
        /// Messages built per ShopId. A batch rebuilt after a failure is not counted twice, because
        /// of isRetry.
        /// </summary>
        private Dictionary<int, int> shopSMSCount = new Dictionary<int, int>();
        private System.ComponentModel.IContainer components = null;
        private ProgressBarControl progressBarControl1;
        private LabelControl labelControl1;
        private LabelControl labelControl2;

        public FrmSendMessage(Dictionary<string, List<Garroren.Model.TradeInfo>> tradelist, Garroren.Model.SMSTemplateInfo smstemplateInfo)
        {
            InitializeComponent();
            _tradeList = tradelist;
            _smstemplateInfo = smstemplateInfo;
            // The maximum counts groups, not trades, and each PerformStep advances one group.
            this.progressBarControl1.Properties.Maximum = tradelist.Count;
            this.progressBarControl1.Properties.Step = 1;
        }

        private void FrmSendMessage_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Holds the worker at its next WaitOne while the close request is handled. Set
            // restores it if closing is refused.
            manualResetEvent.Reset();
            if (!isFinished)
            {
                UIHelper.ShowMessage("正在发送短信，不能关闭窗体", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Question);
                e.Cancel = true;
                manualResetEvent.Set();
            }
            else
            {
                // Closing the handle is only reached once isFinished is true, which SendFinish
                // sets before it sets DialogResult.
                manualResetEvent.Close();
            }
        }

        private void FrmSendMessage_Load(object sender, EventArgs e)
        {
            // Briefly shows the member-count label; SendMessage switches to progress mode right
            // away.
            ControlVisible(1);
            this.labelControl2.Text = string.Format("本次短信发送的会员数为({0})个", _tradeList.Count);
            isFinished = true;
            TdAuth tauthBll = new TdAuth();
            // The LicId from this record is passed on every send call.
            tmpAuthInfo = tauthBll.Get();
            SendMessage();
        }

        public void SendMessage()
        {
            isFinished = false;
            ControlVisible(0);
            _currentIndex = 0;
            SendSMS();
        }

        /// <summary>
        /// Tag 0 shows the progress label and bar, and tag 1 shows only the count label. Any other
        /// value hides all three.
        /// </summary>
        private void ControlVisible(int tag)
        {
            this.labelControl1.Visible = false;
            this.labelControl2.Visible = false;
            this.progressBarControl1.Visible = false;
            switch (tag)
            {
                case 0:
                    this.labelControl1.Visible = true;
                    this.progressBarControl1.Visible = true;
                    break;
                case 1:
                    this.labelControl2.Visible = true;
                    this.labelControl2.Location = new Point(151, 20);
                    break;
            }
        }

        private void SendSMS()
        {
            SMSHelper.SendType sendType;
            List<Garroren.Model.SMSentTradeInfo> tempsmssendlist = null;
            Garroren.Model.SMSentTradeInfo smsendmodel = null;
            Garroren.Model.SMSentInfo smsendInfomodel = null;
            sendCount = 0;
            string printNo = string.Empty;
            Garroren.Model.ShopInfo shopInfomodel = null;
            // Copies the groups into an array in dictionary enumeration order, so batches can be
            // indexed by position.
            List<Garroren.Model.TradeInfo>[] arrList = new List<Garroren.Model.TradeInfo>[_tradeList.Count];
            _tradeList.Values.CopyTo(arrList, 0);
            // The confirm, deal and payment types are sent as Notice. CustomSMS, Memo and any
            // unknown type are sent as FanOut.
            switch ((SMSType)_smstemplateInfo.Type)
            {
                case SMSType.ConfirmOrder:
                case SMSType.SucceedDeal:
                case SMSType.payFinished:
                    sendType = SMSHelper.SendType.Notice;
                    break;
                case SMSType.CustomSMS:
                case SMSType.Memo:
                default:
                    sendType = SMSHelper.SendType.FanOut;
                    break;
            }
            // When true, the loop rebuilds the same batch (since _currentIndex was not advanced)
            // without adding to shopSMSCount again.
            bool isRetry = false;
            ThreadStart ts = new ThreadStart(delegate
            {
                while (_currentIndex < arrList.Length)
                {
                    int no = _sendMaxSMS;
                    int max = _currentIndex + _sendMaxSMS;
                    // Example: with 75 groups and _currentIndex at 60, max would be 90, so it is
                    // cut to 75 and no becomes 15.
                    if (max > arrList.Length)
                    {
                        max = arrList.Length;
                        no = arrList.Length - _currentIndex;
                    }
                    //发送短信
                    List<SMSContentInfo> _contents = new List<SMSContentInfo>();
                    Dictionary<SMSentInfo, List<SMSentTradeInfo>> tmpsendlist = new Dictionary<SMSentInfo, List<SMSentTradeInfo>>();
                    List<TradeInfo> sentList = new List<TradeInfo>();
                    for (int i = _currentIndex; i < max; i++)
                    {
                        // Each group's list must hold at least one trade, since element 0 is read
                        // without a check.
                        var m = arrList[i][0];
                        shopInfomodel = UserService.LoginUsers.Get(m.ShopType, m.ShopIdent);
                        var o = new SMSContentInfo();
                        o.phones = m.ReceiverMobile;
                        // A missing receiver name, shop, trade number or buyer becomes empty text.
                        // A missing logistics company or bill number becomes "*", and an amount of
                        // 0 becomes empty.
                        o.content = _smstemplateInfo.Content
                                .Replace("{收货人}", string.IsNullOrEmpty(m.ReceiverName) ? "" : m.ReceiverName)
                                .Replace("{店铺名称}", shopInfomodel == null ? "" : shopInfomodel.ShopName)
                                .Replace("{订单编号}", m.TradeNo ?? "")
                                .Replace("{物流公司}", m.DlyCorp ?? "*")
                                .Replace("{快递单号}", m.DlyBillNo ?? "*")
                                .Replace("{订单金额}", m.PayFeeTotal == 0 ? "" : m.PayFeeTotal.ToString())
                                .Replace("{买家账号}", m.BuyerIdent ?? "");
                        _contents.Add(o);

                        #region 保存发送短信数据库记录
                        // One SMSentInfo per group, mapped to one SMSentTradeInfo per trade in
                        // that group. SaveSMSInfo links them once the send succeeds.
                        smsendInfomodel = new Garroren.Model.SMSentInfo();
                        smsendInfomodel.Content = o.content;
                        smsendInfomodel.RecMobile = o.phones;
                        smsendInfomodel.RecName = m.ReceiverName;
                        smsendInfomodel.SendTime = DateTime.Now;
                        smsendInfomodel.SMSTemplateId = _smstemplateInfo.SMSTemplateId;
                        smsendInfomodel.Type = _smstemplateInfo.Type;

                        tempsmssendlist = new List<SMSentTradeInfo>();
                        foreach (var item in arrList[i])
                        {
                            smsendmodel = new SMSentTradeInfo();
                            smsendmodel.ShopIdent = item.ShopIdent;
                            smsendmodel.ShopType = item.ShopType;
                            smsendmodel.TradeNo = item.TradeNo;
                            tempsmssendlist.Add(smsendmodel);

                            //修改单号发送次数
                            sentList.Add(item);
                        }
                        tmpsendlist.Add(smsendInfomodel, tempsmssendlist);
                        #endregion
                        if (!isRetry && shopInfomodel != null)
                        {
                            if (shopSMSCount.ContainsKey(shopInfomodel.ShopId))
                            {
                                shopSMSCount[shopInfomodel.ShopId] += 1;
                            }
                            else
                            {
                                shopSMSCount.Add(shopInfomodel.ShopId, 1);
                            }
                        }
                    }
                    isRetry = false;
                    // If the form is already disposed, the thread returns without sending and
                    // without calling SendFinish.
                    if (IsDisposed)
                    {
                        return;
                    }
                    manualResetEvent.WaitOne();
                    // One call sends the whole batch; a false result treats every message in it as
                    // not sent.
                    if (SMSHelper.SendSMSByEnterprise(SMSHelper.PassportID, SMSHelper.PassportPWD, tmpAuthInfo.LicId, _contents, sendType, false))
                    {
                        //发送记录保存到数据库
                        SaveSMSInfo(tmpsendlist);
                        if (_contents != null && _contents.Count > 0)
                        {
                            foreach (var item in _contents)
                            {
                                // Example: 134 characters gives 2 segments, and 135 characters
                                // gives 134/67 = 2 plus 1, that is 3.
                                if (item.content.Length % 67 == 0)
                                    sendCount += item.content.Length / 67;
                                else
                                    sendCount += item.content.Length / 67 + 1;
                            }
                        }
                        // This also advances _currentIndex, so it must come after the batch is
                        // fully handled and before the loop condition is checked again.
                        SetBarControlValue(no);
                        foreach (var item in sentList)
                        {
                            // These are the same TradeInfo objects held in _tradeList, so the
                            // caller sees the new counts.
                            item.SendSMSTimes += 1;
                        }
                    }
                    else
                    {
                        DialogResult dr = DialogResult.Cancel;
                        ThreadStart invokeSts = new ThreadStart(() =>
                        {
                            dr = UIHelper.ShowMessage("发送短信失败，是否重新发送？", "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                        });
                        // Invoke blocks the worker until the user answers the dialog on the UI
                        // thread.
                        this.Invoke(invokeSts);
                        if (dr == DialogResult.OK)
                        {
                            isRetry = true;
                        }
                        else
                        {
                            // Cancelling stops sending; the remaining groups are reported as
                            // failed.
                            SendFinish();
                            return;
                        }
                    }
                }
                SendFinish();
            });
            Thread thread = new Thread(ts);
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Re-invokes itself on the UI thread when called from the worker, then returns, so the
        /// rest of the method always runs on the UI thread.
        /// </summary>
        private void SendFinish()
        {
            //INVOKE 界面数据
            if (this.InvokeRequired)
            {
                ThreadStart ts = new ThreadStart(SendFinish);
                this.Invoke(ts);
                return;
            }

            //统计记录数据
            if (_smstemplateInfo.Type != (int)SMSType.Memo)
            {
                foreach (var shop in shopSMSCount)
                {
                    var loginUserInfo = UserService.LoginUsers.Find(o => o.ShopId == shop.Key);
                    if (loginUserInfo != null)
                    {
                        var shopDataInfo = SaasStatHelper.GetShopToday(loginUserInfo.ShopType, loginUserInfo.ShopIdent);
                        shopDataInfo.NumberCountSMSSend += shop.Value;
                        SaasStatHelper.SetShop(shopDataInfo);

                        //修改统计表
                        var ruleInfo = SaasStatHelper.GetRuleToday(loginUserInfo.ShopType, loginUserInfo.ShopIdent, _smstemplateInfo.Type * -1);
                        ruleInfo.rule_name = EnumsHelper.GetSMSTypeName(_smstemplateInfo.Type);
                        ruleInfo.sendcontent = _smstemplateInfo.Content;
                        ruleInfo.sendmembercount += shop.Value;

                        ruleInfo.sendtime = DateTime.Now;
                        SaasStatHelper.SetRule(ruleInfo);
                    }
                }
            }

            // Success counts groups up to _currentIndex, failure counts the groups after it, and
            // the last figure is the segment count.
            string msg = string.Format("本次发送短信共 {0} 条，成功 {1} 条，失败 {2} 条，实际发送{3}条", this._tradeList.Count, this._currentIndex, this._tradeList.Count - this._currentIndex, sendCount);
            UIHelper.ShowMessage(msg, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            isFinished = true;
            FrmMain.Instance.GetSMSNum();
            // Setting DialogResult closes the modal dialog; FormClosing then sees isFinished as
            // true.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Adds each SMSentInfo, takes its new id, stamps it as SendId on the related trades and
        /// saves them. An exception is logged at debug level and stops the remaining records, but
        /// the batch still counts as sent.
        /// </summary>
        private void SaveSMSInfo(Dictionary<Garroren.Model.SMSentInfo, List<Garroren.Model.SMSentTradeInfo>> sendlist)
        {
            int modelid = -1;
            //记录短信发送记录
            try
            {
                foreach (var item in sendlist)
                {
                    smsentBll.Add(item.Key, out modelid);
                    if (modelid != -1)
                    {
                        var tradeinfolist = sendlist[item.Key];
                        foreach (var item1 in tradeinfolist)
                        {
                            item1.SendId = modelid;
                        }
                        smsenttradeInfoBll.Add(tradeinfolist);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Debug(ex.Message);
            }
        }

        /// <summary>
        /// For each of count groups, steps the bar and updates the label on the UI thread, then
        /// advances _currentIndex by count. Example: with _currentIndex 30 and count 30, the label
        /// shows 31 through 60 out of the total.
        /// </summary>
        private void SetBarControlValue(int count)
        {
            for (int i = 0; i < count; i++)
            {
                ThreadStart cs = new ThreadStart(delegate
                {
                    this.progressBarControl1.PerformStep();
                    labelControl1.Text = string.Format("正在发送第 {0}/{1} 条短信", _currentIndex + i + 1, _tradeList.Count);
                });
                // Invoke runs synchronously, so the delegate reads the current value of i.
                this.Invoke(cs);
            }
            _currentIndex += count;
        }

        /// <summary>
        /// Returns the group at position index in dictionary enumeration order, with its key in
        /// printNo. It returns null with an empty printNo when index is past the end.
        /// </summary>
        private List<Garroren.Model.TradeInfo> GetTradeList(int index, out string printNo)
        {
            printNo = string.Empty;
            int number = 0;
            foreach (var item in _tradeList)
            {
                if (number.Equals(index))
                {
                    printNo = item.Key;
                    return item.Value;
                }
                number++;
            }
            return null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// labelControl2's text here is a placeholder; Load replaces it with the member count.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl2 = new LabelControl();
            this.labelControl1 = new LabelControl();
            this.progressBarControl1 = new ProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.ForeColor = Color.DarkRed;
            this.labelControl2.Location = new Point(132, 17);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new Size(173, 14);
            this.labelControl2.TabIndex = 4;
            this.labelControl2.Text = "本次短信发送的短信数为({0})个";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.ForeColor = Color.DarkRed;
            this.labelControl1.Location = new Point(14, 17);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(96, 14);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "正在发送短信......";
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Location = new Point(12, 44);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Properties.ShowTitle = true;
            this.progressBarControl1.Properties.Step = 1;
            this.progressBarControl1.Size = new Size(470, 17);
            this.progressBarControl1.TabIndex = 0;
            // 
            // FrmSendMessage
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(493, 85);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.progressBarControl1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FrmSendMessage";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "发送短信...";
            this.FormClosing += new FormClosingEventHandler(this.FrmSendMessage_FormClosing);
            this.Load += new EventHandler(this.FrmSendMessage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
