namespace LorbeTix.Designer
{
    partial class FrmPrintItems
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
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkRecInfo = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit2 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit3 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit4 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit5 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit6 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit7 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit8 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit9 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit10 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit11 = new DevExpress.XtraEditors.CheckEdit();
            this.pnlRecInfo = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.checkEdit40 = new DevExpress.XtraEditors.CheckEdit();
            this.chkSendInfo = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pnlSendInfo = new DevExpress.XtraEditors.PanelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.checkEdit13 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit14 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit15 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit16 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit17 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit18 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit19 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit12 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit20 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit21 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit22 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit23 = new DevExpress.XtraEditors.CheckEdit();
            this.chkTradeInfo = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.pnlTradeInfo = new DevExpress.XtraEditors.PanelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.checkEdit39 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit25 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit26 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit27 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit37 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit28 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit29 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit30 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit31 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit33 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit34 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit35 = new DevExpress.XtraEditors.CheckEdit();
            this.chkOtherInfo = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.pnlOtherInfo = new DevExpress.XtraEditors.PanelControl();
            this.txtCustomText = new DevExpress.XtraEditors.MemoEdit();
            this.chkCustomText = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit36 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit32 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit24 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit38 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit42 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit43 = new DevExpress.XtraEditors.CheckEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.checkEdit41 = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRecInfo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit9.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit10.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit11.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRecInfo)).BeginInit();
            this.pnlRecInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit40.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSendInfo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSendInfo)).BeginInit();
            this.pnlSendInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit13.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit14.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit15.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit16.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit17.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit18.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit19.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit12.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit20.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit21.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit22.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit23.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTradeInfo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTradeInfo)).BeginInit();
            this.pnlTradeInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit39.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit25.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit26.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit27.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit37.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit28.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit29.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit30.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit31.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit33.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit34.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit35.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOtherInfo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOtherInfo)).BeginInit();
            this.pnlOtherInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustomText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCustomText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit36.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit32.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit24.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit38.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit42.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit43.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit41.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(98, 140);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(430, 2);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "groupBox1";
            // 
            // chkRecInfo
            // 
            this.chkRecInfo.Location = new System.Drawing.Point(12, 127);
            this.chkRecInfo.Name = "chkRecInfo";
            this.chkRecInfo.Properties.Caption = "收货人信息";
            this.chkRecInfo.Size = new System.Drawing.Size(90, 19);
            this.chkRecInfo.TabIndex = 4;
            this.chkRecInfo.CheckedChanged += new System.EventHandler(this.chkRecInfo_CheckedChanged);
            // 
            // checkEdit1
            // 
            this.checkEdit1.Location = new System.Drawing.Point(4, 6);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Caption = "收货人-姓名";
            this.checkEdit1.Size = new System.Drawing.Size(90, 19);
            this.checkEdit1.TabIndex = 4;
            this.checkEdit1.Tag = "ship_name";
            // 
            // checkEdit2
            // 
            this.checkEdit2.Location = new System.Drawing.Point(110, 6);
            this.checkEdit2.Name = "checkEdit2";
            this.checkEdit2.Properties.Caption = "目的站";
            this.checkEdit2.Size = new System.Drawing.Size(81, 19);
            this.checkEdit2.TabIndex = 4;
            this.checkEdit2.Tag = "destination";
            // 
            // checkEdit3
            // 
            this.checkEdit3.Location = new System.Drawing.Point(4, 31);
            this.checkEdit3.Name = "checkEdit3";
            this.checkEdit3.Properties.Caption = "收件详细地址";
            this.checkEdit3.Size = new System.Drawing.Size(95, 19);
            this.checkEdit3.TabIndex = 4;
            this.checkEdit3.Tag = "ship_full_add";
            // 
            // checkEdit4
            // 
            this.checkEdit4.Location = new System.Drawing.Point(110, 31);
            this.checkEdit4.Name = "checkEdit4";
            this.checkEdit4.Properties.Caption = "收货人-地区1级";
            this.checkEdit4.Size = new System.Drawing.Size(105, 19);
            this.checkEdit4.TabIndex = 4;
            this.checkEdit4.Tag = "ship_area_0";
            // 
            // checkEdit5
            // 
            this.checkEdit5.Location = new System.Drawing.Point(216, 31);
            this.checkEdit5.Name = "checkEdit5";
            this.checkEdit5.Properties.Caption = "收货人-地区2级";
            this.checkEdit5.Size = new System.Drawing.Size(105, 19);
            this.checkEdit5.TabIndex = 4;
            this.checkEdit5.Tag = "ship_area_1";
            // 
            // checkEdit6
            // 
            this.checkEdit6.Location = new System.Drawing.Point(322, 31);
            this.checkEdit6.Name = "checkEdit6";
            this.checkEdit6.Properties.Caption = "收货人-地区3级";
            this.checkEdit6.Size = new System.Drawing.Size(105, 19);
            this.checkEdit6.TabIndex = 4;
            this.checkEdit6.Tag = "ship_area_2";
            // 
            // checkEdit7
            // 
            this.checkEdit7.Location = new System.Drawing.Point(428, 6);
            this.checkEdit7.Name = "checkEdit7";
            this.checkEdit7.Properties.Caption = "收货人-邮编";
            this.checkEdit7.Size = new System.Drawing.Size(90, 19);
            this.checkEdit7.TabIndex = 4;
            this.checkEdit7.Tag = "ship_zip";
            // 
            // checkEdit8
            // 
            this.checkEdit8.Location = new System.Drawing.Point(428, 31);
            this.checkEdit8.Name = "checkEdit8";
            this.checkEdit8.Properties.Caption = "收货人-地址";
            this.checkEdit8.Size = new System.Drawing.Size(90, 19);
            this.checkEdit8.TabIndex = 4;
            this.checkEdit8.Tag = "ship_addr";
            // 
            // checkEdit9
            // 
            this.checkEdit9.Location = new System.Drawing.Point(322, 6);
            this.checkEdit9.Name = "checkEdit9";
            this.checkEdit9.Properties.Caption = "收货人-电话";
            this.checkEdit9.Size = new System.Drawing.Size(90, 19);
            this.checkEdit9.TabIndex = 4;
            this.checkEdit9.Tag = "ship_tel";
            // 
            // checkEdit10
            // 
            this.checkEdit10.Location = new System.Drawing.Point(216, 6);
            this.checkEdit10.Name = "checkEdit10";
            this.checkEdit10.Properties.Caption = "收货人-手机";
            this.checkEdit10.Size = new System.Drawing.Size(90, 19);
            this.checkEdit10.TabIndex = 4;
            this.checkEdit10.Tag = "ship_mobile";
            // 
            // checkEdit11
            // 
            this.checkEdit11.Location = new System.Drawing.Point(4, 56);
            this.checkEdit11.Name = "checkEdit11";
            this.checkEdit11.Properties.Caption = "买家会员名";
            this.checkEdit11.Size = new System.Drawing.Size(90, 19);
            this.checkEdit11.TabIndex = 4;
            this.checkEdit11.Tag = "buyerid";
            // 
            // pnlRecInfo
            // 
            this.pnlRecInfo.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlRecInfo.Appearance.Options.UseBackColor = true;
            this.pnlRecInfo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlRecInfo.Controls.Add(this.labelControl1);
            this.pnlRecInfo.Controls.Add(this.checkEdit8);
            this.pnlRecInfo.Controls.Add(this.checkEdit1);
            this.pnlRecInfo.Controls.Add(this.checkEdit7);
            this.pnlRecInfo.Controls.Add(this.checkEdit40);
            this.pnlRecInfo.Controls.Add(this.checkEdit2);
            this.pnlRecInfo.Controls.Add(this.checkEdit41);
            this.pnlRecInfo.Controls.Add(this.checkEdit5);
            this.pnlRecInfo.Controls.Add(this.checkEdit6);
            this.pnlRecInfo.Controls.Add(this.checkEdit10);
            this.pnlRecInfo.Controls.Add(this.checkEdit11);
            this.pnlRecInfo.Controls.Add(this.checkEdit4);
            this.pnlRecInfo.Controls.Add(this.checkEdit3);
            this.pnlRecInfo.Controls.Add(this.checkEdit9);
            this.pnlRecInfo.Location = new System.Drawing.Point(12, 148);
            this.pnlRecInfo.Name = "pnlRecInfo";
            this.pnlRecInfo.Size = new System.Drawing.Size(537, 109);
            this.pnlRecInfo.TabIndex = 5;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.labelControl1.Location = new System.Drawing.Point(8, 83);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(319, 14);
            this.labelControl1.TabIndex = 5;
            this.labelControl1.Text = "(收件详细地址是收货人地区1、2、3级和收货人地址的组合)";
            // 
            // checkEdit40
            // 
            this.checkEdit40.Location = new System.Drawing.Point(110, 56);
            this.checkEdit40.Name = "checkEdit40";
            this.checkEdit40.Properties.Caption = "买家留言";
            this.checkEdit40.Size = new System.Drawing.Size(81, 19);
            this.checkEdit40.TabIndex = 4;
            this.checkEdit40.Tag = "buyerremark";
            // 
            // chkSendInfo
            // 
            this.chkSendInfo.Location = new System.Drawing.Point(12, 12);
            this.chkSendInfo.Name = "chkSendInfo";
            this.chkSendInfo.Properties.Caption = "发货人信息";
            this.chkSendInfo.Size = new System.Drawing.Size(90, 19);
            this.chkSendInfo.TabIndex = 4;
            this.chkSendInfo.CheckedChanged += new System.EventHandler(this.chkSendInfo_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(98, 25);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(430, 2);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "groupBox1";
            // 
            // pnlSendInfo
            // 
            this.pnlSendInfo.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlSendInfo.Appearance.Options.UseBackColor = true;
            this.pnlSendInfo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlSendInfo.Controls.Add(this.labelControl2);
            this.pnlSendInfo.Controls.Add(this.checkEdit13);
            this.pnlSendInfo.Controls.Add(this.checkEdit14);
            this.pnlSendInfo.Controls.Add(this.checkEdit15);
            this.pnlSendInfo.Controls.Add(this.checkEdit16);
            this.pnlSendInfo.Controls.Add(this.checkEdit17);
            this.pnlSendInfo.Controls.Add(this.checkEdit18);
            this.pnlSendInfo.Controls.Add(this.checkEdit19);
            this.pnlSendInfo.Controls.Add(this.checkEdit12);
            this.pnlSendInfo.Controls.Add(this.checkEdit20);
            this.pnlSendInfo.Controls.Add(this.checkEdit21);
            this.pnlSendInfo.Controls.Add(this.checkEdit22);
            this.pnlSendInfo.Controls.Add(this.checkEdit23);
            this.pnlSendInfo.Location = new System.Drawing.Point(12, 32);
            this.pnlSendInfo.Name = "pnlSendInfo";
            this.pnlSendInfo.Size = new System.Drawing.Size(537, 78);
            this.pnlSendInfo.TabIndex = 5;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.labelControl2.Location = new System.Drawing.Point(207, 58);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(319, 14);
            this.labelControl2.TabIndex = 5;
            this.labelControl2.Text = "(发件详细地址是发货人地区1、2、3级和发货人地址的组合)";
            // 
            // checkEdit13
            // 
            this.checkEdit13.Location = new System.Drawing.Point(428, 31);
            this.checkEdit13.Name = "checkEdit13";
            this.checkEdit13.Properties.Caption = "发货人-地址";
            this.checkEdit13.Size = new System.Drawing.Size(90, 19);
            this.checkEdit13.TabIndex = 4;
            this.checkEdit13.Tag = "dly_address";
            // 
            // checkEdit14
            // 
            this.checkEdit14.Location = new System.Drawing.Point(4, 6);
            this.checkEdit14.Name = "checkEdit14";
            this.checkEdit14.Properties.Caption = "发货人-姓名";
            this.checkEdit14.Size = new System.Drawing.Size(90, 19);
            this.checkEdit14.TabIndex = 4;
            this.checkEdit14.Tag = "dly_name";
            // 
            // checkEdit15
            // 
            this.checkEdit15.Location = new System.Drawing.Point(428, 6);
            this.checkEdit15.Name = "checkEdit15";
            this.checkEdit15.Properties.Caption = "发货人-邮编";
            this.checkEdit15.Size = new System.Drawing.Size(90, 19);
            this.checkEdit15.TabIndex = 4;
            this.checkEdit15.Tag = "dly_zip";
            // 
            // checkEdit16
            // 
            this.checkEdit16.Location = new System.Drawing.Point(110, 6);
            this.checkEdit16.Name = "checkEdit16";
            this.checkEdit16.Properties.Caption = "始发站";
            this.checkEdit16.Size = new System.Drawing.Size(90, 19);
            this.checkEdit16.TabIndex = 4;
            this.checkEdit16.Tag = "startPlace";
            // 
            // checkEdit17
            // 
            this.checkEdit17.Location = new System.Drawing.Point(216, 31);
            this.checkEdit17.Name = "checkEdit17";
            this.checkEdit17.Properties.Caption = "发货人-地区2级";
            this.checkEdit17.Size = new System.Drawing.Size(105, 19);
            this.checkEdit17.TabIndex = 4;
            this.checkEdit17.Tag = "dly_area_1";
            // 
            // checkEdit18
            // 
            this.checkEdit18.Location = new System.Drawing.Point(322, 31);
            this.checkEdit18.Name = "checkEdit18";
            this.checkEdit18.Properties.Caption = "发货人-地区3级";
            this.checkEdit18.Size = new System.Drawing.Size(105, 19);
            this.checkEdit18.TabIndex = 4;
            this.checkEdit18.Tag = "dly_area_2";
            // 
            // checkEdit19
            // 
            this.checkEdit19.Location = new System.Drawing.Point(216, 6);
            this.checkEdit19.Name = "checkEdit19";
            this.checkEdit19.Properties.Caption = "发货人-手机";
            this.checkEdit19.Size = new System.Drawing.Size(90, 19);
            this.checkEdit19.TabIndex = 4;
            this.checkEdit19.Tag = "dly_mobile";
            // 
            // checkEdit12
            // 
            this.checkEdit12.Location = new System.Drawing.Point(110, 56);
            this.checkEdit12.Name = "checkEdit12";
            this.checkEdit12.Properties.Caption = "网店网址";
            this.checkEdit12.Size = new System.Drawing.Size(90, 19);
            this.checkEdit12.TabIndex = 4;
            this.checkEdit12.Tag = "shop_url";
            // 
            // checkEdit20
            // 
            this.checkEdit20.Location = new System.Drawing.Point(4, 56);
            this.checkEdit20.Name = "checkEdit20";
            this.checkEdit20.Properties.Caption = "网店名称";
            this.checkEdit20.Size = new System.Drawing.Size(90, 19);
            this.checkEdit20.TabIndex = 4;
            this.checkEdit20.Tag = "shop_name";
            // 
            // checkEdit21
            // 
            this.checkEdit21.Location = new System.Drawing.Point(110, 31);
            this.checkEdit21.Name = "checkEdit21";
            this.checkEdit21.Properties.Caption = "发货人-地区1级";
            this.checkEdit21.Size = new System.Drawing.Size(105, 19);
            this.checkEdit21.TabIndex = 4;
            this.checkEdit21.Tag = "dly_area_0";
            // 
            // checkEdit22
            // 
            this.checkEdit22.Location = new System.Drawing.Point(4, 31);
            this.checkEdit22.Name = "checkEdit22";
            this.checkEdit22.Properties.Caption = "发件详细地址";
            this.checkEdit22.Size = new System.Drawing.Size(95, 19);
            this.checkEdit22.TabIndex = 4;
            this.checkEdit22.Tag = "dly_full_add";
            // 
            // checkEdit23
            // 
            this.checkEdit23.Location = new System.Drawing.Point(322, 6);
            this.checkEdit23.Name = "checkEdit23";
            this.checkEdit23.Properties.Caption = "发货人-电话";
            this.checkEdit23.Size = new System.Drawing.Size(90, 19);
            this.checkEdit23.TabIndex = 4;
            this.checkEdit23.Tag = "dly_tel";
            // 
            // chkTradeInfo
            // 
            this.chkTradeInfo.Location = new System.Drawing.Point(12, 263);
            this.chkTradeInfo.Name = "chkTradeInfo";
            this.chkTradeInfo.Properties.Caption = "订单信息";
            this.chkTradeInfo.Size = new System.Drawing.Size(90, 19);
            this.chkTradeInfo.TabIndex = 4;
            this.chkTradeInfo.CheckedChanged += new System.EventHandler(this.chkTradeInfo_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(88, 276);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(440, 2);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "groupBox1";
            // 
            // pnlTradeInfo
            // 
            this.pnlTradeInfo.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlTradeInfo.Appearance.Options.UseBackColor = true;
            this.pnlTradeInfo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlTradeInfo.Controls.Add(this.labelControl3);
            this.pnlTradeInfo.Controls.Add(this.checkEdit39);
            this.pnlTradeInfo.Controls.Add(this.checkEdit25);
            this.pnlTradeInfo.Controls.Add(this.checkEdit26);
            this.pnlTradeInfo.Controls.Add(this.checkEdit27);
            this.pnlTradeInfo.Controls.Add(this.checkEdit37);
            this.pnlTradeInfo.Controls.Add(this.checkEdit28);
            this.pnlTradeInfo.Controls.Add(this.checkEdit29);
            this.pnlTradeInfo.Controls.Add(this.checkEdit30);
            this.pnlTradeInfo.Controls.Add(this.checkEdit31);
            this.pnlTradeInfo.Controls.Add(this.checkEdit33);
            this.pnlTradeInfo.Controls.Add(this.checkEdit34);
            this.pnlTradeInfo.Controls.Add(this.checkEdit35);
            this.pnlTradeInfo.Location = new System.Drawing.Point(12, 283);
            this.pnlTradeInfo.Name = "pnlTradeInfo";
            this.pnlTradeInfo.Size = new System.Drawing.Size(537, 106);
            this.pnlTradeInfo.TabIndex = 5;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.labelControl3.Location = new System.Drawing.Point(8, 76);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(496, 28);
            this.labelControl3.TabIndex = 5;
            this.labelControl3.Text = "(勾选【订单物品说明】项目可在快递单上打印商品信息，请在“系统设置”-->“快递单”-->“快递\r\n单设置”中设置具体的商品信息项)";
            // 
            // checkEdit39
            // 
            this.checkEdit39.Location = new System.Drawing.Point(428, 31);
            this.checkEdit39.Name = "checkEdit39";
            this.checkEdit39.Properties.Caption = "费用合计";
            this.checkEdit39.Size = new System.Drawing.Size(90, 19);
            this.checkEdit39.TabIndex = 4;
            this.checkEdit39.Tag = "payfeetotal";
            // 
            // checkEdit25
            // 
            this.checkEdit25.Location = new System.Drawing.Point(110, 31);
            this.checkEdit25.Name = "checkEdit25";
            this.checkEdit25.Properties.Caption = "卖家备注";
            this.checkEdit25.Size = new System.Drawing.Size(90, 19);
            this.checkEdit25.TabIndex = 4;
            this.checkEdit25.Tag = "order_memo";
            // 
            // checkEdit26
            // 
            this.checkEdit26.Location = new System.Drawing.Point(4, 6);
            this.checkEdit26.Name = "checkEdit26";
            this.checkEdit26.Properties.Caption = "打印编号";
            this.checkEdit26.Size = new System.Drawing.Size(90, 19);
            this.checkEdit26.TabIndex = 4;
            this.checkEdit26.Tag = "print_no";
            // 
            // checkEdit27
            // 
            this.checkEdit27.Location = new System.Drawing.Point(4, 56);
            this.checkEdit27.Name = "checkEdit27";
            this.checkEdit27.Properties.Caption = "订单物品说明";
            this.checkEdit27.Size = new System.Drawing.Size(100, 19);
            this.checkEdit27.TabIndex = 4;
            this.checkEdit27.Tag = "gooddescription";
            // 
            // checkEdit37
            // 
            this.checkEdit37.Location = new System.Drawing.Point(110, 56);
            this.checkEdit37.Name = "checkEdit37";
            this.checkEdit37.Properties.Caption = "货到付款预约号";
            this.checkEdit37.Size = new System.Drawing.Size(109, 19);
            this.checkEdit37.TabIndex = 4;
            this.checkEdit37.Tag = "codid";
            // 
            // checkEdit28
            // 
            this.checkEdit28.Location = new System.Drawing.Point(110, 6);
            this.checkEdit28.Name = "checkEdit28";
            this.checkEdit28.Properties.Caption = "打印编号条码";
            this.checkEdit28.Size = new System.Drawing.Size(100, 19);
            this.checkEdit28.TabIndex = 4;
            this.checkEdit28.Tag = "print_no_T";
            // 
            // checkEdit29
            // 
            this.checkEdit29.Location = new System.Drawing.Point(428, 6);
            this.checkEdit29.Name = "checkEdit29";
            this.checkEdit29.Properties.Caption = "订单-总件数";
            this.checkEdit29.Size = new System.Drawing.Size(105, 19);
            this.checkEdit29.TabIndex = 4;
            this.checkEdit29.Tag = "order_count";
            // 
            // checkEdit30
            // 
            this.checkEdit30.Location = new System.Drawing.Point(4, 31);
            this.checkEdit30.Name = "checkEdit30";
            this.checkEdit30.Properties.Caption = "订单-总笔数";
            this.checkEdit30.Size = new System.Drawing.Size(105, 19);
            this.checkEdit30.TabIndex = 4;
            this.checkEdit30.Tag = "order_orderCount";
            // 
            // checkEdit31
            // 
            this.checkEdit31.Location = new System.Drawing.Point(322, 31);
            this.checkEdit31.Name = "checkEdit31";
            this.checkEdit31.Properties.Caption = "订单-总运费";
            this.checkEdit31.Size = new System.Drawing.Size(90, 19);
            this.checkEdit31.TabIndex = 4;
            this.checkEdit31.Tag = "transportfee";
            // 
            // checkEdit33
            // 
            this.checkEdit33.Location = new System.Drawing.Point(322, 6);
            this.checkEdit33.Name = "checkEdit33";
            this.checkEdit33.Properties.Caption = "订单标题";
            this.checkEdit33.Size = new System.Drawing.Size(105, 19);
            this.checkEdit33.TabIndex = 4;
            this.checkEdit33.Tag = "order_name";
            // 
            // checkEdit34
            // 
            this.checkEdit34.Location = new System.Drawing.Point(216, 6);
            this.checkEdit34.Name = "checkEdit34";
            this.checkEdit34.Properties.Caption = "订单号";
            this.checkEdit34.Size = new System.Drawing.Size(95, 19);
            this.checkEdit34.TabIndex = 4;
            this.checkEdit34.Tag = "order_id";
            // 
            // checkEdit35
            // 
            this.checkEdit35.Location = new System.Drawing.Point(216, 31);
            this.checkEdit35.Name = "checkEdit35";
            this.checkEdit35.Properties.Caption = "订单-总金额";
            this.checkEdit35.Size = new System.Drawing.Size(90, 19);
            this.checkEdit35.TabIndex = 4;
            this.checkEdit35.Tag = "order_price";
            // 
            // chkOtherInfo
            // 
            this.chkOtherInfo.Location = new System.Drawing.Point(12, 399);
            this.chkOtherInfo.Name = "chkOtherInfo";
            this.chkOtherInfo.Properties.Caption = "自定义项";
            this.chkOtherInfo.Size = new System.Drawing.Size(90, 19);
            this.chkOtherInfo.TabIndex = 4;
            this.chkOtherInfo.CheckedChanged += new System.EventHandler(this.chkOtherInfo_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Location = new System.Drawing.Point(94, 412);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(435, 2);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "groupBox1";
            // 
            // pnlOtherInfo
            // 
            this.pnlOtherInfo.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlOtherInfo.Appearance.Options.UseBackColor = true;
            this.pnlOtherInfo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlOtherInfo.Controls.Add(this.txtCustomText);
            this.pnlOtherInfo.Controls.Add(this.chkCustomText);
            this.pnlOtherInfo.Controls.Add(this.checkEdit36);
            this.pnlOtherInfo.Controls.Add(this.checkEdit32);
            this.pnlOtherInfo.Controls.Add(this.checkEdit24);
            this.pnlOtherInfo.Controls.Add(this.checkEdit38);
            this.pnlOtherInfo.Controls.Add(this.checkEdit42);
            this.pnlOtherInfo.Controls.Add(this.checkEdit43);
            this.pnlOtherInfo.Location = new System.Drawing.Point(12, 420);
            this.pnlOtherInfo.Name = "pnlOtherInfo";
            this.pnlOtherInfo.Size = new System.Drawing.Size(537, 105);
            this.pnlOtherInfo.TabIndex = 5;
            // 
            // txtCustomText
            // 
            this.txtCustomText.EditValue = "如果要添加自定义内容项，请选中“自定义内容”，并在此输入自定义内容。";
            this.txtCustomText.Location = new System.Drawing.Point(99, 56);
            this.txtCustomText.Name = "txtCustomText";
            this.txtCustomText.Properties.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.txtCustomText.Properties.Appearance.Options.UseForeColor = true;
            this.txtCustomText.Size = new System.Drawing.Size(421, 43);
            this.txtCustomText.TabIndex = 5;
            // 
            // chkCustomText
            // 
            this.chkCustomText.Location = new System.Drawing.Point(4, 68);
            this.chkCustomText.Name = "chkCustomText";
            this.chkCustomText.Properties.Caption = "自定义内容：";
            this.chkCustomText.Size = new System.Drawing.Size(90, 19);
            this.chkCustomText.TabIndex = 4;
            this.chkCustomText.Tag = "text";
            this.chkCustomText.CheckedChanged += new System.EventHandler(this.chkCustomText_CheckedChanged);
            // 
            // checkEdit36
            // 
            this.checkEdit36.Location = new System.Drawing.Point(4, 6);
            this.checkEdit36.Name = "checkEdit36";
            this.checkEdit36.Properties.Caption = "对号 - √";
            this.checkEdit36.Size = new System.Drawing.Size(90, 19);
            this.checkEdit36.TabIndex = 4;
            this.checkEdit36.Tag = "tick";
            // 
            // checkEdit32
            // 
            this.checkEdit32.Location = new System.Drawing.Point(110, 31);
            this.checkEdit32.Name = "checkEdit32";
            this.checkEdit32.Properties.Caption = "便签2";
            this.checkEdit32.Size = new System.Drawing.Size(90, 19);
            this.checkEdit32.TabIndex = 4;
            this.checkEdit32.Tag = "memo2";
            // 
            // checkEdit24
            // 
            this.checkEdit24.Location = new System.Drawing.Point(4, 31);
            this.checkEdit24.Name = "checkEdit24";
            this.checkEdit24.Properties.Caption = "便签1";
            this.checkEdit24.Size = new System.Drawing.Size(90, 19);
            this.checkEdit24.TabIndex = 4;
            this.checkEdit24.Tag = "memo1";
            // 
            // checkEdit38
            // 
            this.checkEdit38.Location = new System.Drawing.Point(110, 6);
            this.checkEdit38.Name = "checkEdit38";
            this.checkEdit38.Properties.Caption = "当日日期-年";
            this.checkEdit38.Size = new System.Drawing.Size(90, 19);
            this.checkEdit38.TabIndex = 4;
            this.checkEdit38.Tag = "date_y";
            // 
            // checkEdit42
            // 
            this.checkEdit42.Location = new System.Drawing.Point(322, 6);
            this.checkEdit42.Name = "checkEdit42";
            this.checkEdit42.Properties.Caption = "当日日期-日";
            this.checkEdit42.Size = new System.Drawing.Size(105, 19);
            this.checkEdit42.TabIndex = 4;
            this.checkEdit42.Tag = "date_d";
            // 
            // checkEdit43
            // 
            this.checkEdit43.Location = new System.Drawing.Point(216, 6);
            this.checkEdit43.Name = "checkEdit43";
            this.checkEdit43.Properties.Caption = "当日日期-月";
            this.checkEdit43.Size = new System.Drawing.Size(95, 19);
            this.checkEdit43.TabIndex = 4;
            this.checkEdit43.Tag = "date_m";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(167, 531);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(320, 531);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // checkEdit41
            // 
            this.checkEdit41.Location = new System.Drawing.Point(216, 56);
            this.checkEdit41.Name = "checkEdit41";
            this.checkEdit41.Properties.Caption = "发票抬头";
            this.checkEdit41.Size = new System.Drawing.Size(105, 19);
            this.checkEdit41.TabIndex = 4;
            this.checkEdit41.Tag = "invoice_title";
            // 
            // FrmPrintItems
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(563, 562);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pnlSendInfo);
            this.Controls.Add(this.pnlOtherInfo);
            this.Controls.Add(this.pnlTradeInfo);
            this.Controls.Add(this.pnlRecInfo);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.chkSendInfo);
            this.Controls.Add(this.chkOtherInfo);
            this.Controls.Add(this.chkTradeInfo);
            this.Controls.Add(this.chkRecInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmPrintItems";
            this.Text = "选择打印项";
            ((System.ComponentModel.ISupportInitialize)(this.chkRecInfo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit9.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit10.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit11.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRecInfo)).EndInit();
            this.pnlRecInfo.ResumeLayout(false);
            this.pnlRecInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit40.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSendInfo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSendInfo)).EndInit();
            this.pnlSendInfo.ResumeLayout(false);
            this.pnlSendInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit13.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit14.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit15.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit16.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit17.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit18.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit19.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit12.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit20.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit21.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit22.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit23.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTradeInfo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTradeInfo)).EndInit();
            this.pnlTradeInfo.ResumeLayout(false);
            this.pnlTradeInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit39.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit25.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit26.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit27.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit37.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit28.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit29.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit30.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit31.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit33.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit34.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit35.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOtherInfo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOtherInfo)).EndInit();
            this.pnlOtherInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtCustomText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCustomText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit36.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit32.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit24.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit38.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit42.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit43.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit41.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraEditors.CheckEdit chkRecInfo;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraEditors.CheckEdit checkEdit2;
        private DevExpress.XtraEditors.CheckEdit checkEdit3;
        private DevExpress.XtraEditors.CheckEdit checkEdit4;
        private DevExpress.XtraEditors.CheckEdit checkEdit5;
        private DevExpress.XtraEditors.CheckEdit checkEdit6;
        private DevExpress.XtraEditors.CheckEdit checkEdit7;
        private DevExpress.XtraEditors.CheckEdit checkEdit8;
        private DevExpress.XtraEditors.CheckEdit checkEdit9;
        private DevExpress.XtraEditors.CheckEdit checkEdit10;
        private DevExpress.XtraEditors.CheckEdit checkEdit11;
        private DevExpress.XtraEditors.PanelControl pnlRecInfo;
        private DevExpress.XtraEditors.CheckEdit chkSendInfo;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.PanelControl pnlSendInfo;
        private DevExpress.XtraEditors.CheckEdit checkEdit13;
        private DevExpress.XtraEditors.CheckEdit checkEdit14;
        private DevExpress.XtraEditors.CheckEdit checkEdit15;
        private DevExpress.XtraEditors.CheckEdit checkEdit16;
        private DevExpress.XtraEditors.CheckEdit checkEdit17;
        private DevExpress.XtraEditors.CheckEdit checkEdit18;
        private DevExpress.XtraEditors.CheckEdit checkEdit19;
        private DevExpress.XtraEditors.CheckEdit checkEdit20;
        private DevExpress.XtraEditors.CheckEdit checkEdit21;
        private DevExpress.XtraEditors.CheckEdit checkEdit22;
        private DevExpress.XtraEditors.CheckEdit checkEdit23;
        private DevExpress.XtraEditors.CheckEdit checkEdit12;
        private DevExpress.XtraEditors.CheckEdit chkTradeInfo;
        private System.Windows.Forms.GroupBox groupBox3;
        private DevExpress.XtraEditors.PanelControl pnlTradeInfo;
        private DevExpress.XtraEditors.CheckEdit checkEdit25;
        private DevExpress.XtraEditors.CheckEdit checkEdit26;
        private DevExpress.XtraEditors.CheckEdit checkEdit27;
        private DevExpress.XtraEditors.CheckEdit checkEdit28;
        private DevExpress.XtraEditors.CheckEdit checkEdit29;
        private DevExpress.XtraEditors.CheckEdit checkEdit30;
        private DevExpress.XtraEditors.CheckEdit checkEdit31;
        private DevExpress.XtraEditors.CheckEdit checkEdit33;
        private DevExpress.XtraEditors.CheckEdit checkEdit34;
        private DevExpress.XtraEditors.CheckEdit checkEdit35;
        private DevExpress.XtraEditors.CheckEdit chkOtherInfo;
        private System.Windows.Forms.GroupBox groupBox4;
        private DevExpress.XtraEditors.PanelControl pnlOtherInfo;
        private DevExpress.XtraEditors.CheckEdit checkEdit36;
        private DevExpress.XtraEditors.CheckEdit checkEdit38;
        private DevExpress.XtraEditors.CheckEdit checkEdit42;
        private DevExpress.XtraEditors.CheckEdit checkEdit43;
        private DevExpress.XtraEditors.MemoEdit txtCustomText;
        private DevExpress.XtraEditors.CheckEdit chkCustomText;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.CheckEdit checkEdit32;
        private DevExpress.XtraEditors.CheckEdit checkEdit24;
        private DevExpress.XtraEditors.CheckEdit checkEdit37;
        private DevExpress.XtraEditors.CheckEdit checkEdit39;
        private DevExpress.XtraEditors.CheckEdit checkEdit40;
        private DevExpress.XtraEditors.CheckEdit checkEdit41;
    }
}
