using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace LorbeTix
{
    /// <summary>
    /// 所有窗体的基类：按 Esc 键关闭窗体（EscExit 为 false 时不关闭）
    /// </summary>
    public class BaseForm : XtraForm
    {
        public BaseForm()
        {
            EscExit = true;
        }

        /// <summary>
        /// 按 Esc 键是否关闭窗体
        /// </summary>
        public bool EscExit { get; set; }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape && EscExit)
            {
                this.Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
