namespace LorbeTix.Controls
{
    partial class NewTradeControl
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

        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labshopname = new System.Windows.Forms.LinkLabel();
            this.labshopcount = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::LorbeTix.Properties.Resources.旺旺;
            this.pictureBox1.Location = new System.Drawing.Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // labshopname
            // 
            this.labshopname.AutoEllipsis = true;
            this.labshopname.LinkColor = System.Drawing.Color.DimGray;
            this.labshopname.Location = new System.Drawing.Point(25, 4);
            this.labshopname.Name = "labshopname";
            this.labshopname.Size = new System.Drawing.Size(150, 12);
            this.labshopname.TabIndex = 1;
            this.labshopname.TabStop = true;
            this.labshopname.Text = "店铺名称";
            this.labshopname.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            this.labshopname.MouseLeave += new System.EventHandler(this.labshopname_MouseLeave);
            this.labshopname.MouseHover += new System.EventHandler(this.labshopname_MouseHover);
            // 
            // labshopcount
            // 
            this.labshopcount.AutoSize = true;
            this.labshopcount.Location = new System.Drawing.Point(185, 4);
            this.labshopcount.Name = "labshopcount";
            this.labshopcount.Size = new System.Drawing.Size(47, 12);
            this.labshopcount.TabIndex = 2;
            this.labshopcount.Text = "数量(0)";
            this.labshopcount.MouseLeave += new System.EventHandler(this.labshopcount_MouseLeave);
            this.labshopcount.MouseHover += new System.EventHandler(this.labshopcount_MouseHover);
            // 
            // NewTradeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.labshopcount);
            this.Controls.Add(this.labshopname);
            this.Controls.Add(this.pictureBox1);
            this.Name = "NewTradeControl";
            this.Size = new System.Drawing.Size(290, 23);
            this.MouseLeave += new System.EventHandler(this.NewTradeInfo_MouseLeave);
            this.MouseHover += new System.EventHandler(this.NewTradeInfo_MouseHover);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.LinkLabel labshopname;
        private System.Windows.Forms.Label labshopcount;
    }
}
