/*
 * Runs the main form's menu and toolbar handlers for disputed and refunding trades, the
 * today-focus popup, template backup, the cloud business page and PaiPai EMS waybills. One shared
 * timer makes two toolbar buttons flash. Two flags choose which button flashes: Start methods set
 * a flag and show a balloon hint, and Stop methods clear it. The timer stops only when both flags
 * are clear. Opening a log window from a flashing button stops that button's flashing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;

using DevExpress.XtraBars;

using Top.Api.Domain;

using Garroren.Utility;
using Garroren.Model;
using Garroren.BLL;

using Microsoft.Win32;
using DevExpress.XtraEditors.Repository;
using LorbeTix.Biz;
using Top.Api.Request;
using Top.Api.Response;
using LorbeTix.PaiPai;
using System.Xml.Linq;
using LorbeTix.Helper;
using DevExpress.Utils;
using System.Data.OleDb;
using LorbeTix.Data;

namespace LorbeTix
{
    public partial class FrmMain : BaseForm
    {
        #region 争议订单交易退款

        private void OpenClearHistory()
        {
            // When called from a worker thread, the method runs itself again on the UI thread
            // through a blocking Invoke and returns. Everything below therefore runs on the UI
            // thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new System.Threading.ThreadStart(OpenClearHistory));
                return;
            }
            bool hasOpen = false;
            // Scans the open forms so that at most one history-clearing dialog appears. If one is
            // already open, the method does nothing.
            foreach (Form form in Application.OpenForms)
            {
                if (form is FrmClearHistoryTrades)
                {
                    hasOpen = true;
                    break;
                }
            }
            if (!hasOpen)
            {
                // The using block disposes the dialog once the modal ShowDialog returns.
                using (FrmClearHistoryTrades deleteHistoryOrder = new FrmClearHistoryTrades())
                {
                    deleteHistoryOrder.StartPosition = FormStartPosition.CenterScreen;
                    deleteHistoryOrder.ShowDialog();
                }
            }
        }
        private void barbtnRefunding_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens a non-modal log window filtered to refunding trades. Stopping the flashing
            // right after means the alert counts as seen once the user opens this list.
            FrmCheckLog childForm = new FrmCheckLog()
            {
                StartPosition = FormStartPosition.CenterScreen,
                CheckType = CheckType.Refunding
            };
            childForm.Show();
            StopRefundingFlicker();
        }

        private void barbtnDrop_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            FrmCheckLog childForm = new FrmCheckLog()
            {
                StartPosition = FormStartPosition.CenterScreen,
                CheckType = CheckType.Drop
            };
            childForm.Show();
            this.StopDropFlicker();
        }

        /// <summary>
        /// Fires on each tick of the shared timer. Each button whose flag is set swaps between two
        /// images: indexes 2 and 3 for the drop button, 0 and 1 for the refund button. For example,
        /// a drop button showing 2 goes 3, 2, 3 on the next three ticks.
        /// </summary>
        private void _timerFlicker_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (_isCloseFlicker)
            {
                if (barbtnDrop.ImageIndex == 2)
                {
                    barbtnDrop.ImageIndex = 3;
                }
                else
                {
                    barbtnDrop.ImageIndex = 2;
                }
            }
            if (_isRefundingFlicker)
            {
                if (barbtnRefunding.ImageIndex == 0)
                {
                    barbtnRefunding.ImageIndex = 1;
                }
                else
                {
                    barbtnRefunding.ImageIndex = 0;
                }
            }
        }

        //开启提示巡查交易关闭
        public void StartDropFlicker()
        {
            // The flag is set before the timer is enabled, so the first tick already toggles this
            // button.
            _isCloseFlicker = true;
            if (!_timerFlicker.Enabled)
            {
                _timerFlicker.Enabled = true;
            }
            // The hint is built inside a delegate because the tooltip controller belongs to the UI
            // thread. this.Invoke runs it there and blocks the caller until it finishes.
            ThreadStart ts = () =>
            {
                ToolTipControllerShowEventArgs args = toolTipController1.CreateShowArgs();
                args.Rounded = true;
                args.ShowBeak = true;
                args.ToolTip = "检测到交易关闭的订单，交易关闭的订单自动从系统中删除。";
                args.Title = "交易关闭";
                args.ToolTipLocation = ToolTipLocation.LeftBottom;
                args.IconType = ToolTipIconType.Question;
                toolTipController1.ShowShadow = true;
                // AutoPopDelay is in milliseconds, so the hint hides itself after 10 seconds.
                toolTipController1.AutoPopDelay = 10000;
                // Anchors the hint 100 px right of the form's left edge and 24 px above its
                // bottom. For a form at Left 300, Top 200, Height 600, the point is (400, 776).
                toolTipController1.ShowHint(args, new Point(this.Left + 100, this.Top + this.Height - 24));
            };
            this.Invoke(ts);
        }

        //停止巡查
        public void StopDropFlicker()
        {
            _isCloseFlicker = false;
            // The timer is shared with the refund alert, so it is disabled only when neither flag
            // is still set.
            if (!_isCloseFlicker && !_isRefundingFlicker)
            {
                _timerFlicker.Enabled = false;
            }
            // Puts back the base image so the button doesn't stay stuck on the alternate frame.
            barbtnDrop.ImageIndex = 2;
        }

        //开启提示巡查退款
        public void StartRefundingFlicker()
        {
            _isRefundingFlicker = true;
            if (!_timerFlicker.Enabled)
            {
                _timerFlicker.Enabled = true;
            }
            ThreadStart ts = () =>
            {
                ToolTipControllerShowEventArgs args = toolTipController1.CreateShowArgs();
                args.Rounded = true;
                args.ShowBeak = true;
                args.ToolTip = "检测到退款中的订单，退款的订单背景将显示为青绿色。";
                args.Title = "交易退款";
                args.ToolTipLocation = ToolTipLocation.LeftBottom;
                args.IconType = ToolTipIconType.Question;
                toolTipController1.ShowShadow = true;
                toolTipController1.AutoPopDelay = 10000;
                // Uses a 20 px horizontal offset instead of the drop hint's 100 px. The vertical
                // placement is the same.
                toolTipController1.ShowHint(args, new Point(this.Left + 20, this.Top + this.Height - 24));
            };
            this.Invoke(ts);
        }

        //停止巡查
        public void StopRefundingFlicker()
        {
            _isRefundingFlicker = false;
            // The timer stays on while the drop alert is still flashing.
            if (!_isCloseFlicker && !_isRefundingFlicker)
            {
                _timerFlicker.Enabled = false;
            }
            // Resets to the base refund image, index 0.
            barbtnRefunding.ImageIndex = 0;
        }
        #endregion

        #region 今日焦点窗口
        private void timerTodayFocus_Tick(object sender, EventArgs e)
        {
            // The timer is disposed before any other work, so this tick handler runs only once.
            DisposeTodayFocusTimer();

            bool showAccountForm = false;
            if (!showAccountForm)
            {
                ShowTodayFocus();
            }

            //跨启快源足迹新需求增加的代码
            bool needKQ = (IniAccess.GetString(SysConfig.KQConfigFile, "default", "KQ", "0") == "1");
            // The KQ feature is on only when the INI key KQ reads exactly "1". A missing key
            // defaults to "0".
            if (needKQ)
            {
                string kqseller = IniAccess.GetString(SysConfig.KQConfigFile, "default", "S", "");
                string kqsellerpword = IniAccess.GetString(SysConfig.KQConfigFile, "default", "P", "");
                // Both the S and P values from the INI file must be non-empty before a KQ login is
                // attempted.
                if (kqseller.Length > 0 && kqsellerpword.Length > 0)//应该登录跨启账户 需要检查是否已登录
                {
                    // Adds the KQ custom shop only when no logged-in user is registered under
                    // "KQ". This avoids a second login.
                    if (UserService.LoginUsers.Get("KQ", "") == null)
                    {
                        FrmShopList.Instance.AddCustomizeShop(true, "KQ");
                    }
                }
            }
        }

        private void DisposeTodayFocusTimer()
        {
            // The null check, together with nulling the field below, makes any later call do
            // nothing.
            if (timerTodayFocus != null)
            {
                timerTodayFocus.Stop();
                timerTodayFocus.Dispose();
                timerTodayFocus = null;
            }
        }
        #endregion

        #region 备份快递公司模板和物流单号模板

        private void barBtnBackupDly_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Unsubscribed users get the version tip instead of the backup window.
            if (!TBApi.IsSubscribed)
            {
                ShowVersionTipForm();
                return;
            }

            FrmBackupTemplate frmBackup = new FrmBackupTemplate() { StartPosition = FormStartPosition.CenterScreen };
            frmBackup.Show();
        }


        #endregion


        #region 云生意

        private void barBtnYunShengYi_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                LoginInfo loginInfo = null;
                // Counts Taobao shops that are not custom. With 0, a message is shown and
                // loginInfo stays null. With 1, that shop is used. With more, a picker dialog
                // appears, and cancelling it also leaves loginInfo null.
                int count = UserService.LoginUsers.FindAll(o => o.IsTaoBao && !o.IsCustomize).Count;
                if (count == 0)
                {
                    UIHelper.ShowMessage("抱歉，只有淘宝店铺才可以使用实时监控。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (count == 1)
                {
                    loginInfo = UserService.LoginUsers.Find(o => o.IsTaoBao && !o.IsCustomize);                    
                }
                else
                {
                    // The picker is placed at a fixed offset, 657 px right and 170 px down, from
                    // the main form's top-left corner.
                    Point pp = new Point(this.Location.X + 657, this.Location.Y + 170);
                    using (FrmSelectShopTb frmSelectShop = new FrmSelectShopTb(pp, false))
                    {
                        if (frmSelectShop.ShowDialog() == DialogResult.OK)
                        {
                            loginInfo = frmSelectShop.SelectedShop;
                        }
                    }
                }

                if (null != loginInfo)
                {
                    // A SellerId of zero or less means the seller id is not yet known. It is
                    // fetched once here and then reused on later clicks.
                    if (loginInfo.SellerId <= 0)
                    {
                        Top.Api.Request.UserSellerGetRequest req = new UserSellerGetRequest();
                        req.Fields = "user_id";
                        // Requests only the user_id field, using this shop's session key.
                        UserSellerGetResponse rsp = TBApi.TopXmlClient.Execute(req, loginInfo.SessionKey);
                        // On an API error, the error and sub-error codes and messages are shown,
                        // and no page is opened.
                        if (rsp.IsError)
                        {
                            UIHelper.ShowMessage(string.Format("调用淘宝接口出错：{0} {1} {2} {3}", rsp.ErrCode, rsp.ErrMsg, rsp.SubErrCode, rsp.SubErrMsg),
                                                 "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        else
                        {
                            // The id is stored both in the in-memory login and in the saved shop
                            // record, so it survives a restart.
                            loginInfo.SellerId = rsp.User.UserId;
                            Garroren.BLL.Shop shopBll = new Garroren.BLL.Shop();
                            ShopInfo shop = shopBll.GetBy(loginInfo.ShopType, loginInfo.ShopIdent);
                            shop.SellerId = rsp.User.UserId;
                            shopBll.Update(shop);
                        }
                    }

                    string url = CloudBusiness.GetYunShengYiUrl(loginInfo);
                    WebHelper.OpenUrl(url);
                }
            }
            catch (Exception ex)
            {
                // Shows the full exception text, including the stack trace.
                UIHelper.ShowMessage(ex.ToString(), "出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region 拍拍EMS
        private void miEmsPrintSetting_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            FrmEmsPrintSetting frmEms = new FrmEmsPrintSetting();
            frmEms.StartPosition = FormStartPosition.CenterScreen;
            if (DialogResult.OK == frmEms.ShowDialog())
            {
                // After settings are saved, the list is refreshed and the sync button is shown.
                // The manual-import item appears only when ImportBillNoByManual equals 1.
                ucPaiPaiDataList1.RefreshMD();
                barbtnSynchEmsNo.Visibility = BarItemVisibility.Always;
                if (EMSHelper.ImportBillNoByManual.Equals(1))
                {
                    miEmsExpressNoImport.Visibility = BarItemVisibility.Always;
                }
            }
        }

        private void miEmsExpressNoImport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            FrmImportEMSPrintRecord frm = new FrmImportEMSPrintRecord();
            frm.StartPosition = FormStartPosition.CenterScreen;
            // On OK, the normal refresh handler runs with null sender and args to reload the list.
            if (DialogResult.OK == frm.ShowDialog())
            {
                //刷新
                this.barbtnRefresh_ItemClick(null, null);
            }
        }

        private void barbtnHistoryOrder_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            FrmTradeHistory frmHistory = new FrmTradeHistory();
            frmHistory.StartPosition = FormStartPosition.CenterScreen;
            frmHistory.Show();
        }

        private void barbtnSynchEmsNo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            List<TradeInfo> selectedOrders = ucPaiPaiDataList1.GetCheckedTrades();
            // A null or empty checked list gets a prompt instead of a sync.
            if (selectedOrders != null && selectedOrders.Count > 0)
            {
                try
                {
                    // The wait dialog closes when the using block exits, even if an exception is
                    // thrown.
                    using (new WaitDialogForm("正在同步EMS的快递单号...", "请稍候"))
                    {
                        // WritebackBillNo returns the number of successes, and the failure count
                        // is the rest. For example, 10 checked with 7 succeeding reports 7
                        // succeeded and 3 failed.
                        int successCount = EMSHelper.WritebackBillNo(selectedOrders);
                        UIHelper.ShowMessage(string.Format("数据同步完成，其中成功同步{0}条，失败{1}条",
                                                            successCount, selectedOrders.Count - successCount));

                        // The same selection, with 0, is then passed to UpdateFHStatusByOrderNo,
                        // still inside the wait dialog.
                        UpdateFHStatusByOrderNo(selectedOrders, 0);
                    }
                }
                catch (Exception ex)
                {
                    // Only the exception message is shown here, unlike the full text shown by the
                    // cloud business handler.
                    UIHelper.ShowMessage(ex.Message); return;
                }
            }
            else
            {
                UIHelper.ShowMessage("请先选择需要同步的订单");
            }
        }
        #endregion

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The designer's components are released only on an explicit Dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
