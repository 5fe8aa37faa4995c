/*
 * A borderless popup lets the user edit a space-separated list of filter keywords. The caller sets
 * FilterWords before showing the form, and Load copies any non-empty value into the memo box. OK
 * stores the trimmed memo text back into FilterWords and sets DialogResult to OK. Cancel only
 * closes, so FilterWords keeps its earlier value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Garroren.BLL;
using Garroren.Model;

namespace LorbeTix {
    public class FrmKeyWordsSetting : BaseForm {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.MemoEdit memoEdit1;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancle;
        private DevExpress.XtraEditors.PanelControl panelControl1;

        /// <summary>
        /// Point.Empty means no position was requested, so an explicit (0,0) location is treated
        /// the same way and the designer position is kept.
        /// </summary>
        private Point _location = Point.Empty;

        public FrmKeyWordsSetting() {
            InitializeComponent();
        }

        public FrmKeyWordsSetting(Point location)
            : this() {
            this._location = location;
        }

        public string FilterWords {
            get;
            set;
        }

        #region 按钮事件
        private void btnCancle_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e) {
            // Trimming only affects the ends, so "a  b " becomes "a  b" and inner spacing is
            // preserved.
            FilterWords = this.memoEdit1.Text.Trim();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
        #endregion

        private void FrmKeyWordsSetting_Load(object sender, EventArgs e) {
            if (!string.IsNullOrEmpty(FilterWords)) {
                this.memoEdit1.Text = this.FilterWords;
            }
            // The form is clamped against the primary screen's working area only on the right and
            // bottom edges.
            if (this._location != Point.Empty) {
                this.Location = this._location;

                // For example, with a working-area right of 1920 and a width of 339, a location X
                // of 1800 gives Right 2139, so Left becomes 1581.
                if (this.Right > Screen.PrimaryScreen.WorkingArea.Right) {
                    this.Left = Screen.PrimaryScreen.WorkingArea.Right - this.Width;
                }
                if (this.Bottom > Screen.PrimaryScreen.WorkingArea.Bottom) {
                    this.Top = Screen.PrimaryScreen.WorkingArea.Bottom - this.Height;
                }
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancle = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl1.Location = new System.Drawing.Point(17, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(262, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "输入需要过滤的关键字或者符号(多个以空格隔开)";
            // 
            // memoEdit1
            // 
            this.memoEdit1.Location = new System.Drawing.Point(17, 37);
            this.memoEdit1.Name = "memoEdit1";
            this.memoEdit1.Properties.MaxLength = 255;
            this.memoEdit1.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoEdit1.Size = new System.Drawing.Size(305, 96);
            this.memoEdit1.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(210, 141);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(53, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancle
            // 
            this.btnCancle.Location = new System.Drawing.Point(273, 141);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(53, 23);
            this.btnCancle.TabIndex = 4;
            this.btnCancle.Text = "取消";
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.btnCancle);
            this.panelControl1.Controls.Add(this.memoEdit1);
            this.panelControl1.Controls.Add(this.btnOK);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(339, 174);
            this.panelControl1.TabIndex = 5;
            // 
            // FrmKeyWordsSetting
            // 
            this.Appearance.ForeColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(339, 174);
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmKeyWordsSetting";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FrmKeyWordsSetting";
            this.Load += new System.EventHandler(this.FrmKeyWordsSetting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
