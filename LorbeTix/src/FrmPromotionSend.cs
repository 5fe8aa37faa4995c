/*
 * Lets the user send a promotional SMS to one buyer group and checks the send first. The caller
 * sets BuyerList and BuyerGroupEntity, and on load buyers with invalid mobile numbers are dropped.
 * The rest are split by whether their number was texted in the last 24 hours, which sets the
 * counts shown for the two choices in rgSendTwice. Before opening FrmSendSM, btnSend_Click and
 * SendSMS check the SMS account and the chosen template, fill in each buyer's text, count message
 * parts, check the balance and write a promotion log row. The template center's add, modify and
 * delete callbacks reload the template combo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garroren.Model;
using Garroren.BLL;
using LorbeTix.Helper;
using LorbeTix.Biz;
using LorbeTix.Data;

namespace LorbeTix
{
    public partial class FrmPromotionSend : BaseForm
    {
        public FrmPromotionSend()
        {
            InitializeComponent();
            Garroren.BLL.PromotionLogs dd = new PromotionLogs();
            dd.GetModel(1);
        }

        /// <summary>
        /// Set by the caller before the form loads. Load removes invalid numbers from this same
        /// list object, so the caller's list shrinks too. Afterwards it holds the buyers that
        /// option 0 sends to.
        /// </summary>
        public List<BuyerInfo> BuyerList { get; set; }

        /// <summary>
        /// Gives the group name, the shop lookup keys and the GroupId for the log. Load and SendSMS
        /// read it without a null check, so it must be set before the form is shown.
        /// </summary>
        public BuyerGroupInfo BuyerGroupEntity { private get; set; }

        /// <summary>
        /// Load fills this and notsentList once. Between them they hold every buyer left in the
        /// filtered BuyerList, split on whether the number appears in the 24-hour sent records.
        /// </summary>
        private List<BuyerInfo> sentList = new List<BuyerInfo>();
        private List<BuyerInfo> notsentList = new List<BuyerInfo>();

        private void FrmPromotionSend_Load(object sender, EventArgs e)
        {
            this.lblGroupName.Text = BuyerGroupEntity.GroupName;
            //订单和买家会员取买家所属店铺(订单有可能与买家会员的发送旺旺不一致)
            ShopInfo shop = UserService.LoginUsers.Get(BuyerGroupEntity.ShopType, BuyerGroupEntity.ShopIdent);
            this.lblShopName.Text = shop == null ? "" : shop.ToString();

            // Taken before filtering, so the invalid count is the difference. For example, 10
            // selected with 3 failing validation shows 7 valid and 3 invalid.
            int selectedCount = BuyerList.Count;

            lblSelectedCount.Text = selectedCount.ToString();

            //筛选号码有效的买家
            for (int i = BuyerList.Count - 1; i >= 0; i--)
            {
                // The loop runs from the end so that Remove, which shifts later items down, never
                // moves an item that has not been visited yet.
                BuyerInfo buyer = BuyerList[i];
                if (!TextHelper.ValidateMobileSMS(buyer.ReceiverMobile))
                {
                    BuyerList.Remove(buyer);
                }
            }
            //有效
            this.lblValidCount.Text = BuyerList.Count.ToString();
            //无效
            this.lblInvalidCount.Text = (selectedCount - BuyerList.Count).ToString();

            //24小时内已发送过短信的买家
            SMSent smsBll = new SMSent();
            // The records are matched to buyers only by RecMobile. The times and other fields are
            // not used here.
            List<SMSentInfo> sentInfoList = smsBll.GetByHours(24);
            if (sentInfoList.Count > 0)
            {
                //生成手机号码字典
                Dictionary<string, SMSentInfo> dic = new Dictionary<string, SMSentInfo>();
                foreach (SMSentInfo info in sentInfoList)
                {
                    // When a number appears in several records, only the first is kept. Only
                    // whether the key exists matters below.
                    if (!dic.ContainsKey(info.RecMobile))
                    {
                        dic.Add(info.RecMobile, info);
                    }
                }
                //排查手机号码
                for (int i = BuyerList.Count - 1; i >= 0; i--)
                {
                    BuyerInfo buyer = BuyerList[i];
                    // This is an exact string match against ReceiverMobile. Because the loop runs
                    // backwards, both lists end up in reverse order compared with BuyerList.
                    if (dic.ContainsKey(buyer.ReceiverMobile))
                    {
                        sentList.Add(buyer);
                    }
                    else
                    {
                        notsentList.Add(buyer);
                    }
                }
            }
            else
            {
                // With nothing sent in the last 24 hours, notsentList becomes the same list object
                // as BuyerList, not a copy. Choosing either option in rgSendTwice then sends to
                // the same buyers.
                notsentList = BuyerList;
            }
            //已经营销过
            this.lblPromotedCount.Text = sentList.Count.ToString();

            // Called directly with a null EventArgs so lblWillCount is filled once the sent and
            // not-sent lists exist. The handler only reads SelectedIndex.
            rgSendTwice_SelectedIndexChanged(this.rgSendTwice, null);

            LoadTemplate(0);
        }

        /// <summary>
        /// This handler is also called once from Load. It only updates the label. The list actually
        /// sent is chosen again in btnSend_Click.
        /// </summary>
        private void rgSendTwice_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the "是" option, which sends to everyone with a valid number, including
            // those texted in the last 24 hours. Index 1 leaves those out.
            if (rgSendTwice.SelectedIndex == 0)
            {
                this.lblWillCount.Text = (sentList.Count + notsentList.Count).ToString();
            }
            else
            {
                this.lblWillCount.Text = notsentList.Count.ToString();
            }
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            // Option 0 sends to all of BuyerList, which after Load holds only valid numbers. Any
            // other index sends to notsentList.
            List<BuyerInfo> sendlist = null;
            if (this.rgSendTwice.SelectedIndex == 0)
            {
                sendlist = this.BuyerList;
            }
            else
            {
                sendlist = this.notsentList;
            }
            // This is empty when every number failed validation, or when option 1 is chosen and
            // every valid number was texted within 24 hours.
            if (sendlist.Count == 0)
            {
                UIHelper.ShowMessage("没有可发送短信的会员！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            SendSMS(sendlist);
        }

        /// <summary>
        /// 发送短信
        /// </summary>
        private void SendSMS(List<BuyerInfo> buyerList)
        {
            //检查短信服务有没有开通
            List<Garroren.Model.SMSPassportInfo> passportlist = new SMSPassport().GetModelList(null);
            // This checks for locally stored SMS account records only. The remote balance and
            // activation checks come later, after the content checks.
            if (passportlist == null || passportlist.Count == 0)
            {
                UIHelper.ShowMessage("请先开通短信服务！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                //处理弹出注册短信窗口
                if (FrmMain.Instance != null)
                {
                    FrmMain.Instance.SMSRegistPassport();
                }
                return;
            }

            int sendCount = 0;
            string message = string.Empty;
            // SelectedItem is null when the combo has no templates or the selection was cleared to
            // -1 in LoadTemplate.
            Garroren.Model.SMSTemplateInfo tempInfo = this.cmbTemplate.SelectedItem as SMSTemplateInfo;
            //------------------------判断内容有效性---------------------------
            if (tempInfo == null)
            {
                UIHelper.ShowMessage("请先选择短信模板，如果还没有模板，请到“模板中心”新增！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (!SMSHelper.ValidSignature(tempInfo.Content))
            {
                UIHelper.ShowMessage("短信结尾必须添加签名，且签名内容必须在中括号内，如【示例店铺】，【】不能换成其他符号。\r\n请在“模板中心”编辑此短信模板。",
                    "提示",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                // Opens the template center so the user can add the signature. The combo is
                // reloaded through the add, modify and delete callbacks.
                btnTemplateCenter_Click(null, null);
                return;
            }
            //过滤敏感字符
            List<String> blackWords = BlackWordsService.BlackTree.SearchBlackWords(tempInfo.Content);
            if (blackWords.Count > 0)
            {
                DialogResult dialogResult = UIHelper.ShowMessage(string.Format("短信内容包含运营商禁用的非法字符：\r\n【{0}】\r\n可能会导致短信发送失败！\r\n您确定要发送吗？", string.Join("、", blackWords.ToArray())), "警告", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                if (dialogResult != DialogResult.OK)
                    return;
            }
            //---------------------结束---------------------
            //计算发送价格
            ShopInfo sendShop = UserService.LoginUsers.Get(BuyerGroupEntity.ShopType, BuyerGroupEntity.ShopIdent);
            // The shop is looked up the same way as in Load. Each buyer gets its own text in
            // SMSContent. A null ReceiverName, null BuyerIdent or missing shop puts an empty
            // string in place of its token.
            foreach (BuyerInfo buyer in buyerList)
            {
                //实际短信：替换变量
                message = tempInfo.Content.Replace("{收货人}", buyer.ReceiverName ?? "")
                                          .Replace("{店铺名称}", sendShop == null ? "" : sendShop.ShopName)
                                          .Replace("{买家账号}", buyer.BuyerIdent ?? "");
                //计算价格：（短信内容67个字发送一次，超过67个字加1）
                if (message.Length % 67 == 0)
                {
                    sendCount += message.Length / 67;
                }
                else
                {
                    sendCount += message.Length / 67 + 1;
                }
                //替换短信内容
                buyer.SMSContent = message;
            }

            // sendCount is above the buyer count only when at least one text is longer than 67
            // characters. The difference shown to the user is the number of extra parts.
            if (sendCount > buyerList.Count)
            {
                //提示确认
                DialogResult result = UIHelper.ShowMessage(string.Format("预计发送买家数{0}人, 短信条数{1}条，短信超长{2}条，确定要发送吗？",
                                                           buyerList.Count, sendCount, (sendCount - buyerList.Count)),
                                                           "信息提示",
                                                           MessageBoxButtons.OKCancel,
                                                           MessageBoxIcon.Question);
                if (result != DialogResult.OK)
                    return;
            }

            //判断短信余额
            if (!string.IsNullOrEmpty(SMSHelper.PassportID) && !string.IsNullOrEmpty(SMSHelper.PassportPWD))
            {
                // The balance is checked only when the stored PassportID and PassportPWD are both
                // non-empty. Otherwise the send goes straight to logging and FrmSendSM.
                string msg;
                SMSPassportInfo _passport = SMSHelper.GetEnterpriseSMSInfo(SMSHelper.PassportID, SMSHelper.PassportPWD, out msg);

                if (_passport == null)
                {
                    UIHelper.ShowMessage("获取短信数量失败，请联系技术支持！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // When activation succeeds, the balance checks below still use the _passport
                // values read before the dialog opened.
                if (!_passport.IsActive)
                {
                    UIHelper.ShowMessage("您的短信账号尚未激活，请立即激活！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    //弹出激活窗口
                    LorbeTix.PaiPai.FrmValidateSMSCode dlg = new LorbeTix.PaiPai.FrmValidateSMSCode(GeneralHandler.SMSPassportInfo);
                    dlg.StartPosition = FormStartPosition.CenterScreen;
                    // Only a successful activation carries on to the balance checks. Closing the
                    // dialog any other way stops the send.
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        //重新加载短信数量
                        FrmMain.Instance.GetSMSNum();
                    }
                    else
                    {
                        return;
                    }
                }
                else if (!string.IsNullOrEmpty(msg))
                {
                    // A non-empty msg on an active account stops the send after it is shown.
                    UIHelper.ShowMessage(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // A zero balance goes straight to recharge. A balance that is positive but short
                // offers a partial send.
                if (_passport.MonthResidual == 0)
                {
                    UIHelper.ShowMessage("短信余额不足，请先充值！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    SMSHelper.Recharge();
                    return;
                }
                //判断短信余额
                if (_passport.MonthResidual < sendCount)
                {
                    DialogResult result = UIHelper.ShowMessage("您的短信余额不足，是否先充值再发送？\r\n【是】立即充值；\r\n【否】随机发送剩余数量的短信；\r\n【取消】取消操作。\r\n"
                        , "信息提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    // The balance is compared with the part count, but No trims by buyers. It
                    // keeps the first MonthResidual buyers in list order, so with a balance of 50
                    // and 80 buyers, buyers 0 to 49 remain. GetRange gives a new list, so
                    // BuyerList itself is not shortened.
                    if (result == DialogResult.Yes)
                    {
                        SMSHelper.Recharge();
                        return;
                    }
                    else if (result == DialogResult.No)
                    {
                        //发送剩余数量的短信
                        buyerList = buyerList.GetRange(0, Math.Min(_passport.MonthResidual, buyerList.Count));
                    }
                    else
                    {
                        return;
                    }
                }
            }

            //记录营销日志
            Garroren.BLL.PromotionLogs logsBLL = new Garroren.BLL.PromotionLogs();
            // The log row is written before any message goes out, with BuyerCount 0 and the raw
            // template text with its tokens. The new record id is passed to FrmSendSM.
            Garroren.Model.PromotionLogsInfo logInfo = new PromotionLogsInfo
            {
                GroupId = this.BuyerGroupEntity.GroupId,
                PromotionTime = DateTime.Now,
                SMSContent = tempInfo.Content,
                SMSTemplateId = tempInfo.SMSTemplateId,
                BuyerCount = 0
            };
            long recordId = logsBLL.Add(logInfo);

            //弹出发送短信窗口
            FrmSendSM dlgSendSMS = new FrmSendSM(buyerList, tempInfo, recordId);
            // The sending window's result becomes this form's result, which closes a modal
            // FrmPromotionSend.
            this.DialogResult = dlgSendSMS.ShowDialog();
        }

        /// <summary>
        /// 加载短信模板
        /// </summary>
        private void LoadTemplate(int index)
        {
            // The current items and the preview are cleared before the reload. The index argument
            // picks the template to select afterwards.
            Garroren.BLL.SMSTemplate sTemplateBLL = new Garroren.BLL.SMSTemplate();
            //指定为营销类型模板
            List<Garroren.Model.SMSTemplateInfo> templateList = sTemplateBLL.GetModelList(string.Format("[Type] = {0}", 5));
            this.cmbTemplate.Properties.Items.Clear();
            this.txtMessageInfo.Text = string.Empty;
            // Clearing the selection first means a reload with no templates leaves the combo empty
            // and the preview blank.
            this.cmbTemplate.SelectedIndex = -1;
            if (templateList != null && templateList.Count > 0)
            {
                foreach (SMSTemplateInfo item in templateList)
                {
                    // The combo holds the SMSTemplateInfo objects themselves, so SelectedItem can
                    // be cast back in SendSMS and in the selection handler.
                    cmbTemplate.Properties.Items.Add(item);
                }
                // The index must be below the new item count. ModifySMSTempalte passes back the
                // old index, which may be -1 or past the end after a change.
                cmbTemplate.SelectedIndex = index;
            }
        }

        private void btnTemplateCenter_Click(object sender, EventArgs e)
        {
            //弹出模板中心
            PaiPai.FrmSMSTemplateCenter dlg = new PaiPai.FrmSMSTemplateCenter();
            // The handlers are attached to a new dialog each time, so the combo reloads while the
            // template center is still open.
            dlg.addhandle += new LorbeTix.PaiPai.AddSMSTemplateNoticeEvent(AddSMSTemplate);
            dlg.modifyhandle += new LorbeTix.PaiPai.ModifySMSTemplateNoticeEvent(ModifySMSTempalte);
            dlg.deletehandle += new LorbeTix.PaiPai.DeleteSMSTemplateNoticeEvent(DeleteSMSTempalte);
            dlg.ShowDialog();
        }
        /// <summary>
        /// 增加模板
        /// </summary>
        private void AddSMSTemplate(Garroren.Model.SMSTemplateInfo model)
        {
            // After an add, the selection goes back to the first template, not the new one.
            LoadTemplate(0);
        }
        /// <summary>
        /// 修改模板
        /// </summary>
        private void ModifySMSTempalte(Garroren.Model.SMSTemplateInfo model)
        {
            // This keeps the current position so the edited template stays selected if the list
            // order does not change.
            int index = this.cmbTemplate.SelectedIndex;
            LoadTemplate(index);
        }
        /// <summary>
        /// 删除模板
        /// </summary>
        private void DeleteSMSTempalte(Garroren.Model.SMSTemplateInfo model)
        {
            // After a delete, the old index may no longer exist, so the selection goes back to the
            // first template.
            LoadTemplate(0);
        }

        private void cmbTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When the selection is cleared, the cast gives null and the preview is left as it is.
            // LoadTemplate has already blanked it in that case.
            Garroren.Model.SMSTemplateInfo template = this.cmbTemplate.SelectedItem as SMSTemplateInfo;
            if (template == null) return;
            this.txtMessageInfo.Text = template.Content;
        }

    }
}
