namespace LorbeTix.Designer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Drawing.Text;
    using System.Windows.Forms.VisualStyles;

    partial class FrmItemSetting
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.cmbFontSpace = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbFontSize = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.picRight = new DevExpress.XtraEditors.PictureEdit();
            this.picCenter = new DevExpress.XtraEditors.PictureEdit();
            this.picLeft = new DevExpress.XtraEditors.PictureEdit();
            this.picItalic = new DevExpress.XtraEditors.PictureEdit();
            this.picUnderLine = new DevExpress.XtraEditors.PictureEdit();
            this.picBold = new DevExpress.XtraEditors.PictureEdit();
            this.txtHeight = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtWidth = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.fontFamily = new DevExpress.XtraEditors.FontEdit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFontSpace.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFontSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picRight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCenter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLeft.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picItalic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picUnderLine.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBold.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fontFamily.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbFontSpace
            // 
            this.cmbFontSpace.Location = new System.Drawing.Point(306, 53);
            this.cmbFontSpace.Name = "cmbFontSpace";
            this.cmbFontSpace.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbFontSpace.Properties.DropDownRows = 10;
            this.cmbFontSpace.Properties.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "6",
            "8",
            "10",
            "12",
            "14",
            "16",
            "18",
            "20",
            "22",
            "24",
            "26",
            "28",
            "30"});
            this.cmbFontSpace.Size = new System.Drawing.Size(52, 21);
            this.cmbFontSpace.TabIndex = 41;
            // 
            // cmbFontSize
            // 
            this.cmbFontSize.Location = new System.Drawing.Point(213, 53);
            this.cmbFontSize.Name = "cmbFontSize";
            this.cmbFontSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbFontSize.Properties.DropDownRows = 10;
            this.cmbFontSize.Properties.Items.AddRange(new object[] {
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "14",
            "15",
            "16",
            "18",
            "20",
            "22",
            "24",
            "26",
            "28",
            "36",
            "42",
            "48",
            "72"});
            this.cmbFontSize.Size = new System.Drawing.Size(52, 21);
            this.cmbFontSize.TabIndex = 41;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(208, 96);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(53, 23);
            this.btnCancel.TabIndex = 40;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(115, 96);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(53, 23);
            this.btnOK.TabIndex = 40;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // picRight
            // 
            this.picRight.EditValue = global::LorbeTix.Properties.Resources.justifyright;
            this.picRight.Location = new System.Drawing.Point(136, 52);
            this.picRight.Name = "picRight";
            this.picRight.Properties.AllowFocused = false;
            this.picRight.Properties.ReadOnly = true;
            this.picRight.Properties.ShowMenu = false;
            this.picRight.Size = new System.Drawing.Size(22, 22);
            this.picRight.TabIndex = 39;
            this.picRight.Click += new System.EventHandler(this.pictureEdit_Click);
            // 
            // picCenter
            // 
            this.picCenter.EditValue = global::LorbeTix.Properties.Resources.justifycenter;
            this.picCenter.Location = new System.Drawing.Point(113, 52);
            this.picCenter.Name = "picCenter";
            this.picCenter.Properties.AllowFocused = false;
            this.picCenter.Properties.ReadOnly = true;
            this.picCenter.Properties.ShowMenu = false;
            this.picCenter.Size = new System.Drawing.Size(22, 22);
            this.picCenter.TabIndex = 39;
            this.picCenter.Click += new System.EventHandler(this.pictureEdit_Click);
            // 
            // picLeft
            // 
            this.picLeft.EditValue = global::LorbeTix.Properties.Resources.justifyleft;
            this.picLeft.Location = new System.Drawing.Point(90, 52);
            this.picLeft.Name = "picLeft";
            this.picLeft.Properties.AllowFocused = false;
            this.picLeft.Properties.ReadOnly = true;
            this.picLeft.Properties.ShowMenu = false;
            this.picLeft.Size = new System.Drawing.Size(22, 22);
            this.picLeft.TabIndex = 39;
            this.picLeft.Click += new System.EventHandler(this.pictureEdit_Click);
            // 
            // picItalic
            // 
            this.picItalic.EditValue = global::LorbeTix.Properties.Resources.italic;
            this.picItalic.Location = new System.Drawing.Point(62, 52);
            this.picItalic.Name = "picItalic";
            this.picItalic.Properties.AllowFocused = false;
            this.picItalic.Properties.ReadOnly = true;
            this.picItalic.Properties.ShowMenu = false;
            this.picItalic.Size = new System.Drawing.Size(22, 22);
            this.picItalic.TabIndex = 39;
            this.picItalic.Click += new System.EventHandler(this.pictureEdit_Click);
            // 
            // picUnderLine
            // 
            this.picUnderLine.EditValue = global::LorbeTix.Properties.Resources.underline;
            this.picUnderLine.Location = new System.Drawing.Point(39, 52);
            this.picUnderLine.Name = "picUnderLine";
            this.picUnderLine.Properties.AllowFocused = false;
            this.picUnderLine.Properties.ReadOnly = true;
            this.picUnderLine.Properties.ShowMenu = false;
            this.picUnderLine.Size = new System.Drawing.Size(22, 22);
            this.picUnderLine.TabIndex = 39;
            this.picUnderLine.Click += new System.EventHandler(this.pictureEdit_Click);
            // 
            // picBold
            // 
            this.picBold.EditValue = global::LorbeTix.Properties.Resources.bold;
            this.picBold.Location = new System.Drawing.Point(16, 52);
            this.picBold.Name = "picBold";
            this.picBold.Properties.AllowFocused = false;
            this.picBold.Properties.ReadOnly = true;
            this.picBold.Properties.ShowMenu = false;
            this.picBold.Size = new System.Drawing.Size(22, 22);
            this.picBold.TabIndex = 39;
            this.picBold.Click += new System.EventHandler(this.pictureEdit_Click);
            // 
            // txtHeight
            // 
            this.txtHeight.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.txtHeight.Location = new System.Drawing.Point(107, 18);
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.txtHeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtHeight.Properties.IsFloatValue = false;
            this.txtHeight.Properties.Mask.EditMask = "N00";
            this.txtHeight.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.txtHeight.Properties.MinValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.txtHeight.Size = new System.Drawing.Size(52, 21);
            this.txtHeight.TabIndex = 37;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(92, 21);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(12, 14);
            this.labelControl2.TabIndex = 36;
            this.labelControl2.Text = "高";
            // 
            // txtWidth
            // 
            this.txtWidth.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.txtWidth.Location = new System.Drawing.Point(31, 18);
            this.txtWidth.Name = "txtWidth";
            this.txtWidth.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.txtWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtWidth.Properties.IsFloatValue = false;
            this.txtWidth.Properties.Mask.EditMask = "N00";
            this.txtWidth.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.txtWidth.Properties.MinValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.txtWidth.Size = new System.Drawing.Size(52, 21);
            this.txtWidth.TabIndex = 38;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(276, 56);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(24, 14);
            this.labelControl5.TabIndex = 35;
            this.labelControl5.Text = "间距";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(184, 56);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(24, 14);
            this.labelControl4.TabIndex = 35;
            this.labelControl4.Text = "大小";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(184, 21);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(24, 14);
            this.labelControl3.TabIndex = 35;
            this.labelControl3.Text = "字体";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(16, 21);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(12, 14);
            this.labelControl1.TabIndex = 35;
            this.labelControl1.Text = "宽";
            // 
            // fontFamily
            // 
            this.fontFamily.Location = new System.Drawing.Point(213, 18);
            this.fontFamily.Name = "fontFamily";
            this.fontFamily.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.fontFamily.Properties.DropDownRows = 15;
            this.fontFamily.Size = new System.Drawing.Size(145, 21);
            this.fontFamily.TabIndex = 0;
            // 
            // FrmItemSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(377, 134);
            this.Controls.Add(this.cmbFontSpace);
            this.Controls.Add(this.cmbFontSize);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.picRight);
            this.Controls.Add(this.picCenter);
            this.Controls.Add(this.picLeft);
            this.Controls.Add(this.picItalic);
            this.Controls.Add(this.picUnderLine);
            this.Controls.Add(this.picBold);
            this.Controls.Add(this.txtHeight);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.txtWidth);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.fontFamily);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmItemSetting";
            this.Text = "编辑打印项";
            ((System.ComponentModel.ISupportInitialize)(this.cmbFontSpace.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFontSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picRight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCenter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLeft.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picItalic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picUnderLine.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBold.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fontFamily.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.FontEdit fontFamily;
        private DevExpress.XtraEditors.SpinEdit txtHeight;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SpinEdit txtWidth;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.PictureEdit picBold;
        private DevExpress.XtraEditors.PictureEdit picUnderLine;
        private DevExpress.XtraEditors.PictureEdit picItalic;
        private DevExpress.XtraEditors.PictureEdit picLeft;
        private DevExpress.XtraEditors.PictureEdit picCenter;
        private DevExpress.XtraEditors.PictureEdit picRight;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.ComboBoxEdit cmbFontSize;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.ComboBoxEdit cmbFontSpace;
        private List<Controls.LabelItem> _labelItems;
    }
}
