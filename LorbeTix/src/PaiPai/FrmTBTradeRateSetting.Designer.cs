namespace LorbeTix.PaiPai
{
    partial class FrmTBTradeRateSetting
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl lblResult;
        private DevExpress.XtraEditors.RadioGroup rgResult;
        private DevExpress.XtraEditors.LabelControl lblContent;
        private DevExpress.XtraEditors.MemoEdit txtContent;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;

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
            this.lblResult = new DevExpress.XtraEditors.LabelControl();
            this.rgResult = new DevExpress.XtraEditors.RadioGroup();
            this.lblContent = new DevExpress.XtraEditors.LabelControl();
            this.txtContent = new DevExpress.XtraEditors.MemoEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.rgResult.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContent.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblResult
            // 
            this.lblResult.Location = new System.Drawing.Point(12, 18);
            this.lblResult.Name = "lblResult";
            this.lblResult.Text = "评价等级：";
            // 
            // rgResult
            // 
            this.rgResult.EditValue = 0;
            this.rgResult.Location = new System.Drawing.Point(80, 12);
            this.rgResult.Name = "rgResult";
            this.rgResult.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "好评"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "中评"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "差评")});
            this.rgResult.Size = new System.Drawing.Size(240, 26);
            // 
            // lblContent
            // 
            this.lblContent.Location = new System.Drawing.Point(12, 54);
            this.lblContent.Name = "lblContent";
            this.lblContent.Text = "评价内容：";
            // 
            // txtContent
            // 
            this.txtContent.EditValue = "感谢您的惠顾，欢迎再次光临！";
            this.txtContent.Location = new System.Drawing.Point(80, 52);
            this.txtContent.Name = "txtContent";
            this.txtContent.Size = new System.Drawing.Size(240, 90);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(80, 154);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "评价";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(200, 154);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmTBTradeRateSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(340, 190);
            this.Controls.Add(this.lblResult);
            this.Controls.Add(this.rgResult);
            this.Controls.Add(this.lblContent);
            this.Controls.Add(this.txtContent);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmTBTradeRateSetting";
            this.Text = "批量评价";
            ((System.ComponentModel.ISupportInitialize)(this.rgResult.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContent.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
