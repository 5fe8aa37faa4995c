/*
 * A modal dialog for choosing how many days to extend the delivery-receipt period and whether to
 * notify the buyer by SMS. The caller shows it and, after a DialogResult of OK, reads DelayTime
 * and IsSms. Before closing with OK, the OK handler checks through business-layer classes that the
 * SMS service is active and that a default template exists. It can clear the SMS box or open the
 * template center on the way. Cancelling from the template center or pressing the cancel button
 * closes the form with Cancel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LorbeTix;
using Garroren.Utility;
using Garroren.BLL;
using Garroren.Model;
using System.Collections.Generic;

namespace LorbeTix.PaiPai
{
    /// <summary>
    /// No extra state is kept beyond the controls; both properties read the controls live, so they
    /// show the user's last change and any change made by the OK handler.
    /// </summary>
    public class DelaydeliverytimeForm : BaseForm
    {
        #region 控件
        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.RadioGroup delaytimeGroup;
        private System.Windows.Forms.Label label1; private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.CheckEdit smsCheck;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.Windows.Forms.GroupBox groupBox1;
        private SimpleButton selectbtn;
        #endregion

        #region 构造函数

        #region Dispose方法
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 自动生成代码
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.selectbtn = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new System.Windows.Forms.Label();
            this.delaytimeGroup = new DevExpress.XtraEditors.RadioGroup();
            this.label3 = new System.Windows.Forms.Label();
            this.smsCheck = new DevExpress.XtraEditors.CheckEdit();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.delaytimeGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.smsCheck.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.selectbtn);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.delaytimeGroup);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.smsCheck);
            this.groupBox1.Location = new System.Drawing.Point(3, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(410, 99);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "延迟选项";
            // 
            // selectbtn
            // 
            this.selectbtn.Location = new System.Drawing.Point(277, 69);
            this.selectbtn.Name = "selectbtn";
            this.selectbtn.Size = new System.Drawing.Size(125, 23);
            this.selectbtn.TabIndex = 5;
            this.selectbtn.Text = "设置短信模板...";
            this.selectbtn.Click += new System.EventHandler(this.selectbtn_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(91, 14);
            this.label1.TabIndex = 3;
            this.label1.Text = "延长收货时间：";
            // 
            // delaytimeGroup
            // 
            this.delaytimeGroup.EditValue = new decimal(new int[] { 3, 0, 0, 0 });
            this.delaytimeGroup.Location = new System.Drawing.Point(105, 27);
            this.delaytimeGroup.Name = "delaytimeGroup";
            this.delaytimeGroup.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.delaytimeGroup.Properties.Appearance.Options.UseBackColor = true;
            this.delaytimeGroup.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.delaytimeGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(new decimal(new int[] { 3, 0, 0, 0 }), "三天"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(new decimal(new int[] { 5, 0, 0, 0 }), "五天"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(new decimal(new int[] { 7, 0, 0, 0 }), "7天"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(new decimal(new int[] { 10, 0, 0, 0 }), "10天")});
            this.delaytimeGroup.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.delaytimeGroup.Size = new System.Drawing.Size(297, 28);
            this.delaytimeGroup.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 73);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(83, 14);
            this.label3.TabIndex = 4;
            this.label3.Text = "短信通知客户:";
            // 
            // smsCheck
            // 
            this.smsCheck.EditValue = true;
            this.smsCheck.Location = new System.Drawing.Point(103, 71);
            this.smsCheck.Name = "smsCheck";
            this.smsCheck.Properties.Caption = "短信通知";
            this.smsCheck.Size = new System.Drawing.Size(75, 19);
            this.smsCheck.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(329, 122);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(230, 122);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // DelaydeliverytimeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(417, 152);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DelaydeliverytimeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "延迟收货时间";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.delaytimeGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.smsCheck.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion


        public DelaydeliverytimeForm()
        {
            // Sets the defaults: the radio value 3, which matches the first item, and the SMS box
            // ticked, so a form opened and confirmed at once gives 3 days with SMS on.
            InitializeComponent();
        }
        #endregion

        #region 属性
        /// <summary>
        /// 延迟时间
        /// </summary>
        public int DelayTime
        {
            get
            {
                var result = 3;

                // Maps the radio index to days in the order the items are added: 3, 5, 7, 10. Any
                // other index, including -1 when nothing is selected, falls back to 3.
                switch (delaytimeGroup.SelectedIndex)
                {
                    case 0:
                        result = 3;
                        break;
                    case 1:
                        result = 5;
                        break;
                    case 2:
                        result = 7;
                        break;
                    case 3:
                        result = 10;
                        break;
                }

                return result;
            }
        }

        /// <summary>
        /// 是否短信通知买家
        /// </summary>
        public bool IsSms
        {
            // Read this after OK, because btnOk_Click may untick the box when the SMS service is
            // not active.
            get { return smsCheck.Checked; }
        }
        #endregion


        #region 事件
        private void btnOk_Click(object sender, EventArgs e)
        {
            // The SMS service check runs only when notification is ticked. If the service is not
            // active, the box is cleared, the form continues without SMS, and the template check
            // below is skipped.
            if (smsCheck.Checked && !isRegisterSms())
            {
                MessageBox.Show("您还未开通短信服务，短信发送项目取消！", "系统提示");
                smsCheck.Checked = false;
            }

            if (smsCheck.Checked)
            {
                // Loops until a default template exists. Saving one in the template center ends
                // the loop; closing that dialog with anything but OK cancels this form. If the
                // template center returns OK without saving a template, the warning and dialog
                // repeat.
                while (!IsExistDefaultSmsTemplate())
                {
                    MessageBox.Show("您还未设置延长收货时间模板", "系统提示");
                    if (showsmsTemplateForm() != DialogResult.OK)
                    {
                        // Setting DialogResult on a modal form closes it, and the return keeps the
                        // OK assignment below from overriding Cancel.
                        this.DialogResult = DialogResult.Cancel;
                        return;
                    }
                }
            }

            // The form reaches OK only after the SMS checks pass or SMS has been turned off, so a
            // caller reading IsSms after OK sees the final choice.
            this.DialogResult = DialogResult.OK;
        }

        private bool isRegisterSms()//是否开通短信服务
        {
            var smsBLL = new SMSPassport();
            // A new instance is made on each click, so the registration state is checked fresh
            // every time OK is pressed.
            return smsBLL.CheckSMSRegistered();
        }

        private DialogResult showsmsTemplateForm()
        {
            var frmSMSTemp = new FrmSMSTemplateCenter();
            frmSMSTemp.StartPosition = FormStartPosition.CenterParent;
            // ShowDialog blocks until the template center closes, and its result decides whether
            // the loop in btnOk_Click continues or the form cancels.
            return frmSMSTemp.ShowDialog();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes the modal form with Cancel, so a caller should ignore DelayTime and IsSms.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 是否存在默认的短信模板
        /// </summary>
        private bool IsExistDefaultSmsTemplate()
        {
            // The lookup is repeated on each loop pass in btnOk_Click, so a template saved in the
            // template center is found on the next check.
            var tempBLL = new SMSTemplate();
            // Template type 2 is the one this form needs; only its presence is tested, not its
            // content.
            if (tempBLL.GetDefaultTemplate((int)SMSType.DelayTime) != null)
                return true;

            return false;
        }
        #endregion

        /// <summary>
        /// Opens template setup on demand; its result is ignored and OK re-checks anyway.
        /// </summary>
        private void selectbtn_Click(object sender, EventArgs e)
        {
            // Unlike showsmsTemplateForm, this leaves StartPosition at the template form's own
            // setting.
            FrmSMSTemplateCenter fs = new FrmSMSTemplateCenter();
            fs.ShowDialog();
        }

    }
}
