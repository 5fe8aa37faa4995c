/*
 * Sends an SMS built from a chosen non-shipping template to the buyers of the selected trades. On
 * load the trades are grouped by phone number into sendlist and the template box is filled. Each
 * template selection recomputes an estimate of recipients and message segments. btnOK_Click runs
 * its checks in order (template, recipients, SMS account, balance, signature, banned words) before
 * handing sendlist and the template to FrmSendMessage.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garroren.BLL;
using Garroren.Model;
using LorbeTix.Biz;
using LorbeTix.Helper;

namespace LorbeTix.PaiPai
{
    /// <summary>
    /// 其他短信通知：用发货通知以外的短信模板通知所选订单的买家
    /// </summary>
    public partial class FrmOtherNotice : BaseForm
    {
        #region 变量
        private SMSTemplate smsTemplateBll = new SMSTemplate();

        private List<TradeInfo> _tradelist;

        /// <summary>
        /// This count appears only in the label text; recipient counts come from sendlist.
        /// </summary>
        private int _allCount;

        /// <summary>
        /// 短信列表,key为手机号码，value为交易列表
        /// </summary>
        private Dictionary<string, List<TradeInfo>> sendlist;
        #endregion

        public FrmOtherNotice(int allCount, List<TradeInfo> tradelist)
        {
            InitializeComponent();
            _allCount = allCount;
            _tradelist = tradelist;
        }

        private void FrmOtherNotice_Load(object sender, EventArgs e)
        {
            sendlist = UIHelper.GetSMSCollection(_tradelist);
            lblOrder.Text = string.Format("发送所选的{0}个订单", _allCount);
            LoadTemplate(0);
        }

        /// <summary>
        /// 载入发货通知以外的短信模板
        /// </summary>
        private void LoadTemplate(int index)
        {
            // Shipping templates are left out by a filter string passed to the BLL.
            List<SMSTemplateInfo> list = smsTemplateBll.GetModelList(string.Format("[Type] <> {0}", (int)SMSType.Shipping));
            cmbTemplate.Properties.Items.Clear();
            txtMessageInfo.Text = string.Empty;
            // Items are re-added below, and the final SelectedIndex assignment raises
            // cmbTemplate_SelectedIndexChanged, which refreshes the text and the estimate.
            cmbTemplate.SelectedIndex = -1;
            if (list != null && list.Count > 0)
            {
                foreach (SMSTemplateInfo item in list)
                {
                    cmbTemplate.Properties.Items.Add(item);
                }
                // An index past the end falls back to the first template; for example, 3 after a
                // delete left two templates selects index 0.
                cmbTemplate.SelectedIndex = index < list.Count ? index : 0;
            }
        }

        private void cmbTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
            SMSTemplateInfo template = cmbTemplate.SelectedItem as SMSTemplateInfo;
            if (template == null) return;
            txtMessageInfo.Text = template.Content;
            int num = 0;
            // Only the first trade for each phone number fills the placeholders, so the estimate
            // counts each number as one message.
            foreach (KeyValuePair<string, List<TradeInfo>> item in sendlist)
            {
                if (item.Value.Count <= 0) continue;
                TradeInfo trade = item.Value[0];
                ShopInfo shop = UserService.LoginUsers.Get(trade.ShopType, trade.ShopIdent);
                string msg = template.Content
                    .Replace("{收货人}", trade.ReceiverName ?? "")
                    .Replace("{店铺名称}", shop == null ? "" : shop.ShopName)
                    .Replace("{订单单号}", trade.TradeNo ?? "")
                    .Replace("{物流公司}", trade.DlyCorp ?? "")
                    .Replace("{物流单号}", trade.DlyBillNo ?? "");
                // 每 67 个字符计一条短信
                num += (msg.Length + 66) / 67;
            }
            // num sums the ceiling of length/67 for each number: 67 characters make 1 segment, 68
            // make 2 and 140 make 3. The third figure is num minus the number of phone keys; two
            // buyers needing 1 and 3 segments show 4 and 2.
            lbMessage.Text = string.Format("将通知到的买家{0}个，预计待发短信条数{1}条，有{2}条短信超长", sendlist.Count, num, num - sendlist.Count);
        }

        private void btnTemplateCenter_Click(object sender, EventArgs e)
        {
            FrmSMSTemplateCenter center = new FrmSMSTemplateCenter();
            center.addhandle += delegate { LoadTemplate(0); };
            // SelectedIndex is read when the handler runs, before the reload, so the edited
            // template stays selected.
            center.modifyhandle += delegate { LoadTemplate(cmbTemplate.SelectedIndex); };
            center.deletehandle += delegate { LoadTemplate(0); };
            center.ShowDialog();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            SMSTemplateInfo template = cmbTemplate.SelectedItem as SMSTemplateInfo;
            if (template == null)
            {
                UIHelper.ShowMessage("请先配置短信模板！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Opens the template center so a template can be created; the send is not retried
                // afterwards.
                btnTemplateCenter_Click(null, null);
                return;
            }
            if (sendlist == null || sendlist.Count == 0)
            {
                UIHelper.ShowMessage("所选订单没有可通知的手机号码，请重新选择订单！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Account and balance checks run only when both passport credentials are set; without
            // them, control goes straight to the signature check.
            if (!string.IsNullOrEmpty(SMSHelper.PassportID) && !string.IsNullOrEmpty(SMSHelper.PassportPWD))
            {
                string msg;
                SMSPassportInfo sms = SMSHelper.GetEnterpriseSMSInfo(SMSHelper.PassportID, SMSHelper.PassportPWD, out msg);
                if (sms == null)
                {
                    UIHelper.ShowMessage("获取短信数量失败，请联系技术支持！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (!sms.IsActive)
                {
                    UIHelper.ShowMessage("您的短信账号尚未激活，请立即激活！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    FrmValidateSMSCode code = new FrmValidateSMSCode(GeneralHandler.SMSPassportInfo) { StartPosition = FormStartPosition.CenterScreen };
                    // After a successful activation, the main form refreshes its SMS count, and
                    // the balance check below uses the sms object fetched above.
                    if (code.ShowDialog() == DialogResult.OK) FrmMain.Instance.GetSMSNum();
                    else return;
                }
                else if (!string.IsNullOrEmpty(msg))
                {
                    UIHelper.ShowMessage(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // The balance is compared with the number of phone numbers, not with the estimated
                // segment count.
                if (sms.MonthResidual < sendlist.Count)
                {
                    UIHelper.ShowMessage("短信余额不足，请先充值！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    SMSHelper.Recharge();
                    return;
                }
            }
            if (!SMSHelper.ValidSignature(template.Content))
            {
                UIHelper.ShowMessage("短信结尾必须添加签名，且签名内容必须在中括号内，如【示例小店】，【】不能换成其他符号。\r\n请在“模板中心”编辑此短信模板。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                btnTemplateCenter_Click(null, null);
                return;
            }
            List<string> blackWords = BlackWordsService.BlackTree.SearchBlackWords(template.Content);
            if (blackWords.Count > 0 && UIHelper.ShowMessage(string.Format("短信内容包含运营商禁用的非法字符：\r\n【{0}】\r\n可能会导致短信发送失败！\r\n您确定要发送吗？",
                string.Join("、", blackWords.ToArray())), "警告", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                return;
            // The sending dialog's result becomes this form's result, which closes this form.
            FrmSendMessage frmSendMessage = new FrmSendMessage(sendlist, template);
            this.DialogResult = frmSendMessage.ShowDialog();
        }
    }
}
