/*
 * Shows a modal dialog that texts buyers of unpaid trades, asking them to pay. The caller's trades
 * go in through the constructor. On load, the radio selection turns them into sendlist, a
 * dictionary of trade lists in which each key is counted as one buyer. Type 3 templates then fill
 * the combo, and choosing one refreshes the preview and the message estimate. The send button runs
 * its checks in a fixed order (templates exist, buyers exist, the SMS account, the signature,
 * banned words) before it passes sendlist and the template to FrmSendMessage. Template center
 * edits reload the combo through event handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Garroren.Utility;
using Garroren.BLL;
using Garroren.Model;
using LorbeTix.Biz;
using LorbeTix.Helper;

namespace LorbeTix.PaiPai
{
    public class FrmWaitPayNotice : BaseForm
    { 
        #region 变量
        /// <summary>
        /// Business object whose GetModelList supplies the templates listed in cmbTemplate.
        /// </summary>
        private SMSTemplate smsTemplateBll = new SMSTemplate();

        /// <summary>
        /// The caller's trades, kept as given; sendlist is rebuilt from this whole list on every
        /// radio change.
        /// </summary>
        private List<TradeInfo> _tradelist;

        /// <summary>
        /// Stays null until the first radio change; the labels and the balance check count its keys
        /// as buyers.
        /// </summary>
        private Dictionary<string, List<TradeInfo>> sendlist;

        /// <summary>
        /// Lets the radio handler skip the preview while Load is still running, when the template
        /// combo is not yet filled.
        /// </summary>
        private bool isLoading = true;
        #endregion

        #region 控件
        private IContainer components;
        private RadioGroup radioGSelectOrder;
        private GroupBox groupBox3;
        private MemoEdit txtMessageInfo;
        private LabelControl lbBuyer;
        private LabelControl labelControl4;
        private LabelControl labelControl2;
        private ComboBoxEdit cmbTemplate;
        private LabelControl lbMessage;
        private GroupBox groupBox2;
        private PanelControl panelControl1;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;
        private SimpleButton btnTemplateCenter;
        #endregion

        #region 构造函数
        /// <summary>
        /// Only stores the list; until Load runs, the labels keep their designer placeholder text.
        /// </summary>
        public FrmWaitPayNotice(List<TradeInfo> tradelist)
        {
            InitializeComponent();
            _tradelist = tradelist;
        }
        #endregion

        #region 事件
        /// <summary>
        /// Setting the radio index here is what builds sendlist (through
        /// radioGSelectOrder_SelectedIndexChanged), so it must come before LoadTemplate, whose
        /// template selection reads sendlist. isLoading stays true until then so the radio handler
        /// does not refresh the preview early.
        /// </summary>
        private void FrmWaitPayNotice_Load(object sender, EventArgs e)
        {
            // The radio group has a single item, so index 0 always describes the whole list with
            // its count.
            radioGSelectOrder.Properties.Items[0].Description = string.Format("发送全部{0}个订单（含已发送的）", _tradelist.Count);
            radioGSelectOrder.SelectedIndex = 0;
            LoadTemplate(0);
            isLoading = false;
        }
        #endregion

        #region Private Method
        /// <summary>
        /// Clears the preview and selection first, so with no templates the preview stays empty and
        /// SelectedIndex stays -1. Setting SelectedIndex afterwards raises
        /// cmbTemplate_SelectedIndexChanged, which refills the preview.
        /// </summary>
        private void LoadTemplate(int index)
        {
            //短信模板下拉框，需根据类型(type)进行选择
            List<SMSTemplateInfo> list = smsTemplateBll.GetModelList(string.Format("[Type] = {0}", 3));
            cmbTemplate.Properties.Items.Clear();
            txtMessageInfo.Text = string.Empty;
            cmbTemplate.SelectedIndex = -1;
            // A null or empty result leaves the combo with no items, which btnOK_Click treats as
            // no template configured.
            if (list != null && list.Count > 0)
            {
                foreach (SMSTemplateInfo item in list)
                {
                    cmbTemplate.Properties.Items.Add(item);
                }
                // Callers pass 0, or the position held before a modify.
                cmbTemplate.SelectedIndex = index;
            }
        }

        /// <summary>
        /// The preview box shows the raw template with its placeholders. The filled text is built
        /// only to count messages. The radio handler also calls this directly with null arguments.
        /// With nothing selected it returns early and the labels keep their old text.
        /// </summary>
        private void cmbTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
            SMSTemplateInfo template = (SMSTemplateInfo)cmbTemplate.SelectedItem;
            if (template == null) return;
            txtMessageInfo.Text = template.Content;
            int num = 0;
            string insertMsg = string.Empty;
            ShopInfo shopInfo = null;
            foreach (KeyValuePair<string, List<TradeInfo>> list in sendlist)
            {
                if (list.Value.Count <= 0) continue;
                
                // The shop comes from the logged-in users by the first trade's shop type and
                // ident; if none matches, the shop name placeholder becomes empty.
                shopInfo = UserService.LoginUsers.Get(list.Value[0].ShopType, list.Value[0].ShopIdent);
                // A null name or trade number becomes empty, and so does a fee of 0. For example,
                // a fee of 25.5 is inserted as "25.5".
                insertMsg = txtMessageInfo.Text
                        .Replace("{收货人}", (list.Value[0].ReceiverName ?? ""))
                        .Replace("{店铺名称}", (shopInfo == null ? "" : shopInfo.ShopName))
                        .Replace("{订单单号}", (list.Value[0].TradeNo ?? ""))
                        .Replace("{订单金额}", (list.Value[0].PayFeeTotal == 0 ? "" : list.Value[0].PayFeeTotal.ToString()));
                // Each buyer's text is split into parts of 67 characters, rounded up: 134
                // characters make 2 messages, 135 make 3. Only the first trade of each group fills
                // the placeholders, so the count is an estimate.
                if (insertMsg.Length % 67 == 0)
                {

                    num += insertMsg.Length / 67;
                }
                else
                {
                    num += insertMsg.Length / 67 + 1;
                }

            }
            // Groups with empty lists are skipped in the count but still counted here as buyers.
            lbBuyer.Text = string.Format("将通知到的买家{0}个", sendlist.Count);
            // Messages beyond one per buyer are reported as over-length: 3 buyers needing 5
            // messages in total show 2.
            lbMessage.Text = string.Format("预计待发短信条数{0}条，有{1}条短信超长", num, num - sendlist.Count);
        }

        /// <summary>
        /// Runs when Load sets the index, and again on any later change, rebuilding sendlist from
        /// every trade each time.
        /// </summary>
        private void radioGSelectOrder_SelectedIndexChanged(object sender, EventArgs e)
        {
            //拆分聚合发送数据。

                sendlist = UIHelper.GetSMSCollection(_tradelist);
           
            //当第一个radiogroup selectedindex改变时触发
            if (!isLoading)
            {
                //和cmbTemplate_SelectedIndexChanged 共用方法
                cmbTemplate_SelectedIndexChanged(null, null);
            }
        }
        #endregion

        #region Event
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            // With no templates, the template center opens and sending stops; the user must press
            // send again.
            if (cmbTemplate.Properties.Items.Count == 0)
            {
                UIHelper.ShowMessage("请先配置短信模板！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                btnTemplateCenter_Click(null, null);
                return;
            }
            if (sendlist == null || sendlist.Count == 0)
            {
                UIHelper.ShowMessage("没有未付款的订单，请重新选择订单！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            //验证
            if (!string.IsNullOrEmpty(SMSHelper.PassportID) && !string.IsNullOrEmpty(SMSHelper.PassportPWD))
            {
                string msg;
                SMSPassportInfo model = SMSHelper.GetEnterpriseSMSInfo(SMSHelper.PassportID, SMSHelper.PassportPWD, out msg);
                if (model == null)
                {
                    UIHelper.ShowMessage("获取短信数量失败，请联系技术支持！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // Once activation returns OK, the main window's SMS count is refreshed and the
                // balance check below still uses the model fetched before activation.
                if (!model.IsActive)
                {
                    UIHelper.ShowMessage("您的短信账号尚未激活，请立即激活！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    FrmValidateSMSCode frm = new FrmValidateSMSCode(GeneralHandler.SMSPassportInfo)
                    {
                        StartPosition = FormStartPosition.CenterScreen//创建默认实例后，强制窗体居于屏幕中央。
                    };
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        FrmMain.Instance.GetSMSNum();
                    }
                    else
                    {
                        return;
                    }
                }
                else if (!string.IsNullOrEmpty(msg))
                {
                    UIHelper.ShowMessage(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // The balance is compared with the number of buyers, not with the estimated
                // message count.
                if (model.MonthResidual < sendlist.Count)
                {
                    UIHelper.ShowMessage("短信余额不足，请先充值！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Opens recharging and stops; nothing is sent on this click.
                    SMSHelper.Recharge();
                    return;
                }
            }
            SMSTemplateInfo template = cmbTemplate.SelectedItem as SMSTemplateInfo;
            //验证短信内容，格式不正确时提示用户
                if (!SMSHelper.ValidSignature(template.Content))
                {
                    UIHelper.ShowMessage("短信结尾必须添加签名，且签名内容必须在中括号内，如【示例小店】，【】不能换成其他符号。\r\n请在“模板中心”编辑此短信模板。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    btnTemplateCenter_Click(null, null);
                    return;
                }
            // Banned words are also searched in the raw template, so words brought in by
            // placeholder values are not checked.
            List<string> blackwords = BlackWordsService.BlackTree.SearchBlackWords(template.Content);
            // Banned words only warn, and the user can still send by choosing OK.
            if (blackwords.Count > 0)
            {
                if (UIHelper.ShowMessage(string.Format("短信内容包含运营商禁用的非法字符：\r\n【{0}】\r\n可能会导致短信发送失败！\r\n您确定要发送吗？", string.Join("、", blackwords.ToArray())), "警告", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) != DialogResult.OK)
                    return;
            }
            //传入聚合的对象
            FrmSendMessage frmSendMessage = new FrmSendMessage(this.sendlist, template);           
            // Passing the send dialog's result on as this form's DialogResult closes this modal
            // dialog unless the result is None.
            this.DialogResult = frmSendMessage.ShowDialog();
        }

        /// <summary>
        /// Hooks this form's three reload handlers to a new center on every click, then blocks
        /// until the center closes.
        /// </summary>
        private void btnTemplateCenter_Click(object sender, EventArgs e)
        {
            FrmSMSTemplateCenter center = new FrmSMSTemplateCenter();
            center.addhandle += new AddSMSTemplateNoticeEvent(AddSMSTemplate);
            center.modifyhandle += new ModifySMSTemplateNoticeEvent(ModifySMSTempalte);
            center.deletehandle += new DeleteSMSTemplateNoticeEvent(DeleteSMSTempalte);
            center.ShowDialog();
        }
        /// <summary>
        /// After an add or delete the list goes back to the first template. After a modify the
        /// previous position is kept.
        /// </summary>
        private void AddSMSTemplate(SMSTemplateInfo model)
        {
            LoadTemplate(0);
        }
        private void ModifySMSTempalte(SMSTemplateInfo model)
        {
            int index = cmbTemplate.SelectedIndex;
            LoadTemplate(index);
        }
        private void DeleteSMSTempalte(SMSTemplateInfo model)
        {
            LoadTemplate(0);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Disposes the designer container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The "{}" texts are placeholders replaced by Load and by the preview
        /// handler. Load, the radio and combo selection changes and the three buttons are wired
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            this.radioGSelectOrder = new DevExpress.XtraEditors.RadioGroup();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtMessageInfo = new DevExpress.XtraEditors.MemoEdit();
            this.lbBuyer = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.cmbTemplate = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lbMessage = new DevExpress.XtraEditors.LabelControl();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnTemplateCenter = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.radioGSelectOrder.Properties)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMessageInfo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTemplate.Properties)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioGSelectOrder
            // 
            this.radioGSelectOrder.Location = new System.Drawing.Point(14, 21);
            this.radioGSelectOrder.Name = "radioGSelectOrder";
            this.radioGSelectOrder.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1D, "发送全部{}个订单（含已发送的）")});
            this.radioGSelectOrder.Size = new System.Drawing.Size(467, 28);
            this.radioGSelectOrder.TabIndex = 0;
            this.radioGSelectOrder.SelectedIndexChanged += new System.EventHandler(this.radioGSelectOrder_SelectedIndexChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.radioGSelectOrder);
            this.groupBox3.Location = new System.Drawing.Point(1, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(489, 62);
            this.groupBox3.TabIndex = 14;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "指定订单";
            // 
            // txtMessageInfo
            // 
            this.txtMessageInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtMessageInfo.Location = new System.Drawing.Point(2, 30);
            this.txtMessageInfo.Name = "txtMessageInfo";
            this.txtMessageInfo.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.txtMessageInfo.Properties.Appearance.Options.UseBackColor = true;
            this.txtMessageInfo.Properties.ReadOnly = true;
            this.txtMessageInfo.Size = new System.Drawing.Size(473, 88);
            this.txtMessageInfo.TabIndex = 4;
            // 
            // lbBuyer
            // 
            this.lbBuyer.Location = new System.Drawing.Point(11, 28);
            this.lbBuyer.Name = "lbBuyer";
            this.lbBuyer.Size = new System.Drawing.Size(112, 14);
            this.lbBuyer.TabIndex = 5;
            this.lbBuyer.Text = "将通知到的买家{} 个";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(5, 7);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(48, 14);
            this.labelControl4.TabIndex = 5;
            this.labelControl4.Text = "短信内容";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(274, 6);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(72, 14);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "使用短信模板";
            // 
            // cmbTemplate
            // 
            this.cmbTemplate.Location = new System.Drawing.Point(355, 3);
            this.cmbTemplate.Name = "cmbTemplate";
            this.cmbTemplate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbTemplate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cmbTemplate.Size = new System.Drawing.Size(120, 21);
            this.cmbTemplate.TabIndex = 2;
            this.cmbTemplate.SelectedIndexChanged += new System.EventHandler(this.cmbTemplate_SelectedIndexChanged);
            // 
            // lbMessage
            // 
            this.lbMessage.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lbMessage.Location = new System.Drawing.Point(231, 28);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new System.Drawing.Size(216, 14);
            this.lbMessage.TabIndex = 9;
            this.lbMessage.Text = "预计待发短信条数{}条，有{}条短信超长";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lbMessage);
            this.groupBox2.Controls.Add(this.lbBuyer);
            this.groupBox2.Controls.Add(this.panelControl1);
            this.groupBox2.Location = new System.Drawing.Point(1, 80);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(489, 174);
            this.groupBox2.TabIndex = 15;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "使用手机短信通知买家，等待买家付款";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.labelControl4);
            this.panelControl1.Controls.Add(this.txtMessageInfo);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Controls.Add(this.cmbTemplate);
            this.panelControl1.Location = new System.Drawing.Point(6, 48);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(477, 120);
            this.panelControl1.TabIndex = 8;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(325, 274);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 17;
            this.btnOK.Text = "发送";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(417, 274);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Text = "关闭";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnTemplateCenter
            // 
            this.btnTemplateCenter.Location = new System.Drawing.Point(9, 271);
            this.btnTemplateCenter.Name = "btnTemplateCenter";
            this.btnTemplateCenter.Size = new System.Drawing.Size(75, 23);
            this.btnTemplateCenter.TabIndex = 16;
            this.btnTemplateCenter.Text = "模板中心";
            this.btnTemplateCenter.Click += new System.EventHandler(this.btnTemplateCenter_Click);
            // 
            // FrmWaitPayNotice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 307);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnTemplateCenter);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmWaitPayNotice";
            this.Text = "等待买家付款短信";
            this.Load += new System.EventHandler(this.FrmWaitPayNotice_Load);
            ((System.ComponentModel.ISupportInitialize)(this.radioGSelectOrder.Properties)).EndInit();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtMessageInfo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTemplate.Properties)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
