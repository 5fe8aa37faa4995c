/*
 * Saves the seller flag and memo of each selected trade to PaiPai, one order at a time on a
 * background thread, while the form shows progress. When the form is shown, the trades become
 * FlagAndMemoInfo entries and the list is handed to UploadFlagAndMemo. That method clears the log
 * and sizes the progress bar. For each entry it maps the flag to a PaiPai code: it skips an
 * "UN_LABEL" code and otherwise calls UploadTBMemoApi, then refreshes the counters and steps the
 * bar. While the loop runs, _isProcessing stops the form from closing, and LoginInfo must be set
 * before the form is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using Garroren.Utility;
using Garroren.Model;
using Garroren.BLL;
using LorbeTix.Data;
using LorbeTix.Helper;
using LorbeTix.Biz;
namespace LorbeTix.PaiPai
{
    public partial class FrmMemoPP : BaseForm
    {
        /// <summary>
        /// Per-batch log file: it is deleted at the start of each batch, WriteLog appends one
        /// timestamped line at a time, and the link label opens it.
        /// </summary>
        private string _logFile = Path.Combine(SysConfig.RootPath, @"Log\批量备注.txt");

        /// <summary>
        /// Stores the trade list before the designer code runs, then blanks both status labels so
        /// the designer placeholder texts never show.
        /// </summary>
        public FrmMemoPP(List<TradeInfo> trades)
        {
            _trades = trades;
            InitializeComponent();
            this.EscExit = false;
            this.SetOrderStatusText("");
            this.SetCounterStatusText("");
        }

        /// <summary>
        /// Must be assigned before the form is shown with a non-empty list, because UploadTBMemoApi
        /// reads LoginInfo.PaiPaiLicence for every order.
        /// </summary>
        public LoginInfo LoginInfo { get; set; }

        private int _succCount;

        private int _failCount;

        private int _skipCount;

        /// <summary>
        /// Set by the worker thread at the start of a batch and cleared after its loop;
        /// FrmMemo_FormClosing cancels any close while it is true.
        /// </summary>
        private bool _isProcessing;

        private List<TradeInfo> _trades;

        private void FrmMemo_Shown(object sender, EventArgs e)
        {
            List<FlagAndMemoInfo> memoInfoLits = new List<FlagAndMemoInfo>();

            FlagAndMemoInfo memoInfo = null;
            foreach (TradeInfo trade in _trades)
            {
                memoInfo = new FlagAndMemoInfo();
                memoInfo.OrderNo = trade.TradeNo ?? "";
                // A flag of 0 becomes an empty string, which ToFlagValue maps back to 0; for
                // example, SellerFlag 3 becomes "3" and later 3 again.
                memoInfo.Flag = trade.SellerFlag.Equals(0) ? "" : trade.SellerFlag.ToString();
                memoInfo.Memo = trade.SellerRemark ?? "";
                memoInfoLits.Add(memoInfo);
            }
                       
            // With no trades, only a message is shown and no thread starts, so the labels stay
            // blank.
            if (memoInfoLits.Count == 0)
            {
                UIHelper.ShowMessage("请先选择订单！", "提示");
                return;
            }
            this.SetOrderStatusText("准备提交备注...");
            // Shown runs on the UI thread, so Refresh paints the new text before the worker
            // starts.
            this.lblOrderStatus.Refresh();

            // A background thread does not keep the process alive; the list is passed as the
            // thread's object argument.
            Thread thr = new Thread(new ParameterizedThreadStart(UploadFlagAndMemo));
            thr.IsBackground = true;
            thr.Start(memoInfoLits);
        }

        private void UploadFlagAndMemo(object objMemoInfoList)
        {
            this._succCount = 0;
            this._failCount = 0;
            this._isProcessing = true;
            List<FlagAndMemoInfo> memoInfoLits = objMemoInfoList as List<FlagAndMemoInfo>;

            // A failed delete is ignored, so the log is then appended to the old file.
            try
            {
                if (File.Exists(_logFile))
                {
                    File.Delete(_logFile);
                }
            }
            catch
            {
            }
            WriteLog("开始批量备注");

            // Progress bar setup must run on the UI thread; Invoke blocks until it is done. With
            // Maximum equal to the count and Step 1, each PerformStep adds one order, e.g. 25%
            // each for 4 orders.
            ThreadStart ts = new ThreadStart(delegate()
            {
                proBarDly.Visible = true;
                proBarDly.Properties.Step = 1;
                proBarDly.Properties.ShowTitle = true;
                proBarDly.Properties.PercentView = true;
                this.proBarDly.Properties.Maximum = memoInfoLits.Count;
                this.proBarDly.Properties.Minimum = 0;
                this.proBarDly.Position = 0;
            });
            this.Invoke(ts);

            ThreadStart stepStart = null;
            bool isSucc = false;
            foreach (FlagAndMemoInfo memoInfo in memoInfoLits)
            {
                this.SetOrderStatusText(string.Format("订单【{0}】正在提交备注...", memoInfo.OrderNo));
                var result = PPDownOrderApi.GetPaiPaiFlagCode(ToFlagValue(memoInfo.Flag));
                // An "UN_LABEL" code is counted as a skip and is not sent, so it never reaches the
                // failure count.
                if (result == "UN_LABEL")
                {
                    _skipCount++;
                    this.WriteLog(string.Format("{0} 保存拍拍备注跳过：{1}", memoInfo.OrderNo, "拍拍旗标不允许为灰旗"));
                }
                else
                {
                    isSucc = false;
                    isSucc = UploadTBMemoApi(memoInfo);
                    if (isSucc)
                    {
                        _succCount++;
                        this.SetOrderStatusText(string.Format("订单【{0}】提交备注成功", memoInfo.OrderNo));
                    }
                    else
                    {
                        _failCount++;
                        this.SetOrderStatusText(string.Format("订单【{0}】提交备注失败", memoInfo.OrderNo));
                    }
                }

               
                // Rebuilt after every order and lists only non-zero counts; for example, 2
                // successes and 1 skip out of 5 give "成功 2 个，跳过 1 个，共 5 个。".
                StringBuilder counterText = new StringBuilder();
                if (_succCount > 0)
                {
                    counterText.Append(string.Format("成功 {0} 个，", _succCount));
                }
                if (_failCount > 0)
                {
                    counterText.Append(string.Format("失败 {0} 个，", _failCount));
                }
                if (_skipCount > 0)
                {
                    counterText.Append(string.Format("跳过 {0} 个，", _skipCount));
                }
                counterText.Append(string.Format("共 {0} 个。", memoInfoLits.Count));
                this.SetCounterStatusText(counterText.ToString());
                               
                // The step delegate is created once and reused for every order.
                if (stepStart == null)
                {
                    stepStart = new ThreadStart(delegate()
                    {                         
                        this.proBarDly.PerformStep();
                    });
                }
                ts = stepStart;
                this.Invoke(ts);
                // Pauses 200 ms after each order, so a batch of 50 orders takes at least 10
                // seconds plus API time.
                Thread.Sleep(200);
            }
            this.SetOrderStatusText("全部订单保存拍拍备注完成");
            WriteLog("结束批量备注");
            this._isProcessing = false;
        }

        private static int ToFlagValue(string flag)
        {
            // Null or empty gives 0; any other text goes through Convert.ToInt32, which throws on
            // non-numeric input.
            return string.IsNullOrEmpty(flag) ? 0 : Convert.ToInt32(flag);
        }

        /// <summary>
        /// Returns true only when Execute returns a response without IsError. API errors and
        /// exceptions are logged and turned into false, so the caller's loop keeps going.
        /// </summary>
        private bool UploadTBMemoApi(FlagAndMemoInfo memoInfo)
        {
            var paiPaiFlagCode = PPDownOrderApi.GetPaiPaiFlagCode(ToFlagValue(memoInfo.Flag));
            if (paiPaiFlagCode == "UN_LABEL")
            {
                this.WriteLog(string.Format("{0} 保存拍拍备注失败：{1}", memoInfo.OrderNo, "拍拍旗标不允许为灰旗"));
                return false;
            }

            PaiPaiLicence licence = this.LoginInfo.PaiPaiLicence;

            // A new client is built for each order from the licence's UIN and TOKEN.
            PaiPaiSdk.ITopClient client = new PaiPaiSdk.PaiPaiClient("YOUR_APP_KEY", "YOUR_APP_SECRET", licence.UIN, licence.TOKEN);
           
            PaiPaiSdk.Request.ModifySellerNoteGetRequest req = new PaiPaiSdk.Request.ModifySellerNoteGetRequest();
            req.DealCode = memoInfo.OrderNo;
            req.DealNote = string.IsNullOrEmpty(memoInfo.Memo) ? "" : memoInfo.Memo;
            req.SellerUin = licence.UIN;
            // The PaiPai flag code travels in DealNoteType, next to the memo text in DealNote.
            req.DealNoteType = paiPaiFlagCode;

            try
            {
                PaiPaiSdk.Response.ModifySellerNoteGetResponse response = client.Execute(req);
                if (response.IsError)
                {
                    this.WriteLog(string.Format("{0} 保存拍拍备注失败：{1}", memoInfo.OrderNo, response.ErrorMessage));
                    return false;
                }
            }
            catch (Exception ex)
            {
                this.WriteLog(string.Format("{0} 保存拍拍备注失败：{1}", memoInfo.OrderNo, ex.Message));
                return false;
            }
            this.WriteLog(string.Format("{0} 保存拍拍备注完成", memoInfo.OrderNo));
            return true;
        }

        private void lnkViewLog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // If Notepad cannot start, the exception text is shown in an error box.
                System.Diagnostics.Process.Start("notepad.exe", this._logFile);
            }
            catch (Exception ex)
            {
                UIHelper.ShowMessage(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmMemo_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this._isProcessing)
            {
                UIHelper.ShowMessage("正在保存拍拍备注，请在完成后再关闭。", "提示");
                e.Cancel = true;
            }
        }

        #region 线程安全方法
        /// <summary>
        /// When called off the UI thread, it calls itself again through a synchronous Invoke.
        /// ParameterizedThreadStart fits its single object parameter, and the text is set from
        /// ToString on the UI thread.
        /// </summary>
        private void SetCounterStatusText(object text)
        {
            if (this.lblCounterStatus.InvokeRequired)
            {
                this.Invoke(new System.Threading.ParameterizedThreadStart(SetCounterStatusText), text);
            }
            else
            {
                this.lblCounterStatus.Text = text.ToString();
            }
        }

        private void SetOrderStatusText(object text)
        {
            if (this.lblOrderStatus.InvokeRequired)
            {
                this.Invoke(new System.Threading.ParameterizedThreadStart(SetOrderStatusText), text);
            }
            else
            {
                this.lblOrderStatus.Text = text.ToString();
            }
        }
       
        #endregion 线程安全方法
        #region Write File

        private void WriteLog(string msg)
        {
            // The file opens in Append mode with FileShare.ReadWrite, so the log can stay open in
            // Notepad while lines are added. Each call opens and closes the file once.
            using (Stream stream = System.IO.File.Open(this._logFile, System.IO.FileMode.Append, System.IO.FileAccess.Write, FileShare.ReadWrite))
            {
                using (StreamWriter sw = new StreamWriter(stream))
                {
                    sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + msg);
                    sw.Close();
                }
                stream.Close();
            }
        }

        #endregion Write File

        /// <summary>
        /// Holds one order's data for upload; every field starts as an empty string rather than
        /// null.
        /// </summary>
        private class FlagAndMemoInfo
        {
            public string OrderNo = "";
            public string Memo = "";
            public string Flag="";
            
        }
    }
}
