namespace LorbeTix
{
    partial class FrmRegion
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
            this.tvRegion = new System.Windows.Forms.TreeView();
            this.lblName = new DevExpress.XtraEditors.LabelControl();
            this.txtName = new DevExpress.XtraEditors.TextEdit();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.btnRename = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            this.tvRegion.HideSelection = false;
            this.tvRegion.Location = new System.Drawing.Point(12, 12);
            this.tvRegion.Name = "tvRegion";
            this.tvRegion.Size = new System.Drawing.Size(220, 300);
            this.tvRegion.TabIndex = 0;
            this.tvRegion.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvRegion_AfterSelect);
            this.lblName.Location = new System.Drawing.Point(248, 15);
            this.lblName.Name = "lblName";
            this.lblName.Text = "地区名称：";
            this.txtName.Location = new System.Drawing.Point(248, 35);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(150, 21);
            this.txtName.TabIndex = 1;
            this.btnAdd.Location = new System.Drawing.Point(248, 70);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "添加下级";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.btnRename.Location = new System.Drawing.Point(248, 100);
            this.btnRename.Name = "btnRename";
            this.btnRename.Size = new System.Drawing.Size(75, 23);
            this.btnRename.TabIndex = 3;
            this.btnRename.Text = "重命名";
            this.btnRename.Click += new System.EventHandler(this.btnRename_Click);
            this.btnDelete.Location = new System.Drawing.Point(248, 130);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 4;
            this.btnDelete.Text = "删除";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.btnClose.Location = new System.Drawing.Point(248, 289);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.ClientSize = new System.Drawing.Size(412, 326);
            this.Controls.Add(this.tvRegion);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnRename);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRegion";
            this.Text = "省市区设置";
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.TreeView tvRegion;
        private DevExpress.XtraEditors.LabelControl lblName;
        private DevExpress.XtraEditors.TextEdit txtName;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.SimpleButton btnRename;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnClose;
    }
}
