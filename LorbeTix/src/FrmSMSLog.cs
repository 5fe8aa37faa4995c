/*
 * A grid shows the SMS send log filtered by the message type picked in a combo box. Load fills the
 * combo with five types and binds the grid. Resend sends the selected rows again through the
 * enterprise gateway in a single batch. On success it stores a copy of each sent record with the
 * current time, re-links its trade records to the new key, and appends the copy to the bound list.
 * The mouse handlers share isDrag and startRow to extend the selection while dragging. A
 * background thread may reveal an ad panel when the count of unsent trades is high.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Garroren.BLL;
using Garroren.Model;

namespace LorbeTix {
    public class FrmSMSLog : BaseForm {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl gcSMSLog;
        private DevExpress.XtraGrid.Views.Grid.GridView gvSMSLog;
        private DevExpress.XtraGrid.Columns.GridColumn colRecName;
        private DevExpress.XtraGrid.Columns.GridColumn colRecMobile;
        private DevExpress.XtraGrid.Columns.GridColumn colContent;
        private DevExpress.XtraGrid.Columns.GridColumn colSendTime;
        private DevExpress.XtraGrid.Columns.GridColumn colShopType;
        private DevExpress.XtraGrid.Columns.GridColumn colShopIdent;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.SimpleButton btnReSend;
        private DevExpress.XtraEditors.ComboBoxEdit cmbSMSType;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.Panel pnlFeiChangFH;
        private System.Windows.Forms.LinkLabel lnkFeiChangFH;

        /// <summary>
        /// This is written by the background thread in ShowFeiChangFH and read by the link click
        /// handler.
        /// </summary>
        private Biz.AdsInfo _adsInfo;
        /// <summary>
        /// This is set on a left-button press and cleared on mouse up or leave, and it gates the
        /// selection in gridView_MouseMove.
        /// </summary>
        private bool isDrag;
        /// <summary>
        /// This holds the row handle under the last press, whichever button was used, and anchors
        /// the drag selection.
        /// </summary>
        private int startRow = -1;

        public FrmSMSLog() {
            InitializeComponent();

            gvSMSLog.MouseDown += new MouseEventHandler(gridView_MouseDown);
            gvSMSLog.MouseLeave += new EventHandler(gridView_MouseLeave);
            gvSMSLog.MouseMove += new MouseEventHandler(gridView_MouseMove);
            gvSMSLog.MouseUp += new MouseEventHandler(gridView_MouseUp);
        }

        private void FrmSMSLog_Load(object sender, EventArgs e) {
            // The ad check runs first so its thread starts before the grid is bound.
            ShowFeiChangFH();
            cmbSMSType.Properties.Items.Add(new Helper.IdNameListItem((int)SMSType.OrderNotice, EnumsHelper.GetSMSTypeName(SMSType.OrderNotice)));
            cmbSMSType.Properties.Items.Add(new Helper.IdNameListItem((int)SMSType.NoticeRemind, EnumsHelper.GetSMSTypeName(SMSType.NoticeRemind)));
            cmbSMSType.Properties.Items.Add(new Helper.IdNameListItem((int)SMSType.BirthdayRemind, EnumsHelper.GetSMSTypeName(SMSType.BirthdayRemind)));
            cmbSMSType.Properties.Items.Add(new Helper.IdNameListItem((int)SMSType.MarketingSMS, EnumsHelper.GetSMSTypeName(SMSType.MarketingSMS)));
            cmbSMSType.Properties.Items.Add(new Helper.IdNameListItem((int)SMSType.CommonNotice, EnumsHelper.GetSMSTypeName(SMSType.CommonNotice)));
            cmbSMSType.SelectedIndex = 0;

            BindList();
        }

        private void btnClose_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void cmbSMSType_SelectedIndexChanged(object sender, EventArgs e) {
            BindList();
        }

        private void btnReSend_Click(object sender, EventArgs e) {
            // These are grid row handles, not record keys, and each one is turned into its bound
            // SMSentInfo below.
            int[] ids = gvSMSLog.GetSelectedRows();
            if (ids.Length == 0) {
                Helper.UIHelper.ShowMessage("请选择要重新发送的信息记录。", "提示");
                return;
            }

            // The count in the prompt includes rows whose mobile numbers will be skipped later.
            if (Helper.UIHelper.ShowMessage(string.Format("您确定要重新发送这 {0} 条信息吗？", ids.Length), "确认", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK) {
                List<SMSentInfo> listSendInfo = new List<SMSentInfo>();
                foreach (int id in ids) {
                    listSendInfo.Add(gvSMSLog.GetRow(id) as SMSentInfo);
                }

                //调用发送短信接口。
                if (listSendInfo.Count > 0) {
                    List<SMSContentInfo> listContent = new List<SMSContentInfo>();

                    TdAuth tdAuthBll = new TdAuth();
                    SMSent smSentBll = new SMSent();
                    SMSentTrade smSentTradeBll = new SMSentTrade();

                    TdAuthInfo tdAuth = tdAuthBll.Get();

                    foreach (SMSentInfo info in listSendInfo) {
                        // Rows with an invalid mobile number are dropped silently and are neither
                        // sent nor logged.
                        if (Helper.TextHelper.ValidateMobileSMS(info.RecMobile)) {
                            SMSContentInfo item = new SMSContentInfo();
                            item.phones = info.RecMobile;
                            item.content = info.Content;
                            listContent.Add(item);
                        }
                    }

                    // FanOut is used when no type is selected; otherwise the Notice-type messages
                    // are routed as notices.
                    Biz.SMSHelper.SendType st = Biz.SMSHelper.SendType.FanOut;

                    Helper.IdNameListItem type = cmbSMSType.SelectedItem as Helper.IdNameListItem;
                    if (type != null) {
                        switch ((SMSType)type.ID) {
                            case SMSType.OrderNotice:
                            case SMSType.NoticeRemind:
                            case SMSType.BirthdayRemind:
                                //notice 通知短信
                                st = Biz.SMSHelper.SendType.Notice;
                                break;
                            case SMSType.MarketingSMS:
                            case SMSType.CommonNotice:
                            default:
                                st = Biz.SMSHelper.SendType.FanOut;
                                break;
                        }
                    }

                    // One call covers the whole batch, so a single true or false decides the
                    // logging for every record.
                    bool isSendSucess = Biz.SMSHelper.SendSMSByEnterprise(Biz.SMSHelper.PassportID, Biz.SMSHelper.PassportPWD,
                                                                                                tdAuth.LicId, listContent, st, false);

                    if (isSendSucess) {
                        List<SMSentInfo> _items = gcSMSLog.DataSource as List<SMSentInfo>;
                        foreach (SMSentInfo info in listSendInfo) {
                            // This repeats the send filter, so only records that were actually
                            // sent get a new log entry.
                            if (!Helper.TextHelper.ValidateMobileSMS(info.RecMobile)) continue;
                            // The trade links of the old record are read before the copy is added,
                            // so they can be attached to the new key.
                            List<SMSentTradeInfo> listInfo = smSentTradeBll.GetBy(info.SendId);
                            // keyVal is seeded with the old id but is replaced by the out value
                            // from Add.
                            int keyVal = info.SendId;
                            // A clone is used so the original row stays in the log as the earlier
                            // send.
                            SMSentInfo newInfo = info.Clone() as SMSentInfo;
                            newInfo.SendTime = DateTime.Now;
                            smSentBll.Add(newInfo, out keyVal);
                            foreach (SMSentTradeInfo item in listInfo) {
                                item.SendId = keyVal;
                                smSentTradeBll.Add(item);
                            }
                            _items.Add(newInfo);
                        }

                        // A List gives no change notification, so the grid must be refreshed to
                        // show the appended rows.
                        gvSMSLog.RefreshData();
                        // The main form's shared instance is asked to refresh through GetSMSNum
                        // after sending.
                        FrmMain.Instance.GetSMSNum();
                        Helper.UIHelper.ShowMessage("短信发送成功。", "提示");
                    } else {
                        Helper.UIHelper.ShowMessage("发送短信失败，请联系客服解决！", "提示");
                    }
                }
            }
        }

        private void gridView_MouseDown(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                isDrag = true;
            }

            GridHitInfo info = gvSMSLog.CalcHitInfo(new Point(e.X, e.Y));
            startRow = info.RowHandle;
        }

        private void gridView_MouseLeave(object sender, EventArgs e) {
            this.isDrag = false;
        }

        private void gridView_MouseMove(object sender, MouseEventArgs e) {
            if (isDrag) {
                GridHitInfo info = gvSMSLog.CalcHitInfo(new Point(e.X, e.Y));

                // Rows are only added while the pointer is over a real row that is not yet
                // selected. For example, pressing on row 2 and moving to row 5 selects rows 2 to
                // 5. Moving back does not shrink the selection, because those rows are already
                // selected.
                if (info.RowHandle > -1 && !gvSMSLog.IsRowSelected(info.RowHandle)) {
                    gvSMSLog.SelectRows(startRow, info.RowHandle);
                }
            }
        }

        private void gridView_MouseUp(object sender, MouseEventArgs e) {
            isDrag = false;
        }

        /// <summary>
        /// If no type is selected, the grid keeps its previous data source.
        /// </summary>
        private void BindList() {
            Helper.IdNameListItem type = cmbSMSType.SelectedItem as Helper.IdNameListItem;
            if (null != type) {
                SMSent bll = new SMSent();
                var list = bll.GetByType(type.ID);
                this.gcSMSLog.DataSource = list;
            }
        }

        //绑定飞常发货弹窗
        private void ShowFeiChangFH() {
            // The panel stays hidden unless the background check below shows it.
            this.pnlFeiChangFH.Visible = false;

            System.Threading.ThreadStart action = new System.Threading.ThreadStart(() => {
                try {
                SaasStat saasStatBll = new SaasStat();
                long tradesCount = saasStatBll.GetNoSendTradesCount();
                // The lookup and the ad request run off the UI thread, and the panel appears only
                // above 500 unsent trades.
                if (tradesCount > 500) {
                    _adsInfo = Biz.AssociatedAds.GetAdsInfo("http://monitor.crm.example/index.php/openapi/notice/index/s/2/k/YOUR_APP_KEY/");

                    // Invoke moves the control updates onto the UI thread. If the form has been
                    // closed, the exception is caught below.
                    this.Invoke(new System.Threading.ThreadStart(() => {
                        // With no ad content the link is hidden, but the panel is still made
                        // visible.
                        if (_adsInfo == null || string.IsNullOrEmpty(_adsInfo.content)) {
                            this.lnkFeiChangFH.Visible = false;
                        }
                        else {
                            this.lnkFeiChangFH.Text = _adsInfo.content;
                        }

                        // The placeholder is filled with the live count, so 1234 trades gives "已经达
                        // 1234 条".
                        this.lnkFeiChangFH.Text = this.lnkFeiChangFH.Text.Replace("*TradeCount*", tradesCount.ToString());
                        this.pnlFeiChangFH.Visible = true;
                    }));
                }
                } catch (Exception) {
                    // The form may already be closed or the lookup may fail; the panel then stays hidden.
                }
            });

            // A background thread does not keep the process running after the forms close.
            System.Threading.Thread thread = new System.Threading.Thread(action) { IsBackground = true };
            thread.Start();
        }

        //飞常发货广告点击
        private void lnkFeiChangFH_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // The link is opened only when an ad was loaded with content, which matches the case
            // where the link is shown.
            if (_adsInfo != null && !string.IsNullOrEmpty(_adsInfo.content)) {
                Helper.WebHelper.OpenUrl(_adsInfo.link);
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// MultiSelect is enabled on the grid view so that GetSelectedRows and SelectRows can work
        /// on ranges, and ReadOnly stops cells from being edited.
        /// </summary>
        private void InitializeComponent() {
            this.gcSMSLog = new DevExpress.XtraGrid.GridControl();
            this.gvSMSLog = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colRecName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRecMobile = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colContent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSendTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colShopType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colShopIdent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.cmbSMSType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnReSend = new DevExpress.XtraEditors.SimpleButton();
            this.pnlFeiChangFH = new System.Windows.Forms.Panel();
            this.lnkFeiChangFH = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.gcSMSLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSMSLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSMSType.Properties)).BeginInit();
            this.pnlFeiChangFH.SuspendLayout();
            this.SuspendLayout();
            // 
            // gcSMSLog
            // 
            this.gcSMSLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcSMSLog.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gcSMSLog.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gcSMSLog.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gcSMSLog.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gcSMSLog.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gcSMSLog.Location = new System.Drawing.Point(0, 58);
            this.gcSMSLog.MainView = this.gvSMSLog;
            this.gcSMSLog.Name = "gcSMSLog";
            this.gcSMSLog.Size = new System.Drawing.Size(584, 368);
            this.gcSMSLog.TabIndex = 0;
            this.gcSMSLog.UseEmbeddedNavigator = true;
            this.gcSMSLog.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSMSLog});
            // 
            // gvSMSLog
            // 
            this.gvSMSLog.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colRecName,
            this.colRecMobile,
            this.colContent,
            this.colSendTime,
            this.colShopType,
            this.colShopIdent});
            this.gvSMSLog.GridControl = this.gcSMSLog;
            this.gvSMSLog.Name = "gvSMSLog";
            this.gvSMSLog.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.Click;
            this.gvSMSLog.OptionsBehavior.ReadOnly = true;
            this.gvSMSLog.OptionsSelection.MultiSelect = true;
            this.gvSMSLog.OptionsView.ShowGroupPanel = false;
            // 
            // colRecName
            // 
            this.colRecName.Caption = "接收人";
            this.colRecName.FieldName = "RecName";
            this.colRecName.Name = "colRecName";
            this.colRecName.Visible = true;
            this.colRecName.VisibleIndex = 0;
            // 
            // colRecMobile
            // 
            this.colRecMobile.Caption = "接收手机号";
            this.colRecMobile.FieldName = "RecMobile";
            this.colRecMobile.Name = "colRecMobile";
            this.colRecMobile.Visible = true;
            this.colRecMobile.VisibleIndex = 1;
            // 
            // colContent
            // 
            this.colContent.Caption = "短信内容";
            this.colContent.FieldName = "Content";
            this.colContent.Name = "colContent";
            this.colContent.Visible = true;
            this.colContent.VisibleIndex = 2;
            // 
            // colSendTime
            // 
            this.colSendTime.Caption = "发送时间";
            this.colSendTime.DisplayFormat.FormatString = "yy-MM-dd HH:mm";
            this.colSendTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colSendTime.FieldName = "SendTime";
            this.colSendTime.Name = "colSendTime";
            this.colSendTime.OptionsColumn.AllowEdit = false;
            this.colSendTime.Visible = true;
            this.colSendTime.VisibleIndex = 3;
            // 
            // colShopType
            // 
            this.colShopType.Caption = "店铺类型";
            this.colShopType.FieldName = "ShopTypeText";
            this.colShopType.Name = "colShopType";
            this.colShopType.Visible = true;
            this.colShopType.VisibleIndex = 4;
            // 
            // colShopIdent
            // 
            this.colShopIdent.Caption = "卖家账号";
            this.colShopIdent.FieldName = "ShopIdent";
            this.colShopIdent.Name = "colShopIdent";
            this.colShopIdent.Visible = true;
            this.colShopIdent.VisibleIndex = 5;
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.cmbSMSType);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.btnClose);
            this.panelControl1.Controls.Add(this.btnReSend);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 22);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(584, 36);
            this.panelControl1.TabIndex = 1;
            // 
            // cmbSMSType
            // 
            this.cmbSMSType.EditValue = "";
            this.cmbSMSType.Location = new System.Drawing.Point(80, 8);
            this.cmbSMSType.Name = "cmbSMSType";
            this.cmbSMSType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbSMSType.Properties.DropDownRows = 10;
            this.cmbSMSType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbSMSType.Size = new System.Drawing.Size(125, 21);
            this.cmbSMSType.TabIndex = 39;
            this.cmbSMSType.SelectedIndexChanged += new System.EventHandler(this.cmbSMSType_SelectedIndexChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 11);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 14);
            this.labelControl1.TabIndex = 38;
            this.labelControl1.Text = "短信类型：";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(497, 7);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnReSend
            // 
            this.btnReSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReSend.Location = new System.Drawing.Point(402, 7);
            this.btnReSend.Name = "btnReSend";
            this.btnReSend.Size = new System.Drawing.Size(75, 23);
            this.btnReSend.TabIndex = 0;
            this.btnReSend.Text = "重新发送";
            this.btnReSend.Click += new System.EventHandler(this.btnReSend_Click);
            // 
            // pnlFeiChangFH
            // 
            this.pnlFeiChangFH.Controls.Add(this.lnkFeiChangFH);
            this.pnlFeiChangFH.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFeiChangFH.Location = new System.Drawing.Point(0, 0);
            this.pnlFeiChangFH.Name = "pnlFeiChangFH";
            this.pnlFeiChangFH.Size = new System.Drawing.Size(584, 22);
            this.pnlFeiChangFH.TabIndex = 2;
            // 
            // lnkFeiChangFH
            // 
            this.lnkFeiChangFH.AutoSize = true;
            this.lnkFeiChangFH.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lnkFeiChangFH.ForeColor = System.Drawing.Color.Red;
            this.lnkFeiChangFH.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkFeiChangFH.LinkColor = System.Drawing.Color.Red;
            this.lnkFeiChangFH.Location = new System.Drawing.Point(12, 5);
            this.lnkFeiChangFH.Name = "lnkFeiChangFH";
            this.lnkFeiChangFH.Size = new System.Drawing.Size(466, 14);
            this.lnkFeiChangFH.TabIndex = 4;
            this.lnkFeiChangFH.TabStop = true;
            this.lnkFeiChangFH.Text = "您的店铺订单数据已经达 *TradeCount* 条，“非常发货”日发万单，快速高效！";
            this.lnkFeiChangFH.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkFeiChangFH_LinkClicked);
            // 
            // FrmSMSLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 426);
            this.Controls.Add(this.gcSMSLog);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.pnlFeiChangFH);
            this.Name = "FrmSMSLog";
            this.Text = "短信发送日志";
            this.Load += new System.EventHandler(this.FrmSMSLog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gcSMSLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSMSLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSMSType.Properties)).EndInit();
            this.pnlFeiChangFH.ResumeLayout(false);
            this.pnlFeiChangFH.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
