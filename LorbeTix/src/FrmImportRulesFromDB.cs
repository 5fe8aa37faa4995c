/*
 * Imports province, city and area default courier rules from an older SQLite data file chosen by
 * the user, merging them into the current store through the Rules business object. The browse
 * button fills the read-only path box, and the import button starts a background thread that runs
 * Import, which sends every UI change back through Invoke. Import tries to open the file with a
 * password, then without one, and for each rule not marked deleted it updates a matching rule or
 * inserts a new one. Both buttons stay disabled while the run is in progress.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Garroren.BLL;
using Garroren.Model;
using Garroren.Utility;
using LorbeTix.Helper;
using System.Threading;

namespace LorbeTix
{
    /// <summary>
    /// 从旧版本数据库(data)导入省市区默认快递规则
    /// </summary>
    public partial class FrmImportRulesFromDB : BaseForm
    {
        public FrmImportRulesFromDB()
        {
            InitializeComponent();
            // Clears the designer's placeholder text so the label stays empty until Import reports
            // progress.
            this.lblDeleteStatus.Text = "";
        }

        #region 事件处理
        private void btnOK_Click(object sender, EventArgs e)
        {
            var dbFile = this.txtFilePath.Text.Trim();
            // The path is trimmed first, so a path of only spaces is rejected like an empty one.
            if (dbFile.Length == 0)
            {
                UIHelper.ShowMessage("淘打数据库文件", "提示");
                return;
            }

            ThreadStart threadStart = () => { Import(dbFile); };
            // A background thread keeps the form responsive during the database work and does not
            // keep the process alive if the application exits mid-import.
            Thread thread = new Thread(threadStart) { IsBackground = true };
            thread.Start();
        }

        private void Import(string dbFilePath)
        {
            // Invoke waits for the UI thread, so both buttons are disabled before any reading
            // starts, which prevents a second concurrent import.
            this.Invoke((ThreadStart)delegate()
            {
                this.btnOK.Enabled = false;
                this.btnClose.Enabled = false;
            });

            try
            {
                SetStatusText("正在检索可导入的省市区默认快递规则...");

                Rules bll = new Rules();

                string connPass = Security.DecryptDES("<ENCRYPTED_OLD_DB_PASSPHRASE>");

                string connString = string.Format("Data Source={0};PassWord={1};useUnicode=true;characterEncoding=UTF-8;", dbFilePath, connPass);
                // GetList logs a failed read and returns null, so a null list means the password
                // did not open the file.
                List<RulesInfo> rules = bll.GetList(connString);
                if (rules == null)
                {
                    //V2.5.0.5之前的版本数据库未设置密码
                    connString = string.Format("Data Source={0};useUnicode=true;characterEncoding=UTF-8;", dbFilePath);
                    rules = bll.GetList(connString);
                }
                // A file that neither connection string could read and a file with no rules both
                // end here, and the buttons are re-enabled so another file can be picked.
                if (rules == null || rules.Count == 0)
                {
                    SetStatusText("未检索到可导入的省市区默认快递规则。");
                    this.Invoke((ThreadStart)delegate()
                   {
                       UIHelper.ShowMessage("未检索到可导入的省市区默认快递规则。", "提示");
                       this.btnOK.Enabled = true;
                       this.btnClose.Enabled = true;
                   });
                    return;
                }

                SetStatusText(string.Format("检索到 {0} 条可导入的省市区默认快递规则。", rules.Count));

                // Skipped deleted rules are in neither count, so for example 10 rules with 2
                // deleted and 3 matched report 5 added and 3 updated.
                int updateCount = 0;
                int addCount = 0;
                int index = 0;

                foreach (var rule in rules)
                {
                    index++;
                    SetStatusText(string.Format("正在处理第 {0}/{1} 条快递规则...", index, rules.Count));

                    if (rule.DeleteStatus == 1)//旧版本数据库有可能有删除状态的，但新版本数据库没有，所以不需要处理删除的。
                        continue;

                    rule.ProvinceName = UIHelper.ConvertPPStateToTaoBao(rule.ProvinceName);//旧的拍拍旧的省市区，需要转成当前的淘宝的省市区才能导入的
                    // The lookup key is province, city, area and surface name, which is why the
                    // province must be converted on the line above first.
                    var ruleLst = bll.GetBy(rule.ProvinceName, rule.CityName, rule.AreaName, rule.SurfaceName);

                    // For a match, only NoSendAdd and Priority are taken from the old rule, and
                    // DeleteStatus is reset to 0 so a deleted record becomes active again.
                    if (ruleLst != null)
                    {
                        ruleLst.NoSendAdd = rule.NoSendAdd;
                        ruleLst.Priority = rule.Priority;
                        ruleLst.DeleteStatus = 0;
                        bll.Update(ruleLst);
                        updateCount++;
                    }
                    else
                    {
                        bll.Insert(rule);
                        addCount++;
                    }
                }

                this.Invoke((ThreadStart)delegate()
                {
                    UIHelper.ShowMessage(string.Format("导入省市区默认快递规则成功，共新增 {0} 条，更新 {1} 条。", addCount, updateCount), "提示");
                    this.btnOK.Enabled = true;
                    this.btnClose.Enabled = true;
                    // When the form is shown with ShowDialog, setting DialogResult closes it and
                    // returns OK to the caller.
                    this.DialogResult = DialogResult.OK;
                });                
            }
            catch (Exception ex)
            {
                // If the form is closed or disposed while the thread runs, Invoke throws, and
                // those two exceptions are swallowed so the background thread ends quietly.
                try
                {
                    this.Invoke((ThreadStart)delegate()
                    {
                        UIHelper.ShowMessage(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.btnOK.Enabled = true;
                        this.btnClose.Enabled = true;
                    });
                }
                catch (ObjectDisposedException)
                {
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        private void btnOrder_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                // The filter accepts any file, so an unsuitable file is only detected when GetList
                // returns null.
                dialog.Filter = "淘打数据库文件|*.*";
                dialog.FilterIndex = 1;
                dialog.RestoreDirectory = true;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.txtFilePath.Text = dialog.FileName;
                }
            }
        }

        /// <summary>
        /// 设置状态提示
        /// </summary>
        /// <param name="text"></param>
        private void SetStatusText(object text)
        {
            // Import calls this from its worker thread; the object parameter matches
            // ParameterizedThreadStart, so the method can re-invoke itself on the UI thread with
            // the same argument.
            if (this.lblDeleteStatus.InvokeRequired)
            {
                this.Invoke(new ParameterizedThreadStart(SetStatusText), text);
            }
            else
            {
                this.lblDeleteStatus.Text = text.ToString();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}
