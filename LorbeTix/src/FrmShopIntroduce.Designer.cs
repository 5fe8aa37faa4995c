namespace LorbeTix
{
    partial class FrmShopIntroduce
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
            this.lblIntro = new DevExpress.XtraEditors.LabelControl();
            this.btnAddTaoBao = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddPaiPai = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            this.lblIntro.Location = new System.Drawing.Point(20, 20);
            this.lblIntro.Name = "lblIntro";
            this.lblIntro.Text = "可以同时管理多个店铺的订单：\r\n\r\n淘宝店铺：用卖家账号登录授权后，即可下载订单、打印快递单和发货。\r\n拍拍店铺：用QQ号登录授权后，即可下载订单、打印快递单和发货。\r\n\r\n请选择要添加的店铺类型：";
            this.btnAddTaoBao.Location = new System.Drawing.Point(20, 130);
            this.btnAddTaoBao.Size = new System.Drawing.Size(110, 25);
            this.btnAddTaoBao.Text = "添加淘宝店铺";
            this.btnAddTaoBao.Click += new System.EventHandler(this.btnAddTaoBao_Click);
            this.btnAddPaiPai.Location = new System.Drawing.Point(140, 130);
            this.btnAddPaiPai.Size = new System.Drawing.Size(110, 25);
            this.btnAddPaiPai.Text = "添加拍拍店铺";
            this.btnAddPaiPai.Click += new System.EventHandler(this.btnAddPaiPai_Click);
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(330, 130);
            this.btnClose.Size = new System.Drawing.Size(75, 25);
            this.btnClose.Text = "关闭";
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(425, 170);
            this.Controls.Add(this.lblIntro);
            this.Controls.Add(this.btnAddTaoBao);
            this.Controls.Add(this.btnAddPaiPai);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmShopIntroduce";
            this.Text = "添加店铺";
            this.ResumeLayout(false);
        }
        #endregion

        private DevExpress.XtraEditors.LabelControl lblIntro;
        private DevExpress.XtraEditors.SimpleButton btnAddTaoBao;
        private DevExpress.XtraEditors.SimpleButton btnAddPaiPai;
        private DevExpress.XtraEditors.SimpleButton btnClose;
    }
}
