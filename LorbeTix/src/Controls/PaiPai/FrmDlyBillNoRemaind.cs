/*
 * Dialog that offers six fixed suggestion modes in a drop-down list and preselects the mode passed
 * in. On OK it stores the chosen text in newDlyWay, which the caller reads after ShowDialog
 * returns OK.
 */
using System;
using System.Windows.Forms;

namespace LorbeTix.Controls.PaiPai
{
    /// <summary>
    /// 快递单号联想：为选中的多个订单选择单号联想方式，默认为当前的联想方式
    /// </summary>
    public class FrmDlyBillNoRemaind : BaseForm
    {
        /// <summary>
        /// 选择的联想方式
        /// </summary>
        public string newDlyWay;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl lblWay;
        private ComboBox cmbWay;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;

        public FrmDlyBillNoRemaind(string dlyWay)
        {
            InitializeComponent();
            cmbWay.Items.AddRange(new object[] { "顺序联想", "顺序联想(右)", "倒序联想", "EMS", "宅急送", "顺丰速运" });
            cmbWay.SelectedItem = dlyWay;
            // Setting SelectedItem to null or to a string not in the list leaves the index at -1,
            // so the first mode is chosen instead.
            if (cmbWay.SelectedIndex < 0) cmbWay.SelectedIndex = 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // newDlyWay is written only here, so after Cancel it keeps its previous value, which
            // is null on a new form.
            newDlyWay = cmbWay.SelectedItem as string;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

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
            this.lblWay = new DevExpress.XtraEditors.LabelControl();
            this.cmbWay = new System.Windows.Forms.ComboBox();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblWay
            // 
            this.lblWay.Location = new System.Drawing.Point(16, 19);
            this.lblWay.Name = "lblWay";
            this.lblWay.Text = "联想方式：";
            // 
            // cmbWay
            // 
            this.cmbWay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWay.Location = new System.Drawing.Point(90, 16);
            this.cmbWay.Name = "cmbWay";
            this.cmbWay.Size = new System.Drawing.Size(160, 22);
            this.cmbWay.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(94, 52);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "联想";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(175, 52);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmDlyBillNoRemaind
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(266, 88);
            this.Controls.Add(this.lblWay);
            this.Controls.Add(this.cmbWay);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDlyBillNoRemaind";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "快递单号联想";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
