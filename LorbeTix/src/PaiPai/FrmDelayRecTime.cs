/*
 * Lets the user pick how many days to extend the receipt time and whether to notify the customer
 * by SMS, and exposes both choices through DelayTime and IsSms after the dialog closes. With SMS
 * ticked, OK first checks the SMS registration. It then makes sure a default delay-time template
 * exists, checks that template's signature and warns about blacklisted words before returning OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LorbeTix.Biz;
using LorbeTix.Helper;

namespace LorbeTix.PaiPai
{
    public partial class FrmDelayRecTime : BaseForm
    {
        public FrmDelayRecTime()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 延长收货时间
        /// </summary>
        public int DelayTime
        {
            get
            {
                // A selected index of -1, or any index outside 0 to 3, falls back to 3 days. The
                // cases mirror the day values of the four radio items.
                int v = 3;
                switch (delaytimeGroup.SelectedIndex)
                {
                    case 0:v = 3; break;
                    case 1:v = 5; break;
                    case 2: v = 7; break;
                    case 3: v = 10; break;
                }
                return v;
            }
        }
        /// <summary>
        /// 是否短信通知
        /// </summary>
        public bool IsSms
        {
            get { return smsCheck.Checked; }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (smsCheck.Checked)
            {
                if (!isRegisterSms())
                {
                    MessageBox.Show("您还未开通短信服务，短信发送步骤取消！", "提示");
                    // Unticking the box makes IsSms read false afterwards, so the dialog still
                    // closes with OK but without SMS.
                    smsCheck.Checked = false;
                }
                else
                {
                    Garroren.BLL.SMSTemplate b = new Garroren.BLL.SMSTemplate();
                    Garroren.Model.SMSTemplateInfo sms;
                    // Each pass queries the default template again after the template center
                    // closes. The loop ends only when a template exists, or when the center
                    // returns anything but OK, which cancels this dialog.
                    while ((sms = b.GetDefaultTemplate((int)Garroren.Model.SMSType.DelayTime)) == null)       //未设置模板
                    {
                        MessageBox.Show("您还未设置延长收货时间通知的默认模板！", "提示");
                        if (showsmsTemplateForm() != DialogResult.OK)
                        {
                            this.DialogResult = DialogResult.Cancel;
                            return;
                        }
                    }
                    //验证签名
                    if (!SMSHelper.ValidSignature(sms.Content))
                    { 
                        UIHelper.ShowMessage("短信结尾必须添加签名，且签名内容必须在中括号内，如【示例小店】，【】不能换成其他符号。\r\n请在“模板中心”编辑此短信模板。",
                                               "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // This returns without setting DialogResult, so the dialog stays open and
                        // the user must press OK again to re-run every check.
                        selectbtn_Click(null, null);
                        return;
                    }

                    //黑字检查
                    List<string> badWorldList = BlackWordsService.BlackTree.SearchBlackWords(sms.Content);
                    if (badWorldList.Count > 0)
                    {
                        string bad = string.Format("短信内容包含运营商禁用的非法字符：\r\n【{0}】\r\n可能会导致短信发送失败！\r\n您确定要发送吗？",
                            string.Join("、", badWorldList.ToArray()));
                        // Declining the warning cancels the dialog, and accepting it falls through
                        // to OK.
                        if (UIHelper.ShowMessage(bad, "警告", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                        {
                            this.DialogResult = DialogResult.Cancel;
                            return;
                        }
                    }
                }
            }

            this.DialogResult = DialogResult.OK;
        }
        //是否已经开通短信服务
        private bool isRegisterSms()
        {
            Garroren.BLL.SMSPassport sP = new Garroren.BLL.SMSPassport();
            return sP.CheckSMSRegistered();
        }

        private DialogResult showsmsTemplateForm()
        {
            FrmSMSTemplateCenter centerForm = new FrmSMSTemplateCenter() { StartPosition = FormStartPosition.CenterParent };
            return centerForm.ShowDialog();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// The template center's result is ignored here. btnOk_Click also calls this directly with
        /// null arguments.
        /// </summary>
        private void selectbtn_Click(object sender, EventArgs e)
        {
            FrmSMSTemplateCenter frm = new FrmSMSTemplateCenter();
            frm.ShowDialog();
        }
    }
}
