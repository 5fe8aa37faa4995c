/*
 * Shows the table returned by Rules.GetDataTable in a read-only grid that fills the form and
 * allows no added or deleted rows.
 */
using System;
using System.Windows.Forms;
using Garroren.BLL;

namespace LorbeTix
{
    /// <summary>
    /// 省市区默认快递一览表：列出已学习和设置的快递规则（只读）
    /// </summary>
    public class FrmShowRules : BaseForm
    {
        private System.ComponentModel.IContainer components = null;
        private DataGridView dgvRules;

        public FrmShowRules()
        {
            InitializeComponent();
        }

        private void FrmShowRules_Load(object sender, EventArgs e)
        {
            // Binding happens in the Load handler rather than the constructor, so the rules are
            // read when the form is first shown.
            dgvRules.DataSource = new Rules().GetDataTable();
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
            this.dgvRules = new System.Windows.Forms.DataGridView();
            this.SuspendLayout();
            // 
            // dgvRules
            // 
            this.dgvRules.AllowUserToAddRows = false;
            this.dgvRules.AllowUserToDeleteRows = false;
            this.dgvRules.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvRules.Name = "dgvRules";
            this.dgvRules.ReadOnly = true;
            this.dgvRules.TabIndex = 0;
            // 
            // FrmShowRules
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.dgvRules);
            this.Name = "FrmShowRules";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "省市区默认快递一览表";
            this.Load += new System.EventHandler(this.FrmShowRules_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
