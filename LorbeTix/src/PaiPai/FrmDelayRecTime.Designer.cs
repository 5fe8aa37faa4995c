namespace LorbeTix.PaiPai
{
    partial class FrmDelayRecTime
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.RadioGroup delaytimeGroup;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.CheckEdit smsCheck;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.SimpleButton selectbtn;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.selectbtn = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new System.Windows.Forms.Label();
            this.delaytimeGroup = new DevExpress.XtraEditors.RadioGroup();
            this.label3 = new System.Windows.Forms.Label();
            this.smsCheck = new DevExpress.XtraEditors.CheckEdit();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.delaytimeGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.smsCheck.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.selectbtn);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.delaytimeGroup);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.smsCheck);
            this.groupBox1.Location = new System.Drawing.Point(3, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(410, 99);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "延迟选项";
            // 
            // selectbtn
            // 
            this.selectbtn.Location = new System.Drawing.Point(277, 69);
            this.selectbtn.Name = "selectbtn";
            this.selectbtn.Size = new System.Drawing.Size(125, 23);
            this.selectbtn.TabIndex = 5;
            this.selectbtn.Text = "设置短信模板...";
            this.selectbtn.Click += new System.EventHandler(this.selectbtn_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(91, 14);
            this.label1.TabIndex = 3;
            this.label1.Text = "延长收货时间：";
            // 
            // delaytimeGroup
            // 
            this.delaytimeGroup.EditValue = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.delaytimeGroup.Location = new System.Drawing.Point(105, 27);
            this.delaytimeGroup.Name = "delaytimeGroup";
            this.delaytimeGroup.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.delaytimeGroup.Properties.Appearance.Options.UseBackColor = true;
            this.delaytimeGroup.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.delaytimeGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(new decimal(new int[] {3, 0, 0, 0}))), "三天"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(new decimal(new int[] {5, 0, 0, 0}))), "五天"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(new decimal(new int[] {7, 0, 0, 0}))), "七天"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(new decimal(new int[] {10, 0, 0, 0}))), "十天")});
            this.delaytimeGroup.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.delaytimeGroup.Size = new System.Drawing.Size(297, 28);
            this.delaytimeGroup.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 73);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(83, 14);
            this.label3.TabIndex = 4;
            this.label3.Text = "短信通知客户:";
            // 
            // smsCheck
            // 
            this.smsCheck.EditValue = true;
            this.smsCheck.Location = new System.Drawing.Point(103, 71);
            this.smsCheck.Name = "smsCheck";
            this.smsCheck.Properties.Caption = "短信通知";
            this.smsCheck.Size = new System.Drawing.Size(75, 19);
            this.smsCheck.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(329, 122);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(230, 122);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // FrmDelayRecTime
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(417, 152);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDelayRecTime";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "延迟收货时间";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.delaytimeGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.smsCheck.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
