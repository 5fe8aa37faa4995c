namespace LorbeTix
{
    partial class TBTemplateConvert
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TBTemplateConvert));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtFile = new DevExpress.XtraEditors.TextEdit();
            this.mibtnSelect = new DevExpress.XtraEditors.SimpleButton();
            this.mibtnImport = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtFile.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 23);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(96, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "选择导入文件夹：";
            // 
            // txtFile
            // 
            this.txtFile.Location = new System.Drawing.Point(114, 20);
            this.txtFile.Name = "txtFile";
            this.txtFile.Size = new System.Drawing.Size(292, 21);
            this.txtFile.TabIndex = 1;
            this.txtFile.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFile_KeyPress);
            // 
            // mibtnSelect
            // 
            this.mibtnSelect.Location = new System.Drawing.Point(409, 19);
            this.mibtnSelect.Name = "mibtnSelect";
            this.mibtnSelect.Size = new System.Drawing.Size(27, 23);
            this.mibtnSelect.TabIndex = 2;
            this.mibtnSelect.Text = "...";
            this.mibtnSelect.Click += new System.EventHandler(this.mibtnSelect_Click);
            // 
            // mibtnImport
            // 
            this.mibtnImport.Location = new System.Drawing.Point(361, 62);
            this.mibtnImport.Name = "mibtnImport";
            this.mibtnImport.Size = new System.Drawing.Size(75, 23);
            this.mibtnImport.TabIndex = 3;
            this.mibtnImport.Text = "导入";
            this.mibtnImport.Click += new System.EventHandler(this.mibtnImport_Click);
            // 
            // TBTemplateConvert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(447, 92);
            this.Controls.Add(this.mibtnImport);
            this.Controls.Add(this.mibtnSelect);
            this.Controls.Add(this.txtFile);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TBTemplateConvert";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "淘宝模板导入";
            ((System.ComponentModel.ISupportInitialize)(this.txtFile.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtFile;
        private DevExpress.XtraEditors.SimpleButton mibtnSelect;
        private DevExpress.XtraEditors.SimpleButton mibtnImport;
        private System.Windows.Forms.FolderBrowserDialog dialog;
    }
}
