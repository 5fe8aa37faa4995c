namespace LorbeTix
{
    partial class FrmShopEdit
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pnlButton = new DevExpress.XtraEditors.PanelControl();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.pnlCommom = new DevExpress.XtraEditors.PanelControl();
            this.cmbShopType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lblTipInfo = new DevExpress.XtraEditors.LabelControl();
            this.txtShopURL = new DevExpress.XtraEditors.TextEdit();
            this.lblAccount = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.txtAccount = new DevExpress.XtraEditors.TextEdit();
            this.txtSenderPhone = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.txtShopName = new DevExpress.XtraEditors.TextEdit();
            this.txtSenderMobile = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.cmbState = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtSenderName = new DevExpress.XtraEditors.TextEdit();
            this.cmbCity = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.cmbDistrict = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.txtZip = new DevExpress.XtraEditors.TextEdit();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.txtAddr = new DevExpress.XtraEditors.TextEdit();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.tabCtlLogin = new DevExpress.XtraTab.XtraTabControl();
            this.pgBackBuyerList = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.memoEditBackList = new DevExpress.XtraEditors.MemoEdit();
            this.txtOrderTakerSuffix = new DevExpress.XtraEditors.TextEdit();
            this.txtOrderTakerPrefix = new DevExpress.XtraEditors.TextEdit();
            this.chkOrderTaker = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
            this.txtQRCodeUrl = new DevExpress.XtraEditors.TextEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButton)).BeginInit();
            this.pnlButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCommom)).BeginInit();
            this.pnlCommom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbShopType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShopURL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAccount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenderPhone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShopName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenderMobile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbState.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenderName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDistrict.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtZip.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabCtlLogin)).BeginInit();
            this.tabCtlLogin.SuspendLayout();
            this.pgBackBuyerList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditBackList.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrderTakerSuffix.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrderTakerPrefix.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOrderTaker.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQRCodeUrl.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlButton
            // 
            this.pnlButton.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlButton.Controls.Add(this.btnSave);
            this.pnlButton.Controls.Add(this.btnCancel);
            this.pnlButton.Location = new System.Drawing.Point(12, 408);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(547, 42);
            this.pnlButton.TabIndex = 2;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(159, 10);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(312, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlCommom
            // 
            this.pnlCommom.Controls.Add(this.txtQRCodeUrl);
            this.pnlCommom.Controls.Add(this.labelControl13);
            this.pnlCommom.Controls.Add(this.cmbShopType);
            this.pnlCommom.Controls.Add(this.labelControl1);
            this.pnlCommom.Controls.Add(this.lblTipInfo);
            this.pnlCommom.Controls.Add(this.txtShopURL);
            this.pnlCommom.Controls.Add(this.lblAccount);
            this.pnlCommom.Controls.Add(this.labelControl10);
            this.pnlCommom.Controls.Add(this.txtAccount);
            this.pnlCommom.Controls.Add(this.txtSenderPhone);
            this.pnlCommom.Controls.Add(this.labelControl3);
            this.pnlCommom.Controls.Add(this.labelControl7);
            this.pnlCommom.Controls.Add(this.txtShopName);
            this.pnlCommom.Controls.Add(this.txtSenderMobile);
            this.pnlCommom.Controls.Add(this.labelControl4);
            this.pnlCommom.Controls.Add(this.labelControl6);
            this.pnlCommom.Controls.Add(this.cmbState);
            this.pnlCommom.Controls.Add(this.txtSenderName);
            this.pnlCommom.Controls.Add(this.cmbCity);
            this.pnlCommom.Controls.Add(this.labelControl11);
            this.pnlCommom.Controls.Add(this.cmbDistrict);
            this.pnlCommom.Controls.Add(this.labelControl16);
            this.pnlCommom.Controls.Add(this.labelControl9);
            this.pnlCommom.Controls.Add(this.labelControl18);
            this.pnlCommom.Controls.Add(this.txtZip);
            this.pnlCommom.Controls.Add(this.labelControl17);
            this.pnlCommom.Controls.Add(this.labelControl8);
            this.pnlCommom.Controls.Add(this.labelControl12);
            this.pnlCommom.Controls.Add(this.txtAddr);
            this.pnlCommom.Controls.Add(this.labelControl14);
            this.pnlCommom.Controls.Add(this.labelControl5);
            this.pnlCommom.Location = new System.Drawing.Point(11, 11);
            this.pnlCommom.Name = "pnlCommom";
            this.pnlCommom.Size = new System.Drawing.Size(548, 228);
            this.pnlCommom.TabIndex = 0;
            // 
            // cmbShopType
            // 
            this.cmbShopType.Location = new System.Drawing.Point(83, 8);
            this.cmbShopType.Name = "cmbShopType";
            this.cmbShopType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbShopType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbShopType.Size = new System.Drawing.Size(158, 21);
            this.cmbShopType.TabIndex = 0;
            this.cmbShopType.SelectedIndexChanged += new System.EventHandler(this.cmbShopType_SelectedIndexChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(17, 11);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 14);
            this.labelControl1.TabIndex = 5;
            this.labelControl1.Text = "店铺类型：";
            // 
            // lblTipInfo
            // 
            this.lblTipInfo.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.lblTipInfo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.lblTipInfo.Location = new System.Drawing.Point(5, 203);
            this.lblTipInfo.Name = "lblTipInfo";
            this.lblTipInfo.Size = new System.Drawing.Size(341, 14);
            this.lblTipInfo.TabIndex = 32;
            this.lblTipInfo.Text = "提示：加*项为发货时的必填项(其中手机和电话至少填写一个)。";
            // 
            // txtShopURL
            // 
            this.txtShopURL.Location = new System.Drawing.Point(83, 149);
            this.txtShopURL.Name = "txtShopURL";
            this.txtShopURL.Size = new System.Drawing.Size(442, 21);
            this.txtShopURL.TabIndex = 11;
            // 
            // lblAccount
            // 
            this.lblAccount.Location = new System.Drawing.Point(303, 11);
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.Size = new System.Drawing.Size(60, 14);
            this.lblAccount.TabIndex = 4;
            this.lblAccount.Text = "登录账号：";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(17, 152);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(60, 14);
            this.labelControl10.TabIndex = 31;
            this.labelControl10.Text = "店铺网址：";
            // 
            // txtAccount
            // 
            this.txtAccount.Location = new System.Drawing.Point(367, 8);
            this.txtAccount.Name = "txtAccount";
            this.txtAccount.Size = new System.Drawing.Size(159, 21);
            this.txtAccount.TabIndex = 1;
            this.txtAccount.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // txtSenderPhone
            // 
            this.txtSenderPhone.Location = new System.Drawing.Point(429, 117);
            this.txtSenderPhone.Name = "txtSenderPhone";
            this.txtSenderPhone.Size = new System.Drawing.Size(96, 21);
            this.txtSenderPhone.TabIndex = 10;
            this.txtSenderPhone.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(17, 37);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(60, 14);
            this.labelControl3.TabIndex = 6;
            this.labelControl3.Text = "店铺名称：";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(362, 120);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(60, 14);
            this.labelControl7.TabIndex = 29;
            this.labelControl7.Text = "电话号码：";
            // 
            // txtShopName
            // 
            this.txtShopName.EditValue = "";
            this.txtShopName.Location = new System.Drawing.Point(83, 34);
            this.txtShopName.Name = "txtShopName";
            this.txtShopName.Size = new System.Drawing.Size(443, 21);
            this.txtShopName.TabIndex = 2;
            // 
            // txtSenderMobile
            // 
            this.txtSenderMobile.Location = new System.Drawing.Point(252, 117);
            this.txtSenderMobile.Name = "txtSenderMobile";
            this.txtSenderMobile.Size = new System.Drawing.Size(88, 21);
            this.txtSenderMobile.TabIndex = 9;
            this.txtSenderMobile.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(17, 64);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(60, 14);
            this.labelControl4.TabIndex = 12;
            this.labelControl4.Text = "所在地区：";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(189, 120);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(60, 14);
            this.labelControl6.TabIndex = 28;
            this.labelControl6.Text = "手机号码：";
            // 
            // cmbState
            // 
            this.cmbState.Location = new System.Drawing.Point(83, 61);
            this.cmbState.Name = "cmbState";
            this.cmbState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbState.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbState.Size = new System.Drawing.Size(70, 21);
            this.cmbState.TabIndex = 3;
            this.cmbState.SelectedIndexChanged += new System.EventHandler(this.cmbState_SelectedIndexChanged);
            // 
            // txtSenderName
            // 
            this.txtSenderName.Location = new System.Drawing.Point(83, 117);
            this.txtSenderName.Name = "txtSenderName";
            this.txtSenderName.Size = new System.Drawing.Size(82, 21);
            this.txtSenderName.TabIndex = 8;
            // 
            // cmbCity
            // 
            this.cmbCity.Location = new System.Drawing.Point(159, 61);
            this.cmbCity.Name = "cmbCity";
            this.cmbCity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbCity.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbCity.Size = new System.Drawing.Size(96, 21);
            this.cmbCity.TabIndex = 4;
            this.cmbCity.SelectedIndexChanged += new System.EventHandler(this.cmbCity_SelectedIndexChanged);
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl11.Location = new System.Drawing.Point(361, 68);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(7, 14);
            this.labelControl11.TabIndex = 25;
            this.labelControl11.Text = "*";
            // 
            // cmbDistrict
            // 
            this.cmbDistrict.Location = new System.Drawing.Point(259, 61);
            this.cmbDistrict.Name = "cmbDistrict";
            this.cmbDistrict.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbDistrict.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbDistrict.Size = new System.Drawing.Size(97, 21);
            this.cmbDistrict.TabIndex = 5;
            // 
            // labelControl16
            // 
            this.labelControl16.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl16.Location = new System.Drawing.Point(348, 96);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(7, 14);
            this.labelControl16.TabIndex = 25;
            this.labelControl16.Text = "*";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(362, 92);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(60, 14);
            this.labelControl9.TabIndex = 16;
            this.labelControl9.Text = "邮政编码：";
            // 
            // labelControl18
            // 
            this.labelControl18.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl18.Location = new System.Drawing.Point(532, 121);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(7, 14);
            this.labelControl18.TabIndex = 24;
            this.labelControl18.Text = "*";
            // 
            // txtZip
            // 
            this.txtZip.Location = new System.Drawing.Point(428, 89);
            this.txtZip.Name = "txtZip";
            this.txtZip.Size = new System.Drawing.Size(98, 21);
            this.txtZip.TabIndex = 7;
            this.txtZip.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // labelControl17
            // 
            this.labelControl17.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl17.Location = new System.Drawing.Point(348, 124);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(7, 14);
            this.labelControl17.TabIndex = 27;
            this.labelControl17.Text = "*";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(17, 92);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(60, 14);
            this.labelControl8.TabIndex = 18;
            this.labelControl8.Text = "详细地址：";
            // 
            // labelControl12
            // 
            this.labelControl12.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl12.Location = new System.Drawing.Point(171, 124);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(7, 14);
            this.labelControl12.TabIndex = 26;
            this.labelControl12.Text = "*";
            // 
            // txtAddr
            // 
            this.txtAddr.Location = new System.Drawing.Point(83, 89);
            this.txtAddr.Name = "txtAddr";
            this.txtAddr.Size = new System.Drawing.Size(259, 21);
            this.txtAddr.TabIndex = 6;
            // 
            // labelControl14
            // 
            this.labelControl14.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl14.Location = new System.Drawing.Point(532, 100);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(7, 14);
            this.labelControl14.TabIndex = 21;
            this.labelControl14.Text = "*";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(29, 120);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(48, 14);
            this.labelControl5.TabIndex = 22;
            this.labelControl5.Text = "发件人：";
            // 
            // tabCtlLogin
            // 
            this.tabCtlLogin.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabCtlLogin.Location = new System.Drawing.Point(11, 274);
            this.tabCtlLogin.Name = "tabCtlLogin";
            this.tabCtlLogin.SelectedTabPage = this.pgBackBuyerList;
            this.tabCtlLogin.Size = new System.Drawing.Size(548, 137);
            this.tabCtlLogin.TabIndex = 1;
            this.tabCtlLogin.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pgBackBuyerList});
            // 
            // pgBackBuyerList
            // 
            this.pgBackBuyerList.Controls.Add(this.labelControl2);
            this.pgBackBuyerList.Controls.Add(this.memoEditBackList);
            this.pgBackBuyerList.Name = "pgBackBuyerList";
            this.pgBackBuyerList.Size = new System.Drawing.Size(542, 110);
            this.pgBackBuyerList.Text = "黑名单设置";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(13, 13);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(478, 14);
            this.labelControl2.TabIndex = 31;
            this.labelControl2.Text = "下载订单时将如下买家账号纳入黑名单(多个以空格分开)，黑名单订单背景将显示为红色。";
            // 
            // memoEditBackList
            // 
            this.memoEditBackList.EditValue = "";
            this.memoEditBackList.Location = new System.Drawing.Point(8, 35);
            this.memoEditBackList.Margin = new System.Windows.Forms.Padding(3, 15, 10, 15);
            this.memoEditBackList.Name = "memoEditBackList";
            this.memoEditBackList.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.memoEditBackList.Properties.Appearance.ForeColor = System.Drawing.Color.Tomato;
            this.memoEditBackList.Properties.Appearance.Options.UseBackColor = true;
            this.memoEditBackList.Properties.Appearance.Options.UseForeColor = true;
            this.memoEditBackList.Properties.MaxLength = 20000;
            this.memoEditBackList.Size = new System.Drawing.Size(528, 66);
            this.memoEditBackList.TabIndex = 15;
            this.memoEditBackList.Enter += new System.EventHandler(this.memoEditBackList_Enter);
            // 
            // txtOrderTakerSuffix
            // 
            this.txtOrderTakerSuffix.EditValue = "}";
            this.txtOrderTakerSuffix.Location = new System.Drawing.Point(148, 248);
            this.txtOrderTakerSuffix.Name = "txtOrderTakerSuffix";
            this.txtOrderTakerSuffix.Properties.Appearance.Options.UseTextOptions = true;
            this.txtOrderTakerSuffix.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtOrderTakerSuffix.Properties.MaxLength = 10;
            this.txtOrderTakerSuffix.Size = new System.Drawing.Size(26, 21);
            this.txtOrderTakerSuffix.TabIndex = 14;
            // 
            // txtOrderTakerPrefix
            // 
            this.txtOrderTakerPrefix.EditValue = "{";
            this.txtOrderTakerPrefix.Location = new System.Drawing.Point(98, 248);
            this.txtOrderTakerPrefix.Name = "txtOrderTakerPrefix";
            this.txtOrderTakerPrefix.Properties.Appearance.Options.UseTextOptions = true;
            this.txtOrderTakerPrefix.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtOrderTakerPrefix.Properties.MaxLength = 10;
            this.txtOrderTakerPrefix.Size = new System.Drawing.Size(26, 21);
            this.txtOrderTakerPrefix.TabIndex = 13;
            // 
            // chkOrderTaker
            // 
            this.chkOrderTaker.Location = new System.Drawing.Point(14, 249);
            this.chkOrderTaker.Name = "chkOrderTaker";
            this.chkOrderTaker.Properties.Caption = "在备注里从";
            this.chkOrderTaker.Size = new System.Drawing.Size(87, 19);
            this.chkOrderTaker.TabIndex = 12;
            // 
            // labelControl21
            // 
            this.labelControl21.Location = new System.Drawing.Point(180, 251);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new System.Drawing.Size(262, 14);
            this.labelControl21.TabIndex = 26;
            this.labelControl21.Text = "间取出接单员名字(留空为从头开始或末尾结束)。";
            // 
            // labelControl22
            // 
            this.labelControl22.Location = new System.Drawing.Point(130, 251);
            this.labelControl22.Name = "labelControl22";
            this.labelControl22.Size = new System.Drawing.Size(12, 14);
            this.labelControl22.TabIndex = 27;
            this.labelControl22.Text = "和";
            // 
            // txtQRCodeUrl
            // 
            this.txtQRCodeUrl.Location = new System.Drawing.Point(83, 177);
            this.txtQRCodeUrl.Name = "txtQRCodeUrl";
            this.txtQRCodeUrl.Size = new System.Drawing.Size(442, 21);
            this.txtQRCodeUrl.TabIndex = 33;
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(5, 180);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(72, 14);
            this.labelControl13.TabIndex = 34;
            this.labelControl13.Text = "二维码网址：";
            // 
            // FrmShopEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(571, 449);
            this.Controls.Add(this.pnlCommom);
            this.Controls.Add(this.txtOrderTakerSuffix);
            this.Controls.Add(this.tabCtlLogin);
            this.Controls.Add(this.pnlButton);
            this.Controls.Add(this.txtOrderTakerPrefix);
            this.Controls.Add(this.chkOrderTaker);
            this.Controls.Add(this.labelControl21);
            this.Controls.Add(this.labelControl22);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmShopEdit";
            this.Text = "FrmShopEdit";
            this.Load += new System.EventHandler(this.FrmShopEdit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pnlButton)).EndInit();
            this.pnlButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlCommom)).EndInit();
            this.pnlCommom.ResumeLayout(false);
            this.pnlCommom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbShopType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShopURL.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAccount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenderPhone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShopName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenderMobile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbState.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenderName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDistrict.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtZip.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabCtlLogin)).EndInit();
            this.tabCtlLogin.ResumeLayout(false);
            this.pgBackBuyerList.ResumeLayout(false);
            this.pgBackBuyerList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditBackList.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrderTakerSuffix.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrderTakerPrefix.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOrderTaker.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQRCodeUrl.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.TextEdit txtShopName;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit txtAccount;
        private DevExpress.XtraEditors.LabelControl lblAccount;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.ComboBoxEdit cmbDistrict;
        private DevExpress.XtraEditors.ComboBoxEdit cmbCity;
        private DevExpress.XtraEditors.ComboBoxEdit cmbState;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit txtSenderPhone;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.TextEdit txtSenderMobile;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit txtSenderName;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit txtAddr;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.TextEdit txtZip;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.TextEdit txtShopURL;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl lblTipInfo;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.PanelControl pnlCommom;
        private DevExpress.XtraEditors.PanelControl pnlButton;
        private DevExpress.XtraEditors.ComboBoxEdit cmbShopType;
        private DevExpress.XtraTab.XtraTabControl tabCtlLogin;
        private DevExpress.XtraEditors.TextEdit txtOrderTakerSuffix;
        private DevExpress.XtraEditors.TextEdit txtOrderTakerPrefix;
        private DevExpress.XtraEditors.CheckEdit chkOrderTaker;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        private DevExpress.XtraEditors.LabelControl labelControl22;
        private DevExpress.XtraTab.XtraTabPage pgBackBuyerList;
        private DevExpress.XtraEditors.MemoEdit memoEditBackList;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtQRCodeUrl;
        private DevExpress.XtraEditors.LabelControl labelControl13;
    }
}
