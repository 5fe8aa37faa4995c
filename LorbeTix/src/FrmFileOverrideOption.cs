/*
 * Shows a fixed-size dialog asking what to do with a file that already exists. MsgText writes
 * straight into the label, so the message can be set before the form is shown. Each button stores
 * a choice in OverrideOption and then closes the form, where the caller can read the choice
 * afterwards. Ticking the check box widens that choice to its All variant.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LorbeTix.Data;


namespace LorbeTix
{
    /// <summary>
    /// Modal prompt for an existing file. OverrideOption is set only by the two buttons; if the
    /// form closes any other way, it keeps whatever value it held before.
    /// </summary>
    public class FrmFileOverrideOption : BaseForm
    {
        #region 窗口设计

        private System.ComponentModel.IContainer components=null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Places the message label across the top, the two buttons beneath it and the check box at
        /// the bottom left; both buttons share TabIndex 0.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSkip = new DevExpress.XtraEditors.SimpleButton();
            this.btnOverride = new DevExpress.XtraEditors.SimpleButton();
            this.chkRimand = new System.Windows.Forms.CheckBox();
            this.lblMsgInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnSkip
            // 
            this.btnSkip.Location = new System.Drawing.Point(84, 74);
            this.btnSkip.Name = "btnSkip";
            this.btnSkip.Size = new System.Drawing.Size(75, 23);
            this.btnSkip.TabIndex = 0;
            this.btnSkip.Text = "跳过";
            this.btnSkip.Click += new System.EventHandler(this.btnSkip_Click);
            // 
            // btnOverride
            // 
            this.btnOverride.Location = new System.Drawing.Point(261, 74);
            this.btnOverride.Name = "btnOverride";
            this.btnOverride.Size = new System.Drawing.Size(75, 23);
            this.btnOverride.TabIndex = 0;
            this.btnOverride.Text = "覆盖";
            this.btnOverride.Click += new System.EventHandler(this.btnOverride_Click);
            // 
            // chkRimand
            // 
            this.chkRimand.AutoSize = true;
            this.chkRimand.Location = new System.Drawing.Point(19, 108);
            this.chkRimand.Name = "chkRimand";
            this.chkRimand.Size = new System.Drawing.Size(158, 18);
            this.chkRimand.TabIndex = 1;
            this.chkRimand.Text = "对相同情况执行同一操作";
            this.chkRimand.UseVisualStyleBackColor = true;
            // 
            // lblMsgInfo
            // 
            this.lblMsgInfo.Location = new System.Drawing.Point(19, 15);
            this.lblMsgInfo.Name = "lblMsgInfo";
            this.lblMsgInfo.Size = new System.Drawing.Size(383, 49);
            this.lblMsgInfo.TabIndex = 2;
            this.lblMsgInfo.Text = "提示信息";
            // 
            // FrmFileOverrideOption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(421, 138);
            this.ControlBox = false;
            this.Controls.Add(this.lblMsgInfo);
            this.Controls.Add(this.chkRimand);
            this.Controls.Add(this.btnOverride);
            this.Controls.Add(this.btnSkip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmFileOverrideOption";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "提示";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnSkip;
        private DevExpress.XtraEditors.SimpleButton btnOverride;
        private System.Windows.Forms.CheckBox chkRimand;
        private System.Windows.Forms.Label lblMsgInfo;
        #endregion

        public FrmFileOverrideOption()
        {
            InitializeComponent();
            // ControlBox is off and EscExit is turned off, leaving the two buttons as the intended
            // way to close.
            this.EscExit = false;
        }

        /// <summary>
        /// 文件覆盖方式
        /// </summary>
        public OverrideOption OverrideOption { get; set; }

        /// <summary>
        /// 提示内容
        /// </summary>
        public string MsgText { set { this.lblMsgInfo.Text = value; } }

        private void btnSkip_Click(object sender, EventArgs e)
        {
            // A checked box picks the Duplicate variant so the same choice applies to later files;
            // unchecked applies to this file only.
            OverrideOption = chkRimand.Checked?OverrideOption.SkipAll:OverrideOption.Skip;
            // The choice is stored before Close, so it is already set by the time the form has
            // closed.
            this.Close();
        }

        private void btnOverride_Click(object sender, EventArgs e)
        {
            // Same rule as Skip: checked gives OverrideAll, unchecked gives Override for this file
            // only.
            OverrideOption = chkRimand.Checked?OverrideOption.OverrideAll:OverrideOption.Override;
            this.Close();
        }
    }
}
