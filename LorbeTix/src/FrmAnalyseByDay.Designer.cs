namespace LorbeTix
{
    partial class FrmAnalyseByDay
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btnDragRight = new DevExpress.XtraEditors.SimpleButton();
            this.btnDragLeft = new DevExpress.XtraEditors.SimpleButton();
            this.rgChartContent = new DevExpress.XtraEditors.RadioGroup();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.zedGraph1 = new ZedGraph.ZedGraphControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgChartContent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.btnDragRight);
            this.panelControl1.Controls.Add(this.btnDragLeft);
            this.panelControl1.Controls.Add(this.rgChartContent);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(749, 30);
            this.panelControl1.TabIndex = 0;
            // 
            // btnDragRight
            // 
            this.btnDragRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDragRight.Location = new System.Drawing.Point(676, 4);
            this.btnDragRight.Name = "btnDragRight";
            this.btnDragRight.Size = new System.Drawing.Size(40, 23);
            this.btnDragRight.TabIndex = 1;
            this.btnDragRight.Text = "-->";
            this.btnDragRight.ToolTip = "向右移动(快捷键 →)";
            this.btnDragRight.Click += new System.EventHandler(this.btnDragRight_Click);
            // 
            // btnDragLeft
            // 
            this.btnDragLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDragLeft.Location = new System.Drawing.Point(624, 4);
            this.btnDragLeft.Name = "btnDragLeft";
            this.btnDragLeft.Size = new System.Drawing.Size(40, 23);
            this.btnDragLeft.TabIndex = 1;
            this.btnDragLeft.Text = "<--";
            this.btnDragLeft.ToolTip = "向左移动(快捷键 ←)";
            this.btnDragLeft.Click += new System.EventHandler(this.btnDragLeft_Click);
            // 
            // rgChartContent
            // 
            this.rgChartContent.Dock = System.Windows.Forms.DockStyle.Left;
            this.rgChartContent.Location = new System.Drawing.Point(2, 2);
            this.rgChartContent.Name = "rgChartContent";
            this.rgChartContent.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgChartContent.Properties.Appearance.Options.UseBackColor = true;
            this.rgChartContent.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "成交金额"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "成交笔数"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "成交人数"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "成交宝贝数"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "客单价")});
            this.rgChartContent.Size = new System.Drawing.Size(426, 26);
            this.rgChartContent.TabIndex = 0;
            this.rgChartContent.SelectedIndexChanged += new System.EventHandler(this.rgChartContent_SelectedIndexChanged);
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.zedGraph1);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(0, 30);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(749, 419);
            this.panelControl2.TabIndex = 1;
            // 
            // zedGraph1
            // 
            this.zedGraph1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraph1.Location = new System.Drawing.Point(0, 0);
            this.zedGraph1.Name = "zedGraph1";
            this.zedGraph1.ScrollGrace = 0D;
            this.zedGraph1.ScrollMaxX = 0D;
            this.zedGraph1.ScrollMaxY = 0D;
            this.zedGraph1.ScrollMaxY2 = 0D;
            this.zedGraph1.ScrollMinX = 0D;
            this.zedGraph1.ScrollMinY = 0D;
            this.zedGraph1.ScrollMinY2 = 0D;
            this.zedGraph1.Size = new System.Drawing.Size(749, 419);
            this.zedGraph1.TabIndex = 0;
            // 
            // FrmAnalyseByDay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(749, 449);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.MinimumSize = new System.Drawing.Size(600, 450);
            this.Name = "FrmAnalyseByDay";
            this.Text = "运营数据分析";
            this.Load += new System.EventHandler(this.FrmAnalyseByDay_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgChartContent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.RadioGroup rgChartContent;
        private DevExpress.XtraEditors.SimpleButton btnDragRight;
        private DevExpress.XtraEditors.SimpleButton btnDragLeft;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private ZedGraph.ZedGraphControl zedGraph1;
    }
}
