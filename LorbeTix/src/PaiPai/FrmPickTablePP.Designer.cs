using System.Collections.Generic;
using Garroren.BLL;
using Garroren.Model;

namespace LorbeTix.PaiPai
{
    partial class FrmPickTablePP
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SimpleButton btnExportExcel;
        private DevExpress.XtraEditors.TextEdit txtNum;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.RadioGroup radioGroup1;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraEditors.CheckEdit chkSellerMemo;
        private DevExpress.XtraEditors.CheckEdit checkBN;
        private DevExpress.XtraEditors.CheckEdit checkBox;
        private DevExpress.XtraEditors.CheckEdit checkCount;
        private DevExpress.XtraEditors.CheckEdit checkAtt;
        private DevExpress.XtraEditors.CheckEdit checkAllCount;
        private DevExpress.XtraEditors.CheckEdit checkName;
        private DevExpress.XtraEditors.CheckEdit checkMessage;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.CheckEdit checkPos;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private System.Windows.Forms.GroupBox groupBox3;
        private DevExpress.XtraEditors.SimpleButton btnProductPos;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private System.Windows.Forms.GroupBox groupBox4;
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
        #region Windows 窗体设计器生成的代码
        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnProductPos = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkPos = new DevExpress.XtraEditors.CheckEdit();
            this.checkMessage = new DevExpress.XtraEditors.CheckEdit();
            this.checkBox = new DevExpress.XtraEditors.CheckEdit();
            this.checkCount = new DevExpress.XtraEditors.CheckEdit();
            this.checkAtt = new DevExpress.XtraEditors.CheckEdit();
            this.checkAllCount = new DevExpress.XtraEditors.CheckEdit();
            this.checkName = new DevExpress.XtraEditors.CheckEdit();
            this.checkBN = new DevExpress.XtraEditors.CheckEdit();
            this.chkSellerMemo = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioGroup1 = new DevExpress.XtraEditors.RadioGroup();
            this.txtNum = new DevExpress.XtraEditors.TextEdit();
            this.btnExportExcel = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkPos.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkMessage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAtt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAllCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSellerMemo.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNum.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.pictureEdit1);
            this.groupBox4.Location = new System.Drawing.Point(389, 15);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(213, 307);
            this.groupBox4.TabIndex = 13;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "多格子分组方法示意图";
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureEdit1.EditValue = global::LorbeTix.Properties.Resources.配货单示意图;
            this.pictureEdit1.Location = new System.Drawing.Point(3, 18);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.AllowFocused = false;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
            this.pictureEdit1.Size = new System.Drawing.Size(207, 286);
            this.pictureEdit1.TabIndex = 10;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(256, 68);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(127, 14);
            this.labelControl6.TabIndex = 12;
            this.labelControl6.Text = "超过最大格子数自动为1";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnProductPos);
            this.groupBox3.Location = new System.Drawing.Point(27, 166);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(350, 51);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "货号货位关系";
            // 
            // btnProductPos
            // 
            this.btnProductPos.Location = new System.Drawing.Point(221, 21);
            this.btnProductPos.Name = "btnProductPos";
            this.btnProductPos.Size = new System.Drawing.Size(123, 23);
            this.btnProductPos.TabIndex = 0;
            this.btnProductPos.Text = "更新货号货位对应...";
            this.btnProductPos.Click += new System.EventHandler(this.btnProductPos_Click);
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(27, 348);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(232, 14);
            this.labelControl5.TabIndex = 9;
            this.labelControl5.Text = "为了方便维护，请导出到Excel中再进行打印";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(27, 328);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(36, 14);
            this.labelControl4.TabIndex = 8;
            this.labelControl4.Text = "提示：";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(524, 355);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkPos);
            this.groupBox2.Controls.Add(this.checkMessage);
            this.groupBox2.Controls.Add(this.checkBox);
            this.groupBox2.Controls.Add(this.checkCount);
            this.groupBox2.Controls.Add(this.checkAtt);
            this.groupBox2.Controls.Add(this.checkAllCount);
            this.groupBox2.Controls.Add(this.checkName);
            this.groupBox2.Controls.Add(this.checkBN);
            this.groupBox2.Controls.Add(this.chkSellerMemo);
            this.groupBox2.Location = new System.Drawing.Point(27, 223);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(350, 99);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "导出数据列";
            // 
            // checkPos
            // 
            this.checkPos.EditValue = true;
            this.checkPos.Location = new System.Drawing.Point(132, 21);
            this.checkPos.Name = "checkPos";
            this.checkPos.Properties.Caption = "货位";
            this.checkPos.Size = new System.Drawing.Size(65, 19);
            this.checkPos.TabIndex = 1;
            this.checkPos.Tag = "MerchandisePos";
            // 
            // checkMessage
            // 
            this.checkMessage.EditValue = true;
            this.checkMessage.Location = new System.Drawing.Point(249, 71);
            this.checkMessage.Name = "checkMessage";
            this.checkMessage.Properties.Caption = "买家留言";
            this.checkMessage.Size = new System.Drawing.Size(69, 19);
            this.checkMessage.TabIndex = 8;
            this.checkMessage.Tag = "Message";
            // 
            // checkBox
            // 
            this.checkBox.EditValue = true;
            this.checkBox.Location = new System.Drawing.Point(10, 71);
            this.checkBox.Name = "checkBox";
            this.checkBox.Properties.Caption = "格子号";
            this.checkBox.Size = new System.Drawing.Size(65, 19);
            this.checkBox.TabIndex = 6;
            this.checkBox.Tag = "Box";
            // 
            // checkCount
            // 
            this.checkCount.EditValue = true;
            this.checkCount.Location = new System.Drawing.Point(249, 46);
            this.checkCount.Name = "checkCount";
            this.checkCount.Properties.Caption = "数量";
            this.checkCount.Size = new System.Drawing.Size(65, 19);
            this.checkCount.TabIndex = 5;
            this.checkCount.Tag = "Count";
            // 
            // checkAtt
            // 
            this.checkAtt.EditValue = true;
            this.checkAtt.Location = new System.Drawing.Point(132, 46);
            this.checkAtt.Name = "checkAtt";
            this.checkAtt.Properties.Caption = "商品规格";
            this.checkAtt.Size = new System.Drawing.Size(69, 19);
            this.checkAtt.TabIndex = 4;
            this.checkAtt.Tag = "MerchandiseAtt";
            // 
            // checkAllCount
            // 
            this.checkAllCount.EditValue = true;
            this.checkAllCount.Location = new System.Drawing.Point(10, 46);
            this.checkAllCount.Name = "checkAllCount";
            this.checkAllCount.Properties.Caption = "商品总数";
            this.checkAllCount.Size = new System.Drawing.Size(73, 19);
            this.checkAllCount.TabIndex = 3;
            this.checkAllCount.Tag = "AllCount";
            // 
            // checkName
            // 
            this.checkName.EditValue = true;
            this.checkName.Location = new System.Drawing.Point(249, 21);
            this.checkName.Name = "checkName";
            this.checkName.Properties.Caption = "商品名称";
            this.checkName.Size = new System.Drawing.Size(71, 19);
            this.checkName.TabIndex = 2;
            this.checkName.Tag = "MerchandiseName";
            // 
            // checkBN
            // 
            this.checkBN.EditValue = true;
            this.checkBN.Location = new System.Drawing.Point(10, 21);
            this.checkBN.Name = "checkBN";
            this.checkBN.Properties.Caption = "货号";
            this.checkBN.Size = new System.Drawing.Size(65, 19);
            this.checkBN.TabIndex = 0;
            this.checkBN.Tag = "Bn";
            // 
            // chkSellerMemo
            // 
            this.chkSellerMemo.EditValue = true;
            this.chkSellerMemo.Location = new System.Drawing.Point(132, 71);
            this.chkSellerMemo.Name = "chkSellerMemo";
            this.chkSellerMemo.Properties.Caption = "卖家备注";
            this.chkSellerMemo.Size = new System.Drawing.Size(71, 19);
            this.chkSellerMemo.TabIndex = 7;
            this.chkSellerMemo.Tag = "SellerMemo";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioGroup1);
            this.groupBox1.Location = new System.Drawing.Point(27, 93);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(350, 67);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "排序方式";
            // 
            // radioGroup1
            // 
            this.radioGroup1.Location = new System.Drawing.Point(6, 25);
            this.radioGroup1.Name = "radioGroup1";
            this.radioGroup1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioGroup1.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroup1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0D, "按货号排序"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1D, "按货位排序"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2D, "按宝贝标题排序")});
            this.radioGroup1.Size = new System.Drawing.Size(338, 36);
            this.radioGroup1.TabIndex = 0;
            // 
            // txtNum
            // 
            this.txtNum.Location = new System.Drawing.Point(188, 64);
            this.txtNum.Name = "txtNum";
            this.txtNum.Properties.MaxLength = 10;
            this.txtNum.Size = new System.Drawing.Size(65, 21);
            this.txtNum.TabIndex = 2;
            this.txtNum.TextChanged += new System.EventHandler(this.txtNum_TextChanged);
            this.txtNum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNum_KeyPress);
            // 
            // btnExportExcel
            // 
            this.btnExportExcel.Location = new System.Drawing.Point(410, 355);
            this.btnExportExcel.Name = "btnExportExcel";
            this.btnExportExcel.Size = new System.Drawing.Size(75, 23);
            this.btnExportExcel.TabIndex = 6;
            this.btnExportExcel.Text = "导出Excel";
            this.btnExportExcel.Click += new System.EventHandler(this.btnExportExcel_Click);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(32, 67);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(156, 14);
            this.labelControl3.TabIndex = 2;
            this.labelControl3.Text = "输入您每次要打印的格子数：";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(32, 41);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(70, 14);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "labelControl2";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(32, 15);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(70, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "labelControl1";
            // 
            // FrmPickTablePP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(614, 390);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txtNum);
            this.Controls.Add(this.btnExportExcel);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPickTablePP";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "导出配货单";
            this.Load += new System.EventHandler(this.FrmPickTable_Load);
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkPos.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkMessage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAtt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAllCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSellerMemo.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNum.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
