namespace LorbeTix.PaiPai
{
    partial class FrmOtherNotice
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
            this.lblOrder = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.cmbTemplate = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtMessageInfo = new DevExpress.XtraEditors.MemoEdit();
            this.lbMessage = new DevExpress.XtraEditors.LabelControl();
            this.btnTemplateCenter = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            this.lblOrder.Location = new System.Drawing.Point(12, 12);
            this.lblOrder.Name = "lblOrder";
            this.labelControl2.Location = new System.Drawing.Point(280, 12);
            this.labelControl2.Text = "使用短信模板";
            this.cmbTemplate.Location = new System.Drawing.Point(360, 9);
            this.cmbTemplate.Name = "cmbTemplate";
            this.cmbTemplate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cmbTemplate.Size = new System.Drawing.Size(120, 21);
            this.cmbTemplate.SelectedIndexChanged += new System.EventHandler(this.cmbTemplate_SelectedIndexChanged);
            this.txtMessageInfo.Location = new System.Drawing.Point(12, 38);
            this.txtMessageInfo.Name = "txtMessageInfo";
            this.txtMessageInfo.Properties.ReadOnly = true;
            this.txtMessageInfo.Size = new System.Drawing.Size(468, 110);
            this.lbMessage.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lbMessage.Location = new System.Drawing.Point(12, 156);
            this.lbMessage.Name = "lbMessage";
            this.btnTemplateCenter.Location = new System.Drawing.Point(12, 182);
            this.btnTemplateCenter.Size = new System.Drawing.Size(75, 23);
            this.btnTemplateCenter.Text = "模板中心";
            this.btnTemplateCenter.Click += new System.EventHandler(this.btnTemplateCenter_Click);
            this.btnOK.Location = new System.Drawing.Point(324, 182);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "发送";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(405, 182);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "关闭";
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(494, 216);
            this.Controls.Add(this.lblOrder);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.cmbTemplate);
            this.Controls.Add(this.txtMessageInfo);
            this.Controls.Add(this.lbMessage);
            this.Controls.Add(this.btnTemplateCenter);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmOtherNotice";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "其他短信通知";
            this.Load += new System.EventHandler(this.FrmOtherNotice_Load);
            this.ResumeLayout(false);
        }
        #endregion

        private DevExpress.XtraEditors.LabelControl lblOrder;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.ComboBoxEdit cmbTemplate;
        private DevExpress.XtraEditors.MemoEdit txtMessageInfo;
        private DevExpress.XtraEditors.LabelControl lbMessage;
        private DevExpress.XtraEditors.SimpleButton btnTemplateCenter;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
