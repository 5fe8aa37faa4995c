/*
 * Builds the EMS print settings dialog entirely in code. It fills the fields from the shared
 * GeneralHandler.EmsPrintSettingInfo and from EMSHelper.ImportBillNoByManual. Saving requires an
 * account and a password. The settings object is serialized to JSON under the config key
 * "EmsPrintSetting", and the shared instance is replaced. The manual import flag is stored as 1 or
 * 0 both in memory and in the INI config file.
 */
using System;
using System.Windows.Forms;
using Garroren.Utility;
using LorbeTix.Biz;
using LorbeTix.Data;
using LorbeTix.Helper;
using Newtonsoft.Json;

namespace LorbeTix
{
    /// <summary>
    /// EMS 自助打印设置：EMS 账号、密码、投递要求、是否打印物品品名、是否手工导入详情单号
    /// </summary>
    public class FrmEmsPrintSetting : BaseForm
    {
        private TextBox txtAccount = new TextBox();
        private TextBox txtPassword = new TextBox() { UseSystemPasswordChar = true };
        private TextBox txtDeliveryClaim = new TextBox();
        private CheckBox chkPrintItem = new CheckBox() { Text = "打印物品品名", AutoSize = true };
        private CheckBox chkManualImport = new CheckBox() { Text = "手工导入详情单号", AutoSize = true };
        private DevExpress.XtraEditors.SimpleButton btnOK = new DevExpress.XtraEditors.SimpleButton() { Text = "保存" };
        /// <summary>
        /// Because its DialogResult is Cancel, clicking this button closes the modal dialog without
        /// a handler.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnCancel = new DevExpress.XtraEditors.SimpleButton() { Text = "取消", DialogResult = DialogResult.Cancel };

        public FrmEmsPrintSetting()
        {
            this.Text = "EMS打印设置";
            this.ClientSize = new System.Drawing.Size(330, 220);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            // The label and box arrays are parallel. Row i sits at y = 20 + 32·i, which gives 20,
            // 52 and 84, and each label is 3 px lower to align with its box.
            string[] labels = { "EMS账号：", "密码：", "投递要求：" };
            Control[] boxes = { txtAccount, txtPassword, txtDeliveryClaim };
            for (int i = 0; i < labels.Length; i++)
            {
                this.Controls.Add(new Label() { Text = labels[i], Location = new System.Drawing.Point(20, 23 + i * 32), AutoSize = true });
                boxes[i].SetBounds(100, 20 + i * 32, 200, 22);
                this.Controls.Add(boxes[i]);
            }
            chkPrintItem.Location = new System.Drawing.Point(100, 118);
            chkManualImport.Location = new System.Drawing.Point(100, 144);
            btnOK.SetBounds(130, 180, 80, 26);
            btnCancel.SetBounds(220, 180, 80, 26);
            btnOK.Click += new EventHandler(btnOK_Click);
            this.Controls.AddRange(new Control[] { chkPrintItem, chkManualImport, btnOK, btnCancel });
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;

            EmsPrintSettingInfo info = GeneralHandler.EmsPrintSettingInfo;
            if (info != null)
            {
                txtAccount.Text = info.SysAccount;
                txtPassword.Text = info.Password;
                txtDeliveryClaim.Text = info.DeliveryClaim;
            }
            // Without saved settings the box starts checked; otherwise it is checked only when the
            // stored string is exactly "true".
            chkPrintItem.Checked = info == null || "true".Equals(info.PrintItemDescription);
            chkManualImport.Checked = EMSHelper.ImportBillNoByManual == 1;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The account is trimmed before the check, but the password is not, so a password made
            // only of spaces counts as entered and is stored as typed.
            if (txtAccount.Text.Trim().Length == 0 || txtPassword.Text.Length == 0)
            {
                UIHelper.ShowMessage("请输入EMS账号和密码。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Reuses the existing object when there is one, so any fields this form does not show
            // keep their values in the saved JSON.
            EmsPrintSettingInfo info = GeneralHandler.EmsPrintSettingInfo ?? new EmsPrintSettingInfo();
            info.SysAccount = txtAccount.Text.Trim();
            info.Password = txtPassword.Text;
            info.DeliveryClaim = txtDeliveryClaim.Text.Trim();
            info.PrintItemDescription = chkPrintItem.Checked ? "true" : "false";
            UIHelper.SetConfigByKey("EmsPrintSetting", JsonConvert.SerializeObject(info));
            GeneralHandler.EmsPrintSettingInfo = info;

            EMSHelper.ImportBillNoByManual = chkManualImport.Checked ? 1 : 0;
            // Written as an integer to the "EMSManualImport" key in the "default" section,
            // matching the 1/0 value held by EMSHelper.
            IniAccess.WriteInt(Garroren.Utility.SysConfig.FXConfigFile, "default", "EMSManualImport", EMSHelper.ImportBillNoByManual);
            // Setting DialogResult closes the modal form and reports OK to the caller.
            this.DialogResult = DialogResult.OK;
        }
    }
}
