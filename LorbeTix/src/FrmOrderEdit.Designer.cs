namespace LorbeTix
{
    partial class FrmOrderEdit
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
            this.txtReceiverName = new DevExpress.XtraEditors.TextEdit();
            this.txtReceiverMobile = new DevExpress.XtraEditors.TextEdit();
            this.txtReceiverPhone = new DevExpress.XtraEditors.TextEdit();
            this.txtReceiverZip = new DevExpress.XtraEditors.TextEdit();
            this.txtReceiverState = new DevExpress.XtraEditors.TextEdit();
            this.txtReceiverCity = new DevExpress.XtraEditors.TextEdit();
            this.txtReceiverDistrict = new DevExpress.XtraEditors.TextEdit();
            this.txtReceiverAddress = new DevExpress.XtraEditors.TextEdit();
            this.txtGoods = new DevExpress.XtraEditors.MemoEdit();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            string[] captions = { "收货人：", "手机：", "电话：", "邮编：", "省份：", "城市：", "区县：", "地址：" };
            DevExpress.XtraEditors.TextEdit[] edits = { this.txtReceiverName, this.txtReceiverMobile, this.txtReceiverPhone, this.txtReceiverZip,
                this.txtReceiverState, this.txtReceiverCity, this.txtReceiverDistrict, this.txtReceiverAddress };
            for (int i = 0; i < edits.Length; i++)
            {
                DevExpress.XtraEditors.LabelControl label = new DevExpress.XtraEditors.LabelControl();
                label.Location = new System.Drawing.Point(15, 15 + i * 28);
                label.Text = captions[i];
                edits[i].Location = new System.Drawing.Point(80, 12 + i * 28);
                edits[i].Size = new System.Drawing.Size(i == 7 ? 400 : 200, 21);
                this.Controls.Add(label);
                this.Controls.Add(edits[i]);
            }
            this.txtGoods.Location = new System.Drawing.Point(15, 240);
            this.txtGoods.Name = "txtGoods";
            this.txtGoods.Properties.ReadOnly = true;
            this.txtGoods.Size = new System.Drawing.Size(465, 90);
            this.btnSave.Location = new System.Drawing.Point(324, 340);
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(405, 340);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "取消";
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(495, 375);
            this.Controls.Add(this.txtGoods);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmOrderEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
        #endregion

        private DevExpress.XtraEditors.TextEdit txtReceiverName;
        private DevExpress.XtraEditors.TextEdit txtReceiverMobile;
        private DevExpress.XtraEditors.TextEdit txtReceiverPhone;
        private DevExpress.XtraEditors.TextEdit txtReceiverZip;
        private DevExpress.XtraEditors.TextEdit txtReceiverState;
        private DevExpress.XtraEditors.TextEdit txtReceiverCity;
        private DevExpress.XtraEditors.TextEdit txtReceiverDistrict;
        private DevExpress.XtraEditors.TextEdit txtReceiverAddress;
        private DevExpress.XtraEditors.MemoEdit txtGoods;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
