/*
 * A single top-most tool window, reached through Instance, lists every shop in the logged-in user
 * list. ShowWnd rebuilds the text on each call. It then moves the window to the bottom-right
 * corner of the primary screen's working area and shows it if hidden.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using LorbeTix.Biz;
using LorbeTix.Data;

namespace LorbeTix
{
    /// <summary>
    /// 今日焦点（单例）：在屏幕右下角显示各店铺的登录状态和新订单数
    /// </summary>
    public class FrmTodayFocus : BaseForm
    {
        private static FrmTodayFocus _instance;

        public static FrmTodayFocus Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    // The window is recreated after disposal, so Instance never returns a disposed
                    // form.
                    _instance = new FrmTodayFocus();
                }
                return _instance;
            }
        }

        private Label lblInfo = new Label();

        private FrmTodayFocus()
        {
            this.Text = "今日焦点";
            this.ClientSize = new Size(280, 160);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.StartPosition = FormStartPosition.Manual;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            lblInfo.Dock = DockStyle.Fill;
            lblInfo.Padding = new Padding(10);
            this.Controls.Add(lblInfo);
        }

        /// <summary>
        /// 刷新内容并在右下角显示（不抢焦点）
        /// </summary>
        public void ShowWnd()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(DateTime.Now.ToString("yyyy年M月d日"));
            foreach (LoginInfo login in UserService.LoginUsers)
            {
                // A customize shop shows only its ToString text; every other shop also shows its
                // status and new-order count.
                sb.AppendLine(login.IsCustomize
                    ? login.ToString()
                    : string.Format("{0}：{1}，新订单 {2} 个", login.ToString(), login.Status, login.NewTradeCount));
            }
            lblInfo.Text = sb.ToString();
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            // Uses the outer Width and Height and leaves a 4-pixel margin. For example, a
            // working-area right edge of 1920 and a width of 290 put the left edge at 1920 - 290 -
            // 4 = 1626.
            this.Location = new Point(area.Right - this.Width - 4, area.Bottom - this.Height - 4);
            // Show is called only while the window is hidden; an already visible window just gets
            // the new text and position.
            if (!this.Visible)
            {
                this.Show();
            }
        }
    }
}
