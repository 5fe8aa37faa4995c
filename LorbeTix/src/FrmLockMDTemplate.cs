/*
 * Shows the loaded templates in a grid so the user can give each one a printer or, in carrier
 * mode, a carrier, and then writes every row back. The constructor fixes the mode and which
 * editable column is visible. The Load handler runs Init, which fills the shared table dt and
 * binds it to the grid, and then fills the printer and carrier drop-downs. Grid edits land in dt.
 * The save handler turns each row of dt into a UserKDFormsInfo and passes them all to Reset. dt is
 * null until Load has run, so saving depends on Load having finished first.
 */
namespace LorbeTix
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using LorbeTix.Controls;
    using LorbeTix.Helper;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using Garroren.BLL;
    using Garroren.Model;
    using Garroren.Utility;
    using GridView = DevExpress.XtraGrid.Views.Grid.GridView;

    /// <summary>
    /// 面单锁定模板form class。
    /// </summary>
    public class FrmLockMDTemplate : BaseForm
    {
        #region "Designer"
        private IContainer components;
        private GridControl gridControl1;
        /// <summary>
        /// Main view of the grid. Its columns bind by FieldName to the columns of dt, and its
        /// ValidatingEditor event is handled at the end of the class.
        /// </summary>
        private GridView gvBandPrinter;
        private GridView gridView2;
        private GridColumn SN;
        private GridColumn FormName;
        private GridColumn PrinterName;
        private SimpleButton mibtnOK;
        private SimpleButton mibtnCancel;
        private RepositoryItemImageComboBox rcmbFormType;
        private RepositoryItemImageComboBox rcmbPrinterName;
        private LabelControl labelControl1;
        /// <summary>
        /// No Visible setting is made here, so this column stays hidden; the save handler still
        /// reads UserFormId from the bound row.
        /// </summary>
        private GridColumn UserFormId;
        /// <summary>
        /// Also left hidden here; it only appears when the constructor is called with isDlyCorp set
        /// to true.
        /// </summary>
        private GridColumn DlyCorpId;
        private RepositoryItemImageComboBox rcmbDlyCorpCode;



        /// <summary>
        /// 释放已使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only during explicit disposal, and only if the designer
            // created it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLockMDTemplate));
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gvBandPrinter = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.SN = new DevExpress.XtraGrid.Columns.GridColumn();
            this.UserFormId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FormName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PrinterName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rcmbPrinterName = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.DlyCorpId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rcmbDlyCorpCode = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.rcmbFormType = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.mibtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.mibtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBandPrinter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcmbPrinterName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcmbDlyCorpCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcmbFormType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.Location = new System.Drawing.Point(-1, -1);
            this.gridControl1.MainView = this.gvBandPrinter;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rcmbFormType,
            this.rcmbPrinterName,
            this.rcmbDlyCorpCode});
            this.gridControl1.Size = new System.Drawing.Size(468, 280);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvBandPrinter,
            this.gridView2});
            // 
            // gvBandPrinter
            // 
            this.gvBandPrinter.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.SN,
            this.UserFormId,
            this.FormName,
            this.PrinterName,
            this.DlyCorpId});
            this.gvBandPrinter.GridControl = this.gridControl1;
            this.gvBandPrinter.Name = "gvBandPrinter";
            this.gvBandPrinter.OptionsCustomization.AllowQuickHideColumns = false;
            this.gvBandPrinter.OptionsMenu.EnableColumnMenu = false;
            this.gvBandPrinter.OptionsMenu.EnableFooterMenu = false;
            this.gvBandPrinter.OptionsMenu.EnableGroupPanelMenu = false;
            this.gvBandPrinter.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gvBandPrinter.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gvBandPrinter.OptionsView.ShowGroupPanel = false;
            this.gvBandPrinter.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gvBandPrinter_ValidatingEditor);
            // 
            // SN
            // 
            this.SN.Caption = "序号";
            this.SN.FieldName = "SN";
            this.SN.Name = "SN";
            this.SN.OptionsColumn.AllowEdit = false;
            this.SN.Visible = true;
            this.SN.VisibleIndex = 0;
            this.SN.Width = 51;
            // 
            // UserFormId
            // 
            this.UserFormId.Caption = "自动编号";
            this.UserFormId.FieldName = "UserFormId";
            this.UserFormId.Name = "UserFormId";
            // 
            // FormName
            // 
            this.FormName.Caption = "模板名称";
            this.FormName.FieldName = "FormName";
            this.FormName.Name = "FormName";
            this.FormName.OptionsColumn.AllowEdit = false;
            this.FormName.Visible = true;
            this.FormName.VisibleIndex = 1;
            this.FormName.Width = 110;
            // 
            // PrinterName
            // 
            this.PrinterName.Caption = "打印机名称";
            this.PrinterName.ColumnEdit = this.rcmbPrinterName;
            this.PrinterName.FieldName = "PrinterName";
            this.PrinterName.Name = "PrinterName";
            this.PrinterName.Visible = true;
            this.PrinterName.VisibleIndex = 2;
            this.PrinterName.Width = 143;
            // 
            // rcmbPrinterName
            // 
            this.rcmbPrinterName.AutoHeight = false;
            this.rcmbPrinterName.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.rcmbPrinterName.Name = "rcmbPrinterName";
            // 
            // DlyCorpId
            // 
            this.DlyCorpId.Caption = "物流公司";
            this.DlyCorpId.ColumnEdit = this.rcmbDlyCorpCode;
            this.DlyCorpId.FieldName = "DlyCorpId";
            this.DlyCorpId.Name = "DlyCorpId";
            // 
            // rcmbDlyCorpCode
            // 
            this.rcmbDlyCorpCode.AutoHeight = false;
            this.rcmbDlyCorpCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.rcmbDlyCorpCode.Name = "rcmbDlyCorpCode";
            // 
            // rcmbFormType
            // 
            this.rcmbFormType.AutoHeight = false;
            this.rcmbFormType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.rcmbFormType.Name = "rcmbFormType";
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.gridControl1;
            this.gridView2.Name = "gridView2";
            // 
            // mibtnOK
            // 
            this.mibtnOK.Location = new System.Drawing.Point(285, 285);
            this.mibtnOK.Name = "mibtnOK";
            this.mibtnOK.Size = new System.Drawing.Size(75, 23);
            this.mibtnOK.TabIndex = 1;
            this.mibtnOK.Text = "保存(&S)";
            this.mibtnOK.Click += new System.EventHandler(this.mibtnOK_Click);
            // 
            // mibtnCancel
            // 
            this.mibtnCancel.Location = new System.Drawing.Point(379, 285);
            this.mibtnCancel.Name = "mibtnCancel";
            this.mibtnCancel.Size = new System.Drawing.Size(75, 23);
            this.mibtnCancel.TabIndex = 2;
            this.mibtnCancel.Text = "取消(&C)";
            this.mibtnCancel.Click += new System.EventHandler(this.mibtnCancel_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl1.Location = new System.Drawing.Point(17, 288);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(235, 14);
            this.labelControl1.TabIndex = 6;
            this.labelControl1.Text = "*未指定打印机的模板，使用默认打印机打印";
            // 
            // FrmLockMDTemplate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(466, 314);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.mibtnCancel);
            this.Controls.Add(this.mibtnOK);
            this.Controls.Add(this.gridControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLockMDTemplate";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "多打印机配置";
            this.Load += new System.EventHandler(this.FrmLockMDTemplate_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBandPrinter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcmbPrinterName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcmbDlyCorpCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcmbFormType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }        
        #endregion

        /// <summary>
        /// Used twice: GetList in Init loads the rows, and Reset in the save handler writes them
        /// all back.
        /// </summary>
        readonly UserKDForms userKDFormBll = new UserKDForms();
        bool _isDlyCorp;

        /// <summary>
        /// 初始化面单锁定模板form类的新实例。
        /// </summary>
        /// <param name="isDlyCorp">True表示锁定物流公司；否则指锁定打印机。</param>
        public FrmLockMDTemplate(bool isDlyCorp)
        {
            // Must run before the mode code below, which reads columns that InitializeComponent
            // creates.
            InitializeComponent();
            // The mode is fixed for the dialog's lifetime, and the save handler reads it to pick
            // checks and messages.
            this._isDlyCorp = isDlyCorp;
            if (isDlyCorp)
            {
                // Carrier mode swaps the editable column: the carrier column is shown and the
                // printer column is hidden.
                this.gvBandPrinter.Columns["DlyCorpId"].Visible = true;
                this.gvBandPrinter.Columns["PrinterName"].Visible = false;
                this.Text = "面单物流公司锁定";
                this.labelControl1.Visible = false;
                // Index 4 puts the carrier column after the serial number and name columns.
                this.gvBandPrinter.Columns["DlyCorpId"].VisibleIndex = 4;
            }
        }



        /// <summary>
        /// Shared between Init, which fills and binds it, and the save handler, which reads the
        /// edited values from it.
        /// </summary>
        DataTable dt;
        /// <summary>
        /// 初始化数据。
        /// </summary>
        private void Init()
        {
            dt = userKDFormBll.GetList(false);//从数据库获取数据
            // Display-only numbering, added before binding so the grid can show it. Rows are
            // numbered 1, 2, 3 … in the order GetList returns them.
            dt.Columns.Add("SN", typeof(string));
            int i = 1;
            foreach (DataRow row in dt.Rows)
            {
                row["SN"] = i++;
            }
            // From here on, cell edits in the grid write straight into the rows of dt.
            gridControl1.DataSource = dt;

            //自动调整列表宽度
            for (int c = 0; c < gvBandPrinter.Columns.Count; c++)
            {
                // Runs after binding so the widths fit the loaded values.
                gvBandPrinter.Columns[c].BestFit();
            }



        }



        /// <summary>
        /// 填充comboBoxItem项到下拉框控件中。
        /// </summary>
        /// <param name="cmb">要添加项到的下拉框控件。</param>
        /// <param name="list">要添加项到下拉框控件的comboboxItem项集合。</param>
        private void FillComboItems(RepositoryItemComboBox cmb, List<string> list)
        {
            // Clearing first means a second call replaces the list instead of adding duplicates.
            cmb.Items.Clear();
            foreach (var item in list)
            {
                // rcmbPrinterName is passed here as its base type. Each printer name becomes one
                // item, built from the name alone.
                cmb.Items.Add(new ImageComboBoxItem(item));
            }
        }


        #region "Event Handlers"
        /// <summary>
        /// WinForm Load 事件处理。
        /// </summary>
        /// <param name="sender">触发对象。</param>
        /// <param name="e">包括事件数据的 System.EventArgs。</param>
        private void FrmLockMDTemplate_Load(object sender, EventArgs e)
        {
            Init();

            // The elements arrive untyped in an ArrayList and are turned into strings one by one
            // for FillComboItems.
            ArrayList printerNameList = Printer.GetPrinterList();
            // With no printers installed, the printer drop-down stays empty.
            if (printerNameList.Count > 0)
            {
                List<string> plist = new List<string>();
                for (int i = 0; i < printerNameList.Count; i++)
                {
                    string printerName = printerNameList[i].ToString();
                    plist.Add(printerName);
                }
                FillComboItems(this.rcmbPrinterName, plist);//填充打印机名称下拉列表
            }

            //物流公司
            DlyCorp dlyCorpBll = new DlyCorp();
            // Each carrier item pairs Name as the shown text with CorpId as the value, so the
            // DlyCorpId cell stores the id, not the name.
            List<DlyCorpInfo> dlyCorpList = dlyCorpBll.GetAll();
            // The placeholder (value -1) is always added first, even when there are no carriers,
            // so the carrier column never has an empty drop-down list.
            this.rcmbDlyCorpCode.Items.Add(new ImageComboBoxItem("点击选择发货物流", -1));
            if (dlyCorpList.Count > 0)
            {
                foreach (var item in dlyCorpList)
                {
                    this.rcmbDlyCorpCode.Items.Add(new ImageComboBoxItem(item.Name, item.CorpId));
                }
            }
        }

        /// <summary>
        /// 点击保存按钮 Click 事件处理。
        /// </summary>
        /// <param name="sender">触发对象。</param>
        /// <param name="e">包括事件数据的 System.EventArgs。</param>
        private void mibtnOK_Click(object sender, EventArgs e)
        {

            // One item is built per table row, in table order.
            List<UserKDFormsInfo> list = new List<UserKDFormsInfo>();
            UserKDFormsInfo item = null;
            int icount = 0;
            foreach (DataRow row in dt.Rows)
            {
                item = new UserKDFormsInfo();
                string fname = row.GetString("FormName");

                if (this._isDlyCorp)
                {
                    // In carrier mode every row needs a carrier. The first row without one shows
                    // its serial number and template name, and the whole save stops before
                    // anything is written.
                    if (row["DlyCorpId"] == DBNull.Value || row["DlyCorpId"].ToString().Length == 0)
                    {
                        // The message shows the display number from SN, so the user can find the
                        // row in the grid.
                        UIHelper.ShowMessage(String.Format("请选择序号【{0}】面单【{1}】对应的物流公司。", row["SN"], fname), "提示");
                        return;
                    }
                }
                // The text of the printer cell is copied as it stands.
                item.FormName = fname;
                item.PrinterName = row.GetString("PrinterName");
                // In printer mode the carrier id is still copied, and vice versa, so the field the
                // user did not edit is written back with the value just loaded.
                item.DlyCorpId = row.GetInt("DlyCorpId");
                // MatchKeyword and DeleteStatus are not grid columns. They are copied from the
                // loaded row so that Reset receives them unchanged along with the edited fields.
                item.MatchKeyword = row.GetString("MatchKeyword");
                item.DeleteStatus = row.GetInt("DeleteStatus");
                item.UserFormId = row.GetInt("UserFormId");
                list.Add(item);
                icount++; 
            }
            // With no templates there is nothing to store, so the dialog closes as OK without
            // calling Reset.
            if (list.Count == 0)
            {
                this.DialogResult = DialogResult.OK;
                return;
            }
            // All rows go to Reset in one call, not just edited ones. A return value of -1 means
            // failure, and the dialog then stays open so the user can retry.
            int count = userKDFormBll.Reset(list, false);
            // Any return value other than -1 counts as success, including 0. The message that
            // follows depends on the mode.
            if (count != -1)
            {
                if (!this._isDlyCorp)
                    UIHelper.ShowMessage("面单匹配打印机成功！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else
                    UIHelper.ShowMessage("面单匹配物流公司成功！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.DialogResult = DialogResult.OK;
            }
            else
                UIHelper.ShowMessage("当前保存操作失败！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// 点击取消按钮 Click 事件处理。
        /// </summary>
        /// <param name="sender">触发对象。</param>
        /// <param name="e">包括事件数据的 System.EventArgs。</param>
        private void mibtnCancel_Click(object sender, EventArgs e)
        {            
            // On a modal dialog, setting DialogResult closes it. Nothing is written, and the edits
            // left in dt are dropped with the form.
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion


        /// <summary>
        /// Runs before an edited cell value is committed to the row. Setting Valid to false keeps
        /// the editor open and shows ErrorText. The check only covers the carrier column, where it
        /// stops the placeholder item from being chosen.
        /// </summary>
        private void gvBandPrinter_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            // Negative handles are not data rows, so there is nothing to validate there.
            if (this.gvBandPrinter.FocusedRowHandle < 0)
            {
                return;
            }
            // Compares against the placeholder's value, so this value and the value added in
            // the Load handler must stay the same.
            if (this.gvBandPrinter.FocusedColumn == this.DlyCorpId && Convert.ToString(e.Value) == "-1")
            {
                e.ErrorText = "请选择一个物流公司。";
                e.Valid = false;
            }
        }
    }
}
