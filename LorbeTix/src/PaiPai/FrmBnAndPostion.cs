/*
 * At construction, all ProductPos records are loaded into a two-column grid for editing. On save,
 * the grid is read back into a fresh list and passed to ProductPos.Reset. The public list field
 * holds the rows from the last save attempt, including one that failed. DialogResult becomes OK
 * only when Reset succeeds.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garroren.BLL;
using Garroren.Model;
using LorbeTix.Helper;

namespace LorbeTix.PaiPai
{
    /// <summary>
    /// 商品编码与货位：一行一个编码和货位，保存时整体替换原有数据
    /// </summary>
    public class FrmBnAndPostion : BaseForm
    {
        private ProductPos _productPosBll = new ProductPos();

        /// <summary>
        /// 保存后的编码与货位
        /// </summary>
        public List<ProductPosInfo> list = new List<ProductPosInfo>();

        private System.ComponentModel.IContainer components = null;
        private DataGridView dgvPos;
        private DataGridViewTextBoxColumn colBN;
        private DataGridViewTextBoxColumn colPos;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnCancel;

        public FrmBnAndPostion()
        {
            InitializeComponent();
            // Rows are added as (BN, Pos), matching the cell indexes 0 and 1 read on save.
            foreach (ProductPosInfo info in _productPosBll.GetList())
            {
                dgvPos.Rows.Add(info.BN, info.Pos);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Commits the cell still being edited, so its value is included.
            dgvPos.EndEdit();
            list = new List<ProductPosInfo>();
            foreach (DataGridViewRow row in dgvPos.Rows)
            {
                // Skips the blank placeholder row that the grid shows for adding entries.
                if (row.IsNewRow) continue;
                // Convert.ToString turns an empty (null) cell into "", so Trim does not throw.
                string bn = Convert.ToString(row.Cells[0].Value).Trim();
                string pos = Convert.ToString(row.Cells[1].Value).Trim();
                // Rows without a code are dropped; a blank position is kept. Duplicate codes are
                // passed on as they are.
                if (bn.Length == 0) continue;
                list.Add(new ProductPosInfo() { BN = bn, Pos = pos });
            }
            if (!_productPosBll.Reset(list))
            {
                UIHelper.ShowMessage("保存失败。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // On a modal form, setting DialogResult closes it; on failure the form stays open with
            // its edits intact.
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
            this.dgvPos = new System.Windows.Forms.DataGridView();
            this.colBN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPos = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // dgvPos
            // 
            this.colBN.HeaderText = "商品编码";
            this.colBN.Width = 180;
            this.colPos.HeaderText = "货位";
            this.colPos.Width = 180;
            this.dgvPos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colBN, this.colPos });
            this.dgvPos.Location = new System.Drawing.Point(12, 12);
            this.dgvPos.Name = "dgvPos";
            this.dgvPos.Size = new System.Drawing.Size(420, 300);
            this.dgvPos.TabIndex = 0;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(276, 322);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(357, 322);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmBnAndPostion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 356);
            this.Controls.Add(this.dgvPos);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBnAndPostion";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "商品编码与货位";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
