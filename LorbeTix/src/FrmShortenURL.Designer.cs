namespace LorbeTix
{
    partial class FrmShortenURL
    {
        private System.ComponentModel.IContainer components = null;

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
            this.txtLongURL = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtShortURL = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.btnShorten = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnCopy = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtLongURL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShortURL.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtLongURL
            // 
            this.txtLongURL.Location = new System.Drawing.Point(13, 35);
            this.txtLongURL.Name = "txtLongURL";
            this.txtLongURL.Size = new System.Drawing.Size(351, 21);
            this.txtLongURL.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(13, 15);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(96, 14);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "输入您的长网址：";
            // 
            // txtShortURL
            // 
            this.txtShortURL.Location = new System.Drawing.Point(13, 88);
            this.txtShortURL.Name = "txtShortURL";
            this.txtShortURL.Size = new System.Drawing.Size(296, 21);
            this.txtShortURL.TabIndex = 1;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(13, 68);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(96, 14);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "获取谷歌短网址：";
            // 
            // btnShorten
            // 
            this.btnShorten.Location = new System.Drawing.Point(217, 131);
            this.btnShorten.Name = "btnShorten";
            this.btnShorten.Size = new System.Drawing.Size(86, 23);
            this.btnShorten.TabIndex = 2;
            this.btnShorten.Text = "获取短网址";
            this.btnShorten.Click += new System.EventHandler(this.txtShorten_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(73, 131);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(86, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.Location = new System.Drawing.Point(313, 87);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(51, 23);
            this.btnCopy.TabIndex = 3;
            this.btnCopy.Text = "复制";
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // FrmShortenURL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(377, 168);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnShorten);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.txtShortURL);
            this.Controls.Add(this.txtLongURL);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmShortenURL";
            this.Text = "获取谷歌短网址";
            ((System.ComponentModel.ISupportInitialize)(this.txtLongURL.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShortURL.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.TextEdit txtLongURL;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtShortURL;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton btnShorten;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.SimpleButton btnCopy;
    }
}
