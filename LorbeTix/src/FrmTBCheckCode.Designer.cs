using DevExpress.XtraEditors;
namespace LorbeTix
{
	partial class FrmTBCheckCode
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
        private System.Windows.Forms.PictureBox picCheckCode;
        private System.Windows.Forms.LinkLabel lnkRefreshPic;
        private SimpleButton btnCancelSendKD;
        private TextEdit txtCheckCode;
        private LabelControl labelControl5;
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.picCheckCode = new System.Windows.Forms.PictureBox();
            this.lnkRefreshPic = new System.Windows.Forms.LinkLabel();
            this.btnCancelSendKD = new DevExpress.XtraEditors.SimpleButton();
            this.txtCheckCode = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.picCheckCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCheckCode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // picCheckCode
            // 
            this.picCheckCode.Location = new System.Drawing.Point(200, 25);
            this.picCheckCode.Name = "picCheckCode";
            this.picCheckCode.Size = new System.Drawing.Size(150, 40);
            this.picCheckCode.TabIndex = 0;
            this.picCheckCode.TabStop = false;
            // 
            // lnkRefreshPic
            // 
            this.lnkRefreshPic.AutoSize = true;
            this.lnkRefreshPic.Location = new System.Drawing.Point(267, 72);
            this.lnkRefreshPic.Name = "lnkRefreshPic";
            this.lnkRefreshPic.Size = new System.Drawing.Size(83, 14);
            this.lnkRefreshPic.TabIndex = 3;
            this.lnkRefreshPic.TabStop = true;
            this.lnkRefreshPic.Text = "看不清 换一张";
            this.lnkRefreshPic.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkRefreshPic_LinkClicked);
            // 
            // btnCancelSendKD
            // 
            this.btnCancelSendKD.Location = new System.Drawing.Point(153, 101);
            this.btnCancelSendKD.Name = "btnCancelSendKD";
            this.btnCancelSendKD.Size = new System.Drawing.Size(75, 23);
            this.btnCancelSendKD.TabIndex = 2;
            this.btnCancelSendKD.Text = "确定";
            this.btnCancelSendKD.Click += new System.EventHandler(this.btnCancelSendKD_Click);
            // 
            // txtCheckCode
            // 
            this.txtCheckCode.Location = new System.Drawing.Point(30, 44);
            this.txtCheckCode.Name = "txtCheckCode";
            this.txtCheckCode.Size = new System.Drawing.Size(117, 21);
            this.txtCheckCode.TabIndex = 1;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(30, 25);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(72, 14);
            this.labelControl5.TabIndex = 0;
            this.labelControl5.Text = "输入验证码：";
            // 
            // FrmTBCheckCode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 140);
            this.Controls.Add(this.txtCheckCode);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.btnCancelSendKD);
            this.Controls.Add(this.lnkRefreshPic);
            this.Controls.Add(this.picCheckCode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmTBCheckCode";
            this.Text = "输入验证码";
            this.Load += new System.EventHandler(this.FrmTBCheckCode_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picCheckCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCheckCode.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
