/*
 * Edits the paper width, height, left margin and top margin of a delivery bill setting object that
 * the caller passes in. The constructor parses the object's string fields into four spin boxes and
 * falls back to defaults when a field does not parse. OK writes the four values back onto the same
 * object as strings and sets DialogResult to OK. Cancel leaves the object unchanged. Nothing in
 * this form persists the object, so the caller acts on it after OK.
 */
using System;
using System.Windows.Forms;
using Garroren.Model;
using LorbeTix.Data;

namespace LorbeTix
{
    /// <summary>
    /// 自定义发货单纸张：宽、高和左、上边距（厘米），写入传入的发货单设置，由发货单设置窗口保存
    /// </summary>
    public class FrmCustomize : BaseForm
    {
        /// <summary>
        /// The caller's own object, edited in place: after OK the caller sees the new strings
        /// without any copy being returned.
        /// </summary>
        private DeliveryBillSettingInfo _settingInfo;

        private System.ComponentModel.IContainer components = null;
        private NumericUpDown numWidth;
        private NumericUpDown numHeight;
        private NumericUpDown numLeft;
        private NumericUpDown numTop;
        private DevExpress.XtraEditors.LabelControl lblWidth;
        private DevExpress.XtraEditors.LabelControl lblHeight;
        private DevExpress.XtraEditors.LabelControl lblLeft;
        private DevExpress.XtraEditors.LabelControl lblTop;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;

        public FrmCustomize(DeliveryBillSettingInfo settingInfo, LoginInfo loginInfo)
        {
            InitializeComponent();
            _settingInfo = settingInfo;
            this.Text = string.Format("自定义纸张 - {0}", loginInfo.ShopName);
            // Empty or unparseable strings fall back to defaults: a null PageWidth gives 21, and a
            // PageHeight of "abc" gives 29.7. Both margins fall back to 0.
            numWidth.Value = ToDecimal(settingInfo.PageWidth, 21m);
            numHeight.Value = ToDecimal(settingInfo.PageHeight, 29.7m);
            numLeft.Value = ToDecimal(settingInfo.MarginLeft, 0m);
            numTop.Value = ToDecimal(settingInfo.MarginTop, 0m);
        }

        /// <summary>
        /// TryParse returns false for null and for text that is not a number in the current
        /// culture, so defaultValue covers both cases.
        /// </summary>
        private static decimal ToDecimal(string value, decimal defaultValue)
        {
            decimal d;
            return decimal.TryParse(value, out d) ? d : defaultValue;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Written with the current culture, the same culture ToDecimal parses with, so the
            // strings read back the same way the next time the form opens.
            _settingInfo.PageWidth = numWidth.Value.ToString();
            _settingInfo.PageHeight = numHeight.Value.ToString();
            _settingInfo.MarginLeft = numLeft.Value.ToString();
            _settingInfo.MarginTop = numTop.Value.ToString();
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

        /// <summary>
        /// Every spin box gets two decimals and a 0.1 step at the fixed x of 110. Minimum stays at
        /// its default of 0, so each box accepts values from 0 up to max.
        /// </summary>
        private NumericUpDown NewNumber(int y, decimal max, string name)
        {
            NumericUpDown num = new NumericUpDown();
            num.DecimalPlaces = 2;
            num.Increment = 0.1m;
            num.Maximum = max;
            num.Location = new System.Drawing.Point(110, y);
            num.Name = name;
            num.Size = new System.Drawing.Size(100, 21);
            return num;
        }

        private DevExpress.XtraEditors.LabelControl NewLabel(int y, string text)
        {
            DevExpress.XtraEditors.LabelControl lbl = new DevExpress.XtraEditors.LabelControl();
            // Shifted 3 px below the row's y so the label text lines up with the spin box placed
            // at the same y.
            lbl.Location = new System.Drawing.Point(20, y + 3);
            lbl.Text = text;
            return lbl;
        }

        /// <summary>
        /// Rows are 30 px apart at y 16, 46, 76 and 106. Width and height allow up to 100, while
        /// the margins allow up to 10.
        /// </summary>
        private void InitializeComponent()
        {
            this.numWidth = NewNumber(16, 100m, "numWidth");
            this.numHeight = NewNumber(46, 100m, "numHeight");
            this.numLeft = NewNumber(76, 10m, "numLeft");
            this.numTop = NewNumber(106, 10m, "numTop");
            this.lblWidth = NewLabel(16, "纸张宽(cm)：");
            this.lblHeight = NewLabel(46, "纸张高(cm)：");
            this.lblLeft = NewLabel(76, "左边距(cm)：");
            this.lblTop = NewLabel(106, "上边距(cm)：");
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(54, 144);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(135, 144);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmCustomize
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(232, 182);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lblWidth, this.numWidth, this.lblHeight, this.numHeight, this.lblLeft, this.numLeft,
            this.lblTop, this.numTop, this.btnOK, this.btnCancel});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCustomize";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
