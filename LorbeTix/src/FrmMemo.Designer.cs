namespace LorbeTix.PaiPai
{
    partial class FrmMemo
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
            this.lblCount = new DevExpress.XtraEditors.LabelControl();
            this.lblFlag = new DevExpress.XtraEditors.LabelControl();
            this.cmbFlag = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblMemo = new DevExpress.XtraEditors.LabelControl();
            this.txtMemo = new DevExpress.XtraEditors.MemoEdit();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            this.lblCount.Location = new System.Drawing.Point(15, 12);
            this.lblCount.Name = "lblCount";
            this.lblFlag.Location = new System.Drawing.Point(15, 40);
            this.lblFlag.Text = "旗标：";
            this.cmbFlag.Location = new System.Drawing.Point(60, 37);
            this.cmbFlag.Name = "cmbFlag";
            this.cmbFlag.Properties.Items.AddRange(new object[] { "不修改", "无旗标", "红旗", "黄旗", "绿旗", "蓝旗", "紫旗" });
            this.cmbFlag.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbFlag.Size = new System.Drawing.Size(120, 21);
            this.lblMemo.Location = new System.Drawing.Point(15, 70);
            this.lblMemo.Text = "备注：（多个订单时留空表示不修改）";
            this.txtMemo.Location = new System.Drawing.Point(15, 90);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(400, 100);
            this.btnSave.Location = new System.Drawing.Point(259, 200);
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(340, 200);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "关闭";
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(430, 234);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.lblFlag);
            this.Controls.Add(this.cmbFlag);
            this.Controls.Add(this.lblMemo);
            this.Controls.Add(this.txtMemo);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMemo";
            this.Text = "保存旗标和备注";
            this.ResumeLayout(false);
        }
        #endregion

        private DevExpress.XtraEditors.LabelControl lblCount;
        private DevExpress.XtraEditors.LabelControl lblFlag;
        private DevExpress.XtraEditors.ComboBoxEdit cmbFlag;
        private DevExpress.XtraEditors.LabelControl lblMemo;
        private DevExpress.XtraEditors.MemoEdit txtMemo;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
