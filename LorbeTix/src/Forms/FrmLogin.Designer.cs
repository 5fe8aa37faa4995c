namespace LorbeTix.Forms
{
    partial class FrmLogin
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            this.lvShops = new System.Windows.Forms.ListView();
            this.colType = new System.Windows.Forms.ColumnHeader();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colStatus = new System.Windows.Forms.ColumnHeader();
            this.btnAddTaoBao = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddPaiPai = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddQQBuy = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddCustomize = new DevExpress.XtraEditors.SimpleButton();
            this.btnLogin = new DevExpress.XtraEditors.SimpleButton();
            this.btnEnter = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(12, 12);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "请选择店铺，登录后进入淘打：";
            // 
            // lvShops
            // 
            this.lvShops.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.colType, this.colName, this.colStatus });
            this.lvShops.FullRowSelect = true;
            this.lvShops.HideSelection = false;
            this.lvShops.Location = new System.Drawing.Point(12, 36);
            this.lvShops.MultiSelect = false;
            this.lvShops.Name = "lvShops";
            this.lvShops.Size = new System.Drawing.Size(380, 240);
            this.lvShops.TabIndex = 0;
            this.lvShops.View = System.Windows.Forms.View.Details;
            this.lvShops.DoubleClick += new System.EventHandler(this.lvShops_DoubleClick);
            this.colType.Text = "类型";
            this.colType.Width = 110;
            this.colName.Text = "店铺";
            this.colName.Width = 180;
            this.colStatus.Text = "状态";
            this.colStatus.Width = 80;
            // 
            // 添加店铺按钮
            // 
            this.btnAddTaoBao.Location = new System.Drawing.Point(404, 36);
            this.btnAddTaoBao.Size = new System.Drawing.Size(120, 26);
            this.btnAddTaoBao.Name = "btnAddTaoBao";
            this.btnAddTaoBao.Text = "添加淘宝店铺";
            this.btnAddTaoBao.Click += new System.EventHandler(this.btnAddTaoBao_Click);
            this.btnAddPaiPai.Location = new System.Drawing.Point(404, 68);
            this.btnAddPaiPai.Size = new System.Drawing.Size(120, 26);
            this.btnAddPaiPai.Name = "btnAddPaiPai";
            this.btnAddPaiPai.Text = "添加拍拍店铺";
            this.btnAddPaiPai.Click += new System.EventHandler(this.btnAddPaiPai_Click);
            this.btnAddQQBuy.Location = new System.Drawing.Point(404, 100);
            this.btnAddQQBuy.Size = new System.Drawing.Size(120, 26);
            this.btnAddQQBuy.Name = "btnAddQQBuy";
            this.btnAddQQBuy.Text = "添加QQ网购店铺";
            this.btnAddQQBuy.Click += new System.EventHandler(this.btnAddQQBuy_Click);
            this.btnAddCustomize.Location = new System.Drawing.Point(404, 132);
            this.btnAddCustomize.Size = new System.Drawing.Size(120, 26);
            this.btnAddCustomize.Name = "btnAddCustomize";
            this.btnAddCustomize.Text = "添加自定义店铺";
            this.btnAddCustomize.Click += new System.EventHandler(this.btnAddCustomize_Click);
            // 
            // btnLogin
            // 
            this.btnLogin.Location = new System.Drawing.Point(404, 186);
            this.btnLogin.Size = new System.Drawing.Size(120, 26);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Text = "登录店铺";
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // btnEnter
            // 
            this.btnEnter.Location = new System.Drawing.Point(322, 290);
            this.btnEnter.Size = new System.Drawing.Size(96, 28);
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Text = "进入淘打";
            this.btnEnter.Click += new System.EventHandler(this.btnEnter_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(428, 290);
            this.btnCancel.Size = new System.Drawing.Size(96, 28);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "退出";
            // 
            // FrmLogin
            // 
            this.AcceptButton = this.btnEnter;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(536, 330);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lvShops);
            this.Controls.Add(this.btnAddTaoBao);
            this.Controls.Add(this.btnAddPaiPai);
            this.Controls.Add(this.btnAddQQBuy);
            this.Controls.Add(this.btnAddCustomize);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.btnEnter);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLogin";
            this.Text = "淘打 - 店铺登录";
            this.Load += new System.EventHandler(this.FrmLogin_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblTitle;
        private System.Windows.Forms.ListView lvShops;
        private System.Windows.Forms.ColumnHeader colType;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colStatus;
        private DevExpress.XtraEditors.SimpleButton btnAddTaoBao;
        private DevExpress.XtraEditors.SimpleButton btnAddPaiPai;
        private DevExpress.XtraEditors.SimpleButton btnAddQQBuy;
        private DevExpress.XtraEditors.SimpleButton btnAddCustomize;
        private DevExpress.XtraEditors.SimpleButton btnLogin;
        protected DevExpress.XtraEditors.SimpleButton btnEnter;
        protected DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
