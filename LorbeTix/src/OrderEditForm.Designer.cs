namespace LorbeTix
{
    partial class OrderEditForm
    {
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderEditForm));
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.pnlBuyInfo = new System.Windows.Forms.Panel();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.chkSelect = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.cmbColorMark = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtBuyerId = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.cmbOrderStatus = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.txtBN = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.txtTitle = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.txtNums = new DevExpress.XtraEditors.TextEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.txtPrice = new DevExpress.XtraEditors.TextEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.txtFreightFee = new DevExpress.XtraEditors.TextEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.txtDiscount = new DevExpress.XtraEditors.TextEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.txtTotalPrice = new DevExpress.XtraEditors.TextEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.txtTotalFreightFee = new DevExpress.XtraEditors.TextEdit();
            this.txtBuyerMemo = new DevExpress.XtraEditors.TextEdit();
            this.txtPrintNO = new DevExpress.XtraEditors.TextEdit();
            this.lblPrintNo = new DevExpress.XtraEditors.LabelControl();
            this.txtKDBillNO = new DevExpress.XtraEditors.TextEdit();
            this.labelControl30 = new DevExpress.XtraEditors.LabelControl();
            this.cmbFahuoStatus = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.labelControl29 = new DevExpress.XtraEditors.LabelControl();
            this.cmbFHBillStatus = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.labelControl28 = new DevExpress.XtraEditors.LabelControl();
            this.cmbKDBillStatus = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.labelControl27 = new DevExpress.XtraEditors.LabelControl();
            this.txtFuliu = new DevExpress.XtraEditors.TextEdit();
            this.labelControl26 = new DevExpress.XtraEditors.LabelControl();
            this.txtKDBill = new DevExpress.XtraEditors.TextEdit();
            this.lblKDBill = new DevExpress.XtraEditors.LabelControl();
            this.lblDeliveryType = new DevExpress.XtraEditors.LabelControl();
            this.cmbDeliveryType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtShipAddr = new DevExpress.XtraEditors.TextEdit();
            this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.cmbArea3 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbArea2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbArea1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtShipTel = new DevExpress.XtraEditors.TextEdit();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.txtShipMobile = new DevExpress.XtraEditors.TextEdit();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.txtShipZip = new DevExpress.XtraEditors.TextEdit();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.txtShipName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.cmbFlags = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.txtOrderMemo = new DevExpress.XtraEditors.TextEdit();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.imgsFlags = new System.Windows.Forms.ImageList(this.components);
            this.imgsColors = new System.Windows.Forms.ImageList(this.components);
            this.imgsPrint = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.pnlBuyInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkSelect.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbColorMark.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBuyerId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOrderStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTitle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNums.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFreightFee.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiscount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalFreightFee.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBuyerMemo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrintNO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKDBillNO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFahuoStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFHBillStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbKDBillStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFuliu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKDBill.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDeliveryType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShipAddr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbArea3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbArea2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbArea1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShipTel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShipMobile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShipZip.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShipName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFlags.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrderMemo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.pnlBuyInfo);
            this.groupControl1.Controls.Add(this.txtPrintNO);
            this.groupControl1.Controls.Add(this.lblPrintNo);
            this.groupControl1.Controls.Add(this.txtKDBillNO);
            this.groupControl1.Controls.Add(this.labelControl30);
            this.groupControl1.Controls.Add(this.cmbFahuoStatus);
            this.groupControl1.Controls.Add(this.labelControl29);
            this.groupControl1.Controls.Add(this.cmbFHBillStatus);
            this.groupControl1.Controls.Add(this.labelControl28);
            this.groupControl1.Controls.Add(this.cmbKDBillStatus);
            this.groupControl1.Controls.Add(this.labelControl27);
            this.groupControl1.Controls.Add(this.txtFuliu);
            this.groupControl1.Controls.Add(this.labelControl26);
            this.groupControl1.Controls.Add(this.txtKDBill);
            this.groupControl1.Controls.Add(this.lblKDBill);
            this.groupControl1.Controls.Add(this.lblDeliveryType);
            this.groupControl1.Controls.Add(this.cmbDeliveryType);
            this.groupControl1.Controls.Add(this.txtShipAddr);
            this.groupControl1.Controls.Add(this.labelControl23);
            this.groupControl1.Controls.Add(this.labelControl22);
            this.groupControl1.Controls.Add(this.labelControl21);
            this.groupControl1.Controls.Add(this.labelControl20);
            this.groupControl1.Controls.Add(this.cmbArea3);
            this.groupControl1.Controls.Add(this.cmbArea2);
            this.groupControl1.Controls.Add(this.cmbArea1);
            this.groupControl1.Controls.Add(this.txtShipTel);
            this.groupControl1.Controls.Add(this.labelControl19);
            this.groupControl1.Controls.Add(this.txtShipMobile);
            this.groupControl1.Controls.Add(this.labelControl18);
            this.groupControl1.Controls.Add(this.txtShipZip);
            this.groupControl1.Controls.Add(this.labelControl17);
            this.groupControl1.Controls.Add(this.txtShipName);
            this.groupControl1.Controls.Add(this.labelControl16);
            this.groupControl1.Controls.Add(this.cmbFlags);
            this.groupControl1.Controls.Add(this.labelControl15);
            this.groupControl1.Controls.Add(this.txtOrderMemo);
            this.groupControl1.Controls.Add(this.labelControl14);
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(680, 529);
            this.groupControl1.TabIndex = 0;
            // 
            // pnlBuyInfo
            // 
            this.pnlBuyInfo.Controls.Add(this.labelControl13);
            this.pnlBuyInfo.Controls.Add(this.chkSelect);
            this.pnlBuyInfo.Controls.Add(this.labelControl1);
            this.pnlBuyInfo.Controls.Add(this.cmbColorMark);
            this.pnlBuyInfo.Controls.Add(this.labelControl2);
            this.pnlBuyInfo.Controls.Add(this.txtBuyerId);
            this.pnlBuyInfo.Controls.Add(this.labelControl3);
            this.pnlBuyInfo.Controls.Add(this.cmbOrderStatus);
            this.pnlBuyInfo.Controls.Add(this.labelControl4);
            this.pnlBuyInfo.Controls.Add(this.labelControl5);
            this.pnlBuyInfo.Controls.Add(this.txtBN);
            this.pnlBuyInfo.Controls.Add(this.labelControl6);
            this.pnlBuyInfo.Controls.Add(this.txtTitle);
            this.pnlBuyInfo.Controls.Add(this.labelControl7);
            this.pnlBuyInfo.Controls.Add(this.txtNums);
            this.pnlBuyInfo.Controls.Add(this.labelControl8);
            this.pnlBuyInfo.Controls.Add(this.txtPrice);
            this.pnlBuyInfo.Controls.Add(this.labelControl9);
            this.pnlBuyInfo.Controls.Add(this.txtFreightFee);
            this.pnlBuyInfo.Controls.Add(this.labelControl10);
            this.pnlBuyInfo.Controls.Add(this.txtDiscount);
            this.pnlBuyInfo.Controls.Add(this.labelControl11);
            this.pnlBuyInfo.Controls.Add(this.txtTotalPrice);
            this.pnlBuyInfo.Controls.Add(this.labelControl12);
            this.pnlBuyInfo.Controls.Add(this.txtTotalFreightFee);
            this.pnlBuyInfo.Controls.Add(this.txtBuyerMemo);
            this.pnlBuyInfo.Location = new System.Drawing.Point(6, 26);
            this.pnlBuyInfo.Name = "pnlBuyInfo";
            this.pnlBuyInfo.Size = new System.Drawing.Size(647, 187);
            this.pnlBuyInfo.TabIndex = 62;
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(12, 162);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(60, 14);
            this.labelControl13.TabIndex = 24;
            this.labelControl13.Text = "买家留言：";
            // 
            // chkSelect
            // 
            this.chkSelect.Location = new System.Drawing.Point(76, 13);
            this.chkSelect.Name = "chkSelect";
            this.chkSelect.Properties.Caption = "";
            this.chkSelect.Size = new System.Drawing.Size(17, 19);
            this.chkSelect.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(122, 15);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(36, 14);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "色标：";
            // 
            // cmbColorMark
            // 
            this.cmbColorMark.Location = new System.Drawing.Point(164, 13);
            this.cmbColorMark.Name = "cmbColorMark";
            this.cmbColorMark.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbColorMark.Size = new System.Drawing.Size(47, 21);
            this.cmbColorMark.TabIndex = 2;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(267, 16);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(36, 14);
            this.labelControl2.TabIndex = 3;
            this.labelControl2.Text = "买家：";
            // 
            // txtBuyerId
            // 
            this.txtBuyerId.Location = new System.Drawing.Point(309, 12);
            this.txtBuyerId.Name = "txtBuyerId";
            this.txtBuyerId.Size = new System.Drawing.Size(109, 21);
            this.txtBuyerId.TabIndex = 4;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(464, 16);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(36, 14);
            this.labelControl3.TabIndex = 5;
            this.labelControl3.Text = "状态：";
            // 
            // cmbOrderStatus
            // 
            this.cmbOrderStatus.Location = new System.Drawing.Point(506, 13);
            this.cmbOrderStatus.Name = "cmbOrderStatus";
            this.cmbOrderStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbOrderStatus.Size = new System.Drawing.Size(134, 21);
            this.cmbOrderStatus.TabIndex = 6;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(36, 14);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(36, 14);
            this.labelControl4.TabIndex = 7;
            this.labelControl4.Text = "选中：";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(32, 51);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(40, 14);
            this.labelControl5.TabIndex = 8;
            this.labelControl5.Text = " 货号：";
            // 
            // txtBN
            // 
            this.txtBN.Location = new System.Drawing.Point(76, 49);
            this.txtBN.Name = "txtBN";
            this.txtBN.Size = new System.Drawing.Size(135, 21);
            this.txtBN.TabIndex = 9;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(243, 51);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(60, 14);
            this.labelControl6.TabIndex = 10;
            this.labelControl6.Text = "宝贝标题：";
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(309, 48);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(330, 21);
            this.txtTitle.TabIndex = 11;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(36, 88);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(36, 14);
            this.labelControl7.TabIndex = 12;
            this.labelControl7.Text = "数量：";
            // 
            // txtNums
            // 
            this.txtNums.Location = new System.Drawing.Point(76, 86);
            this.txtNums.Name = "txtNums";
            this.txtNums.Size = new System.Drawing.Size(133, 21);
            this.txtNums.TabIndex = 13;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(243, 89);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(36, 14);
            this.labelControl8.TabIndex = 14;
            this.labelControl8.Text = "价格：";
            // 
            // txtPrice
            // 
            this.txtPrice.Location = new System.Drawing.Point(285, 86);
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.Size = new System.Drawing.Size(133, 21);
            this.txtPrice.TabIndex = 15;
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(464, 89);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(36, 14);
            this.labelControl9.TabIndex = 16;
            this.labelControl9.Text = "运费：";
            // 
            // txtFreightFee
            // 
            this.txtFreightFee.Location = new System.Drawing.Point(506, 86);
            this.txtFreightFee.Name = "txtFreightFee";
            this.txtFreightFee.Size = new System.Drawing.Size(133, 21);
            this.txtFreightFee.TabIndex = 17;
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(36, 125);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(36, 14);
            this.labelControl10.TabIndex = 18;
            this.labelControl10.Text = "折扣：";
            // 
            // txtDiscount
            // 
            this.txtDiscount.Location = new System.Drawing.Point(76, 124);
            this.txtDiscount.Name = "txtDiscount";
            this.txtDiscount.Size = new System.Drawing.Size(133, 21);
            this.txtDiscount.TabIndex = 19;
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(243, 127);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(36, 14);
            this.labelControl11.TabIndex = 20;
            this.labelControl11.Text = "总价：";
            // 
            // txtTotalPrice
            // 
            this.txtTotalPrice.Location = new System.Drawing.Point(285, 124);
            this.txtTotalPrice.Name = "txtTotalPrice";
            this.txtTotalPrice.Size = new System.Drawing.Size(133, 21);
            this.txtTotalPrice.TabIndex = 21;
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(452, 127);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(48, 14);
            this.labelControl12.TabIndex = 22;
            this.labelControl12.Text = "总运费：";
            // 
            // txtTotalFreightFee
            // 
            this.txtTotalFreightFee.Location = new System.Drawing.Point(506, 124);
            this.txtTotalFreightFee.Name = "txtTotalFreightFee";
            this.txtTotalFreightFee.Size = new System.Drawing.Size(133, 21);
            this.txtTotalFreightFee.TabIndex = 23;
            // 
            // txtBuyerMemo
            // 
            this.txtBuyerMemo.Location = new System.Drawing.Point(76, 159);
            this.txtBuyerMemo.Name = "txtBuyerMemo";
            this.txtBuyerMemo.Size = new System.Drawing.Size(564, 21);
            this.txtBuyerMemo.TabIndex = 25;
            // 
            // txtPrintNO
            // 
            this.txtPrintNO.Location = new System.Drawing.Point(458, 489);
            this.txtPrintNO.Name = "txtPrintNO";
            this.txtPrintNO.Size = new System.Drawing.Size(186, 21);
            this.txtPrintNO.TabIndex = 61;
            // 
            // lblPrintNo
            // 
            this.lblPrintNo.Location = new System.Drawing.Point(380, 492);
            this.lblPrintNo.Name = "lblPrintNo";
            this.lblPrintNo.Size = new System.Drawing.Size(60, 14);
            this.lblPrintNo.TabIndex = 60;
            this.lblPrintNo.Text = "打印编号：";
            // 
            // txtKDBillNO
            // 
            this.txtKDBillNO.Location = new System.Drawing.Point(82, 489);
            this.txtKDBillNO.Name = "txtKDBillNO";
            this.txtKDBillNO.Size = new System.Drawing.Size(184, 21);
            this.txtKDBillNO.TabIndex = 59;
            // 
            // labelControl30
            // 
            this.labelControl30.Location = new System.Drawing.Point(16, 490);
            this.labelControl30.Name = "labelControl30";
            this.labelControl30.Size = new System.Drawing.Size(60, 14);
            this.labelControl30.TabIndex = 58;
            this.labelControl30.Text = "快递单号：";
            // 
            // cmbFahuoStatus
            // 
            this.cmbFahuoStatus.Location = new System.Drawing.Point(512, 449);
            this.cmbFahuoStatus.Name = "cmbFahuoStatus";
            this.cmbFahuoStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbFahuoStatus.Size = new System.Drawing.Size(133, 21);
            this.cmbFahuoStatus.TabIndex = 57;
            // 
            // labelControl29
            // 
            this.labelControl29.Location = new System.Drawing.Point(470, 452);
            this.labelControl29.Name = "labelControl29";
            this.labelControl29.Size = new System.Drawing.Size(36, 14);
            this.labelControl29.TabIndex = 56;
            this.labelControl29.Text = "发货：";
            // 
            // cmbFHBillStatus
            // 
            this.cmbFHBillStatus.Location = new System.Drawing.Point(291, 449);
            this.cmbFHBillStatus.Name = "cmbFHBillStatus";
            this.cmbFHBillStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbFHBillStatus.Size = new System.Drawing.Size(121, 21);
            this.cmbFHBillStatus.TabIndex = 55;
            // 
            // labelControl28
            // 
            this.labelControl28.Location = new System.Drawing.Point(237, 451);
            this.labelControl28.Name = "labelControl28";
            this.labelControl28.Size = new System.Drawing.Size(48, 14);
            this.labelControl28.TabIndex = 54;
            this.labelControl28.Text = "发货单：";
            // 
            // cmbKDBillStatus
            // 
            this.cmbKDBillStatus.Location = new System.Drawing.Point(82, 449);
            this.cmbKDBillStatus.Name = "cmbKDBillStatus";
            this.cmbKDBillStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbKDBillStatus.Size = new System.Drawing.Size(133, 21);
            this.cmbKDBillStatus.TabIndex = 53;
            // 
            // labelControl27
            // 
            this.labelControl27.Location = new System.Drawing.Point(30, 451);
            this.labelControl27.Name = "labelControl27";
            this.labelControl27.Size = new System.Drawing.Size(48, 14);
            this.labelControl27.TabIndex = 52;
            this.labelControl27.Text = "快递单：";
            // 
            // txtFuliu
            // 
            this.txtFuliu.Location = new System.Drawing.Point(513, 411);
            this.txtFuliu.Name = "txtFuliu";
            this.txtFuliu.Size = new System.Drawing.Size(132, 21);
            this.txtFuliu.TabIndex = 51;
            // 
            // labelControl26
            // 
            this.labelControl26.Location = new System.Drawing.Point(470, 415);
            this.labelControl26.Name = "labelControl26";
            this.labelControl26.Size = new System.Drawing.Size(36, 14);
            this.labelControl26.TabIndex = 50;
            this.labelControl26.Text = "物流：";
            // 
            // txtKDBill
            // 
            this.txtKDBill.Location = new System.Drawing.Point(291, 411);
            this.txtKDBill.Name = "txtKDBill";
            this.txtKDBill.Size = new System.Drawing.Size(121, 21);
            this.txtKDBill.TabIndex = 49;
            // 
            // lblKDBill
            // 
            this.lblKDBill.Location = new System.Drawing.Point(249, 414);
            this.lblKDBill.Name = "lblKDBill";
            this.lblKDBill.Size = new System.Drawing.Size(36, 14);
            this.lblKDBill.TabIndex = 48;
            this.lblKDBill.Text = "面单：";
            // 
            // lblDeliveryType
            // 
            this.lblDeliveryType.Location = new System.Drawing.Point(18, 414);
            this.lblDeliveryType.Name = "lblDeliveryType";
            this.lblDeliveryType.Size = new System.Drawing.Size(60, 14);
            this.lblDeliveryType.TabIndex = 47;
            this.lblDeliveryType.Text = "运送方式：";
            // 
            // cmbDeliveryType
            // 
            this.cmbDeliveryType.Location = new System.Drawing.Point(82, 412);
            this.cmbDeliveryType.Name = "cmbDeliveryType";
            this.cmbDeliveryType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbDeliveryType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbDeliveryType.Size = new System.Drawing.Size(133, 21);
            this.cmbDeliveryType.TabIndex = 46;
            // 
            // txtShipAddr
            // 
            this.txtShipAddr.Location = new System.Drawing.Point(82, 376);
            this.txtShipAddr.Name = "txtShipAddr";
            this.txtShipAddr.Size = new System.Drawing.Size(562, 21);
            this.txtShipAddr.TabIndex = 45;
            // 
            // labelControl23
            // 
            this.labelControl23.Location = new System.Drawing.Point(18, 377);
            this.labelControl23.Name = "labelControl23";
            this.labelControl23.Size = new System.Drawing.Size(60, 14);
            this.labelControl23.TabIndex = 44;
            this.labelControl23.Text = "详细地址：";
            // 
            // labelControl22
            // 
            this.labelControl22.Location = new System.Drawing.Point(338, 341);
            this.labelControl22.Name = "labelControl22";
            this.labelControl22.Size = new System.Drawing.Size(36, 14);
            this.labelControl22.TabIndex = 43;
            this.labelControl22.Text = "城区：";
            // 
            // labelControl21
            // 
            this.labelControl21.Location = new System.Drawing.Point(179, 340);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new System.Drawing.Size(36, 14);
            this.labelControl21.TabIndex = 42;
            this.labelControl21.Text = "城市：";
            // 
            // labelControl20
            // 
            this.labelControl20.Location = new System.Drawing.Point(42, 340);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(36, 14);
            this.labelControl20.TabIndex = 41;
            this.labelControl20.Text = "省份：";
            // 
            // cmbArea3
            // 
            this.cmbArea3.Location = new System.Drawing.Point(380, 337);
            this.cmbArea3.Name = "cmbArea3";
            this.cmbArea3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbArea3.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbArea3.Size = new System.Drawing.Size(107, 21);
            this.cmbArea3.TabIndex = 40;
            // 
            // cmbArea2
            // 
            this.cmbArea2.Location = new System.Drawing.Point(221, 337);
            this.cmbArea2.Name = "cmbArea2";
            this.cmbArea2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbArea2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbArea2.Size = new System.Drawing.Size(96, 21);
            this.cmbArea2.TabIndex = 39;
            this.cmbArea2.SelectedIndexChanged += new System.EventHandler(this.cmbArea2_SelectedIndexChanged);
            // 
            // cmbArea1
            // 
            this.cmbArea1.Location = new System.Drawing.Point(82, 338);
            this.cmbArea1.Name = "cmbArea1";
            this.cmbArea1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbArea1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbArea1.Size = new System.Drawing.Size(70, 21);
            this.cmbArea1.TabIndex = 38;
            this.cmbArea1.SelectedIndexChanged += new System.EventHandler(this.cmbArea1_SelectedIndexChanged);
            // 
            // txtShipTel
            // 
            this.txtShipTel.Location = new System.Drawing.Point(513, 298);
            this.txtShipTel.Name = "txtShipTel";
            this.txtShipTel.Size = new System.Drawing.Size(131, 21);
            this.txtShipTel.TabIndex = 37;
            // 
            // labelControl19
            // 
            this.labelControl19.Location = new System.Drawing.Point(470, 301);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Size = new System.Drawing.Size(36, 14);
            this.labelControl19.TabIndex = 36;
            this.labelControl19.Text = "电话：";
            // 
            // txtShipMobile
            // 
            this.txtShipMobile.Location = new System.Drawing.Point(291, 298);
            this.txtShipMobile.Name = "txtShipMobile";
            this.txtShipMobile.Size = new System.Drawing.Size(133, 21);
            this.txtShipMobile.TabIndex = 35;
            // 
            // labelControl18
            // 
            this.labelControl18.Location = new System.Drawing.Point(249, 299);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(36, 14);
            this.labelControl18.TabIndex = 34;
            this.labelControl18.Text = "手机：";
            // 
            // txtShipZip
            // 
            this.txtShipZip.Location = new System.Drawing.Point(555, 338);
            this.txtShipZip.Name = "txtShipZip";
            this.txtShipZip.Size = new System.Drawing.Size(89, 21);
            this.txtShipZip.TabIndex = 33;
            // 
            // labelControl17
            // 
            this.labelControl17.Location = new System.Drawing.Point(512, 340);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(36, 14);
            this.labelControl17.TabIndex = 32;
            this.labelControl17.Text = "邮编：";
            // 
            // txtShipName
            // 
            this.txtShipName.Location = new System.Drawing.Point(82, 298);
            this.txtShipName.Name = "txtShipName";
            this.txtShipName.Size = new System.Drawing.Size(133, 21);
            this.txtShipName.TabIndex = 31;
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(26, 299);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(52, 14);
            this.labelControl16.TabIndex = 30;
            this.labelControl16.Text = " 收货人：";
            // 
            // cmbFlags
            // 
            this.cmbFlags.Location = new System.Drawing.Point(82, 260);
            this.cmbFlags.Name = "cmbFlags";
            this.cmbFlags.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbFlags.Size = new System.Drawing.Size(135, 21);
            this.cmbFlags.TabIndex = 29;
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(18, 262);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(60, 14);
            this.labelControl15.TabIndex = 28;
            this.labelControl15.Text = "淘宝旗标：";
            // 
            // txtOrderMemo
            // 
            this.txtOrderMemo.Location = new System.Drawing.Point(82, 223);
            this.txtOrderMemo.Name = "txtOrderMemo";
            this.txtOrderMemo.Size = new System.Drawing.Size(564, 21);
            this.txtOrderMemo.TabIndex = 27;
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(18, 225);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(60, 14);
            this.labelControl14.TabIndex = 26;
            this.labelControl14.Text = "淘宝备注：";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(223, 543);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "确定(&O)";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(383, 543);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // imgsFlags
            // 
            this.imgsFlags.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgsFlags.ImageStream")));
            this.imgsFlags.TransparentColor = System.Drawing.Color.Transparent;
            this.imgsFlags.Images.SetKeyName(0, "op_memo_0.png");
            this.imgsFlags.Images.SetKeyName(1, "op_memo_1.png");
            this.imgsFlags.Images.SetKeyName(2, "op_memo_2.png");
            this.imgsFlags.Images.SetKeyName(3, "op_memo_3.png");
            this.imgsFlags.Images.SetKeyName(4, "op_memo_4.png");
            this.imgsFlags.Images.SetKeyName(5, "op_memo_5.png");
            // 
            // imgsColors
            // 
            this.imgsColors.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgsColors.ImageStream")));
            this.imgsColors.TransparentColor = System.Drawing.Color.Transparent;
            this.imgsColors.Images.SetKeyName(0, "白副本.png");
            this.imgsColors.Images.SetKeyName(1, "红副本.png");
            this.imgsColors.Images.SetKeyName(2, "黄副本.png");
            this.imgsColors.Images.SetKeyName(3, "桔副本.png");
            this.imgsColors.Images.SetKeyName(4, "蓝副本.png");
            this.imgsColors.Images.SetKeyName(5, "绿副本.png");
            this.imgsColors.Images.SetKeyName(6, "紫副本.png");
            // 
            // imgsPrint
            // 
            this.imgsPrint.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgsPrint.ImageStream")));
            this.imgsPrint.TransparentColor = System.Drawing.Color.Transparent;
            this.imgsPrint.Images.SetKeyName(0, "红副本.png");
            this.imgsPrint.Images.SetKeyName(1, "绿副本.png");
            this.imgsPrint.Images.SetKeyName(2, "白副本.png");
            this.imgsPrint.Images.SetKeyName(3, "桔副本.png");
            this.imgsPrint.Images.SetKeyName(4, "黄副本.png");
            this.imgsPrint.Images.SetKeyName(5, "蓝副本.png");
            this.imgsPrint.Images.SetKeyName(6, "紫副本.png");
            this.imgsPrint.Images.SetKeyName(7, "青副本.png");
            // 
            // OrderEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(674, 581);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OrderEditForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "修改订单";
            this.Load += new System.EventHandler(this.OrderEditForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            this.pnlBuyInfo.ResumeLayout(false);
            this.pnlBuyInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkSelect.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbColorMark.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBuyerId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOrderStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTitle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNums.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFreightFee.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiscount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalFreightFee.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBuyerMemo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrintNO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKDBillNO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFahuoStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFHBillStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbKDBillStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFuliu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKDBill.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDeliveryType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShipAddr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbArea3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbArea2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbArea1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShipTel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShipMobile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShipZip.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShipName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFlags.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrderMemo.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.CheckEdit chkSelect;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.ComboBoxEdit cmbOrderStatus;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit txtBuyerId;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbColorMark;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtTitle;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit txtBN;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit txtFreightFee;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.TextEdit txtPrice;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.TextEdit txtNums;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.TextEdit txtTotalFreightFee;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.TextEdit txtTotalPrice;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.TextEdit txtDiscount;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.TextEdit txtOrderMemo;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.TextEdit txtBuyerMemo;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbFlags;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.TextEdit txtShipTel;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraEditors.TextEdit txtShipMobile;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.TextEdit txtShipZip;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.TextEdit txtShipName;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.LabelControl labelControl22;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.ComboBoxEdit cmbArea3;
        private DevExpress.XtraEditors.ComboBoxEdit cmbArea2;
        private DevExpress.XtraEditors.ComboBoxEdit cmbArea1;
        private DevExpress.XtraEditors.TextEdit txtShipAddr;
        private DevExpress.XtraEditors.LabelControl labelControl23;
        private DevExpress.XtraEditors.LabelControl lblDeliveryType;
        private DevExpress.XtraEditors.ComboBoxEdit cmbDeliveryType;
        private DevExpress.XtraEditors.TextEdit txtFuliu;
        private DevExpress.XtraEditors.LabelControl labelControl26;
        private DevExpress.XtraEditors.TextEdit txtKDBill;
        private DevExpress.XtraEditors.LabelControl lblKDBill;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbFahuoStatus;
        private DevExpress.XtraEditors.LabelControl labelControl29;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbFHBillStatus;
        private DevExpress.XtraEditors.LabelControl labelControl28;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbKDBillStatus;
        private DevExpress.XtraEditors.LabelControl labelControl27;
        private System.Windows.Forms.ImageList imgsFlags;
        private System.Windows.Forms.ImageList imgsColors;
        private System.Windows.Forms.ImageList imgsPrint;
        private DevExpress.XtraEditors.TextEdit txtPrintNO;
        private DevExpress.XtraEditors.LabelControl lblPrintNo;
        private DevExpress.XtraEditors.TextEdit txtKDBillNO;
        private DevExpress.XtraEditors.LabelControl labelControl30;
        private System.Windows.Forms.Panel pnlBuyInfo;
    }
}
