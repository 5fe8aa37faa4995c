/*
 * Rates a batch of orders as the seller, using one chosen level and one shared text: first every
 * Taobao order in TradeList, then every PaiPai order in PPtradeList. Each order the service
 * accepts is added to the matching success list. The caller sets LoginInfor and the lists before
 * showing the form, then reads the success lists after it closes. Calls run one after another on
 * the UI thread while the OK button is disabled. A rejected order is counted and skipped, but an
 * exception stops the whole batch.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LorbeTix.Biz;
using LorbeTix.Data;
using LorbeTix.Helper;
using Garroren.Model;
using PaiPaiSdk;
using PaiPaiSdk.Request;
using PaiPaiSdk.Response;
using Top.Api.Request;
using Top.Api.Response;

namespace LorbeTix.PaiPai
{
    /// <summary>
    /// 批量评价设置：选择评价等级、填写评价内容，对选中的淘宝或拍拍订单逐笔评价，
    /// 评价成功的订单放入 SuccessTradeList / SuccessPPtradeList
    /// </summary>
    public partial class FrmTBTradeRateSetting : BaseForm
    {
        public FrmTBTradeRateSetting()
        {
            InitializeComponent();
        }

        #region 属性

        /// <summary>
        /// Supplies the Taobao session key and the PaiPai licence, so it must be set before either
        /// list is rated.
        /// </summary>
        public LoginInfo LoginInfor { get; set; }

        public List<MyTrade> TradeList { get; set; }

        /// <summary>
        /// Receives each Taobao order that was accepted; it must be non-null whenever TradeList is
        /// set, because the loop adds to it directly.
        /// </summary>
        public List<MyTrade> SuccessTradeList { get; set; }

        public List<MyPPTrade> PPtradeList { get; set; }

        public List<MyPPTrade> SuccessPPtradeList { get; set; }

        #endregion

        private void btnOK_Click(object sender, EventArgs e)
        {
            string content = txtContent.Text.Trim();
            if (content.Length == 0)
            {
                UIHelper.ShowMessage("请填写评价内容", "提示");
                return;
            }
            // 评价等级：0好评，1中评，2差评
            int level = rgResult.SelectedIndex < 0 ? 0 : rgResult.SelectedIndex;
            // The RadioGroup index doubles as the level, and when nothing is selected it falls
            // back to 0 (good). total counts orders attempted, fail counts those rejected, and
            // errMsg keeps only the last error text.
            int total = 0, fail = 0;
            string errMsg = string.Empty;
            btnOK.Enabled = false;
            Cursor = Cursors.WaitCursor;
            try
            {
                if (TradeList != null)
                {
                    // Indexed by level: 0 sends good, 1 sends neutral, 2 sends bad.
                    string[] results = new string[] { "good", "neutral", "bad" };
                    foreach (MyTrade trade in TradeList)
                    {
                        total++;
                        TraderateAddRequest request = new TraderateAddRequest();
                        request.Tid = trade.Tid;
                        request.Result = results[level];
                        request.Role = "seller";
                        request.Content = content;
                        TraderateAddResponse response = TBApi.TopXmlClient.Execute(request, LoginInfor.SessionKey);
                        if (response.IsError)
                        {
                            fail++;
                            // The sub-error message is used when it is non-empty; otherwise the
                            // top-level ErrMsg is kept.
                            errMsg = string.IsNullOrEmpty(response.SubErrMsg) ? response.ErrMsg : response.SubErrMsg;
                            continue;
                        }
                        SuccessTradeList.Add(trade);
                    }
                }
                if (PPtradeList != null)
                {
                    PaiPaiLicence licence = LoginInfor.PaiPaiLicence;
                    PaiPaiSdk.ITopClient topClient = new PaiPaiClient("YOUR_PAIPAI_APP_ID", "YOUR_PAIPAI_APP_SECRET", licence.UIN, licence.TOKEN);
                    foreach (MyPPTrade trade in PPtradeList)
                    {
                        total++;
                        SellerEvalDealGetRequest request = new SellerEvalDealGetRequest();
                        request.SellerUin = licence.UIN;
                        request.DealCode = trade.DealCode;
                        // PaiPai numbers the levels the other way round: level 0 becomes 3, 1
                        // becomes 2, and 2 becomes 1.
                        request.Level = 3 - level;
                        request.Content = content;
                        SellerEvalDealGetResponse response = topClient.Execute(request);
                        if (response.IsError)
                        {
                            fail++;
                            errMsg = response.ErrorMessage;
                            continue;
                        }
                        SuccessPPtradeList.Add(trade);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends both loops at once, and the message then reports every order
                // attempted so far as failed.
                fail = total;
                errMsg = ex.Message;
            }
            finally
            {
                Cursor = Cursors.Default;
                btnOK.Enabled = true;
            }

            if (fail > 0)
            {
                UIHelper.ShowMessage(string.Format("共{0}笔订单，评价失败{1}笔：{2}", total, fail, errMsg), "提示");
            }
            else
            {
                UIHelper.ShowMessage(string.Format("{0}笔订单评价成功", total), "提示");
            }
            // OK is returned even after failures, so the caller uses the success lists, not the
            // dialog result, to see which orders were rated.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
