/*
 * Partial main-form logic that adapts the ribbon and window title to the current shop type,
 * rotates tips in a status item, and launches helper windows and an external tool. It also keeps a
 * pipe-separated log in the FX config file of template images and dates; GetTemplateList reads it
 * to pick templates and UpdateTemplateLog rewrites it after they are sent, with SendMailTemplate
 * and SendMailRuleExcel mailing zipped files. UpdateFHStatusByOrderNo stamps print flags and a
 * print-number tag into trade remarks, saves them and refreshes the grid on the UI thread.
 * ValidateSMSActiveCode runs on the UI thread and prompts activation of an inactive SMS account.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;

using LorbeTix.Biz;
using LorbeTix.Data;
using LorbeTix.Helper;
using Garroren.BLL;
using Garroren.Model;
using Garroren.Utility;
using IniAccess = Garroren.Utility.IniAccess;

namespace LorbeTix.PaiPai
{
    public partial class FrmMainPP : BaseForm
    {
        /// <summary>
        /// 商家淘宝\拍拍\自有系统全店功能按钮切换
        /// </summary>
        public void SwitchShowButtons(ShopType shopType)
        {
            // The three managed ribbon pages are collected once, on the first call, and reused
            // afterwards.
            if (_pages == null)
            {
                _pages = new List<RibbonPage>();
                _pages.Add(rPageInitial);
                _pages.Add(rPageNormalTool);
                _pages.Add(rPageImportCsv);
            }
            switch (shopType)
            {
                // For the all-shops view every item on the three pages is disabled, and only the
                // two filter combos are turned back on afterwards.
                case ShopType.All:
                    miDownload.Enabled = false;
                    mibtnSysSetting.Enabled = false;
                    foreach (RibbonPage page in _pages)
                    {
                        foreach (RibbonPageGroup group in page.Groups)
                        {
                            foreach (BarItemLink item in group.ItemLinks)
                            {
                                item.Item.Enabled = false;
                            }
                        }
                    }
                    barCmbThinkNo.Enabled = true;
                    barCmbTradeStatus.Enabled = true;
                    break;
                // For platform shops every item is enabled, and the flag-and-memo save button gets
                // a caption naming the target platform.
                case ShopType.SinglePaiPai:
                case ShopType.MultiPaiPai:
                    miDownload.Enabled = true;
                    mibtnSysSetting.Enabled = true;
                    foreach (RibbonPage page in _pages)
                    {
                        foreach (RibbonPageGroup group in page.Groups)
                        {
                            foreach (BarItemLink item in group.ItemLinks)
                            {
                                item.Item.Enabled = true;
                            }
                        }
                    }
                    barButtonqjbzpp.Enabled = true;
                    barButtonqjbzpp.Caption = "将旗标和备注保存到拍拍";
                    break;
                case ShopType.SingleTaoBao:
                case ShopType.MultiTaoBao:
                    miDownload.Enabled = true;
                    mibtnSysSetting.Enabled = true;
                    foreach (RibbonPage page in _pages)
                    {
                        foreach (RibbonPageGroup group in page.Groups)
                        {
                            foreach (BarItemLink item in group.ItemLinks)
                            {
                                item.Item.Enabled = true;
                            }
                        }
                    }
                    barButtonqjbzpp.Enabled = true;
                    barButtonqjbzpp.Caption = "将旗标和备注保存到淘宝";
                    break;

                // Bulk enabling must come before the specific disables below, or those items would
                // be switched back on; shop types not handled here leave the ribbon as it was.
                case ShopType.SingleCustomize:
                case ShopType.MultiCustomize:
                    foreach (RibbonPage page in _pages)
                    {
                        foreach (RibbonPageGroup group in page.Groups)
                        {
                            foreach (BarItemLink item in group.ItemLinks)
                            {
                                item.Item.Enabled = true;
                            }
                        }
                    }
                    miDownload.Enabled = false;
                    mibtnSysSetting.Enabled = true;
                    barbtnDownload.Enabled = false;
                    barButtonqjbzpp.Enabled = false;
                    barbtnDelivery.Enabled = false;
                    barbtnPLHP.Enabled = false;
                    barCmbThinkNo.Enabled = false;
                    barCmbTradeStatus.Enabled = false;
                    break;

            }
        }

        /// <summary>
        /// Single-shop types show the platform and the shop name, falling back to the shop ident
        /// when the name is empty; customize types leave the title unchanged.
        /// </summary>
        private void RefreshCaption()
        {
            if (CurrentShopType == ShopType.SinglePaiPai || CurrentShopType == ShopType.SingleTaoBao)
            {
                this.Text =
                    string.Format(
                        "淘打 - {0} - {1}",
                        UserService.CurrentShop.IsPaiPai ? "拍拍" : "淘宝",
                        string.IsNullOrEmpty(UserService.CurrentShop.ShopName) ? UserService.CurrentShop.ShopIdent : UserService.CurrentShop.ShopName
                    );
            }
            else if (CurrentShopType == ShopType.MultiPaiPai)
            {
                this.Text = "淘打 - 拍拍店铺";
            }
            else if (CurrentShopType == ShopType.MultiTaoBao)
            {
                this.Text = "淘打 - 淘宝店铺";
            }
            else if (CurrentShopType == ShopType.All)
            {
                this.Text = "淘打 - 所有店铺";
            }
        }

        /// <summary>
        /// 今日重点关注
        /// </summary>
        private void ShowTodayFocus()
        {
            // Uses the form's shared Instance rather than creating a new window.
            FrmTodayFocus.Instance.ShowWnd();
        }




        /// <summary>
        /// 版本更新提示
        /// </summary>
        public static void ShowVersionTipForm()
        {
        
                // A single cached tip form is reused across calls and shown modally, so this
                // blocks until the user closes it.
                if (versionfrom == null)
                {
                    versionfrom = new FrmVersionTip();
                }
                versionfrom.StartPosition = FormStartPosition.CenterScreen;
                versionfrom.ShowDialog();
        }

        #region 图片助手
        /// <summary>
        //打开图片助手
        /// </summary>
        private void ShowPicHelp()
        {
            try
            {
                // The tool is expected in the application root and is started through the shell;
                // any launch failure is reported with the exception text and the file name.
                string file = Path.Combine(SysConfig.RootPath, "garroren-wizard.exe");
                System.Diagnostics.Process pro = new System.Diagnostics.Process();
                pro.StartInfo.FileName = file;
                pro.StartInfo.UseShellExecute = true;
                pro.Start();
            }
            catch (Exception ex)
            {
                UIHelper.ShowMessage(string.Format("{0} \r\ngarroren-wizard.exe", ex.Message), "错误");
            }
        }

        #endregion
        #region 首页[操作小贴士]

        /// <summary>
        /// 循环改变[操作小贴士]
        /// </summary>
        private void LoopShowOpTip()
        {
            // Index is advanced before display and wraps to zero; with 3 tips, index 2 becomes 3,
            // which is out of range, so row 0 is shown.
            ++_op_tip_index;
            // GetLength(0) is the number of tip rows; column 0 holds the text and column 1 an
            // optional link.
            if (_op_tip_index >= _op_tips.GetLength(0))
            {
                _op_tip_index = 0;
            }

            bsiOpTip.Caption = _op_tips[_op_tip_index, 0];
            //如果该条带有链接 则下划线文本
            if (string.IsNullOrEmpty(_op_tips[_op_tip_index, 1]))
            {
                // A new Font is built from the current one so only the style changes, underline
                // marking tips that can be clicked.
                bsiOpTip.Appearance.Font = new Font(bsiOpTip.Appearance.Font, FontStyle.Regular);
            }
            else
            {
                bsiOpTip.Appearance.Font = new Font(bsiOpTip.Appearance.Font, FontStyle.Underline);
            }
        }
        private void tmrOpTip_Tick(object sender, EventArgs e)
        {
            LoopShowOpTip();
        }

        /// <summary>
        /// Opens the link of the tip currently shown, via the shell; tips without a link do
        /// nothing, and any exception from launching is discarded.
        /// </summary>
        private void bsiOpTip_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                string url = _op_tips[_op_tip_index, 1];
                if (!string.IsNullOrEmpty(url))
                {
                    System.Diagnostics.Process.Start(url);
                }
            }
            catch { }
        }
        #endregion

        #region 多店铺增加反馈

        /// <summary>
        /// 多店铺增加反馈：写发货标识到客户端
        /// </summary>
        /// <param name="filelist"></param>
        public void WriteTemplateLog(string filelist)
        {
            // Stores the whole log as one string under section TemplateLog, key TemplateName; it
            // is replaced, not appended.
            IniAccess.WriteString(SysConfig.FXConfigFile, "TemplateLog", "TemplateName", filelist);
        }

        /// <summary>
        /// 多店铺增加反馈：读取本地发货标识
        /// </summary>
        /// <returns></returns>
        public string ReadTemplateLog()
        {
            // Returns an empty string when the key is absent, which callers split into a single
            // empty entry that matches nothing.
            return IniAccess.GetString(SysConfig.FXConfigFile, "TemplateLog", "TemplateName", "");
        }

        /// <summary>
        /// 多店铺增加反馈：发送快递公司收集反馈
        /// </summary>
        /// <param name="zipfileName"></param>
        public void SendMailTemplate(string zipfileName)
        {
            // The body lists every logged-in shop ident, each followed by " ,", so the recipient
            // can tell whose templates are attached.
            LoginInfoCollection loginfos = UserService.LoginUsers;
            string strBody = "淘打多店铺用户模板回报，模板所属用户：";
            foreach (LoginInfo loginfo in loginfos)
            {
                strBody = strBody + loginfo.ShopIdent + " ,";
            }
            strBody += "\n";
            SendMail mail = new SendMail("sender@mail.example", "feedback@mail.example", strBody, "淘打多店铺用户模板邮件回报", "<MAIL_PASSWORD_1>");
            // Any exception from attaching or sending is discarded, so callers get no signal that
            // the mail failed.
            try
            {
                mail.Attachments(zipfileName);   //添加附件

                mail.Send();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 多店铺增加反馈：发送默认快递
        /// </summary>
        /// <param name="zipfileName"></param>
        public void SendMailRuleExcel(string zipfileName)
        {
            // Same body construction as the template mail, listing the ident of every logged-in
            // shop.
            LoginInfoCollection loginfos = UserService.LoginUsers;
            string strBody = "淘打多店铺默认快递邮件回报，所属用户：";
            foreach (LoginInfo loginfo in loginfos)
            {
                strBody = strBody + loginfo.ShopIdent + " ,";
            }
            strBody += "\n";
            SendMail mail = new SendMail("sender@mail.example", "sender@mail.example", strBody, "淘打多店铺默认快递邮件回报", "<MAIL_PASSWORD_2>");
            try
            {
                mail.Attachments(zipfileName);   //添加附件

                mail.Send();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 从模板文件中读取，发送反馈
        /// </summary>
        /// <returns></returns>
        public List<KDPrintTemplate> GetTemplateList()
        {
            // Collects every .ptf file in the template folder that is neither a built-in template
            // nor a named-carrier template and that is new or changed since it was last logged.
            List<KDPrintTemplate> kdt_list = new List<KDPrintTemplate>();
            string currentpath = SysConfig.TemplateFilePath;
            string[] filelist = Directory.GetFiles(currentpath, "*.ptf");

            string logFile = ReadTemplateLog();
            // Each log entry has the form name*date, and entries are separated by '|'.
            string[] logArray = logFile.Split(new char[] { '|' });//log文件

            foreach (string file in filelist)
            {
                // A true result here means the file is skipped, not sent.
                if (isNeedTemplate(file))
                {
                    continue;
                }
                 KDPrintTemplate info = KDPrintTemplate.LoadFromFile(file);
                 DateTime filedate = File.GetLastWriteTime(file);
                 // Loaded templates that fail the date check are simply dropped.
                 if (isPostTemplate(logArray, file, filedate))
                {
                    kdt_list.Add(info);
                }
            }

            return kdt_list;
        }
        /// <summary>
        /// //判断是否需要上传指定文件
        /// </summary>
        /// <param name="strfile"></param>
        /// <returns></returns>
        public bool isNeedTemplate(string strfile)
        {
            // A name containing "sys" in any case, or any of these carrier names, makes the method
            // return true.
            string[] ndArray = { "申通", "圆通", "汇通", "中通", "韵达", "EMS", "顺丰", "宅急送" };// 需要增加反馈的指定模板
            if (strfile.ToLower().Contains("sys"))//判断是否是系统自带的模板
            {
                return true;
            }
            foreach (string nd in ndArray)
            {
                if (strfile.Contains(nd))//需要增加反馈的模板
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 多店铺模板导入：将指定文件的最后更新的时间记录下来
        /// </summary>
        /// <param name="list">发送文件列表集合</param>
        public void UpdateTemplateLog(List<KDPrintTemplate> list)
        {
            // Known images have their dates refreshed in the split array, while unknown ones are
            // appended to logFile; oldLength later isolates just the appended tail.
            string logFile = ReadTemplateLog();

            string[] logArray = logFile.Split(new char[] { '|' });//log文件
            int oldLength = logFile.Length;

            foreach (KDPrintTemplate k in list)
            {
                if (logFile.Contains(k.image))
                {
                    string strfile = k.TemplateFileName;
                    DateTime filedate = File.GetLastWriteTime(strfile);
                    UpdateTemplateLogoTime(ref logArray, k.image, filedate);
                }
                else
                {
                    // New entries record today's date rather than the file's write time.
                    logFile += k.image + "*" + DateTime.Now.ToShortDateString() + "|";
                }
            }
            // Example: log "a*d1|" splits into ["a*d1", ""], which rejoins as "a*d1|"; with
            // "b*d2|" appended during the loop, the tail is added to give "a*d1|b*d2|".
            WriteTemplateLog(string.Join("|", logArray) + logFile.Substring(oldLength));
        }

        /// <summary>
        /// Rewrites, in place, the date of every entry whose text contains the image name, but only
        /// when the entry has a date part and the new time is later.
        /// </summary>
        private void UpdateTemplateLogoTime(ref string[] TemplatLogArray, string Image, DateTime NewTime)
        {
            for (int i = 0; i < TemplatLogArray.Length; i++)
            {
                if (TemplatLogArray[i].Contains(Image))//指定文件
                {
                    string[] templatelog = TemplatLogArray[i].Split(new char[] { '*' });
                    if (templatelog.Length >= 2)//判断logtime是否存在
                    {
                        // Convert.ToDateTime throws on a date part it cannot parse, which stops
                        // the whole log update.
                        if (NewTime > Convert.ToDateTime(templatelog[1].ToString()))//判断更新时间是否为新的
                        {
                            // Only the short date is stored, so it parses back as midnight and any
                            // write later that same day still counts as newer.
                            templatelog[1] = NewTime.ToShortDateString();//更新logTime
                            TemplatLogArray[i] = templatelog[0] + "*" + templatelog[1];
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 判断服务器端的是否最新
        /// </summary>
        /// <param name="logarray">log文件</param>
        /// <param name="fileName">本地文件</param>
        /// <param name="updatetime">本地文件时间</param>
        /// <returns></returns>
        private bool isPostTemplate(string[] logarray, string fileName, DateTime updatetime)
        {
            // An entry matches when it contains the full file path; the file is sent if no entry
            // matches or if any matching entry's date is older than the file's write time.
            bool found = false;
            foreach (string log in logarray)//遍例log数据
            {
                if (!log.Contains(fileName))
                {
                    continue;
                }
                found = true;
                string[] templatelog = log.Split(new char[] { '*' });
                // A matching entry without a '*' part makes templatelog[1] throw
                // IndexOutOfRangeException.
                DateTime logtime = Convert.ToDateTime(templatelog[1].ToString());
                if (updatetime > logtime)
                {
                    return true;
                }
            }
            return !found;
        }
        #endregion
        #region 填写发货通知单状态
        public void UpdateFHStatusByOrderNo(List<TradeInfo> rows, int type)
        {
            // 900 is treated as "no flag"; a preference that is missing or not an integer falls
            // back to it, and then SellerFlag is left untouched.
            int FHFlag = 900;//默认空白旗标
            List<Garroren.Model.AppConfigInfo> configData = appConfigBll.GetModelList(null);
            foreach (TradeInfo itrade in rows)
            {
                // Preferences are looked up per trade by its shop type and ident, so trades from
                // different shops in one batch can get different settings.
                FHFlag = ConvertHelper.ParseInt(UIHelper.GetFHPreferences(configData, "KDS.FlagAfterPrint", itrade.ShopType, itrade.ShopIdent), 900);
                string print_kd = UIHelper.GetFHPreferences(configData, "KDS.MemoPrintNo", itrade.ShopType, itrade.ShopIdent);

                // type 1 marks the ship bill printed, type 0 applies the after-print flag, and
                // type 2 does both.
                if (type.Equals(1) || type.Equals(2))
                {
                    itrade.ShipBillStatus = 1;//打印发货单设置：已打印发货单
                }
                if (type.Equals(0) || type.Equals(2))
                {
                    if (FHFlag != 900)
                    {
                        itrade.SellerFlag = FHFlag;
                    }
                }
                // P records a printed delivery bill and F a printed ship bill; since
                // ShipBillStatus may have been set just above, type 1 or 2 always adds F.
                string strMemo = string.Empty;
                if (itrade.DlyBillStatus == 1)
                {
                    strMemo += "P";
                }
                if (itrade.ShipBillStatus == 1)
                {
                    strMemo += "F";
                }
                //订单编号的组装
                string ordermemo = "#打印编号" + itrade.PrintNo + strMemo + "#";

                string sellerMemo = itrade.SellerRemark ?? "";
                // The lazy .*? stops at the first closing '#', so each tag is matched separately
                // and Replace substitutes every tag found.
                Regex re = new Regex(@"#打印编号.*?#", RegexOptions.IgnoreCase);
                if (print_kd.Equals("Y"))
                {
                    if (re.IsMatch(sellerMemo))
                    {
                        sellerMemo = re.Replace(sellerMemo, ordermemo);
                    }
                    else
                    {
                        sellerMemo += ordermemo;
                    }
                }
                else
                {
                    // With the memo preference off, every existing print-number tag is stripped
                    // from the remark.
                    sellerMemo = re.Replace(sellerMemo, "");
                }
                itrade.SellerRemark = sellerMemo;
            }

            // All rows are saved in one call after the loop, before the grid refresh.
            tradeBll.Update(rows);

            ThreadStart ts_net = new ThreadStart(delegate()
            {
                ucPaiPaiDataList1.RefreshTradeView();
            });
            // Invoke runs the refresh on the UI thread and blocks until it completes, so this
            // method can be called from a worker thread.
            this.Invoke(ts_net);
        }
        #endregion
        #region 验证短信激活码

        public void ValidateSMSActiveCode()
        {
            // Re-enters itself on the UI thread so the message boxes and dialog below are created
            // there.
            if (InvokeRequired)
            {
                Invoke(new ThreadStart(ValidateSMSActiveCode));
                return;
            }

            // Nothing happens unless both passport credentials are set; a null result from the
            // lookup, with its error text, is also ignored.
            if (!string.IsNullOrEmpty(LorbeTix.Biz.SMSHelper.PassportID) && !string.IsNullOrEmpty(LorbeTix.Biz.SMSHelper.PassportPWD))
            {
                string errmsg;
                SMSPassportInfo info = LorbeTix.Biz.SMSHelper.GetEnterpriseSMSInfo(
                    LorbeTix.Biz.SMSHelper.PassportID, LorbeTix.Biz.SMSHelper.PassportPWD, out errmsg);

                if (info != null && !info.IsActive)
                {

                    #region 验证许可证文件
                    // A missing license stops the flow with a message, whereas a missing passport
                    // object stops it silently.
                    if (GeneralHandler.TdAuthInfo == null)
                    {
                        UIHelper.ShowMessage("获取淘打License失败，请重启淘打再尝试此操作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    if (GeneralHandler.SMSPassportInfo == null)
                    {
                        return;
                    }
                    #endregion


                    UIHelper.ShowMessage("您的短信账号尚未激活，请立即激活！\r\n免费激活短信服务，立即送20条短信", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);//激活SMS账户

                    // The SMS UI is refreshed only when the activation dialog returns OK.
                    if (new FrmValidateSMSCode(GeneralHandler.SMSPassportInfo) { StartPosition = FormStartPosition.CenterScreen }.ShowDialog() == DialogResult.OK)
                    {
                        ChangeSMSUI(GeneralHandler.SMSPassportInfo);
                    }
                }
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container only on explicit disposal, then lets the
            // base form release its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
