/*
 * Shows a fixed dialog that explains what each order-status option selects when orders are
 * downloaded, and closes on its one button.
 */
using System;
using System.Windows.Forms;

namespace LorbeTix.PaiPai
{
    /// <summary>
    /// 下载订单时“订单状态”各选项的说明
    /// </summary>
    public class FrmStatusNote : BaseForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl lblNote;
        private DevExpress.XtraEditors.SimpleButton btnOK;

        public FrmStatusNote()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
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

        /// <summary>
        /// Lays out the label with one line per status, then the close button; the fixed
        /// tool-window border stops the user from resizing the 392×220 client area.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblNote = new DevExpress.XtraEditors.LabelControl();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblNote
            // 
            this.lblNote.Location = new System.Drawing.Point(16, 16);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(360, 160);
            this.lblNote.TabIndex = 0;
            this.lblNote.Text = "全部：下载所选时间内的所有订单。\r\n" +
                "买家都已付款：买家已付款、已发货和交易成功的订单。\r\n" +
                "未付款：买家已下单但还没有付款的订单。\r\n" +
                "买家已付款：买家已付款、等待卖家发货的订单。\r\n" +
                "待付款和待发货：未付款和已付款未发货的订单。\r\n" +
                "已发货：卖家已发货、等待买家确认收货的订单。\r\n" +
                "交易关闭：已取消或已关闭的订单。\r\n" +
                "交易成功：买家已确认收货的订单。";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(156, 184);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "关闭";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FrmStatusNote
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(392, 220);
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmStatusNote";
            this.Text = "订单状态说明";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
