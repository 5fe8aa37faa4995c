/*
 * Shows a fixed-size, centered dialog with a marquee progress bar and a startup label. The
 * constructor applies the application's skin and sets the base form's EscExit to false. The Load
 * and Shown handlers are wired up but empty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LorbeTix;
using LorbeTix.Helper;
using DevExpress.LookAndFeel;

namespace LorbeTix
{
    public class WaitingForm : LorbeTix.BaseForm
    {
        private System.ComponentModel.IContainer components;
        
        public WaitingForm()
        {
            InitializeComponent();
            // UserLookAndFeel.Default is global, so this skin applies to every DevExpress control
            // that uses the default look and feel, not just this form.
            DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(UIHelper.GetAppUISkinName());

            EscExit = false;
           
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            lblInfo = new DevExpress.XtraEditors.LabelControl();
            pbar = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(pbar.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            lblInfo.Location = new System.Drawing.Point(40, 38);
            lblInfo.Name = "lblInfo";
            lblInfo.Size = new System.Drawing.Size(108, 14);
            lblInfo.TabIndex = 1;
            lblInfo.Text = "正在启动，请稍候...";
            // 
            // pbar
            // 
            pbar.EditValue = 0;
            pbar.Location = new System.Drawing.Point(29, 65);
            pbar.Name = "pbar";
            pbar.Size = new System.Drawing.Size(290, 18);
            pbar.TabIndex = 0;
            // 
            // WaitingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(358, 114);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.pbar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaitingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.WaitingForm_Load);
            this.Shown += new System.EventHandler(this.WaitingForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pbar.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private DevExpress.XtraEditors.MarqueeProgressBarControl pbar;
        private DevExpress.XtraEditors.LabelControl lblInfo;

        private void WaitingForm_Load(object sender, EventArgs e)
        {

        }

        private void WaitingForm_Shown(object sender, EventArgs e)
        {
          
        }
    }
}
