/*
 * Shows a topmost tool window with one NewTradeControl for each entry in the constructor's list.
 * Every time the window becomes visible it is moved to the bottom-right corner of the primary
 * screen's working area, and NotifyTimer starts. On each tick, every 5000 ms, the window hides if
 * the cursor is outside its bounds. All hiding goes through HideWindow, which stops the timer and
 * sets WidowHide. HideWindow is triggered by a timer tick, a click on a shop link, or a user
 * close, which is cancelled and turned into a hide.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LorbeTix.Controls;
using LorbeTix.Data;

namespace LorbeTix.PaiPai
{
    /// <summary>
    /// 新订单提醒窗口：在屏幕右下角列出有新订单的店铺。
    /// NotifyTimer 轮询鼠标位置，鼠标离开本窗口时隐藏窗口，主窗口可暂停轮询。
    /// </summary>
    public class FrmMessage : Form
    {
        private System.ComponentModel.IContainer components = null;
        private FlowLayoutPanel pnlTrades;
        /// <summary>
        /// Starts true and is false only between the window becoming visible and the next
        /// HideWindow call.
        /// </summary>
        private bool _widowHide = true;

        /// <summary>
        /// 轮询计时器
        /// </summary>
        public Timer NotifyTimer;

        /// <summary>
        /// 窗口是否处于隐藏状态，隐藏时才可再弹出
        /// </summary>
        public bool WidowHide
        {
            get { return _widowHide; }
        }

        public FrmMessage(List<NewTradeInfo> newTradeList)
        {
            InitializeComponent();
            // The shop controls are built once here, and the list is not read again afterwards.
            foreach (NewTradeInfo info in newTradeList)
            {
                NewTradeControl ctl = new NewTradeControl(info.ShopType, info.ShopName, info.ShopID, info.TradeCount);
                ctl.TradeLinkClick += new TradeLinkEventHandler(NewTradeControl_TradeLinkClick);
                pnlTrades.Controls.Add(ctl);
            }
        }

        private void FrmMessage_VisibleChanged(object sender, EventArgs e)
        {
            // VisibleChanged also fires when the window hides, so this early return keeps a hide
            // from restarting the timer.
            if (!this.Visible) return;
            // 每次弹出都放在工作区右下角
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            // For example, with a 1920×1040 working area at the origin and a 260×190 window, the
            // location becomes (1660, 850).
            this.Location = new Point(area.Right - this.Width, area.Bottom - this.Height);
            _widowHide = false;
            NotifyTimer.Enabled = true;
        }

        private void NotifyTimer_Tick(object sender, EventArgs e)
        {
            // Bounds and Cursor.Position are both in screen coordinates. The first check comes a
            // full interval after the window appears, which gives the user that long to move the
            // mouse into it.
            if (!this.Bounds.Contains(Cursor.Position))
            {
                HideWindow();
            }
        }

        /// <summary>
        /// 单击店铺新订单后，不再闪烁提醒
        /// </summary>
        private void NewTradeControl_TradeLinkClick(int count, string shopid, string shopname)
        {
            // The flag is cleared only when the main window instance exists; the window hides
            // either way.
            if (FrmMain.Instance != null)
            {
                FrmMain.Instance.HasNewTrade = false;
            }
            HideWindow();
        }

        private void FrmMessage_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 关闭只是隐藏，窗口实例由主窗口在提醒结束时释放
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Only a user close is cancelled. Other close reasons, such as the application
                // exiting, still close the form.
                e.Cancel = true;
                HideWindow();
            }
        }

        private void HideWindow()
        {
            // The timer is stopped before hiding so that no tick runs while the window is hidden.
            NotifyTimer.Enabled = false;
            _widowHide = true;
            this.Hide();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlTrades = new System.Windows.Forms.FlowLayoutPanel();
            this.NotifyTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // pnlTrades
            // 
            this.pnlTrades.AutoScroll = true;
            this.pnlTrades.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTrades.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlTrades.Name = "pnlTrades";
            this.pnlTrades.TabIndex = 0;
            this.pnlTrades.WrapContents = false;
            // 
            // NotifyTimer
            // 
            this.NotifyTimer.Interval = 5000;
            this.NotifyTimer.Tick += new System.EventHandler(this.NotifyTimer_Tick);
            // 
            // FrmMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(250, 160);
            this.Controls.Add(this.pnlTrades);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmMessage";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.Text = "新订单提醒";
            this.VisibleChanged += new System.EventHandler(this.FrmMessage_VisibleChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMessage_FormClosing);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
