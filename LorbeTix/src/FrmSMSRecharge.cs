/*
 * Shows the SMS account balance and offers the platform's recharge packages. The form closes at
 * once when no account credentials exist. Package entries are fetched as JSON, with the combo box
 * filled in the same order so a selected index finds its package. A successful recharge shows the
 * returned balance and asks the main window to refresh its SMS count.
 */
using System;
using System.Windows.Forms;
using Garroren.Model;
using LorbeTix.Biz;
using LorbeTix.Helper;
using Newtonsoft.Json.Linq;

namespace LorbeTix
{
    /// <summary>
    /// 短信充值：显示当前短信帐户与余额，选择平台的充值套餐充值，充值后刷新主窗口的短信余额
    /// </summary>
    public partial class FrmSMSRecharge : BaseForm
    {
        /// <summary>
        /// Holds the package JSON; index i matches combo item i.
        /// </summary>
        private JArray _packages;

        public FrmSMSRecharge()
        {
            InitializeComponent();
        }

        private void FrmSMSRecharge_Load(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(SMSHelper.PassportID) || string.IsNullOrEmpty(SMSHelper.PassportPWD))
            {
                UIHelper.ShowMessage("您还没有开通短信服务，请先开通！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
                return;
            }
            string error;
            SMSPassportInfo info = SMSHelper.GetEnterpriseSMSInfo(SMSHelper.PassportID, SMSHelper.PassportPWD, out error);
            ShowPassport(info, error);
            // A null result becomes an empty array, so the loop and the enable check below work.
            // The button stays disabled when no package exists.
            _packages = SMSHelper.GetRechargePackages(SMSHelper.PassportID, SMSHelper.PassportPWD, out error) ?? new JArray();
            foreach (JToken p in _packages)
            {
                cmbPackage.Items.Add(string.Format("{0}（{1}元）", p["name"], p["money"]));
            }
            if (cmbPackage.Items.Count > 0)
            {
                cmbPackage.SelectedIndex = 0;
            }
            btnRecharge.Enabled = cmbPackage.Items.Count > 0;
        }

        private void ShowPassport(SMSPassportInfo info, string error)
        {
            lblPassport.Text = "短信账号：" + SMSHelper.PassportID;
            lblBalance.Text = info == null ? "获取短信余额失败：" + error : string.Format("短信余额：本月{0}条，共{1}条", info.MonthResidual, info.AllResidual);
        }

        private void btnRecharge_Click(object sender, EventArgs e)
        {
            if (cmbPackage.SelectedIndex < 0)
            {
                return;
            }
            if (UIHelper.ShowMessage(string.Format("确定充值 {0} 吗？", cmbPackage.Text), "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            string error;
            // Relies on combo item order matching _packages to pick the package id.
            SMSPassportInfo info = SMSHelper.RechargeSMS(SMSHelper.PassportID, SMSHelper.PassportPWD, (string)_packages[cmbPackage.SelectedIndex]["id"], out error);
            if (info == null)
            {
                UIHelper.ShowMessage("充值失败：" + error, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Shows the balance returned by the recharge call, without a separate query.
            ShowPassport(info, "");
            UIHelper.ShowMessage("充值成功！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // The main window may not exist, so the refresh is skipped then.
            if (FrmMain.Instance != null)
            {
                FrmMain.Instance.GetSMSNum();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
