/*
 * A batch delivery dialog: the user chooses to keep each trade's own logistics company or to apply
 * one company from the combo box, may ask for SMS notification, then confirms. btnOK_Click checks
 * the choice, switches to the progress panel with StepTo(1) and starts DoDelivery on a background
 * thread with the Trades list. DoDelivery posts each trade to the server through Dly2TB, rereads
 * its status, and updates the counters, progress bar, log file and stored trade. It then marshals
 * onto the UI thread for the SMS checks and the send dialog. The object-argument helpers re-invoke
 * themselves on the UI thread when the worker calls them, and the chosen radio and combo indexes
 * persist in an ini file between sessions.
 */
using System;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Garroren.Utility;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

using Garroren.Model;
using Garroren.BLL;
using LorbeTix.Biz;
using LorbeTix.Data;
using LorbeTix.PaiPai;
using LorbeTix.Helper;

namespace LorbeTix
{
    // 发货窗口
    public partial class FrmDeliveryKQ : BaseForm
    {
        #region 事件登记

        // 发货方式
        private enum DeliveryType : byte { Template = 0, Assign = 1 };

        // 发货成功的计数器
        private int _dlySuccCount;

        // 发货失败的计数器
        private int _dlyFailCount;

        // 确定发货方式，0默认发货，1指定发货
        private DeliveryType _dlyType;

        // 是否正在发货中
        private bool _isProcessing = false;

        // 发货日志文件
        private string _logFile = Path.Combine(SysConfig.RootPath, @"Log\批量发货记录.txt");

        // 用户配置文件
        private string _configFile = Path.Combine(SysConfig.DataRootPath, "setting.ini");

        #endregion

        /// <summary>
        /// Name and code copied from the combo selection in btnOK_Click. They stay empty in
        /// Template mode, and DoDelivery uses _dlyCorpName only as a fallback for trades that carry
        /// no company of their own.
        /// </summary>
        private string _dlyCorpName = "";
        private string _dlyCorpCode = "";
        // 订单信息
        private List<TradeInfo> _trades;
        /// <summary>
        /// The setter stores the caller's list reference; btnOK_Click passes this same list to the
        /// worker, which changes its TradeInfo items in place, so the caller's list shows the new
        /// ship status and state afterwards.
        /// </summary>
        public List<TradeInfo> Trades
        {
            get { return _trades; }
            set { _trades = value; }
        }

        // 是否正在发货中（对外开放 - 只读 - 防止 FrmMain 关闭时发生冲突）
        public bool IsProcessing
        {
            // Set at the start of DoDelivery and cleared once the delivery loop ends.
            get { return _isProcessing; }
        }

        // 登录信息
        public LorbeTix.Data.LoginInfo LoginInfo { get; set; }

        #region 构造函数

        /// <summary>
        /// Default SMS template loaded in btnOK_Click when notification is checked; the SMS step in
        /// DoDelivery reads its Content, so it is set before the worker starts.
        /// </summary>
        private Garroren.Model.SMSTemplateInfo temp;
        private Garroren.BLL.SMSTemplate smsTemplateBll = new Garroren.BLL.SMSTemplate();
        private Garroren.BLL.Trade _bllTrade = new Garroren.BLL.Trade();

        /// <summary>
        /// 构造函数 - 发货窗口
        /// </summary>
        /// <param name="trades">要发货的订单列表</param>
        public FrmDeliveryKQ(List<TradeInfo> trades)
        {
            // Must run first, because every following step touches designer-created controls.
            InitializeComponent();

            // 数据绑定
            Trades = trades;

            // 初始化界面
            pnlProgress.Visible = false;
            SetOrderStatusText("");
            SetCounterStatusText("");

            // 物流公司下拉框的提示项
            Garroren.Model.DlyCorpInfo dlyCorp0 = new Garroren.Model.DlyCorpInfo() { PPCode = "", TBCode = "", Name = "--选择物流公司--" };
            // The placeholder's empty PPCode is what btnOK_Click reads as "no company chosen" in
            // Assign mode.
            this.cmbDlyCorp.Properties.Items.Add(dlyCorp0);

            Garroren.BLL.DlyCorp bllDlyCorp = new Garroren.BLL.DlyCorp();
            List<Garroren.Model.DlyCorpInfo> listDlyCorp= bllDlyCorp.GetAll();
            foreach (Garroren.Model.DlyCorpInfo info in listDlyCorp)
            {
                cmbDlyCorp.Properties.Items.Add(info);
            }
           // Shows the placeholder by default; FrmDelivery_Load may replace it with the saved
           // index.
           cmbDlyCorp.SelectedIndex = 0;

           // Hidden until rgDlyType selects its second item; the Load handler reapplies this after
           // restoring settings.
           this.cmbDlyCorp.Visible = false;

            // 初始化 StepBar
            StepTo(0);
        }

        #endregion

        #region 事件处理

        // 加载配置信息
        private void FrmDelivery_Load(object sender, EventArgs e)
        {
            // LoginInfo must be assigned before the form loads, since it selects the per-user
            // directory that replaces the field's initial config path.
            _configFile = Path.Combine(UserService.GetUserDataDir((Garroren.Model.ShopInfo)this.LoginInfo), "setting.ini");
            rgDlyType.SelectedIndex = IniAccess.GetInt(_configFile, "KQ_Delivery", "Dly_Type_Index", 0);
            // A missing key yields 0, which is the placeholder item.
            cmbDlyCorp.SelectedIndex = IniAccess.GetInt(_configFile, "KQ_Delivery", "DlyCorp_Index", 0);
            // Called directly so the combo's visibility matches the restored radio index.
            rgDlyType_SelectedIndexChanged(rgDlyType, EventArgs.Empty);
        }

        // 确定发货按钮的Click事件
        private void btnOK_Click(object sender, EventArgs e)
        {
            //发货方式
            if (rgDlyType.SelectedIndex == 0)  //默认发货
            {
                // Template mode leaves the company fields untouched, so each trade keeps the
                // company it already has.
                _dlyType = DeliveryType.Template;
            }
            else if (rgDlyType.SelectedIndex == 1)  //指定发货
            {
                DlyCorpInfo dlyCorp = (DlyCorpInfo)cmbDlyCorp.SelectedItem;
                _dlyCorpName = dlyCorp.Name;
                _dlyCorpCode = dlyCorp.PPCode;

                // Rejects the placeholder; the form stays in input mode and the settings are not
                // saved.
                if (_dlyCorpCode == "")
                {
                    UIHelper.ShowMessage("请选择发货物流公司！", "提示");
                    return;
                }
                _dlyType = DeliveryType.Assign;
            }

            // 判断是否发送短信
            if (checkSendMessage.Checked)
            {
                // With no default template the template center opens and delivery does not start;
                // the user has to press OK again.
                temp = smsTemplateBll.GetDefaultTemplate(1);
                if (temp == null)
                {
                    PaiPai.FrmSMSTemplateCenter frmTemp = new PaiPai.FrmSMSTemplateCenter();
                    frmTemp.ShowDialog();
                    return;
                }
            }

            // 改变界面状态
            StepTo(1);

            // 开始发货
            SetOrderStatusText("准备发货...");
            // 是指定物流发货，把物流设置了
            if (_dlyType == DeliveryType.Assign)
            {
                // Only Assign mode overwrites the company on every trade before the worker sees
                // them.
                foreach (var o in this.Trades)
                {
                    o.DlyCorpCode = _dlyCorpCode;
                    o.DlyCorp = _dlyCorpName;
                }
            }

            // Checked after StepTo(1), so an empty list switches the panels back to input mode.
            if (this.Trades.Count == 0)
            {
                this.StepTo(0);
                UIHelper.ShowMessage("请先选择订单！", "提示");
            }
            else
            {
                // A background thread keeps the dialog responsive and does not keep the process
                // alive on exit.
                ParameterizedThreadStart start = new ParameterizedThreadStart(this.DoDelivery);
                new Thread(start) { IsBackground = true }.Start(this.Trades);
            }

            // 将选择记录到配置文件
            IniAccess.WriteInt(_configFile, "KQ_Delivery", "Dly_Type_Index", rgDlyType.SelectedIndex);
            // Both indexes are saved even when the list was empty; the earlier returns skip
            // saving.
            IniAccess.WriteInt(_configFile, "KQ_Delivery", "DlyCorp_Index", cmbDlyCorp.SelectedIndex);
        }

        /// <summary>
        /// Any index other than 0 or 1 leaves the combo's visibility as it is.
        /// </summary>
        private void rgDlyType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 显示物流公司
            if (rgDlyType.SelectedIndex == 0)
            {
                cmbDlyCorp.Visible = false;
            }
            else if (rgDlyType.SelectedIndex == 1)
            {
                cmbDlyCorp.Visible = true;
            }
        }

        // 关闭窗口的Click事件
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void lnkViewLog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Opens the log of the last batch; a failure to start the process is shown as an
                // error box.
                System.Diagnostics.Process.Start("notepad.exe", _logFile);
            }
            catch (Exception ex)
            {
                UIHelper.ShowMessage(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void FrmDelivery_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancels the close while the worker is in its delivery loop.
            if (_isProcessing)
            {
                UIHelper.ShowMessage("正在发货，请在发货完成后再关闭。", "提示");
                e.Cancel = true;
            }
        }

        // 开始执行发货任务
        // 备注：此方法不可为 Public 型！
        private void DoDelivery(object objDlyInfoList)
        {
            // This flag makes FormClosing refuse to close the window. It is cleared before the SMS
            // step, whose prompts and dialogs run on the UI thread.
            _isProcessing = true;
            // Counters are reset per batch because the counter label reads them as totals.
            _dlySuccCount = 0;
            _dlyFailCount = 0;
            int dlyGoodsSum = 0;
            double dlyPriceSum = 0;


            // The argument is the Trades list handed to Thread.Start in btnOK_Click.
            List<TradeInfo> trades = objDlyInfoList as List<TradeInfo>; // 要发货的信息

            // 初始化日志文件
            try
            {
                // Removes the previous batch's log; a failed delete is ignored, and WriteLog then
                // appends to the old content.
                if (File.Exists(_logFile))
                {
                    File.Delete(_logFile);
                }
            }
            catch { }
            // WriteLog opens in Append mode, which creates the file again after the delete.
            WriteLog("开始批量发货");

            // 抛事件让窗口把进度条调整为正常模式
            ResetProBarDly(trades.Count);

            #region 顺序发货

            // 顺序发货
            List<TradeInfo> isSuccTradeInfo = new List<TradeInfo>();
            // Recomputed for every trade from the post result and then the status check.
            bool isSuccessed = false;
            foreach (TradeInfo tradeInfo in trades)
            {
                // Example: in Template mode _dlyCorpName is empty, so a trade without a company
                // keeps an empty company.
                tradeInfo.DlyCorp = string.IsNullOrEmpty(tradeInfo.DlyCorp) ? _dlyCorpName : tradeInfo.DlyCorp;

                // 抛事件让窗口显示实时日志
                SetOrderStatusText(string.Format("订单【{0}】正在通知系统发货...", tradeInfo.TradeNo));

                // 发送发货请求
                if (Dly2TB(tradeInfo))
                {
                    isSuccessed = true;
                }else
                {
                    isSuccessed = false;
                }

                // Short pauses between the post and the status check, and between trades.
                System.Threading.Thread.Sleep(100);
                SetOrderStatusText(string.Format("订单【{0}】正在校验发货状态...", tradeInfo.TradeNo));
                //判断是发货是否成功
                KQApiTrade rsp = KQDownOrderApi.GetTradeFullInfo(tradeInfo.WuliuId);
                // A null lookup keeps Dly2TB's result; otherwise the status decides alone, so a
                // failed post with Status 3 still counts as success, and a successful post with
                // any other status counts as failure.
                if (rsp!=null)
                {
                    isSuccessed = rsp.Status == 3;
                    //写日志
                    WriteLog("订单 " + tradeInfo.TradeNo + " 当前状态：" + KQDownOrderApi.GetStatusDesc(rsp.Status));
                    //赋值设置订单
                    tradeInfo.State = rsp.Status.ToString();
                    tradeInfo.StateDesc = KQDownOrderApi.GetStatusDesc(rsp.Status);
                }
                System.Threading.Thread.Sleep(100);
               

                if (isSuccessed)
                {
                    _dlySuccCount++;
                    dlyGoodsSum += tradeInfo.GoodsAmount;
                    dlyPriceSum += tradeInfo.PayFeeTotal;
                    tradeInfo.ShipStatus = (int)DeliveryMarks.HasDelivery;
                    isSuccTradeInfo.Add(tradeInfo);
                    SetOrderStatusText(string.Format("订单【{0}】发货成功", tradeInfo.TradeNo));
                }
                else
                {
                    _dlyFailCount++;
                    tradeInfo.ShipStatus = (int)DeliveryMarks.DeliveryError;
                    SetOrderStatusText(string.Format("订单【{0}】发货失败", tradeInfo.TradeNo));
                }

                // Example: after 3 of 5 trades with one failure the label reads "成功 2 个，失败 1 个，共 5
                // 个。".
                SetCounterStatusText(string.Format("成功 {0} 个，失败 {1} 个，共 {2} 个。", _dlySuccCount, _dlyFailCount, trades.Count));

                // One step per trade, so the bar reaches the Maximum that ResetProBarDly set to
                // the trade count; Invoke blocks the worker until the UI thread has stepped.
                Invoke(new ThreadStart(delegate { proBarDly.PerformStep(); }));
                try
                {
                    // A failed save is logged and the loop goes on; the trade's new status then
                    // exists only in memory.
                    _bllTrade.Update(tradeInfo);
                }
                catch (Exception ex)
                {
                    WriteLog("订单 " + tradeInfo.TradeNo + " " + ex.Message);
                }
            }

            SetOrderStatusText("全部订单发货并校验完成");

            WriteLog("结束批量发货");
            _isProcessing = false;

            // 发货成功后发送短信
            Invoke(new ThreadStart(delegate {
            // This whole block runs on the UI thread and the worker waits until its dialogs close.
            // The checkbox was disabled by StepTo(1), so its state matches the one that made
            // btnOK_Click load temp.
            if (checkSendMessage.Checked)
            {
                //判断签名是否正确
                if (!SMSHelper.ValidSignature(temp.Content))
                {
                    // After the notice the template center opens and the step ends, so no SMS is
                    // sent for this batch.
                    UIHelper.ShowMessage("短信结尾必须添加签名，且签名内容必须在中括号内，如【示例网店】，【】不能换成其他符号。\r\n请在“模板中心”编辑此短信模板。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    btnTemplateCenter_Click(null, null);
                    return;
                }

                // 查找违禁词 #
                List<string> blackWords = BlackWordsService.BlackTree.SearchBlackWords(temp.Content);
                // Blacklisted words only warn; the user may still choose to send.
                if (blackWords.Count > 0)
                {
                    DialogResult dr = UIHelper.ShowMessage(
                        string.Format("短信内容包含运营商禁用的非法字符：\r\n【{0}】\r\n可能会导致短信发送失败！\r\n您确定要发送吗？",
                        string.Join("、", blackWords.ToArray())),
                        "警告", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

                    if (dr != DialogResult.OK)
                    {
                        return;
                    }
                }

                // 检查余额是否充足
                if (!string.IsNullOrEmpty(SMSHelper.PassportID) && !string.IsNullOrEmpty(SMSHelper.PassportPWD))
                {
                    // Reached only when both passport id and password are set; otherwise the SMS
                    // step ends with no message.
                    string errorMsg;    //错误信息
                    // 获取余额情况
                    SMSPassportInfo smsInfo = SMSHelper.GetEnterpriseSMSInfo(SMSHelper.PassportID, SMSHelper.PassportPWD, out errorMsg);
                    // Without account details the balance cannot be checked, so sending stops.
                    if (smsInfo == null)
                    {
                        UIHelper.ShowMessage("获取短信数量失败，请联系技术支持！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    // An inactive account shows the activation dialog; only an activation that
                    // succeeds goes on to sending.
                    if (!smsInfo.IsActive)
                    {
                        UIHelper.ShowMessage("您的短信账号尚未激活，请立即激活！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        FrmValidateSMSCode frmValidate = new FrmValidateSMSCode(GeneralHandler.SMSPassportInfo);
                        frmValidate.StartPosition = FormStartPosition.CenterScreen;
                        if (frmValidate.ShowDialog() == DialogResult.OK)
                        {
                            //刷新短信数
                            FrmMain.Instance.GetSMSNum();
                        }
                        else
                        {
                            return;
                        }
                    }
                    else if (!string.IsNullOrEmpty(errorMsg))
                    {
                        UIHelper.ShowMessage(errorMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    // Only delivered trades whose ReceiverMobile passes ValidateMobileSMS are
                    // messaged.
                    List<TradeInfo> tradeInfoList = isSuccTradeInfo.FindAll(o => TextHelper.ValidateMobileSMS(o.ReceiverMobile));
                    Dictionary<string, List<TradeInfo>> dic = UIHelper.GetSMSCollection(tradeInfoList);
                        // The balance is compared with the number of groups from GetSMSCollection,
                        // not with trades. Example: 5 valid trades in 3 groups with MonthResidual
                        // 2 stops here and opens recharge.
                        if (smsInfo.MonthResidual < dic.Count)
                        {
                            UIHelper.ShowMessage("短信余额不足，请先充值！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            SMSHelper.Recharge();

                            return;
                        }
                        // Shown modally with the grouped trades and the template checked above.
                        FrmSendMessage frmSend = new FrmSendMessage(dic, temp);
                        frmSend.ShowDialog();
                    

                }



            }

            }));
            #endregion
        }

        #endregion

        #region 业务方法

        // 切换步进条信息
        // 注意：属于跨线程操作
        private void StepTo(object index)
        {
            // Declared with an object parameter so it fits ParameterizedThreadStart and can
            // re-invoke itself on the UI thread; the index arrives boxed.
            if (InvokeRequired)
            {
                Invoke(new ParameterizedThreadStart(StepTo), new object[] { index });
                return;
            }

            // 0 shows the input panel; any other value, such as 1, shows progress and locks the
            // inputs.
            int realIndex = (int)index;
            if (realIndex == 0)
            {
                pnlInput.Visible = true;
                pnlProgress.Visible = false;
                btnOK.Enabled = true;
                rgDlyType.Enabled = true;
                checkSendMessage.Enabled = true;
            }
            else
            {
                pnlInput.Visible = false;
                pnlProgress.Visible = true;
                btnOK.Enabled = false;
                rgDlyType.Enabled = false;
                checkSendMessage.Enabled = false;
            }
        }

        // 重新设置右方成功失败数量统计
        // 注意：属于跨线程操作
        private void SetCounterStatusText(object text)
        {
            // Same marshalling pattern as StepTo; text must not be null, since ToString is called
            // on it.
            if (lblCounterStatus.InvokeRequired)
            {
                Invoke(new ParameterizedThreadStart(SetCounterStatusText), new object[] { text });
                return;
            }
            lblCounterStatus.Text = text.ToString();
        }

        // 重新设置下方指示文本
        // 注意：属于跨线程操作
        private void SetOrderStatusText(object text)
        {
            // Called from both the UI thread and the worker, hence the self-invoke.
            if (lblOrderStatus.InvokeRequired)
            {
                Invoke(new ParameterizedThreadStart(SetOrderStatusText), new object[] { text });
                return;
            }
            lblOrderStatus.Text = text.ToString();
        }

        // 重设发货进度条的显示状态
        // 注意：属于跨线程操作
        private void ResetProBarDly(object maximum)
        {
            // Runs once per batch before the loop, from the worker thread.
            if (proBarDly.InvokeRequired)
            {
                Invoke(new ParameterizedThreadStart(ResetProBarDly), new object[] { maximum });
                return;
            }

            proBarDly.Visible = true;
            proBarDly.Properties.Step = 1;
            proBarDly.Properties.ShowTitle = true;
            proBarDly.Properties.PercentView = true;
            // Maximum is the trade count, matching one PerformStep per trade in DoDelivery.
            proBarDly.Properties.Maximum = (int)maximum;
            proBarDly.Properties.Minimum = 0;
            // Position 0 clears a bar left over from an earlier display.
            proBarDly.Position = 0;
        }

        // 记录日志
        private void WriteLog(string msg)
        {
            // Each call opens, appends one timestamped line and closes; ReadWrite sharing lets the
            // log be opened for viewing while a batch runs.
            using (var fs = System.IO.File.Open(_logFile, FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
            {
                using (StreamWriter swrDlyError = new StreamWriter(fs))
                {
                    swrDlyError.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + msg);
                    swrDlyError.Close();
                }
                fs.Close();
            }
        }
        #endregion

        #region 与服务端对接的方法        
        /// <summary>
        /// 向服务端提交订单发货
        /// </summary>
        /// <param name="tradeInfo"></param>
        /// <returns></returns>
        private bool Dly2TB(TradeInfo tradeInfo)
        {
            // Any exception, from parsing WuliuId, the network or an HTTP error status raised by
            // GetResponse, is logged and reported as failure.
            try
            {
                {
                    //构造
                    SendInfo send = new SendInfo()
                    {
                        TradeId = long.Parse(tradeInfo.WuliuId),  //订单ID
                        DlyCorp = tradeInfo.DlyCorp, //物流公司
                        DlyNO = tradeInfo.DlyBillNo   //物流单号
                    };

                    // The object is serialized with Json.NET, and that JSON is the request body.
                    string jsonstr = Newtonsoft.Json.JsonConvert.SerializeObject(send);

                    // The base URL is expected to end with a slash, since the path is appended
                    // directly.
                    var reqUrl = string.Format("{0}api/trades", KQDownOrderApi._KQSerURL);
                    HttpWebRequest request = null;

                    request = WebRequest.Create(reqUrl) as HttpWebRequest;
                    request.ContentType = "application/json;charset=utf-8";
                    request.Method = "POST";
                    request.UserAgent = KQDownOrderApi._UserAgent;
                    request.Timeout = 60000;
                    //添加认证
                    request.Headers.Add("Authorization", "Basic " + System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(KQDownOrderApi._UserPwd)));

                    // ContentLength must be set before GetRequestStream, so the body bytes are
                    // computed first.
                    byte[] data = System.Text.Encoding.UTF8.GetBytes(jsonstr);
                    request.ContentLength = data.Length;
                    using (Stream newStream = request.GetRequestStream())
                    {
                        newStream.Write(data, 0, data.Length);
                        newStream.Close();
                    }

                    string body = string.Empty;
                    using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                    {
                        using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                        {
                            body = reader.ReadToEnd();
                        }
                    }

                    // An empty body deserializes to null; reading IsError then throws, and the
                    // catch reports failure.
                    ApiResult rsp = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiResult>(body);

                    if (!rsp.IsError)
                    {
                        // ConsignTime comes from the local clock and is set only on success.
                        tradeInfo.ConsignTime = DateTime.Now;
                        WriteLog("订单" + tradeInfo.TradeNo + " 发货完成");
                        return true;
                    }

                    WriteLog("订单" + tradeInfo.TradeNo + " " + rsp.ErrMsg + " 发货失败");
                    return false;
                }
            }
            catch (Exception ex)
            {
                WriteLog("订单" + tradeInfo.TradeNo + " " + ex.Message + " 发货失败");
                return false;
            }
        }


        #endregion

        private void btnTemplateCenter_Click(object sender, EventArgs e)
        {
            // The same modal dialog opened when no default template exists or the signature check
            // fails.
            PaiPai.FrmSMSTemplateCenter frmTemp = new PaiPai.FrmSMSTemplateCenter();
            frmTemp.ShowDialog();
        }
    }
}
