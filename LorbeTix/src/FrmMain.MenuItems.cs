/*
 * Handles the main window's menu, toolbar, link and label clicks: most open a dialog, a help file
 * or a web page, and several first check for shops in UserService.LoginUsers or a saved SMS
 * passport. Trade actions read the shop from the focused node of tvShopList, the orders from
 * ucPaiPaiDataList1.GetSelectedTrades() and the status from barCmbTradeStatus. The SMS code shares
 * state through GeneralHandler.SMSPassportInfo and the static SMSHelper credentials.
 * LoadSMSPassportInfo must set these before ChangeSMSUI starts GetSMSNum, whose background thread
 * sends label updates back to the UI thread with Invoke. The online update item compares an INI
 * version with one fetched from a URL.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;

using LorbeTix.Com;
using LorbeTix.Data;
using LorbeTix.Biz;
using LorbeTix.Controls.PaiPai;
using LorbeTix.Helper;
using LorbeTix.Designer;
using LorbeTix.PaiPai;

using Garroren.BLL;
using Garroren.Model;
using Garroren.Utility;
using log4net;
using System.Threading;
using HttpSimulation = Garroren.Utility.HttpSimulation;

namespace LorbeTix
{
    public partial class FrmMain : BaseForm
    {
        #region 各个菜单选项的单击执行的动作
        /// <summary>
        /// Opens the printer lock dialog with its login tab control set to the first page. The
        /// child control is looked up by the name "tabCtlLogin" and cast to XtraTabControl, so that
        /// name and type must stay in step with the form's designer.
        /// </summary>
        private void mibtnLockPrinter_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            LockPrinterForm form = new LockPrinterForm();
            var control = form.Controls["tabCtlLogin"];
            XtraTabControl tabCtlLogin = (XtraTabControl)control;
            tabCtlLogin.SelectedTabPageIndex = 0;

            form.StartPosition = FormStartPosition.CenterScreen;
            form.ShowDialog();
        }

        private void mibtnPrintPageSetting_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Hands the help file under SysConfig.DocPath to Process.Start. Any exception from the
            // start, such as a missing file, is shown as an information message and not thrown.
            ProcessStartInfo proc = new ProcessStartInfo();
            proc.FileName = System.IO.Path.Combine(SysConfig.DocPath, "打印机如何装纸并连续走纸.chm");
            try
            {
                Process.Start(proc);
            }
            catch (Exception ex)
            {
                UIHelper.ShowMessage(ex.Message, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        private void mibtnKDSetting_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Express bill settings need at least one shop. With none, the user is sent to the
            // shop list and no settings dialog opens.
            if (UserService.LoginUsers == null || UserService.LoginUsers.Count == 0)
            {
                UIHelper.ShowMessage("请先添加店铺信息。", "提示");
                FrmShopList.Instance.Show();
                return;
            }
            KDBillSettingForm form = new KDBillSettingForm() { StartPosition = FormStartPosition.CenterScreen };
            // The template list is refreshed only when the dialog returns OK, so a cancel leaves
            // the current list as it is.
            if (form.ShowDialog() == DialogResult.OK)
            {
                ucPaiPaiDataList1.RefreshMD();
            }
        }
        private void miDeliveryBillSetting_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Same shop guard as the express bill settings. The delivery bill form opens modeless,
            // so nothing is refreshed after it.
            if (UserService.LoginUsers == null || UserService.LoginUsers.Count == 0)
            {
                UIHelper.ShowMessage("请先添加店铺信息。", "提示");
                FrmShopList.Instance.Show();
                return;

            }
            DeliveryBillSettingForm form = new DeliveryBillSettingForm() { StartPosition = FormStartPosition.CenterScreen };
            form.Show();
        }
        private void miShopSetting_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // FrmShopList is a shared instance; Show followed by Focus brings an open list to the
            // front and does not create a second one.
            FrmShopList.Instance.Show();
            FrmShopList.Instance.Focus();
        }

        private void miKDTemplateSetting_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The designer is modal, and the template list is refreshed once it closes, whatever
            // the dialog result.
            FrmDesigner frmDesigner = new FrmDesigner() { StartPosition = FormStartPosition.CenterScreen };
            frmDesigner.ShowDialog();
            ucPaiPaiDataList1.RefreshMD();
        }
        private void barbtnDlyTemplateSetting_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Same flow as the express template item: a modal designer, then an unconditional
            // template refresh.
            FrmDesigner frmDesigner = new FrmDesigner() { StartPosition = FormStartPosition.CenterScreen };
            frmDesigner.ShowDialog();
            ucPaiPaiDataList1.RefreshMD();
        }
        private void miAreaSetting_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            FrmRegion frmRegion = new FrmRegion();
            frmRegion.StartPosition = FormStartPosition.CenterParent;
            frmRegion.ShowDialog();
        }
        private void miDlyCorpSetting_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            FrmDlyCorp frmCorp = new FrmDlyCorp();
            frmCorp.StartPosition = FormStartPosition.CenterParent;
            frmCorp.ShowDialog();
        }
        private void miDlyCorpFroms_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The lock template form is constructed with true and shown modally over the main
            // window.
            FrmLockMDTemplate frmLockMDTemplate = new FrmLockMDTemplate(true);
            frmLockMDTemplate.StartPosition = FormStartPosition.CenterParent;
            frmLockMDTemplate.ShowDialog();
        }
        private void miRules_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Rules are shown modeless, so the main window stays usable while they are open.
            FrmShowRules rulesForm = new FrmShowRules();
            rulesForm.StartPosition = FormStartPosition.CenterScreen;
            rulesForm.Show();
        }

        private void miKDSearch_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens a fixed express lookup page in the browser through WebHelper.
            WebHelper.OpenUrl("http://www.hao123.com/haoserver/kuaidi.htm");
        }

        private void miCalculator_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Builds the calculator path under the Windows directory. If the file is absent the
            // click does nothing and shows no message.
            string exefile = Path.Combine(PlatformHelper.GetWindowDir(), "system32\\calc.exe");
            if (File.Exists(exefile))
            {
                PlatformHelper.OpenFile(exefile);
            }
        }
        private void miZipSearch_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens a fixed postal code lookup page.
            WebHelper.OpenUrl("http://www.ip138.com/post/");
        }

        private void miTelAreaSearch_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens the same address as the postal code item.
            WebHelper.OpenUrl("http://www.ip138.com/post/");
        }

        private void mbiOnlineUpdate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

            // Any exception in the check, including a failed download or a malformed version
            // string rejected by System.Version, is logged through FrmMain.Logger and shown as a
            // message.
            try
            {
                HttpSimulation hs = new HttpSimulation(null);
                string updateFile = SysConfig.UpdaterSettingFile;
                string localVersion = IniAccess.GetString(updateFile, "APPLICATION", "version", "0.0.0.0");
                string remoteSetupUrl = IniAccess.GetString(updateFile, "UPDATEINFO", "URL", "");
                if (remoteSetupUrl != "")
                {
                    string updateInfo = hs.Get(remoteSetupUrl, true, Encoding.UTF8, 5);
                    // The lazy group captures the text of the first VERSION element only. If the
                    // response has none, or it is empty, the method ends without telling the user.
                    Regex re = new Regex("<VERSION>(.*?)</VERSION>");
                    Match ma = re.Match(updateInfo);
                    if (ma.Success && !string.IsNullOrEmpty(ma.Groups[1].Value))
                    {
                        bool hasNewVer = false;
                        string serverVersion = ma.Groups[1].Value;
                        Version ver1 = new Version(localVersion);
                        Version ver2 = new Version(serverVersion);
                        hasNewVer = ver1.CompareTo(ver2) < 0;
                        if (hasNewVer)
                        {
                            bool isForceUpdate = false;
                            bool needUpdate = false;
                            //<Force_Update>
                            re = new Regex("<FORCEUPDATE>(.*?)</FORCEUPDATE>");
                            ma = re.Match(updateInfo);
                            if (ma.Success && !string.IsNullOrEmpty(ma.Groups[1].Value))
                            {
                                // Only the text "true", in any letter case, marks a forced update;
                                // any other value or a missing element leaves it false.
                                isForceUpdate = ma.Groups[1].Value.Equals("true", StringComparison.OrdinalIgnoreCase);
                            }

                            // The reminder is modal and shows the server version. Once it closes,
                            // needUpdate is set, so the updater is started and this handler
                            // returns.
                            FrmUpdateRemindForce frmRemind = new FrmUpdateRemindForce();
                            frmRemind.ServerVersion = serverVersion;
                            frmRemind.StartPosition = FormStartPosition.CenterScreen;
                            frmRemind.ShowDialog();
                            needUpdate = true;

                            if (isForceUpdate || needUpdate)
                            {
                                //调用升级器
                                UpdateService.RunUpdater();
                                return;
                            }
                        }
                        else
                        {
                            // Reached only when the server version is not higher than the local
                            // one, equal versions included.
                            UIHelper.ShowMessage("未检测到新版本！", "淘打提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FrmMain.Logger.Error(ex.ToString());
                UIHelper.ShowMessage(ex.Message, "出错", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void miFeedback_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens a fixed feedback page in the browser.
            WebHelper.OpenUrl("http://bangpai.taobao.com/group/666007.htm");
        }

        private void miSuggestionBack_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Suggestions are collected in a modal dialog; nothing is done with its result here.
            SuggestForm sf = new SuggestForm();
            sf.ShowDialog();
        }

        private void miShortcutHelp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens a fixed shortcut help page.
            WebHelper.OpenUrl("http://pingjia.taoex.com/bbslist.asp?zid=5/304042525");
        }

        private void miAbout_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AboutForm about = new AboutForm();
            about.ShowDialog();
        }
        #endregion


        #region 私有函数
        /// <summary>
        /// Walks the shop tree depth first and gives a bold node a regular font again. A bold
        /// node's children are not visited. Its return ends only the current sibling list, so when
        /// that list is a child list the parent's loop goes on with the next sibling. One bold node
        /// per list reached can therefore be reset.
        /// </summary>
        private void NoSelectNode(TreeNodeCollection nodes)
        {
            foreach (TreeNode t in nodes)
            {
                if (t.NodeFont != null && t.NodeFont.Style == FontStyle.Bold)
                {
                    t.NodeFont = new Font(tvShopList.Font, FontStyle.Regular);
                    return;
                }
                NoSelectNode(t.Nodes);
            }
        }

        #endregion


        #region 新增劳保开头代码

        /// <summary>
        /// Hover effect for a clickable label: a hand cursor and red text on entry. The cast
        /// assumes the handler is attached only to LabelControl instances.
        /// </summary>
        private void lcAddNew_MouseEnter(object sender, EventArgs e)
        {
            ((LabelControl)sender).Cursor = Cursors.Hand;
            ((LabelControl)sender).ForeColor = Color.Red;
        }

        /// <summary>
        /// Restores the default cursor and black text. Any other colour the label had before the
        /// hover is not kept.
        /// </summary>
        private void lcAddNew_MouseLeave(object sender, EventArgs e)
        {
            ((LabelControl)sender).Cursor = Cursors.Default;
            ((LabelControl)sender).ForeColor = Color.Black;
        }


        private void labelControl1_Click(object sender, EventArgs e)
        {
            // Forwards to the shop settings handler with null event arguments, which that handler
            // never reads.
            miShopSetting_ItemClick(sender, null);
        }

        private void lcAddNew_Click(object sender, EventArgs e)
        {
            FrmShopIntroduce frmShopIntro = new FrmShopIntroduce();
            frmShopIntro.StartPosition = FormStartPosition.CenterScreen;
            frmShopIntro.ShowDialog();
        }
        private void miAddTaoBaoShop_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Pending window messages are processed before the login starts. Afterwards the shop
            // list is rebound so a newly logged-in shop appears.
            Application.DoEvents();
            TBShopReptile.LoginTaoBao();
            FrmShopList.Instance.BindData();

        }

        private void miAddPaiPaiShop_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

            // Passing null asks the login for a new shop rather than an existing one; no list
            // rebinding follows here.
            PPApi.LoginPaiPai(null);

        }

        /// <summary>
        /// 加载短信通行证
        /// </summary>
        public void LoadSMSPassportInfo()
        {
            // The loaded passport, null included, is stored in GeneralHandler for the rest of the
            // SMS code. With no passport, only the order notice and order button are shown and no
            // balance is fetched.
            SMSPassportInfo model = smspassportBll.GetSMSPassport();
            GeneralHandler.SMSPassportInfo = model;
            if (model == null)
            {
                this.lblOrderNotice.Visible = this.btnOrderService.Visible = true;
                this.picRegisterMsg.Visible = false;
                this.lnkRecharge.Visible = false;
                return;
            }
            // The static credentials must be set before ChangeSMSUI, because the thread started by
            // GetSMSNum reads them and does nothing when either is empty.
            LorbeTix.Biz.SMSHelper.PassportID = model.PassportId;
            LorbeTix.Biz.SMSHelper.PassportPWD = model.Password;

            ChangeSMSUI(model);
        }
        /// <summary>
        /// Called from the GetSMSNum worker thread. Invoke runs the label update on the UI thread
        /// and waits for it.
        /// </summary>
        private void SetSMSNumText(string txt, bool isSucc)
        {
            ThreadStart thread = new ThreadStart(() =>
            {
                lblSMSNum.Text = txt;
                lblSMSNum.ToolTip = txt;
            });
            this.Invoke(thread);
            // After a failure the worker thread sleeps five minutes (5 × 60 × 1000 ms) and then
            // retries. This blocks only the worker, not the UI. Starting from 0, the counter
            // allows two retries, because both 0 and 1 pass the check; a third failure stops
            // retrying.
            if (!isSucc)
            {
                Thread.Sleep(5 * 60 * 1000);
                if (GetSMSNumTimes <= 1)
                {
                    GetSMSNum();
                    GetSMSNumTimes++;
                }
            }
        }
        /// <summary>
        /// 获取短信数量
        /// </summary>
        public void GetSMSNum()
        {
            // The whole query runs on a background thread, so a slow SMS service does not freeze
            // the window. If either credential is empty the thread ends at once and the label
            // keeps its waiting text.
            ThreadStart thread = new ThreadStart(() =>
            {
                if (!string.IsNullOrEmpty(LorbeTix.Biz.SMSHelper.PassportID)
                    && !string.IsNullOrEmpty(LorbeTix.Biz.SMSHelper.PassportPWD))
                {
                    string validateMsg;
                    string smsMsg = "";

                    SMSPassportInfo model = LorbeTix.Biz.SMSHelper.GetEnterpriseSMSInfo(LorbeTix.Biz.SMSHelper.PassportID
                                                                        , LorbeTix.Biz.SMSHelper.PassportPWD
                                                                        , out validateMsg);
                    // A null result means the account info could not be read. The failure text
                    // starts the delayed retry in SetSMSNumText.
                    if (model == null)
                    {
                        SetSMSNumText("获取短信失败，请联系技术支持！", false);
                        return;
                    }
                    // An inactive account is activated first. GeneralHandler.SMSPassportInfo is
                    // assumed non-null here, as set by LoadSMSPassportInfo, and its IsActive flag
                    // is updated whether or not activation works.
                    if (model.IsActive==false)
                    {
                        string vmsg;
                        bool isActive = LorbeTix.Biz.SMSHelper.ActiveSMSShopexID(model.PassportId
                                                                                   , model.Password
                                                                                   , out vmsg);
                        GeneralHandler.SMSPassportInfo.IsActive = isActive;
                        if (isActive)
                        {
                            // On success the balance fields are copied into the shared passport
                            // and the method returns before validateMsg is looked at.
                            GeneralHandler.SMSPassportInfo.WW = model.WW;
                            GeneralHandler.SMSPassportInfo.Mobile = model.Mobile;
                            GeneralHandler.SMSPassportInfo.MonthResidual = model.MonthResidual;
                            GeneralHandler.SMSPassportInfo.AllResidual = model.AllResidual;
                            smsMsg = string.Format("短信余额：本月{0}条，共{1}条", model.MonthResidual, model.AllResidual);
                            SetSMSNumText(smsMsg, true);
                            return;
                        }
                        else
                        {
                            SetSMSNumText("短信账号未激活！", false);
                            return;
                        }
                    }
                    //平台禁用账号后返回提示信息
                    if (!string.IsNullOrEmpty(validateMsg))
                    {
                        // A message from the service is shown as failure text, which also starts
                        // the delayed retry.
                        SetSMSNumText(validateMsg, false);
                        return;
                    }

                    if (model != null)
                    {
                        // Normal path for an active account: the shared passport is refreshed and
                        // the label shows this month's count and the total.
                        GeneralHandler.SMSPassportInfo.IsActive = model.IsActive;
                        GeneralHandler.SMSPassportInfo.WW = model.WW;
                        GeneralHandler.SMSPassportInfo.Mobile = model.Mobile;
                        GeneralHandler.SMSPassportInfo.MonthResidual = model.MonthResidual;
                        GeneralHandler.SMSPassportInfo.AllResidual = model.AllResidual;
                        smsMsg = string.Format("短信余额：本月{0}条，共{1}条", model.MonthResidual, model.AllResidual);
                        SetSMSNumText(smsMsg, true);
                    }
                }
            });
            Thread t = new Thread(thread);
            t.IsBackground = true;
            t.Start();

        }
        private void linkLabelRecharge_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Recharge opens modeless, and the balance label is not refreshed here.
            FrmSMSRecharge frmSMSRecharge = new FrmSMSRecharge();
            frmSMSRecharge.StartPosition = FormStartPosition.CenterScreen;
            frmSMSRecharge.Show();
        }

        private void btnOrderService_Click(object sender, EventArgs e)
        {
            // Starts registration without the exit-on-cancel behaviour.
            SMSRegistPassport();
        }

        /// <summary>
        /// Opens the mobile registration dialog on the UI thread through Invoke, so any thread can
        /// call it. An open FrmRegEnterpriseByMobile is focused first; if it is visible the method
        /// stops, and if it is hidden it is reused. With exitApp true, cancelling may close the
        /// main window.
        /// </summary>
        internal void SMSRegistPassport(bool exitApp)
        {
            ThreadStart t = new ThreadStart(delegate()
            {
                FrmRegEnterpriseByMobile frmRE = null;
                foreach (Form form in Application.OpenForms)
                {
                    if (form is FrmRegEnterpriseByMobile)
                    {
                        frmRE = (FrmRegEnterpriseByMobile)form;
                        frmRE.Focus();
                        frmRE.Activate();
                        if (frmRE.Visible)
                        {
                            return;
                        }
                        break;
                    }
                }

                if (frmRE == null)
                {
                    frmRE = new FrmRegEnterpriseByMobile();
                }
                // The using block disposes the dialog when it closes, so a reused hidden instance is
                // disposed as well and is created again on the next call.
                using (FrmRegEnterpriseByMobile frm = frmRE)
                {
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    if (frm.ShowDialog() != DialogResult.OK)
                    {
                        // The cancel path matters only when exitApp is set. It checks, in order,
                        // for no passport, then for an inactive one.
                        if (exitApp)
                        {
                            // No passport at all: a waiting notice of type NoRegiste is shown. Its
                            // OK clears _exit_confirm before this.Close().
                            if (GeneralHandler.SMSPassportInfo == null)
                            {
                                FrmSMSWaiting frm1 = new FrmSMSWaiting(FrmSMSWaiting.RemindType.NoRegiste);
                                using (FrmSMSWaiting frmsmswaiting = frm1)
                                {
                                    if (frm1.ShowDialog() == DialogResult.OK)
                                    {
                                        _exit_confirm = false;
                                        this.Close();
                                    }
                                }
                            }

                            else if (!GeneralHandler.SMSPassportInfo.IsActive)
                            {
                                string vmsg;
                                // The account exists but is inactive, so activation is tried once
                                // more. Only on failure is the NoActive notice shown, with the
                                // same close-on-OK handling. An active passport ends the cancel
                                // path with no action.
                                bool isActive = SMSHelper.ActiveSMSShopexID(GeneralHandler.SMSPassportInfo.PassportId,
                                                                       GeneralHandler.SMSPassportInfo.Password,
                                                                       out vmsg);
                                if (!isActive)
                                {
                                    FrmSMSWaiting frm1 = new FrmSMSWaiting(FrmSMSWaiting.RemindType.NoActive);
                                    using (FrmSMSWaiting frmsmswaiting = frm1)
                                    {
                                        if (frm1.ShowDialog() == DialogResult.OK)
                                        {
                                            _exit_confirm = false;
                                            this.Close();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }



            });
            this.Invoke(t);
        }

        internal void SMSRegistPassport()
        {
            // Default overload: cancelling registration only closes the dialog.
            this.SMSRegistPassport(false);
        }
        private void ChangeSMSUI(SMSPassportInfo model)
        {

            // A passport exists, so registration controls are hidden and account controls are
            // shown.
            this.picRegisterMsg.Visible = true;

            this.lblOrderNotice.Visible = this.btnOrderService.Visible = false;

            this.labelMobile.Visible = true;
            this.lblSMSNum.Visible = true;
            this.lnkRecharge.Visible = true;
            this.labelMobile.Text = string.Format("短信账号：{0}", model.PassportId);
            this.labelMobile.ToolTip = model.PassportId;
            // The placeholder text stays until the background query in GetSMSNum replaces it.
            this.lblSMSNum.Text = "正在获取短信数量，请稍等...";

            GetSMSNum();
        }
        #endregion

        #region 拓展拓达的菜单选项

        /// <summary>
        /// Each handler in this group only opens a fixed web address through WebHelper.OpenUrl and
        /// reads no state.
        /// </summary>
        private void btnGarroRen_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://seller.taobao.com/fuwu/service.htm?service_id=5753&garroren");
        }

        private void btnTaoGuan_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://seller.taobao.com/fuwu/service.htm?service_id=5282&garroren");
        }

        private void btnTaoxihuan_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://fuwu.taobao.com/fuwu/service.htm?service_id=4807&garroren");
        }

        private void btnTaojixiao_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://fuwu.taobao.com/fuwu/service.htm?service_id=3838&garroren");
        }

        private void btnWangwang_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://fuwu.taobao.com/ser/detail.htm?service_id=16212&garroren");
        }

        private void btnFCFH_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://pay.taobao.com/mysub/subarticle/articleMixDetail.htm?articleId=1878&itemId=256098&garroren");
        }

        private void btnTaoTuan_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://fuwu.taobao.com/ser/detail.htm?service_code=ts-9086&from=garroren");
        }

        private void btnTaoGift_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://fuwu.taobao.com/ser/detail.htm?service_code=ts-11159&from=garroren");
        }

        private void btnGuangGao_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://fuwu.taobao.com/ser/detail.htm?service_code=ts-15951&from=garroren");
        }


        private void picRegisterMsg_Click(object sender, EventArgs e)
        {
            // Same registration flow as the order service button, without exit on cancel.
            SMSRegistPassport();
        }

        private void lnkSMSLog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The SMS log opens modeless.
            FrmSMSLog frmSMSLog = new FrmSMSLog();
            frmSMSLog.StartPosition = FormStartPosition.CenterScreen;
            frmSMSLog.Show();
        }

        private void lnkSMSTemplate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The template centre is modal; nothing is refreshed afterwards.
            FrmSMSTemplateCenter frmSMSTempCenter = new FrmSMSTemplateCenter();
            frmSMSTempCenter.ShowDialog();
        }

        private void lnkDelayRecTime_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // With no focused tree node the click is ignored silently. A focused group node, whose
            // tag is not a LoginInfo, gets a prompt instead.
            if (tvShopList.FocusedNode == null)
            {
                return;
            }
            LoginInfo loginInfo = tvShopList.FocusedNode.Tag as LoginInfo;
            if (loginInfo == null)
            {
                UIHelper.ShowMessage("请先在左侧店铺树列表中选择一个店铺，再执行此操作。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Receipt time can be extended only for orders whose selected trade status code is
            // "SEND".
            string tradeStatus = (barCmbTradeStatus.EditValue as CodeNameListItem).Code;
            if (tradeStatus != "SEND")
            {
                UIHelper.ShowMessage("请选择订单交易状态为已发货的订单。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            //当前树列表中选中的店铺未在线时先登录
            string shopIdent; 
            // An offline shop is logged in first. The refreshed LoginInfo is written back to the
            // tree node before the identity check, so the node keeps it even when the action then
            // stops because a different account logged in.
            if (loginInfo.IsTaoBao)
            {
                if (!loginInfo.IsOnline)//店铺已经下线的时候，尝试登录。
                {
                    if (TBShopReptile.LoginTaoBao(ref loginInfo, out shopIdent))
                    {
                        tvShopList.FocusedNode.Tag = loginInfo;
                        if (loginInfo.ShopIdent != shopIdent)//登录的账户不是树行指定的店铺
                            return;
                    }
                    else
                        return;
                }
            }
            else if (loginInfo.IsPaiPai)
            {
                if (!loginInfo.IsOnline)
                {
                    // An offline shop of the other kind is logged in with its own LoginInfo; a
                    // failed login ends the action.
                    if (!PPApi.LoginPaiPai(loginInfo))
                        return;
                }
            }


            // Selected trades are read before the delay dialog opens, so the selection at the
            // moment of the click is the one used.
            List<TradeInfo> tradeInfoList = ucPaiPaiDataList1.GetSelectedTrades();
            FrmDelayRecTime frmDelay = new FrmDelayRecTime();
            frmDelay.StartPosition = FormStartPosition.CenterParent;
            if (frmDelay.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            int delayDayNum = frmDelay.DelayTime;
            bool isSms = frmDelay.IsSms;
            SMSTemplate smsTemplateBll = new SMSTemplate();

            // The default SMS template of kind 2 is handed to the send form with the chosen delay
            // days and the SMS flag.
            SMSTemplateInfo model = smsTemplateBll.GetDefaultTemplate(2);

            FrmDelayRecTimeSendSms frmDelayRecTimeSendSms = new FrmDelayRecTimeSendSms(
                                                                                        tradeInfoList,
                                                                                        model,
                                                                                        delayDayNum,
                                                                                        isSms
                                                                                      );
            frmDelayRecTimeSendSms.LoginInfo = loginInfo;
            frmDelayRecTimeSendSms.StartPosition = FormStartPosition.CenterScreen;
            frmDelayRecTimeSendSms.Show();

        }

        private void lnkDlyNotice_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Delivery notices need at least one stored SMS passport. With none, the user is
            // prompted and sent to registration.
            List<SMSPassportInfo> SMSPassportInfoList = new Garroren.BLL.SMSPassport().GetModelList(null);
            if (SMSPassportInfoList == null || SMSPassportInfoList.Count == 0)
            {
                UIHelper.ShowMessage("请选开通短信服务！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                btnOrderService_Click(null, null);
                return;
            }
            string tradeStatus = (barCmbTradeStatus.EditValue as CodeNameListItem).Code;
            if (tradeStatus != "SEND")
            {
                UIHelper.ShowMessage("选择的订单状态必须是已发货", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Orders must be shipped ("SEND") and at least one must be selected before any
            // filtering is done.
            List<TradeInfo> GetSelectedTrades = ucPaiPaiDataList1.GetSelectedTrades();
            if (GetSelectedTrades == null || GetSelectedTrades.Count == 0)
            {
                UIHelper.ShowMessage("请先选择订单！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            //剔除不符合发送条件的订单
            List<TradeInfo> DlyNoticeTradeList = GetDlyNoticeTradeList(GetSelectedTrades);
            if (DlyNoticeTradeList.Count == 0)
            {
                UIHelper.ShowMessage("当前所选择的订单中没有可发送发货通知的订单，请重新选择订单！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (DlyNoticeTradeList.Count < GetSelectedTrades.Count)
            {
                UIHelper.ShowMessage(string.Format("当前所选择的订单中有{0}个订单不能发送发货通知，系统自动过滤", GetSelectedTrades.Count - DlyNoticeTradeList.Count), "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // The notice form gets the original selection count together with the filtered list.
            // On OK the trade view is refreshed.
            FrmDeliveryNotice frm = new FrmDeliveryNotice(GetSelectedTrades.Count, DlyNoticeTradeList);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                ucPaiPaiDataList1.RefreshTradeView();
            }
        }

        private void lnkOtherNotice_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Same passport and selection guards as the delivery notice, with no status check and
            // no filtering. The whole selection is passed on.
            List<SMSPassportInfo> SMSPassportInfoList = new Garroren.BLL.SMSPassport().GetModelList(null);
            if (SMSPassportInfoList == null || SMSPassportInfoList.Count == 0)
            {
                UIHelper.ShowMessage("请选开通短信服务！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                btnOrderService_Click(null, null);
                return;
            }
            List<TradeInfo> GetSelectedTrades = ucPaiPaiDataList1.GetSelectedTrades();
            if (GetSelectedTrades == null || GetSelectedTrades.Count == 0)
            {
                UIHelper.ShowMessage("请先选择订单！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            FrmOtherNotice frm = new FrmOtherNotice(GetSelectedTrades.Count, GetSelectedTrades);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                ucPaiPaiDataList1.RefreshTradeView();
            }
        }
        #endregion


        private void btnTradeRate_Click(object sender, EventArgs e)
        {
            // The trade rating form opens modeless.
            FrmTBTradeRate frmRate = new FrmTBTradeRate();
            frmRate.StartPosition = FormStartPosition.CenterScreen;
            frmRate.Show();
        }
        #region 下载订单
        /// <summary>
        /// The focused node's tag is either a LoginInfo for one shop or a string for a group node.
        /// "All" asks the user to pick a shop; a platform group tag opens the shop list instead.
        /// </summary>
        private void btnDownOrder_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (tvShopList.FocusedNode == null) { return; }
            LoginInfo loginInfo = tvShopList.FocusedNode.Tag as LoginInfo;
            if (loginInfo == null)
            {
                string strTempTag = tvShopList.FocusedNode.Tag as string;
                if (strTempTag == "All")
                {
                    UIHelper.ShowMessage("请先在左侧店铺树列表中选择一个店铺，再执行此操作。", "提示");
                    return;
                }
                else if (strTempTag == "AllPaiPai"
                    || strTempTag == "AllTaoBao"
                   || strTempTag == "AllQQBuy")
                {
                    FrmShopList.Instance.Show();
                    FrmShopList.Instance.Focus();
                    return;
                }
            }
            else
            {
                // Downloads run only when the current view is a single shop or the shop type
                // passes one of the two ShopTypeInfo checks. Any other case, including an unknown
                // string tag, does nothing.
                if (this.CurrentShopType == ShopType.SinglePaiPai
                    || this.CurrentShopType == ShopType.SingleTaoBao
                    || this.CurrentShopType == ShopType.SingleQQBuy
                    || ShopTypeInfo.IsTBFX(loginInfo.ShopType)
                    || ShopTypeInfo.IsKQ(loginInfo.ShopType)
                    )
                {
                    FrmShopList.Instance.DownloadTrades(loginInfo);
                }
            }
        }


        #endregion

        #region 随时新增的代码

        private void barButtonEdit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Forwards to the edit menu handler with null event arguments.
            miEdit_ItemClick(sender, null);
        }

        private void barButtonDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Forwards to the delete menu handler with null event arguments.
            miDelete_ItemClick(sender, null);
        }
        #endregion
    }
}
