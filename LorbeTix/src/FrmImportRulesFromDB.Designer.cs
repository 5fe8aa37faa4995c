namespace LorbeTix
{
    partial class FrmImportRulesFromDB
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.pnlSelFile = new System.Windows.Forms.Panel();
            this.btnOrder = new DevExpress.XtraEditors.SimpleButton();
            this.txtFilePath = new DevExpress.XtraEditors.TextEdit();
            this.lblDeleteStatus = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.pnlSelFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilePath.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(279, 113);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 9;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(105, 113);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "导入";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pnlSelFile
            // 
            this.pnlSelFile.Controls.Add(this.btnOrder);
            this.pnlSelFile.Controls.Add(this.txtFilePath);
            this.pnlSelFile.Controls.Add(this.lblDeleteStatus);
            this.pnlSelFile.Controls.Add(this.labelControl1);
            this.pnlSelFile.Location = new System.Drawing.Point(13, 11);
            this.pnlSelFile.Name = "pnlSelFile";
            this.pnlSelFile.Size = new System.Drawing.Size(432, 96);
            this.pnlSelFile.TabIndex = 10;
            // 
            // btnOrder
            // 
            this.btnOrder.Location = new System.Drawing.Point(368, 35);
            this.btnOrder.Name = "btnOrder";
            this.btnOrder.Size = new System.Drawing.Size(51, 23);
            this.btnOrder.TabIndex = 7;
            this.btnOrder.Text = "浏览...";
            this.btnOrder.Click += new System.EventHandler(this.btnOrder_Click);
            // 
            // txtFilePath
            // 
            this.txtFilePath.Location = new System.Drawing.Point(13, 37);
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.Properties.ReadOnly = true;
            this.txtFilePath.Size = new System.Drawing.Size(349, 21);
            this.txtFilePath.TabIndex = 5;
            // 
            // lblDeleteStatus
            // 
            this.lblDeleteStatus.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblDeleteStatus.Appearance.Options.UseForeColor = true;
            this.lblDeleteStatus.Location = new System.Drawing.Point(14, 65);
            this.lblDeleteStatus.Name = "lblDeleteStatus";
            this.lblDeleteStatus.Size = new System.Drawing.Size(112, 14);
            this.lblDeleteStatus.TabIndex = 6;
            this.lblDeleteStatus.Text = "这里显示导入进度... ";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(14, 17);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(234, 14);
            this.labelControl1.TabIndex = 6;
            this.labelControl1.Text = "请选择旧版本数据库文件(Data\\data)：";
            // 
            // FrmImportRulesFromDB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(458, 146);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pnlSelFile);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmImportRulesFromDB";
            this.Text = "从旧版本数据库导入省市区默认快递规则";
            this.pnlSelFile.ResumeLayout(false);
            this.pnlSelFile.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilePath.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private System.Windows.Forms.Panel pnlSelFile;
        private DevExpress.XtraEditors.SimpleButton btnOrder;
        private DevExpress.XtraEditors.TextEdit txtFilePath;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl lblDeleteStatus;
    }
}
