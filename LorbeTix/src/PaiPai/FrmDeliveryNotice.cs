/*
 * Shipping-notice SMS dialog. It receives the selected trades and lets the user send to all of
 * them or only to those with SendSMSTimes of 0, turning that choice into sendlist through
 * UIHelper.GetSMSCollection. Choosing a template fills the read-only preview and recomputes the
 * buyer and message-segment estimates from sendlist. Sending runs the template, account, balance,
 * signature and banned-word checks in turn, then hands sendlist and the template to
 * FrmSendMessage. The template combo reads sendlist, so the radio choice has to be applied before
 * templates load.
 */
using LorbeTix.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Garroren.BLL;
using Garroren.Model;
using Top.Api.Domain;
using DevExpress.XtraEditors;
using LorbeTix.Helper;

namespace LorbeTix.PaiPai
{
    /// <summary>
    /// 发货短信通知
    /// </summary>
    public partial class FrmDeliveryNotice : BaseForm
    {
        #region 字段属性
        private EnumsHelper helper = new EnumsHelper();
        /// <summary>
        /// 短信模板
        /// </summary>
        private SMSTemplate smsTemplateBll = new SMSTemplate();
        /// <summary>
        /// 当前页面选择的交易列表
        /// </summary>
        private List<Garroren.Model.TradeInfo> _tradelist;
        /// <summary>
        /// 未发送交易列表
        /// </summary>
        private List<Garroren.Model.TradeInfo> _noSendTradelist;
        /// <summary>
        /// 交易总数
        /// </summary>
        private int _allCount;

        /// <summary>
        /// 短信列表,key为手机号码，value为交易列表
        /// </summary>
        private Dictionary<string, List<Garroren.Model.TradeInfo>> sendlist;
        /// <summary>
        /// True until Load finishes; while set, the radio handler builds sendlist without
        /// refreshing the preview, because the combo is not filled yet.
        /// </summary>
        private bool isLoading = true;
        #endregion

        #region 页面加载
        /// <summary>
        /// 页面初始化
        /// </summary>
        /// <param name="allCount"></param>
        /// <param name="tradelist"></param>
        public FrmDeliveryNotice(int allCount, List<Garroren.Model.TradeInfo> tradelist)
        {
            InitializeComponent();
            this._allCount = allCount;
            this._tradelist = tradelist;
        }

        /// <summary>
        /// 页面加载时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmDeliveryNotice_Load(object sender, EventArgs e)
        {
            // The captions are rewritten with real counts, replacing the {} placeholders set in
            // the designer.
            radioGSelectOrder.Properties.Items[1].Description = string.Format("发送全部{0}个订单（含已发送的）", _tradelist.Count);

            // 没发送过短信的交易列表
            _noSendTradelist = _tradelist.FindAll(o => o.SendSMSTimes == 0);
            radioGSelectOrder.Properties.Items[0].Description = string.Format("仅发送未发送的{0}个订单", _noSendTradelist.Count);

            // Sending to all trades is the default. This has to come before LoadTemplate, because
            // selecting a template runs cmbTemplate_SelectedIndexChanged, which walks the sendlist
            // the radio handler builds.
            radioGSelectOrder.SelectedIndex = 1;
            LoadTemplate(0);
            isLoading = false;
        }
        #endregion

        #region 数据加载
        /// <summary>
        /// 载入短信模板
        /// </summary>
        private void LoadTemplate(int index)
        {
            // Only shipping-type templates are offered. The combo is emptied and deselected first,
            // so with no templates the preview stays blank and btnOK_Click finds an empty list.
            List<Garroren.Model.SMSTemplateInfo> list = smsTemplateBll.GetModelList(string.Format("[Type] = {0}", (int)SMSType.Shipping));
            cmbTemplate.Properties.Items.Clear();
            txtMessageInfo.Text = string.Empty;
            cmbTemplate.SelectedIndex = -1;
            if (list != null && list.Count > 0)
            {
                foreach (Garroren.Model.SMSTemplateInfo template in list)
                {
                    cmbTemplate.Properties.Items.Add(template);
                }
                // Setting the index raises cmbTemplate_SelectedIndexChanged, which refreshes the
                // preview and counts; index has to fall within the new list.
                cmbTemplate.SelectedIndex = index;
            }
        }

        /// <summary>
        /// 模板选择发生改变时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
            Garroren.Model.SMSTemplateInfo smsTemplate = (Garroren.Model.SMSTemplateInfo)cmbTemplate.SelectedItem;
            if (smsTemplate == null) return;
            txtMessageInfo.Text = smsTemplate.Content;
            int len = 0;
            string noticeMessage = string.Empty;
            ShopInfo shop = null;
            // Each entry is one recipient. Only the first trade in its list fills the
            // placeholders, and missing values become empty text.
            foreach (var item in sendlist)
            {
                if (item.Value.Count > 0)
                {
                    shop = Biz.UserService.LoginUsers.Get(item.Value[0].ShopType, item.Value[0].ShopIdent);
                    noticeMessage = txtMessageInfo.Text.
                        Replace("{收货人}", string.IsNullOrEmpty(item.Value[0].ReceiverName) ? "" : item.Value[0].ReceiverName).
                        Replace("{店铺名称}", shop == null ? "" : shop.ShopName).
                        Replace("{订单单号}", string.IsNullOrEmpty(item.Value[0].TradeNo) ? "" : item.Value[0].TradeNo).
                        Replace("{物流公司}", string.IsNullOrEmpty(item.Value[0].DlyCorp) ? "" : item.Value[0].DlyCorp).
                        Replace("{物流单号}", string.IsNullOrEmpty(item.Value[0].DlyCorpCode) ? "" : item.Value[0].DlyCorpCode);
                    // Messages split into 67-character segments, rounded up: 67 characters gives
                    // 1, 68 gives 2 and an empty message 0.
                    if (noticeMessage.Length % 67 == 0)
                    {
                        len += (noticeMessage.Length / 67);
                    }
                    else
                    {
                        len += (noticeMessage.Length / 67 + 1);
                    }
                }
            }
            lbBuyer.Text = string.Format("将通知到的买家{0}个", sendlist.Count);

            // The over-long figure is the segment total minus the recipient count, so three
            // recipients needing 1, 2 and 3 segments show 6 and 3.
            lbMessage.Text = string.Format("预计待发短信条数{0}条，有{1}条短信超长", len, len - sendlist.Count);
        }
        #endregion

        #region 页面事件
        /// <summary>
        /// 打开短信模板中心对话框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTemplateCenter_Click(object sender, EventArgs e)
        {
            FrmSMSTemplateCenter frmSMSTemplate = new FrmSMSTemplateCenter();
            // The template center's add, modify and delete events reload the combo here, keeping
            // it in step with edits.
            frmSMSTemplate.addhandle += new AddSMSTemplateNoticeEvent(AddSMSTemplate);
            frmSMSTemplate.modifyhandle += new ModifySMSTemplateNoticeEvent(ModifySMSTempalte);
            frmSMSTemplate.deletehandle += new DeleteSMSTemplateNoticeEvent(DeleteSMSTempalte);
            frmSMSTemplate.ShowDialog();
        }

        /// <summary>
        /// 增加短信模板后委托
        /// </summary>
        /// <param name="model"></param>
        private void AddSMSTemplate(SMSTemplateInfo model)
        {
            LoadTemplate(0);
        }

        /// <summary>
        /// 修改短信模板后委托
        /// </summary>
        /// <param name="model"></param>
        private void ModifySMSTempalte(SMSTemplateInfo model)
        {
            // A modify keeps the current position, while an add or delete goes back to the first
            // template.
            int index = cmbTemplate.SelectedIndex;
            LoadTemplate(index);
        }

        /// <summary>
        /// 删除短信模板后委托
        /// </summary>
        /// <param name="model"></param>
        private void DeleteSMSTempalte(SMSTemplateInfo model)
        {
            LoadTemplate(0);
        }

        /// <summary>
        /// 发送短信
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            #region  模板检测
            // With no templates the user is sent to the template center instead of sending.
            if (cmbTemplate.Properties.Items.Count == 0)
            {
                UIHelper.ShowMessage("请先配置短信模板！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                btnTemplateCenter_Click(null, null);
                return;
            }
            if (sendlist == null || sendlist.Count == 0)
            {
                UIHelper.ShowMessage("没有发货通知的订单，请重新选择订单！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The account and balance checks run only when both passport ID and password are set;
            // otherwise sending goes straight to the content checks.
            if (!string.IsNullOrEmpty(Biz.SMSHelper.PassportID) && !string.IsNullOrEmpty(Biz.SMSHelper.PassportPWD))
            {
                string msg;
                // 剩余短信数量
                SMSPassportInfo sms = Biz.SMSHelper.GetEnterpriseSMSInfo(Biz.SMSHelper.PassportID, Biz.SMSHelper.PassportPWD, out msg);
                if (sms == null)
                {
                    UIHelper.ShowMessage("获取短信数量失败，请联系技术支持！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                else
                {
                    // An inactive account gets the activation dialog, and msg is not shown. Only an
                    // activation that succeeds goes on to the balance check.
                    if (!sms.IsActive)
                    {
                        UIHelper.ShowMessage("您的短信账号尚未激活，请立即激活！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        FrmValidateSMSCode code = new FrmValidateSMSCode(Biz.GeneralHandler.SMSPassportInfo);
                        code.StartPosition = FormStartPosition.CenterScreen;
                        if (code.ShowDialog() == DialogResult.OK) FrmMain.Instance.GetSMSNum();
                        else return;
                    }
                    else if (!string.IsNullOrEmpty(msg))
                    {
                        // For an active account, any message returned by the lookup stops the
                        // send.
                        UIHelper.ShowMessage(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    // The remaining monthly quota is compared with the number of recipients in
                    // sendlist; a shortfall opens recharge and stops.
                    if (sms.MonthResidual < sendlist.Count)
                    {
                        UIHelper.ShowMessage("短信余额不足，请先充值！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Biz.SMSHelper.Recharge();
                        return;
                    }
                }
            }
            #endregion

            #region 短信内容检测
            // The content has to pass ValidSignature's bracketed-signature rule; otherwise the
            // user is sent to edit the template.
            SMSTemplateInfo msgInfo = cmbTemplate.SelectedItem as SMSTemplateInfo;
            if (!Biz.SMSHelper.ValidSignature(msgInfo.Content))
            {
                UIHelper.ShowMessage("短信结尾必须添加签名，且签名内容必须在中括号内，如【示例小店】，【】不能换成其他符号。\r\n请在“模板中心”编辑此短信模板。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                btnTemplateCenter_Click(null, null);
                return;
            }
            else
            {
                List<string> blackWords = Biz.BlackWordsService.BlackTree.SearchBlackWords(msgInfo.Content);
                // Banned words only warn, and the send goes on when the user confirms with OK.
                if (blackWords.Count > 0
                    && UIHelper.ShowMessage(string.Format("短信内容包含运营商禁用的非法字符：\r\n【{0}】\r\n可能会导致短信发送失败！\r\n您确定要发送吗？",
                    string.Join("、", blackWords.ToArray())), "警告", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                    return;
            }
            #endregion

            FrmSendMessage frmSendMessage = new FrmSendMessage(sendlist, msgInfo);
            // On a modally shown form, a DialogResult other than None closes it, so this dialog
            // ends with the sender's outcome.
            this.DialogResult = frmSendMessage.ShowDialog();
        }

        /// <summary>
        /// 关闭窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        /// <summary>
        /// 选择发送的订单变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioGSelectOrder_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Either choice rebuilds sendlist from its trade list and, once loading is done,
            // refreshes the preview and counts.
            switch (radioGSelectOrder.SelectedIndex)
            {
                //仅发送未发送的订单
                case 0:
                    //没发送过短信的交易列表
                    sendlist = LorbeTix.Helper.UIHelper.GetSMSCollection(_noSendTradelist);
                    if (!isLoading)
                        cmbTemplate_SelectedIndexChanged(null, null);

                    break;
                case 1://发送全部
                    sendlist = LorbeTix.Helper.UIHelper.GetSMSCollection(_tradelist);
                    if (!isLoading)
                        cmbTemplate_SelectedIndexChanged(null, null);
                    break;
                default:
                    break;
            }
        }


    }
}
