/*
 * Offers three exit choices. Each button stores its choice in ExitType and closes the form, and
 * the caller reads ExitType afterwards to decide what to do.
 */
using System;
using System.Windows.Forms;

namespace LorbeTix
{
    /// <summary>
    /// 退出程序：选择保存当前订单后退出、直接退出（清空当前订单）或取消
    /// </summary>
    public partial class FrmExitApp : BaseForm
    {
        /// <summary>
        /// 用户的选择；关闭窗口不选视为取消
        /// </summary>
        public ExitType ExitType { get; private set; }

        public FrmExitApp()
        {
            InitializeComponent();
            ExitType = ExitType.Cancel;
        }

        private void btnSaveAndExit_Click(object sender, EventArgs e)
        {
            ExitType = ExitType.SaveAndExit;
            // Close is used instead of DialogResult, so a modal ShowDialog returns Cancel for
            // every choice, and only ExitType tells the choices apart.
            this.Close();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            ExitType = ExitType.Exit;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            ExitType = ExitType.Cancel;
            this.Close();
        }
    }
}
