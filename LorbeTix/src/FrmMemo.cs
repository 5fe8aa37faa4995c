/*
 * Lets the user set a seller flag and remark on one or more trades. On save, each trade is changed
 * in memory and sent to the Taobao trade memo API. Failures are counted, but all trades are still
 * written to the local store. LoginInfo must be set before saving because its SessionKey is passed
 * with every request.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garroren.BLL;
using Garroren.Model;
using LorbeTix.Biz;
using LorbeTix.Data;
using LorbeTix.Helper;
using Top.Api.Request;
using Top.Api.Response;

namespace LorbeTix.PaiPai
{
    /// <summary>
    /// 修改所选订单的卖家旗标和备注，保存到订单库并提交到淘宝
    /// </summary>
    public partial class FrmMemo : BaseForm
    {
        private Trade tradeBll = new Trade();

        private List<TradeInfo> _trades;

        /// <summary>
        /// 当前店铺的登录信息
        /// </summary>
        public LoginInfo LoginInfo { get; set; }

        public FrmMemo(List<TradeInfo> trades)
        {
            _trades = trades;
            InitializeComponent();
            // 第 0 项为“不修改”，其后各项的序号减 1 即为淘宝旗标值（0 无旗标，1-5 红黄绿蓝紫）；本地旗标存为 200 + 旗标，无旗标存为 206
            cmbFlag.SelectedIndex = 0;
            lblCount.Text = string.Format("已选择 {0} 个订单", trades.Count);
            // 单个订单时显示原有的旗标和备注；多个订单时备注为空表示不修改
            if (trades.Count == 1)
            {
                // Maps the stored flag back to a list position. For example, 203 gives 3 and then
                // index 4, while 206 or any unknown value gives 0 and then index 1.
                cmbFlag.SelectedIndex = ToTBFlag(trades[0].SellerFlag) + 1;
                txtMemo.Text = trades[0].SellerRemark ?? "";
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string memo = txtMemo.Text.Trim();
            int failCount = 0;
            string errMsg = "";
            foreach (TradeInfo trade in _trades)
            {
                if (cmbFlag.SelectedIndex > 0)
                {
                    // Index 1 stores 206; indexes 2 to 6 store 201 to 205. For example, index 4
                    // gives 199 + 4 = 203.
                    trade.SellerFlag = cmbFlag.SelectedIndex == 1 ? 206 : 199 + cmbFlag.SelectedIndex;
                }
                // With several trades, an empty memo keeps each trade's existing remark; with one
                // trade, an empty memo clears it.
                if (_trades.Count == 1 || memo.Length > 0)
                {
                    trade.SellerRemark = TextHelper.FixLen(memo, 255, true);
                }
                // 逐个订单把旗标和备注提交到淘宝，备注为空时清空淘宝上的备注
                try
                {
                    TradeMemoUpdateRequest req = new TradeMemoUpdateRequest();
                    // A non-numeric TradeNo throws here and is counted as a failure by the catch
                    // below.
                    req.Tid = long.Parse(trade.TradeNo);
                    req.Flag = ToTBFlag(trade.SellerFlag);
                    req.Memo = trade.SellerRemark;
                    req.Reset = string.IsNullOrEmpty(trade.SellerRemark);
                    TradeMemoUpdateResponse response = TBApi.TopXmlClient.Execute(req, LoginInfo.SessionKey);
                    if (response.IsError)
                    {
                        failCount++;
                        // Each failure overwrites errMsg, so only the last message is shown.
                        errMsg = string.IsNullOrEmpty(response.SubErrMsg) ? response.ErrMsg : response.SubErrMsg;
                    }
                }
                catch (Exception ex)
                {
                    failCount++;
                    errMsg = ex.Message;
                }
            }
            // Runs after every remote call, including failed ones.
            tradeBll.Update(_trades);
            UIHelper.ShowMessage(string.Format("已保存 {0} 个订单的旗标和备注。", _trades.Count)
                + (failCount > 0 ? string.Format("\r\n其中 {0} 个保存到淘宝失败：{1}", failCount, errMsg) : ""), "提示");
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 本地旗标（201-205，206 无旗标）转为淘宝旗标（1-5，0 无旗标）
        /// </summary>
        private static int ToTBFlag(int sellerFlag)
        {
            return sellerFlag > 200 && sellerFlag < 206 ? sellerFlag - 200 : 0;
        }
    }
}
