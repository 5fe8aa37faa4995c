/*
 * Provides an off-screen, zero-size window that receives window messages and turns each listed
 * message id into a MessageReceived event instead of normal processing. The list passed to the
 * constructor decides which ids are caught; every other message goes to the default handler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LorbeTix
{
	public class RecMsgForm : Form
	{
        /// <summary>
        /// Application-defined messages are numbered up from WM_USER, so WM_REFRESHLIST is 0x464
        /// and WM_MAINFORM_ACTIVATE is 0x4C8.
        /// </summary>
        public const int WM_USER = 0x400;
		public const int WM_REFRESHLIST = WM_USER + 100;
		public const int WM_DELIVERY_COMPLETE = WM_USER + 101;
		public const int WM_EXIT_FXMAINAPP = 0x7E7;
		public const int WM_MAINFORM_ACTIVATE = WM_USER + 200;

        public event RecMsgEventHandler MessageReceived;
        private List<int> _messages;
        private System.ComponentModel.IContainer components = null;
	   
		public RecMsgForm(string title,List<int> messages) 
		{
			InitializeComponent();
            WindowState = FormWindowState.Minimized;
			ShowInTaskbar = false;
			ControlBox	= false;
			this.Width	= 0;
			this.Height = 0;
            this.Left = -1000;
            this.Top = -1000;
            this.Text = title;
            _messages = messages;
		}
		protected override void WndProc(ref Message m) 
		{
            // A listed message is consumed even when no handler is attached, because base.WndProc
            // is skipped. The list must not be null, since this check runs for every message.
            if (_messages.Contains(m.Msg))
            {
                if (MessageReceived != null)
                {
                    MessageReceived(this, new RecMsgNotifyEventArgs(m.Msg));
                }
                return;
            }
            base.WndProc(ref m);
		}
        private void RecMsgForm_VisibleChanged(object sender, EventArgs e)
        {
            this.Left = -1000;
            this.Top = -1000;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Name = "RecMsgForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "RecMsgForm";
            this.ResumeLayout(false);
        }
	}
    /// <summary>
    /// Carries the id of the caught message to MessageReceived handlers.
    /// </summary>
    public class RecMsgNotifyEventArgs : EventArgs 
	{
        private int _msg;
		public RecMsgNotifyEventArgs(int msg) 
		{
            _msg = msg;
		}
        public int Message
        {
            get { return _msg; }
        }
    }

}
