/*
 * Lets the user either delete trade history older than a chosen cutoff or put off the reminder to
 * do so. The constructor fills two combo boxes with CodeNameListItem entries whose Code strings
 * hold offsets. btnClear_Click turns the selected code into a deadline, saves the chosen index to
 * the config INI file and calls TradeHistory.ClearHistoryTrades. btnCancel_Click writes the next
 * reminder time to the same file. On load the form fetches an AdsInfo notice for the link label
 * and softens the header text when the Data\data file is under 60 MB.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Garroren.BLL;
using LorbeTix.Helper;
using Garroren.Utility;
using DevExpress.Utils;
using System.IO;
using LorbeTix.Biz;

namespace LorbeTix
{
    public class FrmClearHistoryTrades : BaseForm
    {
        private AdsInfo _adsInfo;

        public FrmClearHistoryTrades()
        {
            InitializeComponent();
            // Codes mix two units: the negative codes are day offsets and the positive codes are
            // month counts, and btnClear_Click tells them apart by matching -7 and -15 exactly.
            cmbClearMonth.Properties.Items.Add(new CodeNameListItem("-7", "一周以前的数据"));
            cmbClearMonth.Properties.Items.Add(new CodeNameListItem("-15", "半个月以前的数据"));
            cmbClearMonth.Properties.Items.Add(new CodeNameListItem("1", "一个月以前的数据"));
            cmbClearMonth.Properties.Items.Add(new CodeNameListItem("2", "两个月以前的数据"));
            cmbClearMonth.Properties.Items.Add(new CodeNameListItem("3", "三个月以前的数据"));
            cmbClearMonth.Properties.Items.Add(new CodeNameListItem("6", "六个月以前的数据"));
            cmbClearMonth.Properties.Items.Add(new CodeNameListItem("9", "九个月以前的数据"));
            cmbClearMonth.Properties.Items.Add(new CodeNameListItem("12", "一年以前的数据"));
            // Restores the index saved by btnClear_Click, with 2 (the one-month entry) as the
            // default.
            cmbClearMonth.SelectedIndex = IniAccess.GetInt(SysConfig.FXConfigFile, "setting", "Clear_H_M_INDEX", 2);

            cmbRemindTime.Properties.Items.Add(new CodeNameListItem("0", "下次启动时提醒"));
            cmbRemindTime.Properties.Items.Add(new CodeNameListItem("3", "三天后提醒"));
            cmbRemindTime.Properties.Items.Add(new CodeNameListItem("7", "一周后提醒"));
            cmbRemindTime.Properties.Items.Add(new CodeNameListItem("14", "两周后提醒"));
            cmbRemindTime.Properties.Items.Add(new CodeNameListItem("30", "一个月后提醒"));
            cmbRemindTime.SelectedIndex = 0;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            CodeNameListItem item = cmbRemindTime.SelectedItem as CodeNameListItem;
            // Codes here are days, except 30, which becomes one calendar month; code 0 stores the
            // current time.
            int month = Convert.ToInt32(item.Code);

            DateTime remindDt;
            if (month == 30)
            {
                // AddMonths clamps to the month's last day, so from Jan 31 the reminder lands on
                // Feb 28 or 29.
                remindDt = DateTime.Now.AddMonths(1);
            }
            else
            {
                remindDt = DateTime.Now.AddDays(month);
            }

            // Saved as text in the fixed "yyyy-MM-dd HH:mm:ss" pattern, so whatever reads
            // NextClearHistory must parse that exact format.
            IniAccess.WriteString(SysConfig.FXConfigFile, "setting", "NextClearHistory", remindDt.ToString("yyyy-MM-dd HH:mm:ss"));
            this.Close();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            CodeNameListItem item = cmbClearMonth.SelectedItem as CodeNameListItem;
            int month = Convert.ToInt32(item.Code);

            DateTime deadline;
            // Day codes are already negative, so -15 gives now minus 15 days; month codes are
            // positive and are negated, so 3 gives now minus three months.
            if (month == -7 || month == -15)
            {
                deadline = DateTime.Now.AddDays(month);
            }
            else
            {
                deadline = DateTime.Now.AddMonths(-1 * month);
            }

            // The index is saved before clearing starts, so it is kept even if the clearing call
            // throws.
            IniAccess.WriteInt(SysConfig.FXConfigFile, "setting", "Clear_H_M_INDEX", cmbClearMonth.SelectedIndex);

            TradeHistory tradeHistoryService = new TradeHistory();

            try
            {
                // The wait dialog is disposed as soon as ClearHistoryTrades returns or throws,
                // before any message box appears.
                using (var wd = new WaitDialogForm("正在清理中...", "请稍候"))
                {
                    tradeHistoryService.ClearHistoryTrades(deadline);
                }
                UIHelper.ShowMessage(this, "清理完成。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }
            catch (Exception ex)
            {
                // On failure the form stays open, so the user can pick another range and try
                // again.
                UIHelper.ShowMessage(this, ex.Message, "出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void lnkTxh_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Tests content, as Load does, so the link only opens when the label was left visible.
            if (_adsInfo != null && !string.IsNullOrEmpty(_adsInfo.content))
            {
                WebHelper.OpenUrl(_adsInfo.link);
            }
        }

        private void FrmClearHistoryTrades_Load(object sender, EventArgs e)
        {
            _adsInfo = AssociatedAds.GetAdsInfo("http://notice.example/index.php/openapi/notice/index/s/2/k/YOUR_NOTICE_KEY/");
            if (_adsInfo == null || string.IsNullOrEmpty(_adsInfo.content))
            {
                lnkTxh.Visible = false;
            }
            else
            {
                lnkTxh.Text = _adsInfo.content;
            }

            string historyDbPath = Path.Combine(SysConfig.RootPath, @"Data\data");
            FileInfo historyDbInfo = new FileInfo(historyDbPath);
            // Integer division truncates, so a file one byte short of 60 MB counts as 59 and gets
            // the milder text.
            long fileSizeM = historyDbInfo.Length / 1024 / 1024;
            // Below 60 MB the header becomes a softer question; at 60 MB or more the stronger
            // warning set in the designer stays.
            if (fileSizeM < 60)
            {
                labelControl6.Text = "历史订单过多将会影响淘打的运行速度，是否立即清理？";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private IContainer components = null;

        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.ComboBoxEdit cmbRemindTime;
        private DevExpress.XtraEditors.ComboBoxEdit cmbClearMonth;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnClear;
        private System.Windows.Forms.LinkLabel lnkTxh;
        private DevExpress.XtraEditors.LabelControl labelControl3;

        private void InitializeComponent()
        {
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnClear = new DevExpress.XtraEditors.SimpleButton();
            this.cmbClearMonth = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbRemindTime = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.lnkTxh = new System.Windows.Forms.LinkLabel();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.cmbClearMonth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRemindTime.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(291, 104);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 40;
            this.btnCancel.Text = "下次提醒";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(291, 148);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(75, 23);
            this.btnClear.TabIndex = 41;
            this.btnClear.Text = "立即清理";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // cmbClearMonth
            // 
            this.cmbClearMonth.Location = new System.Drawing.Point(117, 149);
            this.cmbClearMonth.Name = "cmbClearMonth";
            this.cmbClearMonth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbClearMonth.Properties.DropDownRows = 8;
            this.cmbClearMonth.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbClearMonth.Size = new System.Drawing.Size(159, 21);
            this.cmbClearMonth.TabIndex = 39;
            // 
            // cmbRemindTime
            // 
            this.cmbRemindTime.Location = new System.Drawing.Point(117, 105);
            this.cmbRemindTime.Name = "cmbRemindTime";
            this.cmbRemindTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbRemindTime.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbRemindTime.Size = new System.Drawing.Size(159, 21);
            this.cmbRemindTime.TabIndex = 39;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(31, 108);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(84, 14);
            this.labelControl2.TabIndex = 37;
            this.labelControl2.Text = "下次提醒时间：";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(31, 152);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(84, 14);
            this.labelControl1.TabIndex = 37;
            this.labelControl1.Text = "清理时间范围：";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(12, 15);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(372, 14);
            this.labelControl6.TabIndex = 37;
            this.labelControl6.Text = "您的淘打历史订单过多，严重影响了淘打的运行速度，是否立即清理？";
            // 
            // lnkTxh
            // 
            this.lnkTxh.AutoSize = true;
            this.lnkTxh.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lnkTxh.ForeColor = System.Drawing.Color.Red;
            this.lnkTxh.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkTxh.LinkColor = System.Drawing.Color.Black;
            this.lnkTxh.Location = new System.Drawing.Point(10, 37);
            this.lnkTxh.Name = "lnkTxh";
            this.lnkTxh.Size = new System.Drawing.Size(241, 14);
            this.lnkTxh.TabIndex = 42;
            this.lnkTxh.TabStop = true;
            this.lnkTxh.Text = "推荐使用淘喜欢进行订单会员数据管理。";
            this.lnkTxh.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTxh_LinkClicked);
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl3.Location = new System.Drawing.Point(12, 69);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(299, 14);
            this.labelControl3.TabIndex = 37;
            this.labelControl3.Text = "* 清理掉的数据将无法进行历史订单查询和短信营销活动";
            // 
            // FrmClearHistoryTrades
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(397, 189);
            this.Controls.Add(this.lnkTxh);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.cmbClearMonth);
            this.Controls.Add(this.cmbRemindTime);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl6);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmClearHistoryTrades";
            this.Text = "清理数据";
            this.Load += new System.EventHandler(this.FrmClearHistoryTrades_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cmbClearMonth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRemindTime.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
